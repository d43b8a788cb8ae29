/*
 * Handles one controller type that is polled by two Modbus read-holding-register (0x03) requests
 * covering registers 200–446. The polling list, measurement list and alarm-bit table are built
 * once in the private constructor of a lazily created singleton, and every other method reads
 * them. Replies are size-checked and buffered by CheckRecvData. Status and alarm bits are decoded
 * from the raw packet, while TrendDataLogging accumulates readings from controller.recent_data
 * until SummaryTrendData closes the period. The Excel, print and trend-export methods all walk the
 * measurement list in the same order, so column positions, trend slot indices and item addresses
 * stay aligned.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    class PT_ESSHP503 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so the unlocked null check in Instance sees a fully constructed object
        /// published by another thread.
        /// </summary>
        static volatile PT_ESSHP503 _instance = null;
        static object syncRoot = new object();
        
        public static PT_ESSHP503 Instance()
        {
            // Double-checked locking. The outer check avoids the lock once the instance exists.
            // The inner check inside the lock stops two threads that both saw null from each
            // creating an instance.
            if(_instance == null)
            {
                lock(syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHP503();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object. No method below modifies the
        /// three tables built here.
        /// </summary>
        private PT_ESSHP503()
        {
            //Set Polling Data..
            //Set Measurement Data..
            //Set Alarm Data..
            _polling = new List<PollingItem>();
            // Registers 200–324 (125) and 325–446 (122) together cover 200–446. This matches the
            // address - 200 offset used with recent_data below, and every address used in this
            // class falls in that range.
            _polling.Add(new PollingItem {Index = 1, Function = 0x03, StartAddress = 200, Quantity = 125});
            _polling.Add(new PollingItem {Index = 2, Function = 0x03, StartAddress = 325, Quantity = 122});

            // Position in this list is the trend slot index, the Excel and print column order, and
            // the index for GetTrendDataItemAddress. Raw values are scaled by Multiply, e.g. raw
            // 235 × 0.1 = 23.5 ℃. CheckUsing items are logged only while their UseBitMask bit is
            // set in the register at UseAddress.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem {Address = 213, Name = Res2Str("oa_temper"), Unit= "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0001});
            _mi.Add(new MeasurementItem {Address = 214, Name = "Coil1 In", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0002 });
            _mi.Add(new MeasurementItem {Address = 215, Name = "Coil1 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0004 });
            _mi.Add(new MeasurementItem {Address = 216, Name = "Comp1 In", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0008 });
            _mi.Add(new MeasurementItem {Address = 217, Name = "Comp1 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0010 });
            _mi.Add(new MeasurementItem {Address = 218, Name = "PHE1 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0020 });
            _mi.Add(new MeasurementItem {Address = 219, Name = "Water1 In", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0040 });
            _mi.Add(new MeasurementItem {Address = 220, Name = "Water1 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 334, UseBitMask = 0x0080 });
            // Second-circuit sensors take their enable bits from register 435 instead of 334.
            _mi.Add(new MeasurementItem {Address = 229, Name = "Comp2 In", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0001 });
            _mi.Add(new MeasurementItem {Address = 230, Name = "Comp2 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0002 });
            _mi.Add(new MeasurementItem {Address = 231, Name = "Coil2 In", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0004 });
            _mi.Add(new MeasurementItem {Address = 232, Name = "Coil2 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0008 });
            _mi.Add(new MeasurementItem {Address = 233, Name = "PHE2 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0010 });
            _mi.Add(new MeasurementItem {Address = 234, Name = "Water2 In", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0020 });
            _mi.Add(new MeasurementItem {Address = 235, Name = "Water2 Out", Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 435, UseBitMask = 0x0040 });
            // Items without CheckUsing are logged on every sample.
            _mi.Add(new MeasurementItem {Address = 238, Name = Res2Str("superheat_degree"), Unit = "℃", Multiply = 0.1});
            _mi.Add(new MeasurementItem {Address = 239, Name = "HP1", Unit = "bar", Multiply = 0.1});
            _mi.Add(new MeasurementItem {Address = 240, Name = "LP1", Unit = "bar", Multiply = 0.1});
            _mi.Add(new MeasurementItem { Address = 254, Name = "HP2", Unit = "bar", Multiply = 0.1 });
            _mi.Add(new MeasurementItem {Address = 255, Name = "LP2", Unit = "bar", Multiply = 0.1 });

            // One AlarmItems per alarm register. In each AddItem the first argument restarts at 0
            // for every register and stays within 0–15, while the second keeps counting across all
            // four registers from 0 to 48. CheckWarningData adds item.Index values to a
            // Dictionary, which throws on a repeated key, so those keys must stay distinct.
            _alarm_items = new List<AlarmItems>();
            var ai = new AlarmItems(298);
            ai.AddItem(0, 0, Res2Str("pump"));
            ai.AddItem(1, 1, Res2Str("fan1"));
            ai.AddItem(2, 2, Res2Str("fan2"));
            ai.AddItem(3, 3, Res2Str("comp"));
            ai.AddItem(4, 4, "WFS1");
            ai.AddItem(5, 5, "WFS2");
            ai.AddItem(6, 6, "NPR");
            ai.AddItem(7, 7, Res2Str("water_outlet_low_temp"));
            ai.AddItem(8, 8, Res2Str("water_outlet_high_temp"));
            ai.AddItem(9, 9, Res2Str("water_inlet_low_temp"));
            ai.AddItem(10, 10, Res2Str("water_inlet_high_temp"));
            ai.AddItem(11, 11, Res2Str("defrost_unstable"));
            ai.AddItem(12, 12, Res2Str("lp_unstable"));
            ai.AddItem(13, 13, Res2Str("oa_inhale_temp_diff"));
            ai.AddItem(14, 14, Res2Str("discharge_temper"));
            ai.AddItem(15, 15, Res2Str("hp"));
            _alarm_items.Add(ai);

            // Register 299 uses only bits 0–9; keys continue from 16.
            ai = new AlarmItems(299);
            ai.AddItem(0, 16, Res2Str("lp"));
            ai.AddItem(1, 17, Res2Str("emergency_hp"));
            ai.AddItem(2, 18, Res2Str("freeze"));
            ai.AddItem(3, 19, "OCS");
            ai.AddItem(4, 20, Res2Str("comp2"));
            ai.AddItem(5, 21, Res2Str("oa_inhale_temp2_diff"));
            ai.AddItem(6, 22, Res2Str("lp2_unstable"));
            ai.AddItem(7, 23, Res2Str("hp2"));
            ai.AddItem(8, 24, Res2Str("lp2"));
            ai.AddItem(9, 25, Res2Str("discharge2_temper_cal"));
            _alarm_items.Add(ai);

            // Register 300 holds per-sensor fault bits in the same order as the temperature
            // measurement items.
            ai = new AlarmItems(300);
            ai.AddItem(0, 26, Res2Str("oa_temper"));
            ai.AddItem(1, 27, "Coil1 In");
            ai.AddItem(2, 28, "Coil1 Out");
            ai.AddItem(3, 29, "Comp1 In");
            ai.AddItem(4, 30, "Comp1 Out");
            ai.AddItem(5, 31, "PHE1 Out");
            ai.AddItem(6, 32, "Water1 In");
            ai.AddItem(7, 33, "Water1 Out");
            ai.AddItem(8, 34, "Comp2 In");
            ai.AddItem(9, 35, "Comp2 Out");
            ai.AddItem(10, 36, "Coil2 In");
            ai.AddItem(11, 37, "Coil2 Out");
            ai.AddItem(12, 38, "PHE2 Out");
            ai.AddItem(13, 39, "Water2 In");
            ai.AddItem(14, 40, "Water2 Out");
            ai.AddItem(15, 41, "MC-8NT PORT8");
            _alarm_items.Add(ai);

            // Register 301 uses bits 0–6; CheckControllerIsWarning also treats any value above
            // zero here as a warning.
            ai = new AlarmItems(301);
            ai.AddItem(0, 42, Res2Str("hp_sensor"));
            ai.AddItem(1, 43, Res2Str("lp_sensor"));
            ai.AddItem(2, 44, Res2Str("pressure_sensor_comm"));
            ai.AddItem(3, 45, Res2Str("mc8nt_comm"));
            ai.AddItem(4, 46, Res2Str("hp2_sensor"));
            ai.AddItem(5, 47, Res2Str("lp2_sensor"));
            ai.AddItem(6, 48, Res2Str("pressure_sensor2_comm"));
            _alarm_items.Add(ai);
        }

        /// <summary>
        /// Builds the log text for a change to a setting register, choosing the format by address.
        /// An address not listed, or a value with no match in the 302 or 314 cases, returns an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            var retString = string.Empty;

            switch (address)
            {
                // Mode register: 0, 1 and 2 map to cooling, heating and both; other values leave
                // the result empty.
                case 302:
                    if (value == 0)
                        retString = $"{itemName} {Res2Str("changed")} : {Res2Str("cooling")}";
                    else if (value == 1)
                        retString = $"{itemName} {Res2Str("changed")} : {Res2Str("heating")}";
                    else if (value == 2)
                        retString = $"{itemName} {Res2Str("changed")} : {Res2Str("cooling_heating")}";
                    break;
                // Plain settings print the value with its unit, e.g. value 45 and unit "℃" give
                // "<name> <changed> : 45℃".
                case 303:
                case 304:
                case 310:
                case 311:
                case 312:
                case 313:
                case 316:
                case 318:
                case 323:
                case 327:
                case 328:
                case 329:
                case 331:
                case 333:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 394:
                case 395:
                case 396:
                case 400:
                case 401:
                case 405:
                case 406:
                case 407:
                case 411:
                case 412:
                case 416:
                case 417:
                case 418:
                case 422:
                case 423:
                case 427:
                case 428:
                case 429:
                case 433:
                case 434:
                case 439:
                case 441:
                case 442:
                case 443:
                case 444:
                case 446:
                    retString = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // For these settings 0 means disabled and is logged with the "unused" text instead
                // of a number.
                case 306:
                case 307:
                case 308:
                case 309:
                case 315:
                case 317:
                case 319:
                case 321:
                case 322:
                case 324:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 364:
                case 371:
                case 372:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                case 391:
                case 392:
                case 393:
                case 397:
                case 398:
                case 399:
                case 402:
                case 403:
                case 404:
                case 408:
                case 409:
                case 410:
                case 413:
                case 414:
                case 415:
                case 419:
                case 420:
                case 421:
                case 424:
                case 425:
                case 426:
                case 430:
                case 431:
                case 432:
                    retString = value == 0 ? $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}" : $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // Three-state option: 0 unused, 1 always, 2 run.
                case 314:
                    if (value == 0)
                        retString = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        retString = $"{itemName} {Res2Str("changed")} : {Res2Str("always2")}";
                    else if (value == 2)
                        retString = $"{itemName} {Res2Str("changed")} : {Res2Str("run")}";
                    break;
                // These settings mark "unused" with a value below their normal range. The test is
                // an exact double comparison, so value must arrive as exactly -1.1 here, -0.1 or
                // -50.1 in the cases below.
                case 325:
                case 326:
                case 440:
                case 445:
                    retString = value == -1.1 ? $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}" : $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 330:
                case 332:
                    retString = value == -0.1 ? $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}" : $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 438:
                    retString = value == -50.1 ? $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}" : $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
            }

            return retString;
        }

        /// <summary>
        /// Fills items with every alarm bit currently set and returns how many were found, or -1
        /// when items is null. The dictionary is cleared first so earlier results do not carry
        /// over. Example: register 298 = 0x0009 sets bits 0 and 3, adding keys 0 and 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            var address = 0;
            foreach (var ai in _alarm_items)
            {
                // Despite its name, address holds the register value read from the packet at
                // ai.Address.
                address = Util.CalAddress.mGetConverterAddrToUInt16(data, ai.Address);
                foreach(var item in ai.Items.Values)
                {
                    // Shift then mask tests one bit: for BitIndex 3 and value 0x0009, (9 >> 3) & 1
                    // = 1, so the item is added.
                    if((address >> item.BitIndex & 1) > 0)
                        items.Add(item.Index, item.ItemName);
                }
            }

            return items.Count();
        }

        /// <summary>
        /// Running is bit 1 of register 297, e.g. 0x0002 or 0x0003 gives true, 0x0001 gives false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            var address = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            return (address >> 1 & 1) > 0;    //Condition of Running
        }

        /// <summary>
        /// By De Morgan this reduces to: a warning when any of registers 298, 299, 300 or 301 reads
        /// above zero. Any set bit counts, including bits with no entry in the alarm table.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return !(Util.CalAddress.mGetConverterAddrToUInt16(data, 298) <= 0 &&
                     Util.CalAddress.mGetConverterAddrToUInt16(data, 299) <= 0 &&
                     Util.CalAddress.mGetConverterAddrToUInt16(data, 300) <= 0) || Util.CalAddress.mGetConverterAddrToUInt16(data, 301) > 0;
        }

        /// <summary>
        /// Called once per sample to add the current readings into the trend accumulators.
        /// SummaryTrendData later reduces them and clears the buffer.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            foreach (var measurement in _mi)
            {
                if (measurement.CheckUsing)
                {
                    // Skips the sample while the sensor's enable bit is clear, e.g. Coil1 In
                    // checks recent_data[334 - 200] & 0x0002.
                    if ((controller.recent_data[measurement.UseAddress - 200] & measurement.UseBitMask) > 0)
                    {
                        AccumTrend(controller, measurement.Address - 200, measurement.Multiply, index);
                    }

                }
                else
                {
                    AccumTrend(controller, measurement.Address - 200, measurement.Multiply, index);
                }
                // index advances for skipped items too, so each measurement keeps its fixed slot.
                index++;
            }
        }

        /// <summary>
        /// Produces one TrendLogItems covering every measurement, then resets the buffer, so
        /// calling it closes the current logging period. Call it after one or more TrendDataLogging
        /// passes.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems item = new TrendLogItems(controller);
            int index = 0;
            foreach (var measurement in _mi)
            {
                // Unlike AccumTrend, StatTrendData receives the absolute register address. When
                // UseSettingValue is set, the setting is read from recent_data at SettingAddress -
                // 200 and scaled by 0.1; otherwise 0.0 is passed.
                StatTrendData(controller, item, measurement.Address, index, MultiplyToRoundNumber(measurement.Multiply), measurement.UseSettingValue ? controller.recent_data[measurement.SettingAddress-200] *0.1 : 0.0, measurement.UseSettingValue);
                index++;
            }

            // Clearing and restamping the start time makes the next period begin with an empty
            // buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// Writes one controller's block of columns starting at column datum. On success it moves
        /// datum past the block so the caller can place the next controller: 1 column per item, 2
        /// when the item has a setting value. If layout or data writing throws, it returns false
        /// with datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                foreach(var item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns in _mi order. Each measurement gets a measure column, plus
        /// a setting column with the same address when UseSettingValue is set.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            ExcelTrenditems item = null;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    item = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false), new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    item = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                
                group.list.Add(item);
            }

            return group;
        }

        /// <summary>
        /// Draws header rows 4–6 and the grid for DAILY_REPORT_TOTAL_RECORD_COUNT data rows,
        /// spanning columns datum through datum + count.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int colIndex = 0;
            string address = string.Empty;
            int count = 0;
            foreach (var mi in _mi)
            {
                count += mi.UseSettingValue ? 2 : 1;
            }
            // count becomes the offset of the last column: with 20 single-column items, count is
            // 19 and the block spans datum..datum + 19.
            count--;

            colIndex = datum + count;
            // Row 4 holds the controller name, merged across the whole block.
            address = ExcelCellBase.GetAddress(4, datum, 4, colIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            colIndex = datum;
            foreach (var mi in _mi)
            {
                // Despite its name, rowIndex is the item's last column: equal to colIndex for one
                // column, the next column for two.
                var rowIndex = (!mi.UseSettingValue) ? colIndex : (colIndex + 1);
                // Row 5 holds the item name, merged over its one or two columns.
                address = ExcelCellBase.GetAddress(5, colIndex, 5, rowIndex);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                colIndex = rowIndex + 1;
            }

            colIndex = datum;
            foreach (var mi in _mi)
            {
                // Row 6 sub-headers put setting before measure, each column 9 wide; the column
                // order must match ExcelPrintLogValues.
                if (mi.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, colIndex);
                    SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(colIndex).Width = 9.0;
                    colIndex++;
                }
                address = ExcelCellBase.GetAddress(6, colIndex);
                SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(colIndex).Width = 9.0;
                colIndex++;
            }

            colIndex = datum + count;
            // Thin frame from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, colIndex), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex), ExcelBorderStyle.Thin);

            colIndex = datum + count;
            address = ExcelCellBase.GetAddress(5, datum, 5, colIndex);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colIndex = datum;
            colIndex += count;
            address = ExcelCellBase.GetAddress(6, datum, 6, colIndex);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colIndex = datum;
            // Dotted right edge on the block's first column from row 6 down.
            address = ExcelCellBase.GetAddress(6, colIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            colIndex = datum - 1;
            // colIndex starts one left of datum, so adding 1 or 2 lands on each item's last
            // column, where a thin right border separates items. For two-column items, the dotted
            // left border divides setting from measure.
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                    colIndex += 2;
                else
                    colIndex++;

                address = ExcelCellBase.GetAddress(5, colIndex, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colIndex);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            colIndex = datum + count;
            // Dotted lines run under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, leaving
            // the last data row's bottom to the thin frame.
            for(var ci=0;ci< DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ci++)
            {
                address = ExcelCellBase.GetAddress(ci + 7, datum, ci + 7, colIndex);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy here, advanced per item so each item's values land under its
        /// header columns. The caller's datum is advanced separately in the public overload.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (var mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if(mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Returns measurement names in _mi order, so position i matches
        /// GetTrendDataItemAddress(i). Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            foreach(var mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for an index past the end of the list.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// Returns -1 when exactly one request is defined; with the two requests built here it
        /// returns 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (_polling.Count == 1)
                return -1;
            else
                return _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Requests are built only when more than one is defined, consistent with
            // GetPollingDataCount. An index past the end yields null.
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Validates one reply and buffers it, with DataBufferingCount selecting which request's
        /// size is expected. A correctly sized first reply returns false. Returns true only when a
        /// later reply of the right size arrives. Any size mismatch clears the buffer.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected size is 3 header bytes + 2 bytes per register + 2 CRC bytes: 125 registers
            // give 255 bytes, 122 give 249.
            int respDataByteCount = (_polling[controller.DataBufferingCount].Quantity * 2) + 5;
            if (controller.DataBufferingCount == 0)
            {
                if (length == respDataByteCount)
                {
                    // The first reply keeps its header and drops only the trailing CRC word.
                    controller.BufferingData(packet, 0, length - 2);    //Except CRC Check Word..
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == respDataByteCount)
                {
                    controller.BufferingData(packet, 3, length - 3);    //Except Header..
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Width in the units PrintLogData uses: 50 per single-column item, 100 for an item with a
        /// setting; 20 single-column items give 1000.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach(var mi in _mi)
            {
                if (mi.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }
        
        /// <summary>
        /// Draws one printed block in three header rows: the title at y = 70 (30 high), item names
        /// at 100 and sub-headers at 120. Each item's log column is then drawn from y = 140 by
        /// PrintLogDataItem, using the widths counted by GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Running x offset within a header row, reset to 0 before the second row.
            int leftOffsetFixedXXXX = 0;
            int topOffset = 70;
            int pageMaxWidth = GetPrintPageWidth();
            int width1 = 50;
            int width2 = width1 * 2;
            int height1 = 20;
            int heightTitle = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageMaxWidth, heightTitle, mSFAlignmentCenter);
            topOffset += heightTitle;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + leftOffsetFixedXXXX, topOffset, width2, height1, mSFAlignmentCenter);
                    leftOffsetFixedXXXX += width2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + leftOffsetFixedXXXX, topOffset, width1, height1, mSFAlignmentCenter);
                    leftOffsetFixedXXXX += width1;
                }
            }
            topOffset += height1;
            leftOffsetFixedXXXX = 0;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + leftOffsetFixedXXXX, topOffset, width1, height1, mSFAlignmentCenter);
                    leftOffsetFixedXXXX += width1;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftOffsetFixedXXXX, topOffset, width1, height1, mSFAlignmentCenter);
                    leftOffsetFixedXXXX += width1;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftOffsetFixedXXXX, topOffset, width1, height1, mSFAlignmentCenter);
                    leftOffsetFixedXXXX += width1;
                }
            }
            topOffset += height1;

            foreach (var mi in _mi)
            {
                // Here leftOffset itself advances, so each item's values line up under the headers
                // drawn above.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);
                
                if (mi.UseSettingValue)
                    leftOffset += width2;
                else
                    leftOffset += width1;
            }
        }

        /// <summary>
        /// The view's UI is initialized before it is returned to the caller.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            var view = new DV_ESSHP503(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Four summary values with ℃ units, labelled inlet water, outlet water, outdoor air and
        /// superheat. This order must match how UpdateUIForControllerItem fills Value1 through
        /// Value4.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("inlet_water_temper"), "℃",
                Res2Str("water_outlet_temper"), "℃",
                Res2Str("oa_temper"), "℃",
                Res2Str("superheat_degree"), "℃",
                4,
                false,
                false,
                false,
                false
            );
        }

        /// <summary>
        /// With no reply, the item is reset to its no-data state.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the summary item from a raw packet. Bits 6, 7 and 0 of register 334 decide
        /// whether Value1–Value3 are shown; these are the same enable bits the matching measurement
        /// items use. Readings are signed and scaled by 0.1, e.g. raw -52 gives "-5.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            short tempData = 0;
            var bitAddress = Util.CalAddress.mGetConverterAddrToUInt16(packet, 334);
            if((bitAddress >> 6 & 1) > 0)
            {
                tempData = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value1Current = $"{tempData * 0.1:F1}℃";
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            if ((bitAddress >> 7 & 1) > 0)
            {
                tempData = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value2Current = $"{tempData * 0.1:F1}℃";
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if ((bitAddress & 1) > 0)
            {
                tempData = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = $"{tempData * 0.1:F1}℃";
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Superheat has no enable bit and is always written; IsShowValue4 is not changed here.
            tempData = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);
            item.Value4Current = $"{tempData * 0.1:F1}℃";

            // Run and warning flags are copied from the controller, not decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            bitAddress = Util.CalAddress.mGetConverterAddrToUInt16(packet, 297);
            // Defrost state is bit 4 of register 297, the same register that holds the run bit.
            item.IsDefrosting = (bitAddress >> 4 & 1) > 0;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to the FPP_ESSHP101 processor instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_ESSHP101.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes register 297 and bit 1, the bit CheckControllerIsRunning reads, with the Run and
        /// Stop labels for the change log.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297,  1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Clock setting does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
            //No Code
        }
    }
}
