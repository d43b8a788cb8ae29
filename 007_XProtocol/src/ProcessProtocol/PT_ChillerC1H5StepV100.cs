/*
 * Handles one chiller controller type by working from its polled register image. It turns changed
 * settings into change-log text, and it reads alarm and run bits to set warning and running state.
 * It collects one scaled reading per call into loggingDataForStatus[0]; SummaryTrendData later
 * reads that buffer, returns max/avg/min as a trend item under address 258, and then clears it.
 * That trend is also laid out in daily Excel columns and on printed pages. Polling, receive checks
 * and clock setting do nothing here, and UI items are updated from the same register image.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using Common;
using Util;

namespace XProtocol.ProcessProtocol
{
    class PT_ChillerC1H5StepV100 : BaseProcessProtocolData, IProcessProtocolData
    {

        /// <summary>
        /// Marked volatile so that a thread doing the unlocked check in Instance() sees a fully
        /// built object and not a half-published reference.
        /// </summary>
        private static volatile PT_ChillerC1H5StepV100 _instance = null;
        private static object syncRoot = new Object();
        public static PT_ChillerC1H5StepV100 Instance()
        {
            if (_instance == null)
            {
                // Double-checked locking: the second null check inside the lock stops two threads
                // that both passed the first check from each creating an instance.
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ChillerC1H5StepV100();
                }
            }
            return _instance;
        }
        /// <summary>
        /// Logger에 COV Logging 할 string을 리턴한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns>Logger string</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret_string = string.Empty;

            // Picks the log format by register address; any address not listed falls through and
            // returns an empty string.
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 232:
                case 233:
                case 234:
                    ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 236:
                case 237:
                    // For 236/237 only the exact double -30.1 is shown as "unused"; the comparison
                    // is exact, so a value such as -30.10001 is printed as a number with its unit.
                    if (value == -30.1)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 223:
                case 224:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                    // For these addresses zero is logged as "unused" instead of "0" plus the unit.
                    if (value == 0)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret_string = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    // Only 0 means manual; any other value, not just 1, is logged as auto.
                    ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 210:
                    // Values 0 to 4 each map to a label; any other value leaves ret_string empty,
                    // so the change produces no log text.
                    if (value == 0)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4)
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 212:
                case 213:
                    // Only 0 and 1 are labelled; other values give an empty string.
                    if (value == 0)
                    {
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_op"));
                    }
                    else if (value == 1)
                    {
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_time"));
                    }
                    break;
                case 238:
                case 239:
                    // Values 0, 1 and 2 map to cooling, heating and record; anything else gives an
                    // empty string.
                    if (value == 0)
                    {
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    }
                    else if (value == 1)
                    {
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));

                    }
                    else if (value == 2)
                    {
                        ret_string = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));

                    }
                    break;
            }
            return ret_string;
        }
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            //경고 상태...
            if (items == null) return -1;

            // Cleared first, so the dictionary holds only the alarms in this image; a null
            // dictionary has already returned -1 before data is read.
            items.Clear();
            // Register 248 holds the alarm bits: byte pos+1 gives keys 0-7 and bits 0x01/0x02 of
            // byte pos give keys 8 and 9. For example, pos=0x01 and pos+1=0x05 give keys 0, 2 and
            // 8, and the method returns 3.
            int pos = Util.CalAddress.mGetConverterAddressPos(248);
            //REG_DO1
            if ((data[pos + 1] & 0x01) > 0)
            {
                items.Add(0, Res2Str("pump_alarm"));
            }
            if ((data[pos + 1] & 0x02) > 0)
            {
                items.Add(1, Res2Str("comp1_alarm"));//COMP 이상 발생
            }
            if ((data[pos + 1] & 0x04) > 0)
            {
                items.Add(2, Res2Str("comp2_alarm"));//COMP 이상 발생
            }
            if ((data[pos + 1] & 0x08) > 0)
            {
                items.Add(3, Res2Str("comp3_alarm"));//COMP 이상 발생
            }
            if ((data[pos + 1] & 0x10) > 0)
            {
                items.Add(4, Res2Str("heater_alarm"));//HEATER 이상 발생
            }
            if ((data[pos + 1] & 0x20) > 0)
            {
                items.Add(5, Res2Str("rp"));
            }
            if ((data[pos + 1] & 0x40) > 0)
            {
                items.Add(6, Res2Str("wl"));
            }
            if ((data[pos + 1] & 0x80) > 0)
            {
                items.Add(7, Res2Str("temper_sensor_alarm"));
            }
            //REG_DO2
            if ((data[pos] & 0x01) > 0)
            {
                items.Add(8, Res2Str("alarm_low_temper"));//저온경보 발생
            }
            if ((data[pos] & 0x02) > 0)
            {
                items.Add(9, Res2Str("alarm_high_temper"));//고온경보 발생
            }


            // Bits 0x04 to 0x80 of byte pos are not listed, so the count can be lower than the
            // number of set bits.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of byte pos+1 of register 247, the same register RunControl
            // writes.
            int pos = Util.CalAddress.mGetConverterAddressPos(247);
            if ((data[pos + 1] & 0x01) > 0)
            {
                return true;
            }
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(248);

            // Any set bit in either byte of register 248 counts as a warning. This includes bits
            // CheckWarningData does not name, so this can return true while that list is empty.
            if (data[pos] > 0 || data[pos + 1] > 0)
            {
                return true;
            }
            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            //기존에 사용하는 Hardcoding으로 판단
            double value = controller.recent_data[58] * 0.1;

            // The first sample after the buffer is cleared seeds max, min and sum. The value is
            // recent_data[58] times 0.1, so a raw 235 becomes 23.5.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            // Count rises in both branches and is the divisor SummaryTrendData uses for the
            // average.
            controller.loggingDataForStatus[0].count += 1;

        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems log = new TrendLogItems(controller);
            // With no samples no trend item is added and an empty log is returned, but the buffer
            // is still cleared below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: samples 23.4, 23.5 and 23.6 give sum 70.5 over count 3, so avg 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Stores max, avg and min under address 258, with recent_data[0] times 0.1 passed
                // as the fifth argument.
                log.AddTrendItem((ushort)258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Clearing the buffer and restarting first_data_logging_time begins a new interval;
            // the next TrendDataLogging call seeds it again.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout and values both go in columns datum and datum+1. Afterwards datum moves
                // on by 2 for the next controller; if anything throws, false is returned and datum
                // is left unchanged.
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                datum = datum + 2;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both series read address 258; the true/false flag is what separates the "setting"
            // series from the "measure" series.
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems[]{
                        new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                            new ExcelDraw.ExcelTrenditem[]{
                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)258, true),
                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)258, false),})
                });
            return group;
        }
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            string address = string.Empty;
            int nextLine = 0;

            nextLine = datum + 1;
            // GetAddress takes row then column, so datum is a column. This merges row 4 across
            // columns datum and datum+1 for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, nextLine);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nextLine = datum;
            nextLine++;
            // Row 5 is merged across the same two columns for the "temper" group label.
            address = ExcelCellBase.GetAddress(5, datum, 5, nextLine);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));


            nextLine = datum;
            // Row 6 holds the sub-headers: "setting" in column datum and "measure" in column
            // datum+1, and each column is given the same width.
            address = ExcelCellBase.GetAddress(6, nextLine);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nextLine).Width = 7.5 + 0.13; 

            address = ExcelCellBase.GetAddress(6, ++nextLine);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                 ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nextLine).Width = 7.5 + 0.13;

            nextLine = datum + 1;
            // Draws a thin outer border from row 4 down to row 6+DAILY_REPORT_TOTAL_RECORD_COUNT
            // across both columns, which also closes off the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nextLine),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextLine), ExcelBorderStyle.Thin);


            nextLine = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum , 5, nextLine);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nextLine = datum;
            ++nextLine;
            address = ExcelCellBase.GetAddress(6, datum , 6, nextLine);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // A dotted right edge on column datum from row 6 to the last record row separates the
            // setting and measure values.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            nextLine = Convert.ToChar(datum + 1);

            // Record rows run from 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT. Only the first COUNT-1
            // get a dotted bottom line, because the last row's bottom is the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nextLine);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            string address = string.Empty;
            int nextLine = 0;

            nextLine = datum;
            nextLine++;
            if (logValues.ContainsKey((ushort)258))
            {
                LogValue[] values = null;
                if(logValues.TryGetValue((ushort)258, out values))
                if (values != null)
                {
                    // Assumes the array holds at least DAILY_REPORT_TOTAL_RECORD_COUNT entries;
                    // record i goes to row i+7.
                    for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                    {
                        // Records whose bSet is false are skipped, so their cells stay blank.
                        if (values[i].bSet)
                        {
                            // The guide value goes in column datum (setting) and the average goes
                            // in column datum+1 (measure), matching the headers from the layout
                            // method.
                            address = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                            address = ExcelCellBase.GetAddress(i + 7, nextLine);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
            }
        }
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            // Exactly one trend item is listed; its index 0 maps to address 258 in
            // GetTrendDataItemAddress.
            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 returns UInt16.MaxValue.
            UInt16 address = UInt16.MaxValue;
            if (index == 0)
                address = 258;
            return address;
        }
        public int GetPollingDataCount()
        {
            // Returns -1 for the count, and GetPollingData and CheckRecvData below return null and
            // false, so this class builds and checks no packets.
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
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The header is stacked from y=70: the name is 30 high, then "temper" and the
            // sub-headers are 20 high each. The data therefore starts at y=140.
            int verticalOffset = 70;

            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, verticalOffset, width, 30, mSFAlignmentCenter);
            verticalOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, verticalOffset, 100, 20, mSFAlignmentCenter);
            verticalOffset += 20;
            // The two 50-wide sub-headers side by side fill the 100 returned by GetPrintPageWidth.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, verticalOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, verticalOffset, 50, 20, mSFAlignmentCenter);
            verticalOffset += 20;

            bool isAnalogType = true;
            // Passes true so the values at 258 print as analog.
            PrintLogDataItem(g, 258, logValues, leftOffset, verticalOffset, isAnalogType, PageNo);
        }
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView mDetailView = new XProtocol.DetailView.DV_ChillerC1H5StepV100(controller, controller.Name);
            // InitializeUI runs before the view is returned, so the caller receives a view whose
            // UI is already built.
            mDetailView.InitializeUI();
            return mDetailView;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with the placeholder "-0℃" until UpdateUIForControllerItem writes a real
            // reading.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resets the item's displayed data when the controller does not answer.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempPacket = new byte[2];
            int int16Value = 0;
            int startAddress = 0;
            startAddress = 258;
            // Reads the 16-bit value at 258 and scales it by 0.1, so a raw 235 is shown as
            // "23.5℃".
            int16Value = Util.CalAddress.mGetConverterAddrToInt16(packet, startAddress);
            item.Value1Current = string.Format("{0:F1}℃", int16Value * 0.1);

            // Running and warning flags come from the controller's stored state, not from this
            // packet. Connected is set true because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are left to the shared processor instance.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes register 247 through ChangeBit, with "Run" or "Stop" chosen by bRun;
            // CheckControllerIsRunning reads bit 0x01 of this same register.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 247, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
