/*
 * Handles one controller model as a singleton: it turns written setting values into change-log
 * text, reads alarm, run and defrost bits from a raw data block, and collects temperature samples
 * for trend records. TrendDataLogging is called repeatedly to add samples to slot 0 of
 * controller.loggingDataForStatus. SummaryTrendData then turns those samples into one trend item
 * under address 222 and empties the buffer, so each summary covers only the samples since the
 * previous one. Stored records for address 222 are written as a two-column block, setting and
 * measured value, to an Excel daily sheet or to a printed page. The same raw packet also fills the
 * list item shown for the controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;

using Util;


namespace XProtocol.ProcessProtocol
{
    public class PT_GARTEVEX3301DFV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that the unlocked null check in Instance() sees the reference only
        /// after construction has finished on another thread.
        /// </summary>
        private static volatile PT_GARTEVEX3301DFV101 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_GARTEVEX3301DFV101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                    if (_instance == null) _instance = new PT_GARTEVEX3301DFV101();
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a write of value to address, choosing how the value is shown by
        /// address group; an address not listed below returns an empty string. For example, address
        /// 203 with value 0 gives "name changed : OFF", where "changed" is the text from Res2Str,
        /// and value 5 with unit "℃" gives "name changed : 5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strControlling = String.Empty;

            switch (address)
            {
                // Plain settings: the value is printed exactly as passed, with no scaling,
                // followed by the unit.
                case 201:
                case 202:
                case 204:
                case 205:
                    {
                        strControlling                    = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Zero stands for OFF here; any other value is printed with its unit.
                case 203:
                case 211:
                case 217:
                case 218:
                    {
                        if (value == 0)strControlling     = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                        else           strControlling     = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // For this group 4, not 0, is the OFF value, so 0 prints as "0" plus the unit. The
                // same raw 4 is shown as "unused" for addresses 206 and 207 in
                // UpdateUIForControllerItem.
                case 206:
                case 207:
                case 208:
                    {
                        if (value == 4) strControlling     = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                        else            strControlling     = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Two-way choice: 0 gives FAN and 1 gives HEATER. Any other value yields the bare
                // text "unknown", without the item name.
                case 209:
                    {
                        if (value == 0)strControlling     = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "FAN");
                        else if (value == 1) strControlling = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "HEATER");
                        else strControlling                 = "unknown";
                    }
                    break;
                case 210:
                    {
                        if (value == 0)strControlling     = String.Format("{0} {1} : OFF", itemName, Res2Str("changed"));
                        else if (value == 1) strControlling = String.Format("{0} {1} : ON", itemName, Res2Str("changed"));
                        else strControlling                 = "unknown";
                    }
                    break;
                // Here 0 means ON and 1 means SYNC, unlike address 210, where 0 means OFF.
                case 212:
                    {
                        if (value == 0)strControlling     = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "ON");
                        else if (value == 1) strControlling = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "SYNC");
                        else strControlling                 = "unknown";
                    }
                    break;
                case 213:
                    {
                        // Zero is shown as "LP"; any other value is printed as a number with its
                        // unit.
                        if (value == 0)strControlling     = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                        else           strControlling     = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }
            return strControlling;
        }
        /// <summary>
        /// Returns -1 when items is null. Otherwise it clears the dictionary and adds one entry per
        /// set bit 0–6 of the second byte of the address-221 word, using the bit index as the key,
        /// and returns the number of entries. Example: byte 0x05 adds keys 0 and 2 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            /* AlarmCode */
            int pos               = CalAddress.mGetConverterAddressPos(221);
            if ((data[pos + 1] & 0x1) > 0)    items.Add(0, Res2Str("temp_sensor"));
            if ((data[pos + 1] & 0x2) > 0)    items.Add(1, Res2Str("low_temper"));
            if ((data[pos + 1] & 0x4) > 0)    items.Add(2, Res2Str("high_temper"));
            if ((data[pos + 1] & 0x8) > 0)    items.Add(3, Res2Str("comp"));
            if ((data[pos + 1] & 0x10) > 0)   items.Add(4, Res2Str("air_blower"));
            if ((data[pos + 1] & 0x20) > 0)   items.Add(5, Res2Str("lp"));
            if ((data[pos + 1] & 0x40) > 0)   items.Add(6, Res2Str("be_confined"));
            
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, Byte[] data)
        {
            int pos                               = CalAddress.mGetConverterAddressPos(220);

            return ((data[pos + 1] & 0x1) > 0);
        }
        /// <summary>
        /// Reports a warning when either byte of the address-221 word is nonzero. A set bit in the
        /// first byte, or bit 7 of the second, therefore counts as a warning even though
        /// CheckWarningData adds no entry for it.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            int pos               = CalAddress.mGetConverterAddressPos(221);

            return ((data[pos] > 0) || (data[pos+1] > 0));
        }
        /// <summary>
        /// Samples controller.recent_data[22] in tenths, so raw 235 becomes 23.5. The first sample
        /// of an interval (count 0) sets max, min and sum; later samples widen the range and add to
        /// sum. Count is raised after either branch, which gives SummaryTrendData its divisor.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value                   = controller.recent_data[22] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max                = value;
                controller.loggingDataForStatus[0].min                = value;
                controller.loggingDataForStatus[0].sum                = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)   controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)   controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum               += value;
            }
            controller.loggingDataForStatus[0].count += 1;
        }
        /// <summary>
        /// When samples exist, max, min and average are rounded to one decimal and added as the 222
        /// item, together with recent_data[1] in tenths. Example: sum 70.5 over 3 samples gives an
        /// average of 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue;
            double minValue;
            double average;

            TrendLogItems trendItems     = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count >   0)
            {
                maxValue                 = controller.loggingDataForStatus[0].max;
                maxValue                 = Math.Round(maxValue, 1);
                minValue                 = controller.loggingDataForStatus[0].min;
                minValue                 = Math.Round(minValue, 1);
                average                  = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                average                  = Math.Round(average, 1);

                trendItems.AddTrendItem((UInt16)222, maxValue, average, minValue, controller.recent_data[1] * 0.1, true);
            }
            // Runs even when no sample was taken, so every call starts a new interval; in that
            // case no item is added.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }
        /// <summary>
        /// Draws the block layout first and then the values, starting at column datum. Datum moves
        /// 2 to the right only after both steps succeed. Any exception returns false and leaves
        /// datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily    (worksheet, datum, controller.Name);
                ExcelPrintDataForDaily     (worksheet, datum, log            );
                datum                                                        += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both entries point at address 222; the boolean separates the setting series (true)
            // from the measured series (false).
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] 
                { 
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 222, true), 
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 222, false)
                })});

            return group;
        }

        /// <summary>
        /// Datum is turned into a column letter with Convert.ToChar, so it must hold a letter's
        /// character code. For example, 66 gives columns B and C. Row 4 holds the merged controller
        /// name, row 5 the merged temperature header, row 6 the setting and measure headers, and
        /// the records start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            char cellEnd;
            string cell  = string.Empty;

            cellEnd               = Convert.ToChar(datum + 1);
            cell                  = ExcelCellBase.GetAddress(4, datum, 4, cellEnd);
            ws.Cells[cell].Merge  = true;
            SetExcelText  (ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            cellEnd               = Convert.ToChar(datum);
            cellEnd              += (char)1;
            cell                  = ExcelCellBase.GetAddress(5, datum, 5, cellEnd);
            ws.Cells[cell].Merge  = true;
            SetExcelText  (ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            cellEnd               = Convert.ToChar(datum);
            cell                  = ExcelCellBase.GetAddress(6, cellEnd);
            SetExcelText  (ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(cellEnd + 1).Width = 6.63;
            cellEnd              += (char)1;
            cell                  = ExcelCellBase.GetAddress(6, cellEnd);
            SetExcelText  (ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(cellEnd + 1).Width = 6.63;

            cellEnd               = Convert.ToChar(datum + 1);
            // Draws a thin outline around both columns from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, cellEnd),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, cellEnd), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            cellEnd               = Convert.ToChar(datum + 1);
            cell                  = ExcelCellBase.GetAddress(5, datum, 5, cellEnd);
            ws.Cells[cell].Style.Border.Top.Style        = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style     = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            cellEnd               = Convert.ToChar(datum);
            cellEnd              += (char)1;
            cell                  = ExcelCellBase.GetAddress(6, datum, 6, cellEnd);
            ws.Cells[cell].Style.Border.Bottom.Style     = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A dotted right edge on the first column divides setting from measured values down
            // the whole record area.
            cell                  = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cell].Style.Border.Right.Style      = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            cellEnd               = Convert.ToChar(datum + 1);
            // Stops one row short because the bottom of the last record row is already drawn by
            // the outer border.
            for(int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                cell              = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, cellEnd);
                ws.Cells[cell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// For each stored record with bSet, writes guide into the left column and avg into the
        /// right column at row 7 + i. Records without bSet stay blank. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws          == null) return;
            if (logValues   == null) return;

            char cellEnd;
            string cell               = string.Empty;

            cellEnd                   = Convert.ToChar(datum);
            cellEnd                  += (char)1;
            if (logValues.ContainsKey(222))
            {
                LogValue[] log        = null;
                if (logValues.TryGetValue(222, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                cell     = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                cell     = ExcelCellBase.GetAddress(7 + i, cellEnd);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns -1 for a null list; otherwise it lists one trend item. Index 0 here matches
        /// address 222 in GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0.
            UInt16 address = 0xffff;

            if (index == 0) address = 222;

            return address;
        }
        /// <summary>
        /// Together with GetPollingData and CheckRecvData, returns fixed values: a count of -1, no
        /// packet, and false for every received packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public Byte[] GetPollingData(Byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            return false;
        }
        /// <summary>
        /// The width of 100 equals the two 50-wide columns drawn in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }
        /// <summary>
        /// Draws from y = 70: the name row is 30 high, then the header, the subheaders and each
        /// record are 20 high. The last page, when PageNo equals DAILY_REPORT_PAGE_COUNT, uses the
        /// final-page record count.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y                                  = 70;
            int width                              = GetPrintPageWidth();

            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts PageNo to a zero-based page, so 0 and 1 both print the first page. For
            // example, PageNo 2 starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo      != 0) PageNo--;

            /*
             * Controller Name
             */
            DrawTextWithRect(controller.Name            , g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter);
            y                                          += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont    , leftOffset, y, 100,  20, mSFAlignmentCenter);
            y                                          += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont   , leftOffset, y, 50,  20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont   , leftOffset + 50, y,  50, 20, mSFAlignmentCenter);
            y                                          += 20;

            if (logValues.ContainsKey(222))
            {
                LogValue[] log                     = null;
                if (logValues.TryGetValue(222, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset     , y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString() , g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // A record without bSet still gets two empty boxes, so the grid
                                // stays aligned.
                                g.DrawRectangle(Pens.Black, leftOffset     , y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y                      += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for address 222, a full page of empty boxes is drawn, so the table
                // frame still prints.
                for (int i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset     , y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y                          += 20;
                }
            }
        }
        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view that is
        /// already built.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_GARTEVEX3301DFV101(controller);
            detailView.InitializeUI();
            return detailView;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four value slots: temperature/setting, deviation, high temperature and low
            // temperature. UpdateUIForControllerItem fills them as Value1Current to Value4Current.
            XControls.ControllerItem item     = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                                             Res2Str("temper") + " / " + Res2Str("setting"), "℃ / ℃",
                                                                             Res2Str("deviation"), "℃", 
                                                                             Res2Str("high_temper"), "℃", Res2Str("low_temper"), "℃", 
                                                                             4, false, false, false, false);
            return item;
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            Byte[] flag                      = new Byte[2];
            Int16 value;
            String strMode                           = String.Empty;

            // Shows the measured value (222) and the setting (201), each read as Int16 in tenths.
            // For example, raw 235 and 250 give "23.5℃ / 25.0℃".
            item.Value1Current = String.Format("{0:F1}℃ / {1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 222) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 201) * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 202);
            item.Value2Current               = String.Format("{0:F1}℃", value * 0.1);

            value                            = CalAddress.mGetConverterAddrToInt16(packet, 206);
            // The raw value is compared with 4 before scaling; 4 shows as unused, the same OFF
            // value GetControllingString uses for 206 and 207.
            if (value == 4)                  strMode = Res2Str("unused");
            else                             strMode = String.Format("{0:F1}℃", value * 0.1);
            item.Value3Current               = strMode;

            value = CalAddress.mGetConverterAddrToInt16(packet, 207);
            if (value == 4)                  strMode = Res2Str("unused");
            else                             strMode = String.Format("{0:F1}℃", value * 0.1);
            item.Value4Current               = strMode;

            int pos                          = CalAddress.mGetConverterAddressPos(220);

            // Defrost is bit 1 of the second byte of the address-220 word; bit 0 of that byte is
            // the running flag.
            item.IsDefrosting                = ((packet[pos + 1] & 0x2) > 0);
            // Running and warning come from the controller's stored state, not from this packet.
            item.IsRunning                   = controller.IsRunning;
            item.IsWarning                   = controller.IsWarning;
            item.IsConnected                 = true;
        }
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan update goes to the shared BaseFPPProcess instance, passing the packet
            // unchanged.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Passes address 220, the word whose bit 0 CheckControllerIsRunning reads, to
            // XProtocolManager.ChangeBit with 1 and bRun. The "Run" or "Stop" text is chosen from
            // bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 220, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }
    }
}
