/*
 * Adapts one rack controller protocol to the application's generic protocol interface, driven
 * entirely by the Controller object passed to each method. Raw status bytes are turned into a
 * running flag, a warning flag and a keyed alarm list, and changed settings are turned into
 * readable log lines. Two measured values, tracked under addresses 228 and 229, move through a
 * fixed order: TrendDataLogging accumulates min, max and sum in controller.loggingDataForStatus,
 * then SummaryTrendData turns them into trend items and clears the buffer. Stored logs come back
 * as arrays keyed by 228 and 229, which the Excel and print methods lay out as two setting/measure
 * column pairs. One shared instance is obtained through Instance().
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Common;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Its own members keep no per-controller data, so the single instance can serve every
    /// controller that uses this protocol.
    /// </summary>
    class PT_RackControllerRack110CDUV14 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes sure that a thread passing the lock-free null check sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_RackControllerRack110CDUV14 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_RackControllerRack110CDUV14 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_RackControllerRack110CDUV14();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the "name changed : value" line for a setting write, e.g. item "X", value 3.5,
        /// unit "bar" gives "X &lt;changed text&gt; : 3.5bar". Any address not listed in the switch
        /// returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string changed = string.Empty;

            switch (address)
            {
                // These addresses always print the raw value followed by the unit.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 220:
                case 221:
                case 243:
                case 244:
                case 247:
                case 249:
                case 250:
                case 253:
                    changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For 208 the marker value that prints the "unused" text depends on
                // recent_data[46]. When it is zero the marker is 10.1; otherwise it is 50.1 for
                // key RK110CDUV361001 and 35.1 for any other key. The comparison is exact double
                // equality.
                case 208:
                    if( controller.recent_data[46] == 0 ) {
                        if (value == 10.1) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else {
                        if (controller.ProtocolKey.Equals("RK110CDUV361001")) {
                            if (value == 50.1) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else {
                            if (value == 35.1) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Exactly -1.1 prints "unused"; every other value prints with its unit.
                case 209:
                case 211:
                    if (value == -1.1) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Uses the same per-key markers as the nonzero branch of 208, but does not check
                // recent_data[46].
                case 210:
                    if (controller.ProtocolKey.Equals("RK110CDUV361001")) {
                        if (value == 50.1) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else {
                        if (value == 35.1) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // On/off items: 0 prints "unused", any other value prints "used", and the unit is
                // dropped.
                case 218:
                case 219:
                    changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                // Any value of zero or below prints "unused", so a negative value is never shown
                // as a number.
                case 248:
                    if ( value <= 0 ) changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else changed = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The value only picks one of two fixed range texts; 0 gives the first and any
                // other value gives the second.
                case 246:
                    changed = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "-1~9Bar" : "-1~35Bar");
                    break;
            }

            return changed;
        }

        /// <summary>
        /// Returns -1 for a null list; otherwise it refills the list and returns the number of
        /// active alarms. data must hold at least 53 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            UInt16 readStartAddress = 0;

            if (items == null) return (-1);

            items.Clear();

            readStartAddress = 50;

            // Bits 0..7 of byte 50 become keys 0..7. For example, data[50] = 0x05 adds keys 0 and
            // 2.
            if ((data[readStartAddress] & 0x01) > 0 ) items.Add(0, Res2Str("comp1_alarm"));
            if ((data[readStartAddress] & 0x02) > 0 ) items.Add(1, Res2Str("comp2_alarm"));
            if ((data[readStartAddress] & 0x04) > 0 ) items.Add(2, Res2Str("comp3_alarm"));
            if ((data[readStartAddress] & 0x08) > 0 ) items.Add(3, Res2Str("comp4_alarm"));
            if ((data[readStartAddress] & 0x10) > 0 ) items.Add(4, Res2Str("lp_alarm_low"));
            if ((data[readStartAddress] & 0x20) > 0 ) items.Add(5, Res2Str("lp_alarm_high"));
            if ((data[readStartAddress] & 0x40) > 0 ) items.Add(6, Res2Str("hp_alarm_low"));
            if ((data[readStartAddress] & 0x80) > 0 ) items.Add(7, Res2Str("hp_alarm_high"));

            readStartAddress = 49;
            // Bits 0..7 of byte 49 become keys 8..15, in the same bit order.
            if ((data[readStartAddress] & 0x01) > 0 ) items.Add(8, Res2Str("integration_fan"));
            if ((data[readStartAddress] & 0x02) > 0 ) items.Add(9, Res2Str("condenser_fan1_alarm"));
            if ((data[readStartAddress] & 0x04) > 0 ) items.Add(10, Res2Str("condenser_fan2_alarm"));
            if ((data[readStartAddress] & 0x08) > 0 ) items.Add(11, Res2Str("condenser_fan3_alarm"));
            if ((data[readStartAddress] & 0x10) > 0 ) items.Add(12, Res2Str("condenser_fan4_alarm"));
            if ((data[readStartAddress] & 0x20) > 0 ) items.Add(13, Res2Str("oil_pressure_alarm"));
            if ((data[readStartAddress] & 0x40) > 0 ) items.Add(14, Res2Str("rack_alarm"));
            if ((data[readStartAddress] & 0x80) > 0 ) items.Add(15, Res2Str("wl2_alarm"));

            readStartAddress = 52;
            // Only the two lowest bits of byte 52 are mapped, to keys 16 and 17. Keys are unique
            // and the list was cleared first, so Add cannot meet a duplicate.
            if ((data[readStartAddress] & 0x01) > 0 ) items.Add(16, Res2Str("wfs_alarm"));
            if ((data[readStartAddress] & 0x02) > 0 ) items.Add(17, Res2Str("discharge_sensor_alarm"));

            // Byte 51 is not read here, although CheckControllerIsWarning checks it, so a warning
            // can be reported while this count is 0.
            return (items.Count);
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 48 counts; the other bits of that byte are ignored.
            if ((data[48] & 0x01) > 0) return (true);

            return(false);
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any set bit in bytes 49 to 52 marks a warning.
            if (data[49] > 0 || data[50] > 0 ||
                data[51] > 0 || data[52] > 0) return (true);
            return (false);
        }

        /// <summary>
        /// Called once per sample. It adds the current readings to the two accumulators that
        /// SummaryTrendData later reads and resets.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temp;
            
            // The scale depends on recent_data[46]: a raw 125 becomes 1.25 when it is zero,
            // otherwise 12.5.
            if( controller.recent_data[46] == 0 ) temp = controller.recent_data[28] * 0.01;
            else temp = controller.recent_data[28] * 0.1;

            // The first sample after a clear seeds max, min and sum, so values left over from the
            // previous window are never compared.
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

            // The second reading is always scaled by 0.1, whatever recent_data[46] holds.
            temp = controller.recent_data[29] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum += temp;
            }

            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulated window into trend items, rounded to one decimal; e.g. a sum of
        /// 30.0 over 4 samples gives an average of 7.5. A channel with no samples adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double record_max = 0;
            double record_min = 0;
            double record_average = 0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                record_max = controller.loggingDataForStatus[0].max;
                record_max = Math.Round(record_max, 1);
                record_min = controller.loggingDataForStatus[0].min;
                record_min = Math.Round(record_min, 1);
                record_average = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                record_average = Math.Round(record_average, 1);

                // The current value comes straight from recent_data[0] scaled by 0.1, separately
                // from the accumulated statistics.
                trendLogItems.AddTrendItem(228, record_max, record_average, record_min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                record_max = controller.loggingDataForStatus[1].max;
                record_max = Math.Round(record_max, 1);
                record_min = controller.loggingDataForStatus[1].min;
                record_min = Math.Round(record_min, 1);
                record_average = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                record_average = Math.Round(record_average, 1);
                trendLogItems.AddTrendItem(229, record_max, record_average, record_min, controller.recent_data[1] * 0.1, true);
            }

            // Clearing must come after both channels are read, because it empties the accumulators
            // and starts a new window timed from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return(trendLogItems);
        }

        /// <summary>
        /// datum is the first column of this controller's block. It moves on by 4 columns only on
        /// success. Any exception is turned into false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                datum = datum + 4;
            }
            catch (Exception)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Defines two chart groups, each with a setting series (true) and a measure series
        /// (false). The addresses must match those written by SummaryTrendData.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelDraw.ExcelTrendGroup trendGroup;
            ExcelDraw.ExcelTrenditems[] trendItems = new ExcelDraw.ExcelTrenditems[2];

            trendItems[0] = new ExcelDraw.ExcelTrenditems(Res2Str("lp"), new ExcelDraw.ExcelTrenditem[] { 
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 228, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 228, false)});

            trendItems[1] = new ExcelDraw.ExcelTrenditems(Res2Str("hp"), new ExcelDraw.ExcelTrenditem[] { 
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 229, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 229, false)});
            
            trendGroup = new ExcelDraw.ExcelTrendGroup(controllerName, trendItems);

            return (trendGroup);
        }

        /// <summary>
        /// EPPlus GetAddress takes (row, column), so datum and the local named row are column
        /// indexes here. The layout is: row 4 for the title, row 5 for the group labels, row 6 for
        /// the headers, and rows 7..6+COUNT for data, across columns datum..datum+3.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            int row = 0;
            string cellRange = string.Empty;

            if (ws == null) return;

            // The title is merged across all four columns of row 4.
            row = datum + 3;
            cellRange = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", true, ref excelFontColor, ref excelCellColor,
                                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // The first group label is merged across columns datum and datum+1 of row 5.
            cellRange = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor, ref excelCellColor4,
                                                        ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));

            // Arguments are evaluated left to right, so with row at datum+1 this gives columns
            // datum+2..datum+3.
            cellRange = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[cellRange].Merge = true;
            SetExcelText(ws, cellRange, 10, "", false, ref excelFontColor, ref excelCellColor4,
                                                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));

            row = datum;
            // Row 6 gets four headers alternating setting/measure, and each of these columns is
            // given width 6.63.
            cellRange = ExcelCellBase.GetAddress(6, row);

            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                                        ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            cellRange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                                        ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            cellRange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                                        ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            cellRange = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cellRange, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                                        ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 3;
            // Draws a medium frame from row 4 down to the last data row 6+COUNT around the four
            // columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                ExcelBorderStyle.Medium);

            row = datum + 3;
            cellRange = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellRange].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[cellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            row = datum;
            row += 3;
            cellRange = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            // Thin left and right borders on columns datum+1 and datum+2 from row 6 downward draw
            // the vertical lines inside the block.
            cellRange = ExcelCellBase.GetAddress(6, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[cellRange].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            // A medium right border on column datum+1 from row 5 down separates the first pair
            // from the second.
            cellRange = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellRange].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = datum + 3;
            // Thin lines go under data rows 7..5+COUNT; the bottom of the last row is left to the
            // medium frame.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                cellRange = ExcelCellBase.GetAddress((i + 7), datum, (i + 7), row);
                ws.Cells[cellRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Fills data rows 7 onward: guide goes in the setting column and avg in the measure
        /// column. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, and
        /// entries without bSet stay blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int m_left = 0;
            string cellRange = string.Empty;
            LogValue[] excelValues ;

            m_left = datum;
            m_left++;
            if (logValues.ContainsKey(228))	// LP Setting
            {
                excelValues = null;
                if (logValues.TryGetValue(228, out excelValues))
                {
                    if (excelValues != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (excelValues[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress((i + 7), datum);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, excelValues[i].guide);
                                cellRange = ExcelCellBase.GetAddress((i + 7), m_left);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, excelValues[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy, so moving it by 2 places the second pair in columns datum+2
            // and datum+3 without affecting the caller.
            datum += 2;
            m_left = datum + 1;
            if (logValues.ContainsKey(229))
            {
                excelValues = null;
                if (logValues.TryGetValue(229, out excelValues))
                {
                    if (excelValues != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (excelValues[i].bSet)
                            {
                                cellRange = ExcelCellBase.GetAddress((i + 7), datum);
                                
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, excelValues[i].guide);
                                cellRange = ExcelCellBase.GetAddress((i + 7), m_left);
                                SetExcelText(ws, cellRange, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, excelValues[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The label order must match the indexes in GetTrendDataItemAddress: 0 for the first pair,
        /// 1 for the second.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return (-1);

            items.Clear();
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));

            return (items.Count);
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xFFFF.
            UInt16 address = 0xFFFF;

            if (index == 0) address = 228;
            else if (index == 1) address = 229;

            return (address);
        }

        public int GetPollingDataCount()
        {
            return (-1);
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return (null);
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Matches the four 50-pixel columns drawn by PrintLogData.
            return 200;
        }
        // LP, HP Setting, measure
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the title sits at 70 to 100, the group labels at 100 to 120, the
            // headers at 120 to 140, and data rows start at 140, each 20 high.
            int top = 70;
            int reportWidth = GetPrintPageWidth();           
            int reportRecord = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            LogValue[] excelValues;
            int top2;

            // The final-page check runs before PageNo is decremented, so it compares the one-based
            // page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                reportRecord = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a zero-based page, so 0 and 1 both print the first page. PageNo 3
            // becomes 2, and row i reads index i + 2 * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, reportWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Saves the first data row's top so the second pair is drawn from the same height.
            top2 = top;
            if (logValues.ContainsKey(228))
            {
                excelValues = null;
                if (logValues.TryGetValue(228, out excelValues))
                {
                    if (excelValues != null)
                    {
                        for (int i = 0; i < reportRecord; i++)
                        {
                            if (excelValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(excelValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(excelValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Entries without bSet still get empty boxes so the grid stays
                                // complete.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // When the key is missing, a full column of empty boxes is drawn instead.
                for (int i = 0; i < reportRecord; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Resets to the first data row for the second column pair.
            top = top2;
            if (logValues.ContainsKey(229))
            {
                excelValues = null;
                if (logValues.TryGetValue(229, out excelValues))
                {
                    if (excelValues != null)
                    {
                        for (int i = 0; i < reportRecord; i++)
                        {
                            if (excelValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(excelValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(excelValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < reportRecord; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView view;

            // The protocol key chooses between the two detail view classes. InitializeUI runs
            // before the view is returned.
            if (controller.ProtocolKey.Equals("RK110CDUV361001"))
            {
                view = new DetailView.DV_RackControllerRack110CDUV361(controller, controller.Name);
            }
            else {
                view = new DetailView.DV_RackControllerRack110CDUV14(controller, controller.Name);
            }

            view.InitializeUI();

            return (view);
        }

        public XControls.ControllerItem GetControllerItem(Controller controller )
        {
            // The "-0bar" texts are placeholders shown until the first UpdateUIForControllerItem
            // call.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("lp"), "-0bar", Res2Str("hp"), "-0bar", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // The controller argument is not used; only the item is reset.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            Int16 ivalue;
            double temp;

            // Each value is stored high byte first in the packet. Swapping the bytes lets
            // BitConverter read it on little-endian hosts. For example, packet[59]=0x01 and
            // packet[60]=0x2C give 300.
            value[0] = packet[60];
            value[1] = packet[59];
            ivalue = BitConverter.ToInt16(value, 0);

            // packet[96] picks the scale: zero gives 0.01, so 300 shows as "3.00bar"; otherwise
            // 0.1 gives "30.00bar". The value is signed, so it can print as negative.
            if( packet[96] == 0 ) temp = ivalue * 0.01;
            else temp = ivalue * 0.1;
            item.Value1Current = string.Format("{0:F2}bar", temp);

            value[0] = packet[62];
            value[1] = packet[61];
            ivalue = BitConverter.ToInt16(value, 0);

            // The second value always uses 0.1 and one decimal; e.g. 125 shows as "12.5bar".
            item.Value2Current = string.Format("{0:F1}bar", ivalue * 0.1);

            // Running and warning come from the controller's stored flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the FPP_RK110CDUV120001 singleton.
            FPP_RK110CDUV120001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 222 and bRun to XProtocolManager.ChangeBit, with "Run" and "Stop" as
            // the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 222, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
