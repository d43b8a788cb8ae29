/*
 * Translates one chiller controller model's register map into the application's features. It
 * builds the two Modbus read requests for registers 200–299 and 300–356, and reassembles their two
 * replies into the controller's buffer. It then reads flags and values from that data by register
 * address to serve running and warning state, the list view, trend logging, Excel and printed
 * daily reports, and change-log text. Packet values are located through Util.CalAddress, which
 * maps a register number to a byte position or a signed 16-bit value. The trend, report, detail
 * and list paths share the same three quantities at addresses 218, 219 and 220, in that order.
 */
using Common;
using HVACControlLibrary;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own; each method is handed the controller, packet,
    /// worksheet or graphics it works on, and the shared object is reached through Instance().
    /// </summary>
    class PT_Chiller4CycleV136 : BaseProcessProtocolData, IProcessProtocolData
    {
        // First sheet row of a controller block in the daily report (as in the other daily layouts).
        private const int COLUMN_TITLE_START = 4;

        #region Singleton

        /// <summary>
        /// Volatile so a thread reading _instance outside the lock sees a fully constructed object
        /// once it is non-null.
        /// </summary>
        private static volatile PT_Chiller4CycleV136 _instance = null;
        private static object syncRoot = new object();

        public static PT_Chiller4CycleV136 Instance()
        {
            // The first check skips the lock on every call after creation.
            if (null == _instance)
            {
                lock (syncRoot)
                {
                    // The second check, inside the lock, stops two threads that both saw null from
                    // each creating an instance.
                    if (null == _instance)
                        _instance = new PT_Chiller4CycleV136();
                }
            }
            return _instance;
        }

        #endregion

        #region MainData Process

        /// <summary>
        /// Builds the change-log text "item changed : value" for a write to a setting register. The
        /// address picks whether the raw value is shown with its unit or replaced by a word, and
        /// any address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                case 249: // hotgas off
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256: // bypass
                case 257:
                case 261: // defrost 
                case 262:
                case 263: // machine run hour init
                case 264:
                case 265:
                case 266:
                case 267:
                case 343:
                    // Exactly 0 is shown as the "unused" text; any other value prints with its
                    // unit, e.g. value 5 with unit "℃" gives "name changed : 5℃".
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 272: // SC TC LOW TEMPERATURE if user input low temper, return NON USE            
                case 273: // SH TC LOW TEMPERATURE       
                    // Any value at or below -50.1 is reported as "unused", so -50.0 still prints
                    // as a number while -50.1 and -60 do not.
                    if (value <= -50.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 342: // Automatic staging
                    // Only 0 selects the first text; any nonzero value, not just 1, reports the
                    // second.
                    if(value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 307:// min fan frequency
                case 308:// max fan frequency
                case 309:
                case 323:
                case 324:
                case 337: // heating temper
                case 338:
                case 339:
                case 340:
                case 341:
                case 345:
                case 346:
                case 347:
                case 348:
                case 353:
                case 354:
                case 355:
                case 356:
                    // These always print the raw value with its unit, including 0.
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 300: // circulaiton pump
                case 301: // heating monitor use
                case 344: // hour meter action
                    // Zero gives "unused", and every nonzero value gives "used".
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 349:
                case 350:
                case 351:
                case 352:
                    // 0, 1 and 2 each have their own text; every other value, e.g. 3 or -1, falls
                    // to the last text.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills items with one text per set alarm bit, keyed by a fixed index 0–17, and returns
        /// how many were added; a null dictionary returns -1. Keys 0–7 come from the byte at pos+1
        /// of register 245, keys 8–15 from the byte at pos, and 16–17 from the byte at pos+1 of
        /// register 246. Example: data[pos+1] = 0x09 with every other tested bit clear adds
        /// main_pump (0) and comp1 (3) and returns 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first is what keeps Add from throwing, since each fixed key would otherwise
            // still be present from the previous scan.
            items.Clear();
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("main_pump")); // 245.8 main pump fail
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("sub_pump"));  // 245.9 sub pump fail
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("circulation_pump"));  // 245.10 circulation pump fail
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp1"));  // 245.11 comp1 fail
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("comp2"));  //245.12 comp2 fail
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("comp3"));  // 245.13 comp3 fail
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("low_water_level"));  // 245.14 low water leve
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("water_flow"));  // 245.15 water flow
            if ((data[pos + 0] & 0x01) > 0) items.Add(8, Res2Str("halon"));  // 245.0 halon
            if ((data[pos + 0] & 0x02) > 0) items.Add(9, Res2Str("supercool_tc"));  // 245.1 sc tempr fail
            if ((data[pos + 0] & 0x04) > 0) items.Add(10, Res2Str("superheat_tc"));  // 245.2 sh tempr fail
            if ((data[pos + 0] & 0x08) > 0) items.Add(11, Res2Str("control_sensor"));  // 245.3 control sensor
            if ((data[pos + 0] & 0x10) > 0) items.Add(12, Res2Str("low_temper"));  // 245.4 low temper
            if ((data[pos + 0] & 0x20) > 0) items.Add(13, Res2Str("high_temper"));  // 245.5 high temper
            if ((data[pos + 0] & 0x40) > 0) items.Add(14, Res2Str("high_water_level"));  // 245.6 high water level
            if ((data[pos + 0] & 0x80) > 0) items.Add(15, Res2Str("comp4"));  // 245.7 comp4
            pos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0) items.Add(16, Res2Str("heating_monitor_sensor"));  // 246.8 heating monitor sensor
            if ((data[pos + 1] & 0x02) > 0) items.Add(17, Res2Str("freezing_protect_sensor"));  // 246.9 freezing protect sensor

            return items.Count();
        }
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(244);
            // Running is bit 0x01 of the byte at pos+1 for register 244, the same register
            // RunControl writes.
            if ((data[pos + 1] & 0x01) > 0) return true; // 244.8
            else return false;
        }
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            // Tests whole bytes rather than named bits: any nonzero byte among the four starting
            // at register 245's position counts as a warning.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0) return true;
            else return false;
        }
        public void TrendDataLogging(Common.Controller controller)
        {
            // Temperature is accumulated into slot 0 on every call; slots 1 and 2 only while
            // recent_data[100] or recent_data[101] is positive, so those buffers gain no samples
            // while that value is zero. Each call passes a 0.1 scale.
            AccumTrend(controller, 18, 0.1, 0);     // temper
            if (controller.recent_data[100] > 0) AccumTrend(controller, 19, 0.1, 1);     // heating monitor
            if (controller.recent_data[101] > 0) AccumTrend(controller, 20, 0.1, 2);     // freeze protection
        }
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            // Summarizes the buffers filled by TrendDataLogging for addresses 218–220; only the
            // temperature entry gets a setting value, recent_data[139] scaled by 0.1 (raw 235
            // gives 23.5).
            StatTrendData(controller, items, 218, 0, 1, controller.recent_data[139] * 0.1, true); // temper
            StatTrendData(controller, items, 219, 1, 1, 0, false); // heating monitor
            StatTrendData(controller, items, 220, 2, 1, 0, false); // freeze

            // The buffer is cleared and the start time reset only after all three entries are
            // computed, so the next period starts empty; clearing first would leave nothing to
            // summarize.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }
        /// <summary>
        /// Writes one controller's four-column block starting at column datum, then advances datum
        /// by 4 so the next controller sits to its right. Any exception returns false and leaves
        /// datum unchanged, because the advance comes after both writes.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try{
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);
                datum = datum + 4;
            }
            catch
            {
                return false;
            }

            return true;
        }
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both temperature entries point to address 218 and differ only by the true/false
            // flag, in the same setting-then-measure order the daily sheet and printout use.
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, 
                            new ExcelTrenditems(Res2Str("temper"), 
                                new ExcelTrenditem(Res2Str("setting"), 218, true),new ExcelTrenditem(Res2Str("measure"), 218, false)),
                            new ExcelTrenditems(Res2Str("heating_monitor"), 219),
                            new ExcelTrenditems(Res2Str("freeze_protection"), 220));

            return trendGroup;
        }
        /// <summary>
        /// Draws the header and grid of one block. ExcelCellBase.GetAddress takes the row first, so
        /// COLUMN_TITLE_START is sheet row 4 and datum is the first column. Row 4 holds the merged
        /// controller name over columns datum..datum+3. Row 5 has "temper" over datum..datum+1,
        /// with the heating monitor and freeze protection titles merged down rows 5–6 in columns
        /// datum+2 and datum+3. Row 6 carries the setting and measure subheaders, and the grid
        /// reaches row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string cArg = string.Empty;

            // 타이틀 영역 단위 컨트롤러명 출력
            row = datum + 3;
            // Here and below the local named row holds a column number; datum+3 is the block's
            // last column.
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START, datum, COLUMN_TITLE_START, row);
            ws.Cells[cArg].Merge = true;
            SetExcelText(ws, cArg, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //기본단위
            row = datum;
            row = row + 1;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 1, datum, COLUMN_TITLE_START + 1, row);
            ws.Cells[cArg].Merge = true;
            SetExcelText(ws, cArg, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = row + 1;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 1, row, COLUMN_TITLE_START + 2, row);
            ws.Cells[cArg].Merge = true;
            SetExcelText(ws, cArg, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("heating_monitor"));
            
            row = row + 1;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 1, row, COLUMN_TITLE_START + 2, row);
            ws.Cells[cArg].Merge = true;
            SetExcelText(ws, cArg, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("freeze_protection"));
            
            row = datum;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 2, row);
            SetExcelText(ws, cArg, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 2, ++row);
            SetExcelText(ws, cArg, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            ////역라인들그리기
            row = datum + 3;
            // Outer thin frame from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the four columns; with a count of 24, for example, it ends at row 30.
            SetBorderAround(ws, ExcelCellBase.GetAddress(COLUMN_TITLE_START, datum), ExcelCellBase.GetAddress(COLUMN_TITLE_START, row), ExcelCellBase.GetAddress(COLUMN_TITLE_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(COLUMN_TITLE_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 3;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 1, datum, COLUMN_TITLE_START + 1, row);
            // Row 5, the title row under the controller name, gets thin lines above and below
            // across the block.
            ws.Cells[cArg].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cArg].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 제일 오른쪽 옆면 라인
            row = datum;
            row = row + 3;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 2, datum, COLUMN_TITLE_START + 2, row);
            // A thin line under row 6 separates the subheader row from the data rows.
            ws.Cells[cArg].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 제일 윗단 밑면 라인
            row = datum;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 2, row, COLUMN_TITLE_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // A dotted right edge on column datum, from row 6 down, divides setting values from
            // measure values.
            ws.Cells[cArg].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row = row + 1;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 1, row, COLUMN_TITLE_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // A thin right edge on column datum+1 from row 5 down closes the temperature pair off
            // from heating monitor.
            ws.Cells[cArg].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = row + 1;
            cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 1, row, COLUMN_TITLE_START + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // The same thin edge on column datum+2 separates heating monitor from freeze
            // protection.
            ws.Cells[cArg].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 행 구분 라인
            row = datum + 3;
            // Dotted bottoms on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT divide the data
            // rows; the last row is left out because the outer frame already draws its bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cArg = ExcelCellBase.GetAddress(COLUMN_TITLE_START + 3 + i, datum, COLUMN_TITLE_START + 3 + i, row);
                ws.Cells[cArg].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string cArg = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, 218, row++, true);
            // This extra increment skips column datum+1, under the measure header, so 219 and 220
            // land under their own headers in columns datum+2 and datum+3.
            row++;
            ExcelPrintLogValues(ws, logValues, 219, row++, false);
            ExcelPrintLogValues(ws, logValues, 220, row++, false);
        }
        #endregion
        #region Trend
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1; clearing first keeps repeated calls from piling up names,
            // and the order matches GetTrendDataItemAddress indices 0–2.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper")); 
            items.Add(Res2Str("heating_monitor"));
            items.Add(Res2Str("freeze_protection"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is what any index outside 0–2 returns.
            ushort addr = 65535;
            switch (index)
            {
                case 0:
                    addr = 218;
                    break;
                case 1:
                    addr = 219;
                    break;
                case 2:
                    addr = 220;
                    break;

            }
            return addr;
        }
        #endregion
        #region Generic info
        public int GetPollingDataCount()
        {
            // Matches the two indices, 0 and 1, for which GetPollingData builds a request.
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03): slave id,
        /// start address, register count, then a CRC16 over the first six bytes. Index 0 reads 100
        /// registers from 200, index 1 reads 57 from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort converter_address;
            byte[] raw = null;

            if (index == 0)
            {
                byte[] buf = new byte[8];
                buf[0] = id;
                buf[1] = 0x03;
                converter_address = 200;
                raw = BitConverter.GetBytes(converter_address);
                // On a little-endian host BitConverter gives the low byte first, so taking raw[1]
                // then raw[0] sends the high byte first: 200 = 0x00C8 becomes 00 C8, and count 100
                // becomes 00 64.
                buf[2] = raw[1];
                buf[3] = raw[0];
                converter_address = 100;           
                raw = BitConverter.GetBytes(converter_address);
                buf[4] = raw[1];
                buf[5] = raw[0];
                converter_address = Util.CRC.GetCRC16(buf, 6);
                raw = BitConverter.GetBytes(converter_address);
                // The CRC bytes use the same raw[1], raw[0] order, so their order on the wire
                // follows how Util.CRC.GetCRC16 arranges its result.
                buf[6] = raw[1];
                buf[7] = raw[0];
                return buf;
            }
            else if (index == 1)
            {
                byte[] buf = new byte[8];
                buf[0] = id;
                buf[1] = 0x03;
                // 300 = 0x012C and 57 = 0x0039 give address bytes 01 2C and count bytes 00 39.
                converter_address = 300;
                raw = BitConverter.GetBytes(converter_address);
                buf[2] = raw[1];
                buf[3] = raw[0];
                converter_address = 57;
                raw = BitConverter.GetBytes(converter_address);
                buf[4] = raw[1];
                buf[5] = raw[0];
                converter_address = Util.CRC.GetCRC16(buf, 6);
                raw = BitConverter.GetBytes(converter_address);
                buf[6] = raw[1];
                buf[7] = raw[0];
                return buf;
            }
            else
                return null;
        }

        /// <summary>
        /// Reassembles the two replies into one controller buffer and returns true only once the
        /// second has been appended. A 205-byte first reply is 3 header bytes, 200 data bytes for
        /// 100 registers and a 2-byte CRC, and is buffered without its last two bytes. A 119-byte
        /// second reply (3 + 114 for 57 registers + 2) is appended without its first three bytes.
        /// Any other length at either stage clears the buffer and returns false, so the exchange
        /// restarts from the first reply.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // A reply is taken as the first one only while nothing is buffered; buffering it
                // still returns false because the second part is missing.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 119)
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
            return 200;
        }

        /// <summary>
        /// Prints one controller's 200-pixel-wide column group. The name row is 30 high, then
        /// "temper" sits over setting and measure (50 each), while heating monitor and freeze
        /// protection each get a 50-wide cell 40 high spanning both header rows. Values start 120
        /// pixels below the page top, at x offsets 0, 100 and 150 from the given leftOffset.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int itemWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, itemWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("heating_monitor"), g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int dataLine = topOffset;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, true, PageNo);
            // The temperature entry spans the 100-wide setting/measure header, so the next column
            // starts 100 to the right and the one after only 50.
            leftOffset += 100;
            PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
        }

        #endregion
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_Chiller4cycle_V136(controller);
            // InitializeUI runs before the view is returned, so callers receive a view whose
            // controls are already built.
            view.InitializeUI();
            return view;
        }
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Three values, all labeled in ℃, matching the addresses 218, 219 and 220 that
            // UpdateUIForControllerItem writes into Value1–Value3.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "℃",
                                                Res2Str("heating_monitor"), "℃", Res2Str("freeze_protection"), "℃", "", "", 3, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];

            // Signed 16-bit tenths of a degree: raw -35 shows as "-3.5℃", raw 235 as "23.5℃".
            short value = Util.CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            // Heating monitor is shown only while register 300 is positive; when hidden,
            // Value2Current keeps its previous text.
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 300) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);              
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            // Freeze protection is shown only while register 301 is positive; when hidden,
            // Value3Current keeps its previous text.
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 301) > 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;

            // Running and warning flags come from the controller's stored state, not from this
            // packet; IsConnected is set because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_Chiller4cycle_V120 instance with the
            // same controller and packet.
            FPP_Chiller4cycle_V120.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Writes register 244, the same register CheckControllerIsRunning reads, passing "Run"
            // and "Stop" as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, this.Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        //Set Clock
        public void SetClock(Common.Controller controller)
        {

        }
    }
}
