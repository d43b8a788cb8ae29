/*
 * Implements the protocol handling for one controller type. It builds two polling requests and
 * reassembles their replies into one buffer, then reads run and alarm bits from that buffer. It
 * keeps running max, min and sum statistics for eight measured channels and renders those channels
 * to a status tile, an Excel daily report and a printed page. The eight channels appear in one
 * fixed order everywhere (trend addresses 217, 220, 218, 221, 219, 222, 223, 224), so
 * GetTrendDataItems, GetTrendDataItemAddress, SummaryTrendData, the Excel methods and PrintLogData
 * must change together. TrendDataLogging accumulates samples that SummaryTrendData later turns
 * into averages before asking the controller to clear its buffer, and GetControllingString turns
 * written settings into readable log text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;
using System.Windows.Media;
using XControls;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using Common;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData, whose Res2Str,
    /// SetExcelText, DrawTextWithRect, fonts and colors are used throughout. The class holds only
    /// static fields; all per-controller state lives on the Controller passed into each method.
    /// </summary>
    public class PT_WDLorvaTecMushroomDryerV151 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread reading it outside the lock in Instance sees a fully
        /// constructed object once the reference is non-null.
        /// </summary>
        private static volatile PT_WDLorvaTecMushroomDryerV151 _instance = null;
        
        /// <summary>
        /// Lock object used only by Instance to serialize the first creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the one shared instance, creating it lazily with double-checked locking.
        /// </summary>
        public static PT_WDLorvaTecMushroomDryerV151 Instance()
        {
            // Fast path: once the instance exists, callers return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance between the first test and acquiring the lock; without this second
                    // test two instances could be built.
                    if (_instance == null)
                        _instance = new PT_WDLorvaTecMushroomDryerV151();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Turns a written setting into the log line "itemName changed : value", choosing the value
        /// text by register address. Any address not listed, and any value a case does not handle,
        /// yields an empty string, so callers should treat an empty result as no message.
        /// Comparisons are exact on the double value.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty unless one of the cases below assigns it.
            string str = string.Empty;

            switch (address)
            {
                case 247:       // Temp_Heating_PID.PID_SV[0]
                case 248:       // Temp_Heating_PID.P_Gain[0]
                case 249:       // Temp_Heating_PID.I_Gain[0]
                case 250:       // Temp_Heating_PID.D_Gain[0]
                case 251:       // Humi_Dehum_PID.PID_SV[0]
                case 252:       // Humi_Dehum_PID.P_Gain[0]
                case 253:       // Humi_Dehum_PID.I_Gain[0]
                case 254:       // Humi_Dehum_PID.D_Gain[0]
                case 255:       // Humi_Hum_PID.PID_SV[0]
                case 256:       // Humi_Hum_PID.P_Gain[0]
                case 258:       // Humi_Hum_PID.I_Gain[0]
                case 259:       // Humi_Hum_PID.D_Gain[0]
                case 269:       // Temp_Limit.Hi_Limit
                case 270:       // Temp_Limit.Hi_Limit_Release[0]
                case 271:       // Temp_Limit.Lo_Limit
                case 272:       // Temp_Limit.Lo_Limit_Release[0]
                case 273:       // Humi_Limit.Hi_Limit
                case 274:       // Humi_Limit.Hi_Limit_Release[0]
                case 275:       // Humi_Limit.Lo_Limit
                case 276:       // Humi_Limit.Lo_Limit_Release[0]
                case 304:       // PID.Period
                case 305:       // PID.Period
                case 306:       // PID.Period
                case 307:       // PID.Period
                case 308:       // PID.Period
                case 309:       // PID.Period
                case 310:       // PID.Period
                case 311:       // PID.Period
                case 312:       // PID.Period
                case 313:       // PID.Period
                case 314:       // PID.Period
                case 315:       // PID.Period
                case 316:       // PID.Period
                case 317:       // PID.Period
                case 318:       // PID.Period
                case 319:       // PID.Period
                case 320:       // PID.Period
                case 321:       // PID.Period
                case 322:       // PID.Period
                case 323:       // PID.Period
                case 324:       // PID.Period
                case 325:       // PID.Period
                case 326:       // PID.Period
                case 327:       // PID.Period
                case 332:       // SA_Humi_Target
                case 333:       // DA_Temp_Target
                case 334:       // DA_Humi_Target
                case 335:       // Dehum_Target
                case 351:		// FAN_Opt_Steam_Mode_SW
                case 352:		// FAN_Opt_Power_Hi_Limit
                case 353:       // FAN_Opt_Power_Lo_Limit
                case 354:       // FAN_Opt_Ovr_Power
                case 355:       // FAN_Opt_To
                case 356:       // FAN_Opt_Ao
                case 357:       // FAN_Opt_Do
                case 358:       // FAN_Opt_Dp
                case 372:		// PID.Pre_Offset
                case 373:       // PID.Pre_Offset
                case 374:       // PID.Do_Bias
                case 375:       // PID.Do_Bias
                    // Plain numeric settings print the raw value directly followed by itemUnit,
                    // with no scaling. For example, value 25 with unit "℃" gives "itemName
                    // <localized changed> : 25℃".
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                                value, itemUnit);
                    break;
                
                case 257:       // Temp_Heating_PID.Operation_Mode
                    // Only 0 (manual) and 1 (auto) are mapped; any other value leaves str empty.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 261:       // Humi_Dehum_PID.Operation_Mode
                case 262:       // Humi_Dehum_PID.Sensor_Scale
                case 263:       // Humi_Dehum_PID.Spare
                case 264:       // Humi_Dehum_PID.Spare
                case 266:       // Humi_Hum_PID.Operation_Mode
                case 278:       // Temp_Limit.Hi_Limit_Mode
                case 279:       // Temp_Limit.Hi_Limit_Logic
                case 280:       // Temp_Limit.Lo_Limit_Mode
                case 281:       // Temp_Limit.Lo_Limit_Logic
                case 282:       // Humi_Limit.Hi_Limit_Mode
                case 283:       // Humi_Limit.Hi_Limit_Mode
                case 284:       // Humi_Limit.Lo_Limit_Mode
                case 288:       // Humi_Limit.Hi_Limit_Logic
                case 289:       // Humi_Limit.Lo_Limit_Logic
                    // Zero shows as the localized "unused" text; every other value, including
                    // negatives and fractions, prints as number plus unit.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                
                case 267:       // Humi_Dehum_PID.Output_Mode
                    // 0 is unused, anything strictly between 0 and 5 prints as a number (so 0.5
                    // also prints), and exactly 5 shows the localized direct_prop text. Values
                    // below 0 or above 5 give an empty string.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (0 < value && value < 5) str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else if (value == 5) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    break;
                
                case 268:       // Humi_Dehum_PID.Output_Shift
                    // Only 0 and 1 are mapped. Because the comparison is exact, 1.0 matches but
                    // 0.999 leaves str empty.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));  
                    break;
                
                case 290:       // Temp_Limit.Hi_Limit_Run_Mask
                case 291:       // Temp_Limit.Lo_Limit_Run_Mask
                    // For these two addresses the value -201 reads as unused, not zero; a 0 here
                    // prints as "0" plus the unit.
                    if (value == -201) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 292:       // Humi_Limit.Hi_Limit_Run_Mask
                case 293:       // Humi_Limit.Hi_Limit_Run_Mask
                    // For this pair the unused value is -1 rather than -201.
                    if (value == -1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 294:       // Humi_Limit.Lo_Limit_Run_Mask
                case 295:       // Humi_Limit.Lo_Limit_Run_Mask
                    // Here the unused value is -11. Each run-mask group has its own unused value,
                    // so moving an address into another group changes which value reads as unused.
                    if (value == -11) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 296:        // PID.Mixed_Box
                case 297:        // PID.Mixed_Box
                case 298:        // PID.Mixed_Box
                case 299:       // PID.Mixed_Box
                case 300:        // PID.Mixed_Box
                case 301:        // PID.Mixed_Box
                case 302:        // PID.Mixed_Box
                case 303:       // PID.Mixed_Box
                    // Values 0 to 7 each map to a fixed label. The first six are literal strings,
                    // 6 and 7 are localized, and anything outside 0 to 7 leaves str empty.
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RA");
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "EA");
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OA");
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "BP");
                    else if (value == 4) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "BP1");
                    else if (value == 5) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "BP2");
                    else if (value == 6) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 7) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("condenser_fan"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Rebuilds items from the alarm bytes of the buffered data and returns how many alarms are
        /// set. Keys 0 to 21 are fixed per bit, so the same key always stands for the same alarm
        /// across calls.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // -1 marks a null dictionary, which keeps it distinct from a result of 0 alarms.
            if (items == null) return -1;
            // Cleared first so alarms from an earlier call never remain.
            items.Clear();

            // Address is a byte index into data, not a register number. Because the highest index
            // read is 96, data must hold at least 97 bytes.
            UInt16 Address = 94;

            // Byte 94 carries six alarms in bits 0x01 to 0x20, and its top two bits are not
            // mapped. For example, data[94] = 0x05 adds keys 0 and 2.
            if ((data[Address] & 0x01) > 0) items.Add(0, Res2Str("control_temper_sensor_alarm"));
            if ((data[Address] & 0x02) > 0) items.Add(1, Res2Str("control_humi_sensor_alarm"));
            if ((data[Address] & 0x04) > 0) items.Add(2, Res2Str("discharge_temper_sensor_alarm"));
            if ((data[Address] & 0x08) > 0) items.Add(3, Res2Str("discharge_humi_sensor_alarm"));
            if ((data[Address] & 0x10) > 0) items.Add(4, Res2Str("oa_temper_sensor_alarm"));
            if ((data[Address] & 0x20) > 0) items.Add(5, Res2Str("oa_humi_sensor_alarm"));

            // Byte 93 uses only its lowest two bits, mapped to keys 6 and 7.
            Address = 93;
            if ((data[Address] & 0x01) > 0) items.Add(6, Res2Str("lp_sensor_alarm"));
            if ((data[Address] & 0x02) > 0) items.Add(7, Res2Str("hp_sensor_alarm"));

            // All eight bits of byte 96 are mapped, to keys 8 through 15 in bit order.
            Address = 96;
            if ((data[Address] & 0x01) > 0) items.Add(8, Res2Str("ra_fan_alarm"));
            if ((data[Address] & 0x02) > 0) items.Add(9, Res2Str("sa_fan_alarm"));
            if ((data[Address] & 0x04) > 0) items.Add(10, Res2Str("lp_input_alarm"));
            if ((data[Address] & 0x08) > 0) items.Add(11, Res2Str("hp_input_alarm"));
            if ((data[Address] & 0x10) > 0) items.Add(12, Res2Str("comp"));
            if ((data[Address] & 0x20) > 0) items.Add(13, Res2Str("heating"));
            if ((data[Address] & 0x40) > 0) items.Add(14, Res2Str("condenser_fan"));
            if ((data[Address] & 0x80) > 0) items.Add(15, Res2Str("halon"));

            // Bits 0x01 to 0x20 of byte 95 map to keys 16 to 21. Every key is added at most once
            // after the Clear above, so Add cannot meet a duplicate.
            Address = 95;
            if ((data[Address] & 0x01) > 0) items.Add(16, Res2Str("low_temper"));
            if ((data[Address] & 0x02) > 0) items.Add(17, Res2Str("high_temper"));
            if ((data[Address] & 0x04) > 0) items.Add(18, Res2Str("low_humi"));
            if ((data[Address] & 0x08) > 0) items.Add(19, Res2Str("high_humi"));
            if ((data[Address] & 0x10) > 0) items.Add(20, Res2Str("lp"));
            if ((data[Address] & 0x20) > 0) items.Add(21, Res2Str("hp"));

            // Counts only the bits mapped above.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of byte 92 of the buffered data; other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 93 to 96 is non-zero. This counts every bit,
        /// including bits that CheckWarningData does not map, so a warning can be flagged while
        /// CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of eight statistics slots on the controller. Each slot keeps
        /// max, min, sum and count until SummaryTrendData reads and clears them, so this method is
        /// called repeatedly within one logging period.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double curValue;
            // index selects the slot in controller.loggingDataForStatus, which must have at least
            // eight slots.
            int index = 0;

            // Raw values are in tenths, so recent_data[17] = 235 becomes 23.5. Each slot's
            // recent_data index plus 200 equals the trend address SummaryTrendData reports it
            // under; for example, 17 becomes 217.
            curValue = controller.recent_data[17] * 0.1;
            // With count 0 the sample seeds max, min and sum, so no artificial start values are
            // needed for the comparisons below.
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            // count grows on every call in both branches; the average is later computed as sum /
            // count.
            controller.loggingDataForStatus[index].count++;

            // Slots follow the fixed channel order: slot 1 is recent_data[20], reported as 220.
            index = 1;
            curValue = controller.recent_data[20] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;

            // Slot 2 takes index 18, so slots are not in address order; GetTrendDataItemAddress
            // uses the same interleaving.
            index = 2;
            curValue = controller.recent_data[18] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;

            index = 3;
            curValue = controller.recent_data[21] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;

            index = 4;
            curValue = controller.recent_data[19] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;

            index = 5;
            curValue = controller.recent_data[22] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;

            // Slots 6 and 7 read indices 23 and 24 and become trend addresses 223 and 224.
            index = 6;
            curValue = controller.recent_data[23] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;

            index = 7;
            curValue = controller.recent_data[24] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0) // first
            {
                controller.loggingDataForStatus[index].max = curValue;
                controller.loggingDataForStatus[index].min = curValue;
                controller.loggingDataForStatus[index].sum = curValue;
            }
            else
            {
                if (curValue > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = curValue;
                if (curValue < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = curValue;

                controller.loggingDataForStatus[index].sum += curValue;
            }
            controller.loggingDataForStatus[index].count++;


        }

        /// <summary>
        /// Closes the current logging period. Each slot with at least one sample becomes max,
        /// average and min rounded to one decimal and is added under its trend address. The method
        /// then clears the controller's buffer and restarts the period clock. For example, samples
        /// 23.4, 23.6 and 23.8 give sum 70.8, count 3 and average 23.6.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused for every slot; each value is overwritten before it is added.
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            int index = 0;
            // Slots with count 0 are skipped, which also avoids dividing by zero. The returned
            // collection can therefore hold fewer than eight items.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                // Rounding happens only here, after the whole period was accumulated at full
                // precision.
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                // Only the 217 item carries a set value, recent_data[47] scaled by 0.1, with the
                // flag true; the other seven pass 0 and false.
                trendLogItems.AddTrendItem(217, maxValue, avgValue, minValue, controller.recent_data[47] * 0.1, true);
            }

            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(220, maxValue, avgValue, minValue, 0, false);
            }

            index = 2;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(218, maxValue, avgValue, minValue, 0, false);
            }

            index = 3;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(221, maxValue, avgValue, minValue, 0, false);
            }

            index = 4;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(219, maxValue, avgValue, minValue, 0, false);
            }

            index = 5;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(222, maxValue, avgValue, minValue, 0, false);
            }

            index = 6;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(223, maxValue, avgValue, minValue, 0, false);
            }

            index = 7;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avgValue = Math.Round(avgValue, 1);
                trendLogItems.AddTrendItem(224, maxValue, avgValue, minValue, 0, false);
            }

            // Must run after every slot has been read; clearing first would lose this period's
            // statistics.
            controller.ClearLoggingBuffer();
            // Marks the start of the next period.
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's nine-column block into the daily report sheet starting at column
        /// datum, then moves datum 9 columns right for the next block. Any exception returns false
        /// and leaves datum unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Layout first, then values, both anchored at the same datum column.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // Nine columns: setting and measure for control temperature, plus seven single
                // measure columns, which together cover datum through datum + 8.
                datum += 9;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same eight channels for the Excel trend export, in the fixed channel
        /// order. Control temperature has two series from address 217, the setting flagged true and
        /// the measured one false; every other channel has one series. Only the six temperature and
        /// humidity channels after it set horizontalWidth to 10; lp and hp keep the default.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup result = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"),
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 217, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 217, false)
                ),
                new ExcelDraw.ExcelTrenditems(Res2Str("control_humi"), 220) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 218) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_humi"), 221) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 219) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 222) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("lp"), 223),
                new ExcelDraw.ExcelTrenditems(Res2Str("hp"), 224)
                );
            return result;
        }

        /// <summary>
        /// Draws the header and grid for one block. Row 4 holds the merged controller name, rows 5
        /// and 6 hold the channel headers, and data rows start at row 7. For example, with datum 2
        /// the title spans columns 2 to 10, control temperature takes columns 2 and 3, control
        /// humidity column 4, and so on up to HP in column 10.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, String controllerName)
        {
            // A null sheet draws nothing. The public ExcelPrintData still calls the value writer
            // afterwards, which has its own null check.
            if (ws == null) return;

            // datum + 8 is the last column of this block.
            int col = datum + 8;
            String range = string.Empty;

            // GetAddress takes from-row, from-column, to-row, to-column, so the rows are fixed and
            // the block grows across columns.
            range = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            col++;
            // Control temperature is the only header spanning two columns, because its channel has
            // both a setting and a measure column below it.
            range = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            // From here c is row 5 and row is reused as a column number. Each header merges rows 5
            // and 6 of one column, stepping one column right each time.
            int c = 5;
            int row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            // Header fill alternates between excelCellColor3 and excelCellColor4 from one column
            // to the next.
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_humi"));

            c = 5;
            row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            c = 5;
            row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_humi"));

            c = 5;
            row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            c = 5;
            row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            c = 5;
            row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            // LP and HP headers are literal text, unlike the localized headers before them.
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            c = 5;
            row = col + 1;
            col = row;
            range = ExcelCellBase.GetAddress(c, row, 6, col);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP");
            
            // Row 6 under the control temperature header gets the setting label at column datum
            // and the measure label at datum + 1. The post-increment col++ hands datum to
            // GetAddress and leaves col at datum + 1.
            col = datum;
            range = ExcelCellBase.GetAddress(6, col++);
            SetExcelText(ws, range, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            range = ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, range, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            col = datum + 8;

            // Thin outline from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                ExcelBorderStyle.Thin);

            // Row 5 gets thin top and bottom borders across the block, separating it from the
            // title row.
            col = datum + 8;
            range = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Row 6 gets a thin bottom border, separating the header labels from the data rows.
            col = datum;
            col += 8;
            range = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // row again holds a column. A dotted left border at datum + 1 separates setting from
            // measure within control temperature.
            row = datum + 1;
            range = ExcelCellBase.GetAddress(6, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            // Thin left and right borders go on columns datum + 2, + 4, + 6 and + 8 from row 5
            // down. Together with the outline this gives every column a solid edge on both sides.
            row = datum + 2;
            range = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            row += 2;
            range = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            range = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            range = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = datum + 8;
            // Dotted separators go under each data row except the last, whose bottom edge comes
            // from the outline. That covers rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, col);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data rows: record i goes to sheet row i + 7, and only when log[i].bSet is true, so
        /// unset records leave blank cells. Address 217 fills two columns, guide at datum and avg
        /// at datum + 1. The others fill one column each, from datum + 2 to datum + 8, in the fixed
        /// channel order.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null dictionary writes nothing; a missing or null entry for one address skips only
            // that column.
            if (logValues == null) return;

            int col;
            string range = string.Empty;
            col = datum;
            col++;

            LogValue[] log;

            // Each channel block repeats the same pattern: look up the array, skip it when missing
            // or null, and write the set records.
            if (logValues.ContainsKey(217))
            {
                log = null;
                if (logValues.TryGetValue(217, out log))
                {
                    if (log != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
                        // shorter one throws, which the public ExcelPrintData catches and turns
                        // into false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, datum);
                                // guide is written under the setting header and avg under the
                                // measure header.
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

            // Reset to datum + 2, the first column after the two control temperature columns; each
            // following channel moves one column right.
            col = datum + 2;
            if (logValues.ContainsKey(220))
            {
                log = null;
                if (logValues.TryGetValue(220, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            col++;
            if (logValues.ContainsKey(218))
            {
                log = null;
                if (logValues.TryGetValue(218, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            col++;
            if (logValues.ContainsKey(221))
            {
                log = null;
                if (logValues.TryGetValue(221, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            col++;
            if (logValues.ContainsKey(219))
            {
                log = null;
                if (logValues.TryGetValue(219, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            col++;
            if (logValues.ContainsKey(222))
            {
                log = null;
                if (logValues.TryGetValue(222, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            col++;
            if (logValues.ContainsKey(223))
            {
                log = null;
                if (logValues.TryGetValue(223, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            col++;
            if (logValues.ContainsKey(224))
            {
                log = null;
                if (logValues.TryGetValue(224, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                range = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, range, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills items with the eight channel names in the fixed order and returns 8, or -1 for a
        /// null list. Position i here matches GetTrendDataItemAddress(i) and slot i of the trend
        /// statistics.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("discharge_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));

            return items.Count();
        }

        /// <summary>
        /// Maps a channel position 0 to 7 to its trend address; any other index returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 result = 0xFFFF;

            // The order interleaves temperature and humidity addresses: 217, 220, 218, 221, 219,
            // 222, then 223 and 224.
            if (index == 0) result = 217;
            else if (index == 1) result = 220;
            else if (index == 2) result = 218;
            else if (index == 3) result = 221;
            else if (index == 4) result = 219;
            else if (index == 5) result = 222;
            else if (index == 6) result = 223;
            else if (index == 7) result = 224;

            return result;
        }

        /// <summary>
        /// Two requests per polling cycle, matching indexes 0 and 1 of GetPollingData and the two
        /// reply lengths CheckRecvData accepts.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds the eight-byte read request for one polling step: station id, function code 3,
        /// start register, register count and CRC, the layout of a Modbus RTU holding-register
        /// read. Index 0 reads 104 registers from 200 and index 1 reads 80 from 304; any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] bytes = null;
            
            // Both branches build the frame the same way and differ only in start register and
            // count.
            if (index == 0)
            {
                byte[] qframe = new byte[8];

                // Byte 0 is the station id passed in, so the same builder serves any controller
                // id.
                qframe[0] = id;
                qframe[1] = 3;
                
                addr = 200;
                bytes = BitConverter.GetBytes(addr);
                // On a little-endian host BitConverter gives the low byte first, so bytes[1] is
                // written first to put the high byte first in the frame; 200 becomes 0x00, 0xC8.
                qframe[2] = bytes[1];
                qframe[3] = bytes[0];

                // The second field is a register count even though it reuses addr; 104 registers
                // are 208 data bytes in the reply.
                addr = 104;
                bytes = BitConverter.GetBytes(addr);
                qframe[4] = bytes[1];
                qframe[5] = bytes[0];

                // The CRC covers the first six bytes only, and its two bytes are placed with the
                // same swap as the fields above.
                addr = CRC.GetCRC16(qframe, 6);
                bytes = BitConverter.GetBytes(addr);
                qframe[6] = bytes[1];
                qframe[7] = bytes[0];

                return qframe;
            }
            else if (index == 1)
            {
                byte[] qframe = new byte[8];

                qframe[0] = id;
                qframe[1] = 3;
                
                // Registers 304 up to 383 (80 registers) include the settings from 304 to 375
                // handled in GetControllingString.
                addr = 304;
                bytes = BitConverter.GetBytes(addr);
                qframe[2] = bytes[1];
                qframe[3] = bytes[0];

                addr = 80;
                bytes = BitConverter.GetBytes(addr);
                qframe[4] = bytes[1];
                qframe[5] = bytes[0];

                addr = CRC.GetCRC16(qframe, 6);
                bytes = BitConverter.GetBytes(addr);
                qframe[6] = bytes[1];
                qframe[7] = bytes[0];

                return qframe;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two replies into the controller buffer and returns true only when the
        /// second reply completes the pair. The first reply must be 213 bytes: 3 header bytes, 104
        /// × 2 data bytes and 2 CRC bytes. The second must be 165 bytes: 3 + 80 × 2 + 2.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means this reply is taken as the answer to request 0.
            if (controller.DataBufferingCount == 0)
            {
                // Passes offset 0 and length 211, keeping the 3-byte header and leaving out the
                // two CRC bytes. A reply of any other length clears the buffer instead.
                if (length == 213)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else controller.ClearDataBuffer();
            }
            else
            {
                // Second reply: starting at offset 3 keeps its header out of the buffer. Any other
                // length clears the buffer and returns false, so the next reply is again treated
                // as the first of a pair.
                if (length == 165)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }
            // false means either that the second reply is still awaited or that a reply was
            // rejected.
            return false;
        }

        /// <summary>
        /// 450 is 100 for the two control temperature columns plus 7 × 50 for the rest, matching
        /// the column positions in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 450;
        }

        /// <summary>
        /// Prints one controller's block. The name band sits at top 70 and is 30 high, channel
        /// headers at 100, setting and measure labels at 120, and data from 140 through
        /// PrintLogDataItem.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical positions are fixed; only leftOffset changes between controllers on a page.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            // The name spans the full 450 width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_humi"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // Control temperature's 100-wide header is split into a setting label and a measure
            // label, 50 each; every other column gets one measure label.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            int top = topOffset;
            bool firstData = true;
            // firstData is true only for 217, the channel whose column is 100 wide.
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, firstData, PageNo);

            // Advances by the width of the column just printed: 100 after the first, 50 after each
            // of the others. With leftOffset 0, 220 prints at 100, 218 at 150, and so on up to 224
            // at 400, matching the header positions.
            leftOffset += firstData ? 100 : 50;
            // Cleared after the first step so every later step adds 50.
            firstData = false;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, firstData, PageNo);

            leftOffset += firstData ? 100 : 50;
            firstData = false;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, firstData, PageNo);

            leftOffset += firstData ? 100 : 50;
            firstData = false;
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, firstData, PageNo);

            leftOffset += firstData ? 100 : 50;
            firstData = false;
            PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, firstData, PageNo);

            leftOffset += firstData ? 100 : 50;
            firstData = false;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, firstData, PageNo);

            leftOffset += firstData ? 100 : 50;
            firstData = false;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, firstData, PageNo);

            leftOffset += firstData ? 100 : 50;
            firstData = false;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, firstData, PageNo);
        }

        /// <summary>
        /// Builds the detail view for this controller type and calls InitializeUI before returning
        /// it, so callers receive an initialized view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_WDLorvaTecMushroomDryerV151(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Creates the list tile with the controller's converter id, id and name and with fixed
            // initial labels and texts; UpdateUIForControllerItem later replaces the current
            // values.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "제어", "-0℃", "토출", "-0%", "외기","","","", 3, false, false, false);
        }

        /// <summary>
        /// On a missing reply the tile resets itself through InitDataForNoReply; the controller
        /// argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a reply packet. Each of the three values shows a temperature and
        /// a humidity read through CalAddress and scaled by 0.1; raw 235 and 650 give "23.5℃ /
        /// 65.0%". Running and warning come from the controller, and receiving a packet marks the
        /// tile connected.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            
            Int16 temp = CalAddress.mGetConverterAddrToInt16(packet, 217);
            // F1 always shows one decimal, so raw 230 prints as "23.0℃".
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 220);
            item.Value1Current += string.Format(" / {0:F1}%", temp * 0.1);

            // The second value pairs 218 with 221 and the third pairs 219 with 222, the same pairs
            // as the discharge and outdoor channels in the report columns.
            temp = CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 221);
            item.Value2Current += string.Format(" / {0:F1}%", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(packet, 219);
            item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 222);
            item.Value3Current += string.Format(" / {0:F1}%", temp * 0.1);

            // IsRunning and IsWarning are copied from the controller's flags, not recomputed from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan panels are updated by the shared BaseFPPProcess instance with the same
        /// packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starts or stops the controller by asking XProtocolManager to change a bit at address
        /// 244. It passes bRun together with the localized run_handling label and the "Run" and
        /// "Stop" texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
