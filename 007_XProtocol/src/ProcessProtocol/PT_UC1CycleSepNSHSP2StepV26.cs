/*
 * Interprets the polled byte packets of one controller type and feeds the shared protocol
 * framework. It turns packet bits into running, warning and alarm states, and turns parameter
 * writes into readable change messages. Each temperature sample goes into slot 0 of the
 * controller's logging buffer through TrendDataLogging. SummaryTrendData later reads that buffer,
 * reports it under item 220 and clears it, so the two must run in that order. The same item 220
 * links the Excel template, the daily worksheet, the printout and the trend list. Callers share
 * one instance obtained through Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using OfficeOpenXml;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
using System.Windows.Media;
using OfficeOpenXml.Style;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_UC1CycleSepNSHSP2StepV26 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread passing the unlocked null check in Instance never sees
        /// a partly built object.
        /// </summary>
        private static volatile PT_UC1CycleSepNSHSP2StepV26 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer check skips the lock once the instance exists,
        /// and the inner check stops a second thread that waited on the lock from building another
        /// copy.
        /// </summary>
        public static PT_UC1CycleSepNSHSP2StepV26 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepNSHSP2StepV26();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Formats the log message for a parameter write at the given address. Any address not
        /// listed in the switch, and any unlisted value for the defrost method, returns an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string msg = string.Empty;

            switch (address)
            {
                case 200:   // 냉장고 목표온도
                case 201:   // 화면온도 오프셋
                case 202:   // 화면온도 차
                case 204:   // ON온도 오프셋
                case 205:   // OFF온도 오프셋
                case 206:   // TEMP LIMIT
                case 212:   // 제상 시간
                case 216:   // 제상1 온도
                case 217:   // 제상2 온도
                case 229:   // ON온도 오프셋2
                case 230:   // OFF온도 오프셋2
                    // Plain values are shown with their unit. For example, value 5 with unit "℃"
                    // ends in "5℃".
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 시간단위
                case 203: // 온도차연장시간
                case 207: // 시간초과
                case 208: // 최저냉각시간
                case 213: // 분배시간
                case 228: // 팬정지시간
                    // For these time items, zero is shown as unused instead of as a time of zero.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 제상방식은 고유함
                case 209: // 제상방식
                    // Only 0, 1 and 2 have labels. Any other value leaves msg empty.
                    if (value == 0)
                        msg = "제상방식 변경 : 자연";
                    else if (value == 1)
                        msg = "제상방식 변경 : 히터";
                    else if (value == 2)
                        msg = "제상방식 변경 : 콤프적산";
                    break;
                case 210:   // 제상운전 모드
                    // Only zero is manual. Any nonzero value is reported as auto.
                    msg = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:   // 압력감시 비사용(또는 사용)
                    if (value == 0)
                        msg = string.Format("{0} 변경 : LP", itemName);
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 214:   // 드레인 시간
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 59) // 초(59초까지)
                        msg = string.Format("{0} 변경 : {1}초", itemName, value);
                    else // 분
                        msg = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;
                case 215:   // 온도마감
                    msg = string.Format("제상마감온도 변경 : {0}", value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                case 227:   // 온도조절방식
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        msg = string.Format("{0} 변경 : 비례", itemName);
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Rebuilds the alarm list from status bytes 42 and 41 and returns how many entries it
        /// holds, or -1 when no list is given. Bit n of byte 42 maps to key n (0 to 7), and bit n
        /// of byte 41 maps to key 8 + n (8 to 13).
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The list is cleared before filling, so Add never meets a key left from an earlier
            // call.
            items.Clear();
            ushort start_addr = 42;
            if ((data[start_addr] & (0x01)) > 0) items.Add(0, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[start_addr] & (0x01 << 1)) > 0) items.Add(1, Res2Str("fan_alarm"));
            if ((data[start_addr] & (0x01 << 2)) > 0) items.Add(2, Res2Str("alarm_comp"));
            if ((data[start_addr] & (0x01 << 3)) > 0) items.Add(3, Res2Str("alarm_rp"));
            if ((data[start_addr] & (0x01 << 4)) > 0) items.Add(4, Res2Str("defrost_heater_alarm"));
            if ((data[start_addr] & (0x01 << 5)) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[start_addr] & (0x01 << 6)) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[start_addr] & (0x01 << 7)) > 0) items.Add(7, Res2Str("alarm_high_temper"));
            
            start_addr = 41;
            if ((data[start_addr] & (0x01)) > 0) items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[start_addr] & (0x01 << 1)) > 0) items.Add(9, Res2Str("lp_unstable"));
            if ((data[start_addr] & (0x01 << 2)) > 0) items.Add(10, Res2Str("hp_alarm"));
            if ((data[start_addr] & (0x01 << 3)) > 0) items.Add(11, Res2Str("op_alarm"));
            if ((data[start_addr] & (0x01 << 4)) > 0) items.Add(12, Res2Str("supercooling_alarm"));
            if ((data[start_addr] & (0x01 << 5)) > 0) items.Add(13, Res2Str("int_alarm"));

            // One door entry is added on every call, occurred (103) or cleared (104), so the count
            // returned is at least 1 even when no alarm bit is set.
            if (data[56] > 0)
                items.Add(103, Res2Str("door_opened_occured2"));
            else
                items.Add(104, Res2Str("door_opened_cleared2"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 40 is read. The other bits of that byte do not affect the result.
            if ((data[40] & (0x01)) > 0) 
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in either alarm byte counts as a warning, so this agrees with
            // CheckWarningData returning more than just the door entry.
            if(data[41] > 0 || data[42] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one temperature sample to slot 0 of the logging buffer. The raw value is in tenths
        /// of a degree, so 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // 온도
            double value_temp = controller.recent_data[20] * 0.1;
            // The first sample after a clear seeds max, min and sum. Comparing against values left
            // from an earlier period would give wrong extremes.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value_temp;
                controller.loggingDataForStatus[0].min = value_temp;
                controller.loggingDataForStatus[0].sum = value_temp;
            }
            else
            {
                if (value_temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value_temp;
                if (value_temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value_temp;
                controller.loggingDataForStatus[0].sum += value_temp;
            }

            // The count grows on every sample, and SummaryTrendData divides by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the buffered samples into one summary row for item 220, then empties the buffer
        /// and restarts the logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // 온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // For example, samples 2.0, 2.5 and 3.0 give sum 7.5 and count 3, so the average
                // is 2.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(220, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The clear and the new start time happen even when nothing was added, so the next
            // period always starts fresh.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block into the daily worksheet at column datum. On success it
        /// moves datum past the two columns it used, so the next controller goes to the right. Any
        /// exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // 일보 기본 레이아웃 작성
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);

                // 일보에 로그 데이터 기록
                ExcelPrintDataForUC1CycleSepV25Daily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both entries point to address 220. The true flag marks the setting value and false marks
        /// the measured value.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[]{
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[]{
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 220, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 220, false),
                        })
                });

            return group;
        }

        /// <summary>
        /// In EPPlus, GetAddress takes the row first and then the column, so each controller is two
        /// columns wide (datum and datum + 1). Row 4 holds the name, row 5 the item, row 6 the
        /// setting and measured headers, and rows from 7 onward one per record.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int y_pos = 0;
            int x_pos = 0;
            string ex_addr = string.Empty;

            // 냉장기 명칭
            y_pos = datum + 1;
            // Row 4, columns datum to datum + 1, merged into one cell for the controller name.
            ex_addr = ExcelCellBase.GetAddress(4, datum, 4, y_pos);
            ws.Cells[ex_addr].Merge = true;
            SetExcelText(ws, ex_addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            y_pos = datum;

            // 항목 : 온도
            y_pos++;
            ex_addr = ExcelCellBase.GetAddress(5, datum, 5, y_pos);
            ws.Cells[ex_addr].Merge = true;
            SetExcelText(ws, ex_addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            
            y_pos = datum;
            // 항목 : 설정
            ex_addr = ExcelCellBase.GetAddress(6, y_pos);
            SetExcelText(ws, ex_addr, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Here y_pos holds a column number, so this sets the width of column datum, and the
            // next width is for datum + 1.
            ws.Column(y_pos).Width = 6.63;

            // 항목 : 측정
            ex_addr = ExcelCellBase.GetAddress(6, ++y_pos);
            SetExcelText(ws, ex_addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y_pos).Width = 6.63;

            y_pos = datum + 1;
            // 첫 번째 줄 테두리
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y_pos), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y_pos), ExcelBorderStyle.Thin);

            y_pos = datum + 1;
            // 외부 기준데이터 및 센서 항목 - 첫번째줄 테두리
            ex_addr = ExcelCellBase.GetAddress(5, datum, 5, y_pos);
            ws.Cells[ex_addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[ex_addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y_pos = datum;
            ++y_pos;
            ex_addr = ExcelCellBase.GetAddress(6, datum, 6, y_pos);

            ws.Cells[ex_addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ex_addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[ex_addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char widens back to int when passed to GetAddress, so it stands for column datum
            // + 1.
            char ch_end = System.Convert.ToChar(datum + 1);

            // Runs one step short of the record count, giving dotted lines under every record row
            // except the last. The last row keeps the frame's thin bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                ex_addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, ch_end);
                ws.Cells[ex_addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows for item 220. The set value (guide) goes in column datum and the
        /// measured average in column datum + 1. Records whose bSet is false leave their cells
        /// blank.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int y_pos;
            string ex_addr = string.Empty;

            y_pos = datum;
            ++y_pos;

            if (logValues.ContainsKey(220)) // 실내온도
            {
                LogValue[] pLogValue = null;
                if (logValues.TryGetValue(220, out pLogValue))
                {
                    if (pLogValue != null)
                    {
                        // Expects the array to hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries. Record i goes to row 7 + i.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (pLogValue[i].bSet)
                            {
                                ex_addr = ExcelCellBase.GetAddress((7 + i), datum);
                                SetExcelText(ws, ex_addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pLogValue[i].guide);
                                ex_addr = ExcelCellBase.GetAddress((7 + i), y_pos);
                                SetExcelText(ws, ex_addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, pLogValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list order matches GetTrendDataItemAddress, so index 0 here is the temperature item
        /// at address 220.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0, since this controller has only one
            // trend item.
            ushort addr = 0xffff;

            if (index == 0) addr = 220; // 실내온도

            return addr;
        }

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

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Stacks the printout from y = 70: the name (30 high), the item (20), then the setting and
        /// measured headers side by side in two halves of the 100-wide page (50 each), and the item
        /// 220 rows below them.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int printPosY = 70;
            int widthOfpage = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, printPosY, widthOfpage, 30, mSFAlignmentCenter);
            printPosY += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, printPosY, widthOfpage, 20, mSFAlignmentCenter);
            printPosY += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, printPosY, widthOfpage / 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (widthOfpage / 2), printPosY, widthOfpage / 2, 20, mSFAlignmentCenter);
            printPosY += 20;

            PrintLogDataItem(g, 220, logValues, leftOffset, printPosY, true, PageNo); // 실내온도
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called here, so the view is returned ready to show.
            BaseDetailView dv = new DV_UC1CycleSepNSHSP2StepV26(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The card starts with "-0℃" for temperature until UpdateUIForControllerItem writes a
            // real reading.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                      Res2Str("temper"), "-0℃", "", "", "", "", "", "",
                                        1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value_temp;

            // 온도
            value_temp = BitConverter.ToInt16(new byte[] { packet[44], packet[43] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", value_temp * 0.1);

            // 운전 상태
            item.IsRunning = controller.IsRunning;

            // 경고 상태
            item.IsWarning = controller.IsWarning;

            // Connection State
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // The run or stop request goes through the shared XProtocolManager to address 218. The
            // label and the Run and Stop texts are passed along with it.
            XProtocolManager.Instance().ChangeBit(controller,  Res2Str("run_handling"), 218, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
