/*
 * Adapts one HVAC controller model to the program's shared protocol interface. It builds two
 * Modbus read requests with function 3, one for registers 200–299 and one for 300–377. It accepts
 * the two replies in order into the controller's buffer and reads alarms, run state and list
 * values from the bytes. A second path keeps a running max, min and sum per measurement in
 * controller.loggingDataForStatus through TrendDataLogging, and SummaryTrendData turns them into
 * rounded trend records and then clears that buffer. The twelve measurements, keyed by trend
 * addresses 213, 214, 220–223 and 230–235, appear in the same order in GetTrendDataItems,
 * GetTrendDataItemAddress, the Excel export and the printed log, so a change to one list must be
 * repeated in the others.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData for this model. Res2Str, SetExcelText, SetBorderAround,
    /// DrawTextWithRect, PrintLogDataItem, the excel colour fields, the fonts and
    /// DAILY_REPORT_TOTAL_RECORD_COUNT are not declared in this class, so they come from
    /// BaseProcessProtocolData.
    /// </summary>
    class PT_HVACDDC470V132 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Public Method
        /// <summary>
        /// Holds the one shared instance handed out by Instance. It is volatile so that the read
        /// outside the lock in Instance sees a write made by another thread inside the lock.
        /// </summary>
        private static volatile PT_HVACDDC470V132 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise creation of the shared object.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the object exists.
        /// The inner test, made under the lock, stops two threads that both passed the outer test
        /// from each creating an object.
        /// </summary>
        public static PT_HVACDDC470V132 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V132();
                }
            }

            return _instance;
        }

        #region IProcessProtocolData Members
        /// <summary>
        /// Turns a written setting into a log line of the form "&lt;itemName&gt; &lt;changed&gt; :
        /// &lt;text&gt;". The text is either the value followed by itemUnit, or a word from Res2Str
        /// chosen by a coded value, and the choice depends on the register address. Addresses or
        /// values that no branch matches leave controlString empty, so the caller gets "" and no
        /// exception. Every test is exact double equality against the coded value.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string controlString = string.Empty;

            // Every address handled here lies inside one of the two register blocks read by
            // GetPollingData (200–299 and 300–377).
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 375:
                    // In this group 0 means off, so the unused word replaces the number. Any other
                    // value is printed with its unit: value 25 with unit "℃" gives "Name <changed>
                    // : 25℃".
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // Here the off marker is -20.1 instead of 0. A value of 0 is printed as an
                    // ordinary number such as "0℃", and only an exact -20.1 becomes the unused
                    // word.
                    if (value == -20.1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same rule as the previous group, but -0.1 is the off marker for these two
                    // addresses.
                    if (value == -0.1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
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
                case 371:
                case 372:
                case 374:
                case 377:
                    // These addresses carry no coded meaning, so they always print the raw value
                    // followed by itemUnit.
                    controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // Coded mode: 0 gives the unused label, 5 the direct_prop label and 6 the
                    // inverse_prop label. Any other value prints as a number followed by the step
                    // label, so 3 gives "3<step>".
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Any value other than 0 or 1 falls to the heating label, so 2 and 255 produce
                    // the same text.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Same pattern as address 265, except that the named labels sit at 6 and 7. A
                    // value of 5 here is therefore printed as a step count.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controlString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Codes 3 and 4 select the named labels. Unlike 265 and 267, every other
                    // non-zero value shows the step label alone, without the number.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Codes 0–10 each map to one label. Codes 5–10 use fixed literal text instead
                    // of Res2Str, and the code 10 line also writes its verb as a literal instead
                    // of using Res2Str("changed"). Values above 10, or non-integer values, leave
                    // the string empty.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        controlString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        controlString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        controlString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        controlString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        controlString = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        controlString = string.Format("{0} 변경 : Mix", itemName);
                    break;
                case 337:
                    // 0 selects the wl label, and every other value selects the dehumi label.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:
                case 340:
                case 341:
                    // 0 selects sequencial_switching, and any other value selects integral_shift.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 351:
                case 352:

                    // Only 0 and 1 are mapped, so any other value returns an empty string. In the
                    // next group, by contrast, every non-zero value reads as used.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    // Any non-zero value counts as used.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 373:
                    // Chooses between two fixed literal labels: 0 gives the first and any other
                    // value gives the second.
                    if (value == 0)
                        controlString = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        controlString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376:
                    // The wording depends on another live reading, controller.recent_data[66].
                    // With 1, the named labels are at codes 5 and 6. With 2, code 5 is one more
                    // literal step and the labels move to 6 and 7. Step texts use literals instead
                    // of Res2Str. If recent_data[66] is neither 1 nor 2, or the code is out of
                    // range, the string stays empty.
                    if (controller.recent_data[66] == 1)//외조실
                    {
                        if (value == 0)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controlString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            controlString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            controlString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            controlString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)//내조실
                    {
                        if (value == 0)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controlString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            controlString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            controlString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            controlString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            controlString = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            controlString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;

            }

            return controlString;
        }

        /// <summary>
        /// Fills items with one entry for each alarm bit set in data bytes 93–96 and returns how
        /// many were added; a null items gives -1. Keys 0–28 are fixed positions that do not depend
        /// on which other bits are set, so results from different polls can be compared key by key.
        /// Clearing first also keeps items.Add from throwing on a key left from an earlier call.
        /// data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (null == items)
                return -1;

            items.Clear();

            // Byte 94 is read first. Bits 0x01 and 0x02 and bits 0x10–0x80 map to keys 0–5, while
            // bits 0x04 and 0x08 add no entry. For example, 0x31 adds key 0 (sa_fan), key 2
            // (ai1_sensor) and key 3 (ai2_sensor).
            UInt16 addr = 94;

            if ((data[addr] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[addr] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[addr] & 0x10) > 0)
                items.Add(2, Res2Str("ai1_sensor"));
            if ((data[addr] & 0x20) > 0)
                items.Add(3, Res2Str("ai2_sensor"));
            if ((data[addr] & 0x40) > 0)
                items.Add(4, Res2Str("ai3_sensor"));
            if ((data[addr] & 0x80) > 0)
                items.Add(5, Res2Str("ai4_sensor"));

            // All eight bits of byte 93 are mapped, lowest bit first, to keys 6–13.
            addr = 93;

            if ((data[addr] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[addr] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[addr] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[addr] & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[addr] & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[addr] & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[addr] & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // Byte 96 also uses all eight bits, mapped to keys 14–21.
            addr = 96;

            if ((data[addr] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[addr] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[addr] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[addr] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[addr] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[addr] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[addr] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));

            // Byte 95 maps bit 0x01 and bits 0x04–0x80 to keys 22–28; bit 0x02 adds nothing.
            addr = 95;

            if ((data[addr] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[addr] & 0x04) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[addr] & 0x08) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[addr] & 0x10) > 0)
                items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[addr] & 0x20) > 0)
                items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[addr] & 0x40) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[addr] & 0x80) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));

            // Count() is the LINQ extension method, and for a Dictionary it returns the same
            // number as the Count property.
            return items.Count();
        }

        /// <summary>
        /// Running state comes only from bit 0x01 of data byte 92; the other bits of that byte are
        /// not read.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 93–96 is non-zero. A bit that CheckWarningData turns
        /// into no entry, such as 0x04 in byte 94, still makes this true while that method's list
        /// stays empty.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample per measurement to the running statistics in
        /// controller.loggingDataForStatus, slots 0–11, and SummaryTrendData later reads the slots
        /// in the same order. Each raw reading is scaled by 0.1. A slot with count 0 takes the
        /// sample as its max, min and sum; otherwise max and min are widened and the sum grows.
        /// Either way count rises by one. For slot 0, raw 235 then 241 give 23.5 and 24.1, leaving
        /// max 24.1, min 23.5, sum 47.6 and count 2.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slots 0 and 1, read from recent_data[13] and [14], are logged on every call with no
            // enabling flag.
            double value = (double)controller.recent_data[13] * 0.1;

            // logging_SA_Temp
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // Seeding from the first sample keeps old max and min values, left in the slot
                // from an earlier period, out of the comparison.
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;

                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;

            // logging_SA_Humi
            value = (double)controller.recent_data[14] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;

                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;

                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            //Offset_AI1_in
            if (controller.recent_data[149] > 0) //20181106 ai 버그패치
            {
                // Slot 2 is logged only while recent_data[149] is above 0. When the flag is 0, the
                // else branch sets count to 0 without touching max, min or sum. That drops the
                // samples gathered so far, the next enabled sample reseeds the slot, and
                // SummaryTrendData skips the slot while its count is 0.
                value = (double)controller.recent_data[20] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;

                    if (value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;

                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;


            // Slot 3 follows the same gate, using flag recent_data[150] and reading
            // recent_data[21].
            if (controller.recent_data[150] > 0) //20181106 ai 버그패치
            {
                value = (double)controller.recent_data[21] * 0.1;

                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;

                    if (value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;

                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
                controller.loggingDataForStatus[3].count = 0;


            //Offset_AI3_in
            if (controller.recent_data[151] > 0) //20181106 ai 버그패치
            {
                // Slot 4 uses flag recent_data[151] and reading recent_data[22].
                value = (double)controller.recent_data[22] * 0.1;

                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;

                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;

                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
                controller.loggingDataForStatus[4].count = 0;


            // Slot 5 uses flag recent_data[152] and reading recent_data[23].
            if (controller.recent_data[152] > 0) //20181106 ai 버그패치
            {
                //Offset_AI4_in
                value = (double)controller.recent_data[23] * 0.1;

                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = value;

                    if (value < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = value;

                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
                controller.loggingDataForStatus[5].count = 0;


            // One flag, recent_data[153], gates the pair of slots 6 and 7 (readings 30 and 31), so
            // the two are logged or reset together. Flag 154 does the same for slots 8–9 and flag
            // 155 for slots 10–11.
            if (controller.recent_data[153] > 0) //20181106 ai 버그패치
            {
                //Offset_OA_T
                value = (double)controller.recent_data[30] * 0.1;

                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = value;

                    if (value < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = value;

                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;


                //Offset_OA_H
                value = (double)controller.recent_data[31] * 0.1;

                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = value;

                    if (value < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = value;

                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                // Both counts of the pair are reset, so neither slot keeps samples while the
                // shared flag is off.
                controller.loggingDataForStatus[6].count = 0;
                controller.loggingDataForStatus[7].count = 0;
            }


            // Slots 8 and 9 read recent_data[32] and [33] under flag 154.
            if (controller.recent_data[154] > 0) //20181106 ai 버그패치
            {
                // logging_EA_Temp
                value = (double)controller.recent_data[32] * 0.1;

                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = value;

                    if (value < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = value;

                    controller.loggingDataForStatus[8].sum += value;
                }
                controller.loggingDataForStatus[8].count++;


                // logging_EA_Humi
                value = (double)controller.recent_data[33] * 0.1;

                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = value;

                    if (value < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = value;

                    controller.loggingDataForStatus[9].sum += value;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
                controller.loggingDataForStatus[9].count = 0;
            }


            // Slots 10 and 11 read recent_data[34] and [35] under flag 155.
            if (controller.recent_data[155] > 0) //20181106 ai 버그패치
            {
                // logging_MIX_Temp
                value = (double)controller.recent_data[34] * 0.1;

                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = value;
                    controller.loggingDataForStatus[10].min = value;
                    controller.loggingDataForStatus[10].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[10].max)
                        controller.loggingDataForStatus[10].max = value;

                    if (value < controller.loggingDataForStatus[10].min)
                        controller.loggingDataForStatus[10].min = value;

                    controller.loggingDataForStatus[10].sum += value;
                }
                controller.loggingDataForStatus[10].count++;


                // logging_MIX_Humi
                value = (double)controller.recent_data[35] * 0.1;

                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = value;
                    controller.loggingDataForStatus[11].min = value;
                    controller.loggingDataForStatus[11].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[11].max)
                        controller.loggingDataForStatus[11].max = value;

                    if (value < controller.loggingDataForStatus[11].min)
                        controller.loggingDataForStatus[11].min = value;

                    controller.loggingDataForStatus[11].sum += value;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
                controller.loggingDataForStatus[11].count = 0;
            }

        }

        /// <summary>
        /// Turns the statistics from TrendDataLogging into a Common.TrendLogItems. Each slot whose
        /// count is above 0 adds one item under its trend address, with max, average (sum / count)
        /// and min, each rounded to one decimal by Math.Round. Slots with count 0 are left out, so
        /// the result can hold fewer than twelve items. Afterwards it calls ClearLoggingBuffer and
        /// restamps first_data_logging_time. It is therefore called once per period, after a run of
        /// TrendDataLogging calls. Sum 47.6 over count 2 gives an average of 23.8.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // These three variables are reused for every slot, and each block overwrites all three
            // before using them.
            double max = 0.0;
            double min = 0.0;
            double ave = 0.0;

            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            // SA_Temp
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // count is known to be above 0 inside this block, so the division never divides by
                // zero.
                ave = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                ave = Math.Round(ave, 1);

                // Only addresses 213 and 214 pass a fifth value, recent_data[59] (or [60] for 214)
                // scaled by 0.1, and true. The other slots use the shorter AddTrendItem form.
                items.AddTrendItem((UInt16)213, max, ave, min, (double)controller.recent_data[59] * 0.1, true);
            }

            // SA_Humi
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)214, max, ave, min, (double)controller.recent_data[60] * 0.1, true);
            }

            //Offset_AI1_in
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                ave = Math.Round(ave, 1);

                // From here on, slots 2–5 go to addresses 220–223 and slots 6–11 to addresses
                // 230–235, the same mapping GetTrendDataItemAddress uses.
                items.AddTrendItem((UInt16)220, max, ave, min);
            }

            //Offset_AI2_in
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)221, max, ave, min);
            }

            //Offset_AI3_in
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)222, max, ave, min);
            }
            //Offset_AI4_in
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)223, max, ave, min);
            }

            //Offset_OA_T
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)230, max, ave, min);
            }

            //Offset_OA_H
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)231, max, ave, min);
            }

            // logging_EA_Temp
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)232, max, ave, min);
            }

            // logging_EA_Humi
            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)233, max, ave, min);
            }

            // logging_MIX_Temp
            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)234, max, ave, min);
            }

            // logging_MIX_Humi
            if (controller.loggingDataForStatus[11].count > 0)
            {
                max = controller.loggingDataForStatus[11].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);

                ave = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                ave = Math.Round(ave, 1);

                items.AddTrendItem((UInt16)235, max, ave, min);
            }

            // The buffer is cleared even when no slot had data. Because items is filled with
            // double copies first, clearing cannot alter what is returned.
            controller.ClearLoggingBuffer();
            // The next logging period is timed from this moment.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        /// <summary>
        /// Writes one controller's daily block into the worksheet, starting at column datum: first
        /// the headers and borders, then the logged values. On success datum moves 14 columns
        /// right, past the block's datum..datum+13, so the next controller sits beside it. Any
        /// exception is swallowed and reported as false. datum is then unchanged because the
        /// increment follows both calls, but any cells already written stay in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // 14 columns: one temperature pair, one humidity pair and ten single columns.
                datum = datum + 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend columns for export. Temperature and humidity each get two entries on
        /// the same address (213 or 214): one built with true under the setting label and one with
        /// false under the measure label. The other ten addresses get one entry each, with
        /// horizontalWidth 10. The AI captions are literal text; the rest come from Res2Str.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string modelInformation = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(modelInformation,
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (UInt16)213, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)213, false)),
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (UInt16)214, true), new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)214, false)),
                                                                                          new Common.ExcelDraw.ExcelTrenditems("AI1 입력", (UInt16)220) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems("AI2 입력", (UInt16)221) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems("AI3 입력", (UInt16)222) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems("AI4 입력", (UInt16)223) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), (UInt16)230) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), (UInt16)231) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), (UInt16)232) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), (UInt16)233) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), (UInt16)234) { horizontalWidth = 10 },
                                                                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), (UInt16)235) { horizontalWidth = 10 }
                                                                                          );
            return group;
        }
        #endregion

        #region Excel Method (Support export to Excel file)
        /// <summary>
        /// Draws the fixed headers and border grid of the daily block, using EPPlus addressing:
        /// GetAddress(row, column) names one cell and GetAddress(fromRow, fromCol, toRow, toCol) a
        /// range. Row 4 holds the controller name across all 14 columns, row 5 the measurement
        /// titles and row 6 the setting/measure captions. Rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT are left for ExcelPrintDataForDaily. The method returns
        /// without drawing when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws) return;

            int iField;

            string info = string.Empty;

            // datum + 13 is the last column of the block, so with datum 2 the title spans columns
            // 2–15.
            iField = datum + 13;
            info = ExcelCellBase.GetAddress(4, datum, 4, iField);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The temperature and humidity titles each cover two columns in row 5 (datum..datum+1
            // and datum+2..datum+3), because each has a setting and a measure column beneath it.
            iField = datum;
            iField = iField + 1;
            info = ExcelCellBase.GetAddress(5, datum, 5, iField);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The assignment inside the call moves iField to the right edge of the range just
            // written, here datum+3, so the next GetAddress starts one column further right.
            info = ExcelCellBase.GetAddress(5, (iField + 1), 5, iField = iField + 2);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From AI1 on, each title is a single column merged down rows 5–6, because these
            // columns have no caption in row 6. The ten titles land on datum+4 through datum+13.
            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI1");

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            // The outside-air, exhaust and mix titles all share excelCellColor11, while AI1–AI4
            // each use their own colour field.
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            info = ExcelCellBase.GetAddress(5, (iField + 1), 6, iField = iField + 1);
            ws.Cells[info].Merge = true;
            SetExcelText(ws, info, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));


            // Only the first four columns get row 6 captions, alternating setting and measure, and
            // each of these columns is set to width 6.63.
            iField = datum;
            info = ExcelCellBase.GetAddress(6, iField);
            SetExcelText(ws, info, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iField).Width = 6.63;

            info = ExcelCellBase.GetAddress(6, iField = iField + 1);
            SetExcelText(ws, info, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iField).Width = 6.63;

            info = ExcelCellBase.GetAddress(6, iField = iField + 1);
            SetExcelText(ws, info, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iField).Width = 6.63;

            info = ExcelCellBase.GetAddress(6, iField = iField + 1);
            SetExcelText(ws, info, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iField).Width = 6.63;

            // Draws the outer thin frame from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across datum..datum+13. The four corner addresses
            // are passed to SetBorderAround.
            iField = datum + 13;
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, iField),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField),
                            ExcelBorderStyle.Thin);

            iField = datum + 13;

            // Thin lines above and below title row 5, across the whole block.
            info = ExcelCellBase.GetAddress(5, datum, 5, iField);
            ws.Cells[info].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[info].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iField = datum;
            iField = iField + 13;
            info = ExcelCellBase.GetAddress(6, datum, 6, iField);
            ws.Cells[info].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line between the temperature setting and measure columns, from row 6
            // downwards.
            iField = datum + 1;
            info = ExcelCellBase.GetAddress(6, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // The humidity pair datum+2..datum+3 gets thin side borders, and afterwards iField
            // equals datum+3.
            iField = datum + 2;
            info = ExcelCellBase.GetAddress(5, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField = iField + 1);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[info].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Each += 2 steps to every other single column (datum+5, +7, +9, +11). Thin left and
            // right borders on one column then also separate it from both neighbours.
            iField += 2;
            info = ExcelCellBase.GetAddress(5, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[info].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iField += 2;
            info = ExcelCellBase.GetAddress(5, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[info].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iField += 2;
            info = ExcelCellBase.GetAddress(5, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[info].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iField += 2;
            info = ExcelCellBase.GetAddress(5, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[info].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The last step reaches datum+13 and sets only its left border, since the outer frame
            // already draws the right edge.
            iField += 2;
            info = ExcelCellBase.GetAddress(5, iField, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iField);
            ws.Cells[info].Style.Border.Left.Style = ExcelBorderStyle.Thin;


            // Dotted separators under each data row from row 7. The loop stops one row short, so
            // the last row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, keeps the outer frame's bottom
            // line.
            iField = datum + 13;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                info = ExcelCellBase.GetAddress(i + 7, datum, i + 7, iField);
                ws.Cells[info].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills row i + 7 for each record index i, for each of the twelve addresses, in the column
        /// laid out by ExcelBaseLayoutForDaily. Each LogValue array is read for indexes 0 to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT − 1, so it must be at least that long. A missing key or
        /// a null array leaves the column blank. A null worksheet or dictionary makes the method
        /// return without writing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (null == ws) return;
            if (null == logValues) return;

            int iField;

            string info = string.Empty;

            // Temperature uses two columns: guide goes in datum and avg in datum+1.
            iField = datum;
            iField = iField + 1;
            if (logValues.ContainsKey((UInt16)213))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)213, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Unset records are skipped, so their cell stays blank instead of
                            // showing a default value.
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }

            // datum is a by-value parameter, so moving it by 2 affects only this method. Humidity
            // then writes guide to original datum+2 and avg to datum+3.
            datum = datum + 2;
            iField = datum + 1;
            if (logValues.ContainsKey((UInt16)214))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)214, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }

            // Each remaining address writes only avg, one column each. 220 lands on original
            // datum+4 and 235 on datum+13, in the same order as the header titles.
            iField++;
            if (logValues.ContainsKey((UInt16)220))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)220, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }

            iField++;
            if (logValues.ContainsKey((UInt16)221))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)221, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)222))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)222, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)223))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)223, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)230))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)230, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)231))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)231, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)232))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)232, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)233))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)233, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
            
            iField++;
            if (logValues.ContainsKey((UInt16)234))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)234, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }

            iField++;
            if (logValues.ContainsKey((UInt16)235))
            {
                Common.LogValue[] values = null;
                if (logValues.TryGetValue((UInt16)235, out values))
                {
                    if (null != values)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == false)
                                continue;

                            info = ExcelCellBase.GetAddress((i + 7), iField);
                            SetExcelText(ws, info, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Log
        /// <summary>
        /// Lists the twelve trend labels in the index order that GetTrendDataItemAddress maps to
        /// addresses. Existing entries are cleared first. Returns 12, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (null == items)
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
        /// Maps a list index from GetTrendDataItems to its trend address: 0–1 go to 213–214, 2–5 to
        /// 220–223 and 6–11 to 230–235.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index outside 0–11, negatives included.
            UInt16 iAddress = 0xffff;
            if (0 == index)
                iAddress = (UInt16)213;
            else if (1 == index)
                iAddress = (UInt16)214;
            else if (2 == index)
                iAddress = (UInt16)220;
            else if (3 == index)
                iAddress = (UInt16)221;
            else if (4 == index)
                iAddress = (UInt16)222;
            else if (5 == index)
                iAddress = (UInt16)223;
            else if (6 == index)
                iAddress = (UInt16)230;
            else if (7 == index)
                iAddress = (UInt16)231;
            else if (8 == index)
                iAddress = (UInt16)232;
            else if (9 == index)
                iAddress = (UInt16)233;
            else if (10 == index)
                iAddress = (UInt16)234;
            else if (11 == index)
                iAddress = (UInt16)235;

            return iAddress;
        }
        #endregion

        #region Polling Data
        /// <summary>
        /// Two requests per poll cycle, matching indexes 0 and 1, the only ones GetPollingData
        /// answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function code 3). The frame
        /// holds the slave id, the function code, the start address and register count as two bytes
        /// each with the high byte first, and then the CRC. Index 0 asks for 100 registers from 200
        /// and index 1 for 78 registers from 300; any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] data;

            if (0 == index)
            {
                byte[] bytes = new byte[8];

                bytes[0] = id; //slave
                bytes[1] = 3;  // Function code
                addr = 0x00C8;//200
                // On a little-endian machine BitConverter puts the low byte at data[0], so writing
                // data[1] first sends the high byte first: 200 becomes 0x00, 0xC8.
                data = BitConverter.GetBytes(addr);
                bytes[2] = data[1];
                bytes[3] = data[0];
                addr = 100;
                data = BitConverter.GetBytes(addr);
                bytes[4] = data[1];
                bytes[5] = data[0];

                // The CRC covers the six bytes built so far, and its two bytes are placed in the
                // same data[1], data[0] order.
                addr = Util.CRC.GetCRC16(bytes, 6);
                data = BitConverter.GetBytes(addr);
                bytes[6] = data[1];
                bytes[7] = data[0];

                return bytes;
            }
            else if (1 == index)
            {
                byte[] bytes = new byte[8];

                bytes[0] = id; //slave
                bytes[1] = 3;  // Function code
                addr = 300;
                data = BitConverter.GetBytes(addr);
                bytes[2] = data[1];
                bytes[3] = data[0];
                // 78 registers starting at 300 reach up to 377, the highest address
                // GetControllingString handles.
                addr = 78;
                data = BitConverter.GetBytes(addr);
                bytes[4] = data[1];
                bytes[5] = data[0];

                addr = Util.CRC.GetCRC16(bytes, 6);
                data = BitConverter.GetBytes(addr);
                bytes[6] = data[1];
                bytes[7] = data[0];

                return bytes;
            }
            return null;
        }

        /// <summary>
        /// Collects the two replies of a poll cycle into the controller's buffer, returning true
        /// only when the second reply completes it. A function-3 reply has 3 header bytes, two
        /// bytes per register and a 2-byte CRC: 3 + 200 + 2 = 205 for the 100-register request and
        /// 3 + 156 + 2 = 161 for the 78-register one. Any other length goes to ClearDataBuffer. A
        /// second 205-byte reply in a row is therefore not stored, and the replies must arrive in
        /// request order.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // A 205-byte reply is accepted only while DataBufferingCount is 0, that is, as the
                // first reply of a cycle; the call still returns false.
                if (205 == length)
                {
                    // length − 2 is 203, the reply size minus its 2-byte CRC.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (161 == length)
                {
                    // Offset 3 passes over this reply's own id, function and byte-count header,
                    // and length − 3 is 158.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion
    
        #region Print
        /// <summary>
        /// 700 is the sum of the printed column widths: two 100-wide pairs plus ten 50-wide
        /// columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws one controller's section of the log page: a 30-high name line at top offset 70, a
        /// 20-high title row and a 20-high caption row. The values start at top offset 140 and are
        /// drawn by PrintLogDataItem. leftOffset grows by each column's width so the data sits
        /// under its title, and PageNo is passed through unchanged.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            //Controller Data
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            // The temperature and humidity titles are 100 wide so they span their two captions
            // below; every other title is 50 wide.
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset+100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset+200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset+250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset+300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset+350, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset+400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset+450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset+500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset+550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset+600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset+650, topOffset, 50, 20, mSFAlignmentCenter);


            topOffset += 20;

            // Captions use mTimeFont. Only the first and third columns read setting; every other
            // caption reads measure.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset+100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+650, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            int topOffset2 = topOffset;

            // 213 and 214 pass true and are followed by a 100 step, matching their two-column
            // width. The other addresses pass false and step by 50.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion

        #region UI
        /// <summary>
        /// 제어기의 자세한 모니터링 UI.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI runs on the new view before it is returned.
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_HVACDDC470V127(controller, controller.Name);
            view.InitializeUI();
            
            return view;
        }

        /// <summary>
        /// 제어기의 목록에서 사용할 UI.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Creates the list entry with placeholder text ("-0℃ / -0%" and "-0℃") shown until
            // UpdateUIForControllerItem writes real values. The label and placeholder pairs appear
            // in the same order as Value1 to Value4 there.
            return new XControls.ControllerItem(controller.ConverterID,
                                                controller.ID,
                                                controller.Name,
                                                Res2Str("temper_humi2"),
                                                "-0℃ / -0%",
                                                Res2Str("oa_temper"), "-0℃",
                                                Res2Str("ea_temper"), "-0℃",
                                                Res2Str("mix_temp"), "-0℃",
                                                4,
                                                false,
                                                false,
                                                false);
        }

        /// <summary>
        /// 통신 응답이 없을 경우에 대한 제어기 목록에서 표시될 UI 처리.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Only resets the item through InitDataForNoReply; controller is not read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list entry from the raw packet. Each value is a signed 16-bit number stored
        /// high byte first. The two bytes are swapped into a new array so that BitConverter.ToInt16
        /// reads them correctly on a little-endian machine. The result is scaled by 0.1 and shown
        /// with one decimal: 0x00, 0xEB gives 235 and "23.5℃", and 0xFF, 0xF6 gives −10 and
        /// "-1.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            // If the packet starts with the first reply's 3-byte header, offset 29 is register 213
            // (3 + 2 × 13), and offset 31 is register 214.
            bytes[0] = (byte)packet[29 + 1];
            bytes[1] = (byte)packet[29 + 0];
            short value = BitConverter.ToInt16(bytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            bytes[0] = (byte)packet[31 + 1];
            bytes[1] = (byte)packet[31 + 0];
            value = BitConverter.ToInt16(bytes, 0);
            // Humidity is appended to the same Value1Current string, giving text such as "23.5℃ /
            // 45.0%".
            item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);

            bytes[0] = (byte)packet[63 + 1];
            bytes[1] = (byte)packet[63 + 0];
            value = BitConverter.ToInt16(bytes, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            // Bytes 310, 312 and 314 switch values 2, 3 and 4 on or off: 0 hides the value and
            // anything else shows it. The value text is formatted in either case.
            if (packet[310] == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            bytes[0] = (byte)packet[67 + 1];
            bytes[1] = (byte)packet[67 + 0];
            value = BitConverter.ToInt16(bytes, 0);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            if (packet[312] == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;
            bytes[0] = (byte)packet[71 + 1];
            bytes[1] = (byte)packet[71 + 0];
            value = BitConverter.ToInt16(bytes, 0);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            if (packet[314] == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning state come from the controller object, not from this packet.
            // Reaching this method is what marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 제어기가 추가되어 있는 Floor Plan의 경우, 추가된 제어기에 대한 UI를 설정.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Hands the floor-plan update, with the same arguments, to the shared
            // FPP_HVDDC470V110001 instance.
            XProtocol.FPPProcess.FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 제어기의 Run/Stop 명령 전송.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sends a bit change through XProtocolManager on register 0xF4 (244, inside the
            // 200–299 poll block), passing 1, bRun, the texts "Run" and "Stop", and
            // Res2Str("run_handling") as the item name.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)0xF4, 1, bRun, "Run", "Stop");
        }
        #endregion

        #endregion

        #region Private Method

        /// <summary>
        /// The body is empty, so a call does nothing for this model.
        /// </summary>
        public void SetClock( Common.Controller controller)
        {
        }

        #endregion
    }
}
