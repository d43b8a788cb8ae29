/*
 * Adapts one cooler controller model to the protocol interfaces: it turns raw status bytes into
 * alarm lists, running and warning flags, tile texts and control-change log lines, and it builds
 * the trend and report output. Trend statistics are built in two steps that must run in order.
 * TrendDataLogging is called for each sample to fold three scaled temperatures into the
 * controller's loggingDataForStatus slots. SummaryTrendData then turns those slots into one
 * TrendLogItems record keyed 257, 258 and 259 and clears them. The same three keys link the trend
 * item list, the Excel template, the Excel daily sheet and the printed log, so a channel added or
 * reordered in one place must be matched in the others. One shared instance declares no
 * per-controller fields, and the statistics live on the Controller objects passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Common;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Printing;

namespace XProtocol.ProcessProtocol
{
    public class PT_SCCoolerBitzerIntegratedV31 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton Pattern
        /// <summary>
        /// volatile so that a thread which sees a non-null reference outside the lock also sees a
        /// fully constructed object in the double-checked lock below.
        /// </summary>
        private static volatile PT_SCCoolerBitzerIntegratedV31 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock on every call after the first, and
        /// the inner test stops two threads that both passed the outer test from creating two
        /// instances.
        /// </summary>
        public static PT_SCCoolerBitzerIntegratedV31 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerIntegratedV31();
                }
            }

            return _instance;
        }
        #endregion

        #region IProcessProtocolData implements
        /// <summary>
        /// Builds the text logged when a control value at a given address is written. The address
        /// picks the formatting: a plain value with its unit, OFF/ON, auto/manual, a three-way
        /// choice or a time. Any address not listed, for example 235 or 236, falls through, and the
        /// method returns an empty string for it.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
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
                case 207:
                case 208:
                case 209:
                case 210:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 228:
                case 229:
                case 234:
                    // Numeric setpoints: the value and unit are joined without a space, so 5.5
                    // with unit "℃" prints as "5.5℃".
                    str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206:
                case 211:
                    // Binary settings: only exactly 0.0 reads as OFF, and any other value,
                    // including 2 or a negative number, reads as ON.
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? "OFF" : "ON");
                    break;
                case 226:
                case 238:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? Res2Str("auto") : Res2Str("manual"));
                    break;
                case 227:
                    // Three-way choice: 0 is OFF, exactly 1 is the heater label, and every other
                    // value falls to the last label.
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? "OFF" : value == 1.0 ? Res2Str("heater") : Res2Str("natural"));
                    break;
                case 230:
                    // Value 0 selects the first literal, and any nonzero value selects the second.
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? "3단" : "1단");
                    break;
                case 231:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? "OFF" : value == 1.0 ? "펌프" : "팬");
                    break;
                case 232:
                    str = string.Format("{0} 변경 : {1}", itemName, value == 0.0 ? "기본" : Res2Str("interlock2"));
                    break;
                case 233:
                    // One value encodes two units: 0 to 59 are shown as seconds, and from 60 up
                    // the value minus 59 is shown as minutes. So 45 prints 45 with the seconds
                    // suffix, 60 prints 1 with the minutes suffix and 75 prints 16.
                    if (value <= 59)
                        str = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        str = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;
                case 237:
                    // Zero is shown as the "unused" resource text instead of a number, so 0 never
                    // appears with a unit here.
                    if (value == 0)
                        str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Fills items with the active alarms from two status bytes and returns how many there are,
        /// or -1 when items is null. Bits 0 to 7 of byte 92 map to keys 0 to 7, and bits 0 to 5 of
        /// byte 91 map to keys 8 to 13. Bits 6 and 7 of byte 91 add nothing. For example, data[92]
        /// = 0x05 and data[91] = 0x02 give keys 0, 2 and 9 and a return of 3.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps the keys unique, so the Add calls below cannot throw on a key
            // left from an earlier call.
            items.Clear();
            ushort addr = 92;

            if ((data[addr] & (0x01)) > 0)
            {
                items.Add(0, Res2Str("hp_alarm"));
            }
            if ((data[addr] & (0x01 << 1)) > 0)
            {
                items.Add(1, "토출고온경보");
            }
            if ((data[addr] & (0x01 << 2)) > 0)
            {
                items.Add(2, Res2Str("alarm_rp"));
            }
            if ((data[addr] & (0x01 << 3)) > 0)
            {
                items.Add(3, "오일순환경보");
            }
            if ((data[addr] & (0x01 << 4)) > 0)
            {
                items.Add(4, "오일레벨경보");
            }
            if ((data[addr] & (0x01 << 5)) > 0)
            {
                items.Add(5, Res2Str("lp_alarm"));
            }
            if ((data[addr] & (0x01 << 6)) > 0)
            {
                items.Add(6, "과전류경보");
            }
            if ((data[addr] & (0x01 << 7)) > 0)
            {
                items.Add(7, Res2Str("indoor_temp_sensor_alarm"));
            }

            // Second alarm byte: its keys continue from 8, so the two bytes form one numbered
            // list.
            addr = 91;
            if ((data[addr] & (0x01)) > 0)
            {
                items.Add(8, "송풍기경보");
            }
            if ((data[addr] & (0x01 << 1)) > 0)
            {
                items.Add(9, Res2Str("defrost_heater_alarm"));
            }

            if ((data[addr] & (0x01 << 2)) > 0)
            {
                items.Add(10, "오일온도센서경보");
            }
            if ((data[addr] & (0x01 << 3)) > 0)
            {
                items.Add(11, "오일온도과열경보");
            }
            if ((data[addr] & (0x01 << 4)) > 0)
            {
                items.Add(12, "WFS경보");
            }
            if ((data[addr] & (0x01 << 5)) > 0)
            {
                items.Add(13, "토출센서경보");
            }
            return items.Count();
        }

        /// <summary>
        /// Any nonzero value in byte 88 counts as running; no single bit is tested.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if (data[88] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests whole bytes, so any set bit in byte 91 or 92 marks a warning. This includes bits 6
        /// and 7 of byte 91, for which CheckWarningData lists no alarm.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[91] > 0 || data[92] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Folds the current sample of three temperatures into the controller's running max, min,
        /// sum and count, one slot per channel, which SummaryTrendData later reads. Raw readings
        /// are in tenths, so 235 in recent_data becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double value;
            value = controller.recent_data[57] * 0.1;

            // A zero count means the slot holds no sample yet, so the first value seeds max, min
            // and sum instead of being compared with whatever the slot still held.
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
            // The count is raised in both branches, so after n calls count is n and sum divided by
            // count is the mean.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[58] * 0.1;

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

            // Channel 2 is sampled only while recent_data[6] is nonzero. When it is zero the count
            // is reset, so the first sample after it turns nonzero reseeds max, min and sum, and
            // the samples from before the gap drop out of the period.
            if (controller.recent_data[6] > 0)
            {
                value = controller.recent_data[59] * 0.1;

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
            {
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// Turns the buffered statistics into one TrendLogItems record and starts a new period.
        /// Each channel with at least one sample adds an item under its key, with max, average and
        /// min rounded to one decimal and a fourth value read fresh from recent_data. For example,
        /// samples 23.5, 24.1 and 23.9 give max 24.1, min 23.5 and an average of 71.5 / 3 = 23.83,
        /// stored as 23.8.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems log = new TrendLogItems(controller);

            // A channel with count zero is left out of the record, which also avoids dividing by
            // zero in the average; channel 2 is left out whenever its flag was zero at the last
            // sample.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The fourth value comes from a different recent_data index than the sampled one
                // (0 here, against 57 for the samples) and is scaled by 0.1 the same way.
                log.AddTrendItem((ushort)257, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                log.AddTrendItem((ushort)258, max, avg, min, controller.recent_data[9] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                log.AddTrendItem((ushort)259, max, avg, min, controller.recent_data[7] * 0.1, true);
            }

            // Clearing the buffers and restamping the start time after they are read closes the
            // period, so the next TrendDataLogging call begins a fresh set of statistics.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }

        /// <summary>
        /// Writes one controller's block into a shared daily sheet and moves the caller's cursor
        /// past it. datum is passed to both helpers as the first column of the block, and the block
        /// is six columns wide, two per channel. Any exception in either helper returns false and
        /// leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn first because it sets the merges, column widths and borders;
                // the data pass then only fills cell values into row 7 and below of the same
                // columns.
                ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV31Daily(
                    worksheet,
                    datum,
                    controller.Name);

                ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV31Daily(
                    worksheet,
                    datum,
                    log);

                // Six columns, a setting column and a measured column for each of the three
                // channels, so the next controller's block starts right after this one.
                datum += 2 + 2 + 2;

            }
            catch
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Describes the Excel export as three groups, one per channel, each with a setting series
        /// and a measured series bound to the same key. The boolean picks which of the two values
        /// stored under that key the series reads, and the keys must match those written by
        /// SummaryTrendData.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string title = controller.Name;
            ExcelDraw.ExcelTrendGroup items = new ExcelDraw.ExcelTrendGroup(
                title,
                new ExcelDraw.ExcelTrenditems[]
                            {
                                new ExcelDraw.ExcelTrenditems(
                                    Res2Str("temper"),
                                    new ExcelDraw.ExcelTrenditem[]
                                    {
                                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)257, true),
                                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)257, false)
                                    }),
                                new ExcelDraw.ExcelTrenditems(
                                    Res2Str("oil_temper"),
                                    new ExcelDraw.ExcelTrenditem[]
                                    {
                                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)258, true),
                                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)258, false)
                                    }),
                                new ExcelDraw.ExcelTrenditems(
                                    Res2Str("discharge_temper"),
                                    new ExcelDraw.ExcelTrenditem[]
                                    {
                                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)259, true),
                                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)259, false)
                                    })
                            }
               );
            return items;

        }
        #endregion
        #region Private Function for Excel Print Daily
        /// <summary>
        /// SC / SCREW COOLER BITZER HS-NCSHIntegratedVer31 1'st trend Excel Report - basic layout
        /// 
        /// </summary>
        /// <param name="ws">work sheet object</param>
        /// <param name="datum">row number</param>
        /// <param name="controllerName">controller name to display</param>

        private void ExcelBaseLayoutForSCScrewCoolerBitzerHSNCSHIntegratedV31Daily(
            ExcelWorksheet ws,
            int datum,
            string controllerName)
        {
            // datum is used as a column index throughout. ExcelCellBase.GetAddress takes the row
            // first and then the column, so every address here lies on a fixed row (4, 5, 6, and 7
            // downward) and the block spans columns datum to datum + 5.
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // The controller name is merged across all six columns of row 4; row holds the block's
            // last column, datum + 5.
            row = datum + 5;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                (float)10,
                "",
                true,
                ref excelFontColor,
                ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                controllerName);

            // From here row is a column counter for the three channel labels in row 5, each merged
            // over two columns: datum and datum + 1, then datum + 2 and datum + 3, then datum + 4
            // and datum + 5.
            row = datum;
            row += 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                (float)10,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            row += 1;
            // C# evaluates arguments left to right, so the range runs from the current column to
            // the next one, and the pre-increment leaves row on that second column for the next
            // step.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                (float)10,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("oil_temper"));

            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                (float)10,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor7,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("discharge_temper"));

            // Row 6 gets setting and measured headers in alternating columns from datum to datum +
            // 5, and each column's width is set as its header is written.
            row = datum;

            // 설정,측정
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(
                ws,
                address,
                (float)9,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            // ws.Column takes a column index, which row holds here, so each of the six block
            // columns ends up 6.63 wide.
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(
                ws,
                address,
                (float)9,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // 설정,측정
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(
                ws,
                address,
                (float)9,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(
                ws,
                address,
                (float)9,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // 설정,측정
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(
                ws,
                address,
                (float)9,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(
                ws,
                address,
                (float)9,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 5;

            // Thin outline from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, bounded by the block's first and last columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // Thin lines above and below the label row 5 across the whole block.
            row = datum + 5;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 5;
            // Thin line under the header row 6 across the block.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted left borders on columns datum + 1, datum + 3 and datum + 5, from row 6 to the
            // last data row, split each channel's measured column from its setting column.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left borders on columns datum + 2 and datum + 4, from row 5 down, separate one
            // channel's pair of columns from the next.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted bottom borders on data rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5 across
            // the block. The loop stops one row short, so the last data row keeps the outline's
            // thin border; if the count were 24, rows 7 to 29 would get dotted lines and row 30
            // would not.
            row = datum + 5;
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col += 1)
            {
                address = ExcelCellBase.GetAddress(col + 7, datum, col + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// SC / SCREW COOLER BITZER HS-NCSHIntegratedVer31 1'st trend Excel Report - print report
        /// 
        /// </summary>
        /// <param name="ws">work sheet object</param>
        /// <param name="datum">row number</param>
        /// <param name="logValues">collect Time Trend Data</param>
        private void ExcelPrintDataForSCScrewCoolerBitzerHSNCSHIntegratedV31Daily(
            ExcelWorksheet ws,
            int datum,
            Dictionary<ushort, LogValue[]> logValues)
        {
            // Fills the data cells laid out above. For each channel key present with a non-null
            // array, record i goes to row i + 7, with the guide value in the channel's first
            // column and the average in its second. lv must hold at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;
            LogValue[] lv;

            // row holds the pair's second column, datum + 1, while datum itself is the first.
            row = datum;
            row++;
            if (logValues.ContainsKey((ushort)257))
            {
                lv = null;
                if (logValues.TryGetValue((ushort)257, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i += 1)
                        {
                            // Only set records are written, so missing time slots show as blank
                            // cells rather than zeros.
                            if (lv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(
                                    ws,
                                    address,
                                    (float)8,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    (double)lv[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    address,
                                    (float)8,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    (double)lv[i].avg);
                            }
                        }
                    }
                }
            }

            // Adding two to datum shifts to the next channel's pair of columns, and row follows as
            // its second column. The three channels are written independently, so a missing key
            // only leaves its two columns empty.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey((ushort)258))
            {
                lv = null;
                if (logValues.TryGetValue((ushort)258, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i += 1)
                        {
                            if (lv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(
                                    ws,
                                    address,
                                    (float)8,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    (double)lv[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    address,
                                    (float)8,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    (double)lv[i].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey((ushort)259))
            {
                lv = null;
                if (logValues.TryGetValue((ushort)259, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i += 1)
                        {
                            if (lv[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(
                                    ws,
                                    address,
                                    (float)8,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    (double)lv[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    address,
                                    (float)8,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    (double)lv[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region IProcessPollingData(시계열 관련) implements
        /// <summary>
        /// Lists the three channel names in the order that GetTrendDataItemAddress maps to keys, so
        /// list position i and address index i name the same channel. Returns the count, or -1 when
        /// items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("discharge_temper"));

            return items.Count();
        }

        /// <summary>
        /// Index 0, 1 and 2 map to keys 257, 258 and 259; any other index returns 0xFFFF, which
        /// matches none of the keys used in this class.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;

            if (index == 0)
                addr = 257;
            else if (index == 1)
                addr = 258;
            else if (index == 2)
                addr = 259;

            return addr;
        }
        #endregion

        #region IProcessDataRequest implements
        /// <summary>
        /// The polling and receive methods give fixed results: a polling count of -1, a null
        /// polling packet, and false from CheckRecvData for every packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion

        #region IProcessRecvPacketData implements
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion

        #region IProcessPrintLogData implements
        /// <summary>
        /// 300 is the sum of the three 100-wide channel columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Draws a three-row header and then the log values. Starting at topOffset 70, it draws the
        /// controller name in a 30-high band across the full width, then the three channel names
        /// each 100 wide, then setting and measured labels each 50 wide, so the values start at
        /// topOffset 120. Each channel's values are drawn by PrintLogDataItem at leftOffset shifted
        /// 100 per channel, matching the header columns.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // leftOffset is a value parameter, so moving it here affects only this call and not
            // the caller's layout.
            PrintLogDataItem(g, (ushort)257, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)258, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)259, logValues, leftOffset, topOffset, true, PageNo);
        }
        #endregion

        #region IProcessUIControl implements
        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view that is
        /// ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView bdv = new XProtocol.DetailView.DV_SCCoolerBitzerIntegratedV31(controller, controller.Name);
            bdv.InitializeUI();
            return bdv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The initial tile shows the three channel labels with the placeholder text -0℃, which
            // UpdateUIForControllerItem replaces once a packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", Res2Str("oil_temper"), "-0℃", Res2Str("discharge_temper"), "-0℃", "", "",
                3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // A missing reply only resets the tile through InitDataForNoReply; no controller state
            // is changed here.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Decodes the three temperatures from the packet as big-endian 16-bit values in tenths
            // of a degree. The running and warning states come from the controller's own flags,
            // not from this packet, and the tile is marked connected on every update.
            byte[] t = new byte[2];

            //온도
            t[0] = packet[118];
            // The high byte sits at the lower packet index, and swapping the two bytes into t lets
            // BitConverter read the value on a little-endian machine. For example, packet[117] =
            // 0xFF and packet[118] = 0x38 give 0xFF38, which is -200 as Int16 and is shown as
            // -20.0℃.
            t[1] = packet[117];
            Int16 temper = BitConverter.ToInt16(t, 0);
            item.Value1Current = string.Format("{0:F1}℃", temper * 0.1);

            //오일온도
            t[0] = packet[120];
            t[1] = packet[119];
            temper = BitConverter.ToInt16(t, 0);
            item.Value2Current = string.Format("{0:F1}℃", temper * 0.1);

            //토출온도
            if (packet[16] > 0)
            {
                // The third value is shown only while packet byte 16 is nonzero; otherwise it is
                // hidden and its last text is left unchanged.
                item.IsShowValue3 = true;
                t[0] = packet[122];
                t[1] = packet[121];
                // The discharge temperature is read as unsigned, so it cannot show below zero:
                // 0xFF38 would read as 65336 and print as 6533.6℃.
                ushort dischargeTemper = BitConverter.ToUInt16(t, 0);
                item.Value3Current = string.Format("{0:F1}℃", dischargeTemper * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            item.IsRunning = controller.IsRunning;
            if (controller.IsWarning)
            {
                item.IsWarning = true;
            }
            else
            {
                item.IsWarning = false;
            }
            item.IsConnected = true;
        }

        #region Floor Plan
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan drawing is delegated to another class's shared instance, which receives
            // the same packet.
            XProtocol.FPPProcess.FPP_SCDDC400HSNCSHV31001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        #endregion

        #region IProcessControl implements
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Starting or stopping is a single bit change at address 242, with bRun as the new
            // state; the two texts are passed along as labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)242, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
