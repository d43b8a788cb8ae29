/*
 * Turns the register block of an odor-detector controller into warnings, trend logs, daily Excel
 * and print reports, list-view values and export records, and sends run and clock commands back.
 * One shared instance holds a single polled block and twelve measurement items. Every trend,
 * summary, Excel and print method walks that item list in the same order, so an item's list index,
 * its trend slot and its report column line up. recent_data[n] holds register 200+n. Status bits
 * in registers 241, 245 and 260 decide the warning list, the running flag and which gas groups are
 * logged, shown or exported.
 */
namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Common;
    using Util;
    using Common.ExcelDraw;
    using XControls;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    /// <summary>
    /// 악취검출 RSM-ODOR-A1
    /// </summary>
    public class PT_OdorDetection_V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Kept volatile so that the reference published inside the lock in Instance is seen as
        /// fully built by threads that read it without locking.
        /// </summary>
        private static volatile PT_OdorDetection_V101 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_OdorDetection_V101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_OdorDetection_V101();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object; the polling and item lists are
        /// built once here and never changed afterwards.
        /// </summary>
        private PT_OdorDetection_V101()
        {
            _polling = new List<PollingItem>();
            // Function 3 reads 102 registers from 200, which covers 200 to 301, so the
            // measurements at 220 to 234 and the status registers 241, 245 and 260 all arrive in
            // one response.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 102 });

            _mi = new List<MeasurementItem>();
            // Multiply scales the raw register: raw 253 at address 220 becomes 25.3 ppm.
            // UseSettingValue is false on every item, so each item takes one Excel column and 50
            // print pixels, and its SettingAddress is never read.
            _mi.Add(new MeasurementItem { Address = 220, Name = Res2Str("ammonia_in_cattle_shed"), Unit = "ppm", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, });
            _mi.Add(new MeasurementItem { Address = 221, Name = Res2Str("hydrogen_sulfide_in_axons"), Unit = "ppm", Multiply = 0.01, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 222, Name = Res2Str("carbon_monoxide_in_axon"), Unit = "ppm", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 223, Name = Res2Str("external_ammonia"), Unit = "ppm", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 224, Name = Res2Str("external_hydrogen_sulfide"), Unit = "ppm", Multiply = 0.01, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 225, Name = Res2Str("external_carbon_monoxide"), Unit = "ppm", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 226, Name = Res2Str("ammonia_now"), Unit = "ppm", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, });
            _mi.Add(new MeasurementItem { Address = 227, Name = Res2Str("hydrogen_sulfide_at_present"), Unit = "ppm", Multiply = 0.01, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 228, Name = Res2Str("carbon_monoxide_at_present"), Unit = "ppm", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            // Unlike the other items, the TVOC name is not localized, and TrendDataLogging reads
            // its value through a separate converter call rather than through AccumTrend.
            _mi.Add(new MeasurementItem { Address = 231, Name = "TVOC", Unit = "ppm", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 233, Name = Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, });
            _mi.Add(new MeasurementItem { Address = 234, Name = Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false, });
        }
        /// <summary>
        /// Builds the log text for a written setting. Address 250 with value 12 and unit ppm gives
        /// "name changed : 12ppm". For 255, 258 and 262 a zero is shown as unused instead of a
        /// number, and any address not listed gives an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 256:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 255:   // 0:해제 1:발생  (On/Off)
                case 258:
                case 262:
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Each set bit in register 241 adds one entry keyed by its bit number, and the count is
        /// returned. For example, 0x0A81 sets bits 0, 7, 9 and 11, which adds PT1 and the ammonia,
        /// hydrogen sulfide and carbon monoxide sensor entries and returns 4. Bits 12 to 15 add
        /// nothing.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which keeps it apart from 0, the result for no active
            // faults; the list is cleared so that earlier results never carry over.
            if (items == null) return -1;
            items.Clear();

            int val = CalAddress.mGetConverterAddrToUInt16(data, 241);
            if ((val & 0x01) > 0) items.Add(0, "PT1");
            if (((val >> 1) & 0x01) > 0) items.Add(1, "PT2");
            if (((val >> 2) & 0x01) > 0) items.Add(2, "NTC");
            if (((val >> 3) & 0x01) > 0) items.Add(3, "INT_NTC");
            if (((val >> 4) & 0x01) > 0) items.Add(4, "AI1");
            if (((val >> 5) & 0x01) > 0) items.Add(5, "AI2");
            if (((val >> 6) & 0x01) > 0) items.Add(6, Res2Str("ammonia_sensor_communication"));
            if (((val >> 7) & 0x01) > 0) items.Add(7, Res2Str("ammonia_sensor"));
            if (((val >> 8) & 0x01) > 0) items.Add(8, Res2Str("hydrogen_sulfide_sensor_communication"));
            if (((val >> 9) & 0x01) > 0) items.Add(9, Res2Str("hydrogen_sulfide_sensor"));
            if (((val >> 10) & 0x01) > 0) items.Add(10, Res2Str("carbon_monoxide_sensor_communication"));
            if (((val >> 11) & 0x01) > 0) items.Add(11, Res2Str("carbon_monoxide_sensor"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 1 of register 245 is tested: 0x0002 means running and 0x0001 does not. It
            // is the same bit that RunControl writes.
            int val = CalAddress.mGetConverterAddrToInt16(data, 245);
            if (((val >> 1) & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero value in register 241 counts as a warning, including bits 12 to 15, for
            // which CheckWarningData lists nothing.
            if (CalAddress.mGetConverterAddrToUInt16(data, 241) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Bits 3, 4 and 5 of register 260 (recent_data[60]) enable the ammonia, hydrogen sulfide
        /// and carbon monoxide groups. A group whose bit is clear adds no samples to its three
        /// trend slots for this call.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            bool b1 = (controller.recent_data[60] & 0x8) > 0;
            bool b2 = (controller.recent_data[60] & 0x10) > 0;
            bool b3 = (controller.recent_data[60] & 0x20) > 0;

            if (b1) // 악취검출기 - 암모니아센서
            {
                // Offset 20 is register 220, scaled by 0.1, into slot 0. Each slot number must
                // equal the item's index in _mi, because SummaryTrendData passes that index when
                // it reads the slots back.
                AccumTrend(controller, 20, 0.1, 0);     // 축사 내 암모니아 - 현재값
                AccumTrend(controller, 23, 0.1, 3);     // 外 암모니아
                AccumTrend(controller, 26, 0.1, 6);     // 암모니아 현재
            }
            if (b2) // 악취검출기 - 황화수소 센서
            {
                AccumTrend(controller, 21, 0.01, 1);    // 축사 내 황화수소 - 현재값
                AccumTrend(controller, 24, 0.01, 4);    // 外 황화수소
                AccumTrend(controller, 27, 0.01, 7);    // 황화수소 현재
            }
            if (b3) // 악취검출기 - 일산화탄소 센서
            {
                AccumTrend(controller, 22, 1.0, 2);     // 축사 내 일산화탄소 - 현재값
                AccumTrend(controller, 25, 1.0, 5);     // 外 일산화탄소 -
                AccumTrend(controller, 28, 1.0, 8);     // 일산화탄소 현재
            }

            // 악취검출기 - TVOC센서
            double tvoc = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 231);
            // TVOC is read from register 231 with the block starting at 200, and it is logged into
            // slot 9 without scaling. No sensor bit gates it, so it is logged on every call.
            AccumTrend_Value(controller, tvoc, 9);      // TVOC

            // Registers 233 and 234 fill slots 10 and 11 on every call, whatever the sensor bits
            // are.
            AccumTrend(controller, 33, 0.1, 10);        // 온도
            AccumTrend(controller, 34, 0.1, 11);        // 습도
        }

        /// <summary>
        /// Computes statistics for each item in _mi order, using the list position as the trend
        /// slot. The rounding comes from the item multiplier: 0.01 rounds to two decimals in the
        /// same way the raw values were scaled.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems statLog = new TrendLogItems(controller);

            int index = 0;
            foreach (var item in _mi)
            {
                StatTrendData(controller, statLog, item.Address, index, MultiplyToRoundNumber(item.Multiply),
                                item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0.0, item.UseSettingValue);
                index++;
            }
            // Clearing must come after the loop, because StatTrendData reads the buffered samples.
            // Resetting the start time opens the next logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return statLog;
        }

        /// <summary>
        /// datum is a starting column, because ExcelCellBase.GetAddress takes the row first. On
        /// success it moves right by one column per item, or two with a setting, which is 12 here,
        /// so the caller's next controller block starts beside this one.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                foreach(var item in _mi)
                {
                    // This is reached only if both drawing calls succeeded. After an exception
                    // datum is left unchanged and false is returned.
                    if (item.UseSettingValue) datum += 2;
                    else datum += 1;
                }
            }
            catch { return false; }
            
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The addresses here must match the _mi addresses, because exported trend data is
            // looked up by address.
            ExcelTrendGroup excelTG = new ExcelTrendGroup(
                    controller.Name,
                    new ExcelTrenditems(Res2Str("ammonia_in_cattle_shed"), 220) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("hydrogen_sulfide_in_axons"), 221) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("carbon_monoxide_in_axon"), 222) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("external_ammonia"), 223) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("external_hydrogen_sulfide"), 224) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("external_carbon_monoxide"), 225) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("ammonia_now"), 226) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("hydrogen_sulfide_at_present"), 227) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("carbon_monoxide_at_present"), 228) { horizontalWidth = 10.0 },
                    new ExcelTrenditems("TVOC", 231) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("current_temp"), 233) { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("current_humi"), 234) { horizontalWidth = 10.0 }
                );

            return excelTG;
        }

        /// <summary>
        /// Lays out the block sideways. Row 4 holds the merged controller name, row 5 the item
        /// names, row 6 the setting or measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the records. The variable named row holds a column
        /// number throughout.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int row = 0;
            string addr = string.Empty;
            int itemCnt = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) itemCnt += 2;
                else itemCnt += 1;
            }
            // Subtracting one turns the width into the offset of the last column: 12 items give
            // datum+11.
            itemCnt -= 1;
            row = datum + itemCnt;

            // 일보고 제어기 명칭 구역 타이틀
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목 표시
            row = datum;
            int cellWidth = 9;
            foreach (var item in _mi)
            {
                // For an item with a setting, the pre-increment spans the name over two columns
                // and moves row onto the second of them. The ++row below then steps past it.
                addr = ExcelCellBase.GetAddress(5, row, 5, (item.UseSettingValue ? ++row : row));
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                ++row;
            }

            row = datum;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    addr = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Because row is a column number here, this sets that column's width to 9.
                    ws.Column(row).Width = cellWidth;
                    ++row;
                }

                addr = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(row).Width = cellWidth;
                ++row;
            }

            // 바깥 보더라인
            row = datum + itemCnt;
            // The four corners span rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum
            // to datum+itemCnt, so the thin box encloses the whole controller block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            // 구역짓기 라인
            row = datum + itemCnt;
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += itemCnt;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            // Covers only the first item column, from row 6 to the last record row.
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            row = datum - 1;
            // Starting at datum-1 and stepping one or two columns puts row on each item's last
            // column. The thin right edge drawn there separates one item from the next.
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) row += 2;
                else row += 1;
                addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            row = datum + itemCnt;
            // The loop stops one short so that the last record row keeps the outer thin border
            // instead of a dotted one.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record whose bSet is true, writes its average in row 7+index of column col. The
        /// array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the indexing throws.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string addr = string.Empty;
                        for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
                        {
                            if (values[row].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + row, col);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[row].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same column stepping as ExcelBaseLayout. Values then fall under the matching
        /// item headers as long as both walk _mi in the same order.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum += 1;
            }
        }

        /// <summary>
        /// A null list returns -1. Otherwise the list is refilled with the item names in _mi order,
        /// so index i names trend slot i.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index past the end returns 0xFFFF instead of throwing. A negative index still
            // throws from the list indexer.
            if (_mi.Count <= index) return 0xFFFF;
            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // Returns -1 while exactly one polling block is defined, as it is here, and the block
            // count otherwise.
            if (_polling.Count == 1) return -1;
            return _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Builds a request only when more than one block is defined and the index is in range.
            // With the single block here, the result is null.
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
            return false;
        }

        /// <summary>
        /// Adds 50 for each plain item and 100 for each item with a setting: 12 × 50 = 600 here.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }
            return width;
        }

        /// <summary>
        /// Draws the name row (30 px) from top 70, then the item-name row and the label row (20 px
        /// each). Data therefore starts at 120, and each item column is drawn at leftOffset plus
        /// the widths of the items before it.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int left = 0;
            int top = 70;
            int width = GetPrintPageWidth();
            int height1 = 30;
            int height2 = 20;
            int height3 = 20;

            int colWidth = 50;
            int colWidth2 = colWidth * 2;

            // The name cell spans the full page width from GetPrintPageWidth, so it matches the
            // total of the column widths below.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, height1, mSFAlignmentCenter);

            top += height1;
            foreach (var items in _mi)
            {
                if (items.UseSettingValue)
                {
                    DrawTextWithRect(items.Name, g, mNormalFont, leftOffset + left, top, colWidth2, height2, mSFAlignmentCenter);
                    left += colWidth2;
                }
                else
                {
                    DrawTextWithRect(items.Name, g, mNormalFont, leftOffset + left, top, colWidth, height2, mSFAlignmentCenter);
                    left += colWidth;
                }
            }

            top += height2;
            left = 0;
            foreach(var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + left, top, colWidth, height3, mSFAlignmentCenter);
                    left += colWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, colWidth, height3, mSFAlignmentCenter);
                    left += colWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, colWidth, height3, mSFAlignmentCenter);
                    left += colWidth;
                }
            }

            top += height3;
            int tmpTop = top;
            // leftOffset is advanced in place, so item k of this set draws at the original offset
            // plus 50k.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += colWidth2;
                else leftOffset += colWidth;
            }
        }

        /// <summary>
        /// InitializeUI is called before returning, so callers get a view that is ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detail = new XProtocol.DetailView.DV_OdorDetection_V101(controller);
            detail.InitializeUI();
            return detail;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three value slots are labeled ammonia, hydrogen sulfide and carbon monoxide, and
            // they show "-ppm" until UpdateUIForControllerItem fills them.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("ammonia"), "-ppm",
               Res2Str("hydrogen_sulfide"), "-ppm", Res2Str("carbon_monoxide"), "-ppm", "", "", 3, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Uses the same bits 3 to 5 of register 260 as TrendDataLogging to decide which of the
        /// three values to show. It reads the current registers 226 to 228, not the in-shed
        /// registers 220 to 222.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];

            short val = 0;
            string str = string.Empty;

            // 응답비트
            int val1 = CalAddress.mGetConverterAddrToUInt16(packet, 260);
            if (((val1 >> 3) & 0x01) > 0)
            {
                item.IsShowValue1 = true;
                // Raw 153 gives "15.3ppm". When the bit is clear, the flag is turned off but the
                // old text is kept.
                item.Value1Current = string.Format("{0:F1}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 226) * 0.1);
            }
            else
            {
                item.IsShowValue1 = false;
            }
            if (((val1 >> 4) & 0x01) > 0)
            {
                item.IsShowValue2 = true;
                // The factor 0.01 with two decimals turns raw 153 into "1.53ppm".
                item.Value2Current = string.Format("{0:F2}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 227) * 0.01);
            }
            else
            {
                item.IsShowValue2 = false;
            }
            if (((val1 >> 5) & 0x01) > 0)
            {
                item.IsShowValue3 = true;
                // The carbon monoxide register is shown unscaled, matching its 1.0 multiplier.
                item.Value3Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 228));
            }
            else
            {
                item.IsShowValue3 = false;
            }
            // The running and warning flags are copied from the controller rather than decoded
            // from this packet, and getting a packet at all marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes bit 1 of register 245, the bit that CheckControllerIsRunning reads back. bRun
            // true sets the bit and logs it as Run.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 245, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dt = System.DateTime.Now;
            // Writes seven registers from 200 in this order: hour, minute, second, day, month,
            // two-digit year (year minus 2000) and weekday numbered from Sunday as 0.
            byte[] buff = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek) });

            // If no packet can be built, nothing is queued.
            if (buff == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, buff, buff.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6. The default branch is reached only for values
        /// outside the defined DayOfWeek members.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default:return 0;
            }
        }

        /// <summary>
        /// Adds nothing when the controller is disconnected. Otherwise it always adds the TVOC,
        /// temperature and humidity records, and adds the ammonia and hydrogen sulfide records only
        /// when their sensor bits in register 260 are set. Every record gets the local time as
        /// yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if(controller.IsConnected)
            {
                // 0x8 is the ammonia bit, the same one that gates ammonia trend logging.
                if((controller.recent_data[60]&0x8) > 0)
                {
                    ICTData item = new ICTData();
                    item.EQPCode = ICTData.EQPCODE.ES04;
                    item.EQPName = controller.Name;
                    item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    item.Val1 = string.Format("{0:F1}", controller.recent_data[20] * 0.1);
                    // Val2 takes register 246, scaled by 0.1 and shown with one decimal. For
                    // hydrogen sulfide, register 248 is scaled by 0.01 in the same way.
                    item.Val2 = string.Format("{0:F1}", controller.recent_data[46] * 0.1);
                    item.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // The stall type is copied only when the key exists; InitAdditionalData seeds
                    // it so that the lookup normally succeeds.
                    if (controller.additional_List.ContainsKey("stall_type")) item.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(item);
                }

                if ((controller.recent_data[60] & 0x10) > 0)
                {
                    ICTData item = new ICTData();
                    item.EQPCode = ICTData.EQPCODE.ES12;
                    item.EQPName = controller.Name;
                    item.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                    item.Val1 = string.Format("{0:F2}", controller.recent_data[21] * 0.01);
                    item.Val2 = string.Format("{0:F2}", controller.recent_data[48] * 0.01);
                    item.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    if (controller.additional_List.ContainsKey("stall_type")) item.StallTypeCode = (string)controller.additional_List["stall_type"];

                    list.Add(item);
                }

                // TVOC is exported unscaled and with default number formatting, using the same
                // read as trend logging.
                double tvoc = CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 231);
                ICTData item13 = new ICTData();
                item13.EQPCode = ICTData.EQPCODE.ES13;
                item13.EQPName = controller.Name;
                item13.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                item13.Val1 = string.Format("{0}", tvoc);
                item13.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type")) item13.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item13);

                ICTData item1 = new ICTData();
                item1.EQPCode = ICTData.EQPCODE.ES01;
                item1.EQPName = controller.Name;
                item1.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                // Temperature and humidity come from registers 233 and 234, where the trend log
                // reads them.
                item1.Val1 = string.Format("{0:F1}", controller.recent_data[33] * 0.1);
                item1.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type")) item1.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item1);

                ICTData item2 = new ICTData();
                item2.EQPCode = ICTData.EQPCODE.ES02;
                item2.EQPName = controller.Name;
                item2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                item2.Val1 = string.Format("{0:F1}", controller.recent_data[34] * 0.1);
                item2.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type")) item2.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item2);
            }
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds the stall_type key so that later lookups find it.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the passed data. For any other key, obj stays null, and that null
        /// is stored under the key, overwriting any earlier value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object obj = null;
            switch (key)
            {
                case "stall_type":
                    obj = data;
                    break;
            }
            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = obj;
            else controller.additional_List.Add(key, obj);
        }
        /// <summary>
        /// Returns the stored stall_type cast to string; any other key, or a missing one, gives
        /// string.Empty.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)obj;
                }
            }
            return string.Empty;
        }
    }
}
