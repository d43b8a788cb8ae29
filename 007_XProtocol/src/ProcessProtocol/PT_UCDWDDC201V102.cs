/*
 * Handles one controller model's register data. Change-log text comes from written register
 * addresses, alarm and run flags come from raw status bytes, and two measured values are gathered
 * between trend summaries. Each summary turns the gathered min/max/sum into rounded figures and
 * clears the buffer, so logging and summarising must alternate on the same controller. Logged
 * values are laid out in three adjacent columns, both for the daily Excel report and the thermal
 * printout. The list-view item is built with placeholder text and then refreshed from each packet.
 * Run/stop and clock commands are handed to the shared protocol manager as bit changes or register
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Threading;
using XLanguage;
using Facilities;
using Common;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Single shared handler for this controller model, reached through Instance(); it keeps no
    /// per-controller state, since all running data lives on the Controller passed in.
    /// </summary>
    public class PT_UCDWDDC201V102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread reading it outside the lock sees the reference written
        /// inside the lock.
        /// </summary>
        private static volatile PT_UCDWDDC201V102 _instance = null;
        /// <summary>
        /// Lock object guarding the one-time creation in Instance().
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Lazily creates the handler on first call and returns the same object on every call after
        /// that.
        /// </summary>
        public static PT_UCDWDDC201V102 Instance()
        {
            // Fast path: once created, callers return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock so two threads that both passed the first test
                    // do not each construct an instance.
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201V102();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds a log line for a value written to a register: it picks a wording by address,
        /// showing the raw value with its unit, or a translated word for coded values. Any address
        /// not listed falls to default and yields String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string reString = String.Empty;
            switch (address)
            {
                case 236: // run stop 
                case 237: // defrost control temper setting
                case 238: // fan run temper
                case 246: // defrost time setting 
                case 247: // defrost max time
                case 248: // defrost cycle
                case 249: // defrost fan stop temper
                case 253: // alarm high temper
                case 254: // low temper
                case 255: // alarm high compensation
                case 256: // alarm low compensation
                case 257: // high temper restore diff
                case 258: // low temper restore diff
                case 259: // control temper setting
                case 260: // control temper diff
                case 261: // temper set sensor  = 0  pow sensor = 1
                case 264: // defrost temper setting
                case 265: // defrost temper diff 
                    // Plain numeric settings, e.g. itemName "T", value 5, unit "℃" gives "T
                    // <changed> : 5℃"; the value is printed as given, with no scaling.
                    reString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 239: // high lp setting
                case 240: // high lp restore
                case 241: // low lp setting
                case 242: // low lp restore
                case 250: // drip time
                case 251: // drain time
                case 252: // drain temper
                case 270: // low pressure
                case 271: // low pressure diff
                case 272: // high pressure
                case 273: // high pressure diff
                case 274: // discharge_setting temper
                case 275: // discharge_setting diff
                case 276: // discharge fan
                case 277: // discharge//fan diff
                case 280:
                    // For this group, zero is shown as "unused" instead of a number and any other
                    // value is printed with its unit.
                    if (value == 0)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        reString = String.Format("{0} {1} : {2}{3}",itemName,Res2Str("changed"), value, itemUnit);
                    break;
                case 262: // alarm high use
                case 263: // alarm low use
                    // On/off flags: zero is "unused" and any nonzero value, not only 1, reads as
                    // "used".
                    if (value == 0)
                        reString = String.Format("{0} {1} : {2}", itemName,Res2Str("changed"), Res2Str("unused"));
                    else
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Zero shows the fixed text "LP" rather than a count; other values print with the
                // unit.
                case 243: // lp alarm count
                    if (value == 0)
                        reString = String.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        reString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero maps to "always" and every other value to "interlock2".
                case 244: // alarm prevent
                    if (value == 0)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                // Three-way code: 0 is "unused", 1 is "cycle", and everything else, including
                // negatives and values above 2, is "input".
                case 245: // low pressure prevent
                    if (value == 0)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                // Mode codes 0 to 5 map to OP, INT, OC, RP, DEF and RM in that order; any other
                // value, e.g. 7 or -1, shows "LOCK".
                case 266: // mode type
                case 267: // mode type2
                case 268: // chiller mode type
                    if (value == 0)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if (value == 1)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if (value == 2)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if (value == 3)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if (value == 4)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if (value == 5)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    break;
                case 278: // supercooling response temper
                case 279: // supercooling restore temper
                    // -45.1 is the scaled form of the raw -451 that UpdateUIForControllerItem
                    // treats as unused for these same two registers; the test is an exact double
                    // comparison.
                    if (value == -45.1)
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        reString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Zero is "normal_control"; any nonzero value is "output_off".
                case 291: // control switch
                    if (value == 0) 
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else
                        reString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;
                // Unlisted addresses leave reString empty, so callers must allow an empty result.
                default:
                    break;
            }
            return reString;
        }

        //========================================================================
        // Check warning information
        //========================================================================
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary gives -1, which callers can tell apart from 0, meaning no alarms.
            if (items == null)
                return -1;

            // Cleared first so the result reflects only this packet; because every key 0 to 15 is
            // added at most once after this, Add never meets a duplicate key.
            items.Clear();
            // Byte position of register 234 in the packet; each register spans two bytes, with the
            // high byte at the position and the low byte after it. data must cover both bytes of
            // 234 and 235, otherwise indexing throws IndexOutOfRangeException.
            int address = CalAddress.mGetConverterAddressPos(234);

            // ...low byte of then address
            if ((data[address + 1] & (0x01)) > 0)
                items.Add(0, Res2Str("control_temper_sensor_alarm"));
            // Bits 0x04 and 0x08 of this low byte are not tested, so they never produce an entry
            // here.
            if ((data[address + 1] & (0x02)) > 0)
                items.Add(1, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[address + 1] & (0x10)) > 0)
                items.Add(2, Res2Str("fan_alarm"));
            if ((data[address + 1] & (0x20)) > 0)
                items.Add(3, Res2Str("alarm_comp"));
            if ((data[address + 1] & (0x40)) > 0)
                items.Add(4, Res2Str("lp_alarm"));
            if ((data[address + 1] & (0x80)) > 0)
                items.Add(5, Res2Str("hp_alarm"));

            // ...high byte of then address
            if ((data[address] & (0x01)) > 0)
                items.Add(6, Res2Str("pump_alarm"));
            if ((data[address] & (0x02)) > 0)
                items.Add(7, Res2Str("alarm_rp"));  
            if ((data[address] & (0x04)) > 0)
                items.Add(8, Res2Str("int_alarm")); 
            if ((data[address] & (0x08)) > 0)
                items.Add(9, Res2Str("supercooling_alarm"));
            if ((data[address] & (0x10)) > 0)
                items.Add(10, Res2Str("op_alarm"));
            if ((data[address] & (0x20)) > 0)
                items.Add(11, Res2Str("alarm_low_temper")); 
            if ((data[address] & (0x40)) > 0)
                items.Add(12, Res2Str("alarm_high_temper")); 
            if ((data[address] & (0x80)) > 0)
                items.Add(13, Res2Str("lp_unstable")); 

            // ...write 235 
            address = CalAddress.mGetConverterAddressPos(235);

            // ...low byte of then address
            if ((data[address + 1] & (0x01)) > 0)
                items.Add(14, Res2Str("pump_down")); 
            if ((data[address + 1] & (0x02)) > 0)
                items.Add(15, Res2Str("be_confined")); 

            // Returns the number of alarm entries, e.g. low byte 0x41 with every other byte zero
            // gives keys 0 and 4 and a count of 2.
            return (items.Count());
        }

        //========================================================================
        // Check 
        //========================================================================
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running means bit 0x1 or 0x2 is set in the low byte of register 233, e.g. a low byte
            // of 0x02 returns true and 0x04 returns false.
            int address = CalAddress.mGetConverterAddressPos(233);

            if ((data[address + 1] & 0x1) > 0 ||
                (data[address + 1] & 0x2) > 0)
                return (true);

            return (false);
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte among the four starting at register 234's position counts as a
            // warning. This includes bits CheckWarningData does not name, so this can return true
            // while CheckWarningData returns 0.
            int address = CalAddress.mGetConverterAddressPos(234);
            if ((data[address] > 0) || (data[address + 1] > 0) || (data[address + 2] > 0) || (data[address + 3] > 0))
            {
                return (true);
            }
            return (false);
        }

        //========================================================================
        // Trend data logging
        //========================================================================
        public void TrendDataLogging(Controller controller)
        {
            // Slot 0 gathers recent_data[18] scaled by 0.1; SummaryTrendData reports it under
            // address 218.
            double measured_value = controller.recent_data[18] * 0.1;

            // The first sample after a clear seeds max, min and sum, so no stale values from an
            // earlier period are kept.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = measured_value;
                controller.loggingDataForStatus[0].min = measured_value;
                controller.loggingDataForStatus[0].sum = measured_value;
            }
            else
            {
                if (measured_value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = measured_value;
                if (measured_value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = measured_value;

                controller.loggingDataForStatus[0].sum += measured_value;
            }
            // Example: raw samples 235 then 240 give 23.5 then 24.0, leaving max 24.0, min 23.5,
            // sum 47.5 and count 2.
            controller.loggingDataForStatus[0].count += 1;

            // Slot 1 gathers recent_data[10] scaled by 0.1 in the same way; it is reported under
            // address 210.
            measured_value = controller.recent_data[10] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = measured_value;
                controller.loggingDataForStatus[1].min = measured_value;
                controller.loggingDataForStatus[1].sum = measured_value;
            }
            else
            {
                if (measured_value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = measured_value;
                if (measured_value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = measured_value;

                controller.loggingDataForStatus[1].sum += measured_value;
            }
            controller.loggingDataForStatus[1].count += 1;
        }

        /// <summary>
        /// Turns the gathered samples into one trend record per slot, then clears the buffer and
        /// restarts the period. It must follow the TrendDataLogging calls it summarises.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_value = 0;
            double min_value = 0;
            double avg_value = 0;

            // Returned even if neither slot has samples, in which case it holds no items.
            TrendLogItems trend_item = new TrendLogItems(controller);


            // Skipped at count 0, which also keeps the average free of a divide by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_value = controller.loggingDataForStatus[0].max;
                max_value = Math.Round(max_value, 1);

                min_value = controller.loggingDataForStatus[0].min;
                min_value = Math.Round(min_value, 1);

                // Example: sum 47.5 over count 2 gives 23.75, which Math.Round to one decimal,
                // rounding half to even, turns into 23.8.
                avg_value = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg_value = Math.Round(avg_value, 1);
                // The 218 record also carries recent_data[36] scaled by 0.1 and the flag true; the
                // 210 record below passes 0 and false.
                trend_item.AddTrendItem(218, max_value, avg_value, min_value, controller.recent_data[36] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max_value = controller.loggingDataForStatus[1].max;
                max_value = Math.Round(max_value, 1);

                min_value = controller.loggingDataForStatus[1].min;
                min_value = Math.Round(min_value, 1);

                avg_value = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg_value = Math.Round(avg_value, 1);
                trend_item.AddTrendItem(210, max_value, avg_value, min_value, 0, false);
            }
            // Clearing must come after both slots are read, or the sums and counts would be lost.
            controller.ClearLoggingBuffer();
            // Marks the start of the next gathering period.
            controller.first_data_logging_time = DateTime.Now;

            return (trend_item);
        }

        //========================================================================
        // Make excel print 
        //========================================================================
        //  ( for daily report )
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            // Lays out the frame, then fills the values, for this controller's three columns
            // starting at column datum.
            try
            {
                //  For daily report
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);
                
                // Moves the caller's column cursor past the three columns used here. On an
                // exception it returns false before this line, so datum is left unchanged.
                datum += 3;
            }
            catch
            {
                return false;
            }

            return true;

        }

        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Excel trend template: "temper" has two sub-items from address 218 told apart by the
            // flag, matching the setting and measure columns of the daily sheet, and
            // "defrost_temper" reads address 210.
            Common.ExcelDraw.ExcelTrendGroup excelGroupItems = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
              new Common.ExcelDraw.ExcelTrenditems[] { 
                 new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),new Common.ExcelDraw.ExcelTrenditem[]{
                     new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 218, true),
                     new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 218, false) }),
                 new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"),210),
              });

            return excelGroupItems;
        }

        /// <summary>
        /// Draws the static frame of the daily report. Row 4 holds the controller name, row 5 the
        /// group headings, row 6 the sub-headings, and data rows run from 7 to 6 plus
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int lastColumn = 0;
            string address = string.Empty;

            // ...write title 1
            lastColumn = datum + 2;
            // GetAddress takes from-row, from-column, to-row and to-column, so this merges row 4
            // across columns datum to datum+2.
            address = ExcelCellBase.GetAddress(4, datum, 4, lastColumn);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //  write title 2
            lastColumn = datum;
            lastColumn++;
            // Row 5, columns datum and datum+1, gets the "temper" heading over the setting and
            // measure columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, lastColumn);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Despite the names, firstColumn holds row 5 and firstRow holds column datum+2, so
            // this addresses the single cell for the defrost heading.
            int firstColumn = 5;
            int firstRow = lastColumn + 1;
            lastColumn = firstRow;
            address = ExcelCellBase.GetAddress(firstColumn, firstRow, 5, lastColumn);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));


            // ...write sub_title in 6th row
            lastColumn = datum;
            // Row 6 sub-headings: setting at datum, measure at datum+1, and measure again at
            // datum+2, which is the defrost reading.
            address = ExcelCellBase.GetAddress(6, lastColumn);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(lastColumn).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++lastColumn);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(lastColumn).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++lastColumn);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(lastColumn).Width = 8;

            // ...set outer border
            lastColumn = datum + 2;
            // Thin outline around the whole block, given by its four corner cells from row 4 down
            // to the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, lastColumn), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastColumn), ExcelBorderStyle.Thin);

            lastColumn = datum + 2;
            address = ExcelCellBase.GetAddress(5, datum, 5, lastColumn);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            lastColumn = datum;
            lastColumn += 2;
            address = ExcelCellBase.GetAddress(6, datum, 6, lastColumn);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            lastColumn = datum;
            lastColumn++;
            // A thin right border on column datum+1 from row 5 to the last data row separates the
            // temperature pair from the defrost column.
            address = ExcelCellBase.GetAddress(5, lastColumn, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, lastColumn);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Converting to char and back leaves the value at datum+2, the last column of the
            // block.
            lastColumn = System.Convert.ToChar(datum + 2);
            // For a count of N, dotted lines go under rows 7 to 5+N. The last data row, 6+N, is
            // left to the outer border.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                address = ExcelCellBase.GetAddress(index + 7, datum, index + 7, lastColumn);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged values into the frame drawn by ExcelBaseLayoutForUCDW201_20Daily. Data row
        /// index+7 takes entry index, and entries with bSet false leave their cell blank.
        /// </summary>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int dark_row = 0;
            string address = string.Empty;

            // ...lines
            dark_row = datum;
            // dark_row is datum+1, the measure column for address 218.
            dark_row++;

            // ...target temper
            if (logValues.ContainsKey(218))
            {
                LogValue[] tempData = null;
                if (logValues.TryGetValue(218, out tempData))
                {
                    if (tempData != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // or indexing throws.
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (tempData[index].bSet == true)
                            {
                                // The setting column gets the entry's guide text and the measure
                                // column its avg.
                                address = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempData[index].guide);

                                address = ExcelCellBase.GetAddress(index + 7, dark_row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempData[index].avg);
                            }
                        }
                    }
                }
            }

            // ...defrost temper

            datum += 2;
            dark_row = datum + 1;
            if (logValues.ContainsKey(210))
            {
                LogValue[] tempData = null;
                if (logValues.TryGetValue(210, out tempData))
                {
                    if (tempData != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (tempData[index].bSet == true)
                            {
                                // The defrost column shows only avg, as it has no setting column.
                                address = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempData[index].avg);
                            }
                        }
                    }
                }
            }
        }

        //========================================================================
        // Hour Trend Logging
        //========================================================================
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list, otherwise the two trend names. Their order must match
            // the indexes used by GetTrendDataItemAddress.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper")); // 218
            items.Add(Res2Str("defrost_temper")); // 210

            return (items.Count());
        }

        /// <summary>
        /// Maps a trend index from GetTrendDataItems to its register: 0 gives 218, 1 gives 210, and
        /// any other index gives 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0: //218.
                    address = 218;       // measured temperature
                    break;
                case 1: // 210.
                    address = 210;      // defrost temperature
                    break;
                default:
                    break;
            }

            return (address);
        }
        //========================================================================

        //========================================================================
        // Polling data
        //========================================================================
        public int GetPollingDataCount()
        {
            // Returns -1 rather than a count.
            return (-1);
        }
        public byte[] GetPollingData(byte id, int index)
        {
            // Returns null rather than a packet for any id or index.
            return (null);
        }
        //========================================================================
        // Check received data
        //========================================================================
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Returns false for every packet.
            return (false);
        }

        //========================================================================
        // Print log data with thermal printer.
        //========================================================================
        public int GetPrintPageWidth()
        {
            // 150 is the sum of the printout's column widths: 100 for the temperature pair and 50
            // for the defrost column.
            return (150);
        }
        /// <summary>
        /// Draws one controller's block on a thermal-printer page. After a name row 30 high and two
        /// header rows 20 high each, the body starts 140 below the page top.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int printWidth = GetPrintPageWidth();

            // ...controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, printWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // ...items            
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // ...sub items
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // ..print sheet body
            int boardTopOffset = topOffset;
            Boolean setValueForDraw = true;
            // Address 218 is drawn with its setting value, so it takes two 50-wide columns.
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, setValueForDraw, PageNo);

            // The defrost column starts 100 to the right because 218 was drawn with its setting;
            // e.g. leftOffset 10 puts the temperature columns at 10 and 60 and the defrost column
            // at 110.
            leftOffset += (setValueForDraw == true) ? 100 : 50; // temperature column
            setValueForDraw = false;
            PrintLogDataItem(g, 210, logValues, leftOffset, topOffset, setValueForDraw, PageNo);
        }
        //========================================================================
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is initialised before it is returned, so callers get it ready to
            // show.
            DetailView.BaseDetailView detailView = new DetailView.DV_UCDWDDC201V102(controller,controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        //========================================================================
        // ControllerItem
        //========================================================================
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholders shown until UpdateUIForControllerItem fills the
            // four values from a packet.
            XControls.ControllerItem item = new XControls.ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                string.Format("{0} / {1}", Res2Str("current_temp"), Res2Str("set_temp")),
                "-0℃/-0℃",
                Res2Str("cooling_dev"),
                "-0℃",
                Res2Str("alarm_high_temper"),
                "-0℃",
                Res2Str("alarm_low_temper"),
                "-0℃",
                4,
                false,
                false,
                false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resets the item through InitDataForNoReply when the controller does not answer.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a packet. Each register is read as a signed 16-bit value in
        /// tenths, e.g. raw -185 shows as -18.5.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] byteTemp = new byte[2];
            Int16 shortTemp = 0;
            Int16 shortTemp1 = 0;

            shortTemp = CalAddress.mGetConverterAddrToInt16(packet, 218);
            shortTemp1 = CalAddress.mGetConverterAddrToInt16(packet, 236);

            // The first value shows register 218, then register 236, in the "current / set" layout
            // given in GetControllerItem.
            item.Value1Current = string.Format("{0:F1} / {1:F1}℃", shortTemp * 0.1, shortTemp1 * 0.1);

            shortTemp = CalAddress.mGetConverterAddrToInt16(packet, 237);
            item.Value2Current = string.Format("{0:F1}℃", shortTemp * 0.1);

            shortTemp = CalAddress.mGetConverterAddrToInt16(packet, 279);
            // Raw -451 marks the setting as unused; the same registers show as unused at -45.1 in
            // GetControllingString.
            if (shortTemp == -451)
                item.Value3Current = Res2Str("unused");
            else
                item.Value3Current = string.Format("{0:F1}℃", shortTemp * 0.1);

            shortTemp = CalAddress.mGetConverterAddrToInt16(packet, 278);
            if (shortTemp == -451)
                item.Value4Current = Res2Str("unused");
            else 
               item.Value4Current = string.Format("{0:F1}℃", shortTemp * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true because a packet was received for this controller.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is done by the shared FPP_UCDDC201V100001 instance.
            FPPProcess.FPP_UCDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Starts or stops the controller by changing a bit of register 233, the register whose
            // low-byte bits CheckControllerIsRunning reads. "Run" and "Stop" are passed as the
            // labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 233, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime c_time = DateTime.Now;
            // Writes six values from register 200 on, in the order hour, minute, second, day,
            // month, year minus 2000; a year of 2000+n is sent as n.
            byte[] retPacket = GetFC16Packet(controller.ID, 200, new int[] { c_time.Hour, c_time.Minute, c_time.Second , c_time.Day, c_time.Month, c_time.Year - 2000});
            // A null packet means no command is queued.
            if (retPacket == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, retPacket, retPacket.Length);
        }

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // Returns a new DefaultFloorPlanPanel2 on each call.
            return new DefaultFloorPlanPanel2();
        }
    }
}
