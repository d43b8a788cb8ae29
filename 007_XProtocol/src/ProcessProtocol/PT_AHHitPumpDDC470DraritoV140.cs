/*
 * Acts as the protocol handler for one controller type. It builds two Modbus-style read requests,
 * joins the two replies into the controller's buffer, and reads run, warning and defrost bits from
 * fixed word addresses. Eight temperature channels at addresses 218 to 225 run through the whole
 * pipeline: TrendDataLogging adds each sample to a min, max and sum in
 * controller.loggingDataForStatus, SummaryTrendData turns these into rounded averages and clears
 * the buffer, and the Excel and print routines lay out the stored per-record averages one channel
 * per column. GetControllingString turns a changed setting's address and value into a log line.
 * The class is a lazily created singleton, and the channel order 218 to 225 is repeated in many
 * lists, so a change to one list must be made in all of them.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// This class declares only the two static singleton fields. Every method reads or writes the
    /// Controller passed to it, so one shared instance can serve all controllers of this type.
    /// </summary>
    internal class PT_AHHitPumpDDC470DraritoV140 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread taking the unlocked fast path in Instance sees a fully
        /// published reference rather than a partly constructed object.
        /// </summary>
        private static volatile PT_AHHitPumpDDC470DraritoV140 _instance = null;
        /// <summary>
        /// This lock object is used only by Instance, to serialise the first creation of the
        /// singleton.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test stops a thread that was waiting on the lock from creating a
        /// second instance after the first thread has finished.
        /// </summary>
        public static PT_AHHitPumpDDC470DraritoV140 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AHHitPumpDDC470DraritoV140();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Reads warning bits 0 to 15 of word 245 into keys 0 to 15, and bits 0 to 13 of word 246
        /// into keys 16 to 29, each with a fixed label. Bits 14 and 15 of word 246 add no entry. It
        /// returns the number of entries, or -1 when items is null. For example, word 245 = 0x0005
        /// with word 246 = 0x0001 gives keys 0, 2 and 16 and a return of 3. The controller argument
        /// is not read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first matters because Dictionary.Add throws on a duplicate key, so a
            // dictionary reused from an earlier call would fail on the first warning that is still
            // active.
            items.Clear(); // 비우고 시작...

            ushort tData = CalAddress.mGetConverterAddrToUInt16(data, 245);
            // Each bit is tested on its own, so several warnings can be listed together, and the
            // key is always the bit position within this word.
            if ((tData & 0x0001) > 0)items.Add(0, "PUMP 점검");
            if ((tData & 0x0002) > 0) items.Add(1, "증발기팬 점검");
            if ((tData & 0x0004) > 0) items.Add(2, "콤프1 점검");
            if ((tData & 0x0008) > 0) items.Add(3, "콤프2 점검");
            if ((tData & 0x0010) > 0) items.Add(4, "LP1 점검");
            if ((tData & 0x0020) > 0) items.Add(5, "LP2 점검");
            if ((tData & 0x0040) > 0) items.Add(6, "HP1 점검");
            if ((tData & 0x0080) > 0) items.Add(7, "HP2 점검");
            if ((tData & 0x0100) > 0) items.Add(8, "OLS1 점검");
            if ((tData & 0x0200) > 0) items.Add(9, "INT1 점검");
            if ((tData & 0x0400) > 0) items.Add(10, "물흐름이상 점검");
            if ((tData & 0x0800) > 0) items.Add(11, "역상 점검");
            if ((tData & 0x1000) > 0) items.Add(12, "저온 점검");
            if ((tData & 0x2000) > 0) items.Add(13, "고온 점검");
            if ((tData & 0x4000) > 0) items.Add(14, "센서1 점검");
            if ((tData & 0x8000) > 0) items.Add(15, "센서2 점검");

            // Keys for the second word continue from 16, so entries from the two words never share
            // a key.
            tData = CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((tData & 0x0001) > 0) items.Add(16, "센서3 점검");
            if ((tData & 0x0002) > 0) items.Add(17, "센서4 점검");
            if ((tData & 0x0004) > 0) items.Add(18, "센서5 점검");
            if ((tData & 0x0008) > 0) items.Add(19, "센서6 점검");
            if ((tData & 0x0010) > 0) items.Add(20, "센서7 점검");
            if ((tData & 0x0020) > 0) items.Add(21, "센서8 점검");
            if ((tData & 0x0040) > 0) items.Add(22, "LP1불안정 점검");
            if ((tData & 0x0080) > 0) items.Add(23, "LP2불안정 점검");
            if ((tData & 0x0100) > 0) items.Add(24, "OLS2 점검");
            if ((tData & 0x0200) > 0) items.Add(25, "INT2 점검");
            if ((tData & 0x0400) > 0) items.Add(26, "하론 점검");
            if ((tData & 0x0800) > 0) items.Add(27, "히터 점검");
            if ((tData & 0x1000) > 0) items.Add(28, "토출과고온1점검");
            if ((tData & 0x2000) > 0) items.Add(29, "토출과고온2점검");

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 (mask 0x0001) of the byte at address_pos + 1, the second byte at the
        /// position CalAddress gives for address 244. Bit 1 of that same byte is read as defrosting
        /// in UpdateUIForControllerItem, and address 244 is the word RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address_pos = CalAddress.mGetConverterAddressPos(244); //address 244
            if ((data[address_pos + 1] & 0x0001) > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position for address 245 is
        /// nonzero. Four bytes is the width of two 16-bit words. Raw bytes are tested instead of
        /// single bits, so any set bit in those bytes counts.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address_pos = CalAddress.mGetConverterAddressPos(245); //address 245
            if (data[address_pos] > 0 || data[address_pos + 1] > 0 || data[address_pos + 2] > 0 || data[address_pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Runs once per received sample. For each of the eight channels whose enable flag is set,
        /// it adds the current value to a running max, min, sum and count in
        /// controller.loggingDataForStatus, which SummaryTrendData later reads and clears. A
        /// channel whose flag is off has its count reset to 0. That channel drops out of the next
        /// summary and restarts cleanly when it is enabled again.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            bool[] trendLogFlag = new bool[8];
            // The enable flags are bit 0 of the words at 332 through 339, one word per channel, in
            // the same order as trendDataAddress below.
            ushort tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 332);
            trendLogFlag[0] = (tData & 0x0001) > 0; //trend chk1, addr=218
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 333);
            trendLogFlag[1] = (tData & 0x0001) > 0; //trend chk2, addr=219
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 334);
            trendLogFlag[2] = (tData & 0x0001) > 0; //trend chk3, addr=220
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 335);
            trendLogFlag[3] = (tData & 0x0001) > 0; //trend chk4, addr=221
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 336);
            trendLogFlag[4] = (tData & 0x0001) > 0; //trend chk5, addr=222
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 337);
            trendLogFlag[5] = (tData & 0x0001) > 0; //trend chk6, addr=223
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 338);
            trendLogFlag[6] = (tData & 0x0001) > 0; //trend chk7, addr=224
            tData = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 339);
            trendLogFlag[7] = (tData & 0x0001) > 0; //trend chk8, addr=225

            // Gives the channel address for each flag index. The same table is repeated in
            // SummaryTrendData, and loggingDataForStatus slot k always belongs to entry k here.
            ushort[] trendDataAddress =
            {
                218, 219, 220, 221, 222, 223, 224, 225
            };

            int idx_global = 0;
            for (int i = 0; i < trendLogFlag.Length; i++)
            {
                if (trendLogFlag[i])
                {
                    // recent_data is indexed from address 200, so address 218 maps to element 18.
                    // The raw word is scaled by 0.1, so a raw 253 becomes 25.3.
                    double item = controller.recent_data[trendDataAddress[i] - 200] * 0.1;
                    // A zero count means the slot is new or was reset. The first sample therefore
                    // seeds max, min and sum instead of being compared with stale values left from
                    // an earlier period.
                    if (controller.loggingDataForStatus[idx_global].count == 0)
                    {
                        controller.loggingDataForStatus[idx_global].max = item;
                        controller.loggingDataForStatus[idx_global].min = item;
                        controller.loggingDataForStatus[idx_global].sum = item;
                    }
                    else
                    {
                        if (item > controller.loggingDataForStatus[idx_global].max) controller.loggingDataForStatus[idx_global].max = item;
                        if (item < controller.loggingDataForStatus[idx_global].min) controller.loggingDataForStatus[idx_global].min = item;
                        controller.loggingDataForStatus[idx_global].sum += item;
                    }
                    // The count is raised after either branch, so it always equals the number of
                    // samples folded into sum.
                    controller.loggingDataForStatus[idx_global].count++;
                }
                else
                {
                    // Resetting only the count is enough, because the next enabled sample reseeds
                    // max, min and sum through the count == 0 branch above.
                    controller.loggingDataForStatus[idx_global].count = 0;
                }
                // idx_global always equals i in this loop, which keeps slot and channel index in
                // step.
                idx_global++;
            }
        }

        /// <summary>
        /// Turns the collected statistics into one TrendLogItems record for the current period,
        /// then empties the buffer and restarts the period clock. It must run after
        /// TrendDataLogging has gathered samples, since it discards them. Channels with a count of
        /// zero are left out. For example, samples 25.3, 24.9 and 25.1 give max 25.3, min 24.9 and
        /// sum 75.3, so avg = 75.3 / 3 = 25.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double dMax = 0;
            double dMin = 0;
            double dAvg = 0;

            // 여기서 매핑된 State 정보의 큰 값과 작은 값 평균 값을 기록하면 됨...
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            // idx moves in step with i, so slot idx is read for channel trendDataAddress[i],
            // matching the slot order TrendDataLogging writes.
            int idx = 0;
            ushort[] trendDataAddress =
            {
                218, 219, 220, 221, 222, 223, 224, 225
            };

            for (int i = 0; i < trendDataAddress.Length; i++)
            {
                if (controller.loggingDataForStatus[idx].count > 0) //count가 0보다 크면 데이터가 존재함
                {
                    dMax = controller.loggingDataForStatus[idx].max; // 최고 값
                    dMax = System.Math.Round(dMax, 1);
                    dMin = controller.loggingDataForStatus[idx].min; // 최저 값
                    dMin = System.Math.Round(dMin, 1);
                    // count is at least 1 inside this branch, so the division never divides by
                    // zero. The mean is rounded to one decimal, like max and min.
                    dAvg = (controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count; // 평균값
                    dAvg = System.Math.Round(dAvg, 1);

                    // The arguments go in the order max, avg, min. The last two are the same fixed
                    // 0 and false for every channel.
                    trendLogItems.AddTrendItem(trendDataAddress[i], dMax, dAvg, dMin, 0, false);
                }
                idx++;
            }
            controller.ClearLoggingBuffer(); // 이력 취합 끝났으면 버퍼 초기화 시킴...
            // Resetting the start time after the buffer is cleared makes the next summary cover
            // only samples logged after this call.
            controller.first_data_logging_time = System.DateTime.Now; // 시작시점 재 할당
            return trendLogItems;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet starting at column datum. On success
        /// it moves datum 12 columns right for the next controller; the block uses eight columns,
        /// so four columns stay empty between blocks. Any exception from layout or data writing is
        /// caught and reported as false, and in that case datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the eight channels with their labels and addresses in the 218 to 225 order. This
        /// matches GetTrendDataItems and GetTrendDataItemAddress position by position.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup excelTrenditems = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[]{
                new Common.ExcelDraw.ExcelTrenditems("부하입구온도", 218),
                new Common.ExcelDraw.ExcelTrenditems("부하출구온도", 219),
                new Common.ExcelDraw.ExcelTrenditems("외기온도", 220),
                new Common.ExcelDraw.ExcelTrenditems("증발기온도", 221),
                new Common.ExcelDraw.ExcelTrenditems("고압토출온도1", 222),
                new Common.ExcelDraw.ExcelTrenditems("고압토출온도2", 223),
                new Common.ExcelDraw.ExcelTrenditems("열원입구온도", 224),
                new Common.ExcelDraw.ExcelTrenditems("열원출구온도", 225)});

            return excelTrenditems;
        }

        /// <summary>
        /// Draws the empty frame of one controller block and returns at once when ws is null.
        /// EPPlus's GetAddress takes the row first and the column second, so datum and the variable
        /// named row hold column numbers here. The controller name spans row 4 over columns datum
        /// to datum + 7, each channel label fills rows 5 to 6 in its own column, and data rows run
        /// from 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 6.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            // datum + 7 is the last of the eight channel columns; for example, datum 3 gives
            // columns 3 to 10.
            row = datum + 7;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // From here row moves one column per channel label, in the fixed order 218 to 225, so
            // each label sits over the column its data goes into.
            row = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "부하입구온도");

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "부하출구온도");

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "외기온도");


            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "증발기온도");

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "고압토출온도1");

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "고압토출온도2");

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "열원입구온도");

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "열원출구온도");

            // The outer frame runs from row 4 to the last data row across all eight columns, given
            // to SetBorderAround as its four corner cells.
            row = datum + 7;
            SetBorderAround(
                ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin
            );

            row = datum + 7;
            // Adds thin lines above and below the two-row label band across all eight columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            // Each call uses the current column and then steps it through the post-increment. The
            // eight calls therefore give columns datum to datum + 7 a right border from row 5 down
            // to the last data row, which separates the channels.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 7;
            // Dotted lines go under every data row except the last, which has the thin outer frame
            // instead. For example, if the count were 48, rows 7 to 53 would get dotted bottoms
            // and row 54 would not.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data cells. Channel k of 218 to 225 goes in column datum + k, and record i
        /// goes in row 7 + i. A cell is written with that record's avg only when bSet is true, so
        /// unset records stay blank. A missing key or a null array leaves that column empty. Each
        /// array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, because the loop
        /// indexes that far.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            row = datum;
            LogValue[] items;

            if (logValues.ContainsKey(218))
            {
                items = null;
                if (logValues.TryGetValue(218, out items))
                {
                    if (items != null)
                    {
                        // Record i lands in row 7 + i of this channel's column, matching the data
                        // rows ExcelBaseLayout framed. The same pattern repeats below, one column
                        // further right per channel.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // row now points at the next column, used for channel 219. Each later block steps once
            // more before its address is read.
            row++;
            if (logValues.ContainsKey(219))
            {
                items = null;
                if (logValues.TryGetValue(219, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(220))
            {
                items = null;
                if (logValues.TryGetValue(220, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(221))
            {
                items = null;
                if (logValues.TryGetValue(221, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(222))
            {
                items = null;
                if (logValues.TryGetValue(222, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(223))
            {
                items = null;
                if (logValues.TryGetValue(223, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(224))
            {
                items = null;
                if (logValues.TryGetValue(224, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(225))
            {
                items = null;
                if (logValues.TryGetValue(225, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the eight channel labels in address order, so position k here matches
        /// GetTrendDataItemAddress(k). It returns 8, or -1 when items is null. The controller
        /// argument is not read.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add("부하입구온도");
            items.Add("부하출구온도");
            items.Add("외기온도");
            items.Add("증발기온도");
            items.Add("고압토출온도1");
            items.Add("고압토출온도2");
            items.Add("열원입구온도");
            items.Add("열원출구온도");

            return items.Count();
        }

        /// <summary>
        /// Maps a channel position 0 to 7 to addresses 218 to 225. Any other index gives 0xFFFF,
        /// which lies outside both polled address ranges, 200 to 299 and 300 to 396.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = 218;
                    break;
                case 1:
                    address = 219;
                    break;
                case 2:
                    address = 220;
                    break;
                case 3:
                    address = 221;
                    break;
                case 4:
                    address = 222;
                    break;
                case 5:
                    address = 223;
                    break;
                case 6:
                    address = 224;
                    break;
                case 7:
                    address = 225;
                    break;
                default:
                    break;
            }

            return address;
        }

        /// <summary>
        /// Builds the log text for a changed setting, and the address decides how value is shown.
        /// It can appear as a plain number with itemUnit, as a number where one special value
        /// prints the unused resource text, or as one of several fixed labels. For example, address
        /// 306 with value -20.1 prints the unused text, while 5.0 prints 5 followed by itemUnit.
        /// Addresses not listed return an empty string. The controller argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string returnString = string.Empty;

            switch (address)
            {
                // All addresses from here down to 377 share the first branch below, which always
                // prints the value and itemUnit with no special value.
                case 249: // 난방 출입구 목표온도
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259: // 냉방 출입구 목표온도

                case 318: // 냉방1 압축기   ON SP1
                case 319: // 냉방1 압축기   ON SP2
                case 320: // 냉방1 압축기   OFF SP1
                case 321: // 냉방1 압축기   OFF SP2
                case 322: // 냉방2 압축기   ON SP1
                case 323: // 냉방2 압축기   ON SP2
                case 324: // 냉방2 압축기   OFF SP1
                case 325: // 냉방2 압축기   OFF SP2
                case 326: // 난방1 압축기   ON SP1
                case 327: // 난방1 압축기   ON SP2
                case 328: // 난방1 압축기   OFF SP1
                case 329: // 난방1 압축기   OFF SP2
                case 330: // 난방2 압축기   ON SP1
                case 331: // 난방2 압축기   ON SP2
                case 340: // 압축기 과부하1
                case 341: // 압축기 과부하2

                case 342: // 고압차단1
                case 343: // 고압차단2
                case 344: // 저압차단1
                case 345: // 저압차단2
                case 346: // 저압복귀1
                case 347: // 저압복귀2
                case 352: // 토출 과고온 SP1
                case 353:  // 토출 과고온 SP2
                case 358: // 냉방 변수온도 OFF SP1
                case 359:  // 냉방 변수온도 OFF SP2
                case 360: // 냉방 변수온도 OFF SP1
                case 361:  // 냉방 변수온도 OFF SP2

                case 363: // 외기온도 OFF설정
                case 365: // 출구온도 냉방 변수온도 설정

                case 370: // 난방 변수온도 ON SP1
                case 371:  // 난방 변수온도 ON SP2
                case 376: // 난방 변수온도 OFF SP1
                case 377:  // 난방 변수온도 OFF SP2

                    // 실수값
                    returnString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // -20.1 is compared exactly. Any other value, including -20.0, is printed as a
                // number with its unit.
                case 306: //착상시간(-20.1)
                case 307:  // 인버터 최소 Hz(-20.1)

                    // 실수값 & 미사용시
                    if (value == -20.1)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For this address, a value of exactly 29.0 prints the unused text instead of a
                // number.
                case 384: // 자동복귀시간

                    // 실수값 & 미사용시
                    if (value == 29.0)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Enumerated settings map each known value to a fixed label. A value outside the
                // list falls through to the last else and is not shown as a number.
                case 266: // 운전모드
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동");
                    else if (value == 2)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "경제");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 267: // 사방밸브 방식
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Y-D방식");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PW방식");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 268: // 인버터 압축기 설정(1스텝/2스텝)
                    if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "1스텝");
                    else if (value == 2)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "2스텝");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 269: // 고압차단 복귀방식
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동복귀");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동복귀");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 270: //과냉각, 추가설정 온도(냉방)
                case 271: // 과냉각, 추가설정 온도(난방)
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입구온도");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "출구온도");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 272: // 추가
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "난방");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                    //정수값
                case 260: // 냉방RUN 대수
                // With 260 above, these integer settings treat 0 as unused. Any other value is
                // printed with itemUnit, so a maintainer adding an address here accepts 0 as the
                // off value.
                case 261:// 냉방Stand by 대수
                case 263: // 난방RUN 대수
                case 264: //난방Stanby 대수
                case 273: // 과냉각, 추가설정 온도(냉방)
                case 274: // 과냉각, 추가설정 온도(난방)
                case 278: // 냉방 변수/정격
                case 279: // 난방 변수/정격
                case 280: // 과냉각 SV
                case 281: //SAT SV
                case 282: //냉방 출수목표
                case 283: // 난방 출수 목표
                case 284: // 난방 회수 부하 목표
                case 285: // 냉방 회수 부하 목표
                case 288: // 최대 부하 목표
                case 289: // 최대 증발기 입구
                case 290: // 온도차 목표
                case 291: // 최소 유량
                case 292: // 난방 유량 목표
                case 293: // 냉방 유량 목표
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 305:
                case 308:
                case 366:
                case 367:
                case 372: // 난방 변수온도 ON SP1
                case 373: // 난방 변수온도 ON SP2
                case 374: // 난방 변수온도 OFF SP1
                case 375: // 난방 변수온도 OFF SP2
                case 378:
                case 380:
                    // 정수값 & 미사용
                    if (value == 0)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses -30.1 is the value that means unused, compared exactly like
                // -20.1 above. Every other value prints with its unit.
                case 368: //냉방 변수온도 OFF SP1
                case 381: // 고잉각 SV2
                case 382: // SAT SV2
                case 385:
                    // 정수값 & 미사용
                    if (value == -30.1)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 0, 1 and 2 each select a fixed label; anything else falls to the last
                // else.
                case 369: // 저압차단 입력 감지
                    // 사용안함, 운전시
                    if (value == 0)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "운전시");
                    else if (value == 2)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "상시");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                    //사용/미사용
                case 275: // 과냉각, 추가설정 온도(냉방)
                // With 275 above, these on/off settings print the used text for 1 and the unused
                // text for 0. The Trend Chart entries 332 to 339 are the same words
                // TrendDataLogging reads as channel enable flags.
                case 309: // 착상 센서 유무
                case 311: // 윤활유 레벨계
                case 312: // 인버터 압축기
                case 313: // 채수 밸브 개폐신호
                case 314: // 3WAY VALVE 1
                case 315: //3WAY VALVE 2
                case 316: //3WAY VALVE 3
                case 317: // BLOWER 경보 Setting
                case 332: // 외기온도 Trend Chart
                case 333: //출구 온도 Trend Chart
                case 334: // 입구 온도 Trend Chart
                case 335: // 증발 온도 Trend Chart
                case 336: //토출 1 온도 Trend Chart
                case 337: // 토출 2 온도 Trend Chart
                case 338: // 열원 입구 온도 Trend Chart
                case 339: // 열원 출구 온도 Trend Chart
                case 362: // 외기온도 OFF 설정
                case 379:
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                // Only 0 selects the first label, and any nonzero value takes the second.
                // Addresses 364 and 383 below follow the same two-way rule.
                case 276: //    CH37 선택
                case 277:    // CH38 선택
                    if (value == 0)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "ON시OFF");
                    else
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "ON시ON");
                    break;
                // Values 0 to 6 select the weekday labels in order, starting with Sunday for 0.
                // Other values fall to the last else.
                case 310: // 착상개시 요일
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "일요일");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "월요일");
                    else if (value == 2)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "화요일");
                    else if (value == 3)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수요일");
                    else if (value == 4)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "목요일");
                    else if (value == 5)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "금요일");
                    else if (value == 6)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토요일");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                // 356 and 357 share one list of eight labels for values 0 to 7.
                case 356: // 공통 온도 CH

                case 357: // 공통 압력
                    if (value == 0)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "입구");
                    else if (value == 1)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "출구");
                    else if (value == 2)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "외기");
                    else if (value == 3)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "증발기");
                    else if (value == 4)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토출1");
                    else if (value == 5)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "토출2");
                    else if (value == 6)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "열원입구");
                    else if (value == 7)
                        returnString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "열원출구");
                    else
                        returnString = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 364: // 부하입구목표온도
                    if (value == 0)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "전체만족");
                    else
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "개별만족");
                    break;
                case 383: // 냉매 부족 경보 대수
                    if (value == 0)
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "한개이상");
                    else
                        returnString = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), "두개이상");

                    break;
                // The value itself is printed unchanged, and only the suffix changes at 60. For
                // example, 90 prints as 90 followed by itemUnit and the minute label, while 30
                // gets the second label.
                case 386: //자동 복귀 시간(초,분 단위)
                    if (value >= 60)
                        returnString = string.Format("{0}  {1} : {2}{3}{4}", itemName, Res2Str("changed"), value, itemUnit, "분");
                    else
                        returnString = string.Format("{0}  {1} : {2}{3}{4}", itemName, Res2Str("changed"), value, itemUnit, "초");
                    break;
                default:
                    break;
            }

            return returnString;
        }

        /// <summary>
        /// Must match the number of requests GetPollingData can build, which are indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03) made of slave
        /// id, start address, word count and CRC. Index 0 asks for 100 words from 200, covering
        /// addresses 200 to 299. Index 1 asks for 97 words from 300, covering 300 to 396. Any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort data16;

            byte[] returnData = null;

            if (index == 0)
            {
                byte[] sendStream = new byte[8];
                sendStream[0] = id;
                sendStream[1] = 0x03;
                data16 = 200; // start address
                // BitConverter.GetBytes uses the host's byte order, which is little-endian on
                // usual platforms. Element 1 is then the high byte, so the address goes out high
                // byte first: 200 = 0x00C8 is sent as 0x00, 0xC8.
                returnData = System.BitConverter.GetBytes(data16);
                sendStream[2] = returnData[1];
                sendStream[3] = returnData[0];
                data16 = 100;  // word count
                returnData = System.BitConverter.GetBytes(data16);
                sendStream[4] = returnData[1];
                sendStream[5] = returnData[0];
                // The CRC covers the first six bytes only. It is stored with element 1 of the
                // converted value first, the same swap as the fields above.
                data16 = CRC.GetCRC16(sendStream, 6);
                returnData = System.BitConverter.GetBytes(data16);
                sendStream[6] = returnData[1];
                sendStream[7] = returnData[0];

                return sendStream;
            }
            // The second request reads the settings block. Together the two requests span
            // addresses 200 to 396 with no gap.
            if (index == 1)
            {
                byte[] sendStream = new byte[8];
                sendStream[0] = id;
                sendStream[1] = 0x03;
                data16 = 300; // start address
                returnData = System.BitConverter.GetBytes(data16);
                sendStream[2] = returnData[1];
                sendStream[3] = returnData[0];
                data16 = 97;  // word count
                returnData = System.BitConverter.GetBytes(data16);
                sendStream[4] = returnData[1];
                sendStream[5] = returnData[0];
                data16 = CRC.GetCRC16(sendStream, 6);
                returnData = System.BitConverter.GetBytes(data16);
                sendStream[6] = returnData[1];
                sendStream[7] = returnData[0];

                return sendStream;
            }

            return null;
        }

        /// <summary>
        /// Joins the two polling replies into one buffer. It returns true only when the second
        /// reply has been stored, which means a full set is ready. Replies must come in request
        /// order: when DataBufferingCount is 0 a 205-byte packet is taken as the first reply,
        /// otherwise a 199-byte packet completes the set. Any other length clears the buffer and
        /// returns false, so the next cycle starts over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 = 3 header bytes (id, function, byte count) + 100 words × 2 + 2 CRC bytes.
                // The header is kept in the buffer and only the trailing CRC is dropped.
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2); // CRC 제외하고 버퍼링
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 199 = 3 + 97 × 2 + 2. The header is skipped so this reply's data follows
                // directly after the first block.
                if (length == 199)
                {
                    controller.BufferingData(packet, 3, length - 3); // 헤더 3 제외
                    return true;
                }

                // A wrong length on the second reply also throws away the first one, so a
                // half-filled set is never used.
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// The page width in pixels, which PrintLogData uses for the controller name row. The eight
        /// 70-pixel channel columns take 560 of it.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 840;
        }
        /// <summary>
        /// Draws one controller's page: a 30-pixel name row, a 20-pixel row of channel labels, a
        /// 20-pixel row of measure headers, then one column of values per channel from
        /// PrintLogDataItem. Starting from y 70, the value rows begin at y 140. Columns are 70
        /// pixels wide, placed left to right in the order 218 to 225.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y_offset = 70;
            int PageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, PageWidth, 30, mSFAlignmentCenter);
            y_offset += 30;

            DrawTextWithRect("부하입구온도", g, mNormalFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("부하출구온도", g, mNormalFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("외기온도", g, mNormalFont, leftOffset + 140, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("증발기온도", g, mNormalFont, leftOffset + 210, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압토출온도1", g, mNormalFont, leftOffset + 280, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압토출온도2", g, mNormalFont, leftOffset + 350, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("열원입구온도", g, mNormalFont, leftOffset + 420, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("열원출구온도", g, mNormalFont, leftOffset + 490, y_offset, 70, 20, mSFAlignmentCenter);
            y_offset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 140, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 210, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 280, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 420, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 490, y_offset, 70, 20, mSFAlignmentCenter);
            y_offset += 20;
            // leftOffset is a by-value parameter, so stepping it by 70 moves each next channel one
            // column right without touching the caller's value. bUseSetup is false, so each
            // channel takes a single column.
            PrintLogDataItem(g, 218, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 219, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 220, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 221, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 222, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 223, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 224, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 225, logValues, leftOffset, y_offset, false, PageNo);
        }

        /// <summary>
        /// The view's UI is set up before the view is returned, so callers get a view that is ready
        /// to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_AHHitPumpDDC470DraritoV140(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Passes the run-status caption with no unit, three temperature captions with ℃, priority
        /// 1, and false for every trailing display flag.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(
                controller.ConverterID, controller.ID,
                controller.Name,
                Res2Str("run_status"), "",
                Res2Str("tank_temper"), "℃",
                Res2Str("inlet_water_temper"), "℃",
                Res2Str("water_outlet_temper"), "℃",
                1, //우선 순위 넘버
                false, //14년 11월 8일 임시로 평균값 표시 X 
                false,
                false,
                false,
                false
            );
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // The item resets its own displayed data; the controller argument is not read.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Word 248 selects the mode text: 0 gives cooling, 1 gives heating, anything else gives
        /// unknown. Run and warning states are copied from the controller and not worked out here.
        /// Defrosting is read here from bit 1 (mask 0x0002) of the same byte that holds the running
        /// bit for address 244. Reaching this method marks the item as connected.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            ushort uidata16 = CalAddress.mGetConverterAddrToUInt16(packet, 248); // STATE_냉난방
            string strRunMode;
            if (uidata16 == 0) strRunMode = Res2Str("cooling_mode");
            else if (uidata16 == 1) strRunMode = Res2Str("heating_mode");
            else strRunMode = "unknown";

            item.Value1Current = strRunMode;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            int address_pos = CalAddress.mGetConverterAddressPos(244); //address 244
            item.IsDefrosting = ((packet[address_pos + 1] & 0x0002) > 0);

            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the panel update to the shared floor-plan processor together with the raw packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // 디테일 UI 플랜+
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes through XProtocolManager to address 244, the word whose bit 0
        /// CheckControllerIsRunning reads. The two trailing strings label the on and off states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // run_stop address = 244
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Draws one channel column for a page, with one 20-pixel row per record. A row shows avg
        /// when bSet is true and an empty box otherwise, and a second guide column is added when
        /// bUseSetup is true. An address missing from logValues still draws empty boxes, so the
        /// grid stays whole. Records are read from PageIndex × DAILY_REPORT_RECORD_COUNT_PER_PAGE
        /// onward, so each array must reach that far.
        /// </summary>
        private void PrintLogDataItem(System.Drawing.Graphics g, ushort address, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup, int PageNo)
        {
            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) //맨 마지막 페이지의 경우 49개임
                record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns a 1-based page number into a 0-based page index. Page 0 is left as it is, so
            // pages 0 and 1 both start at the first record. For example, PageNo 3 becomes 2, and
            // reading starts at 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE. The final-page test above
            // runs on the 1-based number, before this step.
            if (PageNo != 0) PageNo--;

            LogValue[] items;

            if (logValues.ContainsKey(address))
            {
                items = null;
                if (logValues.TryGetValue(address, out items))
                {
                    if (items != null)
                    {
                        // With bUseSetup, each record shows guide in the left cell and avg in the
                        // cell 70 pixels to its right.
                        if (bUseSetup)
                        {
                            for (int i = 0; i < record_count; i++) //0~48
                            {
                                if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 70, y_offset, 70, 20);
                                }
                                // y_offset moves down one row per record in both cases, so filled
                                // and empty rows stay aligned with the other channels' columns.
                                y_offset += 20;
                            }
                        }
                        else
                        {
                            for (int i = 0; i < record_count; i++) //0~48
                            {
                                if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                                }
                                y_offset += 20;
                            }
                        }
                    }
                }
            }
            else
            {
                // There is no data for this address, so empty boxes keep the same layout as the
                // data branches.
                if (bUseSetup)
                {
                    for (int i = 0; i < record_count; i++) //0~48
                    {
                        g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                        g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 70, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
                else
                {
                    for (int i = 0; i < record_count; i++) //0~48
                    {
                        g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
            }
        }
    }
}
