/*
 * Handles one controller type end to end. It builds three register-read requests that together
 * cover registers 200 to 531, and it accepts the three replies in the same order into the
 * controller's buffer. It then decodes that data into warning items, a running flag, list-item
 * display values and trend statistics. TrendDataLogging adds each poll's readings to max, min, sum
 * and count slots kept on the Controller, and SummaryTrendData turns those slots into averages and
 * then clears them. The same fourteen registers, always in the same order, drive the trend labels,
 * the address lookup, the Excel daily report and the printed report, so a change to that list must
 * be made in all of these places together. A single shared instance is handed out through
 * Instance, and parameter changes are turned into readable messages by register number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using System.Data;
using System.Windows.Media;
using XProtocol.ProcessProtocol; 
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Common;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own. All running data lives on the Controller passed to
    /// each method, so the one shared instance can serve every controller of this type. Cell
    /// colours, fonts, SetExcelText, DrawTextWithRect and Res2Str come from
    /// BaseProcessProtocolData.
    /// </summary>
    class PT_AHHitPumpDDC470SSTECHV120 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that a thread which reads it outside the lock sees either null
        /// or a fully constructed object, never a reference whose constructor has not yet finished.
        /// </summary>
        private static volatile PT_AHHitPumpDDC470SSTECHV120 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test avoids taking the lock on every call
        /// once the instance exists. The lock then makes sure that only one thread can create it.
        /// </summary>
        public static PT_AHHitPumpDDC470SSTECHV120 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The test is repeated inside the lock because two threads can both pass the
                    // outer test. Without this second check, the thread that enters second would
                    // replace the first thread's instance.
                    if (_instance == null)
                        _instance = new PT_AHHitPumpDDC470SSTECHV120();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Check Warning Data
        /// </summary>
        /// <param name="controller">Controller object</param>
        /// <param name="data">Data</param>
        /// <param name="items">error items to output</param>
        /// <returns>Error Count</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a null dictionary so callers can tell "no place to report" apart from
            // 0, which means the dictionary was filled and no warning bit was set.
            if (items == null)
                return -1;

            // Clearing first is required because Dictionary.Add throws when a key already exists.
            // A caller that reuses the same dictionary for the next poll would otherwise fail on
            // the first repeated warning.
            items.Clear();
            
            #region
	        //
	        // Warning Data 설정
	        //
	        ushort data_659 = CalAddress.mGetConverterAddrToUInt16(data, 336);
	        // Each test checks one bit of the 16-bit word read at register 336, and a set bit adds
	        // an item under a running key. The keys run from 0 to 32 across all three words, so
	        // they never collide. Example: a word of 0x0041 adds keys 0 and 5. Bits 0x0020, 0x0080
	        // and 0x8000 of this word have no entry and add nothing.
	        if (0x0001 == (data_659 & 0x0001)) items.Add(   0 , "펌프");
	        if (0x0002 == (data_659 & 0x0002)) items.Add(   1 , "콤프1");
	        if (0x0004 == (data_659 & 0x0004)) items.Add(   2 , "INT1");
	        if (0x0008 == (data_659 & 0x0008)) items.Add(   3 , "LP1");
	        if (0x0010 == (data_659 & 0x0010)) items.Add(   4 , "LP1 불안정");
	        if (0x0040 == (data_659 & 0x0040)) items.Add(   5 , "HP1");
	        if (0x0100 == (data_659 & 0x0100)) items.Add(   6 , "응축팬1-1");
	        if (0x0200 == (data_659 & 0x0200)) items.Add(   7 , "응축팬1-2");
	        if (0x0400 == (data_659 & 0x0400)) items.Add(   8 , "토출1고온");
	        if (0x0800 == (data_659 & 0x0800)) items.Add(   9 , "콤프2");
	        if (0x1000 == (data_659 & 0x1000)) items.Add(  10 , "INT2");
	        if (0x2000 == (data_659 & 0x2000)) items.Add(  11 , "LP2");
	        if (0x4000 == (data_659 & 0x4000)) items.Add(  12 , "LP2 불안정");

	        // The second word, at register 337, continues the keys at 13 through 27. Bit 0x0002 is
	        // not tested here, so keys in this word step from bit 0x0001 straight to bit 0x0004.
	        ushort data_660 = CalAddress.mGetConverterAddrToUInt16(data, 337);
	        if (0x0001 == (data_660 & 0x0001)) items.Add(  13 , "HP2");
	        if (0x0004 == (data_660 & 0x0004)) items.Add(  14 , "응축팬2-1");
	        if (0x0008 == (data_660 & 0x0008)) items.Add(  15 , "응축팬2-2");
	        if (0x0010 == (data_660 & 0x0010)) items.Add(  16 , "토출2고온");
	        if (0x0020 == (data_660 & 0x0020)) items.Add(  17 , "WFS");
	        if (0x0040 == (data_660 & 0x0040)) items.Add(  18 , "저온");
	        if (0x0080 == (data_660 & 0x0080)) items.Add(  19 , "고온");
	        if (0x0100 == (data_660 & 0x0100)) items.Add(  20 , "탱크온도센서");
	        if (0x0200 == (data_660 & 0x0200)) items.Add(  21 , "탱크입수온도센서");
	        if (0x0400 == (data_660 & 0x0400)) items.Add(  22 , "탱크출수온도센서");
	        if (0x0800 == (data_660 & 0x0800)) items.Add(  23 , "저압1온도센서");
	        if (0x1000 == (data_660 & 0x1000)) items.Add(  24 , "토출1온도센서");
	        if (0x2000 == (data_660 & 0x2000)) items.Add(  25 , "저압2온도센서");
	        if (0x4000 == (data_660 & 0x4000)) items.Add(  26 , "토출2온도센서");
	        if (0x8000 == (data_660 & 0x8000)) items.Add(  27 , "탱크부하온도센서");

	        // The third word, at register 338, only has its lowest five bits mapped, to keys 28
	        // through 32. Any higher bit set in this word produces no item.
	        ushort data_661 = CalAddress.mGetConverterAddrToUInt16(data, 338);
	        if (0x0001 == (data_661 & 0x0001)) items.Add(  28 , "MC8NT 통신");
	        if (0x0002 == (data_661 & 0x0002)) items.Add(  29 , "SPG1 통신");
	        if (0x0004 == (data_661 & 0x0004)) items.Add(  30 , "SPG2 통신");
	        if (0x0008 == (data_661 & 0x0008)) items.Add(  31 , "유량계 통신");
	        if (0x0010 == (data_661 & 0x0010)) items.Add(  32 , "전력량계 통신");
            #endregion

            // The result equals the number of set bits that have a mapping. For example, words of
            // 0x0041, 0x0000 and 0x0001 give 3.
            return items.Count();
        }

        /// <summary>
        /// 해당 제어기가 운전중인지 확인
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">Data</param>
        /// <returns>true / false</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Converts register 340 into a byte offset in the buffer and tests bit 0 of the
            // register's second byte. RunControl writes to this same register, so the flag
            // reported here follows the run and stop command.
            int data_idx = CalAddress.mGetConverterAddressPos(340);
            if (0x0001 == (data[data_idx + 1] & 0x0001)) return true;
            else                 return false;
        }

        /// <summary>
        /// 해당 제어기가 Warning중인지 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int data_idx = CalAddress.mGetConverterAddressPos(336);

            // Any nonzero byte in the six bytes starting at register 336 counts as a warning, so
            // this also reports bits that CheckWarningData does not map to a named item.
            if (data[data_idx] > 0 || data[data_idx + 1] > 0 || data[data_idx + 2] > 0 || data[data_idx + 3] > 0 || data[data_idx + 4] > 0 || data[data_idx + 5] > 0)  return true;
            else return false;
        }

        /// <summary>
        /// function event handler for TrendLogging
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Holds one flag per trend slot, in the same order as the address array below. A slot
            // whose flag is false is not sampled this round.
            bool[] bValidData = new bool[14];

            // Register 415 acts as a set of condition bits that decide which readings are
            // meaningful at this moment. Bits 0x0001, 0x0002 and 0x0004 gate registers 211, 212
            // and 213; 0x0080 gates 218; 0x0010 gates 215; 0x0040 gates 217. Bit 0x0100 gates 309,
            // 310, 313 and 314 together.
            ushort data_cond = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 415);

            bValidData[0]  = (0x0001 == (data_cond & 0x0001));
            bValidData[1]  = (0x0002 == (data_cond & 0x0002));
            bValidData[2]  = (0x0004 == (data_cond & 0x0004));
            bValidData[3]  = (0x0080 == (data_cond & 0x0080));
            bValidData[4]  = (0x0100 == (data_cond & 0x0100));
            bValidData[5]  = (0x0100 == (data_cond & 0x0100));
            bValidData[6]  = (0x0010 == (data_cond & 0x0010));
            // Slots 7, 8, 12 and 13 (registers 222, 223, 254 and 255) are sampled on every call,
            // whatever register 415 holds.
            bValidData[7]  = true;
            bValidData[8]  = true;
            bValidData[9]  = (0x0100 == (data_cond & 0x0100));
            bValidData[10] = (0x0100 == (data_cond & 0x0100));
            bValidData[11] = (0x0040 == (data_cond & 0x0040));
            bValidData[12] = true;
            bValidData[13] = true;

            // This order must match SummaryTrendData, ExcelExportTemplate, GetTrendDataItems,
            // GetTrendDataItemAddress, ExcelPrintData and PrintLogData. Slot N in
            // loggingDataForStatus is always the Nth register of this list.
            ushort[] address = { 211, 212, 213, 218, 309, 310, 215, 222, 223, 313, 314, 217, 254, 255 };
            int count = 0;
            for (int loop = 0; loop < bValidData.Length; loop++)
            {
                if (bValidData[loop])
                {
                    // recent_data is indexed from register 200, because the first polling request
                    // starts there. Register 211 is therefore element 11. The raw value is scaled
                    // by 0.1, so a raw 253 becomes 25.3.
                    double value = ((double)controller.recent_data[address[loop] - 200]) * 0.1;
                    // A count of zero means the slot has no samples yet, so the first value seeds
                    // max, min and sum. Without this step, max and min would keep values left over
                    // from an earlier period.
                    if (controller.loggingDataForStatus[count].count == 0)
                    {
                        controller.loggingDataForStatus[count].max = value;
                        controller.loggingDataForStatus[count].min = value;
                        controller.loggingDataForStatus[count].sum = value;
                    }
                    else
                    {
                        if (value > controller.loggingDataForStatus[count].max)
                            controller.loggingDataForStatus[count].max = value;
                        if (value < controller.loggingDataForStatus[count].min)
                            controller.loggingDataForStatus[count].min = value;
                        controller.loggingDataForStatus[count].sum += value;
                    }
                    controller.loggingDataForStatus[count].count +=1;
                }
                else
                {
                    // When a reading becomes invalid, only the count is reset. The next valid
                    // sample then reseeds the slot, which drops everything gathered before the
                    // gap. Example: the sequence valid 20.0, valid 22.0, invalid, valid 21.0
                    // leaves max, min and sum all equal to 21.0, with a count of 1.
                    controller.loggingDataForStatus[count].count = 0;
                }
                // count advances in step with loop in both branches, so the flag, the address and
                // the statistics slot always refer to the same position.
                count += 1;
            }
        }

        /// <summary>
        /// function event handler for TrendLogging Summary
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            int count = 0;
            ushort[] address = { 211, 212, 213, 218, 309, 310, 215, 222, 223, 313, 314, 217, 254, 255 };
            for (int loop = 0; loop < address.Length; loop++)
            {
                // Slots that gathered no samples in the period are skipped. The returned
                // TrendLogItems can therefore hold fewer than fourteen entries, and each entry is
                // identified by its register address, not by its position.
                if (controller.loggingDataForStatus[count].count > 0)
                {
                    max = controller.loggingDataForStatus[count].max;
                    max = Math.Round(max, 1);
                    min = controller.loggingDataForStatus[count].min;
                    min = Math.Round(min, 1);
                    // The average is sum divided by count, rounded to one decimal place. Example:
                    // samples 25.3, 25.5 and 25.1 give a sum of 75.9, a count of 3 and an average
                    // of 25.3.
                    avg = controller.loggingDataForStatus[count].sum / controller.loggingDataForStatus[count].count;
                    avg = Math.Round(avg, 1);
                    // Passes the register address, then max, avg and min in that order. The last
                    // two arguments are fixed for every item.
                    trendItems.AddTrendItem(address[loop], max, avg, min, 0.0, false);
                }
                count += 1;
            }

            // Clearing the accumulation and restarting first_data_logging_time here marks the
            // start of the next period. Samples taken after this call belong to the next summary
            // only.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Each controller block takes fourteen columns starting at datum, and datum is advanced
        /// only when layout and data succeed, so a failed block is overwritten by the next one.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from either step is caught and reported as false. An exception
            // includes a log array shorter than the report's record count. In that case datum is
            // not advanced, so the next controller's block reuses the same columns.
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 14;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pairs each column label with its register, in the same fourteen-item order used by the
        /// trend slots and the report columns.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems("탱크온도", (ushort)211),
                new ExcelTrenditems("탱크입수온도", (ushort)212),
                new ExcelTrenditems("탱크출수온도", (ushort)213),
                new ExcelTrenditems("탱크부하온도", (ushort)218),
                new ExcelTrenditems("입구1온도", (ushort)309),
                new ExcelTrenditems("출구1온도", (ushort)310),
                new ExcelTrenditems("토출1온도", (ushort)215),
                new ExcelTrenditems("고압1", (ushort)222),
                new ExcelTrenditems("저압1", (ushort)223),
                new ExcelTrenditems("입구2온도", (ushort)313),
                new ExcelTrenditems("출구2온도", (ushort)314),
                new ExcelTrenditems("토출2온도", (ushort)217),
                new ExcelTrenditems("고압2", (ushort)254),
                new ExcelTrenditems("저압2", (ushort)255)
            });
            return group;
        }

        /// <summary>
        /// Draws one controller's block starting at column datum. Row 4 holds the title across
        /// fourteen columns. Rows 5 and 6 hold one merged header per column. Rows 7 to 6 plus
        /// DAILY_REPORT_TOTAL_RECORD_COUNT are the data rows that the private ExcelPrintData fills.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet draws nothing. The public ExcelPrintData still advances datum and
            // returns true in that case.
            if (ws == null) return;
            int x = 0;
            string address = string.Empty;

            // The EPPlus GetAddress(fromRow, fromCol, toRow, toCol) range covers row 4 from column
            // datum to datum plus 13. Merging it lets the controller name be centred across the
            // whole block.
            x = datum + 13;
            address = ExcelCellBase.GetAddress(4, datum, 4, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            x = datum;
            // Each header cell merges rows 5 and 6 of a single column. The header order here must
            // match the register order used by the private ExcelPrintData, because the data is
            // placed purely by column position.
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크온도");

            x = datum + 1;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크입수온도");

            x = datum + 2;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크출수온도");

            x = datum + 3;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크부하온도");

            x = datum + 4;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입구1온도");

            x = datum + 5;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "출구1온도");

            x = datum + 6;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출1온도");

            x = datum + 7;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압1");

            x = datum + 8;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압1");

            x = datum + 9;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입구2온도");

            x = datum + 10;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "출구2온도");

            x = datum + 11;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출2온도");

            x = datum + 12;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압2");

            x = datum + 13;
            address = ExcelCellBase.GetAddress(5, x, 6, x);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압2");


            x = datum + 13;
            // Draws a thin frame around the whole block, from row 4 to the last data row. With N
            // records, the data rows are 7 to 6 plus N. The frame also supplies the outer right
            // edge of the last column and the bottom edge of the last row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, x), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, x), ExcelBorderStyle.Thin);

            x = datum + 13; //row
            // Row 5 gets thin top and bottom lines, which separate the title from the headers.
            // Here x is a column index, the block's last column.
            address = ExcelCellBase.GetAddress(5, datum, 5, x);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            x = datum; //row
            // Adds right borders to the first thirteen columns only, datum to datum plus 12. The
            // fourteenth column's right edge comes from the frame drawn above. The x++ inside the
            // call uses the current column and then moves to the next one.
            for (int loop = 0; loop < 13; loop++)
            {
                address = ExcelCellBase.GetAddress(5, x, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, x++);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            x = datum + 13;
            // Dotted lines go under data rows 7 to 5 plus N, which is one fewer than the number of
            // records. The last data row's bottom edge is the thin frame line.
            for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; loop++)
            {
                address = ExcelCellBase.GetAddress(loop + 7, datum, loop + 7, x);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the daily averages: one column per register, one sheet row per record. A null
        /// worksheet or a null log leaves the block empty without raising an error.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            // Despite its name, row holds the column index. It starts at datum and moves one
            // column to the right for each register.
            int row = 0;
            string address = string.Empty;

            row = datum;
            // A register missing from the log leaves its column blank. row is still advanced after
            // the block, so later registers stay under their own headers.
            if (logValues.ContainsKey(211))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(211, out refValues))
                {
                    if (refValues != null)
                    {
                        // Reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT entries. A shorter array
                        // throws, and the public wrapper reports that throw as a false return.
                        // Entries whose bSet is false leave their cell empty.
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                // Record index loop maps to sheet row loop plus 7, the first row
                                // below the two header rows. Example: record 0 goes to row 7 and
                                // record 5 to row 12.
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            // Moves to the next column for register 212. Every register block ends with this same
            // step, whether or not it wrote anything.
            row++;

            if (logValues.ContainsKey(212))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(212, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(213))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(213, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(218))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(218, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(309))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(309, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(310))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(310, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(215))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(215, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(222))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(222, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(223))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(223, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(313))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(313, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(314))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(314, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(217))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(217, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(254))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(254, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
            row++;

            // Register 255 is the last of the fourteen, so it lands in column datum plus 13, under
            // the last header drawn by ExcelBaseLayout.
            if (logValues.ContainsKey(255))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(255, out refValues))
                {
                    if (refValues != null)
                    {
                        for (int loop = 0; loop < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; loop++)
                        {
                            if (refValues[loop].bSet)
                            {
                                address = ExcelCellBase.GetAddress(loop + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, refValues[loop].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// function event handler for TrendLogging
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list, matching CheckWarningData's convention.
            if (items == null)
                return -1;

            items.Clear();

            // Labels are added in trend-slot order, so index i of this list matches
            // GetTrendDataItemAddress(i) and slot i of loggingDataForStatus.
            items.Add("탱크온도");
            items.Add("탱크입수온도");
            items.Add("탱크출수온도");
            items.Add("탱크부하온도");
            items.Add("입구1온도");
            items.Add("출구1온도");
            items.Add("토출1온도");
            items.Add("고압1");
            items.Add("저압1");

            items.Add("입구2온도");
            items.Add("출구2온도");
            items.Add("토출2온도");
            items.Add("고압2");
            items.Add("저압2");
            // The result is always 14 for a non-null list.
            return items.Count();
        }

        /// <summary>
        /// Maps a trend index to its register. Any index outside 0 to 13 returns 0xFFFF, which
        /// callers can use to detect an invalid index.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            switch (index)
            {
                //탱크온도
                case 0: address = 211; break;
                //탱크입수온도
                case 1: address = 212; break;
                //탱크출수온도
                case 2: address = 213; break;
                //탱크부하온도
                case 3: address = 218; break;
                //입수1온도
                case 4: address = 309; break;
                //출수1온도
                case 5: address = 310; break;
                //토출1온도
                case 6: address = 215; break;
                //고압1
                case 7: address = 222; break;
                //저압1
                case 8: address = 223; break;

                //입수2온도
                case 9: address = 313; break;
                //출수2온도
                case 10: address = 314; break;
                //토출2온도
                case 11: address = 217; break;
                //고압2
                case 12: address = 254; break;
                //저압2
                case 13: address = 255; break;
            }

            return address;
        }

        /// <summary>
        /// ParameterView 의  Value를 행에 넣기
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Registers that appear in no case below return an empty string. A caller can
            // therefore use an empty result to mean "not a tracked setting".
            string outputString = string.Empty;
            switch (address)
            {
                // In this group, a value of 0 is shown as the Res2Str "unused" text, and anything
                // else is shown as the number followed by its unit. Example: value 5 with unit
                // "min" gives "name  changed : 5min", with Res2Str supplying the translated words.
                case 246:
                case 252:
                case 278: //축열식전열기2압축설정
                case 347: //퇴상운전1일1회
                case 348: //퇴상운전2간격
                case 350: //퇴상운전2시간
                case 351: //퇴상운전2온도                    
                case 362: //계속운전스케쥴우선순위설정
                case 363: //냉각운전스케쥴우선순위설정
                case 364: //난방운전스케쥴우선순위설정
                case 366: //운전모드설정1
                case 367: //운전모드설정2
                case 368: //운전모드설정3
                case 370: //운전모드설정4
                case 379: //운전모드설정5
                case 390: //타이머1RUNStopTime설정
                case 391: //타이머2RunStop설정
                case 392: //타이머2설정
                case 393: //타이머3설정
                case 394: //타이머4설정
                case 395: //타이머5설정
                case 396: //타이머6설정
                case 397: //타이머7설정
                case 398: //타이머8설정
                case 399: //타이머9설정
                case 400: //타이머10설정
                case 401: //타이머11설정
                case 402: //타이머12설정
                case 403: //타이머13설정
                case 404: //타이머14설정
                case 405: //타이머15설정
                case 406: //타이머16설정
                case 407: //타이머17설정
                case 444: //제상운전(1)5입출온도차설정
                case 484: //압력설정
                case 488: //배수운전제어기1설정
                    if (value == 0.0) outputString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else outputString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These are two-state settings: 0 and 1 select the Res2Str "cooling" and "heating"
                // texts. Any other value falls to the unknown form, which is built with
                // Res2Str("unknown").
                case 341: //터미널출력설정4
                case 357: //터미널출력설정7
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // These are on and off settings: 0 maps to "unused" and 1 to "used". The fallback
                // is the same unknown form as above.
                case 354: //터미널출력설정
                case 470: //냉난방
                case 471: //급속냉각
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // This is a three-state setting. The third state (value 2) uses a literal string
                // instead of a Res2Str lookup, so its text is the same in every language.
                case 483: //입구온도
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 2.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "압력2");
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // Values 0, 1 and 2 choose the "sequencial", "runtime" and "simultaneous" resource
                // keys. Any other value gives the unknown form.
                case 356: //순차
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    else if (value == 2.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                    else  outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // Value 0 maps to "run" and value 1 to "stop2".
                case 358: //봉인허용설정
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // Unlike the other cases, the keys passed to Res2Str here are the Korean column
                // labels themselves. The resource table must contain those keys for the text to
                // resolve.
                case 441:  //터미널출력설정
                    if(value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("탱크입수온도"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("탱크출수온도"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // Values 0, 1 and 2 map to "unused", "step1" and "step2".
                case 380: //보온설정
                case 381:
                case 410: //보온설정
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // Values 0, 1 and 2 map to "unused", "always" and "run".
                case 440: //보온터미널출력설정
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else if (value == 2.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // Here -10.1 is the marker for "unused", and every other value is printed with its
                // unit. The test is an exact double comparison, so the value must arrive exactly
                // as -10.1.
                case 371:
                case 373:
                case 375:
                case 377:
                    if (value == -10.1) outputString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else outputString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same scheme as the group above, but the marker for "unused" is -20.1.
                case 476:
                case 478:
                    if (value == -20.1) outputString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else outputString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same scheme again, with -30.1 as the marker for "unused".
                case 408:
                case 409:
                    if (value == -30.1) outputString = String.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else outputString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Values 0 and 1 map to "manual" and "auto".
                case 241:
                case 273: //터미널출력설정3
                case 353: //터미널출력설정2
                    if (value == 0.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1.0) outputString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else outputString = String.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;

                // This group has no special values: every change is reported as the number
                // followed by its unit.
                case 234:
                case 235:
                case 244:
                case 248:
                case 250:
                case 251:
                case 257:
                case 266: //제1압축기 운전모드
                case 267: //제2압축기 운전모드
                case 276: //제2설정(SV 타이머/온도, 출구/입구 온도)운전
                case 279: //TPP설정운전
                case 280: //히터/팬 콘트롤
                case 282: //배수운전설정
                case 284: //자동동결방지운전1
                case 342: //제상운전(1)설정운전1
                case 343: //제상운전(1)시작조건2
                case 344: //제상운전(1)시작조건3
                case 345: //제상운전(1)종료조건1
                case 365: //운전스케쥴설정
                case 369: //타이머운전설정1
                case 372: //운전제어기설정1
                case 374: //운전제어기설정2
                case 376: //운전제어기설정3
                case 378: //운전제어기설정4
                case 382: //바이메탈 운전설정1
                case 383: //바이메탈 운전설정(입수)
                case 384: //바이메탈 운전설정(출수)
                case 385: //전열재 운전설정1
                case 386: //전열재 운전설정(입수)
                case 387: //전열재 운전설정(출수)
                case 442: //보온운전설정1
                case 443: //제상운전(1)설정4
                case 445: //냉수펌프제어설정1
                case 446: //냉수펌프제어설정2
                case 447: //냉수펌프제어설정3
                case 472: //급속냉각설정1
                case 473: //급속냉각설정2
                case 474: //급속냉각설정3
                case 475: //급속냉각설정4
                case 477: //합비운전설정3
                case 479: //합비운전설정5
                case 480: //합비운전설정6
                case 481: //합비운전설정7
                case 482: //합비운전설정8
                case 485: //강제운전설정1
                case 486: //강제운전설정2
                case 487: //강제운전설정3
                case 489: //배수운전제어기2설정
                    outputString = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return outputString;
        }

        /// <summary>
        /// 데이터에 대한 폴링 횟수를 반환
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Three requests make up one polling cycle. This count must match the three indexes
            // that GetPollingData accepts and the three stages of CheckRecvData.
            return 3;
        }

        /// <summary>
        /// 폴링 하는 방식 결정
        /// </summary>
        /// <returns>폴링 Data</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // crc16 is reused as a scratch byte array, both for the register fields and for the
            // checksum.
            byte[] crc16 = null;
            ushort calc_crc = 0;

            // Builds an 8-byte request: ID, function code 0x03, start register, register count,
            // then checksum. Example for ID 1: the bytes are 01 03 00 C8 00 78, followed by the
            // two CRC bytes, because 200 is 0x00C8 and 120 is 0x0078.
            if (index == 0)
            {
                byte[] SendPacket = new byte[8];

                SendPacket[0] = id;        //ID
                SendPacket[1] = 0x03;                   //Function
                //Address
                ushort a_add = (ushort)200;          //Register 번지
                // On a little-endian host, BitConverter puts the low byte at index 0. Taking index
                // 1 first therefore writes the register number high byte first.
                crc16 = BitConverter.GetBytes(a_add);
                SendPacket[2] = crc16[1]; SendPacket[3] = crc16[0];
                //Length
                a_add = (ushort)120;          //Read Length
                crc16 = BitConverter.GetBytes(a_add);
                SendPacket[4] = crc16[1]; SendPacket[5] = crc16[0];
                //crc16
                calc_crc = CRC.GetCRC16(SendPacket, 6);
                crc16 = BitConverter.GetBytes(calc_crc);
                SendPacket[6] = crc16[1]; SendPacket[7] = crc16[0];

                return SendPacket;
            }
            else if (index == 1)
            {
                // The second request reads 119 registers starting at 320 (0x0140 and 0x0077), so
                // it covers registers 320 to 438, directly after the first block.
                byte[] SendPacket = new byte[8];

                SendPacket[0] = id;        //ID
                SendPacket[1] = 0x03;                   //Function
                //Address
                ushort a_add = (ushort)320;          //Register 번지
                crc16 = BitConverter.GetBytes(a_add);
                SendPacket[2] = crc16[1]; SendPacket[3] = crc16[0];
                //Length
                a_add = (ushort)119;          //Read Length
                crc16 = BitConverter.GetBytes(a_add);
                SendPacket[4] = crc16[1]; SendPacket[5] = crc16[0];
                //crc16
                calc_crc = CRC.GetCRC16(SendPacket, 6);
                crc16 = BitConverter.GetBytes(calc_crc);
                SendPacket[6] = crc16[1]; SendPacket[7] = crc16[0];

                return SendPacket;
            }
            else if (index == 2)
            {
                // The third request reads 93 registers starting at 439 (0x01B7 and 0x005D), so it
                // covers registers 439 to 531. The three blocks together span 200 to 531 with no
                // gap.
                byte[] SendPacket = new byte[8];

                SendPacket[0] = id;        //ID
                SendPacket[1] = 0x03;                   //Function
                //Address
                ushort a_add = (ushort)439;          //Register 번지
                crc16 = BitConverter.GetBytes(a_add);
                SendPacket[2] = crc16[1]; SendPacket[3] = crc16[0];
                //Length
                a_add = (ushort)93;          //Read Length
                crc16 = BitConverter.GetBytes(a_add);
                SendPacket[4] = crc16[1]; SendPacket[5] = crc16[0];
                //crc16
                calc_crc = CRC.GetCRC16(SendPacket, 6);
                crc16 = BitConverter.GetBytes(calc_crc);
                SendPacket[6] = crc16[1]; SendPacket[7] = crc16[0];

                return SendPacket;
            }
            // Indexes other than 0, 1 and 2 produce no request.
            return null;
        }

        /// <summary>
        /// 수신된 데이터에 대한 처리방식 결정
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount shows which reply in the cycle is expected next. Each expected
            // length is a 3-byte header, plus two bytes per requested register, plus a 2-byte
            // checksum.
            if (controller.DataBufferingCount == 0)
            {
                // 245 is 3 + 120×2 + 2. The first reply is stored from offset 0 with only the
                // checksum dropped, so the buffer begins with the header followed by the data for
                // registers 200 to 319.
                if (length == 245)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // 243 is 3 + 119×2 + 2. Starting at offset 3 with length minus 5 bytes strips both
                // the header and the checksum, which leaves the 238 data bytes for registers 320
                // to 438.
                if (length == 243)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 191 is 3 + 93×2 + 2. This reply is copied from offset 3 to the end of the frame,
                // 188 bytes in all. A reply of any other length at any stage clears the buffer, so
                // the whole cycle has to start again.
                if (length == 191)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // Only the third accepted reply returns true, which signals that the buffer
                    // now holds one complete cycle.
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // False means either a partial cycle that is still being collected, or a reply that
            // was rejected.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Fourteen columns, each 70 pixels wide, give 980.
            return 70 * 14;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The page starts at y = 70. The layout is a 30-pixel title row, two 20-pixel header
            // rows, then one 20-pixel row per record.
            int y_offset = 70;
            int page_width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, page_width, 30, mSFAlignmentCenter);
            // The first header row places one label per column, at 70-pixel steps from leftOffset,
            // in the fourteen-register order.
            y_offset += 30;
            //1-----------------------------------------------------------------------------------
            DrawTextWithRect("탱크온도", g, mNormalFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("탱크입수온도", g, mNormalFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("탱크출수온도", g, mNormalFont, leftOffset + 70 * 2, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("탱크부하온도", g, mNormalFont, leftOffset + 70 * 3, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("입구1온도", g, mNormalFont, leftOffset + 70 * 4, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구1온도", g, mNormalFont, leftOffset + 70 * 5, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출1온도", g, mNormalFont, leftOffset + 70 * 6, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압1", g, mNormalFont, leftOffset + 70 * 7, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("저압1", g, mNormalFont, leftOffset + 70 * 8, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("입구2온도", g, mNormalFont, leftOffset + 70 * 9, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구2온도", g, mNormalFont, leftOffset + 70 * 10, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출2온도", g, mNormalFont, leftOffset + 70 * 11, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("고압2", g, mNormalFont, leftOffset + 70 * 12, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect("저압2", g, mNormalFont, leftOffset + 70 * 13, y_offset, 70, 20, mSFAlignmentCenter);

            // The second header row repeats the Res2Str "measure" caption under each of the
            // fourteen columns.
            y_offset += 20;
            //2-----------------------------------------------------------------------------------
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 70 * 2, y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 3), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 4), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 5), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 6), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 7), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 8), y_offset, 70, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 9), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 10), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 11), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 12), y_offset, 70, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (70 * 13), y_offset, 70, 20, mSFAlignmentCenter);

            // The data rows start here, below the title and the two header rows, at 70 + 30 + 20 +
            // 20 = 140 pixels.
            y_offset += 20;

            // leftOffset is a by-value parameter, so moving it 70 pixels after each column does
            // not affect the caller. Passing false selects the single-column layout in
            // PrintLogDataItem.
            PrintLogDataItem(g, 211, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 212, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 213, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 218, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 309, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 310, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 215, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 222, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 223, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 313, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 314, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 217, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 254, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 70;
            // The last column, register 255, starts at leftOffset + 70×13, so the whole row spans
            // exactly GetPrintPageWidth.
            PrintLogDataItem(g, 255, logValues, leftOffset, y_offset, false, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so the caller receives a view
            // that is ready to display.
            BaseDetailView view = new DetailView.DV_AHHitPumpDDC470SSTECHV120(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// ControllerList에 보일 ControllerItem 
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The item starts with placeholder texts of "-0℃". These stay until
            // UpdateUIForControllerItem writes real readings.
            XControls.SolralinKimchiControllerItem item = new XControls.SolralinKimchiControllerItem(controller.ConverterID, controller.ID, controller.Name, "탱크온도", "-0℃", "탱크입수온도", "-0℃", "탱크출수온도", "-0℃", "입구1", "-0℃", 7, "출구1", "-0℃", "입구2", "-0℃", "출구2", "-0℃", false, false, false);
            // All seven values start hidden. Each one becomes visible only after an update finds
            // its condition bit set in register 415.
            item.IsShowValue1 = false;
            item.IsShowValue2 = false;
            item.IsShowValue3 = false;
            item.IsShowValue4 = false;
            item.IsShowValue5 = false;
            item.IsShowValue6 = false;
            item.IsShowValue7 = false;
            // The border colour is given as an ARGB hex string.
            item.IsBarderCollor = "#FF2A2A2A";

            return item;
        }

        /// <summary>
        /// NoReply일 경우, controllerItem만 Update
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // The as-cast yields null for any other item type, and such items are left unchanged.
            XControls.SolralinKimchiControllerItem controllerItem = item as XControls.SolralinKimchiControllerItem;
            if (controllerItem != null)
            {
                controllerItem.InitDataForNoReply();
            }
        }

        /// <summary>
        /// ControllerList의 ControllerItem Update
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            XControls.SolralinKimchiControllerItem controllerItem = item as XControls.SolralinKimchiControllerItem;
            // Returns without touching anything when the item is not of the expected type,
            // including the running, warning and connected flags below.
            if (controllerItem == null) return;
            short value = 0;

            //1
            value = CalAddress.mGetConverterAddrToInt16(packet, 211);
            // Registers are read as signed 16-bit values, so negative temperatures are kept. They
            // are then scaled by 0.1 and formatted with one decimal place. Example: a raw value of
            // -15 shows as "-1.5℃".
            controllerItem.Value1Current = string.Format("{0:F1}℃", (value * 0.1));
            // The value is shown only when bit 0x0001 of register 415 is set. This is the same bit
            // TrendDataLogging uses to decide whether register 211 is sampled.
            bool is1 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0001) == 0);
            if (is1)
                controllerItem.IsShowValue1 = false;
            else
                controllerItem.IsShowValue1 = true;
            
            //2.
            value = CalAddress.mGetConverterAddrToInt16(packet, 212);
            controllerItem.Value2Current = string.Format("{0:F1}℃", (value * 0.1));
            // Bit 0x0002 of register 415 controls the second value, matching the trend gating for
            // register 212.
            bool is2 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0002) == 0);
            if (is2)
                controllerItem.IsShowValue2 = false;
            else
                controllerItem.IsShowValue2 = true;

            //3
            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            controllerItem.Value3Current = string.Format("{0:F1}℃", (value * 0.1));
            // Bit 0x0004 of register 415 controls the third value, matching the trend gating for
            // register 213.
            bool is3 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0004) == 0);
            if (is3)
                controllerItem.IsShowValue3 = false;
            else
                controllerItem.IsShowValue3 = true;

            //4
            value = CalAddress.mGetConverterAddrToInt16(packet, 309);
            controllerItem.Value4Current = string.Format("{0:F1}℃", (value * 0.1));
            // Values 4 to 7 (registers 309, 310, 313 and 314) all depend on bit 0x0100. They are
            // shown or hidden together, just as they are sampled together for trends.
            bool is4 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0100) == 0);
            if (is4)
                controllerItem.IsShowValue4 = false;
            else
                controllerItem.IsShowValue4 = true;

            //5
            value = CalAddress.mGetConverterAddrToInt16(packet, 310);
            controllerItem.Value5Current = string.Format("{0:F1}℃", (value * 0.1));
            bool is5 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0100) == 0);
            if (is5)
                controllerItem.IsShowValue5 = false;
            else
                controllerItem.IsShowValue5 = true;

            //6
            value = CalAddress.mGetConverterAddrToInt16(packet, 313);
            controllerItem.Value6Current = string.Format("{0:F1}℃", (value * 0.1));
            bool is6 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0100) == 0);
            if (is6)
                controllerItem.IsShowValue6 = false;
            else
                controllerItem.IsShowValue6 = true;
            
            //7
            value = CalAddress.mGetConverterAddrToInt16(packet, 314);
            controllerItem.Value7Current = string.Format("{0:F1}℃", (value * 0.1));
            bool is7 = ((CalAddress.mGetConverterAddrToInt16(packet, 415) & 0x0100) == 0);
            if (is7)
                controllerItem.IsShowValue7 = false;
            else
                controllerItem.IsShowValue7 = true;

            // The running and warning flags are copied from the controller rather than decoded
            // from this packet. Their freshness therefore depends on when the controller's own
            // flags were last set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // The item is marked connected because a packet was received. The no-reply path goes
            // through NoReplyForControllerItem instead.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are not specific to this controller type. They go to the shared
            // floor-plan processor.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Changes register 340, the same register that CheckControllerIsRunning reads. "Run"
            // and "Stop" are passed as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 340, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        private void PrintLogDataItem(Graphics g, ushort address, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup, int PageNo)
        {
            // Every page shows DAILY_REPORT_RECORD_COUNT_PER_PAGE records, except the page
            // numbered DAILY_REPORT_PAGE_COUNT, which uses the final-page count instead.
            int recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Page numbers are treated as 1-based here and turned into 0-based. Page 0 stays 0, so
            // pages 0 and 1 both start at the first record.
            if (PageNo != 0)
                PageNo--;

            // Every earlier page is assumed to be a full page. Example: with P records per page,
            // page 3 starts at index 2×P, and the final page starts at (DAILY_REPORT_PAGE_COUNT −
            // 1)×P.
            int pageStart = PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // A register missing from the log still draws empty boxes, in the else branch. This
            // keeps the printed grid complete and keeps each later column aligned with its header.
            if (logValues.ContainsKey(address))
            {
                LogValue[] refValues = null;
                if (logValues.TryGetValue(address, out refValues))
                {
                    if (refValues != null)
                    {
                        // With bUseSetup, each record takes two 70-pixel cells: the guide value on
                        // the left and the average on the right. PrintLogData always passes false,
                        // so its columns stay 70 pixels wide.
                        if (bUseSetup)
                        {
                            for (int loop = 0; loop < recordCount; loop++)
                            {
                                // Reads indexes pageStart to pageStart + recordCount − 1. The log
                                // array must be at least that long, or an exception is raised
                                // during printing.
                                if (refValues[loop + pageStart].bSet)
                                {
                                    DrawTextWithRect(refValues[loop + pageStart].guide.ToString(), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
                                    DrawTextWithRect(refValues[loop + pageStart].avg.ToString(), g, mTimeFont, leftOffset + 70, y_offset, 70, 20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    // Unset records are drawn as empty boxes, so every row of the
                                    // grid is outlined even where there is no reading.
                                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 70, y_offset, 70, 20);
                                }
                                // Each record moves down one 20-pixel row, whether or not it had a
                                // value.
                                y_offset += 20;
                            }
                        }
                        else
                        {
                            for (int loop = 0; loop < recordCount; loop++)
                            {
                                if (refValues[loop + pageStart].bSet)
                                {
                                    DrawTextWithRect(refValues[loop + pageStart].avg.ToString(), g, mTimeFont, leftOffset, y_offset, 70, 20, mSFAlignmentCenter);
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
                if (bUseSetup)
                {
                    for (int loop = 0; loop < recordCount; loop++)
                    {
                        g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                        g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 70, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
                else
                {
                    // With no log for this register, the column is drawn as recordCount empty
                    // boxes, one per row.
                    for (int loop = 0; loop < recordCount; loop++)
                    {
                        g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y_offset, 70, 20);
                        y_offset += 20;
                    }
                }
            }
        }
    }

}
