/*
 * Polls a heat-pump controller over a Modbus-style serial link and decodes what it returns. Two
 * read requests are built, their replies are joined into one buffer, and run, defrost and alarm
 * bits plus scaled temperature and pressure registers are decoded from it. The decoded values feed
 * the list item, the floor-plan panel and the detail view. Twelve trend channels (registers
 * 213–220 and 228–231) are accumulated per call by TrendDataLogging and folded into max/avg/min by
 * SummaryTrendData, which then clears the buffer, so the two work as a collect-then-summarise
 * pair. The same twelve channels, in the same order, drive the Excel report, the printed report,
 * the trend item list and the index-to-address map, so adding or moving a channel means changing
 * all of these tables together.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no instance fields of its own; every per-controller value lives on the Controller
    /// passed into each method, which is why one shared instance can serve every controller of this
    /// type.
    /// </summary>
    class PT_AHHitPumpDDC470DormetecV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that reads a non-null reference outside the lock also sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_AHHitPumpDDC470DormetecV100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialise first creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked creation: the outer null test skips the lock once the instance exists,
        /// and the inner test stops a second thread that waited on the lock from building another
        /// instance.
        /// </summary>
        public static PT_AHHitPumpDDC470DormetecV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AHHitPumpDDC470DormetecV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Turns the alarm registers 247–250 into numbered, localised messages: each set bit adds
        /// one entry keyed 0–39. For example, register 247 = 0x0011 adds keys 0 and 4 and returns
        /// 2. Returns -1 when items is null, otherwise the number of entries added.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps keys unique across repeated calls on the same dictionary, so
            // the Add calls below cannot throw for a duplicate key.
            items.Clear();

            ushort value = 0;

            value = CalAddress.mGetConverterAddrToUInt16(data, 247);

            // In register 247 the key equals the bit number: bit 0 gives key 0 and bit 15 gives
            // key 15.
            if ((value & 0x0001) > 0)
                items.Add(0, Res2Str("tank_sensor"));
            if ((value & 0x0002) > 0)
                items.Add(1, Res2Str("water_inlet_sensor"));
            if ((value & 0x0004) > 0)
                items.Add(2, Res2Str("water_outlet_sensor"));
            if ((value & 0x0008) > 0)
                items.Add(3, Res2Str("defrost_sensor"));
            if ((value & 0x0010) > 0)
                items.Add(4, Res2Str("oa_sensor"));
            if ((value & 0x0020) > 0)
                items.Add(5, Res2Str("discharge1_sensor"));
            if ((value & 0x0040) > 0)
                items.Add(6, Res2Str("discharge2_sensor"));
            if ((value & 0x0080) > 0)
                items.Add(7, Res2Str("lp1_sensor"));
            if ((value & 0x0100) > 0)
                items.Add(8, Res2Str("heating_pump"));
            if ((value & 0x0200) > 0)
                items.Add(9, Res2Str("heating_water_flow"));
            if ((value & 0x0400) > 0)
                items.Add(10, Res2Str("cooling_pump"));
            if ((value & 0x0800) > 0)
                items.Add(11, Res2Str("cooling_water_flow"));
            // Pressure-switch alarms use fixed labels instead of resource strings, the same labels
            // used for the pressure trend channels.
            if ((value & 0x1000) > 0)
                items.Add(12, "LP1");
            if ((value & 0x2000) > 0)
                items.Add(13, "HP1");
            if ((value & 0x4000) > 0)
                items.Add(14, "INT1");
            if ((value & 0x8000) > 0)
                items.Add(15, Res2Str("comp1"));

            // Register 248 continues the numbering: bits 0–13 give keys 16–29. Bits 14 and 15 are
            // not read.
            value = CalAddress.mGetConverterAddrToUInt16(data, 248);

            if ((value & 0x0001) > 0)
                items.Add(16, "LP2");
            if ((value & 0x0002) > 0)
                items.Add(17, "HP2");
            if ((value & 0x0004) > 0)
                items.Add(18, "INT2");
            if ((value & 0x0008) > 0)
                items.Add(19, Res2Str("comp2"));
            if ((value & 0x0010) > 0)
                items.Add(20, Res2Str("condenser_fan1"));
            if ((value & 0x0020) > 0)
                items.Add(21, Res2Str("condenser_fan2"));
            if ((value & 0x0040) > 0)
                items.Add(22, Res2Str("condenser_fan3"));
            if ((value & 0x0080) > 0)
                items.Add(23, Res2Str("rp"));
            if ((value & 0x0100) > 0)
                items.Add(24, Res2Str("remote"));
            if ((value & 0x0200) > 0)
                items.Add(25, Res2Str("lp1_low_temper"));
            if ((value & 0x0400) > 0)
                items.Add(26, Res2Str("low_temp"));
            if ((value & 0x0800) > 0)
                items.Add(27, Res2Str("high_temp"));
            if ((value & 0x1000) > 0)
                items.Add(28, Res2Str("discharge1_overheat"));
            if ((value & 0x2000) > 0)
                items.Add(29, Res2Str("discharge2_overheat"));

            // Register 249 contributes only bits 0–3, as keys 30–33.
            value = CalAddress.mGetConverterAddrToUInt16(data, 249);

            if ((value & 0x0001) > 0)
                items.Add(30, Res2Str("lp1_unstable"));
            if ((value & 0x0002) > 0)
                items.Add(31, Res2Str("lp2_unstable"));
            if ((value & 0x0004) > 0)
                items.Add(32, Res2Str("hp1_unstable"));
            if ((value & 0x0008) > 0)
                items.Add(33, Res2Str("hp2_unstable"));

            // Register 250 contributes only the high-byte bits 0x0100–0x2000, as keys 34–39. Its
            // low byte and top two bits are not turned into messages.
            value = CalAddress.mGetConverterAddrToUInt16(data, 250);

            if ((value & 0x0100) > 0)
                items.Add(34, Res2Str("pressure_sensor1"));
            if ((value & 0x0200) > 0)
                items.Add(35, Res2Str("pressure_sensor2"));
            if ((value & 0x0400) > 0)
                items.Add(36, Res2Str("hp_sensor1"));
            if ((value & 0x0800) > 0)
                items.Add(37, Res2Str("lp_sensor1"));
            if ((value & 0x1000) > 0)
                items.Add(38, Res2Str("hp_sensor2"));
            if ((value & 0x2000) > 0)
                items.Add(39, Res2Str("lp_sensor2"));

            // Zero means none of the mapped bits are set.
            return items.Count();
        }
        
        /// <summary>
        /// Reports running from bit 0x02 of the second byte at register 246's packet position. Bit
        /// 0x04 of that same byte is read as defrosting in UpdateUIForControllerItem.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // CalAddress turns a register number into a byte offset within the buffered packet, so
            // startPos and startPos + 1 are the two bytes of register 246.
            int startPos = CalAddress.mGetConverterAddressPos(246);

            //Run/Stop
            if ((data[startPos + 1] & 0x02) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any byte in the alarm area is nonzero. Unlike CheckWarningData it
        /// tests whole bytes, so bits that have no message there, such as the low byte of register
        /// 250, also count here.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // The eight bytes from register 247's position cover the four 16-bit registers
            // 247–250.
            int startPos = CalAddress.mGetConverterAddressPos(247);

            if (data[startPos] > 0 || data[startPos + 1] > 0 || data[startPos + 2] > 0 || data[startPos + 3] > 0
                || data[startPos + 4] > 0 || data[startPos + 5] > 0 || data[startPos + 6] > 0 || data[startPos + 7] > 0)
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Adds one sample to each enabled trend slot in controller.loggingDataForStatus, keeping a
        /// running max, min, sum and count until SummaryTrendData reads and clears them. Slot i
        /// always pairs with indexAry[i].
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // running[i] decides whether slot i takes a sample this call. Slots 0–7 are
            // temperatures, slots 8–11 are pressures.
            bool[] running = new bool[12];
            ushort temp = 0;                
            //tank temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 320);
            // Bit 0 of registers 320–327 enables the eight temperature slots in order: 320 gates
            // slot 0 (register 213) and 327 gates slot 7 (register 220).
            running[0] = (temp & 0x0001) > 0 ? true : false;
            //water inlet temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 321);
            running[1] = (temp & 0x0001) > 0 ? true : false;
            //water outlet temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 322);
            running[2] = (temp & 0x0001) > 0 ? true : false;
            //defost temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 323);
            running[3] = (temp & 0x0001) > 0 ? true : false;
            //oa temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 324);
            running[4] = (temp & 0x0001) > 0 ? true : false;
            //discharge1 temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 325);
            running[5] = (temp & 0x0001) > 0 ? true : false;
            //discharge2 temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 326);
            running[6] = (temp & 0x0001) > 0 ? true : false;
            //lp1 temper
            temp = CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 327);
            running[7] = (temp & 0x0001) > 0 ? true : false;
            //lp1 pressure
            running[8] = true;
            //hp1 pressure
            running[9] = true;
            //lp2 pressure
            running[10] = true;
            //hp2 pressure
            running[11] = true;
            // Slot-to-register table, in the same order as SummaryTrendData, ExcelExportTemplate,
            // GetTrendDataItems and GetTrendDataItemAddress. Slots 8–11 were set true above
            // because the pressure channels have no enable register.
            ushort[] indexAry = new ushort[12] { 213, 214, 215, 216, 217, 218, 219, 220, 228, 229, 230, 231 };

            // j always equals i, so loggingDataForStatus must hold at least twelve entries.
            int j = 0;
            for (int i = 0; i < running.Length; i++)
            {
                if (running[i])
                {
                    // recent_data is indexed by register number minus 200, the first register of
                    // the first poll block, so register 213 reads recent_data[13]. The raw value
                    // is in tenths: 235 becomes 23.5.
                    double data = controller.recent_data[indexAry[i] - 200] * 0.1;

                    // The first sample of a window seeds max, min and sum, so leftovers from an
                    // earlier window are never mixed in.
                    if (controller.loggingDataForStatus[j].count == 0)
                    {
                        controller.loggingDataForStatus[j].max = data;
                        controller.loggingDataForStatus[j].min = data;
                        controller.loggingDataForStatus[j].sum = data;
                    }
                    else
                    {
                        // Later samples widen the range and add to the sum. For samples 23.5, 24.0
                        // and 23.0 the slot ends with max 24.0, min 23.0, sum 70.5 and count 3.
                        if (data > controller.loggingDataForStatus[j].max)
                            controller.loggingDataForStatus[j].max = data;
                        if (data < controller.loggingDataForStatus[j].min)
                            controller.loggingDataForStatus[j].min = data;
                        controller.loggingDataForStatus[j].sum += data;
                    }
                    controller.loggingDataForStatus[j].count++;
                }
                else
                {
                    // A disabled sensor drops whatever the slot gathered in this window. If it is
                    // enabled again, the next sample reseeds the slot through the count == 0
                    // branch, and SummaryTrendData skips the slot while count is 0.
                    controller.loggingDataForStatus[j].count = 0;
                }
                j++;
            }
        }

        /// <summary>
        /// Closes the current trend window: builds one TrendLogItems entry per slot that has
        /// samples, then clears the buffers and restarts the window clock.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            TrendLogItems tempSummaryData = new TrendLogItems(controller);

            int j = 0;
            ushort[] indexAry = new ushort[12] { 213, 214, 215, 216, 217, 218, 219, 220, 228, 229, 230, 231 };

            for (int i = 0; i < indexAry.Length; i++)
            {
                // Slots with no samples produce no entry, which also keeps the average below from
                // dividing by zero.
                if (controller.loggingDataForStatus[j].count > 0)
                {
                    max = controller.loggingDataForStatus[j].max;
                    max = Math.Round(max, 1);
                    min = controller.loggingDataForStatus[j].min;
                    min = Math.Round(min, 1);
                    // The average is the plain mean of the samples: sum 70.5 over count 3 gives
                    // 23.5. Max, min and average are each rounded to one decimal.
                    avg = controller.loggingDataForStatus[j].sum / controller.loggingDataForStatus[j].count;
                    avg = Math.Round(avg, 1);
                    // Arguments go in the order address, max, avg, min, so the average sits
                    // between the two extremes.
                    tempSummaryData.AddTrendItem(indexAry[i], max, avg, min, 0, false);
                }
                j++;
            }

            // The clear has to come after every slot has been read. Doing it first would summarise
            // an emptied buffer.
            controller.ClearLoggingBuffer();
            // Marks the start of the next window.
            controller.first_data_logging_time = DateTime.Now;
            return tempSummaryData;
        }
        
        /// <summary>
        /// Writes one controller's block to the sheet and moves datum past it. With EPPlus's
        /// row-first GetAddress, datum is a column number, and the block uses columns datum to
        /// datum + 11, one per channel. datum is advanced only on success. Any exception returns
        /// false with datum unchanged, although cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // Twelve columns per controller, matching the twelve channels laid out in
                // ExcelBaseLayout.
                datum = datum + 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Label/address pairs for the Excel trend export, in the same channel order as the other
        /// tables.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]
                {
                    new ExcelTrenditems(Res2Str("tank_temper"), 213),
                    new ExcelTrenditems(Res2Str("inlet_water_temper"), 214),
                    new ExcelTrenditems(Res2Str("water_outlet_temper"), 215),
                    new ExcelTrenditems(Res2Str("defrost_temper"), 216),
                    new ExcelTrenditems(Res2Str("oa_temper"), 217),
                    new ExcelTrenditems(Res2Str("discharge1_temper"), 218),
                    new ExcelTrenditems(Res2Str("discharge2_temper"), 219),
                    new ExcelTrenditems(Res2Str("lp1_temper"), 220),
                    new ExcelTrenditems("LP1", 228),
                    new ExcelTrenditems("HP1", 229),
                    new ExcelTrenditems("LP2", 230),
                    new ExcelTrenditems("HP2", 231)
                });

            return group;
        }

        #region PrivateRegion
        /// <summary>
        /// Draws the fixed frame of one controller's block. EPPlus's ExcelCellBase.GetAddress takes
        /// the row first, so datum and the local named row hold column numbers. Sheet row 4 holds
        /// the controller name, rows 5–6 hold the channel labels, and record rows start at sheet
        /// row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string strAddress = string.Empty;

            #region Cell Merge
            // datum + 11 is the last of the twelve channel columns.
            row = datum+11;
            // The name cell is sheet row 4 merged across all twelve columns of the block.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each label is sheet rows 5–6 merged within one column. Every ++row below steps to
            // the next channel's column, in channel order.
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("tank_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_water_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("water_outlet_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge1_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge2_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp1_temper"));

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP1");

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP1");

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP2");

            ++row;
            strAddress = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP2");
            #endregion

            #region Apply Border Style
            // The outer border spans sheet row 4 to row DAILY_REPORT_TOTAL_RECORD_COUNT + 6 over
            // the block's columns. Record j is written to row j + 7, so exactly
            // DAILY_REPORT_TOTAL_RECORD_COUNT records fit inside it.
            row = datum + 11;
            //set border around
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum),
                ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row), ExcelBorderStyle.Thin);

            //set center splitter for header : controller name and time
            row = datum + 11;
            // Thin lines above and below sheet row 5 across the block separate the name row from
            // the labels and the labels from the data.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //set splitter for item name
            row = datum;
            // Arguments are evaluated left to right, so both column arguments see the same value
            // before the post-increment: each call covers one column from row 5 to the last record
            // row and then steps on. The eleven calls give columns datum to datum + 10 a
            // right-hand line, and the outer border closes the last column.
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            strAddress = ExcelCellBase.GetAddress(5, row, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row++);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Again a column number: the block's last column.
            row = datum + 11;
            // Dotted lines go under record rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5. The loop
            // stops one short because the outer border already draws the line under the last
            // record row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Fills the record cells: for each channel in order, the avg of every record whose bSet is
        /// true goes to sheet row j + 7 in that channel's column. Unset records and channels
        /// missing from the dictionary leave their cells blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;
            
            int row = 0;
            string cellAddress = string.Empty;
            // Holds the current channel's column, starting at datum and stepping once after each
            // channel region, even when that channel has no data.
            row = datum;
            LogValue[] tempLogValue;

            #region Tank Temper Real Time
            // Each present array is read for DAILY_REPORT_TOTAL_RECORD_COUNT entries, so a shorter
            // array throws. The public ExcelPrintData catches that and returns false.
            if (logValues.ContainsKey(213))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(213, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                // Record j lands in sheet row j + 7, directly below the two label
                                // rows.
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            // Moves to the next channel's column even when the tank channel was absent, so every
            // column keeps its label.
            row++;
            #region Waterinlet Temper Real Time
            if (logValues.ContainsKey(214))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(214, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region Wateroutlet Temper Real Time
            if (logValues.ContainsKey(215))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(215, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region Defrost Temper Real Time
            if (logValues.ContainsKey(216))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(216, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region OA Temper Real Time
            if (logValues.ContainsKey(217))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(217, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region Discharge1 Temper Real Time
            if (logValues.ContainsKey(218))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(218, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region Discharge2 Temper Real Time
            if (logValues.ContainsKey(219))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(219, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region LP1 Temper Real Time
            if (logValues.ContainsKey(220))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(220, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region LP1 Real Time
            // The pressure channels use registers 228–231, which do not follow on from 220, so
            // their dictionary keys must be these values and not 221–224.
            if (logValues.ContainsKey(228))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(228, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region HP1 Real Time
            if (logValues.ContainsKey(229))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(229, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region LP2 Real Time
            if (logValues.ContainsKey(230))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(230, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
            row++;
            #region HP2 Real Time
            if (logValues.ContainsKey(231))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(231, out tempLogValue))
                {
                    if (tempLogValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tempLogValue[j].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(j + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempLogValue[j].avg);
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region Trend Data Handling
        /// <summary>
        /// Fills the trend selection list with the twelve channel labels. A label's list index is
        /// the index GetTrendDataItemAddress expects. Returns 12, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("tank_temper"));
            items.Add(Res2Str("inlet_water_temper"));
            items.Add(Res2Str("water_outlet_temper"));
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("discharge1_temper"));
            items.Add(Res2Str("discharge2_temper"));
            items.Add(Res2Str("lp1_temper"));
            items.Add("LP1");
            items.Add("HP1");
            items.Add("LP2");
            items.Add("HP2");
            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index 0–11 to its register, in the same order as GetTrendDataItems.
        /// Any other index returns ushort.MaxValue as a no-channel value.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            switch (index)
            {
                case 0:
                    address = 213;
                    break;
                case 1:
                    address = 214;
                    break;
                case 2:
                    address = 215;
                    break;
                case 3:
                    address = 216;
                    break;
                case 4:
                    address = 217;
                    break;
                case 5:
                    address = 218;
                    break;
                case 6:
                    address = 219;
                    break;
                case 7:
                    address = 220;
                    break;
                case 8:
                    address = 228;
                    break;
                case 9:
                    address = 229;
                    break;
                case 10:
                    address = 230;
                    break;
                case 11:
                    address = 231;
                    break;
            }

            return address;
        }
        #endregion
        
        /// <summary>
        /// Builds the change-log line for a written setting register. For example, address 252 with
        /// itemName "Target", value 45 and unit "℃" gives "Target  &lt;changed&gt; : 45℃".
        /// Registers that are not listed return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty; 
            switch (address)
            {
                case 252://Target Tank Temper
                case 253://OA Temper
                case 254://Rated Comp1 Capacity
                case 255://Rated Comp2 Capcicity
                case 257://Target Water Outlet Temper
                case 264://Target Discharge Superheat 1
                case 268://Fan High Liquid Pressure
                case 270://Fan Low Liquid Pressure
                case 272://Manual 0-10V OUT
                case 273://Auto Defrost vtime
                case 282://LP1 High Allowance Pressure
                case 283://LP2 High Allowance Pressure
                case 285://RP
                case 287://Normal Low Limiter Out
                case 288://Normal High Limiter
                case 290://LP High Limiter
                case 295://Capcacity Control Temper Range
                case 296://Full Cooling Temper Range
                case 299://LP Clear Value
                case 300://HP Clear Unstable
                case 301://LP Clear time
                case 302://HP Clear Unstable
                case 303://Comp Heat Temper Range
                case 304://Full Heat Temper Range
                case 305://Heat ON Range Low
                case 306://Heat Off Range High
                case 309://Comp Heat Temper Range Fan
                case 310://Full Heat Temper/Frost Temper Range
                case 311://Static High Pressure Limiter
                case 312://Heat ON Range Range Low Fan
                case 313://Heat ON Range Range High Fan
                case 328://Computer Comm OK Time
                case 329://Difference Temp.12
                case 330://Difference Temp.34
                case 331://Condenser Fan1 Loss Pree
                case 332://Condenser Fan2 Loss Press
                case 333://Condenser Fan4 Loss Press
                case 334://High Pressure Trip
                case 335://Low Pressure Trip
                    // The plain group always shows the number followed by the unit, with two
                    // spaces after the item name.
                    strResult = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256://Target Water Outlet Temper
                case 267://Computer Comm Down Time
                case 269://OA Sensor ON-OFF
                case 271://BO Fan Low
                case 280://Fan Out2
                case 356://BO0utput
                case 357://OAOutput
                    // For this group the exact value -20.1 is shown as unused instead of a number.
                    // The comparison is exact double equality.
                    if (value == -20.1)
                        strResult = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 274://Normal High Start Temp
                    // Register 274 uses -1.1 as its unused value, with the same exact comparison.
                    if (value == -1.1)
                        strResult = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 259://Comp1 Min ON
                case 260://Comp1 Min OFF
                case 261://Comp2 Min ON
                case 262://Comp2 Min OFF
                case 263://Compressor Change Time
                case 275://vento 40R/0A-10V output
                case 276://vento 40T/0VOut1
                case 277://vento 40I/0A-10V Out2
                case 278://vento 40V 0AOut
                case 281://LP1 Configuration
                case 286://Normal High Start Temp
                case 307://Comp Min ON
                case 308://Comp Min OFF
                case 314://Defrost vento 40R  0A-12V vento 40U OAVento 40V BO0AOUT
                case 315://DIP10
                case 338://Fan Comp PID Proportional
                case 339://Fan Comp PID Integral1
                case 340://Fan Comp PID Integral2
                case 341://Fan Comp PID Differentiail
                case 342://Fan Capacity PID Proportional
                case 343://Fan Capacity PID Integral
                case 344://Fan Capacity PID Integral2
                case 345://Fan Capacity Defrost Expansion
                case 346://Fan Capacity PID Differentiail
                case 347://LP Control PID Proportional
                case 348://LP Control PID Integal
                case 349://LP Control PID Integal2
                case 350://LP Control PID Differential
                case 351://HP Control PID Proportional
                case 352://HP Control PID Integral
                case 353://HP Control PID Integral2
                case 354://HP Control PID Differential
                case 374://Differential Water Temp Setting
                case 375://High Differential Water Temp Setting
                case 376://High Limiter Differential Setting
                case 377://High Limiter Differential Time
                case 378://Static Defrost Start Temp1
                case 379://Static Defrost Start Temp2
                case 380://Defrost ON Default time
                case 381://Static Defrost Time Hold
                case 382://Static Defrost ON Start Temp
                case 383://Defrost ON Ra Temp
                case 384://Static 2 Cycle Init Time
                case 385://Defrost ON Start Temp2
                    // For this group a value of 0 is shown as unused, and any other value is
                    // printed with its unit.
                    if (value == 0)
                        strResult = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 251://HP Mode
                    // Enumerated settings switch to a one-space format. Values outside the listed
                    // codes print the unknown resource in place of the changed text and end with
                    // the literal word unknown.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else
                        strResult = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 279://vento 40D VentoOut1
                case 291://LP1 Comp Disable
                case 292://Heating/Cooling H.pump Control
                case 293://Comp2 Inching
                case 298://Low Ambient Time Delay Up
                case 320://DI0
                case 321://DI1
                case 322://DI2
                case 323://DI3
                case 324://DI4
                case 325://DI5
                case 326://DI6
                case 327://DI7
                case 370://Defrost Defrost Skip
                case 371://Capacity Limit Option
                case 372://High Limiter Control Option
                case 373://Static Pressure Control Option
                    // On/off settings: 0 is unused and 1 is used.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        strResult = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 265://Comp1 Suction Temper Control Mode
                    // Selects which water temperature drives the setting: 0 tank, 1 inlet, 2
                    // outlet.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("tank_temper"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inlet_water_temper"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_outlet_temper"));
                    else
                        strResult = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 266://Cooling/Heating HP Mode
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        strResult = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 284://OA Sensor Fault Ignore
                case 289://Rated Speed
                    // Three-way choice: 0 unused, 1 time-based, 2 temperature-based.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else
                        strResult = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
                case 294://Comp Shift Method
                    // 0 selects sequential shifting and 1 selects integral shifting.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else
                        strResult = string.Format("{0} {1} : unknown", itemName, Res2Str("unknown"));
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Each poll cycle sends two requests, with GetPollingData called for index 0 and then 1.
        /// </summary>
        public int GetPollingDataCount() { return 2; }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request: slave id, function 0x03,
        /// start register, register count and CRC. Index 0 reads 100 registers from 200, index 1
        /// reads 91 registers from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr = 0;
            byte[] retAry = null;

            if (index == 0)
            {
                // default address : 40201
                byte[] buf1 = new byte[8];

                buf1[0] = id;
                // Function code 0x03 reads holding registers.
                buf1[1] = 0x03;

                addr = 200;
                // On a little-endian host BitConverter puts the low byte first, so retAry[1] is
                // the high byte and the address goes out high byte first: 200 = 0x00C8 gives bytes
                // 0x00, 0xC8.
                retAry = BitConverter.GetBytes(addr);

                buf1[2] = retAry[1];
                buf1[3] = retAry[0];

                //register count
                addr = 100;
                // 100 = 0x0064, covering registers 200–299. The reply is 3 header bytes, 200 data
                // bytes and 2 CRC bytes, which gives the 205 that CheckRecvData expects.
                retAry = BitConverter.GetBytes(addr);

                buf1[4] = retAry[1];
                buf1[5] = retAry[0];

                // The CRC covers the first six bytes and is stored in bytes 6 and 7, high byte of
                // the returned value first, like the fields above.
                addr = CRC.GetCRC16(buf1, 6);
                retAry = BitConverter.GetBytes(addr);

                buf1[6] = retAry[1];
                buf1[7] = retAry[0];

                return buf1;            
            }
            else if (index == 1)
            {
                // default address : 40301
                byte[] buf1 = new byte[8];

                buf1[0] = id;
                buf1[1] = 0x03;

                // 300 = 0x012C. The second block starts where the first one ends.
                addr = 300;
                retAry = BitConverter.GetBytes(addr);

                buf1[2] = retAry[1];
                buf1[3] = retAry[0];

                //register count
                addr = 91;
                // 91 = 0x005B, covering registers 300–390. The reply is 3 + 182 + 2 = 187 bytes.
                retAry = BitConverter.GetBytes(addr);

                buf1[4] = retAry[1];
                buf1[5] = retAry[0];

                addr = CRC.GetCRC16(buf1, 6);
                retAry = BitConverter.GetBytes(addr);

                buf1[6] = retAry[1];
                buf1[7] = retAry[0];

                return buf1;

            }
            // Only indices 0 and 1 build a request.
            return null;
        }

        /// <summary>
        /// Joins the two poll replies, using controller.DataBufferingCount as the state. An empty
        /// buffer accepts only a 205-byte reply, and a partly filled one accepts only a 187-byte
        /// reply. Returns true only when the second reply completes the set, which is when the
        /// combined buffer is ready to decode.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
	        //40201 -> len 205
            //40301 -> len 187
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is kept from offset 0 including its 3-byte header, with the 2
                // CRC bytes dropped: 203 bytes.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 187)
                {
                    // The second reply skips its 3-byte header and passes 184 bytes, placing
                    // register 300's data right after register 299's.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Twelve columns of 70 pixels each: 12 × 70 = 840.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 840;
        }

        /// <summary>
        /// Prints one page of the daily log for this controller. The name band is at y 70–100,
        /// channel labels at 100–120 and a measure caption row at 120–140, and the records start at
        /// y 140. Each channel is a 70-pixel column in the same order as the other channel tables.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();

            #region Draw Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30,
                mSFAlignmentCenter);
            #endregion
            // Moves below the 30-pixel name band.
            top += 30;
            #region Draw Item Name
            // Label k sits at leftOffset + 70 × k, which the per-channel columns below must match.
            DrawTextWithRect(Res2Str("tank_temper"), g, this.mNormalFont, leftOffset, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_water_temper"), g, this.mNormalFont, leftOffset + 70, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("water_outlet_temper"), g, this.mNormalFont, leftOffset + 140, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, this.mNormalFont, leftOffset + 210, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, this.mNormalFont, leftOffset + 280, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1_temper"), g, this.mNormalFont, leftOffset + 350, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2_temper"), g, this.mNormalFont, leftOffset + 420, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp1_temper"), g, this.mNormalFont, leftOffset + 490, top, 70, 
                20, mSFAlignmentCenter);
            
            DrawTextWithRect("LP1", g, this.mNormalFont, leftOffset + 560, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect("HP1", g, this.mNormalFont, leftOffset + 630, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect("LP2", g, this.mNormalFont, leftOffset + 700, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect("HP2", g, this.mNormalFont, leftOffset + 770, top, 70, 
                20, mSFAlignmentCenter);
            #endregion
            // Moves below the label row.
            top += 20;
            #region Draw Time Gap
            // A second header row under each channel label.
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 70, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 140, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 210, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 280, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 350, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 420, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 490, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 560, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 630, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 700, top, 70, 
                20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, this.mTimeFont, leftOffset + 770, top, 70, 
                20, mSFAlignmentCenter);
            #endregion         
            
            // Record rows start here, at y 140 from the page top.
            top += 20;

            int globalTop = top;

            // Each call draws one channel's column of records for this page. leftOffset moves 70
            // after each call so the columns line up with the headers, and bUseSetup false selects
            // the single-column mode.
            PrintLogDataItem(g, 213, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 214, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 215, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 216, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 217, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 218, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 219, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 220, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 228, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 229, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 230, logValues, leftOffset, top, false, PageNo);
            leftOffset += 70;
            PrintLogDataItem(g, 231, logValues, leftOffset, top, false, PageNo);
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a built view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_AHHitPumpDDC470DormetecV100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Defines the list row: run status, then tank, inlet and outlet temperature columns in ℃.
        /// UpdateUIForControllerItem fills them as Value2–Value4 from registers 213–215.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID,
                   controller.Name, Res2Str("run_status"), 
                   "", Res2Str("tank_temper"), "℃",
                   Res2Str("inlet_water_temper"), "℃", Res2Str("water_outlet_temper"), "℃",
                   4, false, false, false, false);

            return item;
        }

        /// <summary>
        /// Resets the row to its no-reply state through ControllerItem itself.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list row from the combined packet: the mode text, up to three
        /// temperatures, the running, warning and defrost flags, and the connected state.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];

            short s_data;
            //Operation Mode
            ushort operMode = CalAddress.mGetConverterAddrToUInt16(packet, 251);
            string sOperMode = String.Empty;
            if (operMode == 0)
                sOperMode = Res2Str("cooling_mode");
            else if (operMode == 1)
                sOperMode = Res2Str("heating_mode");
            else
                sOperMode = "unknown";
            item.Value1Current = sOperMode;
            
            // 受水温(취수온도) , parm_index -> 213 
            s_data = (short)CalAddress.mGetConverterAddrToInt16(packet, 320);
            // The temperature is shown only when the enable register equals exactly 1.
            // TrendDataLogging tests only bit 0, so a value such as 3 enables logging but hides
            // the value here.
            if (s_data == 1)
            {                
                s_data = (short)CalAddress.mGetConverterAddrToInt16(packet, 213);
                // The register is read as signed tenths, so a raw -52 shows as "-5.2℃".
                item.Value2Current = string.Format("{0:F1}℃", s_data * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            // 給水温度(급수온도) , parm_index -> 214 
            s_data = (short)CalAddress.mGetConverterAddrToInt16(packet, 321);
            if (s_data == 1)
            {
                s_data = (short)CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value3Current = string.Format("{0:F1}℃", s_data * 0.1);
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;

            // 送水出口温度(송수 출구 온도), parm_index -> 215 
            s_data = (short)CalAddress.mGetConverterAddrToInt16(packet, 322);
            if (s_data == 1)
            {
                s_data = (short)CalAddress.mGetConverterAddrToInt16(packet, 215);
                item.Value4Current = string.Format("{0:F1}℃", s_data * 0.1);
                item.IsShowValue4 = true;
            }
            else
                item.IsShowValue4 = false;

            // Running and warning are copied from the controller, not decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            int startPos = CalAddress.mGetConverterAddressPos(246);            
            // Defrosting is bit 0x04 of the same byte whose 0x02 bit CheckControllerIsRunning
            // reads as running.
            item.IsDefrosting = (packet[startPos + 1] & 0x04) > 0;

            // Reaching here means a packet was decoded, so the row is marked connected.
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates go to the shared BaseFPPProcess instance and do not decode the packet
        /// here.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starts or stops the unit by changing bit 1 of register 246 through XProtocolManager.
        /// "Run" and "Stop" are the texts passed for the two states. The running test reads mask
        /// 0x02, which is that same bit 1.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                246, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        /// <summary>
        /// Draws one page of one channel's records downward from y_offset in 20-pixel rows. Records
        /// marked set show their value, and the rest show an empty outlined cell so the grid stays
        /// complete.
        /// </summary>
        private void PrintLogDataItem(Graphics g, ushort address, Dictionary<ushort, LogValue[]> logValues, 
            int leftOffset, int y_offset, bool bUseSetup, int PageNo)
        {
            // Full pages draw DAILY_REPORT_RECORD_COUNT_PER_PAGE rows.
            int RecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page, numbered DAILY_REPORT_PAGE_COUNT, uses its own row count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RecordPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

	        // Converts the one-based page number to zero-based, with 0 and 1 both mapping to the
	        // first page. Page 3 becomes 2, so its first record is at index 2 ×
	        // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
	        if (PageNo != 0)
                PageNo--;

            LogValue[] tempLogValue;

	        // A channel missing from the dictionary falls to the else branch, which draws a page
	        // of empty cells.
	        if(logValues.ContainsKey(address))
            {
                tempLogValue = null;
                if (logValues.TryGetValue(address, out tempLogValue))
                {
                    // A key whose array is null draws nothing at all, not even empty cells.
                    if(tempLogValue != null)
                    {
                        // Setup mode draws two 70-pixel cells per row, guide then avg, so the
                        // column is 140 pixels wide and the caller must step leftOffset by 140.
                        if(bUseSetup)
                        {
                            for(int j=0;j<RecordPerPage;j++)
                            {
                                // The array must reach the last index of this page, or the read
                                // throws.
                                if(tempLogValue[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(tempLogValue[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g,
                                        mTimeFont, leftOffset, y_offset, 70,
                                        20, mSFAlignmentCenter);
                                    DrawTextWithRect(tempLogValue[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g,
                                        mTimeFont, leftOffset + 70, y_offset, 70,
                                        20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    // An unset record keeps both cell outlines so the grid has no
                                    // gaps.
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset,
                                        70, 20);
                                    g.DrawRectangle(Pens.Black, leftOffset + 70, y_offset,
                                        70, 20);
                                }
                                y_offset += 20;
                            }
                        }
                        else
                        {
                            for(int j=0;j<RecordPerPage;j++)
                            {
                                // Single mode prints only the average.
                                if(tempLogValue[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                                {
                                    DrawTextWithRect(tempLogValue[j + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g,
                                        mTimeFont, leftOffset, y_offset, 70,
                                        20, mSFAlignmentCenter);
                                }
                                else
                                {
                                    g.DrawRectangle(Pens.Black, leftOffset, y_offset,
                                        70, 20);
                                }
                                y_offset += 20;
                            }
                        }
                    }
                }
            }
	        else
	        {
                // Without data, the page still gets a full column of outlined cells, matching the
                // width of the chosen mode.
                if (bUseSetup)
                {
                    for(int j=0;j<RecordPerPage;j++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset, 
                            70, 20);
                        g.DrawRectangle(Pens.Black, leftOffset + 70, y_offset,
                            70, 20);
                        y_offset += 20;
                    }
                }
                else
                {
                    for(int j=0;j<RecordPerPage;j++)
                    {
                        g.DrawRectangle(Pens.Black, leftOffset, y_offset,
                            70, 20);
                        y_offset += 20;
                    }
                }
	        }
        }
    }
}
