/*
 * Implements the controller-specific protocol hooks for one device type. It builds two Modbus read
 * requests and joins their replies into one buffer. From the buffered registers it then derives
 * the alarm list, running and warning flags, list-row text, trend statistics, change-log messages
 * and the daily report layouts. One shared instance is reached through Instance(). Trend handling
 * needs a fixed order of calls: TrendDataLogging accumulates min, max, sum and count per sample in
 * slots 0–2, and SummaryTrendData turns those slots into items for registers 225, 226 and 227 and
 * then clears them. The same three registers, in the same order, drive the Excel template, the
 * daily sheet, the printed page and the trend item lookups.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using Common;
using Common.ExcelDraw;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;


namespace XProtocol.ProcessProtocol
{
    public class PT_LCDDC470V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock sees the fully built
        /// instance that another thread stored inside the lock.
        /// </summary>
        private static volatile PT_LCDDC470V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both passed the outer test from each creating one.
        /// </summary>
        public static PT_LCDDC470V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_LCDDC470V100();
                }
            }
            return _instance;
        }

        #region implementation interface - IProcessProtocolData

        /// <summary>
        /// Turns a written register address and its new value into a log line of the form
        /// "{itemName} {changed text} : {value}{unit}", or into a resource word for coded values.
        /// For example, address 400 with value 5 and unit "℃" gives the item name, the changed
        /// text, then "5℃". Addresses not handled, and coded values outside the listed codes, leave
        /// the message empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address,
            double value)
        {
            string message = string.Empty;
            switch (address)
            {
                case 392:
                case 412:
                case 413:
                case 414:
                case 415:
                case 416:
                case 417:
                case 418:
                case 419:
                case 420:
                case 421:
                case 422:
                case 423:
                case 424:
                case 425:
                    // For these settings, zero is shown as the unused word instead of a number.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        message = string.Format("{0} {1} : {2}{3}",
                            itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 252:
                case 253:
                case 255:
                case 400:
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                case 407:
                case 408:
                case 409:
                case 434:
                case 435:
                case 437:
                    // These addresses always print the raw value followed by the unit, including
                    // zero.
                    message = string.Format("{0} {1} : {2}{3}",
                        itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 251:
                    // Register 251 is the operating mode: 0 is manual and 1 is auto. Any other
                    // value leaves the message empty. UpdateUIForControllerItem reads this same
                    // register but treats every nonzero value as auto.
                    if (value == 0)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("manual"));
                    else if (value == 1)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("auto"));
                    break;

                case 395:
                    // A plain on/off flag: 0 is unused and 1 is used. Other values produce no
                    // message.
                    if (value == 0)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("used"));
                    break;

                case 393:
                    // Codes 13 and 14 name a proportional direction, and 0 means unused. Every
                    // other value is treated as a number and printed with the unit.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 13)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 14)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                    {
                        message = string.Format("{0} {1} : {2}{3}",
                            itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 396:
                case 397:
                case 398:
                case 399:
                    // Selects the function of an output: 0 to 4 map to unused, lamp, or one of
                    // three recording kinds. Values above 4 leave the message empty.
                    if (value == 0)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("unused"));
                    else if (value == 1)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("lamp"));
                    else if (value == 2)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("temper_record"));
                    else if (value == 3)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("humi_record"));
                    else if (value == 4)
                        message = string.Format("{0} 변경 : {1}", itemName, Res2Str("illumination_record"));
                    break;

                case 430:
                case 431:
                    // Here -20.1 is the value that stands for unused. The test is exact equality
                    // on a double, so only a value equal to -20.1 takes this branch, and anything
                    // else is printed as a number.
                    if (value == -20.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        message = string.Format("{0} {1} : {2}{3}",
                            itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 432:
                case 433:
                    // For these two addresses the unused value is -0.1, compared exactly in the
                    // same way as above.
                    if (value == -0.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        message = string.Format("{0} {1} : {2}{3}",
                            itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // These addresses are handled but produce no log message, so the caller receives
                // an empty string.
                case 254:
                case 394:
                case 410:
                case 411:
                case 426:
                case 427:
                case 428:
                case 429:
                case 436:
                    break;
                default:
                    break;
            }
            return message;
        }



        /// <summary>
        /// Rebuilds the alarm dictionary from two 16-bit status registers, 249 and 250, in the
        /// reply buffer. Keys run from 0 to 18 in bit order. The return value is the number of
        /// active alarms, or -1 when no dictionary is given. The dictionary is cleared first, so
        /// keys from an earlier call cannot collide with this call's Add.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            int addrPos = 0;

            if (items == null)
                return -1;

            items.Clear();

            // The +1 selects the second byte of register 249, which holds the sensor bit in bit 0
            // and lamps 1 to 4 in bits 4 to 7. Bits 1 to 3 of that byte are not read.
            addrPos = CalAddress.mGetConverterAddressPos(249) + 1;
            if ((data[addrPos] & 0x01) > 0)
                items.Add(0, Res2Str("illumination_sensor"));
            if ((data[addrPos] & 0x10) > 0)
                items.Add(1, "LAMP1");
            if ((data[addrPos] & 0x20) > 0)
                items.Add(2, "LAMP2");
            if ((data[addrPos] & 0x40) > 0)
                items.Add(3, "LAMP3");
            if ((data[addrPos] & 0x80) > 0)
                items.Add(4, "LAMP4");

            // Steps back to the first byte of register 249, whose eight bits map to lamps 5 to 12.
            addrPos--;
            if ((data[addrPos] & 0x01) > 0)
                items.Add(5, "LAMP5");
            if ((data[addrPos] & 0x02) > 0)
                items.Add(6, "LAMP6");
            if ((data[addrPos] & 0x04) > 0)
                items.Add(7, "LAMP7");
            if ((data[addrPos] & 0x08) > 0)
                items.Add(8, "LAMP8");
            if ((data[addrPos] & 0x10) > 0)
                items.Add(9, "LAMP9");
            if ((data[addrPos] & 0x20) > 0)
                items.Add(10, "LAMP10");
            if ((data[addrPos] & 0x40) > 0)
                items.Add(11, "LAMP11");
            if ((data[addrPos] & 0x80) > 0)
                items.Add(12, "LAMP12");

            // Only the second byte of register 250 is read, and only its low six bits: temperature
            // and humidity limits, a sensor fault and a halon alarm.
            addrPos = CalAddress.mGetConverterAddressPos(250) + 1;
            if ((data[addrPos] & 0x01) > 0)
                items.Add(13, Res2Str("low_temper"));
            if ((data[addrPos] & 0x02) > 0)
                items.Add(14, Res2Str("high_temper"));
            if ((data[addrPos] & 0x04) > 0)
                items.Add(15, Res2Str("low_humi"));
            if ((data[addrPos] & 0x08) > 0)
                items.Add(16, Res2Str("high_humi"));
            if ((data[addrPos] & 0x10) > 0)
                items.Add(17, Res2Str("th_sensor"));
            if ((data[addrPos] & 0x20) > 0)
                items.Add(18, Res2Str("halon"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 100 in the reply buffer. The other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[100] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in bytes 101 to 104 counts as a warning, so no mask is applied there.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[101] > 0 || data[102] > 0 || data[103] > 0 || data[104] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Called once per sample. Each of the three slots keeps max, min, sum and count. When a
        /// slot's count is 0, the current value seeds max, min and sum, so the values left over
        /// from before a reset never mix with new samples.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            double value = 0;

            // The temperature and humidity slots collect only while recent_data[195] is positive,
            // the same condition UpdateUIForControllerItem uses to show those values. Otherwise
            // the count is set to 0, and the next valid sample starts the slot over.
            if (controller.recent_data[195] > 0)
            {
                // The raw value is in tenths: a reading of 253 is stored as 25.3. The indices 25,
                // 26 and 27 equal the registers 225 to 227 minus the polling start of 200.
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;

            index++;
            if (controller.recent_data[195] > 0)
            {
                value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
                controller.loggingDataForStatus[index].count = 0;

            index++;
            // The third slot is not gated by recent_data[195] and is stored without scaling.
            value = controller.recent_data[27];
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// Summarises the slots filled by TrendDataLogging into trend items for registers 225, 226
        /// and 227, in that order. A slot with no samples is skipped. For example, sum 76.2 over
        /// count 3 gives an average of 25.4, and max, min and average are each rounded to one
        /// decimal.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(225, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendLogItems.AddTrendItem(226, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Only the third item carries a second value, recent_data[52], and the flag true.
                // This matches the setting and measure pair that ExcelExportTemplate and the print
                // layout give register 227.
                trendLogItems.AddTrendItem(227, max, avg, min, controller.recent_data[52], true);
            }

            // Clearing the buffer and restarting the logging time begins a new period. A second
            // call without new samples adds no items.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }



        /// <summary>
        /// Writes one controller's block on the daily sheet, with the layout first and the values
        /// after. datum is the block's first column, and it advances by 4 because the block covers
        /// columns datum to datum+3. Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the three exported trend columns. Illumination, at register 227, is split into
        /// a setting entry (true) and a measure entry (false).
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, 
                new ExcelTrenditems(Res2Str("temper"), 225),
                new ExcelTrenditems(Res2Str("humi"), 226),
                new ExcelTrenditems(Res2Str("illumination"),
                    new ExcelTrenditem(Res2Str("setting"), 227, true),
                    new ExcelTrenditem(Res2Str("measure"), 227, false)));

            return trendGroup;
        }

        /// <summary>
        /// Draws the header and grid for one block. In ExcelCellBase.GetAddress the arguments are
        /// row then column, so rows 4 to 6 hold the headers and the records start at row 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int point = 0;
            string address = string.Empty;
            int HEADER_ROWS = 3;

            point = datum + HEADER_ROWS;
            // Row 4 is merged across columns datum to datum+3 for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, point);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            point = datum;
            // Merge : 온도, 습도, 조도
            address = ExcelCellBase.GetAddress(5, point,
                6, point++);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            ws.Column(point).Width = 15;
            address = ExcelCellBase.GetAddress(5, point,
                6, point++);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            ws.Column(point).Width = 15;
            // Illumination spans two columns on row 5, datum+2 and datum+3, and its row 6 cells
            // are split into setting and measure below. point is not incremented here because the
            // next step reuses datum+2.
            address = ExcelCellBase.GetAddress(5, point,
                5, point + 1);
            ws.Cells[address].Merge = true;
            base.SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("illumination"));
            ws.Column(point).Width = 15;
            // Setting(S) / Measure(M)
            address = ExcelCellBase.GetAddress(6, point);
            base.SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(point).Width = 6.63;
            // The assignment inside the call moves point to datum+3, the measure column.
            address = ExcelCellBase.GetAddress(6, point = point + 1);
            base.SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(point).Width = 6.63;

            point = datum + HEADER_ROWS;
            // Outlines the whole block from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the four columns.
            base.SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, point),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, point),
                ExcelBorderStyle.Thin);

            point = datum + HEADER_ROWS;
            address = ExcelCellBase.GetAddress(5, datum,
                5, point);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            point = datum;
            point = point + HEADER_ROWS;
            address = ExcelCellBase.GetAddress(6, datum,
                6, point);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Column datum+1, humidity, gets thin left and right lines from row 5 to the last
            // record. Column datum+3 gets a dotted left line that divides setting from measure.
            point = datum + 1;
            address = ExcelCellBase.GetAddress(5, point,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, point);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            point += 2;
            address = ExcelCellBase.GetAddress(5, point,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, point);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            point = datum + HEADER_ROWS;
            // Dotted lines are drawn under record rows 7 to N+5 only. The last record row already
            // has its bottom edge from the outer border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); ++i)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum,
                    i + 7, point);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the three columns of the block from the log values. Only the call for 227 passes
        /// true, and 227 is the item whose header spans two columns.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int line;
            string address = string.Empty;

            // 온도, 습도, 조도
            line = datum;
            base.ExcelPrintLogValues(ws, logValues, 225, line++, false);
            base.ExcelPrintLogValues(ws, logValues, 226, line++, false);
            base.ExcelPrintLogValues(ws, logValues, 227, line++, true);
        }

        /// <summary>
        /// Returns the trend item names in the same order as the indices of
        /// GetTrendDataItemAddress, so index i names the register returned for i.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("illumination"));
            return items.Count();
        }

        /// <summary>
        /// Indices 0 to 2 map to registers 225 to 227. Any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (index == 0)
                address = 225;
            else if (index == 1)
                address = 226;
            else if (index == 2)
                address = 227;
            return address;
        }

        /// <summary>
        /// Matches the two request indices that GetPollingData can build.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read-holding-registers request (function 0x03): device id, start
        /// register, register count and a CRC, each 16-bit field written high byte first. Index 0
        /// reads 127 registers from 200, and index 1 reads 126 registers from 327, so the two
        /// requests together cover 200 to 452 without a gap. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr = 0;
            byte[] addrPos = null;
            if (index == 0)
            {
                byte[] returnArray = new byte[8];
                returnArray[0] = id;
                returnArray[1] = 0x03;
                addr = 200;
                // BitConverter puts the low byte at index 0 on a little-endian machine, so index 1
                // is written first. For 200 (0x00C8), byte 2 is 0x00 and byte 3 is 0xC8.
                addrPos = BitConverter.GetBytes(addr);
                returnArray[2] = addrPos[1];
                returnArray[3] = addrPos[0];
                addr = 127;
                addrPos = BitConverter.GetBytes(addr);
                returnArray[4] = addrPos[1];
                returnArray[5] = addrPos[0];
                // The CRC covers the first six bytes, and its high-order byte is stored before its
                // low-order byte.
                addr = CRC.GetCRC16(returnArray, 6);
                addrPos = BitConverter.GetBytes(addr);
                returnArray[6] = addrPos[1];
                returnArray[7] = addrPos[0];
                return returnArray;
            }
            else if (index == 1)
            {
                byte[] returnArray = new byte[8];
                returnArray[0] = id;
                returnArray[1] = 0x03;
                addr = 327;
                addrPos = BitConverter.GetBytes(addr);
                returnArray[2] = addrPos[1];
                returnArray[3] = addrPos[0];
                addr = 126;
                addrPos = BitConverter.GetBytes(addr);
                returnArray[4] = addrPos[1];
                returnArray[5] = addrPos[0];
                addr = CRC.GetCRC16(returnArray, 6);
                addrPos = BitConverter.GetBytes(addr);
                returnArray[6] = addrPos[1];
                returnArray[7] = addrPos[0];
                return returnArray;
            }
            return null;
        }

        /// <summary>
        /// Joins the two polling replies. A reply to 127 registers is 3 header bytes, 254 data
        /// bytes and 2 CRC bytes, which is 259. A reply to 126 registers is 257. It returns true
        /// only when a 257-byte reply arrives while data is already buffered, which marks the frame
        /// as complete.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 259)
                {
                    // The first reply is stored without its 2 CRC bytes, so it keeps its header.
                    controller.BufferingData(packet, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 257)
                {
                    // The second reply's 3 header bytes are skipped so that its data follows the
                    // first reply's data. A length other than 257 here throws away the half-built
                    // buffer.
                    controller.BufferingData(packet, 3, 
                        length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Equals the three printed columns, 50 + 50 + 100.
            return 200;
        }

        /// <summary>
        /// Prints one controller's column group. The name row is 30 high across the whole width,
        /// followed by a 20-high heading row and a 20-high sub-heading row, so the data starts at a
        /// top offset of 140. Illumination is 100 wide and is split into measure at +100 and
        /// setting at +150. Note that this order is the reverse of the Excel header.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = this.GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset,
                pageWidth, 30, this.mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, this.mNormalFont, leftOffset, topOffset,
                50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, this.mNormalFont, leftOffset + 50, topOffset,
                50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("illumination"), g, this.mNormalFont, leftOffset + 100, topOffset,
                100, 20, this.mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset, topOffset,
                50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 50, topOffset,
                50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 100, topOffset,
                50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, this.mTimeFont, leftOffset + 150, topOffset,
                50, 20, this.mSFAlignmentCenter);
            topOffset += 20;

            int topOffsetBackup = topOffset;

            // Every item uses the same top offset, and only the left offset moves by each column's
            // width.
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view's UI is initialized before it is returned, so callers receive a view that
            // is ready to use.
            BaseDetailView detailView = new DV_LCDDC470V100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The values such as "-0℃" are placeholders that are shown until
            // UpdateUIForControllerItem writes real readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("op_mode"), "", Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", Res2Str("illumination"), "-0lux", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes one list row from a reply packet. Register 251 gives the mode, and any nonzero
        /// value shows as auto. Temperature and humidity are signed tenths: a raw value of -35
        /// shows as "-3.5℃". They are shown only while recent_data[195] is positive. Illumination
        /// is unsigned and shown unscaled.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;
            ushort uvalue = CalAddress.mGetConverterAddrToUInt16(packet, 251);
            item.Value1Current = uvalue > 0 ? Res2Str("auto") : Res2Str("manual");
            if (controller.recent_data[195] > 0)
            {
                item.IsShowValue2 = true;
                item.IsShowValue3 = true;
                value = CalAddress.mGetConverterAddrToInt16(packet, 225);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                value = CalAddress.mGetConverterAddrToInt16(packet, 226);
                item.Value3Current = string.Format("{0:F1}%", value * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
            }
            uvalue = CalAddress.mGetConverterAddrToUInt16(packet, 227);
            item.Value4Current = string.Format("{0}lux", uvalue);
            // Running and warning come from the controller's stored flags, not from this packet.
            // Receiving a packet is what marks the row as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Drawing on the floor plan is passed to the shared instance that handles this
            // device's panel.
            FPP_LCDDC470V100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 248, the argument 1 and the run flag to ChangeBit, along with the
            // labels used for each state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                        248, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// The body is empty, so a clock request has no effect on this controller.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion

        #region override method - BaseProcessProtocolData
        #endregion

        #region public method
        #endregion

        #region private method
        #endregion
    }
}
