/*
 * Handles one chiller model's register data, with one shared instance served through a lazily
 * created singleton. Raw packets are read at fixed addresses: 217 for the run bit, 218 for eight
 * warning bits, and 219 for the measured temperature, which is stored in tenths of a degree. A
 * per-minute logger accumulates max, min, sum and count in the controller's first logging slot. An
 * hourly summary turns those figures into one trend item and clears the buffer. The same address
 * 219 log then feeds the daily report, both as an Excel block two columns wide and as a printed
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XProtocol;
using Common;
using Common.ExcelDraw;
using System.Drawing;
using System.IO.Ports;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using XProtocol.DetailView;
using XControls;
using XProtocol.ProcessProtocol;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_Chiller3304LDV241 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that the unlocked null check in Instance sees a fully constructed
        /// object that another thread has published.
        /// </summary>
        private static volatile PT_Chiller3304LDV241 _instance = null;
        private static object syncRoot = new object();

        public PT_Chiller3304LDV241() { }

        // 시스템에서 단한번 생성되는 instance 생성.
        public static PT_Chiller3304LDV241 Instance()
        {
            // Double-checked locking: the outer check avoids taking the lock once the object
            // exists, and the inner check stops two racing threads from each creating one.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller3304LDV241();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 변경된 데이터에 대한 메시지 처리.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName,
	        string itemUnit, ushort address, double value)
        {
            string sChangedText = string.Empty;

            // Only the listed addresses produce text; any other address leaves the result empty.
            switch (address)
            {
                case 200:
					sChangedText = string.Format ("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
			        break;
		        case 201:
		        case 222:
		        case 223:
			        sChangedText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
			        break;
		        // For these addresses a value of 0 means the item is switched off, so the
		        // localized "unused" text replaces the value. For example, address 204 with value
		        // 0 gives "unused", while 204 with value 5 gives "name changed : 5" followed by
		        // the unit.
		        case 202:
		        case 203:
		        case 204:
		        case 205:
		        case 206:
			        if (value == 0)
				        sChangedText = Res2Str("unused");
			        else
				        sChangedText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
			        break;
            }

            return sChangedText;
        }

        /// <summary>
        /// 경고 내용 List를 제공한다.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list yields -1 so that callers can tell it apart from a count of zero.
            if (items == null)
                return -1;

            // Clearing first keeps keys unique, because Add would throw if an earlier call had
            // left key 0 to 7 behind.
            items.Clear();
            // The warning flags are in the second byte of register 218's two-byte slot, and each
            // bit 0 to 7 adds one entry keyed by its bit index. For example, 0x05 adds keys 0
            // (pump) and 2 (water circulation) and returns 2.
            int address_pos = Util.CalAddress.mGetConverterAddressPos(218);

            if ((data[address_pos + 1] & (1 << 0)) > 0)
                items.Add((int)0, Res2Str("pump"));

            if ((data[address_pos + 1] & (1 << 1)) > 0)
                items.Add((int)1, Res2Str("comp"));

            if ((data[address_pos + 1] & (1 << 2)) > 0)
                items.Add((int)2, Res2Str("water_circulation"));

            if ((data[address_pos + 1] & (1 << 3)) > 0)
                items.Add((int)3, Res2Str("sensor"));

            if ((data[address_pos + 1] & (1 << 4)) > 0)
                items.Add((int)4, Res2Str("alarm_low_temper"));

            if ((data[address_pos + 1] & (1 << 5)) > 0)
                items.Add((int)5, Res2Str("alarm_high_temper"));

            if ((data[address_pos + 1] & (1 << 6)) > 0)
                items.Add((int)6, Res2Str("hp_alarm"));

            if ((data[address_pos + 1] & (1 << 7)) > 0)
                items.Add((int)7, Res2Str("condenser_fan_alarm"));

            return items.Count();
        }

        /// <summary>
        /// 장치가 작동 중인지에 대해서 확인하는 함수(Display Thread에서 수행)
        /// True : 장치가 작동 중
        /// False : 장치가 정지 중
        /// </summary>
        public Boolean CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address_pos = Util.CalAddress.mGetConverterAddressPos(217);
            // Only bit 0 of the second byte of register 217 counts as running; the other bits in
            // that byte are ignored.
            if ((data[address_pos + 1] & (1 << 0)) > 0)
                return true;

            return false;
        }
        
        /// <summary>
        /// 경고 상태인지에 대해서 확인하는 함수(Display Thread에서 수행)
        /// True : 경고 상태
        /// False : 정상 상태
        /// </summary>
        public Boolean CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address_pos = Util.CalAddress.mGetConverterAddressPos(218);
            // Any set bit in the byte that CheckWarningData decodes counts as a warning, so this
            // returns true exactly when that method would find at least one item.
            if (data[address_pos + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 추이 그래프 1분 마다 수집하는 타이머 처리 (UI Thread에서 수행)
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // The sample is converted from tenths to degrees before it is accumulated, so a raw
            // 253 is logged as 25.3.
            double dValue = controller.recent_data[19] * 0.1;

            // The first sample after a buffer clear seeds max, min and sum, so that the initial
            // zeros are never taken as real extremes. For example, samples of 25.0 and then 26.0
            // leave max 26, min 25, sum 51 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = dValue;
                controller.loggingDataForStatus[0].min = dValue;
                controller.loggingDataForStatus[0].sum = dValue;
            }
            else
            {
                if (dValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = dValue;

                if (dValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = dValue;

                controller.loggingDataForStatus[0].sum += dValue;
            }
            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// 추이 그래프 1시간 마다 평균값 계산 처리 (UI Thread에서 수행)
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems tLogItems = new TrendLogItems(controller);

            // With no samples collected, no trend item is added, which avoids dividing by zero.
            // The buffer is still cleared and the start time reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The mean is sum divided by count, rounded to one decimal place. Continuing the
                // example, 51 / 2 gives 25.5.
                avg = (controller.loggingDataForStatus[0].sum / (int)controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                tLogItems.AddTrendItem((ushort)219, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Clearing and restamping the start time begin the next summary period; because of
            // this, each call covers only the samples logged since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tLogItems;
        }

        /// <summary>
        /// 일보출력 Excel Export
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // In EPPlus, GetAddress takes a row before a column, so datum here is a column
                // index. Each controller fills columns datum and datum+1, which is why datum moves
                // on by two.
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);

                datum += 2;
            }
            catch
            {
                // If either helper throws, datum is not advanced and the caller receives false.
                return false;
            }

            return true;
        }

        #region ExcelExportTemplate
        /// <summary>
        /// 일보 추이 Excel Export
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One trend group titled temperature, pairing the setting at address 200 with the
            // measured value at address 219.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, 
                new ExcelTrenditems[]
                {
                    new ExcelTrenditems(                            // Items1
                        Res2Str("temper"),                  // Title
                        new ExcelTrenditem[]                        // Trenditem 추가
                        {
                            new ExcelTrenditem (Res2Str("setting"), 200, true),          // Item 1
                            new ExcelTrenditem (Res2Str("measure"), 219, false),          // Item 2
                        }
                    )
                }
            );

            return group;
        }

        /// <summary>
        /// 항목별 데이터 Excel Export를 위한 Base Layout 그리기
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int iRow = 0;
            string cellRange = string.Empty;

            //n행 4~5열
            iRow = datum + 1;
            // Row 4 is merged across the controller's two columns to hold its name, and row 5 does
            // the same for the temperature heading.
            cellRange = ExcelCellBase.GetAddress(4, datum, 4, iRow);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //n행 5~6열
            iRow = datum;
            iRow++;
            cellRange = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //n행 6열
            iRow = datum;
            // Row 6 labels the two columns: column datum is "setting" and column datum+1 is
            // "measure". Each of these columns is given the same fixed width.
            cellRange = ExcelCellBase.GetAddress(6, iRow);
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iRow).Width = 6.63;       // 55pixel

            //n행+1 6열
            cellRange = ExcelCellBase.GetAddress(6, ++iRow);
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;       // 55pixel

            //Data row1
            iRow = datum + 1;

            //외곽선 그리기
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, iRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            //내부선 그리기
            {
                iRow = datum + 1;

                cellRange = ExcelCellBase.GetAddress(5, datum, 5, iRow);
                ws.Cells[cellRange].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                ws.Cells[cellRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                iRow = datum;
                iRow++;
                cellRange = ExcelCellBase.GetAddress(6, datum, 6, iRow);
                ws.Cells[cellRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                // A dotted right border on column datum, from the header row down through the last
                // data row, separates the setting column from the measure column.
                cellRange = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
                ws.Cells[cellRange].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

                // 보조선 그리기
                char iRow1 = Convert.ToChar(datum + 1);
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
                {
                    cellRange = ExcelCellBase.GetAddress(i + 7, datum, i + 7, iRow1);
                    ws.Cells[cellRange].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
                }
            }
        }

        /// <summary>
        /// 항목별 데이터 Excel Export
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int iRow = 0;
            string cellRange = string.Empty;

            iRow = datum;

            iRow ++;
            if (logValues.ContainsKey(219))
            {
                LogValue[] pTLog = null;
                if (logValues.TryGetValue(219, out pTLog))
                {
                    if (pTLog != null)
                    {
                        // Record i goes to row i+7. Its guide value fills the setting column and
                        // its avg value fills the measure column; records without bSet leave both
                        // cells blank.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (pTLog[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pTLog[i].guide);
                                cellRange = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pTLog[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Data Logging For Trend Graph.

        /// <summary>
        /// 추이 그래프의 데이터 항목 이름 리스트를 제공한다.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // A single trend item; its position, 0, is the index that GetTrendDataItemAddress maps
            // to 219.
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// 추이 그래프의 데이터 항목의 주소를 제공한다.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index without a trend item, which here means every index
            // except 0.
            ushort address = 0xFFFF;

            switch (index)
            {
                case 0: address = 219; break;
            }

            return address;
        }
        #endregion

        /// <summary>
        /// 직접 호출이 필요한 폴링 데이터 요청 Count (Converter가 명령을 수신한 경우 수행)
        /// Chiller장치는 불필요, -1 return
        /// </summary>
        public int GetPollingDataCount()
        {
            // This device has no directly requested polling data, so the count is -1 and
            // GetPollingData returns null.
            return -1;
        }

        /// <summary>
        /// 직접 호출이 필요한 폴링 데이터 요청 Packet (Converter가 명령을 수신한 경우 수행)
        /// Chiller장치는 불필요, null return
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 세부정보(Detail View) 시 패킷 검토용 (UI Thread에서 수행)
        /// Reserved for Detail View
        /// </summary>
        public Boolean CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 일보 프린트 폭에 대한 사항 제공.
        /// </summary>
        public int GetPrintPageWidth()
        {
            // The width covers the two 50-pixel columns drawn in PrintLogData.
            return 100;
        }

        /// <summary>
        /// 일보 프린트 처리
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int curOffset = 70;	// 1page 0Y
            int width = GetPrintPageWidth();
            int rowCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The check runs before PageNo is decremented, so it compares the one-based page
            // number with the page count. Only the last page uses the shorter row count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                rowCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo becomes zero-based here so that records can be offset by page. For example,
            // page 2 starts at index DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0)
                PageNo--;

            //장치ID 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curOffset, width, 30, this.mSFAlignmentCenter);

            curOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, curOffset, 100, 20, mSFAlignmentCenter);

            curOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, curOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, curOffset, 50, 20, mSFAlignmentCenter);

            curOffset += 20;

            if (logValues.ContainsKey(219))
            {
                LogValue[] pTLog = null;
                if (logValues.TryGetValue(219, out pTLog))
                {
                    if (pTLog != null)
                    {
                        for (int i = 0; i < rowCount; ++i)
                        {
                            // Records without bSet still get two empty boxes, so every row keeps
                            // its 20-pixel height and its grid.
                            if (pTLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(pTLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, curOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(pTLog[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, curOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, curOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, curOffset, 50, 20);
                            }
                            curOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // When there is no log for address 219, 144 rows of empty boxes are drawn,
                // whatever the page's row count.
                for (int i = 0; i < 144; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, curOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, curOffset, 50, 20);
                    curOffset += 20;
                }
            }
        }

        /// <summary>
        /// 세부화면 생성/관리
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dView = new DV_Chiller3304LDV241(controller, controller.Name);
            // The view's UI is built before the view is returned, so callers receive it ready to
            // show.
            dView.InitializeUI();

            return dView;
        }

        /// <summary>
        /// ControllerItem 생성
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" is the placeholder shown until the first packet reaches
            // UpdateUIForControllerItem.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                                    Res2Str("temper"), "-0℃", "", "", "", "", "", "",
                                                                    1, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// ControllerItem 현재값 Update Routine
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];
            short value;

            // The register is read as a signed 16-bit value, so temperatures below zero keep their
            // sign. For example, a raw 235 displays as "23.5℃" and a raw -52 as "-5.2℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
            item.Value1Current = string.Format("{0:F1}℃", (double)value * 0.1);

            // The running and warning flags are copied from the controller rather than decoded
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 도면에서 연결되는 아이템의 현재값 Update Routine
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #region Chiller 전용 함수
        /// <summary>
        /// Run 명령 전송 처리
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state to register 217, the register whose bit 0
            // CheckControllerIsRunning reads; "Run" or "Stop" labels the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 217, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            //do nothing
        }
        #endregion Chiller 전용 함수
    }
}
