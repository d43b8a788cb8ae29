/*
 * Turns one temperature controller's raw status bytes and register changes into change-log text,
 * alarm lists, trend statistics, an Excel report block, a printed log block and list-view values.
 * One lazily created instance serves every call, and each call reads or writes the Controller it
 * is given. Trend data is gathered by TrendDataLogging once per sample into
 * loggingDataForStatus[0]. SummaryTrendData then condenses it into one entry for register 234 and
 * clears the buffer. ExcelPrintData and PrintLogData render that register's log later, and
 * ExcelPrintData moves datum on by two columns after each controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

using Common;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for this controller model, reached through Instance() rather than a public
    /// constructor.
    /// </summary>
    public class PT_TCDDC201SepV22 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 싱글톤 생성자
        /// <summary>
        /// Volatile so that a thread which skips the lock still sees a fully constructed instance.
        /// </summary>
        private static volatile PT_TCDDC201SepV22 _instance;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each creating
        /// an instance.
        /// </summary>
        public static PT_TCDDC201SepV22 Instance()
        {
            if (PT_TCDDC201SepV22._instance == null)
            {
                lock (syncRoot)
                {
                    if (PT_TCDDC201SepV22._instance == null)
                        PT_TCDDC201SepV22._instance = new PT_TCDDC201SepV22();
                }
            }
            return PT_TCDDC201SepV22._instance;
        }
        #endregion

        #region IProcessProtocolData Members

        /// <summary>
        /// Builds the change-log line for a write of value to register address. Any address not
        /// listed below, and mode values other than 0, 1 or 2, give an empty string. For example,
        /// address 204 with value 0 reads as "unused" rather than 0 with the unit appended.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string returnValue = string.Empty;

            switch (address)
            {
                // 설정 온도 변경시
                case 200:
                case 201:
                case 202:
                case 207:
                case 208:
                case 212:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                    // The value is printed with the default double formatting, directly followed
                    // by the unit.
                    returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 보정온도 변경
                case 204:
                case 205:
                case 206:
                case 211:
                case 213:
                case 214:
                case 215:
                    // For the correction registers, zero stands for "unused" rather than a real
                    // offset.
                    if (value == 0)
                        returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 압축기 가동 변경
                case 209:
                case 210:
                    // Zero means stopped; every other value means running.
                    returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("stop") : Res2Str("run")));
                    break;
                // 제습/팬상태 변경
                case 216:
                case 217:
                    returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("a_cp") : Res2Str("b_cp")));
                    break;
                // 모드 변경
                case 226:
                    // Each mode number has its own label.
                    if (value == 0) returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    else if (value == 1) returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2) returnValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// 장비의 경고 체크
        /// </summary>
        /// <param name="data">데이터</param>
        /// <returns>경고 항목 수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 rather than a count.
            if (items == null) return -1;
            // The list is refilled from scratch each call, so keys 0 to 9 can never collide with
            // earlier entries.
            items.Clear();

            // Byte 68 holds eight alarm flags that map to keys 0 to 7, and bits 0 and 1 of byte 67
            // map to keys 8 and 9. For example, data[68]=0x11 and data[67]=0x02 give keys 0, 4 and
            // 9 and a return value of 3. data must hold at least 69 bytes.
            UInt16 offset = 68;

            if ((data[offset] & 0x01) > 0) items.Add(0, Res2Str("comp1_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(1, Res2Str("comp2_alarm"));
            if ((data[offset] & 0x04) > 0) items.Add(2, Res2Str("heater_overheat"));
            if ((data[offset] & 0x08) > 0) items.Add(3, Res2Str("air_blower_alarm"));
            if ((data[offset] & 0x10) > 0) items.Add(4, Res2Str("alarm_high_temper"));
            if ((data[offset] & 0x20) > 0) items.Add(5, Res2Str("temper_sensor_alarm"));
            if ((data[offset] & 0x40) > 0) items.Add(6, Res2Str("comp1_gas_alarm"));
            if ((data[offset] & 0x80) > 0) items.Add(7, Res2Str("comp2_gas_alarm"));

            offset = 67;
            if ((data[offset] & 0x01) > 0) items.Add(8, Res2Str("wl"));
            if ((data[offset] & 0x02) > 0) items.Add(9, Res2Str("rp"));

            return items.Count();
        }

        /// <summary>
        /// 장비의 RUN상태여부 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 66 signals run; the other bits of that byte are ignored.
            if ((data[66] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// 장비에서 경보 활성 상태 체크
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in byte 67 or byte 68 counts here, including bits of byte 67 that
            // CheckWarningData does not name.
            if ((data[67] > 0) || (data[68] > 0)) return true;
            return false;
        }
        /// <summary>
        /// 로깅 처리
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // 트렌드 데이터용
            double temper = controller.recent_data[34] * 0.1;

            // The first sample after a clear seeds max, min and sum. Later samples widen max and
            // min and add to sum. count is raised in both cases and later becomes the divisor for
            // the average.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max) 
                    controller.loggingDataForStatus[0].max = temper;
                if (temper < controller.loggingDataForStatus[0].min) 
                    controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum += temper;
            }
            controller.loggingDataForStatus[0].count++;
        }
        /// <summary>
        /// 로깅한 데이터 집계
        /// </summary>
        /// <param name="controller"></param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxTemper = 0.0;
            double minTemper = 0.0;
            double avgTemper = 0.0;

            TrendLogItems logValues = new TrendLogItems(controller);
            // With no samples since the last clear, no trend item is added, but the buffer is
            // still cleared and the start time reset.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxTemper = controller.loggingDataForStatus[0].max;
                maxTemper = Math.Round(maxTemper, 1);
                minTemper = controller.loggingDataForStatus[0].min;
                minTemper = Math.Round(minTemper, 1);
                // The average is sum divided by count. For example, samples 25.2, 25.3 and 25.4
                // give 75.9 / 3 = 25.3 after rounding to one decimal.
                avgTemper = (double)controller.loggingDataForStatus[0].sum 
                    / controller.loggingDataForStatus[0].count;
                avgTemper = Math.Round(avgTemper, 1);

                // Register 234 carries the max, average and min of the measured temperature, plus
                // the current setting taken from recent_data[0] in tenths of a degree.
                logValues.AddTrendItem((UInt16)234, maxTemper, avgTemper, minTemper, 
                    controller.recent_data[0] * 0.1, true);
            }
            // Clearing here starts the next interval, so each call summarizes only the samples
            // taken since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logValues;
        }
        /// <summary>
        /// 엑셀로 로깅정보를 출력하는 처리
        /// </summary>
        /// <param name="worksheet">워크시트</param>
        /// <param name="datum">기준선</param>
        /// <param name="controller">출력 대상 제어기</param>
        /// <param name="log">로그 정보</param>
        /// <returns>성공 : true</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            // An exception from either writer returns false and leaves datum unchanged, so the
            // next controller is written over the same columns.
            try
            {
                ExcelBaseLayoutForTCDDC201Sep_22Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForTCDDC201Sep_22Daily(worksheet, datum, log);
                // Each controller takes two sheet columns (setting and measure), so the next one
                // starts two columns further on.
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 그래프 출력 정보 반환
        /// </summary>
        /// <param name="controller"></param>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One trend group holding a single temperature series. Setting and measure both read
            // register 234 and differ only in the boolean flag.
            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                    new ExcelDraw.ExcelTrenditems[] {
                        new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (UInt16)234, true),
                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)234, false),
                        })
                    });

            return trendGroup;
        }

        /// <summary>
        /// 엑셀 발자국(일일보고서) 출력
        /// </summary>
        /// <param name="ws">ExcelWorkSheet Pointer</param>
        /// <param name="datum">기준선</param>
        /// <param name="controllerName">제어기 이름</param>
        private void ExcelBaseLayoutForTCDDC201Sep_22Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first, so TIME_COL_INDEX and the fixed 6 and 7 are
            // row numbers here and datum is a column. The block spans columns datum and datum+1
            // and rows 4 through 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
            if (ws == null) return;

            int nextLine;
            string adress = string.Empty;

            nextLine = datum + 1;
            // Row 4, merged across both columns, holds the controller name.
            adress = ExcelCellBase.GetAddress(TIME_COL_INDEX, datum, TIME_COL_INDEX, nextLine);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, FORMAL_FONT_SIZE * 1f, "", true, ref excelFontColor, ref excelCellColor,
                          ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nextLine = datum;
            nextLine++;
            // Row 5, merged across both columns, holds the item label.
            adress = ExcelCellBase.GetAddress(TIME_COL_INDEX + 1, datum, TIME_COL_INDEX + 1, nextLine);
            ws.Cells[adress].Merge = true;
            SetExcelText(ws, adress, FORMAL_FONT_SIZE * 1f, "", false, ref excelFontColor, ref excelCellColor3,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            nextLine = datum;
            // Row 6 holds the "setting" label over column datum and the "measure" label over
            // column datum+1. Here nextLine is a column index, so the width applies to those two
            // columns.
            adress = ExcelCellBase.GetAddress(TIME_COL_INDEX + 1 + 1, nextLine);
            SetExcelText(ws, adress, (FORMAL_FONT_SIZE - 1) * 1f, "", false, ref excelFontColor, ref excelCellColor5,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nextLine).Width = 7.63;

            adress = ExcelCellBase.GetAddress(TIME_COL_INDEX + 1 + 1, ++nextLine);
            SetExcelText(ws, adress, (FORMAL_FONT_SIZE - 1) * 1f, "", false, ref excelFontColor, ref excelCellColor6,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nextLine).Width = 7.63;

            nextLine = datum + 1;
            // The four corner cells of the block, from row 4 down to the last record row across
            // both columns, receive the thin outer border.
            SetBorderAround(ws, ExcelCellBase.GetAddress(TIME_COL_INDEX, datum), ExcelCellBase.GetAddress(TIME_COL_INDEX, nextLine)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextLine)
                , ExcelBorderStyle.Thin);

            nextLine = datum + 1;
            adress = ExcelCellBase.GetAddress(TIME_COL_INDEX + 1, datum, TIME_COL_INDEX + 1, nextLine);
            ws.Cells[adress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[adress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nextLine = datum;
            nextLine++;
            adress = ExcelCellBase.GetAddress(TIME_COL_INDEX + 1 + 1, datum, TIME_COL_INDEX + 1 + 1, nextLine);
            ws.Cells[adress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line runs between the setting and measure columns from row 6 to the last
            // record row.
            adress = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[adress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            nextLine = Convert.ToChar(datum + 1);
            // Dotted lines separate the record rows from 7 onward. The last record row is skipped
            // because the outer border already closes it.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                adress = ExcelCellBase.GetAddress(j + 7, datum, j + 7, nextLine);
                ws.Cells[adress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 이벤트 로그를 EXCEL에 WRITE
        /// </summary>
        /// <param name="ws">ExcelWorkSheet Pointer</param>
        /// <param name="datum">uint nextLine</param>
        /// <param name="logValues">Dictionary<UInt16, LogValue[]>의 이벤트 로그 Data</param>
        private void ExcelPrintDataForTCDDC201Sep_22Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            // A missing sheet or log writes nothing and raises no error.
            if (ws == null) return;
            if (logValues == null) return;

            int nextLine;
            string adress = string.Empty;

            nextLine = datum;
            nextLine++;
            // Only register 234 is written. A record whose bSet is false leaves its cells empty.
            // tempValue must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, otherwise the
            // index fault reaches the catch in ExcelPrintData.
            if (logValues.ContainsKey((UInt16)234))
            {
                LogValue[] tempValue = null;
                if (logValues.TryGetValue((UInt16)234, out tempValue))
                {
                    if (tempValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tempValue[i].bSet == true)
                            {
                                // Record i goes to row i+7, with the setting (guide) in column
                                // datum and the average in column datum+1, the next column.
                                adress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, adress, (FORMAL_FONT_SIZE - 2) * 1f, "", false, ref excelFontColor, ref excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[i].guide);

                                adress = ExcelCellBase.GetAddress(i + 7, nextLine);
                                SetExcelText(ws, adress, (FORMAL_FONT_SIZE - 2) * 1f, "", false, ref excelFontColor, ref excelCellColor2,
                                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValue[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 트렌드 성분 이름 Get
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Same contract as CheckWarningData: -1 for a null list, otherwise the list is cleared
            // and refilled.
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to register 234, the same register that SummaryTrendData logs. Any other
        /// index returns UInt16.MaxValue as the no-register result.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = (UInt16)UInt16.MaxValue;

            // 온도
            if (index == 0) address = 234;

            return address;
        }
        #endregion

        #region 노드콘 폴링용 .GetPollingDataCount와 GetPollingData 사용하는 제어기에서는 구현해야할 함수 
        public int GetPollingDataCount() { return (int)(-1); }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region 이벤트 로그 출력(인쇄용)용으로 처리하는 인터페이스
        /// <summary>
        /// 100 equals the two 50-wide setting and measure columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The layout goes downward from y=70: a 30-high name row, a 20-high item row and a
            // 20-high setting/measure row. Register 234 values then start at y=140, aligned under
            // those two columns.
            int locate_y = 70;
            int page_width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, locate_y, page_width, 30, mSFAlignmentCenter);
            locate_y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, locate_y, 100, 20, mSFAlignmentCenter);
            locate_y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, locate_y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, locate_y, 50, 20, mSFAlignmentCenter);
            locate_y += 20;
            bool bUnderLine = true;
            PrintLogDataItem(g, (UInt16)234, logValues, leftOffset, locate_y, bUnderLine, PageNo);
        }
        #endregion

        #region Node_ControllerManager에서 사용하는 리소스 GUI를 반환하는 인터페이스.
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers get it ready to show.
            BaseDetailView detailView = new DetailView.DV_TCDDC201SepV22(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" is the placeholder temperature shown until UpdateUIForControllerItem receives
            // a packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply, the item's data is reset rather than left showing the last values.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The bytes are swapped so that BitConverter on a little-endian host reads packet[71]
            // as the high byte. The signed result is in tenths of a degree, so 0xFF and 0x38 give
            // -200, shown as "-20.0℃".
            byte[] buffer = { packet[72], packet[71] };
            Int16 temper = BitConverter.ToInt16(buffer, 0);
            item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);

            // Run and warning states come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess handler and use nothing specific
            // to this model.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Process 에서 사용하는 인터페이스.
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent as a bit change on register 231, passing 1 and bRun, with
            // "Run" and "Stop" as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)231, 1, bRun,"Run","Stop");
        }

        public void SetClock(Controller controller)
        {
            // No support 
        }
        #endregion

        // Daily sheet: the controller name in column 4, the item and setting/measure labels in
        // columns 5 and 6, records from column 7 (the fixed 6/7 used below). Font sizes: 10 for
        // names, one point less for labels, two less for values, as the other handlers write them.
        private const int TIME_COL_INDEX = 4;
        private const int FORMAL_FONT_SIZE = 10;
    }
}
