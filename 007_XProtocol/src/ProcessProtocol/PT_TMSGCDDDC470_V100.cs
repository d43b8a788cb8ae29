/*
 * Adapts one controller model to the protocol layer. It builds the two register read requests used
 * for polling, joins their replies into one controller buffer, and decodes status, warning and
 * temperature registers from that buffer. A fixed set of 23 trend addresses (213–220, 223–234,
 * 238–240) drives trend logging, the trend summary, the label list, the index-to-address map, the
 * Excel template, the daily Excel sheet and the printed report. The trend slots put 239 before
 * 240, while the labels, address map and report layouts put 240 before 239. TrendDataLogging fills
 * the controller's loggingDataForStatus slots, and SummaryTrendData later reads them back in the
 * same slot order and then clears the buffer.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on BaseProcessProtocolData, from which Res2Str, the drawing
    /// and Excel helpers, the fonts and the cell colours used below are inherited. Every member
    /// works only on the controller, packet or sheet passed to it and keeps no per-controller state
    /// of its own. That is why one shared instance from Instance can serve every controller of this
    /// model.
    /// </summary>
    class PT_TMSGCDDDC470_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance
        /// <summary>
        /// Kept volatile so that a thread reading it outside the lock in Instance sees a fully
        /// built object once the reference is non-null.
        /// </summary>
        private static volatile PT_TMSGCDDDC470_V100 _instance = null;
        /// <summary>
        /// Lock object that guards the one-time creation in Instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Lazy singleton with double-checked locking. The outer null test avoids taking the lock
        /// on every call after creation.
        /// </summary>
        public static PT_TMSGCDDDC470_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null test, made under the lock, stops two threads that both saw
                    // null from each creating an instance.
                    if (_instance == null) _instance = new PT_TMSGCDDDC470_V100();
                }
            }
            return _instance;
        }
        #endregion


        /// <summary>
        /// Builds the message text for a write to a setting register. The address selects the
        /// wording and value is the number that was written. Any address not listed below gets an
        /// empty string, and so does an enumerated value outside the handled codes (for example 2
        /// at address 269).
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = string.Empty;

            // Example: address 271 with value 45 and itemUnit "℃" goes to the numeric group and
            // yields itemName, the "changed" text, " : " and then "45℃". A fractional value such
            // as 45.5 is printed by the default double formatting as 45.5.
            switch (address)
            {
                //protoocol 명령시
                case 269:  //OP Mode
                    // Only 0 and 1 have wording here. Value is a double, so these are exact
                    // comparisons and a value such as 0.5 produces no message.
                    if (value == 0)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    }
                    else if (value == 1)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    }
                    break;
                // Same pattern as the mode above: 0 and 1 select the two texts and anything else
                // leaves the result empty.
                case 270:  //Heat Source Mode
                    if (value == 0)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    else if (value == 1)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hybrid"));
                    }
                    break;
                // These cases share one format: the written number followed directly by itemUnit,
                // with no space between them.
                case 271:  //Tset1 Set Temp.(For Heating)
                case 272:  //Tset1 Hys.
                case 273:  //Tset1 Set Temp.(For Cooling)
                case 274:  //Tset1 Hys.
                case 277:  //Tset2 Set Temp.(For Cooling)
                case 278:  //Tset2 Hys.
                case 279:  //Tset3 Set Temp.(For Heating)
                case 280:  //Tset3 Hys.
                case 281:  //Tset3 Set Temp.(For Cooling)
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these sensor settings, 0 is shown as the "unused" text. Any other value,
                // negative ones included, is shown as the number with its unit.
                case 283:  //Out Sensor For Tw1
                case 284:  //Out Sensor For Tw2
                case 319:  //Out Sensor For Tw3
                case 320:  //Out Sensor For Tw4
                case 321:  //Out Sensor For Tw3'
                case 322:  //Out Sensor For Tw4'
                case 323:  //Out Sensor For Tw3'
                case 324:  //Out Sensor For Tw4'
                case 325:  //Out Sensor For FCU,Floor heatting
                    if (value == 0)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // On/off flags: 0 maps to the unused text, 1 to the used text, and any other value
                // yields no message.
                case 285:  //Floor Temp.Control Used
                case 301:  //Pressure Sensor Used
                    if (value == 0)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                // Plain numeric settings, formatted in the same way as the temperature group
                // above.
                case 338:  //Heating Tmp. Diff.Fo
                case 339:  //Cooling Tmp. Diff.For
                case 340:  //Heating Tmp. Diff.F
                case 341:  //Cooling Tmp. Diff.Fo
                case 342:  //Heating Tmp. Diff.F
                case 343:  //Cooling Tmp. Diff.Fo
                case 344:  //Heating Tmp. Diff.F
                case 345:  //Cooling Tmp. Diff.Fo
                case 360:  //FCU Temp.control Used
                case 361:  //FCU Temp.control Used
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            // Callers get string.Empty rather than null when no case matched.
            return retStr;
        }

        /// <summary>
        /// Fills items with one entry per set warning bit in registers 265, 266 and 267 and returns
        /// how many entries were added. Returns -1 when items is null. Each bit has its own fixed
        /// key (0 to 30), so a caller can tell which sensor or pump is flagged no matter which
        /// others are set.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // This is checked before data is touched, so a null list returns -1 even when data is
            // null.
            if (items == null) return -1;

            // Clearing first drops entries left from an earlier call. It also means each fixed key
            // is added at most once, so Add never meets a duplicate key.
            items.Clear();

            int start_offset;

            // Byte position of register 265 in the joined data buffer. The two bytes of the
            // register are read at start_offset and start_offset + 1.
            start_offset = CalAddress.mGetConverterAddressPos(265);

            // The byte at start_offset + 1 supplies keys 0 to 7 and the byte at start_offset
            // supplies keys 8 to 15. For example, 0x05 at start_offset + 1 with zero at
            // start_offset adds keys 0 and 2 only.
            if ((data[start_offset+1] & 0x01) > 0) items.Add(0, Res2Str("hot_water_tank") + "1");
            if ((data[start_offset + 1] & 0x02) > 0) items.Add(1, Res2Str("hot_water_tank") + "2");
            if ((data[start_offset + 1] & 0x04) > 0) items.Add(2, Res2Str("hot_water_tank") + "3");
            if ((data[start_offset + 1] & 0x08) > 0) items.Add(3, Res2Str("cold_water_tank") + "1");
            if ((data[start_offset + 1] & 0x10) > 0) items.Add(4, Res2Str("cold_water_tank") + "2");
            if ((data[start_offset + 1] & 0x20) > 0) items.Add(5, Res2Str("cold_water_tank") + "3");
            if ((data[start_offset + 1] & 0x40) > 0) items.Add(6, Res2Str("heatpump_hot_water") + " In");
            if ((data[start_offset + 1] & 0x80) > 0) items.Add(7, Res2Str("heatpump_hot_water") + " Out");
            if ((data[start_offset] & 0x01) > 0) items.Add(8, Res2Str("heatpump_cold_water") + " In");
            if ((data[start_offset] & 0x02) > 0) items.Add(9, Res2Str("heatpump_cold_water")  + " Out");
            if ((data[start_offset] & 0x04) > 0) items.Add(10, "FCU In");
            if ((data[start_offset] & 0x08) > 0) items.Add(11, "FCU Out");
            if ((data[start_offset] & 0x10) > 0) items.Add(12, Res2Str("floor_heating") + " In");
            if ((data[start_offset] & 0x20) > 0) items.Add(13, Res2Str("floor_heating") + " Out");
            if ((data[start_offset] & 0x40) > 0) items.Add(14, Res2Str("hot_water_heat_exchanger") + " In");
            if ((data[start_offset] & 0x80) > 0) items.Add(15, Res2Str("hot_water_heat_exchanger") + " Out");

            // Register 266 uses only bits 0x01, 0x02 and 0x80 of the byte at start_offset + 1 and
            // bits 0x01 to 0x10 of the byte at start_offset. Any other bit in these bytes adds no
            // entry.
            start_offset = CalAddress.mGetConverterAddressPos(266);
            if ((data[start_offset + 1] & 0x01) > 0) items.Add(16, Res2Str("solar_heat") + "1");
            if ((data[start_offset + 1] & 0x02) > 0) items.Add(17, Res2Str("solar_heat") + "2");
            if ((data[start_offset + 1] & 0x80) > 0) items.Add(18, Res2Str("irradiation"));
            if ((data[start_offset]     & 0x01) > 0) items.Add(19, "MC8NT-1");
            if ((data[start_offset]     & 0x02) > 0) items.Add(20, "MC8NT-2");
            if ((data[start_offset]     & 0x04) > 0) items.Add(21, Res2Str("hydraulic_pressure_sensor") + "2");
            if ((data[start_offset]     & 0x08) > 0) items.Add(22, Res2Str("hydraulic_pressure_sensor") + "1");
            if ((data[start_offset]     & 0x10) > 0) items.Add(23, Res2Str("pressure_sensor_comm"));

            // Register 267 contributes keys 24 to 30 from bits 0x01 to 0x40 of the byte at
            // start_offset + 1. Its byte at start_offset is not read here.
            start_offset = CalAddress.mGetConverterAddressPos(267);
            if ((data[start_offset + 1] & 0x01) > 0) items.Add(24, Res2Str("heating_heat_storage_pump"));
            if ((data[start_offset + 1] & 0x02) > 0) items.Add(25, Res2Str("cooling_heat_storage_pump"));
            if ((data[start_offset + 1] & 0x04) > 0) items.Add(26, "FCU" + Res2Str("heat_dissipation_pump"));
            if ((data[start_offset + 1] & 0x08) > 0) items.Add(27, Res2Str("floor_heat_dissipation_pump"));
            if ((data[start_offset + 1] & 0x10) > 0) items.Add(28, Res2Str("hot_water_heat_dissipation_pump"));
            if ((data[start_offset + 1] & 0x20) > 0) items.Add(29, Res2Str("recirculation_heat_dissipation_pump"));
            if ((data[start_offset + 1] & 0x40) > 0) items.Add(30, Res2Str("solar_heat_storage_pump"));

            // A result of 0 means no mapped bit is set, even when CheckControllerIsWarning reports
            // a warning from a bit that has no entry here.
            return items.Count();
        }


        /// <summary>
        /// Reports running from a single status bit in register 264, the same register that
        /// RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //Status
            int start_offset = CalAddress.mGetConverterAddressPos(264);
            // Only bit 0x02 of the byte at start_offset + 1 is tested. Every other bit of register
            // 264 is ignored.
            if ((data[start_offset + 1] & 0x02) > 0) //STATUS3 RUNNING
                return true;

            return false;
        }


        /// <summary>
        /// Reports a warning when any of the six bytes of registers 265 to 267 is nonzero. This is
        /// broader than CheckWarningData: a bit it gives no text, such as 0x04 of the byte at 266 +
        /// 1 or any bit of the byte at 267, still counts here.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int start_offset = CalAddress.mGetConverterAddressPos(265);
            int err_offset = CalAddress.mGetConverterAddressPos(266);
            int err2_offset = CalAddress.mGetConverterAddressPos(267);
            // A single nonzero byte among the six is enough, so the result is true whenever at
            // least one bit in these three registers is set.
            if (data[start_offset] > 0 || data[start_offset + 1] > 0 || data[err_offset] > 0 || data[err_offset + 1] > 0 || data[err2_offset] > 0 || data[err2_offset + 1] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Appends one sample per trend slot from controller.recent_data, scaling most raw values
        /// by 0.1. Slot order must match SummaryTrendData, which reads slot 0 as address 213 and
        /// slot 22 as address 240. The recent_data indices used here run in step with those
        /// addresses (13 with 213, 23 with 223, 40 with 240).
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Slot cursor into loggingDataForStatus. It ends at 22, so the controller must provide
            // at least 23 slots.
            int loggingItemCount = 0;
            double measure;
            // Index in recent_data of a flag word. Its bits 0x01 to 0x80 gate the first eight
            // readings, at indices 13 to 20.
            int temperatureValidFlags = 137;
            // When the bit is set, the scaled value is appended; when it is clear, the slot is
            // cleared instead of appended to. Example: raw 452 at index 13 with bit 0x01 set
            // appends 45.2.
            if ((controller.recent_data[temperatureValidFlags] & 0x01) > 0) {
                measure = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            // The cursor must advance even when a slot was cleared. Otherwise every later value
            // would land one slot early and be summarised under the wrong address.
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x02) > 0) {
                measure = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x04) > 0) {
                measure = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x08) > 0) {
                measure = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x10) > 0) {
                measure = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x20) > 0) {
                measure = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x40) > 0) {
                measure = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;
            if ((controller.recent_data[temperatureValidFlags] & 0x80) > 0) {
                measure = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            }
            else {
                controller.loggingDataForStatus[loggingItemCount].Clear();
            }
            loggingItemCount++;

            // From here on values are appended without any validity check. Indices 21 and 22 are
            // skipped, matching the gap between addresses 220 and 223 in SummaryTrendData.
            measure = controller.recent_data[23] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[24] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[25] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[26] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[27] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[28] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[29] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[30] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[31] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[32] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[33] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[34] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            // Index 38 is logged without the 0.1 scale, unlike every other slot.
            measure = controller.recent_data[38];
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            measure = controller.recent_data[39] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
            loggingItemCount++;

            // Slot 22, the last one, which SummaryTrendData reads as address 240. No increment
            // follows because no slot comes after it.
            measure = controller.recent_data[40] * 0.1;
            controller.loggingDataForStatus[loggingItemCount].AddValue(measure, true);
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems set tagged with their addresses. It
        /// then clears the controller's logging buffer and sets first_data_logging_time to now, so
        /// each call covers only samples logged since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            
            TrendLogItems trendItems = new TrendLogItems(controller);
            int loggingItemCount = 0;
            // The false and 0 arguments mark plain measured items. The post-increment walks slots
            // 0 to 22 in the same order that TrendDataLogging filled them.
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 213, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 214, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 215, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 216, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 217, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 218, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 219, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 220, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 223, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 224, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 225, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 226, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 227, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 228, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 229, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 230, false, 0);

            // The two solar items are passed true together with a setting value, taken from
            // recent_data[78] and recent_data[80] scaled by 0.1. ExcelExportTemplate pairs the
            // same two items with setting addresses 278 and 280.
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 231, true, controller.recent_data[78]*0.1);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 232, true, controller.recent_data[80]*0.1);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 233, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 234, false, 0);

            // Slot 20 is address 238, and slots 21 and 22 are 239 then 240. This is the reverse of
            // the 240-then-239 order used by the label list, the address map and the report
            // layouts.
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 238, false, 0);

            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 239, false, 0);
            AddTrendItem(trendItems, controller.loggingDataForStatus[loggingItemCount++], 240, false, 0);

            // Done only after every slot has been read. Clearing earlier would summarise empty
            // slots.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendItems;
        }

        /// <summary>
        /// Writes one controller's block of the daily Excel report, starting at column datum. On
        /// success it moves datum 25 columns right so the next controller's block follows. Any
        /// exception is swallowed and reported as false, with datum left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // 25 is the block width: columns datum through datum + 24 as laid out by
                // ExcelBaseLayoutForDaily.
                datum += 25;
            }
            catch
            {
                // The caller learns only that the block failed, not why. Cells written before the
                // exception stay on the sheet.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the exported trend columns as 23 entries, each a label with one address. The
        /// exceptions are the two solar entries: each holds a setting sub-item (278 or 280, flagged
        /// true) and a measured sub-item (231 or 232, flagged false).
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

         

            ExcelTrendGroup egroup = new ExcelTrendGroup(controllerName, new ExcelTrenditems[] {
                 new ExcelTrenditems(Res2Str("hot_water_tank") + "1", 213)
                , new ExcelTrenditems(Res2Str("hot_water_tank") + "2", 214)
                , new ExcelTrenditems(Res2Str("hot_water_tank") + "3", 215)
                , new ExcelTrenditems(Res2Str("cold_water_tank") + "1", 216)
                , new ExcelTrenditems(Res2Str("cold_water_tank") + "2", 217)
                , new ExcelTrenditems(Res2Str("cold_water_tank") + "3", 218)
                , new ExcelTrenditems(Res2Str("heatpump_hot_water") + " In", 219)
                , new ExcelTrenditems(Res2Str("heatpump_hot_water") + " Out", 220)
                , new ExcelTrenditems(Res2Str("heatpump_cold_water") + " In", 223)
                , new ExcelTrenditems(Res2Str("heatpump_cold_water") + " Out", 224)
                , new ExcelTrenditems("FCU In", 225)
                , new ExcelTrenditems("FCU Out", 226)
                , new ExcelTrenditems(Res2Str("floor_heating") + " In", 227)
                , new ExcelTrenditems(Res2Str("floor_heating") + " Out", 228)
                , new ExcelTrenditems(Res2Str("hot_water_heat_exchanger") + " In",229)
                , new ExcelTrenditems(Res2Str("hot_water_heat_exchanger") + " Out",230)
                , new ExcelTrenditems(Res2Str("solar_heat") + "1",
                     new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"),278,true)
                        , new ExcelTrenditem(Res2Str("measure"),231,false)
                     } )
                , new ExcelTrenditems(Res2Str("solar_heat") + "2",
                     new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"),280, true)
                        , new ExcelTrenditem(Res2Str("measure"),232, false)
                     } )
                , new ExcelTrenditems(Res2Str("solar_heat") + " In",233)
                , new ExcelTrenditems(Res2Str("solar_heat") + " Out",234)
                , new ExcelTrenditems(Res2Str("irradiation"),238)
                , new ExcelTrenditems(Res2Str("hydraulic_pressure") + "1",240)
                , new ExcelTrenditems(Res2Str("hydraulic_pressure") + "2",239)
           }
            );

            return egroup;
        }

        //일일보고서 기본 레이아웃 작성
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws the fixed part of one controller's daily block: a merged title row, one header
            // per trend column, the outer frame, header rules, column separators and dotted row
            // lines. A null sheet draws nothing.
            if (ws == null) return;

            string sRange = string.Empty;
            // 24 is the offset of the last column, not the column count. The block spans 25
            // columns because each solar item takes two.
            int trendItems = 24;
            int endColumn = datum + trendItems;

            //------------------- TEXT 항목 뿌리기 --------------------
            sRange = ExcelCellBase.GetAddress(4, datum, 4, endColumn);
            // Row 4 across the whole block becomes one merged cell holding the controller name,
            // centred.
            ws.Cells[sRange].Merge = true;
            SetExcelText(ws, sRange, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // endColumn is reused here as the running column cursor for the headers.
            endColumn = datum;
            // Appending the int 1 to the string gives the same text as the "1" used in the other
            // layouts.
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hot_water_tank") + 1, ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hot_water_tank") + 2, ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hot_water_tank") + 3, ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("cold_water_tank") + 1, ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("cold_water_tank") + 2, ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("cold_water_tank") + 3, ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("heatpump_hot_water") + " In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("heatpump_hot_water") + " Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("heatpump_cold_water") + " In", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("heatpump_cold_water") + " Out", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, "FCU In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, "FCU Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("floor_heating") + " In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("floor_heating") + " Out", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hot_water_heat_exchanger") + " In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hot_water_heat_exchanger") + " Out", ref excelCellColor3);
            //solar1 setting, measure
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("solar_heat") + "1", ref excelCellColor4, true);
            ++endColumn; //setting에 해당하는 컬럼은 그리지 않도록 한다.
            //solar2 setting, measure
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("solar_heat") + "2", ref excelCellColor3, true);
            ++endColumn; //setting에 해당하는 컬럼은 그리지 않도록 한다.

            // After both solar pairs the cursor is at datum + 20, so the last header lands on
            // datum + 24.
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("solar_heat") + " In", ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("solar_heat") + " Out", ref excelCellColor3);

            ExcelDrawTrendItem(ws, endColumn++, Res2Str("irradiation"), ref excelCellColor4);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hydraulic_pressure") + "1", ref excelCellColor3);
            ExcelDrawTrendItem(ws, endColumn++, Res2Str("hydraulic_pressure") + "2", ref excelCellColor4);

            // Reset to the last column before drawing the frame. The frame's corners are row 4 and
            // row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            endColumn = datum + trendItems;

            //------------------- BORDER --------------------
            //PAGE border
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, endColumn), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endColumn), ExcelBorderStyle.Thin);

            endColumn = datum + trendItems;

            //Top
            sRange = ExcelCellBase.GetAddress(5, datum, 5, endColumn);
            // Row 5 gets rules above and below, and row 6 gets one below in the next step. This
            // separates rows 5 and 6 from the data rows that start at row 7.
            ws.Cells[sRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Bottom
            endColumn = datum;
            endColumn += trendItems;
            sRange = ExcelCellBase.GetAddress(6, datum, 6, endColumn);
            ws.Cells[sRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Inner
            endColumn = datum;

            endColumn += 1;
            //세로 Border
            for (int i = datum + 1; i < datum + trendItems; i += 2)
            {
                // The loop visits datum + 1, + 3, … + 23. Giving each of these columns both a left
                // and a right edge also draws the edges of its neighbours. That way every column
                // boundary from row 5 to the last data row gets a line, and the outer frame
                // supplies the two ends.
                sRange = ExcelCellBase.GetAddress(5, i, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i);
                ws.Cells[sRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            //가로 Border            
            endColumn = Convert.ToChar(datum+trendItems);

            // endColumn, set above through a char that converts back to int, equals datum + 24
            // here. Dotted bottoms go on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, and the
            // last data row is left to the frame's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                sRange = ExcelCellBase.GetAddress(i + 7, datum, i + 7, endColumn);
                ws.Cells[sRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        //일일보고서 데이터 작성
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes each trend address's logged values down its own column, in the same column
            // order as ExcelBaseLayoutForDaily. A null sheet or log dictionary writes nothing and
            // raises no error.
            if (ws == null) return;
            if (logValues == null) return;
            string sRange = string.Empty;

            // Column cursor, starting at the block's first column.
            int endColumn = datum;

            ExcelPrintLogValues(ws, logValues, 213, endColumn++);
            ExcelPrintLogValues(ws, logValues, 214, endColumn++);
            ExcelPrintLogValues(ws, logValues, 215, endColumn++);
            ExcelPrintLogValues(ws, logValues, 216, endColumn++);
            ExcelPrintLogValues(ws, logValues, 217, endColumn++);
            ExcelPrintLogValues(ws, logValues, 218, endColumn++);
            ExcelPrintLogValues(ws, logValues, 219, endColumn++);
            ExcelPrintLogValues(ws, logValues, 220, endColumn++);
            ExcelPrintLogValues(ws, logValues, 223, endColumn++);
            ExcelPrintLogValues(ws, logValues, 224, endColumn++);
            ExcelPrintLogValues(ws, logValues, 225, endColumn++);
            ExcelPrintLogValues(ws, logValues, 226, endColumn++);
            ExcelPrintLogValues(ws, logValues, 227, endColumn++);
            ExcelPrintLogValues(ws, logValues, 228, endColumn++);
            ExcelPrintLogValues(ws, logValues, 229, endColumn++);
            ExcelPrintLogValues(ws, logValues, 230, endColumn++);
            //solar1 setting, measure
            ExcelPrintLogValues(ws, logValues, 231, endColumn++, true);
            ++endColumn; //setting에 해당하는 컬럼은 그리지 않도록 한다.

            //solar2 setting, measure
            ExcelPrintLogValues(ws, logValues, 232, endColumn++, true);
            ++endColumn; //setting에 해당하는 컬럼은 그리지 않도록 한다.

            // With both solar skips done, 233 lands at datum + 20 and 239 at datum + 24, matching
            // the headers.
            ExcelPrintLogValues(ws, logValues, 233, endColumn++);
            ExcelPrintLogValues(ws, logValues, 234, endColumn++);

            ExcelPrintLogValues(ws, logValues, 238, endColumn++);

            // 240 is written before 239, matching the headers in which hydraulic pressure 1 is
            // address 240.
            ExcelPrintLogValues(ws, logValues, 240, endColumn++);
            ExcelPrintLogValues(ws, logValues, 239, endColumn++);
        }


        /// <summary>
        /// Fills items with the 23 trend labels in display order and returns the count, or -1 when
        /// items is null. The label at index n belongs to the address GetTrendDataItemAddress(n)
        /// returns.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("hot_water_tank") + "1");
            items.Add(Res2Str("hot_water_tank") + "2");
            items.Add(Res2Str("hot_water_tank") + "3");

            items.Add(Res2Str("cold_water_tank") + "1");
            items.Add(Res2Str("cold_water_tank") + "2");
            items.Add(Res2Str("cold_water_tank") + "3");

            items.Add(Res2Str("heatpump_hot_water") + " In");
            items.Add(Res2Str("heatpump_hot_water") + " Out");

            items.Add(Res2Str("heatpump_cold_water") + " In");
            items.Add(Res2Str("heatpump_cold_water") + " Out");

            items.Add("FCU In");
            items.Add("FCU Out");

            items.Add(Res2Str("floor_heating") + " In");
            items.Add(Res2Str("floor_heating") + " Out");

            items.Add(Res2Str("hot_water_heat_exchanger") + " In");
            items.Add(Res2Str("hot_water_heat_exchanger") + " Out");

            items.Add(Res2Str("solar_heat") + "1");
            items.Add(Res2Str("solar_heat") + "2");

            items.Add(Res2Str("solar_heat") + " In");
            items.Add(Res2Str("solar_heat") + " Out");

            items.Add(Res2Str("irradiation"));

            items.Add(Res2Str("hydraulic_pressure") + "1");
            items.Add(Res2Str("hydraulic_pressure") + "2");

            // Always 23 after a successful fill, because the list is cleared first.
            return items.Count();
        }

        /// <summary>
        /// Maps a label index from GetTrendDataItems to its register address. Any index outside 0
        /// to 22 returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;
            switch (index)
            {
                // Indices 0 to 7 are addresses 213 to 220, and indices 8 to 19 are 223 to 234 with
                // no gap in the index, because 221 and 222 are not in the list.
                case 0:
                    address = 213;
                    break;
                case 1:
                    address = 214;
                    break;
                case 2:
                    address = 215;
                    break;
                case 3:
                    address = 216;
                    break;
                case 4:
                    address = 217;
                    break;
                case 5:
                    address = 218;
                    break;
                case 6:
                    address = 219;
                    break;
                case 7:
                    address = 220;
                    break;
                case 8:
                    address = 223;
                    break;
                case 9:
                    address = 224;
                    break;
                case 10:
                    address = 225;
                    break;
                case 11:
                    address = 226;
                    break;
                case 12:
                    address = 227;
                    break;
                case 13:
                    address = 228;
                    break;
                case 14:
                    address = 229;
                    break;
                case 15:
                    address = 230;
                    break;
                case 16:
                    address = 231;
                    break;
                case 17:
                    address = 232;
                    break;
                case 18:
                    address = 233;
                    break;
                case 19:
                    address = 234;
                    break;
                case 20:
                    address = 238;
                    break;
                // Indices 21 and 22 give 240 then 239, so the label for hydraulic pressure 1 reads
                // address 240.
                case 21:
                    address = 240;
                    break;
                case 22:
                    address = 239;
                    break;
            }

            return address;
        }

        // Polling function
        public int GetPollingDataCount()
        {
            // Two read requests per polling cycle, matching indices 0 and 1 of GetPollingData.
            return 2;
        }

        /// <summary>
        /// Builds the read request for a polling step as an 8-byte frame: unit id, function code
        /// 0x03, start address, register count, and a CRC16 over the first six bytes. Index 0 asks
        /// for 100 registers starting at 200 (200–299), and index 1 asks for 62 starting at 300
        /// (300–361).
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] retData = null;

            if (index == 0)  //1번 Sensors (Address 200~299)
            {
                byte[] cmd = new byte[8];

                cmd[0] = id;
                cmd[1] = 0x03;

                // BitConverter.GetBytes uses the host byte order. On a little-endian machine
                // retData[1] is the high byte, so the address is sent high byte first.
                address = 200;
                retData = BitConverter.GetBytes(address);
                cmd[2] = retData[1];
                cmd[3] = retData[0];

                // This value is the register count, not an address. 100 registers means a 200-byte
                // data field in the reply.
                address = 100;
                retData = BitConverter.GetBytes(address);
                cmd[4] = retData[1];
                cmd[5] = retData[0];

                // The CRC covers cmd[0] to cmd[5] and is placed with the same byte swap as the
                // fields above.
                address = CRC.GetCRC16(cmd, 6);
                retData = BitConverter.GetBytes(address);
                cmd[6] = retData[1];
                cmd[7] = retData[0];

                return cmd;
            }
            else if (index == 1)  //2번 Sensors Address 300~361
            {
                byte[] cmd = new byte[8];

                cmd[0] = id;
                cmd[1] = 0x03;

                address = 300;
                retData = BitConverter.GetBytes(address);
                cmd[2] = retData[1];
                cmd[3] = retData[0];

                // 62 registers, 300 through 361, giving a 124-byte data field in the reply.
                address = 62;
                retData = BitConverter.GetBytes(address);
                cmd[4] = retData[1];
                cmd[5] = retData[0];

                address = CRC.GetCRC16(cmd, 6);
                retData = BitConverter.GetBytes(address);
                cmd[6] = retData[1];
                cmd[7] = retData[0];

                return cmd;
            }

            // Any index other than 0 or 1 yields null, so a caller must stay below
            // GetPollingDataCount.
            return null;
        }

        // check data length
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Joins the two polling replies into one controller buffer and returns true only after
            // the second reply is accepted. A zero DataBufferingCount is treated as waiting for
            // the first reply. A reply of the wrong length clears the buffer, so the pair must
            // arrive in polling order.
            if (controller.DataBufferingCount == 0)
            {
                // 205 = 3 header bytes + 200 data bytes (100 registers) + 2 CRC bytes. The first
                // length - 2 = 203 bytes are kept, header included.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 129 = 3 header bytes + 124 data bytes (62 registers) + 2 CRC bytes.
                if (length == 129)
                {
                    // Copying starts at byte 3, past this reply's header, so no second header is
                    // stored in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // false covers two cases: still waiting for the second reply, or a reply was
            // discarded.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 1250 = 16 columns of 50, plus two solar columns of 100, plus five columns of 50,
            // matching the layout in PrintLogData.
            return 1250;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Prints one page of a controller's log: a 30-unit name row at top 70, a 40-unit
            // header row below it, then values from top 140 down, one column per trend address in
            // the Excel order. leftOffset is the page's left margin and is then moved right as a
            // column cursor.
            int topOffset = 70;
            int totalWidth = GetPrintPageWidth();

            //------------------Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, totalWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            //-------------------Column Title
            DrawTextWithRect(Res2Str("hot_water_tank") + "1", g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hot_water_tank") + "2", g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hot_water_tank") + "3", g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("cold_water_tank") + "1", g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cold_water_tank") + "2", g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("cold_water_tank") + "3", g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("heatpump_hot_water") + " In", g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("heatpump_hot_water") + " Out", g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("heatpump_cold_water") + " In", g, mNormalFont, leftOffset + 400, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("heatpump_cold_water") + " Out", g, mNormalFont, leftOffset + 450, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect("FCU In", g, mNormalFont, leftOffset + 500, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("FCU Out", g, mNormalFont, leftOffset + 550, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("floor_heating") + " In", g, mNormalFont, leftOffset + 600, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("floor_heating") + " Out", g, mNormalFont, leftOffset + 650, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("hot_water_heat_exchanger") + " In", g, mNormalFont, leftOffset + 700, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hot_water_heat_exchanger") + " Out", g, mNormalFont, leftOffset + 750, topOffset, 50, 40, mSFAlignmentCenter);

            // The solar headers are 100 wide. Their data columns below are printed with the true
            // flag, and the cursor advances by 100 after each.
            DrawTextWithRect(Res2Str("solar_heat") + "1", g, mNormalFont, leftOffset + 800, topOffset, 100, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("solar_heat") + "2", g, mNormalFont, leftOffset + 900, topOffset, 100, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("solar_heat") + " In", g, mNormalFont, leftOffset + 1000, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("solar_heat") + " Out", g, mNormalFont, leftOffset + 1050, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("irradiation"), g, mNormalFont, leftOffset + 1100, topOffset, 50, 40, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("hydraulic_pressure") + "1", g, mNormalFont, leftOffset + 1150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hydraulic_pressure") + "2", g, mNormalFont, leftOffset + 1200, topOffset, 50, 40, mSFAlignmentCenter);

            // Data begins at 140, that is 70 + 30 + 40.
            topOffset += 40;
            //-------------------Print Data
            int dataOffset = topOffset;

            // Each data column's x must match its header's x above: 50 per column, and 100 after
            // each solar column.
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)215, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)216, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)217, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)220, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)227, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)228, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)229, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)231, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, (ushort)233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, (ushort)238, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            // 240 before 239, as in the headers. No advance follows the last column.
            PrintLogDataItem(g, (ushort)240, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)239, logValues, leftOffset, topOffset, false, PageNo);
        }



        //--------------------------------------------------
        // Detail View
        //--------------------------------------------------
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so the caller receives a view whose
            // UI is already built.
            BaseDetailView dv = new DV_TMSGCDDDC470_V100(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        //--------------------------------------------
        // 컨트롤러 정보 표시 UI
        //---------------------------------------------
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃ / -0℃ / -0℃" texts are placeholders in the three-value format that
            // UpdateUIForControllerItem later writes into Value2Current and Value3Current.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("op_mode"),"", Res2Str("hot_water_tank"), "-0℃ / -0℃ / -0℃", Res2Str("cold_water_tank"), "-0℃ / -0℃ / -0℃", "", "",3);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On no reply the tile's own reset is used. Nothing is decoded from this protocol.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list tile from a joined packet. It reads the operation mode from register
        /// 269, hot tanks 1 to 3 from 213 to 215, and cold tanks 1 to 3 from 216 to 218, each tank
        /// as a signed 16-bit value in tenths of a degree.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] retrn = new byte[2];
            Int16 result;
            //--------- 4번재 줄 출력

            string sValue = string.Empty;

            // Codes other than 0 or 1 leave Value1Current as it was.
            result = CalAddress.mGetConverterAddrToInt16(packet, 269);
            if (result == 0)
                item.Value1Current = Res2Str("cooling");
            else if (result == 1)
                item.Value1Current = Res2Str("heating");

            result = CalAddress.mGetConverterAddrToInt16(packet, 213);
            // Example: raw 452 gives "45.2℃ / ", and because the value is signed, raw -15 gives
            // "-1.5℃ / ". The first assignment replaces the old text and the next two append, so
            // the line always has three parts.
            item.Value2Current = string.Format("{0:F1}℃ / ", (result * 0.1));

            result = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value2Current += string.Format("{0:F1}℃ / ", (result * 0.1));

            result = CalAddress.mGetConverterAddrToInt16(packet, 215);
            item.Value2Current += string.Format("{0:F1}℃", (result * 0.1));

            //--------- 5번재 줄 출력

            result = CalAddress.mGetConverterAddrToInt16(packet, 216);
            // Same three-part pattern for the cold tanks. Assigning first here discards the
            // previous refresh's text.
            item.Value3Current = string.Format("{0:F1}℃ / ", (result * 0.1));

            result = CalAddress.mGetConverterAddrToInt16(packet, 217);
            item.Value3Current += string.Format("{0:F1}℃ / ", (result * 0.1));

            result = CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value3Current += string.Format("{0:F1}℃", (result * 0.1));

            // Running and warning states are copied from the controller, not re-read from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // Reaching this point means a packet was decoded, so the tile is marked connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan panels are updated by the shared BaseFPPProcess instance, not by code
            // specific to this protocol.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        //-------------------------------------------
        // Controlling Method
        //-------------------------------------------
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 264 and bit argument 1 to XProtocolManager.ChangeBit, with bRun as
            // the new state, "Run" and "Stop" as the two state texts and the "run_handling" text
            // as the action name. CheckControllerIsRunning reads bit 0x02 of the same register.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)264, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
    }
}
