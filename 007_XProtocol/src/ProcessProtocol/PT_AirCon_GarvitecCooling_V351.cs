/*
 * Decodes raw register data from one kind of climate-control unit and feeds it to the monitoring
 * screens, trend statistics, daily reports and control log. Alarm, running and warning states are
 * read as bits at byte positions found through CalAddress. Readings taken from
 * controller.recent_data are summed per interval by TrendDataLogging and turned into one
 * max/avg/min entry per item by SummaryTrendData, which also resets the interval, so it must
 * follow the logging calls. The same three items (temperature, humidity, current) appear in a
 * fixed order across the Excel sheet, the printed page, the trend lists and the grid row. Outgoing
 * run/stop and clock commands are handed to XProtocolManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Util;
using Common;
using XProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;

using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless handler shared through Instance(); all per-unit state lives on the Controller
    /// objects passed in, so one object can serve every unit of this type.
    /// </summary>
    public class PT_AirCon_GarvitecCooling_V351 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that skips the lock never sees a reference to a half-built
        /// instance.
        /// </summary>
        private static volatile PT_AirCon_GarvitecCooling_V351 _instance = null;
        /// <summary>
        /// Lock object used only while the single instance is being created.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids locking on every call, and the inner
        /// test stops two threads that both passed the outer test from each creating an instance.
        /// </summary>
        public static PT_AirCon_GarvitecCooling_V351 Instance()
        {
            if(_instance == null)
            {
                lock(syncRoot)
                {
                    if(_instance == null)
                        _instance = new PT_AirCon_GarvitecCooling_V351();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit, keyed by a fixed code, and returns the
        /// entry count, or -1 when items is null. Bits in the second byte of the 0x0100 position
        /// map to codes 0x00–0x07, and bits 0–1 of its first byte map to 0x08–0x09; the 0x0101
        /// position maps the same way to 0x0A–0x11. For example, if the second byte is 0x05, bits 0
        /// and 2 are set and codes 0x00 and 0x02 are added. data must be long enough for every
        /// position read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first keeps each code unique, so the Add calls below cannot throw on a
            // repeated key.
            items.Clear();
            // Bits are tested in the byte at position + 1 before those in the byte at position
            // itself.
            int address_index = CalAddress.mGetConverterAddressPos(0x0100);
            if ((data[address_index + 1] & 0x01) > 00) 
                items.Add(0x00, Res2Str("air_blow_alarm"));
            if ((data[address_index + 1] & 0x02) > 00) 
                items.Add(0x01, Res2Str("comp1_alarm"));
            if ((data[address_index + 1] & 0x04) > 00) 
                items.Add(0x02, Res2Str("comp2_alarm"));
            if ((data[address_index + 1] & 0x08) > 00) 
                items.Add(0x03, Res2Str("temper_sensor_alarm"));
            if ((data[address_index + 1] & 0x10) > 00) 
                items.Add(0x04, Res2Str("humi_sensor_alarm"));
            if ((data[address_index + 1] & 0x20) > 00) 
                items.Add(0x05, Res2Str("wl2_alarm"));
            if ((data[address_index + 1] & 0x40) > 00) 
                items.Add(0x06, Res2Str("alarm_low_temper"));
            if ((data[address_index + 1] & 0x80) > 00) 
                items.Add(0x07, Res2Str("alarm_high_temper"));

            // Only bits 0 and 1 of this byte produce entries; its other bits are still counted by
            // CheckControllerIsWarning.
            if ((data[address_index] & 0x01) > 00) 
                items.Add(0x08, Res2Str("low_humi_alarm"));
            if ((data[address_index] & 0x02) > 00) 
                items.Add(0x09, Res2Str("high_humi_alarm"));

            // Same bit layout as above, moved on to the next position and continuing the codes
            // from 0x0A.
            address_index = CalAddress.mGetConverterAddressPos(0x0101);
            if ((data[address_index + 1] & 0x01) > 00) 
                items.Add(0x0A, Res2Str("heater_alarm"));
            if ((data[address_index + 1] & 0x02) > 00) 
                items.Add(0x0B, Res2Str("current_sensor_alarm"));
            if ((data[address_index + 1] & 0x04) > 00) 
                items.Add(0x0C, Res2Str("drain_check_3"));
            if ((data[address_index + 1] & 0x08) > 00) 
                items.Add(0x0D, Res2Str("humidifier_overcurrent"));
            if ((data[address_index + 1] & 0x10) > 00) 
                items.Add(0x0E, Res2Str("water_supply_alarm_p"));
            if ((data[address_index + 1] & 0x20) > 00)
                items.Add(0x0F, Res2Str("water_level_meter_check"));
            if ((data[address_index + 1] & 0x40) > 00) 
                items.Add(0x10, Res2Str("water_supply_alarm_e"));
            if ((data[address_index + 1] & 0x80) > 00) 
                items.Add(0x11, Res2Str("humidifier_alarm"));

            // For these two positions only the byte at position + 1 is read.
            address_index = CalAddress.mGetConverterAddressPos(0x0114) + 1;
            if ((data[address_index] & 0x01) > 00) 
                items.Add(0x69, Res2Str("remote_stop"));

            // This position is compared with 0x01 as a whole byte, not masked. One of the two
            // codes is added in every case, so when items is not null the method returns at least
            // 1 even with no alarm active.
            address_index = CalAddress.mGetConverterAddressPos(0x0115) + 1;
            if (data[address_index] == 0x01) 
                items.Add(0x65, Res2Str("halon_stop"));
            else 
                items.Add(0x66, Res2Str("halon_stop_clear"));

            // Count of entries just added, since the dictionary was cleared at the start.
            return items.Count();
        }

        /// <summary>
        /// Running means bit 0 of the byte after the 0x00FF position is set; no other bit of that
        /// byte matters.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address_index = CalAddress.mGetConverterAddressPos(0x00FF) + 1;
            if ((data[address_index] & 0x01) > 0x00) 
                return true;
            else 
                return false;
        }
        /// <summary>
        /// Reports a warning when any bit is set in the four bytes starting at the 0x0100 position.
        /// This covers bits that CheckWarningData does not turn into entries, and it does not look
        /// at the remote-stop or halon positions.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address_index = CalAddress.mGetConverterAddressPos(0x0100);
            if (data[address_index] > 0x00 ||
                data[address_index + 1] > 0x00 ||
                data[address_index + 2] > 0x00 ||
                data[address_index + 3] > 0x00)
                return true;
            else return false;

        }
        /// <summary>
        /// Adds one sample to each of the three running statistics in
        /// controller.loggingDataForStatus, slots 0–2. Each raw recent_data value is scaled by 0.1,
        /// so a raw 215 is logged as 21.5. The first sample after a reset seeds max, min and sum;
        /// later samples widen max/min and add to sum. Example: 21.5 then 22.0 gives max 22.0, min
        /// 21.5, sum 43.5, count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // [2016.03.30]
            // 실제 맨파널에서 표시하는 기준에 맞추어 변경

            value = (double)(controller.recent_data[0x0045] * 0.1);
            // A count of 0 means the buffer was cleared; max and min must start from this sample,
            // otherwise stale or zero bounds would remain.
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
            // Counted after the branch so that both the seeding sample and later samples feed the
            // average.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 follows the same seed-or-update rule, fed from the next recent_data entry.
            value = (double)(controller.recent_data[0x0046] * 0.1);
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

            // Slot 2 is the last statistic; SummaryTrendData reports it under the third trend
            // address.
            value = (double)(controller.recent_data[0x00047] * 0.1);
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

        /// <summary>
        /// Closes the current logging interval. Each slot with at least one sample becomes a trend
        /// entry with max, average and min rounded to one decimal; an empty slot is skipped.
        /// Math.Round uses banker's rounding by default, so an average of 43.5 / 2 = 21.75 becomes
        /// 21.8.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0.0;
            double minValue = 0.0;
            double avgValue = 0.0;
            TrendLogItems summaryLog = new TrendLogItems(controller);

            // Slot 0 becomes trend address 0x010D, slot 1 becomes 0x010E and slot 2 becomes
            // 0x010F, matching GetTrendDataItemAddress.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // The cast applies before the division, so the average is taken in floating point.
                avgValue = ((double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                avgValue = Math.Round(avgValue, 1);

                summaryLog.AddTrendItem(0x010D, maxValue, avgValue, minValue, (controller.recent_data[0x0000] * 0.1), true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                avgValue = Math.Round(avgValue, 1);

                summaryLog.AddTrendItem(0x010E, maxValue, avgValue, minValue, (controller.recent_data[0x0001] * 0.1), true);
            }
            // In this slot only the average is rounded; max and min are passed as accumulated.
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                minValue = controller.loggingDataForStatus[2].min;
                avgValue = (double)(controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                avgValue = Math.Round(avgValue, 1);

                // The final flag passed here differs from the first two items, which pass true.
                summaryLog.AddTrendItem(0x010F, maxValue, avgValue, minValue, (controller.recent_data[0x0002] * 0.1), false);
            }

            // Resetting the buffer and the interval start together makes the next TrendDataLogging
            // call seed a fresh interval; calling this twice in a row gives an empty summary the
            // second time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return summaryLog;
        }

        #region Excel Report
        /// <summary>
        /// Writes one controller's block to the sheet and moves datum forward by five columns, the
        /// block's width, so the next controller is placed beside it. Any exception returns false
        /// and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The header and borders are drawn first; the data pass then writes values into
                // cells inside that frame.
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // Reached only when both passes succeed, so a failed block does not shift the
                // following ones.
                datum += 5;
            }
            catch
            {
                // Exceptions are swallowed; the caller learns only the false result.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns as three groups: temperature and humidity each have a
        /// setting item (flag true) and a measured item (flag false) on the same trend address, and
        /// current has one item. This matches the column order of the Excel block and the printed
        /// page.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string templateName = controller.Name;

            ExcelDraw.ExcelTrendGroup group;

            // Array order sets the group order: temperature, humidity, current.
            ExcelDraw.ExcelTrenditems[] n_item = new ExcelDraw.ExcelTrenditems[3];
            n_item[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]{
                                                                                                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x010D, true),
                                                                                                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x010D, false),
                                                                                                        });

            n_item[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[]{
                                                                                                            new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x010E, true),
                                                                                                            new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x010E, false),
                                                                                                        });

            n_item[2] = new ExcelDraw.ExcelTrenditems(Res2Str("current"), 0x010F);

            group = new ExcelDraw.ExcelTrendGroup(templateName, n_item);

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes (row, column), so here rows are fixed (4 to 6 for headers, 7
        /// onward for records) and datum is the first of five columns. Row 4 holds the merged
        /// controller name. Row 5 has temperature over columns datum..datum+1, humidity over
        /// datum+2..datum+3, and current over rows 5–6 of column datum+4. Row 6 alternates
        /// setting/measure labels.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            // CONTRLLER NAME
            row = datum + 4; //7
            // Merge columns datum to datum+4 on row 4 for the controller name.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // DATE LABEL
            row = datum;//3
            row += 1;
            // Temperature header spans columns datum and datum+1 of row 5.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments are evaluated left to right, so the two ++row make this span columns
            // datum+2 to datum+3, and row is left at datum+3.
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Column datum+4, rows 5 to 6: current has no setting/measure split, so its header
            // covers both header rows.
            row = datum + 1 + 1 + 1 + 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("current"));

            // DATE DATA
            row = datum;
            // Row 6 labels start at column datum; the following ++row steps move one column right
            // each time.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // The variable row holds a column number at this point, so this sets the width of the
            // label's own column.
            ws.Column(row).Width = 9;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 9;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 9;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 9;

            // BORDER
            // CONTROLLER NAME OUTER.
            row = datum + 4;
            // Medium box from row 4 to the last record row (6 + DAILY_REPORT_TOTAL_RECORD_COUNT),
            // over columns datum to datum+4.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Medium);

            // Medium lines above and below the row 5 group headers across the whole block.
            row = datum + 4;// 7
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;// 3
            row += 4;
            // Medium line under the row 6 labels, separating headers from records.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;//3
            // The two ++row give columns datum+1 to datum+2, from row 6 to the last record row.
            address = ExcelCellBase.GetAddress(6, ++row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);

            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum;
            row++;

            // Medium right edge on column datum+1 from row 5 down, closing the temperature pair.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT , row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium; // right

            row += (2);
            // row is now datum+3: a medium right edge closes the humidity pair and sets current
            // apart.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium; // right

            // TIME FOR HORIZONTAL
            row = datum + 4;//7
            // Thin line under each record row except the last, whose bottom is drawn by the outer
            // medium box.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Fills the record rows (7 onward, one per record index) for each of the three trend
        /// addresses present in logValues. Only entries whose bSet is true are written, so unset
        /// records stay blank. Each array must have at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries. datum is a copy here, so moving it does not affect the caller.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            // Temperature: the setting (guide) goes in column datum and the measured average in
            // column datum+1.
            row = datum;
            row += 1;
            LogValue[] items;
            if (logValues.ContainsKey(0x010D))
            {
                items = null;
                if (logValues.TryGetValue(0x010D, out items))
                {
                    if (items != null)
                    {
                        // The record index i is written to sheet row i + 7, directly under the
                        // header rows.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity pair: guide in column datum+2, average in datum+3.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(0x010E))
            {
                items = null;
                if (logValues.TryGetValue(0x010E, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // Current has only an average, written in column datum+4.
            row++;
            if (logValues.ContainsKey(0x010F))
            {
                items = null;
                if (logValues.TryGetValue(0x010F, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the three display names in the same order as the indices used by
        /// GetTrendDataItemAddress, or -1 when the list is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("current"));

            return items.Count();
        }
        /// <summary>
        /// Maps a list index to its trend address; any index other than 0–2 gives 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            switch (index)
            {
                case 0x00:
                    address = 0x010D;
                    break;
                case 0x01:
                    address = 0x010E;
                    break;
                case 0x02:
                    address = 0x010F;
                    break;
            }
            return address;
        }

        /// <summary>
        /// Builds the control-log line for a changed setting. The case group chooses how the value
        /// is shown: as a number with its unit, as "unused" for 0, or as a named option. Any
        /// address not listed returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControlLog = string.Empty;
            switch (address)
            {
                case 0x00C8:        // 온도 상한 설정값
                case 0x00C9:        // 온도 하한 설정값
                case 0x00CA:        // 습도 상한 설정값
                case 0x00CB:        // 습도 하한 설정값
                case 0x00CC:        // Heater            
                case 0x00CD:        // 습가습               
                case 0x00D3:        // 압축자         
                case 0x00D5:        // 순서제어시간      
                case 0x00D6:        // 제습기             
                case 0x00D7:        // 증기분사시간      
                case 0x00E2:        // Set On 헤드 압력   
                case 0x00E3:        // Set On 포화 온도
                case 0x00FE:        // 이전 제습 주기값   
                case 0x0119:        // Real Day
                case 0x011A:        // Real Hour
                    // Plain numeric settings: "name changed : value" followed by the unit.
                    strControlLog = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0x00CE:        // 포화증기 가습기     
                case 0x00CF:        // 히터가습기          
                case 0x00D0:        // 가습기              
                case 0x00D1:        // 인버터              
                case 0x00D2:        // 인버터 투입        
                case 0x00D8:        // 제습기 제어비율    
                case 0x00D9:        // 제습기 제어비율    
                case 0x00DA:        // 제습기 제어비율    
                case 0x00DB:        // 제습기 제어비율    
                case 0x00DC:        // 제습기 제어비율    
                case 0x00DD:        // 제습기 제어비율    
                case 0x00DE:        // 제습기 제어비율    
                case 0x00DF:        // 제습기 제어비율    
                case 0x00F8:
                case 0x00FA:
                case 0x00FD:
                    // Zero is shown as unused; any other value is printed with its unit.
                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlLog = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0x00E1:        // 전원전압           
                    // Only values 0 to 3 are mapped to a voltage label; any other value leaves the
                    // result empty.
                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "400V");
                    else if (value == 3)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    break;

                case 0x00E5:        // 서비스 회로        
                case 0x00E8:        // 예비 열원 운전     

                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Off");
                    else if (value == 3)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        strControlLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 0x00E6:        // 냉방 운전

                    // The meaning of the value depends on the current reading at
                    // recent_data[0x004B]: in mode 1 the value 3 is shown as proportional, in mode
                    // 2 it is 6; other values are shown as steps. Example: mode 1 with value 2
                    // gives "name changed : 2" followed by the step label.
                    int coolingVorP = controller.recent_data[0x004B];

                    // Any mode other than 1 or 2 logs "unknown" whatever the value.
                    if (coolingVorP == 1)
                    {
                        if (value == 0)
                            strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Off");
                        else if (value == 3)
                            strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        else
                            strControlLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    else if (coolingVorP == 2)
                    {
                        // Mode 2 uses the same scheme as the heating case below, with 6 as the
                        // proportional value.
                        if (value == 0)
                            strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Off");
                        else if (value == 6)
                            strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        else
                            strControlLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    else
                        strControlLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x00E7:        // 가열 운전

                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Off");
                    else if (value == 6)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        strControlLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 0x00E9:        // 가습기 1번 출력
                case 0x00EA:        // 가습기 2번 출력
                case 0x00FC:        // 출력 방식
                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else
                        strControlLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 0x00EB:        // 제한 변수1
                case 0x00EC:        // 제한 변수2
                case 0x00ED:        // 제한 변수3

                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else if (value == 4)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else
                        strControlLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 0x00F7:        // 포화 온도
                case 0x00F9:        // 비포화 온도
                    // Exactly -20.1 is logged as unused; any other value is printed with its unit.
                    if (value == -20.1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlLog = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00FB:        // ON으로 강제 출력
                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        strControlLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 0x0113:        // 제상 운전         
                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    else
                        strControlLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 0x0118:        // 형식설정          
                    if (value == 0)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("isothermal_isohumidity"));
                    else if (value == 1)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_mode"));
                    else if (value == 4)
                        strControlLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    else
                        strControlLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
            }

            // Empty when the address is not handled or when a voltage value falls outside 0–3.
            return strControlLog;
        }

        /// <summary>
        /// Returns -1 as the polling count; this class builds no polling requests of its own.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        /// <summary>
        /// No polling packet is produced for any id or index.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Returns false for every packet.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #region Print
        /// <summary>
        /// PRINT PAGE WIDTH
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// Draws one page of the daily table: a 30-high name bar, two 20-high header rows, then one
        /// 20-high row per record in five 50-wide columns (temp setting, temp measure, humi
        /// setting, humi measure, current), 250 wide in total to match GetPrintPageWidth. A missing
        /// trend address is drawn as empty boxes.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 70;
            int DrawWidth = GetPrintPageWidth();

            // PageNo is 1-based here; the last page may hold a different number of records.
            int records = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) records = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns PageNo into a 0-based page for indexing, so page 2 starts at record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE; a PageNo of 0 stays 0.
            if (PageNo != 0) PageNo--;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset, DrawWidth, 30, mSFAlignmentCenter);
            offset += 30;

            // Current is 40 high so that it spans both header rows, since it has no
            // setting/measure split.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("current"), g, mNormalFont, leftOffset + 200, offset, 50, 40, mSFAlignmentCenter);
            offset += 20;

            // Second header row: setting/measure labels under temperature (x 0 and 50) and under
            // humidity (x 100 and 150).
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
            offset += 20;

            // Each column is drawn top to bottom from here, and the vertical offset is reset to
            // this value before the next column.
            int origin_offset = offset;

            LogValue[] items;
            if (logValues.ContainsKey(0x010D))
            {
                items = null;
                if (logValues.TryGetValue(0x010D, out items))
                {
                    if (items != null)
                    {
                        // Unset records are drawn as empty boxes so the grid stays complete. If
                        // the key is present but its array is null, nothing is drawn in these
                        // columns.
                        for (int i = 0; i < records; i++)
                        {
                            // [Table Position] vertical
                            if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, offset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Empty cells for the temperature setting and measured columns.
                                g.DrawRectangle(Pens.Black, leftOffset, offset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, offset, 50, 20);
                            }
                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                // No temperature data at all: draw empty boxes for every row on the page.
                for (int i = 0; i < records; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, offset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, offset, 50, 20);
                    offset += 20;
                }
            }

            // Humidity uses the same rows, shifted 100 to the right.
            offset = origin_offset;
            if (logValues.ContainsKey(0x010E))
            {
                items = null;
                if (logValues.TryGetValue(0x010E, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < records; i++)
                        {
                            // [Table Position] vertical
                            if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, offset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, offset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, offset, 50, 20);
                            }
                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < records; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, offset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, offset, 50, 20);
                    offset += 20;
                }
            }

            offset = origin_offset;
            if (logValues.ContainsKey(0x010F))
            {
                items = null;
                if (logValues.TryGetValue(0x010F, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < records; i++)
                        {
                            // [Table Position] vertical
                            if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, offset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, offset, 50, 20);
                            }
                            offset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < records; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, offset, 50, 20);
                    offset += 20;
                }
            }
        }
        #endregion

        #region Function
        // Message Control Tab 
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is built and its UI initialised before it is returned, so callers receive a
            // ready view.
            BaseDetailView detailView = new DV_AirCon_GarvitecCoolingV351(controller);
            detailView.InitializeUI();

            return detailView;
        }

        // Main Tab (dgItemListForFloor)
        public ControllerItem GetControllerItem(Controller controller)
        {
            // One row for the main list, with temperature, humidity and current as its labelled
            // values; live values are filled in later by UpdateUIForControllerItem.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                           Res2Str("temper"), "", 
                                           Res2Str("humi"), "", 
                                           Res2Str("current"), "", 
                                           "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the row's shown data when the controller did not answer.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each value is read as a signed 16-bit register and scaled by 0.1 with one decimal: a raw
        /// 235 shows "23.5℃", and a raw -50 shows "-5.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] byteValue = new byte[2];
            short value;

            value = CalAddress.mGetConverterAddrToInt16(packet, 0x010D);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 0x010F);
            item.Value3Current = string.Format("{0:F1}A", value * 0.1);

            // Copies the flags the controller already holds; IsConnected is set because a packet
            // was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handled entirely by the shared FPP process for this packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Online Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run/stop change to the 0x00FF register, the same position
            // CheckControllerIsRunning reads, with a logged name and labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00FF, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Seven values go from start address 0x102 in this order: hour, minute, second,
            // weekday (0 = Sunday), day, month, and the year minus 2000. When no packet is built,
            // nothing is sent.
            byte[] packet = GetFC16Packet(controller.ID, 0x102, new int[] { now.Hour, now.Minute, now.Second, DayOfWeekToInt(now.DayOfWeek), now.Day, now.Month, now.Year - 2000 });
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);

            return; 
        }

        /// <summary>
        /// Sunday is 0 through Saturday 6, the same numbers as the DayOfWeek enum values. The
        /// default branch handles only values outside the enum and maps them to 0.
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
                default:
                    return 0;
            }
        }
        #endregion
    }
}
