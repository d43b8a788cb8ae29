/*
 * Protocol handler for an odor-detection controller that reports ammonia, hydrogen sulfide and
 * carbon monoxide readings through Modbus-style holding registers. One shared instance defines a
 * single polling block and nine measurement items. Most members walk the _mi list in order, so
 * that order fixes the trend slot numbers, the Excel columns and the printed columns. Received
 * register words are decoded here into warning lists, a run flag, list-view values, trend
 * accumulations and ICT export records, while run/stop and clock writes are handed to
 * XProtocolManager. Bits 3, 4 and 5 of one status word decide which gas families are shown,
 * trended and exported.
 */
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Util;
using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using DataTable = System.Data.DataTable;

namespace XProtocol.ProcessProtocol
{
    public class PT_OdorDetection_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region instance
        /// <summary>
        /// The field is volatile so that a thread taking the unlocked fast path in Instance never
        /// sees a reference to a half-built object.
        /// </summary>
        private static volatile PT_OdorDetection_V100 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// The constructor is private, so Instance is the only way to build the object; the lists
        /// it fills are then shared by every caller.
        /// </summary>
        private PT_OdorDetection_V100()
        {
            _polling = new List<PollingItem>();
            // Function 0x03 reads 0x66 (102) registers starting at 0xC8 (200), covering 0xC8 to
            // 0x12D; every register read elsewhere here (0xDC to 0xE4, 0xF1, 0xF5, 0x104) falls
            // inside that range.
            _polling.Add(new PollingItem { Index = 1, Function = 0x03, StartAddress = 0xC8, Quantity = 0x66 });

            // All nine items have UseSettingValue false, so each takes one Excel column and one
            // 50-unit print cell; Multiply turns raw words into ppm, e.g. a raw 125 becomes 12.5
            // for ammonia (0.1), 1.25 for hydrogen sulfide (0.01) and 125 for carbon monoxide (1).
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = 0xDC, Name = Res2Str("ammonia_in_cattle_shed"), Unit = "ppm", Multiply = 0.1, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 0xDD, Name = Res2Str("hydrogen_sulfide_in_axons"), Unit = "ppm", Multiply = 0.01, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 0xDE, Name = Res2Str("carbon_monoxide_in_axon"), Unit = "ppm", Multiply = 1, SettingAddress = 0xC8, UseSettingValue = false });

            _mi.Add(new MeasurementItem { Address = 0xDF, Name = Res2Str("external_ammonia"), Unit = "ppm", Multiply = 0.1, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 0xE0, Name = Res2Str("external_hydrogen_sulfide"), Unit = "ppm", Multiply = 0.01, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 0xE1, Name = Res2Str("external_carbon_monoxide"), Unit = "ppm", Multiply = 1, SettingAddress = 0xC8, UseSettingValue = false });

            _mi.Add(new MeasurementItem { Address = 0xE2, Name = Res2Str("ammonia_now"), Unit = "ppm", Multiply = 0.1, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 0xE3, Name = Res2Str("hydrogen_sulfide_at_present"), Unit = "ppm", Multiply = 0.01, SettingAddress = 0xC8, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 0xE4, Name = Res2Str("carbon_monoxide_at_present"), Unit = "ppm", Multiply = 1, SettingAddress = 0xC8, UseSettingValue = false });
        }
        /// <summary>
        /// Returns the single shared handler, creating it on first use with double-checked locking.
        /// </summary>
        public static PT_OdorDetection_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null test is needed because another thread may have built the
                    // instance while this one waited for the lock.
                    if (_instance == null)
                        _instance = new PT_OdorDetection_V100();
                }
            }
            return _instance;
        }
        #endregion
        /// <summary>
        /// Get only string to be generated when controlling
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // An address not listed in the switch yields this empty string.
            string strTemp = string.Empty;
            switch (address)
            {
                case 0xF6://OP SP Temp
                case 0xF7://OP 1711
                case 0xF8://OP 1712
                case 0xF9://OP 1721
                case 0xFA://OP 1751
                case 0xFB://OP 1752
                case 0xFC://OP 1753
                case 0xFD://OP 1754
                case 0xFE://OP 1755
                case 0x100://OP 2784
                    strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xFF://OP 1726
                case 0x102://OP 2741
                case 0x106://OP 7373
                    // For these three addresses a value of 0 is shown as the localized "unused"
                    // text instead of a number; any other value is shown with its unit, e.g. 5
                    // with unit "ppm" gives "name changed : 5ppm".
                    if(value == 0)
                        strTemp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strTemp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return strTemp;
        }

        /// <summary>
        /// Stored only the error codes and texts in the passed list.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns>Number of fault items. If there is nothing wrong, it returns 0. If the items parameter is null, it returns -1.</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 and adds nothing; otherwise the list is emptied first, so the
            // result reflects only the current word.
            if (items == null) return -1;

            items.Clear();
            // Only bits 0 to 11 of the 16-bit word at 0xF1 are decoded; each set bit adds one
            // entry keyed by its bit number.
            int a = CalAddress.mGetConverterAddrToUInt16(data, 0xF1);

            if ((a & 0x01) > 0) items.Add(0, "PT1");
            if (((a >> 1) & 0x1) > 0) items.Add(1, "PT2");
            if (((a >> 2) & 0x1) > 0) items.Add(2, "NTC");
            if (((a >> 3) & 0x1) > 0) items.Add(3, "INT_NTC");
            if (((a >> 4) & 0x1) > 0) items.Add(4, "AI1");
            if (((a >> 5) & 0x1) > 0) items.Add(5, "AI2");
            if (((a >> 6) & 0x1) > 0) items.Add(6, Res2Str("ammonia_sensor_communication"));
            if (((a >> 7) & 0x1) > 0) items.Add(7, Res2Str("ammonia_sensor"));
            if (((a >> 8) & 0x1) > 0) items.Add(8, Res2Str("hydrogen_sulfide_sensor_communication"));
            if (((a >> 9) & 0x1) > 0) items.Add(9, Res2Str("hydrogen_sulfide_sensor"));
            if (((a >> 10) & 0x1) > 0) items.Add(10, Res2Str("carbon_monoxide_sensor_communication"));
            if (((a >> 11) & 0x1) > 0) items.Add(11, Res2Str("carbon_monoxide_sensor"));

            // For example a word of 0x0081 sets bits 0 and 7, adds "PT1" and the localized ammonia
            // sensor text, and returns 2.
            return items.Count();
        }
        /// <summary>
        /// Check if the controller is running.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Read as a signed 16-bit value; only bit 1 is tested, so the sign does not change the
            // result.
            int a = CalAddress.mGetConverterAddrToInt16(data, 0xF5);

            //bit1이 RUN의 Status이므로 아래와 같이 체크를 한다.
            if (((a >> 1) & 0x01) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Check if the controller has warning item.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {

            // Any nonzero word counts, including bits 12 to 15, which CheckWarningData does not
            // list.
            if (CalAddress.mGetConverterAddrToUInt16(data, 0xF1) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Implement the process required when storing trend data of a controller
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // recent_data is indexed by register address minus 200 (as SummaryTrendData does with
            // SettingAddress - 200), so index 0x3C (60) is register 0x104, the same word whose
            // bits 3, 4 and 5 UpdateUIForControllerItem uses to show each gas.
            bool bAmmonia = (((controller.recent_data[0x3C] >> 3) & 0x1) > 0);
            bool bHydrogenSulfide = (((controller.recent_data[0x3C] >> 4) & 0x1) > 0);
            bool bCarbonMonoxide = (((controller.recent_data[0x3C] >> 5) & 0x1) > 0);

            if (bAmmonia)
            {
                // Each call passes the recent_data index (register minus 200, so 20 is 0xDC), the
                // scale factor and the trend slot; slots 0, 3 and 6 are the positions of the three
                // ammonia items in _mi.
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 23, 0.1, 3);
                AccumTrend(controller, 26, 0.1, 6);
            }
            if (bHydrogenSulfide)
            {
                AccumTrend(controller, 21, 0.01, 1);
                AccumTrend(controller, 24, 0.01, 4);
                AccumTrend(controller, 27, 0.01, 7);
            }
            if (bCarbonMonoxide)
            {
                AccumTrend(controller, 22, 1, 2);
                AccumTrend(controller, 25, 1, 5);
                AccumTrend(controller, 28, 1, 8);
            }
        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems node = new TrendLogItems(controller);

            int index = 0;
            foreach (MeasurementItem item in _mi)
            {
                // The running index is the trend slot, so it must follow the order of _mi just as
                // TrendDataLogging does; with UseSettingValue false the setting argument is always
                // 0.0.
                StatTrendData(controller, node, item.Address, index, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0,item.UseSettingValue);
                index++;
            }
            // The buffer is cleared and the start time reset only after every item has been
            // summarized, so the next period starts empty from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return node;
        }
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The layout and the values are written from the same starting column; datum is
                // then moved past this controller's columns so the caller can place the next
                // block.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each item takes one column, or two when it has a setting value; with the nine
                // items here datum advances by 9.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum++;
                }
            }
            catch
            {
                // On any exception datum is left unchanged and the caller gets false.
                return false;
            }
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // The nine entries repeat the names and register addresses of _mi in the same order,
            // so a change to _mi must be matched here.
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
            new Common.ExcelDraw.ExcelTrenditems[] { 
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("ammonia_in_cattle_shed"),       0xDC) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("hydrogen_sulfide_in_axons"),      0xDD) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("carbon_monoxide_in_axon"), 0xDE) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("external_ammonia"), 0xDF) { horizontalWidth = 10 }, 
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("external_hydrogen_sulfide"), 0xE0) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("external_carbon_monoxide"), 0xE1) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("ammonia_now"), 0xE2) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("hydrogen_sulfide_at_present"), 0xE3) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems (Res2Str("carbon_monoxide_at_present"), 0xE4) { horizontalWidth = 10 } }
            );

            return trendGroup;
        }

        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            // EPPlus GetAddress takes row first and column second, so despite its name this
            // variable holds a column number in most of the method: rows are fixed (4 name, 5
            // items, 6 labels, 7 onward records) and datum is the first column.
            int row = 0;
            string address = default(String);

            int nCountMeasurement = 0;
            foreach (MeasurementItem item in _mi)
            {
                nCountMeasurement += (item.UseSettingValue ? 2 : 1);
            }
            // The column count minus one is the offset of the last column; for nine single-column
            // items it is 8, so the block spans columns datum to datum+8.
            nCountMeasurement = nCountMeasurement - 1;
            row = datum + nCountMeasurement;
            // Row 4 is merged across all of this controller's columns to hold its name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                // An item with a setting value merges two columns in row 5 and the pre-increment
                // moves past the first; otherwise the range is a single cell.
                address = ExcelCellBase.GetAddress(5, row, 5, item.UseSettingValue ? ++row : row);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                ++row;
            }
            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    address = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Column widths are set per column here, using the same counter as the label
                    // cells.
                    ws.Column(row).Width = 9;
                    row++;
                }
                address = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,  Res2Str("measure"));
                ws.Column(row).Width = 9;
                row++;

            }

            row = datum + nCountMeasurement;

            // The four corner cells span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns
            // datum to datum+8.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + nCountMeasurement;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);

            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += nCountMeasurement;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // A dotted right edge is drawn on the first column from row 6 to the last record row.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum - 1;
            // Starting one column before datum and stepping by each item's width lands on the last
            // column of every item, which gets a thin right edge from row 5 to the last record
            // row.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    row += 2;
                else ++row;
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) 
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }
            row = datum + nCountMeasurement;
            // Dotted bottom edges separate record rows 7 onward across the block; the last record
            // row is left out because the surrounding thin border already closes it.
            for (int ii = 0; ii < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++ii)
            {
                address = ExcelCellBase.GetAddress(ii + 7, datum, ii + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the average of each set slot for one register into column col, one row per record
        /// starting at row 7; values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
        /// and a missing key or null array writes nothing.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, Common.LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                 Common.LogValue[] values = null;
                 if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string address2 = string.Empty;

                        for (int ii = 0; ii < DAILY_REPORT_TOTAL_RECORD_COUNT; ++ii)
                        {
                            // Slots whose bSet is false are skipped, leaving their cells blank.
                            if (values[ii].bSet)
                            {
                                address2 = ExcelCellBase.GetAddress(ii + 7, col);
                                SetExcelText(ws, address2, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[ii].avg);
                            }
                        }
                    }
                }
            }
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                // Each item's log values go into the column datum has reached, and the advance of
                // one or two columns matches ExcelBaseLayout so the values sit under their
                // headers.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum = datum + 2;
                else
                    datum = datum + 1;
            }
        }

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
            // An index at or past the item count returns ushort.MaxValue instead of throwing; a
            // negative index still reaches the list indexer, which throws.
            if (_mi.Count <= index) return ushort.MaxValue;

            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // A single polling block is reported as -1 rather than 1; with the one block defined
            // in the constructor this always returns -1.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            // Packets are built only when more than one block exists, so with the current single
            // block this returns null for every index.
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Always returns false without reading the packet.
            return false;
        }


        public int GetPrintPageWidth()
        {
            // Each item costs 50 units, or 100 with a setting value; nine plain items give 450,
            // the width used for the controller name row.
            int nSumPageWidth = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    nSumPageWidth += 100;
                else
                    nSumPageWidth += 50;
            }
            return nSumPageWidth;
        }
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetTmp = 0;
            // The header is stacked from y = 70: a 30-high name row, a 20-high item row at 100, a
            // 20-high label row at 120, and log cells from 140.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            const int CELLWIDTH = 50;
            const int CELLWIDTH2 = CELLWIDTH * 2;
            const int CELLHEIGHT = 20;
            const int NAMEHEIGHT = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, NAMEHEIGHT, mSFAlignmentCenter);
            topOffset += NAMEHEIGHT;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetTmp, topOffset, CELLWIDTH2, CELLHEIGHT, mSFAlignmentCenter);
                    offsetTmp += CELLWIDTH2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetTmp, topOffset, CELLWIDTH, CELLHEIGHT, mSFAlignmentCenter);
                    offsetTmp += CELLWIDTH;
                }
            }
            topOffset += CELLHEIGHT;
            offsetTmp = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetTmp, topOffset, CELLWIDTH, CELLHEIGHT, mSFAlignmentCenter);
                    offsetTmp += CELLWIDTH;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetTmp, topOffset, CELLWIDTH, CELLHEIGHT, mSFAlignmentCenter);
                    offsetTmp += CELLWIDTH;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetTmp, topOffset, CELLWIDTH, CELLHEIGHT, mSFAlignmentCenter);
                    offsetTmp += CELLWIDTH;
                }
            }

            topOffset += CELLHEIGHT;
            int logCellTop = topOffset;
            foreach (MeasurementItem item in _mi)
            {
                // leftOffset is moved after each item by the same widths used for the header
                // cells, so each item's values line up under its header.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += CELLWIDTH2;
                else
                    leftOffset += CELLWIDTH;
            }
        }

        /// <summary>
        /// Create the detail view of the controller
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_OdorDetection_V100(controller);
            // The view is initialized before it is handed out, so callers receive it ready to use.
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Create XControls.ControllerItem
        /// </summary>
        /// <param name="controller">Common.Controller</param>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The item shows three values, ammonia, hydrogen sulfide and carbon monoxide, each
            // starting with the "-ppm" placeholder until the first packet arrives.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("ammonia"), "-ppm", Res2Str("hydrogen_sulfide"), "-ppm", Res2Str("carbon_monoxide"), "-ppm", "", "", 3, false, false, false);
        }
        /// <summary>
        /// Impliment when don't recv a packet from the controller.
        /// </summary>
        /// <param name="item">XControls.ControllerItem</param>
        /// <param name="controller">Common.Controller</param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Update the object of XControls.ControllerItem
        /// </summary>
        /// <param name="item">XControls.ControllerItem</param>
        /// <param name="controller">Common.Controller</param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            string strTemp = string.Empty;
            int a = CalAddress.mGetConverterAddrToUInt16(packet, 0x104);  //(16비트 합치기 하여야 올바른 값을 얻을 수  있음)
            // Bits 3, 4 and 5 of this word each switch one gas column on or off; a hidden column
            // keeps its previous text.
            if (((a >> 3) & 0x01) > 0)
            {
                item.IsShowValue1 = true;
                // Only the current-value registers 0xE2 to 0xE4 are shown here; for example a raw
                // 0xE3 of 125 becomes "1.25ppm" and a raw 0xE4 of 125 becomes "125ppm".
                item.Value1Current = string.Format("{0:F1}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 0xE2) * (double)0.1);
            }
            else
            {
                item.IsShowValue1 = false;
            }
            if (((a >> 4) & 0x01) > 0)
            {
                item.IsShowValue2 = true;
                item.Value2Current = string.Format("{0:F2}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 0xE3) * (double)0.01);
            }
            else
            {
                item.IsShowValue2 = false;
            }
            if (((a >> 5) & 0x01) > 0)
            {
                item.IsShowValue3 = true;
                item.Value3Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 0xE4));
            }
            else
            {
                item.IsShowValue3 = false;
            }

            //Status 표시
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this method means a packet arrived, so the item is marked connected; the
            // run and warning flags are copied from the controller rather than decoded from this
            // packet.
            item.IsConnected = true;
        }
        /// <summary>
        /// Update the object of FloorPlanPanel
        /// </summary>
        /// <param name="panel">XProtocol.FloorPlanPanel</param>
        /// <param name="controller">Common.Controller</param>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes bit 1 of register 0xF5, the same bit CheckControllerIsRunning reads, with
            // "Run" or "Stop" as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF5, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Seven consecutive registers from 0xC8 receive hour, minute, second, day, month, the
            // year minus 2000, and the weekday as 0 to 6; if no packet is built nothing is sent.
            byte[] packet = GetFC16Packet(controller.ID, 0xC8, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000, DayOfWeekToInt(now.DayOfWeek) });
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            // Sunday maps to 0 through Saturday to 6, which matches the enum's own numbering; the
            // default branch is reached only for values outside the defined days.
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default:
                    return 0;
            }
        }
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            
            // Nothing is exported for a disconnected controller; a connected one adds at most two
            // records, for ammonia and hydrogen sulfide, gated by the same status bits as the
            // trend logging, and carbon monoxide produces none.
            if (controller.IsConnected)
            {
                if (((controller.recent_data[0x3C] >> 3) & 0x1) > 0)
                {
                    ICTData item = new ICTData();
                    item.EQPCode = ICTData.EQPCODE.ES04;
                    item.EQPName = controller.Name;
                    item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    // Index 20 is register 0xDC under the minus-200 indexing; index 46 (register
                    // 0xF6) is scaled by the same 0.1 factor, so a raw 125 becomes "12.5".
                    item.Val1 = string.Format("{0:F1}", (Double)(controller.recent_data[20] * 0.1));
                    item.Val2 = string.Format("{0:F1}", (Double)(controller.recent_data[46] * 0.1));
                    item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (controller.additional_List.ContainsKey("stall_type")) item.StallTypeCode = (string)controller.additional_List["stall_type"];
                    list.Add(item);
                }

                if (((controller.recent_data[0x3C] >> 4) & 0x1) > 0)
                {
                    ICTData item = new ICTData();
                    item.EQPCode = ICTData.EQPCODE.ES12;
                    item.EQPName = controller.Name;
                    item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    item.Val1 = string.Format("{0:F2}", (Double)(controller.recent_data[21] * 0.01));
                    item.Val2 = string.Format("{0:F2}", (Double)(controller.recent_data[48] * 0.01));
                    item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (controller.additional_List.ContainsKey("stall_type")) item.StallTypeCode = (string)controller.additional_List["stall_type"];
                    list.Add(item);
                }
            }
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Ensures the stall type key exists with an empty value before any export or lookup
            // reads it.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            switch (key)
            {
                // Only "stall_type" keeps the passed data; any other key is still added or
                // replaced, but with a null value.
                case "stall_type": value = data; break;
            }
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];

                switch (key)
                {
                    // A null stored value comes back as null rather than empty; any key other than
                    // "stall_type", or a missing key, returns an empty string.
                    case "stall_type": return (string)value;
                }
            }
            return string.Empty;
        }
    }
}
