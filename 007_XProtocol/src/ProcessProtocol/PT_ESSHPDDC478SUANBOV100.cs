/*
 * Translates between one controller type's register map and the program's monitoring features: it
 * builds the two read requests used for polling, reassembles their replies, decodes run and alarm
 * bits, formats operator change messages, and turns four tank temperature readings into trend
 * logs, Excel sheets, printed pages and list items. One shared instance is used through
 * Instance(). Controller state is shared across the methods, such as the receive buffer,
 * recent_data and loggingDataForStatus. Trend samples build up through repeated TrendDataLogging
 * calls until SummaryTrendData summarises them and clears the buffers. The four temperatures keep
 * one order everywhere: registers 211 to 214, columns, list slots and trend indexes 0 to 3.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using Microsoft.Win32;
using System.Windows.Controls;

using Util;

using Common;

using XProtocol.DetailView;
using XProtocol.FPContainer;

using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton, so one instance can serve every controller of this type;
    /// all per-device data travels in the Controller argument.
    /// </summary>
    class PT_ESSHPDDC478SUANBOV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance
        // single-ton
        private static volatile PT_ESSHPDDC478SUANBOV100 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the first null test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from each building
        /// an instance; volatile keeps a half-built object from being seen.
        /// </summary>
        public static PT_ESSHPDDC478SUANBOV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_ESSHPDDC478SUANBOV100();
                }
            }
            return _instance;
        }
        #endregion

        #region controlling
        /// <summary>
        /// Builds the log line for an operator write to a register, choosing the wording from the
        /// address and the written value; an address not listed, or a value with no matching branch
        /// (for example 3 at address 302), yields an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string logContent = string.Empty;

            switch (address)
            {
                // A mode register with three states, so 0, 1 and 2 each map to their own resource
                // label.
                case 302:
                    if (value == 0)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("cold_water"));
                    else if (value == 1)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("hot_water"));
                    else if (value == 2)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("Hybrid"));
                    break;
                // On/off registers: 0 reads as the stop label and 1 as the run label.
                case 259:
                case 260:
                case 261:
                    if (value == 0)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else if (value == 1)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                case 266:
                    if (value == 0)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 297:
                    if (value == 0)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Plain numeric setpoints: the value is printed with the item's unit, so 45 with
                // unit "℃" gives "name changed : 45℃".
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 298:
                case 299:
                case 300:
                case 301:
                    logContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                        value, itemUnit);
                    break;
                // Here 0 means the setting is switched off and is logged as "unused"; any other
                // value is logged as a number with its unit, e.g. 5 with unit "분" gives "name
                // changed : 5분".
                case 263:
                case 264:
                case 265:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                    if (value == 0)
                        logContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else logContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                        value, itemUnit);
                    break;
            }

            return logContent;
        }

        #endregion

        #region CheckWarningData
        /// <summary>
        /// Fills items with one entry per active alarm bit, keyed 0 to 15, and returns how many
        /// were found; a null dictionary returns -1. The dictionary is cleared first, so earlier
        /// alarms never carry over.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            // The byte at pos is the register's high byte and pos + 1 its low byte, so the four
            // tank temperature alarms sit in the low byte bits 0 to 3.
            int pos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, "축열탱크온도");
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, "축냉탱크온도");
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, "폐수탱크온도");
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, "온천수탱크온도");
            // The high byte of register 246 holds eight pump overload bits, mapped to keys 4 to 11
            // in bit order.
            if ((data[pos] & 0x01) > 0) items.Add(4, "HP축열펌프EOCR");
            if ((data[pos] & 0x02) > 0) items.Add(5, "HP축냉펌프EOCR");
            if ((data[pos] & 0x04) > 0) items.Add(6, "폐수냉수펌프EOCR");
            if ((data[pos] & 0x08) > 0) items.Add(7, "폐수순환펌프EOCR");
            if ((data[pos] & 0x10) > 0) items.Add(8, "급탕열원열교환온천수탱크EOCR");
            if ((data[pos] & 0x20) > 0) items.Add(9, "온천수축열온수탱크EOCR");
            if ((data[pos] & 0x40) > 0) items.Add(10, "온천수축열온천수탱크EOCR");
            if ((data[pos] & 0x80) > 0) items.Add(11, "급탕대류순환펌프EOCR");
            // Register 247 adds four more pump overload bits from its low byte only, keyed 12 to
            // 15.
            pos = Util.CalAddress.mGetConverterAddressPos(247);
            if ((data[pos + 1] & 0x01) > 0) items.Add(12, "FCU냉방순환펌프EOCR");
            if ((data[pos + 1] & 0x02) > 0) items.Add(13, "바닥난방순환펌프EOCR");
            if ((data[pos + 1] & 0x04) > 0) items.Add(14, "폐수수중펌프1EOCR");
            if ((data[pos + 1] & 0x08) > 0) items.Add(15, "폐수수중펌프2EOCR");
            return items.Count();
        }
        #endregion

        #region CheckControllerIsRunning & CheckControllerIsWarning
        /// <summary>
        /// Running means bit 0 of register 250's low byte is set; the same register is written by
        /// RunControl.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(250);
            if ((data[pos + 1] & 0x01) > 0) return true;
            return false;
        }
        /// <summary>
        /// A warning is any nonzero byte among five consecutive bytes starting at register 246's
        /// position, so any set bit in that span counts, not only the sixteen bits that
        /// CheckWarningData names.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(246);
            if (data[pos] > 0
                || data[pos + 1] > 0
                || data[pos + 2] > 0
                || data[pos + 3] > 0
                || data[pos + 4] > 0) return true;
            return false;
        }
        #endregion

        #region Trend
        /// <summary>
        /// Adds one sample to each of the four trend buffers on every call; bits 0 to 3 of
        /// recent_data[97] enable tanks one to four. A disabled tank has its buffer cleared rather
        /// than skipped, so its summary has count 0 and drops out.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int i = 0;
            double loggingValue = 0d;
            // Raw readings are in tenths of a degree: a stored 235 is logged as 23.5.
            if ((controller.recent_data[97] & 0x01) > 0)
            {
                loggingValue = ((double)(controller.recent_data[11])) * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else controller.loggingDataForStatus[i].Clear();
            i++;
            if ((controller.recent_data[97] & 0x02) > 0)
            {
                loggingValue = ((double)(controller.recent_data[12])) * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else controller.loggingDataForStatus[i].Clear();
            i++;
            if ((controller.recent_data[97] & 0x04) > 0)
            {
                loggingValue = ((double)(controller.recent_data[13])) * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else controller.loggingDataForStatus[i].Clear();
            i++;
            if ((controller.recent_data[97] & 0x08) > 0)
            {
                loggingValue = ((double)(controller.recent_data[14])) * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else controller.loggingDataForStatus[i].Clear();
        }

        /// <summary>
        /// Turns the buffered samples into one max, average and min entry per tank and then empties
        /// the buffers, which starts a new logging window; it must follow the TrendDataLogging
        /// calls that filled them.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max, min, avg;

            TrendLogItems logItems = new TrendLogItems(controller);

            int i = 0;
            // A buffer with no samples adds no item, which also avoids dividing by zero when
            // averaging.
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                // The average is sum over count, rounded to one decimal: samples 23.5, 23.6 and
                // 23.8 sum to 70.9, and 70.9 / 3 = 23.63 becomes 23.6.
                avg = (double)(controller.loggingDataForStatus[i].sum) / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(211, max, avg, min, 0d, false);
            }
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum) / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(212, max, avg, min, 0d, false);
            }
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum) / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(213, max, avg, min, 0d, false);
            }
            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum) / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem(214, max, avg, min, 0d, false);
            }

            // Clearing here and restamping the start time marks when the next window's samples
            // begin.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }
        #endregion

        #region ExcelPrintData
        /// <summary>
        /// Writes one controller's block of four columns, starting at column datum, onto the daily
        /// sheet, then moves datum past it so the next controller is placed to its right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller,
            Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Reached only when layout and values both succeed, so a failure leaves datum
                // unchanged and the method returns false.
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region ExcelExport
        /// <summary>
        /// Describes the four tank trend columns for export, with labels and registers 211 to 214
        /// in the same order as the daily sheet and print layout.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup tg = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                new Common.ExcelDraw.ExcelTrenditems("축열탱크온도", 211) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("축냉탱크온도", 212) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("폐수탱크온도", 213) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("온천수탱크온도", 214) { horizontalWidth = 10 });

            return tg;
        }
        #endregion

        #region ExcelBaseLayoutForDaily
        /// <summary>
        /// Draws the frame for one controller: datum is the first column and nRanged the offset to
        /// the last of its four columns. Row 4 holds the merged controller name, row 5 the item
        /// names, and rows 7 onward one row per record up to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int i = 0;
            int nAddrPos;
            string item = string.Empty;

            // Columns datum to datum + 3 make four, one per tank; this must match the datum += 4
            // step in ExcelPrintData.
            int nRanged = 3;
       
            //파랑색 컨트롤러명 
            item = ExcelCellBase.GetAddress(4, datum, 4, datum + nRanged);
            ws.Cells[item].Merge = true;
            SetExcelText(ws, item, 10F, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //현재데이터 이름 
            nAddrPos = datum;
            // Headers alternate between two fill colours so neighbouring columns can be told
            // apart.
            ExcelDrawTrendItem(ws, nAddrPos++, "축열탱크온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, nAddrPos++, "축냉탱크온도", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, nAddrPos++, "폐수탱크온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, nAddrPos++, "온천수탱크온도", ref excelCellColor4, false);

            //테두리 주변
            nAddrPos = datum + nRanged;
            // The thin outer border goes on first; the dotted row lines below are applied
            // afterwards and overwrite only the bottom edges they touch.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, nAddrPos),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nAddrPos),
                ExcelBorderStyle.Thin);
            //컨트롤러명과 데이터명 테두리 
            nAddrPos = datum + nRanged;
            // Top and bottom thin lines on row 5 close off the item name row within this
            // controller's columns.
            item = ExcelCellBase.GetAddress(5, datum, 5, nAddrPos);
            ws.Cells[item].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[item].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            //데이터 이름 구분선 
            nAddrPos = datum;
            nAddrPos += nRanged;
            item = ExcelCellBase.GetAddress(6, datum, 6, nAddrPos);
            ws.Cells[item].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nAddrPos = datum;
            ++nAddrPos;
            // With nRanged 3 the loop runs once, for column datum + 1, giving it left and right
            // lines from row 5 down to the last record row; together with the outer border this
            // separates the four columns.
            for (nAddrPos = datum + 1; nAddrPos < datum + nRanged; nAddrPos = nAddrPos + 2)
            {
                item = ExcelCellBase.GetAddress(5, nAddrPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nAddrPos);
                ws.Cells[item].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[item].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            //x축 컨트롤러별 점선 
             nAddrPos = System.Convert.ToChar(datum + nRanged);
             // Dotted bottom lines go on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the
             // last record row is left out so its bottom keeps the thin outer border.
             for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
             {
                 item = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nAddrPos);
                 ws.Cells[item].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }
        #endregion

        #region ExcelPrintDataForDaily
        /// <summary>
        /// Writes logged values for registers 211 to 214 into columns datum to datum + 3, matching
        /// the header order set by ExcelBaseLayoutForDaily; a null sheet or log writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            string addr = string.Empty;
            int nAddrPos;

            nAddrPos = datum;
            //Log Values 
            ExcelPrintLogValues(ws, logValues, (ushort)211, nAddrPos++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)212, nAddrPos++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)213, nAddrPos++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)214, nAddrPos++, false);
        }
        #endregion

        /// <summary>
        /// Lists the trend item names in index order 0 to 3; GetTrendDataItemAddress maps the same
        /// indexes to registers, so the two must change together. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add("축열탱크온도");
            items.Add("축냉탱크온도");
            items.Add("폐수탱크온도");
            items.Add("온천수탱크온도");
            return items.Count();
        }
        /// <summary>
        /// An index outside 0 to 3 returns 0xFFFF as a not-found marker.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort retAddress = 0xFFFF;
            if (index == 0) retAddress = 211;
            else if (index == 1) retAddress = 212;
            else if (index == 2) retAddress = 213;
            else if (index == 3) retAddress = 214;
            return retAddress;
        }

        /// <summary>
        /// Two requests are needed each polling cycle, index 0 and then index 1, as built by
        /// GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds a Modbus RTU read holding registers request (function 0x03): device id, start
        /// address, register count and CRC, eight bytes in total. Any index other than 0 or 1
        /// returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] gAddr = null;
            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                // BitConverter gives the low byte first on little-endian hosts, so gAddr[1] then
                // gAddr[0] writes start address 200 and count 60 high byte first, as Modbus
                // expects.
                address = 200;
                gAddr = BitConverter.GetBytes(address);
                packet[2] = gAddr[1];
                packet[3] = gAddr[0];
                address = 60;
                gAddr = BitConverter.GetBytes(address);
                packet[4] = gAddr[1];
                packet[5] = gAddr[0];
                // The CRC covers the first six bytes and is written in the same gAddr[1], gAddr[0]
                // order as the fields before it.
                address = Util.CRC.GetCRC16(packet, 6);
                gAddr = BitConverter.GetBytes(address);
                packet[6] = gAddr[1];
                packet[7] = gAddr[0];
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                // The second request reads 62 registers starting at 260.
                address = 260;
                gAddr = BitConverter.GetBytes(address);
                packet[2] = gAddr[1];
                packet[3] = gAddr[0];
                address = 62;
                gAddr = BitConverter.GetBytes(address);
                packet[4] = gAddr[1];
                packet[5] = gAddr[0];
                address = Util.CRC.GetCRC16(packet, 6);
                gAddr = BitConverter.GetBytes(address);
                packet[6] = gAddr[1];
                packet[7] = gAddr[0];
                return packet;
            }
            return null;
        }

        /// <summary>
        /// Reassembles the two polling replies into the controller's buffer and returns true only
        /// once both have arrived. An empty buffer means the first reply is expected; any frame of
        /// the wrong length clears the buffer, so the pair restarts from the first request.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 125 bytes is 3 header bytes, 60 registers times 2 and 2 CRC bytes, the reply to
                // the first request; length - 2 keeps everything but the CRC.
                if (length == 125)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 129 bytes is 3 + 62 × 2 + 2, the reply to the second request; offset 3 skips its
                // header so its data follows the first reply's data in the buffer.
                if (length == 129)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 700;
        }
        /// <summary>
        /// Prints one controller as a name bar 30 pixels high above four 50-pixel columns, one per
        /// tank, using the same item order as the Excel sheet.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues,
            int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            // The name bar spans the whole page width from GetPrintPageWidth.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);

            topOffset += 30;
            // Header cells start at topOffset 100 and are 40 pixels high, so value rows begin at
            // 140.
            DrawTextWithRect("축열탱크온도", g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("축냉탱크온도", g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("폐수탱크온도", g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("온천수탱크온도", g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);

            topOffset += 40;
            int nInitTopOffset = topOffset;
            // Each column's values are drawn at the same top offset, with leftOffset moved 50
            // pixels per column to line up with the headers above.
            PrintLogDataItem(g, (ushort)211, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, (ushort)212, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset = leftOffset + 50;
        }

        /// <summary>
        /// The detail view is built and initialised before being handed back, so callers get a
        /// ready UI.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_ESSHPDDC478SUANBOV100(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Creates the list entry with four labelled value slots, showing "-0℃" until
        /// UpdateUIForControllerItem writes real readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name, "축열탱크", "-0℃", "축냉탱크", "-0℃",
                "폐수탱크", "-0℃", "온천수탱크", "-0℃", 4, false, false, false);
            return item;
        }
        /// <summary>
        /// On a missed reply the item's own reset is used; the controller is not needed here.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list entry from a received packet: bits 0 to 3 of register 297 decide
        /// which of the four tank values are shown.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] g = new byte[2];

            short val;

            // Each bit enables one tank: 0b0101 shows tanks one and three and hides two and four.
            ushort use = CalAddress.mGetConverterAddrToUInt16(packet, 297);
            bool bUseTank1 = (use & 0x1) > 0;
            bool bUseTank2 = ((use >> 1) & 0x1) > 0;
            bool bUseTank3 = ((use >> 2) & 0x1) > 0;
            bool bUseTank4 = ((use >> 3) & 0x1) > 0;

            item.IsShowValue1 = bUseTank1;
            item.IsShowValue2 = bUseTank2;
            item.IsShowValue3 = bUseTank3;
            item.IsShowValue4 = bUseTank4;

            if (bUseTank1)
            {
                // Temperatures are signed tenths of a degree, so a raw -15 shows as "-1.5℃".
                val = CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value1Current = string.Format("{0:F1}℃", val * 0.1);
            }
            if (bUseTank2)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", val * 0.1);
            }
            if (bUseTank3)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            }
            if (bUseTank4)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value4Current = string.Format("{0:F1}℃", val * 0.1);
            }
            // Status flags are copied from the controller, whose state is set elsewhere from the
            // received data.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = controller.IsConnected;
        }
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }

        #region 보조 명령어
        /// <summary>
        /// Writes the run or stop request to register 250, the same register whose low bit
        /// CheckControllerIsRunning reads.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                250, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Sends the PC's current time as one multi-register write starting at register 200: hour,
        /// minute, second, day, month, year minus 2000 and weekday.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime current = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 200, current.Hour, current.Minute, current.Second,
                current.Day, current.Month, current.Year - 2000, DayOfWeekToInt(current.DayOfWeek));

            // If no packet could be built, nothing is queued.
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6; any value outside the enum's named days falls
        /// back to 0.
        /// </summary>
        private int DayOfWeekToInt(System.DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
            }
            return 0;
        }
    }
}
