/*
 * Adapts one controller model to the shared protocol interface by turning raw register data into
 * user-facing output: history text for changed settings, alarm lists, running and alarm flags,
 * trend statistics, Excel and printed daily reports, list-item text and control packets. Register
 * positions inside a packet come from CalAddress, and text comes from Res2Str. Two trend channels,
 * addresses 218 and 210, run through every stage. TrendDataLogging fills the per-controller
 * buffers, SummaryTrendData turns them into an hourly item and empties them, and the Excel and
 * print code later reads the saved values back by those same addresses. Polling is not used by
 * this model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

#pragma warning disable 1591

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the shared singleton, so a single instance serves every controller of
    /// this model. All per-controller state lives on the Controller passed into each call.
    /// </summary>
    public class PT_UCDWDDC201V10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock sees a fully constructed
        /// instance.
        /// </summary>
        private static volatile PT_UCDWDDC201V10 _instance = null;
        private static object syncRoot = new object();

        #region Singletone
        /// <summary>
        /// Double-checked locking. The unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two racing threads from each creating one.
        /// </summary>
        public static PT_UCDWDDC201V10 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201V10();
                }
            }

            return _instance;
        }
        #endregion

        #region Get History
        /// <summary>
        /// Builds one history line for a setting change at the given register address, in the form
        /// "name changed : value". The value is rendered by the register's kind. Signed fixed
        /// values are printed as numbers with the unit. Bit and option registers print a word or
        /// code. Any address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, 
            string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;
            switch (address)
            {
                case 236://'control temper' setting change,[F236,SETV,Fixed2,signed2]
                case 237://'defrost temper setting change,[F237,DFSV,Fixed2,signed2]
                case 238://'force ventilation',[F238,FDSV,Fixed2,signed2]
                case 246://'Display correction setting value',[F246,DCSV,Fixed2,signed2]
                case 247://'On Operation Periodic correction setting',[F247,ONTM,Fixed2,signed2]
                case 248://'A cut off Rapid correction Setting Value',[F248,CUTM,Fixed2,signed2]
                case 249://'Under Operation Periodic correction setting value',[F249,UONT,Fixed2,signed2]
                case 253://'High temper setting change',[F253,HTSV,Fixed2,signed2]
                case 254://'Low temper setting change',[F254,LTSV,Fixed2,signed2]
                case 255://'lp alarm setting change',[F255,LPSV,Fixed2,signed2]
                case 256://'hp alarm setting change',[F256,HPSV,Fixed2,signed2]
                case 257://'Temperature for rapid correction',[F257,DLTP,Fixed2,signed2]
                case 258://'Consecutive time for rapid correction',[F258,DLTM,Fixed2,signed2]
                case 259://'temp for display change',[F259,DILP,Fixed2,signed2]
                case 260://'temp for display change',[F260,DIHP,Fixed2,signed2]
                case 261://'alternative on time setting change',[F261,OATM,Fixed2,signed2]
                case 264://'modbus connecting period 1 setting change',[F264,DTM1,Fixed2,signed2]
                case 265://'modbus connecting period 2 setting change',[F265,DTM2,Fixed2,signed2]
                    // Example: itemName "SETV", value -18.5 and unit "℃" give "SETV <changed> :
                    // -18.5℃", with the middle word taken from the resource table.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), 
                        value, itemUnit);
                    break;
                case 239://'use defrost sensor setting change',[F239,USD2,FixedBit,unsigned1]
                case 240://'use op1 temperature control setting change',[F240,USD3,FixedBit,unsigned1]
                case 241://'use int temperature control setting change',[F241,USD4,FixedBit,unsigned1]
                case 242://'use op2 temperature control setting change',[F242,USD5,FixedBit,unsigned1]
                case 250://'dis_hp_sensor_use sensor setting change',[F250,DHPU,FixedBit,unsigned1]
                case 251://'dis_delta_hp_use sensor setting change',[F251,DDHU,FixedBit,unsigned1]
                case 252://'dis_temp_cur_use sensor setting change',[F252,DUSD,FixedBit,unsigned1]
                case 270://'use_manual_lp setting change',[F270,UMLP,FixedBit,unsigned1]
                case 271://'use_manual_hp setting change',[F271,UMHP,FixedBit,unsigned1]
                case 272://'use_manual_crankhead setting change',[F272,UMCH,FixedBit,unsigned1]
                case 273://'use_manual_fpumphead setting change',[F273,UMFP,FixedBit,unsigned1]
                case 274://'use_manual_rpumphead setting change',[F274,UMRP,FixedBit,unsigned1]
                case 275://'use_manual_lloadtemp setting change',[F275,UMND,FixedBit,unsigned1]
                case 276://'use_manual_floadtemp setting change',[F276,UMNF,FixedBit,unsigned1]
                case 277://'use_manual_rloadtemp setting change',[F277,UMNR,FixedBit,unsigned1]
                case 280://'use port c setting change',[F280,USDI,FixedBit,unsigned1]
                    // For these flag registers, 0 is shown as the "unused" word, and any other
                    // value is printed as the raw number with the unit.
                    if (value == 0) str = string.Format("{0} {1} : {2}", 
                        itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, 
                        Res2Str("changed"), value, itemUnit);
                    break;
                case 262://'op1_use_bit setting change',[F262,O2CT,FixedBit,unsigned1]
                case 263://'op2_use_bit setting change',[F263,O2CT,FixedBit,unsigned1]
                    // Both use-bits print only a word, "used" or "unused", and never the number.
                    if (value == 0) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}", 
                        itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 243://'op1_decision_bit setting change',[F243,O2RP,FixedBit,unsigned1]
                    // Here 0 prints the literal code "LP" instead of a resource word. Any nonzero
                    // value falls back to the number and unit.
                    if (value == 0) str = string.Format("{0} {1} : LP",
                        itemName, Res2Str("changed")); 
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), 
                        value, itemUnit);
                    break;
                case 244://'op1_interlock_bit setting change',[F244,OINT,FixedBit,unsigned1]
                    // 0 means "always", and every nonzero value means "interlock2".
                    if (value == 0) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), Res2Str("always"));
                    else str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                case 245://'op1_cut_off_option setting change',[F245,OCOP,FixedBit,unsigned2]
                    // Three-way option: 0 is unused, 1 is cycle, and 2 or any larger value is
                    // input.
                    if (value == 0) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), Res2Str("cycle"));
                    else str = string.Format("{0} {1} : {2}",
                         itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                case 266://'port a setting change',[F266,USDA,FixedBit,unsigned2]
                case 267://'port b setting change',[F267,USDB,FixedBit,unsigned2]
                case 268://'port c setting change',[F268,USDD,FixedBit,unsigned2]
                    // Port assignment codes 0 to 4 map to OP, INT, OC, RP and DEF. Every other
                    // value, including 5, prints RM.
                    if (value == 0) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), "OP");
                    else if (value == 1) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), "INT");
                    else if(value == 2) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), "OC");
                    else if (value == 3) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), "RP");
                    else if (value == 4) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), "DEF");
                    else str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), "RM");
                    break;
                case 278://'manual temper,[F278,UMNV,Fixed2,unsigned2]
                case 279://'manual temper,[F279,UMNT,Fixed2,unsigned2]
                    // The manual temperatures use -45.1 as the marker for "unused". This matches
                    // the raw -451 checked in UpdateUIForControllerItem after scaling by 0.1. The
                    // comparison is exact, so only that exact double value takes this branch.
                    if (value == -45.1) str = string.Format("{0} {1} : {2}",
                        itemName, Res2Str("changed"), Res2Str("unused"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, 
                        Res2Str("changed"), value, itemUnit);
                    break;
                default:
                    break;
            }
            return str;
        }
        #endregion

        #region Check Warning Data
        /// <summary>
        /// Refills items with one entry per active alarm bit, keyed 0 to 14 in a fixed order. It
        /// returns the number of active alarms, or -1 when no dictionary is given. Clearing first
        /// keeps keys from repeating across calls. data must hold at least two bytes from the
        /// position of address 234 and the low byte of address 235.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, 
            Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means a call with no alarm bits set leaves the dictionary empty and
            // returns 0.
            items.Clear();

            //ALARM_F0_MSB
            int offset = CalAddress.mGetConverterAddressPos(234);

            //ALARM_F0_LSB
            if ((data[offset + 1] & (1 << 0x0)) > 0)
                items.Add(0, Res2Str("control_temper_sensor_alarm"));
            // Bits 2 and 3 are skipped, so fan_alarm takes key 2 even though it comes from bit 4.
            // Keys are sequence numbers, not bit numbers.
            if ((data[offset + 1] & (1 << 0x1)) > 0)
                items.Add(1, Res2Str("defrost_temper_sensor_alarm"));
            //Bit 2,3 are not used
            if ((data[offset + 1] & (1 << 0x4)) > 0)
                items.Add(2, Res2Str("fan_alarm"));
            // Bits 5 to 7 of the same low byte continue the sequence as keys 3, 4 and 5.
            if ((data[offset + 1] & (1 << 0x5)) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[offset + 1] & (1 << 0x6)) > 0)
                items.Add(4, Res2Str("lp_alarm"));
            if ((data[offset + 1] & (1 << 0x7)) > 0)
                items.Add(5, Res2Str("hp_alarm"));

            //ALARM_F0_MSB
            if ((data[offset] & (1 << 0x0)) > 0)
                items.Add(6, Res2Str("pump_alarm"));
            // The high byte at data[offset] is read after the low byte at data[offset + 1], so its
            // bits 0 to 7 become keys 6 to 13.
            if ((data[offset] & (1 << 0x1)) > 0)
                items.Add(7, Res2Str("alarm_rp"));
            // Bit 2 of the high byte adds key 8.
            if ((data[offset] & (1 << 0x2)) > 0)
                items.Add(8, Res2Str("int_alarm"));
            // Bit 3 of the high byte adds key 9.
            if ((data[offset] & (1 << 0x3)) > 0)
                items.Add(9, Res2Str("supercooling_alarm"));
            // Bit 4 of the high byte adds key 10.
            if ((data[offset] & (1 << 0x4)) > 0)
                items.Add(10, Res2Str("op_alarm"));
            // Bit 5 of the high byte adds key 11.
            if ((data[offset] & (1 << 0x5)) > 0)
                items.Add(11, Res2Str("alarm_low_temper"));
            // Bit 6 of the high byte adds key 12.
            if ((data[offset] & (1 << 0x6)) > 0)
                items.Add(12, Res2Str("alarm_high_temper"));
            // Bit 7 of the high byte adds key 13.
            if ((data[offset] & (1 << 0x7)) > 0)
                items.Add(13, Res2Str("lp_unstable"));

            //ALARM_F1_MSB
            offset = CalAddress.mGetConverterAddressPos(235);

            //ALARM_F1_LSB
            if ((data[offset + 1] & (1 << 0x0)) > 0)
                items.Add(14, Res2Str("pump_down"));

            // Returns the dictionary size. Because of the Clear above, this equals the number of
            // alarm bits found in this call.
            return items.Count();
        }
        #endregion

        #region Check Status
        /// <summary>
        /// Reports running when bit 0 or bit 1 of the low byte of command register 233 is set.
        /// RunControl writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //Command Status
            int offset = CalAddress.mGetConverterAddressPos(233);

            // Either bit alone is enough. For example, a low byte of 0x02 counts as running.
            if ((data[offset + 1] & (1 << 0x0)) > 0 ||
                (data[offset + 1] & (1 << 0x1)) > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Reports an alarm when any of the four bytes starting at register 234's position is
        /// nonzero. Per the comment, these bytes span ALARM_F0 and ALARM_F1. Unlike
        /// CheckWarningData, this also counts bits that have no named alarm, such as bits 2 and 3
        /// of the F0 low byte.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //ALARM_F0_MSB ~ ALARM_F1_MSB
            int offset = CalAddress.mGetConverterAddressPos(234);

            if (data[offset] > 0 || data[offset + 1] > 0 ||
                data[offset + 2] > 0 || data[offset + 3] > 0)
                return true;

            return false;
        }
        #endregion

        #region Log Data
        /// <summary>
        /// one(only two) minute data logging from equipment
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            //TD_1_T0(30561) : temp status
            double val = controller.recent_data[18] * 0.1;

            // Buffer slot 0 holds the temperature channel that is later reported as address 218. A
            // zero count means the buffer was just cleared, so the first sample seeds max, min and
            // sum instead of being compared with stale values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                // Running max, min and sum over all samples since the last summary. Example: raw
                // values 205, 210 and 211 scale to 20.5, 21.0 and 21.1. That gives max 21.1, min
                // 20.5, sum 62.6 and count 3.
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            // The count is incremented after the update, so SummaryTrendData can divide sum by
            // count to get the mean.
            controller.loggingDataForStatus[0].count++;

            //TD_1_T2(30571) : T2 status
            val = controller.recent_data[10] * 0.1;

            // Slot 1 holds the second channel, taken from recent_data[10] and reported as address
            // 210. It follows the same seed-then-accumulate rule as slot 0.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum += val;
            }
            // The count advances on every call, including the first, so after n calls the count is
            // n.
            controller.loggingDataForStatus[1].count++;


        }
        /// <summary>
        /// 1 hour data logging every hour from logging data
        /// </summary>
        /// <param name="controller"></param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Gets its result by reducing each non-empty buffer slot to max, average and minimum
            // rounded to one decimal. It then resets the buffers and the logging start time so the
            // next period begins empty. A slot with no samples adds no item for that address.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            //TD_1_T0(30561)
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum divided by count. Continuing the example, 62.6 / 3 = 20.866…
                // rounds to 20.9. The count > 0 guard above rules out division by zero.
                avg = (controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                // Only the 218 item carries a setting value, recent_data[36] scaled by 0.1, with
                // the flag true. This matches the separate setting and measure rows that
                // ExcelExportTemplate declares for 218.
                items.AddTrendItem(218, max, avg, min, (controller.recent_data[36] * 0.1), true);
            }

            //C2(30571)
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);

                // The 210 item has no setting value, so it passes 0 with the flag false.
                items.AddTrendItem(210, max, avg, min, 0, false);
            }

            // Clearing must come after both slots are read. Otherwise the summary would see zero
            // counts and emit nothing.
            controller.ClearLoggingBuffer();
            // Restarts the timestamp that marks the beginning of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        #endregion

        #region Excel Base
        /// <summary>
        /// Draws one controller's block of the daily report starting at worksheet column datum,
        /// then advances datum by the block's width. Any exception from the layout or fill returns
        /// false and leaves datum where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum,
            Controller controller,
            Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // - Daily
                // - - base
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                // - - print
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);

                // The block is three columns wide: setting, measured temperature and defrost
                // temperature. The next controller therefore starts three columns to the right.
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Declares the export layout: a temperature group with setting and measure rows, both
            // reading address 218, and a single defrost row reading address 210. These addresses
            // must match the ones SummaryTrendData and the print code use.
            ExcelDraw.ExcelTrendGroup eg = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]{
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"),//M Temper Branch
                    new ExcelDraw.ExcelTrenditem[]{
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 218, true),//T1 Temper
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 218, false)//T1 Temper
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 210),
            });

            return eg;
        }

        /// <summary>
        /// EPPlus GetAddress takes (row, column), so datum is a column here. In the three columns
        /// datum to datum+2, row 4 holds the merged controller name, row 5 the group headers, row 6
        /// the sub-headers, and rows 7 onward one record each.
        /// </summary>
        void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum,
            string controllerName)
        {
            if (ws == null)
                return;

            int row = 0;
            string cell = string.Empty;
            //Machine
            row = datum + 2;//+2 : 2row skip
            // Row 4, columns datum to datum+2, merged for the controller name.
            cell = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true,
                ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                controllerName);

            row = datum;
            ++row;
            // Row 5, columns datum and datum+1, merged under the temperature heading.
            cell = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false,
                ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            //C1
            int col = 5;
            int row2 = row + 1;
            row = row2;
            // The range is a single cell, row 5 of column datum+2, so the merge covers just the
            // defrost heading.
            cell = ExcelCellBase.GetAddress(col, row2, 5, row);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false,
                ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("defrost_temper"));

            //Name
            row = datum;
            // Row 6 of column datum gets the "setting" sub-header. The variable named row holds a
            // column index here, which is why it is also passed to ws.Column for the width.
            cell = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cell, 9, "", false,
                ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            // Pre-increment moves to column datum+1 for the first "measure" sub-header.
            cell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cell, 9, "", false,
                ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Column datum+2 gets the second "measure" sub-header, for defrost, and a wider width
            // of 8.
            cell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cell, 9, "", false,
                ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 8; 
            //BodyLayout
            row = datum + 2;
            // Outer border from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across the
            // block's three columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + 2;
            // Top and bottom lines on the row 5 headers across all three columns.
            cell = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 2;
            // A line under the row 6 sub-headers.
            cell = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            ++row;
            // A right border on column datum+1 from row 5 to the last record row separates the
            // temperature pair from the defrost column.
            cell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The char converts implicitly back to the int datum+2 when passed to GetAddress. The
            // dotted range therefore spans columns datum to datum+2.
            char colA = Convert.ToChar(datum + 2);
            // Dotted lines go under every record row except the last one, since the outer border
            // already closes the last row.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, colA);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills record rows 7 onward from saved log arrays. Address 218 writes the setting guide
        /// into column datum and the average into datum+1. Address 210 writes its average into
        /// datum+2. Each present array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
        /// and entries whose bSet is false leave their cells blank.
        /// </summary>
        void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum,
            Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string cell = string.Empty;
            LogValue[] val;

            //Temper(30561)
            row = datum;
            ++row;
            if (logValues.ContainsKey(218))
            {
                val = null;
                if (logValues.TryGetValue(218, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                // Record i goes on worksheet row i + 7, directly under the row 6
                                // sub-headers.
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    val[i].guide);

                                // Here row holds column datum+1, the measure column beside the
                                // setting.
                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, cell, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    val[i].avg);
                            }
                        }
                    }
                }
            }

            //Measure1(30571)
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(210))
            {
                val = null;
                if (logValues.TryGetValue(210, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                // Only the average is printed for 210, since it has no setting
                                // value.
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    val[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Data
        /// <summary>
        /// Returns the display names of the two trend channels in index order.
        /// GetTrendDataItemAddress maps those same indexes to addresses, so the two methods must be
        /// changed together.
        /// </summary>
        public int GetTrendDataItems(Controller controller,
            List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            //TD_1_T0(30561)
            items.Add(Res2Str("temper"));
            //TD_1_T2(30571)
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Indexes other than 0 and 1 return ushort.MaxValue as a "no address" result.
            ushort addr = ushort.MaxValue;

            if (index == 0)//TD_1_T0(30561)
                addr = 218;
            else if (index == 1)//TD_1_T2(30571)
                addr = 210;

            return addr;
        }
        #endregion

        #region Polling
        /// <summary>
        /// Polling is not used for this model. The count is -1, no packet is built and no received
        /// packet is accepted.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        /// <summary>
        /// Process one packet and check whether last packet or not
        /// </summary>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Always false, so a received packet is never reported as the last of a set.
            return false;
        }
        #endregion

        #region Print Log
        /// <summary>
        /// The total of the printed columns: 100 for the temperature pair plus 50 for defrost.
        /// </summary>
        public int GetPrintPageWidth() { return 150; }

        public void PrintLogData(Graphics g, Controller controller,
            Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout in pixels: the name row at 70 is 30 high, the group header at 100 is 20 high,
            // the sub-header at 120 is 20 high, and the data starts at 140.
            int topOffset = 70;
            int columnWidth = GetPrintPageWidth();

            //Controller Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                leftOffset, topOffset, columnWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            //Temper(30561), Measure1(30571)
            DrawTextWithRect(Res2Str("temper"),
                g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            // The defrost heading starts 100 to the right, after the two 50-wide temperature
            // sub-columns.
            DrawTextWithRect(Res2Str("defrost_temper"),
                g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"),
                g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"),
                g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int row2 = topOffset;
            bool col2JustOneLine = true;
            // Address 218 is printed with the flag true in the 100-wide area. Both items share the
            // same top offset, so they line up row for row.
            PrintLogDataItem(g, 218, logValues,
                    leftOffset, topOffset, col2JustOneLine, PageNo);
            // Moves right by the width just used, 100 here, so the 210 column lands under the
            // defrost heading. The flag is then cleared for the single 50-wide column.
            leftOffset += ((col2JustOneLine) ? 100 : 50);
            col2JustOneLine = false;
            PrintLogDataItem(g, 210, logValues,
                leftOffset, topOffset, col2JustOneLine, PageNo);
        }
        #endregion

        #region UI
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to show.
            XProtocol.DetailView.BaseDetailView view = new XProtocol.DetailView.DV_UCDWDDC201V10(controller, controller.Name);

            view.InitializeUI();

            return view;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Creates the list item with labels and "-0℃" placeholders for four values.
            // UpdateUIForControllerItem replaces them once data arrives.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0} / {1}", 
                Res2Str("current_temp"), Res2Str("set_temp")),
                "-0℃/-0℃",
                Res2Str("cooling_dev"), "-0℃", Res2Str("alarm_high_temper"), "-0℃",
                Res2Str("alarm_low_temper"), "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resets the item's shown data when the controller does not answer.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads signed 16-bit registers from the packet and scales them by 0.1 for display.
        /// Casting to short keeps negative values intact, so a raw -185 shows as -18.5℃. The
        /// running and alarm flags are copied from the controller, and connected is set because a
        /// packet arrived.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] dataValue = new byte[2];
            short val0 = 0;
            short val1 = 0;

            // - item1 temper, settemper
            val0 = (short)CalAddress.mGetConverterAddrToInt16(packet, 218);//DATA_TEMP_CURRENT
            val1 = (short)CalAddress.mGetConverterAddrToInt16(packet, 236);//DATA_TEMP_SETTING
            // Example: raw 218 = -182 and raw 236 = -180 show as "-18.2 / -18.0℃".
            item.Value1Current = string.Format("{0:F1} / {1:F1}℃", val0 * 0.1, val1 * 0.1);

            // - item2 temper
            val0 = (short)CalAddress.mGetConverterAddrToInt16(packet, 237);
            // Register 237 is the defrost setting listed in GetControllingString.
            item.Value2Current = string.Format("{0:F1}℃", val0 * 0.1);

            // - item3 temper
            val0 = (short)CalAddress.mGetConverterAddrToInt16(packet, 279);
            // A raw -451, which is -45.1 after scaling, marks the manual temperature as unused.
            // This is the same marker GetControllingString checks. The same rule applies to
            // register 278 below.
            if (val0 == -451)
                item.Value3Current = Res2Str("unused");
            else
                item.Value3Current = string.Format("{0:F1}℃", val0 * 0.1);

            // - item4 temper
            val0 = (short)CalAddress.mGetConverterAddrToInt16(packet, 278);
            if (val0 == -451)
                item.Value4Current = Res2Str("unused");
            else
                item.Value4Current = string.Format("{0:F1}℃", val0 * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared singleton for this family.
            XProtocol.FPPProcess.FPP_UCDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Command
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through the manager to command register 233, whose low bits
            // CheckControllerIsRunning reads back. bRun selects between the two states labelled
            // "Run" and "Stop".
            XProtocolManager.Instance().ChangeBit(controller, 
                Res2Str("run_handling"), (ushort)233/*SEQUENCE_COMMAND_BITFIELD*/, (int)1, bRun, "Run", "Stop");
        }
        #endregion

        #region Command
        public void SetClock(Controller controller)
        {
            // Reads the local time once so all six fields come from the same moment.
            DateTime dt = System.DateTime.Now;

            // Six values are written starting at address 200: hour, minute, second, day, month and
            // the year minus 2000 as a two-digit offset.
            byte[] data = GetFC16Packet(controller.ID, 200, new int[]{
                        dt.Hour,
                        dt.Minute,
                        dt.Second,
                        dt.Day,
                        dt.Month,
                        dt.Year - 2000 });

            // If no packet could be built, nothing is queued.
            if (data == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, data, data.Length);
        }
        #endregion

        #region FloorPlan
        public override FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            // Overrides the base choice with the second default panel type.
            return new FPContainer.DefaultFloorPlanPanel2();
        }
        #endregion
    }
}

#pragma warning restore 1591
