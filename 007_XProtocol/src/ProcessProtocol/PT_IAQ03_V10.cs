/*
 * Describes one controller type that reports PM1.0, PM2.5 and PM10 readings. It supplies the
 * polling request, warning decoding, trend logging, the Excel and printed daily reports, and the
 * list-view text for that type. A single shared instance is built with one function 0x03 read of
 * registers 200 to 258 and three measurement items at registers 208, 209 and 210. Most methods
 * walk that item list, so trend indexes, report columns and print widths follow its order and its
 * UseSettingValue flags. TrendDataLogging accumulates values, and SummaryTrendData then summarises
 * and resets them. The Excel report is laid out column by column from a start column passed by
 * reference, so several controllers can share one sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_IAQ03_V10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so the unlocked first check in Instance sees a fully built object once another
        /// thread has published it.
        /// </summary>
        private static volatile PT_IAQ03_V10 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer test skips the lock on every call after the first. The
        /// inner test under syncRoot stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_IAQ03_V10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_IAQ03_V10();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain the object.
        /// </summary>
        private PT_IAQ03_V10()
        {
            _polling = new List<PollingItem>();
            // The single poll reads 59 registers from 200, covering 200 through 258. Code below
            // indexes controller.recent_data with address minus 200, so the PM registers 208 to
            // 210 sit at positions 8 to 10.
            _polling.Add(new PollingItem() { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 59 });

            // Item order sets the trend index, the report column and the print column in every
            // method below. None of these items uses a setting value, so each takes one report
            // column and 50 print units.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem() { Address = 208, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 209, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 210, Name = "PM10", Unit = "㎍/㎥", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// Builds the event text for a setting change. It returns an empty string for any address
        /// not listed, and also for register 248 when the value is not 0 to 3.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            String result = String.Empty;

            switch(address)
            {
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                    // Example: itemName "Alarm", value 35 and unit "㎍/㎥" give "Alarm", the
                    // localised changed text, " : 35㎍/㎥".
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 245:
                case 246:
                case 247:
                    // For 245 to 247, a value of zero is shown as the localised unused text
                    // instead of as 0 with a unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 248:
                    // Register 248 holds a selector rather than a quantity. Values 1, 2 and 3 name
                    // PM1.0, PM2.5 and PM10, 0 shows unused, and any other value leaves the result
                    // empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    break;
            }
            return result;
        }

        /// <summary>
        /// Clears items, then adds one entry for each decoded bit of the status word at 220, keyed
        /// by bit number, and returns the count. It returns -1 only when items is null. Clearing
        /// first keeps warnings from an earlier packet from remaining.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return (-1);

            items.Clear();
            // Example: a word of 0x0005 sets bits 0 and 2, which gives keys 0 and 2 and a return
            // of 2. Only bits 0 through 6 are decoded, so a word of 0x0080 returns 0 here while
            // CheckControllerIsWarning returns true.
            int waring = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if ((waring & 0x0001) > 0)
                items.Add(0, Res2Str("internal_sensor_module_comm"));
            if ((waring & 0x0002) > 0)
                items.Add(1, Res2Str("internal_sensor_module"));
            if ((waring & 0x0004) > 0)
                items.Add(2, Res2Str("pm10_max"));
            if ((waring & 0x0008) > 0)
                items.Add(3, Res2Str("pm25_max"));
            if ((waring & 0x0010) > 0)
                items.Add(4, Res2Str("pm100_max"));
            if ((waring & 0x0020) > 0)
                items.Add(5, Res2Str("pm_sensor_expiration_date"));
            if ((waring & 0x0040) > 0)
                items.Add(6, "EEPROM");

            return items.Count();
        }

        /// <summary>
        /// The packet is not inspected, and the result is always true.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            return true;
        }

        /// <summary>
        /// Any nonzero status word at 220 counts as a warning, including bits that CheckWarningData
        /// does not name.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (CalAddress.mGetConverterAddrToUInt16(data, 220) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds each item's current reading into the controller's trend accumulators. The item's
        /// position in _mi is the accumulator index, so it lines up with itemIndex in
        /// SummaryTrendData.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int valIndex = 0;
            foreach(MeasurementItem mi in _mi)
            {
                // Items flagged CheckUsing are accumulated only while recent_data at UseAddress
                // minus 200 equals UseValue. valIndex still advances when an item is skipped, so
                // later items keep their slots.
                if(mi.CheckUsing)
                {
                    if (controller.recent_data[mi.UseAddress - 200] == mi.UseValue)
                    {
                        AccumTrend(controller, mi.Address - 200, mi.Multiply, valIndex);
                    }
                }
                else
                {
                    AccumTrend(controller, mi.Address - 200, mi.Multiply, valIndex);
                }
                valIndex++;
            }
        }

        /// <summary>
        /// Turns the accumulated values into one TrendLogItems record, then clears the buffer and
        /// restarts the logging time. Each call therefore closes one period and should follow that
        /// period's TrendDataLogging calls.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems log = new TrendLogItems(controller);

            int itemIndex = 0;
            foreach(MeasurementItem mi in _mi)
            {
                // The setting value is read from recent_data at SettingAddress minus 200 and
                // scaled by 0.1, but only when UseSettingValue is set; for example, a raw 250
                // becomes 25.0. For the three items here it is 0.
                StatTrendData(controller, log, mi.Address, itemIndex, MultiplyToRoundNumber(mi.Multiply), (mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0), mi.UseSettingValue);
                itemIndex++;
            }

            // The reset runs after StatTrendData has read the buffer. Running it earlier would
            // leave nothing to summarise.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return log;
        }

        // 로그 시트 프린트
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            // datum moves past this controller's columns only when both layout and data succeed.
            // On any exception it is left unchanged and false is returned.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Each item takes one column, or two when it has a setting column. With the three
                // items here datum grows by 3, to the next controller's first column.
                foreach(MeasurementItem mi in _mi)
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
        /// Repeats the names and addresses held in _mi, so any change to _mi needs the same change
        /// here for exported columns to match.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelTrendGroup result = new ExcelTrendGroup(
                        controller.Name,
                        new ExcelTrenditems("PM1.0", 208) { horizontalWidth = 10 },
                        new ExcelTrenditems("PM2.5", 209) { horizontalWidth = 10 },
                        new ExcelTrenditems("PM10", 210) { horizontalWidth = 10 }
                    );

            return result;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row before the column, so datum and the variable named row
        /// hold column numbers here. Row 4 gets the controller name, row 5 the item names, row 6
        /// the setting or measure labels, and rows from 7 the daily records.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string address = string.Empty;
            int length = 0;
            foreach (MeasurementItem mi in _mi)
            {
                length += (mi.UseSettingValue ? 2 : 1);
            }
            // length is the column count minus one, so datum plus length is the last column.
            // Example: datum 2 with three single-column items gives length 2 and columns 2 to 4.
            length--;
            row = datum + length;

            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            foreach (MeasurementItem mi in _mi)
            {
                // Arguments are evaluated left to right, so the start column uses row before the
                // pre-increment and the end column uses it after. An item with a setting column
                // gets its name merged over two columns; any other item gets a single cell.
                address = ExcelCellBase.GetAddress(5, row, 5, (mi.UseSettingValue ? ++row : row));
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                row++;
            }

            row = datum;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // In a two-column item, the setting label takes the first column and the
                    // measure label the next.
                    address = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // ws.Column takes a column number, so this sets the width of the column just
                    // labelled.
                    ws.Column(row).Width = 9;
                    row++;
                }
                address = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = 9;
                row++;
            }

            row = datum + length;
            // The four corner cells span rows 4 to 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT and
            // columns datum to datum plus length.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + length;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Draws thin lines above and below the item-name row across all of this controller's
            // columns.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += length;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Gives the first column a dotted right edge from the label row down to the last
            // record row.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            // Starts one column before datum and adds each item's width, so row lands on the
            // item's last column, which gets a thin right edge. Items with a setting column also
            // get a dotted left edge there.
            row = datum - 1;
            foreach (MeasurementItem mi in _mi)
            {
                row += (mi.UseSettingValue ? 2 : 1);
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if(mi.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                
            }
            row = datum + length;
            // Draws a dotted line under each record row except the last, whose bottom is the outer
            // border. If the count were 24, rows 7 to 29 would get one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the avg of each set LogValue for address into rows 7 onward of column col.
        /// Entries with bSet false leave their cells untouched. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<UInt16, Common.LogValue[]> logValues, UInt16 address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                Common.LogValue[] value = null;
                // A null array stored under the key is skipped.
                if (logValues.TryGetValue(address, out value))
                {
                    if (value != null)
                    {
                        string cellPos = string.Empty;
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(7 + i, col);
                                SetExcelText(ws, cellPos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints each item's logged values into its own columns from datum. It advances by the
        /// same widths ExcelBaseLayout used, so the values fall under their headers.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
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
        /// Returns names in _mi order, so index i here matches GetTrendDataItemAddress(i). It
        /// returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return (-1);

            items.Clear();
            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// An index past the end returns 0xFFFF as a not-found value.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count > index)
                return _mi[index].Address;
            return 0xFFFF;
        }

        /// <summary>
        /// A single polling entry reports -1 rather than 1; more entries report their count.
        /// </summary>
        public int GetPollingDataCount()
        {
            return (_polling.Count == 1 ? -1 : _polling.Count);
        }

        /// <summary>
        /// Builds a request only when there is more than one polling entry and index is in range.
        /// With the single entry defined here, it returns null for every index.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                {
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                }
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// The packet is not examined, and the result is always false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Adds 50 units per item, or 100 when a setting column is drawn. The three items here give
        /// 150, the width of the controller-name box in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int result = 0;
            foreach (MeasurementItem mi in _mi)
            {
                result += (mi.UseSettingValue ? 100 : 50);
            }
            return result;
        }
        // 로그 출력 시트 한 장 출력, 프린트 대화상자에서 이 순서대로 한 장씩 출력
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // From the top, the name box is at 70 and is 30 high, item names are at 100, the
            // setting and measure labels at 120, and item values start at 140.
            int headerLeftOffset = 0;
            int top = 70;
            int rectWidth = GetPrintPageWidth();
            int rectWidthForOne = 50;
            int rectWidthForTwo = rectWidthForOne * 2;
            int rectHeight = 20;
            int controllerNameHeight = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, rectWidth, controllerNameHeight, mSFAlignmentCenter);
            top += controllerNameHeight;

            // headerLeftOffset moves right by each item's width, so the header boxes sit side by
            // side under the name box.
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + headerLeftOffset, top, rectWidthForTwo, rectHeight, mSFAlignmentCenter);
                    headerLeftOffset += rectWidthForTwo;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + headerLeftOffset, top, rectWidthForOne, rectHeight, mSFAlignmentCenter);
                    headerLeftOffset += rectWidthForOne;
                }
            }
            top += rectHeight;

            headerLeftOffset = 0;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + headerLeftOffset, top, rectWidthForOne, rectHeight, mSFAlignmentCenter);
                    headerLeftOffset += rectWidthForOne;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + headerLeftOffset, top, rectWidthForOne, rectHeight, mSFAlignmentCenter);
                    headerLeftOffset += rectWidthForOne;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + headerLeftOffset, top, rectWidthForOne, rectHeight, mSFAlignmentCenter);
                    headerLeftOffset += rectWidthForOne;
                }
            }
            top += rectHeight;

            // leftOffset is a by-value parameter, so advancing it shifts each item's value column
            // without affecting the caller.
            foreach (MeasurementItem mi in _mi)
            {
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, top, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                    leftOffset += rectWidthForTwo;
                else
                    leftOffset += rectWidthForOne;
            }
        }

        /// <summary>
        /// A new detail view is built and initialised on each call.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new DetailView.DV_IAQ03_V10(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with the three reading names and unit-only text. UpdateUIForControllerItem
            // replaces the values after each reply.
            ControllerItem item = new ControllerItem(
                        controller.ConverterID,
                        controller.ID,
                        controller.Name,
                        "PM1.0",
                        "-㎍/㎥",
                        "PM2.5",
                        "-㎍/㎥",
                        "PM10",
                        "-㎍/㎥",
                        "",
                        "",
                        3,
                        false,
                        false,
                        false
                        );

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting to the no-reply state is left to the item itself.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Readings are read as signed 16-bit values; for example, a raw 15 shows as "15-㎍/㎥".
            item.Value1Current = string.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 208));
            item.Value2Current = string.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 209));
            item.Value3Current = string.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 210));

            // Running and connected are set on every reply, matching CheckControllerIsRunning. The
            // warning state comes from the controller's flag, not from this packet.
            item.IsRunning = true;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The raw packet goes to the shared floor-plan processor.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// The body is empty, so run and stop requests have no effect for this type.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// The body is empty, so setting the clock does nothing for this type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
