/*
 * Implements the protocol handler for one controller type: it turns polled register packets into
 * status, alarm, control-log and panel text, keeps running temperature statistics for trend
 * reports, and writes daily Excel sheets, printed pages and ICT export records. Packet values are
 * read by register address through CalAddress.mGetConverterAddrToInt16: 211 holds run status, 212
 * alarm bits, 213 the measured temperature and 200 the setting. TrendDataLogging fills
 * controller.loggingDataForStatus[0] on each call, and SummaryTrendData reads and then clears it,
 * so one summary closes one logging period. The extra "stall_type" value lives in
 * controller.additional_List and is copied into every ICT record.
 */
using Common;
using DynamicDataDisplay;
using System;
using System.Collections.Generic;
using System.Drawing;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using OfficeOpenXml;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEXEvreTroPigstyV210 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazy singleton using double-checked locking: the volatile field and the inner re-check
        /// ensure that threads racing on first use all receive the same instance.
        /// </summary>
        public static PT_GARTEVEXEvreTroPigstyV210 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEXEvreTroPigstyV210();
                }
            }
            return _instance;
        }

        private static volatile PT_GARTEVEXEvreTroPigstyV210 _instance = null;
        private static object syncRoot = new Object();

        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string data = string.Empty;
            // Only registers 200 to 208 yield text, and any other address returns an empty string.
            // Register 203 is a mode selector printed as a word, and a 203 value other than 0, 1
            // or 2 also yields an empty string.
            switch (address)
            {
                case 200: case 201: case 202:
                case 204: case 205: case 206: case 207:
                case 208:
                    data = string.Format($"{itemName} {Res2Str("changed")} : {value}{itemUnit}");
                    break;
                case 203:
                    if (value == 0) data = string.Format($"{itemName} {Res2Str("changed")} : {Res2Str("auto")}");
                    else if (value == 1) data = string.Format($"{itemName} {Res2Str("changed")} : {Res2Str("cooling")}");
                    else if (value == 2) data = string.Format($"{itemName} {Res2Str("changed")} : {Res2Str("air_blow")}");
                    break;
            }
            return data;
        }
        /// <summary>
        /// Fills items with one entry per alarm bit that is set and returns how many were found, or
        /// -1 when items is null. For example, alarm_code 0x0012 adds key 1 (sensor_open) and key 4
        /// ("LP, HP") and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first keeps alarms from an earlier packet from lingering, and it also
            // prevents Add from throwing on a duplicate key.
            items.Clear();

            int alarm_code = CalAddress.mGetConverterAddrToInt16(data, 212);
            // Bit 0x0001 has no entry here, so CheckControllerIsWarning can report a warning while
            // this method returns 0.
            if ((alarm_code & 0x0002) > 0) items.Add(1, Res2Str("sensor_open"));
            if ((alarm_code & 0x0004) > 0) items.Add(2, Res2Str("sensor_short"));
            if ((alarm_code & 0x0008) > 0) items.Add(3, Res2Str("comp"));
            if ((alarm_code & 0x0010) > 0) items.Add(4, "LP, HP");
            if ((alarm_code & 0x0020) > 0) items.Add(5, Res2Str("high_temper"));
            if ((alarm_code & 0x0040) > 0) items.Add(6, Res2Str("filter_cleaning_alalrm"));

            return items.Count;
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Reads the same bit 0x0001 of register 211 that RunControl writes.
            int status = CalAddress.mGetConverterAddrToInt16(data, 211);
            if ((status & 0x0001) > 0) return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int alarm_code = CalAddress.mGetConverterAddrToInt16(data, 212);
            // Any positive alarm word counts as a warning, not only the bits decoded in
            // CheckWarningData.
            if (alarm_code > 0 || alarm_code > 0) return true;
            return false;
        }
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are in tenths, so a raw 253 becomes 25.3.
            double temp = controller.recent_data[13] * 0.1;
            // The first sample of a period seeds max, min and sum, so a stale max or min from an
            // earlier period cannot win the comparison. Worked example: samples 25.0, 26.0 and
            // 24.0 leave max 26.0, min 24.0, sum 75.0 and count 3.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            controller.loggingDataForStatus[0].count++;
        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double temp_max = 0, temp_min = 0, temp_avg = 0;

            TrendLogItems instance = new TrendLogItems(controller);

            // With no samples the trend item is skipped entirely, which also avoids dividing by a
            // count of zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                temp_max = controller.loggingDataForStatus[0].max;
                temp_max = Math.Round(temp_max, 1);
                temp_min = controller.loggingDataForStatus[0].min;
                temp_min = Math.Round(temp_min, 1);
                // The average is sum divided by count, so the example samples give 75.0 / 3 =
                // 25.0, rounded to one decimal like max and min.
                temp_avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                temp_avg = Math.Round(temp_avg, 1);
                instance.AddTrendItem(213, temp_max, temp_avg, temp_min, controller.recent_data[0] * 0.1, true);
            }

            // Resetting the buffer and the start time here means each call to SummaryTrendData
            // reports only the samples logged since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return instance;
        }
        /// <summary>
        /// Writes one controller's block of two columns starting at column datum and advances datum
        /// by 2 so the next controller's block sits beside it. On any exception it returns false
        /// and leaves datum unchanged, though cells already written stay in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 2;
            }
            catch { return false; }

            return true;
        }
        /// <summary>
        /// Both trend entries use register 213, and the boolean separates the setting series from
        /// the measured series.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup instance = new Common.ExcelDraw.ExcelTrendGroup(
                controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[] {
                    new Common.ExcelDraw.ExcelTrenditems(
                        Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[] {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)})
                }
            );
            return instance;
        }
        /// <summary>
        /// Builds the header for a two-column block: row 4 has the merged controller name, row 5
        /// the merged temperature title, row 6 the setting and measure labels, and data rows run
        /// from row 7 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int column = 0;
            string address = string.Empty;
            column = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, column).Trim();
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            column = datum;
            column += 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, column).Trim();
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            
            column = datum;

            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor5,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,  Res2Str("setting"));
            ws.Column(column + 1).Width = 6.63;
            column++;

            address = ExcelCellBase.GetAddress(6, column);
            SetExcelText(ws, address, 9.0f, "", false, ref excelFontColor, ref excelCellColor6,
                     OfficeOpenXml.Style.ExcelHorizontalAlignment.Center,
                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(column + 1).Width = 6.63;

            column = datum + 1;
            // A thin outer border wraps the whole block from the name row down to the last data
            // row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            column = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, column).Trim();
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            column = datum;

            column++;
            address = ExcelCellBase.GetAddress(6, datum, 6, column).Trim();
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum).Trim();
            // A dotted line between the two columns runs down the data area from the label row.
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            column = Convert.ToChar(datum + 1);
            // Only DAILY_REPORT_TOTAL_RECORD_COUNT - 1 dotted row lines are drawn, so the last
            // data row keeps the thin outer border as its bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, column).Trim();
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Copies the register 213 log into the block: record j goes to row j + 7, its guide in
        /// column datum under setting and its avg in column datum + 1 under measure.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int column = 0;
            string address = string.Empty;
            column = datum;
            column++;
            if (logValues.ContainsKey(213))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(213, out log))
                {
                    if (log != null)
                    {
                        // The loop reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the log array
                        // must be at least that long. Entries whose bSet is false leave their
                        // cells blank.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (log[j].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress((ushort)(j + 7), (ushort)(datum));
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[j].guide);
                                address = ExcelCellBase.GetAddress((ushort)(j + 7), (ushort)(column));
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, log[j].avg);
                            }
                        }
                    }
                }
            }
        }
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count;
        }
        /// <summary>
        /// Index 0 is the only trend item and maps to register 213. Any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0) addr = 213;
            return addr;
        }
        /// <summary>
        /// These three members return fixed values whatever their arguments are.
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

        /// <summary>
        /// The width of 100 matches the two 50-pixel columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// PageNo arrives 1-based. It is compared with DAILY_REPORT_PAGE_COUNT to pick the shorter
        /// final-page row count and then made 0-based, and a PageNo of 0 is printed as the first
        /// page. For example, page 2 becomes 1 and starts at log index
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int record_count_per_page = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                record_count_per_page = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0) PageNo--;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            // 0x00D5 is 213, the same register key used by the Excel export.
            if (logValues.ContainsKey(0x00D5))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(0x00D5, out log))
                {
                    if (log != null)
                    {
                        for (int j = 0; j < record_count_per_page; j++)
                        {
                            // The offset always uses DAILY_REPORT_RECORD_COUNT_PER_PAGE, even on
                            // the final page, so the final page continues directly after the full
                            // pages.
                            if (log[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect($"{log[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString()}", g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect($"{log[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString()}", g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records are drawn as empty boxes, so the grid keeps every
                                // row on the page.
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // When there is no temperature log at all, the page is still drawn as a full grid
                // of empty rows.
                for (int j = 0; j < record_count_per_page; j++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// 상세보기 화면 뷰 생성 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // DV_~ = Detail View about Product tag name
            BaseDetailView instance = new DV_ITGUCEVRETROPIGSTYV210(controller, controller.Name);
            // InitializeUI is called here so callers receive a view that is ready to show.
            instance.InitializeUI();
            return instance;
        }

        /// <summary>
        /// Control Panel 상에서 UI에 표시될 Item에 초기값 설정
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" is the placeholder text shown until the first packet triggers
            // UpdateUIForControllerItem.
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"), "-0℃",
                Res2Str("set_temp"), "-0℃",
                "", "", "", "",
                2, false, false, false);
        }
        /// <summary>
        /// Control Panel 상에서 UI에 표시될 Item에 업데이트 되는 값 설정
        /// Control Panel에서 일정주기마다 업데이트 해야 할 값이 있을 경우
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Control Panel 상에서 UI에 표시될 Item에 업데이트 되는 값 설정
        /// Control Panel에서 값변경이 생겼을 경우
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tmp = new byte[2];
            short value = 0;
            string text = string.Empty;

            // 현재 온도 set
            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            // Raw tenths are formatted with one decimal, so a raw 253 is shown as "25.3℃".
            item.Value1Current = string.Format($"{value * 0.1:F1}℃");

            // 설정 온도
            value = CalAddress.mGetConverterAddrToInt16(packet, 200);
            item.Value2Current = string.Format($"{value * 0.1:F1}℃");

            // The running and warning flags are copied from the controller instead of being
            // decoded from this packet. IsConnected is set because a packet has just been
            // received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// FloorPlan_Panel 타입의 제어기일 경우 FloorPlanPanel에 그려질 문구 및 UI 설정
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 0x0001 of register 211, the same bit that
            // CheckControllerIsRunning reads, and passes "Run" or "Stop" as the two state labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 211, 0x0001, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            // Not Supported..
        }

        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData item;

            // The measurement record is added only while connected. It carries the scaled values
            // recent_data[13] and recent_data[0] formatted to one decimal.
            if (controller.IsConnected == true)
            {
                item = new ICTData();
                item.EQPCode = ICTData.EQPCODE.ES01;   // vendor에 따라 달라지는 코드로 각 프로젝트별 상이할 수 있음.
                item.EQPName = controller.Name;
                item.EQPNo = string.Format($"{controller.ConverterID}-{controller.ID}");
                item.Val1 = string.Format($"{controller.recent_data[13] * 0.1:F1}");
                item.Val2 = string.Format($"{controller.recent_data[0] * 0.1:F1}");
                item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // InitAdditionalData seeds "stall_type" with an empty string, but the key check
                // still keeps a missing entry from throwing.
                if (controller.additional_List.ContainsKey("stall_type"))
                    item.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(item);
            }

            // A status record is added on every call: Val1 is "1" only when the controller is both
            // connected and running, and "0" otherwise, including while disconnected.
            item = new ICTData();
            item.EQPCode = ICTData.EQPCODE.EC08;
            item.EQPName = controller.Name;
            item.EQPNo = string.Format($"{controller.ConverterID}-{controller.ID}");
            item.Val1 = controller.IsConnected == true && controller.IsRunning == true ? "1" : "0";
            item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                item.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(item);
        }
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds "stall_type" with an empty string so that later reads and ICT exports find the
            // key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            // Only "stall_type" keeps the passed data. Any other key is stored or overwritten with
            // null.
            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }
        /// <summary>
        /// Only "stall_type" is returned, cast to string. Any other key, present or not, yields an
        /// empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                }
            }
            return string.Empty;
        }
    }
}
