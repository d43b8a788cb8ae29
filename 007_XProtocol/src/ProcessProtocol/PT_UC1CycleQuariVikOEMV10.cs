/*
 * Implements the protocol handler for one controller type that reports a single temperature
 * (register 220, scaled by 0.1, with its setpoint in register 200) and an alarm bit word in
 * register 219. A lazily created singleton builds the measurement list `_mi` and the alarm bit
 * table once. Every other method walks these two lists, so trend log slots, Excel column spans and
 * print widths all follow from them. Raw packets are read by register number through CalAddress,
 * while `recent_data` is indexed from register 200, so register 220 maps to index 20.
 * TrendDataLogging accumulates values over a period; SummaryTrendData then turns them into
 * statistics and clears the controller's buffer for the next period.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Util;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XControls;
using OfficeOpenXml;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using DynamicDataDisplay.PointMarkers;
using System.Windows.Controls;
using DynamicDataDisplay;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Drawing;

namespace XProtocol.ProcessProtocol
{
    // United Cube One Cycle Separation 
    class PT_UC1CycleQuariVikOEMV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton

        /// <summary>
        /// Marked volatile so that a thread skipping the lock in Instance sees the fully built
        /// object written inside it.
        /// </summary>
        static volatile PT_UC1CycleQuariVikOEMV10 _instance = null;
        static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check avoids taking the lock once the instance exists.
        /// The inner check stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_UC1CycleQuariVikOEMV10 Instance()
        {
            if(_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleQuariVikOEMV10();
                }
            }

            return _instance;
        }
        private PT_UC1CycleQuariVikOEMV10()
        {
            // The one measurement: raw register 220 times 0.1 gives degrees, e.g. raw 235 becomes
            // 23.5. UseSettingValue pulls the setpoint from register 200, so the Excel and print
            // layouts give this item two columns.
            _mi = new List<MeasurementItem>() {
                new MeasurementItem() { Address = 220, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = true }
            };

            _alarm_items = new List<AlarmItems>();
            // Alarm table for register 219, holding twelve entries. CheckWarningData tests each
            // entry's BitIndex in that register and reports a set bit under the entry's Index.
            var alarmItems = new AlarmItems(219);
            alarmItems.AddItem(0, 0, Res2Str("temper_sensor"));
            alarmItems.AddItem(1, 1, "U/C Fan EOCR");
            alarmItems.AddItem(2, 2, Res2Str("comp"));
            alarmItems.AddItem(3, 3, Res2Str("rp"));
            alarmItems.AddItem(4, 4, Res2Str("defrost_heater"));
            alarmItems.AddItem(6, 5, Res2Str("low_temper"));
            alarmItems.AddItem(7, 6, Res2Str("high_temper"));
            alarmItems.AddItem(8, 7, Res2Str("defrost_sensor"));
            alarmItems.AddItem(10, 8, "EKC 315");
            alarmItems.AddItem(11, 9, "OP");
            alarmItems.AddItem(12, 10, Res2Str("supercooling"));
            alarmItems.AddItem(13, 11, "INT");
            _alarm_items.Add(alarmItems);
        }
        #endregion

        /// <summary>
        /// Builds a log message for a setting written to the given register, choosing the wording
        /// by address. Addresses not listed, and enumerated values outside their cases, leave the
        /// result as an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string returnString = string.Empty;

            switch (address)
            {
                case 200: // 온도설정
                case 201: // 자리온도설정
                case 204: // 강 Pump Down 압력
                case 212: // 제상가능온도 센서
                case 214:
                case 216: // 제상 종료온도 설정
                case 217: // 제상 종료시간
                    // Plain numeric settings read "{name} {changed} : {value}{unit}", e.g. value 5
                    // with unit ℃ gives "... : 5℃".
                    returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202: // ARFT 압력설정
                case 203: // 저단축 압력설정
                case 205: // AAH 가열온도 설정
                case 206: // AAH 제상중 Pump Down 사용
                case 207: // Pump Down 차압차단
                case 208: // 강Pump Down 차압차단
                case 211: // 제상온도설정 
                case 213: // 제상가능 시간
                    // For these settings a value of 0 is reported as the "unused" text instead of
                    // a number.
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209: // 제상종료방식 
                    // Three-way selection: 0, 1 and 2 each map to a text; any other value falls
                    // through and returns empty.
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 210: // 제상모드 
                    // 0 means manual and 1 means auto; other values return empty.
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 215: // 팬 사용모드
                    {
                        // Any nonzero value counts as "used".
                        var useString = value == 0 ? Res2Str("unused") : Res2Str("used");
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), useString);
                    }
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Returns -1 when items is null; otherwise refills items with every set alarm bit and
        /// returns how many were found. Example: register 219 = 0x0041 has bits 0 and 6 set, so the
        /// two entries whose BitIndex is 0 and 6 are added. Dictionary.Add throws if two entries
        /// share an Index.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            
            int value = 0;
            foreach (var aItems in _alarm_items)
            {
                value = CalAddress.mGetConverterAddrToUInt16(data, (int)aItems.Address);
                foreach (var aItem in aItems.Items.Values)
                {
                    // Shifts the wanted bit down to position 0 and masks it off.
                    if (((value >> aItem.BitIndex) & 0x01) > 0)
                        items.Add(aItem.Index, aItem.ItemName);
                }
            }

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of status register 218 is the running flag; RunControl writes to this same
            // register.
            var run_info = CalAddress.mGetConverterAddrToUInt16(data, 218);
            return ((run_info & 0x0001) > 0);
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero value counts as a warning, including bits that have no entry in the
            // alarm table.
            var warning_info = CalAddress.mGetConverterAddrToUInt16(data, 219);
            return warning_info > 0;
        }

        public void TrendDataLogging(Controller controller)
        {
            // index is the item's position in `_mi` and selects its log slot. It advances even
            // when an item is skipped, so slots stay aligned with SummaryTrendData.
            var index = 0;
            foreach (var trend_info in _mi)
            {
                if (trend_info.CheckUsing)
                {
                    // Gated items are accumulated only while the gating register, also offset from
                    // 200, equals UseValue.
                    if (controller.recent_data[trend_info.UseAddress - 200] == trend_info.UseValue)
                    {
                        AccumTrend(
                            controller: controller,
                            recent_data_index: trend_info.Address - 200,
                            multiply: trend_info.Multiply,
                            log_index: index
                        );
                    }
                }
                else
                {
                    AccumTrend(
                            controller: controller,
                            recent_data_index: trend_info.Address - 200,
                            multiply: trend_info.Multiply,
                            log_index: index
                        );
                }

                index++;
            }
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            var trendLogItems = new TrendLogItems(controller);
            var index = 0;
            foreach (var trend_info in _mi)
            {
                // The setpoint is scaled by a fixed 0.1 rather than by the item's Multiply; the
                // two match for this item. Items without a setpoint pass 0.0 and a false flag.
                StatTrendData(
                    controller: controller,
                    trends: trendLogItems,
                    address: trend_info.Address,
                    log_index: index,
                    round: MultiplyToRoundNumber(trend_info.Multiply),
                    setting_value: trend_info.UseSettingValue ? (double)controller.recent_data[trend_info.SettingAddress - 200] * 0.1 : 0.0d,
                    bValidSettingValue: trend_info.UseSettingValue
                );
                index++;
            }

            // Clearing must come after the statistics are taken, or the period's samples would be
            // lost. Resetting the start time begins the next logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// `datum` is the first worksheet column for this controller: the layout is drawn first,
        /// then the values. On success datum advances by the columns used (2 per item with a
        /// setpoint, else 1, so 2 here). Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                int datumOffset = 0;
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue) datumOffset += 2; else datumOffset++;
                }

                datum += datumOffset;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup retTrendGroup = new ExcelTrendGroup();
            retTrendGroup.GroupTitle = controller.Name;
            ExcelTrenditems items = null;

            // Each item becomes a group with a measure series, plus a setting series flagged true
            // when the item has a setpoint.
            foreach (var trend_info in _mi)
            {
                if (trend_info.UseSettingValue)
                    items = new ExcelTrenditems(trend_info.Name, new ExcelTrenditem(Res2Str("measure"), trend_info.Address, false), new ExcelTrenditem(Res2Str("setting"), trend_info.Address, true));
                else
                    items = new ExcelTrenditems(trend_info.Name, new ExcelTrenditem(Res2Str("measure"), trend_info.Address, false));

                retTrendGroup.list.Add(items);
            }

            return retTrendGroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes (row, column), so rows 4–6 are headers and `mergeRow` actually
        /// tracks columns. `valueRow` is the controller's column span minus one: 2 − 1 = 1 here.
        /// Returns without drawing when the worksheet is null.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            var mergeRow = 0;
            var address = string.Empty;
            var valueRow = 0;

            foreach (var item in _mi)
            { 
                valueRow += item.UseSettingValue ? 2 : 1;
            }
            valueRow--;

            //// Controller Name
            mergeRow = datum + valueRow;
            // Row 4 holds the controller name merged across all of its columns, e.g. columns 10–11
            // when datum is 10.
            address = ExcelCellBase.GetAddress(4, datum, 4, mergeRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            ///// Measurement Name
            mergeRow = datum;
            foreach(var item in _mi)
            {
                // For an item with a setpoint, the pre-increment extends the merge one column
                // further. The later increment then moves to the next item's first column: datum
                // 10 merges row 5 columns 10–11, and the next item starts at 12.
                address = ExcelCellBase.GetAddress(4 + 1, mergeRow, 4 + 1, item.UseSettingValue ? ++mergeRow: mergeRow);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                mergeRow++;
            }

            // setting measure
            mergeRow = datum;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Row 6 gets the "setting" label in the item's first column and "measure" in
                    // the next, each column set to width 9.
                    address = ExcelCellBase.GetAddress(6, mergeRow);
                    SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(mergeRow).Width = 9;
                    mergeRow += 1;
                }
                address = ExcelCellBase.GetAddress(6, mergeRow);
                SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(mergeRow).Width = 9;
                mergeRow += 1;
            }


            // Around border
            mergeRow = datum + valueRow;
            // Outlines the block from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // controller's columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, mergeRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, mergeRow), ExcelBorderStyle.Thin);

            // Vertical border
            mergeRow = datum + valueRow;
            address = ExcelCellBase.GetAddress(5, datum, 5, mergeRow);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Internal border
            mergeRow = datum;
            mergeRow += valueRow;
            address = ExcelCellBase.GetAddress(6, datum, 6, mergeRow);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Horizontal border
            mergeRow = datum;
            address = ExcelCellBase.GetAddress(6, mergeRow, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), mergeRow);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starts one column before datum so that adding the item's width lands on its last
            // column. There a thin right border separates items. A dotted left border on that
            // column splits setting from measure for items with a setpoint.
            mergeRow = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) mergeRow += 2; else mergeRow++;
                address = ExcelCellBase.GetAddress(5, mergeRow, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), mergeRow);

                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            mergeRow = datum + valueRow;
            // Dotted lines under record rows 7 through COUNT + 5; the last record row relies on
            // the outer border instead.
            for (var i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, mergeRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values starting at its first column. Advancing the local copy
        /// of datum does not affect the caller.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach(var trend_info in _mi)
            {
                ExcelPrintLogValues(ws, logValues, address: trend_info.Address, col: datum, bUsedSetup: trend_info.UseSettingValue);
                if (trend_info.UseSettingValue) datum += 2; else datum++;
            }
        }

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

        /// <summary>
        /// An index past the end returns 65535 as a no-item marker; a negative index is not checked
        /// and would throw.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            if (_mi.Count <= index) return 65535;
            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // Returns -1, and the two methods below return null and false, so this type supplies
            // no polling frames or receive checks of its own.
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
        /// Allows 100 units per item with a setpoint and 50 otherwise, which is 100 for this single
        /// item.
        /// </summary>
        public int GetPrintPageWidth()
        {
            var pageWidth = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) pageWidth += 100; else pageWidth += 50;
            }

            return pageWidth;
        }

        /// <summary>
        /// Draws four bands downward from y = 70: the controller name (height 30, across the full
        /// page width), item names, setting/measure labels, then values. Each column step is 50, or
        /// 100 for items with a setpoint.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            var columnItemStartPointX = 0;
            var columnItemStartPointY = 70;
            var pageWidth = GetPrintPageWidth();
            var widthShort = 50;
            var widthLong = widthShort * 2;
            var heightShort = 20;
            var heightLong = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, columnItemStartPointY, pageWidth, heightLong, mSFAlignmentCenter);
            columnItemStartPointY += heightLong;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + columnItemStartPointX, columnItemStartPointY, widthLong, heightShort, mSFAlignmentCenter);
                    columnItemStartPointX += widthLong;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + columnItemStartPointX, columnItemStartPointY, widthShort, heightShort, mSFAlignmentCenter);
                    columnItemStartPointX += widthShort;
                }
            }
            columnItemStartPointY += heightShort;

            columnItemStartPointX = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + columnItemStartPointX, columnItemStartPointY, widthShort, heightShort, mSFAlignmentCenter);
                    columnItemStartPointX += widthShort;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + columnItemStartPointX, columnItemStartPointY, widthShort, heightShort, mSFAlignmentCenter);
                    columnItemStartPointX += widthShort;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + columnItemStartPointX, columnItemStartPointY, widthShort, heightShort, mSFAlignmentCenter);
                    columnItemStartPointX += widthShort;
                }
            }
            columnItemStartPointY += heightShort;

            var valueItemStartPointY = columnItemStartPointY;
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, columnItemStartPointY, item.UseSettingValue, PageNo);
                // leftOffset moves right by each item's width, matching the header columns drawn
                // above.
                if (item.UseSettingValue) leftOffset += widthLong; else leftOffset += widthShort;
            }
        }
        #region 상세정보 화면을 정의합니다

        /// <summary>
        /// Builds the matching detail view and initializes its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            var baseDetailView = new DV_UC1CycleQuariVikOEMV10(controller);
            baseDetailView.InitializeUI();

            return baseDetailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Only the temperature label is filled in; the remaining text fields are empty.
            return new ControllerItem
            (
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                1,
                false,
                false,
                false,
                false
            );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            var data = new byte[0x02];
            // Read as signed so that sub-zero readings stay negative: raw −185 becomes "-18.5℃".
            var recentTemper = (short)CalAddress.mGetConverterAddrToInt16(packet, 220);

            item.Value1Current = string.Format("{0:F1}℃", (double)recentTemper * 0.1);

            var runInfo = CalAddress.mGetConverterAddrToUInt16(packet, 218);
            // Bit 1 of status register 218 is the defrost flag; running and warning are copied
            // from the controller's stored state rather than from this packet.
            item.IsDefrosting = (runInfo & 0x0002) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are delegated to the shared processor.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #region 냉각기 기능 및 Control 정보를 정의합니다

        public void RunControl(Controller controller, bool bRun)
        {
            var process = XProtocolManager.Instance();
            // Sends the run/stop change through the shared protocol manager against register 218,
            // passing "Run"/"Stop" as the texts for the two states.
            process.ChangeBit(controller, Res2Str("run_handling"), 218, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
