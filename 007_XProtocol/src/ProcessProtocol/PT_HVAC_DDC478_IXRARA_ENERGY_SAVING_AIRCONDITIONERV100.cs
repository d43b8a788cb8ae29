/*
 * Describes one air-handling controller model to the host program: how to poll it over a
 * Modbus-style serial link, how to check and assemble its two-part reply, and how to turn the
 * received registers into run and alarm status, UI text, trend statistics, Excel sheets and
 * printed pages. One shared instance holds two tables built in the constructor: ten measurement
 * items for registers 230 to 239, and alarm bits in the words at registers 254 and 255. Most
 * methods walk the measurement table in the same order, so trend slot numbers, Excel rows and
 * print columns line up item by item. A poll cycle calls GetPollingData with index 0 and then
 * index 1 and passes each reply to CheckRecvData, which reports a complete frame only after the
 * second part; the remaining methods then read the buffered packet or controller.recent_data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using Common;

namespace XProtocol.ProcessProtocol
{
    class PT_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so that a thread which finds the field non-null in the unlocked check in
        /// Instance also sees the constructor's writes to _mi and _alarm_items.
        /// </summary>
        private static volatile PT_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check keeps two threads that both passed the outer check from each building an
        /// instance.
        /// </summary>
        public static PT_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private so that Instance is the only way to get an object. The order of _mi here is the
        /// trend slot order: item n is slot n in TrendDataLogging and SummaryTrendData, and it is
        /// row or column n in the Excel and print output.
        /// </summary>
        private PT_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100()
        {
            _mi = new List<MeasurementItem>();
            // Every measurement is a raw register value scaled by 0.1, so a raw 253 is read as
            // 25.3 ℃ and a raw 456 as 45.6 %.
            _mi.Add(new MeasurementItem() { Address = 230, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 231, Name = Res2Str("oa_humi"), Unit = "%", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 232, Name = Res2Str("sa_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("sa_humi"), Unit = "%", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 234, Name = Res2Str("ra_temp"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 235, Name = Res2Str("ra_humi2"), Unit = "%", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 236, Name = Res2Str("ea_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 237, Name = Res2Str("ea_humi"), Unit = "%", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 238, Name = Res2Str("mix_temp"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 239, Name = Res2Str("mix_humi"), Unit = "%", Multiply = 0.1 });
            _alarm_items = new List<AlarmItems>();
            // The first argument is the register that holds the alarm word. AddItem takes the bit
            // position in that word, then an index that is unique across both words (0 to 20),
            // then the display text. CheckWarningData uses that index as the dictionary key.
            AlarmItems item = new AlarmItems(254);
            item.AddItem(0, 0, "AI1"); item.AddItem(1, 1, "AI2"); item.AddItem(2, 2, "AI3"); item.AddItem(3, 3, "AI4");
            item.AddItem(4, 4, "AI5"); item.AddItem(5, 5, "AI6"); item.AddItem(6, 6, "AI7"); item.AddItem(7, 7, "AI8");
            item.AddItem(8, 8, Res2Str("ea_fan")); item.AddItem(9, 9, Res2Str("sa_fan")); item.AddItem(10, 10, Res2Str("halon"));
            item.AddItem(11, 11, Res2Str("oa_sensor")); item.AddItem(12, 12, Res2Str("oa_sensor_comm")); item.AddItem(13, 13, Res2Str("sa_sensor"));
            item.AddItem(14, 14, Res2Str("sa_sensor_comm")); item.AddItem(15, 15, Res2Str("ra_sensor"));
            _alarm_items.Add(item);
            // The second word starts again at bit 0, but its indices go on from 16, so bit 2 of
            // register 255 is reported as alarm 18.
            item = new AlarmItems(255);
            item.AddItem(0, 16, Res2Str("ra_sensor_comm")); item.AddItem(1, 17, Res2Str("ea_sensor")); item.AddItem(2, 18, Res2Str("ea_sensor_comm"));
            item.AddItem(3, 19, Res2Str("mix_sensor")); item.AddItem(4, 20, Res2Str("mix_sensor_comm"));
            _alarm_items.Add(item);
        }

        /// <summary>
        /// Builds the event-log line for a value written to control register address; itemName and
        /// itemUnit come from the caller. Any address not listed, and any value not handled in a
        /// branch, returns String.Empty, so callers should test for an empty result.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            String strResult = String.Empty;
            switch (address)
            {
                // For these registers a value of 0 is shown as the "unused" text instead of a
                // number. For example, 0 on register 314 gives "name changed : unused", and 12
                // with unit "℃" gives "name changed : 12℃".
                case 314:
                case 315:
                case 317:
                case 318:
                case 327:
                case 328:
                    if (value == 0) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers the value is always written as a number followed by the
                // unit, and 0 is printed as 0.
                case 257:
                case 258:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 353:
                case 380:
                case 381:
                case 396:
                case 397:
                case 398:
                case 399:
                case 400:
                case 401:
                case 402:
                case 403:
                    strResult = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers the value selects an assignment: 0 is unused, 1 and 2 are
                // the two fans, and 3 to 7 are dampers 1 to 5. A value of 8 or more, or a
                // fractional one, matches no branch and leaves the result empty.
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                    if (value == 0) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_fan"));
                    else if (value == 2) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_fan"));
                    else if (value == 3) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper1"));
                    else if (value == 4) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper2"));
                    else if (value == 5) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper3"));
                    else if (value == 6) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper4"));
                    else if (value == 7) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper5"));
                    break;
                // Register 354 is a two-state switch. Only 0 and 1 produce text.
                case 354:
                    if (value == 0) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                default:
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Fills items with every active alarm as index to text and returns how many there are, or
        /// -1 when items is null. The dictionary is cleared first, so the result always describes
        /// this packet alone. Each index is used once in the constructor, so Add never meets a
        /// duplicate key.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            uint alarm = 0;

            foreach (AlarmItems item in _alarm_items)
            {
                // Reads the 16-bit alarm word for this register (254, then 255) from the raw data
                // packet.
                alarm = CalAddress.mGetConverterAddrToUInt16(data, item.Address);
                foreach (AlarmItem subItem in item.Items.Values)
                {
                    // Shifts the word right by the bit position and masks bit 0. For example, with
                    // alarm = 0x0005 the bits at positions 0 and 2 are set, so indices 0 and 2 are
                    // added.
                    if ((alarm >> subItem.BitIndex & 1) > 0)
                        items.Add(subItem.Index, subItem.ItemName);
                }
            }

            return items.Count();
        }

        /// <summary>
        /// Reads the run state from bit 0 of the byte after the start position of register 256 in
        /// the raw packet. No other bit of that register is looked at.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int control_addr = CalAddress.mGetConverterAddressPos(256);
            if ((data[control_addr + 1] & 1) > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Checks four consecutive bytes starting at register 254. If each register takes two
            // bytes, these are the two alarm words that CheckWarningData decodes, and any non-zero
            // byte means at least one alarm bit is set.
            int alarm_addr = CalAddress.mGetConverterAddressPos(254);
            if (data[alarm_addr] > 0 || data[alarm_addr + 1] > 0 || data[alarm_addr + 2] > 0 || data[alarm_addr + 3] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds the newest readings to the ten trend slots. recent_data here is indexed by register
        /// number minus 200, the same way SummaryTrendData reads it, so index 30 is register 230
        /// and index 179 is register 379.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Register 379 is a bit mask of enabled sensors. Bits 0 to 3 each switch one pair of
            // trend slots below.
            bool oa_humi_sensor_use = (controller.recent_data[179] & 0x01) > 0;
            bool sa_humi_sensor_use = (controller.recent_data[179] & 0x02) > 0;
            bool ra_humi_sensor_use = (controller.recent_data[179] & 0x04) > 0;
            bool mix_humi_sensor_use = (controller.recent_data[179] & 0x08) > 0;

            // Slots 0 and 1, registers 230 and 231, are always accumulated because no flag
            // switches them.
            AccumTrend(controller, 30, 0.1, 0);
            AccumTrend(controller, 31, 0.1, 1);

            // When a flag is clear, the pair is reset with InitTrend instead of accumulated, so a
            // disabled sensor's stale values do not reach the summary. For example, if
            // recent_data[179] is 0x05, slots 2 and 3 and slots 6 and 7 are accumulated, and slots
            // 4 and 5 and slots 8 and 9 are reset.
            if (oa_humi_sensor_use)
            {
                AccumTrend(controller, 32, 0.1, 2);
                AccumTrend(controller, 33, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            if (sa_humi_sensor_use)
            {
                AccumTrend(controller, 34, 0.1, 4);
                AccumTrend(controller, 35, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (ra_humi_sensor_use)
            {
                AccumTrend(controller, 36, 0.1, 6);
                AccumTrend(controller, 37, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }

            if (mix_humi_sensor_use)
            {
                AccumTrend(controller, 38, 0.1, 8);
                AccumTrend(controller, 39, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }

        }

        /// <summary>
        /// Turns the trend data gathered since the last summary into a TrendLogItems, one entry per
        /// measurement item, and then starts a new logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logValues = new TrendLogItems(controller);

            int counter = 0;
            foreach (MeasurementItem item in _mi)
            {
                // counter is the slot number that TrendDataLogging used for this item, so both
                // methods must keep the same order of _mi. When an item uses a setting value, it
                // is read from recent_data at SettingAddress minus 200 and scaled by 0.1.
                // Otherwise 0.0 is passed.
                StatTrendData(controller, logValues, item.Address, counter, MultiplyToRoundNumber(item.Multiply),
                    item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                ++counter;
            }

            // Clearing the buffer and restarting the timer happen only after every item has been
            // summarised, because StatTrendData reads the buffer that is cleared here.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logValues;
        }

        /// <summary>
        /// Writes this controller's block into the sheet starting at row datum, then moves datum to
        /// the first free row below it. Any exception while drawing returns false. datum is then
        /// left unchanged, because it is only advanced after both calls succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // Each item takes one row, or two rows when it has a setting row. For example, ten
                // items without setting rows advance datum by 10.
                int rowCount = 0;
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) rowCount += 2;
                    else ++rowCount;
                }
                datum = datum + rowCount;
                
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes this controller's trend columns for the export: one group named after the
        /// controller, with one entry per measurement item. An item has a "measure" column, plus a
        /// "setting" column when UseSettingValue is set, and the Boolean marks which of the two is
        /// the setting column.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup item = new Common.ExcelDraw.ExcelTrendGroup();

            item.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems subItem = null;


            foreach (MeasurementItem mItem in _mi)
            {
                if (mItem.UseSettingValue)
                {
                    subItem = new Common.ExcelDraw.ExcelTrenditems(mItem.Name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mItem.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mItem.Address, true) });
                }
                else
                {
                    subItem = new Common.ExcelDraw.ExcelTrenditems(mItem.Name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mItem.Address, false) });
                }
                item.list.Add(subItem);
            }


            return item;
        }

        /// <summary>
        /// Draws the fixed frame of the block: the controller name in column 4, item names in
        /// column 5, setting and measure labels in column 6, and borders across the data columns up
        /// to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowDatum = 0;
            string address = string.Empty;
            int cnt = 0;
            // cnt becomes the total number of rows and is then reduced by one, so datum + cnt is
            // the last row of the block. For example, ten one-row items give cnt = 9 and rows
            // datum to datum + 9.
            foreach (MeasurementItem item in _mi)
            {
                cnt += item.UseSettingValue ? 2 : 1;
            }
            --cnt;
            rowDatum = datum + cnt;

            // The controller name is merged down column 4 over every row of the block.
            address = ExcelCellBase.GetAddress(4, datum, 4, rowDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);

            rowDatum = datum;

            foreach (MeasurementItem item in _mi)
            {
                // An item with a setting row has its name cell merged over two rows. The
                // pre-increment moves rowDatum to the second row, and the ++ below then steps past
                // it.
                address = ExcelCellBase.GetAddress(5, rowDatum, 5, (item.UseSettingValue) ? ++rowDatum : rowDatum);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
    item.Name);
                ++rowDatum;
            }

            rowDatum = datum;

            foreach (MeasurementItem item in _mi)
            {
                // The "setting" label goes above the "measure" label, which matches the row order
                // that ExcelPrintData steps through.
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, rowDatum);
                    SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                     Res2Str("setting"));
                    ws.Column(rowDatum).Width = 9;
                    ++rowDatum;
                }
                address = ExcelCellBase.GetAddress(6, rowDatum);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                 Res2Str("measure"));
                ws.Column(rowDatum).Width = 9;
                ++rowDatum;
            }
            
            //테두리 그리기
            rowDatum = datum + cnt;

            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowDatum),
                 ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum), ExcelBorderStyle.Thin);

            rowDatum = datum + cnt;

            address = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            rowDatum = datum;

            rowDatum = rowDatum + cnt;

            address = ExcelCellBase.GetAddress(6, datum, 6, rowDatum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowDatum = datum;
            address = ExcelCellBase.GetAddress(6, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one row above the block so that each step lands on the last row of the
            // current item: datum for a one-row item, or datum + 1 for a two-row item that comes
            // first.
            rowDatum = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) rowDatum += 2;
                else ++rowDatum;


                // Sets the right border of every cell in the item's last row, from column 5 to the
                // final data column. Items with a setting row also get a dotted left border on
                // that row.
                address = ExcelCellBase.GetAddress(5, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            rowDatum = datum + cnt;

            // Puts a dotted bottom border on each data column from 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, over the whole height of the block.
            for (int offset = 0; offset < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++offset)
            {
                address = ExcelCellBase.GetAddress(7 + offset, datum, 7 + offset, rowDatum);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data cells item by item. It advances datum by one or two rows per item in the
        /// same way as ExcelBaseLayout, so each item's values line up with its label rows. A null
        /// sheet or null log writes nothing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {

                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum+=2;
                else datum++;

            }

        }

        /// <summary>
        /// Copies the item names into items in slot order and returns their count, or -1 when items
        /// is null. Position n in the list matches the index that GetTrendDataItemAddress takes.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end returns ushort.MaxValue as a "no such item" value, not a
            // register address.
            if (_mi.Count <= index) return ushort.MaxValue;
            return _mi[index].Address;
        }

        /// <summary>
        /// The two requests that GetPollingData builds, with index 0 and index 1, make up one
        /// complete poll.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU "read holding registers" request (function 0x03) for slave
        /// id. Index 0 asks for 100 registers from 200 (registers 200 to 299). Index 1 asks for 104
        /// registers from 300 (registers 300 to 403). Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] packet = null;
            byte[] bytes = null;
            UInt16 word = 0;
            if (index == 0)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                word = 200;
                // BitConverter follows the machine byte order, so on a little-endian host bytes[1]
                // is the high byte. Writing bytes[1] first puts the start address and count on the
                // wire high byte first, as Modbus requires: 200 is sent as 0x00 0xC8.
                bytes = BitConverter.GetBytes(word);
                packet[2] = bytes[1];
                packet[3] = bytes[0];

                word = 100;
                bytes = BitConverter.GetBytes(word);
                packet[4] = bytes[1];
                packet[5] = bytes[0];

                // The CRC covers the first six bytes only, leaving out its own two slots. It is
                // then written with the same byte swap as the other words.
                word = CRC.GetCRC16(packet, packet.Length - 2);
                bytes = BitConverter.GetBytes(word);
                packet[6] = bytes[1];
                packet[7] = bytes[0];

                return packet;
            }
            else if (index == 1)
            {
                packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                word = 300;
                bytes = BitConverter.GetBytes(word);
                packet[2] = bytes[1];
                packet[3] = bytes[0];

                word = 104;
                bytes = BitConverter.GetBytes(word);
                packet[4] = bytes[1];
                packet[5] = bytes[0];

                word = CRC.GetCRC16(packet, packet.Length - 2);
                bytes = BitConverter.GetBytes(word);
                packet[6] = bytes[1];
                packet[7] = bytes[0];
                return packet;
            }
            return null;    
        }

        /// <summary>
        /// Assembles the two poll replies into the controller buffer. It returns true only when the
        /// second part arrives while the first part is buffered. Any reply of the wrong length
        /// clears the buffer and returns false, so the next cycle starts again with part one.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // A reply to the first request is 205 bytes: 3 header bytes (id, function, byte
                // count), 200 data bytes for 100 registers, and a 2-byte CRC. The CRC is dropped,
                // and the header is kept at the start of the buffer. This step returns false
                // because the frame is not complete yet.
                if (length == 205){
                    controller.BufferingData(packet, 0, length - 2);
                }
                else controller.ClearDataBuffer();
            }
            else
            {
                // A reply to the second request is 213 bytes: 3 header bytes, 208 data bytes for
                // 104 registers, and a 2-byte CRC. Its header is skipped so that the data follows
                // on from the first part.
                if (length == 213)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Page width in print units: 50 per item, and 100 for an item with a setting column. This
        /// matches the column widths used in PrintLogData. For example, ten items without setting
        /// columns give 500.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int pageWidth = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) pageWidth += 100;
                else pageWidth += 50;                
            }
            return pageWidth;
        }
        
        /// <summary>
        /// Draws one page: the controller name across the full page width, a row of item names, a
        /// row of setting and measure labels, and then each item's logged values drawn in its own
        /// column. Rows are 20 units high, and the name row is 30.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int dispLeft = 0;
            int currTop = 70;
            int pageWidth = GetPrintPageWidth();
            int column_width = 50;          // value
            int column_width_setting = column_width * 2;      // setting + value
            int row_height = 20;

            int controllerNameRowHeight = 30;
            //============================================
            // controller name
            //============================================
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, currTop, pageWidth, controllerNameRowHeight, mSFAlignmentCenter);
            currTop += controllerNameRowHeight;
            //============================================
            // title
            //============================================
            foreach(MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + dispLeft, currTop, column_width_setting, row_height, mSFAlignmentCenter);
                    dispLeft += column_width_setting;            
                }
                else 
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + dispLeft, currTop, column_width, row_height, mSFAlignmentCenter);
                    dispLeft += column_width;                
                }
            }

            currTop += row_height;
            //============================================
            // sub title
            //============================================
            dispLeft = 0;
            // dispLeft is reset so that the label row starts under the first item name again.
            // Setting items get two 50-wide labels under their 100-wide name.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + dispLeft, currTop, column_width, row_height, mSFAlignmentCenter);
                    dispLeft += column_width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + dispLeft, currTop, column_width, row_height, mSFAlignmentCenter);
                    dispLeft += column_width;                
                }
                else 
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + dispLeft, currTop, column_width, row_height, mSFAlignmentCenter);
                    dispLeft += column_width;                
                }
            }
            currTop += row_height;
            int currRows = currTop;
            //============================================
            // data
            //============================================
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, currTop, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += column_width_setting;
                else leftOffset += column_width;  
            }

        }

        /// <summary>
        /// InitializeUI is called before the view is returned, so callers get a view that is ready
        /// to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Builds the summary tile with four captions (outside, supply, return and exhaust air, by
        /// their resource keys) and empty values. UpdateUIForControllerItem fills in the values
        /// later.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
            Res2Str("oa"), "", Res2Str("sa"), "", Res2Str("RA"), "", Res2Str("ea"), "",
                4, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a raw packet. Value 1 always shows registers 230 and 231. Values
        /// 2 to 4 are shown only when their sensor bit in register 379 is set.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            int meas, sts;

            // Bits 0, 1 and 2 of register 379 enable the tiles for registers 232 and 233, 234 and
            // 235, and 236 and 237.
            bool sa_sensor = (CalAddress.mGetConverterAddrToUInt16(packet, 379) & 1) > 0;
            bool ra_sensor = (CalAddress.mGetConverterAddrToUInt16(packet, 379) & 2) > 0;
            bool ea_sensor = (CalAddress.mGetConverterAddrToUInt16(packet, 379) & 4) > 0;
  
            // Readings are signed, so temperatures below zero show correctly. For example, raw 253
            // and 456 are shown as "25.3℃ / 45.6%", and raw -50 as -5.0℃.
            meas = CalAddress.mGetConverterAddrToInt16(packet, 230);
            sts = CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value1Current = String.Format("{0:F1}℃ / {1:F1}%",
                meas * 0.1, sts * 0.1);

            if (sa_sensor)
            {
                meas = CalAddress.mGetConverterAddrToInt16(packet, 232);
                sts = CalAddress.mGetConverterAddrToInt16(packet, 233);
                item.Value2Current = String.Format("{0:F1}℃ / {1:F1}%",
                    meas * 0.1, sts * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if (ra_sensor)
            {
                meas = CalAddress.mGetConverterAddrToInt16(packet, 234);
                sts = CalAddress.mGetConverterAddrToInt16(packet, 235);
                item.Value3Current = String.Format("{0:F1}℃ / {1:F1}%",
                    meas * 0.1, sts * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if (ea_sensor)
            {
                meas = CalAddress.mGetConverterAddrToInt16(packet, 236);
                sts = CalAddress.mGetConverterAddrToInt16(packet, 237);
                item.Value4Current = String.Format("{0:F1}℃ / {1:F1}%",
                    meas * 0.1, sts * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }


            // The run and warning flags come from the controller's stored state, not from this
            // packet. IsConnected is set because a packet has just been received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the floor plan update to the matching shared floor plan processor, which reads the
        /// same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Requests a run or stop through the protocol manager's ChangeBit, passing mask 0x0100,
        /// the run/stop flag, and the labels used for logging.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(
                controller, 
                Res2Str("run_handling"), 
                0x0100, 
                1, 
                bRun, 
                "Run", 
                "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
