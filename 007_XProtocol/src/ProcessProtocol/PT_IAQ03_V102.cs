/*
 * Handles one air-quality controller that reports PM1.0, PM2.5 and PM10. A single read request
 * (function 3, 59 registers from address 200) is defined here; the replies are decoded for warning
 * bits, live display values and control-change log text. The same replies feed trend statistics,
 * an Excel daily sheet and a printed log page. The singleton's two lists, _polling and _mi, are
 * filled once in the constructor and only read afterwards. Every report method walks _mi in the
 * same order, so item indexes, Excel columns and print columns stay aligned.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Util;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.ProcessProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    public class PT_IAQ03_V102 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region implements singleton pattern
        /// <summary>
        /// Volatile, so a thread that skips the lock still sees a fully constructed instance once
        /// the field is non-null.
        /// </summary>
        private static volatile PT_IAQ03_V102 _instance = null;
        private static object syncRoot = new Object();

        public static PT_IAQ03_V102 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // outer check from each creating an instance.
                    if (_instance == null) _instance = new PT_IAQ03_V102();
                }
            }
            return _instance;
        }
        #endregion

        private PT_IAQ03_V102()
        {
            _polling = new List<PollingItem>();
            // With only this one entry, GetPollingDataCount reports -1 and GetPollingData returns
            // null for every index.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 59 });

            // List order fixes each item's trend index, Excel column and print column. Each item
            // takes one column because UseSettingValue is false, so SettingAddress is never read.
            _mi = new List<MeasurementItem>
            {
                new MeasurementItem() {Address = 208, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem() {Address = 209, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
                new MeasurementItem() {Address = 210, Name = "PM10", Unit = "㎍/㎥", Multiply = 1, SettingAddress = 200, UseSettingValue = false },
            };
        }

        /// <summary>
        /// Builds the log text for a write to a setting register; any address not listed returns an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;

            switch (address)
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
                        // For example, itemName "X", value 5 and unit "㎍/㎥" give "X <changed> :
                        // 5㎍/㎥", where <changed> is the localized resource text.
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 245:
                case 246:
                case 247:
                    // For these three registers a value of zero is logged as the localized
                    // "unused" text instead of a number.
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 248:
                    // Register 248 holds a channel code: 0 is unused and 1 to 3 name a PM channel.
                    // Any other value, such as 4, falls through and leaves ret empty.
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                    else if (value == 3)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Decodes register 220 as a bit field and fills items with one entry per set bit from 0 to
        /// 10, keyed by the bit number. It returns the entry count, or -1 when items is null. For
        /// example, 0x0009 sets bits 0 and 3 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first lets the same dictionary be reused; otherwise Add would throw on a
            // key already present from the previous call.
            items.Clear();

            int value = CalAddress.mGetConverterAddrToUInt16(data, 220);

            if ((value & 0x0001) > 0) items.Add(0, Res2Str("internal_sensor_module_comm"));
            if (((value >> 1) & 0x0001) > 0) items.Add(1, Res2Str("internal_sensor_module"));
            if (((value >> 2) & 0x0001) > 0) items.Add(2, Res2Str("pm10_max"));
            if (((value >> 3) & 0x0001) > 0) items.Add(3, Res2Str("pm25_max"));
            if (((value >> 4) & 0x0001) > 0) items.Add(4, Res2Str("pm100_max"));
            if (((value >> 5) & 0x0001) > 0) items.Add(5, Res2Str("pm_sensor_expiration_date"));
            if (((value >> 6) & 0x0001) > 0) items.Add(6, "EEPROM");
            // The resource text and the English suffix are joined with no separator.
            if (((value >> 7) & 0x0001) > 0) items.Add(7, Res2Str("internal_sensor_module") + "FAN SPEED HIGH");
            if (((value >> 8) & 0x0001) > 0) items.Add(8, Res2Str("internal_sensor_module") + "FAN SPEED LOW");
            if (((value >> 9) & 0x0001) > 0) items.Add(9, Res2Str("internal_sensor_module") + "TEMP HIGH");
            if (((value >> 10) & 0x0001) > 0) items.Add(10, Res2Str("internal_sensor_module") + "TEMP LOW");


            return items.Count();
        }

        /// <summary>
        /// Reports running for any data, since nothing in the reply is checked.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero value counts as a warning, including bits 11 to 15, which
            // CheckWarningData turns into no entries.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 220);

            // 경고 발생 시  
            if (value > 0) return true;

            return false;
        }


        /// <summary>
        /// Adds each item's current register to the trend accumulators. An item with CheckUsing set
        /// is only accumulated while its UseAddress register equals UseValue. The index still
        /// advances for skipped items, so each item keeps its own slot.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    // recent_data is indexed relative to the poll start address 200, so register
                    // 208 sits at index 8.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, index);
                    }
                }
                else
                {
                    AccumTrend(controller, item.Address - 200, item.Multiply, index);
                }
                index++;
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one TrendLogItems record per item and then ends the
        /// accumulation period. A setting value is register SettingAddress scaled by 0.1 only when
        /// UseSettingValue is set; otherwise 0 is passed.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems ti = new TrendLogItems(controller);

            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                StatTrendData(controller, ti, item.Address, i, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0, item.UseSettingValue);
                i++;
            }

            // Clearing must follow the statistics calls, or they would read an empty buffer. The
            // new start time marks the beginning of the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ti;
        }

        /// <summary>
        /// Draws this controller's block at column datum and advances datum past the columns it
        /// used: 3 here, one per item. Any exception returns false; when it happens before the
        /// loop, datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue == true)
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
        /// The column addresses match the _mi register addresses 208 to 210.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {

            ExcelTrendGroup trendData = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems("PM1.0", 208) { horizontalWidth = 10d },
                new ExcelTrenditems("PM2.5", 209) { horizontalWidth = 10d },
                new ExcelTrenditems("PM10", 210) { horizontalWidth = 10d }
                );

            return trendData;
        }

        #region private ExcelPrintData

        /// <summary>
        /// In ExcelCellBase.GetAddress the first argument is the row, so datum and the local named
        /// row are column numbers. Row 4 holds the merged controller name, row 5 the item names and
        /// row 6 the setting/measure tags. Record rows start at 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string addr = string.Empty;

            int measureItems = 0;
            foreach (MeasurementItem item in _mi)
            {
                measureItems = measureItems + (item.UseSettingValue ? 2 : 1);
            }
            // One less than the column count, so datum + measureItems is the block's last column.
            // With three single-column items it is 2, giving columns datum to datum+2.
            measureItems--;

            // controller name 세로 컬럼(1) merge
            row = datum + measureItems;
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // item 가로 컬럼 
            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                // For a setting item, ++row widens the merge to two columns; the row++ below then
                // moves past both.
                addr = ExcelCellBase.GetAddress(5, row, 5, item.UseSettingValue ? ++row : row);
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item.Name);
                row++;
            }

            // {설정/측정} tag
            row = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue == true)
                {

                    addr = ExcelCellBase.GetAddress(6, row);
                    SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));

                    // Here row is a column index, so this sets the width of the tag's column.
                    ws.Column(row).Width = 9; // 너비 조정
                    row++;
                }

                addr = ExcelCellBase.GetAddress(6, row);
                SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(row).Width = 9; // 너비 조정
                row++;
            }

            // border around (outline) 처리
            row = datum + measureItems;
            // The four addresses are the corner cells of the block, spanning rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and the block's first to last column.
            SetBorderAround(ws,
                                        ExcelCellBase.GetAddress(4, datum),
                                        ExcelCellBase.GetAddress(4, row),
                                        ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                        ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                        ExcelBorderStyle.Thin);

            // border between cells
            row = datum + measureItems;
            // Thin top and bottom borders frame the item-name row across the whole block.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;

            row += measureItems;
            // A thin line under the tag row separates the headers from the record rows.
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // border between contents column
            row = datum;

            // Dotted right border on the first column, from the tag row down to the last record
            // row.
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum makes row land on each item's last column after the
            // step below.
            row = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue == true)
                    row += 2;
                else
                    row += 1;

                // A thin right border closes each item's column group from row 5 down. For a
                // two-column setting item, a dotted left border on its last column splits the
                // setting and measure values.
                addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue == true)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }


            row = datum + measureItems;
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                // Dotted lines under record rows 7 onward; the last record row is skipped because
                // the outline already borders it.
                addr = ExcelCellBase.GetAddress(j + 7, datum, j + 7, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Writes the average of every record slot whose bSet flag is true into row i+7 of column
        /// col. It reads DAILY_REPORT_TOTAL_RECORD_COUNT slots from the array.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (!logValues.ContainsKey(address)) return;

            LogValue[] logItem = null;

            if (logValues.TryGetValue(address, out logItem))
            {
                if (logItem == null) return;

                string addr = string.Empty;

                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (logItem[i].bSet == true)
                    {
                        addr = ExcelCellBase.GetAddress(i + 7, col);
                        SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logItem[i].avg);

                    }
                }
            }
        }

        /// <summary>
        /// Passes each item its starting column and advances the local datum by the item's width: 2
        /// with a setting value, 1 without.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue == true)
                    datum += 2;
                else
                    datum += 1;
            }

        }

        #endregion

        #region TrendData

        /// <summary>
        /// Names are returned in _mi order, so a list position is a valid index for
        /// GetTrendDataItemAddress.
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

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned as the "no such item" value when the index is past the end.
            if (_mi.Count <= index) return 0xFFFF;

            return _mi[index].Address;
        }
        #endregion

        #region PollingData

        public int GetPollingDataCount()
        {
            // 하나만 있는 경우에는 -1을 넘겨주고, 사용하지 않음
            return (_polling.Count == 1) ? -1 : _polling.Count;
        }

        /// <summary>
        /// Returns a request only when more than one polling entry exists; with the single entry
        /// defined here it always returns null.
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
            else
                return null;

}

        /// <summary>
        /// Always false, whatever the packet holds.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region PrintLogData
        /// <summary>
        /// Width is 100 for an item with a setting value and 50 otherwise; three plain items give
        /// 150.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int retSize = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    retSize += 100;
                else
                    retSize += 50;
            }
            return retSize;
        }

        /// <summary>
        /// Draws the printed block at leftOffset: a 30-high title at y=70, then a 20-high item-name
        /// row and a 20-high setting/measure row. Data rows begin at y=120. Column widths follow
        /// the same 50/100 rule as GetPrintPageWidth, so the title spans exactly the item columns.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetSum = 0;
            int offsetListTop = 70;
            int printCellWidth = GetPrintPageWidth();
            int normalCellWidth = 50;
            int settingCellWidth = normalCellWidth * 2;
            int cellHeight = 20;
            int titleHeight = 30;

            DrawTextWithRect(
             controller.Name, g, mControllerNameFont,
             leftOffset, offsetListTop,
             printCellWidth, titleHeight, mSFAlignmentCenter);

            offsetListTop += titleHeight;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetSum, offsetListTop, settingCellWidth, cellHeight, mSFAlignmentCenter);
                    offsetSum += settingCellWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offsetSum, offsetListTop, normalCellWidth, cellHeight, mSFAlignmentCenter);
                    offsetSum += normalCellWidth;
                }
            }

            offsetListTop += cellHeight;
            offsetSum = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // 설정값, 측정값 두줄로 표현
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetSum, offsetListTop, normalCellWidth, cellHeight, mSFAlignmentCenter);
                    offsetSum += normalCellWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetSum, offsetListTop, normalCellWidth, cellHeight, mSFAlignmentCenter);
                    offsetSum += normalCellWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetSum, offsetListTop, normalCellWidth, cellHeight, mSFAlignmentCenter);
                    offsetSum += normalCellWidth;
                }

            }
            offsetListTop += cellHeight;
            var printBaseRow = offsetListTop;

            // leftOffset is a by-value parameter, so moving it to each item's column does not
            // affect the caller.
            foreach (MeasurementItem item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, offsetListTop, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += settingCellWidth;
                else
                    leftOffset += normalCellWidth;
            }

        }
        #endregion
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to show.
            BaseDetailView dv = new DV_IAQ03_V102(controller);
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three value texts start as "-㎍/㎥" placeholders until UpdateUIForControllerItem
            // fills in readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                        "PM1.0", "-㎍/㎥",
                        "PM2.5", "-㎍/㎥",
                        "PM10", "-㎍/㎥",
                        "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Clears the item's displayed values when the controller has not replied.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] val = new byte[2];
            string name = string.Empty;

            // Reads registers 208 to 210 as signed 16-bit values and prefixes each to "-㎍/㎥", for
            // example "12-㎍/㎥".
            item.Value1Current = String.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 208));
            item.Value2Current = String.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 209));
            item.Value3Current = String.Format("{0}-㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 210));
            item.IsRunning = true;
            // The warning flag is copied from the controller, not decoded from this packet.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go through the shared BaseFPPProcess instance with the raw
            // packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// No run/stop command is sent for this device.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {

        }

        /// <summary>
        /// No clock write is sent for this device.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }

    }
}
