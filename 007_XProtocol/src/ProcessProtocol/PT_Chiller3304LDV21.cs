/*
 * Decodes and presents one chiller controller type whose registers run from 200 to 216. It is a
 * process-wide singleton that the protocol manager, main window and report code call. Settings
 * writes become log messages, alarm and status bytes become warning lists and flags, and the
 * temperature registers 215 and 216 feed the list item, trend statistics, daily Excel sheet and
 * printed log. Temperatures are collected per poll by TrendDataLogging into the controller's two
 * logging slots. SummaryTrendData then turns those slots into max, avg and min and clears them, so
 * the two must be called in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;

namespace XProtocol.ProcessProtocol
{
    //고효율 냉동기
    class PT_Chiller3304LDV21 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 타입별 클래스 구성
        //타입별 맞는 클래스에서 상속 받도록
        private static volatile PT_Chiller3304LDV21 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise the first construction.
        /// </summary>
        private static object syncRoot = new Object();

        public static PT_Chiller3304LDV21 Instance()
        {
            // The unlocked check keeps later calls off the lock once the instance exists; the
            // field is volatile so other threads see the finished object.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // check; only the first one to enter creates the instance.
                    if (_instance == null) _instance = new PT_Chiller3304LDV21();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Register addresses, as the detail view reads them: settings 200 to 210 (205 is 0 for
        /// unused, 210 the alarm delay code), status bits 213, alarm bits 214, temperatures 215 and 216
        /// (recent_data[15] and [16]).
        /// </summary>
        private enum Address : ushort
        {
            /// <summary>
            /// Members without an initializer count up by one, so cdw_low_temper is 201 and so on
            /// up to alarm_clear at 210.
            /// </summary>
            chw_low_temper = 200, cdw_low_temper, chw_high_temper, cdw_high_temper, chw_out_diff,
            sensor_type, cdw_out_diff, off_diff, on_delay, restart_delay, alarm_clear,
            /// <summary>
            /// The numbering restarts at 213, so alarm_1 is 214, chw_out_temper 215 and
            /// pcha_out_temper 216; no member is 211 or 212.
            /// </summary>
            init_bit = 213, alarm_1, chw_out_temper, pcha_out_temper,
        }
        #endregion

        #region 제어 메세지
        #region XProtocolManager.cs 주요 함수별 호출 함수
        //XProtocolManager.cs -> CreateMessageString
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Any address not matched below (for example 211 or 213 and above) returns this empty
            // string.
            string Message = string.Empty;

            // The address is compared as a raw ushort, so enum members are cast and 212 is matched
            // as a bare number.
            switch (address)
            {
                case (ushort)Address.chw_low_temper:
                case (ushort)Address.cdw_low_temper:
                case (ushort)Address.chw_high_temper:
                case (ushort)Address.cdw_high_temper:
                case (ushort)Address.chw_out_diff:
                case (ushort)Address.cdw_out_diff:
                case (ushort)Address.off_diff:
                case (ushort)Address.on_delay:
                case (ushort)Address.restart_delay:
                // Register 212 has no enum member but shares the generic "name changed : value
                // unit" message.
                case 212:
                    {
                        // Example: itemName "A", value 5, itemUnit "℃" gives "A <changed> : 5℃",
                        // where the middle word comes from the resource lookup.
                        Message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Register 205 (sensor_type) treats 0 specially; every other value uses the
                // generic message.
                case (ushort)Address.sensor_type:
                    {
                        // For 0 the message is only the "unused" resource text, without the item
                        // name or value.
                        if (value == 0) Message = Res2Str("unused");
                        else Message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        //0 : Previous에서 계속(Predictive 외에는 N/A)
                        //1 : 온도제어(Offset, Slope 없음) 디지털 온도제어에서는 동작 확인 예정
                        //2 : 온도센서 1개, offset, slope 적용
                        //3 : 냉온수출구 온도센서, offset, slope 가능(diff 편차 유지 예측 동작 모드 가능, predictive 전용)
                        //4 : 냉수온도 및 냉각수 입구온도, offset, slope 가능
                        //5 : 냉수온도 및 냉각수 출구온도, offset, slope 기능
                    }
                    break;
                // Register 210 holds a code rather than a direct value, and only codes 2 to 13
                // have labels.
                case (ushort)Address.alarm_clear:
                    {
                        // Each code from 2 to 13 maps to one fixed label. Codes 0, 1, 14 and
                        // above, and fractional values, leave Message empty.
                        if (value == 2) Message = "30초";
                        else if (value == 3) Message = "40초";
                        else if (value == 4) Message = "50초";
                        else if (value == 5) Message = "60초";
                        else if (value == 6) Message = "90초";
                        else if (value == 7) Message = "120초";
                        else if (value == 8) Message = "150초";
                        else if (value == 9) Message = "180초";
                        else if (value == 10) Message = "210초";
                        else if (value == 11) Message = "240초";
                        else if (value == 12) Message = "270초";
                        else if (value == 13) Message = "300초";
                    }
                    // No message text includes the controller; it is produced from itemName,
                    // itemUnit and value alone.
                    break; 
            }

            return Message;
        }
        //XProtocolManager.cs -> CheckWarningData
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which callers can tell apart from 0 (no active alarms).
            if (items == null) return -1;

            // The list is cleared first, so it holds only the alarms in this packet and the count
            // at the end matches it.
            items.Clear();

            // Finds where register 214 sits in the packet buffer; the alarm bits are read from the
            // byte after that position.
            int dataPos = CalAddress.mGetConverterAddressPos((ushort)Address.alarm_1);
            // Bits 0x01 to 0x40 each add one entry, keyed 0 to 6 in bit order. Example: byte 0x05
            // adds keys 0 and 2 and returns 2. Bit 0x80 adds nothing here.
            if ((data[dataPos + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[dataPos + 1] & 0x02) > 0) items.Add(1, Res2Str("comp"));
            if ((data[dataPos + 1] & 0x04) > 0) items.Add(2, Res2Str("water_circulation"));
            if ((data[dataPos + 1] & 0x08) > 0) items.Add(3, "온도 센서1");
            if ((data[dataPos + 1] & 0x10) > 0) items.Add(4, "온도 센서2");
            if ((data[dataPos + 1] & 0x20) > 0) items.Add(5, "고온");
            if ((data[dataPos + 1] & 0x40) > 0) items.Add(6, "역상");

            // Because the list was cleared, this equals items.Count.
            return (from alarms in items select alarms.Key).Count();
        }
        //XProtocolManager.cs -> CreateUpdateBuffer
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of the init_bit register is the running flag, the same bit that RunControl
            // sets or clears.
            int dataPos = CalAddress.mGetConverterAddressPos((ushort)Address.init_bit);
            // Example: a byte of 0x03 reports running because bit 0 is set; 0x02 reports stopped.
            if ((data[dataPos + 1] & 0x01) > 0) return true;

            return false;
        }
        //XProtocolManager.cs -> CreateUpdateBuffer
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reads the same alarm byte as CheckWarningData.
            int dataPos = CalAddress.mGetConverterAddressPos((ushort)Address.alarm_1);
            // Any nonzero value in that byte counts as a warning, so the result is true whenever
            // any of its eight bits is set.
            if (data[dataPos + 1] > 0) return true;

            return false;
        }
        #endregion

        #region 다양한 컨트롤의 모니터링 관련 함수
        //MainSvrProtocol.cs -> controlUnit_TrendChanged, ConverterController.cs -> APT_DVA_Click
        public void TrendDataLogging(Controller controller)
        {
            // Raw readings are in tenths of a degree, so a raw 235 logs as 23.5. Slot 0 keeps the
            // statistics for this reading.
            double currentValue = controller.recent_data[15] * 0.1;
            // On the first sample since the last clear, max, min and sum are seeded with the value
            // instead of compared. Otherwise min would stay at a stale or zero value.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = currentValue;
                controller.loggingDataForStatus[0].min = currentValue;
                controller.loggingDataForStatus[0].sum = currentValue;
            }
            else
            {
                if (currentValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = currentValue;
                if (currentValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = currentValue;
                // sum and count together give the average computed later in SummaryTrendData.
                controller.loggingDataForStatus[0].sum += currentValue;
            }
            controller.loggingDataForStatus[0].count++;

            // The same accumulation for recent_data[16] goes into slot 1; the two slots must stay
            // in this index order for SummaryTrendData.
            currentValue = controller.recent_data[16] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = currentValue;
                controller.loggingDataForStatus[1].min = currentValue;
                controller.loggingDataForStatus[1].sum = currentValue;
            }
            else
            {
                if (currentValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = currentValue;
                if (currentValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = currentValue;
                controller.loggingDataForStatus[1].sum = controller.loggingDataForStatus[1].sum + currentValue;
            }
            controller.loggingDataForStatus[1].count++;
        }
        //MainWindow.cs -> _controlUnit_TrendChanged -> func_b_changed, MainSvrProtocol.cs -> SummaryTrendDataHourly, ConverterController.cs -> APT_DVA_Click, SummaryTrendData, TimerTaskSummaryTrendData
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // If a slot has no samples these stay unused, because the matching AddTrendItem is
            // skipped.
            double avg = 0;
            double min = 0;
            double max = 0;
            TrendLogItems t = new TrendLogItems(controller);

            // A slot with count 0 adds no trend item, so the result may hold zero, one or two
            // items.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Example: samples 23.4, 23.5 and 23.7 give a sum of 70.6 and a count of 3, so avg
                // is 23.5333…, rounded to 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                // AddTrendItem takes max, avg, min in that order, keyed by the register address
                // that the report and print code look up later.
                t.AddTrendItem((ushort)Address.chw_out_temper, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                t.AddTrendItem((ushort)Address.pcha_out_temper, max, avg, min, 0.0, false);
            }
            // Clearing happens after both slots are read, so the next interval starts from count 0
            // and reseeds min and max.
            controller.ClearLoggingBuffer();
            // Marks the start of the new logging interval, right after the buffer reset.
            controller.first_data_logging_time = DateTime.Now;

            return t;
        }
        #endregion

        #region 엑셀 출력, 인쇄 관련 함수
        //Excel.cs -> ConverterExportExcelData -> ExcelPrintData -> DailyReport
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout is drawn before the values, because the values fill rows 7 onward inside
                // the borders the layout sets.
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);

                // Each controller takes two worksheet columns (datum and datum + 1), so datum
                // moves to the next free column. It is not advanced when an exception returns
                // false.
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }
        //Excel.cs -> ExportTrendTemplate -> ExcelExportTemplate
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The two entries use the same addresses as the trend items, which lets the template
            // find the logged series.
            ExcelTrendGroup t = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("temper"), (ushort)Address.chw_out_temper),
                new ExcelTrenditems("실온온도", (ushort)Address.pcha_out_temper)
            });

            return t;
        }
        //ExcelPrintData 서브 함수
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // datum is a column index; GetAddress here takes row, column, row, column.
            if (ws == null) return;

            int address = 0;
            string addressCell = string.Empty;

            address = datum + 1;
            // Row 4 holds the controller name, merged across both of this controller's columns.
            addressCell = ExcelCellBase.GetAddress(4, datum, 4, address);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            address = datum;
            // Rows 5 and 6 of column datum are merged into the header for the 215 series.
            addressCell = ExcelCellBase.GetAddress(5, address, 6, address);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            ws.Column(address).Width = 10.0;

            address += 1;
            // The second column (datum + 1) gets the header for the 216 series in a different cell
            // colour.
            addressCell = ExcelCellBase.GetAddress(5, address, 6, address);
            ws.Cells[addressCell].Merge = true;
            SetExcelText(ws, addressCell, 10.0F, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "실온온도");
            ws.Column(address).Width = 10.0;

            address = datum + 1;
            // A thin outline runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the last
            // record row, across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4,datum), ExcelCellBase.GetAddress(4, address),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, address), ExcelBorderStyle.Thin);

            address = datum + 1;
            addressCell = ExcelCellBase.GetAddress(5, datum, 5, address);
            ws.Cells[addressCell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = datum + 1;
            // Thin left and right borders on the second column separate it from the first and from
            // the next controller.
            addressCell = ExcelCellBase.GetAddress(5, address, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, address);
            ws.Cells[addressCell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addressCell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            address = datum; address += 1;
            addressCell = ExcelCellBase.GetAddress(6, datum, 6, address);
            ws.Cells[addressCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            address = datum + 1;
            // Dotted lines go under each record row except the last, whose bottom edge is part of
            // the outline drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addressCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, address);
                ws.Cells[addressCell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        //ExcelPrintData 서브 함수
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int address;
            string addressCell = string.Empty;

            //입출력 온도
            address = datum;
            LogValue[] bDataList0 = null;
            if (logValues.ContainsKey((ushort)Address.chw_out_temper))
            {
                bDataList0 = null;
                if (logValues.TryGetValue((ushort)Address.chw_out_temper, out bDataList0))
                {
                    if (bDataList0 != null)
                    {
                        // The loop reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each logged
                        // array must be at least that long.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only entries marked bSet are written; records with no data leave
                            // their cells blank rather than showing 0.
                            if (bDataList0[i].bSet)
                            {
                                addressCell = ExcelCellBase.GetAddress(i + 7, address);
                                SetExcelText(ws, addressCell, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, bDataList0[i].avg);
                            }
                        }
                    }
                }
            }

            // The next column receives the register 216 series in the same row layout.
            address += 1;
            LogValue[] bDataList1 = null;
            if (logValues.ContainsKey((ushort)Address.pcha_out_temper))
            {
                bDataList1 = null;
                if (logValues.TryGetValue((ushort)Address.pcha_out_temper, out bDataList1))
                {
                    if (bDataList1 != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (bDataList1[i].bSet)
                            {
                                addressCell = ExcelCellBase.GetAddress(i + 7, address);
                                SetExcelText(ws, addressCell, 8.0F, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, bDataList1[i].avg);
                            }
                        }
                    }
                }
            }
        }
        //MainWindow.cs -> _controlUnit_TrendChanged -> TrendAddDataItemtoTrendsView -> summaryTrendItemList
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Null returns -1, matching the convention in CheckWarningData.
            if (items == null) return -1;

            items.Clear();
            // The label order must match GetTrendDataItemAddress: index 0 is register 215 and
            // index 1 is register 216.
            items.Add(Res2Str("temper"));
            items.Add("실온온도");

            // The list was just cleared and filled, so this always returns 2.
            return (from item in items select item).Count();
        }
        //MainSvrProtocol.cs -> controlUnit_TrendChanged -> summaryTrendItemList
        //MainWindow.cs -> _controlUnit_TrendChanged -> TrendAddDataItemtoTrendsView, ConverterController.cs -> RegisterItemToTrendView -> trendView.InitTrendDataItems
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0 or 1.
            ushort address = 0xffff;
            if (index == 0) address = (ushort)Address.chw_out_temper;
            else if (index == 1) address = (ushort)Address.pcha_out_temper;
            return address;
        }
        //MainSvrProtocol.cs -> PollingDeviceID -> GetPollingDataCount
        //현재 미사용
        public int GetPollingDataCount()
        {
            return -1;
        }
        //MainSvrProtocol.cs -> PollingDeviceID -> GetPollingData -> CanCommunication
        //현재 미사용
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        //MainSvrProtocol.cs -> MainSvrRecvDataFromSerial -> CheckRecvData
        //현재 미사용
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        //Xprotocol.cs -> PrintLogData
        public int GetPrintPageWidth()
        {
            return 100;
        }
        //XProtocolManager.cs -> onGetPrintLogDataEvent -> ControllerPage, AllControllerPage -> PrintLogData
        public void PrintLogData(Graphics g, Controller controller,
            Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout: the name row ends at y 100 and the header row at 120, so values start at y
            // 140.
            int yPos = 70;
            // The page width of 100 is two value columns of 50 each.
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, pageWidth, 30, mSFAlignmentCenter); yPos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("실온온도", g, mNormalFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
            yPos += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
            yPos += 20;

            // bLong is false when each call is made, so each column is 50 wide. Example:
            // leftOffset 10 puts the second column at 60.
            bool bLong = false;
            PrintLogDataItem(g, (ushort)Address.chw_out_temper, logValues, leftOffset, yPos, bLong, PageNo);
            leftOffset += bLong ? 100 : 50;
            bLong = false;
            PrintLogDataItem(g, (ushort)Address.pcha_out_temper, logValues, leftOffset, yPos, bLong, PageNo);
        }
        #endregion

        #region 각 컨트롤의 UI 구성/갱신 관련 함수
        //ControllerDetailItem.cs -> ControlItem_LeftBtnDown
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view must be built with InitializeUI before it is returned for display.
            BaseDetailView baseDetailView = new DV_Chiller3304LDV21(controller, controller.Name);
            baseDetailView.InitializeUI();
            return baseDetailView;
        }
        //MainWindow.cs -> InitializeControllerItemUIOnMainForm, AddControllerItem
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholders shown until UpdateUIForControllerItem writes the
            // first readings.
            ControllerItem controllerItem = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", "현재 실온", "-0℃", "", "", "", "", 2, false, false, false);

            return controllerItem;
        }
        //ConverterController.cs -> PollingDeviceID, ControllerOnlySingle, ControllerOnlyAllController -> sendPM, cantimer_Tick -> runState==0
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        //XProtocolManager.cs -> SetDataValues
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The register is read as a signed 16-bit value, so readings below zero display
            // correctly. Example: raw -15 becomes "-1.5℃".
            short tempV = CalAddress.mGetConverterAddrToInt16(packet, (ushort)Address.chw_out_temper);
            item.Value1Current = String.Format("{0:F1}℃", tempV * 0.1);
            tempV = CalAddress.mGetConverterAddrToInt16(packet, (ushort)Address.pcha_out_temper);
            item.Value2Current = String.Format("{0:F1}℃", tempV * 0.1);

            // The running and warning flags are copied from the controller, not decoded from this
            // packet. Receiving a packet marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        //XProtocolManager.cs -> SetControllerItemFP
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Drawing the floor plan is left to the shared process singleton, which receives the
            // raw packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        //XProtocolManager.cs -> ChangeBit
        public void RunControl(Controller controller, bool bRun)
        {
            // The run command sets or clears bit 0 of register init_bit through ChangeBit, logged
            // as "Run" or "Stop".
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)Address.init_bit, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {/* 사용안됨(현 상위 프로토콜에서 사용하지 않음) */}
      

        #endregion
    }
}
