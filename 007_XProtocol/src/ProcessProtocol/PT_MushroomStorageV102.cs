/*
 * Speaks one controller type's serial protocol: it builds the two read requests sent on each
 * polling cycle, joins their two replies into the controller's buffer, and decodes that data into
 * running, warning and alarm states and into temperature, humidity and CO₂ readings. The class
 * keeps no per-controller fields, so every method works only on the Controller, packet or log
 * dictionary it is given, and one shared object from Instance() is enough. TrendDataLogging adds
 * each new reading to max, min and sum totals on the controller, and SummaryTrendData reads those
 * totals and then clears them, so summaries must follow logging. The same three channels, keyed by
 * 213, 214 and 215, drive the Excel sheet, the printed daily report, the list item text and the
 * change messages from GetControllingString.
 */
using System;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using XProtocol.ProcessProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using XControls;
using Common;
using Util;
using Facilities;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every channel appears in the same order, temperature, humidity, CO₂, in trend items, Excel
    /// columns, print columns and list values; adding a channel means extending each of those
    /// places together.
    /// </summary>
    public class PT_MushroomStorageV102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that skips the lock in Instance() still sees a fully built
        /// object once the reference is not null.
        /// </summary>
        private static volatile PT_MushroomStorageV102 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Lazy singleton using double-checked locking. The first test avoids taking the lock on
        /// every call once the object exists.
        /// </summary>
        public static PT_MushroomStorageV102 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because another thread may have created the
                    // instance between the outer test and acquiring syncRoot; without this, two
                    // objects could be built.
                    if (_instance == null)
                        _instance = new PT_MushroomStorageV102();
                }
            }
            return _instance;

        }

        /// <summary>
        /// Converts the alarm bits of two status words into a map from a fixed alarm id (0 to 22)
        /// to a localized text, and returns how many alarms are set. It returns -1 only when items
        /// is null; data must hold at least the two bytes at each looked-up position.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Emptied first so that Add never meets a key from an earlier call, which would throw;
            // each key is then added at most once per call.
            items.Clear();

            // Position in the packet of word 226. Its byte at address + 1 carries ids 0 to 6 (bits
            // 0x01 to 0x40) and the byte at address carries ids 7 to 13.
            int address = CalAddress.mGetConverterAddressPos(226);

            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, Res2Str("alarm_high_temper"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(2, Res2Str("high_humi_alarm"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(3, Res2Str("low_humi_alarm"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(4, Res2Str("temper_sensor_alarm"));
            if ((data[address + 1] & 0x20) > 0)
                items.Add(5, Res2Str("humi_sensor_alarm"));
            if ((data[address + 1] & 0x40) > 0)
                items.Add(6, Res2Str("cp_warning"));

            // In this byte, bit 0x08 is not tested, so ids jump from 9 (0x04) straight to 10
            // (0x10). For example, a value of 0x21 yields ids 7 and 11.
            if ((data[address] & 0x01) > 0)
                items.Add(7, Res2Str("sensor1_alram"));
            if ((data[address] & 0x02) > 0)
                items.Add(8, Res2Str("sensor2_alram"));
            if ((data[address] & 0x04) > 0)
                items.Add(9, Res2Str("sensor3_alram"));
            if ((data[address] & 0x10) > 0)
                items.Add(10, Res2Str("fan1_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(11, Res2Str("comp1_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(12, Res2Str("lp1_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(13, Res2Str("hp1_alarm"));


            // Word 227 gives ids 14 to 20 from its byte at address + 1, and ids 21 and 22 from
            // bits 0x01 and 0x02 of its byte at address.
            address = CalAddress.mGetConverterAddressPos(227);
            if ((data[address + 1] & 0x01) > 0)
                items.Add(14, Res2Str("fan2_alarm"));
            if ((data[address + 1] & 0x02) > 0)
                items.Add(15, Res2Str("comp2_alarm"));
            if ((data[address + 1] & 0x04) > 0)
                items.Add(16, Res2Str("lp2_alarm"));
            if ((data[address + 1] & 0x08) > 0)
                items.Add(17, Res2Str("hp2_alarm"));
            if ((data[address + 1] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_rp"));
            if ((data[address + 1] & 0x20) > 0)
                items.Add(19, Res2Str("supercooling_alarm"));
            if ((data[address + 1] & 0x40) > 0)
                items.Add(20, Res2Str("overheat_alarm"));
            
            if ((data[address]&0x01) > 0)
                items.Add(21, Res2Str("lp1_unstable_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(22, Res2Str("lp2_unstable_alarm"));

            // Zero means no known alarm bit is set. The ids do not run contiguously when only some
            // alarms are active, so callers must look them up by key, not by position.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte just after word 225's position. Every other bit of that
        /// word is ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(225) + 1;

            if ((data[address] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero byte among the four starting at word 226's position counts as a warning.
        /// That also covers bits which CheckWarningData does not map to a text, such as 0x80 of the
        /// byte at address + 1, so this can return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(226);

            if (data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Folds the latest temperature, humidity and CO₂ readings from controller.recent_data
        /// (slots 13, 14 and 15) into loggingDataForStatus[0], [1] and [2]. Temperature and
        /// humidity are stored in tenths, so a raw 235 logs as 23.5. CO₂ is taken unscaled.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Temperature
            double newData = controller.recent_data[13] * 0.1;
            // A count of zero means the buffer was just cleared. The first sample seeds max, min
            // and sum so that leftover or default values never win a comparison.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = newData;
                controller.loggingDataForStatus[0].min = newData;
                controller.loggingDataForStatus[0].sum = newData;
            }
            else
            {
                if (newData > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = newData;
                if (newData < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = newData;
                controller.loggingDataForStatus[0].sum += newData;
            }
            controller.loggingDataForStatus[0].count++;

            // Humidity
            newData = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = newData;
                controller.loggingDataForStatus[1].min = newData;
                controller.loggingDataForStatus[1].sum = newData;
            }
            else
            {
                if (newData > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = newData;
                if (newData < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = newData;
                controller.loggingDataForStatus[1].sum += newData;
            }
            controller.loggingDataForStatus[1].count++;

            // CO2
            newData = controller.recent_data[15];
            // Same update as the other two channels, but without the 0.1 scale, so a raw 850 logs
            // as 850.
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = newData;
                controller.loggingDataForStatus[2].min = newData;
                controller.loggingDataForStatus[2].sum = newData;
            }
            else
            {
                if (newData > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = newData;
                if (newData < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = newData;

                controller.loggingDataForStatus[2].sum += newData;
            }
            controller.loggingDataForStatus[2].count++;
        }


        /// <summary>
        /// Turns the totals gathered by TrendDataLogging into one TrendLogItems. It adds an entry
        /// only for channels with at least one sample, so with no samples the result is empty.
        /// After that it clears the buffers and restarts the logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double tmpmax = 0, tmpmin = 0, tmpavg = 0;
            TrendLogItems newTrendLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                tmpmax = controller.loggingDataForStatus[0].max;
                tmpmax = Math.Round(tmpmax, 1);
                tmpmin = controller.loggingDataForStatus[0].min;
                tmpmin = Math.Round(tmpmin, 1);
                // Average is sum over count, then rounded to one decimal. For example, samples
                // 23.4, 23.5 and 23.7 give sum 70.6 and count 3, so 23.533…, which is stored as
                // 23.5.
                tmpavg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                tmpavg = Math.Round(tmpavg, 1);

                // The entry is keyed by 213, the same id ExcelExportTemplate uses for temperature.
                // The value after min is recent_data[29] in tenths, which is read at summary time
                // rather than averaged.
                newTrendLogItems.AddTrendItem(213, tmpmax, tmpavg, tmpmin, controller.recent_data[29] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                tmpmax = controller.loggingDataForStatus[1].max;
                tmpmax = Math.Round(tmpmax, 1);
                tmpmin = controller.loggingDataForStatus[1].min;
                tmpmin = Math.Round(tmpmin, 1);
                tmpavg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                tmpavg = Math.Round(tmpavg, 1);

                newTrendLogItems.AddTrendItem(214, tmpmax, tmpavg, tmpmin, controller.recent_data[30] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                tmpmax = controller.loggingDataForStatus[2].max;
                tmpmax = Math.Round(tmpmax, 1);
                tmpmin = controller.loggingDataForStatus[2].min;
                tmpmin = Math.Round(tmpmin, 1);
                tmpavg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                tmpavg = Math.Round(tmpavg, 1);

                newTrendLogItems.AddTrendItem(215, tmpmax, tmpavg, tmpmin, (double)controller.recent_data[31], true);
            }

            // Must come after all three channels are read. Clearing first would skip every channel
            // because its count would be zero.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return newTrendLogItems;
        }

        /// <summary>
        /// Writes one controller's block, six columns wide starting at column datum, then moves
        /// datum on by six so that the next controller's block lands beside it. Any exception
        /// during layout or data writing returns false. In that case datum is not advanced,
        /// although cells already written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum = datum + 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export as three groups: temperature, humidity and CO₂. Each group has a
        /// setting entry (flag true) and a measure entry (flag false) on ids 213, 214 and 215,
        /// matching the ids SummaryTrendData uses when it adds trend items.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string ctrlName = controller.Name;
            ExcelDraw.ExcelTrendGroup newGroup;

            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[3];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)}
                );

            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)}
                );

            items[2] = new ExcelDraw.ExcelTrenditems("CO₂", new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 215, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 215, false)}
                );


            newGroup = new ExcelDraw.ExcelTrendGroup(ctrlName, items);

            return newGroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first and the column second, so the constants here are
        /// row numbers and datum is a column. Row 4 holds the controller name, row 5 the group
        /// labels, row 6 the setting/measure labels, and records start on row 7. iTempRow holds a
        /// column number throughout.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int iTempRow = 0;
            string tempAddress = string.Empty;

            iTempRow = datum + 5;
            // Merges row 4 across columns datum to datum + 5 for the controller name. For datum 2
            // that is columns 2 to 7.
            tempAddress = ExcelCellBase.GetAddress(TEMP_ALARM_DATE_CELL, datum, TEMP_ALARM_DATE_CELL, iTempRow);
            ws.Cells[tempAddress].Merge = true;
            SetExcelText(ws, tempAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            iTempRow = datum;
            iTempRow++;
            // Each group label is merged over two adjacent columns on row 5: temperature over
            // datum to datum + 1, humidity over datum + 2 to datum + 3, and CO₂ over datum + 4 to
            // datum + 5.
            tempAddress = ExcelCellBase.GetAddress(TEMP_GROUP_CELL, datum, TEMP_GROUP_CELL, iTempRow);
            ws.Cells[tempAddress].Merge = true;
            SetExcelText(ws, tempAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Both += expressions run left to right within the call. Starting from datum + 1, the
            // from column becomes datum + 2 and the to column datum + 3, and iTempRow is left
            // there for the next pair.
            tempAddress = ExcelCellBase.GetAddress(TEMP_GROUP_CELL, iTempRow += 1, TEMP_GROUP_CELL, iTempRow += 1);
            ws.Cells[tempAddress].Merge = true;
            SetExcelText(ws, tempAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            tempAddress = ExcelCellBase.GetAddress(TEMP_GROUP_CELL, iTempRow += 1, TEMP_GROUP_CELL, iTempRow += 1);
            ws.Cells[tempAddress].Merge = true;
            SetExcelText(ws, tempAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");

            iTempRow = datum;
            // Row 6 alternates setting and measure labels across the six columns, starting at
            // datum. Each of those columns is then given the same width.
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow);
            SetExcelText(ws, tempAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iTempRow).Width = 6.63;
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow += 1);
            SetExcelText(ws, tempAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iTempRow).Width = 6.63;
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow += 1);
            SetExcelText(ws, tempAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iTempRow).Width = 6.63;
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow += 1);
            SetExcelText(ws, tempAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iTempRow).Width = 6.63;
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow += 1);
            SetExcelText(ws, tempAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iTempRow).Width = 6.63;
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow += 1);
            SetExcelText(ws, tempAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iTempRow).Width = 6.63;

            // for Border Style
            iTempRow = datum + 5;
            // Outlines the whole block. Its corners are rows 4 and 4 + 2 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last record row, at columns datum and
            // datum + 5.
            SetBorderAround(ws, ExcelCellBase.GetAddress(TEMP_ALARM_DATE_CELL, datum), ExcelCellBase.GetAddress(TEMP_ALARM_DATE_CELL, iTempRow), ExcelCellBase.GetAddress(TEMP_ALARM_DATE_CELL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(TEMP_ALARM_DATE_CELL + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, iTempRow), ExcelBorderStyle.Thin);

            iTempRow = datum + 5;
            // Row 5 across the six columns gets thin lines above and below the group labels.
            tempAddress = ExcelCellBase.GetAddress(TEMP_GROUP_CELL, datum, TEMP_GROUP_CELL, iTempRow);
            ws.Cells[tempAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;    // Grouping Line on setting row.
            ws.Cells[tempAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;  // Grouping Line under measure row;

            iTempRow = datum;
            iTempRow += 5;
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, datum, TEMP_INDICATOR_CELL, iTempRow);
            ws.Cells[tempAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            iTempRow = datum;
            // Again two in-order increments: columns datum + 1 to datum + 2, from row 6 down to
            // the last record row, get dotted left and right edges.
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow += 1, TEMP_INDICATOR_CELL + DAILY_REPORT_TOTAL_RECORD_COUNT, iTempRow += 1);
            ws.Cells[tempAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[tempAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            iTempRow = datum;
            // Dotted right edges on columns datum to datum + 4, from row 6 to the last record row,
            // separating the six value columns.
            tempAddress = ExcelCellBase.GetAddress(TEMP_INDICATOR_CELL, iTempRow, TEMP_INDICATOR_CELL + DAILY_REPORT_TOTAL_RECORD_COUNT, iTempRow + 4);
            ws.Cells[tempAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            iTempRow = datum;
            iTempRow += 1;
            // Thin right edge on column datum + 1, from row 5 down, marking where temperature ends
            // and humidity begins.
            tempAddress = ExcelCellBase.GetAddress(TEMP_GROUP_CELL, iTempRow, TEMP_INDICATOR_CELL + DAILY_REPORT_TOTAL_RECORD_COUNT, iTempRow);
            ws.Cells[tempAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iTempRow = datum + 2;
            iTempRow += 1;
            // datum + 2 + 1 gives column datum + 3. Its thin right edge separates humidity from
            // CO₂.
            tempAddress = ExcelCellBase.GetAddress(TEMP_GROUP_CELL, iTempRow, TEMP_INDICATOR_CELL + DAILY_REPORT_TOTAL_RECORD_COUNT, iTempRow);
            ws.Cells[tempAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            iTempRow = datum + 5;
            // Dotted bottom lines on record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is not included in this loop.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), datum, (TEMP_INDICATOR_CELL + i + 1), iTempRow);
                ws.Cells[tempAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged records into the grid set up by ExcelBaseLayout. Record i goes to row 7 +
        /// i, with its guide value in the left column of the channel's pair and its average in the
        /// right. Unset records leave cells blank. Each present array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int nTempRow = 0;
            string tempAddress = string.Empty;

            LogValue[] drawLogValueTemp = null;

            // nTempRow here is the measure column, one to the right of datum. The local datum is a
            // copy, so moving it below does not affect the caller, whose datum advances by six in
            // the public overload.
            nTempRow = datum;
            nTempRow++;

            if (logValues.ContainsKey((ushort)CALC_ADDRESS.TEMPER))
            {
                if (logValues.TryGetValue((ushort)CALC_ADDRESS.TEMPER, out drawLogValueTemp))
                {
                    if (drawLogValueTemp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (drawLogValueTemp[i].bSet)
                            {
                                // Row TEMP_INDICATOR_CELL + i + 1 is the record row. Record 0
                                // lands on row 7, just below the setting/measure labels.
                                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), datum);
                                SetExcelText(ws, tempAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, drawLogValueTemp[i].guide);
                                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), nTempRow);
                                SetExcelText(ws, tempAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, drawLogValueTemp[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves two columns right to humidity's pair. The later += 2 reaches CO₂, so the pairs
            // start at datum, datum + 2 and datum + 4.
            datum += 2;
            nTempRow = datum + 1;

            if (logValues.ContainsKey((ushort)CALC_ADDRESS.HUMI))
            {
                if (logValues.TryGetValue((ushort)CALC_ADDRESS.HUMI, out drawLogValueTemp))
                {
                    if (drawLogValueTemp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (drawLogValueTemp[i].bSet)
                            {
                                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), datum);
                                SetExcelText(ws, tempAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, drawLogValueTemp[i].guide);
                                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), nTempRow);
                                SetExcelText(ws, tempAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, drawLogValueTemp[i].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            nTempRow = datum + 1;

            if (logValues.ContainsKey((ushort)CALC_ADDRESS.CO2))
            {
                if (logValues.TryGetValue((ushort)CALC_ADDRESS.CO2, out drawLogValueTemp))
                {
                    if (drawLogValueTemp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (drawLogValueTemp[i].bSet)
                            {
                                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), datum);
                                SetExcelText(ws, tempAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, drawLogValueTemp[i].guide);
                                tempAddress = ExcelCellBase.GetAddress((TEMP_INDICATOR_CELL + i + 1), nTempRow);
                                SetExcelText(ws, tempAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, drawLogValueTemp[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the three channel names and returns 3, or returns -1 if items is null.
        /// Each name's index is the one GetTrendDataItemAddress maps to that channel's id.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");

            return items.Count();
        }

        /// <summary>
        /// Maps 0, 1 and 2 to 213, 214 and 215. Any other index returns 0xFFFF, so callers can
        /// detect an unknown index.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = (UInt16)CALC_ADDRESS.TEMPER;
                    break;
                case 1:
                    address = (UInt16)CALC_ADDRESS.HUMI;
                    break;
                case 2:
                    address = (UInt16)CALC_ADDRESS.CO2;
                    break;
            }
            return address;
        }

        /// <summary>
        /// Builds the log text for a setting that was changed at the given address. The format
        /// depends on the address: a plain value with unit, a value with a sentinel meaning unused,
        /// or a code mapped to a word. An address not listed, or a code not listed for its address,
        /// returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string onoff_str = string.Empty;

            switch (address)
            {
                //<----------------------- General change -------------------------->
                // change PV value. ex) temperature setting value.
                case 208:
                case 209:
                case 210:
                case 211:
                case 229:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                case 239:
                case 241:
                case 242:
                case 243:
                case 244:
                case 246:
                case 247:
                case 248:
                case 249:
                case 264:
                case 265:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                    onoff_str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 266:
                case 267:
                case 268:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 287:
                    // For these addresses, zero is shown as the word for unused instead of a
                    // number. For example, 0 gives "… : unused" while 5 with unit "min" gives "… :
                    // 5min".
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        onoff_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 283:
                case 284:
                    // The unused marker is matched by exact double equality, so the caller must
                    // pass exactly -20.1. A value such as -20.10000001 would print as a number
                    // instead.
                    if (value == -20.1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        onoff_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 285:
                case 286:
                    // Same rule as 283/284, but with -0.1 as the exact unused marker.
                    if (value == -0.1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        onoff_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                //<----------------------- etc change -------------------------->
                // change on/off. ex) temperature changed on/off.
                case 232:
                    // Zero means manual and any other value means auto, so this case always
                    // produces text.
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // Only codes 0, 1 and 2 have text. Any other value leaves the result empty.
                case 245:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 2)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    break;

                // Both addresses share the same two codes, and the mode names are written
                // literally rather than looked up as resources.
                case 257:
                case 259:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "FIFO");
                    else if (value == 1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Tandem");
                    break;


                // Codes work like bit flags: 1 selects the first compressor, 2 the second, and 3
                // lists both, separated by a comma.
                case 256:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp1"));
                    else if (value == 2)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp2"));
                    else if (value == 3)
                        onoff_str = string.Format("{0} {1} : {2},{3}", itemName, Res2Str("changed"), Res2Str("comp1"), Res2Str("comp2"));
                    break;

                case 258:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating1"));
                    else if (value == 2)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating2"));
                    else if (value == 3)
                        onoff_str = string.Format("{0} {1} : {2},{3}", itemName, Res2Str("changed"), Res2Str("heating1"), Res2Str("heating2"));
                    break;

                case 262:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                case 263:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix"));
                    break;

                // Zero and non-zero map to unused and used, so these five addresses always give
                // text.
                case 233:
                case 240:
                case 260:
                case 261:
                case 328:
                    if (value == 0)
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        onoff_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            // Empty when the address or code matched nothing. Callers must handle this case rather
            // than log a blank line.
            return onoff_str;
        }


        /// <summary>
        /// The polling cycle consists of two requests. This count must agree with the index values
        /// GetPollingData accepts and with the two-part reply assembly in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function code, start address, count, then a CRC over
        /// the first six bytes. Each 16-bit field is written as BitConverter index 1 then index 0,
        /// which on a little-endian host means high byte first. An index other than 0 or 1 returns
        /// null.
        /// </summary>
        public Byte[] GetPollingData(Byte id, int index)
        {
            UInt16 sCRC;
            byte[] cCRC = null;

            if (index == 0)
            {
                Byte[] data = new Byte[8];

                data[0] = id;      // Converter ID.
                data[1] = (Byte)PROTOCOL_COMMAND.READ_COMMAND;

                // sCRC is only a scratch 16-bit holder here. Start word 200 becomes bytes 0x00 and
                // 0xC8.
                sCRC = 200;
                cCRC = BitConverter.GetBytes(sCRC);
                data[2] = cCRC[1];
                data[3] = cCRC[0];

                sCRC = 0x49;//10진수73
                cCRC = BitConverter.GetBytes(sCRC);
                data[4] = cCRC[1];
                data[5] = cCRC[0];

                // The CRC is computed over bytes 0 to 5 and must be recalculated whenever the id,
                // address or count changes.
                sCRC = CRC.GetCRC16(data, 6);
                cCRC = BitConverter.GetBytes(sCRC);
                data[6] = cCRC[1];
                data[7] = cCRC[0];

                return data;
            }
            else if (index == 1)
            {
                Byte[] data = new Byte[8];

                data[0] = id;      // Converter ID.
                data[1] = (Byte)PROTOCOL_COMMAND.READ_COMMAND;

                // 200 + 73 = 273, so this second request continues right where the first ended and
                // covers 273 to 325.
                sCRC = 0x111;//10진수273
                cCRC = BitConverter.GetBytes(sCRC);
                data[2] = cCRC[1];
                data[3] = cCRC[0];

                sCRC = 0x35;//10진수53
                cCRC = BitConverter.GetBytes(sCRC);
                data[4] = cCRC[1];
                data[5] = cCRC[0];

                sCRC = CRC.GetCRC16(data, 6);
                cCRC = BitConverter.GetBytes(sCRC);
                data[6] = cCRC[1];
                data[7] = cCRC[0];

                return data;
            }
            // Only reached for an index outside 0 to 1.
            return null;
        }

        /// <summary>
        /// Joins the two replies of one polling cycle into the controller's buffer. It returns true
        /// only after the second part is buffered. Any reply of unexpected length clears the buffer
        /// and returns false, which restarts assembly from the first part on the next reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 151 fits the first request: 3 header bytes, 73 words of 2 bytes, and a 2-byte
                // CRC. The call drops the last two bytes and keeps the header at the start of the
                // buffer.
                if (length == 151)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 111 fits the second request: 3 + 53 × 2 + 2. It is accepted only while the first
                // part is already buffered.
                if (length == 111)
                {
                    // Starts at offset 3 to skip this reply's header, so the second block's data
                    // directly follows the first block's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // Reached after the first part is stored, or after any mismatch. In both cases the
            // cycle is not complete yet.
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws one printed page of the daily report at leftOffset: a name row 30 high, a group
        /// header row, and a setting/measure label row, followed by one row per record in three
        /// column pairs. Set records show their guide and average values, and unset records or
        /// missing channels draw empty boxes.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            // The last page (PageNo equal to DAILY_REPORT_PAGE_COUNT) uses its own shorter record
            // count. Every other page prints a full page.
            int printlength = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                printlength = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Makes the page number zero-based for indexing. A caller passing 1 or 0 both starts
            // at record 0. For example, page 3 reads from record 2 ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if(PageNo != 0)
                PageNo = PageNo - 1;


            // The name spans the full page width from GetPrintPageWidth, while the rows below are
            // sized from PRINT_COLUMN_WIDTH_VALUE.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, PRINT_COLUMN_WIDTH_VALUE * 2, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (PRINT_COLUMN_WIDTH_VALUE * 2), topOffset, PRINT_COLUMN_WIDTH_VALUE * 2, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + (PRINT_COLUMN_WIDTH_VALUE * 2 * 2), topOffset, PRINT_COLUMN_WIDTH_VALUE * 2, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
            topOffset += PRINT_ROW_HEIGHT;

            // Pair i starts at column 2i. Setting goes in the left cell and measure in the right,
            // matching the x positions the value loops use below.
            for (int i = 0; i < 3; i++)
            {
                DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (PRINT_COLUMN_WIDTH_VALUE * (i * 2)), topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (PRINT_COLUMN_WIDTH_VALUE * (i * 2 + 1)), topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
            }

            topOffset += PRINT_ROW_HEIGHT;
            // Saved so that humidity and CO₂ can return to the first record row after temperature
            // has moved topOffset down.
            int normalHeight = topOffset;

            // TEMPERATUR VALUE PRINT
            if (logValues.ContainsKey((ushort)CALC_ADDRESS.TEMPER))
            {
                LogValue[] tempLogValues = null;

                if (logValues.TryGetValue((ushort)CALC_ADDRESS.TEMPER, out tempLogValues))
                {
                    if (tempLogValues != null)
                    {
                        for (int i = 0; i < printlength; i++)
                        {
                            // The record index is the page offset plus i, so the array must hold
                            // every page's records up to the last index printed.
                            if (tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + PRINT_COLUMN_WIDTH_VALUE, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                            }

                            topOffset += PRINT_ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                // Without this channel, empty boxes keep the grid complete and the columns
                // aligned.
                for (int i = 0; i < printlength; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                    topOffset += PRINT_ROW_HEIGHT;
                }
            }

            // HUMIDITY VALUE PRINT
            topOffset = normalHeight;
            // Resetting to normalHeight is what places humidity beside temperature rather than
            // below it. CO₂ does the same, and its pair sits at column offsets 4 and 5.
            if (logValues.ContainsKey((ushort)CALC_ADDRESS.HUMI))
            {
                LogValue[] tempLogValues = null;

                if (logValues.TryGetValue((ushort)CALC_ADDRESS.HUMI, out tempLogValues))
                {
                    if (tempLogValues != null)
                    {
                        for (int i = 0; i < printlength; i++)
                        {
                            if (tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 2, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 3, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 2, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 3, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                            }

                            topOffset += PRINT_ROW_HEIGHT;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < printlength; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 2, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 3, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                    topOffset += PRINT_ROW_HEIGHT;
                }
            }

            // CO2VALUE PRINT
            topOffset = normalHeight;
            if (logValues.ContainsKey((ushort)CALC_ADDRESS.CO2))
            {
                LogValue[] tempLogValues = null;

                if (logValues.TryGetValue((ushort)CALC_ADDRESS.CO2, out tempLogValues))
                {
                    if (tempLogValues != null)
                    {
                        for (int i = 0; i < printlength; i++)
                        {
                            if (tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 4, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                                DrawTextWithRect(tempLogValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 5, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 4, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 5, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                            }
                            topOffset += PRINT_ROW_HEIGHT;
                        }
                    }
                }
            }
            else 
            {
                for (int i = 0; i < printlength; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 4, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + PRINT_COLUMN_WIDTH_VALUE * 5, topOffset, PRINT_COLUMN_WIDTH_VALUE, PRINT_ROW_HEIGHT);
                    topOffset += PRINT_ROW_HEIGHT;
                }
            }
        }

        /// <summary>
        /// The detail view is built for this controller and has InitializeUI called before it is
        /// returned, so callers receive a view that is ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailview = new DV_MushroomStorageV102(controller, controller.Name);
            detailview.InitializeUI();

            return detailview;
        }

        /// <summary>
        /// Sets up the list entry with the three channel labels and placeholder texts, which
        /// UpdateUIForControllerItem later replaces with values in the same units.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "CO₂", "PPM", "", "", 3, false, false, false);
        }



        /// <summary>
        /// Resets the list entry's values through the item itself when the controller does not
        /// answer.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a received packet. Each channel is read as a signed 16-bit
        /// value from its word. Temperature and humidity are shown in tenths with one decimal, so a
        /// raw -15 prints as "-1.5℃", and CO₂ prints unscaled.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempValue = new byte[2] { 0, 0 };
            Int16 iTemp;

            // The enum value is passed as the word address. The same numbers serve as trend ids
            // and log dictionary keys elsewhere in this class.
            iTemp = CalAddress.mGetConverterAddrToInt16(packet, (ushort)CALC_ADDRESS.TEMPER); 
            item.Value1Current = string.Format("{0:F1}℃", iTemp * 0.1);

            iTemp = CalAddress.mGetConverterAddrToInt16(packet, (ushort)CALC_ADDRESS.HUMI); 
            item.Value2Current = string.Format("{0:F1}%", iTemp * 0.1);

            iTemp = CalAddress.mGetConverterAddrToInt16(packet, (ushort)CALC_ADDRESS.CO2); 
            item.Value3Current = string.Format("{0}PPM", iTemp);


            // Copied from the controller's flags rather than recomputed from this packet, so the
            // controller must have been updated before this call.
            item.IsRunning = controller.IsRunning;

            item.IsWarning = controller.IsWarning;

            // Set unconditionally because this method runs only after a packet has arrived.
            // NoReplyForControllerItem handles the opposite case.
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan panels for this type use the shared BaseFPPProcess instance without any
        /// type-specific handling.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes a localized label, 215, 1, bRun and the "Run"/"Stop" texts to the shared
        /// ChangeBit routine, which performs the write.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        // Names this handler uses. Trend addresses are the ones SummaryTrendData and
        // ExcelExportTemplate use (213 to 215); the Excel columns are the name, group and
        // setting/measure columns 4, 5 and 6 with records from column 7; the print cells are the
        // normal 50 x 20 cells, three setting/measure pairs making the 300 wide page.
        private const int TEMP_ALARM_DATE_CELL = 4;
        private const int TEMP_GROUP_CELL = 5;
        private const int TEMP_INDICATOR_CELL = 6;
        private const int PRINT_COLUMN_WIDTH_VALUE = NORMAL_CELL_WIDTH;
        private const int PRINT_ROW_HEIGHT = CELL_HEIGHT;

        /// <summary>
        /// Used as keys into the log dictionaries and as word addresses for
        /// mGetConverterAddrToInt16. They must match the literal 213, 214 and 215 passed to
        /// AddTrendItem and ExcelTrenditem.
        /// </summary>
        private enum CALC_ADDRESS : ushort { TEMPER = 213, HUMI = 214, CO2 = 215 }

        // Modbus function code for reading holding registers.
        private enum PROTOCOL_COMMAND : byte { READ_COMMAND = 0x03 }
    }
}
