/*
 * Implements one controller protocol from polling to reports. It builds two Modbus RTU
 * read-holding-registers (function 0x03) requests and checks the two replies before handing them
 * to the controller's data buffer. It then reads the resulting bytes for run and alarm state,
 * list-item display and trend sampling. TrendDataLogging adds each sample into
 * controller.loggingDataForStatus slots 0 to 3, and SummaryTrendData turns those slots into trend
 * items keyed 220, 221, 222 and 225 and then clears them. The same four keys are used by the Excel
 * daily sheet, the printed page, the Excel template and the trend item list, so they must stay in
 * step. Slots 1 to 3 only collect data while their enable flags in recent_data are 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;
using Util;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Gets Res2Str, the Excel and print helpers, the colour and font fields and the DAILY_REPORT_*
    /// counts from BaseProcessProtocolData, so all reports here share that base's sizes.
    /// </summary>
    public class PT_DualScrewV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading a non-null reference through the unlocked check
        /// in Instance sees a fully constructed object.
        /// </summary>
        private static volatile PT_DualScrewV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_DualScrewV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_DualScrewV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting written to a register address. Each case group chooses
        /// its own "unused" rule or fixed labels, and any address not listed returns an empty
        /// string. For example, address 270 with value 3 and unit "min" gives the item name, the
        /// "changed" resource and "3min", while value 0 gives the "unused" resource instead of a
        /// number.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string msg = string.Empty;
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 284: 
                case 288: 
                case 289: 
                case 300: 
                case 301:
                case 302:
                case 305:
                    // For this group 0 is the "unused" value, so a 0 prints the unused word
                    // instead of a number.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 285:
                case 286:
                    // These two addresses use -1.1 as the unused value. The test is exact double
                    // equality, so only a value that equals -1.1 as a double, and not one that is
                    // merely close, selects the unused text.
                    if (value == -1.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 287:
                    // Address 287 uses -20.1 as its unused value, with the same exact-equality
                    // rule.
                    if (value == -20.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These addresses have no unused value, so every value is printed with its unit, 0
                // included.
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                    // These mode selectors write fixed Korean text and not resource strings. Any
                    // value other than 0 or 1 leaves msg empty.
                    if (value == 0) msg = string.Format("{0} 변경 : 자동", itemName);
                    else if (value == 1) msg = string.Format("{0} 변경 : 기본", itemName);
                    break;
                case 257:
                    if (value == 0) msg = string.Format("{0} 변경 : 압력", itemName);
                    else if (value == 1) msg = string.Format("{0} 변경 : 시간", itemName);
                    break;
                case 292:
                    // Only 1 and 2 have labels here, so 0 or any other value returns an empty
                    // string.
                    if (value == 1) msg = string.Format("{0} 변경 : 35Bar", itemName);
                    else if (value == 2) msg = string.Format("{0} 변경 : 9Bar", itemName);
                    break;
                case 293:
                case 294:
                case 297:
                    // These are on/off settings: 0 maps to the unused resource and 1 to the used
                    // one, and anything else returns empty.
                    if (value == 0) msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Rebuilds the alarm list from the bit flags in bytes 94, 93 and 96 and returns how many
        /// alarms are set. It returns -1 when items is null. data must be at least 97 bytes long,
        /// because byte 96 is indexed directly.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so that the result reflects only this packet. Dictionary.Add throws on
            // a duplicate key, so keys left over from an earlier call would make the calls below
            // fail.
            items.Clear();

            // Bits as DV_DualScrewV100 shows them; each alarm has its own key.
            ushort index = 94;
            // Example: data[94] = 0x21 sets bits 0x01 and 0x20, which adds keys 0 and 3 and
            // returns 2, given that bytes 93 and 96 are zero.
            if ((data[index] & 0x01) > 0) items.Add(0, Res2Str("set_hp"));
            if ((data[index] & 0x02) > 0) items.Add(1, Res2Str("lp_set"));
            if ((data[index] & 0x04) > 0) items.Add(2, Res2Str("condenser_fan"));
            if ((data[index] & 0x08) > 0) items.Add(4, Res2Str("water_flow"));
            if ((data[index] & 0x10) > 0) items.Add(5, Res2Str("alarm_comp"));
            if ((data[index] & 0x20) > 0) items.Add(3, Res2Str("dp_alarm"));
            if ((data[index] & 0x40) > 0) items.Add(10, Res2Str("lp_input"));
            if ((data[index] & 0x80) > 0) items.Add(11, Res2Str("hp_input"));

            index = 93;
            // Only bits 0x01 to 0x20 of byte 93 are mapped, so bits 0x40 and 0x80 never add an
            // entry.
            if ((data[index] & 0x01) > 0) items.Add(6, Res2Str("oil_level"));
            if ((data[index] & 0x02) > 0) items.Add(7, Res2Str("alarm_rp"));
            if ((data[index] & 0x04) > 0) items.Add(8, Res2Str("discharge_high_temp"));
            if ((data[index] & 0x08) > 0) items.Add(9, Res2Str("pump_alarm"));
            if ((data[index] & 0x10) > 0) items.Add(12, Res2Str("oil_accum"));
            if ((data[index] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));

            index = 96;
            // Byte 96 maps bits 0x01, 0x02, 0x04 and 0x20. Bits 0x08, 0x10 and higher are not
            // listed, and byte 95 is not read by this method.
            if ((data[index] & 0x01) > 0) items.Add(14, Res2Str("lp_sensor"));
            if ((data[index] & 0x02) > 0) items.Add(15, Res2Str("hp_sensor"));
            if ((data[index] & 0x04) > 0) items.Add(16, Res2Str("check_mp_sensor"));
            if ((data[index] & 0x20) > 0) items.Add(17, Res2Str("discharge_temper_sensor"));

            // Count() on a dictionary gives the number of entries, which equals the number of
            // mapped bits that were set.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 92 means running. The other bits of that byte do not change the
            // result.
            if ((data[92] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 93 to 96 counts, including byte 95 and bits that
            // CheckWarningData does not map. This can return true while CheckWarningData returns
            // 0, for example when data[95] = 0x01.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each active trend slot as a running max, min, sum and count.
        /// SummaryTrendData later reads these values and resets them. Slot 0 is always sampled.
        /// Slots 1, 2 and 3 depend on the flags at recent_data 93, 94 and 97.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // The scale depends on recent_data[92]: a raw 150 becomes 1.50 when it equals 2 and
            // 15.0 otherwise. UpdateUIForControllerItem and the set value in SummaryTrendData use
            // the same rule.
            if (controller.recent_data[92] == 2)
                value = controller.recent_data[20] * 0.01;
            else
                value = controller.recent_data[20] * 0.1;

            // A count of 0 marks an empty slot, whether new or just cleared. The first sample then
            // seeds max, min and sum, so it is never compared with values from an earlier
            // interval.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;

            // While the flag is not 1 the slot's count is forced to 0. Samples from this interval
            // are then dropped and SummaryTrendData skips the slot. When the flag returns to 1,
            // the next sample starts a fresh max, min and sum.
            if (controller.recent_data[93] == 1)
            {
                value = controller.recent_data[21] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            // Same handling for slot 2, using flag recent_data[94] and raw value recent_data[22],
            // always in tenths.
            if (controller.recent_data[94] == 1)
            {
                value = controller.recent_data[22] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;

            // Same handling for slot 3, using flag recent_data[97] and raw value recent_data[25],
            // always in tenths.
            if (controller.recent_data[97] == 1)
            {
                value = controller.recent_data[25] * 0.1;

                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
                controller.loggingDataForStatus[3].count = 0;
        }

        /// <summary>
        /// Turns each slot with samples into one trend item and then clears the slots. Every call
        /// therefore closes one logging interval and starts the next at DateTime.Now. An empty slot
        /// adds no item, so the returned list may hold anywhere from none to four items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems logItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The count > 0 guard above prevents division by zero. Example: a sum of 45.0 over
                // 30 samples gives 1.5. Slot 0's average keeps two decimals because its samples
                // can be in hundredths.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);

                double setValue;

                // The set value comes from recent_data[59] and is scaled by the same
                // recent_data[92] rule as the slot 0 samples, so setting and measurement share one
                // unit.
                if (controller.recent_data[92] == 2)
                    setValue = controller.recent_data[59] * 0.01;
                else
                    setValue = controller.recent_data[59] * 0.1;

                // Key 220 passes a real set value with true. Keys 222 and 225 below pass 0 with
                // false.
                logItems.AddTrendItem(220, max, avg, min, setValue, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Key 221 takes its set value from recent_data[58], always in tenths.
                logItems.AddTrendItem(221, max, avg, min, controller.recent_data[58] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(222, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem(225, max, avg, min, 0, false);
            }

            // Clearing only after every item is built keeps all four summaries from the same
            // interval. Resetting first_data_logging_time starts the next interval's timing.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet: first the static layout, then the
        /// logged values. It then moves datum on by 6 so the next controller's block starts just
        /// after this one. If anything throws, it returns false and datum stays unchanged, because
        /// the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDualScrewV100_Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForDualScrewV100_Daily(worksheet, datum, log);

                datum += 6;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the trend chart group for this controller. Low and high pressure each get a
        /// setting series and a measurement series on keys 220 and 221. The other two items get a
        /// single series on keys 222 and 225. These keys must match those used by SummaryTrendData.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[4];

            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("lp"), new ExcelDraw.ExcelTrenditem[]
            {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 220, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 220, false)
            });
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("hp"), new ExcelDraw.ExcelTrenditem[]
            {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 221, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 221, false)
            });
            items[2] = new ExcelDraw.ExcelTrenditems(Res2Str("mp"), 222);
            items[3] = new ExcelDraw.ExcelTrenditems(Res2Str("discharge"), 225);

            ExcelDraw.ExcelTrendGroup itemGroup = new ExcelDraw.ExcelTrendGroup(groupName, items);
            return itemGroup;
        }

        /// <summary>
        /// Draws the static frame of one block. With EPPlus's GetAddress(row, column, …), datum is
        /// a column, so the block covers columns datum to datum+5. Row 4 holds the merged
        /// controller name, row 5 the group labels, row 6 the setting and measurement captions, and
        /// rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT one record each.
        /// </summary>
        private void ExcelBaseLayoutForDualScrewV100_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int iRow;
            string addr = string.Empty;

            iRow = datum + 5;
            addr = ExcelCellBase.GetAddress(4, datum, 4, iRow);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            int iCol;
            iRow = datum;
            iCol = 5;
            // The two post-increments make this merge span two columns, datum and datum+1, for the
            // low-pressure label, and leave iCol-free counter iRow at datum+2 for the
            // high-pressure pair.
            addr = ExcelCellBase.GetAddress(iCol, iRow++, iCol, iRow++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            addr = ExcelCellBase.GetAddress(iCol, iRow++, iCol, iRow++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            // From here the label spans a single column: mp goes in datum+4 and discharge in
            // datum+5, matching the single measurement column each has.
            addr = ExcelCellBase.GetAddress(iCol, iRow, iCol, iRow++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));
            addr = ExcelCellBase.GetAddress(iCol, iRow, iCol, iRow);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge"));

            iRow = datum;
            // Row 6 gets the captions setting, measure, setting, measure, measure, measure in
            // columns datum to datum+5, lining up with the pairs and singles in row 5. Column
            // widths are set to 6.63 as the counter moves along.
            addr = ExcelCellBase.GetAddress(6, iRow++);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iRow).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, iRow++);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, iRow++);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iRow).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, iRow++);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, iRow++);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;
            addr = ExcelCellBase.GetAddress(6, iRow);
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iRow).Width = 6.63;

            iRow = datum + 5;
            // Passes the four corner cells of the block, rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+5, so that a thin border
            // surrounds the whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iRow),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow),
                                ExcelBorderStyle.Thin);

            iRow = datum + 5;
            // Thin top and bottom borders set the group label row apart from the name above and
            // the captions below.
            addr = ExcelCellBase.GetAddress(5, datum, 5, iRow);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iRow = datum;
            iRow += 5;
            addr = ExcelCellBase.GetAddress(6, datum, 6, iRow);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // Dotted right borders on columns datum and datum+2, from the caption row to the last
            // record row, separate setting from measurement inside each pressure pair.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            iRow = datum + 2;
            addr = ExcelCellBase.GetAddress(6, iRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            iRow = datum + 1;
            // Thin right borders on columns datum+1, datum+3, datum+4 and datum+5, from the label
            // row down, mark the ends of the four groups.
            addr = ExcelCellBase.GetAddress(5, iRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            iRow += 2;
            addr = ExcelCellBase.GetAddress(5, iRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            iRow++;
            addr = ExcelCellBase.GetAddress(5, iRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            iRow++;
            addr = ExcelCellBase.GetAddress(5, iRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iRow);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Cell border
            char ch = Convert.ToChar(datum + 5);
            // Runs one step fewer than the record count, so every record row except the last gets
            // a dotted bottom border. The last row keeps the outer border drawn above.
            for (int col = 0; col < (DAILY_REPORT_TOTAL_RECORD_COUNT-1); col++)
            {
                addr = ExcelCellBase.GetAddress(col + 7, datum, col + 7, ch);

                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows 7 onward in the block that starts at column datum. Key 220 writes its
        /// guide and avg into columns datum and datum+1, key 221 into datum+2 and datum+3, and keys
        /// 222 and 225 write only avg, into datum+4 and datum+5. A record whose bSet is false is
        /// left blank. A missing key or a null array leaves its columns empty.
        /// </summary>
        private void ExcelPrintDataForDualScrewV100_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int iRow;
            string addr = string.Empty;

            LogValue[] item;

            // The counter holds a column here: datum is the low-pressure setting column, so after
            // the increment it points at the measurement column.
            iRow = datum;
            iRow++;
            if (logValues.ContainsKey(220))
            {
                item = null;
                if (logValues.TryGetValue(220, out item))
                {
                    if (item != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because the loop indexes it directly. Record i lands in sheet row i + 7.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            iRow++;
            if (logValues.ContainsKey(221))
            {
                item = null;
                if (logValues.TryGetValue(221, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, iRow + 1);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            // Moving on by two skips past the high-pressure pair to column datum+4.
            iRow += 2;
            if (logValues.ContainsKey(222))
            {
                item = null;
                if (logValues.TryGetValue(222, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            iRow++;
            if (logValues.ContainsKey(225))
            {
                item = null;
                if (logValues.TryGetValue(225, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet == true)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, iRow);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the four trend names in the order whose positions
        /// GetTrendDataItemAddress maps to keys. It returns -1 when items is null and 4 otherwise.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("mp"));
            items.Add(Res2Str("discharge"));
            return items.Count();
        }

        /// <summary>
        /// Maps list positions 0 to 3 to the trend keys 220, 221, 222 and 225. Any other index
        /// returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (index == 0) address = 220;
            else if (index == 1) address = 221;
            else if (index == 2) address = 222;
            else if (index == 3) address = 225;
            return address;
        }
        /// <summary>
        /// 요청해야 하는 패킷 데이터를 갯수 리턴.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// index에 해당되는 패킷 데이터를 요청
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte request: slave id, function 0x03, start register, register count
            // and CRC. Index 0 asks for 100 registers from 200, index 1 for 53 registers from 300,
            // and any other index returns null.
            ushort addr;
            byte[] CRC = null;

            if (index == 0)
            {
                byte[] w = new byte[8];

                w[0] = id;
                w[1] = 0x03;

                addr = 200;
                // BitConverter gives the bytes of the host's order. On little-endian hosts CRC[1]
                // is the high byte, so the start address is written high byte first, as the Modbus
                // header needs.
                CRC = BitConverter.GetBytes(addr);
                w[2] = CRC[1];
                w[3] = CRC[0];

                addr = 100;
                CRC = BitConverter.GetBytes(addr);
                w[4] = CRC[1];
                w[5] = CRC[0];

                // The CRC covers the first six bytes only, which is why the length passed is
                // w.Length - 2. The result fills the last two bytes.
                addr = Util.CRC.GetCRC16(w, w.Length - 2);
                CRC = BitConverter.GetBytes(addr);
                w[6] = CRC[1];
                w[7] = CRC[0];

                return w;
            }
            else if (index == 1)
            {
                byte[] w = new byte[8];

                w[0] = id;
                w[1] = 0x03;

                addr = 300;
                CRC = BitConverter.GetBytes(addr);
                w[2] = CRC[1];
                w[3] = CRC[0];

                addr = 53;
                CRC = BitConverter.GetBytes(addr);
                w[4] = CRC[1];
                w[5] = CRC[0];

                addr = Util.CRC.GetCRC16(w, w.Length - 2);
                CRC = BitConverter.GetBytes(addr);
                w[6] = CRC[1];
                w[7] = CRC[0];

                return w;
            }

            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Puts the two replies together in polling order. A DataBufferingCount of 0 means no
            // first reply is held yet. Only after the second reply is accepted does the method
            // return true. Any reply of the wrong length clears the buffer, so the next cycle
            // starts again from the first request.
            if (controller.DataBufferingCount == 0)
            {
                // 205 = id + function + byte count (3 bytes) + 100 registers × 2 (200 bytes) + CRC
                // (2 bytes). The call passes length - 2 from offset 0, so the three header bytes
                // come first in the buffer.
                if ((length == 205))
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
                // 111 = 3 header bytes + 53 registers × 2 (106 bytes) + 2 CRC bytes. The call
                // starts at offset 3, skipping this reply's header, and passes length - 3.
                if (length == 111)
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

        /// <summary>
        /// 300 pixels is the sum of the six printed column widths: four of 50 under the two
        /// 100-pixel pressure groups, plus two more of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Prints one page of the daily log for this controller in 20-pixel rows. PageNo starts at
        /// 1, and the last page prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE records. Record i on
        /// a page is read from index i + (PageNo − 1) × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            int totalRecordCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                totalRecordCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns PageNo into a 0-based page. A PageNo of 0 stays 0 and prints the first page.
            // Example: page 2 reads records from DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // index keeps the y position of the first record row, 140 with the offsets above. Each
            // key's column loop starts from here, so the four columns line up row by row.
            int index = topOffset;

            // Row 1
            LogValue[] value;
            // When key 220 is missing, empty boxes are drawn in its place so the grid is still
            // complete. If the key is present but its array is null, nothing is drawn for these
            // columns.
            if (logValues.ContainsKey(220))
            {
                value = null;
                if (logValues.TryGetValue(220, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < totalRecordCnt; i++)
                        {
                            // A record whose bSet is false gets two empty rectangles, which keeps
                            // the row height and the grid intact.
                            if (value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < totalRecordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Moving topOffset back lets the high-pressure columns fill the same rows that the
            // low-pressure columns just used.
            topOffset = index;
            if (logValues.ContainsKey(221))
            {
                value = null;
                if (logValues.TryGetValue(221, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < totalRecordCnt; i++)
                        {
                            if (value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < totalRecordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Keys 222 and 225 print only their avg values, each in a single 50-pixel column at x
            // offsets 200 and 250.
            topOffset = index;
            if (logValues.ContainsKey(222))
            {
                value = null;
                if (logValues.TryGetValue(222, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < totalRecordCnt; i++)
                        {
                            if (value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < totalRecordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            topOffset = index;
            if (logValues.ContainsKey(225))
            {
                value = null;
                if (logValues.TryGetValue(225, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < totalRecordCnt; i++)
                        {
                            if (value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(value[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < totalRecordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so callers get a view that is ready to
        /// show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_DualScrewV100(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts the list item with placeholder text for the four values.
            // UpdateUIForControllerItem replaces that text once a packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-0bar", Res2Str("hp"), "-0bar", Res2Str("mp"), "-0bar", Res2Str("discharge"), "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Hands the no-reply state to the item itself; the controller is not used here.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the list item from a packet. Each value is a signed 16-bit number stored high
        /// byte first, read by swapping the two bytes before ToInt16. The last three values are
        /// shown only when their recent_data flags are 1, the same flags TrendDataLogging checks.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bArray = new byte[2];
            short c;

            // packet[43] is the high byte and packet[44] the low byte. Example: 0x00, 0x96 gives
            // 150, shown as 15.0bar or 1.50bar depending on recent_data[92].
            bArray[0] = packet[44];
            bArray[1] = packet[43];
            c = BitConverter.ToInt16(bArray, 0);

            // Low pressure uses hundredths only when byte 92 equals 2, and tenths otherwise.
            if (controller.recent_data[92] != 2)
                item.Value1Current = string.Format("{0:F1}bar", c * 0.1);
            else
                item.Value1Current = string.Format("{0:F2}bar", c * 0.01);

            if (controller.recent_data[93] == 1)
            {
                item.IsShowValue2 = true;

                bArray[0] = packet[46];
                bArray[1] = packet[45];
                c = BitConverter.ToInt16(bArray, 0);
                item.Value2Current = string.Format("{0:F1}bar", c * 0.1);
            }
            else
                item.IsShowValue2 = false;

            if (controller.recent_data[94] == 1)
            {
                item.IsShowValue3 = true;

                bArray[0] = packet[48];
                bArray[1] = packet[47];
                c = BitConverter.ToInt16(bArray, 0);
                item.Value3Current = string.Format("{0:F1}bar", c * 0.1);
            }
            else
                item.IsShowValue3 = false;

            if (controller.recent_data[97] == 1)
            {
                item.IsShowValue4 = true;

                bArray[0] = packet[54];
                bArray[1] = packet[53];
                c = BitConverter.ToInt16(bArray, 0);
                item.Value4Current = string.Format("{0:F1}℃", c * 0.1);
            }
            else
                item.IsShowValue4 = false;

            // Running/Warning Status
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // Connection Status
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Hands the panel and packet to the shared FPP_DSDDC470V100001 instance, which does
            // the floor-plan drawing.
            FPP_DSDDC470V100001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 244, the value 1 and bRun to XProtocolManager's ChangeBit, along with
            // Run and Stop as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // The body is empty, so a clock request leaves the controller unchanged.
            ;
        }
    }
}
