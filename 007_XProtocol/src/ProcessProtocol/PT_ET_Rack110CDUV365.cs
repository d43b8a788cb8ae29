/*
 * Implements the process protocol for one rack controller type as a lazily created singleton. It
 * turns status bytes into running, warning and alarm-item results, and builds setting-change log
 * lines by register address. It also gathers LP and HP samples into per-period max, min and
 * average trend items, and draws those trend channels into Excel sheets, printed pages and the
 * controller list item. The trend channels use the keys 228 for LP and 229 for HP in
 * GetTrendDataItemAddress, ExcelExportTemplate, SummaryTrendData, the Excel writers and
 * PrintLogData. TrendDataLogging runs between SummaryTrendData calls, because SummaryTrendData
 * reads the accumulated counters and then clears them.
 */
using Common;
using XControls;
using Facilities;
using Util;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_ET_Rack110CDUV365 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region Method Of Singleton
        // Singleton Object
        private static volatile PT_ET_Rack110CDUV365 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops a second thread that waited on the lock from creating another
        /// instance.
        /// </summary>
        public static PT_ET_Rack110CDUV365 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ET_Rack110CDUV365();
                }
            }
            return _instance;
        }
        #endregion

        #region Inheritance from IProcessProtocolData
        /// <summary>
        /// Builds the log text for a setting change at the given register address. An address not
        /// matched by any case returns string.Empty. Several registers use a sentinel value that is
        /// shown as the "unused" resource text instead of a number with its unit.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                // These addresses have no sentinel, so the value and unit are printed as they are:
                // value 3 with unit "bar" gives "itemName <changed> : 3bar".
                case  200: //lp control
                case  201: //lp C/U
                case  202: //LCL
                case  203: //LPL handling
                case  204: //LPLL handling
                case  205: //LPL
                case  206: //LPLL
                case  207: //hp control
                case  212: //flow switch
                case  213: //flow switch alarm 4 times
                case  214: //hp LPS
                case  216: //LPS 2times
                case  217: //lps alarm 4times
                case  220: //lp enable
                case  221: //hp enable
                case  243: //HPLL handling
                case  244: //HPL handling
                case  247: //HPLL sensor
                case  249: //HPL sensor
                case  250: //Discharge sensor
                case  253: //HPL
                case  254: //HPLL
                    str = string.Format("{0} {1} : {2}{3}" , itemName , Res2Str("changed") , value, itemUnit);
                    break;
                case  208: //lp limit
                    // The sentinel for address 208 depends on recent_data[46]. When it is zero,
                    // 10.1 means unused, otherwise 50.1 does. The same recent_data[46] test picks
                    // the LP scale factor in TrendDataLogging.
                    if (controller.recent_data[46] == 0)
                    {
                        // Exact double comparison: only a value equal to the literal 10.1 counts
                        // as unused, so 10.0 or 10.2 are printed as numbers.
                        if(value == 10.1 )
                            str = string.Format("{0} {1} : {2}",  itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}" , itemName , Res2Str("changed") , value, itemUnit);
                    }
                    else
                    {
                        if(value == 50.1 )
                            str = string.Format("{0} {1} : {2}",  itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}" , itemName , Res2Str("changed") , value, itemUnit);
                    }
                    break;
                case 209: //lp end temp
                case 211: //LPL sensor
                    // For 209 and 211 the sentinel is -1.1, and it does not depend on any other
                    // register.
                    if (value == -1.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case  210: //hp limit
                    if(value == 50.1 )
                        str = string.Format("{0} {1} : {2}",  itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}" , itemName , Res2Str("changed") , value, itemUnit);
                    break;
                case 218: //lp save
                case 219: //hp save
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0)?  Res2Str("unused") : Res2Str("used"));
                    break;
                case  248: // HPL temp
                    // Any zero or negative value means unused here, not just one sentinel, so 0
                    // and -5 both give the "unused" text.
                    if (value <= 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 246: //scale
                    // The raw value only picks between two fixed range labels: 0 gives "-1~9Bar"
                    // and any other value gives "-1~35Bar".
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),  (value == 0) ? "-1~9Bar" : "-1~35Bar");
                    break;
            }

            return str;
        }
        /// <summary>
        /// Fills items with one entry per alarm bit set in bytes 50, 49 and 52 of the status data,
        /// keyed 0 to 17, and returns how many entries were added. A null items returns -1. For
        /// example, data[50] = 0x11 and all other bytes zero gives keys 0 (comp1_alarm) and 4
        /// (lp_alarm_low) and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            int totalErrorCount = 0;
            if (items == null)
                return -1;
            // The dictionary is cleared first so that only the alarms in this packet remain.
            // Without it, Add would throw on a key left over from an earlier call.
            items.Clear();

            UInt16 addr = 50;
            if ((data[addr] & 0x01) > 0) items.Add(0, Res2Str("comp1_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(1, Res2Str("comp2_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(2, Res2Str("comp3_alarm"));
            if ((data[addr] & 0x08) > 0) items.Add(3, Res2Str("comp4_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(4, Res2Str("lp_alarm_low"));
            if ((data[addr] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm_high"));
            if ((data[addr] & 0x40) > 0) items.Add(6, Res2Str("hp_alarm_low"));
            if ((data[addr] & 0x80) > 0) items.Add(7, Res2Str("hp_alarm_high"));

            // Byte 49 is read after byte 50 so that its bits take keys 8 to 15, after the eight
            // bits of byte 50.
            addr = 49;
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("integration_fan"));
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("condenser_fan1_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("condenser_fan2_alarm"));
            if ((data[addr] & 0x08) > 0) items.Add(11, Res2Str("condenser_fan3_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("condenser_fan4_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("oil_pressure_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(14, Res2Str("rack_alarm"));
            if ((data[addr] & 0x80) > 0) items.Add(15, Res2Str("wl2_alarm"));

            // Only the two low bits of byte 52 are reported. Its other bits make
            // CheckControllerIsWarning return true but add no item here.
            addr = 52;
            if ((data[addr] & 0x01) > 0) items.Add(16, Res2Str("wfs_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(17, Res2Str("discharge_sensor_alarm"));

            totalErrorCount = items.Count();

            return totalErrorCount;
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 48 is tested; the other bits of that byte do not affect the
            // running state.
            if ((data[48] & 0x01) > 0)
                return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 49 to 52 counts as a warning. This includes byte 51, which
            // CheckWarningData does not turn into items, so this can be true while
            // CheckWarningData returns 0.
            if (data[49] >0 || data[50]>0 || data[51]>0 || data[52]>0)
                return true;
            return false;
        }
        /// <summary>
        /// Adds one sample per call to the LP slot (index 0) and the HP slot (index 1) of
        /// loggingDataForStatus, updating max, min, sum and count. SummaryTrendData later turns
        /// them into an average.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val;

            // LP Temp
            if(controller.recent_data[46] == 0 ) // bar x 100
                val = controller.recent_data[28] * 0.01;
            else
                val = controller.recent_data[28] * 0.1;

            // The first sample of a period seeds max, min and sum directly. Otherwise min and max
            // would be compared against values left from earlier periods.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;

                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;

                controller.loggingDataForStatus[0].sum += val;
            }
            controller.loggingDataForStatus[0].count++;

            // HP Temp
            val = controller.recent_data[29] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = val;

                if (val < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = val;

                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;
        }
        /// <summary>
        /// Closes the current logging period. For each channel with at least one sample it adds a
        /// trend item holding max, average and min rounded to one decimal, plus a current value
        /// from recent_data scaled by 0.1. It then clears the buffers.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendItems = new TrendLogItems(controller);

            // LP Temperature
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is taken from the unrounded sum. Samples 2.5, 2.7 and 2.6 give a sum
                // of 7.8 over a count of 3, so the average is 2.6.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Key 228 must match GetTrendDataItemAddress index 0 and the LP keys used by the
                // Excel writers and PrintLogData, so that this item lands in the LP column.
                trendItems.AddTrendItem(228, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // HP Temperature
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(229, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            // Clearing here ends the period. TrendDataLogging's count == 0 branch seeds max and
            // min again once the count is back to zero. The logging start time is reset along with
            // it.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendItems;
        }
        /// <summary>
        /// Writes one controller's block into the sheet at offset datum, first the fixed layout and
        /// then the logged averages. It returns false if either step throws, and in that case datum
        /// is not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref Int32 datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // Moves the shared offset by 3 so that the next controller's block starts after
                // this one's LP and HP columns.
                datum += 3; // Shift Offset
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Declares the two Excel trend columns, LP on key 228 and HP on key 229. Their order
        /// matches GetTrendDataItems.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems(Res2Str("lp"), 228) { horizontalWidth = 10.0 },
                new ExcelTrenditems(Res2Str("hp"), 229) { horizontalWidth = 10.0 });
            return group;

        }

        #region Members of Excel Report
        /// <summary>
        /// EPPlus GetAddress takes the row first and the column second, so datum selects a column
        /// here. Each controller gets a band of columns starting at datum, with its title in row 4,
        /// the LP and HP headers in rows 5 to 6, and the time slots from row 7 down. The local
        /// named row mostly holds column numbers.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, Int32 datum, string controllerName)
        {
            if (ws == null)
                return;

            // 제목
            int row;
            string address = string.Empty;

            // 담당
            row = datum + 1;
            // Controller name, merged over row 4 across columns datum and datum+1.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;

            // 결재
            row = datum + 9;
            // Fixed label text merged over rows 1 to 3 in column datum+9, with thin borders on all
            // sides and text wrapping on. The single-cell labels that follow fill row 1 of the
            // next five columns.
            address = ExcelCellBase.GetAddress(1, row, 3, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "결\r\r재");
            ws.Column(row).Width = 10;
            var cell = ws.Cells[address]; cell.Style.WrapText = true;
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(1, row, 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "담당");
            ws.Column(row).Width = 10;
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(3, row, 3, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(2, row, 3, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(1, row, 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "주임");
            ws.Column(row).Width = 10;
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(3, row, 3, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(2, row, 3, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(1, row, 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "팀장");
            ws.Column(row).Width = 10;
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(3, row, 3, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(2, row, 3, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(1, row, 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "이사");
            ws.Column(row).Width = 10;
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(3, row, 3, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(2, row, 3, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(1, row, 1, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "소장");
            ws.Column(row).Width = 10;
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(3, row, 3, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(2, row, 3, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 서브 항목
            row = datum;
            // The LP header is merged over rows 5 to 6 in column datum, and the HP header in
            // column datum+1. Each header uses its own fill colour.
            address = ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));
            ws.Column(row).Width = 10;
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));
            ws.Column(row).Width = 10;

            // outline
            row = datum + 1;
            // Thin border around rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across both
            // columns of the band. This is the frame of the controller's whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum; row++;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // The postfix row++ passes datum into the address first and only then increments. This
            // call draws the right border of the LP column over rows 5 to the last slot, and the
            // next call does the same for the HP column.
            row = datum; address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row++);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row++);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // 시간열 
            row = datum + 1;
            // Dotted bottom borders separate the time-slot rows 7 onward. The loop stops one slot
            // early so that the last slot keeps the solid bottom edge drawn by the outline.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                address = ExcelCellBase.GetAddress(index + 7, datum, index + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each logged slot's average into the band. LP (key 228) goes into column datum and
        /// HP (key 229) into column datum+1, and slot index i goes to row i+7. With datum 1, LP
        /// slot 0 lands in A7. Slots whose bSet is false stay blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, Int32 datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row = 0;
            string address = string.Empty;

            LogValue[] values;

            // LP Temp
            row = datum;
            if (logValues.ContainsKey(228))
            {
                values = null;
                if (logValues.TryGetValue(228, out values))
                {
                    if (values != null)
                    {
                        // The loop reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so a shorter
                        // array throws. The public ExcelPrintData then catches this and returns
                        // false.
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }

            // HP Temp
            row++;
            if (logValues.ContainsKey(229))
            {
                values = null;
                if (logValues.TryGetValue(229, out values))
                {
                    if (values != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (values[index].bSet)
                            {
                                address = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[index].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills items with the display names of the trend channels in index order and returns the
        /// count, 2. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));

            int itemCount = items.Count();

            return itemCount;
        }
        /// <summary>
        /// Maps a trend index to its data key: 0 to 228 (LP), 1 to 229 (HP). Any other index gets
        /// 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            if (index == 0)
                address = 228;
            else if (index == 1)
                address = 229;

            return address;
        }
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] pollingData = null;

            return pollingData;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        public int GetPrintPageWidth()
        {
            return 600;
        }
        /// <summary>
        /// Draws this controller's page part. The name goes in a 30-pixel bar across the 600-pixel
        /// page width, then two 50-pixel-wide header rows of 20 pixels each. Below them come the LP
        /// column (key 228) at leftOffset and the HP column (key 229) 50 pixels to its right.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {

            int topOffset = 70;
            int PageWidth = GetPrintPageWidth();

            // Controller Name
            base.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            // Title
            base.DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            base.DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            // Time Title
            base.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            base.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            int topOffsetForLeftTop = topOffset;

            PrintLogDataItem(g, 228, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
        }
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so the caller gets a view whose
            // UI is already built.
            BaseDetailView detailView = new DV_RackControllerRack110CDUV365(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets the labels and units of the three value slots that UpdateUIForControllerItem
            // fills: LP in bar, HP in bar and discharge temperature in ℃.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,Res2Str("lp"), "bar", Res2Str("hp"), "bar", Res2Str("discharge_temper"), "℃", "", "", 3, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Counterpart of UpdateUIForControllerItem for polls that got no reply. The item
            // resets its own data instead of showing stale values.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Decodes one reply packet into the list item's three display values and status icons. LP
        /// and HP are read as signed 16-bit values at converter addresses 228 and 229, and the
        /// discharge temperature at 253.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempBuf = new byte[2];
            Int16 value;
            double dValue;

            // LP
            value = CalAddress.mGetConverterAddrToInt16(packet, 228);
            // packet[96] picks the LP scale and precision. With zero, a raw 253 shows as
            // "2.53bar". With any other value it shows as "25.3bar".
            if (packet[96] == 0)
            {
                dValue = value * 0.01;
                item.Value1Current = string.Format("{0:F2}bar", dValue);
            }
            else
            {
                dValue = value * 0.1;
                item.Value1Current = string.Format("{0:F1}bar", dValue);
            }
            


            // HP
            value = CalAddress.mGetConverterAddrToInt16(packet, 229);
            // HP always uses 0.1 and one decimal: a raw 185 shows as "18.5bar".
            item.Value2Current = string.Format("{0:F1}bar", value*0.1);

            // Discharge Temperature
            if (controller.recent_data[48] == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 253);
                item.Value3Current = string.Format("{0}℃", value);
                item.IsShowValue3 = true;
            }
            
            // Icon Control
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates floor-plan drawing to the FPP_RK110CDUV361001 singleton and passes the
            // same packet on.
            FPP_RK110CDUV361001.Instance.UpdateFPP(panel, controller, packet);            
        }

        #region Control Commands
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through the protocol manager as a bit change on address 222. bRun
            // picks the state, and "Run" and "Stop" are passed along with the run_handling label.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 222, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        #endregion
        #endregion

    }
}
