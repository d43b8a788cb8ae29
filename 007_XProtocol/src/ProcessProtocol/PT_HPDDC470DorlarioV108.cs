/*
 * Handles one controller model. It builds Modbus-style read requests for registers 200–299 and
 * 300–384 and joins the two replies in the controller's buffer. From that register data it decodes
 * the run bit, the alarm bits and nine temperature readings. One ordered list of measurement items
 * drives trend accumulation, summary statistics, the Excel report columns, the printed log columns
 * and the trend item list, so every one of these follows that list's order for its slot or column
 * positions. Setting changes become log text chosen by register address. Run control and clock
 * setting send writes through XProtocolManager.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
namespace XProtocol.ProcessProtocol {
    /// <summary>
    /// A process-wide singleton. All per-controller state lives in the Controller passed to each
    /// method, so one instance serves every controller of this model.
    /// </summary>
    public class PT_HPDDC470DorlarioV108 : BaseProcessProtocolData, IProcessProtocolData {
        /// <summary>
        /// Volatile so that the reference published inside the lock in Instance() is seen by other
        /// threads on their unlocked first check.
        /// </summary>
        private static volatile PT_HPDDC470DorlarioV108 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_HPDDC470DorlarioV108 Instance() { if (_instance == null) { lock (syncRoot) { if (_instance == null) _instance = new PT_HPDDC470DorlarioV108(); } } return _instance; }
        /// <summary>
        /// The order of _mi is the slot order that TrendDataLogging, SummaryTrendData, the Excel
        /// layout and printing all rely on. Inserting or reordering items shifts every column and
        /// trend slot.
        /// </summary>
        private PT_HPDDC470DorlarioV108() {
            _mi = new List<MeasurementItem>();
            // Multiply 0.1 means the register holds tenths, so a raw value of 235 is read as 23.5.
            _mi.Add(new MeasurementItem() { Address = 231, Name = Res2Str("cascade_temp"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 232, Name = Res2Str("room_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("defrost_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 218, Name = Res2Str("high_temper_hp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 219, Name = Res2Str("high_temper_lp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 220, Name = Res2Str("low_temper_hp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 221, Name = Res2Str("low_temper_lp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 222, Name = Res2Str("high_temper_discharge"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 223, Name = Res2Str("low_temper_discharge"), Unit = "℃", Multiply = 0.1 });

            _polling = new List<PollingItem>();
            // Reads 100 holding registers starting at 200 (200–299). Elsewhere recent_data is
            // indexed by register number minus 200.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // The second read covers registers 300–384. CheckRecvData expects its reply only after
            // the first reply has been buffered.
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 85 });

        }

        /// <summary>
        /// Builds a log line for a setting change, choosing the wording by register address.
        /// Addresses not listed here, and values with no label in the enumerated cases, return an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;
            switch (address)
            {
                // Plain numeric settings are always shown as the value followed by its unit.
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 263:
                case 264:
                case 266:
                case 267:
                case 269:
                case 270:
                case 271:
                case 274:
                case 275:
                case 276:
                case 279:
                case 280:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 349:
                case 350:
                case 363:
                case 364:
                case 365:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers a value of 0 means the function is switched off and is shown
                // as "unused" instead of a number.
                case 258:
                case 259:
                case 260:
                case 261:
                case 265:
                case 272:
                case 281:
                case 282:
                case 283:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 303:
                case 366:
                case 367:
                case 368:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Besides 0 meaning unused, the value 251 on this register selects a sensor source
                // rather than a number.
                case 262:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 251) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_sensor"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only 0 and 1 have labels. Any other value leaves ret empty.
                case 268:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 273:
                    // Three modes are mapped (0, 1, 2). Other values produce no text.
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_prop"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 277:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 278:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 304:
                case 305:
                    // These registers use -80.1 rather than 0 as their off marker. The comparison
                    // is exact double equality on the value as passed in.
                    if (value == -80.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 306:
                case 307:
                case 308:
                case 309:
                    // Here the off marker is -0.1. Any other value, including 0, prints as a
                    // number.
                    if (value == -0.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 326:
                    // Pure on/off flags: 0 is unused and 1 is used, and other values give an empty
                    // string.
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit across registers 239, 245 and 246 and
        /// returns how many were found. It returns -1 only when items is null. The dictionary is
        /// cleared first, so keys cannot collide between calls.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            if (items == null) return -1;
            items.Clear();

            // Register 239 carries three sensor faults in bits 0–2. They get keys 31–33, which
            // come after the keys taken by the other two registers.
            ushort value = CalAddress.mGetConverterAddrToUInt16(data, 239);
            if ((value & 0x1) > 0) items.Add(31, Res2Str("cascade_temp_sensor"));
            if ((value >> 1 & 0x1) > 0) items.Add(32, Res2Str("room_temp_sensor2"));
            if ((value >> 2 & 0x1) > 0) items.Add(33, Res2Str("defrost_temper_sensor"));


            // Register 245: each of bits 0–15 maps to the key with the same number.
            value = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((value & 0x1) > 0) items.Add(0, Res2Str("comp_high_temper"));
            if ((value >> 1 & 0x1) > 0) items.Add(1, Res2Str("int_high_temper"));
            if ((value >> 2 & 0x1) > 0) items.Add(2, Res2Str("op_high_temper"));
            if ((value >> 3 & 0x1) > 0) items.Add(3, Res2Str("comp_low_temper"));
            if ((value >> 4 & 0x1) > 0) items.Add(4, Res2Str("int_low_temper"));
            if ((value >> 5 & 0x1) > 0) items.Add(5, Res2Str("op_low_temper"));
            if ((value >> 6 & 0x1) > 0) items.Add(6, Res2Str("defrost_alarm"));
            if ((value >> 7 & 0x1) > 0) items.Add(7, Res2Str("cooler_fan1"));
            if ((value >> 8 & 0x1) > 0) items.Add(8, Res2Str("cooler_fan2"));
            if ((value >> 9 & 0x1) > 0) items.Add(9, Res2Str("cooler_fan3"));
            if ((value >> 10 & 0x1) > 0) items.Add(10, Res2Str("cooler_fan4"));
            if ((value >> 11 & 0x1) > 0) items.Add(11, Res2Str("condenser_fan1"));
            if ((value >> 12 & 0x1) > 0) items.Add(12, Res2Str("condenser_fan2"));
            if ((value >> 13 & 0x1) > 0) items.Add(13, Res2Str("condenser_fan3"));
            if ((value >> 14 & 0x1) > 0) items.Add(14, Res2Str("high_temper_hp_sensor"));
            if ((value >> 15 & 0x1) > 0) items.Add(15, Res2Str("high_temper_lp_sensor"));


            // Register 246 continues with keys 16–30. Bit 13 is not mapped, so bits 14 and 15 take
            // keys 29 and 30 rather than 30 and 31.
            value = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((value & 0x1) > 0) items.Add(16, Res2Str("low_temper_hp_sensor"));
            if ((value >> 1 & 0x1) > 0) items.Add(17, Res2Str("low_temper_lp_sensor"));
            if ((value >> 2 & 0x1) > 0) items.Add(18, Res2Str("high_temper_discharge_sensor"));
            if ((value >> 3 & 0x1) > 0) items.Add(19, Res2Str("low_temper_discharge_sensor"));
            if ((value >> 4 & 0x1) > 0) items.Add(20, Res2Str("inhale2_sneosr"));
            if ((value >> 5 & 0x1) > 0) items.Add(21, Res2Str("evaporation2_sensor"));
            if ((value >> 6 & 0x1) > 0) items.Add(22, Res2Str("alarm_high_temper"));
            if ((value >> 7 & 0x1) > 0) items.Add(23, Res2Str("alarm_low_temper"));
            if ((value >> 8 & 0x1) > 0) items.Add(24, Res2Str("alarm_high_temper_hp"));
            if ((value >> 9 & 0x1) > 0) items.Add(25, Res2Str("alarm_high_temper_lp"));
            if ((value >> 10 & 0x1) > 0) items.Add(26, Res2Str("alarm_low_temper_hp"));
            if ((value >> 11 & 0x1) > 0) items.Add(27, Res2Str("alarm_low_temper_lp"));
            if ((value >> 12 & 0x1) > 0) items.Add(28, Res2Str("mc8pt_sensor"));
            if ((value >> 14 & 0x1) > 0) items.Add(29, Res2Str("high_temper_discharge_over_temper"));
            if ((value >> 15 & 0x1) > 0) items.Add(30, Res2Str("low_temper_discharge_over_temper"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of register 244, the same register RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) {
            int value = CalAddress.mGetConverterAddrToUInt16(data, 244);
            return (value & 0x1) > 0;
        }

        /// <summary>
        /// Any nonzero value in the three alarm registers counts as a warning, matching exactly the
        /// registers decoded in CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) {
            return CalAddress.mGetConverterAddrToUInt16(data, 239) > 0 || CalAddress.mGetConverterAddrToUInt16(data, 245) > 0 || CalAddress.mGetConverterAddrToUInt16(data, 246) > 0;
        }

        /// <summary>
        /// Adds the latest readings to the running trend slots. Slot i follows _mi order: 0–2 are
        /// registers 231–233 and 3–8 are registers 218–223. A slot whose sensor-fault bit is set
        /// calls InitTrend instead of accumulating.
        /// </summary>
        public void TrendDataLogging(Controller controller) {
            int i = 0;
            // recent_data is indexed by register minus 200, so 39 is register 239, whose bits 0–2
            // are the fault flags for the first three readings.
            int value = (int)controller.recent_data[39];
            bool temphp = (value & 0x01) > 0;
            bool templp = (value >> 1 & 0x01) > 0;
            bool templpb = (value >> 2 & 0x01) > 0;


            // Index 45 is register 245. Only bits 14 and 15 matter here, as the fault flags for
            // slots 3 and 4.
            value = controller.recent_data[45];
            bool hightemphp = (value >> 14 & 0x01) > 0;
            bool hightemplp = (value >> 15 & 0x01) > 0;


            // Index 46 is register 246. Bits 0–3 flag slots 5–8, and bit 12 is a shared fault that
            // invalidates all of the first three slots at once.
            value = controller.recent_data[46];
            bool lowtemphp = (value & 0x01) > 0;
            bool lowtemplp = (value >> 1 & 0x01) > 0;
            bool tempa1 = (value >> 2 & 0x01) > 0;
            bool tempa2 = (value >> 3 & 0x01) > 0;
            bool tempalltemp = (value >> 12 & 0x01) > 0;

            // The AccumTrend index is again register minus 200 (31 is register 231), and 0.1 is
            // the same scale as the item's Multiply.
            if (tempalltemp || temphp) InitTrend(controller, i); else AccumTrend(controller, 31, 0.1, i); i++;
            if (tempalltemp || templp) InitTrend(controller, i); else AccumTrend(controller, 32, 0.1, i); i++;
            if (tempalltemp || templpb) InitTrend(controller, i); else AccumTrend(controller, 33, 0.1, i); i++;


            if (hightemphp) InitTrend(controller, i); else AccumTrend(controller, 18, 0.1, i); i++;
            if (hightemplp) InitTrend(controller, i); else AccumTrend(controller, 19, 0.1, i); i++;
            if (lowtemphp) InitTrend(controller, i); else AccumTrend(controller, 20, 0.1, i); i++;
            if (lowtemplp) InitTrend(controller, i); else AccumTrend(controller, 21, 0.1, i); i++;
            if (tempa1) InitTrend(controller, i); else AccumTrend(controller, 22, 0.1, i); i++;
            if (tempa2) InitTrend(controller, i); else AccumTrend(controller, 23, 0.1, i);
        }

        /// <summary>
        /// Turns the buffered trend data into one statistics entry per measurement item, in _mi
        /// order. When an item uses a setting value, that setting is read from recent_data at
        /// SettingAddress - 200 and scaled by 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller) {
            TrendLogItems items = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem tmpItem in _mi) {
                StatTrendData(controller, items, tmpItem.Address, index, MultiplyToRoundNumber(tmpItem.Multiply), tmpItem.UseSettingValue ? controller.recent_data[tmpItem.SettingAddress - 200] * 0.1 : 0, tmpItem.UseSettingValue);
                index++;
            }
            // The buffer is cleared and the start time reset after summarising, so each call
            // covers only the data logged since the previous one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's block of report columns starting at column datum. On success
        /// datum is moved past them, so the caller can place the next controller's block right
        /// after.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // Same width rule as the layout: an item with a setting value takes two columns
                // (setting and measure), and other items take one. For example, nine items without
                // settings advance datum by 9.
                int col_count = 0;
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) col_count += 2;
                    else col_count++;
                }
                datum += col_count;
            }
            catch
            {
                // Any exception from layout or data writing is swallowed and reported as false,
                // and datum is then left unchanged.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns per item: a "measure" entry, plus a "setting" entry flagged
        /// true for items that use a setting value. Both entries point at the item's own Address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            ExcelTrendGroup etg = new ExcelTrendGroup();
            etg.GroupTitle = controller.Name;
            ExcelTrenditems eti = null;
            foreach (MeasurementItem item in _mi) {
                if (item.UseSettingValue) //설정값 보여줌.
                    eti = new ExcelTrenditems(item.Name, new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true) });
                else
                    eti = new ExcelTrenditems(item.Name, new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("measure"), item.Address, false) });
                etg.list.Add(eti);
            }
            return etg;
        }
        /// <summary>
        /// Draws the header and borders of this controller's block. Row 4 holds the controller name
        /// across all columns, row 5 the item names, and row 6 the setting/measure sub-headers. The
        /// data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName) {
            if (ws == null) return;

            int datema = 0;
            string address = string.Empty;

            int col_count = 0;
            foreach (MeasurementItem item in _mi) {
                col_count += item.UseSettingValue ? 2 : 1;
            }
            // Turned into an inclusive offset: with 9 single-column items col_count becomes 8, and
            // the title spans datum through datum + 8.
            col_count--;
            datema = datum + col_count;
            address = ExcelCellBase.GetAddress(4, datum, 4, datema);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            datema = datum;
            foreach (MeasurementItem item in _mi) {
                // For a two-column item the pre-increment moves datema to the item's second
                // column, so the merged name cell covers both. The datema++ below then steps to
                // the next item's first column.
                address = ExcelCellBase.GetAddress(5, datema, 5, item.UseSettingValue ? ++datema : datema);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                datema++;
            }


            datema = datum;
            foreach (MeasurementItem item in _mi) {
                // The setting column comes before the measure column within a two-column item,
                // matching the order used by PrintLogData.
                if (item.UseSettingValue) {
                    address = ExcelCellBase.GetAddress(6, datema);
                    SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(datema).Width = 9;
                    datema++;
                }
                address = ExcelCellBase.GetAddress(6, datema);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(datema).Width = 9;

                datema++;
            }

            datema = datum + col_count;
            // A thin outline around the whole block, from the title row down to the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, datema), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datema), ExcelBorderStyle.Thin);


            datema = datum + col_count;
            address = ExcelCellBase.GetAddress(5, datum, 5, datema);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            datema = datum;
            datema += col_count;
            address = ExcelCellBase.GetAddress(6, datum, 6, datema);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            datema = datum;
            // A dotted right border on the first column from row 6 down.
            address = ExcelCellBase.GetAddress(6, datema, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datema);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column left of the block so that each step lands on the item's last
            // column. The thin right border there separates items, and a dotted left border on
            // that column divides setting from measure.
            datema = datum - 1;
            foreach (MeasurementItem item in _mi) {
                if (item.UseSettingValue) datema += 2;
                else datema++;
                address = ExcelCellBase.GetAddress(5, datema, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datema);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            datema = datum + col_count;
            // Dotted lines go under every data row except the last, whose bottom edge is drawn by
            // the outer thin border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++) {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, datema);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at column datum. It advances by the same
        /// one-or-two column rule as the layout, so the values line up under their headers.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi) {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// Returns -1 only when items is null. Otherwise it clears items and refills it with the
        /// item names in _mi order, the same order as the trend slots.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items) {
            if (items == null) return -1;
            items.Clear();
            foreach (var item in _mi) {
                items.Add(item.Name);
            }
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned as an "no such item" value when index is past the end of _mi.
            if (_mi.Count <= index) return 0xFFFF;
            return _mi[index].Address;
        }


        /// <summary>
        /// Two polls make up one full data cycle.
        /// </summary>
        public int GetPollingDataCount() {
            return _polling.Count;
        }

        /// <summary>
        /// Returns null when index is past the last polling entry, so callers can stop there.
        /// </summary>
        public byte[] GetPollingData(byte id, int index) {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            return null;
        }

        /// <summary>
        /// Validates one poll reply and buffers it. It returns true only when the second reply has
        /// been accepted, meaning a full cycle is assembled. DataBufferingCount picks which poll
        /// the reply belongs to.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length) {
            // Expected length of a read reply: address, function and byte count (3 bytes), 2 bytes
            // per register, and a 2-byte CRC. For 100 registers that is 205, and for 85 registers
            // it is 175.
            int calLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            if (controller.DataBufferingCount == 0) {
                // The first reply is stored with its 3-byte header but without the trailing CRC. A
                // wrong length discards anything buffered, so the cycle restarts.
                if (length == calLength) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else {
                if (length == calLength) {
                    // Later replies are appended starting after their own 3-byte header, so
                    // register data follows on from the first reply's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                // A length mismatch on a later reply throws away the whole partial cycle.
                controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Print width in pixels: 100 for an item with a setting value and 50 otherwise. For
        /// example, nine single-column items give 450.
        /// </summary>
        public int GetPrintPageWidth() {
            int width = 0;
            foreach (MeasurementItem item in _mi) {
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }
            return width;
        }

        /// <summary>
        /// Draws one controller's printed block from y = 70: a 30-pixel name row, a 20-pixel
        /// item-name row, a 20-pixel setting/measure row, and then the values from y = 140.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo) {
            int xPos = 0;
            int yPos = 70;
            int pageWidth = GetPrintPageWidth();

            int widthStatic = 50;
            int widthStatic2 = widthStatic * 2;
            int unitHeight = 20;
            int controllerHeight = 30;

            // The name cell spans the full width from GetPrintPageWidth, so it covers all item
            // columns below it.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, pageWidth, controllerHeight, mSFAlignmentCenter);
            yPos += controllerHeight;

            foreach (MeasurementItem item in _mi) {
                if (item.UseSettingValue) {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + xPos, yPos, widthStatic2, unitHeight, mSFAlignmentCenter);
                    xPos += widthStatic2;
                }
                else {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + xPos, yPos, widthStatic, unitHeight, mSFAlignmentCenter);
                    xPos += widthStatic;
                }
            }
            yPos += unitHeight;
            xPos = 0;
            // Sub-headers use the same setting-then-measure order as the Excel layout.
            foreach (MeasurementItem item in _mi) {
                if (item.UseSettingValue) {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + xPos, yPos, widthStatic, unitHeight, mSFAlignmentCenter);
                    xPos += widthStatic;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + xPos, yPos, widthStatic, unitHeight, mSFAlignmentCenter);
                    xPos += widthStatic;
                }
                else {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + xPos, yPos, widthStatic, unitHeight, mSFAlignmentCenter);
                    xPos += widthStatic;
                }
            }
            yPos += unitHeight;
            int startY = yPos;
            // leftOffset is moved right by each item's width, so every PrintLogDataItem call
            // starts at its own column.
            foreach (MeasurementItem item in _mi) {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, yPos, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += widthStatic2;
                else leftOffset += widthStatic;
            }
        }
        /// <summary>
        /// The detail view is built and its UI initialised before it is returned.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller) {
            BaseDetailView dv = new DV_HPDDC470DorlarioV108(controller);
            dv.InitializeUI();
            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller) {
            // The tile shows the room temperature, starting with the "-0℃" text until
            // UpdateUIForControllerItem fills in a reading.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("room_temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller) {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Fills the tile from a fresh packet. Running and warning come from the controller's
        /// already decoded state, not from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet) {
            byte[] value = new byte[2];

            // Register 232 (room temperature) is read as a signed value, so readings below zero
            // keep their sign. For example, a raw -185 is shown as "-18.5℃".
            Int16 tmpValue = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value1Current = string.Format("{0:F1}℃", tmpValue * 0.1);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet) {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }


        public void RunControl(Controller controller, bool bRun) {
            // Writes the run state to register 244, the register whose bit 0
            // CheckControllerIsRunning reads. "Run" and "Stop" are passed as the two state labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller) {
            DateTime now = DateTime.Now;

            // Writes six consecutive registers from 200 in the order hour, minute, second, day,
            // month and year. The year is sent as an offset from 2000, and the time is taken from
            // the local clock.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // If no packet could be built, nothing is sent and the call returns quietly.
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
