/*
 * Handles one controller type through a single shared instance. It decodes run and warning bits
 * from the converter's raw data array. It keeps a running max, min and sum of one temperature
 * reading between summaries, and shows that temperature in Excel sheets, printed pages and the UI
 * list item. TrendDataLogging is called for each sample, and SummaryTrendData then turns the
 * totals into a TrendLogItems entry under address 0xD1 and clears the buffer. Status checks find a
 * word's byte position with CalAddress.mGetConverterAddressPos and test bits in that byte and the
 * next. The polling and receive hooks return fixed values, and SetClock does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using System.Drawing;
using Common;
using Util;


namespace XProtocol.ProcessProtocol
{
    class PT_TIC2M_V11 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// Marked volatile so that, with the double-checked lock below, other threads see the fully
        /// built instance once it is assigned.
        /// </summary>
        private static volatile PT_TIC2M_V11 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// The first null test skips the lock after creation. The second, inside the lock, stops
        /// two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_TIC2M_V11 Instance()
        {

            if (_instance is null)
            {
                lock (syncRoot)
                {
                    if (_instance is null)
                        _instance = new PT_TIC2M_V11();
                }
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Maps bits 0x01, 0x02, 0x04 and 0x10 of the byte after word 225's position to keys 0 to
        /// 3, and bits 0x01 and 0x02 of the byte at the position to keys 4 and 5. Returns -1 for
        /// null items, otherwise the number of active warnings. Example: bytes 0x02 and 0x05 give
        /// keys 0, 2 and 5 and return 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items is null) return -1;
            // Cleared first because Dictionary.Add throws on a key left over from an earlier call.
            items.Clear();

            int index = CalAddress.mGetConverterAddressPos(225);

            if ((data[index + 1] & 0x01) > 0) items.Add(0, Res2Str("whole_warning"));
            if ((data[index + 1] & 0x02) > 0) items.Add(1, Res2Str("comp"));
            if ((data[index + 1] & 0x04) > 0) items.Add(2, Res2Str("heater"));
            if ((data[index + 1] & 0x10) > 0) items.Add(3, Res2Str("sensor_alarm"));

            if ((data[index] & 0x01) > 0) items.Add(4, Res2Str("alarm_high_temper"));
            if ((data[index] & 0x02) > 0) items.Add(5, Res2Str("alarm_low_temper"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte that follows word 224's position.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(224);
            return (data[address + 1] & 0x01) > 0;
        }

        /// <summary>
        /// True if any of the four bytes from word 225's position is nonzero. So it can be true
        /// while CheckWarningData lists nothing, for example when only bit 0x08 or the third or
        /// fourth byte is set.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(225);
            return (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0);
        }

        /// <summary>
        /// Adds recent_data[9] in tenths to slot 0. At count 0 the sample seeds max, min and sum;
        /// later samples widen the bounds and add to the sum. Example: raw 235 then 241 give max
        /// 24.1, min 23.5, sum 47.6 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            value = controller.recent_data[9] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Averages sum over count and rounds max, min and average to one decimal, so the example
        /// 47.6 over 2 gives 23.8. An item is added only when there was at least one sample. The
        /// buffer is cleared and the start time reset in every case, so each summary covers a fresh
        /// window.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;

            max = min = avg = 0.0f;

            TrendLogItems log_items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);


                // The fifth argument is recent_data[28] scaled by 0.1, taken at summary time
                // rather than accumulated.
                log_items.AddTrendItem(0xD1, max, avg, min, (controller.recent_data[28] * 0.1), true);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return log_items;
        }

        /// <summary>
        /// Writes this controller's header and data at column datum. It returns false on any
        /// exception, and datum then stays unchanged because it only advances after both calls
        /// succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(ws, datum, log);

                // Each controller's block is two columns wide (setting and measure), so the next
                // block starts two columns to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// One group named after the controller, with a temperature heading holding two items at
        /// the same address 0xD1. The two items differ only by their boolean flag.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup group_items = new ExcelDraw.ExcelTrendGroup(
                                                    controller.Name,
                                                    new ExcelDraw.ExcelTrenditems[] {
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                                                           new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xD1, true),
                                                           new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xD1,false)
                                                        }
                                                     )
                                                   });
            return group_items;
        }
        #region PRIVATE

        /// <summary>
        /// EPPlus GetAddress takes the row first, so datum is a column here: the block spans
        /// columns datum and datum+1 and rows 4 down to 6+DAILY_REPORT_TOTAL_RECORD_COUNT, with the
        /// name on row 4, the temperature label on row 5 and the setting and measure headings on
        /// row 6.
        /// </summary>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws is null) return;

            int nextRow = 0;
            string address = string.Empty;
            nextRow = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, nextRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            nextRow = datum;
            nextRow++;
            address = ExcelCellBase.GetAddress(5, datum, 5, nextRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            nextRow = datum;
            address = ExcelCellBase.GetAddress(6, nextRow);
            SetExcelText(ws, address, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // nextRow holds a column index here, so this sets the width of the setting column.
            ws.Column(nextRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++nextRow);
            SetExcelText(ws, address, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nextRow).Width = 6.63;

            nextRow = datum + 1;
            // Draws the medium outer frame from row 4 to the last record row across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                   ExcelCellBase.GetAddress(4, nextRow),
                   ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                   ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextRow),
                   OfficeOpenXml.Style.ExcelBorderStyle.Medium);

            nextRow = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, nextRow);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            nextRow = datum;
            nextRow++;
            address = ExcelCellBase.GetAddress(6, datum, 6, nextRow);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            nextRow = datum;
            // ++nextRow is evaluated before the later nextRow argument, so both refer to column
            // datum+1. The thin left border splits setting from measure down to the last record
            // row.
            address = ExcelCellBase.GetAddress(6, ++nextRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nextRow = datum;
            nextRow++;
            address = ExcelCellBase.GetAddress(5, nextRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextRow);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            nextRow = datum + 1;
            // Runs over rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The last record row gets no
            // thin bottom line because the outer medium frame already draws it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nextRow);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// For each record slot i whose bSet is true, writes guide into the setting column datum
        /// and avg into the measure column datum+1 on row i+7. Slots without bSet stay blank. items
        /// must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; otherwise the index throws,
        /// and ExcelPrintData turns that into false.
        /// </summary>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws is null) return;
            if (logValues is null) return;

            int nextRow = 0;
            string address = string.Empty;
            nextRow = datum;
            nextRow++;

            if (logValues.ContainsKey(0xD1))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(0xD1, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, nextRow);
                                SetExcelText(ws, address, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion PRIVATE

        #region Trend
        /// <summary>
        /// Exposes a single trend series, temperature, whose index 0 GetTrendDataItemAddress maps
        /// to 0xD1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items is null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for every index other than 0.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0: address = 0xD1; break;
                default: break;
            }
            return address;
        }

        /// <summary>
        /// Builds the change-log text for a written setting. Addresses 0xE4, 0xE5, 0xFD, 0x100 and
        /// 0x101 always show value and unit. 0xE6 to 0xED show "unused" for 0. 0xEE and 0xEF show
        /// "unused" at or below -40.1, so -40.1 reads unused while -40 reads -40 with the unit. All
        /// other addresses, including 0xFE and 0xFF, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                case 0xE4:
                case 0xE5:
                case 0xFD:
                case 0x100:
                case 0x101: result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 0xE6:
                case 0xE7:
                case 0xE8:
                case 0xE9:
                case 0xEA:
                case 0xEB:
                case 0xEC:
                case 0xED:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }; break;
                case 0xEE:
                case 0xEF:
                    {
                        if (value <= -40.1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }; break;
                case 0xFE: break;


                case 0xFF: break;
            }
            return result;
        }
        #endregion

        #region Polling
        /// <summary>
        /// -1 here, null from GetPollingData and false from CheckRecvData mean this type adds no
        /// polling frames or receive handling of its own.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {

            return null;
        }


        #endregion

        #region RECV
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region MONITORING

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Stacks the controller name (top 70, height 30), the temperature heading (100, height
        /// 20), and setting and measure side by side at 50 pixels each (120). It then prints the
        /// 0xD1 rows from top 140 within the 100-pixel width from GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int currentTop = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, currentTop, width, 30, mSFAlignmentCenter);
            currentTop += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, currentTop, 100, 20, mSFAlignmentCenter);
            currentTop += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, currentTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, currentTop, 50, 20, mSFAlignmentCenter);
            currentTop += 20;
            PrintLogDataItem(g, 0xD1, logValues, leftOffset, currentTop, true, PageNo);

        }
        #endregion

        #region UI
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a ready view.
            var view = new DetailView.DV_TIC2M_V11(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Temperature is the only labelled value, and "-" fills the value slots until
            // UpdateUIForControllerItem writes real data.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                  Res2Str("temper"),
                                                  "-", "", "-", "", "-", "", "",
                                                  1, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads address 0xD1 from the packet as a signed 16-bit value in tenths, so raw 235 shows
        /// as "23.5℃" and -15 as "-1.5℃". Run and warning flags come from the controller's stored
        /// state, not from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            var room_temp = CalAddress.mGetConverterAddrToInt16(packet, 0xD1);
            item.Value1Current = String.Format("{0:F1}℃", (room_temp * 0.1));
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion UI

        #region CONTROL
        /// <summary>
        /// Passes address 0xE0, the value 1 and bRun to XProtocolManager.ChangeBit, with "Run" and
        /// "Stop" as the labels for the two states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                                                            0xE0, 1, bRun,
                                                            "Run",
                                                            "Stop");
        }

        public void SetClock(Common.Controller controller)
        {

        }
        #endregion
    }
}
