/*
 * Adapts one chiller controller model to the application's protocol interface. It builds two
 * Modbus read-holding-register requests, for registers 200–299 and 300–356, and joins the two
 * replies into the controller's buffer. From that buffer it reads running and alarm bits and
 * temperatures for the list item, the change log, trend statistics, the printed log and the Excel
 * daily sheet. Three values run through every output in the same order: addresses 218, 219 and
 * 220. Polling must send index 0 before index 1, because CheckRecvData expects the 205-byte reply
 * first and the 119-byte reply second.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance serves every controller of this model. It keeps no fields besides the
    /// singleton, so all per-controller state lives on the Controller passed to each method.
    /// </summary>
    class PT_Chiller4cycle_MeldaLio_OEM_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region "Singleton Class"

        /// <summary>
        /// volatile lets the unlocked null check in Instance see a reference that was written under
        /// the lock.
        /// </summary>
        private static volatile PT_Chiller4cycle_MeldaLio_OEM_V100 _instance = null;
        private static object syncRoot = new Object();

        public static PT_Chiller4cycle_MeldaLio_OEM_V100 Instance()
        {
            // The outer check skips the lock once the instance exists. The inner check, under the
            // lock, stops two threads that both saw null from each creating an instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller4cycle_MeldaLio_OEM_V100();
                }
            }
            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the change-log text for a write of value to address: item name, the localized
        /// "changed" word, then either value plus unit or a word chosen by the value. Any address
        /// not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                // Zero marks these settings as switched off. For example, 0 prints "unused", while
                // 5 with unit ℃ prints "5℃" with no space between them.
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 272:
                case 273:
                    {
                        // Zero is a real setting here, so the off marker is any value at or below
                        // -50.1: -50.0 prints as a number, while -50.1 and lower print "unused".
                        if (value <= -50.1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // On/off flags: zero is unused and any other value is used. Registers 300 and 301
                // are also what UpdateUIForControllerItem tests before showing the second and
                // third values.
                case 300:
                case 301:
                case 344:
                case 343:
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("unused") : Res2Str("used")));
                    }
                    break;
                // Plain numeric settings, printed as value then unit.
                case 307:
                case 308:
                case 309:
                case 323:
                case 324:
                case 337:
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
                    {
                        result = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 342:
                    {
                        // Two-way choice: zero selects the sequential-switching text, and any
                        // other value selects the integral-shift text.
                        result =  String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("sequencial_switching") : Res2Str("integral_shift")));
                    }
                    break;
                case 349:
                case 350:                
                case 351:               
                case 352:
                    {
                        // Exact matches pick 0, 1 or 2. Every other value, including fractions and
                        // negatives, falls to the record text.
                        if (value == 0)
                            result = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else if (value == 2)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with the alarms now set, keyed 0–17, and returns how many were found; a null
        /// items returns -1. Bits of the byte at pos+1 give keys 0–7 and bits of the byte at pos+0
        /// give keys 8–15. For example, 0x01 at pos+1 is key 0, and 0x01 at pos+0 is key 8.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            
            // Clearing first makes the dictionary reflect only this call. Each fixed key is then
            // added at most once, so Add cannot hit a duplicate.
            items.Clear();
            int pos = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("main_pump"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("sub_pump"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, Res2Str("circulation_pump"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(3, Res2Str("comp1"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(4, Res2Str("comp2"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(5, Res2Str("comp3"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(6, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(7, Res2Str("water_flow"));
            if ((data[pos + 0] & 0x01) > 0)
                items.Add(8, Res2Str("halon"));
            if ((data[pos + 0] & 0x02) > 0)
                items.Add(9, Res2Str("supercool_tc"));
            if ((data[pos + 0] & 0x04) > 0)
                items.Add(10, Res2Str("superheat_tc"));
            if ((data[pos + 0] & 0x08) > 0)
                items.Add(11, Res2Str("control_sensor"));
            if ((data[pos + 0] & 0x10) > 0)
                items.Add(12, Res2Str("low_temper"));
            if ((data[pos + 0] & 0x20) > 0)
                items.Add(13, Res2Str("high_temper"));
            if ((data[pos + 0] & 0x40) > 0)
                items.Add(14, Res2Str("high_water_level"));
            if ((data[pos + 0] & 0x80) > 0)
                items.Add(15, Res2Str("comp4"));
            // Only the two lowest bits of register 246's byte at pos+1 are mapped, to keys 16 and
            // 17; its other bits are ignored here.
            pos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(16, Res2Str("heating_monitor_sensor"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(17, Res2Str("freezing_protect_sensor"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the byte at pos+1 for register 244, the same register RunControl
            // writes.
            int pos = Util.CalAddress.mGetConverterAddressPos(244);

            if ((data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte among the four starting at register 245's position counts as a
            // warning. A byte of 0x80 at pos+2 matches no key in CheckWarningData, so this can
            // report a warning while CheckWarningData returns zero items.
            int pos = Util.CalAddress.mGetConverterAddressPos(245);

            if (data[pos + 0] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds current readings to the controller's logging buffer in slots 0–2, each passed a 0.1
        /// factor. Slots 1 and 2 are added only when recent_data[100] and recent_data[101] are
        /// positive.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 18, 0.1, 0);
            if (controller.recent_data[100] > 0)
                AccumTrend(controller, 19, 0.1, 1);
            if (controller.recent_data[101] > 0)
                AccumTrend(controller, 20, 0.1, 2);
        }

        /// <summary>
        /// Turns the accumulated buffer into one TrendLogItems for addresses 218–220, in slots 0–2.
        /// Only the 218 entry gets a nonzero value, recent_data[139] × 0.1, with the flag true; a
        /// raw 75 gives 7.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);            
            StatTrendData(controller, items, 218, 0, 1, controller.recent_data[139] * 0.1, true);
            StatTrendData(controller, items, 219, 1, 1, 0, false);
            StatTrendData(controller, items, 220, 2, 1, 0, false);

            // The buffer is cleared only after all three entries are taken. The start time is then
            // reset, so the next call covers only samples gathered after this one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Draws one controller's block of the daily sheet starting at column datum, then moves
        /// datum 4 columns on so the next controller sits beside it. On any exception it returns
        /// false and datum is left as it was, though cells already written remain.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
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
            // Address 218 appears twice, as setting with true and as measure with false, while 219
            // and 220 each get one entry.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 218, true), new ExcelTrenditem(Res2Str("measure"), 218, false), }),
                new ExcelTrenditems(Res2Str("heating_monitor"), 219),
                new ExcelTrenditems(Res2Str("freeze_protection"), 220)
            });

            return group;
        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes the row first, so datum and the variable row hold column
        /// numbers here. The block spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
        /// columns datum to datum + 3.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            #region Base Layout
            row = datum + 3;
            // Row 4 across all four columns is merged for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);            
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row = row + 1;
            // Row 5 of columns datum and datum+1 is merged under "temper". Columns datum+2 and
            // datum+3 each merge rows 5–6 for the two headers that have no setting/measure split.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            row = row + 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("heating_monitor"));
            row = row + 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("freeze_protection"));

            row = datum;
            // Row 6 holds "setting" in column datum and "measure" in column datum+1. The width
            // calls set columns datum+1 and then datum+2 to 6.63.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            row = datum + 3;
            // Thin outline from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, because records begin at row 7.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 3;
            // Lines above and below row 5 separate the name row from the sub-header row.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            // A thin line under row 6 closes the header above the first record row.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // A dotted right edge on column datum, from row 6 down, splits setting from measure.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row += 1;
            // Columns datum+1 and datum+2 get thin right edges from row 5 down, so the three value
            // groups are boxed.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted lines go under every record row except the last, whose bottom is the outline.
            // With a count of 24, rows 7–29 get dotted lines and row 30 keeps the thin edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

            #endregion
        }

        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // 218 goes to column datum with the flag true. The post-increment plus the extra +1
            // skips column datum+1, under the "measure" header, so 219 and 220 land in datum+2 and
            // datum+3 under their merged headers.
            row = datum;            
            this.ExcelPrintLogValues(ws, logValues, 218, row++, true);
            row = row + 1;
            this.ExcelPrintLogValues(ws, logValues, 219, row++);
            this.ExcelPrintLogValues(ws, logValues, 220, row++);
        }

        /// <summary>
        /// The list order matches GetTrendDataItemAddress: index 0–2 maps to 218–220.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("heating_monitor"));
            items.Add(Res2Str("freeze_protection"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0–2 returns 0xFFFF.
            ushort addr = 0xFFFF;
            switch (index)
            {
                case 0: addr = 218; break;
                case 1: addr = 219; break;
                case 2: addr = 220; break;
            }

            return addr;
        }

        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte request with function 0x03 for one block. Index 0 reads 100 registers
        /// from 200 (200–299), index 1 reads 57 from 300 (300–356), and any other index returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            const int RD_TOTAL = 2;
            const byte RD_CMD = 0x03;
            byte[] result = null;

            ushort[] RD_START_ADDR = new ushort[RD_TOTAL] { 200, 300 };
            ushort[] RD_LENGTH = new ushort[RD_TOTAL] { 100, 57 };

            if (index == 0)
            {
                byte[] buffer = new byte[8];
                buffer[0] = id;
                buffer[1] = RD_CMD;
                ushort val = RD_START_ADDR[0];
                // BitConverter gives host byte order, and taking result[1] then result[0] puts the
                // high byte first on a little-endian host. For example, 200 (0x00C8) becomes 00
                // C8, and the count 100 becomes 00 64.
                result = BitConverter.GetBytes(val);
                buffer[2] = result[1];
                buffer[3] = result[0];
                val = RD_LENGTH[0];
                result = BitConverter.GetBytes(val);
                buffer[4] = result[1];
                buffer[5] = result[0];

                // The CRC covers bytes 0–5 only, and its two bytes go in the same swapped order.
                val = CRC.GetCRC16(buffer, 6);
                result = BitConverter.GetBytes(val);

                buffer[6] = result[1];
                buffer[7] = result[0];
                return buffer;
            }
            else if (index == 1)
            {
                byte[] buffer = new byte[8];
                buffer[0] = id;
                buffer[1] = RD_CMD;
                // For the second block, 300 (0x012C) becomes 01 2C and the count 57 becomes 00 39.
                ushort val = RD_START_ADDR[1];
                result = BitConverter.GetBytes(val);
                buffer[2] = result[1];
                buffer[3] = result[0];
                val = RD_LENGTH[1];
                result = BitConverter.GetBytes(val);
                buffer[4] = result[1];
                buffer[5] = result[0];

                val = CRC.GetCRC16(buffer, 6);
                result = BitConverter.GetBytes(val);

                buffer[6] = result[1];
                buffer[7] = result[0];
                return buffer;
            }

            return null;
        }

        /// <summary>
        /// Joins the two polling replies in the controller buffer and returns true only when the
        /// second one arrives at the right length. Each length is 3 header bytes + 2 bytes per
        /// register + 2 CRC bytes: 3 + 100×2 + 2 = 205 and 3 + 57×2 + 2 = 119. Any wrong length
        /// clears the buffer and returns false, so the next reply must again be the first block.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            const int RESP_DATA_TOTAL_LENGTH = 2;
            int[] RESP_DATA_LENGTH = new int[RESP_DATA_TOTAL_LENGTH] { 205, 119 };

            // A zero DataBufferingCount means nothing is buffered yet, so the 205-byte reply is
            // the one expected.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0, header included, with length - 2
                // passed.
                if (length == RESP_DATA_LENGTH[0])
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == RESP_DATA_LENGTH[1])
                {
                    // The second reply starts at offset 3, skipping its own 3-byte header.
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

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one controller's group, 200 px wide, matching GetPrintPageWidth: a 30 px name
            // row at top 70, then 20 px header rows. "temper" splits into 50 px "setting" and
            // "measure" cells, while the other two headers are 40 px tall and span both rows.
            int topOffset = 70;
            int rectWidth = this.GetPrintPageWidth();
            this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, rectWidth, 30, mSFAlignmentCenter);
            topOffset = topOffset + 30;

            this.DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("heating_monitor"), g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("freeze_protection"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            topOffset = topOffset + 20;
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset = topOffset + 20;
            int bottomOffset = topOffset;

            // Data starts at top 140 (70 + 30 + 20 + 20). 218 is drawn at the left edge, 219 at
            // +100 and 220 at +150, matching the header x positions.
            this.PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset = leftOffset + 100;
            this.PrintLogDataItem(g, 219, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset = leftOffset + 50;
            this.PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Get Custom Detail View
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_Chiller4cycle_MeldaLio_OEM_V100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Get Custom Controller Item
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Three labeled value slots, each in ℃. The fourth label/unit pair is empty and the
            // count argument is 3.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                    Res2Str("temper"), "℃", Res2Str("heating_monitor"), "℃", Res2Str("freeze_protection"), "℃",
                     "", "",
                    3, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];

            // Values are signed 16-bit registers in tenths of a degree. For example, raw 235 shows
            // "23.5℃" and raw -52 shows "-5.2℃".
            Int16 value = CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            // Registers 300 and 301 act as enable flags: zero hides the matching value, the same
            // flags GetControllingString reports as used or unused.
            if (CalAddress.mGetConverterAddrToInt16(packet, 300) > 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 219);
                item.Value2Current = String.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            if (CalAddress.mGetConverterAddrToInt16(packet, 301) > 0)
            {
                value = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value3Current = String.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;

            // Running and warning come from state already stored on the controller, not from this
            // packet. Getting a packet is what marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan panel is drawn by the shared FPP_Chiller4cycle_V120 instance.
            FPP_Chiller4cycle_V120.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes register 244 through the protocol manager, logged under the "run_handling"
            // text with "Run" or "Stop". CheckControllerIsRunning reads the same register.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
