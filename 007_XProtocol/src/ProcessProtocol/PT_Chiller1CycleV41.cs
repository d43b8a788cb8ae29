/*
 * Implements the process-protocol handlers for a single-cycle chiller controller and is reached
 * through one lazily created shared instance. It decodes alarm bits from the word at address 212
 * and the run bit from byte 26 of a raw data block. It folds a scaled temperature reading into the
 * controller's max/min/sum buffer and reduces that buffer to a trend record under address 213. The
 * daily Excel report and the printed log pages read their per-record values from the same key,
 * 213. SummaryTrendData is meant to follow one or more TrendDataLogging calls, because it clears
 * the buffer and restarts the logging clock. The asynchronous polling members return fixed values,
 * and SetClock does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Keeps no per-controller state of its own: every method reads or writes the Controller,
    /// buffer or worksheet it is given, so one instance can serve all controllers of this type.
    /// </summary>
    public class PT_Chiller1CycleV41 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// 싱글턴 
        /// </summary>
        /// <returns></returns>
        public static PT_Chiller1CycleV41 Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each building an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller1CycleV41();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 경보 갯수 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, so callers can tell it apart from zero alarms; clearing the
            // list makes the keys restart at 0.
            if (items == null)
                return -1;
            items.Clear();

            // Each set bit adds one message keyed by the current count, so keys run 0..n-1 in bit
            // order. For example, a word of 0x0005 sets bits 0 and 2, giving {0: 저압 경보, 1: 콤프 과전류
            // 경보}, and the method returns 2. Bits above 0x0400 add no message.
            ushort warningData = CalAddress.mGetConverterAddrToUInt16(data, 212);
            if ((warningData & 0x00000001) > 0)        // 저압 경보
                items.Add(items.Count, "저압 경보");
            if ((warningData & 0x00000002) > 0)        // 펌프 과전류 경보
                items.Add(items.Count, "펌프 과전류 경보");
            if ((warningData & 0x00000004) > 0)        // 콤프 과전류 경보
                items.Add(items.Count, "콤프 과전류 경보");
            if ((warningData & 0x00000008) > 0)        // 저온 경보
                items.Add(items.Count, "저온 경보");
            if ((warningData & 0x00000010) > 0)        // 물순환 경보
                items.Add(items.Count, "물순환 경보");
            if ((warningData & 0x00000020) > 0)        // 온도센서 경보
                items.Add(items.Count, "온도센서점검");
            if ((warningData & 0x00000040) > 0)        // 저수위 경보
                items.Add(items.Count, "저수위경보");
            if ((warningData & 0x00000080) > 0)        // 역상 경보
                items.Add(items.Count, "역상경보");
            if((warningData & 0x00000100) > 0)        // LP불안정 경보
                items.Add(items.Count, "LP불안정경보");
            if ((warningData & 0x00000200) > 0)        // 누수 경보
                items.Add(items.Count, "누수경보");
            if ((warningData & 0x00000400) > 0)        // 과냉 경보
                items.Add(items.Count, "과냉경보");
            return items.Count();
        }

        /// <summary>
        /// RUN/STOP 상태 체크 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 26 is tested, read straight from the array rather than through
            // CalAddress; the other bits of that byte do not affect the result.
            if ((data[26] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 경보 상태 체크 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero value in the alarm word at address 212 counts as a warning, whichever bits are set.
            if (CalAddress.mGetConverterAddrToUInt16(data, 212) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 추세 데이타 로깅 
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Only slot 0 of loggingDataForStatus is used. The raw value at index 13 is scaled by
            // 0.1, so 235 becomes 23.5.
            double Value = controller.recent_data[13] * 0.1;
            // The first sample seeds max, min and sum so that later comparisons never start from
            // leftover values. Samples 23.5, 24.1 and 22.9 leave max 24.1, min 22.9, sum 70.5 and
            // count 3.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = Value;
                controller.loggingDataForStatus[0].min = Value;
                controller.loggingDataForStatus[0].sum = Value;
            }
            else
            {
                if (Value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = Value;
                if (Value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = Value;
                controller.loggingDataForStatus[0].sum += Value;
            }
            // The count grows in both branches; SummaryTrendData divides sum by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// 추세 DB 저장을 위한 추세 데이타 요약 데이타 생성 
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems summaryTrendLogItems = new TrendLogItems(controller);

            // With no samples, no item is added and the returned object stays empty, but the
            // buffer is still cleared and the timestamp reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Continuing the example, 70.5 / 3 gives 23.5, rounded to one decimal like max and
                // min.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The item is stored under address 213 in the order max, avg, min. The fifth
                // argument is recent_data[0] with the same 0.1 scaling, taken from the latest data
                // rather than from the buffer.
                summaryTrendLogItems.AddTrendItem(213, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is reset only after its values are read, and the new start time marks the
            // beginning of the next summary period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return summaryTrendLogItems;
        }

        /// <summary>
        /// 일일보고서 Excel 출력용 데이타 생성 
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing returns false. In that case datum is not
            // advanced, so the caller keeps its starting position.
            try
            {
                ExcelBaseLayoutForChiller1Cycle24Daily(ws, datum, controller.Name);
                ExcelPrintDataForChiller1Cycle24Daily(ws, datum, log);

                // Each controller block spans two columns, datum and datum+1, so adding 2 places
                // the next controller's block immediately to the right.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Excel 출력을 위한 양식에 대한 디자인 데이타 생성 
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group per controller with a single temperature set. Both entries point at
            // address 213 and differ only in the flag: true for the setting column, false for the
            // measured column.
            ExcelTrendGroup excelTrendGroup = new ExcelTrendGroup(controller.Name, 
                new ExcelTrenditems[] {
                    new ExcelTrenditems(Res2Str("temper"),
                    new ExcelTrenditem[] {
                        new ExcelTrenditem(Res2Str("setting"), 213, true),
                        new ExcelTrenditem(Res2Str("measure"), 213, false),
                        })
                });

            return excelTrendGroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes row first and column second, so datum is a column here. Row 4
        /// holds the name, row 5 the label, row 6 the two column headings, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT hold the records.
        /// </summary>
        private void ExcelBaseLayoutForChiller1Cycle24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws != null)
            {
                int y = datum;
                string strMerge = "";
                y += 1;
                // Merges row 4 across columns datum and datum+1 for the controller name.
                strMerge = ExcelCellBase.GetAddress(4, datum, 4, y);
                ws.Cells[strMerge].Merge = true;
                SetExcelText(ws, strMerge, 10f, "", true,
                    ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

                y = datum;
                y += 1;
                // Merges row 5 across the same two columns for the temperature label.
                strMerge = ExcelCellBase.GetAddress(5, datum, 5, y);
                ws.Cells[strMerge].Merge = true;
                SetExcelText(ws, strMerge, 10f, "", false,
                    ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

                y = datum;
                // Row 6, column datum carries the setting heading; the measured heading goes in
                // column datum+1 after the pre-increment.
                strMerge = ExcelCellBase.GetAddress(6, y);
                SetExcelText(ws, strMerge, 9f, "", false,
                    ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                ws.Column(y + 1).Width = 6.63;

                strMerge = ExcelCellBase.GetAddress(6, ++y);
                SetExcelText(ws, strMerge, 9f, "", false,
                    ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(y + 1).Width = 6.63;

                y = datum + 1;
                // The four corners span rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT over the two
                // block columns, framing the whole block with one thin outline.
                SetBorderAround(ws,
                    ExcelCellBase.GetAddress(4, datum),
                    ExcelCellBase.GetAddress(4, y),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y),
                    ExcelBorderStyle.Thin);

                y = datum + 1;
                strMerge = ExcelCellBase.GetAddress(5, datum, 5, y);
                // Row 5's merged label gets thin top and bottom edges, separating it from the name
                // above and the headings below.
                ws.Cells[strMerge].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                ws.Cells[strMerge].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

                y = datum;
                ++y;
                // A thin bottom edge under the row 6 headings separates them from the record rows.
                strMerge = ExcelCellBase.GetAddress(6, datum, 6, y);
                ws.Cells[strMerge].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

                y = datum;
                y += 1;
                // C# evaluates arguments left to right, so the start column is datum+1 and the ++y
                // in the last argument makes the end column datum+2.
                strMerge = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++y);
                ws.Cells[strMerge].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                ws.Cells[strMerge].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

                y = datum;
                ++y;
                // Rows 5 to the last record row in column datum+1 get a thin right edge.
                strMerge = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
                ws.Cells[strMerge].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                y = datum + 1;

                // Runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, putting dotted lines between
                // record rows 7 onward. The last row's bottom edge comes from the outer frame.
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
                {
                    strMerge = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                    ws.Cells[strMerge].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
                }
            }
        }

        /// <summary>
        /// Fills one block: for each set record i, row i+7 gets the guide value in column datum and
        /// the average in column datum+1. Unset records leave their cells empty inside the borders
        /// drawn by the layout.
        /// </summary>
        private void ExcelPrintDataForChiller1Cycle24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // After the increment, y is the column that holds the averages, not a row.
            int y = datum;
            string strAddress = "";

            y++;

            if (logValues.ContainsKey(213))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(213, out values))
                {
                    // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
                    // shorter one throws on indexing, which ExcelPrintData catches and turns into
                    // false.
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strAddress, 8f, "", false,
                                    ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                strAddress = ExcelCellBase.GetAddress(i + 7, y);
                                SetExcelText(ws, strAddress, 8f, "", false,
                                    ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 추세 데이타의 갯수 리턴 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise there is exactly one trend item, and its index 0
            // pairs with GetTrendDataItemAddress(0), which returns 213.
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// 추세 데이타가 있는 어드레스 리턴 
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 falls through and returns 0xFFFF, marking it as having no
            // address.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 213;
                    break;
            }

            return address;
        }

        /// <summary>
        /// 제어했을때 로그에 들어가는 문자열 조합용 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            // Builds the control-log line "name changed : value unit" by address. Any address not
            // listed here returns an empty string.
            switch (address)
            {
                case 200:
                case 201:
                case 205:
                case 206:
                case 207:
                case 209:
                case 215:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:
                case 203:
                case 204:
                case 214:
                    // For these addresses a value of 0 logs the localized unused text instead of a
                    // number with a unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    // Address 208 treats every value up to 1.9 as unused: 1.5 logs the unused
                    // text, while 2.0 logs "2" followed by the unit.
                    if (value <= 1.9)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                    // Address 210 is two-state: 0 logs the warming-up text and any other value the
                    // freeze-protection text, with no unit.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        value == 0 ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    break;
            }

            return str;
        }

        /// <summary>
        /// 비동기 폴링 데이타 갯수 리턴 
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // -1 reports that this protocol has no asynchronous polling items, consistent with
            // GetPollingData returning null and CheckRecvData returning false.
            return -1;
        }

        /// <summary>
        /// 비동기 폴링 데이타 생성 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// 비동기 폴링 수신 데이타 체크 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 로그 문서 인쇄 페이지 폭 
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // The width 100 matches the two 50-wide columns that PrintLogData draws.
            return 100;
        }

        /// <summary>
        /// 로그 문서 작성 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Drawing starts at y 70: a 30-high name strip, a 20-high label row, a 20-high heading
            // row, then one 20-high row per record.
            int y = 70;
            int pageWidth = GetPrintPageWidth();
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page number is compared before the decrement below, so the final-page count is
            // chosen by the caller's numbering.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // 1페이지는 기본 정보 2페이지부터는 각 시간대별 데이타가 들어감. 여기선 약간 상황이 다름
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            if (logValues.ContainsKey(213))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(213, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; ++i)
                        {
                            // After the decrement, the record index is i + PageNo *
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Passing page 3 reads from 2 *
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE onward, and pages 0 and 1 both
                            // start at record 0.
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still gets two empty boxes, so the grid stays
                                // continuous and later rows keep their positions.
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
                // With no entry for 213, the page is still filled with recordCount empty rows.
                for (int i = 0; i < recordCount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }
        }

        /// <summary>
        /// 컨트롤러 디테일 뷰 리턴 
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so the caller receives one that is
            // ready to show.
            BaseDetailView detailView = new DV_Chiller1CycleV41(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// 컨트롤러 아이템 UI 리턴 
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The item starts with the placeholder "-0℃" until UpdateUIForControllerItem writes a
            // real reading.
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        /// <summary>
        /// 컨트롤러 아이템 UI에 노응답 관련 갱신 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // After no reply, the item's data goes back to its no-reply state;
            // UpdateUIForControllerItem sets IsConnected back to true on the next packet.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 컨트롤러 아이템 UI 갱신 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The temperature is a signed 16-bit value with its high byte at packet[29]. The two
            // bytes are swapped before BitConverter reads them, so 0xFF at 29 and 0x9C at 30 give
            // -100, shown as "-10.0℃".
            short temp = BitConverter.ToInt16(new byte[] { packet[30], packet[29] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            // The run and warning flags are copied from the controller rather than decoded again
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// FPP UI에 컨트롤러 디스플레이 갱신 
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared BaseFPPProcess instance with the raw
            // packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// RUN/STOP에 대한 프로토콜 리턴 
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop requests go through XProtocolManager.ChangeBit on address 211, with
            // "Run" and "Stop" as its two labels; the run state itself is read back from byte 26
            // in CheckControllerIsRunning.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 211, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 시간설정 
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }
        
        /// <summary>
        /// Being volatile makes a fully built instance visible to the unlocked first check in
        /// Instance.
        /// </summary>
        private static volatile PT_Chiller1CycleV41 _instance = null;
        /// <summary>
        /// A private lock object used only by Instance while it creates the shared instance.
        /// </summary>
        private static object syncRoot = new Object();
    }
}
