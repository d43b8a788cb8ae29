/*
 * Handles one chiller model's data. It reads run and alarm flags from a status packet and
 * accumulates water-temperature samples into per-controller trend statistics. It also lays out and
 * fills that controller's block in the daily Excel and printed reports, builds the list-item and
 * detail views, and writes change messages and run commands. The trend path needs TrendDataLogging
 * to run for each sample before SummaryTrendData, which reads the accumulated max/min/sum/count
 * and then clears them. Report writers take a Dictionary keyed by register address, and only
 * 0x00D5 (water temperature) is read from it.
 */
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Collections.Generic;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Drawing;
using XControls;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for this chiller model, obtained through Instance() and shared by every
    /// controller of this type, so per-controller state lives on the Controller, not here.
    /// </summary>
    public class PT_Chiller1CycleV24 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread seeing a non-null reference in the unlocked check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_Chiller1CycleV24 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Slot of each logged value in controller.loggingDataForStatus. The water temperature is
        /// the only trend item, so it takes slot 0.
        /// </summary>
        private enum LogItemForDisplay { TemperWater = 0 }

        /// <summary>
        /// First sheet row of a controller's block in the daily report (name, item name,
        /// setting/measure labels, then one row per record), as in the other daily layouts.
        /// </summary>
        private const int ExcelReportPos_X = 4;

        /// <summary>
        /// Print width of one value column; two of them make GetPrintPageWidth's 100.
        /// </summary>
        private const int UnitWidth = NORMAL_CELL_WIDTH;

        /// <summary>
        /// Double-checked locking: the outer test avoids the lock once the instance exists, and the
        /// inner test keeps a second thread that waited on the lock from creating another instance.
        /// </summary>
        public static PT_Chiller1CycleV24 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller1CycleV24();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Clears items, then adds one entry per set bit of status byte 28, keyed by bit position
        /// (bit 0 to 7), and returns how many alarms are active. For example, byte 0x05 yields keys
        /// 0 and 2. A null items returns -1.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first keeps stale alarms from a previous packet out and prevents
            // duplicate-key exceptions from Add.
            items.Clear();

            ushort warning_address = 28;

            if ((data[warning_address] & (0x01)) > 0) items.Add(0, Res2Str("lp"));
            if ((data[warning_address] & (0x01 << 1)) > 0) items.Add(1, Res2Str("pump_over_current"));
            if ((data[warning_address] & (0x01 << 2)) > 0) items.Add(2, Res2Str("comp_overcurrent"));
            if ((data[warning_address] & (0x01 << 3)) > 0) items.Add(3, Res2Str("supercooling"));
            if ((data[warning_address] & (0x01 << 4)) > 0) items.Add(4, Res2Str("water_circulation"));
            if ((data[warning_address] & (0x01 << 5)) > 0) items.Add(5, Res2Str("temper_sensor"));
            if ((data[warning_address] & (0x01 << 6)) > 0) items.Add(6, Res2Str("low_water_level"));
            if ((data[warning_address] & (0x01 << 7)) > 0) items.Add(7, Res2Str("rp"));
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of status byte 26, and the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[26] & (0x01)) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Any non-zero bit in byte 28 counts as a warning, so this is true exactly when
        /// CheckWarningData would add at least one item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[28] > 0) return true;
            else return false;
        }

        /// <summary>
        /// Accumulates one water-temperature sample into slot 0 of the controller's logging buffer.
        /// The raw value is in tenths, so 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temperature_water = controller.recent_data[13] * 0.1;

            // The first sample after a clear seeds max, min and sum, so leftover values from the
            // previous window never leak into the new one.
            if (controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].count == 0)
            {
                controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].max = temperature_water;
                controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].min = temperature_water;
                controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].sum = temperature_water;
            }
            else
            {
                if (temperature_water > controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].max) controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].max = temperature_water;
                if (temperature_water < controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].min) controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].min = temperature_water;
                controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].sum += temperature_water;
            }
            // Count is increased on both branches, so SummaryTrendData can divide sum by count to
            // get the average.
            controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].count++;
        }

        /// <summary>
        /// Converts the accumulated window into one trend item and then starts a new window. For
        /// example, samples 23.0, 23.5 and 24.0 give max 24.0, min 23.0 and avg 70.5/3 = 23.5, all
        /// rounded to one decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            Double max = 0.0, min = 0.0, avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples the returned TrendLogItems has no entry, which avoids a division by
            // zero.
            if (controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].count > 0)
            {
                max = controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].sum / controller.loggingDataForStatus[(int)LogItemForDisplay.TemperWater].count;
                avg = Math.Round(avg, 1);

                // Recorded under 0x00D5, the same address the Excel template, the trend address
                // lookup and the report writers use. recent_data[0] scaled by 0.1 is passed as the
                // fifth value.
                items.AddTrendItem(0x00D5, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared and the window start time reset even when nothing was logged,
            // so every call begins a new window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes this controller's block starting at column datum, then moves datum two columns
        /// right for the next controller. Any exception, such as a record array shorter than
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Base Layout
            try
            {
                ExcelBaseLayoutForChiller1Cycle24Daily(ws, datum, controller.Name);
                ExcelPrintDataForChiller1Cycle24Daily(ws, datum, log);

                // The block is exactly two columns wide (setting and measure), so the next block
                // starts at datum + 2.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // One group with a single temperature item whose setting and measure columns both read
            // address 0x00D5; the boolean tells the two apart.
            ExcelTrendGroup template = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems[] { new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 0x00D5, true), new ExcelTrenditem(Res2Str("measure"), 0x00D5, false) }) });

            return template;
        }

        // For Excel Report
        private void ExcelBaseLayoutForChiller1Cycle24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // ExcelCellBase.GetAddress takes row first and column second, so ExcelReportPos_X is a
            // row and datum is a column throughout this method.
            if (ws == null) return;

            int ypos = datum;

            string address = string.Empty;

            // Row 4, columns datum to datum+1, merged to hold the controller name across both
            // value columns.
            address = ExcelCellBase.GetAddress(ExcelReportPos_X, datum, ExcelReportPos_X, ypos + 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            ypos = datum;
            ypos++;
            // Row 5, both columns, merged for the item name.
            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 1, datum, ExcelReportPos_X + 1, ypos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            ypos = datum;
            // Row 6 holds the column labels: setting at column datum, measure at column datum+1.
            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 2, ypos);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(ypos + 1).Width = 6.63;

            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 2, ypos = ypos + 1);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(ypos + 1).Width = 6.63;

            ypos = datum + 1;
            // Thin outline from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, which is
            // the last record row, across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(ExcelReportPos_X, datum), ExcelCellBase.GetAddress(ExcelReportPos_X, ypos), ExcelCellBase.GetAddress(ExcelReportPos_X + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(ExcelReportPos_X + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, ypos), ExcelBorderStyle.Thin);

            ypos = datum + 1;
            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 1, datum, ExcelReportPos_X + 1, ypos);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            ypos = datum;
            ypos++;
            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 2, datum, ExcelReportPos_X + 2, ypos);
            // Bottom border under the label row separates the labels from the record rows.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            ypos = datum;
            // Arguments are evaluated left to right, so the first assignment makes the start
            // column datum+1 and the second makes the end column datum+2.
            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 2, ypos = ypos + 1, ExcelReportPos_X + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, ypos = ypos + 1);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Status List line
            ypos = datum;
            ypos++;
            // Thin right edge on column datum+1 from row 5 down to the last record row.
            address = ExcelCellBase.GetAddress(ExcelReportPos_X + 1, ypos, ExcelReportPos_X + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, ypos);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            ypos = datum + 1;
            // Dotted separators go under every record row except the last, whose bottom edge is
            // already drawn by the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + (ExcelReportPos_X + 3), datum, i + (ExcelReportPos_X + 3), ypos);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the record rows of the block laid out above. Record i goes to row 7+i, with the
        /// setting (guide) in column datum and the average in column datum+1. Records whose bSet is
        /// false stay empty.
        /// </summary>
        private void ExcelPrintDataForChiller1Cycle24Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A missing log leaves the layout in place with empty cells instead of failing.
            if (logValues == null) return;

            int ypos = datum;

            string address = string.Empty;

            ypos = datum;
            ypos++;

            // Temperature
            if (logValues.ContainsKey(0x00D5)) // Water Temperature
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(0x00D5, out values))
                {
                    if (values != null)
                    {
                        // The loop indexes DAILY_REPORT_TOTAL_RECORD_COUNT entries, so a shorter
                        // array throws. ExcelPrintData catches that and returns false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                // 설정값
                                address = ExcelCellBase.GetAddress(i + (ExcelReportPos_X + 3), datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                                // 평균 
                                address = ExcelCellBase.GetAddress(i + (ExcelReportPos_X + 3), ypos);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Alarm UI 데이타의 연결 Index 를 돌려준다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }
        /// <summary>
        ///  Alarm UI 데이타의 실제 Address 를 돌려준다.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            switch (index)
            {
                case 0: address = 0x00D5; break;
            }

            return address;
        }

        /// <summary>
        /// Builds the log message for a changed setting from its address and new value. An address
        /// not listed here returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;

            switch (address)
            {
                case 0x00C8:// 물 목표온도(가열)
                case 0x00C9:// 물 목표온도(냉각)
                case 0x00CD:// 물 목표온도(제습)
                case 0x00CE:// 물 시운전 온도(냉각)
                case 0x00CF:// 컴프 가동시간
                case 0x00D1:
                case 0x00D7:// drift inverter 목표 온도(제사)
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00CA:// Pump1 가동시간
                case 0x00CB:// Pump2 가동시간
                case 0x00CC:
                case 0x00D6:// drift 가동시간
                    // A value of exactly 0 is reported as unused instead of as a number.
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00D0://냉각1 수온제어 설정 ON/전원 OFF 
                    // Values up to and including 1.9 are reported as unused. For example, 1.9
                    // shows unused, while 2.0 shows "2" with the unit.
                    if (value <= 1.9) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
               case 0x00D2:// 제어모드
                    // Zero maps to the warming-up text, and any other value maps to freeze
                    // protection.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    break;
            }

            return message;
        }

        public int GetPollingDataCount()
        {
            // Returns -1, and GetPollingData returns null for every id and index, so this handler
            // supplies no polling queries of its own.
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            byte[] query = null;

            return query;
        }

        /// <summary>
        /// Converter data 의 이상 유무를 Check 한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet whatever its content or length.
            return false;
        }

        public int GetPrintPageWidth()
        {
            int width = 100;

            return width;
        }
        /// <summary>
        /// DailyReport 를 출력한다.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one controller's column on a daily-report page: the name row (30 high), the
            // item header spanning two units, the setting and measure labels, then one 20-high row
            // per record.
            int yPos = 70;
            int width = GetPrintPageWidth();

            int nMaxRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page holds DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows, and every other
            // page holds DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                nMaxRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // After the decrement, pages 0 and 1 both start at record 0, and page n starts at
            // (n-1) × DAILY_REPORT_RECORD_COUNT_PER_PAGE. For example, page 3 starts at 2 × the
            // per-page count.
            if (PageNo != 0)    // 0 이 아니면 페이지수만큼 밀어준다.
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, width, 30, mSFAlignmentCenter);
            yPos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yPos, 2 * UnitWidth, 20, mSFAlignmentCenter);
            yPos += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yPos, UnitWidth, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + UnitWidth, yPos, UnitWidth, 20, mSFAlignmentCenter);

            yPos += 20;

            if (logValues.ContainsKey(0x00D5)) // Water Temperature 
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(0x00D5, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < nMaxRecordCount; i++)
                        {
                            // Unset records still get empty boxes, so the grid keeps the same
                            // height whatever data is present.
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == false)
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, yPos, UnitWidth, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + UnitWidth, yPos, UnitWidth, 20);
                            }
                            else
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, yPos, UnitWidth, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + UnitWidth, yPos, UnitWidth, 20, mSFAlignmentCenter);
                            }
                            yPos += 20;
                        }
                    }
                }
            }
            else
            {
                // Without temperature data the same number of empty rows is drawn, so this column
                // lines up with the others on the page.
                for (int i = 0; i < nMaxRecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, yPos, UnitWidth, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + UnitWidth, yPos, UnitWidth, 20);
                    yPos += 20;
                }
            }
        }
        /// <summary>
        /// Detail Controller 를 출력한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called here, so callers receive a view that is ready to show.
            BaseDetailView view = new DV_Chiller1CycleV24(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        /// <summary>
        /// Controllers UI 를 출력한다. - 초기 화면
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            string first_row = Res2Str("temper");
            // Placeholder text shown until the first packet arrives through
            // UpdateUIForControllerItem.
            string second_row = "-0℃";

            string third_row = string.Empty;

            string fourth_row = string.Empty;

            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, first_row, second_row, third_row, fourth_row, "", "", "", "", 1, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Lets the item reset its displayed data when the controller does not reply.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Bytes 29 (high) and 30 (low) are swapped before BitConverter, which reads
            // little-endian on common platforms, giving a signed big-endian value in tenths. For
            // example, 0xFF, 0x9C gives -100, which shows as -10.0℃.
            short temperature = BitConverter.ToInt16(new Byte[] { packet[30], packet[29] }, 0);
            item.Value1Current = string.Format("{0:F1}℃", temperature * 0.1);

            // Running and warning come from the controller's stored state, not from this packet,
            // so they reflect whatever the Check methods last set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        /// <summary>
        /// 빌딩맵에 표시되는 Controller 의 UI를 update 한다.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan rendering is delegated to the shared BaseFPPProcess instance, so this
            // model adds nothing of its own there.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // The run or stop command goes through XProtocolManager.ChangeBit on register 0x00D3,
            // with "Run" and "Stop" passed for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00D3, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
            // Returns without sending anything, so no clock is set on this controller type.
            return;
        }
    }
}
