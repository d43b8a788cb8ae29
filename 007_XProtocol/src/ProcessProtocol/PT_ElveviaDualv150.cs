/*
 * Adapts one dual-unit controller model to the shared protocol framework: it decodes a polled
 * block of registers into run, warning and trend values, and renders those values for the screen,
 * Excel and printed reports. The polling list sets which registers arrive. CheckRecvData accepts a
 * response only if its length matches the polled block, and the other methods then read it by
 * register address. The measurement list is shared by trend logging, the Excel layout and the
 * print layout, so each of them walks it in the same order and gives each item the same column
 * count. SummaryTrendData must run after TrendDataLogging has gathered samples, because it clears
 * the logging buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Register map as read below: 243/244 hold the unit A/B run bits, 245-248 hold the warning
    /// bitfields, 249 and 251-254 hold measurements, and 228 onward receives the clock. Other
    /// addresses appear only in change-log text.
    /// </summary>
    class PT_ElveviaDualv150 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that the double-checked lock in Instance() never hands another thread
        /// a reference to an object that is not fully built.
        /// </summary>
        private static volatile PT_ElveviaDualv150 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Returns the one shared instance and creates it on first use. The second null check
        /// inside the lock stops two threads that both saw null from building it twice.
        /// </summary>
        public static PT_ElveviaDualv150 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_ElveviaDualv150();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private so that instances come only through Instance(); it fills the polling and
        /// measurement tables that every other method walks.
        /// </summary>
        private PT_ElveviaDualv150()
        {
            // A single read request with function 3 for 80 registers starting at 200, which covers
            // 200-279. Other methods therefore index recent_data by address minus 200.
            _polling = new List<PollingItem>
            {
                new PollingItem {Index = 1, Function = 3, StartAddress = 200, Quantity = 80},
            };

            // All five items have UseSettingValue false, so each takes one column in Excel and in
            // print, and SettingAddress is never read for them. Order matters, because the idx
            // passed to the trend methods is the position in this list.
            _mi = new List<MeasurementItem>
            {
                new MeasurementItem{ Address = 249, Name = Res2Str("pressure"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false},
                new MeasurementItem{ Address = 251, Name = Res2Str("unita_temp"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false},
                new MeasurementItem{ Address = 252, Name = Res2Str("unitb_temp"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false},
                new MeasurementItem{ Address = 253, Name = Res2Str("unita_current"), Unit = "A", Multiply = 1, SettingAddress = 200, UseSettingValue = false},
                new MeasurementItem{ Address = 254, Name = Res2Str("unitb_current"), Unit = "A", Multiply = 1, SettingAddress = 251, UseSettingValue = false},
            };
        }

        /// <summary>
        /// Builds the change-log line for a write to a given register address. Addresses not listed
        /// fall through and return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = String.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // This register is shown as a choice between two labels rather than a number: 0
                // prints "200" and any other value prints "600".
                case 221:
                    retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "200" : "600");
                    break;
                // Zero means the feature is off and prints the "unused" text; any other value
                // prints with its unit.
                case 235:
                    if(value == 0)  retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused") );
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 237 and 238 are two-way selectors: 0 maps to the first label and any non-zero
                // value to the second.
                case 237:
                    retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "Dual" : "SIG");
                    break;
                case 238:
                    retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "OUP" : "BUP");
                    break;
            }

            return retStr;
        }

        /// <summary>
        /// Turns the four warning registers into numbered messages and returns how many are active,
        /// or -1 when items is null. Keys are fixed per bit from 0 to 33, so a caller can tell
        /// warnings apart by key.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            int tempInt = 0;
            // Cleared first, so the result holds only the current packet's warnings, and the
            // unique keys below can never cause a duplicate-key Add.
            items.Clear();

            // Register 245 holds unit A's bits 0-8 as keys 0-8. For example, a raw value of 0x0011
            // sets bits 0 and 4, giving keys 0 (overtemperature warning) and 4 (oil change).
            tempInt = data.mGetConverterAddrToUInt16(245);
            if ((tempInt & 0x1) > 0) items.Add(0, Res2Str("unita") + Res2Str("overtemper_warning"));
            if ((tempInt >> 1 & 0x1) > 0) items.Add(1, Res2Str("unita") + Res2Str("air_filter_change"));
            if ((tempInt >> 2 & 0x1) > 0) items.Add(2, Res2Str("unita") + Res2Str("oil_filter_change"));
            if ((tempInt >> 3 & 0x1) > 0) items.Add(3, Res2Str("unita") + Res2Str("separator_change"));
            if ((tempInt >> 4 & 0x1) > 0) items.Add(4, Res2Str("unita") + Res2Str("oil_change"));
            if ((tempInt >> 5 & 0x1) > 0) items.Add(5, Res2Str("unita") + Res2Str("mc1_input_abnormality"));
            if ((tempInt >> 6 & 0x1) > 0) items.Add(6, Res2Str("unita") + Res2Str("mc2_input_abnormality"));
            if ((tempInt >> 7 & 0x1) > 0) items.Add(7, Res2Str("unita") + Res2Str("mc4_input_abnormality"));
            if ((tempInt >> 8 & 0x1) > 0) items.Add(8, Res2Str("unita") + Res2Str("current_sensor_alarm"));

            tempInt = data.mGetConverterAddrToUInt16(246);
            if ((tempInt & 0x1) > 0) items.Add(9, Res2Str("unita") + Res2Str("main_motor_overcurrent"));
            if ((tempInt >> 1 & 0x1) > 0) items.Add(10, Res2Str("unita") + Res2Str("fan_motor_overcurrent"));
            if ((tempInt >> 2 & 0x1) > 0) items.Add(11, Res2Str("unita") + Res2Str("abnormal_pressure_rise"));
            if ((tempInt >> 3 & 0x1) > 0) items.Add(12, Res2Str("unita") + Res2Str("overtemper_stop"));
            if ((tempInt >> 4 & 0x1) > 0) items.Add(13, Res2Str("unita") + Res2Str("temper_sensor_alarm"));
            if ((tempInt >> 5 & 0x1) > 0) items.Add(14, Res2Str("unita") + Res2Str("pressure_sensor_alarm"));
            // Bit 6 of this register has no message. Keys stay consecutive, so bit 7 maps to 15
            // and bit 8 to 16.
            if ((tempInt >> 7 & 0x1) > 0) items.Add(15, Res2Str("unita") + Res2Str("comm_alarm"));
            if ((tempInt >> 8 & 0x1) > 0) items.Add(16, Res2Str("unita") + Res2Str("emergency_stop"));

            // Registers 247 and 248 repeat the same bit layout for unit B, with keys shifted by
            // 17.
            tempInt = data.mGetConverterAddrToUInt16(247);
            if ((tempInt & 0x1) > 0) items.Add(17, Res2Str("unitb") + Res2Str("overtemper_warning"));
            if ((tempInt >> 1 & 0x1) > 0) items.Add(18, Res2Str("unitb") + Res2Str("air_filter_change"));
            if ((tempInt >> 2 & 0x1) > 0) items.Add(19, Res2Str("unitb") + Res2Str("oil_filter_change"));
            if ((tempInt >> 3 & 0x1) > 0) items.Add(20, Res2Str("unitb") + Res2Str("separator_change"));
            if ((tempInt >> 4 & 0x1) > 0) items.Add(21, Res2Str("unitb") + Res2Str("oil_change"));
            if ((tempInt >> 5 & 0x1) > 0) items.Add(22, Res2Str("unitb") + Res2Str("mc1_input_abnormality"));
            if ((tempInt >> 6 & 0x1) > 0) items.Add(23, Res2Str("unitb") + Res2Str("mc2_input_abnormality"));
            if ((tempInt >> 7 & 0x1) > 0) items.Add(24, Res2Str("unitb") + Res2Str("mc4_input_abnormality"));
            if ((tempInt >> 8 & 0x1) > 0) items.Add(25, Res2Str("unitb") + Res2Str("current_sensor_alarm"));

            tempInt = data.mGetConverterAddrToUInt16(248);
            if ((tempInt & 0x1) > 0) items.Add(26, Res2Str("unitb") + Res2Str("main_motor_overcurrent"));
            if ((tempInt >> 1 & 0x1) > 0) items.Add(27, Res2Str("unitb") + Res2Str("fan_motor_overcurrent"));
            if ((tempInt >> 2 & 0x1) > 0) items.Add(28, Res2Str("unitb") + Res2Str("abnormal_pressure_rise"));
            if ((tempInt >> 3 & 0x1) > 0) items.Add(29, Res2Str("unitb") + Res2Str("overtemper_stop"));
            if ((tempInt >> 4 & 0x1) > 0) items.Add(30, Res2Str("unitb") + Res2Str("temper_sensor_alarm"));
            if ((tempInt >> 5 & 0x1) > 0) items.Add(31, Res2Str("unitb") + Res2Str("pressure_sensor_alarm"));
            if ((tempInt >> 7 & 0x1) > 0) items.Add(32, Res2Str("unitb") + Res2Str("comm_alarm"));
            if ((tempInt >> 8 & 0x1) > 0) items.Add(33, Res2Str("unitb") + Res2Str("emergency_stop"));

            // Count() here is the LINQ extension; for a Dictionary it returns the same value as
            // the Count property.
            return items.Count();
        }

        /// <summary>
        /// Reports the controller as running when bit 0 of either unit's run register (243 for A,
        /// 244 for B) is set.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int tempInt1 = data.mGetConverterAddrToUInt16(243);
            int tempInt2 = data.mGetConverterAddrToUInt16(244);
            if ((tempInt1 & 0x1) > 0 || (tempInt2 & 0x1) > 0 )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks the raw 8 bytes of registers 245-248 instead of decoding bits. Any set bit
        /// counts, including bit 6 and bits 9-15, which CheckWarningData maps to no message, so
        /// this can return true while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Converts register 245 to its byte offset in the packet buffer; the four registers
            // that follow occupy the next 8 bytes.
            int tempInt = CalAddress.mGetConverterAddressPos(245);
            if (data[tempInt] > 0 || data[tempInt + 1] > 0 || data[tempInt + 2] > 0 || data[tempInt + 3] > 0 ||
                data[tempInt + 4] > 0 || data[tempInt + 5] > 0 || data[tempInt + 6] > 0 || data[tempInt + 7] > 0
                )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample per measurement item to the trend accumulator, passing the register
        /// offset from 200 as an index into recent_data.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int idx = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // Items flagged CheckUsing are sampled only while the register at UseAddress
                    // holds UseValue; other items are sampled on every call.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, idx);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, idx);            
                }

                // idx advances even for a skipped item, so each item keeps the trend slot that
                // matches its list position.
                idx++;
            }
        }

        /// <summary>
        /// Builds statistics for each item from the accumulated samples and then resets the
        /// accumulator, so every call covers the interval since the previous one.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tl = new TrendLogItems(controller);
            int idx = 0;
            foreach (MeasurementItem item in _mi)
            {
                // The decimal places come from the item's multiplier. The setting value is read
                // from recent_data scaled by 0.1 only when UseSettingValue is set; otherwise 0 is
                // passed.
                StatTrendData(controller, tl, item.Address, idx, 
                    MultiplyToRoundNumber(item.Multiply),
                    item.UseSettingValue? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,
                    item.UseSettingValue);
                idx++;
            }
            // Clearing must come after the loop, because StatTrendData reads the buffer that this
            // empties. The start time is reset so that the next interval is timed from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tl;
        }

        /// <summary>
        /// Writes this controller's block of daily-report columns starting at column datum. Through
        /// the ref parameter it moves datum past the block so the caller can place the next
        /// controller beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Advances by the same column count the layout uses: two per item with a setting
                // value, one otherwise. With the five items here, datum grows by 5.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum++;
                }
            }
            catch
            {
                // Any exception during layout or printing reports failure. When it happens before
                // the loop, datum is left unchanged.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns: one titled group per measurement item, with a measure
        /// entry and, for setting items, a setting entry on the same address told apart by the
        /// boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup retVal = new ExcelTrendGroup();
            retVal.GroupTitle = controller.Name;
            ExcelTrenditems eItems = null;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    string title = item.Name;
                    ExcelTrenditem[] items = { new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true) };
                    eItems = new ExcelTrenditems( title, items );
                }
                else
                {
                    string title = item.Name;
                    ExcelTrenditem[] items = { new ExcelTrenditem(Res2Str("measure"), item.Address, false) };
                    eItems = new ExcelTrenditems(title, items);
                }
                retVal.list.Add(eItems);
            }
            return retVal;
        }

        /// <summary>
        /// Draws the header rows and borders of the daily sheet for this controller. Row 4 holds
        /// the controller name, row 5 the item names, row 6 setting/measure sub-headers, and data
        /// starts at row 7.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int col = 0;
            string address = String.Empty;

            int totalItemsCount = 0;
            foreach ( MeasurementItem item in _mi)
            {
                totalItemsCount += item.UseSettingValue ? 2 : 1;
            }
            // The column total minus one is the offset of the last column. With five single-column
            // items and datum 2, totalItemsCount becomes 4 and the block spans columns 2 to 6.
            totalItemsCount -= 1;
            col = datum + totalItemsCount;

            //모델명 출력 머지
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            
            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Arguments are evaluated left to right, so the start column is the current col
                // and ++col gives the next one. A setting item merges two cells, and the col++
                // below then moves past both.
                address = ExcelCellBase.GetAddress(5, col, 5, item.UseSettingValue ? ++col : col);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);
                col++;
            }

            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                // Setting items get a "setting" sub-header before their "measure" one, matching
                // the merged two-column name cell above.
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, col);
                    SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(col).Width = 9;
                    col++;
                }

                address = ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(col).Width = 9;
                col++;
            }

            // Thin frame around the whole block, from the name row down to the last data row at 6
            // plus DAILY_REPORT_TOTAL_RECORD_COUNT.
            col = datum + totalItemsCount;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), 
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thin);

            //내부 세로 라인
            col = datum + totalItemsCount;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col += totalItemsCount;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on the first column. The loop below runs later and overwrites it
            // with Thin when the first item spans one column, as every item here does.
            col = datum;
            address = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column left of datum and adding each item's width lands col on that
            // item's last column, which gets a thin right border. For setting items, the dotted
            // left border on that column divides setting from measure.
            col = datum-1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) col += 2;
                else col += 1;

                address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if(item.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            col = datum + totalItemsCount;
            // Dotted lines go under data rows 7 onward, stopping one short of the last row, which
            // already takes the outer frame's bottom edge.
            for (int i=0; i<DAILY_REPORT_TOTAL_RECORD_COUNT-1;i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Prints each item's logged values into its column; the local datum advances by the same
        /// widths as the header layout so data lines up under its header.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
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
        /// Fills items with the measurement names in list order, which is the index order
        /// GetTrendDataItemAddress expects. Returns the count, or -1 for a null list.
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
        /// An index at or past the end of the list gives ushort.MaxValue rather than throwing.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index) return ushort.MaxValue;
            return _mi[index].Address;
        }

        /// <summary>
        /// A single polling entry is reported as -1, not 1; with the one entry set up here this
        /// always returns -1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count == 1 ? -1 : _polling.Count;
        }

        /// <summary>
        /// Builds the request packet for one polling entry from its function, start address and
        /// quantity; an index past the end gives null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// Validates a response by exact length and stores it in the controller's buffer. The entry
        /// checked is chosen by DataBufferingCount, which must be below the polling count.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // 3 header bytes, 2 bytes per register and 2 trailing bytes: for 80 registers that is
            // 80*2+5 = 165.
            int exceptLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // The first chunk is stored from byte 0 with the header kept and the last 2 bytes
                // dropped, and the method returns false. A wrong length discards anything
                // buffered.
                if (length == exceptLength)
                    controller.BufferingData(packet, 0, length-2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Later chunks skip their 3 header bytes, and a match is the only path that
                // returns true.
                if (length == exceptLength)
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
        /// Print width in the same units as PrintLogData's columns: 50 per item, 100 for setting
        /// items. The five items here give 250.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int nRetVal = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) nRetVal += 100;
                else nRetVal += 50;
            }

            return nRetVal;
        }

        /// <summary>
        /// Draws this controller's printed block: a name band across the full width, then an
        /// item-name row and a setting/measure row, then each item's logged values in its column.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nextOffset = 0;
            // The name band starts at y 70 and is 30 high; each title row below it adds 20.
            int curHeight = 70;
            int nPageWidth = GetPrintPageWidth();
            int col_width = 50;
            int col_width2 = col_width * 2;
            int title_height = 20;
            int controllerName_height = title_height + 10;

            //controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curHeight, nPageWidth, controllerName_height, mSFAlignmentCenter);
            curHeight += controllerName_height;

            //setting - measurement
            foreach (MeasurementItem item in _mi)
            {
                if(item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + nextOffset, curHeight, col_width2, title_height, mSFAlignmentCenter);
                    nextOffset += col_width2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + nextOffset, curHeight, col_width, title_height, mSFAlignmentCenter);
                    nextOffset += col_width;
                }
            }
            curHeight += title_height;
            nextOffset = 0;

            //first title string
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + nextOffset, curHeight, col_width, title_height, mSFAlignmentCenter);
                    nextOffset += col_width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nextOffset, curHeight, col_width, title_height, mSFAlignmentCenter);
                    nextOffset += col_width;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nextOffset, curHeight, col_width, title_height, mSFAlignmentCenter);
                    nextOffset += col_width;
                }
            }

            curHeight += title_height;

            // leftOffset is a value parameter, so moving it here only shifts each item's data
            // column and has no effect on the caller.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, curHeight, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += col_width2;
                else leftOffset += col_width;
            }
        }

        /// <summary>
        /// Creates the detail view for this model and initializes its UI before returning it ready
        /// to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView v;
            v = new DV_ElveviaDualV150(controller, controller.Name);
            v.InitializeUI();
            return v;
        }

        /// <summary>
        /// Creates the summary card with three labeled values: pressure, unit A temperature and
        /// unit B temperature. These are the slots UpdateUIForControllerItem fills.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("pressure"), "bar", Res2Str("unita_temp"), "℃", Res2Str("unitb_temp"), "℃", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the card from a received packet. Registers are read as signed 16-bit values.
        /// Pressure is scaled by 0.1: a raw value of 75 shows as "7.5bar". Temperatures show
        /// unscaled.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 ver;
            double trueValue;
            ver = packet.mGetConverterAddrToInt16(249);
            trueValue = (double)ver * 0.1;
            item.Value1Current = String.Format("{0:F1}bar", trueValue);
            ver = packet.mGetConverterAddrToInt16(251);
            item.Value2Current = String.Format("{0}℃", ver);
            ver = packet.mGetConverterAddrToInt16(252);
            item.Value3Current = String.Format("{0}℃", ver);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet has arrived, so the card is marked connected. Run and warning state are
            // copied from the controller's flags rather than decoded from this packet.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared processor with no model-specific
            // handling.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends run or stop through the dual-bit helper aimed at registers 243 and 244, the
            // same pair CheckControllerIsRunning reads. The last two strings label the two states.
            XProtocolManager.Instance().ChangeBitDual(controller, Res2Str("run_handling"), 243, 244, 1, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Writes six consecutive registers from 228 onward: hour, minute, second, day, month,
            // and the year minus 2000, all taken from the local clock.
            byte[] sndData = GetFC16Packet(controller.ID, 228,
                new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });
            // When no packet can be built, nothing is queued.
            if (sndData == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, sndData, sndData.Length);
        }

        /// <summary>
        /// This model exports no ICT data and keeps no additional per-controller data, so these
        /// overrides do nothing.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {

        }

        public override void InitAdditionalData(Controller controller)
        {

        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {

        }

        /// <summary>
        /// Returns null for every key, because no additional data is stored.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            return null;
        }
    }
}
