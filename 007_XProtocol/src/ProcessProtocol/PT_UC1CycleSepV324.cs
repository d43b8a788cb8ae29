/*
 * Turns the register data of one controller model into setting-change log text, alarm lists,
 * running and alarm flags, trend statistics, daily Excel blocks, printed log columns and list-item
 * display values, and it also writes the run command. Instance() hands out one lazily created
 * object, and this class declares no per-controller fields, so all per-controller state lives on
 * the Controller passed in. Trend logging works in two steps: TrendDataLogging folds each
 * temperature sample into controller.loggingDataForStatus[0], and SummaryTrendData turns the
 * running max, min and sum into one item under address 255 and then clears the buffer. Address 255
 * is also the key that the Excel, print and trend-item methods read from the logged values. Excel
 * output runs the layout step before the data step and then moves the caller's column position
 * forward by two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Util;
using System.Drawing;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Handler for one controller model; members such as excelFontColor, mNormalFont, Res2Str and
    /// DAILY_REPORT_TOTAL_RECORD_COUNT come from BaseProcessProtocolData.
    /// </summary>
    class PT_UC1CycleSepV324 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance

        /// <summary>
        /// volatile, so a thread that passes the unlocked null check in Instance sees a fully
        /// published object rather than a reordered write.
        /// </summary>
        private static volatile PT_UC1CycleSepV324 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the object exists, and the
        /// inner check under syncRoot stops two threads that both saw null from building two
        /// instances.
        /// </summary>
        public static PT_UC1CycleSepV324 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV324();
                }
            }

            return _instance;
        }

        #endregion

        #region IProcessProtocol impl.

        /// <summary>
        /// Builds the log line for a setting change at a register address: the item name, the
        /// localized "changed" word, then either the raw value with its unit or a localized word
        /// for an enumerated code. Codes are compared with exact whole numbers, so a code outside a
        /// case's list, or any unlisted address, returns an empty string. For example, address 200
        /// with value 5 and unit "℃" gives "name changed-text : 5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value always prints with its unit, zero included.
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                    {
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Numeric settings where 0 means switched off, so 0 prints the "unused" word
                // instead of "0" plus the unit.
                case 202:
                case 203:
                case 204:
                case 208:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 232:
                case 233:
                case 239:
                case 262:
                case 263:
                case 264:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Three-way mode code from 0 to 2; a value of 3 or any other value leaves the
                // result empty.
                case 205:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else if (value == 2)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));

                    }
                    break;
                case 210:
                    {
                        // Here -1 is a separate code printed as the literal "LP", and 0 again
                        // means unused; every other value, including other negatives, prints as a
                        // number with its unit.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == -1)
                            result = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 211:
                    {
                        // Only codes 0 and 1 are named, and 1 prints the literal "OP" rather than
                        // a localized word.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    }
                    break;
                case 212:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));

                    }
                    break;
                case 213:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : INT", itemName, Res2Str("changed"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                        else if (value == 2)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));

                    }
                    break;
                case 224:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else if (value == 2)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                        else if (value == 3)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    }
                    break;
                case 225:
                    {
                        // Five mode codes from 0 to 4; a value of 5 or more returns empty.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                        else if (value == 3)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                        else if (value == 4)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));

                    }
                    break;
                case 226:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));

                    }
                    break;
                case 229:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                case 237:
                case 238:
                    {
                        // For these two addresses the off marker is -51, not 0, so a value of 0
                        // prints as "0" plus the unit; UpdateUIForControllerItem checks the same
                        // -51 marker when it reads these two addresses.
                        if (value == -51)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    }
                    break;
                case 265:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));

                    }
                    break;
                case 266:
                    {
                        // Codes map to counts that double with each step: 0 gives 32, 1 gives 64
                        // and 2 gives 128. The count is written directly before the localized
                        // count word. The checks are separate ifs, but the codes exclude each
                        // other, so at most one of them matches.
                        if (value == 0)
                            result = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                        if (value == 1)
                            result = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                        if (value == 2)
                            result = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));

                    }
                    break;
                case 278:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));

                    }
                    break;
                case 279:
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                        else if (value == 1)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));

                    }
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one entry per set bit of the alarm register at converter address 245
        /// and returns how many entries were added, or -1 when items is null. The key is the bit's
        /// position, counted from the low bit of data[offset + 1] up through data[offset]. For
        /// example, data[offset + 1] = 0x05 and data[offset] = 0x02 give keys 0, 2 and 9 and a
        /// return of 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps Dictionary.Add from throwing on keys left over from an earlier
            // call with the same dictionary.
            items.Clear();
            
            // Maps the register address to a byte position in data; the register's two bytes are
            // then read at offset and offset + 1.
            int offset = Util.CalAddress.mGetConverterAddressPos(245);

            // Keys 0 to 7 come from the byte at offset + 1, taking bits 0x01 to 0x80 in order.
            if ((data[offset + 1] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[offset + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[offset + 1] & 0x04) > 0)
                items.Add(2, Res2Str("lp_alarm"));
            if ((data[offset + 1] & 0x08) > 0)
                items.Add(3, Res2Str("hp_alarm"));
            if ((data[offset + 1] & 0x10) > 0)
                items.Add(4, Res2Str("op_alarm"));
            if ((data[offset + 1] & 0x20) > 0)
                items.Add(5, Res2Str("alarm_rp"));
            if ((data[offset + 1] & 0x40) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[offset + 1] & 0x80) > 0)
                items.Add(7, Res2Str("int_alarm"));
            // Keys 8 to 14 come from bits 0x01 to 0x40 of the byte at offset.
            if ((data[offset] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_alarm"));
            if ((data[offset] & 0x02) > 0)
                items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[offset] & 0x04) > 0)
                items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[offset] & 0x08) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[offset] & 0x10) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[offset] & 0x20) > 0)
                items.Add(13, Res2Str("lp_unstable"));
            if ((data[offset] & 0x40) > 0)
                items.Add(14, Res2Str("dp_fan"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of the byte at offset + 1 for converter address 244, the same
        /// address RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int offset = Util.CalAddress.mGetConverterAddressPos(244);

            if ((data[offset + 1] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int offset = Util.CalAddress.mGetConverterAddressPos(245);

            // Tests both bytes of the register at address 245 as whole bytes, so any set bit in
            // either byte counts as an alarm.
            if ((data[offset] > 0) || (data[offset + 1] > 0))
                return true;

            return false;
        }

        #region 추이 관련

        /// <summary>
        /// Folds one temperature sample into the running statistics in
        /// controller.loggingDataForStatus[0]; SummaryTrendData later reads these statistics and
        /// resets them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // The raw value is scaled by 0.1, so a raw 253 becomes 25.3.
            double temper = controller.recent_data[55] * 0.1;

            // The first sample since the buffer was cleared seeds max, min and sum, so no leftover
            // or zero starting value can win the max or min comparison. Trace: samples 25.3 and
            // then 24.1 give max 25.3, min 24.1, sum 49.4 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper;
                controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temper;
                if (temper < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temper;
                controller.loggingDataForStatus[0].sum += temper;
            }
            // count rises on both paths; SummaryTrendData divides sum by it to get the average.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the statistics gathered since the last call into one trend item under address 255.
        /// It then clears the buffer and stamps a new logging start time, so each call covers only
        /// its own interval.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double logValueMax = 0;
            double logValueMin = 0;
            double logValueAvg = 0;

            TrendLogItems logItems = new TrendLogItems(controller);

            // With no samples, no item is added, and the guard also keeps sum from being divided
            // by a count of zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                logValueMax = controller.loggingDataForStatus[0].max;
                logValueMax = Math.Round(logValueMax, 1);
                logValueMin = controller.loggingDataForStatus[0].min;
                logValueMin = Math.Round(logValueMin, 1);
                // Continuing the trace from TrendDataLogging, a sum of 49.4 over 2 samples
                // averages 24.7; max, min and average are each rounded to one decimal.
                logValueAvg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                logValueAvg = Math.Round(logValueAvg, 1);

                // The fifth argument is recent_data[0], scaled by 0.1 in the same way as the
                // samples.
                logItems.AddTrendItem(255, logValueMax, logValueAvg, logValueMin, controller.recent_data[0] * 0.1, true);
            }

            // These two steps run even when count was 0, so an empty interval still restarts the
            // timing.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes this controller's two-column block starting at column datum: labels and borders
        /// first, then the logged values. It then moves datum right by DAILY_REPORT_RECORD_COUNT,
        /// so the next controller's block starts beside this one.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);

                // datum only moves after both steps finish, so after a failure the caller's
                // position is unchanged.
                datum = datum + DAILY_REPORT_RECORD_COUNT;
            }
            catch
            {
                // Any exception from either step, such as an index past the end of a logged array,
                // is reported as false rather than thrown.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes one group named after the controller, with a temperature heading over two
        /// series, setting and measure. Both series use 0xFF, the same value as the 255 trend
        /// address, and only the setting series passes true.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup groups = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xFF, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xFF, false)
                ));

            return groups;
        }

        /// <summary>
        /// GetAddress takes the row before the column, so the ADDRESS_COL offsets pick rows and
        /// datum picks columns. With datum 10, the name fills J4:K4 merged, the temperature label
        /// fills J5:K5 merged, and the setting and measure labels go in J6 and K6.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (null == ws)
                return;

            int offset = 0;
            string range = string.Empty;

            // offset here is the block's last column, datum + 1.
            offset = datum + DAILY_REPORT_RECORD_COUNT - 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 1, datum, DAILY_REPORT_ADDRESS_COL + 1, offset);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName);

            offset = datum;
            ++offset;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 2, datum, DAILY_REPORT_ADDRESS_COL + 2, offset);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            offset = datum;

            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3, offset);
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            // Column datum is the setting column; both label columns get the same width.
            ws.Column(offset).Width = 6.63D;

            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3, ++offset);
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(offset).Width = 6.63D;

            // Draws the outer frame from row 4 down to row ADDRESS_COL + 3 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, the last record row, across both columns.
            offset = datum + DAILY_REPORT_RECORD_COUNT - 1;
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 1, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 1, offset),
                OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3 + DAILY_REPORT_TOTAL_RECORD_COUNT, offset),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // Thin lines above and below the temperature label row, row 5.
            offset = datum + DAILY_REPORT_RECORD_COUNT - 1;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 2, datum, DAILY_REPORT_ADDRESS_COL + 2, offset);
            ws.Cells[range].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Thin line under the setting and measure labels in row 6.
            offset = datum;
            ++offset;
            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3, datum, DAILY_REPORT_ADDRESS_COL + 3, offset);
            ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // Dotted right edge on the setting column, from the label row down to the last record
            // row, separating setting from measure.
            range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3, datum, DAILY_REPORT_ADDRESS_COL + 3 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[range].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;


            // The round trip through char keeps the number datum + 1, the last column; a value
            // outside char's range would throw OverflowException, which ExcelPrintData turns into
            // false.
            offset = Convert.ToChar(datum + DAILY_REPORT_RECORD_COUNT - 1);

            // Dotted lines under each record row except the last, covering rows 7 through
            // ADDRESS_COL + 2 + TOTAL; the last record row lies on the bottom edge of the frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                range = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 4 + i, datum, DAILY_REPORT_ADDRESS_COL + 4 + i, offset);
                ws.Cells[range].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows from the address-255 log. For each record i whose bSet is true,
        /// row 7 + i gets guide in column datum and avg in column datum + 1, matching the setting
        /// and measure labels. Records whose bSet is false leave their cells blank. Nothing is
        /// written when ws or the dictionary is null, or when the 255 entry is missing or null.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(OfficeOpenXml.ExcelWorksheet ws, int datum,
            Dictionary<ushort, LogValue[]> logValues)
        {
            if (null == ws)
                return;

            if (null == logValues)
                return;

            int offset;
            string cellAddress = string.Empty;

            // offset is the measure column, datum + 1.
            offset = datum;
            ++offset;

            if (logValues.ContainsKey(255))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(255, out logValue))
                {
                    if (null != logValue)
                    {
                        // The array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter array throws IndexOutOfRangeException, which ExcelPrintData
                        // catches.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                // With i = 0, row ADDRESS_COL + 4 = 7 is the first record row,
                                // directly below the labels.
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3 + i + 1, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    logValue[i].guide);

                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(DAILY_REPORT_ADDRESS_COL + 3 + i + 1, offset);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers a single trend series, the temperature, which matches index 0 in
        /// GetTrendDataItemAddress; returns 1, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (null == items)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 255, the key SummaryTrendData logs under; any other index returns
        /// 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0)
                address = 255;

            return address;
        }

        #endregion

        #region Protocol/Communication

        /// <summary>
        /// This handler reports no polling frames: the count is -1 and GetPollingData returns null,
        /// while CheckRecvData accepts no packet.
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
            return false;
        }

        #endregion

        #region PrintLogData

        /// <summary>
        /// 100 equals the two 50-wide setting and measure cells in PrintLogData, and the
        /// controller-name box uses this same width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header layout: a name box 30 high at top 70, then the temperature label 20 high,
            // then setting and measure side by side, also 20 high.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);

            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Values start at 70 + 30 + 20 + 20 = 140 and use the same 255 key as the trend and
            // Excel methods.
            PrintLogDataItem(g, 255, logValues, leftOffset, topOffset, true, PageNo);
        }

        #endregion

        #region UI interface

        /// <summary>
        /// Each call builds a new detail view and runs InitializeUI on it before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = null;

            detailView = new DetailView.DV_UC1CycleSepV324(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The four label pairs are temperature/setting, deviation, high temperature and low
            // temperature, each starting with "-0℃" texts; UpdateUIForControllerItem later sets
            // Value1Current through Value4Current.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃", 
                Res2Str("deviation"), "-0℃", 
                Res2Str("high_temper"), "-0℃", 
                Res2Str("low_temper"), "-0℃", 4, false, false, false, false);
        }

        /// <summary>
        /// The no-reply state is handled entirely by the item itself.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads big-endian 16-bit pairs out of packet: each pair is copied low byte first so that
        /// BitConverter.ToInt16 decodes it on a little-endian host. Worked example: packet[113] =
        /// 0xFF and packet[114] = 0x9C give -100, which is shown as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            Int16 value;
            string text = string.Empty;

            // Value1 is the pair at 113–114 followed by the pair at 3–4, and Value2 is the pair at
            // 5–6; each is scaled by 0.1 and shown with one decimal.
            data[0] = packet[114];
            data[1] = packet[113];
            value = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", value * 0.1);
            data[0] = packet[4];
            data[1] = packet[3];
            value = BitConverter.ToInt16(data, 0);
            item.Value1Current += string.Format("{0:F1}℃", value * 0.1);

            data[0] = packet[6];
            data[1] = packet[5];
            value = BitConverter.ToInt16(data, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            // Addresses 238 and 237 are read as whole degrees, without the 0.1 scale, and -51
            // marks an unused limit, which also hides that slot.
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);

            if (value == -51)
            {
                text = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                text = string.Format("{0}℃", value);
                item.IsShowValue3 = true;
            }
            item.Value3Current = text;

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 237);

            if (value == -51)
            {
                text = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                text = string.Format("{0}℃", value);
                item.IsShowValue4 = true;
            }
            item.Value4Current = text;

            // Defrost comes from bit 0x02 of packet byte 92, while the running and alarm states
            // are copied from the controller rather than decoded from this packet.
            item.IsDefrosting = (packet[92] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        #endregion

        #region FloorPlanPanel

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared FPP handler through its Instance.
            XProtocol.FPPProcess.FPP_UC1CycleSepV324001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Returns a new panel object on every call.
        /// </summary>
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            return new HV_UC1CycleSepV324001();
        }

        #endregion

        /// <summary>
        /// Writes through XProtocolManager to address 244, the same register whose low byte
        /// CheckControllerIsRunning reads back; the localized name and the "Run"/"Stop" texts are
        /// passed along with the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // 운전제어

            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1,
                      bRun, "Run", "Stop");

        }

        public void SetClock(Controller controller)
        {
        }

        #endregion

        // Daily sheet block: the controller name in column 4 (ADDRESS_COL + 1), the label columns
        // 5 and 6, records from column 7; each controller takes two rows (setting and measure),
        // as in the other UC1CycleSep handlers.
        private const int DAILY_REPORT_ADDRESS_COL = 3;
        /// <summary>
        /// Two columns per controller, setting and measure; this is the step ExcelPrintData adds to
        /// datum.
        /// </summary>
        private const int DAILY_REPORT_RECORD_COUNT = 2;
    }
}
