/*
 * Handles one controller type's data, created once per process through a lazily built singleton.
 * From the status bytes of a received packet it works out the running flag, warnings and defrost
 * state, fills the on-screen controller item, and turns setting writes into readable change
 * messages. TrendDataLogging gathers running max, min, sum and count for two values in the
 * controller's logging buffer. SummaryTrendData then reports and clears that buffer, so each call
 * to it closes one logging period. The daily report is written to an Excel sheet two columns at a
 * time, or drawn page by page for printing, using the log stored under address 217.
 */
namespace XProtocol.ProcessProtocol
{
    using System.IO.Ports;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using Common;
    using Common.ExcelDraw;
    using DynamicDataDisplay;
    using DynamicDataDisplay.Markers;
    using OfficeOpenXml;
    using OfficeOpenXml.Drawing.Chart;
    using OfficeOpenXml.Style;
    using Util;
    using XControls;
    using XLanguage;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;

    public class PT_GARTEVEX3301_INVERTERLG_V100
        : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The single shared instance. It is volatile so that a thread passing the unlocked null
        /// check in Instance() sees a fully constructed object.
        /// </summary>
        private static volatile PT_GARTEVEX3301_INVERTERLG_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists. The
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_GARTEVEX3301_INVERTERLG_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301_INVERTERLG_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the message shown after a setting at the given address is written. The address
        /// picks the format, and an address not listed returns an empty string. Addresses 205 and
        /// 206 round the value to two decimals and then compare it with 0.4. For example, 0.404
        /// rounds to 0.4, is not above it, and gives the fixed text. A value of 0.45 is shown with
        /// its unit.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strChangedMessage = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                    strChangedMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 210:
                case 213:
                case 222:
                    strChangedMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:
                case 206:
                    // Rounding before the comparison means values that differ from 0.4 only past
                    // the second decimal count as 0.4. They take the else branch.
                    value = Math.Round(value, 2);
                    if (value > 0.4)
                    {
                        strChangedMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        strChangedMessage = string.Format("{0} 변경 : 사용안함 변경 : ", itemName);
                    }
                    break;

                case 208:
                    // Zero selects the "natural" text and any other value selects "heater".
                    strChangedMessage = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? Res2Str("natural") : Res2Str("heater")));
                    break;

                case 209:
                    if (value == 0)
                        strChangedMessage = string.Format("{0} 변경 : OFF", itemName);
                    else
                        strChangedMessage = string.Format("{0} 변경 : ON", itemName);
                    break;

                case 211:
                    strChangedMessage = string.Format("{0} 변경 : {1}", itemName, (value == 0 ? "계속" : Res2Str("interlock2")));
                    break;

                case 212:
                    // Zero shows the fixed LP text, and any other value is shown with its unit.
                    if (value == 0)
                        strChangedMessage = string.Format("{0} 변경 : LP", itemName);
                    else
                        strChangedMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 207:
                    // Only a value equal to 0.4 shows the "unused" text. Every other value is
                    // printed with its unit.
                    if (value == 0.4)
                        strChangedMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strChangedMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return strChangedMessage;
        }

        /// <summary>
        /// Fills items with warning texts keyed 0 to 8 and returns how many were added, or -1 when
        /// items is null. The keys are fixed per flag, not per bit position. For example, data[36]
        /// = 0x41 adds keys 0 and 4 and returns 2. Byte 36 bits 0x04 and 0x08, and byte 35 bits
        /// 0x01 to 0x08 and 0x40, add nothing here.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // A byte offset within the received data, not a register address.
            UInt16 address = 36;

            if ((data[address] & 0x01) > 0)
                items.Add(0, Res2Str("sensor_alarm"));

            if ((data[address] & 0x02) > 0)
                items.Add(1, Res2Str("sensor2_alram"));

            if ((data[address] & 0x10) > 0)
                items.Add(2, Res2Str("alarm_low_temper"));

            if ((data[address] & 0x20) > 0)
                items.Add(3, Res2Str("alarm_high_temper"));

            if ((data[address] & 0x40) > 0)
                items.Add(4, Res2Str("alarm_comp"));

            if ((data[address] & 0x80) > 0)
                items.Add(5, Res2Str("fan_alarm"));

            // Byte 35 holds the second group of flags, which take keys 6 to 8.
            address = 35;

            if ((data[address] & 0x10) > 0)
                items.Add(6, Res2Str("lp_alarm"));

            if ((data[address] & 0x20) > 0)
                items.Add(7, Res2Str("be_confined"));

            if ((data[address] & 0x80) > 0)
                items.Add(8, Res2Str("lp_unstable"));

            return items.Count();
        }

        /// <summary>
        /// Bit 0 of byte 34 is the running flag. Bit 1 of the same byte is read as defrosting in
        /// UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[34] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any set bit in byte 35 or byte 36 counts as a warning. This includes bits for which
        /// CheckWarningData adds no text, so a controller can be warning while that method returns
        /// 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[35] > 0 || data[36] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Accumulates two samples per call. recent_data[17] goes to slot 0 and recent_data[19]
        /// goes to slot 1, each scaled by 0.1. When a slot's count is 0 (after ClearLoggingBuffer),
        /// the first sample seeds max, min and sum. Later samples widen max and min and add to sum.
        /// For example, raw 215 then 230 give about 21.5 and 23.0, so max is 23.0, min is 21.5, sum
        /// is 44.5 and count is 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[17] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count += 1;

            value = controller.recent_data[19] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count += 1;
        }

        /// <summary>
        /// Turns the buffer filled by TrendDataLogging into trend items. Slot 0 is reported under
        /// address 217, rounded to one decimal. Slot 1 is reported under 219, rounded to two
        /// decimals. Each also carries the current value recent_data[0] or recent_data[1] times
        /// 0.1. A slot with count 0 is skipped. In the example above, avg is 44.5 / 2 = 22.25
        /// before rounding.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems result = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The cast to double makes the division fractional. count is non-zero here, so
                // there is no division by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                result.AddTrendItem(217, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);
                result.AddTrendItem(219, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // Clearing here and restarting the period time means the next TrendDataLogging call
            // seeds fresh values. Calling this twice in a row yields an empty second result.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Writes this controller's block starting at column datum: first the headers and borders,
        /// then the 217 records. On success datum moves on by 2, because the block uses columns
        /// datum and datum + 1. Any exception returns false and leaves datum where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);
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
            // One "temper" group with two entries, setting and measure. Both point at address 217
            // and differ only by the boolean flag.
            ExcelTrendGroup result = new ExcelTrendGroup(
                controller.Name,
                 new ExcelTrenditems[]
                 {
                     new ExcelTrenditems(Res2Str("temper"),
                         new ExcelTrenditem[]
                         {
                             new ExcelTrenditem(Res2Str("setting"), 217, true),new ExcelTrenditem(Res2Str("measure"), 217, false)
                         })
                 });

            return result;
        }

        /// <summary>
        /// Lays out the two-column block. Row 4 holds the controller name merged across both
        /// columns, and row 5 holds the merged "temper" header. Row 6 has the setting label in
        /// column datum and the measure label in datum + 1. Data rows start at row 7, and the thin
        /// outer border runs down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Returns without
        /// drawing if ws is null.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws,
            int datum, string controllerName)
        {
            if (ws == null)
                return;

            int day;
            string address = string.Empty;

            day = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, day);
            ws.Cells[address].Merge = true;
            // The colour arguments are passed by ref to SetExcelText, so they refer to the shared
            // colour fields rather than copies.
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            day = datum;
            day++;
            address = ExcelCellBase.GetAddress(5, datum, 5, day);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            day = datum;
            address = ExcelCellBase.GetAddress(6, day);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(day + 1).Width = 6.63;

            // The assignment inside the call moves day to datum + 1, the measure column, before
            // the address is built.
            address = ExcelCellBase.GetAddress(6, day = day + 1);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(day + 1).Width = 6.63;

            // Title 
            day = datum + 1;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, day),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, day), ExcelBorderStyle.Thin);

            day = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, day);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            day = datum;
            day++;
            address = ExcelCellBase.GetAddress(6, datum, 6, day);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge on the setting column separates it from the measure column, from
            // the label row through the last data row.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Data 
            day = Convert.ToChar(datum + 1);
            // Runs one fewer time than there are records. Rows 7 to COUNT + 5 get dotted bottoms,
            // and the last data row's bottom is the thin outer border drawn above.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, day);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record of address 217 marked bSet, writes guide into column datum and avg into
        /// column datum + 1, at row j + 7. Unset records leave both cells blank. The array must
        /// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A null sheet or dictionary
        /// returns without writing.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws,
            int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int i = 0;
            string address = string.Empty;

            // i is the measure column, one to the right of datum.
            i = datum;
            i++;

            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].guide);

                                address = ExcelCellBase.GetAddress(j + 7, i);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names the two trend items in index order. GetTrendDataItemAddress maps index 0 to 217
        /// and index 1 to 219, which match the slots summarized by SummaryTrendData. Returns -1 if
        /// items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("overcurrent"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns ushort.MaxValue.
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 217;
            else if (index == 1)
                address = 219;

            return address;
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

        const int logItemColumnWidth1 = 50;
        const int logItemColumnWidth2 = 50;
        const int logItemHeight = 20;
        /// <summary>
        /// Each printed block is 50 + 50 = 100 units wide, the same width used for the name and
        /// "temper" header rows.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return logItemColumnWidth1 + logItemColumnWidth2;
        }

        /// <summary>
        /// Draws one printed page of the block at leftOffset. It starts with a 30-high name row,
        /// then the "temper" header, then the setting and measure labels, then logCount record rows
        /// 20 high each. The last page (PageNo equal to DAILY_REPORT_PAGE_COUNT) uses the
        /// final-page record count. PageNo is taken as 1-based and turned into a 0-based page
        /// offset.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            //controller name draw
            int SY = 70;
            int PageWidth = GetPrintPageWidth();

            int logCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if(PageNo == DAILY_REPORT_PAGE_COUNT)
                logCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // A PageNo of 0 is left at 0, so page 0 and page 1 both start at record 0.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, SY, PageWidth, 30, mSFAlignmentCenter);
            SY += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, SY, logItemColumnWidth1 + logItemColumnWidth2, logItemHeight, mSFAlignmentCenter);
            SY += logItemHeight;

            // 설정값 측정값
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, SY, logItemColumnWidth1, logItemHeight, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + logItemColumnWidth1, SY, logItemColumnWidth2, logItemHeight, mSFAlignmentCenter);
            SY += logItemHeight;

            // log data
            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int j = 0; j < logCount; j++)
                        {
                            // The record index is the page offset plus the row. For example,
                            // PageNo 2 becomes 1, so row j reads record j +
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, SY, logItemColumnWidth1, logItemHeight, mSFAlignmentCenter);
                                DrawTextWithRect(values[j + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + logItemColumnWidth1, SY, logItemColumnWidth2, logItemHeight, mSFAlignmentCenter);
                            }
                            else
                            {
                                // A record without bSet still gets two empty boxes, so every row
                                // of the printed grid is outlined.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, SY, logItemColumnWidth1, logItemHeight);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + logItemColumnWidth1, SY, logItemColumnWidth2, logItemHeight);
                            }
                            SY += logItemHeight;
                        }
                    }
                }
            }
            else
            {
                // With no 217 log at all, the full page of empty boxes is drawn so the layout
                // matches a page with data.
                for (int j = 0; j < logCount; j++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, SY, logItemColumnWidth1, logItemHeight);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + logItemColumnWidth1, SY, logItemColumnWidth2, logItemHeight);
                    SY += logItemHeight;
                }
            }

        }

        /// <summary>
        /// The view's UI is initialized before it is returned, so callers get a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_GARTEVEX3301_INVERTERLG_V100(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Shows the measured temperature together with the setting as the first value. The
            // other values are labelled deviation, high temperature and low temperature, all in ℃.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                Res2Str("deviation"), "℃", Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 4, false, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each 16-bit value is read high byte first by swapping the two packet bytes into
        /// tempBytes. It is then read as a signed Int16 and scaled by 0.1. For example, packet[37]
        /// = 0x00 and packet[38] = 0xDC give 220, shown as 22.0℃. 0xFF and 0x9C give -100, shown as
        /// -10.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            Byte[] tempBytes = new Byte[2];
            Int16 temp;
            string unusedStr = string.Empty;

            tempBytes[0] = packet[38];
            tempBytes[1] = packet[37];
            temp = BitConverter.ToInt16(tempBytes, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", (double)temp * 0.1);

            tempBytes[0] = packet[4];
            tempBytes[1] = packet[3];
            temp = BitConverter.ToInt16(tempBytes, 0);
            item.Value1Current += string.Format("{0:F1}℃", (double)temp * 0.1);

            tempBytes[0] = packet[6];
            tempBytes[1] = packet[5];
            temp = BitConverter.ToInt16(tempBytes, 0);
            item.Value2Current = string.Format("{0:F1}℃", (double)temp * 0.1);

            UInt16 addr_high_temper = 206;
            UInt16 addr_low_temper = 205;

            // A raw value above 4 (above 0.4 ℃ once scaled) is shown and enabled. A value of 4 or
            // less shows the "unused" text and hides the value. This matches the 0.4 threshold
            // GetControllingString uses for addresses 205 and 206.
            temp = CalAddress.mGetConverterAddrToInt16(packet, addr_high_temper);
            if (temp > 4)
            {
                unusedStr = string.Format("{0:F1}℃", (double)temp * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                unusedStr = string.Format(Res2Str("unused"));
                item.IsShowValue3 = false;
            }

            item.Value3Current = unusedStr;

            temp = CalAddress.mGetConverterAddrToInt16(packet, addr_low_temper);
            if (temp > 4)
            {
                unusedStr = string.Format("{0:F1}℃", (double)temp * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                unusedStr = string.Format(Res2Str("unused"));
                item.IsShowValue4 = false;
            }

            item.Value4Current = unusedStr;

            // Defrosting is bit 1 of byte 34, next to the running bit that
            // CheckControllerIsRunning reads.
            item.IsDefrosting = (packet[34] & 0x02) > 0;
            // Running and warning come from the controller's stored state rather than this packet.
            // Reaching this method means a reply arrived, so the item is marked connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// The floor plan update is handed to the shared BaseFPPProcess instance with the raw
        /// packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes the bit change for address 215 to the shared protocol manager. "Run" and
            // "Stop" are the labels for the two states of bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
