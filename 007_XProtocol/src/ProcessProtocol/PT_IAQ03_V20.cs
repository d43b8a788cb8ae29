/*
 * Describes one controller model to the protocol layer: one Modbus read (function 0x03) of
 * registers 200 to 278, four measurements at registers 208 to 211 shown as PM1.0, PM2.5, PM10 and
 * VOC, and a warning bit word at register 213. A single shared instance holds two tables,
 * `_polling` and `_mi`, built once in the private constructor and only read afterwards. Every
 * method that walks `_mi` uses the same item order, so trend indices, Excel columns and printed
 * columns line up. Trend data is gathered by repeated `TrendDataLogging` calls, and
 * `SummaryTrendData` then turns the buffer into statistics and clears it. The remaining members
 * format setting-change text, decode warnings and update list, detail and floor-plan views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;

using System.Windows.Controls;

using System.Drawing;
using System.Drawing.Printing;

using XProtocol.DetailView;

using XProtocol.FPPProcess;
using XProtocol.FPContainer;


namespace XProtocol.ProcessProtocol
{
    public class PT_IAQ03_V20 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading `_instance` outside the lock in `Instance` sees
        /// either null or a fully built object.
        /// </summary>
        private static volatile PT_IAQ03_V20 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer check skips the lock once the instance exists.
        /// The inner check stops two threads that both passed the outer check from each building an
        /// instance.
        /// </summary>
        public static PT_IAQ03_V20 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_IAQ03_V20();
                }
            }

            return _instance;
        }

        private PT_IAQ03_V20()
        {
            _polling = new List<PollingItem>();
            // One read of 79 registers starting at 200 covers addresses 200 to 278. This is why
            // register values are looked up elsewhere as `recent_data[address - 200]`.
            _polling.Add(new PollingItem { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 79 });

            _mi = new List<MeasurementItem>();

            // All four items have UseSettingValue false, so each takes one column in the Excel and
            // print layouts. SettingAddress 200 is read only when UseSettingValue is true.
            _mi.Add(new MeasurementItem { Address = 208, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 209, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 210, Name = "PM10", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 211, Name = "VOC", Unit = "ppb", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// Builds the event text for a changed setting register, choosing the format by address.
        /// Addresses not listed here return an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;

            switch (address)
            {
                case 243:
                case 244:
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For 254 to 258, a value of 0 is shown as the "unused" resource text instead of a
                // number. For example, 0 at 255 gives "name changed : unused", while 12 gives
                // "name changed : 12" followed by the unit.
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                    if (value == 0.0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Register 259 holds a choice code: 0 means unused and 1 to 4 select a measurement
                // name. Any other value matches no branch, so the result stays empty.
                case 259:
                    if (value == 0.0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else if (value == 1.0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");

                    else if (value == 2.0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");

                    else if (value == 3.0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");

                    else if (value == 4.0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOC");

                    break;
            }

            return ret;
        }

        /// <summary>
        /// Decodes the warning word at register 213 into `items`, keyed 0 to 8, and returns how
        /// many bits were set. A null `items` returns -1. Existing entries are cleared first, so
        /// repeated calls do not hit duplicate-key exceptions on Add.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int warn = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);

            if ((warn & 0x01) > 0) items.Add(0, Res2Str("internal_sensor_module_comm"));
            if ((warn >> 1 & 0x01) > 0) items.Add(1, Res2Str("internal_sensor_module"));
            if ((warn >> 2 & 0x01) > 0) items.Add(2, Res2Str("voc_sensor_comm"));
            if ((warn >> 3 & 0x01) > 0) items.Add(3, Res2Str("pm10_max"));
            if ((warn >> 4 & 0x01) > 0) items.Add(4, Res2Str("pm25_max"));
            if ((warn >> 5 & 0x01) > 0) items.Add(5, Res2Str("pm100_max"));
            if ((warn >> 6 & 0x01) > 0) items.Add(6, Res2Str("voc_max"));
            // Bit 7 is not tested, so bits 8 and 9 map to keys 7 and 8. For example, warn 0x0109
            // sets bits 0, 3 and 8, which gives keys 0, 3 and 7 and a return of 3.
            if ((warn >> 8 & 0x01) > 0) items.Add(7, Res2Str("pm_sensor_expiration_date"));
            if ((warn >> 9 & 0x01) > 0) items.Add(8, "EEPROM");

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Any non-zero word counts as a warning, including bits that `CheckWarningData` does not
        /// list.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int warn = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);

            if (warn > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the current reading of each measurement to the trend accumulator, at the item's
        /// position in `_mi`. An item with CheckUsing set is accumulated only while its enable
        /// register equals UseValue.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int idx = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // UseAddress is an absolute register address; subtracting 200 turns it into an
                    // index into the polled block.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, (item.Address - 200), item.Multiply, idx);
                    }
                }
                else
                {
                    AccumTrend(controller, (item.Address - 200), item.Multiply, idx);
                }

                // `idx` advances even when an item is skipped, so each item keeps the accumulator
                // slot that matches its position in `_mi`.
                idx++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one TrendLogItems record, one entry per measurement.
        /// It then starts a new logging period.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems li = new Common.TrendLogItems(controller);

            int idx = 0;

            foreach (MeasurementItem item in _mi)
            {
                // When UseSettingValue is true, the setting register is scaled by 0.1 (a raw 250
                // becomes 25.0). Otherwise 0.0 is passed and the flag is false.
                StatTrendData(controller, li, item.Address, idx, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);

                idx++;
            }

            // This runs after all statistics are taken, because clearing the buffer first would
            // leave `StatTrendData` with no samples. The start time is reset so that the next
            // period is measured from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return li;
        }

        /// <summary>
        /// Writes this controller's header and daily values starting at column `datum`. It then
        /// moves `datum` past the columns used, so the next controller is placed to the right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each item uses two columns with a setting and one without; the four items here
                // move `datum` by 4.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;

                    else
                        datum += 1;
                }
            }
            catch
            {
                // Any exception from layout or data writing returns false, and `datum` is left
                // where it was.
                return false;
            }

            return true;
        }

        /// <summary>
        /// The addresses and labels mirror the `_mi` table. Each trend column is given
        /// horizontalWidth 10.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup etg = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems("PM1.0", (ushort)(208)) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("PM2.5", (ushort)(209)) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("PM10", (ushort)(210)) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("VOC", (ushort)(211)) { horizontalWidth = 10 }
            );

            return etg;
        }

        /// <summary>
        /// Draws the report header in rows 4 to 6 and the grid borders down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. `ExcelCellBase.GetAddress(fromRow, fromCol, toRow,
        /// toCol)` builds each range, and `_1st_colm` always holds a column number.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int _1st_colm = 0;
            string addr = string.Empty;

            int rows = 0;
            // `rows` ends up as the offset of the last column used. With four one-column items it
            // is 4 − 1 = 3, so for `datum` 2 the block spans columns 2 to 5.
            foreach (MeasurementItem item in _mi) rows += item.UseSettingValue ? 2 : 1; rows--;
            _1st_colm = datum + rows;

            addr = ExcelCellBase.GetAddress(4, datum, 4, _1st_colm);
            ws.Cells[addr].Merge = true;

            SetExcelText(ws, addr, 10.0F, string.Empty, true, ref excelFontColor, ref excelCellColor,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            _1st_colm = datum;

            foreach (MeasurementItem item in _mi)
            {
                // For a two-column item, the pre-increment makes the name cell span both columns.
                // The later `_1st_colm++` then moves past them.
                addr = ExcelCellBase.GetAddress(5, _1st_colm, 5, item.UseSettingValue ? ++_1st_colm : _1st_colm);
                ws.Cells[addr].Merge = true;

                SetExcelText(ws, addr, 10.0F, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                _1st_colm++;
            }

            _1st_colm = datum;

            // Row 6 gets a "setting" sub-header before "measure" for two-column items, and every
            // column used is set to width 9.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    addr = ExcelCellBase.GetAddress(6, _1st_colm);

                    SetExcelText(ws, addr, 9.0F, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                                 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

                    ws.Column(_1st_colm).Width = 9;

                    _1st_colm++;
                }

                addr = ExcelCellBase.GetAddress(6, _1st_colm);

                SetExcelText(ws, addr, 9.0F, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(_1st_colm).Width = 9;

                _1st_colm++;
            }

            _1st_colm = datum + rows;

            // Draws the outer thin frame from row 4 to the last data row across the whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, _1st_colm),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, _1st_colm), ExcelBorderStyle.Thin);

            _1st_colm = datum + rows;

            addr= ExcelCellBase.GetAddress(5, datum, 5, _1st_colm);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            _1st_colm = datum;
            _1st_colm = _1st_colm + rows;
            addr = ExcelCellBase.GetAddress(6, datum, 6, _1st_colm);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            _1st_colm = datum;
            // Adds a dotted right border to the first column from row 6 to the bottom.
            addr = ExcelCellBase.GetAddress(6, _1st_colm, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, _1st_colm);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting at `datum − 1` and adding the item's width lands on the last column of each
            // item. A thin right border there separates items, and a two-column item also gets a
            // dotted line between its setting and measure columns.
            _1st_colm = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) _1st_colm += 2; else _1st_colm += 1;

                addr = ExcelCellBase.GetAddress(5, _1st_colm, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, _1st_colm);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            _1st_colm = datum + rows;
            // Adds dotted lines between data rows, which start at row 7. The last row is left out
            // because the outer frame already draws its bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress((i + 7), datum, (i + 7), _1st_colm);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the `avg` of each set entry for one address into column `col`, at rows 7 onward.
        /// It reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so `vals` must be at least that long.
        /// A missing address or a null array writes nothing.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, Common.LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] vals = null;

                if (logValues.TryGetValue(address, out vals))
                {
                    if (vals != null)
                    {
                        string addr = string.Empty;

                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (vals[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, col);

                                SetExcelText(ws, addr, 8.0F, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                             ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each item's daily values through `ExcelPrintLogValues`, moving `datum` by the
        /// same widths as the header. This keeps the values under their headings. `datum` is a
        /// local copy here, and `ExcelPrintData` advances its own.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;

                else
                    datum += 1;
            }
        }
        /// <summary>
        /// Fills `items` with the measurement names in `_mi` order, so list positions match
        /// `GetTrendDataItemAddress` indices. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end returns ushort.MaxValue as a "no item" value.
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return _mi[index].Address;
        }

        /// <summary>
        /// A table with a single entry reports -1 instead of 1. With the table built here, the
        /// result is always -1.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (_polling.Count == 1)
                return -1;

            return _polling.Count;
        }

        /// <summary>
        /// Builds a request only when there is more than one polling entry. With the single entry
        /// here, it always returns null.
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

            return null;
        }

        /// <summary>
        /// Always returns false, so no received packet is accepted by this method.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Width is 100 per item with a setting and 50 otherwise; the four items here give 200.
        /// These units match `base_width` in `PrintLogData`.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int ret = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    ret += 100;

                else
                    ret += 50;

            }

            return ret;
        }

        /// <summary>
        /// Prints the header block and then each item's log column. The controller name row starts
        /// at top 70 with height 30 and spans the full width, followed by two 20-high rows for item
        /// names and sub-headers.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int _left = 0;
            int _top = 70;

            int rect_width = GetPrintPageWidth();
            int base_width = 50;
            int base_width2 = base_width * 2;

            int base_height = 20;
            int base_height2 = 30;

            //apply controller name.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, _top, rect_width, base_height2, mSFAlignmentCenter);

            _top += base_height2;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + _left, _top, base_width2, base_height, mSFAlignmentCenter);
                    _left += base_width2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + _left, _top, base_width, base_height, mSFAlignmentCenter);
                    _left += base_width;
                }
            }

            _top += base_height;
            _left = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + _left, _top, base_width, base_height, mSFAlignmentCenter);
                    _left += base_width;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + _left, _top, base_width, base_height, mSFAlignmentCenter);
                    _left += base_width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + _left, _top, base_width, base_height, mSFAlignmentCenter);
                    _left += base_width;
                }
            }

            // Data starts at top 120 (70 + 30 + 20 + 20).
            _top += base_height;

            // `leftOffset` is a by-value parameter, so moving it here only shifts where each
            // following item's column is drawn.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, _top, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += base_width2;

                else
                    leftOffset += base_width;
            }
        }

        /// <summary>
        /// `InitializeUI` is called before returning, so callers receive a view that is ready to
        /// show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView dv = new DV_IAQ03_V20(controller);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// The labels and units passed here match the four values written in
        /// `UpdateUIForControllerItem`.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "PM1.0", "-㎍/㎥", "PM2.5", "-㎍/㎥", "PM10", "-㎍/㎥", "VOC", "ppb", 4, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Shows each register from 208 to 211 as a signed 16-bit number with its unit, without
        /// applying Multiply. Running and connected are set to true on every update, and the
        /// warning flag is copied from the controller.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] _data = new byte[2];
            string _dataStr = string.Empty;

            item.Value1Current = string.Format("{0}-㎍/㎥", Util.CalAddress.mGetConverterAddrToInt16(packet, 208));
            item.Value2Current = string.Format("{0}-㎍/㎥", Util.CalAddress.mGetConverterAddrToInt16(packet, 209));
            item.Value3Current = string.Format("{0}-㎍/㎥", Util.CalAddress.mGetConverterAddrToInt16(packet, 210));
            item.Value4Current = string.Format("{0}-ppb", Util.CalAddress.mGetConverterAddrToInt16(packet, 211));

            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the packet to the shared floor-plan processor; this class adds nothing of its own.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// The body is empty, so start and stop requests have no effect for this model.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            //No business logic
        }

        public void SetClock(Common.Controller controller)
        {
            //No business logic
        }
    }
}
