/*
 * Adapts one controller model to the shared protocol and reporting framework. It builds two read
 * requests, stitches the two replies into the controller's buffer, and decodes run and warning
 * bits. It also gathers running max/min/sum statistics for the two values stored at addresses
 * 0x00DC and 0x00DD, and turns them into trend items, Excel blocks and printed report columns. It
 * formats setting-change log lines and refreshes the list item. Callers run TrendDataLogging
 * repeatedly before SummaryTrendData, which clears the shared logging buffer, and the first
 * polling reply must be buffered before the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Data;
using Common;
using Util;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using OfficeOpenXml;
using System.Drawing;
using System.Drawing.Drawing2D;
using XControls;
using System.Windows;
using Facilities;
using XProtocol.DetailView;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    class PT_BRDDC470UCV102 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region #. Singleton Methods
        /// <summary>
        /// Lazily created shared instance; volatile so a thread in the unlocked first check sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_BRDDC470UCV102 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each constructing one.
        /// </summary>
        public static PT_BRDDC470UCV102 Instance()
        {
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null)
                        _instance = new PT_BRDDC470UCV102();
                }
            }
            return _instance;
        }
        #endregion

        #region Support IProcess Data


        #region State Check Region         
        /// <summary>
        /// Fills items with warning bits decoded from the words at converter addresses 0xF5 and
        /// 0xF6, keyed 0 to 22 in a fixed order, and returns how many were found. A null dictionary
        /// returns -1. For example, if the byte at pos+1 for 0xF5 is 0x03, keys 0 and 1 are added
        /// and the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first keeps earlier calls from leaving stale keys; it also stops Add from
            // throwing on a repeated key, since every key below is added at most once.
            items.Clear();

            // Within each address, the byte at pos+1 and the byte at pos carry different bit
            // groups, so the same mask means different warnings depending on which byte it is
            // tested against.
            int pos = CalAddress.mGetConverterAddressPos(0xF5);   // 245
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("fan"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("rp"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(3, Res2Str("defrost_temper_sensor"));

            if ((data[pos] & 0x01) > 0) items.Add(4, "COMP1(L)");
            if ((data[pos] & 0x02) > 0) items.Add(5, "LP1(L)");
            if ((data[pos] & 0x04) > 0) items.Add(6, "HP1(L)");
            if ((data[pos] & 0x08) > 0) items.Add(7, Res2Str("lp1_l_unstable"));

            if ((data[pos] & 0x10) > 0) items.Add(8, "COMP1(H)");
            if ((data[pos] & 0x20) > 0) items.Add(9, "LP1(H)");
            if ((data[pos] & 0x40) > 0) items.Add(10, "HP1(H)");
            if ((data[pos] & 0x80) > 0) items.Add(11, Res2Str("lp1_h_unstable"));

            // The second word repeats the compressor/LP/HP pattern for the second circuit in byte
            // pos+1, and its byte pos adds the temperature warnings.
            pos = CalAddress.mGetConverterAddressPos(0xF6);
            if ((data[pos + 1] & 0x01) > 0) items.Add(12, "COMP2(L)");
            if ((data[pos + 1] & 0x02) > 0) items.Add(13, "LP2(L)");
            if ((data[pos + 1] & 0x04) > 0) items.Add(14, "HP2(L)");
            if ((data[pos + 1] & 0x08) > 0) items.Add(15, Res2Str("lp2_l_unstable"));

            if ((data[pos + 1] & 0x10) > 0) items.Add(16, "COMP2(H)");
            if ((data[pos + 1] & 0x20) > 0) items.Add(17, "LP2(H)");
            if ((data[pos + 1] & 0x40) > 0) items.Add(18, "HP2(H)");
            if ((data[pos + 1] & 0x80) > 0) items.Add(19, Res2Str("lp2_h_unstable"));
            if ((data[pos] & 0x01) > 0) items.Add(20, Res2Str("low_temper"));
            if ((data[pos] & 0x02) > 0) items.Add(21, Res2Str("high_temper"));
            if ((data[pos] & 0x04) > 0) items.Add(22, Res2Str("superheat_tc"));

            return items.Count();
        }

        /// <summary>
        /// Running means bit 0x01 of the byte at pos+1 for address 0xF4 is set. RunControl writes
        /// the same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0xF4);
            if ((data[pos + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in the four bytes from the 0xF5 position counts. Some bits, such as 0x04
        /// or 0x80 of the byte at pos+1, are not named by CheckWarningData, so this can be true
        /// while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0xF5);
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0) return true;
            return false;
        }
        #endregion
        #region Trend Helper Region

        /// <summary>
        /// Adds one sample to each of the two running statistics slots. recent_data[20] feeds slot
        /// 0 and recent_data[21] feeds slot 1, both scaled by 0.1, so a raw 235 is logged as 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val = controller.recent_data[20] * 0.1;
            // On the first sample after a clear, max, min and sum are seeded with the value
            // instead of compared, so leftover numbers from the last interval cannot win.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            controller.loggingDataForStatus[0].count++;

            val = controller.recent_data[21] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Converts the accumulated slots into trend items for 0x00DC and 0x00DD, then resets the
        /// accumulation. A slot with no samples adds no item, so the result can hold zero, one or
        /// two items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0f;
            double min = 0f;
            double avg = 0f;

            TrendLogItems logitems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum/count, rounded to one decimal like max and min. For example,
                // samples 23.4, 23.5 and 23.6 give a sum of 70.5 over 3, which is 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The first item also passes recent_data[113] scaled by 0.1 and a true flag. The
                // second item passes 0.0 and false, matching the template where only the
                // temperature group has a separate setting series.
                logitems.AddTrendItem(
                    0x00DC,
                    (double)max,
                    (double)avg,
                    (double)min,
                    (double)controller.recent_data[113] * 0.1,
                    true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                logitems.AddTrendItem(
                    0x00DD,
                    (double)max,
                    (double)avg,
                    (double)min,
                    0.0,
                    false);
            }

            // Resetting the buffer and the start time here begins a new interval. Calling
            // SummaryTrendData twice in a row therefore gives an empty second result.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logitems;
        }
        #endregion
        #region Excel Stuff Region
        /// <summary>
        /// Writes one controller's three-column block to the sheet, then moves datum past it. Any
        /// exception returns false and leaves datum unchanged, because the += 3 runs only after
        /// both writes succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 3;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the chart layout for this controller: a temperature group with setting and
        /// measured series, both read from 0x00DC, and a defrost group read from 0x00DD.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trends = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[] {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new Common.ExcelDraw.ExcelTrenditem[]
                {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00DC, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00DC, false)
                }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 0x00DD)
            });
            return trends;
        }
        /// <summary>
        /// Draws the header and grid for one block. ExcelCellBase.GetAddress takes the row before
        /// the column, so datum and the local row variable select columns, while the literals 4 to
        /// 7 are sheet rows. Row 4 holds the name, rows 5 and 6 hold the headings, and data starts
        /// at row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;

            string addr = string.Empty;

            // Here row is datum + 2, so the controller name is merged across row 4 over the
            // block's three columns.
            row = datum + 2;
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10,
                    "", true, ref excelFontColor, ref excelCellColor,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // The temperature heading spans columns datum and datum+1 on row 5. The next merge
            // puts the defrost heading in column datum+2 across rows 5 and 6, as it has no
            // sub-headings.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10,
                    "", false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            row++;
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10,
                    "", false, ref excelFontColor, ref excelCellColor11,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));
            row = datum;
            // Row 6 gets the setting sub-heading in column datum and the measure sub-heading in
            // column datum+1. ws.Column uses the same column index for each, so both become 9
            // wide.
            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 9,
                    "", false, ref excelFontColor, ref excelCellColor5,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 9;
            addr = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, addr, 9,
                    "", false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 9;

            row = datum + 2;
            // The outer thin border runs from sheet row 4 down to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and across columns datum to datum+2.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 2;
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 2;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // A dotted right edge on column datum, from row 6 to the last record row, divides
            // setting from measure.
            addr = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row++;
            // A thin right edge on column datum+1, from row 5 down, divides the temperature pair
            // from the defrost column.
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 2;
            // Dotted lines go under every record row except the last, which relies on the outer
            // border. That is why the loop stops at count - 1.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }
        /// <summary>
        /// Fills the data cells of one block at sheet rows 7 + i. For 0x00DC, guide goes in column
        /// datum and avg in datum+1. For 0x00DD, avg goes in datum+2. Records with bSet false are
        /// skipped and their cells stay blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string addr = string.Empty;

            row = datum;
            row++;
            if (logValues.ContainsKey(0x00DC))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(0x00DC, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addr, 8,
                                        "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);
                                addr = ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, addr, 8,
                                        "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
            // After this increment, row is datum + 2, the defrost column.
            row++;
            if (logValues.ContainsKey(0x00DD))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(0x00DD, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, addr, 8,
                                        "", false, ref excelFontColor, ref excelCellColor2,
                                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Interface
        /// <summary>
        /// Returns the two trend item names in the same order that GetTrendDataItemAddress maps to
        /// addresses. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 0x00DC and index 1 to 0x00DD. Any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort Addr = 0xFFFF;
            switch (index)
            {
                case 0: Addr = 0x00DC; break;
                case 1: Addr = 0x00DD; break;
            }
            return Addr;
        }
        #endregion

        /// <summary>
        /// Builds a log line for a changed setting, choosing the format by register address. An
        /// address not listed returns an empty string. For example, address 0x00FA with value 5 and
        /// unit "℃" gives the name, two spaces, the changed text, " : 5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string line = string.Empty;
            switch (address)
            {
                case 0x00FA:
                case 0x00FB:
                case 0x00FC:
                case 0x00FD:
                case 0x00FE:
                case 0x00FF:
                case 0x0100:
                case 0x0101:
                case 0x0102:
                case 0x0103:
                case 0x0104:
                case 0x0105:
                case 0x0106:
                case 0x0107:
                case 0x0108:
                case 0x0109:
                case 0x010A:
                case 0x013A:
                case 0x0141:
                case 0x0142:
                case 0x0144:
                case 0x0145:
                case 0x0146:
                case 0x0147:
                case 0x0148:
                case 0x0149:
                case 0x0154:
                case 0x0155:
                case 0x015F:
                    // In this group a zero value is shown as the unused text instead of a number
                    // with a unit.
                    if (value == 0)
                        line = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        line = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x0117:
                case 0x0118:
                case 0x013D:
                case 0x013E:// 0: Res2Str("unused"), 1: Res2Str("used")
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x011B:
                case 0x011C:
                case 0x0123:
                case 0x0124:
                case 0x0125:
                case 0x0126:
                case 0x0139:
                case 0x013B:
                case 0x013C:
                case 0x013F:
                case 0x014F:
                case 0x0150:
                case 0x0152:
                case 0x0153:
                case 0x0158:
                    // These addresses always print the raw value and unit, zero included.
                    line = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x011F:  // value ± Res2Str("changed"), 0: Air Blowing, 1: Heating, 기타 : Unknown
                case 0x0120:
                case 0x0121:
                case 0x0122:
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x0143:// value ± Res2Str("changed"), 0: Manual, 1: Auto, 2: Res2Str("mixing")
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x014B:
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        line = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Any nonzero value up to 2, negatives included, prints as a step count; 3 uses
                // the heating text; anything else is unknown.
                case 0x014C:
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 2)
                        line = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3)
                        line = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("heating_prop"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x014D:// 0: Res2Str("sequencial_switching"), 1: Res2Str("integral_shift"), 2: Simultaneous, 그외 : Unknown
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else if (value == 2)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x014E:// 0: Res2Str("sequencial_switching"), 1: Res2Str("integral_shift"), 그외 : Unknown
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x0151:// 0 : 자연해동, 1 : 히터해동
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x0156:// -451 : Res2Str("unused")
                case 0x015B:
                case 0x015C:
                    // The comparison is exact, so only exactly -451 shows the unused text. Every
                    // other value prints with its unit.
                    if (value == -451)
                        line = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        line = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x0157:// 0:Res2Str("unused"), 1:Cycle, 2:Comp Run Time, otherwise:Res2Str("unknown")
                    if (value == 0)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2)
                        line = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else
                        line = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
            }
            return line;
        }

        #region IProcessProtocolData Members
        /// <summary>
        /// The two requests are built by GetPollingData for indices 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;   // addr=0x00C8, 0x012C
        }
        /// <summary>
        /// Builds an 8-byte read request: id, function 0x03, start address, register count, and a
        /// CRC16 over the first six bytes. Index 0 reads 100 registers from 200, index 1 reads 52
        /// from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] req = null;
            if (index == 0)
            {
                byte[] sendBuffer = new byte[8];
                sendBuffer[0] = id;
                sendBuffer[1] = 0x03;
                ushort shoAddr = 200;
                // BitConverter returns host byte order. On a little-endian host req[1] is the high
                // byte, so the address, count and CRC are each written high byte first.
                req = BitConverter.GetBytes(shoAddr);
                sendBuffer[2] = req[1];
                sendBuffer[3] = req[0];
                shoAddr = 100;
                req = BitConverter.GetBytes(shoAddr);
                sendBuffer[4] = req[1];
                sendBuffer[5] = req[0];
                ushort crc16code = CRC.GetCRC16(sendBuffer, 6);

                req = BitConverter.GetBytes(crc16code);
                sendBuffer[6] = req[1];
                sendBuffer[7] = req[0];
                return sendBuffer;
            }
            else if (index == 1)
            {
                byte[] sendBuffer = new byte[8];
                sendBuffer[0] = id;
                sendBuffer[1] = 0x03;
                ushort shoAddr = 300;
                req = BitConverter.GetBytes(shoAddr);
                sendBuffer[2] = req[1];
                sendBuffer[3] = req[0];
                shoAddr = 52;
                req = BitConverter.GetBytes(shoAddr);
                sendBuffer[4] = req[1];
                sendBuffer[5] = req[0];
                ushort crc16code = CRC.GetCRC16(sendBuffer, 6);

                req = BitConverter.GetBytes(crc16code);
                sendBuffer[6] = req[1];
                sendBuffer[7] = req[0];
                return sendBuffer;
            }
            return null;
        }

        /// <summary>
        /// Builds one poll cycle from two replies, using DataBufferingCount to tell which reply is
        /// expected. A 205-byte first reply is buffered without its last two bytes and returns
        /// false to wait. A 109-byte second reply is appended from offset 3 and returns true. Any
        /// other length clears the buffer and returns false, so the next reply is treated as a
        /// first one again.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 equals 3 + 2×100 + 2 and 109 equals 3 + 2×52 + 2, matching the register
                // counts requested in GetPollingData.
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 109)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }
        #endregion

        #region Graph Excel
        /// <summary>
        /// 150 equals the three 50-wide columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 150;
        }
        /// <summary>
        /// 그래프 프린트 함수. 
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="controller">Controller</param>
        /// <param name="logValues">List of TrendLogValues</param>
        /// <param name="leftOffset">프린트 시작 지점</param>
        /// <param name="PageNo">현재 출력 페이지</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // topOffset starts at 70 and grows by 30 for the name and 20 for each heading row, so
            // data starts 70 below the page top.
            int topOffset = 70;
            int nWidth = GetPrintPageWidth();
            int RecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last page uses its own record count. PageNo is then made zero-based, with 0
            // treated like page 1, so records are read from index i + (PageNo - 1) ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE; page 2 starts at one full page of records.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0)
                PageNo -= 1;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            //출력 항목의 이름이 들어가는 대분류 제목
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 50 * 2, 20, mSFAlignmentCenter);
            // The defrost heading is 40 high, covering both heading rows, because it has no
            // setting/measure split.
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 50 * 2, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // The top of the data area is saved so the defrost column can be drawn from the same
            // row after the temperature columns move topOffset down.
            int cornor = topOffset;
            if (logValues.ContainsKey(0x00DC))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(0x00DC, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < RecordCount; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records and missing keys still draw empty boxes, so every
                                // page shows a full grid of RecordCount rows.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < RecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = cornor;
            if (logValues.ContainsKey(0x00DD))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(0x00DD, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < RecordCount; i++)
                        {
                            if (log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(log[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50 * 2, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 50 * 2, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < RecordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50 * 2, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        #endregion
        #region Detail View
        /// <summary>
        /// The view's InitializeUI runs before it is returned, so callers get a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detail = new DV_BRDDC470UC_V102(controller);
            detail.InitializeUI();
            return detail;
        }
        #endregion

        #region ControllerItem
        /// <summary>
        /// The item is labelled with the temperature and defrost names. The other text fields are
        /// passed empty.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "", Res2Str("defrost_temper"), "", "", "", "", "", 2);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Each value is shown only when its enable register reads 1. 0x0117 gates 0x00DC and
        /// 0x0118 gates 0x00DD, and the same addresses are logged as used/unused in
        /// GetControllingString. Values are tenths, so a raw -45 shows as "-4.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] v = new byte[2];

            Int16 result = CalAddress.mGetConverterAddrToInt16(packet, 0x0117);// 0x0117
            if (result == 1)
            {
                result = CalAddress.mGetConverterAddrToInt16(packet, 0x00DC);
                item.Value1Current = string.Format("{0:F1}℃", result * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }
            result = CalAddress.mGetConverterAddrToInt16(packet, 0x0118);

            if (result == 1)
            {
                result = CalAddress.mGetConverterAddrToInt16(packet, 0x00DD);
                item.Value2Current = string.Format("{0:F1}℃", result * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this method means a packet was received, so the item is marked connected.
            // Run and warning come from flags already set on the controller.
            item.IsConnected = true;
        }
        #endregion
        #region FloorPlanPanel
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes address 0x00F4, the same word whose bit 0x01 CheckControllerIsRunning reads,
            // passing the run_handling label and the Run/Stop texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00F4, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion
    }
}
