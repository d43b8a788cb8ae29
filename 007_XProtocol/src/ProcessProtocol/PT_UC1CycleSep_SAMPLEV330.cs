/*
 * Turns raw register data from one controller type into log text, alarm lists, status flags, UI
 * values, reports and commands. It is a lazily created singleton whose only fields are the
 * instance and its lock, so every method works on the Controller and byte arrays it is given. The
 * status word at 0x00f4 supplies the running bit, and the alarm word at 0x00f5 supplies the
 * warning bits. Reply packets fill a ControllerItem. TrendDataLogging adds measured temperatures
 * to the controller's logging slot 0, and SummaryTrendData turns them into one trend item and
 * clears them, so logging calls must come before a summary. Excel, print and template exports all
 * use register 0x00ff, and the stall_type entry in additional_List is shared by the
 * additional-data methods and ICT export.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using OfficeOpenXml.Style;
using System.Windows.Controls;
using XProtocol.FPContainer;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state: logging figures live on the Controller and UI values on the
    /// ControllerItem, so one instance can serve every controller of this type.
    /// </summary>
    class PT_UC1CycleSep_SAMPLEV330 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// volatile stops the unlocked first check in Instance from using a stale or reordered
        /// reference while another thread is still publishing the object.
        /// </summary>
        private static volatile PT_UC1CycleSep_SAMPLEV330 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The outer null check skips the lock once the instance exists. The inner check under
        /// syncRoot stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_UC1CycleSep_SAMPLEV330 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSep_SAMPLEV330();
                }
            }
            return _instance;
        }
        #endregion

        #region [override] IProcessProtocolData
        /// <summary>
        /// Builds a log line for a setting change, chosen by register address. Any address not
        /// listed, and any value a case does not list (for example 3 at 0xcd, or 9 at 0xd3), leaves
        /// message as string.Empty rather than null.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;

            switch (address)
            {
                // These registers always print the number with its unit. For example, value -18.5
                // with unit ℃ gives "<itemName> <changed text> : -18.5℃", using default double
                // formatting.
                case (0xc8): //00C8:0001
                case (0xc9): //00C9:0001
                case (0xca): //00CA:0001
                case (0xe3): //00E3:0001
                case (0xe4): //00E4:0001
                case (0xe6): //00E6:0001
                case (0xe7): //00E7:0001
                case (0xea): //00EA:0001
                case (0xeb): //00EB:0001
                case (0xec): //00EC:0001
                case (0x118): //0118:0001
                case (0x119): //0119:0001
                case (0x11a): //011A:0001
                case (0x11b): //011B:0001
                case (0x11c): //011C:0001
                case (0x11d): //011D:0001
                case (0x11e): //011E:0001
                case (0x11f): //011F:0001
                case (0x120): //0120:0001
                case (0x121): //0121:0001
                case (0x122): //0122:0001
                case (0x123): //0123:0001
                case (0x124): //0124:0001
                case (0x125): //0125:0001
                case (0x126): //0126:0001
                case (0x127): //0127:0001
                case (0x128): //0128:0001
                case (0x129): //0129:0001
                case (0x12a): //012A:0001
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this group, 0 prints the unused text. Any other value, negative ones
                // included, prints as a number with its unit, like the first group.
                case (0xcb): //00CB:0001
                case (0xcc): //00CC:0001
                case (0xd0): //00D0:0001
                case (0xd8): //00D8:0001
                case (0xd9): //00D9:0001
                case (0xda): //00DA:0001
                case (0xdb): //00DB:0001
                case (0xdc): //00DC:0001
                case (0xdd): //00DD:0001
                case (0xde): //00DE:0001
                case (0xdf): //00DF:0001
                case (0xe8): //00E8:0001
                case (0xe9): //00E9:0001
                case (0xef): //00EF:0001
                case (0x106): //0106:0001
                case (0x107): //0107:0001
                case (0x108): //0108:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only codes 0, 1 and 2 have texts, so any other value gives an empty message.
                case (0xcd): //00CD:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // 0 prints unused and -1 prints the literal LP. Every other value prints as a
                // number with its unit, so -2 gives "-2" plus the unit.
                case (0xd2): //00D2:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == (-1))
                        message = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (0xe0): //00E0:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                // Codes 0–6 each select a mode text. Changing this mapping would change how stored
                // codes read in the log.
                case (0xe1): //00E1:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else if (value == 4)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 5)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 6)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;
                case (0xe2): //00E2:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                case (0xe5): //00E5:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // For these two registers, -501 marks unused. This is the same value
                // UpdateUIForControllerItem checks when it reads 0x00ee and 0x00ed, so here 0
                // prints as an ordinary number.
                case (0xed): //00ED:0001
                case (0xee): //00EE:0001
                    if (value == -501)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case (0x109): //0109:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    break;
                // The stored code picks a count rather than holding it. Codes 0, 1 and 2 print 32,
                // 64 and 128 in front of the count text.
                case (0x10a): //010A:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 2)
                        message = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    break;
                case (0x116): //0116:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                case (0x117): //0117:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                // Codes 0–8 map to short fixed labels written as literals, not passed through
                // Res2Str. Value 4, for example, prints DEF.
                case (0xd3): //00D3:0001
                case (0xd4): //00D4:0001
                case (0xd5): //00D5:0001
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 5)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else if (value == 6)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    else if (value == 7)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DOOR");
                    else if (value == 8)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DPF");
                    break;
            }
            return message;
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it clears items, adds one entry per set alarm bit
        /// keyed 0–14, and returns the count. For example, bytes 0x01 at pos and 0x04 at pos+1 add
        /// key 2 (lp_alarm) and key 8 (defrost_alarm), so it returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // The returned position indexes data. The alarm word is read as two bytes: pos+1
            // supplies keys 0–7 and pos supplies keys 8–14, the same high-byte-first order
            // UpdateUIForControllerItem uses.
            int pos = CalAddress.mGetConverterAddressPos(0x00f5);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("lp_alarm"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("hp_alarm"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("op_alarm"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("alarm_rp"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("int_alarm"));
            if ((data[pos] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_alarm"));
            if ((data[pos] & 0x02) > 0)
                items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[pos] & 0x04) > 0)
                items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[pos] & 0x08) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[pos] & 0x10) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[pos] & 0x20) > 0)
                items.Add(13, Res2Str("lp_unstable"));
            if ((data[pos] & 0x40) > 0)
                items.Add(14, Res2Str("dp_fan"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte at pos+1 for register 0x00f4, the same register
        /// RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0x00f4);

            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero bit in either byte counts as a warning. That includes bit 0x80 of the byte
        /// at pos, which CheckWarningData lists under no key, so this can return true while that
        /// list is empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0x00f5);

            if (data[pos] > 0 || data[pos + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample of the measured value to slot 0 of loggingDataForStatus. It is meant to
        /// be called repeatedly between SummaryTrendData calls, which read those figures and clear
        /// them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // recent_data holds raw values in tenths. Index 55 (0x37) is register 255, the internal
            // (measured) temperature the detail view shows. For example, a raw value of -185 is
            // logged as -18.5.
            double setting = controller.recent_data[55] * 0.1;

            // On the first sample after a clear, max, min and sum start from the sample itself, so
            // whatever the slot held before cannot leak into max or min.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = setting;
                controller.loggingDataForStatus[0].min = setting;
                controller.loggingDataForStatus[0].sum = setting;
            }
            else
            {
                if (setting > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = setting;

                if (setting < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = setting;
                controller.loggingDataForStatus[0].sum += setting;
            }
            // count includes every sample, the first one too, and SummaryTrendData divides sum by
            // it. For example, samples -18.5, -17.9 and -18.2 leave max -17.9, min -18.5, sum
            // -54.6 and count 3.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Condenses the samples gathered by TrendDataLogging into at most one trend item for
        /// register 0x00ff, with max, average and min rounded to one decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // With no samples, no item is added and the returned list stays empty, but the buffer
            // is still cleared and restamped below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Continuing the example above, -54.6 / 3 gives an average of -18.2 after
                // rounding.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The summary covers the logged measured value. The last argument pair passes the
                // current raw set temperature at index 0 (register 200) in tenths.
                items.AddTrendItem(0x00ff, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Clearing the buffer and restamping the start time opens the next period, so each
            // summary covers only samples taken since the previous call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's block of the daily report at column datum, then moves datum two
        /// columns right (setting and measure) so the next controller starts beside it. Any
        /// exception returns false and leaves datum unmoved.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                #region Daily Report
                // The layout draws header rows 4–6, column widths and borders. The data call then
                // fills rows from 7 down in the same two columns.
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                datum += 2;
                #endregion
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gives one temper group with two entries on register 0x00ff, setting and measure, told
        /// apart only by the bool flag. The address matches GetTrendDataItemAddress(0).
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup items = new ExcelTrendGroup(
                controller.Name,
                new ExcelTrenditems[]
                {
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"), 0x00ff, true),
                        new ExcelTrenditem(Res2Str("measure"), 0x00ff, false)
                    })
                }
            );

            return items;
        }

        /// <summary>
        /// Draws a two-column block at datum and datum+1. Row 4 holds the controller name and row 5
        /// the temper heading, each merged across both columns. Row 6 holds setting and measure
        /// labels, and each column is set to width 6.63.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            #region Daily Report
            int col = 0;
            string address = string.Empty;
            col = datum + 1;
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true,
                ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            col = datum; col++;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            col = datum;
            address = ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 10f, "", false,
            ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, col += 1);
            SetExcelText(ws, address, 10f, "", false,
                ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            // The thin outer border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // That is the last row the data method writes, since record i goes to row 7 + i; with
            // a count of 24 the box spans rows 4 to 30.
            col = datum + 1;
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                ExcelBorderStyle.Thin
            );
            col = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            col = datum; col++;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line separates the setting column from measure across the data rows. Dotted
            // bottom lines go under every record row but the last, whose bottom edge is the outer
            // thin border.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            col = Convert.ToChar(datum + 1);
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Fills the record rows for register 0x00ff: record i goes to row 7 + i, with guide in
        /// column datum and avg in column datum+1. A null log, an absent key or a null array leaves
        /// the layout empty.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col;
            string address = string.Empty;

            #region Daily Report
            col = datum; col++;

            if (logValues.ContainsKey(0x00ff))
            {
                LogValue[] values = null;

                if (logValues.TryGetValue(0x00ff, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records whose bSet is false are skipped, leaving those cells blank
                            // inside the dotted grid.
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false,
                                    ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(7 + i, col);
                                SetExcelText(ws, address, 8f, "", false,
                                    ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Lists a single trend item, whose index 0 is the one GetTrendDataItemAddress maps to
        /// 0x00ff. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 returns 0xffff, because only one item is listed.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0)
                address = 0x00ff;

            return address;
        }

        /// <summary>
        /// This type supplies no polling data: the count is -1, GetPollingData returns null, and
        /// CheckRecvData returns false for every packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(Byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 100 is the width PrintLogData uses for the name and heading rows, which also equals the
        /// two 50-wide label columns side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }
        
        /// <summary>
        /// Rows stack down from y 70: the name is 30 high, the temper heading 20, and the setting
        /// and measure labels 20 side by side. PrintLogDataItem therefore starts at y 140 with the
        /// 0x00ff log.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            PrintLogDataItem(g, 0x00ff, logValues, leftOffset, topOffset, true, PageNo);
        }

        /// <summary>
        /// Builds a new view on each call and runs InitializeUI before returning it, so the caller
        /// gets a ready view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_UC1CycleSep_SAMPLEV330(controller, controller.Name);
            view.InitializeUI();

            return view;
        }
        
        /// <summary>
        /// Get Controller Item for Polling Cycle
        /// </summary>
        /// <returns>ControllerItem</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The value texts are placeholders until UpdateUIForControllerItem fills the four
            // value slots from a reply. The labels, in order, are temperature/setting, deviation,
            // high and low.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃",
                    Res2Str("deviation"), "-0℃",
                    Res2Str("high_temper"), "-0℃",
                    Res2Str("low_temper"), "-0℃",
                    4, false, false, false, false);

            return item;
        }

        /// <summary>
        /// It will called when no recv packet from controller for polling cycle
        /// </summary>
        /// <param name="item">Controller Item that shared by Polling cycle thread to UI</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the shared item through InitDataForNoReply; the controller argument is not
            // used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each two-byte value sits in the packet high byte first. Copying the bytes into buf in
        /// reverse lets BitConverter read a signed Int16 on a little-endian machine, and
        /// multiplying by 0.1 turns tenths into degrees.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            Int16 nValue;
            string strVal = string.Empty;

            // Offsets follow one layout: register 200 starts at byte 3 and each register takes two
            // bytes, so register 255, the measured value, starts at 3 + 2*55 = 113 = 0x71. For
            // example, 0xFF at 0x71 and 0x4B at 0x72 give 0xFF4B = -181, shown as -18.1℃.
            buf[0] = packet[0x72]; buf[1] = packet[0x71];
            nValue = BitConverter.ToInt16(buf, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", nValue * 0.1); //Temperature
            buf[0] = packet[0x04]; buf[1] = packet[0x03];
            nValue = BitConverter.ToInt16(buf, 0);
            item.Value1Current += string.Format("{0:F1}℃", nValue * 0.1); //Setting

            buf[0] = packet[0x06]; buf[1] = packet[0x05];
            nValue = BitConverter.ToInt16(buf, 0);
            item.Value2Current = string.Format("{0:F1}℃", nValue * 0.1); //Deviation

            // Register 0x00ee fills slot 3 and 0x00ed fills slot 4. The value -501 marks a
            // register unused, which shows the unused text and hides the slot; any other value
            // shows in tenths, so 50 becomes 5.0℃.
            nValue = CalAddress.mGetConverterAddrToInt16(packet, 0x00ee);
            if (nValue == -501)
            {
                strVal = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                strVal = string.Format("{0:F1}℃", nValue * 0.1);
                item.IsShowValue3 = true;
            }
            item.Value3Current = strVal;

            nValue = CalAddress.mGetConverterAddrToInt16(packet, 0x00ed);
            if (nValue == -501)
            {
                strVal = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                strVal = string.Format("{0:F1}℃", nValue * 0.1);
                item.IsShowValue4 = true;
            }
            item.Value4Current = strVal;

            // Defrosting is bit 0x02 of byte 0x5C. Running and warning are copied from the
            // controller's flags rather than read from this packet, and receiving any reply marks
            // the item connected.
            item.IsDefrosting = (packet[0x5C] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Passes the same panel, controller and packet to the floor-plan singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_UC1CycleSep_SAMPLEV330.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Returns a new panel object on every call.
        /// </summary>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new HV_UC1CycleSepV324001();
        }

        /// <summary>
        /// Sends a bit change on register 0x00f4, the register CheckControllerIsRunning reads. bRun
        /// and the Run/Stop texts are passed through unchanged.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00f4, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the local time to registers starting at 0x00f6 in the order hour, minute, second,
        /// weekday, day, month, and year minus 2000. If no packet is built, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime time = DateTime.Now;

            byte[] sendPacket = GetFC16Packet(controller.ID, 0x00f6,
                time.Hour, time.Minute, time.Second, DayOfWeekToInt(time.DayOfWeek), time.Day, time.Month, time.Year - 2000
            );

            if (sendPacket == null)
                return;
            XProtocolManager.Instance().SetCommandForController(controller, sendPacket, sendPacket.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6. default only catches values outside the
        /// DayOfWeek enum.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Adds up to two entries per call: a temperature entry only while connected, and a
        /// run-state entry every time. EQPNo joins converter and controller IDs, so converter 3 and
        /// controller 12 give "3-12".
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                // 설정온도/현재온도
                ICTData item = new ICTData();
                item.EQPCode = ICTData.EQPCODE.ES01;
                item.EQPName = controller.Name;
                item.EQPNo = $"{controller.ConverterID}-{controller.ID}";
                // Val1 is the measured value (index 0x37, register 255) and Val2 the setting
                // (index 0, register 200), both in tenths printed to one decimal.
                item.Val1 = string.Format("{0:F1}", controller.recent_data[0x37] * 0.1);
                item.Val2 = string.Format("{0:F1}", controller.recent_data[0x00] * 0.1);
                item.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) item.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(item);
            }

            // 온도조절기 가동/정지
            ICTData item2 = new ICTData();
            item2.EQPCode = ICTData.EQPCODE.EC08;
            item2.EQPName = controller.Name;
            item2.EQPNo = $"{controller.ConverterID}-{controller.ID}";
            // A disconnected controller reports "0" even if its last known IsRunning is true.
            item2.Val1 = controller.IsConnected == true && controller.IsRunning == true ? "1" : "0";
            item2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type")) item2.StallTypeCode = (string)controller.additional_List["stall_type"];
            list.Add(item2);
        }

        /// <summary>
        /// Seeds stall_type with an empty string so ExportICTData and GetAdditionalData find the
        /// key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the given data. Any other key is still added or overwritten, but
        /// with null.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object val = null;

            switch (key)
            {
                case "stall_type":
                    val = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = val;
            else
                controller.additional_List.Add(key, val);
        }

        /// <summary>
        /// Returns the stored stall_type cast to string, which is null if null was stored. Other
        /// keys and absent keys give string.Empty.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object ret = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type": return (string)ret;
                }
            }

            return string.Empty;
        }
        #endregion

    }
}
