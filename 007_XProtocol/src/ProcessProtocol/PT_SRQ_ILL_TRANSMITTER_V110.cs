/*
 * Describes one transmitter type to the rest of the program. A single shared instance polls
 * registers 200 to 296 with function 0x03, then reads illumination, solar radiation, temperature,
 * humidity and three probe temperatures from the reply. The order of the constructor's _mi list is
 * the slot order used by trend summaries, Excel layout and data, the printed report and the trend
 * item lookups. TrendDataLogging repeats that order with fixed slot numbers. Register 241 holds
 * warning bits, while registers 275 to 279 and 294 act as sensor enable flags that gate trend
 * logging and which values the controller item shows.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.ProcessProtocol;

namespace XProtocol.ProcessProtocol
{
    class PT_SRQ_ILL_TRANSMITTER_V110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread passing the unlocked null check in Instance sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_SRQ_ILL_TRANSMITTER_V110 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_SRQ_ILL_TRANSMITTER_V110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SRQ_ILL_TRANSMITTER_V110();
                }
            }

            return _instance;
        }

        private PT_SRQ_ILL_TRANSMITTER_V110()
        {
            _polling = new List<PollingItem>();
            // One request covers registers 200 through 296 (200 + 97 - 1). This includes every
            // address read in this class, from the measurements at 209 to 224 up to the flags at
            // 294. Elsewhere, recent_data is indexed by address minus 200 against this block.
            _polling.Add(new PollingItem { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 97 });

            // The position of each entry here is its trend slot index. TrendDataLogging hardcodes
            // slots 0 to 6 in this same order, so reordering or inserting entries must be mirrored
            // there. Multiply 0.1 turns a raw 253 into 25.3. None of the entries uses a setting
            // value, so every item takes one report column.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = 217, Name = Res2Str("illumination"), Unit = "lux", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 219, Name = Res2Str("solar_radiation_quantity"), Unit = "W/㎡", Multiply = 1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 223, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 224, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 209, Name = Res2Str("PT1_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 210, Name = Res2Str("pt2_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 211, Name = Res2Str("ntc_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// Builds the log text for a changed register. It returns an empty string for any address
        /// not listed, and for the listed flag addresses when the value is neither 0 nor 1.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            String result = string.Empty;

            switch (address)
            {
                case 281: // AI
                case 282: // AI
                case 283: // AI
                case 284: // AI
                case 285: // AI
                case 287: // AI
                case 289: // AI
                case 291: // AI
                case 292: // AI
                case 295: // AI
                case 296: // AI
                    // Value is printed unscaled with its unit appended, e.g. "name changed : 12℃"
                    // for value 12.
                    result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 275: // DI
                case 276: // DI
                case 277: // DI
                case 278: // DI
                case 279: // DI
                case 294: // DI
                    // These registers are 0/1 flags, so only those two values produce text.
                    if (value == 0)
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one entry per set bit among the low eight bits of register 241, keyed
        /// by bit number. For example, a value of 0x0009 gives keys 0 (PT1) and 3 (illumination).
        /// It returns the number of entries, or -1 when items is null. The dictionary is cleared
        /// first, so earlier contents never survive.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int value = CalAddress.mGetConverterAddrToUInt16(data, 241); // warning error
            if ((value & 0x0001) > 0)
                items.Add(0, Res2Str("PT1_temp"));

            if (((value >> 1) & 0x0001) > 0)
                items.Add(1, Res2Str("pt2_temp"));

            if (((value >> 2) & 0x0001) > 0)
                items.Add(2, Res2Str("ntc_temp"));

            if (((value >> 3) & 0x0001) > 0)
                items.Add(3, Res2Str("illumination"));

            if (((value >> 4) & 0x0001) > 0)
                items.Add(4, Res2Str("solar_radiation_quantity"));

            // Bits 5 and 7 use fixed text instead of a resource lookup.
            if (((value >> 5) & 0x0001) > 0)
                items.Add(5, "INT_NTC");
            
            if (((value >> 6) & 0x0001) > 0)
                items.Add(6, Res2Str("sth_cp_01_comm"));

            if (((value >> 7) & 0x0001) > 0)
                items.Add(7, "STH-CP-01");

            // Bits 8 to 15 are never turned into entries here, although CheckControllerIsWarning
            // reacts to them.
            return items.Count();
        }

        /// <summary>
        /// Always reports running, whatever the data holds.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Works on the raw byte position of register 241 and treats any non-zero byte of the
            // 16-bit word as a warning. Any of the 16 bits counts, not only the eight decoded by
            // CheckWarningData.
            int value = CalAddress.mGetConverterAddressPos(241); // warning error
            if (data[value] > 0 || data[value + 1] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds the current reading of each enabled sensor to its trend slot. The enable flags are
        /// read from recent_data at address minus 200, so index 78 is register 278. Slot numbers 0
        /// to 6 match the order of _mi.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int value;

            value = controller.recent_data[78]; // illumination sensor
            if (value == 1)
            {
                // Illumination spans two registers (217 and 218) read as an unsigned 32-bit value
                // in CDAB word order, so it is added directly rather than through AccumTrend.
                double value1 = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 217); // illumination sensor
                AccumTrend_Value(controller, value1, 0);
            }

            value = controller.recent_data[79]; // solar radiation sensor
            // The AccumTrend register arguments are also offsets from 200, so 19 is register 219.
            // It is added with multiplier 1 into slot 1.
            if (value == 1)
                AccumTrend(controller, 19, 1, 1);

            // One flag (294) enables both temperature at 223 and humidity at 224.
            value = controller.recent_data[94];// temperature & humidity sensor
            if (value == 1)
            {
                AccumTrend(controller, 23, 0.1, 2);
                AccumTrend(controller, 24, 0.1, 3);
            }

            value = controller.recent_data[75]; // PT-1000 Type temperature sensor
            if (value == 1)
                AccumTrend(controller, 9, 0.1, 4);

            value = controller.recent_data[76]; // PT-1000 Type temperature sensor
            if (value == 1)
                AccumTrend(controller, 10, 0.1, 5);

            value = controller.recent_data[77]; // NTC type temperature sensor
            if (value == 1)
                AccumTrend(controller, 11, 0.1, 6);
        }

        /// <summary>
        /// Produces the statistics for each _mi entry in list order, then empties the logging
        /// buffer and restarts the logging time. The statistics must be taken before
        /// ClearLoggingBuffer runs, or they would be computed from an empty buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem mi in _mi)
            {
                // The setting value is recent_data at SettingAddress minus 200, scaled by 0.1 (a
                // raw 250 gives 25.0), and only when UseSettingValue is set. Otherwise 0 is
                // passed.
                StatTrendData(controller, items, mi.Address, index, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                ++index;
            }
            controller.ClearLoggingBuffer(); // 보관 후 초기화
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block starting at column datum, then moves datum past the
        /// columns it used so the next controller starts to its right. With the current list that
        /// is 7 columns. If the layout or data writing throws, false is returned and datum is left
        /// unchanged, because the advance comes after both calls.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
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
        /// Lays out the header and grid for one controller. Row 4 holds the controller name across
        /// the whole block, row 5 the item names and row 6 the setting and measure subheads. Data
        /// rows run down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int column = 0;
            string cell = string.Empty;
            int rows = 0;
            foreach (var item in _mi)
            {
                rows += item.UseSettingValue ? 2 : 1;
            }
            // rows ends up as the block width minus one, so datum + rows is the last column. For
            // seven one-column items it is 6, so the name spans datum to datum + 6.
            rows--;
            // 컨트롤러 열고 컨트롤러 이름 쓰고 닫기
            column = datum + rows;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[cell].Merge = true; // 컨트롤러 이름이 들어갈 행의 크기가 네모로 만들기
            SetExcelText(ws, cell, 10f, "", true, fontColor: ref excelFontColor, cellColor: ref excelCellColor, horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value: controllerName);

            column = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // C# evaluates the arguments left to right, so the range starts at column and
                    // ends at column + 1. The pre-increment leaves column on the second cell, and
                    // the column++ below then moves past both.
                    cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 5, ++column);
                    ws.Cells[cell].Merge = true;
                    SetExcelText(ws, cell, 10f, "", false, horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value: mi.Name, fontColor: ref excelFontColor, cellColor: ref excelCellColor3);
                }
                else
                {
                    cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 5, column);
                    ws.Cells[cell].Merge = true;
                    SetExcelText(ws, cell, 10f, "", false, horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value: mi.Name, fontColor: ref excelFontColor, cellColor: ref excelCellColor3);
                }
                column++;
            }

            column = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // Items with a setting get a "setting" subhead before their "measure" subhead,
                    // which keeps row 6 aligned with the two-column name above it in row 5.
                    cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, column);
                    SetExcelText(ws, cell, 9f, "", false, horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value: Res2Str("setting"), fontColor: ref excelFontColor, cellColor: ref excelCellColor6);
                    ws.Column(column).Width = 9;
                    column++;
                }

                cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, column);
                SetExcelText(ws, cell, 9f, "", false, horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center, value: Res2Str("measure"), fontColor: ref excelFontColor, cellColor: ref excelCellColor6);
                ws.Column(column).Width = 9;
                column++;
            }

            column = datum + rows;
            // 테이블 테두리 그리기(4,X) ~ (NN, Y)
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, column), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            column = datum + rows;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[cell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            column = datum;
            column += rows;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // 2 Row 세로
            column = datum;
            // Dotted right edge on the first column, from the subhead row to the last data row.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column left of datum and adding each item's width puts column on the
            // last column of each item group, where a thin right border separates it from the next
            // group.
            column = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    column += 2;
                else
                    column += 1;

                cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
                ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
            column = datum + rows;
            // Dotted lines go only between data rows. The loop stops one short so the last row
            // keeps the thin bottom edge drawn by SetBorderAround.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
                ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a local copy here, so advancing it per item does not move the caller's column.
        /// ExcelPrintData advances its own datum separately.
        /// </summary>
        protected void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (MeasurementItem mi in _mi)
            {
                ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);
                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Builds one trend group titled with the controller name, with one entry per _mi item. An
        /// item with a setting value gets a second sub-item on the same address, flagged true.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup();
            group.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems items = null;
            foreach (var mi in _mi)
            {
                if (mi.UseSettingValue)
                    items = new Common.ExcelDraw.ExcelTrenditems(mi.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                else
                    items = new Common.ExcelDraw.ExcelTrenditems(mi.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false));

                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// Fills items with the _mi names in list order, so position n here matches
        /// GetTrendDataItemAddress(n). It returns the count, or -1 when items is null, and clears
        /// the list first.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// An index at or past the end of _mi yields ushort.MaxValue instead of an address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return (ushort)_mi[index].Address;
        }

        /// <summary>
        /// With the single request built in the constructor, this always returns -1 rather than 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (_polling.Count == 1) // read holding register
                return (-1);
            else
                return _polling.Count;
        }
        /// <summary>
        /// For index 0 the frame asks for function 0x03, start 200 and quantity 97 from the given
        /// id. Any index at or past the end returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// Always returns false, whatever the packet holds.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Each item takes 50 units, or 100 when it has a setting column. The current list gives 7
        /// × 50 = 350, which PrintLogData also uses as the title width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// Draws the title at height 70 (30 tall), item names at 100, subheads at 120, and then log
        /// columns from 140 downward. The column widths follow GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetWidth = 0;

            int offsetHeight = 70;
            int printPageWidth = GetPrintPageWidth();
            int colWidth = 50;
            int colWidth2x = colWidth * 2;

            int itemHeight = 20;
            int headerHeight = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetHeight, printPageWidth, headerHeight, mSFAlignmentCenter);
            offsetHeight += headerHeight;

            // header
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offsetWidth, offsetHeight, colWidth2x, itemHeight, mSFAlignmentCenter);
                    offsetWidth += colWidth2x;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offsetWidth, offsetHeight, colWidth, itemHeight, mSFAlignmentCenter);
                    offsetWidth += colWidth;
                }
            }


            offsetHeight += itemHeight;
            // Reset so the subhead row starts again at the left edge of the block.
            offsetWidth = 0;

            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetWidth, offsetHeight, colWidth, itemHeight, mSFAlignmentCenter);
                    offsetWidth += colWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetWidth, offsetHeight, colWidth, itemHeight, mSFAlignmentCenter);
                    offsetWidth += colWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetWidth, offsetHeight, colWidth, itemHeight, mSFAlignmentCenter);
                    offsetWidth += colWidth;
                }
            }

            offsetHeight += itemHeight;

            // leftOffset is a value parameter, so moving it along each column only affects this
            // call.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, offsetHeight, mi.UseSettingValue, PageNo);

                if (mi.UseSettingValue)
                    leftOffset += colWidth2x;
                else
                    leftOffset += colWidth;
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is handed back, so callers get it ready to use.
            BaseDetailView view = new DV_SRQ_ILL_TRANSMITTER_V110(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Pairs each of the four displayed values with its unit, in the same order as Value1
            // to Value4 set in UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("illumination"), "lux", Res2Str("solar_radiation_quantity"), "W/㎡", Res2Str("temper"), "℃", Res2Str("humi"), "%", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes the reply into the four display strings and their visibility flags. The show
        /// flags come from the same enable registers that gate TrendDataLogging.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;

            // Controlled by Illumination
            int value1 = CalAddress.mGetConverterAddrToInt32CDAB(packet, 200, 217); // Illumination
            item.Value1Current = String.Format("{0}lux", value1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 219); // Solar
            // Solar radiation is not scaled, so a raw 523 prints as "523.0W/㎡".
            item.Value2Current = String.Format("{0:F1}W/㎡", value);

            value = CalAddress.mGetConverterAddrToInt16(packet, 223); // Temp
            // A raw 253 times 0.1 prints as "25.3℃". Humidity below is scaled the same way.
            item.Value3Current = String.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 224); // Humi
            item.Value4Current = String.Format("{0:F1}%", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 278); // Illumination
            item.IsShowValue1 = value == 1;

            value = CalAddress.mGetConverterAddrToInt16(packet, 279); // Solar
            item.IsShowValue2 = value == 1;

            value = CalAddress.mGetConverterAddrToInt16(packet, 294); // 온습도
            // Register 294 controls both temperature and humidity, matching the single flag used
            // for both in trend logging.
            item.IsShowValue3 = item.IsShowValue4 = value == 1;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected here, while NoReplyForControllerItem reinitializes the item when
            // the device does not answer.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Drawing is handed to the shared floor plan process, which receives the raw packet
            // unchanged.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // do nothing(controlled by Illumination)
        }

        /// <summary>
        /// Does nothing for this device.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
