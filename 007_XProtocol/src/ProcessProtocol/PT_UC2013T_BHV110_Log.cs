/*
 * Keeps running max, min and sum statistics for five measured values, turns them into a periodic
 * trend summary, and lays out one controller's block in the daily Excel report. TrendDataLogging
 * is called once per sample and updates slots 0-4 of controller.loggingDataForStatus.
 * SummaryTrendData reads those slots, emits one trend item per slot that holds samples, and then
 * clears the buffer, so each call closes a summary period. ExcelPrintData draws the fixed header
 * and borders and then the data cells, both from the same starting column datum.
 * ExcelExportTemplate describes the same five items by addresses 250, 251, 252, 257 and 258.
 */
using System;
using System.Collections.Generic;
using Common;
using OfficeOpenXml;

using Util;
using OfficeOpenXml.Style;
using System.Windows;
using System.Drawing.Printing;
using System.Windows.Controls;
using OfficeOpenXml.Drawing.Chart;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    public partial class PT_UC2013T_BHV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Adds the current sample to each statistics slot. Raw readings are scaled by 0.1, so a
        /// stored 215 becomes 21.5. Slots 0-2 take a sample on every call, while slots 3 and 4 take
        /// one only while their enable readings at recent_data[40] and recent_data[41] are nonzero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[50] * 0.1;
            // The first sample of a period seeds max, min and sum with the value itself, so no
            // sentinel extremes are needed. Later samples widen the range and add to the sum.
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
            // count drives both the seeding test above and the divisor for the average in
            // SummaryTrendData.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 follows the same pattern with recent_data[51], and slot 2 below uses
            // recent_data[52].
            value = controller.recent_data[51] * 0.1;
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

            value = controller.recent_data[52] * 0.1;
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

            // While this reading is zero the slot collects nothing and its count is forced to 0.
            // When the reading turns nonzero again, the next sample reseeds max, min and sum
            // instead of mixing with values from before the gap.
            if (controller.recent_data[40] > 0)
            {
                value = controller.recent_data[57] * 0.1;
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

            // Slot 4 is gated the same way by recent_data[41] and samples recent_data[58].
            if (controller.recent_data[41] > 0)
            {
                value = controller.recent_data[58] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
                controller.loggingDataForStatus[4].count = 0;
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems list and then resets the buffer, so a
        /// second call right after the first returns no items. A slot with count 0 is skipped,
        /// which leaves its address out of the result.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems items = new TrendLogItems(controller);

            // 실내온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // The average is sum divided by count, rounded to one decimal. For example,
                // samples 21.4, 21.5 and 21.6 give sum 64.5, count 3 and an average of 21.5. The
                // cast keeps the division in floating point.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Reported under address 250, together with the recent_data[0] reading scaled by
                // 0.1.
                items.AddTrendItem(250, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            // 실내습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Reported under address 251, together with the scaled recent_data[1] reading.
                items.AddTrendItem(251, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            // 브라인온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // Reported under address 252, together with the scaled recent_data[7] reading.
                items.AddTrendItem(252, max, avg, min, controller.recent_data[7] * 0.1, true);
            }
            // 품온온도
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                // Slots 3 and 4 (addresses 257 and 258) pass 0 and false where the first three
                // slots pass a current reading and true.
                items.AddTrendItem(257, max, avg, min, 0, false);
            }
            // 토출 온도
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(258, max, avg, min, 0, false);
            }

            // Clearing the buffer and restamping the start time begins a new summary period. This
            // step must come after every slot has been read above, or the summary would see empty
            // slots.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's block of the daily sheet starting at column datum, then moves
        /// datum eight columns right so the next controller's block follows on. Any exception while
        /// drawing is caught and returned as false. In that case datum is not advanced, and any
        /// cells written before the failure stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Both helpers receive the same datum. Each one changes only its own copy, so the
                // shift happens only here.
                ExcelBaseLayoutForUC2013TBHV110Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2013TBHV110Daily(worksheet, datum, log);

                // The block spans eight columns: a setting and a measure column for each of the
                // first three items, plus one column for each of the last two.
                datum += 8;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the five exported trend groups. Each of the first three has a setting entry
        /// and a measure entry on the same address, with true passed only on the setting entry. The
        /// last two give just an address and set horizontalWidth to 10.0.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelTrendGroup items;
            ExcelTrenditems[] item = new ExcelTrenditems[]
                {
                    new ExcelTrenditems("실내온도", new ExcelTrenditem[] { 
                                new ExcelTrenditem(Res2Str("setting"), 250, true),
                                new ExcelTrenditem(Res2Str("measure"), 250)
                                }),
                    new ExcelTrenditems("실내습도", new ExcelTrenditem[] { 
                                new ExcelTrenditem(Res2Str("setting"), 251, true),
                                new ExcelTrenditem(Res2Str("measure"), 251)}),
                    new ExcelTrenditems("브라인온도", new ExcelTrenditem[] { 
                                new ExcelTrenditem(Res2Str("setting"), 252, true),
                                new ExcelTrenditem(Res2Str("measure"), 252)}),
                    new ExcelTrenditems("품온온도", 257)
                                { horizontalWidth = 10.0 },
                    new ExcelTrenditems(Res2Str("discharge_temper"), 258)
                                { horizontalWidth = 10.0 }
                };

            items = new ExcelTrendGroup(name, item);

            return items;
        }

        /// <summary>
        /// Draws the fixed frame of a block whose columns run from datum to datum+7; GetAddress
        /// takes the row first, then the column. Row 4 holds the controller name, row 5 the item
        /// titles, row 6 the setting and measure captions, and data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. Nothing is drawn when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForUC2013TBHV110Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int index = 0;
            string cellAddress = string.Empty;

            // Row 4 is merged across columns datum to datum+7 to hold the controller name.
            index = datum + 7;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            index = datum;
            index++;
            // The temperature title spans datum and datum+1, above its setting and measure
            // columns.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            index++;
            // Arguments are evaluated left to right. With index at datum+2, this merges columns
            // datum+2 to datum+3 and leaves index at datum+3.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 5, ++index);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            index++;
            // The brine title covers columns datum+4 to datum+5 in the same way.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 5, ++index);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "브라인온도");

            index++;
            // The last two items have only a measure column. Their titles therefore merge rows 5
            // and 6 of a single column (datum+6, then datum+7) instead of sitting above a row-6
            // caption.
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");

            index++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6, index);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));





            // Row 6 captions alternate setting and measure across columns datum to datum+5, and
            // each of these columns is set to width 6.63.
            index = datum;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, index);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(index).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(index).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(index).Width = 6.63;

            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;



            index = datum + 7;
            // A thin outer border encloses rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // columns datum to datum+7.
            SetBorderAround(ws,
                            OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(4, index),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index),
                            ExcelBorderStyle.Thin);
            // Thin lines above and below the title row separate it from the name row and the
            // caption row.
            index = datum + 7;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            index = datum;
            index += 7;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, index);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edges at datum+1, datum+3 and datum+5 separate each setting column from
            // its measure column without closing the item group.
            index = datum + 1;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            index += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            index += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(6, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left edges from row 5 down, at datum+2, datum+4, datum+6 and datum+7, mark the
            // boundaries between the five items.
            index = datum + 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            index += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            index += 2;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            index++;
            cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(5, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted lines under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT separate the
            // data rows. The last data row gets none because the outer border already closes it.
            index = datum + 7;
            for (int cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; cnt++)
            {
                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, datum, cnt + 7, index);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data rows from row 7, one row per record index cnt, and writes only records whose
        /// bSet is true, so empty slots stay blank. Each array is indexed up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so a shorter array throws, and ExcelPrintData
        /// catches that. The local datum is moved along item by item and ends at the block's eighth
        /// column.
        /// </summary>
        private void ExcelPrintDataForUC2013TBHV110Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int index = 0;
            string cellAddress = string.Empty;

            index = datum;

            // 실내온도
            index++;
            // A missing key or a null array leaves this item's columns empty.
            if (logValues.ContainsKey(250))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(250, out values))
                {
                    if (values != null)
                    {
                        for (int cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (values[cnt].bSet)
                            {
                                // guide goes into the setting column and avg into the measure
                                // column beside it, both on row cnt + 7.
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].guide);
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, index);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].avg);
                            }
                        }
                    }
                }
            }

            // 실내습도
            datum += 2;
            // After datum += 2 the humidity pair lands on the block's third column (guide) and
            // fourth column (avg).
            index = datum + 1;
            if (logValues.ContainsKey(251))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(251, out values))
                {
                    if (values != null)
                    {
                        for (int cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (values[cnt].bSet)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].guide);
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, index);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].avg);
                            }
                        }
                    }
                }
            }

            // 브라인 온도
            datum += 2;
            // The brine pair uses the block's fifth and sixth columns.
            index = datum + 1;
            if (logValues.ContainsKey(252))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(252, out values))
                {
                    if (values != null)
                    {
                        for (int cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (values[cnt].bSet)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].guide);
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, index);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].avg);
                            }
                        }
                    }
                }
            }

            // 품온온도
            datum += 2;
            // Single-column items write only avg: the seventh column here, and the eighth for the
            // next item after datum++.
            if (logValues.ContainsKey(257))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(257, out values))
                {
                    if (values != null)
                    {
                        for (int cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (values[cnt].bSet)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].avg);
                            }
                        }
                    }
                }
            }

            // 토출 온도
            datum++;
            if (logValues.ContainsKey(258))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(258, out values))
                {
                    if (values != null)
                    {
                        for (int cnt = 0; cnt < DAILY_REPORT_TOTAL_RECORD_COUNT; cnt++)
                        {
                            if (values[cnt].bSet)
                            {
                                cellAddress = OfficeOpenXml.ExcelCellBase.GetAddress(cnt + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[cnt].avg);
                            }
                        }
                    }
                }
            }
        }
    }
}
