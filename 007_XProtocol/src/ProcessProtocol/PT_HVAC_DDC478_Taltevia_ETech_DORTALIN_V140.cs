/*
 * Talks Modbus to a temperature/humidity controller and turns its registers into status, alarms,
 * trends and reports. Each cycle sends two read-holding-register frames, for registers 200–299 and
 * 300–396. CheckRecvData then joins the two replies in the controller's buffer, and the other
 * methods read registers from that data. The single instance keeps ten measurement items and two
 * alarm registers, built in the constructor. Every report routine walks the items in the same
 * order and gives two columns to an item with a setting value and one to any other, so the Excel
 * header, Excel data, printed header and printed data line up. TrendDataLogging accumulates values
 * first; SummaryTrendData later summarizes them and clears the accumulation buffer.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using HVACControlLibrary;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;

#endregion

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Only one instance is created, through Instance(). The interface methods all read the _mi and
    /// _alarm_items lists that the private constructor fills.
    /// </summary>
    class PT_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Modbus function codes of the polling frames.
        /// </summary>
        private enum Functions : byte
        {
            FUNC_READ_HOLDING_REGISTER = 0x03,
        }

        /// <summary>
        /// volatile makes the assignment done inside the lock visible to threads that test
        /// _instance outside it.
        /// </summary>
        private static volatile PT_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each building an
        /// instance.
        /// </summary>
        public static PT_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the shared lists once. The order of _mi fixes the column, print and trend order
        /// everywhere, so inserting an item shifts all of them, and TrendDataLogging's slot numbers
        /// must be shifted to match.
        /// </summary>
        private PT_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140()
        {
            #region Init measurement value

            _mi = new List<MeasurementItem>();

            // Address is the register read for the value, and Multiply scales its raw integer, so
            // a raw 235 gives 23.5. Only these two items have a setting: SummaryTrendData reads
            // recent_data[SettingAddress - 200], index 63 for register 263, and every report gives
            // them an extra setting column.
            _mi.Add(new MeasurementItem() { Address = 213, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 263, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 214, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = 264, UseSettingValue = true });
            // The rest are gated by a use register (330, 357, 358 or 359) with UseValue 1.
            // TrendDataLogging tests the same registers at recent_data indices 130, 157, 158 and
            // 159, and its slots 0 to 9 follow this list's order.
            _mi.Add(new MeasurementItem() { Address = 224, Name = Res2Str("sa_temper"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 330, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 243, Name = Res2Str("sa_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 330, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 230, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 357, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 231, Name = Res2Str("oa_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 357, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 232, Name = Res2Str("ea_temper"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 358, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("ea_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 358, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 234, Name = Res2Str("mix_temp"), Unit = "℃", Multiply = 0.1, CheckUsing = true, UseAddress = 359, UseValue = 1 });
            _mi.Add(new MeasurementItem() { Address = 235, Name = Res2Str("mix_humi"), Unit = "%", Multiply = 0.1, CheckUsing = true, UseAddress = 359, UseValue = 1 });

            #endregion

            #region Init Alarm Status Addresses

            _alarm_items = new List<AlarmItems>();

            // Each AlarmItems covers one 16-bit register, 249 here. CheckWarningData shifts the
            // register value by each item's BitIndex and uses each item's Index as a dictionary
            // key, so the Index values must stay distinct across both registers.
            AlarmItems tmpAlarmItem = new AlarmItems(249);

            tmpAlarmItem.AddItem(0, 0, Res2Str("sa_fan"));
            tmpAlarmItem.AddItem(1, 1, Res2Str("ra_fan"));
            tmpAlarmItem.AddItem(2, 2, Res2Str("sa_temp_sensor"));
            tmpAlarmItem.AddItem(3, 3, Res2Str("sa_humi_sensor"));
            tmpAlarmItem.AddItem(4, 4, Res2Str("ai1_sensor"));
            tmpAlarmItem.AddItem(5, 5, Res2Str("ai2_sensor"));
            tmpAlarmItem.AddItem(6, 6, Res2Str("ai3_sensor"));
            tmpAlarmItem.AddItem(7, 7, Res2Str("ai4_sensor"));
            tmpAlarmItem.AddItem(8, 8, Res2Str("temper_sensor"));
            tmpAlarmItem.AddItem(9, 9, Res2Str("humi_sensor"));
            tmpAlarmItem.AddItem(10, 10, Res2Str("comp1"));
            tmpAlarmItem.AddItem(11, 11, Res2Str("comp2"));
            tmpAlarmItem.AddItem(14, 12, Res2Str("heater"));
            tmpAlarmItem.AddItem(15, 13, Res2Str("humidifier"));

            _alarm_items.Add(tmpAlarmItem);


            // The second AddItem argument carries on from 14 here, so the numbering runs 0 to 28
            // over both registers without repeats. The first argument skips 9 in this register.
            tmpAlarmItem = new AlarmItems(250);

            tmpAlarmItem.AddItem(0, 14, Res2Str("heat_exchanger"));
            tmpAlarmItem.AddItem(1, 15, Res2Str("water_level_meter_check"));
            tmpAlarmItem.AddItem(2, 16, Res2Str("low_water_level"));
            tmpAlarmItem.AddItem(3, 17, Res2Str("low_temper"));
            tmpAlarmItem.AddItem(4, 18, Res2Str("high_temper"));
            tmpAlarmItem.AddItem(5, 19, Res2Str("low_humi"));
            tmpAlarmItem.AddItem(6, 20, Res2Str("high_humi"));
            tmpAlarmItem.AddItem(7, 21, Res2Str("water_supply"));
            tmpAlarmItem.AddItem(8, 22, Res2Str("dp"));

            tmpAlarmItem.AddItem(10, 23, Res2Str("oa_temper_sensor"));
            tmpAlarmItem.AddItem(11, 24, Res2Str("oa_humi_sensor"));
            tmpAlarmItem.AddItem(12, 25, Res2Str("ea_temper_sensor"));
            tmpAlarmItem.AddItem(13, 26, Res2Str("ea_humi_sensor"));
            tmpAlarmItem.AddItem(14, 27, Res2Str("mix_temp_sensor"));
            tmpAlarmItem.AddItem(15, 28, Res2Str("mix_humi_sensor"));

            _alarm_items.Add(tmpAlarmItem);

            #endregion
        }

        #region IprocessProtocol Functions

        /// <summary>
        /// Builds the log text for a value written to a register, in the form name,
        /// Res2Str("changed"), colon, then the shown value. Registers are grouped by how the value
        /// is shown: a plain number with its unit, a marker value meaning unused, or a code mapped
        /// to a label. An address not listed, or a code outside its case's list, returns an empty
        /// string. Example: address 252 with value 0 gives the unused text, and value 30 with unit
        /// "%" gives "30%".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingStr = string.Empty;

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
                case 302:
                case 303:
                case 304:
                case 305:
                case 308:
                case 309:
                case 378:
                    // For this group 0 means unused, so any other value is printed with its unit.
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 258:
                case 259:
                    // Here the unused marker is -20.1, not 0, so 0 prints as a real value. The
                    // test is exact double equality, so the caller must pass exactly -20.1 for
                    // this branch.
                    if (value == -20.1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 260:
                case 261:
                    // For this pair the unused marker is -0.1; 0 prints as a number.
                    if (value == -0.1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 316:
                case 317:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 343:
                case 344:
                case 345:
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
                case 379:
                case 380:
                case 381:
                case 384:
                case 385:
                case 386:
                case 387:
                case 391:
                case 392:
                case 393:
                case 394:
                case 395:
                case 396:
                    // These registers have no unused state and always print as a number plus unit.
                    controllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 269:
                case 272:
                    // Codes 0 to 2 only; a value of 3 or more matches no branch and leaves the
                    // result empty.
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_3"));
                    else if (value == 2)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
                    break;

                case 270:
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;

                case 271:
                    // Codes 0 to 5: 0 is unused, and 1 to 5 map to the step labels in order.
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_3"));
                    else if (value == 2)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
                    else if (value == 3)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3_3"));
                    else if (value == 4)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4_3"));
                    else if (value == 5)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step5_3"));
                    break;

                case 273:
                case 330:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                    // On/off flags. 330 and 357–359 are the same registers that gate the
                    // measurement items, the trend slots and the list-item values. Changing them
                    // therefore changes which readings are logged and shown.
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 341:
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_exchange"));
                    break;

                case 377:
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;

                case 383:
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 4)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    break;

                case 390:
                    if (value == 0)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("using_all"));
                    else if (value == 1)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "S/F");
                    else if (value == 2)
                        controllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R/F");
                    break;
            }

            return controllingStr;
        }

        /// <summary>
        /// Fills items with the alarms currently set and returns their count, or returns -1 when
        /// items is null. For each alarm register it reads the 16-bit value from data and tests
        /// each listed bit. Shift binds tighter than &amp;, so the test is (value &gt;&gt;
        /// BitIndex) &amp; 1. Example: if register 249 holds 0x0401, bits 0 and 10 are set, so only
        /// items whose BitIndex is 0 or 10 are added.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so the dictionary holds only this call's alarms. Add would throw on a
            // key left over from an earlier call.
            items.Clear();

            int data_address = 0;

            foreach (var alarmItem in _alarm_items)
        {
                data_address = CalAddress.mGetConverterAddrToUInt16(data, alarmItem.Address);

                foreach (var item in alarmItem.Items.Values)
        {
                    if ((data_address >> item.BitIndex & 0x01) > 0)
                        items.Add(item.Index, item.ItemName);
        }
        }

            return items.Count();
    }

        /// <summary>
        /// Running state is bit 0 of the second byte at register 248's position in data; the other
        /// bits of that byte are ignored. RunControl writes to the same register 248.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(248);

            if ((data[address + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes from register 249's position is non-zero.
        /// At two bytes per Modbus register this covers registers 249 and 250 in full, including
        /// bit positions that have no AlarmItems entry.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(249);

            if (data[address + 0] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the latest values to the trend accumulators. recent_data is indexed as register
        /// minus 200, so recent_data[130] is register 330 and AccumTrend(controller, 13, ...) reads
        /// register 213. The last argument runs 0 to 9 in _mi order, then 10 to 13 for registers
        /// 220 to 223, which have no _mi entry. A pair whose gating register is zero goes to
        /// InitTrend instead of being accumulated.
        /// </summary>
        public void TrendDataLogging(Controller controller)
    {
            // Any non-zero value turns the gated pair on.
            bool bParallelActuator1UseProbe = controller.recent_data[130] > 0;
            bool bParallelActuator4UseProbe = controller.recent_data[157] > 0;
            bool bParallelActuator5UseProbe = controller.recent_data[158] > 0;
            bool bParallelActuator6UseProbe = controller.recent_data[159] > 0;

            bool bParallelActuator4UseDamperCurrent = controller.recent_data[155] > 0;
            bool bParallelActuator5UseDamperCurrent = controller.recent_data[156] > 0;

            // Registers 213 and 214 are accumulated on every call, with no gate.
            AccumTrend(controller, 13, 0.1, 0);
            AccumTrend(controller, 14, 0.1, 1);

            if (bParallelActuator1UseProbe)
            {
                AccumTrend(controller, 24, 0.1, 2);
                AccumTrend(controller, 43, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }

            if (bParallelActuator4UseProbe)
            {
                AccumTrend(controller, 30, 0.1, 4);
                AccumTrend(controller, 31, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (bParallelActuator5UseProbe)
            {
                AccumTrend(controller, 32, 0.1, 6);
                AccumTrend(controller, 33, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }

            if (bParallelActuator6UseProbe)
            {
                AccumTrend(controller, 34, 0.1, 8);
                AccumTrend(controller, 35, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }

            // Slots 10 and 11 read registers 220 and 221 with no gate. SummaryTrendData only walks
            // logIndex 0 to 9, so slots 10 to 13 are not summarized there.
            AccumTrend(controller, 20, 0.1, 10);
            AccumTrend(controller, 21, 0.1, 11);

            // Registers 355 and 356 each gate a single slot, 12 and 13.
            if (bParallelActuator4UseDamperCurrent)
                AccumTrend(controller, 22, 0.1, 12);
            else
                InitTrend(controller, 12);

            if (bParallelActuator5UseDamperCurrent)
                AccumTrend(controller, 23, 0.1, 13);
            else
                InitTrend(controller, 13);
        }

        /// <summary>
        /// Computes period statistics for each _mi item in list order, so logIndex matches the slot
        /// TrendDataLogging used. The setting value passed is recent_data[SettingAddress - 200] *
        /// 0.1. For register 263 that is index 63, and a raw 225 gives 22.5. Items without a
        /// setting pass 0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendItem = new TrendLogItems(controller);

            int logIndex = 0;

            foreach (var item in _mi)
            {
                StatTrendData(controller, trendItem, item.Address, logIndex, MultiplyToRoundNumber(item.Multiply),
                    item.UseSettingValue ? (controller.recent_data[item.SettingAddress - 200] * 0.1) : 0, item.UseSettingValue);
                logIndex++;
            }

            // Clear accumulation buffer
            controller.ClearLoggingBuffer();
            // The buffer is cleared only after every item has been summarized, and the next period
            // is timed from now.
            controller.first_data_logging_time = DateTime.Now;

            return trendItem;
        }

        /// <summary>
        /// Writes this controller's block of the sheet and moves datum past it. EPPlus GetAddress
        /// takes the row before the column, so datum is a column and the block runs across columns:
        /// two per setting item and one for each other item. With the current list that is 2 × 2 +
        /// 8 × 1 = 12 columns. On any exception it returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
    {
        try
        {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                int nCnt = 0;

                foreach (var item in _mi)
        {
                    if (item.UseSettingValue)
                        nCnt += 2;
                    else
                        nCnt++;
                }

                datum += nCnt;
            }
            catch
        {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns in _mi order. An item with a setting gets a measure entry
        /// and a setting entry on the same address; any other item gets a measure entry only.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
    {
            ExcelTrendGroup excelItems = new ExcelTrendGroup();

            excelItems.GroupTitle = controller.Name;
            ExcelTrenditems item = null;

            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                    item = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false), new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                else
                    item = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false));

                excelItems.list.Add(item);
            }

            return excelItems;

        }

        /// <summary>
        /// Draws the header and borders for one controller's block. The rows are fixed: row 4 holds
        /// the controller name, row 5 the item names, and row 6 the setting/measure labels. Data
        /// rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Throughout this method, bottom
        /// holds a column number.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int bottom = 0;
            string addr = string.Empty;
            int mergeRangeRow = 0;

            foreach (MeasurementItem m in _mi)
                mergeRangeRow += (m.UseSettingValue ? 2 : 1);

            // mergeRangeRow becomes the offset of the last column, one less than the column count:
            // 12 − 1 = 11, so the block spans datum to datum + 11.
            mergeRangeRow -= 1;

            bottom = datum + mergeRangeRow;


            // The controller name is merged across row 4 over the whole block.
            addr = ExcelCellBase.GetAddress(4, datum, 4, bottom);

            ws.Cells[addr].Merge = true;

            SetExcelText(ws, addr, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            bottom = datum;

            foreach (MeasurementItem m in _mi)
            {
                // Arguments are evaluated left to right, so the start column is taken before
                // ++bottom. A setting item therefore spans two columns, for example datum and
                // datum + 1, and the ++bottom below moves on to the next item.
                addr = ExcelCellBase.GetAddress(5, bottom, 5, (m.UseSettingValue ? ++bottom : bottom));

                ws.Cells[addr].Merge = true;

                SetExcelText(ws, addr, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, m.Name);

                ++bottom;
            }


            bottom = datum;

            foreach (MeasurementItem m in _mi)
            {
                if (m.UseSettingValue)
                {
                    // The setting label goes in the first of the item's two columns and measure in
                    // the second, the same order PrintLogData uses.
                    addr = ExcelCellBase.GetAddress(6, bottom);

                    SetExcelText(ws, addr, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

                    // ws.Column takes a column number, which bottom holds here; each label column
                    // gets width 9.
                    ws.Column(bottom).Width = 9;

                    ++bottom;
                }

                addr = ExcelCellBase.GetAddress(6, bottom);

                SetExcelText(ws, addr, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(bottom).Width = 9;

                ++bottom;
            }

            bottom = datum + mergeRangeRow;
            
            // Draw table border - outside
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, bottom),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottom), ExcelBorderStyle.Thin);

            //Draw top/bottom border on the item name
            bottom = datum + mergeRangeRow;
            // Thin top and bottom borders along row 5 across the whole block.
            addr = ExcelCellBase.GetAddress(5, datum, 5, bottom);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            bottom = datum;
            bottom += mergeRangeRow;
            // Thin line under the label row across the block.
            addr = ExcelCellBase.GetAddress(6, datum, 6, bottom);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            bottom = datum;
            // Dotted right border on the block's first column, from row 6 down to the last data
            // row. The first item has a setting, so this line separates its setting and measure
            // columns.
            addr = ExcelCellBase.GetAddress(6, bottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottom);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum so that adding each item's width (2 or 1) lands on
            // the item's last column. Example: datum 3 gives 4, 6, 7, 8 and so on.
            bottom = datum - 1;

            MeasurementItem item;

            for (int i = 0; i < _mi.Count; i++)
            {
                item = _mi[i];

                if (item.UseSettingValue)
                    bottom += 2;
                else
                    bottom++;

                // Thin right edge on each item's last column from row 5 down. For a setting item,
                // the dotted left edge on that same column divides setting from measure.
                addr = ExcelCellBase.GetAddress(5, bottom, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottom);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }
                       

            bottom = datum + mergeRangeRow;

            // Dotted lines under each data row except the last, whose bottom edge comes from the
            // outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
        {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, bottom);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values from its first column, stepping datum by the same 2 or
        /// 1 as the header so the values fall under their labels. A null sheet or log writes
        /// nothing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
    {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (var item in _mi)
    {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;
                else
                datum++;
            }
        }

        /// <summary>
        /// Returns the trend names in _mi order, or -1 when items is null. The positions match
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            foreach (var mi in _mi)
                items.Add(mi.Name);

            return items.Count();
        }

        /// <summary>
        /// An index at or past the end returns 65535 as the no-address value. A negative index goes
        /// on to the list indexer, which throws ArgumentOutOfRangeException.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return 65535;

            return _mi[index].Address;
        }

        /// <summary>
        /// Two frames are polled per cycle; GetPollingData builds a frame for index 0 and index 1
        /// only.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a read-holding-registers request: slave id, function 0x03, start register,
        /// register count and CRC. Index 0 reads 100 registers from 200 (200–299), and index 1
        /// reads 97 from 300 (300–396). Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort nData;
            byte[] byteData = null;

            if (index == 0)
            {
                byte[] req = new byte[8];

                req[0] = id;
                req[1] = (byte)Functions.FUNC_READ_HOLDING_REGISTER;

                nData = 200;
                // On a little-endian host BitConverter gives the low byte first, so [1] is the
                // high byte and 200 goes out as 0x00, 0xC8, high byte first.
                byteData = BitConverter.GetBytes(nData);
                req[2] = byteData[1];
                req[3] = byteData[0];

                nData = 100;
                byteData = BitConverter.GetBytes(nData);
                req[4] = byteData[1];
                req[5] = byteData[0];

                // The CRC covers the first six bytes, and its bytes are placed in the same [1],
                // [0] order as the fields above.
                nData = CRC.GetCRC16(req, 6);
                byteData = BitConverter.GetBytes(nData);
                req[6] = byteData[1];
                req[7] = byteData[0];

                return req;
            }
            else if (index == 1)
            {
                byte[] req = new byte[8];

                req[0] = id;
                req[1] = (byte)Functions.FUNC_READ_HOLDING_REGISTER;

                nData = 300;
                byteData = BitConverter.GetBytes(nData);
                req[2] = byteData[1];
                req[3] = byteData[0];

                // 97 registers reach register 396, the highest address handled in
                // GetControllingString.
                nData = 97;
                byteData = BitConverter.GetBytes(nData);
                req[4] = byteData[1];
                req[5] = byteData[0];

                nData = CRC.GetCRC16(req, 6);
                byteData = BitConverter.GetBytes(nData);
                req[6] = byteData[1];
                req[7] = byteData[0];

                return req;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer and returns true only once both have
        /// arrived. The first reply must be 205 bytes: 3 header bytes + 100 registers × 2 + 2 CRC
        /// bytes. It is buffered from offset 0 with length 203. The second reply must be 199 bytes
        /// (3 + 97 × 2 + 2) and is buffered from offset 3, skipping its header, so register 300
        /// follows register 299. Any other length clears the buffer and returns false, and the next
        /// reply is again treated as the first.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 199)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// Page width in the units of PrintLogData's offsets: 100 for a setting item and 50 for any
        /// other. With the current list that is 2 × 100 + 8 × 50 = 600.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int nPageWidth = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    nPageWidth += 100;
                else
                    nPageWidth += 50;
            }

            return nPageWidth;
        }

        /// <summary>
        /// Prints one controller's table at leftOffset: a 30-high name bar across the full width at
        /// top 70, a 20-high row of item names from 100, a 20-high label row from 120, then each
        /// item's values from 140. The column widths are 100 or 50, as in GetPrintPageWidth, so
        /// every row lines up.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, Int32 leftOffset, int PageNo)
        {
            int i = 0;
            int topOffset = 70;
            int nPageWidth = GetPrintPageWidth();

            int width = 50;
            int width2 = width * 2;
            int heigth = 20;
            int heigth2 = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nPageWidth, heigth2, mSFAlignmentCenter);
            topOffset += heigth2;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + i, topOffset, width2, heigth, mSFAlignmentCenter);
                    i += width2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + i, topOffset, width, heigth, mSFAlignmentCenter);
                    i += width;
                }
            }

            topOffset += heigth;
            // i is the offset within this table, reset so the label row starts again at the left
            // edge.
            i = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + i, topOffset, width, heigth, mSFAlignmentCenter);
                    i += width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + i, topOffset, width, heigth, mSFAlignmentCenter);
                    i += width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + i, topOffset, width, heigth, mSFAlignmentCenter);
                    i += width;
                }
            }

            topOffset += heigth;

            // leftOffset itself is moved here, so each item's values start at that item's column.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += width2;
                else
                    leftOffset += width;
            }
        }

        /// <summary>
        /// The detail view is initialized before it is returned.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView v = new DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140(controller);
            v.InitializeUI();
            return v;
        }

        /// <summary>
        /// The list entry has four value slots; UpdateUIForControllerItem fills Value1 with the
        /// main pair and Value2 to Value4 with the pairs labeled by the "oa", "ea" and "sa"
        /// resources.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), string.Empty, Res2Str("oa"),
                                                     string.Empty, Res2Str("ea"), string.Empty, Res2Str("sa"), string.Empty, 4, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Formats the readings straight from the packet. Each register is read signed and scaled
        /// by 0.1, so raws 235 and 451 give "23.5℃/45.1%" and a raw −53 gives −5.3. The first pair
        /// always shows. The other three show only when their gating register is non-zero;
        /// otherwise they are hidden and their text is left as it was.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            int data, data1;

            bool bIsOAUseSensor = CalAddress.mGetConverterAddrToUInt16(packet, 357) > 0;
            bool bIsETAUseSensor = CalAddress.mGetConverterAddrToUInt16(packet, 358) > 0;
            // These flags come from the packet, not recent_data, and any non-zero value counts as
            // in use.
            bool bIsSAUseSensor = CalAddress.mGetConverterAddrToUInt16(packet, 330) > 0;

            data = CalAddress.mGetConverterAddrToInt16(packet, 213);
            data1 = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current = string.Format("{0:F1}℃/{1:F1}%", (double)data * 0.1, (double)data1 * 0.1);

            if (bIsOAUseSensor)
            {
                data = CalAddress.mGetConverterAddrToInt16(packet, 230);
                data1 = CalAddress.mGetConverterAddrToInt16(packet, 231);
                item.Value2Current = string.Format("{0:F1}℃/{1:F1}%", (double)data * 0.1, (double)data1 * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if (bIsETAUseSensor)
            {
                data = CalAddress.mGetConverterAddrToInt16(packet, 232);
                data1 = CalAddress.mGetConverterAddrToInt16(packet, 233);
                item.Value3Current = string.Format("{0:F1}℃/{1:F1}%", (double)data * 0.1, (double)data1 * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if (bIsSAUseSensor)
            {
                data = CalAddress.mGetConverterAddrToInt16(packet, 224);
                // The supply pair is not adjacent: temperature is at 224 and humidity at 243.
                data1 = CalAddress.mGetConverterAddrToInt16(packet, 243);
                item.Value4Current = string.Format("{0:F1}℃/{1:F1}%", (double)data * 0.1, (double)data1 * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning state come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop go through the manager's ChangeBit on register 248, the register
        /// CheckControllerIsRunning tests.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion
    }
}
