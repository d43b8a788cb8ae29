/*
 * Implements the host program's protocol interface for one device type. GetPollingData builds two
 * Modbus read-holding-register requests, one for registers 200–272 and one for 273–332.
 * CheckRecvData buffers the two replies in that order and reports completion only after the
 * second. The buffered data then feeds the running and warning checks, the list-view item and the
 * trend accumulator. TrendDataLogging adds samples into six max/min/sum/count slots on the
 * controller, and SummaryTrendData turns those slots into rounded trend entries before clearing
 * the buffer, so the two methods must agree on slot order. The Excel and print output lay out
 * three and two of the logged addresses, and GetControllingString renders a written setting change
 * as log text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    public class PT_SHDDC470RepeaterV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that reads it outside the lock sees a fully published instance.
        /// </summary>
        static volatile PT_SHDDC470RepeaterV110 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Creates the shared instance lazily. The second null test inside the lock stops two
        /// threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_SHDDC470RepeaterV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SHDDC470RepeaterV110();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written at address with value. An address not listed
        /// here, or an enum address whose value has no case, yields string.Empty, never null.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 0xF8:
                case 0xF9:
                case 0xFA:
                case 0x10C:
                case 0x10D:
                case 0x10E:
                case 0x10F:
                case 0x110:
                case 0x111:
                case 0x112:
                case 0x113:
                case 0x114:
                case 0x115:
                case 0x116:
                case 0x117:
                    // For these addresses 0 is shown as the localized "unused" text instead of a
                    // number. For example, value 5 with unit "℃" gives "itemName, the changed
                    // text, then : 5℃".
                    if (value == 0) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0xFB:
                case 0xFC:
                case 0xFE:
                case 0x102:
                case 0x103:
                case 0x107:
                case 0x123:
                case 0x124:
                case 0x12B:
                case 0x130:
                case 0x135:
                case 0x136:
                case 0x137:
                case 0x138:
                case 0x143:
                case 0x144:
                case 0x145:
                case 0x146:
                case 0x147:
                case 0x148:
                case 0x14A:
                case 0x14B:
                    // Plain numeric settings print the value with default double formatting
                    // followed by the unit, with no special case for 0.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); break;
                case 0xFD:
                    // Only 1 (cooling mode label) and 2 (heating mode label) are handled; any
                    // other value leaves str empty.
                    if (value == 1) str = string.Format("{0} 변경 : 냉방모드", itemName);
                    else if (value == 2) str = string.Format("{0} 변경 : 난방모드", itemName);
                    break;
                case 0xFF:
                    // A value of 0 picks a fixed Korean label and every other value picks the
                    // localized "integral_shift" text, so this case never returns empty.
                    str = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "순차교번" : Res2Str("integral_shift"));
                    break;
                case 0x100:
                    // 0x100 and 0x101 each pick between two analog input names for value 0 or 1;
                    // any other value returns empty.
                    if (value == 0) str = string.Format("{0} 변경 : AI1", itemName);
                    else if (value == 1) str = string.Format("{0} 변경 : AI3", itemName);
                    break;
                case 0x101:
                    if (value == 0) str = string.Format("{0} 변경 : AI2", itemName);
                    else if (value == 1) str = string.Format("{0} 변경 : AI4", itemName);
                    break;
                case 0x141:
                case 0x142:
                    // Values 0 to 3 each map to a fixed label; 4 and above leave str empty.
                    if (value == 0) str = string.Format("{0} 변경 : 냉방비례", itemName);
                    else if (value == 1) str = string.Format("{0} 변경 : 난방비례", itemName);
                    else if (value == 2) str = string.Format("{0} 변경 : 해수탱크온도레코드", itemName);
                    else if (value == 3) str = string.Format("{0} 변경 : 수위레벨레코드", itemName);
                    break;
                case 0x149:
                case 0x14C:
                    // The codes here are 1 and 2, not 0 and 1, so a value of 0 yields empty.
                    if (value == 1) str = string.Format("{0} 변경 : 사용안함", itemName);
                    else if (value == 2) str = string.Format("{0} 변경 : 사용함", itemName);
                    break;
            }

            return str;
        }

        public PT_SHDDC470RepeaterV110() { }

        /// <summary>
        /// Rebuilds items from the warning bits in bytes 94, 93 and 96 of data. Keys 0–13 are fixed
        /// per bit, so a key always means the same warning. Returns the number of active warnings,
        /// or -1 when items is null; data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first keeps warnings from the previous packet from lingering, and stops Add
            // from throwing on a key that is already present.
            items.Clear();

            UInt16 address = 94;
            // Byte 94 maps bits 0x01, 0x02, 0x04, 0x08 and 0x20 to keys 0–4. For example, data[94]
            // = 0x21 adds keys 0 and 4.
            if ((data[address] & 0x01) > 0) items.Add(0, "해수온도센서점검");
            if ((data[address] & 0x02) > 0) items.Add(1, "수위레벨센서점검");
            if ((data[address] & 0x04) > 0) items.Add(2, "해수온도센서점검(예비)");
            if ((data[address] & 0x08) > 0) items.Add(3, "수위레벨센서점검(예비)");
            if ((data[address] & 0x20) > 0) items.Add(4, "산소용해도센서점검");

            address = 93;
            // Byte 93 maps bits 0x01, 0x02 and 0x04 to keys 5–7 and bits 0x10–0x40 to keys 8–10.
            if ((data[address] & 0x01) > 0) items.Add(5, "순환펌프점검");
            if ((data[address] & 0x02) > 0) items.Add(6, "공급펌프점검");
            if ((data[address] & 0x04) > 0) items.Add(7, "물흐름점검");
            if ((data[address] & 0x10) > 0) items.Add(8, "1호기운전상태확인");
            if ((data[address] & 0x20) > 0) items.Add(9, "2호기운전상태확인");
            if ((data[address] & 0x40) > 0) items.Add(10, "3호기운전상태확인");

            address = 96;
            // The low three bits of byte 96 give keys 11–13.
            if ((data[address] & 0x01) > 0) items.Add(11, "1호기경보(입력)");
            if ((data[address] & 0x02) > 0) items.Add(12, "2호기경보(입력)");
            if ((data[address] & 0x04) > 0) items.Add(13, "3호기경보(입력)");

            return items.Count;
        }

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running depends only on bit 0 of byte 92; the other bits of that byte are ignored.
            if ((data[92] & 0x01) > 0) return true;
            else return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero value in the three warning bytes counts, so this tests whole bytes
            // rather than the specific bits CheckWarningData names.
            if (data[93] > 0 || data[94] > 0 || data[96] > 0) return true;
            else return false;
        }

        /// <summary>
        /// Adds one sample to each slot of controller.loggingDataForStatus in the fixed order 0–5.
        /// SummaryTrendData reads the same slots in the same order and tags them 213, 214, 218,
        /// 0x11A, 0x11B and 0x11C, so reordering either side mislabels the trend. A slot whose
        /// count is 0 is seeded with the sample as max, min and sum; later samples update max and
        /// min and add to sum.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;
            int logItemIndex = 0;
            // Slot 0 is scaled by 0.1, so a raw 253 is logged as 25.3.
            value = controller.recent_data[13] * 0.1;

            {
                // The count 0 test starts a new period, so the first sample is never compared
                // against leftover max or min values.
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = value;
                    controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logItemIndex].max) controller.loggingDataForStatus[logItemIndex].max = value;
                    if (value < controller.loggingDataForStatus[logItemIndex].min) controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum += value;
                }
                controller.loggingDataForStatus[logItemIndex].count++;
                logItemIndex++;
            }


            // Slot 1 stores the raw value without scaling.
            value = controller.recent_data[14];
            {
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = value;
                    controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logItemIndex].max) controller.loggingDataForStatus[logItemIndex].max = value;
                    if (value < controller.loggingDataForStatus[logItemIndex].min) controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum += value;
                }
                controller.loggingDataForStatus[logItemIndex].count++;
                logItemIndex++;
            }

            // Slot 2 samples only while recent_data[132] is nonzero. When it is zero the count is
            // reset, so the summary skips this slot and the next sample starts a fresh max, min
            // and sum.
            if (controller.recent_data[132] > 0)
            {
                value = controller.recent_data[18] * 0.1;
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = value;
                    controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logItemIndex].max) controller.loggingDataForStatus[logItemIndex].max = value;
                    if (value < controller.loggingDataForStatus[logItemIndex].min) controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum += value;
                }
                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
                controller.loggingDataForStatus[logItemIndex].count = 0;
            // The index is advanced outside the branch so that slots 3–5 keep their positions
            // whether or not slot 2 took a sample.
            logItemIndex++;

            // Slots 3–5 take recent_data[82], [83] and [84] without scaling.
            value = controller.recent_data[82];
            {
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = value;
                    controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logItemIndex].max) controller.loggingDataForStatus[logItemIndex].max = value;
                    if (value < controller.loggingDataForStatus[logItemIndex].min) controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum += value;
                }
                controller.loggingDataForStatus[logItemIndex].count++;
                logItemIndex++;
            }

            value = controller.recent_data[83];
            {
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = value;
                    controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logItemIndex].max) controller.loggingDataForStatus[logItemIndex].max = value;
                    if (value < controller.loggingDataForStatus[logItemIndex].min) controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum += value;
                }
                controller.loggingDataForStatus[logItemIndex].count++;
                logItemIndex++;
            }

            value = controller.recent_data[84];
            {
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = value;
                    controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[logItemIndex].max) controller.loggingDataForStatus[logItemIndex].max = value;
                    if (value < controller.loggingDataForStatus[logItemIndex].min) controller.loggingDataForStatus[logItemIndex].min = value;
                    controller.loggingDataForStatus[logItemIndex].sum += value;
                }
                controller.loggingDataForStatus[logItemIndex].count++;
                logItemIndex++;
            }
        }

        /// <summary>
        /// Condenses each slot into a trend entry whose max, average and min are rounded to one
        /// decimal. It then clears the logging buffer and restarts the period start time.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max, min;
            double average;
            Common.TrendLogItems log_data = new Common.TrendLogItems(controller);

            int logItemIndex = 0;
            // Slots with a count of 0 are skipped, which also avoids dividing by zero. For
            // example, a sum of 75.5 over a count of 3 gives 25.1666…, stored as 25.2.
            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                average = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                average = Math.Round(average, 1);
                // 213 is the decimal form of 0xD5, the address the UI, Excel and print code use
                // for the same item; the last argument is always 0.0.
                log_data.AddTrendItem(213, max, average, min, 0.0);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                average = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                average = Math.Round(average, 1);
                log_data.AddTrendItem(214, max, average, min, 0.0);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                average = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                average = Math.Round(average, 1);
                // 218 is 0xDA, the item that is logged only while slot 2 is sampling.
                log_data.AddTrendItem(218, max, average, min, 0.0);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                average = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                average = Math.Round(average, 1);
                log_data.AddTrendItem(0x11A, max, average, min, 0.0);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                average = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                average = Math.Round(average, 1);
                log_data.AddTrendItem(0x11B, max, average, min, 0.0);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                average = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                average = Math.Round(average, 1);
                log_data.AddTrendItem(0x11C, max, average, min, 0.0);
            }
            logItemIndex++;

            // Runs only after all six slots are read, because it resets the accumulators this
            // method reads from.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log_data;
        }

        /// <summary>
        /// Writes one controller's block at datum, then advances datum by 3, one step per item. Any
        /// exception returns false and leaves datum unchanged, because the increment comes after
        /// both writes.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Three trend columns keyed by 0xd5, 0xd6 and 0xda, the same addresses
            // ExcelPrintDataForDaily writes.
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
            new Common.ExcelDraw.ExcelTrenditems("해수탱크온도", 0xd5) { horizontalWidth = 14 },
            new Common.ExcelDraw.ExcelTrenditems("수위레벨", 0xd6) { horizontalWidth = 10 },
            new Common.ExcelDraw.ExcelTrenditems("산소용해도", 0xda) { horizontalWidth = 14 }
             );

            return trendGroup;
        }

        #region Sub Function

        /// <summary>
        /// Draws the fixed frame of one controller's three-item block. EPPlus GetAddress takes the
        /// row before the column, so datum is used as a column index and the DAILY_REPORT_*
        /// constants as row indexes. Each item therefore takes one column from datum to datum+2,
        /// which is why widths are set through ws.Column.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rowIndex = 0;
            string address = string.Empty;

            rowIndex = datum + 2;

            // The controller name is merged across columns datum to datum+2 in the
            // DAILY_REPORT_BASE_COLUMN row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_BASE_COLUMN, datum, BaseProcessProtocolData.DAILY_REPORT_BASE_COLUMN, rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // 1st Item
            rowIndex = datum;
            // Each item label is merged from the row below the name down to row 6, within the
            // item's own column.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_BASE_COLUMN + 1, rowIndex, 6, rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "해수탱크온도");
            ws.Column(rowIndex).Width = 15;

            // 2nd Item
            rowIndex = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_BASE_COLUMN + 1, rowIndex, 6, rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "수위레벨");
            ws.Column(rowIndex).Width = 15;

            // 3rd Item
            rowIndex = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_BASE_COLUMN + 1, rowIndex, 6, rowIndex);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "산소 용해도");
            ws.Column(rowIndex).Width = 15;

            rowIndex = datum + 2;
            // Draws a thin outline from the date row to row FIRST_ITEM + TOTAL_RECORD_COUNT,
            // across the block's three columns.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COLUMN_DATE, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_COLUMN_DATE, rowIndex),
                OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, rowIndex),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            rowIndex = datum + 2;

            // The row just above the first record gets top and bottom borders across the block.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(
              BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN - 1, datum,
              BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN - 1, rowIndex);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            rowIndex = datum;

            rowIndex += 2;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(
                BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN, datum,
                BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN, rowIndex);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Left and right borders on the middle column set the three item columns apart down
            // the whole record area.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(
                BaseProcessProtocolData.DAILY_REPORT_BASE_COLUMN + 1, datum + 1,
                BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 1);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            rowIndex = datum + 2;

            // 시간 항목에 간격 넣어주기
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {

                // Adds a dotted separator under each record row except the last one, whose bottom
                // edge is already part of the outline.
                address = OfficeOpenXml.ExcelCellBase.GetAddress(BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN + 1 + i,
                    datum, BaseProcessProtocolData.DAILY_REPORT_FIRST_ITEM_COLUMN + 1 + i, rowIndex);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values of 0xd5, 0xd6 and 0xda at datum, datum+1 and datum+2, matching
        /// the label order in ExcelBaseLayoutForDaily. A null worksheet or null log writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int rowIndex;
            string address = string.Empty;

            rowIndex = datum;

            // The post-increment passes datum first and then moves to the next position for the
            // next item.
            ExcelPrintLogValues(ws, logValues, 0xd5, rowIndex++);
            ExcelPrintLogValues(ws, logValues, 0xd6, rowIndex++);
            ExcelPrintLogValues(ws, logValues, 0xda, rowIndex++);
        }
        #endregion

        /// <summary>
        /// The labels follow the same order as GetTrendDataItemAddress indexes 0–5, so a label's
        /// position gives its address. Returns 6, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add("해수탱크온도");
            items.Add("수위레벨");
            items.Add("산소용해도");
            items.Add("1호기 운전시간");
            items.Add("2호기 운전시간");
            items.Add("3호기 운전시간");

            return items.Count;
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–5.
            UInt16 address = 0xFFFF;

            if (index == 0) address = 0xD5;
            else if (index == 1) address = 0xD6;
            else if (index == 2) address = 0xDA;
            else if (index == 3) address = 0x11A;
            else if (index == 4) address = 0x11B;
            else if (index == 5) address = 0x11C;

            return address;
        }

        public int GetPollingDataCount()
        {
            // Matches the two request frames GetPollingData builds, for index 0 and index 1.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers frame (function 3): id, start
        /// address, register count, CRC. Index 0 requests 73 registers from 200 and index 1
        /// requests 60 from 273, so together the two reads cover 200–332 with no gap. Any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] buf = null;

            if (index == 0)
            {
                byte[] writeBytes = new byte[8];
                writeBytes[0] = id;
                writeBytes[1] = 3;

                address = (UInt16)(0xC8);
                // BitConverter returns the low byte first on little-endian machines, so writing
                // buf[1] and then buf[0] puts the high byte first on the wire; 0x00C8 becomes
                // 0x00, 0xC8.
                buf = BitConverter.GetBytes(address);
                writeBytes[2] = buf[1];
                writeBytes[3] = buf[0];

                address = 0x49;
                buf = BitConverter.GetBytes(address);
                writeBytes[4] = buf[1];
                writeBytes[5] = buf[0];

                // The CRC covers the first six bytes, and its two bytes are stored in the same
                // buf[1], buf[0] order as the fields before it.
                address = Util.CRC.GetCRC16(writeBytes, 6);
                buf = BitConverter.GetBytes(address);
                writeBytes[6] = buf[1];
                writeBytes[7] = buf[0];

                return writeBytes;



            }
            else if (index == 1)
            {
                byte[] writeBytes = new byte[8];
                writeBytes[0] = id;
                writeBytes[1] = 3;

                address = (UInt16)(0x111);
                buf = BitConverter.GetBytes(address);
                writeBytes[2] = buf[1];
                writeBytes[3] = buf[0];

                address = 0x3C;
                buf = BitConverter.GetBytes(address);
                writeBytes[4] = buf[1];
                writeBytes[5] = buf[0];

                address = Util.CRC.GetCRC16(writeBytes, 6);
                buf = BitConverter.GetBytes(address);
                writeBytes[6] = buf[1];
                writeBytes[7] = buf[0];

                return writeBytes;
            }

            return null;

        }

        /// <summary>
        /// Reassembles the two replies in request order. Each reply is id, function, byte count, 2
        /// bytes per register and a 2-byte CRC, so 73 registers give 3+146+2 = 151 bytes and 60
        /// give 3+120+2 = 125. Returns true only after the second part is buffered; a reply of the
        /// wrong length clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 151)
                {
                    // The first part keeps its 3-byte header and leaves off its last 2 bytes, the
                    // CRC.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 125)
                {
                    // The second part starts after its 3-byte header, so its register bytes follow
                    // the first part's data.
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

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Prints a 100-wide column: the controller name at y 70 and 30 high, then two 50-wide
        /// halves. The halves show the 0xD5 and 0xD6 names at y 100, the "measure" label at y 120
        /// and the log items from y 140.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = this.GetPrintPageWidth();
            this.DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, pageWidth, 30, this.mSFAlignmentCenter);

            topOffset += 30;
            this.DrawTextWithRect("해수탱크온도", g, this.mNormalFont, leftOffset, topOffset, (pageWidth / 2), 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect("수위레벨", g, this.mNormalFont, leftOffset + ((pageWidth / 2)), topOffset, (pageWidth / 2), 20, this.mSFAlignmentCenter);

            topOffset = topOffset + 20;
            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset, topOffset, (pageWidth / 2), 20, this.mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + ((pageWidth / 2)), topOffset, (pageWidth / 2), 20, this.mSFAlignmentCenter);

            topOffset = topOffset + 20;

            // Each log column is drawn at its own half-width offset, starting at the same top
            // position.
            PrintLogDataItem(g, 0xD5, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += (pageWidth / 2);

            PrintLogDataItem(g, 0xD6, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += (pageWidth / 2);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView view;

            // The view is initialized before it is returned to the caller.
            view = new DetailView.DV_SHDDC470RepeaterV110(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The placeholder texts stay until the first packet updates them; the fourth label and
            // value pair is left empty.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "해수탱크온도", "-0℃",
                "수위레벨", "-0%",
                "산소용해도", "-0ppm",
                "", "",
                3);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Resets the item's displayed data when the controller gives no reply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads values by register address from the packet. 0xD5 is signed and scaled by 0.1, so a
        /// raw -15 shows as "-1.5℃"; 0xD6 is shown as an integer percent.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short value;
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD5);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 0xD6);
            item.Value2Current = string.Format("{0}%", value);

            // The third value is shown only when register 0x14C is nonzero; otherwise the item
            // hides it and 0xDA is not read.
            if (Util.CalAddress.mGetConverterAddrToUInt16(packet, 0x14C) > 0)
            {
                item.IsShowValue3 = true;
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 0xDA);
                item.Value3Current = string.Format("{0:F1}ppm", value * 0.1);
            }
            else
                item.IsShowValue3 = false;

            // The running and warning flags come from the controller's stored state, not from this
            // packet, while IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates are delegated to the shared floor-plan process instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Passes the run/stop write to the shared manager's ChangeBit with 244, 1, bRun and
            // the "Run"/"Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 시계셋
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Common.Controller controller)
        {

        }
    }
}
