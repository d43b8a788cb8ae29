/*
 * Describes a Modbus transmitter that reports illumination and solar radiation through one polling
 * block and two measurement items, which most methods share. The singleton instance holds the
 * polling list and the measurement list, and the warning, trend, Excel, print and export routines
 * walk the measurement list in the same order, so column positions and trend slot indexes line up
 * across outputs. Register values are read from received byte buffers by address, with 200 as the
 * base of the polled block, through Util.CalAddress helpers. Samples gather through
 * TrendDataLogging until SummaryTrendData turns them into statistics and clears the controller's
 * logging buffer. Run control, clock setting and receive checking do nothing here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state: every method gets the controller and its buffers as
    /// arguments, so the one shared instance can serve any number of transmitters.
    /// </summary>
    class PT_SRQ_ILL_TRANSMITTER_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region IProcessProtocolData member

        /// <summary>
        /// Marked volatile so a thread that reads it outside the lock in Instance sees a fully
        /// built object rather than a reference published before construction finished.
        /// </summary>
        private static volatile PT_SRQ_ILL_TRANSMITTER_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the first null test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from each building
        /// an instance.
        /// </summary>
        public static PT_SRQ_ILL_TRANSMITTER_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SRQ_ILL_TRANSMITTER_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain the object.
        /// </summary>
        PT_SRQ_ILL_TRANSMITTER_V100()
        {
            _polling = new List<PollingItem>();
            // Function 3 is the Modbus read-holding-registers request. Registers 200 through 293
            // are fetched in one request, and every address used below falls inside that block.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 94 });

            _mi = new List<MeasurementItem>();
            // The illumination register starts at 217 and is read as a 32-bit value, which
            // occupies 217 and 218. With UseSettingValue false, SettingAddress is never read, and
            // each item takes one column in reports.
            _mi.Add(new MeasurementItem() { Address = 217, Name = Res2Str("illumination"), Unit = "lux", Multiply = 1.0, 
                SettingAddress = 200, UseSettingValue = false });
            // Solar radiation is a single 16-bit register at 219. Because neither item uses a
            // setting value, the Excel sheet gets two columns and the print width is 100.
            _mi.Add(new MeasurementItem() { Address = 219, Name = Res2Str("solar_radiation_quantity"), Unit = "W/㎡", Multiply = 1.0, 
                SettingAddress = 200, UseSettingValue = false });
        }

        /// <summary>
        /// Returns an empty string for any address outside the listed cases, so a caller can test
        /// for empty to skip logging a change. A match gives, for example, "name changed : 12lux",
        /// with the localized word for changed.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str_item = string.Empty;

            switch (address)
            {
                case 284:
                case 285:
                case 287:
                case 289:
                case 291:
                case 292:
                    str_item = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return str_item;
        }

        /// <summary>
        /// Check the controller is warning and fill the items
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns>Warning count</returns>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a null dictionary, which keeps that case apart from a valid result of
            // zero warnings.
            if (items == null) return -1;

            // The dictionary is cleared first, so it holds only this packet's warnings and the Add
            // calls below cannot collide with keys left from an earlier call.
            items.Clear();

            // Register 241 is read as a status word in which bit 3 flags illumination and bit 4
            // flags solar radiation. For example, status 0x0018 sets both bits, fills keys 3 and
            // 4, and returns 2.
            int nStatus = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);

            if (((nStatus >> 3) & 0x01) > 0) items.Add(3, Res2Str("illumination"));
            if (((nStatus >> 4) & 0x01) > 0) items.Add(4, Res2Str("solar_radiation_quantity"));

            return items.Count();
        }

        /// <summary>
        /// This packet is unsupported
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Always reports running, because the device gives no run state.
            return true;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Converts register 241 to its byte offset in the packet so its two bytes can be
            // tested directly.
            int nPos = Util.CalAddress.mGetConverterAddressPos(241);

            // Any nonzero bit in register 241 counts as a warning, not only bits 3 and 4 that
            // CheckWarningData reports, so this can return true while CheckWarningData returns 0.
            if (data[nPos] > 0 || data[nPos + 1] > 0) return true;

            return false;
        }

        public void TrendDataLogging(Common.Controller controller)
        {
            // Illumination
            double dVal = Util.CalAddress.mGetConverterAddrToUIntCDAB(controller.byte_recent_data, 200, 217);
            // Illumination goes into trend slot 0 and solar radiation into slot 1. These slots
            // match the order of _mi, which SummaryTrendData uses as its index.
            AccumTrend_Value(controller, dVal, 0);

            // Solar Radiation Quantity
            AccumTrend(controller, 19, 1.0, 1);
        }

        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Statistics are built from the controller's logging buffer before it is cleared
            // below. Reversing that order would summarize an empty buffer.
            Common.TrendLogItems items = new Common.TrendLogItems(controller);

            int i = 0;

            foreach (MeasurementItem mi in _mi)
            {
                // The setting value is read from recent_data at SettingAddress minus the 200 base
                // and scaled by 0.1, only for items that use one. Here both items pass 0.
                StatTrendData(controller, items, mi.Address, i, MultiplyToRoundNumber(mi.Multiply), mi.UseSettingValue ? controller.recent_data[mi.SettingAddress - 200] * 0.1 : 0, mi.UseSettingValue);
                i++;
            }

            // Clearing the buffer and resetting first_data_logging_time starts the next summary
            // window from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The layout is drawn before the values are written into the same columns starting
                // at datum. Both helpers take datum by value, so neither one moves the caller's
                // position.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Advances the shared ref column by one column per plain item and two per item
                // with a setting, so the next controller's block starts right after this one. Here
                // datum grows by 2.
                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) datum = datum + 2;
                    else datum = datum + 1;
                }
            }
            catch
            {
                // Any exception makes the call return false, and datum is left unadvanced if the
                // failure happened before the loop.
                return false;
            }
            
            return true;
        }

        protected void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int nbegin = 0;
            string cell = string.Empty;
            int nMergin = 0;

            foreach (MeasurementItem item in _mi)
            {
                // nMergin ends as the total column count minus one, which is the offset of this
                // block's last column. Two single-column items give 2 - 1 = 1.
                nMergin += (item.UseSettingValue == true ? 2 : 1);
            }

            nMergin -= 1;

            nbegin = datum + nMergin;

            // Row 4 carries the controller name merged across the whole block. With datum 3 that
            // spans columns 3 to 4.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, nbegin);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            nbegin = datum;

            foreach (MeasurementItem item in _mi)
            {
                // An item that uses a setting value has its row 5 name merged over two columns,
                // with the pre-increment stepping past the extra column. A plain item merges a
                // single cell.
                cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, nbegin, 5, (item.UseSettingValue == false ? nbegin : ++nbegin));
                ws.Cells[cell].Merge = true;
                SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, item.Name);
                nbegin++;
            }

            nbegin = datum;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue == true)
                {
                    // For an item with a setting value, row 6 puts the "setting" label in its
                    // first column and the "measure" label in the next. Each of these columns is
                    // given a width of 9.
                    SetExcelText(ws, OfficeOpenXml.ExcelCellBase.GetAddress(6, nbegin), 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(nbegin).Width = 9;
                    nbegin++;
                }

                SetExcelText(ws, OfficeOpenXml.ExcelCellBase.GetAddress(6, nbegin), 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(nbegin).Width = 9;
                nbegin++;
            }

            nbegin = datum + nMergin;

            // A thin frame runs from the title row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across every column of the block.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, nbegin),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nbegin), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            nbegin = datum + nMergin;

            cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, nbegin);
            ws.Cells[cell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nbegin = datum;

            nbegin += nMergin;

            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, nbegin);
            ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            nbegin = datum;

            // A dotted right border on the block's first column, from the header row through the
            // data rows.
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(6, nbegin, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nbegin);
            ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column left of datum means that adding each item's width lands on that
            // item's last column. With datum 3 the borders fall on columns 3 and 4.
            nbegin = datum - 1;

            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue == true)
                    nbegin += 2;
                else
                    nbegin += 1;

                cell = OfficeOpenXml.ExcelCellBase.GetAddress(5, nbegin, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nbegin);
                ws.Cells[cell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[cell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            nbegin = datum + nMergin;

            // Dotted lines separate data rows from row 7 onward. The loop stops one short of the
            // record count, so the last row keeps the frame's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, nbegin);
                ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        protected void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                // Each item's logged values are written at its column, keyed by its register
                // address in logValues.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue == true) datum += 2;
                else datum += 1;
            }
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup();

            trendGroup.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems trendItems = null;

            foreach (MeasurementItem item in _mi)
            {
                // An item with a setting value gets a pair of trend entries, measured and setting,
                // both on the same address. The flag on the second entry marks the setting one.
                if (item.UseSettingValue == true)
                    trendItems = new Common.ExcelDraw.ExcelTrenditems(item.Name,
                                                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                else
                    trendItems = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address));

                trendGroup.list.Add(trendItems);
            }

            return trendGroup;
        }

        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // Same contract as CheckWarningData: -1 for a null list, otherwise the list is
            // refilled and its count returned.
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
            // 0xFFFF is returned for an index past the end of _mi.
            if (_mi.Count <= index) return 0xFFFF;

            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // A single polling block is reported as -1 rather than 1, so this device always
            // returns -1.
            return _polling.Count == 1 ? -1 : _polling.Count;
        }
        // Modbus 쿼리 생성 코드 통합
        public byte[] GetPollingData(byte id, int index)
        {
            // An index past the list yields null, which the caller can use to stop requesting
            // blocks.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        // Check recv data
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Always false: received packets are never accepted through this hook.
            return false;
        }

        public int GetPrintPageWidth()
        {
            int nItemCnt = 0;

            foreach (MeasurementItem item in _mi)
            {
                // These widths must match PrintLogData, which uses 50 per column and 100 per item
                // with a setting. Two plain items give 100.
                if (item.UseSettingValue == true)
                    nItemCnt += 100;
                else
                    nItemCnt += 50;
            }

            return nItemCnt;
        }
        // 로그 출력

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nOffsetPos = 0;
            int nHeight = 70; // 세로의 시작점.

            int nTotalWidth = GetPrintPageWidth();
            int nCellWidth = 50;
            int nOffsetWidth = nCellWidth * 2;    // 기준에 대해서 2배

            int nCellHeight = 20;
            int nTitleHeight = 30;       //타이틀의 세로 크기

            // Title
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nHeight, nTotalWidth, nTitleHeight, mSFAlignmentCenter);
            // Layout runs top to bottom: the title occupies 70 to 100, the item names 100 to 120,
            // the setting and measure labels 120 to 140, and the data starts at 140.
            nHeight += nTitleHeight;

            //Legend            
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue == true)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + nOffsetPos, nHeight, nOffsetWidth, nCellHeight, mSFAlignmentCenter);
                    nOffsetPos += nOffsetWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + nOffsetPos, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nOffsetPos += nCellWidth;
                }
            }
            nHeight += nCellHeight;

            //SECOND LEVEL HEADER
            nOffsetPos = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue == true)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + nOffsetPos, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nOffsetPos += nCellWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nOffsetPos, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nOffsetPos += nCellWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + nOffsetPos, nHeight, nCellWidth, nCellHeight, mSFAlignmentCenter);
                    nOffsetPos += nCellWidth;
                }
            }
            nHeight += nCellHeight;

            //DATA
            foreach (MeasurementItem item in _mi)
            {
                // 하나의 데이터 열을 출력
                PrintLogDataItem(g, item.Address, logValues, leftOffset, nHeight, item.UseSettingValue, PageNo);

                if (item.UseSettingValue == true)
                    leftOffset += nOffsetWidth;
                else
                    leftOffset += nCellWidth;
            }
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_SRQ_ILL_TRANSMITTER_V100(controller);
            // InitializeUI is called before the view is returned, so callers get a view that is
            // ready to use.
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("illumination"), "lux", Res2Str("solar_radiation_quantity"), "W/㎡", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Resets the item's displayed values when the controller does not reply.
            item.InitDataForNoReply();
        }


        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
     
            // Illumination is decoded as a signed 32-bit CDAB value from the block based at 200,
            // register 217, while TrendDataLogging reads the same register as unsigned.
            Int32 n32Value = Util.CalAddress.mGetConverterAddrToInt32CDAB(packet, 200,217);
            item.Value1Current = string.Format("{0}lux", n32Value);

            short n16Value = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
            // The 16-bit value is an integer, so the F1 format always shows ".0".
            item.Value2Current = string.Format("{0:F1}W/㎡", n16Value);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // The item is marked connected because a packet has arrived. The running and warning
            // flags are copied from state the controller already holds.
            item.IsConnected = true;
            
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance, with nothing specific
            // to this device.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Left empty: the device takes no run or stop command.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// Left empty: setting the clock does nothing for this device.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }


        #endregion
    }
}
