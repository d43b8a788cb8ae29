/*
 * Turns raw controller packets and register writes for one protocol into change-log text, alarm
 * lists, trend statistics, daily Excel report cells, printed pages and list-item display values.
 * One shared object is handed out by Instance(), and the class keeps no per-controller state of
 * its own: the trend statistics live in the Controller passed in. TrendDataLogging adds one
 * reading to the controller's max/min/sum/count buffer, and SummaryTrendData turns that buffer
 * into a trend item at address 221 and then clears it, so logging calls must come before each
 * summary. Excel export draws the header layout and then the values at the same datum row, and
 * moves datum down two rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC2CycleSepV22 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Singleton
        private static volatile PT_UC2CycleSepV22 _instance = null;
        /// <summary>
        /// Lock object for the double-checked creation in Instance(); the instance field is
        /// volatile so a thread that skips the lock still sees a fully built object.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// The constructor is public, so code other than Instance() can still create separate
        /// objects.
        /// </summary>
        public PT_UC2CycleSepV22()
        {
        }

        public static PT_UC2CycleSepV22 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance while this one was waiting.
                    if (_instance == null) _instance = new PT_UC2CycleSepV22();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the text logged when a value is written to a register address; any address not
        /// listed below leaves the result as an empty string.
        /// </summary>
        public string GetControllingString(Controller controller,
            string itemName, string itemUnit,
            UInt16 address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                // These addresses always print the raw value followed by its unit, e.g. value 5
                // with unit "℃" gives "<name> <changed> : 5℃".
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 212:
                case 213:
                case 217:
                case 218:
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                        value, itemUnit);
                    break;
                case 207:
                case 208:
                    // For 207 and 208, zero prints the "unused" resource text instead of a number;
                    // any other value prints with its unit.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Address 209 picks one of two resource labels by zero or non-zero, and it
                    // uses a fixed literal for the "changed" word instead of a resource lookup.
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;
                case 210:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:
                    // Zero on address 211 prints the fixed text LP instead of a number.
                    if (value == 0)
                        str = string.Format("{0} 변경 : LP", itemName);
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 214:
                case 215:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 216:
                    // Zero on 216 uses a fixed literal, while non-zero uses the "used" resource.
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
            }
            return str;
        }

        /// <summary>
        /// Decodes alarm bits from bytes 44 and 43 of the polled data into items keyed 0–12. It
        /// returns -1 when items is null and otherwise the number of alarms found. The data must
        /// hold at least 45 bytes. Example: data[44] = 0x05 sets bits 0x01 and 0x04, which adds
        /// keys 0 and 2, so the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Cleared first so entries from an earlier poll never remain; this also keeps
            // items.Add from meeting a duplicate key.
            items.Clear();

            UInt16 startAddress = 44;
            if ((data[startAddress] & 0x01) > 0) items.Add(0, Res2Str("temper_sensor_alarm"));
            if ((data[startAddress] & 0x02) > 0) items.Add(1, Res2Str("fan_alarm"));
            if ((data[startAddress] & 0x04) > 0) items.Add(2, "콤프1경보");
            if ((data[startAddress] & 0x08) > 0) items.Add(3, "콤프2경보");
            if ((data[startAddress] & 0x10) > 0) items.Add(4, "LP1경보");
            if ((data[startAddress] & 0x20) > 0) items.Add(5, "LP2경보");
            if ((data[startAddress] & 0x40) > 0) items.Add(6, "제상히터 경보");
            if ((data[startAddress] & 0x80) > 0) items.Add(7, Res2Str("alarm_low_temper"));

            startAddress = 43;
            if ((data[startAddress] & 0x01) > 0) items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[startAddress] & 0x04) > 0) items.Add(9, Res2Str("alarm_rp"));
            if ((data[startAddress] & 0x08) > 0) items.Add(10, "제상센서이상");
            // Bits 0x10 and 0x20 of byte 43 are reported only for these two protocol keys; for
            // other keys they add no entry.
            if (controller.ProtocolKey == "UCDDC2012SV230001" || controller.ProtocolKey == "UCDDC2012SV260001")
            {
                if ((data[startAddress] & 0x10) > 0) items.Add(11, Res2Str("lp1_unstable"));
                if ((data[startAddress] & 0x20) > 0) items.Add(12, Res2Str("lp2_unstable"));
            }

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0x01 of byte 42.
            if ((data[42] & 0x01) > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True when any bit of either alarm byte is set, including bits that CheckWarningData
            // does not turn into an item, so a warning can show with an empty alarm list.
            if (data[43] > 0 || data[44] > 0) return true;
            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // The stored reading is a tenth-unit integer, so a raw 235 becomes 23.5.
            double dTemp = controller.recent_data[21] * 0.1;
            // The first sample seeds max, min and sum so the later comparisons do not start from
            // zero.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = dTemp;
                controller.loggingDataForStatus[0].min = dTemp;
                controller.loggingDataForStatus[0].sum = dTemp;
            }
            else
            {
                if (dTemp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dTemp;
                if (dTemp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dTemp;
                controller.loggingDataForStatus[0].sum += dTemp;
            }
            controller.loggingDataForStatus[0].count++;
        }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double dMax = 0;
            double dMin = 0;
            double dAvg = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            //-------------------------------------------------------------------
            // 온도 현재
            //-------------------------------------------------------------------
            if (controller.loggingDataForStatus[0].count > 0)
            {
                dMax = controller.loggingDataForStatus[0].max;
                dMax = Math.Round(dMax, 1);

                dMin = controller.loggingDataForStatus[0].min;
                dMin = Math.Round(dMin, 1);

                // Example: a sum of 70.5 over 3 samples gives 23.5, rounded to one decimal.
                dAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                dAvg = Math.Round(dAvg, 1);

                // The statistics come from recent_data[21], but the current value passed here
                // comes from recent_data[0] scaled by 0.1.
                trendLogItems.AddTrendItem(221, dMax, dAvg, dMin, controller.recent_data[0] * 0.1, true);
            }

            //-------------------------------------------------------------------

            controller.ClearLoggingBuffer();
            // The buffer is cleared and the start time reset even when no samples were logged; in
            // that case the returned object holds no trend item.
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Any exception from the layout or data writing is swallowed and reported as false; datum
        /// moves on only on success.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // 상부 공통 레이아웃
                ExcelBaseLayoutForUC2CycleSepV22Daily(worksheet, datum, controller.Name);
               
                ExcelPrintDataForUC2CycleSepV22Daily(worksheet, datum, log);

                // Each controller takes two sheet rows (setting and measure), so the next
                // controller starts two rows lower.
                datum += 2;
            }
            catch { return false; }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both entries use address 221 and differ only in the bool flag, in the same way the
            // Excel data step reads guide and avg from one record.
            ExcelTrendGroup templateGroup = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[] {
                    new ExcelTrenditems(Res2Str("temper"),
                        new ExcelTrenditem[] {
                            new ExcelTrenditem(Res2Str("setting"),  221, true),
                            new ExcelTrenditem(Res2Str("measure"), 221, false)
                        } ),
                }
            );
            return templateGroup;
        }

        /// <summary>
        /// Draws the fixed part of a two-row block starting at row datum: the merged controller
        /// name in column 4, the merged "temper" label in column 5, and "setting"/"measure" in
        /// column 6 on the first and second rows.
        /// </summary>
        private void ExcelBaseLayoutForUC2CycleSepV22Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string addr = string.Empty;

            row = datum + 1;

            // 장비이름 합치기
            // 장비이름
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "",
                    true,
                    ref excelFontColor,
                    ref excelCellColor,
                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    controllerName);
            row = datum;
            row++;

            // 온도
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "",
                    false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    Res2Str("temper"));
            
            // 설정
            row = datum;
            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 10, "",
                    false,
                    ref excelFontColor,
                    ref excelCellColor5,
                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            // 측정
            addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 10, "",
                    false,
                    ref excelFontColor,
                    ref excelCellColor6,
                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            //-------------------
            // 박스
            row = datum + 1;
            // Medium outline around columns 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT for both
            // rows of the block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Medium);
            
            row = datum + 1;
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            row++;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // Thin right borders run across the first row from column 6 to the last data column.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = Convert.ToChar(datum + 1);
            // Adds thin bottom borders for the data columns starting at column 7; the loop runs
            // one less than the record count.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Fills the data columns of the block: for each record i, column i + 7 gets the guide
        /// value on row datum and the avg value on row datum + 1. The array must have at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForUC2CycleSepV22Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string addr = string.Empty;

            // 설정값
            row = datum;
            row++;
            if (logValues.ContainsKey(221))
            {
                LogValue[] logItemValue;

                if (logValues.TryGetValue(221, out logItemValue))
                {
                    if (logItemValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records whose bSet is false leave both of their cells blank.
                            if (logItemValue[i].bSet)
                            {
                                // 설정값
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8, "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logItemValue[i].guide);
                                // 측정값
                                addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, addr, 8, "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logItemValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only one trend series is offered, and its index 0 matches GetTrendDataItemAddress below.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper")); ;

            return items.Count();
        }
        
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 usAddress = UInt16.MaxValue;

            // Index 0 maps to address 221; any other index returns UInt16.MaxValue.
            if (index == 0) usAddress = 221;

            return usAddress;
        }
        
        public int GetPollingDataCount()
        {
            // This class supplies no polling frames: it gives a count of -1 and a null frame, and
            // CheckRecvData always reports false.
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
        /// Draws the print header: the controller name in a 30-high box, then a "temper" title row
        /// 20 high, then two 50-wide sub-headers that together fill the 100-wide page column. The
        /// values for address 221 are printed below them.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // 타이틀
            int startY = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, startY, width, 30, mSFAlignmentCenter);

            startY += 30;
            //*******************************
            // 타이틀명
            //*******************************
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, startY, 100, 20, mSFAlignmentCenter);

            startY += 20;
            //*******************************
            // 설정값
            //*******************************
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, startY, 50, 20, mSFAlignmentCenter);
            // 측정값
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, startY, 50, 20, mSFAlignmentCenter);
            startY += 20;
            // startY now points just under the sub-headers, so the value rows start there.
            PrintLogDataItem(g, 221, logValues, leftOffset, startY, true, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_UC2CycleSepV22(controller, controller.Name);
            // The view's UI is built here before it is returned, so callers get a ready view.
            view.InitializeUI();
            return view;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" strings are placeholders shown until UpdateUIForControllerItem fills in
            // values from the first packet.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃",
                Res2Str("high_temper"), "-0℃",
                Res2Str("low_temper"), "-0℃",
                "", "",
                3, false, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each value is a signed 16-bit number sent high byte first. The two bytes are swapped
        /// into xb so that BitConverter, on a little-endian machine, reads them in the right order;
        /// the result is then scaled by 0.1.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] xb = new byte[2];
            xb[0] = packet[46];
            xb[1] = packet[45];
            Int16 iValue = BitConverter.ToInt16(xb, 0);
            // Example: packet[45] = 0x00 and packet[46] = 0xEB give 235, shown as "23.5℃ / ";
            // 0xFF38 gives -200, shown as "-20.0℃".
            item.Value1Current = String.Format("{0:F1}℃ / ", iValue * 0.1);

            xb[0] = packet[4];
            xb[1] = packet[3];
            iValue = BitConverter.ToInt16(xb, 0);
            item.Value1Current += String.Format("{0:F1}℃", iValue * 0.1);

            xb[0] = packet[20];
            xb[1] = packet[19];
            iValue = BitConverter.ToInt16(xb, 0);
            // A raw zero hides the second value instead of showing 0.0℃; the third value follows
            // the same rule.
            if (iValue == 0)
                item.IsShowValue2 = false;
            else
            {
                item.Value2Current = String.Format("{0:F1}℃", iValue * 0.1);
                item.IsShowValue2 = true;
            }

            xb[0] = packet[18];
            xb[1] = packet[17];
            iValue = BitConverter.ToInt16(xb, 0);
            if (iValue == 0)
                item.IsShowValue3 = false;
            else
            {
                item.Value3Current = String.Format("{0:F1}℃", iValue * 0.1);
                item.IsShowValue3 = true;
            }

            // Defrost is bit 0x02 of byte 42, the same byte whose bit 0x01
            // CheckControllerIsRunning reads. Running and warning come from the controller's
            // stored flags, not from this packet.
            item.IsDefrosting = (packet[42] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run or stop is sent as a single-bit change at address 219 through the shared
            // protocol manager, with "Run" and "Stop" as the two labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Clock setting has no effect for this protocol.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
