/*
 * Describes one controller type's register map and reporting rules. It requests a single block of
 * 66 words from address 200 with function 3, reads alarm, run and defrost bits, and turns setting
 * changes into log text. It also accumulates and summarizes temperature and humidity trends and
 * lays those trends out on Excel sheets and printed pages. One shared instance is built lazily;
 * its constructor fills the polling, measurement and alarm lists that the other methods walk.
 * Column counts, print widths and trend offsets therefore follow the order and setting flag of the
 * measurement list. Register values come either from a byte packet read by address or from
 * controller.recent_data indexed by address minus 200.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using XControls;
using Common;

using Facilities;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    class PT_AHDDC201V150 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Private so that Instance() is the only way to obtain an object; the list contents built
        /// here are shared by every controller of this type.
        /// </summary>
        private PT_AHDDC201V150()
        {
            _polling = new List<PollingItem>();
            // One request, start 200 and quantity 66, so the block spans addresses 200 through 265
            // and recent_data index 0 matches address 200.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 66 });

            _mi = new List<MeasurementItem>();
            // Measurement order matters: its position is the trend offset used by TrendDataLogging
            // and SummaryTrendData, and because both items use a setting value each takes two
            // Excel and print columns.
            _mi.Add(new MeasurementItem() { Address = 251, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 263, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 266, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = 267, UseSettingValue = true });

            _alarm_items = new List<AlarmItems>();
            // All alarm bits live in the one 16-bit word at address 240; each AddItem pairs an
            // item index with the bit number and display name, and the indices must stay unique
            // because CheckWarningData adds them as dictionary keys.
            AlarmItems item = new AlarmItems(240);
            item.AddItem(0, 0, Res2Str("indoor_sensor"));
            item.AddItem(1, 1, Res2Str("defrost_sensor"));
            item.AddItem(2, 2, Res2Str("air_blower"));
            item.AddItem(3, 3, Res2Str("comp1"));
            item.AddItem(4, 4, Res2Str("comp2"));
            item.AddItem(5, 5, "LP");
            item.AddItem(6, 6, "HP");
            item.AddItem(7, 7, "OP");
            item.AddItem(8, 8, Res2Str("defrost"));
            item.AddItem(9, 9, Res2Str("high_temper"));
            item.AddItem(10, 10, Res2Str("low_temper"));
            item.AddItem(11, 11, Res2Str("lp_unstable2"));
            _alarm_items.Add(item);
        }
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from building two
        /// instances; the volatile field makes the finished object visible to other threads.
        /// </summary>
        public static PT_AHDDC201V150 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AHDDC201V150();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Builds the log line for a written setting, chosen by register address; the value is
        /// already scaled, and an address with no case returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                // Operating mode: 0 and 1 map to their own labels and any other value is reported
                // as cooling, which is the mode SummaryTrendData pairs with setting address 203.
                case 200:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_dehumi"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    break;
                case 201: case 202: case 203: case 204: case 205: case 206:
                case 227: case 228: case 229: case 233: case 234:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings zero means the function is switched off, so it is shown as
                // unused instead of as a number with a unit.
                case 207: case 208: case 209: case 211: case 217: case 218:
                case 219: case 220: case 221: case 222: case 223: case 224:
                case 232: case 265:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 212:
                    if (value == 0) str = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Values under 60 are shown in the item's own unit, and from 60 up they become
                // minutes counted from 59; for example 75 gives "16" followed by the minute label.
                case 214:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value < 60) str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;
                case 225:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("reverse_cycle"));
                    break;
                case 226:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp_input"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    break;
                // These settings are treated as unused at -50.1 or below, so values such as -50.2
                // print the unused label while -50.0 prints as a number.
                case 230: case 231:
                    if (value <= -50.1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 261: case 262:
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 264:
                    if (value == 0) str = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    else str = string.Format("{0} {1} : OHTC", itemName, Res2Str("changed"));
                    break;
            }
            return str;
        }
        /// <summary>
        /// Fills the caller's dictionary with every active alarm and returns how many there are, or
        /// -1 when no dictionary is given; the dictionary is cleared first, so results never carry
        /// over between calls.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            int state;
            foreach (AlarmItems alarm in _alarm_items)
            {
                // Reads the whole alarm word, then each registered bit is shifted down and masked;
                // with state 0x0009, bits 0 and 3 are set, so the indoor sensor and compressor 1
                // alarms are reported.
                state = Util.CalAddress.mGetConverterAddrToUInt16(data, alarm.Address);
                foreach (AlarmItem item in alarm.Items.Values)
                {
                    if ((state >> item.BitIndex & 1) > 0) items.Add(item.Index, item.ItemName);
                }
            }
            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of the status word at 239; the same word's bit 1 drives the defrost
        /// display in UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int state = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            return ((state & 1) > 0);
        }
        /// <summary>
        /// Any nonzero alarm word counts as a warning, including bits that have no entry in the
        /// alarm list and so never show up in CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return Util.CalAddress.mGetConverterAddrToUInt16(data, 240) > 0;
        }
        /// <summary>
        /// Adds one sample per measurement item to the running trend buffer; each item's offset is
        /// its list position, and it advances even when a conditional item is skipped, so later
        /// items keep fixed slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int offset = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // A conditional item is logged only while its enable register holds the
                    // expected value, and it may switch to a replacement address when a second
                    // register matches.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        if (item.UseReplaceAddr)
                        {
                            if (controller.recent_data[item.ReplaceCheckAddr - 200] == item.ReplaceValue)
                                AccumTrend(controller, item.ReplaceAddr - 200, item.Multiply, offset);
                            else
                                AccumTrend(controller, item.Address - 200, item.Multiply, offset);
                        }
                        else
                        {
                            AccumTrend(controller, item.Address - 200, item.Multiply, offset);
                        }
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, offset);
                }
                ++offset;
            }
        }
        /// <summary>
        /// Turns the accumulated samples into one summary record per item, then clears the buffer
        /// and restarts the logging period, so it has to run after the TrendDataLogging calls it
        /// summarizes.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);
            int offset = 0;
            int temper_state;
            ushort temper_useinfo;
            foreach (MeasurementItem item in _mi)
            {
                // The temperature target depends on the operating mode held at address 200
                // (recent_data[0]): mode 1 reads 202, mode 2 reads 203, and 0 or any other value
                // reads 201.
                if (item.Address == 251)
                {
                    temper_state = controller.recent_data[0];
                    temper_useinfo = 201;
                    if (temper_state == 1) temper_useinfo = 202;
                    else if (temper_state == 2) temper_useinfo = 203;
                    // The setting is always scaled by 0.1 here; with mode 1 and a raw 235 at
                    // address 202, the stored target is 23.5.
                    StatTrendData(controller, items, item.Address, offset, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[temper_useinfo - 200] * 0.1 : 0, item.UseSettingValue);
                }
                else
                {
                    // Other items take their target from their own SettingAddress, for example the
                    // humidity setting at 267, which is recent_data[67].
                    StatTrendData(controller, items, item.Address, offset, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0, item.UseSettingValue);
                }
                ++offset;
            }
            // Clearing here starts a fresh accumulation window, so each sample is summarized only
            // once.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }
        /// <summary>
        /// Writes this controller's header and log values at column datum, then moves datum past
        /// the columns used so the next controller starts to its right; with two setting items
        /// datum moves by 4.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum += 1;
                }
            }
            catch
            {
                // On any exception the method reports failure and datum is left where it was, so
                // the caller's next block starts at the same column.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the export columns for each item: a measured series, plus a setting series at
        /// the same address when the item uses a setting value.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;
            Common.ExcelDraw.ExcelTrenditems item = null;
            foreach (MeasurementItem measure in _mi)
            {
                if (measure.UseSettingValue) item = new Common.ExcelDraw.ExcelTrenditems(measure.Name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), measure.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), measure.Address, true) });
                else item = new Common.ExcelDraw.ExcelTrenditems(measure.Name, new Common.ExcelDraw.ExcelTrenditem[] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), measure.Address, false) });
                group.list.Add(item);
            }
            return group;
        }
        /// <summary>
        /// Draws the header rows and borders for one controller's block: row 4 holds the name, row
        /// 5 item names, row 6 the setting/measure captions, and data rows follow down to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int targetCount = 0;
            string addr = string.Empty;
            int datumEnd = 0;
            // Counts the columns; both items here use settings, so there are 4 columns and
            // datumEnd becomes 3, the offset of the last column from datum.
            foreach (MeasurementItem item in _mi) { datumEnd += item.UseSettingValue ? 2 : 1; }
            --datumEnd;
            targetCount = datum + datumEnd;
            addr = ExcelCellBase.GetAddress(4, datum, 4, targetCount);
            // The controller name is merged across the whole block, for example columns 2 to 5
            // when datum is 2.
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            targetCount = datum;
            foreach (MeasurementItem item in _mi)
            {
                int fromCount = targetCount;
                // An item with a setting spans two columns, so its name cell is merged from
                // fromCount to the next column; with datum 2, temperature covers 2–3 and humidity
                // 4–5.
                if (item.UseSettingValue) ++targetCount;
                addr = ExcelCellBase.GetAddress(5, fromCount, 5, targetCount);
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                ++targetCount;
            }
            targetCount = datum;
            foreach (MeasurementItem item in _mi)
            {
                // The setting caption comes first and the measure caption second, matching the
                // column order ExcelPrintLogValues is given for each item.
                if (item.UseSettingValue)
                {
                    addr = ExcelCellBase.GetAddress(6, targetCount);
                    SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(targetCount).Width = 9;
                    ++targetCount;
                }
                addr = ExcelCellBase.GetAddress(6, targetCount);
                SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(targetCount).Width = 9;
                ++targetCount;
            }
            targetCount = datum + datumEnd;
            // Thin outline around the whole block, from the title row to the last data row.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, targetCount),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, targetCount),
                ExcelBorderStyle.Thin
                );

            targetCount = datum + datumEnd;
            addr = ExcelCellBase.GetAddress(5, datum, 5, targetCount);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            targetCount = datum;
            targetCount += datumEnd;
            addr = ExcelCellBase.GetAddress(6, datum, 6, targetCount);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            targetCount = datum;
            addr = ExcelCellBase.GetAddress(6, targetCount, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, targetCount);
            // Dotted divider to the right of the block's first column, which separates setting
            // from measure for the first item.
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum so that adding each item's width lands on its last
            // column; with datum 2 the thin right borders fall on columns 3 and 5.
            targetCount = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) targetCount += 2;
                else ++targetCount;
                addr = ExcelCellBase.GetAddress(5, targetCount,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, targetCount);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }
            targetCount = datum + datumEnd;
            // Dotted lines under each data row except the last one, which the outer thin border
            // already closes.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                addr = ExcelCellBase.GetAddress(i + 7,
                    datum,
                    i + 7,
                    targetCount);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each item's logged values from its first column, moving the same widths as the
        /// header layout so values line up under their captions.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum += 1;
            }
        }
        /// <summary>
        /// Lists measurement names in list order, which is the same order that
        /// GetTrendDataItemAddress indexes; returns the count, or -1 when no list is given.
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
        /// <summary>
        /// An index at or past the end of the list returns 65535 instead of an address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            return _mi.Count <= index ? (ushort)65535 : _mi[index].Address;
        }
        /// <summary>
        /// A single request is reported as -1, and GetPollingData returns null whenever there is
        /// only one request, so with this table no indexed requests are handed out.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count == 1 ? -1 : _polling.Count;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            if (_polling.Count > 1)
            {
                if (index < _polling.Count) return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else return null;
            }
            else return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        /// <summary>
        /// Print width is 100 per item with a setting and 50 otherwise, which gives 200 for the two
        /// items here; PrintLogData uses it for the title box.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }
            return width;
        }
        /// <summary>
        /// Lays out one controller's printed block: a 30-high name box from y 70, a 20-high row of
        /// item names, a 20-high row of setting/measure captions, then the log values starting at y
        /// 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int leftPos = 0;
            int topPos = 70;
            int width = GetPrintPageWidth();
            int itemWidth = 50;
            int item2Width = itemWidth * 2;
            int timeHeight = 20;
            int nameheight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topPos, width, nameheight, mSFAlignmentCenter);
            topPos += nameheight;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftPos, topPos, item2Width, timeHeight, mSFAlignmentCenter);
                    leftPos += item2Width;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + leftPos, topPos, itemWidth, timeHeight, mSFAlignmentCenter);
                    leftPos += itemWidth;
                }
            }
            topPos += timeHeight;

            leftPos = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + leftPos, topPos, itemWidth, timeHeight, mSFAlignmentCenter);
                    leftPos += itemWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftPos, topPos, itemWidth, timeHeight, mSFAlignmentCenter);
                    leftPos += itemWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + leftPos, topPos, itemWidth, timeHeight, mSFAlignmentCenter);
                    leftPos += itemWidth;
                }
            }
            topPos += timeHeight;

            // leftOffset is moved by each item's width so every item's values start under its own
            // header columns.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topPos, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += item2Width;
                else leftOffset += itemWidth;
            }
        }
        /// <summary>
        /// The detail view is initialized before it is returned, so callers get a view that is
        /// ready to use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_AHDDC201V150(controller);
            dv.InitializeUI();
            return dv;
        }
        /// <summary>
        /// Starts with "-℃" placeholders for temperature and defrost temperature until
        /// UpdateUIForControllerItem sees a reply.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("defrost_temper"), "-℃", "", "", "", "", 2, false, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The temperature is read as a signed value in tenths; a raw 235 shows as "23.5℃" and
            // a raw -52 as "-5.2℃".
            short tmp = Util.CalAddress.mGetConverterAddrToInt16(packet, 251);
            item.Value1Current = string.Format("{0:F1}℃", tmp * 0.1);
            // The defrost temperature at 252 is shown only while the defrost method at 225 is not
            // 0, the value GetControllingString labels as unused.
            item.IsShowValue2 = !(Util.CalAddress.mGetConverterAddrToInt16(packet, 225) == 0);
            if (item.IsShowValue2)
            {
                tmp = Util.CalAddress.mGetConverterAddrToInt16(packet, 252);
                item.Value2Current = string.Format("{0:F1}℃", tmp * 0.1);
            }
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
            // Defrosting state is bit 1 of the status word at 239, and it is updated only while a
            // defrost method is configured.
            item.ShowDefrosting = !(Util.CalAddress.mGetConverterAddrToUInt16(packet, 225) == 0);
            if (item.ShowDefrosting) item.IsDefrosting = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 239) & 2) > 0;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_AHDDC201THSensorDehumiV100.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Sends the run or stop change through the protocol manager against address 239, the word
        /// whose bit 0 CheckControllerIsRunning reads; the two strings label the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// The lazily created shared instance; volatile so the double-checked test in Instance()
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_AHDDC201V150 _instance = null;
        /// <summary>
        /// Lock object that serializes first-time creation in Instance().
        /// </summary>
        private static object syncRoot = new object();
    }
}
