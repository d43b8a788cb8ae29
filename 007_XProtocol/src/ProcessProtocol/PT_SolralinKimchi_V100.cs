/*
 * Implements one controller protocol as a lazily created singleton behind IProcessProtocolData. It
 * decodes run and alarm bits from raw register bytes and formats control-history text. It also
 * gathers and summarizes trend values, lays out daily Excel and printed reports, builds the
 * list-view item and refreshes it from each response packet, and sends run and clock commands. The
 * same ten measurement registers, 268 to 271 and 274 to 279, appear in one fixed order in the
 * trend slots, the Excel template and sheet, the printed page and the label list, so reordering
 * one means reordering all. TrendDataLogging accumulates values that SummaryTrendData later reads
 * before it clears the logging buffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;

using XControls;
using XProtocol.FPContainer;
using Common;
using Util;
using XProtocol.DetailView;

using OfficeOpenXml; // Summary 보고서 출력용
using OfficeOpenXml.Style;



namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own; excelFontColor, the cell colors and the print fonts
    /// used below are inherited from BaseProcessProtocolData.
    /// </summary>
    public class PT_SolralinKimchi_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread seeing a non-null reference in the unlocked first check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile PT_SolralinKimchi_V100 _instance = null;
        /// <summary>
        /// Lock object used only while the first instance is created in Instance.
        /// </summary>
        private static object syncRoot = new Object();


        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under the lock stops two threads that both saw null from building two
        /// instances.
        /// </summary>
        public static PT_SolralinKimchi_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_SolralinKimchi_V100();
                }
            }
            return _instance;
        }

        /// <summary> 제어 명령 이력 출력을 위한 정보 생성 </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Any address not listed below, and any value other than 0 or 1 for registers 205 and
            // 228, leaves this empty, so the caller receives an empty string instead of a message.
            string retStr = string.Empty;
            switch(address)
            {
                // Only 0.0 and 1.0 are recognised here; a register value of 2 produces no history
                // text.
                case 205:  // Auto/Manual 변경
                    if (value == 0.0) retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("auto")}"; 
                    else if (value == 1.0) retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("always")}";
                    break;
                case 228: // 냉각/가열 변경
                    if (value == 0.0) retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("cooling")}"; 
                    else if (value == 1.0) retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("heating")}";
                    break;

                // Plain numeric settings: the value is printed as given with the unit appended, so
                // value 12.5 with unit ℃ yields the item name, the localized changed word, then
                // 12.5℃.
                case 202:
                case 203:
                case 224:
                case 225:
                case 226:
                case 227:
                case 229:
                case 230:
                case 231:
                case 232:
                case 235:
                case 236:
                case 237:
                case 238:
                case 239:
                case 240:
                case 241:
                case 242:
                case 243:
                case 244:
                case 268:
                case 269:
                case 270:
                case 271:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                    retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                // For these registers zero means switched off, so 0 prints the localized unused
                // word and any other value prints the value plus unit.
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 213:
                case 214:
                case 215:
                case 216:
                    if (value == 0.0) retStr = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else retStr = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                // Both registers are read as bit masks in UpdateUIForControllerItem; here only
                // zero versus nonzero of the whole value is reported.
                case 245:
                case 246:
                    retStr = $"{itemName} 변경 : {((value == 0.0) ? Res2Str("unused") : Res2Str("used"))}";
                    break;

            }
            return retStr;
        }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 instead of a count, so callers can tell it apart from
            // zero alarms.
            if (items == null) return -1;
            items.Clear();

            // Two-byte register 255 holds the alarm bits; the byte at addr+1 supplies keys 0 to 7
            // and the byte at addr supplies keys 8 to 14.
            int addr = CalAddress.mGetConverterAddressPos(255);

            // 경보코드..
            if ((data[addr + 1] & 0x01) > 0) items.Add(0, Res2Str("sa"));
            // Example: with data[addr+1] equal to 0x12, bits 1 and 4 are set, giving key 1 for
            // exhaust_1 and key 4 for FCU2.
            if ((data[addr+1] & 0x02) > 0) items.Add(1, Res2Str("exhaust_1"));
            if ((data[addr+1] & 0x04) > 0) items.Add(2, Res2Str("exhaust_2"));
            if ((data[addr+1] & 0x08) > 0) items.Add(3, Res2Str("exhaust_3"));
            if ((data[addr+1] & 0x10) > 0) items.Add(4, "FCU1");
            if ((data[addr+1] & 0x20) > 0) items.Add(5, "FCU2");
            if ((data[addr+1] & 0x40) > 0) items.Add(6, "FCU3");
            if ((data[addr+1] & 0x80) > 0) items.Add(7, "FCU4");

            // The sensor byte uses keys 8 to 14, after the output byte's keys 0 to 7, so every
            // active bit gets its own dictionary key.
            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("fcu1_sensor"));
            // Bit 7 of data[addr] is never tested, so it never adds an entry.
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("fcu2_sensor"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("fcu3_sensor"));
            if ((data[addr] & 0x08) > 0) items.Add(11, Res2Str("fcu4_sensor"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("exhaust_1_humidity"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("exhaust_2_humidity"));
            if ((data[addr] & 0x40) > 0) items.Add(14, Res2Str("exhaust_3_humidity"));

            // The count therefore ranges from 0 to 15.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the byte at addr+1 in register 254; the other bits of that
            // register are ignored here, and RunControl writes to the same register.
            int addr = CalAddress.mGetConverterAddressPos(254);
            if ((data[addr+1] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(255);
            // Any nonzero bit in either byte counts, including bit 7 of data[addr], which
            // CheckWarningData does not map, so this can return true while CheckWarningData
            // returns 0.
            if (data[addr] > 0 || data[addr+1] > 0) return true;

            return false;
        }

        /// <summary>
        /// Each trend slot 0 to 9 is accumulated with factor 0.1 only while its enable bit in
        /// controller.recent_data is set; while the bit is clear, InitTrend is called on that slot
        /// instead.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Byte 46 bits 0 to 3 gate slots 0 to 3, read from addresses 68 to 71.
            if ((controller.recent_data[46] & 0x01) > 0) AccumTrend(controller, 68, 0.1, 0);
            else InitTrend(controller, 0);

            if ((controller.recent_data[46] & 0x02) > 0) AccumTrend(controller, 69, 0.1, 1);
            else InitTrend(controller, 1);

            if ((controller.recent_data[46] & 0x04) > 0) AccumTrend(controller, 70, 0.1, 2);
            else InitTrend(controller, 2);

            if ((controller.recent_data[46] & 0x08) > 0) AccumTrend(controller, 71, 0.1, 3);
            else InitTrend(controller, 3);


            // Byte 45 bits 0 to 2 each gate two slots, so an exhaust's pair moves together: bit 0
            // covers addresses 74 and 77 in slots 4 and 7, bit 1 covers 75 and 78 in slots 5 and
            // 8, bit 2 covers 76 and 79 in slots 6 and 9.
            if ((controller.recent_data[45] & 0x01) > 0) 
            {
                AccumTrend(controller, 74, 0.1, 4);
                AccumTrend(controller, 77, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 7);
            }

            if ((controller.recent_data[45] & 0x02) > 0)
            {
                AccumTrend(controller, 75, 0.1, 5);
                AccumTrend(controller, 78, 0.1, 8);
            }
            else
            {
                InitTrend(controller, 5);
                InitTrend(controller, 8);
            }

            if ((controller.recent_data[45] & 0x04) > 0)
            {
                AccumTrend(controller, 76, 0.1, 6);
                AccumTrend(controller, 79, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 9);
            }
        }

        /// <summary> 최대/최소/평균 정보를 계산 </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems retTrend = new TrendLogItems(controller);

            // Slot indices 0 to 9 match those filled by TrendDataLogging, each reported under its
            // display address 268 to 279; the remaining arguments are identical for every item.
            StatTrendData(controller, retTrend, 268, 0, 1, 0, false);
            StatTrendData(controller, retTrend, 269, 1, 1, 0, false);
            StatTrendData(controller, retTrend, 270, 2, 1, 0, false);
            StatTrendData(controller, retTrend, 271, 3, 1, 0, false);

            StatTrendData(controller, retTrend, 274, 4, 1, 0, false);
            StatTrendData(controller, retTrend, 275, 5, 1, 0, false);
            StatTrendData(controller, retTrend, 276, 6, 1, 0, false);
            StatTrendData(controller, retTrend, 277, 7, 1, 0, false);
            StatTrendData(controller, retTrend, 278, 8, 1, 0, false);
            StatTrendData(controller, retTrend, 279, 9, 1, 0, false);

            // Cleared only after all ten statistics are taken, so each summary covers what was
            // gathered since the previous call.
            controller.ClearLoggingBuffer();

            // Restarts the period clock at the moment the buffer is emptied.
            controller.first_data_logging_time = DateTime.Now;

            return retTrend;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Both helpers treat datum as a starting column: EPPlus GetAddress takes fromRow,
                // fromColumn, toRow, toColumn, so each controller occupies ten columns beginning
                // at datum while the rows stay fixed.
                ExcelBaseLayoutForDaily(worksheet, datum, controller);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // Moves datum past this controller's ten columns for the next block; if either
                // helper throws, this step is skipped and false is returned with datum unchanged.
                datum += 10;

            }
            catch
            {
                return false;
            }

            return true;
        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Ten items in the same address order as the daily sheet, the print page and the trend
            // label list, each ten units wide.
            ExcelDraw.ExcelTrendGroup g = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                                            new ExcelDraw.ExcelTrenditems(Res2Str("fcu1_current_temperature"), 268 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("fcu2_current_temperature"), 269 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("fcu3_current_temperature"), 270 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("fcu4_current_temperature"), 271 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("exhaust_1_current_temperature"), 274 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("exhaust_2_current_temperature"), 275 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("exhaust_3_current_temperature"), 276 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("exhaust_1_current_humidity"), 277 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("exhaust_2_current_humidity"), 278 ) { horizontalWidth = 10 },
                                            new ExcelDraw.ExcelTrenditems(Res2Str("exhaust_3_current_humidity"), 279 ) { horizontalWidth = 10 },
            });
            return g;
        }

        /// <summary>
        /// Lays out one controller's block with fixed rows and columns starting at datum; the local
        /// named row holds a column number throughout. Example with datum 2: the name fills row 4
        /// across columns 2 to 11, each label fills rows 5 and 6 of one column from 2 to 11, and
        /// the next block starts at column 12.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Controller controller)
        {
            if (ws == null) return;

            int row = 0;

            string addr = string.Empty;

            // Controller Name Align BackgroundColor Borderline
            row = datum + 9;
            // Row 4, columns datum through datum+9, merged for the controller name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, 
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            // FCU1
            row = datum;
            // Rows 5 and 6 of column datum merged for the first label.
            addr = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fcu1_current_temperature"));

            // FCU2
            int fcu_temp1_y1 = row;
            // Each following label uses the previous column plus one, which equals the incremented
            // value, so every merge spans rows 5 and 6 of exactly one column.
            row++;
            addr = ExcelCellBase.GetAddress(5, fcu_temp1_y1+1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fcu2_current_temperature"));

            // FCU3
            int fcu_temp2_y1 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, fcu_temp2_y1+1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fcu3_current_temperature"));

            // FCU4
            int fcu_temp3_y1 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, fcu_temp3_y1+1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("fcu4_current_temperature"));

            // Exhaust 1
            int fan_humidity1_y1 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, fan_humidity1_y1+1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("exhaust_1_current_temperature"));

            // Exhaust 2
            int fan_humidity2_y1 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, fan_humidity2_y1+1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("exhaust_2_current_temperature"));

            // Exhaust 3
            int humidity2_y1 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, humidity2_y1 + 1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("exhaust_3_current_temperature"));


            // Exhaust 습도 1
            int humidity1_y1 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, humidity1_y1 + 1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("exhaust_1_current_humidity"));

            // Exhaust 습도 2
            int humidity1_y2 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, humidity1_y2 + 1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("exhaust_2_current_humidity"));

            // Exhaust 습도 3
            int humidity2_y2 = row;
            row++;
            addr = ExcelCellBase.GetAddress(5, humidity2_y2 + 1, 6, row);
            ws.Cells[addr].Merge = true;
            base.SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("exhaust_3_current_humidity"));




            // 아웃라인
            row =  datum + 9;

            // Thin outline from row 4 down to row 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the block's ten columns, enclosing the name, the labels and every record row.
            base.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            // sa, fcu1, fcu2, fcu3, fcu4, exhaust1, exhaust2, exhaust3
            row = datum + 9;
            // Thin top and bottom lines on row 5 across the whole block.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 9;
            // Thin bottom line on row 6 separates the labels from the first record row, row 7.
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 9;
            // Dotted bottom lines on record rows 7 through 5 plus DAILY_REPORT_TOTAL_RECORD_COUNT;
            // the last record row is closed by the thin outline instead. If the count were 24,
            // rows 7 to 29 would be dotted and row 30 bounded by the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            // A null sheet or log dictionary returns without writing, and ExcelPrintData still
            // advances datum.
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;

            // Each address goes to the next column from datum in label order; the true flag is
            // passed only for 268 and 269, as in PrintLogData.
            row = datum;

            ExcelPrintLogValues(ws, logValues, 268, row, true);
            row++;
            ExcelPrintLogValues(ws, logValues, 269, row, true);
            row++;
            ExcelPrintLogValues(ws, logValues, 270, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 271, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 274, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 275, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 276, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 277, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 278, row, false);
            row++;
            ExcelPrintLogValues(ws, logValues, 279, row, false);
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for null; otherwise always ten labels in the index order that
            // GetTrendDataItemAddress maps.
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("fcu1_current_temperature"));
            items.Add(Res2Str("fcu2_current_temperature"));
            items.Add(Res2Str("fcu3_current_temperature"));
            items.Add(Res2Str("fcu4_current_temperature"));
            items.Add(Res2Str("exhaust_1_current_temperature"));
            items.Add(Res2Str("exhaust_2_current_temperature"));
            items.Add(Res2Str("exhaust_3_current_temperature"));
            items.Add(Res2Str("exhaust_1_current_humidity"));
            items.Add(Res2Str("exhaust_2_current_humidity"));
            items.Add(Res2Str("exhaust_3_current_humidity"));
            return items.Count();

        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 9.
            ushort retAddr = 0xFFFF;

            // Indices 0 to 3 map to 268 to 271, and 4 to 9 jump to 274 to 279, so 272 and 273
            // never appear; index 5 returns 275.
            if (index == 0)      retAddr = 268;
            else if (index == 1) retAddr = 269;
            else if (index == 2) retAddr = 270;
            else if (index == 3) retAddr = 271;
            else if (index == 4) retAddr = 274;
            else if (index == 5) retAddr = 275;
            else if (index == 6) retAddr = 276;
            else if (index == 7) retAddr = 277;
            else if (index == 8) retAddr = 278;
            else if (index == 9) retAddr = 279;


            return retAddr;
        }

        /// <summary>
        /// No polling frame count is provided here, and GetPollingData returns null for every
        /// index.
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
            // Every packet is rejected regardless of content or length.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Matches the column widths in PrintLogData: 100 + 100 + eight columns of 50 = 600.
            return 600;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Fixed top margin; the name band is 30 high and each following band is 20.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // The first two labels are 100 wide and the other eight 50 wide, together filling the
            // 600-unit width.
            DrawTextWithRect(Res2Str("fcu1_current_temperature"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("fcu2_current_temperature"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("fcu3_current_temperature"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("fcu4_current_temperature"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("exhaust_1_current_temperature"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("exhaust_2_current_temperature"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("exhaust_3_current_temperature"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("exhaust_1_current_humidity"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("exhaust_2_current_humidity"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("exhaust_3_current_humidity"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Twelve 50-wide cells cover the same 600 units, so each of the two 100-wide columns
            // has two of them beneath it.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // leftOffset is a by-value parameter advanced by each column's width so the data sit
            // under their labels; the caller's value is unchanged.
            PrintLogDataItem(g, 268, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 269, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 270, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 271, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 274, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 275, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 276, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 277, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 278, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 279, logValues, leftOffset, topOffset, false, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a built view.
            BaseDetailView detailView = new DV_SolralinKimchi_V100(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary> IControllerItem 생성</summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with placeholder text for every unit and all seven value areas hidden;
            // UpdateUIForControllerItem later fills the text and shows each area whose enable bit
            // is set.
            return new SolralinKimchiControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "FCU1", "-0℃ / -0%", "FCU2", "-0℃ / -0%", "FCU3", "-0℃ / -0%", "FCU4", "-0℃ / -0%", 7, 
                Res2Str("exhaust_1"), "-0℃ / -0%", Res2Str("exhaust_2"), "-0℃ / -0%", Res2Str("exhaust_3"), "-0℃ / -0%", false, false, false)
            { 
                IsShowValue1 = false,
                IsShowValue2 = false,
                IsShowValue3 = false,
                IsShowValue4 = false,
                IsShowValue5 = false,
                IsShowValue6 = false,
                IsShowValue7 = false,
                IsBarderCollor = "#FF2A2A2A"
            };
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // An item of any other type is left untouched.
            SolralinKimchiControllerItem solralinKimchi = item as SolralinKimchiControllerItem;

            if (solralinKimchi != null) solralinKimchi.InitDataForNoReply();
        }

        /// <summary> Controller 응답수신에 대한 처리 </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            SolralinKimchiControllerItem kimchi = item as SolralinKimchiControllerItem;
            // Returns before changing anything when the item is of another type, so IsConnected
            // keeps its previous value.
            if (kimchi == null) return;

            // A schedule name, when set, replaces the displayed name; a null one leaves the
            // previous name in place.
            if (controller.UseScheduleName != null)
            {
                kimchi.ControllerName = controller.UseScheduleName;
            }

            short temp;

            // fcu1 temperature
            temp = CalAddress.mGetConverterAddrToInt16(packet, 268);
            // Raw signed 16-bit value in tenths: 235 shows as 23.5℃ and -15 as -1.5℃.
            kimchi.Value1Current = string.Format("{0:F1}℃", temp * .1);
            // Register 246 bits 0 to 3 enable FCU1 to FCU4; a clear bit hides the value and a set
            // bit shows it.
            bool bUse1 = (CalAddress.mGetConverterAddrToInt16(packet, 246) & 0x01) == 0;
            if (bUse1) kimchi.IsShowValue1 = false;
            else kimchi.IsShowValue1 = true;

            // fcu2 temperature
            temp = CalAddress.mGetConverterAddrToInt16(packet, 269);
            kimchi.Value2Current = string.Format("{0:F1}℃", temp * .1);
            bool bUse2 = (CalAddress.mGetConverterAddrToInt16(packet, 246) & 0x02) == 0;
            if (bUse2) kimchi.IsShowValue2 = false;
            else kimchi.IsShowValue2 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 270);
            kimchi.Value3Current = string.Format("{0:F1}℃", temp * .1);
            bool bUse3 = (CalAddress.mGetConverterAddrToInt16(packet, 246) & 0x04) == 0;
            if (bUse3) kimchi.IsShowValue3 = false;
            else kimchi.IsShowValue3 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 271);
            kimchi.Value4Current = string.Format("{0:F1}℃", temp * .1);
            bool bUse4 = (CalAddress.mGetConverterAddrToInt16(packet, 246) & 0x08) == 0;
            if (bUse4) kimchi.IsShowValue4 = false;
            else kimchi.IsShowValue4 = true;

            // Each exhaust combines temperature 274 to 276 with humidity 277 to 279, so raw 180
            // and 652 display as 18.0℃ / 65.2%.
            temp = CalAddress.mGetConverterAddrToInt16(packet, 274);
            kimchi.Value5Current = string.Format("{0:F1}℃", temp * .1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 277);
            kimchi.Value5Current += string.Format(" / {0:F1}%", temp * .1);
            // Register 245 bits 0 to 2 enable exhausts 1 to 3 in the same way.
            bool bUse5 = (CalAddress.mGetConverterAddrToInt16(packet, 245) & 0x01) == 0;
            if (bUse5) kimchi.IsShowValue5 = false;
            else kimchi.IsShowValue5 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 275);
            kimchi.Value6Current = string.Format("{0:F1}℃", temp * .1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 278);
            kimchi.Value6Current += string.Format(" / {0:F1}%", temp * .1);
            bool bUse6 = (CalAddress.mGetConverterAddrToInt16(packet, 245) & 0x02) == 0;
            if (bUse6) kimchi.IsShowValue6 = false;
            else kimchi.IsShowValue6 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 276);
            kimchi.Value7Current = string.Format("{0:F1}℃", temp * .1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 279);
            kimchi.Value7Current += string.Format(" / {0:F1}%", temp * .1);
            bool bUse7 = (CalAddress.mGetConverterAddrToInt16(packet, 245) & 0x04) == 0;
            if (bUse7) kimchi.IsShowValue7 = false;
            else kimchi.IsShowValue7 = true;


            // Running and warning flags are copied from the controller object rather than decoded
            // from this packet; receiving the packet is what marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        /// <summary>
        /// Left empty, so floor plan panels show nothing from this protocol.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes a bit of register 254, the register that CheckControllerIsRunning reads.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 254, 1, bRun, "Run", "Stop");
        }



        /// <summary> 클럭 업데이트 </summary>
        public void SetClock(Controller controller)
        {
            DateTime currTime = DateTime.Now;

            // DayOfWeek numbers Sunday as 0 through Saturday as 6, so Saturday is sent as 6.
            int weekday = (int)currTime.DayOfWeek;

            // Function code 16 writes seven consecutive registers from 257: hour, minute, second,
            // weekday, day, month, and the year minus 2000.
            byte[] packet = GetFC16Packet(controller.ID, 257, 
                            new int[] { currTime.Hour, currTime.Minute, currTime.Second, weekday, currTime.Day, currTime.Month, currTime.Year - 2000 });

            // Nothing is sent when no packet was built.
            if (packet == null) return;


            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
