/*
 * Adapts a fan controller that reports a temperature and two fan outputs to the shared
 * process-protocol interface, through one lazily created shared instance. Raw packet bytes are
 * read at fixed register addresses to decide running, warning and alarm state, to fill the list
 * row, and to build the records that ExportICTData returns. TrendDataLogging adds samples from
 * controller.recent_data into three slots of loggingDataForStatus. SummaryTrendData then reduces
 * those slots to max, average and min under addresses 213, 210 and 211, and empties the buffer.
 * Those same three addresses, always in that order, key the log columns written by the daily Excel
 * sheet and the printed page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Timers;

using Util;
using Common;
using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Drawing.Drawing2D;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    class PT_FanControlController_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the alarm list, in the order CheckWarningData decodes the alarm bits.
        /// </summary>
        private enum WARNING_FAN_CONTROLLER
        {
            /// <summary>
            /// The values 0 to 4 are the dictionary keys CheckWarningData adds, so each alarm can
            /// appear at most once per call.
            /// </summary>
            TEMPER_SENSOR_ALAARM, LOW_TEMPERATURE_1, HIGH_TEMPERATURE_1, LOW_TEMPERATURE_2, HIGH_TEMPERATURE_2,
        }

        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference from the unlocked check also
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_FanControlController_V100 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the first null test skips the lock once the instance exists, and
        /// the second test inside the lock stops two racing threads from each creating one.
        /// </summary>
        public static PT_FanControlController_V100 Instance()
        {
            if(_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_FanControlController_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to the given register address, as "item
        /// changed : value". Addresses that are not listed, and values a case does not handle, give
        /// an empty string.
        /// </summary>
        public String GetControllingString(Controller controller, String itemName, String itemUnit, ushort address, double value)
        {
            String strBuf = String.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is shown followed by its unit, for example 25
                // and "℃" give "25℃".
                case 223: case 224: case 225: case 226: case 227: case 233: case 237: 
                case 238: case 239: case 240: case 241: case 247: case 250: case 256: 
                    strBuf = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                // For these addresses the value -21 means the setting is switched off, so "unused"
                // is shown instead of a number. Any other value, including 0, is printed with its
                // unit.
                case 228: case 229: case 230: case 242: case 243: case 244:
                    if (value == -21)
                        strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strBuf = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here 0 rather than -21 means the setting is off.
                case 231: case 245: case 251: case 252:
                    if (value == 0)
                        strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strBuf = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off flags: 0 maps to "unused" and 1 to "used". Any other value falls through
                // and leaves the string empty.
                case 222: case 232: case 236: case 246: case 255: //T/F
                    if (value == 0) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 254:
                    if (value == 0) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("a_cp"));
                    else if (value == 1) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("b_cp"));
                    break;
                // The stored value is an index into the serial speed list, so 2 gives "38400bps".
                // Indexes outside 0 to 4 give an empty string.
                case 253:
                    if (value == 0) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "9600bps");
                    else if (value == 1) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "19200bps");
                    else if (value == 2) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "38400bps");
                    else if (value == 3) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "57600bps");
                    else if (value == 4) strBuf = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "115200bps");
                    break;
                default: break;
            }

            return strBuf;
        }

        /// <summary>
        /// Fills items with one entry per alarm bit set in the low bits of the byte after the
        /// position of address 220, and returns how many were added. It returns -1 only when items
        /// is null. The dictionary is cleared first, so earlier results never carry over.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, String> items)
        {
            if (items == null) return -1;

            items.Clear();
            // Converts register address 220 into a byte offset within the packet. The alarm bits
            // are then read from the next byte, index + 1.
            int index = Util.CalAddress.mGetConverterAddressPos((UInt16)220);

            // Example: if that byte is 0x05, masks 1 and 4 match, so the temperature sensor alarm
            // and high temperature 1 are added, and the call returns 2.
            if ((data[index + 1] & 1) > 0)
                items.Add((int)WARNING_FAN_CONTROLLER.TEMPER_SENSOR_ALAARM, Res2Str("temp_sensor"));
            if ((data[index + 1] & 2) > 0)
                items.Add((int)WARNING_FAN_CONTROLLER.LOW_TEMPERATURE_1, Res2Str("low_temper1"));
            if ((data[index + 1] & 4) > 0)
                items.Add((int)WARNING_FAN_CONTROLLER.HIGH_TEMPERATURE_1, Res2Str("high_temper1"));
            // Bit 8 and bit 16 are the second low and high temperature alarms, each with its own
            // key, so they can be set together with the first ones.
            if ((data[index + 1] & 8) > 0)
                items.Add((int)WARNING_FAN_CONTROLLER.LOW_TEMPERATURE_2, Res2Str("low_temper2"));
            if ((data[index + 1] & 16) > 0)
                items.Add((int)WARNING_FAN_CONTROLLER.HIGH_TEMPERATURE_2, Res2Str("high_temper2"));

            return items.Count();
        }


        /// <summary>
        /// Running state is mask 2 of the byte after the position of address 219, the same address
        /// RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos((UInt16)219);

            if ((data[index + 1] & 2) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Checks every byte from the position of address 220 through three bytes after it, so any
        /// non-zero bit there counts as a warning. This covers more than the five bits
        /// CheckWarningData names.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos((UInt16)220);
            if (data[index] > 0 || data[index + 1] > 0 || data[index + 2] > 0 || data[index + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// Appends one sample per trend slot. Slot order 0, 1 and 2 must match the slots
        /// SummaryTrendData reads as temperature, fan 1 and fan 2. The recent_data indices used
        /// here are the addresses used elsewhere, less 200.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val;
            int index = 0;

            // The temperature is held in tenths, so a raw 253 is logged as 25.3.
            val = controller.recent_data[13] * 0.1;
            controller.loggingDataForStatus[index].AddValue(val, true);
            
            index++;
            // When recent_data[22] is zero, the fan 1 slot is emptied instead of getting a sample,
            // so no fan 1 trend is produced for this period.
            if (controller.recent_data[22] == 0)
            {
                controller.loggingDataForStatus[index].Clear();
            }
            else
            {
                val = controller.recent_data[10];
                controller.loggingDataForStatus[index].AddValue(val, true);
            }

            index++;
            // Same rule for fan 2, gated by recent_data[36].
            if (controller.recent_data[36] == 0)
            {
                controller.loggingDataForStatus[index].Clear();
            }
            else
            {
                val = controller.recent_data[11];
                controller.loggingDataForStatus[index].AddValue(val, true);
            }
        }

        /// <summary>
        /// Reduces each non-empty logging slot to one trend item, with max, average and min each
        /// rounded to one decimal. A slot with no samples adds no item, which avoids dividing by a
        /// zero count. Clearing the buffer and resetting first_data_logging_time at the end starts
        /// the next logging period, so each sample is summarised only once.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;

            TrendLogItems listTrendLogData = new TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // Example: three samples whose sum is 75.5 give 25.1666…, stored as 25.2 after
                // rounding.
                avg = ((double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                // Slot 0 is reported under address 213, the same address the Excel and print code
                // look up for temperature.
                listTrendLogData.AddTrendItem(213, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                listTrendLogData.AddTrendItem(210, max, avg, min);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count);
                avg = Math.Round(avg, 1);
                listTrendLogData.AddTrendItem(211, max, avg, min);
            }

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return listTrendLogData; 
        }

        /// <summary>
        /// Writes this controller's three-column block to the daily sheet, starting at column
        /// datum. On success it moves datum three columns to the right so the next controller's
        /// block sits beside it. Any exception is swallowed and reported as false, and datum then
        /// keeps its old value.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
	        try
	        {
		        ExcelBaseLayoutForDaily (worksheet, datum, controller.Name);
		        ExcelPrintDataForDaily (worksheet, datum, log);
		        datum = datum + 3;
	        }
	        catch { return false; }
	        return true;
        }

        /// <summary>
        /// Column labels and log addresses, listed in the same order as the sheet, the printout and
        /// GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrenditems[] items = {
                                                           new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), (ushort)213),
                                                           new Common.ExcelDraw.ExcelTrenditems(Res2Str("fan1_out"), (ushort)210),
                                                           new Common.ExcelDraw.ExcelTrenditems(Res2Str("fan2_out"), (ushort)211)
                                                       };
            Common.ExcelDraw.ExcelTrendGroup trendTemplate = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, items);
            return trendTemplate;
        }

        /// <summary>
        /// Draws the empty frame of the block. EPPlus GetAddress takes row then column, so datum is
        /// a column number here. Row 4 holds the controller name, rows 5 and 6 the item headers,
        /// and data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName)
        {
	        if(ws == null) return;

	        int temp = 0; String cellAddress = string.Empty;
	        temp = datum + 2;
            // Example: with datum = 2, the name cell merges columns 2 to 4 of row 4.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, temp);
	        ws.Cells[cellAddress].Merge = true;
	        SetExcelText (ws, cellAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

	        temp = datum;
            // Each header is one column wide and two rows tall. With datum = 2 the three headers
            // occupy columns 2, 3 and 4 across rows 5 and 6.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, temp, 6, temp);
	        ws.Cells[cellAddress].Merge = true;
	        SetExcelText (ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            ws.Column(temp).Width = 10.0f;
	        temp++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, temp, 6, temp);
	        ws.Cells[cellAddress].Merge = true;
	        SetExcelText (ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fan1_out"));
            ws.Column(temp).Width = 10.0f;
	        temp++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, temp, 6, temp);
	        ws.Cells[cellAddress].Merge = true;
	        SetExcelText (ws, cellAddress, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fan2_out"));
            ws.Column(temp).Width = 10.0f;


            temp = datum + 2;
            // Outer thin frame from row 4 to the last data row, across the three columns.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(4, temp),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, temp),
                                ExcelBorderStyle.Thin);

	        temp = datum + 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, temp);
	        ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
	        ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
	        temp = datum + 1;
            // Left and right borders on the middle column only, which separate it from its
            // neighbours from the header down to the last row.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, temp, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, temp);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;


	        temp = datum; temp += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, temp);
	        ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


	        temp = datum + 2;
	        // Dotted lines under every data row except the last, whose bottom edge is already
	        // drawn by the outer frame.
	        for(int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
	        {
                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, temp);
		        ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
	        }
        }

        /// <summary>
        /// Writes each stored average into data rows 7 onward, one column per address in the order
        /// 213, 210, 211. A missing address, a null array, or an entry whose bSet is false leaves
        /// that cell blank. The array is read up to DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
	        if(ws == null) return;
	        if(logValues == null) return;
            int temp;
            String cellAddress = String.Empty;

	        temp = datum;

            LogValue[] data;
	        if(logValues.ContainsKey(213))
	        {
		        data = null;
		        if(logValues.TryGetValue(213, out data))
		        {
			        if(data != null)
			        {
				        for(int i = 0 ; i < DAILY_REPORT_TOTAL_RECORD_COUNT ; i++)
				        {
					        if(data[i].bSet)
					        {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, temp);
						        SetExcelText (ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
					        }
				        }
			        }
		        }
	        }
	        // The column moves on even when the previous address was missing, so every item keeps
	        // its fixed column.
	        temp++;
	        if(logValues.ContainsKey(210))
	        {
		        data = null;
		        if(logValues.TryGetValue(210, out data))
		        {
			        if(data != null)
			        {
				        for(int i = 0 ; i < DAILY_REPORT_TOTAL_RECORD_COUNT ; i++)
				        {
					        if(data[i].bSet)
					        {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, temp);
						        SetExcelText (ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
					        }
				        }
			        }
		        }
	        }
	        temp++;
	        if(logValues.ContainsKey(211))
	        {
		        data = null;
		        if(logValues.TryGetValue(211, out data))
		        {
			        if(data != null)
			        {
				        for(int i = 0 ; i < DAILY_REPORT_TOTAL_RECORD_COUNT ; i++)
				        {
					        if(data[i].bSet)
					        {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, temp);
						        SetExcelText (ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, data[i].avg);
					        }
				        }
			        }
		        }
	        }
        }

        /// <summary>
        /// Fills the list with the three trend names and returns 3, or returns -1 when the list is
        /// null. Position n here matches address n from GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("fan1_out"));
            items.Add(Res2Str("fan2_out"));


            return items.Count();
        }


        /// <summary>
        /// Maps a trend position to its log address. Any position other than 0, 1 or 2 gives
        /// 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort itemAddr = 0xFFFF;
            if (index == 0) itemAddr = 213;
            else if (index == 1) itemAddr = 210;
            else if (index == 2) itemAddr = 211;

            return itemAddr;
        }

        /// <summary>
        /// Fixed results: no polling count, no polling packet, and CheckRecvData returns false for
        /// any packet.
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

        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page of the daily report, a 200-wide table with one column of averages per
        /// item. Page numbers are 1-based, and 0 is treated like 1. The last page (PageNo equal to
        /// DAILY_REPORT_PAGE_COUNT) draws DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of
        /// the usual count.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printPageWidth = this.GetPrintPageWidth();

            int measurementCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // last print page
            if (PageNo == DAILY_REPORT_PAGE_COUNT) measurementCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns the page number into a block index, so page n reads entries from (n − 1) ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE onward. For example, if the per-page count were
            // 12, page 3 would start at entry 24.
            if (PageNo != 0) PageNo--;

            // Controller Name
            this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printPageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Item Name 
            this.DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            // The temperature title spans 100 units from leftOffset, but its values sit only in
            // the right half (leftOffset + 50). The fan titles are 50 wide, at +100 and +150.
            this.DrawTextWithRect(Res2Str("fan1_out"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("fan2_out"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Value print
            int tempTop = topOffset;
            LogValue[] data;
            if (logValues.ContainsKey(213))
            {
                data = null;
                if (logValues.TryGetValue(213, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < measurementCountPerPage; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                this.DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset entry still gets an empty box, so the grid stays
                                // complete.
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // When an address has no log at all, a full column of empty boxes is drawn in its
                // place.
                for (int i = 0; i < measurementCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }


            topOffset = tempTop;
            if (logValues.ContainsKey(210))
            {
                data = null;
                if (logValues.TryGetValue(210, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < measurementCountPerPage; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                this.DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < measurementCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = tempTop;
            if (logValues.ContainsKey(211))
            {
                data = null;
                if (logValues.TryGetValue(211, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < measurementCountPerPage; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                this.DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < measurementCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// The view is built and its UI initialized here, so the caller gets a view that is ready
        /// to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;

            detailView = new DV_FanControlController_V100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The dashes are placeholder readings shown until UpdateUIForControllerItem gets a
            // packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-℃",
                Res2Str("fan1_out"), "-%",
                Res2Str("fan2_out"), "-%",
                "", "",
                3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list row from a received packet. Values are read by register address, and
        /// the connection, running and warning flags are copied from the controller.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempBuf = new byte[2];

            // Temperature
            short valueDigits = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            // Temperature is a signed value in tenths, so -15 is shown as "-1.5℃".
            item.Value1Current = String.Format(@"{0:F1}℃", ((double)valueDigits * 0.1));
            item.IsShowValue1 = true;

            // Additional Value 1
            UInt16 value = Util.CalAddress.mGetConverterAddrToUInt16(packet, 222);
            // When register 222 reads zero, the fan 1 output is hidden rather than shown. The same
            // rule applies to fan 2 through register 236.
            if (value == 0)
            {
                item.IsShowValue2 = false;
            }
            else
            {
                valueDigits = Util.CalAddress.mGetConverterAddrToInt16(packet, 210);
                item.Value2Current = String.Format(@"{0}%", valueDigits);
            }

            // Additional Value 2
            value = Util.CalAddress.mGetConverterAddrToUInt16(packet, 236);
            if (value == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                valueDigits = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value3Current = String.Format(@"{0}%", valueDigits);
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is handed to the shared BaseFPPProcess instance. No fan-specific
            // handling happens here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
       
        public void RunControl(Controller controller, Boolean bRun)
        {
            // Starts or stops the controller by changing bit 1 of register 219, the same register
            // CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit (controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Only a connected controller exports anything. It then adds three records to the list:
        /// the temperature (converted from tenths, one decimal), then fan 1 and fan 2 outputs with
        /// EQPNo suffixes -1 and -2, and a fixed Val2 of "0". Each record also carries stall_type
        /// when that key exists.
        /// </summary>
        public override void ExportICTData(Common.Controller controller, System.Collections.Generic.List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData ictData = new ICTData();

                ictData.EQPCode = ICTData.EQPCODE.ES01; // 팬컨트롤러
                ictData.EQPName = controller.Name;
                ictData.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);

                ictData.Val1 = String.Format("{0:F1}", (controller.recent_data[13] * 0.1));
                ictData.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (String)controller.additional_List["stall_type"];

                list.Add(ictData);


                ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.EC02; //출력제어기
                ictData.EQPName = controller.Name;
                ictData.EQPNo = String.Format("{0}-{1}-1", controller.ConverterID, controller.ID);
                ictData.Val1 = String.Format("{0}", controller.recent_data[10]);
                ictData.Val2 = String.Format("{0}", 0);
                ictData.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (String)controller.additional_List["stall_type"];
                
                list.Add(ictData);

                ictData = new ICTData();
                ictData.EQPCode = ICTData.EQPCODE.EC02; //출력제어기
                ictData.EQPName = controller.Name;
                ictData.EQPNo = String.Format("{0}-{1}-2", controller.ConverterID, controller.ID);
                ictData.Val1 = String.Format("{0}", controller.recent_data[11]);
                ictData.Val2 = String.Format("{0}", 0);
                ictData.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    ictData.StallTypeCode = (String)controller.additional_List["stall_type"];

                list.Add(ictData);
            }
        }

        /// <summary>
        /// Sets stall_type to an empty string, so GetAdditionalData returns a string and not an
        /// unset key.
        /// </summary>
        public override void InitAdditionalData(Common.Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the given data. Any other key is still stored, but with a null
        /// value.
        /// </summary>
        public override void SetAdditionalData(Common.Controller controller, string key, object data)
        {
            Object value = null;
            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;
                default:
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }

        /// <summary>
        /// Returns the stored stall_type cast to a string. A missing key, or any other key, gives
        /// an empty string.
        /// </summary>
        public override String GetAdditionalData(Common.Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                Object value = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (String)value;
                    default:
                        break;
                }
            }

            return String.Empty;
        }
    }
}
