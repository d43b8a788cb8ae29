/*
 * Handles one model of multi-unit temperature controller that reports eight analog inputs (AI1 to
 * AI8, registers 213 to 220) and eight units. It builds two read requests, takes their replies
 * into the controller's buffer, and decodes the buffered registers into warning lists, run and
 * warning flags, tile text, trend statistics, Excel sheets and printed pages; it also writes run
 * and defrost changes back. A poll cycle must go in order: request index 0 then 1, and
 * CheckRecvData must see the 205-byte reply before the 229-byte one, because only the second
 * completes the buffer. TrendDataLogging is called once per sample to grow per-input max, min, sum
 * and count on the controller, and SummaryTrendData turns those into one trend record and then
 * clears them. The one shared instance holds a single user authority that gates the control
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using System.Drawing;
using System.Drawing.Printing;

using Common;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the stored user authority, so one instance serves every controller of
    /// this model; each call takes the Controller it works on. Res2Str, SetExcelText,
    /// DrawTextWithRect, the fonts, cell colours and DAILY_REPORT_TOTAL_RECORD_COUNT come from
    /// BaseProcessProtocolData.
    /// </summary>
    internal class PT_UCDDC472_Cyvitix_Multi_Control_V100 : BaseProcessProtocolData, IProcessProtocolData, IProcessProtocolHasUserAuth
    {
        /// <summary>
        /// Marked volatile so that, in the double-checked test in Instance, a thread that reads a
        /// non-null reference also sees the fully constructed object.
        /// </summary>
        private static volatile PT_UCDDC472_Cyvitix_Multi_Control_V100 _instance = null;
        /// <summary>
        /// Lock object used only while the singleton is being created; nothing else in the class
        /// locks on it.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Shared by every caller because the class has one instance. Until SetUserAuth runs it
        /// holds the enum's default value. PowerControl and DefrostControl refuse to act while it
        /// equals UserAuthority.NORMAL.
        /// </summary>
        private UserAuthority auth;

        /// <summary>
        /// Double-checked lazy creation: the lock is taken only while _instance is still null, so
        /// later calls return without locking.
        /// </summary>
        public static PT_UCDDC472_Cyvitix_Multi_Control_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance between the outer test and taking the lock; without it two
                    // instances could be built.
                    if (_instance == null)
                        _instance = new PT_UCDDC472_Cyvitix_Multi_Control_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Turns three alarm words (registers 252, 253 and 254) into numbered, readable entries,
        /// one per set bit, and returns how many were found. The keys run 0 to 42 in a fixed order,
        /// so the same alarm always gets the same key.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 and touches nothing; callers can tell this apart from
            // 0, which means no alarms.
            if (items == null) return -1;

            // Cleared first because Dictionary.Add throws on a key that is already present, so a
            // dictionary reused from an earlier call would fail on any alarm still active.
            items.Clear();

            // Word 252: bits 0 to 7 are AI1 to AI8 (keys 0 to 7) and bits 8 to 15 are Fan1 to Fan8
            // (keys 8 to 15), so the key equals the bit index. For example 0x0103 gives keys 0, 1
            // and 8.
            UInt16 us = Util.CalAddress.mGetConverterAddrToUInt16(data, 252);
            if ((us & 0x0001) > 0) // AI#1
                items.Add(0, "AI1");
            if ((us & 0x0002) > 0) // AI#2
                items.Add(1, "AI2");
            if ((us & 0x0004) > 0) // AI#3
                items.Add(2, "AI3");
            if ((us & 0x0008) > 0) // AI#4
                items.Add(3, "AI4");
            if ((us & 0x0010) > 0) // AI#5
                items.Add(4, "AI5");
            if ((us & 0x0020) > 0) // AI#6
                items.Add(5, "AI6");
            if ((us & 0x0040) > 0) // AI#7
                items.Add(6, "AI7");
            if ((us & 0x0080) > 0) // AI#8
                items.Add(7, "AI8");
            if ((us & 0x0100) > 0) // Fan#1
                items.Add(8, "Fan1");
            if ((us & 0x0200) > 0) // Fan#2
                items.Add(9, "Fan2");
            if ((us & 0x0400) > 0) // Fan#3
                items.Add(10, "Fan3");
            if ((us & 0x0800) > 0) // Fan#4
                items.Add(11, "Fan4");
            if ((us & 0x1000) > 0) // Fan#5
                items.Add(12, "Fan5");
            if ((us & 0x2000) > 0) // Fan#6
                items.Add(13, "Fan6");
            if ((us & 0x4000) > 0) // Fan#7
                items.Add(14, "Fan7");
            if ((us & 0x8000) > 0) // Fan#8
                items.Add(15, "Fan8");

            // Word 253: bits 0 to 7 are Comp1 to Comp8 (keys 16 to 23) and bits 8 to 10 are the
            // three whole-system alarms (keys 24 to 26). Bits 0x0800 and above of this word are
            // not examined.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if ((us & 0x0001) > 0) // Comp#1
                items.Add(16, "Comp1");
            if ((us & 0x0002) > 0) // Comp#2
                items.Add(17, "Comp2");
            if ((us & 0x0004) > 0) // Comp#3
                items.Add(18, "Comp3");
            if ((us & 0x0008) > 0) // Comp#4
                items.Add(19, "Comp4");
            if ((us & 0x0010) > 0) // Comp#5
                items.Add(20, "Comp5");
            if ((us & 0x0020) > 0) // Comp#6
                items.Add(21, "Comp6");
            if ((us & 0x0040) > 0) // Comp#7
                items.Add(22, "Comp7");
            if ((us & 0x0080) > 0) // Comp#8
                items.Add(23, "Comp8");

            if ((us & 0x0100) > 0) // 저온 경보
                items.Add(24, Res2Str("low_temp"));
            if ((us & 0x0200) > 0) // 고온 경보
                items.Add(25, Res2Str("high_temp"));
            if ((us & 0x0400) > 0) // Temp 센서 Fail
                items.Add(26, Res2Str("control_temper_sensor"));

            // Word 254: the low byte is the per-unit low-temperature alarm and the high byte the
            // per-unit high-temperature alarm, so the key is 27 plus the bit index. For example
            // bit 0x0200 gives key 36, unit 2 high temperature.
            us = Util.CalAddress.mGetConverterAddrToUInt16(data, 254);
            if ((us & 0x0001) > 0) // 저온#1
                items.Add(27, Res2Str("unit1_low_temp"));
            if ((us & 0x0002) > 0) // 저온#2
                items.Add(28, Res2Str("unit2_low_temp"));
            if ((us & 0x0004) > 0) // 저온#3
                items.Add(29, Res2Str("unit3_low_temp"));
            if ((us & 0x0008) > 0) // 저온#4
                items.Add(30, Res2Str("unit4_low_temp"));
            if ((us & 0x0010) > 0) // 저온#5
                items.Add(31, Res2Str("unit5_low_temp"));
            if ((us & 0x0020) > 0) // 저온#6
                items.Add(32, Res2Str("unit6_low_temp"));
            if ((us & 0x0040) > 0) // 저온#7
                items.Add(33, Res2Str("unit7_low_temp"));
            if ((us & 0x0080) > 0) // 저온#8
                items.Add(34, Res2Str("unit8_low_temp"));

            if ((us & 0x0100) > 0) // 고온#1
                items.Add(35, Res2Str("unit1_high_temp"));
            if ((us & 0x0200) > 0) // 고온#2
                items.Add(36, Res2Str("unit2_high_temp"));
            if ((us & 0x0400) > 0) // 고온#3
                items.Add(37, Res2Str("unit3_high_temp"));
            if ((us & 0x0800) > 0) // 고온#4
                items.Add(38, Res2Str("unit4_high_temp"));
            if ((us & 0x1000) > 0) // 고온#5
                items.Add(39, Res2Str("unit5_high_temp"));
            if ((us & 0x2000) > 0) // 고온#6
                items.Add(40, Res2Str("unit6_high_temp"));
            if ((us & 0x4000) > 0) // 고온#7
                items.Add(41, Res2Str("unit7_high_temp"));
            if ((us & 0x8000) > 0) // 고온#8
                items.Add(42, Res2Str("unit8_high_temp"));

            // Equals the number of set bits among those examined, because each bit adds exactly
            // one distinct key.
            return items.Count();
        }

        /// <summary>
        /// Reports the controller as running when bit 0x02 is set in the byte one past the start of
        /// register 256, the same bit that UpdateUIForControllerItem reads as the run state.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(256);
            if ((data[pos + 1] & 0x02) > 0) return true;
            else return false;
        }

        /// <summary>
        /// True when any of the eight bytes starting at register 252's position is non-zero. It
        /// tests whole bytes, so any bit there counts, including bits that CheckWarningData does
        /// not turn into entries.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(252);  // 주의 되는 값 가져오기
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0 
                || data[pos + 4] > 0 || data[pos + 5] > 0 || data[pos + 6] > 0 || data[pos + 7] > 0) return true;
            else return false;
        }
        /// <summary>
        /// Adds one sample of each enabled analog input to its running statistics in
        /// controller.loggingDataForStatus. Slot i always belongs to input i (register 213 + i), so
        /// that array needs at least eight entries.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            bool[] bSensorSetups = new bool[8];

            // The enable mask comes from register 363 in the raw byte buffer; bit i switches input
            // i on, so 0x0005 enables AI1 and AI3 only.
            UInt16 sensorSetup = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 363);
            bSensorSetups[0] = (sensorSetup & 0x0001) > 0;
            bSensorSetups[1] = (sensorSetup & 0x0002) > 0;
            bSensorSetups[2] = (sensorSetup & 0x0004) > 0;
            bSensorSetups[3] = (sensorSetup & 0x0008) > 0;
            bSensorSetups[4] = (sensorSetup & 0x0010) > 0;
            bSensorSetups[5] = (sensorSetup & 0x0020) > 0;
            bSensorSetups[6] = (sensorSetup & 0x0040) > 0;
            bSensorSetups[7] = (sensorSetup & 0x0080) > 0;

            // Register address of each input, in the same order as the mask bits and the statistic
            // slots.
            UInt16[] aiAdds = { 213, 214, 215, 216, 217, 218, 219, 220 };

            /////////////////////////////////////////////////////////
            int logginIndex = 0;
            // logginIndex goes up together with i, so slot and input index always match, whether
            // the input is enabled or not.
            for (int i = 0; i < bSensorSetups.Length; i++)
            {
                if (bSensorSetups[i])
                {
                    // recent_data is indexed by register minus 200, the first register polled, and
                    // holds tenths of a degree. For AI3 (215) this reads recent_data[15]; a raw
                    // 253 becomes 25.3.
                    double val = controller.recent_data[aiAdds[i] - 200] * 0.1;
                    // The first sample after a reset seeds max, min and sum, so values left over
                    // from an earlier period cannot leak into the new ones.
                    if (controller.loggingDataForStatus[logginIndex].count == 0)
                    {
                        controller.loggingDataForStatus[logginIndex].max = val;
                        controller.loggingDataForStatus[logginIndex].min = val;
                        controller.loggingDataForStatus[logginIndex].sum = val;
                    }
                    else
                    {
                        // Later samples widen the range and add to the sum; for samples 25.3, 25.5
                        // and 25.7 this leaves max 25.7, min 25.3 and sum 76.5.
                        if (val > controller.loggingDataForStatus[logginIndex].max)
                            controller.loggingDataForStatus[logginIndex].max = val;
                        if (val < controller.loggingDataForStatus[logginIndex].min)
                            controller.loggingDataForStatus[logginIndex].min = val;
                        controller.loggingDataForStatus[logginIndex].sum += val;
                    }
                    controller.loggingDataForStatus[logginIndex].count++;
                }
                else
                {
                    // A disabled input drops what it had gathered by zeroing only the count; the
                    // stale max, min and sum are replaced by the next sample, because count 0
                    // takes the seeding branch.
                    controller.loggingDataForStatus[logginIndex].count = 0;
                }
                logginIndex++;
            }
        }

        /// <summary>
        /// Closes the current logging period: makes one trend entry per input that has samples,
        /// then clears the buffers and stamps the start of the next period. It must run after the
        /// TrendDataLogging calls it summarises.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Hold the last computed values; they are overwritten for every input that has samples
            // before they are used.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems tLogItems = new TrendLogItems(controller);

            int logginIndex = 0;
            UInt16[] aiAdds = { 213, 214, 215, 216, 217, 218, 219, 220 };
            for (int i = 0; i < aiAdds.Length; i++)
            {
                // Inputs with no samples are left out of the record entirely, which also avoids an
                // average over zero samples.
                if (controller.loggingDataForStatus[logginIndex].count > 0)
                {
                    max = controller.loggingDataForStatus[logginIndex].max;
                    max = Math.Round(max, 1);
                    min = controller.loggingDataForStatus[logginIndex].min;
                    min = Math.Round(min, 1);
                    // Mean of the period, rounded to one decimal like max and min; sum 76.5 over 3
                    // samples gives 25.5.
                    avg = controller.loggingDataForStatus[logginIndex].sum / controller.loggingDataForStatus[logginIndex].count;
                    avg = Math.Round(avg, 1);
                    // Arguments are passed in the order max, avg, min, keyed by the input's
                    // register address.
                    tLogItems.AddTrendItem(aiAdds[i], max, avg, min, 0, false);
                }
                logginIndex++;
            }

            // Cleared only after every slot has been read, so that the summary and the reset see
            // the same data; the new timestamp marks where the next period begins.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return tLogItems;
        }

        /// <summary>
        /// Writes one controller's block of eight columns onto a shared sheet and moves datum past
        /// it so the next controller lands to the right. Any exception yields false, and in that
        /// case datum is not advanced.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Headers and borders first, then the values, all starting at column datum.
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // Eight columns per controller, one per analog input, so the next block begins
                // eight columns on.
                datum = datum + 8;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export as one group named after the controller, with the eight inputs
        /// labelled AI1 to AI8 and tied to registers 213 to 220.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrenditems[] items = { 
                new ExcelDraw.ExcelTrenditems("AI1", 213), 
                new ExcelDraw.ExcelTrenditems("AI2", 214), 
                new ExcelDraw.ExcelTrenditems("AI3", 215), 
                new ExcelDraw.ExcelTrenditems("AI4", 216),
                new ExcelDraw.ExcelTrenditems("AI5", 217),
                new ExcelDraw.ExcelTrenditems("AI6", 218),
                new ExcelDraw.ExcelTrenditems("AI7", 219),
                new ExcelDraw.ExcelTrenditems("AI8", 220)
            };
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, items);
            return group;
        }

        /// <summary>
        /// Draws the fixed frame of one block: the controller name across row 4, one header per
        /// input merged over rows 5 and 6, data rows from row 7 to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, and the grid lines. datum is the block's first column.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string colAddress = string.Empty;

            // The block spans eight columns, datum to datum + 7.
            col = datum + 7;
            // ExcelCellBase.GetAddress(fromRow, fromCol, toRow, toCol) builds a range; here row 4
            // across the block's full width holds the controller name.
            colAddress = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            // Each header cell is one column wide and two rows tall (rows 5 and 6).
            colAddress = ExcelCellBase.GetAddress(5, col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI1");
            // C# evaluates arguments left to right, so ++col moves to the next column before the
            // second col is read, and both column arguments name the same column.
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI5");
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI6");
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI7");
            colAddress = ExcelCellBase.GetAddress(5, ++col, 6, col);
            ws.Cells[colAddress].Merge = true;
            SetExcelText(ws, colAddress, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI8");

            /////////////////////////////////////////////////////////////////////////
            //Boarder
            col = datum + 7;
            // Outer frame from row 4 down to the last data row at row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across all eight columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thin);

            /////////////////////////////////////////////////////////////////////////
            col = datum + 7;
            // Lines above and below row 5 separate the name band from the headers.
            colAddress = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[colAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[colAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col = datum + 7;
            // Line under row 6 separates the headers from the data rows.
            colAddress = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[colAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Postfix col++ passes the current column to both column arguments and only then steps
            // on, so each call draws a right border down one column.
            col = datum;
            colAddress = ExcelCellBase.GetAddress(5, col, 
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colAddress = ExcelCellBase.GetAddress(5, col,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colAddress = ExcelCellBase.GetAddress(5, col,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colAddress = ExcelCellBase.GetAddress(5, col,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colAddress = ExcelCellBase.GetAddress(5, col,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colAddress = ExcelCellBase.GetAddress(5, col,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            colAddress = ExcelCellBase.GetAddress(5, col,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col++);
            // Seven right borders cover columns datum to datum + 6; the right edge of the eighth
            // column comes from the outer frame.
            ws.Cells[colAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            // Dotted lines go under every data row except the last. With a record count of 3, rows
            // 7 and 8 get dotted bottoms, and the bottom of row 9 (6 + 3) is the outer frame.
            col = datum + 7;
            for (int n = 0; n < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); n++)
            {
                colAddress = ExcelCellBase.GetAddress(n + 7, datum, n + 7, col);
                ws.Cells[colAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data cells: register 213 goes in column datum, and each following register up
        /// to 220 goes one column further, with record n in row n + 7. Each array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col = 0;
            string colAddress = string.Empty;
            LogValue[] value;

            /////////////////////////////////////////////////////////////////////////
            col = datum;
            // The value written is the record's average, in a smaller font than the headers.
            if (logValues.ContainsKey(213))
            {
                value = null;
                if (logValues.TryGetValue(213, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            // Records not marked bSet are skipped, so their cells stay blank
                            // inside the dotted grid.
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            // The column moves before every block, even when the previous register was missing, so
            // each register keeps its fixed column.
            col++;
            if (logValues.ContainsKey(214))
            {
                value = null;
                if (logValues.TryGetValue(214, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(215))
            {
                value = null;
                if (logValues.TryGetValue(215, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(216))
            {
                value = null;
                if (logValues.TryGetValue(216, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(217))
            {
                value = null;
                if (logValues.TryGetValue(217, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(218))
            {
                value = null;
                if (logValues.TryGetValue(218, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(219))
            {
                value = null;
                if (logValues.TryGetValue(219, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }

            col++;
            if (logValues.ContainsKey(220))
            {
                value = null;
                if (logValues.TryGetValue(220, out value))
                {
                    if (value != null)
                    {
                        for (int n = 0; n < DAILY_REPORT_TOTAL_RECORD_COUNT; n++)
                        {
                            if (value[n].bSet)
                            {
                                colAddress = ExcelCellBase.GetAddress(n + 7, col);
                                SetExcelText(ws, colAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[n].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the eight trend labels and returns 8, or returns -1 for a null list.
        /// Position i in the list matches index i of GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            // Cleared first so repeated calls do not append a second set of labels.
            items.Clear();

            items.Add("AI1");
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");
            items.Add("AI5");
            items.Add("AI6");
            items.Add("AI7");
            items.Add("AI8");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index 0 to 7 to its register, 213 to 220.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index outside 0 to 7, because the default case leaves
            // this value untouched.
            UInt16 adds = 0xffff;

            switch (index)
            {
                case  0: adds = 213; break; // AI1
                case  1: adds = 214; break; // AI2
                case  2: adds = 215; break; // AI3
                case  3: adds = 216; break; // AI4
                case  4: adds = 217; break; // AI5
                case  5: adds = 218; break; // AI6
                case  6: adds = 219; break; // AI7
                case  7: adds = 220; break; // AI8                
                default: break;
            }
            return adds;
        }

        /// <summary>
        /// Builds the log text for a value written to a register: per-unit registers get the unit
        /// prefix, option registers show the chosen option's name, and any register not listed
        /// yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string cmdStr = string.Empty;
            switch (address)
            {
                // Unit n uses run/stop 258 + n, defrost 266 + n and the three set points 272 + 10n
                // to 274 + 10n. For example, 313 lies in 312 to 314 and so is logged as unit 4.
                case 259: //#01 Run/Stop
                case 267: //defrost #1
                case 282: //#1 식품온도 설정값
                case 283: //#1 에바앞 설정값
                case 284: //#1 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit1"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 260: //#02 Run/Stop
                case 268: //defrost #2
                case 292: //#2 식품온도 설정값
                case 293: //#2 에바앞 설정값
                case 294: //#2 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit2"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 261: //#03 Run/Stop
                case 269: //defrost #3
                case 302: //#3 식품온도 설정값
                case 303: //#3 에바앞 설정값
                case 304: //#3 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit3"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 262: //#04 Run/Stop
                case 270: //defrost #4
                case 312: //#4 식품온도 설정값
                case 313: //#4 에바앞 설정값
                case 314: //#4 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit4"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263: //#05 Run/Stop
                case 271: //defrost #5
                case 322: //#5 식품온도 설정값
                case 323: //#5 에바앞 설정값
                case 324: //#5 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit5"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 264: //#06 Run/Stop
                case 272: //defrost #6
                case 332: //#6 식품온도 설정값
                case 333: //#6 에바앞 설정값
                case 334: //#6 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit6"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265: //#07 Run/Stop
                case 273: //defrost #7
                case 342: //#7 식품온도 설정값
                case 343: //#7 에바앞 설정값
                case 344: //#7 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit7"), itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 266: //#08 Run/Stop
                case 274: //defrost #8
                case 352: //#8 식품온도 설정값
                case 353: //#8 에바앞 설정값
                case 354: //#8 에바뒤 설정값
                    cmdStr = string.Format("{0} {1}  {2} : {3}{4}", Res2Str("unit8"), itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Registers shared by the whole controller are logged with the item name only,
                // with no unit prefix.
                case 257: //#n Run
                case 258: //#n Stop
                case 364: //Comp#1
                case 365: //Comp#2
                case 366: //Comp#3
                case 367: //Comp#4
                case 368: //Comp#5
                case 369: //Comp#6
                case 370: //Comp#7
                case 371: //Comp#8
                case 374: //#n Comp On
                case 375: //#n Comp Off
                case 376: //#n On Temp
                case 377: //#n Off Temp 
                case 398: //#n 최고온 경보 온도
                case 399: //#n 최저온 경보 온도
                case 400: //#n 최고온 경보 지연
                case 401: //#n 최저온 경보 지연
                case 402: //#n 최고온 경보 온도 Por
                case 403: //#n 최저온 경보 온도 Por
                case 404: //#n 최고온 경보 지연 Por
                case 405: //#n 최저온 경보 지연 Por
                    cmdStr = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers a value of 0 is logged as the "unused" text instead of a
                // number.
                case 356: //#unused# Comp#1 사용여부
                case 357: //#unused# Comp#1 가동시간제한
                case 380: //#unused# DefTemp1V
                case 381: //#unused# DefTemp2V
                case 382: //#unused# DefTemp3V
                case 383: //#unused# DefTemp4V
                case 384: //#unused# DefTemp5V
                case 385: //#unused# DefTemp6V
                case 386: //#unused# DefTemp7V
                case 387: //#unused# DefTemp8V
                case 388: //#unused# DefStop1V
                case 389: //#unused# DefStop2V
                case 390: //#unused# DefStop3V
                case 391: //#unused# DefStop4V
                case 392: //#unused# DefStop5V
                case 393: //#unused# DefStop6V
                case 394: //#unused# DefStop7V
                case 395: //#unused# DefStop8V
                case 396: //#unused# 만액설정온도
                    if (value == 0)
                        cmdStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        cmdStr = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Sensor selection: 0 to 7 name AI1 to AI8, 8 the average and 9 individual
                // control. Any other value leaves the text empty. UpdateUIForControllerItem
                // decodes register 358 with the same mapping.
                case 358: //제어온도 감지 센서 선택
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI1");
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI2");
                    else if (value == 2)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI3");
                    else if (value == 3)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI4");
                    else if (value == 4)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI5");
                    else if (value == 5)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI6");
                    else if (value == 6)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI7");
                    else if (value == 7)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI8");
                    else if (value == 8)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("avg"));
                    else if (value == 9)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    break;
                // Control type 0, 1 or 2 picks the sequencial, runtime or simultaneous text; any
                // other value leaves the text empty.
                case 360: //#1 제어 형태
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    else if (value == 2)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                    break;

                // Exactly -50.1, compared as a double, is logged as "unused"; every other value is
                // printed with its unit.
                case 361: //#n 에바 Alarm Start
                case 362: //#n 에바 Alarm End
                    if (value == - 50.1)
                        cmdStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        cmdStr = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 0, 1 and 2 map to the unused, cooling and temper texts.
                case 372: //#01 냉각 설정
                case 373: //#01 감지 센서 설정
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 2)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else
                        cmdStr = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                // Registers not listed fall through and the caller receives an empty string.
                default:
                    break;
            }
            return cmdStr;
        }

         #region Polling
        /// <summary>
        /// One cycle is two requests, index 0 and index 1, matching the two cases in
        /// GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus-style read request (function 0x03): slave id, function, start
        /// register, register count and a CRC. Index 0 reads registers 200 to 299, index 1 reads
        /// 300 to 411, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] packet = null;

            switch (index)
            {
                case 0:
                    // Unit 별 Run/Stop 상태, 주의 상태부터 읽기
                    byte[] req_packet = new byte[8];
                    req_packet[0] = id;
                    req_packet[1] = 0x03;

                    // BitConverter.GetBytes gives bytes in machine order, so on a little-endian
                    // machine packet[1] is the high byte; 200 (0x00C8) goes out as 0x00 then 0xC8.
                    addr = 200;
                    packet = BitConverter.GetBytes(addr);
                    req_packet[2] = packet[1];
                    req_packet[3] = packet[0];

                    // 100 registers of 2 bytes answer with 3 header bytes, 200 data bytes and a
                    // 2-byte CRC, 205 in all, the length CheckRecvData expects first.
                    addr = 100;
                    packet = BitConverter.GetBytes(addr);
                    req_packet[4] = packet[1];
                    req_packet[5] = packet[0];

                    // CRC over the first six bytes; its two bytes are stored in the same
                    // packet[1]-first order as the fields above.
                    addr = Util.CRC.GetCRC16(req_packet, 6);
                    packet = BitConverter.GetBytes(addr);
                    req_packet[6] = packet[1];
                    req_packet[7] = packet[0];

                    return req_packet;
                case 1:
                    byte[] req_packet1 = new byte[8];
                    req_packet1[0] = id;
                    req_packet1[1] = 0x03;

                    // Second block starts at register 300. A count of 112 makes a reply of 3 + 224
                    // + 2 = 229 bytes, the second length CheckRecvData accepts.
                    addr = 300;
                    packet = BitConverter.GetBytes(addr);
                    req_packet1[2] = packet[1];
                    req_packet1[3] = packet[0];

                    addr = 112;
                    packet = BitConverter.GetBytes(addr);
                    req_packet1[4] = packet[1];
                    req_packet1[5] = packet[0];

                    addr = Util.CRC.GetCRC16(req_packet1, 6);
                    packet = BitConverter.GetBytes(addr);
                    req_packet1[6] = packet[1];
                    req_packet1[7] = packet[0];

                    return req_packet1;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Puts together the two poll replies in the controller's buffer. It returns true only when
        /// the second reply has been stored, which is when the buffered data is complete.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            ////////////////////////////////////////////////////////////
            if (controller.DataBufferingCount == 0)
            {
                // With an empty buffer only the 205-byte reply to request 0 is accepted; it is
                // buffered from byte 0 with its last two bytes (the CRC) left off.
                if (length == 205)  // 현재 상태에 대한 packet 길이임.
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            /////////////////////////////////////////////////////////////
            else
            {
                // With data already buffered only the 229-byte reply to request 1 is accepted; it
                // is buffered from byte 3, past the reply header.
                if (length == 229)  // 온조기 설정에 대한 packet 길이
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion


        /// <summary>
        /// Eight columns of 70 units each, one per analog input.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 560;
        }

        /// <summary>
        /// Draws one controller's printed page: a 30-high name band, a row of AI1 to AI8 headers, a
        /// row of "measure" labels, then a column of log values under each header.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Content starts 70 units from the top.
            int y_offset = 70;
            int pageWidth = GetPrintPageWidth();

            //Step 1. Print name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, pageWidth, 30, mSFAlignmentCenter);
            y_offset += 30;

            //Step 2. Print AI name
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 140, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 210, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 280, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 350, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 420, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 490, y_offset, 70, 20, mSFAlignmentCenter);
            y_offset += 20;

            //Step 2-1.Print AI Meas
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 140, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 210, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 280, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 420, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 490, y_offset, 70, 20, mSFAlignmentCenter);
            y_offset += 20;


            int start_y = y_offset;
            //Step 3. Print Data
            PrintLogDataItem(g, 213, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 214, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 215, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 216, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 217, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 218, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 219, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 220, logValues, leftOffset, y_offset, false, PageNo);
        }

        /// <summary>
        /// The detail view is built and its UI set up before being returned, so the caller gets a
        /// ready view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_UCDDC472CyvitixMultiControlV100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds the summary tile with four labelled values (run status, temperature control
        /// sensor, control temperature and set temperature) and links it to the controller.
        /// UpdateUIForControllerItem fills these values later.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            XControls.CyvitixMultiControllerItem item = new XControls.CyvitixMultiControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("run_status"), "",
                Res2Str("temper_control"), "",
                Res2Str("control_temper"), "",
                Res2Str("set_temp"), "",
                4, false, false, false);
            
            item.controller = controller;
            // The handlers belong to the shared instance, so clicks from any tile come here; the
            // controller and unit travel in the click arguments.
            item.OnDefrostClickEvnet += OnDefrostClick;
            item.OnRunClickEvnet += OnRunClick;
            
            return item;
        }

        /// <summary>
        /// Only tiles of the multi-controller type are reset; any other item is left unchanged.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            XControls.CyvitixMultiControllerItem bt_item = item as XControls.CyvitixMultiControllerItem;
            if (bt_item != null)
                bt_item.InitDataForNoReply();
        }

        /// <summary>
        /// Copies one buffered packet into the tile: per-unit defrost, run and warning flags,
        /// per-input temperatures, the system run state, the control sensor and two temperatures.
        /// Items of other types are ignored.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            Int16 value;
            UInt16 us;

            XControls.CyvitixMultiControllerItem bt_item = item as XControls.CyvitixMultiControllerItem;
            if (bt_item == null) return;

            //////////////////////////////////////////////////////////////////
            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 230);
            bt_item.Defrost[0] = (us & 0x0001) > 0;
            bt_item.Defrost[1] = (us & 0x0002) > 0;
            bt_item.Defrost[2] = (us & 0x0004) > 0;
            bt_item.Defrost[3] = (us & 0x0008) > 0;
            bt_item.Defrost[4] = (us & 0x0010) > 0;
            bt_item.Defrost[5] = (us & 0x0020) > 0;
            bt_item.Defrost[6] = (us & 0x0040) > 0;
            bt_item.Defrost[7] = (us & 0x0080) > 0;

            // Each unit takes two bits, and only the lower one of each pair is read: units 1 to 4
            // from register 207 (masks 0x01, 0x04, 0x10, 0x40) and units 5 to 8 from 208. A value
            // of 0x0014 in 207 marks units 2 and 3 as running.
            UInt16 runSetAddr1 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 207);
            UInt16 runSetAddr2 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 208);
            bt_item.Run[0] = (runSetAddr1 & 0x0001) > 0;
            bt_item.Run[1] = (runSetAddr1 & 0x0004) > 0;
            bt_item.Run[2] = (runSetAddr1 & 0x0010) > 0;
            bt_item.Run[3] = (runSetAddr1 & 0x0040) > 0;
            bt_item.Run[4] = (runSetAddr2 & 0x0001) > 0;
            bt_item.Run[5] = (runSetAddr2 & 0x0004) > 0;
            bt_item.Run[6] = (runSetAddr2 & 0x0010) > 0;
            bt_item.Run[7] = (runSetAddr2 & 0x0040) > 0;

            // A unit's warning merges the same bits CheckWarningData lists for index i: AI#i and
            // Fan#i from 252, Comp#i from 253, and the low- and high-temperature bits of unit i
            // from 254.
            UInt16 danger = Util.CalAddress.mGetConverterAddrToUInt16(packet, 252);
            UInt16 lowTempSensorFail = Util.CalAddress.mGetConverterAddrToUInt16(packet, 253);
            UInt16 highTempSensorFail = Util.CalAddress.mGetConverterAddrToUInt16(packet, 254);
            // Example: 252 = 0x0100 (Fan1 only) sets Warning[0] and no other warning.
            bt_item.Warning[0] = ((danger & 0x0001) > 0 || (danger & 0x0100) > 0 || (lowTempSensorFail & 0x0001) > 0 || (highTempSensorFail & 0x0001) > 0 || (highTempSensorFail & 0x0100) > 0);
            bt_item.Warning[1] = ((danger & 0x0002) > 0 || (danger & 0x0200) > 0 || (lowTempSensorFail & 0x0002) > 0 || (highTempSensorFail & 0x0002) > 0 || (highTempSensorFail & 0x0200) > 0);
            bt_item.Warning[2] = ((danger & 0x0004) > 0 || (danger & 0x0400) > 0 || (lowTempSensorFail & 0x0004) > 0 || (highTempSensorFail & 0x0004) > 0 || (highTempSensorFail & 0x0400) > 0);
            bt_item.Warning[3] = ((danger & 0x0008) > 0 || (danger & 0x0800) > 0 || (lowTempSensorFail & 0x0008) > 0 || (highTempSensorFail & 0x0008) > 0 || (highTempSensorFail & 0x0800) > 0);
            bt_item.Warning[4] = ((danger & 0x0010) > 0 || (danger & 0x1000) > 0 || (lowTempSensorFail & 0x0010) > 0 || (highTempSensorFail & 0x0010) > 0 || (highTempSensorFail & 0x1000) > 0);
            bt_item.Warning[5] = ((danger & 0x0020) > 0 || (danger & 0x2000) > 0 || (lowTempSensorFail & 0x0020) > 0 || (highTempSensorFail & 0x0020) > 0 || (highTempSensorFail & 0x2000) > 0);
            bt_item.Warning[6] = ((danger & 0x0040) > 0 || (danger & 0x4000) > 0 || (lowTempSensorFail & 0x0040) > 0 || (highTempSensorFail & 0x0040) > 0 || (highTempSensorFail & 0x4000) > 0);
            bt_item.Warning[7] = ((danger & 0x0080) > 0 || (danger & 0x8000) > 0 || (lowTempSensorFail & 0x0080) > 0 || (highTempSensorFail & 0x0080) > 0 || (highTempSensorFail & 0x8000) > 0);

            // Bit i of register 363 enables input i; a disabled input shows "---.-℃" instead of a
            // number.
            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0001) > 0)
            {
                // Read as signed tenths, so a raw -185 is shown as "-18.5℃".
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                bt_item.Temp[0] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[0] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0002) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                bt_item.Temp[1] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[1] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0004) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 215);
                bt_item.Temp[2] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[2] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0008) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 216);
                bt_item.Temp[3] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[3] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0010) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 217);
                bt_item.Temp[4] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[4] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0020) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 218);
                bt_item.Temp[5] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[5] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0040) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                bt_item.Temp[6] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[6] = string.Format("---.-℃");

            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 363);
            if ((us & 0x0080) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                bt_item.Temp[7] = string.Format("{0:F1}℃", value * 0.1);
            }
            else
                bt_item.Temp[7] = string.Format("---.-℃");

            //////////////////////////////////////////////////////////////
            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 358);
            // Sensor selection 9 means each unit controls on its own sensor, so no single control
            // or set temperature is shown below.
            bool bIsIndivisualControl = (us == 0x09 ? true : false);

            //////////////////////////////////////////////////////////////
            //System Run/Stop
            string tempStr = string.Empty;
            // The 0x8000 remote-stop bit outranks the run bit 0x02; 0x8002 shows remote stop, not
            // run.
            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 256);
            if ((us & 0x8000) > 0) tempStr = Res2Str("remote_stop");
            else if ((us & 0x02) > 0) tempStr = Res2Str("run");
            else tempStr = Res2Str("stop2");
            item.Value1Current = tempStr;

            //////////////////////////////////////////////////////////////
            //Temper Control Sensor
            us = Util.CalAddress.mGetConverterAddrToUInt16(packet, 358);
            // Same mapping as register 358 in GetControllingString; values above 9 show "Unknown".
            if (us == 0x00) tempStr = "AI1";
            else if (us == 0x01) tempStr = "AI2";
            else if (us == 0x02) tempStr = "AI3";
            else if (us == 0x03) tempStr = "AI4";
            else if (us == 0x04) tempStr = "AI5";
            else if (us == 0x05) tempStr = "AI6";
            else if (us == 0x06) tempStr = "AI7";
            else if (us == 0x07) tempStr = "AI8";
            else if (us == 0x08) tempStr = Res2Str("avg");
            else if (us == 0x09) tempStr = Res2Str("indivisual");
            else tempStr = "Unknown";
            item.Value2Current = tempStr;

            //////////////////////////////////////////////////////////////
            //Config Temper
            if (bIsIndivisualControl)
            {
                item.Value3Current = string.Format("---.-℃");
                item.Value4Current = string.Format("---.-℃");
            }
            else
            {
                // Registers 226 and 257 hold signed tenths, shown with one decimal.
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 226);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 257);
                item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            }

            // Running and warning come from the controller's own flags, not from this packet. The
            // tile is refreshed with ModelUpdate and then marked connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            bt_item.ModelUpdate();
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed in full to the shared BaseFPPProcess instance, with no
            // decoding done here.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Asks the manager to change a bit of register 256, the word whose 0x02 bit is read
            // back as the run state, passing "Run"/"Stop" as the on/off texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 256, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            
        }

        /// <summary>
        /// Draws the 144 rows of one register's log as 70 × 20 cells going down from y_offset;
        /// bUseSetup adds a second column holding the guide value to the left of the average. Each
        /// array must hold at least 144 entries.
        /// </summary>
        private void PrintLogDataItem(Graphics g, UInt16 address, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup)
        {
            LogValue[] value;

            if (logValues.ContainsKey(address))
            {
                value = null;
                if (logValues.TryGetValue(address, out value))
                {
                    // If the key is present but maps to null, nothing is drawn for this register.
                    if (value != null)
                    {
                        // The guide value goes in the left column and the average 70 units to the
                        // right of it, so this layout is 140 wide.
                        if (bUseSetup)
                        {
                            for (int m = 0; m < 144; m++)
                            {
                                if (value[m].bSet)
                                {
                                    DrawTextWithRect(value[m].guide.ToString(), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(value[m].avg.ToString(), g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    // Unset records still get empty boxes, so the grid stays
                                    // complete.
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                                    g.DrawRectangle(Pens.Black, leftOffset + 70, y_offset, 70, 20);
                                }
                                // Each record moves down 20 whether or not it had data, which
                                // keeps row m at the same height in every column.
                                y_offset += 20;
                            }
                        }
                        else
                        {
                            for (int m = 0; m < 144; m++)
                            {
                                if (value[m].bSet)
                                {
                                    DrawTextWithRect(value[m].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                                }
                                y_offset += 20;
                            }
                        }
                    }
                }
            }
            else
            {
                // A register missing from the dictionary still gets a full empty grid of 144 rows.
                if (bUseSetup)
                {
                    for (int m = 0; m < 144; m++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 70, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
                else
                {
                    for (int m = 0; m < 144; m++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
            }
        }

        #region CONTROL
        public void OnRunClick(Object oArgs, Object e)
        {
        }
        
        /// <summary>
        /// Called by a tile's defrost click. Arguments of any other type are ignored; otherwise the
        /// clicked unit's defrost is toggled.
        /// </summary>
        public void OnDefrostClick(Object oArgs, Object e)
        {
            XControls.CyvitixMultiControllerItemClickArgs args = oArgs as XControls.CyvitixMultiControllerItemClickArgs;
            if (args == null) return;

            DefrostControl(args.controller, args.unitnum);
        }

        /// <summary>
        /// Toggles one unit's bit in register 359 after an authority check and a yes/no question,
        /// writes the new word, and logs the change on success. unitNum is the bit index, 0 for the
        /// first unit.
        /// </summary>
        private void PowerControl(Controller controller, UInt16 unitNum)
        {
            // recent_data is indexed by register minus 200, so this reads recent_data[159].
            UInt16 run_addr = 359;

            #region 매우 위험한 부분
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            // NORMAL users are turned away; any other authority continues.
            if (GetUserAuth() == UserAuthority.NORMAL)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            UInt16 CurrValue = (UInt16)controller.recent_data[run_addr - 200];
            // The unit's current bit decides which question is asked, stop or start.
            bool bRun = (CurrValue & (1 << unitNum)) > 0 ? true : false;
            System.Windows.MessageBoxResult YN_MessageResult;
            if (bRun) YN_MessageResult = System.Windows.MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else YN_MessageResult = System.Windows.MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            // Only No stops here; Yes goes on to the write.
            if (YN_MessageResult == System.Windows.MessageBoxResult.No) return;
            bRun = !bRun;
            // Sets or clears only this unit's bit and keeps the others: 0x0005 with unitNum 1
            // becomes 0x0007 when starting, and 0x0005 with unitNum 0 becomes 0x0004 when
            // stopping.
            ushort NewValue = (UInt16)(CurrValue | (1 << unitNum));
            if (!bRun)
                NewValue = (UInt16)(CurrValue & ~(1 << unitNum));
            string message = string.Format("{0} : {1}", Res2Str("operation"), bRun ? Res2Str("run") : Res2Str("stop"));
            // The change is logged and confirmed only when the manager reports success; otherwise
            // its error text is shown.
            if (XProtocolManager.Instance().SetValueForController(controller, run_addr, NewValue, message, "", bRun ? 1 : 0, 1))
            {
                XProtocolManager.Instance().InsertControllingData(controller.ConverterID, controller.ID, run_addr, message);
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
            #endregion
        }

        /// <summary>
        /// Toggles defrost for one unit: it reads the state from register 230, asks for
        /// confirmation, then writes register 231. Access is checked the same way as in
        /// PowerControl.
        /// </summary>
        private void DefrostControl(Controller controller, UInt16 unitNum)
        {
            UInt16 def_addr = 230;
            UInt16 def_change_addr = 231;
            #region
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            if (GetUserAuth() == UserAuthority.NORMAL)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }
            UInt16 setAddress = def_addr;
            UInt16 CurrValue = (UInt16)controller.recent_data[setAddress - 200];
            // Bit unitNum of register 230 is the unit's current defrost state and picks the stop
            // or start question.
            bool bOn = ((1 << unitNum) & CurrValue) > 0 ? true : false;
            System.Windows.MessageBoxResult YN_MessageResult;
            if (bOn) YN_MessageResult = System.Windows.MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else YN_MessageResult = System.Windows.MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            if (YN_MessageResult == System.Windows.MessageBoxResult.No) return;

            bOn = !bOn;
            // The new word is the current 231 with the unit's bit set in both directions; only the
            // message and the 1/0 argument tell start from stop. With unitNum 2 and 0x0001 in 231,
            // 0x0005 is written.
            UInt16 ad_value = (UInt16)controller.recent_data[def_change_addr - 200];
            UInt16 newValue = (UInt16)(ad_value | (1 << unitNum));

            string message = string.Format("{0} : {1}", Res2Str("defrost"), bOn ? Res2Str("run") : Res2Str("stop"));
            // On success the change is logged under register 231 and confirmed; on failure the
            // manager's error text is shown.
            if (XProtocolManager.Instance().SetValueForController(controller, def_change_addr, newValue, message, "", bOn? 1 : 0, 2))
            {
                XProtocolManager.Instance().InsertControllingData(controller.ConverterID, controller.ID, def_change_addr, message);
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"),
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
            #endregion
        }

        #endregion

        #region AUTHORITY
        /// <summary>
        /// Replaces the authority for every caller, since all of them share this one instance.
        /// </summary>
        public void SetUserAuth(UserAuthority auth)
        {
            this.auth = auth;
        }

        /// <summary>
        /// Returns the authority last set, or the enum's default before any call to SetUserAuth.
        /// </summary>
        public UserAuthority GetUserAuth()
        {
            return auth;
        }
        #endregion
    }
}
