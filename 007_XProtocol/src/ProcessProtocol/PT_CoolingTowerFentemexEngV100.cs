/*
 * Handles one kind of cooling-tower controller as a single shared instance whose register
 * addresses start at 200, so a raw address minus 200 is its index into the controller's recent
 * data. It builds log text for changed settings, decodes the run and warning registers, and
 * collects and summarizes trend data for its two temperature items. It lays out Excel and printed
 * reports whose column widths depend on each item's setting flag, refreshes the UI, and sends run
 * and clock commands. The `_mi` list, built in the constructor, is walked in the same order
 * everywhere, so an item's position doubles as its trend index.
 */
using System;
using System.Linq;
using Common;

namespace XProtocol.ProcessProtocol
{
    class PT_CoolingTowerFentemexEngV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // 해당 클래스 Instance 생성 (Static Singleton)
        public static PT_CoolingTowerFentemexEngV100 Instance()
        {
            // Double-checked locking: the unlocked test skips the lock once the instance exists,
            // and the second test inside the lock stops two threads that both saw null from each
            // building an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_CoolingTowerFentemexEngV100();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Volatile, so a thread that sees a non-null reference in the unlocked check also sees the
        /// finished constructor writes.
        /// </summary>
        private static volatile PT_CoolingTowerFentemexEngV100 _instance = null;
        private static Object syncRoot = new Object();

        // Constructor
        private PT_CoolingTowerFentemexEngV100()
            : base()
        {
            // The order of `_mi` fixes each item's trend index, its report column order, and the
            // index that `GetTrendDataItemAddress` resolves.
            _mi = new System.Collections.Generic.List<MeasurementItem>();
            // A raw reading of 253 at address 249 becomes 25.3 ℃ through Multiply 0.1.
            // `UseAddress` 220 with `UseValue` 1 is the gate `TrendDataLogging` checks when the
            // item's `CheckUsing` is set.
            _mi.Add(new MeasurementItem { Address = 249, Name = Res2Str("inlet_temper"), Unit = "℃", Multiply = 0.1, UseAddress = 220, UseValue = 1 });
            _mi.Add(new MeasurementItem { Address = 250, Name = Res2Str("outlet_temper"), Unit = "℃", Multiply = 0.1, UseAddress = 221, UseValue = 1 });
        }

        #region IProcessProtocolData Members
        /// <summary>
        /// Turns a written register and its value into a log line. Addresses not listed in the
        /// switch fall through and yield an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strLog = System.String.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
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
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 234:
                case 235:
                case 253:
                case 254:
                    // Plain numeric settings echo the value with the unit appended directly. For
                    // example, value 30 with unit "℃" gives "name changed : 30℃", where "changed"
                    // is the resource text.
                    strLog = System.String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break; // pallete 등..

                // Two-state settings: 0 picks the first text and any other value the second. These
                // cases put two spaces after the item name, while the numeric case puts one.
                case 207: strLog = System.String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("inlet_temper_sensor") : Res2Str("outlet_temper_sensor")); break; // Pump 제어설정 온도센서
                // Same 0 versus non-zero split that `CheckWarningData` uses on register 208 to
                // choose its BMP/BSP or WMP/WSP labels.
                case 208: strLog = System.String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("brine") : Res2Str("cold_water")); break; // 제어설정 냉각매체선태
                case 209: strLog = System.String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("step1") : Res2Str("step2")); break; // 유량제어타입 
                // Registers 220 and 221 are also the `UseAddress` gates of the two measurement
                // items and the show flags in `UpdateUIForControllerItem`.
                case 220: // 입구온도 측정
                case 221: // 출구온도 측정
                    strLog = System.String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used")); break;
                case 233: // [Treat 변경] 입구온도 사용설정, 출구온도 사용설정 --> 0:미사용  1:사용
                    strLog = System.String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used")); break; // 입구온도 사용설정
            }

            return strLog;
        }
        #endregion

        #region Private Methods

        #endregion

        #region IProcessProtocolData Members
        /// <summary>
        /// Returns -1 when items is null, otherwise the number of active alarm bits it added.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, System.Collections.Generic.Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first because `Dictionary.Add` throws on a key already present, which would
            // happen when a caller reuses the dictionary.
            items.Clear();

            // Register 208 picks the label pair for bits 0 and 1: 0 gives BMP/BSP, any other value
            // gives WMP/WSP.
            int nControlType = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            string strHighLevel = System.String.Empty;
            string strLowLevel = System.String.Empty;
            if (nControlType == 0)
            {
                strHighLevel = "BMP"; strLowLevel = "BSP";
            }
            else
            {
                strHighLevel = "WMP"; strLowLevel = "WSP";
            }

            // Each of bits 0 to 8 maps to a fixed key 0 to 8. For example, 0x0011 adds key 0 (the
            // high-level label) and key 4 (the air-blow alarm), and the method returns 2.
            int values = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            if ((values & 0x0001) > 0) items.Add(0, strHighLevel);
            if ((values & 0x0002) > 0) items.Add(1, strLowLevel);
            if ((values & 0x0004) > 0) items.Add(2, "CMP");
            if ((values & 0x0008) > 0) items.Add(3, "CSP");

            if ((values & 0x0010) > 0) items.Add(4, Res2Str("air_blow_alarm"));
            if ((values & 0x0020) > 0) items.Add(5, Res2Str("heater_overheat"));
            if ((values & 0x0040) > 0) items.Add(6, Res2Str("water_flow"));
            if ((values & 0x0080) > 0) items.Add(7, Res2Str("inlet_temper_sensor"));
            if ((values & 0x0100) > 0) items.Add(8, Res2Str("outlet_temper_sensor"));

            return items.Count();
        }
        /// <summary>
        /// Running is bit 0 of register 238, the same register `RunControl` targets with
        /// `ChangeBit`.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int values = 0;

            values = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            return (values & 0x0001) > 0 ? true : false;
        }
        /// <summary>
        /// Any non-zero value in register 239 counts as a warning, without looking at which bits
        /// are set.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return Util.CalAddress.mGetConverterAddrToUInt16(data, 239) > 0 ? true : false;
        }
        #endregion

        #region IProcessProtocolData Members

        /// <summary>
        /// Accumulates the current value of each item into its trend slot. When `CheckUsing` is
        /// set, the item is skipped unless its use register equals `UseValue`. For example,
        /// `UseAddress` 220 reads `recent_data[20]`, and address 249 is passed as index 49.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int nIndex = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.CheckUsing)
                {
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, nIndex);
                    }
                }
                else { AccumTrend(controller, item.Address - 200, item.Multiply, nIndex); }
                // Incremented for skipped items too, so the slot index always equals the item's
                // position in `_mi`, which `SummaryTrendData` relies on.
                ++nIndex;
            }
        }

        /// <summary>
        /// Summarizes the accumulated values per item under the same index `TrendDataLogging` used.
        /// The rounding comes from `Multiply`, and the setting value is the setting register times
        /// 0.1 when `UseSettingValue` is set, otherwise 0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);
            int nIndex = 0;
            foreach (MeasurementItem item in _mi)
            {
                StatTrendData(controller, logItems, item.Address, nIndex, MultiplyToRoundNumber(item.Multiply),
                    item.UseSettingValue ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,
                    item.UseSettingValue);
                ++nIndex;
            }

            // Clearing the buffer and restarting the first-logging time makes each summary cover
            // only data accumulated since the previous one, so this call closes the current
            // period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return logItems;
        }

        /// <summary>
        /// Draws the header, writes the values, then advances the caller's column by 1 per item, or
        /// 2 when the item has a setting column. Two single-column items advance it by 2, so the
        /// next controller's block starts to the right.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum,
            Controller controller, System.Collections.Generic.Dictionary<ushort, LogValue[]> log)
        {
            // Any exception returns false. The column advance comes after both drawing calls, so a
            // failure leaves `datum` unchanged.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue)
                        datum = datum + 2; else datum = datum + 1; // 2 칸
                }
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Template columns for the two temperature addresses 249 and 250, in the same order as
        /// `_mi`.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                                        new Common.ExcelDraw.ExcelTrenditems[]
                                        {
                                            new Common.ExcelDraw.ExcelTrenditems(Res2Str("inlet_temper"), 249){ horizontalWidth = 10},
                                            new Common.ExcelDraw.ExcelTrenditems(Res2Str("outlet_temper"), 250){ horizontalWidth = 10},
                                        });
            return group;
        }

        /// <summary>
        /// EPPlus addresses are (row, column), so `datum` is this controller's first column. Rows 4
        /// to 6 are the header and record rows follow below.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int endRow = 0;
            string location = System.String.Empty;

            int merge = 0;
            foreach (MeasurementItem item in _mi)
            {
                // Total column count: 1 per item, or 2 when the item has a setting column.
                merge += item.UseSettingValue ? 2 : 1;
            }
            // Minus one because `endRow` is an inclusive last column. For example, two single
            // items at column 10 give `merge` 1, spanning columns 10 to 11.
            merge--; // 목록+1
            endRow = datum + merge;

            #region 1~2행
            // Controller Name
            location = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, endRow); // 첫행 병합
            // Row 4 is merged across all of this controller's columns to hold the controller name.
            ws.Cells[location].Merge = true;
            SetExcelText(ws, location, 10, System.String.Empty, true, ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName);

            endRow = datum;
            foreach (MeasurementItem item in _mi)
            {
                int startRow = endRow;
                // An item with a setting column gets its row-5 name cell merged across two
                // columns. Otherwise the name occupies one column.
                if (item.UseSettingValue) endRow++;
                location = OfficeOpenXml.ExcelCellBase.GetAddress(5, startRow, 5, endRow);
                ws.Cells[location].Merge = true;
                SetExcelText(ws, location, 10, System.String.Empty, false, ref excelFontColor, ref excelCellColor3,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    item.Name);
                endRow++;
            }
            // Row 6 labels, each 9 wide: "setting" then "measure" for two-column items, and only
            // "measure" for one-column items.
            endRow = datum;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    location = OfficeOpenXml.ExcelCellBase.GetAddress(6, endRow);
                    SetExcelText(ws, location, 9, System.String.Empty, false, ref excelFontColor, ref excelCellColor6,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                        OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                        Res2Str("setting"));
                    ws.Column(endRow).Width = 9;
                    endRow++;
                }
                location = OfficeOpenXml.ExcelCellBase.GetAddress(6, endRow);
                SetExcelText(ws, location, 9, System.String.Empty, false, ref excelFontColor, ref excelCellColor6,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
                ws.Column(endRow).Width = 9;
                endRow++;
            }
            // Thin outline whose four corner cells run from row 4 down to row 6 plus the record
            // count, across columns `datum` to `datum + merge`.
            endRow = datum + merge;

            // 테두리
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(4, endRow),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            endRow = datum + merge;
            location = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, endRow);
            // Row 5, the item-name row, gets thin top and bottom lines across every column of the
            // block.
            ws.Cells[location].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[location].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            endRow = datum; // 1행
            endRow += merge; // 2행
            location = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, endRow);
            // A thin line under row 6 separates the labels from the record rows.
            ws.Cells[location].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            endRow = datum; // 1행
            location = OfficeOpenXml.ExcelCellBase.GetAddress(6, endRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
            // Dotted right edge on the first column for rows 6 and down. The loop below runs
            // later, so its thin right edge replaces this one when the first item ends in that
            // column.
            ws.Cells[location].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starts one column before the block so each step lands on an item's last column.
            // Example at column 10 with two single items: columns 10 and 11 get thin right edges.
            endRow = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) endRow += 2; else endRow++;

                location = OfficeOpenXml.ExcelCellBase.GetAddress(5, endRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endRow);
                ws.Cells[location].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                // For two-column items, the dotted left edge on the measure column divides it from
                // the setting column.
                if(item.UseSettingValue)
                    ws.Cells[location].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
            endRow = datum + merge; // 1행
            // Dotted lines under record rows 7 through 5 plus the record count. The last record
            // row is left to the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                location = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, endRow);
                ws.Cells[location].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// `datum` is a local copy here. It steps with the same 1-or-2 rule as the public method so
        /// each item's values land under its own header columns.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum,
            System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2; else datum++; // 2 칸
            }
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it returns the names in `_mi` order, so list
        /// index i matches `GetTrendDataItemAddress(i)`.
        /// </summary>
        public int GetTrendDataItems(Controller controller, System.Collections.Generic.List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            foreach(MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of `_mi`.
            if (_mi.Count <= index) return 0xFFFF;
            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // Polling is not used by this handler: the count is -1, packets are null and received
            // data is not accepted.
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

        #endregion

        #region IProcessProtocolData Members

        /// <summary>
        /// 50 units per single-column item and 100 per item with a setting column. Two single items
        /// give 100, the width of the printed title bar.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) width += 100; else width += 50;
            }
            return width;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller,
            System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // --------------------------
            // Controller Name
            // --------------------------
            // [item name][item name][item name] ...
            // ------------------------------------------
            // [setting][ measure][setting][ measure] ...
            // ------------------------------------------
            // [setting][ measure][setting][ measure] ...
            // ------------------------------------------
            int dx = 0, dy = 70;
            // Title row spans the whole block width. The headers occupy y 100 to 140, and data
            // starts at y 140 (70 + 30 + 20 + 20).
            int pageWidth = GetPrintPageWidth();
            int base_cell_width = 50;
            int arg_cell_width = base_cell_width * 2;
            int row_height = 20;
            int title_height = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                leftOffset, dy, pageWidth, title_height, mSFAlignmentCenter);
            dy += title_height;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + dx, dy, arg_cell_width, row_height, mSFAlignmentCenter);
                    dx += arg_cell_width; // 50 * 2
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + dx, dy, base_cell_width, row_height, mSFAlignmentCenter);
                    dx += base_cell_width; // 50 * 1
                }
            }
            dy += row_height;
            dx = 0;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + dx, dy, base_cell_width, row_height, mSFAlignmentCenter);
                    dx += base_cell_width;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + dx, dy, base_cell_width, row_height, mSFAlignmentCenter);
                    dx += base_cell_width; // 50 * 2
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + dx, dy, base_cell_width, row_height, mSFAlignmentCenter);
                    dx += base_cell_width; // 50 * 1
                }
            }
            dy += row_height;
            int firstRow = dy;

            // 구분
            foreach (MeasurementItem item in _mi)
            {
                // `leftOffset` moves right by each item's width, so each item's values print under
                // the header cells drawn above.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, dy, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += arg_cell_width; // 50 * 2
                else leftOffset += base_cell_width; // 50 * 1
            }
        }
        #endregion

        #region IProcessProtocol Members

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // J1, A3000, CTDDC100.V100-001
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_CoolingTowerFentemexEngV100(controller);
            // The view is initialized here, so callers receive it ready to show.
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("inlet_temper"), "℃", Res2Str("outlet_temper"), "℃", "", "", "", "",
                2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Show flags come from use registers 220 and 221. Values are read as signed 16-bit, so
            // a raw -15 displays as "-1.5℃".
            item.IsShowValue1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 220) > 0 ? true : false;
            short cv = Util.CalAddress.mGetConverterAddrToInt16(packet, 249);
            item.Value1Current = System.String.Format("{0:F1}℃", cv * 0.1);

            item.IsShowValue2 = Util.CalAddress.mGetConverterAddrToInt16(packet, 221) > 0 ? true : false; ;
            cv = Util.CalAddress.mGetConverterAddrToInt16(packet, 250);
            item.Value2Current = System.String.Format("{0:F1}℃", cv * 0.1);

            // Running and warning come from the controller's stored state, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated entirely to another shared handler.
            XProtocol.FPPProcess.FPP_CTDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region Controlling

        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears the run bit in register 238, with "Run" or "Stop" as the logged
            // state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 238, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes seven registers starting at 240 in this order: hour, minute, second, day, month,
        /// year minus 2000, weekday. If no packet is built, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            System.DateTime now = System.DateTime.Now;
            // 240 ~ 246 Address for RTC
            byte[] packet = GetFC16Packet(controller.ID, 240, new int[]{
                now.Hour, now.Minute, now.Second, 
                now.Day, now.Month, now.Year - 2000, DayOfWeekToInt(now.DayOfWeek) /*일요일부터 시작 Day of Week*/});
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Sunday is 0 through Saturday 6, which are also the numeric values of `System.DayOfWeek`.
        /// The fallback 0 is reached only for values outside the enum.
        /// </summary>
        private int DayOfWeekToInt(System.DayOfWeek dow)
        {
            switch (dow)
            {
                case System.DayOfWeek.Sunday: return 0;
                case System.DayOfWeek.Monday: return 1;
                case System.DayOfWeek.Tuesday: return 2;
                case System.DayOfWeek.Wednesday: return 3;
                case System.DayOfWeek.Thursday: return 4;
                case System.DayOfWeek.Friday: return 5;
                case System.DayOfWeek.Saturday: return 6;
            }
            return 0;
        }

        #endregion
    }
}
