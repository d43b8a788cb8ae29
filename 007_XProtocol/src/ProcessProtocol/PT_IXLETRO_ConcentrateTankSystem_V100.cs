/*
 * Reads three temperatures, each scaled by 0.1, from packet words 201, 204 and 207, and alarm
 * flags from bit 0 of words 202, 205, 208 and 209. It presents them as list-item values, warnings,
 * trend statistics, daily Excel sheets and printed log pages. The _mi list built once in the
 * private constructor drives the trend, Excel and print output. Its order fixes each item's log
 * slot and column group, and each item's UseSettingValue flag decides whether the item takes one
 * column or two. TrendDataLogging accumulates samples into the controller's logging buffer until
 * SummaryTrendData turns them into statistics and clears that buffer.
 */
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using System.Windows;

namespace XProtocol.ProcessProtocol
{
    class PT_IXLETRO_ConcentrateTankSystem_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile so that a thread which sees a non-null reference in the unlocked check also
        /// sees the fully constructed object.
        /// </summary>
        private static volatile PT_IXLETRO_ConcentrateTankSystem_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists. The
        /// inner test, inside the lock, stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_IXLETRO_ConcentrateTankSystem_V100 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_IXLETRO_ConcentrateTankSystem_V100();
            return _instance;
        }


        private PT_IXLETRO_ConcentrateTankSystem_V100()
        {
            // Order matters: an item's position is its loggingDataForStatus slot in
            // TrendDataLogging, its column group in the Excel and print output, and its index for
            // GetTrendDataItemAddress.
            _mi = new List<MeasurementItem>();
            // Addresses are packet word addresses, and trend code reads them from recent_data at
            // Address - 200, so 201 is index 1. Multiply 0.1 turns a raw 253 into 25.3 ℃. With
            // UseSettingValue false, each item takes a single measure column.
            _mi.Add(new MeasurementItem() { Address = 201, Name = Res2Str("extraction_tank_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 204, Name = Res2Str("conecentration_tank_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 207, Name = Res2Str("mix_tank_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });

        }

        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns -1 without touching anything when items is null. Otherwise it clears items, adds
        /// one entry per set alarm bit, keyed 0 to 3 in word order, and returns how many were
        /// added. Example: bit 0 set only in words 205 and 209 gives keys 1 and 3 and a return of
        /// 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            ushort wV = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            if ((wV & 0x0001) > 0) items.Add(0, Res2Str("extraction_tank_alarm"));
            wV = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            if ((wV & 0x0001) > 0) items.Add(1, Res2Str("concentration_tank_alarm"));
            wV = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if ((wV & 0x0001) > 0) items.Add(2, Res2Str("mix_tank_alarm"));
            wV = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            if ((wV & 0x0001) > 0) items.Add(3, Res2Str("storage_tank_alarm"));
            return items.Count();
        }
        /// <summary>
        /// The controller counts as running whenever it is connected; the packet is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            return controller.IsConnected;
        }
        /// <summary>
        /// Reads the same four alarm words as CheckWarningData (202, 205, 208 and 209, written here
        /// partly as temperature address plus one). It returns true if bit 0 of any of them is set,
        /// so it agrees with CheckWarningData returning a count above zero.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            ushort wV1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 201 + 1);
            ushort wV2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 204 + 1);
            ushort wV3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 207 + 1);
            ushort wV4 = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);

            if ((wV1 & 0x0001) > 0 || (wV2 & 0x0001) > 0 || (wV3 & 0x0001) > 0 || (wV4 & 0x0001) > 0) return true;
            return false;
        }
        /// <summary>
        /// pos advances for every item, including samples skipped by the CheckUsing condition. Each
        /// item therefore keeps a fixed slot in loggingDataForStatus that matches its position in
        /// _mi.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int pos = 0;
            foreach (var item in _mi)
            {
                if (item.CheckUsing)
                {
                    // A sample is accumulated only while the word at UseAddress holds UseValue;
                    // otherwise this tick is left out of the statistics.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, pos);
                    }
                }
                else
                    AccumTrend(controller, item.Address - 200, item.Multiply, pos);
                pos++;
            }
        }

        /// <summary>
        /// Folds one scaled sample into the slot's running max, min, sum and count, which
        /// SummaryTrendData later turns into statistics.
        /// </summary>
        void AccumTrend(Common.Controller controller, int recent_data_index, double multiply, int log_index)
        {
            double val = controller.recent_data[recent_data_index] * multiply;

            // The first sample in a slot seeds max, min and sum, so old values are never compared
            // against. Example: samples 25.3 then 24.8 leave max 25.3, min 24.8, sum 50.1 and
            // count 2.
            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = val;
                controller.loggingDataForStatus[log_index].min = val;
                controller.loggingDataForStatus[log_index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[log_index].max) controller.loggingDataForStatus[log_index].max = val;
                if (val < controller.loggingDataForStatus[log_index].min) controller.loggingDataForStatus[log_index].min = val;
                controller.loggingDataForStatus[log_index].sum += val;
            }
            controller.loggingDataForStatus[log_index].count++;
        }


        /// <summary>
        /// Builds the summary from the samples collected by TrendDataLogging, then clears the
        /// logging buffer and stamps a new start time. The statistics must be taken before the
        /// clear.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems sLI = new Common.TrendLogItems(controller);

            int pos = 0;
            foreach (var item in _mi)
            {
                // The setting value is read from recent_data at SettingAddress - 200 and scaled by
                // 0.1 only when UseSettingValue is set; otherwise 0 is passed. The rounding passed
                // on is derived from the item's scale factor.
                StatTrendData(controller, sLI, item.Address, pos, MultiplyToRoundNumber(item.Multiply), item.UseSettingValue ? (controller.recent_data[(ushort)item.SettingAddress - 200]) * 0.1 : 0, item.UseSettingValue);
                pos++;
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return sLI;
        }

        /// <summary>
        /// datum is the first column for this controller. On success it is moved past the columns
        /// used, two per item with a setting value and one otherwise, so the next controller starts
        /// right after; the three items here use 3 columns. Any exception returns false and leaves
        /// datum unchanged, since datum is advanced only after both passes.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum++;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each item becomes one trend entry with a measure series. A setting item also gets a
        /// second series on the same address, flagged true.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            var etg = new Common.ExcelDraw.ExcelTrendGroup();
            etg.GroupTitle = controller.Name;
            ExcelTrenditems eti = null;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    eti = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false), new ExcelTrenditem(Res2Str("setting"), item.Address, true));
                else
                    eti = new ExcelTrenditems(item.Name, new ExcelTrenditem(Res2Str("measure"), item.Address, false));
                etg.list.Add(eti);
            }

            return etg;
        }

        /// <summary>
        /// Draws the header block for one controller, starting at column datum. Row 4 holds the
        /// controller name merged across all its columns, row 5 the item names and row 6 the
        /// setting/measure labels. The rows below, down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
        /// receive the borders for the data.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int offset = 0;
            string celladdr = string.Empty;
            int addrCount = 0;
            foreach (var item in _mi)
                addrCount += item.UseSettingValue ? 2 : 1;
            // addrCount becomes the offset of the last column, not the column count. Three
            // single-column items give 3 - 1 = 2, so the block spans datum to datum + 2.
            addrCount -= 1;

            offset = datum + addrCount;
            celladdr = ExcelCellBase.GetAddress(4 + 0, datum, 4 + 0, offset);
            ws.Cells[celladdr].Merge = true;
            SetExcelText(ws, celladdr,
                    10f,
                    "", true,
                    ref excelFontColor,
                    ref excelCellColor,
                    ExcelHorizontalAlignment.CenterContinuous,
                    ExcelVerticalAlignment.Center,
                    controllerName);

            offset = datum;
            foreach (var item in _mi)
            {
                int diff = item.UseSettingValue ? 1 : 0;
                // A setting item's name is merged over two columns (diff 1) and a plain item's
                // over one. offset steps by the same width, so the names line up with the label
                // row below.
                celladdr = celladdr = ExcelCellBase.GetAddress(4 + 1, offset + 0, 4 + 1, offset + diff);
                ws.Cells[celladdr].Merge = true;
                SetExcelText(ws, celladdr,
                        10f,
                        "", false,
                        ref excelFontColor,
                        ref excelCellColor3,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center,
                        item.Name);
                offset += 1 + diff;
            }

            offset = datum;
            foreach (var item in _mi)
            {
                // For a setting item the narrower setting column comes first and its measure
                // column follows. This matches the setting-then-measure order of the printed
                // header.
                if (item.UseSettingValue)
                {
                    celladdr = ExcelCellBase.GetAddress(4 + 2, offset);
                    SetExcelText(ws, celladdr,
                                9f,
                                "", false,
                                ref excelFontColor,
                                ref excelCellColor6,
                                ExcelHorizontalAlignment.CenterContinuous,
                                ExcelVerticalAlignment.Center,
                                Res2Str("setting"));
                    ws.Column(offset).Width = 9;
                    offset += 1;
                }
                celladdr = ExcelCellBase.GetAddress(4 + 2, offset);
                SetExcelText(ws, celladdr,
                            9f,
                            "", false,
                            ref excelFontColor,
                            ref excelCellColor6,
                            ExcelHorizontalAlignment.CenterContinuous,
                            ExcelVerticalAlignment.Center,
                            Res2Str("measure"));
                ws.Column(offset).Width = 15;
                offset += 1;
            }

            offset = datum + addrCount;
            // Draws the outer thin frame from row 4 down to the last data row, 4 + 2 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the controller's columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, offset),
                ExcelCellBase.GetAddress(4 + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(4 + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset),
                ExcelBorderStyle.Thin);

            offset = datum + addrCount;
            celladdr = ExcelCellBase.GetAddress(4 + 1, datum, 4 + 1, offset);
            ws.Cells[celladdr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[celladdr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            offset = datum;
            offset += addrCount;
            celladdr = ExcelCellBase.GetAddress(4 + 2, datum, 4 + 2, offset);
            ws.Cells[celladdr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted right edge on the first column, from the label row down.
            offset = datum;
            celladdr = ExcelCellBase.GetAddress(4 + 2, offset, 4 + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
            ws.Cells[celladdr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting at datum - 1 and adding each item's width first leaves offset on the item's
            // last column, where a thin right border closes the group. For a setting item that
            // last column is its measure column, whose dotted left edge separates it from the
            // setting column.
            offset = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) offset += 2;
                else offset += 1;

                celladdr = ExcelCellBase.GetAddress(4 + 1, offset, 4 + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset);
                ws.Cells[celladdr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue)
                    ws.Cells[celladdr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            offset = datum + addrCount;
            // Adds dotted lines under each data row except the last, which already has the outer
            // frame. These cover rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                celladdr = ExcelCellBase.GetAddress(i + 4 + 2 + 1, datum, i + 4 + 2 + 1, offset);
                ws.Cells[celladdr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// datum is a local copy here, so moving it per item does not affect the caller.
        /// ExcelPrintData advances the caller's value by the same widths.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }


        #region For TrendViewer
        /// <summary>
        /// Names come out in _mi order, so index i here matches GetTrendDataItemAddress(i). Returns
        /// -1 for a null list, otherwise the number of names.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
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
            // An index at or past the end yields ushort.MaxValue as a not-found value.
            if (_mi.Count <= index) return ushort.MaxValue;
            return _mi[index].Address;
        }
        #endregion



        #region PollingData
        /// <summary>
        /// These three members return -1, null and false whatever their input, so this class builds
        /// no polling packets and accepts no received packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion


        #region PrintData

        /// <summary>
        /// The width matches the columns PrintLogData draws: 100 for a setting item (two 50-wide
        /// columns) and 50 otherwise. The three items here give 150.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int totalWidth = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    totalWidth += 100;
                else
                    totalWidth += 50;
            }
            return totalWidth;
        }

        /// <summary>
        /// Draws three stacked header rows starting at top 70: the controller name 30 high, then
        /// the item names 20 high, then the setting/measure labels 20 high. It then hands each
        /// item's column to PrintLogDataItem at top 140, stepping left by 100 or 50 to match
        /// GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int testLeftOffset = 0;
            int origLeftOffset = leftOffset;
            int curTopOffset = 70;
            int totalWidth = GetPrintPageWidth();
            int w = 50;
            int doubleW = w * 2;
            int h = 20;
            int headHeight = 30;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curTopOffset, totalWidth, headHeight, mSFAlignmentCenter);
            curTopOffset += headHeight;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + testLeftOffset, curTopOffset, doubleW, h, mSFAlignmentCenter);
                    testLeftOffset += doubleW;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + testLeftOffset, curTopOffset, w, h, mSFAlignmentCenter);
                    testLeftOffset += w;
                }
            }
            curTopOffset += h;

            // testLeftOffset is reset so that the label row starts under the first item name.
            testLeftOffset = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + testLeftOffset, curTopOffset, w, h, mSFAlignmentCenter);
                    testLeftOffset += w;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + testLeftOffset, curTopOffset, w, h, mSFAlignmentCenter);
                    testLeftOffset += w;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + testLeftOffset, curTopOffset, w, h, mSFAlignmentCenter);
                    testLeftOffset += w;
                }
            }
            curTopOffset += h;

            origLeftOffset = leftOffset;
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, origLeftOffset, curTopOffset, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) origLeftOffset += doubleW;
                else origLeftOffset += w;
            }
        }
        #endregion


        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a view whose UI is
        /// already built.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_IXLETRO_ConcentrateTankSystem_V100(controller);
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The three labels match the temperatures that UpdateUIForControllerItem later writes
            // to Value1Current through Value3Current. "-℃" is the value shown until that happens.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("extraction_tank_temp"), "-℃", Res2Str("conecentration_tank_temp"), "-℃", Res2Str("mix_tank_temp"), "-℃", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Temperatures are read as signed 16-bit words so that readings below zero keep their
        /// sign: raw 253 shows as 25.3℃ and raw -15 as -1.5℃. IsConnected is set true because this
        /// path handles a received packet. IsRunning and IsWarning are copied from the controller,
        /// not recomputed from the packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            int v;
            v = Util.CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value1Current = string.Format("{0:F1}℃", v * 0.1);

            v = Util.CalAddress.mGetConverterAddrToInt16(packet, 204);
            item.Value2Current = string.Format("{0:F1}℃", v * 0.1);

            v = Util.CalAddress.mGetConverterAddrToInt16(packet, 207);
            item.Value3Current = string.Format("{0:F1}℃", v * 0.1);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is delegated to the shared BaseFPPProcess instance, which receives
        /// the raw packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
        }

        public void SetClock(Common.Controller controller)
        {
        }

    }
}
