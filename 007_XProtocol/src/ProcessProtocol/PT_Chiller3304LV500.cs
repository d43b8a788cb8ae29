/*
 * Adapts one kind of chiller controller to the shared process-protocol interface, and the program
 * reaches it through the single instance returned by Instance(). Status bytes from the
 * controller's register image are read for run and warning state. Register 216 is read for the
 * live temperature, and the readings are fed into a running max/min/sum buffer. SummaryTrendData
 * drains that buffer into a trend record. Stored daily log values keyed by 216 are rendered both
 * into an Excel sheet, two columns per controller, and onto printed pages, two 50-pixel columns
 * per record. Polling and clock methods return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using Util;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller3304LV500 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread passing the unlocked null check in Instance() sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_Chiller3304LV500 _instance = null;
        private static object syncRoot = new object();

        public static PT_Chiller3304LV500 Instance()
        {
            // Double-checked locking: the outer check skips the lock once the instance exists, and
            // the inner check stops two threads that both saw null from each creating an instance.
            if(null == _instance)
            {
                lock (syncRoot)
                {
                    if (null == _instance)
                        _instance = new PT_Chiller3304LV500();
                }
            }

            return _instance;
        }

        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses not listed in the switch, such as 208 or 213, fall through and return this
            // empty string.
            string tmpMsg = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 204:
                case 211:
                case 212:
                    tmpMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:
                case 203:
                case 205: //   추가설정기능
                case 206: //   보조기능
                case 207: //   예비설정 - 보류
                    // For these addresses a zero value is reported as the "unused" text rather
                    // than as a changed value of 0.
                    if (value == 0)
                        tmpMsg = Res2Str("unused");
                    else
                        tmpMsg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209: //   순환펌프 모드 선택
                    // Zero selects the first of the two fixed labels, and any nonzero value
                    // selects the second; the same holds for address 210 below.
                    if (0 == value) tmpMsg = "운전"; else tmpMsg = "상시";
                    break;
                case 210: // 부하개방밸브 모드 선택
                    if (0 == value) tmpMsg = "사용 안함"; else tmpMsg = "사용함";
                    break;
            }

            return tmpMsg;
        }
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list yields -1, so callers can tell a missing list from a list with no
            // warnings, which yields 0.
            if (null == items) return -1;

            // The list is cleared first, so it holds only the warnings of this call; with keys 0
            // to 3 added at most once each, Add cannot throw on a duplicate key.
            items.Clear();

            int address = Util.CalAddress.mGetConverterAddressPos(215);

            // Only bits 0 to 3 of the byte one past the register-215 position are decoded; for
            // example, a byte of 0x05 adds keys 0 and 2 and returns 2.
            if ((data[address + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[address + 1] & 0x02) > 0) items.Add(1, Res2Str("comp"));
            if ((data[address + 1] & 0x04) > 0) items.Add(2, Res2Str("water_circulation"));
            if ((data[address + 1] & 0x08) > 0) items.Add(3, Res2Str("sensor"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int address = Util.CalAddress.mGetConverterAddressPos(214);

            // Running state is bit 0 of the byte one past the register-214 position; that is the
            // same register RunControl writes.
            if ((data[address + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int address = Util.CalAddress.mGetConverterAddressPos(215);

            // Any nonzero bit counts here, including bits 4 to 7 that CheckWarningData does not
            // list, so this can return true while CheckWarningData returns 0.
            if (data[address+1] > 0)
                return true;
            else
                return false;
        }

        public void TrendDataLogging(Common.Controller controller)
        {
            // Raw values are scaled by 0.1, so a raw 253 is logged as 25.3.
            double value = (double)controller.recent_data[16] * 0.1;
            // On the first sample since the buffer was cleared, that sample seeds max, min and
            // sum; later samples only widen max or min and add to sum.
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
            // The count increments on every call; SummaryTrendData divides the sum by it to get
            // the average.
            controller.loggingDataForStatus[0].count++;
        }

        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maxValue = 0, minValue = 0, avgValue = 0;
            
            Common.TrendLogItems loggingItem = new Common.TrendLogItems(controller);

            // 첫 번째는 온도, max, min, avg
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // Example: samples 24.5, 25.0 and 25.5 give sum 75.0 and count 3, so the average
                // is 25.0; max and min become 25.5 and 24.5 after rounding to one decimal.
                avgValue = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // The entry is stored under address 216, and the fifth argument is recent_data[0]
                // scaled by 0.1.
                loggingItem.AddTrendItem(216, maxValue, avgValue, minValue, (double)controller.recent_data[0] * 0.1, true);
            }
            // Clearing and restamping the start time here makes each summary cover only the
            // samples logged since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return loggingItem;

        }

        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                //  엑셀 data 출력에 대한 기준 레이어를 설정한다.
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);

                //  엑셀 data를 출력시켜 준다.
                ExcelPrintDataForDaily(ws, datum, log);
                // The datum argument is a starting column, and each controller takes two columns,
                // so the next controller starts two columns to the right; it advances only if both
                // drawing steps succeed.
                datum += 2;
            }
            catch
            {
                // Any exception from layout or data output is swallowed and reported as false,
                // leaving datum where it was.
                return false;
            }
            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Both items point at address 216, and the boolean separates the set value (true) from
            // the measured value (false).
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[]
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 216, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 216, false),
                        })
            });

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes row first, so datum and currentRow are columns here: row 4 holds
        /// the controller name across columns datum and datum+1, row 5 holds the temperature
        /// heading, row 6 holds the two sub-headings, and data rows start at 7.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (null == ws)
                return;

            int currentRow = 0;
            String tmpAddress = string.Empty;

            currentRow = datum + 1;
            tmpAddress = ExcelCellBase.GetAddress(4, datum, 4, currentRow);
            ws.Cells[tmpAddress].Merge = true;
            SetExcelText(ws, tmpAddress, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            currentRow = datum;
            currentRow++;
            tmpAddress = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[tmpAddress].Merge = true;
            SetExcelText(ws, tmpAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            currentRow = datum;
            tmpAddress = ExcelCellBase.GetAddress(6, currentRow);
            SetExcelText(ws, tmpAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // currentRow holds a column index at this point, so this sets column datum and then
            // column datum+1 to the same width.
            ws.Column(currentRow).Width = 6.63;

            tmpAddress = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, tmpAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;

            currentRow = datum + 1;
            //  숫자부분을 제외하고 Border를 그리는 부분.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, currentRow),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow), ExcelBorderStyle.Thin);

            //  외곽라인제외 내부 라인들을 그리는 부분
            currentRow = datum + 1;
            tmpAddress = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[tmpAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[tmpAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = datum;
            currentRow++;
            tmpAddress = ExcelCellBase.GetAddress(6, datum, 6, currentRow);
            ws.Cells[tmpAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            tmpAddress = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            // Column datum gets a dotted right edge on every row from 6 down to the last record,
            // separating set values from measured values.
            ws.Cells[tmpAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char conversion still leaves currentRow equal to column datum+1.
            currentRow = System.Convert.ToChar(datum + 1);
            // The loop runs one fewer time than the record count, so dotted lines separate the
            // record rows and the outer thin border closes the last one.
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                tmpAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, currentRow);
                ws.Cells[tmpAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (null == ws)
                return;
            if (null == logValues)
                return;

            int currentRow = 0;
            String tmpAddress = string.Empty;

            currentRow = datum;
            currentRow++;

            // Only address 216 is printed; a missing key or null array leaves the record cells
            // blank, with only the borders drawn.
            if (logValues.ContainsKey(216))
            {
                Common.LogValue[] logItems = null;
                if (logValues.TryGetValue(216, out logItems))
                {
                    if (null != logItems)
                    {
                        // The loop indexes logItems up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so
                        // the array must be at least that long.
                        for (int recordNo = 0; recordNo < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; recordNo++)
                        {
                            // Record n goes to row 7 + n, with the guide value in column datum and
                            // the average in column datum+1; records whose bSet is false are
                            // skipped.
                            if (logItems[recordNo].bSet)
                            {
                                tmpAddress = ExcelCellBase.GetAddress(7 + recordNo, datum);
                                SetExcelText(ws, tmpAddress, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[recordNo].guide);

                                tmpAddress = ExcelCellBase.GetAddress(7 + recordNo, currentRow);
                                SetExcelText(ws, tmpAddress, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[recordNo].avg);
                            }
                        }
                    }
                }
            }
        }

        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (null == items)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 maps to 0xFFFF, because only one trend item, at address 216,
            // is exposed by GetTrendDataItems.
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = 216;
                    break;
            }

            return address;
        }

        public int GetPollingDataCount()
        {
            // This protocol defines no polling requests: the count is -1, GetPollingData gives
            // null and CheckRecvData rejects every packet.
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

        public int GetPrintPageWidth()
        {
            // This 100-pixel width is the sum of the two 50-pixel data columns drawn in
            // PrintLogData.
            return 100;
        }

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int tmpY = 70;


            int tmpWidth = GetPrintPageWidth();

            int recordCountPerPage = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // This test runs before the decrement below, so the last-page check compares against
            // the 1-based page number.
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                recordCountPerPage = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo is turned into a zero-based page index; a PageNo of 0 stays at 0 and is
            // treated like page 1.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, tmpY, tmpWidth, 30, mSFAlignmentCenter);
            tmpY += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, tmpY, 100, 20, mSFAlignmentCenter);
            tmpY += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, tmpY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, tmpY, 50, 20, mSFAlignmentCenter);
            tmpY += 20;

            if (logValues.ContainsKey(216))
            {
                Common.LogValue[] logItems = null;
                if (logValues.TryGetValue(216, out logItems))
                {
                    if (null != logItems)
                    {
                        for (int recordNo = 0; recordNo < recordCountPerPage; recordNo++)
                        {
                            // Page p, counted from 0, starts at record p *
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE; for example, printed page 2
                            // begins at record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (logItems[recordNo + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logItems[recordNo + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, tmpY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logItems[recordNo + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, tmpY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so every page shows the
                                // same grid of 20-pixel rows.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, tmpY, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, tmpY, 50, 20);
                            }
                            tmpY += 20;
                        }
                    }
                }
            }
            else
            {
                // Without any log for address 216, a full page of empty boxes is drawn so the
                // layout matches pages that have data.
                for (int recordNo = 0; recordNo < recordCountPerPage; recordNo++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, tmpY, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, tmpY, 50, 20);
                    tmpY += 20;
                }
            }

        }

        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_Chiller3304LV500(controller, controller.Name);
            // The view is initialized here, so callers receive it ready to show.
            view.InitializeUI();

            return view;
        }

        public XControls.ControllerItem GetControllerItem (Common.Controller controller)
        {
            // The placeholder "-0℃" is shown until UpdateUIForControllerItem writes the first real
            // reading.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "",
                "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }


        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short data;

            // 현재값
            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 216);
            // Register 216 is read as a signed 16-bit value and scaled by 0.1 with one decimal, so
            // 253 shows as "25.3℃" and -15 shows as "-1.5℃".
            item.Value1Current = string.Format("{0:F1}℃", ((double)data * (double)0.1));

            // 상태
            item.IsRunning = controller.IsRunning;

            // 경고
            item.IsWarning = controller.IsWarning;

            // Any call with a packet marks the item connected; NoReplyForControllerItem is the
            // path that resets it.
            item.IsConnected = true;
        }


        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
                FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // This writes to register 214, the same register whose bit 0 CheckControllerIsRunning
            // reads as the running state; "Run" and "Stop" are passed along with bRun.
            XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 214, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
