/*
 * Describes one kind of controller to the polling, logging, reporting and display code, and exists
 * once per process through Instance. The constructor fills two shared lists that the other methods
 * use: _polling lists two function-3 reads (registers 200 to 263, then 264 to 328), and _mi lists
 * temperature at register 222 and humidity at 223, each scaled by 0.1. GetPollingData and
 * CheckRecvData must be used in the same block order, because CheckRecvData picks the expected
 * reply size by the controller's DataBufferingCount. The status, warning and display methods then
 * read the buffered registers through CalAddress. The Excel and print layouts both walk _mi in the
 * same order, so each item's header and values line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using Common;
using Util;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the two lists built once in the private constructor, so one instance
    /// serves every controller of this type.
    /// </summary>
    class PT_HVAC_DDC470_OBVAFEN_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a fully built instance visible to other threads before they skip the lock
        /// in Instance.
        /// </summary>
        private static volatile PT_HVAC_DDC470_OBVAFEN_V100 _instance = null;
        private static object syncRoot = new object();

        public static PT_HVAC_DDC470_OBVAFEN_V100 Instance()
        {
            // Double-checked locking: the outer test avoids taking the lock once the instance
            // exists, and the inner test stops two threads that both passed the outer test from
            // each building one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_OBVAFEN_V100();
                }
            }

            return _instance;
        }

        private PT_HVAC_DDC470_OBVAFEN_V100()
        {
            this._polling = new List<PollingItem>();
            // The blocks are contiguous: 200 + 64 = 264, so the second read picks up where the
            // first ends and together they cover registers 200 through 328.
            this._polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 64 });
            this._polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 264, Quantity = 65 });

            this._mi = new List<MeasurementItem>();
            // UseSettingValue is false for both items, so SettingAddress is never consulted and
            // every layout below gives each item a single measure column.
            this._mi.Add(new MeasurementItem { Address = 222, Name = Res2Str("temper"), Unit = "℃", Multiply = .1, SettingAddress = 200, UseSettingValue = false });
            this._mi.Add(new MeasurementItem { Address = 223, Name = Res2Str("humi"), Unit = "%", Multiply = .1, SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// Builds the message "&lt;item&gt; &lt;changed&gt; : &lt;value&gt;" for a changed
        /// register. A few address groups map sentinel or code values to text, and every other
        /// address, including the listed ones with empty branches, yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            // For these four registers the exact value -20.1 means the setting is switched off.
            // Any other value is printed with its unit, e.g. 18.5 with "℃" gives "… : 18.5℃".
            if (address == 255 || address == 256 || address == 277 || address == 278)
            {
                if (value == -20.1)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                return result;
            }

            // The same pattern as above, but here -0.1 is the "unused" value.
            if (address == 279 || address == 280)
            {
                if (value == -0.1)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                return result;
            }

            // For these registers the value is treated as a code: 0 is unused, 1 is temperature,
            // and any other value, for example 2 or 7, falls through to humidity.
            if (address == 222 || address == 223 || address == 259 ||
                address == 260 || address == 261 || address == 262 ||
                address == 263 || address == 264 || address == 276 ||
                address == 286 || address == 287 || address == 288 ||
                address == 289 || address == 290 || address == 291 ||
                address == 308 || address == 312 || address == 313 ||
                address == 314 || address == 315 || address == 317 ||
                address == 318 || address == 319 || address == 320 ||
                address == 321 || address == 322 || address == 323 ||
                address == 324 || address == 325 || address == 326 ||
                address == 327 || address == 328)
            {
                if (value == 0)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp"));
                else
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));

                return result;
            }

            // Registers 309, 310 and 311 use the same 0/1/other mapping as the large group above.
            if (address == 309)
            {
                if (value == 0)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp"));
                else
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));

                return result;
            }

            if (address == 310)
            {
                if (value == 0)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp"));
                else
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));

                return result;
            }

            if (address == 311)
            {
                if (value == 0)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                else if (value == 1)
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temp"));
                else
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));

                return result;
            }

            if (address == 257)
            {
                return result;
            }

            if (address == 258)
            {
                return result;
            }

            if (address == 265)
            {
                return result;
            }

            if (address == 266)
            {
                return result;
            }
           
            if (address == 267)
            {
                return result;
            }

            if (address == 268)
            {
                return result;
            }

            if (address == 269)
            {
                return result;
            }

            if (address == 270)
            {
                return result;
            }

            if (address == 271)
            {
                return result;
            }

            if (address == 272)
            {
                return result;
            }

            if (address == 273)
            {
                return result;
            }

            if (address == 274)
            {
                return result;
            }

            if (address == 275)
            {
                return result;
            }

            if (address == 281)
            {
                return result;
            }

            if (address == 282)
            {
                return result;
            }

            if (address == 283)
            {
                return result;
            }

            if (address == 284)
            {
                return result;
            }

            if (address == 285)
            {
                return result;
            }

            if (address == 292)
            {
                return result;
            }

            if (address == 293)
            {
                return result;
            }

            if (address == 294)
            {
                return result;
            }

            if (address == 295)
            {
                return result;
            }

            if (address == 296)
            {
                return result;
            }

            if (address == 297)
            {
                return result;
            }

            if (address == 298)
            {
                return result;
            }

            if (address == 299)
            {
                return result;
            }

            if (address == 300)
            {
                return result;
            }

            if (address == 301)
            {
                return result;
            }

            if (address == 302)
            {
                return result;
            }

            if (address == 303)
            {
                return result;
            }

            if (address == 304)
            {
                return result;
            }

            if (address == 305)
            {
                return result;
            }

            if (address == 306)
            {
                return result;
            }

            if (address == 307)
            {
                return result;
            }

            if (address == 316)
            {
                return result;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits found at register 244 and returns how many were set,
        /// or -1 when items is null. Keys are fixed per bit, so after Clear no key can repeat. For
        /// example, 0x41 in byte pos+1 with 0x00 in byte pos+0 adds keys 0 and 4 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int pos = CalAddress.mGetConverterAddressPos(244);

            // Byte pos+1 supplies keys 0 to 5 from bits 0x01, 0x02 and 0x10 to 0x80; bits 0x04 and
            // 0x08 of this byte add nothing.
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));

            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));

            if ((data[pos + 1] & 0x10) > 0)
                items.Add(2, Res2Str("control_sensor"));

            if ((data[pos + 1] & 0x20) > 0)
                items.Add(3, Res2Str("control_sensor_comm"));

            if ((data[pos + 1] & 0x40) > 0)
                items.Add(4, Res2Str("low_temper"));

            if ((data[pos + 1] & 0x80) > 0)
                items.Add(5, Res2Str("high_temper"));

            // Byte pos+0 supplies keys 6 to 13, one for each of its eight bits from 0x01 to 0x80.
            if ((data[pos + 0] & 0x01) > 0)
                items.Add(6, Res2Str("low_humi"));

            if ((data[pos + 0] & 0x02) > 0)
                items.Add(7, Res2Str("high_humi"));

            if ((data[pos + 0] & 0x04) > 0)
                items.Add(8, Res2Str("sa_fan1"));

            if ((data[pos + 0] & 0x08) > 0)
                items.Add(9, Res2Str("sa_fan2"));

            if ((data[pos + 0] & 0x10) > 0)
                items.Add(10, Res2Str("exhaust_fan1"));

            if ((data[pos + 0] & 0x20) > 0)
                items.Add(11, Res2Str("exhaust_fan2"));

            if ((data[pos + 0] & 0x40) > 0)
                items.Add(12, Res2Str("exhaust_fan3"));

            if ((data[pos + 0] & 0x80) > 0)
                items.Add(13, Res2Str("exhaust_fan4"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x02 of byte pos+1 in the buffered register 248 data; every other bit is
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(248);
            if ((data[pos + 1] & 0x02) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero byte among the four starting at register 244's position counts as a
        /// warning. This includes bits that CheckWarningData does not name, so this can return true
        /// while that list is empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(244);
            if (data[pos + 0] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the current temperature and humidity to the trend accumulators with factor 0.1. The
        /// last argument, 0 or 1, is the slot that SummaryTrendData reads back with the same index.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            this.AccumTrend(controller, 22, 0.1, 0);
            this.AccumTrend(controller, 23, 0.1, 1);
        }

        /// <summary>
        /// Computes statistics for registers 222 and 223 from the samples gathered since the last
        /// call. It then clears the logging buffer and restarts the logging time, so the statistics
        /// must be taken before the clear or they would be empty.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItem = new TrendLogItems(controller);

            this.StatTrendData(controller, logItem, 222, 0, 1);
            this.StatTrendData(controller, logItem, 223, 1, 1);

            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return logItem;
        }

        /// <summary>
        /// Draws one controller's block of the daily report starting at column datum, then moves
        /// datum past it. Any exception returns false; if it happens before the addition, datum is
        /// left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForDaily(worksheet, datum, log);

                // 2 is the number of columns this block uses: each of the two items takes one
                // column because neither uses a setting value.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one export group per measurement item, with a measure column and, only when
        /// UseSettingValue is set, a second setting column at the same address. For the items here,
        /// that gives two groups with one column each.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup result = new ExcelTrendGroup();

            result.GroupTitle = controller.Name;

            ExcelTrenditems items = null;

            foreach (MeasurementItem mi in this._mi)
            {
                if (mi.UseSettingValue)
                    items = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false), new ExcelTrenditem(Res2Str("setting"), mi.Address, true));
                else
                    items = new ExcelTrenditems(mi.Name, new ExcelTrenditem(Res2Str("measure"), mi.Address, false));

                result.list.Add(items);
            }

            return result;
        }

        /// <summary>
        /// Lays out the block with rows as fixed bands and columns per item: row 4 holds the merged
        /// controller name, row 5 the item names, row 6 the setting/measure labels, and rows 7 to 6
        /// + DAILY_REPORT_TOTAL_RECORD_COUNT hold the data. datum is the first column of the block.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int y = 0;
            string rng = string.Empty;

            // yLen is the block width minus one, so that datum + yLen is its last column. With two
            // single-column items it is 1, which spans columns datum and datum + 1.
            int yLen = 0;
            foreach (MeasurementItem mi in this._mi)
                yLen += mi.UseSettingValue ? 2 : 1;
            yLen -= 1;
            y = datum + yLen;

            rng = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[rng].Merge = true;
            this.SetExcelText(ws, rng, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            y = datum;
            foreach (MeasurementItem mi in this._mi)
            {
                // A setting item merges two columns by pre-incrementing y inside the call. The y++
                // after it then moves to the next item's first column.
                rng = ExcelCellBase.GetAddress(5, y, 5, (!mi.UseSettingValue) ? y : ++y);
                ws.Cells[rng].Merge = true;
                this.SetExcelText(ws, rng, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                y++;
            }

            y = datum;
            foreach (MeasurementItem mi in this._mi)
            {
                if (mi.UseSettingValue)
                {
                    rng = ExcelCellBase.GetAddress(6, y);
                    this.SetExcelText(ws, rng, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Column(y) sets the width of the column just labelled to 9, because y here is
                    // a column index.
                    ws.Column(y).Width = 9;
                    y++;
                }
                rng = ExcelCellBase.GetAddress(6, y);
                this.SetExcelText(ws, rng, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(y).Width = 9;
                y++;
            }

            y = datum + yLen;
            // A thin outer frame from row 4 down to the last data row, covering every column of
            // the block.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);

            y = datum + yLen;
            rng = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[rng].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[rng].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += yLen;
            rng = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[rng].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            // A dotted right edge on the block's first column, from the label row down to the last
            // data row.
            rng = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[rng].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and stepping by the item width lands y on each
            // item's last column. That column gets a solid right edge, and for setting items also
            // a dotted left edge that splits setting from measure.
            y = datum - 1;
            foreach (MeasurementItem mi in this._mi)
            {
                if (mi.UseSettingValue)
                    y += 2;
                else
                    y++;

                rng = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
                ws.Cells[rng].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (mi.UseSettingValue)
                    ws.Cells[rng].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            y = datum + yLen;
            // Dotted lines under every data row except the last, whose bottom edge is drawn by the
            // outer frame.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                rng = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, y);
                ws.Cells[rng].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values into its columns, advancing datum by the same width (1
        /// or 2) that the layout used so values sit under their headers. Nothing is written when ws
        /// or logValues is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (MeasurementItem mi in this._mi)
            {
                this.ExcelPrintLogValues(ws, logValues, mi.Address, datum, mi.UseSettingValue);

                if (mi.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Fills items with the item names in _mi order, so a position in this list is a valid
        /// index for GetTrendDataItemAddress. Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem m in this._mi)
            {
                items.Add(m.Name);
            }

            return items.Count();
        }

        /// <summary>
        /// Returns 65535 when the index is past the end of _mi.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (this._mi.Count <= index)
                return 65535;

            return this._mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // Returns -1 for a single block; this class has two blocks, so it returns 2.
            return this._polling.Count == 1 ? -1 : this._polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            if (index < this._polling.Count)
                return MakePollingData(id, this._polling[index].Function, this._polling[index].StartAddress, this._polling[index].Quantity);
            else
                return null;
        }

        /// <summary>
        /// Checks one polling reply against the block selected by controller.DataBufferingCount,
        /// buffering it or clearing the buffer. It returns true only when a later block arrives
        /// with the expected length.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The expected length is 2 bytes per register plus 5, the size of a Modbus RTU read
            // reply (address, function and byte-count bytes, then two CRC bytes). That gives 64 ×
            // 2 + 5 = 133 for the first block and 65 × 2 + 5 = 135 for the second.
            int reqLen = this._polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0, header included, with length − 2 as the
                // length argument. A reply of any other size discards what was buffered.
                if (length == reqLen)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == reqLen)
                {
                    // Later replies are stored from offset 3, past their address, function and
                    // byte-count bytes. That joins their register data onto the first block's.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Prints a header band of the controller name at top 70, a row of item names, and a row of
        /// measure/setting labels. It then lets PrintLogDataItem draw each item's values below,
        /// using 50-pixel columns and 100 pixels for a setting item. For the two items here, the
        /// columns start at leftOffset and leftOffset + 50.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetX = 0;
            int topOffset = 70;
            int width = this.GetPrintPageWidth();
            int colWidth = 50;
            int colWidth2 = colWidth * 2;
            int colHeight = 20;
            int colHeight2 = 30;

            this.DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, width, colHeight2, this.mSFAlignmentCenter);
            topOffset += colHeight2;

            foreach (MeasurementItem mitem in this._mi)
            {
                if (mitem.UseSettingValue)
                {
                    this.DrawTextWithRect(mitem.Name, g, this.mNormalFont, leftOffset + offsetX, topOffset, colWidth2, colHeight, this.mSFAlignmentCenter);
                    offsetX += colWidth2;
                }
                else
                {
                    this.DrawTextWithRect(mitem.Name, g, this.mNormalFont, leftOffset + offsetX, topOffset, colWidth, colHeight, this.mSFAlignmentCenter);
                    offsetX += colWidth;
                }
            }
            topOffset += colHeight;
            offsetX = 0;
            foreach (MeasurementItem mitem in this._mi)
            {
                if (mitem.UseSettingValue)
                {
                    this.DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset + offsetX, topOffset, colWidth, colHeight, this.mSFAlignmentCenter);
                    offsetX += colWidth;
                    this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + offsetX, topOffset, colWidth, colHeight, this.mSFAlignmentCenter);
                    offsetX += colWidth;
                }
                else 
                {
                    this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + offsetX, topOffset, colWidth, colHeight, this.mSFAlignmentCenter);
                    offsetX += colWidth;
                }
            }

            topOffset += colHeight;

            int y = topOffset;
            foreach (MeasurementItem mitem in this._mi)
            {
                // Every item gets the same top; only leftOffset moves. leftOffset is a value
                // parameter, so the caller's offset is not changed.
                this.PrintLogDataItem(g, mitem.Address, logValues, leftOffset, topOffset, mitem.UseSettingValue, PageNo);

                if (mitem.UseSettingValue)
                    leftOffset += colWidth2;
                else
                    leftOffset += colWidth;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new XProtocol.DetailView.DV_HVAC_DDC470_OBVAFEN_V100(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// The display item starts with the placeholder "-0℃ / -0%" until UpdateUIForControllerItem
        /// writes real readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"),
                "-0℃ / -0%"
                , "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads registers 222 and 223 as signed 16-bit values and scales them by 0.1 to one
        /// decimal. For example, raw 235 and 512 show "23.5℃ / 51.2%", and raw -12 shows "-1.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tbytes = new byte[2];

            short tValue = CalAddress.mGetConverterAddrToInt16(packet, 222);
            item.Value1Current = string.Format("{0:F1}℃", (double)tValue * .1);

            tValue = CalAddress.mGetConverterAddrToInt16(packet, 223);
            item.Value1Current += string.Format(" / {0:F1}%", (double)tValue * .1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected because this is only called with a received packet, while
            // NoReplyForControllerItem handles the opposite case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACDDC470OBVAFEN_V100.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes the same run/stop state to bits 1 and 2 of register 248 in two separate ChangeBit
        /// calls.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 2, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the local time as six values (hour, minute, second, day, month and year minus
        /// 2000) in one function-16 write starting at register 200. A year from 2000 to 2099
        /// therefore goes out as its last two digits.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime nTime = DateTime.Now;
            int[] ret = new int[6];

            ret[0] = nTime.Hour;
            ret[1] = nTime.Minute;
            ret[2] = nTime.Second;
            ret[3] = nTime.Day;
            ret[4] = nTime.Month;
            ret[5] = nTime.Year - 2000;

            byte[] command = this.GetFC16Packet(controller.ID, 200, ret);

            // Nothing is sent if the packet could not be built.
            if (command == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, command, command.Length);

        }
    }
}
