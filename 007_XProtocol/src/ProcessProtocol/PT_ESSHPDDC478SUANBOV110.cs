/*
 * Implements the protocol handler for one controller model with four temperature readings. It
 * builds two Modbus read requests that together cover registers 0xc8 through 0x141, joins their
 * replies in the controller buffer, and reads run state, fault bits and values from that buffer.
 * The list item, trend logger, printout and daily Excel sheet all use registers 0xd3 to 0xd6 in
 * the same order. TrendDataLogging fills per-slot statistics that SummaryTrendData later reduces
 * and clears, so calls must come in that order. Control methods build write packets and pass them
 * to XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XControls;
using XProtocol.FPContainer;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    class PT_ESSHPDDC478SUANBOV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so a thread that reads the reference outside the lock sees the instance only
        /// after it is fully constructed.
        /// </summary>
        private static volatile PT_ESSHPDDC478SUANBOV110 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the object exists, and the
        /// inner check stops two threads that both saw null from creating two objects.
        /// </summary>
        public static PT_ESSHPDDC478SUANBOV110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478SUANBOV110();
                }
            }

            return _instance;
        }

        #region IProcessProtocolData 멤버
        /// <summary>
        /// Builds a log message for a value written to a register: the item name, the "changed"
        /// resource text, then either a resource label chosen by value or the number with its unit.
        /// An address not listed, or a value outside a case's accepted set, leaves the result as
        /// the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string cmdStr = string.Empty;

            switch (address)
            {
                case 0x12e:
                    // Three modes: 0, 1 and 2 each select a label, and any other value gives an
                    // empty message.
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if (value == 2)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;

                case 0x103:
                case 0x104:
                case 0x105:
                    // Three registers share a two-state run/stop meaning; only 0 and 1 produce
                    // text.
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop2"));
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;

                case 0x10a:
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hybrid"));
                    break;

                // Register 0x129 is reported as used or unused here for values 0 and 1;
                // UpdateUIForControllerItem reads its lowest four bits as separate visibility
                // flags.
                case 0x129:
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;


                #region 온도, 유량값
                case 0xfb:
                case 0xfc:
                case 0xfd:
                case 0xfe:
                case 0xff:
                case 0x100:
                case 0x101:
                case 0x102:
                case 0x12a:
                case 0x12b:
                case 0x12c:
                case 0x12d:
                    // The value is printed as received, with the unit appended directly, so a
                    // value of 45 with unit "℃" gives "45℃".
                    cmdStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region 제상, 바닥난방, 유량 보정값
                case 0x107:
                case 0x108:
                case 0x109:
                case 0x117:
                case 0x118:
                case 0x119:
                case 0x11a:
                case 0x11b:
                case 0x11c:
                case 0x11d:
                case 0x11e:
                case 0x11f:
                case 0x120:
                case 0x121:
                case 0x122:
                case 0x123:
                case 0x124:
                case 0x125:
                case 0x126:
                case 0x127:
                    // In this group, zero means the setting is switched off and gets the "unused"
                    // label; any other value, including a negative one, is printed as a number
                    // with its unit.
                    if (value == 0)
                        cmdStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        cmdStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

            }

            return cmdStr;

        }
        /// <summary>
        /// Returns -1 when items is null, otherwise the number of active faults. Keys 0-11 come
        /// from the register at 0xf6; the register at 0xf7 then uses keys 12-15.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return (-1);

            // The dictionary is cleared first so that each key is added at most once per call and
            // Add cannot throw on a duplicate.
            items.Clear();
            // mGetConverterAddressPos turns a register address into a byte position in the data
            // array. Only bits 0 to 3 of the byte after that position are used; bits 4 to 7 are
            // ignored.
            int realAddr = CalAddress.mGetConverterAddressPos(0xf6);
            if ((data[realAddr + 1] & 0x01) > 0)     items.Add(0, "축열탱크온도");
            if ((data[realAddr + 1] & 0x02) > 0)     items.Add(1, "축냉탱크온도");
            if ((data[realAddr + 1] & 0x04) > 0)     items.Add(2, "폐수탱크온도");
            if ((data[realAddr + 1] & 0x08) > 0)     items.Add(3, "온천수탱크온도");

            // All eight bits of the byte at the position itself are used, giving keys 4 to 11.
            if ((data[realAddr + 0] & 0x01) > 0)     items.Add(4, "HP축열펌프EOCR");
            if ((data[realAddr + 0] & 0x02) > 0)     items.Add(5, "HP축냉펌프EOCR");
            if ((data[realAddr + 0] & 0x04) > 0)     items.Add(6, "폐수냉수펌프EOCR");
            if ((data[realAddr + 0] & 0x08) > 0)     items.Add(7, "폐수순환펌프EOCR");
            if ((data[realAddr + 0] & 0x10) > 0)     items.Add(8, "급탕열원열교환온천수탱크EOCR");
            if ((data[realAddr + 0] & 0x20) > 0)     items.Add(9, "온천수축열온수탱크EOCR");
            if ((data[realAddr + 0] & 0x40) > 0)     items.Add(10, "온천수축열온천수탱크EOCR");
            if ((data[realAddr + 0] & 0x80) > 0)     items.Add(11, "급탕대류순환펌프EOCR");

            realAddr = CalAddress.mGetConverterAddressPos(0xf7);
            if ((data[realAddr + 1] & 0x01) > 0)     items.Add(12, "FCU냉방순환펌프EOCR");
            if ((data[realAddr + 1] & 0x02) > 0)     items.Add(13, "바닥난방순환펌프EOCR");
            if ((data[realAddr + 1] & 0x04) > 0)     items.Add(14, "폐수수중펌프1EOCR");
            if ((data[realAddr + 1] & 0x08) > 0)     items.Add(15, "폐수수중펌프2EOCR");

            // Returns the number of bits found set, 0 to 16. For example, with only bits 0x01 and
            // 0x80 set in the first byte, keys 4 and 11 are added and the result is 2.
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0 of the byte after register 0xfa's position, the same register
            // that RunControl changes.
            int realAddr = CalAddress.mGetConverterAddressPos(0xfa);
            if ((data[realAddr + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int realAddr = CalAddress.mGetConverterAddressPos(0xf6);
            // Reports a warning if any of the five bytes starting at register 0xf6's position is
            // non-zero. This range covers both bytes of 0xf6 and the bytes that follow it, so it
            // is wider than the bits CheckWarningData names.
            if (data[realAddr] > 0 || data[realAddr + 1] > 0 ||
                data[realAddr + 2] > 0 || data[realAddr + 3] > 0 ||
                data[realAddr + 4] > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Adds one sample to each of four statistics slots. Bits 0 to 3 of byte 0x61 in
        /// recent_data enable slots 0 to 3. An enabled slot gets one raw byte scaled by 0.1; a
        /// disabled slot is cleared, which drops its earlier samples. For example, a raw byte of
        /// 235 adds 23.5. Only one unsigned byte is read per slot, so values lie between 0 and
        /// 25.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int index = 0;
            if ((controller.recent_data[0x61] & 0x01) > 0)
            {
                value = controller.recent_data[0x0b] * 0.1;
                controller.loggingDataForStatus[index].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;
            if ((controller.recent_data[0x61] & 0x02) > 0)
            {
                value = controller.recent_data[0x0c] * 0.1;
                controller.loggingDataForStatus[index].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            if ((controller.recent_data[0x61] & 0x04) > 0)
            {
                value = controller.recent_data[0x0d] * 0.1;
                controller.loggingDataForStatus[index].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
            index++;

            if ((controller.recent_data[0x61] & 0x08) > 0)
            {
                value = controller.recent_data[0x0e] * 0.1;
                controller.loggingDataForStatus[index].AddValue(value, true);
            }
            else
                controller.loggingDataForStatus[index].Clear();
        }
        /// <summary>
        /// Reduces each slot with at least one sample to maximum, average and minimum, each rounded
        /// to one decimal, under trend keys 0xd3 to 0xd6 in slot order. Empty slots add nothing.
        /// Example: samples 23.4, 23.5 and 23.6 give a sum of 70.5 over 3, an average of 23.5, a
        /// maximum of 23.6 and a minimum of 23.4.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;
            TrendLogItems item = new TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max; maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min; minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count; avgValue = Math.Round(avgValue, 1);
                item.AddTrendItem(0xd3, maxValue, avgValue, minValue);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max; maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min; minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count; avgValue = Math.Round(avgValue, 1);
                item.AddTrendItem(0xd4, maxValue, avgValue, minValue);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max; maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min; minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count; avgValue = Math.Round(avgValue, 1);
                item.AddTrendItem(0xd5, maxValue, avgValue, minValue);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxValue = controller.loggingDataForStatus[index].max; maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[index].min; minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count; avgValue = Math.Round(avgValue, 1);
                item.AddTrendItem(0xd6, maxValue, avgValue, minValue);
            }
            // Clearing the buffers and restarting the logging time makes the next summary cover
            // only samples taken after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }
        /// <summary>
        /// Draws the layout and then the values for this controller's block. On success it moves
        /// datum on by 4, one per trend item, so the next controller starts after this block. If
        /// either step throws, it returns false and datum is unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Each item pairs a label with the same register address used in the trend and log
            // dictionaries, in the order 0xd3 to 0xd6.
            ExcelDraw.ExcelTrendGroup item = new ExcelDraw.ExcelTrendGroup(controller.Name,
               new ExcelDraw.ExcelTrenditems("축열탱크온도", 0xd3) { horizontalWidth = 10 },
               new ExcelDraw.ExcelTrenditems("축냉탱크온도", 0xd4) { horizontalWidth = 10 },
               new ExcelDraw.ExcelTrenditems("폐수탱크온도", 0xd5) { horizontalWidth = 10 },
               new ExcelDraw.ExcelTrenditems("온천수탱크온도", 0xd6) { horizontalWidth = 10 });


            return item;
        }
        #endregion

        #region Excel Method
        /// <summary>
        /// GetAddress takes row then column, so datum is used here as a column: the block spans
        /// columns datum to datum+3. The controller name goes in row 4 and the grid runs down to
        /// row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. The local named row actually holds column
        /// numbers in most steps.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            string address = string.Empty;
            int row = 3;

            row = datum + row;
            // Merges row 4 across the four columns of the block to hold the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each call draws one label in its own column, alternating two fill colours. The label
            // order must match the address order in ExcelPrintDataForDaily.
            ExcelDrawTrendItem(ws, row++, "축열탱크온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "축냉탱크온도", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "폐수탱크온도", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "온천수탱크온도", ref excelCellColor4, false);

            row = datum + 3;
            // Draws a thin outline around the whole block, from row 4 down to the last record row
            // and across columns datum to datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;
            // The loop starts at datum+1 and steps by 2 with an upper bound of datum+3, so it runs
            // once and draws left and right borders only on column datum+1, from row 5 down to the
            // last row.
            for (row = datum + 1; row < datum + 3; row += 2)
            {
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }
            // colEnd holds the number datum+3 stored as a char, and it converts back to the same
            // column number when passed to GetAddress.
            char colEnd = Convert.ToChar(datum + 3);
            // Adds dotted bottom borders from row 7 to row 5 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // across the block's columns.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, colEnd);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each register's logged values into the column where ExcelBaseLayoutForDaily put
        /// its label, starting at column datum. If the worksheet or the log is null, nothing is
        /// written.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string address = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, 0xd3, row++, false);
            ExcelPrintLogValues(ws, logValues, 0xd4, row++, false);
            ExcelPrintLogValues(ws, logValues, 0xd5, row++, false);
            ExcelPrintLogValues(ws, logValues, 0xd6, row++, false);
        }


        #endregion
        #region etc for controller item
        /// <summary>
        /// Fills the list with the four trend labels and returns 4, or returns -1 if the list is
        /// null. The position of each label matches the index accepted by GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return (-1);

            items.Clear();
            items.Add("축열탱크온도");
            items.Add("축냉탱크온도");
            items.Add("폐수탱크온도");
            items.Add("온천수탱크온도");

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index outside 0 to 3.
            ushort dataAddress = 0xffff;
            if (index == 0) dataAddress = 0xd3;
            else if (index == 1) dataAddress = 0xd4;
            else if (index == 2) dataAddress = 0xd5;
            else if (index == 3) dataAddress = 0xd6;
            return dataAddress;
        }
        #endregion

        #region Get Data & Check Data
        public int GetPollingDataCount()
        {
            // Must agree with GetPollingData, which builds requests only for indexes 0 and 1.
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus RTU request with function 0x03, read holding registers: slave
        /// id, function code, start register, register count, then CRC. Index 0 reads 60 registers
        /// from 0xc8, which is up to 0x103. Index 1 reads 0x3e (62) registers from 0x104, which is
        /// up to 0x141, so the two blocks are contiguous. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort us_value;
            byte[] tmp = null;
            if (index == 0)
            {
                byte[] sendPacket = new byte[8];
                sendPacket[0] = id;
                sendPacket[1] = 0x03;
                us_value = (ushort)(0xc8);
                // BitConverter gives the low byte first on little-endian machines, so tmp[1] is
                // written first to put the start register in big-endian order.
                tmp = BitConverter.GetBytes(us_value); sendPacket[2] = tmp[1]; sendPacket[3] = tmp[0];
                //number of quantity
                us_value = (ushort)(60);
                tmp = BitConverter.GetBytes(us_value); sendPacket[4] = tmp[1]; sendPacket[5] = tmp[0];
                // The CRC covers the first six bytes, and its two bytes are stored in the order
                // tmp[1] then tmp[0].
                us_value = CRC.GetCRC16(sendPacket, 6);
                tmp = BitConverter.GetBytes(us_value); sendPacket[6] = tmp[1]; sendPacket[7] = tmp[0];

                return sendPacket;
            }
            else if (index == 1)
            {
                byte[] sendPacket = new byte[8];
                sendPacket[0] = id;
                sendPacket[1] = 0x03;
                us_value = (ushort)(0x104);
                tmp = BitConverter.GetBytes(us_value); sendPacket[2] = tmp[1]; sendPacket[3] = tmp[0];
                //number of quantity
                us_value = (ushort)(0x3e);
                tmp = BitConverter.GetBytes(us_value); sendPacket[4] = tmp[1]; sendPacket[5] = tmp[0];
                us_value = CRC.GetCRC16(sendPacket, 6);
                tmp = BitConverter.GetBytes(us_value); sendPacket[6] = tmp[1]; sendPacket[7] = tmp[0];

                return sendPacket;
            }
            return null;
        }
        /// <summary>
        /// Joins the two polling replies in order. While the buffer is empty, only a 125-byte reply
        /// is accepted: 3 header bytes, 120 data bytes for 60 registers and 2 trailing bytes. It is
        /// buffered from offset 0 with length minus 2 (123). After that, only a 129-byte reply (3 +
        /// 124 + 2 for 62 registers) is accepted, buffered from offset 3 with length minus 3 (126).
        /// Returns true only when the second part is stored. Any other length clears the buffer, so
        /// polling starts again at the first block.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 125)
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
                if (length == 129)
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

        #region Printing Remote Monitoring Screen
        public int GetPrintPageWidth()
        {
            return 700;
        }
        /// <summary>
        /// Draws the controller name at y 70 across the 700-pixel page width, four 50-pixel header
        /// cells at y 100, and the logged values starting at y 140. leftOffset is a value
        /// parameter, so moving it 50 pixels per column changes only this call's copy.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int pageWidth = GetPrintPageWidth();
            #region Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, pageWidth, 30, mSFAlignmentCenter);
            #endregion

            y += 30;
            #region DrawTitle
            DrawTextWithRect("축열탱크온도", g, mNormalFont, leftOffset, y, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("축냉탱크온도", g, mNormalFont, leftOffset + 50, y, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("폐수탱크온도", g, mNormalFont, leftOffset + 100, y, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("온천수탱크온도", g, mNormalFont, leftOffset + 150, y, 50, 40, mSFAlignmentCenter);

            y += 40;
            #endregion
            int yStart = y;
            #region Draw line
            PrintLogDataItem(g, 0xd3, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 0xd4, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 0xd5, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, 0xd6, logValues, leftOffset, y, false, PageNo); leftOffset += 50;
            #endregion
        }
        #endregion

        #region Getting User Control
        /// <summary>
        /// InitializeUI is called before the view is returned, so callers get a view that is ready
        /// to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_ESSHPDDC478SUANBOV110(controller);
            detailView.InitializeUI();
            return detailView;
        }
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Sets up four labelled slots with "-0℃" as text until the first data arrives. The
            // last argument is the slot count.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                     "축열탱크", "-0℃",
                     "축냉탱크", "-0℃",
                     "폐수탱크", "-0℃",
                     "온천수탱크", "-0℃",                    
                     4);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Used when the controller has not replied; the item resets its own shown data.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Bits 0 to 3 of register 0x129 decide which of the four values are shown. Each shown
        /// value is a signed 16-bit register scaled by 0.1 and formatted to one decimal, so a raw
        /// -15 becomes "-1.5℃". A hidden value keeps its previous text. The state flags are copied
        /// from the controller last.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tmp = new byte[2];
            short value;

            ushort serData11 = CalAddress.mGetConverterAddrToUInt16(packet, 0x129);

            bool isShow1 = (serData11 & 0x0001) > 0;
            bool isShow2 = ((serData11 >> 1) & 0x0001) > 0;
            bool isShow3 = ((serData11 >> 2) & 0x0001) > 0;
            bool isShow4 = ((serData11 >> 3) & 0x0001) > 0;

            item.IsShowValue1 = isShow1;
            item.IsShowValue2 = isShow2;
            item.IsShowValue3 = isShow3;
            item.IsShowValue4 = isShow4;

            if (isShow1)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xd3);
                item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            }

            if (isShow2)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xd4);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            }

            if (isShow3)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xd5);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            }

            if (isShow4)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 0xd6);
                item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = controller.IsConnected;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }		
		
        #endregion

        #region set command start stop and clock
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes register 0xfa, the one CheckControllerIsRunning tests. The two strings label
            // the on and off states in the resulting message.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xfa, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            // Writes the current local time as an FC16 (write multiple registers) packet starting
            // at register 0xc8, in the order hour, minute, second, day, month, year minus 2000 and
            // weekday. If no packet is built, nothing is sent.
            DateTime dt = DateTime.Now;

            //시간설정 데이터 항목( 현재년월일시분초를 전송하면 됩니다. )
            byte[] packet = GetFC16Packet(controller.ID, 0xc8,
                dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek));
            if (packet == null)
            {
                return;
            }

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Numbers weekdays from 0 for Sunday to 6 for Saturday. The final return is reached only
        /// by a DayOfWeek value outside the seven named ones.
        /// </summary>
        int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case System.DayOfWeek.Sunday: return 0;
                case System.DayOfWeek.Monday: return 1;
                case System.DayOfWeek.Tuesday: return 2;
                case System.DayOfWeek.Wednesday: return 3;
                case System.DayOfWeek.Thursday: return 4;
                case System.DayOfWeek.Friday: return 5;
                case System.DayOfWeek.Saturday: return 6;
            }
            return 0;
        }

        #endregion
    }
}
