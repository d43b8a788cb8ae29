/*
 * Serves one pump controller model whose two measurement items (registers 216 and 217, raw values
 * scaled by 0.1) are held in `_mi`. The order and `UseSettingValue` flags of that list drive the
 * daily Excel block, the trend template, the trend item indexes, the print width and the printed
 * log columns, so those outputs stay in step with each other. Status is read from register 0xF0
 * (running) and 0xF1 (warning bits), and commands go out through `XProtocolManager` for run/stop
 * and clock writes. The polling and receive-check hooks return fixed values (-1, null, false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using Common;
using Common.ExcelDraw;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    class PT_PUMP_WELRERIO_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Single shared instance; `volatile` makes a fully constructed object visible to other
        /// threads that read it outside the lock.
        /// </summary>
        private static volatile PT_PUMP_WELRERIO_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both passed the outer check from each creating an
        /// object.
        /// </summary>
        public static PT_PUMP_WELRERIO_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_PUMP_WELRERIO_V100();
                }
            }

            return _instance;
        }

        private PT_PUMP_WELRERIO_V100()
        {
            // Addresses 216 and 217 are 0xD8 and 0xD9, the same registers read in
            // `SummaryTrendData` and `UpdateUIForControllerItem`. List position is the trend index
            // used by `GetTrendDataItems` and `GetTrendDataItemAddress`.
            _mi = new List<MeasurementItem>()
            {
            new MeasurementItem() { Address = 216, Name = "외기온도", Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false },
            new MeasurementItem() { Address = 217, Name = "외기습도", Unit = "%", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false }
            };
        }

        /// <summary>
        /// Builds the log text for a value written to a register. Any address not matched below
        /// returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string s = string.Empty;

            switch (address)
            {
                case 0xF4:
                case 0xF5:
                case 0xF8:
                case 0xF9:
                case 0xFA:
                case 0xFB:
                case 0xFC:
                case 0xFD:
                case 0xFE:
                case 0xFF:
                    // Zero is shown as the "unused" resource text instead of a number. For
                    // example, value 5 with unit % gives the item name, the "changed" text and
                    // "5%".
                    if (value == 0)
                        s = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        s = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x112:
                case 0x113:
                case 0x11A:
                case 0x11B:
                case 0x11C:
                case 0x11D:
                    s = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These two registers act as on/off flags: 0 and 1 get fixed texts, and any other
                // value leaves the result empty. The same flags decide whether the values are
                // shown in `UpdateUIForControllerItem`.
                case 0x10A:
                case 0x10B:
                    if (value == 0)
                        s = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        s = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용함");
                    break;
            }

            return s;
        }

        /// <summary>
        /// Returns -1 when `items` is null; otherwise fills it with one entry per set alarm bit,
        /// keyed by bit index, and returns the entry count.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first because `Dictionary.Add` throws on a duplicate key, so refilling a
            // reused dictionary would fail without it.
            items.Clear();
            // Only bits 0, 1 and 8 to 11 of the 0xF1 word are named. For example, 0x0301 sets bits
            // 0, 8 and 9, giving three entries and a return of 3.
            int value = CalAddress.mGetConverterAddrToUInt16(data, 0xF1);
            if ((value & 0x01) > 0)
                items.Add(0, "외기온도센서점검");

            if ((value >> 1 & 0x01) > 0)
                items.Add(1, "외기습도센서점검");

            if ((value >> 8 & 0x01) > 0)
                items.Add(8, "냉수펌프점검");

            if ((value >> 9 & 0x01) > 0)
                items.Add(9, "순환펌프점검");

            if ((value >> 10 & 0x01) > 0)
                items.Add(10, "스페어펌프점검");

            if ((value >> 11 & 0x01) > 0)
                items.Add(11, "보일러점검");

            return (from o in items select o).Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Tests mask 0x02 in the second byte of register 0xF0's position in the packet.
            int pos = CalAddress.mGetConverterAddressPos((ushort)0xF0);
            if ((data[pos + 1] & 0x02) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos((ushort)0xF1);

            // Any nonzero bit in either byte of 0xF1 counts as a warning, including bits that
            // `CheckWarningData` gives no entry for.
            if (data[pos] > 0 || data[pos + 1] > 0)
                return true;
            else
                return false;
        }

        public void TrendDataLogging(Controller controller)
        {

            // Each slot is accumulated only when the matching `recent_data` entry is nonzero, with
            // offsets 16 and 17, scale 0.1 and trend slots 0 and 1.
            if (controller.recent_data[66] != 0)
                AccumTrend(controller, 16, 0.1, 0);
            if (controller.recent_data[67] != 0)
                AccumTrend(controller, 17, 0.1, 1);
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            // Statistics for 0xD8 and 0xD9 are computed into slots 0 and 1 before the buffer is
            // cleared. Reversing the order would summarize an emptied buffer.
            StatTrendData(controller, items, 0xD8, 0x00, 0x01, 0, false);
            StatTrendData(controller, items, 0xD9, 0x01, 0x01, 0, false);

            // Clearing and restamping the start time opens a new accumulation window for the next
            // summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the static frame and then the data for this controller. Any exception is swallowed
        /// and reported as false, and in that case `datum` is not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // 데일리 리포트인 경우
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // 두줄 건너띄어서 사용
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lays out a transposed block: row 4 holds the merged controller name, row 5 the item
        /// names, row 6 the setting/measure labels, and rows 7 through 6 +
        /// `DAILY_REPORT_TOTAL_RECORD_COUNT` the records. Each item takes one or two columns
        /// starting at `datum`.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int curRow = 0;
            string sAdder = string.Empty;
            int setValueRowCount = 0;

            // 값을 판단하여 셋팅값이 있는 측정값의 개수를 구한다.
            foreach (var item in _mi)
            {
                // Counts columns, two for an item with a setting value; despite the name this is a
                // column count.
                setValueRowCount += (item.UseSettingValue ? 2 : 1);
            }

            // Decremented to give the offset of the last column. Two single-column items give 2 -
            // 1 = 1, so the block spans `datum` to `datum`+1.
            setValueRowCount--;

            curRow = datum + setValueRowCount;

            sAdder = ExcelCellBase.GetAddress(4, datum, 4, curRow);
            ws.Cells[sAdder].Merge = true;
            SetExcelText(ws, sAdder, 10f, "", true,
                ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            curRow = datum;
            foreach (var item in _mi)
            {
                // For a setting item, the pre-increment widens the merge over two columns and
                // advances the counter. The `curRow++` below then moves past the item's last
                // column.
                sAdder = ExcelCellBase.GetAddress(5, curRow, 5, (item.UseSettingValue ? ++curRow : curRow));
                ws.Cells[sAdder].Merge = true;
                SetExcelText(ws, sAdder, 10f, "", false,
                    ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);
                curRow++;
            }

            curRow = datum;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    sAdder = ExcelCellBase.GetAddress(6, curRow);
                    SetExcelText(ws, sAdder, 9f, "", false,
                        ref BaseProcessProtocolData.excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // Sets the width of the column just labelled, since `curRow` counts columns
                    // here.
                    ws.Column(curRow).Width = 9;
                    curRow++;
                }

                sAdder = ExcelCellBase.GetAddress(6, curRow);
                SetExcelText(ws, sAdder, 9f, "", false,
                    ref BaseProcessProtocolData.excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(curRow).Width = 9;
                curRow++;
            }

            // 외각 라인 처리
            curRow = datum + setValueRowCount;

            // Thin outline from row 4 to the last record row, across the block's first to last
            // column.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, curRow),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, curRow),
                ExcelBorderStyle.Thin);

            // 항목명 상하단 테두리
            curRow = datum + setValueRowCount;
            // Thin top and bottom on the item-name row, across all of the block's columns.
            sAdder = ExcelCellBase.GetAddress(5, datum, 5, curRow);
            ws.Cells[sAdder].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sAdder].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 항목구분 하단 테두리
            curRow = datum;
            curRow += setValueRowCount;
            sAdder = ExcelCellBase.GetAddress(6, datum, 6, curRow);
            ws.Cells[sAdder].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 우측 테두리
            curRow = datum;
            // Dotted right border down the block's first column, from the label row to the last
            // record row.
            sAdder = ExcelCellBase.GetAddress(6, curRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, curRow);
            ws.Cells[sAdder].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            // Starts one column left of `datum` so that adding each item's width lands on that
            // item's last column. With `datum` 10 and two single-column items, that gives columns
            // 10 and 11.
            curRow = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    curRow += 2;
                else
                    curRow++;
                sAdder = ExcelCellBase.GetAddress(5, curRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, curRow);
                ws.Cells[sAdder].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                // For a setting item, the dotted left edge of its last column separates the
                // setting column from the measure column.
                if (item.UseSettingValue)
                    ws.Cells[sAdder].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // 아래쪽 ROW들 라인
            curRow = datum + setValueRowCount;
            // Dotted separators under every record row except the last, whose bottom edge comes
            // from the thin outline.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sAdder = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, curRow);
                ws.Cells[sAdder].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Hands each item its first column: the local copy of `datum` advances by the item's
        /// width, and the caller's value is untouched because it is passed by value.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            foreach(var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Builds one group per controller with one entry per item. A setting item gets a measure
        /// and a setting column that share the same address and differ only by the boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup tg = new ExcelTrendGroup();
            tg.GroupTitle = controller.Name;

            ExcelTrenditems tis = null;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    tis = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    tis = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }

                tg.list.Add(tis);

            }

            return tg;
        }

        /// <summary>
        /// Returns -1 for a null list; otherwise the names in `_mi` order, so a name's position is
        /// the index `GetTrendDataItemAddress` expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;


            items.Clear();
            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }

            return (from o in items select o).Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or past the end yields 0xFFFF. A negative index is not caught here and
            // reaches the `List` indexer, which throws `ArgumentOutOfRangeException`.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;

        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 100 units for a setting item and 50 otherwise, the same `fullWidth` and `halfWidth` used
        /// in `PrintLogData`. The current list gives 100.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// Draws top to bottom from y 70: the controller title (30 high, full page width), the
        /// item-name row at 100, the setting/measure row at 120, and the data columns from 140,
        /// which are handed to `PrintLogDataItem`.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int pageWidth = 0;

            int curRow = 70;
            int pageLeftOffset = leftOffset;

            int pageTotalWidth = GetPrintPageWidth();
            int halfWidth = 50, fullWidth = halfWidth * 2;
            int pageTitleHeight = 30;
            int pageColumnTitleHeight = 20;

            DrawTextWithRect(controller.Name, g,
                mControllerNameFont, pageLeftOffset, curRow, pageTotalWidth,
                pageTitleHeight,
                mSFAlignmentCenter);

            curRow += pageTitleHeight;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g,
                       mNormalFont, pageLeftOffset + pageWidth, curRow, fullWidth,
                       pageColumnTitleHeight,
                       mSFAlignmentCenter);
                    pageWidth += fullWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g,
                       mNormalFont, pageLeftOffset + pageWidth, curRow, halfWidth, pageColumnTitleHeight,
                       mSFAlignmentCenter);
                    pageWidth += halfWidth;
                }
            }

            curRow += pageColumnTitleHeight;

            // Reset so the label row starts at the same x as the item-name row and lines up under
            // it.
            pageWidth = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g,
                       mTimeFont, pageLeftOffset + pageWidth, curRow, halfWidth, pageColumnTitleHeight,
                       mSFAlignmentCenter);
                    pageWidth += halfWidth;

                    DrawTextWithRect(Res2Str("measure"), g,
                       mTimeFont, pageLeftOffset + pageWidth, curRow, halfWidth, pageColumnTitleHeight,
                       mSFAlignmentCenter);
                    pageWidth += halfWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g,
                       mTimeFont, pageLeftOffset + pageWidth, curRow, halfWidth, pageColumnTitleHeight,
                       mSFAlignmentCenter);
                    pageWidth += halfWidth;
                }
            }

            curRow += pageColumnTitleHeight;

            // Advances the left offset itself (a by-value copy) so each item's data starts at its
            // own column.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, pageLeftOffset, curRow, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    pageLeftOffset += fullWidth;
                else
                    pageLeftOffset += halfWidth;
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to
            // display.
            BaseDetailView dv = new DV_PUMP_WELRERIO_V100(controller);
            dv.InitializeUI();
            return dv;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Value labels and units match the two measurement items, and the remaining slots are
            // filled with empty strings, 2 and false flags.
            return new XControls.ControllerItem(controller.ConverterID,
                controller.ID,
                controller.Name,
                "외기온도",
                "℃",
                "외기습도",
                "%",
                "",
                "",
                "",
                "",
                2,
                false,
                false,
                false,
                false,
                false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Counterpart of `UpdateUIForControllerItem` for when the controller does not answer.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            short value;
            // A zero flag at 0x10A hides the first value. Otherwise the signed word at 0xD8 is
            // scaled by 0.1 with one decimal, so raw 253 shows as 25.3℃ and raw -52 as -5.2℃.
            value = CalAddress.mGetConverterAddrToInt16(packet, 0x10A);
            if (value == 0)
            {
                item.IsShowValue1 = false;
            }
            else
            {
                item.IsShowValue1 = true;
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xD8);
                item.Value1Current = String.Format("{0:F1}℃", value * 0.1);
            }

            // Same rule for the second value, flagged by 0x10B and read from 0xD9 as a percentage.
            value = CalAddress.mGetConverterAddrToInt16(packet, 0x10B);
            if (value == 0) 
            {
                item.IsShowValue2 = false;
            }
            else
            {
                item.IsShowValue2 = true;
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xD9);
                item.Value2Current = String.Format("{0:F1}%", value * 0.1);
            }
            
            item.ScheduleControl = controller.ScheduleControlUse;
            item.ShowDefrosting = false;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true because a packet was received; `NoReplyForControllerItem` handles the
            // opposite case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan processor instead of handling the panel per
            // protocol.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes mask 0x01 of register 0xF0, with the run-handling log label and "Run"/"Stop"
            // as the texts for true and false.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xF0, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Writes seven registers starting at 200: hour, minute, second, day, month, the year
            // as an offset from 2000, and the weekday from 0 to 6.
            byte[] packet = this.GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, this.DayOfWeekToInt(dt.DayOfWeek) });

            // Nothing is sent when no packet could be built.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6. The final return of 0 is reached only for a
        /// value outside the seven defined days.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
            }

            return 0;
        }

    }
}
