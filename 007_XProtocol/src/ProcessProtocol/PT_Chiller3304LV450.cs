/*
 * Adapts one chiller controller model to the shared process-protocol interface. It turns control
 * writes into log text, decodes run and alarm bits from a polled byte buffer, and keeps running
 * max, min and sum statistics for one temperature value. It also writes daily reports to an Excel
 * worksheet and to a print page. TrendDataLogging adds samples to
 * controller.loggingDataForStatus[0], and SummaryTrendData reads that buffer and then clears it,
 * so a summary covers only the samples logged since the previous summary. Report output reads the
 * log entries stored under address 216, and callers get the one shared instance through
 * Instance().
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using XControls;
using Common;
using System.Printing;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for this chiller model; its drawing helpers, fonts, colors and report-size
    /// constants come from BaseProcessProtocolData.
    /// </summary>
    class PT_Chiller3304LV450 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 싱글톤 클래스 객체

        /// <summary>
        /// Lock object that makes sure only one thread at a time can create the instance.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Marked volatile so a thread that skips the lock still sees a fully built instance.
        /// </summary>
        private static volatile PT_Chiller3304LV450 _instance = null;
        /// <summary>
        /// Lazy singleton using double-checked locking.
        /// </summary>
        public static PT_Chiller3304LV450 Instance()
        {
            // Once the instance exists, this check avoids taking the lock on every call.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads may both have passed the
                    // outer check.
                    if (_instance == null)
                        _instance = new PT_Chiller3304LV450();
                }
            }

            return _instance;
        }


        #endregion



        

        #region IProcessProtocolData member function

        /// <summary>
        /// Builds the log text for a write to a register. For example, address 200 with item
        /// "Temp", value 25 and unit "℃" gives "Temp &lt;changed text&gt; : 25℃". Any address not
        /// listed returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string pl = string.Empty;

           
            switch (address)
            {
                case 200:
                case 201:
                case 204:
                case 211:
                case 212:
                    pl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:
                case 203:
                case 205:
                case 206:
                case 207:
                    // For these addresses a value of 0 means the item is switched off, so a single
                    // "unused" word replaces the value text.
                    if (value == 0)
                        pl = Res2Str("unused");
                    else
                        pl = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Address 209 is a mode flag: 0 gives the fixed Korean label for "operation"
                    // and any other value gives "always".
                    if (value == 0)
                        pl = "운전";
                    else
                        pl = "상시";
                    break;
                case 210:
                    // Address 210 is an on/off flag shown with fixed Korean labels for "not used"
                    // and "used".
                    if (value == 0)
                        pl = "사용 안함";
                    else
                        pl = "사용함";
                    break;
            }

            return pl;
        }

        /// <summary>
        /// Fills items with the active alarms and returns how many there are, or -1 when items is
        /// null. Keys 0 to 3 match bit positions. For example, a status byte of 0x05 adds pump and
        /// water circulation and returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Converts register 215 to its byte offset in data; each test below reads the byte
            // that follows that offset.
            int nByte = CalAddress.mGetConverterAddressPos(215);

            if ((data[nByte + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[nByte + 1] & 0x02) > 0) items.Add(1, Res2Str("comp"));
            if ((data[nByte + 1] & 0x04) > 0) items.Add(2, Res2Str("water_circulation"));
            if ((data[nByte + 1] & 0x08) > 0) items.Add(3, Res2Str("sensor"));

            return items.Count();
        }

        /// <summary>
        /// Reports running only when bit 0 is set in the byte after register 214's offset; the
        /// other bits are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int nByte = CalAddress.mGetConverterAddressPos(214);

            if ((data[nByte + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero bit in the alarm byte of register 215 counts as a warning, including bits
        /// above 0x08 that CheckWarningData does not name.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int nByte = CalAddress.mGetConverterAddressPos(215);

            if (data[nByte + 1] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to the running statistics. The raw value is in tenths, so 235 becomes
        /// 23.5.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double val = (double)controller.recent_data[16] * 0.1;

            // The first sample since the last clear seeds max, min and sum, so the starting values
            // of those fields are never compared.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }

            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into one trend item for address 216, with values rounded
        /// to one decimal. For example, a sum of 70.5 over 3 samples gives an average of 23.5. The
        /// current value comes from recent_data[0] scaled by 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // With no samples, no item is added, but the buffer is still cleared and the period
            // restarted below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(216, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Clearing here starts a new statistics period, and the timestamp marks when it began.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// 엑셀 파일 내보내기
        /// </summary>
        /// <param name="ws">엑셀 워크시트</param>
        /// <param name="datum">시작 위치</param>
        /// <param name="controller">제어기</param>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            // Any exception while writing returns false, and datum is then left unchanged.
            try
            {
                // 엑셀 문서 공통 부분
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);

                // 데이터 출력
                ExcelPrintDataForDaily(ws, datum, log);

                // Each controller's block takes two columns, datum and datum+1, so the next block
                // starts two columns to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes one chart group named after the controller, with a single temperature series
        /// whose setting (true) and measured (false) entries both read address 216.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelDraw.ExcelTrendGroup ttgroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                            new ExcelDraw.ExcelTrenditems[]{
                                                new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                                                new ExcelDraw.ExcelTrenditem[] {
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 216, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 216, false)
                                                })
                                            }
                                        );
            return ttgroup;
        }

        /// <summary>
        /// Draws a controller's header block in two columns. Row 4 holds the merged controller name
        /// and row 5 the merged temperature label. Row 6 holds "setting" in column datum and
        /// "measure" in column datum+1, and both columns are set to width 6.63.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowCnt = 0;
            string mergeAddress = string.Empty;

            // Although named rowCnt, this variable holds a column index: GetAddress takes a row
            // first and a column second.
            rowCnt = datum + 1;
            mergeAddress = ExcelCellBase.GetAddress(4, datum, 4, rowCnt);
            ws.Cells[mergeAddress].Merge = true;
            SetExcelText(ws, mergeAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowCnt = datum;
            rowCnt++;
            mergeAddress = ExcelCellBase.GetAddress(5, datum, 5, rowCnt);
            ws.Cells[mergeAddress].Merge = true;
            SetExcelText(ws, mergeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            
            rowCnt = datum;
            mergeAddress = ExcelCellBase.GetAddress(6, rowCnt);
            SetExcelText(ws, mergeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowCnt).Width = 6.63;

            mergeAddress = ExcelCellBase.GetAddress(6, ++rowCnt);
            SetExcelText(ws, mergeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowCnt).Width = 6.63;
            
            // 외곽 테두리 기본 스타일 지정
            rowCnt = datum + 1;
            // Draws a thin outline around the whole block, from row 4 down to the last record row
            // 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowCnt),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowCnt),
                            ExcelBorderStyle.Thin
                            );

            // 위 항목줄 테두리 스타일 지정
            rowCnt = datum + 1;
            mergeAddress = ExcelCellBase.GetAddress(5, datum, 5, rowCnt);
            ws.Cells[mergeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;

            ws.Cells[mergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 설정값 비설정값 항목줄 테두리 스타일 지정
            rowCnt = datum;
            rowCnt++;
            mergeAddress = ExcelCellBase.GetAddress(6, datum, 6, rowCnt);
            ws.Cells[mergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 외곽 테두리 오른쪽 스타일 지정
            mergeAddress = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[mergeAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 기록 사이 테두리 스타일 지정
            char cCol = Convert.ToChar(datum + 1);
            // Puts dotted lines between record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT;
            // the last record row uses the outer border instead.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                mergeAddress = ExcelCellBase.GetAddress(j + 7, datum, j + 7, cCol);
                ws.Cells[mergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
                
            }
        }

        /// <summary>
        /// Writes record i to row i+7, with guide in column datum and avg in column datum+1.
        /// Entries with bSet false stay blank. The logs array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            
            int rowCnt;
            string strAddress = string.Empty;

            rowCnt = datum;
            rowCnt++;

            if (logValues.ContainsKey(216))
            {
                Common.LogValue[] logs = null;
                if (logValues.TryGetValue(216, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet == true)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].guide);

                                strAddress = ExcelCellBase.GetAddress(i + 7, rowCnt);
                                SetExcelText(ws, strAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the single trend item. Its index 0 maps to address 216 through
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0 to mean "no address".
            ushort address = 0xffff;

            switch (index)
            {
                case 0:
                    address = 216;
                    break;
            }

            return address;
        }

        /// <summary>
        /// This model supplies no polling frames of its own: the count is -1 and GetPollingData
        /// returns null.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// Matches the two 50-unit columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Draws one printed page of the daily log for this controller. From y = 70 it draws a
        /// 30-high name row and then 20-high rows for the temperature label, the column headers and
        /// each record.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();
            int maximumRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page check uses PageNo before it is made zero-based, because it compares
            // against DAILY_REPORT_PAGE_COUNT.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) maximumRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Pages 0 and 1 both map to the first block of records. Page n (n > 1) starts at
            // record (n-1) * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            if (logValues.ContainsKey(216))
            {
                Common.LogValue[] logs = null;
                if (logValues.TryGetValue(216, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < maximumRecordCount; i++)
                        {
                            if (logs[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logs[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logs[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                            }

                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < maximumRecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);

                    y += 20;
                }
            }
        }

        /// <summary>
        /// The view is initialized before it is returned, so callers get it ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_Chiller3304LV450(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

		/// <summary>
		/// Creates the list entry with the temperature label and the placeholder "-0℃" until data
		/// arrives.
		/// </summary>
		public ControllerItem GetControllerItem(Common.Controller controller)
		{
			return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
		}

		/// <summary>
		/// Resets the entry through its own no-reply routine; the controller argument is not used.
		/// </summary>
		public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
		{
			item.InitDataForNoReply();
		}

		/// <summary>
		/// Shows the signed 16-bit register 216 in tenths, so -15 becomes "-1.5℃".
		/// </summary>
		public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, Byte[] packet)
		{
			Byte[] b = new Byte[2];
			short val = CalAddress.mGetConverterAddrToInt16(packet, 216);
            item.Value1Current = string.Format("{0:F1}℃", (double)val * 0.1);

			// 운전과 온도, 주의경보 표시
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
            // A packet arrived, so the entry is marked connected.
            item.IsConnected = true;
		}

		/// <summary>
		/// Passes the panel update to the shared floor-plan processor.
		/// </summary>
		public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, Byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        // 제어시 이벤트등록

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Changes a bit of register 214, the same register whose bit 0
            // CheckControllerIsRunning reads. The last two strings are the log labels for the on
            // and off states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling")/*운전제어*/, 214
                , 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }

        #endregion



    }
}
