/*
 * Turns one controller model's register data into log messages, alarm lists, running and warning
 * flags, trend statistics, daily Excel report columns, printed pages and list-view items, locating
 * each register inside a packet through CalAddress. Callers share one instance obtained from
 * Instance(). Trend data follows a fixed order: TrendDataLogging adds each sample into
 * controller.loggingDataForStatus[0], then SummaryTrendData turns those totals into a single trend
 * item for address 217 and clears the buffer. The Excel and print paths both read the LogValue
 * array stored under address 217 and write each record's guide and avg values as the "setting" and
 * "measure" columns. The polling members return -1, null and false.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using Common;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using Util;

namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301V325 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked locking. The outer null test skips the lock once the instance exists. The
        /// inner test, made while holding syncRoot, stops two threads that both saw null from each
        /// building an instance. Because _instance is volatile, a thread reading it outside the
        /// lock sees the stored reference.
        /// </summary>
        public static PT_GARTEVEX3301V325 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null) _instance = new PT_GARTEVEX3301V325();

            return _instance;
        }

#region C# Process
        /// <summary>
        /// Builds the log text for a value written to a register address. Addresses not handled by
        /// the switch return an empty string. controller is not read here.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address,
            double value)
        {
            var strMessage = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 203:
                case 204:
                    strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these two addresses, zero is shown as the "unused" text instead of a number.
                case 202:
                case 210:
                    if (value == 0)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Values up to and including 0.4 are shown as "unused". For example, 0.4 gives
                // "unused" and 0.5 gives "0.5" followed by the unit.
                case 205:
                    if (value > 0.4)
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                // The cut-off here is 0.9, not 0.4: a value of 0.9 is shown as "unused" and 1.0 is
                // printed as a number.
                case 206:
                    if (value > 0.9)
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                case 207:
                    if (value > 0.4)
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    break;

                // Only 0 and 1 are mapped to texts. Any other value returns the bare string
                // "unknown", without the item name.
                case 208:
                    if (value == 0)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        strMessage = "unknown";
                    break;

                case 209:
                    if (value == 0)
                        strMessage = string.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        strMessage = string.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                    else
                        strMessage = "unknown";
                    break;

                case 211:
                    if (value == 0)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("continued"));
                    else if (value == 1)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("interlock2"));
                    else
                        strMessage = "unknown";
                    break;

                // Zero is shown as "LP" instead of a number. Every other value is printed with its
                // unit.
                case 212:
                    if (value == 0)
                        strMessage = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return strMessage;
        }

        /// <summary>
        /// Fills items with alarm texts keyed 0 to 5, decoded from the two bytes of register 216,
        /// and returns how many were added, or -1 when items is null. The list is cleared first so
        /// alarms from an earlier call do not remain.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // pos is the byte offset of register 216 in data. Codes 0 to 4 come from bits of byte
            // pos+1 and code 5 from bit 0x10 of byte pos. For example, pos+1 = 0x21 adds
            // sensor_alarm and alarm_high_temper and returns 2.
            var pos = CalAddress.mGetConverterAddressPos(216);

            if ((data[0 + pos + 1] & 0x1) > 0)
                items.Add(0, Res2Str("sensor_alarm"));

            if ((data[0 + pos + 1] & 0x10) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));

            if ((data[0 + pos + 1] & 0x20) > 0)
                items.Add(2, Res2Str("alarm_high_temper"));

            if ((data[0 + pos + 1] & 0x40) > 0)
                items.Add(3, Res2Str("alarm_comp"));

            if ((data[0 + pos + 1] & 0x80) > 0)
                items.Add(4, Res2Str("fan_alarm"));

            if ((data[0 + pos] & 0x10) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of the second byte of register 215 is
        /// set.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            var pos = CalAddress.mGetConverterAddressPos(215);

            return (data[0 + pos + 1] & 0x01) > 0;
        }

        /// <summary>
        /// Any set bit in either byte of register 216 counts as a warning. This includes bits that
        /// CheckWarningData does not map, such as 0x02 of the second byte, so this can return true
        /// while that method returns an empty list.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            var pos = CalAddress.mGetConverterAddressPos(216);
            return data[pos] > 0 || data[pos + 1] > 0;
        }

        /// <summary>
        /// Adds one sample, recent_data[17] scaled by 0.1, to the max, min, sum and count in
        /// loggingDataForStatus[0].
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            var value = controller.recent_data[17] * 0.1;

            // The first sample sets max, min and sum directly, so leftover values cannot affect
            // the new min or max. For example, samples 25.3 then 24.8 give max 25.3, min 24.8, sum
            // 50.1 and count 2.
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

            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// Turns the totals gathered by TrendDataLogging into one trend item for address 217: max,
        /// average and min, each rounded to one decimal, plus recent_data[0] scaled by 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            var maxData = 0.0;
            var minData = 0.0;
            var avgData = 0.0;
            var logItems = new TrendLogItems(controller);

            // With no samples, no trend item is added, but the buffer is still cleared and the
            // start time reset below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxData = controller.loggingDataForStatus[0].max;
                maxData = Math.Round(maxData, 1);

                minData = controller.loggingDataForStatus[0].min;
                minData = Math.Round(minData, 1);

                // The average is sum divided by count. For example, sum 50.2 over 2 samples gives
                // 25.1.
                avgData =
                    (double)controller.loggingDataForStatus[0].sum/controller.loggingDataForStatus[0].count;
                avgData = Math.Round(avgData, 1);

                logItems.AddTrendItem(217, maxData, avgData, minData, controller.recent_data[0]*0.1, true);
            }

            // Clearing the buffer and resetting first_data_logging_time starts the next logging
            // period from this moment.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

#endregion

#region Excel
        /// <summary>
        /// Lays out and fills this controller's two-column block starting at column datum. datum
        /// then moves on by 2 so the next block starts right after it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
            Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                // Any exception makes the method return false, and datum is not moved on in that
                // case.
                return false;
            }

            return true;
        }
#endregion

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Defines one "temper" group with two items, both on address 217, that differ only in
            // their bool flag.
            var trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[]
                {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 217, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 217, false),
                        })
                });

            return trendGroup;
        }

        #region === ExcelPrint ===

        /// <summary>
        /// Draws the block header and borders. Row 4 holds the controller name merged over both
        /// columns, row 5 the "temper" title, row 6 the setting and measure headings, and data rows
        /// run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            var range = string.Empty;
            char i = '\0';

            // i is a char but only holds a column number, built from datum by character
            // conversion. It widens to int when passed to GetAddress.
            i = Convert.ToChar(datum + 1);
            range = ExcelCellBase.GetAddress(4, datum, 4, i);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);

            i = Convert.ToChar(datum);
            i++;
            range = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("temper"));

            i = Convert.ToChar(datum);
            range = ExcelCellBase.GetAddress(6, i);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column((int)i + 1).Width = 6.63;

            range = ExcelCellBase.GetAddress(6, i = Convert.ToChar(i + 1));
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column((int)i + 1).Width = 6.63;

            i = Convert.ToChar(datum + 1);
            // A thin outline around the whole block, from row 4 down to the last data row, across
            // both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, i),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, i), ExcelBorderStyle.Thin);

            i = Convert.ToChar(datum + 1);
            range = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            i = Convert.ToChar(datum);
            i++;
            range = ExcelCellBase.GetAddress(6, datum, 6, i);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // A dotted right border on the setting column separates it from the measure column for
            // the full height of the block.
            range = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            i = Convert.ToChar(datum + 1);
            // Dotted lines between data rows. The loop stops one short of the record count, so the
            // last row keeps the thin outline as its bottom edge.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                range = ExcelCellBase.GetAddress(7 + j, datum, 7 + j, i);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes record j of the LogValue array under address 217 into row 7+j: guide in column
        /// datum and avg in the column after it. Records whose bSet is false leave their row blank.
        /// The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum,
            Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            // With no log dictionary, or no entry under 217, only the empty layout drawn by
            // ExcelBaseLayoutForDaily remains.
            if (logValues == null)
                return;


            var range = string.Empty;
            char i = '\0';

            i = Convert.ToChar(datum);
            i++;

            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (var j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (values[j].bSet)
                            {
                                range = ExcelCellBase.GetAddress(7 + j, datum);
                                SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[j].guide);

                                range = ExcelCellBase.GetAddress(7 + j, i);
                                SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[j].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region === Excel Interface ===

        /// <summary>
        /// Offers one trend item, "temper". Index 0 maps to address 217 in GetTrendDataItemAddress.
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
            // Any index other than 0 returns 0xFFFF.
            var address = (ushort)0xFFFF;

            if (index == 0)
                address = 217;

            return address;
        }
#endregion

        #region == Polling Interface ===

        /// <summary>
        /// This model takes no part in polling, so the three members below return -1, null and
        /// false.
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

        #region === Print Interface ===

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Prints one page of the two-column block: a 30-pixel name row, a 20-pixel "temper" row, a
        /// 20-pixel heading row, then one 20-pixel row per record, starting at y = 70.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            var topOffset = 70;
            var pageWidth = GetPrintPageWidth();
            var printNumberCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            const int PRINT_RECORD_WIDTH = 50;

            // The final-page check runs before PageNo is made zero-based, so it compares against
            // the 1-based page number. The final page prints
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                printNumberCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts the page number to zero-based. PageNo 0 stays 0, so pages 0 and 1 both
            // start at record 0.
            if (PageNo != 0)
                PageNo--;
            
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, PRINT_RECORD_WIDTH, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + PRINT_RECORD_WIDTH, topOffset, PRINT_RECORD_WIDTH, 20, mSFAlignmentCenter);
            topOffset += 20;

            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < printNumberCount; i++)
                        {
                            // The record index is the row number plus PageNo times the per-page
                            // count. For example, page 2 (PageNo 1 after the decrement) starts at
                            // record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, PRINT_RECORD_WIDTH,
                                    20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + PRINT_RECORD_WIDTH, topOffset,
                                    PRINT_RECORD_WIDTH, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // A record with bSet false is drawn as two empty boxes, so the
                                // grid keeps its shape.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, PRINT_RECORD_WIDTH, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + PRINT_RECORD_WIDTH, topOffset, PRINT_RECORD_WIDTH, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no entry under 217, the page still gets a full grid of empty boxes.
                for (int i = 0; i < printNumberCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, PRINT_RECORD_WIDTH, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + PRINT_RECORD_WIDTH, topOffset, PRINT_RECORD_WIDTH, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion

        #region === View-Model Interface ===

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called on the new view before it is returned.
            var detailView = new DV_GARTEVEX3301V325(controller);

            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The list item's column titles are temperature/setting, deviation, high temperature
            // and low temperature, each with a ℃ unit. UpdateUIForControllerItem fills these
            // columns as Value1 to Value4.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃", Res2Str("deviation"), "℃", Res2Str("high_temper"),
                "℃",
                Res2Str("low_temper"), "℃", 4, false, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from the packet. Registers are read as signed 16-bit values and
        /// scaled by 0.1: 217 and 200 go to Value1 and 201 to Value2.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            var wData = new byte[2];
            short wTemp;

            var strTemper = string.Empty;

            item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃",
                CalAddress.mGetConverterAddrToInt16(packet, 217)*0.1,
                CalAddress.mGetConverterAddrToInt16(packet, 200)*0.1);

            wTemp = CalAddress.mGetConverterAddrToInt16(packet, 201);
            item.Value2Current = string.Format("{0:F1}℃", wTemp*0.1);

            // Register 206 is shown as "unused" at raw values up to 9, that is, at or below 0.9 ℃.
            // For example, raw 25 becomes "2.5℃".
            wTemp = CalAddress.mGetConverterAddrToInt16(packet, 206);

            if (wTemp > 9)
                strTemper = string.Format("{0:F1}℃", wTemp*0.1);
            else
                strTemper = Res2Str("unused");

            item.Value3Current = strTemper;

            // Register 205 uses a raw cut-off of 19, so values at or below 1.9 ℃ are shown as
            // "unused".
            wTemp = CalAddress.mGetConverterAddrToInt16(packet, 205);

            if (wTemp > 19)
                strTemper = string.Format("{0:F1}℃", wTemp*0.1);
            else
                strTemper = Res2Str("unused");

            item.Value4Current = strTemper;

			var pos = CalAddress.mGetConverterAddressPos(215);

            // Defrosting is bit 0x02 of the second byte of register 215, the same byte that holds
            // the running bit.
            item.IsDefrosting = (packet[pos + 1] & 0x02) > 0;
            // Running and warning are copied from the controller's flags instead of being decoded
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region === ViewModel Control ===

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through XProtocolManager.ChangeBit on register 215, with bRun, a bit
            // argument of 1, and the "Run"/"Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        #endregion

        #region === 제어 ===

        /// <summary>
        /// Does nothing for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }

        #endregion

        #region == 싱글톤 & 생성자 ==

        /// <summary>
        /// Holds the shared instance used by Instance(). It is volatile so reads outside the lock
        /// see the stored reference.
        /// </summary>
        private static volatile PT_GARTEVEX3301V325 _instance = null;
        private static readonly object syncRoot = new Object();

        public PT_GARTEVEX3301V325()
        {

        }
        #endregion
    }
}
