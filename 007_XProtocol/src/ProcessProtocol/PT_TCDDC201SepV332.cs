/*
 * Implements one controller model's protocol handler as a lazily created singleton. It turns
 * register writes into readable change-log text, decodes run and alarm bits from raw packets, and
 * collects trend statistics for two measured values. Those statistics are written to daily Excel
 * sheets and printed pages, and the class also fills the main-view list item. Registers 258 and
 * 259 link the parts: trend indexes, the Excel template, both report layouts and the list item all
 * map slot or column 0 to 258 and 1 to 259. TrendDataLogging adds samples to
 * controller.loggingDataForStatus slots 0 and 1 until SummaryTrendData reads and clears them,
 * which ends one logging window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Newtonsoft.Json.Linq;
using Util;
using XLanguage;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton reference; per-controller data lives in the Controller
    /// passed to each method, so one instance can serve every controller of this model.
    /// </summary>
    class PT_TCDDC201SepV332 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a reference assigned inside the lock is seen by threads that
        /// read it in the unlocked first check.
        /// </summary>
        static volatile PT_TCDDC201SepV332 _instance = null;
        static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_TCDDC201SepV332 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TCDDC201SepV332();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log line "name changed : text" for a write to one register address,
        /// choosing the text by address and value. Enum-like cases compare the double with exact
        /// equality, so 2.0 matches but 2.5 matches nothing. An address or value with no matching
        /// case returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string content = string.Empty;
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 232:
                case 233:
                case 234:
                case 240:
                    // Plain numeric registers: the value and unit are printed as given, e.g. 25.5
                    // with unit ℃ gives "name changed : 25.5℃".
                    content = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 236:
                case 237:
                case 242:
                case 243:
                    // Only a value exactly equal to the double -30.1 is shown as unused; any other
                    // value, including nearby ones, is printed as a number with its unit.
                    if (value == -30.1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else content = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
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
                    // For this group, zero is shown as unused instead of "0" plus the unit.
                    if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else content = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208: //mode
                    // Any nonzero value is labelled auto, not only 1.
                    content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 210:
                    // Accepts 0 to 4; any other value leaves content empty.
                    if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 211:
                    // Which labels apply depends on controller.recent_data[10]. The proportion
                    // label sits at value 7, 5, 3, 1 or 6 for recent_data[10] equal to 0, 1, 2, 3
                    // or 4. For example, with recent_data[10] = 2 a value of 3 gives "proportion".
                    // Any other recent_data[10] leaves content empty.
                    if (controller.recent_data[10] == 0)
                    {
                        if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        else if (value == 3) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                        else if (value == 4) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                        else if (value == 5) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step5"));
                        else if (value == 6) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step6"));
                        else if (value == 7) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[10] == 1)
                    {
                        if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        else if (value == 3) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                        else if (value == 4) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                        else if (value == 5) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[10] == 2)
                    {
                        if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        else if (value == 3) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[10] == 3)
                    {
                        if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[10] == 4)
                    {
                        if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        else if (value == 3) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                        else if (value == 4) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                        else if (value == 5) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step5"));
                        else if (value == 6) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;
                case 212:
                case 213:
                    // Only 0 and 1 have labels; any other value returns an empty string.
                    if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_op"));
                    else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_time"));
                    break;
                case 238:
                case 239:
                    // Registers 238 and 239 share one three-way label set; values above 2 give no
                    // text.
                    if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 244:
                    // Values 0 and 1 only; anything else leaves content empty.
                    if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("alarm_occurred"));
                    else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("equipment_shutdown"));
                    break;
                case 245:
                    // Same as 238/239 except that value 2 uses the constant_temp label instead of
                    // record.
                    if (value == 0) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) content = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp"));
                    break;

            }
            // Empty unless one of the cases above assigned text.
            return content;
        }

        /// <summary>
        /// Decodes the 16 alarm bits of register 248 into items, keyed 0 to 15, and returns how
        /// many are set. Returns -1 when items is null. The second byte supplies keys 0 to 7 and
        /// the first byte keys 8 to 15. Example: bytes 0x80 and 0x05 give keys 0, 2 and 15 and a
        /// return of 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first matters because Dictionary.Add throws on a key that is already
            // present, so stale entries from a previous call would cause an exception.
            items.Clear();

            // mGetConverterAddressPos gives the byte position of register 248 in data; both that
            // byte and the one after it are read below.
            int address = Util.CalAddress.mGetConverterAddressPos(248);
            if ((data[address + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[address + 1] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if ((data[address + 1] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if ((data[address + 1] & 0x08) > 0) items.Add(3, Res2Str("comp3_alarm"));
            if ((data[address + 1] & 0x10) > 0) items.Add(4, Res2Str("heater_alarm"));
            if ((data[address + 1] & 0x20) > 0) items.Add(5, Res2Str("rp"));
            if ((data[address + 1] & 0x40) > 0) items.Add(6, Res2Str("wl"));
            if ((data[address + 1] & 0x80) > 0) items.Add(7, Res2Str("temper_sensor_alarm"));
            if ((data[address + 0] & 0x01) > 0) items.Add(8, Res2Str("alarm_low_temper"));
            if ((data[address + 0] & 0x02) > 0) items.Add(9, Res2Str("alarm_high_temper"));
            if ((data[address + 0] & 0x04) > 0) items.Add(10, Res2Str("monitoring_temper_sensor"));
            if ((data[address + 0] & 0x08) > 0) items.Add(11, Res2Str("pt1_sensor"));
            if ((data[address + 0] & 0x10) > 0) items.Add(12, Res2Str("pt2_sensor"));
            if ((data[address + 0] & 0x20) > 0) items.Add(13, Res2Str("halon_alarm"));
            if ((data[address + 0] & 0x40) > 0) items.Add(14, Res2Str("low_monitor_temp"));
            if ((data[address + 0] & 0x80) > 0) items.Add(15, Res2Str("high_monitor_temp"));

            return items.Count();
        }
        /// <summary>
        /// controller 기동 상태 => controller 기동 : true, controller 정지 : false
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is taken only from the lowest bit of the second byte of register 247; every
            // other bit is ignored.
            int address = Util.CalAddress.mGetConverterAddressPos(247);
            if ((data[address + 1] & 0x01) > 0) return true;

            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // True when any of the 16 alarm bits is set, so for the same data it agrees with
            // CheckWarningData returning more than zero.
            int address = Util.CalAddress.mGetConverterAddressPos(248);
            if (data[address + 0] > 0 || data[address + 1] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per call to the trend statistics. Slot 0 always takes recent_data[58]
        /// scaled by 0.1, e.g. 253 becomes 25.3. Slot 1 takes recent_data[59] only while bit 0x0002
        /// of recent_data[41] is set.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = (double)(controller.recent_data[58]) * 0.1;
            // A count of zero marks the first sample since the last clear. That sample seeds max,
            // min and sum, so old values left in the slot cannot win the comparisons.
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
            controller.loggingDataForStatus[0].count++;

            if ((controller.recent_data[41] & 0x0002) > 0)
            {
                value = (double)(controller.recent_data[59]) * 0.1;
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
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // Dropping the count to zero discards this window's samples for slot 1. If the bit
                // is clear on the last call before SummaryTrendData, register 259 is left out of
                // that summary.
                controller.loggingDataForStatus[1].count = 0;
            }
        }
        /// <summary>
        /// Turns the collected statistics into one TrendLogItems and starts a new window. The
        /// average is sum/count: samples 25.3, 25.5 and 25.4 give 76.2/3 = 25.4. Slot 0 is rounded
        /// to one decimal and slot 1 to two. A slot with no samples is left out.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems logValue = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = (double)(controller.loggingDataForStatus[0].max);
                max = System.Math.Round(max, 1);
                min = (double)(controller.loggingDataForStatus[0].min);
                min = System.Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[0].sum) / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);

                // Register 258 also carries recent_data[0] scaled by 0.1 and the flag true;
                // register 259 below passes 0.0 and false instead.
                logValue.AddTrendItem(258, max, avg, min, (double)controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = (double)(controller.loggingDataForStatus[1].max);
                max = System.Math.Round(max, 2);
                min = (double)(controller.loggingDataForStatus[1].min);
                min = System.Math.Round(min, 2);
                avg = (double)(controller.loggingDataForStatus[1].sum) / controller.loggingDataForStatus[1].count;
                avg = System.Math.Round(avg, 2);

                logValue.AddTrendItem(259, max, avg, min, 0.0, false);
            }

            // Runs only after both slots are read, because clearing resets the counts that the
            // checks above depend on. Resetting first_data_logging_time marks the start of the
            // next window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logValue;
        }

        /// <summary>
        /// Draws one controller's three-column block at column datum: the header layout first, then
        /// the values. On success datum moves right by 3 so the next controller's block starts in
        /// the next free column.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // The block uses columns datum, datum+1 and datum+2. Any exception in either step
                // returns false and leaves datum unchanged.
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the Excel export columns. The temperature group holds two items on register
        /// 258, told apart by their flag, and the monitoring group reads register 259. This matches
        /// the 258/259 pairing used by the trend methods.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup grp = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[] {

                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 258, true), new ExcelTrenditem(Res2Str("measure"), 258, false) }),
                new ExcelTrenditems(Res2Str("monitoring_temper"), 259)
            });

            return grp;
        }

        #region Daily Report / Excel
        /// <summary>
        /// Lays out the header and grid for one controller's block. ExcelCellBase.GetAddress takes
        /// row then column, and a second pair marks the end of a range. Row 4 holds the merged
        /// controller name, rows 5 and 6 hold the group and item headers, and record rows run from
        /// 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int inc = 0;

            string addr = string.Empty;

            inc = datum + 2;
            // The controller name is merged across row 4, columns datum to datum+2.
            addr = ExcelCellBase.GetAddress(4, datum, 4, inc);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            inc = datum;
            inc = ++inc;
            // inc is now datum+1, so "temper" spans the setting and measure columns in row 5.
            addr = ExcelCellBase.GetAddress(5, datum, 5, inc);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            inc = ++inc;
            // inc is now datum+2, and "monitoring_temper" is merged down rows 5 and 6 of that
            // column because it has no sub-headers.
            addr = ExcelCellBase.GetAddress(5, inc, 6, inc);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));
            inc = datum;

            // "setting" goes in row 6 at column datum, with the column width fixed at 7.63.
            addr = ExcelCellBase.GetAddress(6, inc);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(inc).Width = 7.63;

            // inc moves to datum+1 for the "measure" header and its column width.
            addr = ExcelCellBase.GetAddress(6, inc = ++inc);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(inc).Width = 7.63;

            inc = datum + 2;
            // Thin border around the whole block, from the name row down to the last record row,
            // given by its four corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, inc), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, inc), ExcelBorderStyle.Thin);

            inc = datum + 2;
            addr = ExcelCellBase.GetAddress(5, datum, 5, inc);
            // Thin lines above and below row 5 separate the name row, the group headers and the
            // sub-headers.
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;



            inc = datum;
            inc += 2;
            addr = ExcelCellBase.GetAddress(6, datum, 6, inc);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted right edge down column datum splits the setting values from the measured
            // values in every record row.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Holds datum+2 as a char code, used as the end column of the row ranges below.
            char chEtern = Convert.ToChar(datum + 2);
            // Dotted bottom borders go on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // record row is skipped because the thin outer border already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, chEtern);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows: entry i goes to row 7+i. For register 258 the guide value goes in
        /// column datum and the average in datum+1; register 259's average goes in datum+2. Entries
        /// without bSet stay blank. Each array is read for DAILY_REPORT_TOTAL_RECORD_COUNT entries,
        /// so a shorter array throws, and ExcelPrintData catches that and returns false.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int inc = 0;

            string addr = string.Empty;

            // inc starts at datum+1, the measure column, for register 258's averages.
            inc = datum;
            inc++;

            if (logValues.ContainsKey(258))
            {
                LogValue[] setValue = null;
                if (logValues.TryGetValue(258, out setValue))
                {
                    if (setValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (setValue[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, setValue[i].guide);
                                addr = ExcelCellBase.GetAddress(7 + i, inc);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, setValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to datum+2, the monitoring column, for register 259.
            inc++;

            if (logValues.ContainsKey(259))
            {
                LogValue[] setValue = null;
                if (logValues.TryGetValue(259, out setValue))
                {
                    if (setValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (setValue[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, inc);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, setValue[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The names are added in the same order GetTrendDataItemAddress uses, so index 0 is
        /// register 258 and index 1 is 259. Returns 2, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("monitoring_temper"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 returns 0xFFFF.
            UInt16 address = 0xFFFF;

            if (index == 0) address = 258;
            if (index == 1) address = 259;

            return address;
        }

        /// <summary>
        /// These members return fixed values and ignore their arguments: a count of -1, no polling
        /// packet, and false for every received packet.
        /// </summary>
        public int GetPollingDataCount() { return -1; }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length) { return false; }

        #region BASE_PROTOCOL_DATA 에 없는 추가 기능(일별보고서 출력/Panel, 상세 정보 UI 출력/조작 함수)
        /// <summary>
        /// 일별보고서 출력을 위한 폭 (200 밀리미터로 고정)
        /// </summary>
        public int GetPrintPageWidth() { return 200; }
        /// <param name="PageNo">페이지 순서 (0 : 첫번째 페이지, 1 : 또는 그 이후의 페이지)</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one page of the daily report with GDI+. The header starts at y = 70, and every
            // record row is 20 units high.
            int y = 70;
            int pagewidth = GetPrintPageWidth();
            int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // Compared before the decrement below, so the caller's raw page number selects the
            // shorter final-page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // The record offset is PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE after this step.
            // Pages 0 and 1 both start at record 0, and page 3 starts at twice the per-page count.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pagewidth, 30, mSFAlignmentCenter); y += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            // The monitoring header is 40 high so it covers both header rows, because that column
            // has no setting/measure split.
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 100, y, 50, 40, mSFAlignmentCenter);
            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            y += 20;
            // Keeps the first record row so the monitoring column, drawn after the temperature
            // columns, starts at the same height.
            int ys = y;

            if (logValues.ContainsKey(258))
            {
                LogValue[] setValue = null;
                if (logValues.TryGetValue(258, out setValue))
                {
                    if (setValue != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Entries without bSet are drawn as empty boxes, so the grid stays
                            // complete for missing samples.
                            if (setValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(setValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(setValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no register 258 data at all, the page still gets count rows of empty
                // setting and measure boxes.
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            // Goes back to the first record row for the third column at leftOffset + 100.
            y = ys;

            if (logValues.ContainsKey(259))
            {
                LogValue[] setValue = null;
                if (logValues.TryGetValue(259, out setValue))
                {
                    if (setValue != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (setValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(setValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                    y += 20;
                }
            }
        }


        /// <summary>
        /// Creates a new detail view on each call and runs InitializeUI before returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_TCDDC201SepV332(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Main view의 COntroller Item 초기화시 호출 되는 함수
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Until the first packet arrives, both values show the placeholder "-0℃". The labels
            // match the temperature and monitoring pair that UpdateUIForControllerItem fills from
            // registers 258 and 259.
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                string.Format("-0℃"),
                Res2Str("monitoring_temper"),
                string.Format("-0℃"),
                "",
                "",
                "",
                "",
                2, false, false, false
                );
        }

        /// <summary>
        /// Resetting the item is left entirely to ControllerItem.InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list item from one packet. Registers 258 and 259 are scaled by 0.1 and
        /// shown with one decimal, so 253 becomes "25.3℃". The second value is shown only when bit
        /// 0x02 of the second byte of register 241 is set. Running and warning come from the
        /// controller's flags, not from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];

            int buf = Util.CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = string.Format("{0:F1}℃", (double)buf * 0.1);
            // buf is reused here as a byte position, not as a register value.
            buf = Util.CalAddress.mGetConverterAddressPos(241);
            if ((packet[buf + 1] & 0x02) > 0) item.IsShowValue2 = true;
            else item.IsShowValue2 = false;

            buf = Util.CalAddress.mGetConverterAddrToInt16(packet, 259);
            item.Value2Current = string.Format("{0:F1}℃", (double)buf * 0.1);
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
            // Sends the change through XProtocolManager.ChangeBit on register 247, the same
            // register CheckControllerIsRunning reads. The Run/Stop labels are passed for the true
            // and false states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 247, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Writes the PC clock to the controller as seven values starting at register 249: hour,
        /// minute, second, weekday, day, month, and the year minus 2000. If no packet is built,
        /// nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;

            byte[] packet = GetFC16Packet(controller.ID, 249, new int[] {dt.Hour, dt.Minute, dt.Second, DayOfWeekToInt(dt.DayOfWeek), dt.Day, dt.Month, dt.Year - 2000 });
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, the same numbers as the DayOfWeek enum. The
        /// final return 0 is reached only for a value outside the seven named days.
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
            }

            return 0;
        }
        #endregion
    }
}
