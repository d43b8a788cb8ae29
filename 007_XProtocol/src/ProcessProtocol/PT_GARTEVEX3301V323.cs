/*
 * Turns one controller model's register data into UI text, alarm lists, run and warning flags,
 * trend statistics, Excel daily-report cells and printed report pages. Packets arrive as byte
 * arrays, and CalAddress maps register numbers such as 215, 216 and 217 to byte offsets; the code
 * then tests bits or reads signed 16-bit values scaled by 0.1. TrendDataLogging adds each sample
 * into controller.loggingDataForStatus[0], and SummaryTrendData later turns that buffer into a
 * rounded max, average and min and then clears it, so samples must be logged before a summary has
 * anything to report. ExcelPrintData draws the layout, then fills in values, and moves the
 * caller's column cursor on by two. One shared instance comes from Instance(), but the public
 * constructor still lets callers create more.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Util;
using XControls;

#endregion

namespace XProtocol.ProcessProtocol
{
    #region Using Directives

	#endregion

    /// <summary>
    /// PT_GARTEVEX3301V323
    /// </summary>
    /// 
    public class PT_GARTEVEX3301V323 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Member Variables

        /// <summary>
        /// Declared volatile so that the unlocked first check in Instance sees a fully built object
        /// once the reference is set.
        /// </summary>
        private static volatile PT_GARTEVEX3301V323 _instance = null;
        /// <summary>
        /// Lock object that allows only one thread at a time to create the shared instance.
        /// </summary>
        private static object syncRoot = new Object();

		#endregion

        #region Properties

		#endregion

        #region Events

		#endregion

        #region Constructors

        public PT_GARTEVEX3301V323()
        {   }

        /// <summary>
        /// BaseProcessProtocol 인스턴스 할당
        /// </summary>
        public static PT_GARTEVEX3301V323 Instance()
        {
            // This outer check skips the lock on every call once the instance exists.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because two threads can both pass the outer
                    // check; only the first one through creates the object.
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301V323();
                }
            }

            return _instance;
        }


        #endregion

        #region IProcessProtocolData Members

        /// <summary>
        /// Builds the log line for a write to a register, normally "name changed : value unit". A
        /// threshold or a 0/1 code can swap the number for a resource word. Addresses not listed in
        /// the switch return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string resStr = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 203:
                case 204:
                    resStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers a value of zero is shown as the "unused" word instead of a
                // number.
                case 202:
                case 210:
                    if (value == 0)
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        resStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The cutoffs differ by register: 205 needs more than 1.9, 206 more than 0.9 and
                // 207 more than 0.4. For example, 1.9 on 205 shows "unused", while 2.0 shows the
                // number and unit.
                case 205:
                    if (value > 1.9)
                        resStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                       resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                case 206:
                    if (value > 0.9)
                        resStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                case 207:
                    if (value > 0.4)
                        resStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                // Two-state code: 0 and 1 map to resource words. Any other value returns the bare
                // text "unknown", without the item name.
                case 208:
                    if (value == 0)
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        resStr =  "unknown";
                    break;

                // Same 0/1 pattern, but ON and OFF are fixed text and are not looked up as
                // resources.
                case 209:
                    if (value == 0)
                        resStr = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        resStr = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    else
                        resStr = "unknown";
                    break;

                case 211:
                    if (value == 0)
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
                    else if (value == 1)
                        resStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else
                        resStr = "unknown";
                    break;

                // Zero shows the fixed text "LP"; any other value is printed with its unit.
                case 212:
                    if (value == 0)
                        resStr = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        resStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return resStr;
        }

        /// <summary>
        /// Decodes alarm bits of register 216 into items with keys 0 to 5 and returns how many were
        /// found, or -1 if items is null. Five bits come from the second byte and one from the
        /// first. For example, second byte 0x31 and first byte 0x10 give keys 0, 1, 2 and 5, which
        /// returns 4.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first because Dictionary.Add throws on a key that is already present, and
            // the keys 0 to 5 repeat on every call.
            items.Clear();

            int addressPos = CalAddress.mGetConverterAddressPos(216);
            if ((data[addressPos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sensor_alarm"));
            if ((data[addressPos + 1] & 0x10) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[addressPos + 1] & 0x20) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));
            if ((data[addressPos + 1] & 0x40) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[addressPos + 1] & 0x80) > 0)
                items.Add(4, Res2Str("fan_alarm"));
            if ((data[addressPos] & 0x10) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the second byte of register 215. UpdateUIForControllerItem reads
        /// bit 0x02 of the same byte as the defrost flag.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addressPos = CalAddress.mGetConverterAddressPos(215);

            return (data[addressPos + 1] & 0x01) > 0;
        }

        /// <summary>
        /// Any set bit in either byte of register 216 counts as a warning, not just the six bits
        /// that CheckWarningData names.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addressPos = CalAddress.mGetConverterAddressPos(216);

            // 에러 비트가 하드웨어의 동작에 따라서 17번지를 512+7로 변경한 비트와 16번지에 하나로 아무튼 두 곳의 어느 한 쪽이든 1이면 경보상태이다
            return data[addressPos] > 0 || data[addressPos + 1] > 0 ;
        }

        /// <summary>
        /// Adds one sample, recent_data[17] × 0.1, into the running max, min, sum and count that
        /// SummaryTrendData reads. For example, raw samples 205 and 210 give max 21.0, min 20.5,
        /// sum 41.5 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val = controller.recent_data[17] * 0.1;

            // The first sample seeds all three fields, so that min and max are never compared
            // against values left over from a cleared buffer.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;

                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;

                controller.loggingDataForStatus[0].sum += val;
            }
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the logged samples into one trend item for register 217 with max, average and min
        /// rounded to one decimal, plus recent_data[0] × 0.1. Continuing the example, 41.5 / 2 =
        /// 20.75, and Math.Round's default to-even rule gives 20.8. With no samples, the returned
        /// list has no items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxVal = 0, minVal = 0, avgVal = 0;

            TrendLogItems logItems = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxVal = controller.loggingDataForStatus[0].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[0].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;   // 평균
                avgVal = Math.Round(avgVal, 1);

                logItems.AddTrendItem(217, maxVal, avgVal, minVal, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared and the interval start time reset even when nothing was
            // logged, so every call starts a new interval.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Here datum is a column index, because ExcelCellBase.GetAddress takes (row, column). Each
        /// controller fills columns datum and datum+1, and the cursor moves by 2 only on success.
        /// If an exception occurs, the method returns false, leaves datum unchanged and may leave
        /// cells partly drawn.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Export template with one group named after the controller. It holds one temperature
        /// series made of two items, both on register 217, told apart by the true/false flag for
        /// setting versus measured.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                                       new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                                                                                                                     new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 217, true),
                                                                                                                     new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 217, false)));
            return group;
        }

        /// <summary>
        /// Lists a single trend item; its index 0 matches the address that GetTrendDataItemAddress
        /// returns.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0.
            ushort yAddress = 0xFFFF;

            if (index == 0)  // 온도
                yAddress = 217;

            return yAddress;
        }

        /// <summary>
        /// This model has no polling table: the count is -1, the data is null and CheckRecvData
        /// rejects every packet.
        /// </summary>
        public int GetPollingDataCount()
        {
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

        #region EXCEL

        /// <summary>
        /// Draws the header block for one controller. Row 4 holds the name and row 5 the
        /// temperature label, each merged across columns datum and datum+1. Row 6 holds the setting
        /// and measured headers. Rows from 7 onward get borders for the data records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rowDatum;
            string address = string.Empty;
            rowDatum = datum + 1;  // 컨트롤러 명 셀 병합

            address = ExcelCellBase.GetAddress(4, datum, 4, rowDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rowDatum = datum;
            rowDatum++;  // 온도 셀 병합
            address = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            rowDatum = datum;
            address = ExcelCellBase.GetAddress(6, rowDatum);   // 해당 셀에 헤더 출력
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rowDatum + 1).Width = 6.63;  // 해당 셀에 너비 적용

            address = ExcelCellBase.GetAddress(6, ++rowDatum);   // 해당 셀에 헤더 출력
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rowDatum + 1).Width = 6.63;  // 해당 셀에 너비 적용

            // 테두리 선 그리기
            rowDatum = datum + 1;   // 컨트롤러 명, 온도 테두리
            // Outline box given by corner addresses from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, over the controller's two columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rowDatum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rowDatum), // 외각선 실선
                                ExcelBorderStyle.Thin);

            rowDatum = datum + 1;   // 온도 셀 테두리
            address = ExcelCellBase.GetAddress(5, datum, 5, rowDatum);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rowDatum = datum; rowDatum++;
            address = ExcelCellBase.GetAddress(6, datum, 6, rowDatum);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on column datum, running from the header row to the last record
            // row, splits setting from measured.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Convert.ToChar(datum + 1) holds the number datum + 1 and converts back to int for
            // GetAddress, so it names the second column. For example, datum 3 gives column 4.
            char startChar = Convert.ToChar(datum + 1);
            // Dotted separators go under record rows 7 up to 7 + count - 2. The last row is
            // skipped because the outline already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, startChar);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
         }

        /// <summary>
        /// Writes register 217's records with the guide value in column datum and the average in
        /// column datum+1, one row per record starting at row 7. Records without bSet leave their
        /// cells empty. The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rowDatum;
            string address = string.Empty;

            rowDatum = datum;
            ++rowDatum;

            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + j, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].guide);

                                address = ExcelCellBase.GetAddress(7 + j, rowDatum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region PRINTOUT
        /// <summary>
        /// Matches the two 50-unit columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()  // 출력할 리포트의 페이지 폭
        {
            return 100;
        }

        /// <summary>
        /// Draws one page as a 30-unit title, a 20-unit label, a 20-unit header row and then
        /// 20-unit record rows, starting 70 units from the top. The page that equals
        /// DAILY_REPORT_PAGE_COUNT uses the final-page record count. PageNo is then made
        /// zero-based, and 0 also stays 0.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // 페이지별 기록된 리포트 개수
            int recordCntInPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCntInPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter); // 제목
            topOffset += 30;

            // 온도
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter); // 제목
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCntInPage; i++)
                        {
                            // Page offset into the day's records. For example, PageNo 2 becomes 1,
                            // so this page reads from index DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes so the grid stays the same
                                // height.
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
                // Without register 217 in the log, the page shows a blank grid of the same size.
                // If the key exists but its array is null, no rows are drawn.
                for (int i = 0; i < recordCntInPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

        }
        #endregion

        #region DetailView PART

        /// <summary>
        /// InitializeUI runs before the view is handed back, so callers get a ready view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_GARTEVEX3301V323(controller);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0} / {1}", Res2Str("temper"), Res2Str("setting")), "℃ / ℃", Res2Str("deviation"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a packet. Each register is a signed 16-bit value × 0.1
        /// shown with one decimal, so raw 235 becomes "23.5℃". Value3 comes from register 206 and
        /// shows "unused" unless raw is above 9 (raw 10 gives 1.0℃). Value4 comes from register 205
        /// and needs raw above 19.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short val;
            string strVal = string.Empty;
            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1d, Util.CalAddress.mGetConverterAddrToInt16(packet, 200) * 0.1d);
            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1d);
            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 206);
            if (val > 9)
                strVal = string.Format("{0:F1}℃", val * 0.1d); 
            else
                strVal = Res2Str("unused"); 
            item.Value3Current = strVal;
            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 205);
            if (val > 19)
                strVal = string.Format("{0:F1}℃", val * 0.1d);
            else
                strVal = Res2Str("unused"); 
            item.Value4Current = strVal;
            
            int readPos = Util.CalAddress.mGetConverterAddressPos(215);
            item.IsDefrosting = (packet[readPos + 1] & 0x02) > 0;

            // Running and warning are copied from the controller's stored flags, not decoded again
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true; // 미연결시 값은 변경하지 않습니다. 단지, 배경색이 미연결이 될뿐...
        }


        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan processor with the same packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);   
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes register 215 through the protocol manager, passing bRun with the "Run" and
            // "Stop" texts and the run_handling label.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion
    }
}
