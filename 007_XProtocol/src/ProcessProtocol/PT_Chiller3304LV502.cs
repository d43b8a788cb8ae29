/*
 * Interprets one chiller controller's raw register buffer and renders its data for the UI, Excel
 * daily reports and printed pages. One lazily created instance serves every controller of this
 * type, and per-controller state lives in the Controller object. TrendDataLogging adds scaled
 * temperature samples into controller.loggingDataForStatus[0], and SummaryTrendData turns them
 * into a trend item for address 216 and then clears the buffer, so it closes each logging
 * interval. The Excel template, GetTrendDataItemAddress and the Excel and print routines all use
 * address 216 as the key into the log dictionary. Polling and packet checks are switched off here:
 * the count is -1, the data is null and every packet is rejected.
 */
using XProtocol.DetailView;
using Common.ExcelDraw;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// chiller 3304-LV-502
    /// 냉수 입출구 온도 표시 제어, 펌프 냉각탑 팬 구동 및 chiller 출구온도 제어
    /// </summary>
    class PT_Chiller3304LV502 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region >>> Singleton <<<

        /// <summary>
        /// Marked volatile so that the double-checked lock in Instance hands other threads a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_Chiller3304LV502 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_Chiller3304LV502 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller3304LV502();
                }
            }
            return _instance;
        }

        #endregion


        #region IProcessProtocolData 멤버

        // 제어값 변경시 이력을 남길 수 있도FF 이력을 남길 문장을 반환한다.
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Any address the switch does not list returns this empty string, and so does 208,
            // whose case is empty.
            string retStr = string.Empty;
            switch (address)
            {
                // Setpoint addresses produce the item name, the "changed" resource text, the raw
                // value and the unit. For example, value 25 with unit ℃ gives "<name> <changed> :
                // 25℃".
                case 200:       // 1냉수이송펌프 설정 On 온도
                case 201:       // 1냉수이송펌프 설정 Off 온도
                case 204:       // 냉각탑 combo Off 온도          
                case 211:       // 2냉수이송펌프 설정 Off 온도
                case 212:       // 2냉수이송펌프 설정 On 온도
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value.ToString(), itemUnit);
                    break;
                // For these addresses, a value of 0 returns only the "unused" resource text,
                // without the item name. Any nonzero value is formatted the same way as a
                // setpoint.
                case 202:       // 냉각탑 펌프 1
                case 203:       // 냉각탑 팬 1
                case 205:       // 냉각탑 팬 1
                case 206:       // 냉각탑 펌프 1
                case 207:       // 냉각탑 팬 1
                case 225:       // 냉동기 Cascade 제어
                    if (value == 0)
                        retStr = Res2Str("unused");
                    else
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value.ToString(), itemUnit);
                    break;
                // Zero and nonzero map to fixed literal strings here, not to resource lookups.
                case 209:       // 냉각탑 운전 모드
                    if (value == 0)
                        retStr = "운전";
                    else
                        retStr = "상시";
                    break;
                case 210:       // Tower Combo 서브 펌프 
                    if (value == 0)
                        retStr = "사용 안함";
                    else
                        retStr = "사용함";
                    break;
                case 208:       // 냉각탑 변경                    
                    break;
            }

            return retStr;
        }

        // 컨트롤러의 경고 데이터가 있다면 이를 배열로 variable에 채운다.
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, so callers can tell it apart from a count of zero warnings.
            if (items == null)
                return -1;

            // The list is cleared first, so the returned count covers only the flags in this
            // buffer.
            items.Clear();

            // Flags are read from the byte after the position of register 215. Each of the four
            // low bits adds one entry keyed 0 to 3. For example, byte 0x05 adds keys 0 and 2 and
            // returns 2.
            int pos = CalAddress.mGetConverterAddressPos(215);  //Error

            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));//"냉수 펌프 문제"
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("comp"));//"냉각수펌프 문제"
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("water_circulation"));//"냉각탑 문제"
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("sensor"));//"센서 문제"
            
            return items.Count();
        }
        // 컨트롤러가 가동중인지를 확인한다. 
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The controller counts as running only when bit 0 of the byte after register 214's
            // position is set. Other bits are ignored.
            int pos = CalAddress.mGetConverterAddressPos(214); //RunStop
            if ((data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }
        // 컨트롤러가 경고중인지를 확인한다.
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(215); //Error
            // Any nonzero bit counts as a warning, including bits above the four that
            // CheckWarningData names. So this can return true while CheckWarningData returns an
            // empty list.
            if (data[pos + 1] > 0)
                return true;
            else
                return false;
        }


        // 로깅해야 되는 컨트롤러의 변수값을 컨트롤러 객체내에 로깅(저장)한다.
        public void TrendDataLogging(Controller controller)
        {
            // Samples come from recent_data[16] scaled by 0.1, so raw 123 becomes 12.3.
            // SummaryTrendData reports recent_data[0] as its current value instead.
            double val = (double)controller.recent_data[16] * 0.1;

            // The first sample of an interval seeds max, min and sum, so that later comparisons
            // start from a real reading rather than from earlier values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val> controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;

                controller.loggingDataForStatus[0].sum += val;
            }
            // The count is the divisor for the mean in SummaryTrendData.
            controller.loggingDataForStatus[0].count++;
        }

        // 로깅된 정보를 통해서 컨트롤러의 평균, 최대, 최소등을 계산해서 
        // trendlog 추가하고 다시 컨트롤러 객체 초기화한다.
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, mean = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples, no trend item is added, but the buffer is still cleared and the
            // interval start time still reset.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                //현재 온도 시간 평균 치환값
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: samples 12.3, 12.5 and 12.4 give sum 37.2 and count 3, so the mean is
                // 12.4 after rounding to one decimal.
                mean = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                mean = Math.Round(mean, 1);

                // Address 216 matches GetTrendDataItemAddress and the Excel template, which is how
                // the stored trend is found again for reports.
                items.AddTrendItem(216, max, mean, min, (double)controller.recent_data[0] * 0.1, true);    // "평균냉수온도" 
            }

            // Clearing the buffer and resetting first_data_logging_time starts the next interval
            // that TrendDataLogging fills.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }


        // 엑셀 출력 저장을 위한 셀에 값을 입력, 로그 데이타로 입력
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or writing is swallowed and reported as false. In that
            // case datum is not advanced.
            try
            {
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);

                // datum is a column index, and each controller's block is two columns wide, so the
                // next controller starts two columns to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        // 엑셀 출력을 위한 비어있는 템플릿을 반환한다.
        // trend와 연동이 필요하며, trend 항목의 address와 템플릿의 address와 연결한다.
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both entries read address 216 and differ only in the boolean flag. They match the
            // setting and measure columns that the layout draws.
            ExcelTrendGroup tg = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[] {
                    new ExcelTrenditems(Res2Str("temper"), 
                        new ExcelTrenditem[] {
                            new ExcelTrenditem(Res2Str("setting"), 216, true),
                            new ExcelTrenditem(Res2Str("measure"), 216, false)
                        }
                    )}
                );

            return tg;
        }


        // 엑셀에 출력할 기본 틀 그리기
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet returns silently, so ExcelPrintData still reports true.
            if (ws == null)
                return;

            int nt = 0;
            string address = string.Empty;

            //컨트롤러 이름
            nt = datum + 1;
            // GetAddress takes row then column here. Row 4 across columns datum and datum+1 is
            // merged for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, nt);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            //온도 제목
            nt = datum;
            nt++;
            address = ExcelCellBase.GetAddress(5, datum, 5, nt);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            nt = datum;
            // The char 6 converts back to row 6. The setting header goes in column datum, the
            // measure header in datum+1, and each column's width is set.
            address = ExcelCellBase.GetAddress((char)6, nt);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nt).Width = 6.63;

            address = ExcelCellBase.GetAddress((char)6, ++nt);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nt).Width = 6.63;

            //출력셀 외곽선            
            nt = datum + 1;
            // The thin outline spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // block's two columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress((char)4, datum),
                ExcelCellBase.GetAddress((char)4, nt),
                ExcelCellBase.GetAddress((char)(6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum),
                ExcelCellBase.GetAddress((char)(6 + DAILY_REPORT_TOTAL_RECORD_COUNT), nt), ExcelBorderStyle.Thin);

            nt = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, nt);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            nt = datum;
            nt++;
            address = ExcelCellBase.GetAddress(6, datum, 6, nt);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //일보 출력 윗줄 가운데줄
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            // Converting to char and back to int leaves nt equal to datum + 1.
            nt = Convert.ToChar(datum + 1);
            // Medium bottom borders go under each data row from row 7 through row 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across both columns.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nt);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            }
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {            
            if (ws == null)
                return;

            if (logValues == null)
                return;


            int nt;
            string address = string.Empty;
             
            nt = datum;
            nt++;
            // Record i goes to row i + 7, with guide in column datum and avg in column datum+1.
            // Records whose bSet is false stay blank. The array must hold at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
            if (logValues.ContainsKey(216))
            {
                LogValue[] logs = null;

                if (logValues.TryGetValue(216, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logs[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, nt);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }            
        }


        // Data logging 이 필요한 항목을 갯수를 셈과 동시에 배열에 채운다.
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list holds the single temperature label that
            // index 0 of GetTrendDataItemAddress refers to.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));   //"평균냉수온도"

            return items.Count();
        }

        // Trend data의 항목인덱스에 해당하는 modbus address 를 반환
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0.
            ushort retVal = 0xFFFF;

            switch (index)
            {
                case 0:
                    retVal = 216;
                    break;
            }
            return retVal;
        }


        // polling-data 항목의 갯수를 반환, polling이 필요없으면 -1을 반환한다. 
        public int GetPollingDataCount()
        {
            return -1;
        }
        // polling-data 항목 인덱스에 해당하는 복사본 Serial data byte[] 를 반환한다.
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        // 전달받은 packet이 처리해야할 정상적인 내용이면 true 를 반환한다.
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Every packet is rejected, so no received data is processed through this method.
            return false;
        }
        /// <summary>
        /// 로그 출력할 때 전체 폭
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// 로그 출력시 한줄을 인쇄
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: 30 pixels for the name, 20 for the title, 20 for the header row,
            // then 20 per record row, in two 50-pixel columns.
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int RECORDCOUNT = DAILY_REPORT_RECORD_COUNT_PER_PAGE;


            // The final page draws DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the
            // normal per-page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RECORDCOUNT = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;            

            // Page numbers are 1-based, so page n starts at log index (n-1) ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Pages 0 and 1 both start at index 0.
            if (PageNo != 0)
                PageNo = PageNo - 1;            

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
                        
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);            
            
            topOffset += 20;

            // Without a 216 log, empty boxes are drawn for every row so the grid keeps its shape.
            // If the key exists but its array is null, nothing is drawn below the headers.
            if (logValues.ContainsKey(216))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(216, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < RECORDCOUNT; i++)
                        {
                            // Unset records get empty boxes in place of text, but topOffset still
                            // advances so the rows stay aligned with the times.
                            if (logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < RECORDCOUNT; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        // 컨트롤러 디테일 뷰 객체를 반환한다.
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is built and its UI initialized before it is returned.
            BaseDetailView view = new DV_Chiller3304LV502(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        // FP용 UI 테이블 형태로 변환하기 위한 UI 객체를 반환한다.
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Only the first value slot carries a label and initial text.
            // UpdateUIForControllerItem later overwrites Value1Current from each packet.
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                "-0℃",
                "",
                "",
                "",
                "",
                "",
                "", 1, 
                false, 
                false,
                false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // When the controller does not reply, the item's displayed data is reset through the
            // item itself.
            item.InitDataForNoReply();

        }
        //패킷 수신과 각managed controller 와 UI를 연결하기 위한 함수
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            short val;
            
            // Register 216 is read as a signed 16-bit value and scaled by 0.1 to one decimal, so
            // -35 shows as "-3.5℃".
            val = CalAddress.mGetConverterAddrToInt16(packet, 216); //ColdTemp
            item.Value1Current = string.Format("{0:F1}℃", (double)val * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A packet has arrived, so the item is marked connected. The running and warning flags
            // are copied from the controller, not decoded from this packet.
            item.IsConnected = true;
        }

        // FP용 객체
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // 모드에 따라 FPP 채운다.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// run/stop 제어를 한다.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes register 214, the same register CheckControllerIsRunning reads. bRun is the
            // new state, and "Run" and "Stop" are the history text for the change.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 214, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// 컨트롤에 시각 보정
        /// </summary>
        public void SetClock(Controller controller)
        {
        }


        #endregion
    }
}
