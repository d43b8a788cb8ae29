/*
 * Turns the data of one rack controller type into alarm lists, running and warning flags, trend
 * statistics, change messages, Excel sheets, printed logs and UI updates, all through one shared
 * instance. Raw bytes feed the warning and running checks and the multi-view update, while
 * controller.recent_data feeds the trend logging and message code. TrendDataLogging adds one
 * sample per call to three statistic slots, and SummaryTrendData must follow it to turn those
 * slots into a TrendLogItems and then clear the buffer. The addresses 228, 229 and 253 link the
 * trend item list, the Excel template, the Excel sheet and the printed log. Each of these uses the
 * same five columns: setting and measure for the lp and hp items, then the discharge_temper item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XLanguage;
using XControls;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Work Protocol Version v360-v364
    /// </summary>
    class PT_RackControllerRack110CDUV364 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared instance, created lazily by Instance(). It is volatile so that a thread which
        /// skips the lock still sees a fully built object.
        /// </summary>
        private static volatile PT_RackControllerRack110CDUV364 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking syncRoot once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_RackControllerRack110CDUV364 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_RackControllerRack110CDUV364();
                }
            }
            return _instance;
        }

        #region New Function
        /// <summary>
        /// Builds the log text for a setting change written to a register address, in the form
        /// "name changed : value unit". Some addresses have a sentinel value that is shown as
        /// "unused" in place of the number. Addresses not listed in the switch return an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 212:
                case 213:
                case 214:
                case 216:
                case 217:
                case 220:
                case 221:
                case 243:
                case 244:
                case 247:
                case 249:
                case 250:
                case 253:
                    // Plain numeric settings: the value and unit are printed as given, with no
                    // sentinel check.
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    // The sentinel for address 208 depends on recent_data[46], the same flag
                    // TrendDataLogging uses to choose between the 0.01 and 0.1 scale. It is 10.1
                    // when the flag is 0 and 50.1 otherwise.
                    if (controller.recent_data[46] == 0)
                    {
                        // Exact double equality, so only a value that is exactly 10.1 prints
                        // "unused". A value such as 10.0 prints "10" plus the unit.
                        if (value == 10.1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == 50.1)
                            str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 209:
                case 211:
                    // For addresses 209 and 211, a value of exactly -1.1 means "unused". Every
                    // other value is printed with its unit.
                    if (value == -1.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                    // Address 210 always uses 50.1 as its "unused" value, with no dependence on
                    // the recent_data[46] flag.
                    if (value == 50.1)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 218:
                case 219:
                    // Addresses 218 and 219 are on/off options: 0 prints "unused" and any other
                    // value prints "used". The unit is never shown.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 248:
                    // Any zero or negative value at address 248 prints "unused". For example, -0.5
                    // and 0 both print "unused", and 2.5 prints "2.5" with the unit.
                    if (value <= 0.0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 246:
                    // Address 246 selects a range label and not a number: 0 gives "-1~9Bar", and
                    // any other value gives "-1~35Bar".
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? "-1~9Bar" : "-1~35Bar");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Decodes the alarm bits of a data packet into items, keyed 0 to 17, each with a localized
        /// alarm name. Returns -1 when items is null, otherwise the number of active alarms. The
        /// keys follow bit order within each byte, not byte order.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first lets the same dictionary be reused between calls, and stops Add from
            // throwing on keys left from an earlier packet.
            items.Clear();

            ushort offset = 50;
            // Byte 50 gives keys 0 to 7, from bit 0x01 up to bit 0x80. For example, data[50] =
            // 0x05 sets bits 0x01 and 0x04, which adds keys 0 (comp1_alarm) and 2 (comp3_alarm).
            if ((data[offset] & 0x01) > 0) items.Add(0, Res2Str("comp1_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(1, Res2Str("comp2_alarm"));
            if ((data[offset] & 0x04) > 0) items.Add(2, Res2Str("comp3_alarm"));
            if ((data[offset] & 0x08) > 0) items.Add(3, Res2Str("comp4_alarm"));
            if ((data[offset] & 0x10) > 0) items.Add(4, Res2Str("lp_alarm_low"));
            if ((data[offset] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm_high"));
            if ((data[offset] & 0x40) > 0) items.Add(6, Res2Str("hp_alarm_low"));
            if ((data[offset] & 0x80) > 0) items.Add(7, Res2Str("hp_alarm_high"));

            offset = 49;
            // Byte 49 gives keys 8 to 15, in the same bit order. Key 8 comes from bit 0x01 and key
            // 15 from bit 0x80.
            if ((data[offset] & 0x01) > 0) items.Add(8, Res2Str("integration_fan"));
            if ((data[offset] & 0x02) > 0) items.Add(9, Res2Str("condenser_fan1_alarm"));
            if ((data[offset] & 0x04) > 0) items.Add(10, Res2Str("condenser_fan2_alarm"));
            if ((data[offset] & 0x08) > 0) items.Add(11, Res2Str("condenser_fan3_alarm"));
            if ((data[offset] & 0x10) > 0) items.Add(12, Res2Str("condenser_fan4_alarm"));
            if ((data[offset] & 0x20) > 0) items.Add(13, Res2Str("oil_pressure_alarm"));
            if ((data[offset] & 0x40) > 0) items.Add(14, Res2Str("rack_alarm"));
            if ((data[offset] & 0x80) > 0) items.Add(15, Res2Str("wl2_alarm"));

            offset = 52;
            // Only the two low bits of byte 52 are decoded, as keys 16 and 17. Higher bits of that
            // byte add nothing here.
            if ((data[offset] & 0x01) > 0) items.Add(16, Res2Str("wfs_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(17, Res2Str("discharge_sensor_alarm"));

            return items.Count();
        }


        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is taken from bit 0 of byte 48 alone. Other bits of that byte do not affect
            // the result.
            if ((data[48] & 0x01) > 0) return true;
            else return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reports a warning when any of bytes 49 through 52 is non-zero. This test is broader
            // than CheckWarningData, which names bits only from bytes 49, 50 and 52.
            if (data[49] > 0 || data[50] > 0 || data[51] > 0 || data[52] > 0) return true;
            else return false;
        }

        /// <summary>
        /// Adds the current readings to the running max, min, sum and count of three slots. Slot 0
        /// holds the value behind trend address 228, slot 1 the value for 229, and slot 2 the value
        /// for 253. SummaryTrendData later averages these slots, so each call must add exactly one
        /// sample per active slot.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            // The recent_data[46] flag selects the scale of the raw value. For example, a raw
            // value of 350 becomes 3.50 when the flag is 0, and 35.0 otherwise.
            if (controller.recent_data[46] == 0)    // ver360
                value = controller.recent_data[28] * 0.01;
            else                                    // ver361~
                value = controller.recent_data[28] * 0.1;
            // A count of zero marks an empty slot. The first sample sets max, min and sum
            // directly, so values left over from an earlier period are never compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // Count grows on every call, so sum / count in SummaryTrendData is the mean of the
            // samples taken since the buffer was last cleared.
            controller.loggingDataForStatus[0].count++;

            // The slot 1 reading always uses the 0.1 scale, whatever the recent_data[46] flag
            // says.
            value = controller.recent_data[29] * 0.1;  // HP
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            // Slot 2 collects samples only while recent_data[48] is non-zero. The raw value is
            // stored unscaled.
            if (controller.recent_data[48] > 0)
            {
                value = controller.recent_data[53];   // TD
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Resetting only the count discards the run so far: the next sample takes the
                // count == 0 branch and overwrites max, min and sum. If no new sample arrives
                // before the summary, address 253 is left out of the trend.
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// Turns the three slots into trend items. Each slot with a count above zero adds max,
        /// average and min, together with a guide value and a flag, under its trend address. Empty
        /// slots add nothing. The buffer is then cleared and a new logging period begins.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avr = 0;
            TrendLogItems trend = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is computed from the unrounded sum and then rounded. For example,
                // samples 3.45, 3.50 and 3.60 give a sum of 10.55, an average of 3.5166, and 3.5
                // after rounding to one decimal.
                avr = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avr = Math.Round(avr, 1);
                // The guide for 228 is recent_data[0] scaled by 0.1, and the true flag marks that
                // it carries a guide value. Address 229 below uses recent_data[1] the same way.
                trend.AddTrendItem(228, max, avr, min, (controller.recent_data[0] * 0.1), true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avr = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avr = Math.Round(avr, 1);
                trend.AddTrendItem(229, max, avr, min, (controller.recent_data[1] * 0.1), true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                // Slot 2 is rounded to whole numbers. It is added with a guide of 0 and the flag
                // false, matching the single-column discharge_temper entry in ExcelExportTemplate.
                max = Math.Round(max, 0);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 0);
                avr = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avr = Math.Round(avr, 0);
                trend.AddTrendItem(253, max, avr, min, 0, false);
            }

            // Reading the slots has to finish before this call. Clearing afterwards and stamping
            // first_data_logging_time start the next period from zero.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trend;
        }

        /// <summary>
        /// Writes this controller's block to the worksheet: first the header and borders, then the
        /// logged values. datum is the first column of the block. On success datum is moved past
        /// the block, so the next controller starts right after it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayout(worksheet, datum, controller.Name);
                this.ExcelPrintData(worksheet, datum, log);
                // The block is five columns wide: lp setting and measure, hp setting and measure,
                // then discharge_temper.
                datum += 5;
            }
            catch
            {
                // Any exception from layout or data writing returns false before datum is moved.
                // The caller's column position stays where it was, although some cells may already
                // be written.
                return false;
            }

            return true;
        }



        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            // Lists the trend columns for export. lp and hp each have a setting sub-item (true)
            // and a measure sub-item (false) on the same address. discharge_temper has one item on
            // 253, matching the order returned by GetTrendDataItemAddress.
            ExcelTrendGroup trand = new ExcelTrendGroup(title, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("lp"),new ExcelTrenditem []{new ExcelTrenditem( Res2Str("setting"),228,true),new ExcelTrenditem( Res2Str("measure"),228,false)}),
                new ExcelTrenditems(Res2Str("hp"),new ExcelTrenditem []{new ExcelTrenditem( Res2Str("setting"),229,true),new ExcelTrenditem( Res2Str("measure"),229,false)}),
                new ExcelTrenditems(Res2Str("discharge_temper"),253)
            });
            return trand;
        }
        /// <summary>
        /// Draws the static frame of one controller block, starting at column datum. Rows are laid
        /// out as follows: row 4 is the controller name, row 5 the item groups, row 6 the setting
        /// and measure labels, and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT hold the data.
        /// ExcelCellBase.GetAddress takes the row first and then the column.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws) return;

            int col = 0;
            string posAddress = string.Empty;

            // The name cell is merged across all five columns, from datum to datum + 4.
            col = datum + 4;
            posAddress = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[posAddress].Merge = true;
            this.SetExcelText(ws, posAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            col++;
            // The lp group header covers columns datum and datum + 1. col ends at datum + 1, and
            // the hp header is placed from that position.
            posAddress = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[posAddress].Merge = true;
            this.SetExcelText(ws, posAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));

            // begin_row holds a column number here. For example, with datum = 2 the hp header is
            // merged across columns 4 and 5 (datum + 2 to datum + 3) of row 5.
            int begin_col = 5;
            int begin_row = col + 1;
            col = begin_row;
            col++;
            posAddress = ExcelCellBase.GetAddress(begin_col, begin_row, 5, col);
            ws.Cells[posAddress].Merge = true;
            this.SetExcelText(ws, posAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));


            // Row 6 labels the four pressure columns as setting, measure, setting, measure, and
            // fixes each width at 6.63. col ends at datum + 3.
            col = datum;
            posAddress = ExcelCellBase.GetAddress(6, col);
            this.SetExcelText(ws, posAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            posAddress = ExcelCellBase.GetAddress(6, ++col);
            this.SetExcelText(ws, posAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;
            posAddress = ExcelCellBase.GetAddress(6, ++col);
            this.SetExcelText(ws, posAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;
            posAddress = ExcelCellBase.GetAddress(6, ++col);
            this.SetExcelText(ws, posAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            // discharge_temper has no setting/measure split, so its header at column datum + 4 is
            // merged down across rows 5 and 6.
            begin_col = 5;
            begin_row = col + 1;
            col = begin_row;
            posAddress = ExcelCellBase.GetAddress(begin_col, begin_row, 6, col);
            ws.Cells[posAddress].Merge = true;
            this.SetExcelText(ws, posAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));


            col = datum + 4;
            // A thick outline goes around the whole block, from row 4 to the last data row and
            // from column datum to datum + 4.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thick);

            col = datum + 4;
            // Thick top and bottom edges on row 5 set the group headers apart from the name row
            // and from the label row.
            posAddress = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[posAddress].Style.Border.Top.Style = ExcelBorderStyle.Thick;
            ws.Cells[posAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;

            col = datum;
            col += 4;
            posAddress = ExcelCellBase.GetAddress(6, datum, 6, col);
            // A thick line under row 6 separates the labels from the data rows.
            ws.Cells[posAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;

            col = datum;
            begin_col = 6;
            begin_row = col + 1;
            col = begin_row;
            col++;
            // Medium left and right borders on columns datum + 1 and datum + 2, from row 6 down,
            // mark the inner column edges next to the setting and measure pairs.
            posAddress = ExcelCellBase.GetAddress(begin_col, begin_row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[posAddress].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[posAddress].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            col = datum;
            col++;
            // Thick right borders on columns datum + 1 and datum + 3 separate the lp, hp and
            // discharge_temper groups from row 5 to the last data row.
            posAddress = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[posAddress].Style.Border.Right.Style = ExcelBorderStyle.Thick;
            col += 2;
            posAddress = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[posAddress].Style.Border.Right.Style = ExcelBorderStyle.Thick;

            col = datum + 4;
            // Medium lines go under every data row except the last. The last row's bottom edge
            // comes from the thick outline drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                posAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[posAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            }
        }
        /// <summary>
        /// Writes logged values into the frame drawn by ExcelBaseLayout, starting at row 7. Each
        /// address array is read for DAILY_REPORT_TOTAL_RECORD_COUNT entries, so it needs at least
        /// that many elements. Entries with bSet false leave their cells empty, and a missing key
        /// or null array leaves the whole group empty.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws) return;
            if (null == logValues) return;

            int col = 0;
            string posAddress = string.Empty;

            col = datum;
            col++;
            // For address 228, guide goes into the setting column (datum) and avg into the measure
            // column (datum + 1). Record i lands on row i + 7.
            if (logValues.ContainsKey(228))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(228, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                posAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, posAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].guide);
                                posAddress = ExcelCellBase.GetAddress(i + 7, col);
                                this.SetExcelText(ws, posAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a by-value copy, so moving it here only shifts the local start column. For
            // example, with datum = 2 the hp values go to columns 4 and 5, and discharge_temper
            // goes to column 6.
            datum += 2;

            col = datum;
            col++;
            if (logValues.ContainsKey(229))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(229, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                posAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, posAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].guide);
                                posAddress = ExcelCellBase.GetAddress(i + 7, col);
                                this.SetExcelText(ws, posAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            datum += 2;

            if (logValues.ContainsKey(253))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(253, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // discharge_temper writes only avg, into the single column datum +
                                // 4 of the original position.
                                posAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                this.SetExcelText(ws, posAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Fills items with the three trend names, in the same index order that
        /// GetTrendDataItemAddress maps to addresses. Returns -1 for a null list, otherwise 3.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }
        /// <summary>
        /// Maps a trend index to its address: 0 gives 228, 1 gives 229, 2 gives 253.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xffff;

            if (index == 0) addr = 228;
            else if (index == 1) addr = 229;
            else if (index == 2) addr = 253;

            // Any index outside 0 to 2 returns 0xffff, so callers can tell an unknown index from a
            // real address.
            return addr;
        }


        /// <summary>
        ///  Controller polling로 받은 Item 갯수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        ///  ControllerPolling을 위해 변환기로 보낼 데이터
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        ///  Controller polling로 받은 데이터 검사
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        ///  일지 인쇄 항목
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 250 is the sum of the printed column widths: five columns of 50 each, as drawn in
            // PrintLogData.
            return 250;
        }
        /// <summary>
        /// Draws one page of this controller's daily log at leftOffset. It starts with a 30-high
        /// name row, then two 20-high header rows, then one 20-high row per record for each of the
        /// five 50-wide columns. Records without data are drawn as empty boxes, so the grid keeps
        /// its shape.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int rowBottom = 70;
            int measureWidth = this.GetPrintPageWidth();
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // PageNo is compared here before it is made zero-based, so page numbers are counted
            // from 1 and the page equal to DAILY_REPORT_PAGE_COUNT uses the final-page record
            // count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a zero-based page index. A PageNo of 0 stays 0 and prints the same
            // records as page 1.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, rowBottom, measureWidth, 30, mSFAlignmentCenter);
            rowBottom += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, rowBottom, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, rowBottom, 100, 20, mSFAlignmentCenter);
            // The discharge_temper header is 40 high, covering both header rows, because that
            // column has no setting/measure sub-header.
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, rowBottom, 50, 20 * 2, mSFAlignmentCenter);
            rowBottom += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, rowBottom, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, rowBottom, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, rowBottom, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, rowBottom, 50, 20, mSFAlignmentCenter);

            rowBottom += 20;

            // Each column group starts again from this row, so the three groups are drawn side by
            // side and not one below another.
            int tempOffset = rowBottom;
            if (logValues.ContainsKey(228))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(228, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            // Record index = i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE. For
                            // example, zero-based page 1 starts at the record whose index equals
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. The array must hold enough
                            // entries for the last page drawn.
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, rowBottom, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, rowBottom, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, rowBottom, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, rowBottom, 50, 20);
                            }
                            rowBottom += 20;
                        }
                    }
                }
            }
            else
            {
                // If the address has no entry, the grid is still drawn as empty boxes. A present
                // key whose array is null draws nothing for that group.
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, rowBottom, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, rowBottom, 50, 20);
                    rowBottom += 20;
                }
            }

            // Returning to the first data row lets the hp columns line up with the lp rows.
            rowBottom = tempOffset;


            if (logValues.ContainsKey(229))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(229, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, rowBottom, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, rowBottom, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, rowBottom, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, rowBottom, 50, 20);
                            }
                            rowBottom += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, rowBottom, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, rowBottom, 50, 20);
                    rowBottom += 20;
                }
            }

            rowBottom = tempOffset;

            // discharge_temper draws only avg, in the single column at leftOffset + 200.
            if (logValues.ContainsKey(253))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(253, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, rowBottom, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, rowBottom, 50, 20);
                            }
                            rowBottom += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, rowBottom, 50, 20);
                    rowBottom += 20;
                }
            }

        }
        #endregion

        /// <summary>
        /// 개별 Controller 정보를 표시하기 위한 User Control
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized here before it is returned, so callers get a view that is
            // ready to show.
            BaseDetailView detailView = new DV_RackControllerRack110CDUV364(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// MultiView Mode에서 표시되는 항목에 대한 Control UI 항목을 구성하고 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Sets up three display values with the units bar, bar and ℃. The count passed is 3,
            // matching the three values filled in by UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "bar", Res2Str("hp"), "bar", Res2Str("discharge_temper"), "℃", "", "", 3, false, false, false);
        }

        /// <summary>
        /// 해당 Controller의 응답이 없을 때 만들어진 Control에 표시 항목을 초기화 한다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 해당 Controller가 전송한 최신 데이터를 이용하여 Control의 표시 항목을 수정한다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] bData = new byte[2];
            // Reads register 228 as a signed 16-bit value from the packet through CalAddress,
            // using the register address and not a byte index.
            short val = CalAddress.mGetConverterAddrToInt16(packet, 228);
            double fvalue;
            // packet[96] selects the scale and the decimals. For example, a raw 350 shows as
            // "3.50bar" when it is 0, and "35.0bar" otherwise.
            if (packet[96] == 0)
            {
                fvalue = (double)val * 0.01;
                item.Value1Current = string.Format("{0:F2}bar", fvalue);
            }
            else
            {
                fvalue = (double)val * 0.1;
                item.Value1Current = string.Format("{0:F1}bar", fvalue);
            }

            val = CalAddress.mGetConverterAddrToInt16(packet, 229);
            // Register 229 always uses the 0.1 scale with one decimal. For example, a raw 182
            // shows as "18.2bar".
            item.Value2Current = string.Format("{0:F1}bar", val * 0.1);

            // The third value is hidden while recent_data[48] is 0. This is the same test
            // TrendDataLogging uses before sampling slot 2.
            if (controller.recent_data[48] == 0)
            {
                item.IsShowValue3 = false;
            }
            else
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, 253);
                item.Value3Current = string.Format("{0}℃", val);
                item.IsShowValue3 = true;
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // Receiving a packet counts as being connected. NoReplyForControllerItem handles the
            // opposite case by resetting the item.
            item.IsConnected = true;
        }

        /// <summary>
        /// 해당 Controller의 FPP UserControl 표시 항목을 수정한다.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed to the shared FPP_RK110CDUV361001 instance, which
            // handles the packet for this controller.
            XProtocol.FPPProcess.FPP_RK110CDUV361001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 제어기, Bit address, Set value, Message
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop go through XProtocolManager.ChangeBit with address 222 and the value 1.
            // bRun chooses between the "Run" and "Stop" labels, and the text of the "run_handling"
            // resource is passed along as the message.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 222, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
