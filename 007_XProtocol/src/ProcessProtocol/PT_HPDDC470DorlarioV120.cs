/*
 * Acts as the device profile for one controller model. It reads registers 200–384 as two blocks of
 * 100 and 85 registers, then joins the two replies into one controller buffer. From that buffer it
 * decodes run and alarm bits and turns register changes into log text. It also gathers trend
 * statistics for nine readings and lays them out as worksheet columns, printed columns and a
 * summary tile. The _mi list sets the order of trend slots, sheet columns and print columns alike.
 * The _polling list drives both the requests and the reply length checks in CheckRecvData, and a
 * single shared instance comes from Instance().
 */
using System;
using System.Linq;
using System.Drawing;
using Util;
using Common;
using Common.ExcelDraw;
using HVACControlLibrary;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Collections.Generic;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements the IProcessProtocolData callbacks on top of BaseProcessProtocolData. That base
    /// class supplies the helpers used below, such as _mi, _polling, Res2Str, the trend methods,
    /// the Excel and drawing helpers and the fonts.
    /// </summary>
    class PT_HPDDC470DorlarioV120 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which skips the lock in Instance() sees a fully built
        /// object once the reference is non-null.
        /// </summary>
        private static volatile PT_HPDDC470DorlarioV120 _instance = null;

        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists.
        /// The inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_HPDDC470DorlarioV120 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HPDDC470DorlarioV120();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so Instance() is the only way to get an object. The lists built here stay fixed
        /// for the life of the process.
        /// </summary>
        private PT_HPDDC470DorlarioV120()
        {
            // Item order matters. It is the trend slot index used by TrendDataLogging,
            // SummaryTrendData and GetTrendDataItemAddress, and it is also the left-to-right
            // column order in Excel and print. Each raw register is scaled by 0.1, so a raw 235
            // reads as 23.5.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 231, Name = Res2Str("cascade_temp"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 232, Name = Res2Str("room_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 233, Name = Res2Str("defrost_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 218, Name = Res2Str("high_temper_hp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 219, Name = Res2Str("high_temper_lp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 220, Name = Res2Str("low_temper_hp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 221, Name = Res2Str("low_temper_lp"), Unit = "K", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 222, Name = Res2Str("high_temper_discharge"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 223, Name = Res2Str("low_temper_discharge"), Unit = "℃", Multiply = 0.1 });

            // Two reads with function 3. The first covers registers 200–299 (100 registers) and
            // the second covers 300–384 (85 registers). CheckRecvData picks the expected reply
            // length for each step by its position in this list.
            _polling = new List<PollingItem>();
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 85 });
        }

        /// <summary>
        /// Builds the log line shown when the register at address is changed to value. Addresses
        /// not listed in any case, and coded values with no matching branch, yield an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            // Cases are grouped by how the value is shown. One group prints the plain number with
            // its unit. Another group shows 0 as the "unused" text. The remaining addresses map
            // small codes to fixed labels.
            switch (address)
            {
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
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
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
                    // For these addresses, 0 means the setting is disabled, so the "unused" text
                    // replaces "0" plus the unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 262 has two special codes: 0 shows "unused" and 251 shows the lp_sensor
                // text. Any other value prints as a number, so 15 prints as "15" followed by the
                // unit.
                case 262:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 251)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_sensor"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode selectors. Only the listed codes produce text, so for example 268 with a
                // value of 2 returns an empty string.
                case 268:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 273:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_prop"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 277:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 278:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                // For these two addresses the value -80.1 stands for "unused" rather than 0. The
                // comparison is on the already-scaled double that the caller passes in.
                case 304:
                case 305:
                    if (value == -80.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as above, with -0.1 as the "unused" value for registers 306–309.
                case 306:
                case 307:
                case 308:
                case 309:
                    if (value == -0.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off flags: 0 reads as "unused" and 1 as "used". Any other value leaves the
                // string empty.
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 326:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 379:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("schedule"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// Rebuilds items from the three alarm words at registers 239, 245 and 246, adding one
        /// entry per set bit. The keys run from 0 to 33 and each appears at most once, so Add never
        /// meets a duplicate key after Clear. Returns the entry count, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return (-1);

            items.Clear();

            // Register 239 holds the first three sensor faults. They take keys 31–33 so that the
            // dictionary keys line up with the other words below.
            UInt16 warnningCode = CalAddress.mGetConverterAddrToUInt16(data, 239);
            if ((warnningCode & 0x0001) > 0) items.Add(31, Res2Str("cascade_temp_sensor"));
            if ((warnningCode & 0x0002) > 0) items.Add(32, Res2Str("room_temp_sensor2"));
            if ((warnningCode & 0x0004) > 0) items.Add(33, Res2Str("defrost_temper_sensor"));
            // Register 245: bits 0x0001 to 0x8000 map in order to keys 0–15.
            warnningCode = CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((warnningCode & 0x0001) > 0) items.Add(0, Res2Str("comp_high_temper"));
            if ((warnningCode & 0x0002) > 0) items.Add(1, Res2Str("int_high_temper"));
            if ((warnningCode & 0x0004) > 0) items.Add(2, Res2Str("op_high_temper"));
            if ((warnningCode & 0x0008) > 0) items.Add(3, Res2Str("comp_low_temper"));
            if ((warnningCode & 0x0010) > 0) items.Add(4, Res2Str("int_low_temper"));
            if ((warnningCode & 0x0020) > 0) items.Add(5, Res2Str("op_low_temper"));
            if ((warnningCode & 0x0040) > 0) items.Add(6, Res2Str("defrost_alarm"));
            if ((warnningCode & 0x0080) > 0) items.Add(7, Res2Str("cooler_fan1"));
            if ((warnningCode & 0x0100) > 0) items.Add(8, Res2Str("cooler_fan2"));
            if ((warnningCode & 0x0200) > 0) items.Add(9, Res2Str("cooler_fan3"));
            if ((warnningCode & 0x0400) > 0) items.Add(10, Res2Str("cooler_fan4"));
            if ((warnningCode & 0x0800) > 0) items.Add(11, Res2Str("condenser_fan1"));
            if ((warnningCode & 0x1000) > 0) items.Add(12, Res2Str("condenser_fan2"));
            if ((warnningCode & 0x2000) > 0) items.Add(13, Res2Str("condenser_fan3"));
            if ((warnningCode & 0x4000) > 0) items.Add(14, Res2Str("high_temper_hp_sensor"));
            if ((warnningCode & 0x8000) > 0) items.Add(15, Res2Str("high_temper_lp_sensor"));
            // Register 246: bits 0x0001–0x1000 map to keys 16–28. Bits 0x4000 and 0x8000 map to 29
            // and 30. Bit 0x2000 and the bits above 0x1000 other than these add no entry here.
            warnningCode = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((warnningCode & 0x0001) > 0) items.Add(16, Res2Str("low_temper_hp_sensor"));
            if ((warnningCode & 0x0002) > 0) items.Add(17, Res2Str("low_temper_lp_sensor"));
            if ((warnningCode & 0x0004) > 0) items.Add(18, Res2Str("high_temper_discharge_sensor"));
            if ((warnningCode & 0x0008) > 0) items.Add(19, Res2Str("low_temper_discharge_sensor"));
            if ((warnningCode & 0x0010) > 0) items.Add(20, Res2Str("inhale2_sneosr"));
            if ((warnningCode & 0x0020) > 0) items.Add(21, Res2Str("evaporation2_sensor"));
            if ((warnningCode & 0x0040) > 0) items.Add(22, Res2Str("alarm_high_temper"));
            if ((warnningCode & 0x0080) > 0) items.Add(23, Res2Str("alarm_low_temper"));
            if ((warnningCode & 0x0100) > 0) items.Add(24, Res2Str("alarm_high_temper_hp"));
            if ((warnningCode & 0x0200) > 0) items.Add(25, Res2Str("alarm_high_temper_lp"));
            if ((warnningCode & 0x0400) > 0) items.Add(26, Res2Str("alarm_low_temper_hp"));
            if ((warnningCode & 0x0800) > 0) items.Add(27, Res2Str("alarm_low_temper_lp"));
            if ((warnningCode & 0x1000) > 0) items.Add(28, Res2Str("mc8pt_sensor"));
            if ((warnningCode & 0x4000) > 0) items.Add(29, Res2Str("high_temper_discharge_over_temper"));
            if ((warnningCode & 0x8000) > 0) items.Add(30, Res2Str("low_temper_discharge_over_temper"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of register 244. A raw word of 0x0003, for example, reads as
        /// running.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int run_state = CalAddress.mGetConverterAddrToUInt16(data, 244);
            return ((run_state & 0x0001) > 0);
        }

        /// <summary>
        /// Reports a warning when any bit of registers 239, 245 or 246 is set, including bits that
        /// CheckWarningData does not turn into entries. So this can be true while that method
        /// returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return (CalAddress.mGetConverterAddrToUInt16(data, 239) > 0
                || CalAddress.mGetConverterAddrToUInt16(data, 245) > 0
                || CalAddress.mGetConverterAddrToUInt16(data, 246) > 0);
        }

        /// <summary>
        /// Updates the nine trend slots in _mi order from controller.recent_data. That buffer is
        /// indexed by register minus 200, so index 39 is register 239 and offset 31 is register
        /// 231. A slot whose sensor-fault bit is set gets InitTrend instead of a new sample.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int i = 0;

            // Fault bits from register 239 for the cascade, room and defrost sensors. These match
            // trend slots 0–2, which read registers 231–233.
            int flags = controller.recent_data[39];
            bool b1 = (flags & 0x0001) > 0;
            bool b2 = (flags & 0x0002) > 0;
            bool b3 = (flags & 0x0004) > 0;

            // Register 245 bits 0x4000 and 0x8000 are the sensor faults for the readings at 218
            // and 219, which are slots 3 and 4.
            flags = controller.recent_data[45];
            bool b4 = (flags & 0x4000) > 0;
            bool b5 = (flags & 0x8000) > 0;

            // Register 246 bits 0x0001–0x0008 cover the readings at 220–223. Bit 0x1000 (bAlarm)
            // also resets the first three slots.
            flags = controller.recent_data[46];
            bool b6 = (flags & 0x0001) > 0;
            bool b7 = (flags & 0x0002) > 0;
            bool b8 = (flags & 0x0004) > 0;
            bool b9 = (flags & 0x0008) > 0;
            bool bAlarm = (flags & 0x1000) > 0;

            // Each line handles one slot and then increments i. The offset, scale and slot index
            // have to stay in step with the order of _mi set in the constructor.
            if (bAlarm || b1) InitTrend(controller, i); else AccumTrend(controller, 31, 0.1, i);
            i++;
            if (bAlarm || b2) InitTrend(controller, i); else AccumTrend(controller, 32, 0.1, i);
            i++;
            if (bAlarm || b3) InitTrend(controller, i); else AccumTrend(controller, 33, 0.1, i);
            i++;
            if (b4) InitTrend(controller, i); else AccumTrend(controller, 18, 0.1, i);
            i++;
            if (b5) InitTrend(controller, i); else AccumTrend(controller, 19, 0.1, i);
            i++;
            if (b6) InitTrend(controller, i); else AccumTrend(controller, 20, 0.1, i);
            i++;
            if (b7) InitTrend(controller, i); else AccumTrend(controller, 21, 0.1, i);
            i++;
            if (b8) InitTrend(controller, i); else AccumTrend(controller, 22, 0.1, i);
            i++;
            if (b9) InitTrend(controller, i); else AccumTrend(controller, 23, 0.1, i);
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into one TrendLogItems record per
        /// measurement, in _mi order. It then clears the controller's logging buffer and restarts
        /// the window clock, so each call closes one accumulation period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);
            int i = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // When an item uses a setting value, its set point is read from recent_data at
                // SettingAddress minus 200 and scaled by 0.1. Otherwise 0 is passed, along with
                // the flag telling StatTrendData to ignore it.
                StatTrendData(controller, items, mi.Address, i, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                i++;
            }
            // This must run after all StatTrendData calls. Clearing earlier would summarise an
            // empty buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's header and log block starting at column datum. It then moves
        /// datum past the columns used, so the next controller's block starts right after. Any
        /// exception is swallowed and reported as false; in that case datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                // Column count: two for an item with a set point (setting and measure) and one
                // otherwise. Nine single-column items move datum forward by 9.
                int items = 0;
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue) items += 2; else items += 1;
                }
                datum = datum + items;
            }
            catch { return (false); }

            return (true);
        }

        /// <summary>
        /// Describes the export columns for each measurement: a "measure" column, plus a "setting"
        /// column on the same address when the item uses a set point. Items are added in _mi order.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            ExcelTrenditems items = null;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    items = new ExcelTrenditems(mi.Name,
                        new ExcelTrenditem(Res2Str("measure"), mi.Address, false),
                        new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                }
                else
                {
                    items = new ExcelTrenditems(mi.Name,
                        new ExcelTrenditem(Res2Str("measure"), mi.Address, false));
                }

                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// Draws the fixed sheet frame starting at column datum. Row 4 holds the merged controller
        /// name, row 5 the item names and row 6 the setting/measure labels. Data rows run from 7 to
        /// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Does nothing if ws is null.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int items = 0;
            string range = string.Empty;
            int total = 0;
            foreach (MeasurementItem mi in _mi)
            {
                total += mi.UseSettingValue ? 2 : 1;
            }
            // total is the last column's offset from datum. Nine single-column items give 9 − 1 =
            // 8, so with datum 2 the block covers columns 2–10.
            total -= 1;

            items = datum;
            items += total;
            // GetAddress(fromRow, fromCol, toRow, toCol): this merges row 4 across every column of
            // the block for the controller name.
            range = ExcelCellBase.GetAddress(4, datum, 4, items);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, (float)10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            items = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Arguments are evaluated left to right, so the start column is read before
                // ++items. A set-point item therefore spans items..items+1, and the items++ below
                // then moves past both columns.
                range = ExcelCellBase.GetAddress(5, items, 5, mi.UseSettingValue ? ++items : items);
                ws.Cells[range].Merge = true;
                SetExcelText(ws, range, (float)10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                items++;
            }

            // Column order inside each item is setting first, then measure. This must match the
            // order ExcelPrintLogValues writes values in.
            items = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    range = ExcelCellBase.GetAddress(6, items);
                    SetExcelText(ws, range, (float)9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(items).Width = 9;
                    items++;
                }

                range = ExcelCellBase.GetAddress(6, items);
                SetExcelText(ws, range, (float)9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(items).Width = 9;
                items++;
            }

            items = datum;
            items += total;
            // Thin outer border from the header in row 4 down to the last data row, across the
            // full block width.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, items), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, items), ExcelBorderStyle.Thin);

            items = datum;
            items += total;
            range = ExcelCellBase.GetAddress(5, datum, 5, items);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            items = datum;
            items += total;
            range = ExcelCellBase.GetAddress(6, datum, 6, items);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on the block's first column, from row 6 to the last data row.
            items = datum;
            range = ExcelCellBase.GetAddress(6, items, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, items);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting at datum − 1 and adding each item's width lands on the item's last column.
            // That column gets a thin right border to separate items. For set-point items, the
            // dotted left border falls between the setting and measure columns.
            items = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) items += 2; else items += 1;
                range = ExcelCellBase.GetAddress(5, items, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, items);
                ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[range].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // Dotted separators under data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // row keeps the thin outer border drawn above.
            items = datum;
            items += total;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + 7, datum, i + 7, items);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at column datum, stepping by one or two
        /// columns just as the layout does. Returns without writing if ws or logValues is null.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue) datum += 2; else datum += 1;
            }
        }

        /// <summary>
        /// Fills items with the measurement names in trend-slot order and returns their count.
        /// Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return (-1);

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Maps a trend slot index to its register address. Any index at or past the end of _mi
        /// returns 65535 instead of throwing.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index) return 65535;
            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            return (_polling.Count);
        }

        /// <summary>
        /// Builds the read request for polling step index. Returns null once index reaches the step
        /// count, which is 2.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Checks one read reply against the polling step the controller is on and adds it to the
        /// controller's buffer. Returns true only when the second block arrives with the right
        /// length, which signals a complete data set. A wrong length at either step clears the
        /// buffer.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Expected reply length: two bytes per register plus five framing bytes. 100 registers
            // give 205 and 85 give 175.
            int size = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            // The first block is stored from byte 0 with its last two bytes dropped, which keeps
            // the three leading bytes. It returns false even on success because another block is
            // still due.
            if (controller.DataBufferingCount == 0)
            {
                if (length == size)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Later blocks are stored from byte 3, skipping their leading bytes, so that their
                // registers follow on from the first block's registers.
                if (length == size)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return (true);
                }
                else
                    controller.ClearDataBuffer();
            }

            return (false);
        }

        /// <summary>
        /// Print width is 100 units for a set-point item and 50 otherwise. Nine single-column items
        /// give 450.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue) width += 100; else width += 50;
            }

            return width;
        }

        /// <summary>
        /// Draws one controller's print block. It stacks the name bar at y = 70 (height 30), item
        /// names at 100, setting/measure labels at 120, then the log values from 140. Column widths
        /// are 50, or 100 for set-point items, in _mi order.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int width = 0;
            int ypos = 70;
            int pageWidth = GetPrintPageWidth();
            int itemWidth = 50;
            int itemWidthSetting = itemWidth * 2;
            int itemheight = 20;
            int controllerheight = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, ypos, pageWidth, controllerheight, mSFAlignmentCenter);
            ypos += controllerheight;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + width, ypos, itemWidthSetting, itemheight, mSFAlignmentCenter);
                    width += itemWidthSetting;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + width, ypos, itemWidth, itemheight, mSFAlignmentCenter);
                    width += itemWidth;
                }
            }
            // Moves down past the item-name row so that the setting/measure labels go directly
            // beneath it.
            ypos += itemheight;

            width = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + width, ypos, itemWidth, itemheight, mSFAlignmentCenter);
                    width += itemWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + width, ypos, itemWidth, itemheight, mSFAlignmentCenter);
                    width += itemWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + width, ypos, itemWidth, itemheight, mSFAlignmentCenter);
                    width += itemWidth;
                }
            }
            ypos += itemheight;
            int printStart = ypos;

            // Here leftOffset itself is advanced rather than width. Each item's values are drawn
            // at the current offset, which then moves by that item's width.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, ypos, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue) leftOffset += itemWidthSetting; else leftOffset += itemWidth;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_HPDDC470DorlarioV120(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Starts the summary tile with room temperature as the headline value and "-0℃" as its
        /// placeholder until the first reply arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, Res2Str("room_temper"), "-0℃",
                "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a full reply. The headline is register 232 read as signed and
        /// scaled by 0.1, with one decimal. For example, a raw -35 shows as "-3.5℃". The running
        /// and warning flags are copied from the controller.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] conditon   = new byte[2];
            // Read as signed (Int16) so that below-zero room temperatures do not wrap to large
            // positive numbers.
            short RoomTemp    = CalAddress.mGetConverterAddrToInt16(packet, 232);

            item.Value1Current = string.Format("{0:F1}℃", (double)(RoomTemp * 0.1));

            item.IsRunning   = controller.IsRunning;
            item.IsWarning   = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Asks the manager to change a bit in register 244, the same word whose bit 0
        /// CheckControllerIsRunning reads. bRun picks the "Run" or "Stop" action.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the PC's local time to six consecutive registers starting at 200, using a
        /// multi-register write packet. The values go in the order hour, minute, second, day,
        /// month, and then year minus 2000.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            byte[] pck = GetFC16Packet(controller.ID, 200, new int[6] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });
            // No command is queued if the packet could not be built.
            if (pck == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, pck, pck.Length);
        }
    }
}
