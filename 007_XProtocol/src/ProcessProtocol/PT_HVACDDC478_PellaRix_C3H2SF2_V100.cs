/*
 * Defines one controller model's register map and behaviour for a polling framework. It polls two
 * blocks of holding registers (200–299 and 300–397), gathers the replies into the controller's
 * buffer, and reads that buffer for running state, alarms, trends, reports and screen values. A
 * singleton holds three tables built once in the constructor: polling blocks, measurement items
 * and alarm bit maps. Most methods walk `_mi` in list order, so an item's position fixes its trend
 * slot, its Excel columns and its printed columns alike. Register addresses become `recent_data`
 * offsets by subtracting 200, the first polled address. Writes for the run bit and the clock go
 * through XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    class PT_HVACDDC478_PellaRix_C3H2SF2_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// `volatile` makes the outer null check in `Instance()` see a fully built object written
        /// by another thread, which double-checked locking depends on.
        /// </summary>
        private static volatile PT_HVACDDC478_PellaRix_C3H2SF2_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the first check skips the lock once the instance exists, and the
        /// second check inside the lock stops two threads that both saw null from building two
        /// instances.
        /// </summary>
        public static PT_HVACDDC478_PellaRix_C3H2SF2_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot) { if (_instance == null) _instance = new PT_HVACDDC478_PellaRix_C3H2SF2_V100(); }
            }
            return _instance;
        }

        /// <summary>
        /// The constructor is private, so the tables are built once, on the first `Instance()`
        /// call, and are shared by every controller of this model afterwards.
        /// </summary>
        private PT_HVACDDC478_PellaRix_C3H2SF2_V100()
        {
            _polling = new List<PollingItem>();
            // Function 3 requests 100 registers from 200; the next entry requests 98 from 300, so
            // together they cover 200–397. `CheckRecvData` looks up the expected reply length by
            // position in this list, so the order of these entries matters.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 300, Quantity = 98 });

            _mi = new List<MeasurementItem>();
            // `Multiply` scales the raw register, so a raw 253 becomes 25.3. For this item and the
            // next, trend logging reads register 220/221 instead when register 377 holds 1. Both
            // items take their setting from register 263, read in `SummaryTrendData`.
            _mi.Add(new MeasurementItem { Address = 213, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, ReplaceAddr = 220, ReplaceCheckAddr = 377, ReplaceValue = 1, UseReplaceAddr = true, SettingAddress = 263, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 214, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, ReplaceAddr = 221, ReplaceCheckAddr = 377, ReplaceValue = 1, UseReplaceAddr = true, SettingAddress = 263, UseSettingValue = true });
            // Items with `CheckUsing` are only accumulated while their enable register (here 357)
            // equals `UseValue`. This pair shares 357, the next pair shares 358 and the mix pair
            // shares 359.
            _mi.Add(new MeasurementItem { Address = 230, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1, UseAddress = 357, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 231, Name = Res2Str("oa_humi"), Unit = "%", Multiply = 0.1, UseAddress = 357, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 232, Name = Res2Str("ea_temper"), Unit = "℃", Multiply = 0.1, UseAddress = 358, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 233, Name = Res2Str("ea_humi"), Unit = "%", Multiply = 0.1, UseAddress = 358, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 234, Name = Res2Str("mix_temp"), Unit = "℃", Multiply = 0.1, UseAddress = 359, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 235, Name = Res2Str("mix_humi"), Unit = "%", Multiply = 0.1, UseAddress = 359, UseValue = 1, CheckUsing = true });
            // These two have no enable or replace rules, so they are logged on every poll.
            _mi.Add(new MeasurementItem { Address = 220, Name = Res2Str("control_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem { Address = 221, Name = Res2Str("control_humi"), Unit = "%", Multiply = 0.1 });
            _mi.Add(new MeasurementItem { Address = 222, Name = Res2Str("monitoring_temper"), Unit = "℃", Multiply = 0.1, UseAddress = 355, UseValue = 1, CheckUsing = true });
            _mi.Add(new MeasurementItem { Address = 223, Name = Res2Str("monitoring_humi"), Unit = "%", Multiply = 0.1, UseAddress = 356, UseValue = 1, CheckUsing = true });

            _alarm_items = new List<AlarmItems>();

            // Each `AlarmItems` watches one 16-bit register. Across registers 249 and 250 the
            // second `AddItem` argument runs 0 to 27 without gaps, while the first argument skips
            // some values. `CheckWarningData` adds entries to a dictionary keyed by `Index`, so
            // two entries sharing an index would make `Add` throw.
            AlarmItems alarm = new AlarmItems(249);
            alarm.AddItem(0, 0, "S/F1");
            alarm.AddItem(1, 1, "R/F");
            alarm.AddItem(2, 2, "S/F2");
            alarm.AddItem(4, 3, Res2Str("ai1_sensor"));
            alarm.AddItem(5, 4, Res2Str("ai2_sensor"));
            alarm.AddItem(6, 5, Res2Str("ai3_sensor"));
            alarm.AddItem(7, 6, Res2Str("ai4_sensor"));
            alarm.AddItem(8, 7, Res2Str("temper_sensor"));
            alarm.AddItem(9, 8, Res2Str("humi_sensor"));
            alarm.AddItem(10, 9, Res2Str("comp1"));
            alarm.AddItem(11, 10, Res2Str("comp2"));
            alarm.AddItem(14, 11, Res2Str("heater"));
            alarm.AddItem(15, 12, Res2Str("humidifier"));
            _alarm_items.Add(alarm);

            alarm = new AlarmItems(250);
            alarm.AddItem(0, 13, Res2Str("wl"));
            alarm.AddItem(1, 14, Res2Str("water_level_meter_check"));
            alarm.AddItem(2, 15, Res2Str("low_water_level"));
            alarm.AddItem(3, 16, Res2Str("low_temper"));
            alarm.AddItem(4, 17, Res2Str("high_temper"));
            alarm.AddItem(5, 18, Res2Str("low_humi"));
            alarm.AddItem(6, 19, Res2Str("high_humi"));
            alarm.AddItem(7, 20, Res2Str("water_supply"));
            alarm.AddItem(8, 21, Res2Str("dp"));
            alarm.AddItem(10, 22, Res2Str("oa_temper_sensor"));
            alarm.AddItem(11, 23, Res2Str("oa_humi_sensor"));
            alarm.AddItem(12, 24, Res2Str("ea_temper_sensor"));
            alarm.AddItem(13, 25, Res2Str("ea_humi_sensor"));
            alarm.AddItem(14, 26, Res2Str("mix_temp_sensor"));
            alarm.AddItem(15, 27, Res2Str("mix_humi_sensor"));
            _alarm_items.Add(alarm);
        }

        #region IProcessProtocolData 멤버



        /// <summary>
        /// Builds the log text for a write to `address`, choosing the wording by which group of
        /// registers was written. An address that no case lists, or a value that a case does not
        /// map, returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit,
                                             ushort address, double value)
        {
            string changed_string = string.Empty;

            switch (address)
            {
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 262:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 379:
                    // In this group 0 is shown as the "unused" text. Any other value is printed
                    // with its unit, so 5 with unit "℃" gives "… : 5℃".
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changed_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        // The `break` sits after the whole if/else despite its indentation, so it
                        // ends the case on both branches.
                        break;
                case 258:
                case 259:
                    // -20.1 is compared exactly and shown as "unused". Any other value, such as
                    // -20.0, is printed with its unit.
                    if (value == -20.1)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changed_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 260:
                case 261:
                    // Same pattern as the case above, with -0.1 as the value treated as unused.
                    if (value == -0.1)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changed_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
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
                case 375:
                case 376:
                case 378:
                case 384:
                case 385:
                case 386:
                case 387:
                case 388:
                case 389:
                case 391:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                case 397:
                    // These registers have no special values; every value is printed with its
                    // unit.
                    changed_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 269:
                    // For this register, 4 and 5 have named texts and 0 means unused. Other values
                    // such as 2 print as "2" followed by the "step" text instead of a unit.
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        changed_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 270:
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                case 271:
                case 272:
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        changed_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 273:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 366:
                    if (value == 0)
                       changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 329:
                case 330:
                case 331:
                case 332:
                case 380:
                case 381:
                case 382:
                case 383:
                    // Values 0 to 12 map one-to-one onto a text. For 13 or above, or any
                    // fractional value, no branch matches and the empty string is returned.
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 4)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else if (value == 5)
                        changed_string = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        changed_string = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        changed_string = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        changed_string = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        changed_string = string.Format("{0} {1} : S/F1", itemName, Res2Str("changed"));
                    else if (value == 10)
                        changed_string = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 11)
                        changed_string = string.Format("{0} {1} : R/F", itemName, Res2Str("changed"));
                    else if (value == 12)
                        changed_string = string.Format("{0} {1} : S/F2", itemName, Res2Str("changed"));
                    break;
                case 341:
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else if (value == 1)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper"));
                    break;
                case 343:
                case 344:
                case 345:
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 377:
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        changed_string = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 390:
                    if (value == 0)
                        changed_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("using_all"));
                    else if (value == 1)
                        changed_string = string.Format("{0} {1} : S/F", itemName, Res2Str("changed"));
                    else
                        changed_string = string.Format("{0} {1} : R/F", itemName, Res2Str("changed"));
                    break;
            }

            // Callers get `string.Empty` both for unknown addresses and for unmapped values.
            return changed_string;
        }

        /// <summary>
        /// Fills `items` with the index and name of every set alarm bit and returns how many there
        /// are. A null `items` returns -1. The dictionary is cleared first, so it reflects only
        /// this packet.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();
            int temp = 0;

            foreach (AlarmItems item in _alarm_items)
            {
                // Reads the 16-bit value of the alarm register from the packet.
                temp = CalAddress.mGetConverterAddrToUInt16(data, item.Address);

                foreach (AlarmItem alarm in item.Items.Values)
                {
                    // Shifts the wanted bit down to position 0 and masks it. For example, a
                    // register value of 5 (binary 101) with BitIndex 2 gives 1, so that alarm is
                    // added.
                    if (((temp >> alarm.BitIndex) & 1) > 0)
                        items.Add(alarm.Index, alarm.ItemName);
                }
            }

            // The `Count()` here uses the LINQ extension, which gives the same number as the
            // dictionary's `Count` property.
            return items.Count();
        }

        /// <summary>
        /// Only bit 0 of register 248 decides the running state. Other bits in that register are
        /// ignored. `RunControl` writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int temp = CalAddress.mGetConverterAddrToUInt16(data, 248);

            return (temp & 1) > 0;
        }

        /// <summary>
        /// Reports a warning when either alarm register is nonzero, without checking which bits are
        /// set.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return CalAddress.mGetConverterAddrToUInt16(data, 249) > 0 || CalAddress.mGetConverterAddrToUInt16(data, 250) > 0;
        }

        /// <summary>
        /// Adds one sample per measurement to the controller's running accumulation. `idx` is the
        /// item's position in `_mi`, and the matching `SummaryTrendData` later reads the same
        /// positions. Offsets are `address - 200` because `recent_data` starts at register 200.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int idx = 0;

            foreach (MeasurementItem item in _mi)
            {
                // When the enable register does not match, nothing is accumulated for this item on
                // this poll. `idx` is still advanced at the end of the loop, so later items keep
                // their slots.
                if (item.CheckUsing)
                {
                    // For example, OA temperature (register 230) is only sampled while register
                    // 357 equals 1.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        if (item.UseReplaceAddr)
                        {
                            if (controller.recent_data[item.ReplaceCheckAddr - 200] == item.ReplaceValue)
                                AccumTrend(controller, item.ReplaceAddr - 200, item.Multiply, idx);
                            else
                                AccumTrend(controller, item.Address - 200, item.Multiply, idx);
                        }
                        else
                        {
                            AccumTrend(controller, item.Address - 200, item.Multiply, idx);
                        }
                    }
                }
                else
                {
                    // Example: when register 377 is 1, the temperature item at 213 accumulates
                    // register 220's value in its own slot.
                    if (item.UseReplaceAddr && controller.recent_data[item.ReplaceCheckAddr - 200] == item.ReplaceValue)
                        AccumTrend(controller, item.ReplaceAddr - 200, item.Multiply, idx);
                    else
                        AccumTrend(controller, item.Address - 200, item.Multiply, idx);
                }

                // Incremented unconditionally so slot numbers always equal list positions, even
                // when an item was skipped.
                idx++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into a summary per measurement, then starts a new logging
        /// window. The statistics must be taken before `ClearLoggingBuffer`, which runs after the
        /// loop.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);
            int idx = 0;

            foreach (MeasurementItem item in _mi)
            {
                // The setting value is the raw register times 0.1: with register 263 at 235, the
                // temperature and humidity items both get 23.5. Items without a setting pass 0 and
                // `false`. The rounding argument comes from `Multiply` through
                // `MultiplyToRoundNumber`.
                StatTrendData(controller, logItems, item.Address, idx, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1d : 0, item.UseSettingValue);
                idx++;
            }

            // Clearing the buffer and stamping the current time marks the start of the next
            // summary period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes this controller's block into a daily report sheet starting at column `datum`,
        /// then moves `datum` past the columns used. The next controller's block then starts right
        /// after this one.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                /**
                 * change row number
                 */
                foreach (MeasurementItem item in _mi)
                {
                    // Two columns for items with a setting value and one for the others. With the
                    // current table that is 2×2 + 10 = 14 columns.
                    if (item.UseSettingValue) datum += 2;
                    else datum += 1;
                }
            }
            catch
            {
                // On any exception the method returns false, and `datum` stays unchanged because
                // the advance only runs after both writes succeed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the columns for an Excel export: one group per controller and one entry per
        /// measurement. Items with a setting get two sub-entries on the same address, flagged false
        /// for measure and true for setting.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            ExcelTrenditems excelItem = null;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    excelItem = new ExcelTrenditems(mi.Name,
                            new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                            new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    excelItem = new ExcelTrenditems(mi.Name,
                            new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }
                
                group.list.Add(excelItem);
            }

            return group;
        }

        /// <summary>
        /// Draws the header and borders of one controller's block in the report sheet. Row 4 holds
        /// the controller name, row 5 the item names, row 6 the setting/measure labels, and rows 7
        /// to `6 + DAILY_REPORT_TOTAL_RECORD_COUNT` the data. `datum` is the first column of the
        /// block.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string address = string.Empty;

            int dataRowCount = 0;
            /**
             * calculate data row count
             */
            foreach (MeasurementItem mi in _mi)
            {
                // Despite its name, `dataRowCount` counts columns. It is reduced by one so that
                // `datum + dataRowCount` is the block's last column: with 14 columns and `datum` =
                // 2, that is column 15.
                dataRowCount += mi.UseSettingValue ? 2 : 1;
            }
            /**
             * decrease value of rowCount
             */
            dataRowCount--;

            /**
             * group name
             */
            col = datum + dataRowCount;
            // `GetAddress` takes (fromRow, fromCol, toRow, toCol), so this merges row 4 across the
            // whole block.
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            /**
             * item names
             */
            col = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Arguments are evaluated left to right, so the start column uses the current
                // `col` and `++col` then widens the merge by one. A setting item spans two
                // columns, and the `col++` below moves past it.
                address = ExcelCellBase.GetAddress(5, col, 5, mi.UseSettingValue ? ++col : col);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, mi.Name);
                col++;
            }

            /**
             * setting / measure labels
             */
            col = datum;
            // Must step through the columns exactly like the name row above: setting first, then
            // measure. Otherwise the labels would sit under the wrong item.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, col);
                    SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(col).Width = 9d;
                    col++;
                }

                address = ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, address, 9f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(col).Width = 9d;
                col++;
            }

            /**
             * table border
             */
            col = datum + dataRowCount;
            // Medium outline around the whole block, from the title row to the last data row.
            SetBorderAround(ws,
                        ExcelCellBase.GetAddress(4, datum),
                        ExcelCellBase.GetAddress(4, col),
                        ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                        ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                        ExcelBorderStyle.Medium);
           
            /**
             * group name - item name border
             */
            col = datum + dataRowCount;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            /**
             * item name - data value border
             */
            col = datum;
            col += dataRowCount;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            /**
             * data value - time border
             */
            col = datum;
            address = ExcelCellBase.GetAddress(6, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            /**
             * item cell - item cell border
             */
            col = datum - 1;
            // Starting one column left of `datum` and adding each item's width makes `col` the
            // last column of each item. That column gets the medium right edge that divides items.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) col += 2;
                else col++;

                address = ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

                // For setting items, the thin left edge on the measure column separates it from
                // the setting column beside it.
                if (mi.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            }

            /**
             * time row's thin border
             */
            col = datum + dataRowCount;
            // Runs one short of the record count because the last data row's bottom is already
            // drawn by the medium outline.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes the logged values for each measurement into its columns. It advances the column
        /// by 2 or 1 in the same order as `ExcelBaseLayout`, so values land under their headers. A
        /// null sheet or null log writes nothing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            
            foreach (MeasurementItem mi in _mi)
            {
                // The item's register address is the key into `logValues`, and the setting flag
                // tells the writer to fill two columns.
                ExcelPrintLogValues(ws, logValues, (ushort)mi.Address, datum, mi.UseSettingValue);

                if (mi.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// Replaces the contents of `items` with the measurement names in `_mi` order and returns
        /// the count, which is 12 with the current table. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count<string>();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or beyond the end returns `ushort.MaxValue` as a "no item" value rather
            // than throwing.
            if (_mi.Count <= index) return ushort.MaxValue;

            return (ushort)_mi[index].Address;
        }

        /// <summary>
        /// Returns -1 when there is a single polling block. With the two blocks defined here it
        /// returns 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        /// <summary>
        /// Builds the request for block `index` from its function, start address and quantity. It
        /// returns null when there is only one block or when `index` is past the end.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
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
        /// Collects the two poll replies into the controller's buffer. It returns true only when
        /// the second reply has the expected length, meaning a full data set is buffered. Any wrong
        /// length clears the buffer and returns false, so the next set starts over from the first
        /// block.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // `DataBufferingCount` selects which block's reply is expected. The 5 matches a Modbus
            // read reply's id, function and byte-count bytes plus a two-byte CRC: 100 registers
            // give 205 bytes, 98 give 201.
            int expected = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with its header and without its last
                // two bytes (the CRC).
                if (length == expected) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == expected)
                {
                    // The second reply is buffered from offset 3, skipping its header, so its
                    // register data follows the first block's data.
                    controller.BufferingData(packet, 3, length - 3);

                    return true;
                }
                else controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Width units are 100 per setting item and 50 per other item, giving 2×100 + 10×50 = 700
        /// for the current table. `PrintLogData` uses the same per-item widths.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) width += 100;
                else width += 50;
            }

            return width;
        }

        /// <summary>
        /// Prints one controller's log table on a page starting at `leftOffset`: a title row, an
        /// item-name row, a label row, then the values for each item.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 0;
            int itemWidth = 0;
            int itemHeight = 0;
            int labelHeight = 0;

            topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            // `itemHeight` (50) and `labelHeight` (100) are used as horizontal column widths for
            // single and double items. `valueHeight` and `titleHeight` are row heights. Rows start
            // at y = 70 (title), 100 (names), 120 (labels) and 140 (values).
            itemHeight = 50;
            labelHeight = itemHeight * 2;
            int valueHeight = 20;
            int titleHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, titleHeight, mSFAlignmentCenter);
            topOffset += titleHeight;
            
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // A setting item's name spans a double-width cell, covering both its setting
                    // and measure columns.
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + itemWidth, topOffset, labelHeight, valueHeight, mSFAlignmentCenter);
                    itemWidth += labelHeight;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + itemWidth, topOffset, itemHeight, valueHeight, mSFAlignmentCenter);
                    itemWidth += itemHeight;
                }
            }

            topOffset += valueHeight;
            itemWidth = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + itemWidth, topOffset, itemHeight, valueHeight, mSFAlignmentCenter);
                    itemWidth += itemHeight;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemWidth, topOffset, itemHeight, valueHeight, mSFAlignmentCenter);
                    itemWidth += itemHeight;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + itemWidth, topOffset, itemHeight, valueHeight, mSFAlignmentCenter);
                    itemWidth += itemHeight;
                }
            }

            topOffset += valueHeight;
            
            // `leftOffset` itself is advanced here, so each `PrintLogDataItem` call receives its
            // item's x position. The widths match the header rows above.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, topOffset, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue) leftOffset += labelHeight;
                else leftOffset += itemHeight;
            }
        }

        /// <summary>
        /// Creates this model's detail view for the controller and initialises its UI before
        /// returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView temp = new DV_HVACDDC478_PellaRix_C3H2SF2_V100(controller);
            temp.InitializeUI();

            return temp;
        }

        /// <summary>
        /// Creates the summary tile with dash placeholders for the four values until the first
        /// packet arrives and `UpdateUIForControllerItem` fills them.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-℃ / -%", Res2Str("oa_temper"), "-℃", Res2Str("ea_temper"), "-℃", Res2Str("mix_temp"), "-℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the tile from a packet. Each register is read as a signed 16-bit value and scaled
        /// by 0.1, so a raw -35 shows as "-3.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short val;
            // When register 377 is 0 the first value comes from 213/214; any other value switches
            // it to 220/221.
            if (CalAddress.mGetConverterAddrToInt16(packet, 377) == 0)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
                
                val = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", val * 0.1);
            }
            else
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

                val = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", val * 0.1);
            }
            

            // The value is always formatted, but it is only shown while its enable register (357)
            // is nonzero. Registers 358 and 359 below work the same way for values 3 and 4.
            val = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            if (CalAddress.mGetConverterAddrToInt16(packet, 357) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            val = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            if (CalAddress.mGetConverterAddrToInt16(packet, 358) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            val = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", val * 0.1);
            if (CalAddress.mGetConverterAddrToInt16(packet, 359) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;
            
            // Running and warning come from the controller's stored state rather than from this
            // packet, and receiving a packet marks the tile as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the packet to a shared floor-plan updater; this class adds nothing of its own.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Asks XProtocolManager to change a bit in register 248, the register
        /// `CheckControllerIsRunning` reads, passing "Run" or "Stop" as texts for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)248, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's current local time to the controller as one multi-register write.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Six registers from 200 receive hour, minute, second, day, month and the year minus
            // 2000. If `GetFC16Packet` returns null, nothing is sent.
            byte[] packet = GetFC16Packet(controller.ID, (ushort)200, new int[]{now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000});

            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        #endregion
    }
}
