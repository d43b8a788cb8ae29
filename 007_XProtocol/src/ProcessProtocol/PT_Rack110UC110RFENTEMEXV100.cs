/*
 * Turns one rack controller model's raw status bytes into the values the application shows, logs,
 * prints and sends. A single shared instance reads polling bytes in three ways: status bits become
 * running, warning and alarm results; scaled readings update the controller list item; and
 * TrendDataLogging feeds rolling min/max/sum buffers. SummaryTrendData later turns those buffers
 * into trend items under addresses 255, 256 and 257 and then clears them. The same three addresses
 * key the logged daily values that the Excel and printed reports lay out as temper, hp and lp
 * columns. Run/stop and clock commands are handed to XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Common;
using System.Windows;
using HVACControlLibrary;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller type, reached through IProcessProtocolData. It inherits
    /// from BaseProcessProtocolData the helpers Res2Str, SetExcelText, SetBorderAround,
    /// DrawTextWithRect and GetFC16Packet, the Excel colour fields, the fonts and the report size
    /// constants.
    /// </summary>
    class PT_Rack110UC110RFENTEMEXV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily creates the one shared handler with double-checked locking, so callers on any
        /// thread get the same object.
        /// </summary>
        public static PT_Rack110UC110RFENTEMEXV100 Instance()
        {
            // The first check outside the lock lets every call after creation return without
            // taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check inside the lock stops two threads that both passed the
                    // first check from each building an instance.
                    if (_instance == null)
                        _instance = new PT_Rack110UC110RFENTEMEXV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the text logged when a setting is written: the item name, the localized "changed"
        /// word, and then either the value with its unit or a localized label chosen from the
        /// value. Which rule applies depends only on the register address. Any address not listed
        /// in the switch returns an empty string, as do addresses listed with no matching branch.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retval = string.Empty;

            // Each case group below uses one rule for its addresses. Most branches compare the
            // double value exactly against whole numbers such as 0, 1 or 2.
            switch (address)
            {
                // Plain numeric settings: always printed as value plus unit, with no special
                // label.
                case 200:
                case 201:
                case 203:
                case 204:
                case 207:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 217:
                case 222:
                case 238:
                case 249:
                case 262:
                    retval = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses, any value at or below -1.1 is shown as "unused". For
                // example, -1.5 gives "unused", while -1.0 gives "-1" followed by the unit.
                case 202:
                case 205:
                case 216:
                case 218:
                    if (value <= -1.1)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retval = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Selects one of four labels: 0 natural, 1 heater, 2 hotgas. Any other value,
                // including 3, fractions or negatives, falls through to comp_run_time.
                case 208:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                // For these addresses, exactly 0 is shown as "unused", and every other value,
                // negative ones included, is shown as a number with its unit.
                case 206:
                case 214:
                case 215:
                case 219:
                case 223:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 240:
                case 241:
                case 243:
                case 244:
                case 246:
                case 247:
                case 284:
                case 285:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retval = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The threshold is 1. At 1 or below, the number is printed followed by the
                // localized "step" word instead of itemUnit, so 1 gives "1" plus step. Any value
                // above 1 gives only "proportion", with no number.
                case 220:
                    if (value <= 1)
                        retval = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                // 0 gives manual and 1 gives auto. Any other value gives mixing.
                case 221:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // Exactly 0 prints the fixed text "RM", which is not localized. Any other value
                // prints the localized defrost label.
                case 224:
                    if (value == 0)
                        retval = string.Format("{0} {1} : RM", itemName, Res2Str("changed"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    break;
                // The cutoff here is -41.1, below the -1.1 used for 202/205/216/218. A value of
                // -45 gives "unused", while -41.0 is printed with its unit.
                case 226:
                case 227:
                    if (value <= -41.1)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retval = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 prints the fixed text "OP". Any other value prints the localized "rp" label.
                case 236:
                    if (value == 0)
                        retval = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    break;
                // Two-way choice: 0 gives supercooling, and any nonzero value gives door.
                case 237:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    break;
                // Two-way choice: 0 gives sequencial_switching, and any nonzero value gives
                // integral_shift. The resource keys must stay spelled exactly as written.
                case 239:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // 0 gives cycle and 1 gives defrost_times. Any other value gives comp_run_time,
                // the same label as the fallback of address 208.
                case 248:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_times"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                // On/off settings: 0 gives unused, and any other value gives used. The number
                // itself is never shown.
                case 242:
                case 245:
                case 263:
                case 264:
                    if (value == 0)
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retval = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Fills items with one localized alarm text per set bit in status bytes 106 and 105, keyed
        /// 0 to 13, and returns how many there are. It returns -1 when items is null. data must be
        /// at least 107 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first makes each call rebuild the list from the current bytes. It also
            // keeps the Add calls from throwing on keys left over from an earlier call.
            items.Clear();

            // Byte 106 holds the first eight alarms: bit 0 (0x01) maps to key 0, up to bit 7
            // (0x80) at key 7.
            ushort nStart = 106;
            if ((data[nStart] & 0x01) > 0)
                items.Add(0, Res2Str("alarm_comp"));
            if ((data[nStart] & 0x02) > 0)
                items.Add(1, Res2Str("air_blow_alarm"));
            if ((data[nStart] & 0x04) > 0)
                items.Add(2, Res2Str("op_alarm"));
            if ((data[nStart] & 0x08) > 0)
                items.Add(3, Res2Str("int_alarm"));
            if ((data[nStart] & 0x10) > 0)
                items.Add(4, Res2Str("supercooling_alarm"));
            if ((data[nStart] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));
            if ((data[nStart] & 0x40) > 0)
                items.Add(6, Res2Str("lp_sensor_alarm"));
            if ((data[nStart] & 0x80) > 0)
                items.Add(7, Res2Str("hp_alarm"));

            // Byte 105 continues the keys from 8. Only bits 0 to 5 (0x01 to 0x20) are mapped, so
            // bits 6 and 7 of this byte add no item.
            nStart = 105;
            if ((data[nStart] & 0x01) > 0)
                items.Add(8, Res2Str("hp_sensor_alarm"));
            if ((data[nStart] & 0x02) > 0)
                items.Add(9, Res2Str("temper_sensor_alarm"));
            if ((data[nStart] & 0x04) > 0)
                items.Add(10, Res2Str("alarm_high_temper"));
            if ((data[nStart] & 0x08) > 0)
                items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[nStart] & 0x10) > 0)
                items.Add(12, Res2Str("alarm_rp"));            
            if ((data[nStart] & 0x20) > 0)
                items.Add(13, Res2Str("lp_unstable"));

            // For example, byte 106 = 0x05 and byte 105 = 0x02 give keys 0, 2 and 9, and the
            // method returns 3.
            return items.Count();
        }

        /// <summary>
        /// Bit 0 of status byte 104 alone decides the running state. The other bits of that byte
        /// are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[104] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any bit of byte 105 or 106 is set. Bits 6 and 7 of byte 105 are
        /// included, although CheckWarningData lists nothing for them.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[105] > 0) || (data[106] > 0))
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of three running statistic slots in
        /// controller.loggingDataForStatus. Each slot keeps max, min, sum and count until
        /// SummaryTrendData reads and clears them. Raw readings are scaled by 0.1, so a raw 235 is
        /// logged as 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Slot 0 (temper, from recent_data[55]) is sampled on every call, with no enable
            // check.
            double temp = controller.recent_data[55] * 0.1;

            // With count 0, the first sample sets max, min and sum outright. Comparing against
            // leftover values would give a wrong min or max.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            // count is the divisor for the average in SummaryTrendData, so it goes up once for
            // each sample taken.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 (from recent_data[56]) is sampled only while recent_data[63] is positive.
            if (controller.recent_data[63] > 0)
            {
                temp = controller.recent_data[56] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = temp;
                    controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = temp;
                    if (temp < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum += temp;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            // Slot 2 (from recent_data[57]) follows the same rule as slot 1, gated by
            // recent_data[64].
            if (controller.recent_data[64] > 0)
            {
                temp = controller.recent_data[57] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = temp;
                    controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = temp;
                    if (temp < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum += temp;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;
        }

        /// <summary>
        /// Turns the three logging slots into trend items, rounding max, min and average to two
        /// decimals. It then empties the buffers and restarts the logging period, so each call
        /// covers only the samples taken since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            // Slots with no samples are skipped, so the returned items may hold from zero to three
            // entries.
            TrendLogItems items = new TrendLogItems(controller);

            // The count > 0 guard also keeps the average from being a division by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = (double)controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);
                min = (double)controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);
                // The average is sum / count. For example, samples 23.0, 23.5 and 24.0 give 70.5 /
                // 3 = 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);

                // Address 255 (0xFF) is the temper trend. Its setting value comes from
                // recent_data[0] scaled by 0.1, and true marks it as having that setting.
                items.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = (double)controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = (double)controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);

                // Address 256 (0x100) is the hp trend, with its setting taken from recent_data[3]
                // scaled by 0.1.
                items.AddTrendItem(256, max, avg, min, controller.recent_data[3] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = (double)controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 2);
                min = (double)controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 2);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 2);

                // Address 257 (0x101) is the lp trend, which has no setting. It passes 0 and
                // false, matching the single-entry lp group in ExcelExportTemplate.
                items.AddTrendItem(257, max, avg, min, 0, false);
            }
            // Clearing comes after all three slots are read. Doing it earlier would report empty
            // or partial statistics.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes this controller's block into the daily Excel sheet: first the headers and
        /// borders, then the values. datum is the block's first column, and on success it moves 5
        /// columns right for the next controller.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Rack controller receives only 13 daily data.
                // So it uses other daily report layout.
                ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(worksheet, datum, controller.Name);
                // Values are written after the layout so that they land in the styled cells
                // SetExcelText has already set up.
                ExcelPrintDataForRackController_Rack110_UC110R_13Daily(worksheet, datum, log);

                // The block spans 5 columns (temper setting and measure, hp setting and measure,
                // lp). If either helper throws, false is returned and datum is not advanced.
                datum += 5;
            }
            catch
            {
                // Any exception from the layout or data writers is swallowed here and reported
                // only as false.
                return false;
            }
            return true;

        }

        /// <summary>
        /// Describes the daily trend chart groups for export: temper and hp each pair a setting
        /// series with a measured series, and lp is a single series. Their keys, 0xFF, 0x100 and
        /// 0x101, match the addresses used in SummaryTrendData and the log dictionaries.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;

            // Daily Trend
            Common.ExcelDraw.ExcelTrendGroup groups;

            // The order of the three groups matches the column order of the Excel and printed
            // reports.
            Common.ExcelDraw.ExcelTrenditems[] trendItems = new Common.ExcelDraw.ExcelTrenditems[3]
            {
                new Common.ExcelDraw.ExcelTrenditems( Res2Str("temper"),
                                            new Common.ExcelDraw.ExcelTrenditem[2]
                                            {
                                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0xFF, true), 
                                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0xFF, false) 
                                            }),
                new Common.ExcelDraw.ExcelTrenditems( Res2Str("hp"),
                                            new Common.ExcelDraw.ExcelTrenditem[2]
                                            {
                                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x100, true),
                                                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x100, false)
                                            }), 
                new Common.ExcelDraw.ExcelTrenditems( Res2Str("lp"), 0x101)
            };
            // The group is labelled with the controller's name, so each controller's charts can be
            // told apart.
            groups = new Common.ExcelDraw.ExcelTrendGroup(groupName, trendItems);

            return groups;
        }

        /// <summary>
        /// Draws the fixed header and border frame for one 5-column block starting at column datum.
        /// EPPlus GetAddress takes the row first and then the column. The variables named row and
        /// current_col below therefore hold column and row numbers respectively. Header rows are 4
        /// to 6, and data rows start at 7.
        /// </summary>
        private void ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string col;

            // group name
            row = datum + 4;
            // Row 4: the controller name is merged across all five columns, datum to datum+4.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[col].Merge = true;
            SetExcelText(ws, col, 10, "", true, ref excelFontColor, ref excelCellColor,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                        controllerName);

            // start point
            row = datum;

            // temperature
            row += 1;
            // Row 5: "temper" is merged over columns datum and datum+1.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[col].Merge = true;
            SetExcelText(ws, col, 10, "", false, ref excelFontColor, ref excelCellColor3,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("temper"));

            // hp
            ++row;
            // The pre-increment in the last argument makes this range columns datum+2 to datum+3
            // for hp, and leaves the variable at datum+3.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[col].Merge = true;
            SetExcelText(ws, col, 10, "", false, ref excelFontColor, ref excelCellColor4,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("hp"));

            // lp
            ++row;
            // After the increment the column is datum+4. lp is merged down rows 5 and 6, because
            // it has no setting/measure split.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[col].Merge = true;
            SetExcelText(ws, col, 10, "", false, ref excelFontColor, ref excelCellColor4,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("lp"));

            // set
            row = datum;
            // Row 6 sub-headers alternate setting and measure across the four temper/hp columns.
            // Each of those columns is set to the same width.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, col, 9, "", false, ref excelFontColor, ref excelCellColor5,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            // measure
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, col, 9, "", false, ref excelFontColor, ref excelCellColor6,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // set
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, col, 9, "", false, ref excelFontColor, ref excelCellColor5,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            // measure
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, col, 9, "", false, ref excelFontColor, ref excelCellColor6,
                            OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                            Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Sets the width of the lp column (datum+4). Its header was written above at rows 5 to
            // 6.
            ws.Column(++row).Width = 6.63;

            // border
            row = datum + 4;
            // Thin outer frame from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // columns datum to datum+4. That covers the header and every data row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);


            row = datum + 4;
            // Thin lines above and below row 5 separate the group titles from the title row and
            // the sub-headers.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[col].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[col].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 4;
            // A thin line under row 6 closes off the sub-headers from the data rows.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[col].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            // A dotted right edge on column datum, from row 6 down, splits temper setting from
            // temper measure.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[col].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            row += 2;
            // The same dotted line on column datum+2 splits hp setting from hp measure.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), row);
            ws.Cells[col].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left and right edges are drawn on the hp columns (datum+2 to datum+3) from row
            // 5 down, setting hp apart from its neighbours.
            col = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum + 2,
                                                            (6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT), datum + 3);
            ws.Cells[col].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[col].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 4;
            // Dotted bottom lines go under each data row except the last. The last row's bottom
            // edge is the thin outer frame.
            for (int current_col = 0; current_col < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); current_col++)
            {
                col = OfficeOpenXml.ExcelCellBase.GetAddress(current_col + 7, datum, current_col + 7, row);
                ws.Cells[col].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of one 5-column block, starting at row 7 for record 0. A record is
        /// written only when its bSet flag is true, so unset records leave the styled empty cells.
        /// Each array present must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForRackController_Rack110_UC110R_13Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string col = string.Empty;

            row = datum;
            // row holds the measure column, datum+1, while datum itself is the setting column.
            row += 1;

            // temperature
            if (logValues.ContainsKey(0xFF))
            {
                LogValue[] logValue = null;
                
                if (logValues.TryGetValue(0xFF, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                col = OfficeOpenXml.ExcelCellBase.GetAddress((i + 7), datum);
                                SetExcelText(ws, col, 8, "", false,
                                                ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                logValue[i].guide);

                                col = OfficeOpenXml.ExcelCellBase.GetAddress((i + 7), row);
                                SetExcelText(ws, col, 8, "", false,
                                                ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the hp columns: setting at datum+2 and measure at datum+3.
            datum += 2;
            row = datum + 1;
            // hp
            if (logValues.ContainsKey(0x100))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(0x100, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                col = OfficeOpenXml.ExcelCellBase.GetAddress((i + 7), datum);
                                SetExcelText(ws, col, 8, "", false,
                                                ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                logValue[i].guide);

                                col = OfficeOpenXml.ExcelCellBase.GetAddress((i + 7), row);
                                SetExcelText(ws, col, 8, "", false,
                                                ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to datum+4 for lp, which writes only avg because it has no setting column.
            datum += 2;
            // lp
            if (logValues.ContainsKey(0x101))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(0x101, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                col = OfficeOpenXml.ExcelCellBase.GetAddress((i + 7), datum);
                                SetExcelText(ws, col, 8, "", false,
                                                ref excelFontColor, ref excelCellColor2,
                                                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                logValue[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Lists the localized trend names in the same index order that GetTrendDataItemAddress
        /// maps to addresses. It returns -1 when items is null, and 3 otherwise.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("lp"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its data address: 0 gives 255, 1 gives 256, 2 gives 257. Any
        /// other index gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 0xFF;  // 255
            else if (index == 1)
                addr = 0x100;  // 256
            else if (index == 2)
                addr = 257;
            
            return addr;
        }

        /// <summary>
        /// Returns -1 and GetPollingData returns null. This handler supplies no polling requests of
        /// its own.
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
        /// Always returns false for any packet.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
 
        /// <summary>
        /// 250 is the total width of the printed columns: temper 100, hp 100 and lp 50, each unit
        /// cell being 50 wide.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// Draws one printed page of the daily log. Under the controller name and two header rows,
        /// each record row is 20 high. A column with a record but no bSet value, or a key missing
        /// from the dictionary, gets empty bordered cells. If the key is present with a null array,
        /// that column is left blank.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int curY = 70;
            int width = GetPrintPageWidth();
            // Ordinary pages show DAILY_REPORT_RECORD_COUNT_PER_PAGE rows. The page numbered
            // DAILY_REPORT_PAGE_COUNT shows the final-page count instead. This comparison uses
            // PageNo before it is decremented.
            int MAX_RECORD_COUNT = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                MAX_RECORD_COUNT = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
 
            // Page numbers 1 and up become zero-based here, and 0 is left as 0. Page 2 therefore
            // reads records from index DAILY_REPORT_RECORD_COUNT_PER_PAGE onward. Pages 0 and 1
            // read the same records.
            if (PageNo != 0)
                PageNo--;

            // The layout starts at y = 70. The name row is 30 high and each header row 20, so data
            // starts at y = 140.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curY, width, 30, mSFAlignmentCenter);
            curY = curY + 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, curY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset+100, curY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset+200, curY, 50, 20, mSFAlignmentCenter);
            curY = curY + 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+50, curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset+100, curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+150, curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset+200, curY, 50, 20, mSFAlignmentCenter);
            curY = curY + 20;

            // tempY stores where data starts, so each of the three columns can draw its rows from
            // the same top edge.
            int tempY = curY;
 
            // temperature
            if (logValues.ContainsKey(0xFF))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(0xFF, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < MAX_RECORD_COUNT; i++)
                        {
                            // The record index is i plus the zero-based page offset. For example,
                            // on the second page row 0 reads record
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, curY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset+50, curY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, curY, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset+50, curY, 50, 20);
                            }
                            curY = curY + 20;
                        }
                    }
                }
            }
            else
            {
                // With no temper data at all, empty cells are still drawn, so the printed grid
                // keeps its full height.
                for (int i = 0; i < MAX_RECORD_COUNT; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, curY, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, curY, 50, 20);
                    curY = curY + 20;
                }
            }



            // hp
            curY = tempY;
            // hp draws at x offsets 100 and 150, starting again from tempY.
            if (logValues.ContainsKey(0x100))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(0x100, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < MAX_RECORD_COUNT; i++)
                        {
                            if (logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset+100, curY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset+150, curY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, curY, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset+150, curY, 50, 20);
                            }
                            curY = curY + 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < MAX_RECORD_COUNT; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, curY, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, curY, 50, 20);
                    curY = curY + 20;
                }
            }

            // lp
            curY = tempY;
            // lp draws only avg, in one 50-wide cell at x offset 200.
            if (logValues.ContainsKey(0x101))
            {
                LogValue[] logValue = null;

                if (logValues.TryGetValue(0x101, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < MAX_RECORD_COUNT; i++)
                        {
                            if (logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset+200, curY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 200, curY, 50, 20);
                            }
                            curY = curY + 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < MAX_RECORD_COUNT; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 200, curY, 50, 20);
                    curY = curY + 20;
                }
            }
           
        }

        /// <summary>
        /// Creates this model's detail view. InitializeUI runs before the view is returned, so
        /// callers get a ready view.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView ui = new XProtocol.DetailView.DV_Rack110UC110RFENTEMEXV100(controller, controller.Name);

            ui.InitializeUI();

            return ui;
        }

        #region 상단 제어기 목록
        /// <summary>
        /// 상단 제어기 목록에 표시될 항목을 생성한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the list item with the texts "-0℃" and "-0bar", which stay until the first
            // reply arrives and UpdateUIForControllerItem replaces them.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃"
                                                                , Res2Str("hp"), "-0bar", Res2Str("lp"), "-0bar", ""
                                                                , "", 3
                                                                , false, false, false);

            return item;
        }

        /// <summary>
        /// 제어기로 부터 응답이 없을 때 표시되는 값
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resetting is left entirely to the item itself. This handler changes nothing else
            // when a reply is missing.
            item.InitDataForNoReply();
        }

        
        /// <summary>
        /// 제어기로 부터 받은 응답에 대한 정보를 View의 해당 항목에 표시한다.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit big-endian value, high byte first in the packet.
            // Swapping the two bytes into temp lets BitConverter.ToInt16 read it on a
            // little-endian host. The packet must be at least 133 bytes long.
            byte[] temp = new byte[2];

            temp[0] = packet[114];
            temp[1] = packet[113];
            // For example, packet[113] = 0x00 and packet[114] = 0xEB give 235, shown as "23.5℃".
            // Bytes 0xFF and 0x9C give -100, shown as "-10.0℃".
            Int16 value = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            // The hp reading (bytes 115 to 116) is shown only while packet[130] is positive.
            // Otherwise its value text is left as is and just hidden.
            if (packet[130] > 0)
            {
                temp[0] = packet[116];
                temp[1] = packet[115];
                value = BitConverter.ToInt16(temp, 0);
                item.Value2Current = string.Format("{0:F1}bar", value * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // The lp reading (bytes 117 to 118) follows the same rule, gated by packet[132].
            if (packet[132] > 0)
            {
                temp[0] = packet[118];
                temp[1] = packet[117];
                value = BitConverter.ToInt16(temp, 0);
                item.Value3Current = string.Format("{0:F1}bar", value * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // The running and warning flags come from the controller object, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Receiving any reply marks the item as connected. NoReplyForControllerItem is the
            // path that resets it.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handed entirely to the shared FPP_RKUC110RV330001 handler,
            // which is given the same panel, controller and packet.
            XProtocol.FPPProcess.FPP_RKUC110RV330001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion


        /// <summary>
        /// 작동 및 중지 명령을 수행한다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // The bit change is delegated to XProtocolManager with the localized run_handling
            // label, address 0xFA, the value 1, the requested state, and the "Run"/"Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xFA, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's local time to the controller as one multi-register write starting at
        /// address 0x11E. The values are, in order: hour, minute, second, day, month, two-digit
        /// year, and weekday (0 for Sunday).
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime currentTime = DateTime.Now;

            // The year is sent as an offset from 2000, so 2031 becomes 31. The register order
            // above must match the order the controller expects.
            byte[] packets = GetFC16Packet(controller.ID, 0x11E, new int[] {currentTime.Hour, currentTime.Minute, currentTime.Second,
                                                        currentTime.Day, currentTime.Month, currentTime.Year - 2000,
                                                        DayOfWeekToInt(currentTime.DayOfWeek)});

            // If no packet could be built, nothing is queued and the clock is left unchanged.
            if (packets == null)
                return;

            // 명령 및 응답 대기를 위한 Queue에 넣음.
            XProtocolManager.Instance().SetCommandForController(controller, packets, packets.Length);
        }

        /// <summary>
        /// Maps Sunday to Saturday onto 0 to 6, the same numbers as the DayOfWeek enum. Any value
        /// outside the enum falls back to 0.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
            }
            return 0;
        }

        /// <summary>
        /// volatile makes sure other threads see a fully built instance once the double-checked
        /// lock in Instance has published it.
        /// </summary>
        private static volatile PT_Rack110UC110RFENTEMEXV100 _instance = null;
        /// <summary>
        /// The lock object Instance uses so that only one thread creates the handler.
        /// </summary>
        private static object syncRoot = new object();
    }
}
