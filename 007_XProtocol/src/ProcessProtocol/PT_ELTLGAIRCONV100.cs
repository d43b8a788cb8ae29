/*
 * Handles one Modbus-style air-conditioner controller, as a single shared instance behind a locked
 * lazy accessor. It builds five polling requests and collects their replies into one byte buffer.
 * From that buffer it reads the run bit, an error register, the measured temperature and the set
 * temperature, and feeds them to the list view, warning checks and trend statistics. The one
 * measurement item defined in the constructor drives the trend items, the Excel daily layout and
 * the printed page; each column-width or row count follows from whether an item also shows a
 * setting value. Polling order, reply order and the fixed byte offsets must stay in step.
 */
using Common;
using Common.ExcelDraw;
using DynamicDataDisplay.Charts;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;


namespace XProtocol.ProcessProtocol
{
    class PT_ELTLGAIRCONV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each building an
        /// instance.
        /// </summary>
        public static PT_ELTLGAIRCONV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ELTLGAIRCONV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// volatile makes the assignment of the finished instance visible to other threads before
        /// they skip the lock.
        /// </summary>
        private static volatile PT_ELTLGAIRCONV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Private so that Instance() is the only way to obtain the object.
        /// </summary>
        private PT_ELTLGAIRCONV100()
        {
            _mi = new List<MeasurementItem>();

            // The single measured item: a temperature at register 30003 whose raw value is divided
            // by 10. It has a paired setting at 40002, so the Excel and print layouts give it two
            // columns.
            _mi.Add(new MeasurementItem() { Address = (ushort)(30003), Name = Res2Str("temper"), Unit = "℃", Multiply = 10, SettingAddress = (ushort)(40002), UseSettingValue = true });

        }

        /// <summary>
        /// Builds the log text for a control change, chosen by the written register address.
        /// Address 1 shows the new value with its unit. Address 0 maps the value to a mode name,
        /// and address 14 maps it to a wind strength. An address or value not listed leaves the
        /// result as an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retString = string.Empty;
            switch (address)
            {
                case 1:
                    retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0:
                    {
                        // Value 1 has no branch here, so a change to 1 produces an empty string.
                        if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                        else if (value == 3) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else if (value == 4) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    }
                    break;

                case 14:
                    {
                        if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("weak_wind"));
                        else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("middle_wind"));
                        else if (value == 3) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("strong_wind"));
                    }
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Returns -1 when items is null, otherwise the number of warnings found (0 or 1 here),
        /// after clearing any earlier entries from items.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            //ERR CODE
            ushort errorCode = mGetConverterStartAddrToUInt16(data, 30100, 30100, 6);
            if (errorCode != 0)
            {
                // Key 0 is the only warning key used. Any nonzero error value, not a particular
                // code, triggers it.
                items.Add(0, Res2Str("error2")); // 알람 발생
            }
            return items.Count();
        }

        /// <summary>
        /// The run state is bit 0 of the coil reply, the first polled read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return GetDiscreteInputData(data, 0);
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reads the same error register as CheckWarningData. Any value above zero counts as a
            // warning.
            ushort errorCode = mGetConverterStartAddrToUInt16(data, 30100, 30100, 6);
            if (errorCode > 0)
                return true;

            return false;
        }



        /// <summary>
        /// Adds one sample per measurement item to the running statistics. dataIndex follows the
        /// item's position in _mi, so the slot in loggingDataForStatus matches the trend item index
        /// even when a sample is skipped.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int dataIndex = 0;

            foreach (MeasurementItem i in _mi)
            {
                if (i.CheckUsing)
                {
                    // For items flagged CheckUsing, a sample is taken only while the recent-data
                    // word at UseAddress - 200 equals UseValue.
                    if (controller.recent_data[i.UseAddress - 200] == i.UseValue)
                    {
                        AccumTrend(controller, i.Address - 200, i.Multiply, dataIndex);
                    }
                }
                else
                {
                    AccumTrend(controller, i.Address - 200, i.Multiply, dataIndex);
                }
                dataIndex++;
            }
        }

        /// <summary>
        /// Keeps running max, min, sum and count for one log slot. The value is the temperature
        /// word at offset 4 of byte_recent_data scaled by 0.1, so a raw 235 adds 23.5.
        /// </summary>
        private void AccumTrend(Controller controller, int recent_data_index, double multiply, int log_index)
        {
            double result = mGetConverterStartAddrToUInt16(controller.byte_recent_data, 30003, 30003, 4);
            double convert = result * 0.1;

            // The first sample after a buffer clear seeds max, min and sum. Later samples are
            // compared against it.
            if (controller.loggingDataForStatus[log_index].count == 0)
            {
                controller.loggingDataForStatus[log_index].max = convert;
                controller.loggingDataForStatus[log_index].min = convert;
                controller.loggingDataForStatus[log_index].sum = convert;
            }
            else
            {
                if (convert > controller.loggingDataForStatus[log_index].max)
                    controller.loggingDataForStatus[log_index].max = convert;

                if (convert < controller.loggingDataForStatus[log_index].min)
                    controller.loggingDataForStatus[log_index].min = convert;

                controller.loggingDataForStatus[log_index].sum += convert;
            }
            controller.loggingDataForStatus[log_index].count += 1;
        }

        /// <summary>
        /// Turns the accumulated statistics into a TrendLogItems and then resets them. Each call
        /// closes one logging period, so it must follow the TrendDataLogging calls it summarises.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems tr_items = new TrendLogItems(controller);

            int dataIndex = 0;
            // The set temperature is read once, from offset 10, and passed scaled by 0.1 only to
            // items with UseSettingValue. Other items get 0.
            double setValue = mGetConverterStartAddrToUInt16(controller.byte_recent_data, 40002, 40002, 10);

            foreach (MeasurementItem i in _mi)
            {
                StatTrendData(controller, tr_items, i.Address, dataIndex, MultiplyToRoundNumber(i.Multiply), i.UseSettingValue ? setValue * 0.1 : 0, i.UseSettingValue);
                dataIndex++;
            }

            //clear data
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tr_items;
        }

        /// <summary>
        /// Writes one controller's block on the daily sheet starting at column datum. It then
        /// advances datum past the columns used: 2 per item with a setting value, 1 otherwise, so 2
        /// here. Any exception returns false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                //Base Layout 
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log); //Data
                foreach (MeasurementItem i in _mi)
                {
                    if (i.UseSettingValue == true)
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
        /// Describes the export columns per item: a measure entry, plus a setting entry at the same
        /// address when UseSettingValue is set. The boolean flag tells the two apart.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup();

            group.GroupTitle = controller.Name;

            ExcelTrenditems items = null;

            foreach (MeasurementItem i in _mi)
            {
                if (i.UseSettingValue)
                {
                    items = new ExcelTrenditems(i.Name, new ExcelTrenditem(Res2Str("measure"), i.Address, false), new ExcelTrenditem(Res2Str("setting"), i.Address, true));
                }
                else
                {
                    items = new ExcelTrenditems(i.Name, new ExcelTrenditem(Res2Str("measure"), i.Address, false));
                }
                group.list.Add(items);
            }

            return group;
        }

        /// <summary>
        /// Despite the row names, datum and rowDatum are column numbers. ExcelCellBase.GetAddress
        /// takes row first, then column. Row 4 holds the merged controller name, row 5 the item
        /// names, row 6 the setting/measure headers, and later rows are bordered for the time
        /// records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName) //Name
        {
            if (ws == null)
                return;
            int rowDatum = 0;
            string addr = string.Empty;

            int rows = 0;
            MeasurementItem i;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                // rows ends as the number of columns minus one. With the single setting item it is
                // 2 - 1 = 1, so with datum 3 the name spans columns 3 to 4.
                rows += i.UseSettingValue ? 2 : 1;
            }
            rows--;

            rowDatum = datum + rows;

            addr = ExcelCellBase.GetAddress(4, datum, 4, rowDatum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, string.Empty, true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                // An item with a setting value merges two columns in row 5. The pre-increment
                // inside the call moves rowDatum onto the second column before the loop's own
                // increment.
                addr = ExcelCellBase.GetAddress(5, rowDatum, 5, (i.UseSettingValue ? ++rowDatum : rowDatum));
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, i.Name);
                rowDatum++;
            }

            rowDatum = datum;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                if (i.UseSettingValue == true)
                {
                    // For an item with a setting value, "setting" goes in the first of its two
                    // columns and "measure" in the second. Each used column is set to width 9.
                    addr = ExcelCellBase.GetAddress(6, rowDatum);
                    SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(rowDatum).Width = 9;
                    rowDatum++;
                }
                addr = ExcelCellBase.GetAddress(6, rowDatum);
                SetExcelText(ws, addr, 9, string.Empty, false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(rowDatum).Width = 9;
                rowDatum++;
            }

            ////////////////////////
            // set border
            rowDatum = datum + rows;

            // Outline box from row 4 down to the last time row, across all of this controller's
            // columns.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, rowDatum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum),
                            ExcelBorderStyle.Thin);

            rowDatum = datum + rows;

            addr = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowDatum = datum;
            rowDatum += rows;

            addr = ExcelCellBase.GetAddress(6, datum, 6, rowDatum);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            rowDatum = datum;
            // This range covers one column, datum, from row 6 to the last time row. Its dotted
            // right edge separates the setting column from the measure column beside it.
            addr = ExcelCellBase.GetAddress(6, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Starting at datum - 1 and adding 2 or 1 lands rowDatum on each item's last column.
            // For datum 3 with one setting item, that is column 4, whose right edge is drawn thin.
            rowDatum = datum - 1;
            foreach (MeasurementItem item in _mi)
            {
                i = item;
                rowDatum = i.UseSettingValue ? rowDatum + 2 : rowDatum + 1;

                addr = ExcelCellBase.GetAddress(5, rowDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (i.UseSettingValue)
                    ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            //Time Border
            rowDatum = datum + rows;

            // Dotted lines under rows 7 onward separate the time records. The count stops one
            // short of DAILY_REPORT_TOTAL_RECORD_COUNT, so the last row keeps the outline's bottom
            // edge.
            for (int count = 0; count < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; count++)
            {
                addr = ExcelCellBase.GetAddress(7 + count, datum, 7 + count, rowDatum);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills log values under the headers, one call per item at its first column. A null sheet
        /// or log dictionary writes nothing. datum is advanced by the same 2-or-1 rule the layout
        /// used, so values line up with their headers.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            foreach (var i in _mi)
            {
                ExcelPrintLogValues(ws, logValues, i.Address, datum, i.UseSettingValue);
                if (i.UseSettingValue == true)
                    datum += 2;
                else
                    datum += 1;
            }
        }

        /// <summary>
        /// Returns -1 when items is null. Otherwise it clears items and fills in the item names in
        /// _mi order, the same order used for dataIndex and GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem i in _mi)
            {
                items.Add(i.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or beyond the item count returns ushort.MaxValue instead of throwing.
            if (_mi.Count <= index)
                return ushort.MaxValue;

            return _mi[index].Address;
        }

        /// <summary>
        /// Must equal the number of cases in GetPollingData and the reply steps in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 5;
        }

        /// <summary>
        /// Each case appears to pass the id, a Modbus function code, a start register and a count:
        /// coil 0, input registers 2 and 99, holding registers 0 to 1, and holding register 14. Any
        /// other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            switch (index)
            {
                case 0: return MakePollingData(id, 1, 0, 1);
                case 1: return MakePollingData(id, 4, 2, 1);
                case 2: return MakePollingData(id, 4, 99, 1);
                case 3: return MakePollingData(id, 3, 0, 2);
                case 4: return MakePollingData(id, 3, 14, 1);
            }

            return null;
        }

        /// <summary>
        /// Accepts replies only in polling order. DataBufferingCount names the step expected, and
        /// the length must match that reply's frame size. A mismatch at any step clears the buffer,
        /// so a partial set is dropped. Returns true only when the fifth reply completes the set.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0 && length == 6) //func code 1 
            {
                // The coil reply (6 bytes) keeps its first 4 bytes, header included. This is why
                // GetDiscreteInputData skips 3 bytes to reach the coil data.
                controller.BufferingData(packet, 0, length - 2);
            }
            else if (controller.DataBufferingCount == 1 && length == 7) //func code 4
            {
                // Later replies drop the 3 header bytes and the trailing bytes. Laid end to end,
                // these slices put register 30003 at offset 4, 30100 at 6 and 40002 at 10, the
                // offsets read elsewhere.
                controller.BufferingData(packet, 3, length - 5);
            }
            else if (controller.DataBufferingCount == 2 && length == 7) //func code 4
            {
                controller.BufferingData(packet, 3, length - 5);
            }
            else if (controller.DataBufferingCount == 3 && length == 9) //func code 3
            {
                controller.BufferingData(packet, 3, length - 5);
            }
            else if (controller.DataBufferingCount == 4 && length == 7) //func code 3
            {
                // The final reply keeps length - 3 bytes from offset 3, which is 4 bytes for a
                // 7-byte frame.
                controller.BufferingData(packet, 3, length - 3);
                return true;
            }
            else
            {
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 100 units for an item with a setting column, 50 otherwise. The one item here gives a
        /// width of 100.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int pageWidth = 0;
            foreach (MeasurementItem i in _mi)
            {
                if (i.UseSettingValue)
                    pageWidth += 100;
                else
                    pageWidth += 50;
            }
            return pageWidth;
        }

        /// <summary>
        /// Draws a title row 30 high at top 70, then an item-name row and a setting/measure row,
        /// each 20 high. Data starts at 140. Column widths follow the same 100/50 rule as
        /// GetPrintPageWidth, so the headers line up with the title width.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int hOffset = 0;
            int topOffset = 70;

            int pageWidth = GetPrintPageWidth();
            int normalWidth, settingWidth;
            normalWidth = 50;
            settingWidth = normalWidth * 2;
            int lineHeight = 20;

            //Title
            int titleHeight = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, titleHeight, mSFAlignmentCenter);
            topOffset += titleHeight;

            //Item name

            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                if (i.UseSettingValue)
                {
                    DrawTextWithRect(i.Name, g, mNormalFont, leftOffset + hOffset, topOffset, settingWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += settingWidth;
                }
                else
                {
                    DrawTextWithRect(i.Name, g, mNormalFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
            }

            topOffset += lineHeight;
            // Reset so the sub-header row starts under the first item again.
            hOffset = 0;

            //Setting/Measure
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                if (i.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + hOffset, topOffset, normalWidth, lineHeight, mSFAlignmentCenter);
                    hOffset += normalWidth;
                }
            }

            topOffset += lineHeight;

            int tempTop = topOffset;
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem i = item;
                // leftOffset itself is advanced per item, so each item's log column is drawn right
                // of the previous one.
                PrintLogDataItem(g, i.Address, logValues, leftOffset, topOffset, i.UseSettingValue, PageNo);
                if (i.UseSettingValue)
                    leftOffset += settingWidth;
                else
                    leftOffset += normalWidth;
            }
        }

        /// <summary>
        /// The view is initialised before it is returned, so callers receive it ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_ELTLGAIRCONV100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Shows current and set temperature with "-℃" placeholders until the first reply
            // arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("current_temp"), "-℃", Res2Str("set_temp"), "-℃", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads the measured temperature at offset 4 and the set temperature at offset 10, each
        /// scaled by 0.1 and shown with one decimal. A raw 235 becomes "23.5℃". A reply that
        /// reaches here also marks the item connected.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            ushort rawData = 0;
            //Measured value
            rawData = mGetConverterStartAddrToUInt16(packet, 30003, 30003, 4);
            item.Value1Current = string.Format("{0:F1}℃", rawData * 0.1);

            //Setting value
            rawData = mGetConverterStartAddrToUInt16(packet, 40002, 40002, 10);
            item.Value2Current = string.Format("{0:F1}℃", rawData * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Reads a big-endian 16-bit word at (address - startAddr) * 2 + offset. Every caller here
        /// passes address equal to startAddr, so the index is just offset. The bytes are swapped
        /// because BitConverter follows host order: on a little-endian host, bytes 0x00, 0xEB give
        /// 235.
        /// </summary>
        public ushort mGetConverterStartAddrToUInt16(byte[] src, ushort address, ushort startAddr, int offset)
        {
            int index = (address - startAddr) * 2 + offset;
            return BitConverter.ToUInt16(new byte[] { src[index + 1], src[index] }, 0);
        }

        /// <summary>
        /// Floor-plan updates go through the shared FPP processor.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
        }

        /// <summary>
        /// 시계동기화
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Returns false for null data. Otherwise it returns bit addr % 8 of byte addr / 8 + 3. The
        /// 3 skips the slave id, function code and byte count at the front of the buffered coil
        /// reply, so addr 0 reads bit 0 of byte 3.
        /// </summary>
        public static bool GetDiscreteInputData(byte[] data, ushort addr)
        {
            if (data == null)
                return false;

            int index = (addr / 8) + 3;
            byte mask = (byte)(1 << addr % 8);

            return (data[index] & mask) > 0;
        }
    }
}
