/*
 * Adapts one eight-sensor controller model to the shared protocol interface. It turns register
 * bits into warning and status text, accumulates per-sensor min, max and average for trend logs,
 * lays those logs out in Excel and on print pages, fills the list item shown for the controller,
 * and stores the sensor names as JSON. Sensor n (0 to 7) is tied to register address 240+n, to
 * recent_data[40+n] and to bit n of recent_data[26] wherever sensors are handled. Many methods
 * read the name dictionary under the "MC8NT" key of controller.additional_List, so
 * InitAdditionalData or SetAdditionalData must have stored it first. TrendDataLogging fills
 * controller.loggingDataForStatus sample by sample until SummaryTrendData drains and clears it.
 */
using Common;
using Newtonsoft.Json.Linq;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows;
using XControls;

namespace XProtocol.ProcessProtocol
{
    class PT_MC8NT_V202 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Single shared instance. It is volatile so the unlocked first null check in Instance sees
        /// a fully published object.
        /// </summary>
        private static volatile PT_MC8NT_V202 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists, and the
        /// inner check under syncRoot keeps two racing first callers from each constructing one.
        /// </summary>
        public static PT_MC8NT_V202 Instance()
        {
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null)
                        _instance = new PT_MC8NT_V202();
                }
            }

            return _instance;
        }

        #region Write proper controlling

        /// <summary>
        /// Builds the log line for a setting written at the given register address, using the
        /// item's display name and unit. Addresses outside the listed cases return an empty string,
        /// as does address 232 with a value other than 0, 1 or 2, so callers get no text for them.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string rStr = string.Empty;

            switch (address)
            {
                // Registers 200 to 215 treat any value at or below -200 as a sentinel. For
                // example, -200 prints the localized "unused" text, while -199.9 prints the number
                // followed by its unit.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 215:
                    if (value <= -200)
                        rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Registers 216 to 223 have no sentinel and always print the value followed by the
                // unit. For example, value 5 with unit "s" gives the name, the localized "changed"
                // text, then "5s".
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                    rStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these five registers zero means off and is shown as "unused". Any nonzero
                // value, including a negative one, prints with its unit.
                case 224:
                case 225:
                case 228:
                case 229:
                case 234:
                    if (value == 0)
                        rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 232 maps 0, 1 and 2 to the x_1, x_10 and x_100 resource texts, so the
                // raw number is never shown for it.
                case 232:
                    if (value == 0)
                        rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("x_1"));
                    else if (value == 1)
                        rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("x_10"));
                    else if (value == 2)
                        rStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("x_100"));
                    break;
            }

            return rStr;
        }
        #endregion

        #region Warning
        /// <summary>
        /// Rebuilds items as the current alarm list, keyed by a fixed code: 0-7 high temperature
        /// for sensors 1-8, 8-15 low temperature, 16-23 sensor alarm, and 24 and 25 the two digital
        /// inputs. Returns the number of active alarms, or -1 when items is null. The readings in
        /// the texts come from controller.recent_data, not from data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first means a repeated call reflects only the bits set in this data, and
            // Add cannot fail on a key left over from an earlier call.
            items.Clear();

            // The cast and lookup throw if the name dictionary has not been stored under this key
            // yet, and every alarm text below starts with a sensor name from it.
            Dictionary<string, string> dic = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            // i is the byte offset of register 238 in data. Its second byte carries the
            // high-temperature bits and its first byte the low-temperature bits, with bit k
            // standing for sensor k+1.
            int i = Util.CalAddress.mGetConverterAddressPos(238);
            // Readings are stored in tenths of a degree, so recent_data[40] = 235 prints as 23.5℃
            // with the F1 format.
            if ((data[i + 1] & 0x01) > 0) items.Add(0, string.Format("{0} {1}, {2:F1}℃", dic["S1"], Res2Str("alarm_high_temper"), controller.recent_data[40] * 0.1));
            if ((data[i + 1] & 0x02) > 0) items.Add(1, string.Format("{0} {1}, {2:F1}℃", dic["S2"], Res2Str("alarm_high_temper"), controller.recent_data[41] * 0.1));
            if ((data[i + 1] & 0x04) > 0) items.Add(2, string.Format("{0} {1}, {2:F1}℃", dic["S3"], Res2Str("alarm_high_temper"), controller.recent_data[42] * 0.1));
            if ((data[i + 1] & 0x08) > 0) items.Add(3, string.Format("{0} {1}, {2:F1}℃", dic["S4"], Res2Str("alarm_high_temper"), controller.recent_data[43] * 0.1));
            if ((data[i + 1] & 0x10) > 0) items.Add(4, string.Format("{0} {1}, {2:F1}℃", dic["S5"], Res2Str("alarm_high_temper"), controller.recent_data[44] * 0.1));
            if ((data[i + 1] & 0x20) > 0) items.Add(5, string.Format("{0} {1}, {2:F1}℃", dic["S6"], Res2Str("alarm_high_temper"), controller.recent_data[45] * 0.1));
            if ((data[i + 1] & 0x40) > 0) items.Add(6, string.Format("{0} {1}, {2:F1}℃", dic["S7"], Res2Str("alarm_high_temper"), controller.recent_data[46] * 0.1));
            if ((data[i + 1] & 0x80) > 0) items.Add(7, string.Format("{0} {1}, {2:F1}℃", dic["S8"], Res2Str("alarm_high_temper"), controller.recent_data[47] * 0.1));

            // Same sensor order and readings as above, but taken from the first byte and added
            // under codes 8 to 15. A sensor with both bits set gets both a high and a low entry.
            if ((data[i] & 0x01) > 0) items.Add(8, string.Format("{0} {1}, {2:F1}℃", dic["S1"], Res2Str("alarm_low_temper"), controller.recent_data[40] * 0.1));
            if ((data[i] & 0x02) > 0) items.Add(9, string.Format("{0} {1}, {2:F1}℃", dic["S2"], Res2Str("alarm_low_temper"), controller.recent_data[41] * 0.1));
            if ((data[i] & 0x04) > 0) items.Add(10, string.Format("{0} {1}, {2:F1}℃", dic["S3"], Res2Str("alarm_low_temper"), controller.recent_data[42] * 0.1));
            if ((data[i] & 0x08) > 0) items.Add(11, string.Format("{0} {1}, {2:F1}℃", dic["S4"], Res2Str("alarm_low_temper"), controller.recent_data[43] * 0.1));
            if ((data[i] & 0x10) > 0) items.Add(12, string.Format("{0} {1}, {2:F1}℃", dic["S5"], Res2Str("alarm_low_temper"), controller.recent_data[44] * 0.1));
            if ((data[i] & 0x20) > 0) items.Add(13, string.Format("{0} {1}, {2:F1}℃", dic["S6"], Res2Str("alarm_low_temper"), controller.recent_data[45] * 0.1));
            if ((data[i] & 0x40) > 0) items.Add(14, string.Format("{0} {1}, {2:F1}℃", dic["S7"], Res2Str("alarm_low_temper"), controller.recent_data[46] * 0.1));
            if ((data[i] & 0x80) > 0) items.Add(15, string.Format("{0} {1}, {2:F1}℃", dic["S8"], Res2Str("alarm_low_temper"), controller.recent_data[47] * 0.1));

            // i is reused for register 239, whose second byte flags a fault per sensor (again bit
            // k for sensor k+1). These texts carry no reading.
            i = Util.CalAddress.mGetConverterAddressPos(239);
            if ((data[i + 1] & 0x01) > 0) items.Add(16, string.Format("{0} {1}", dic["S1"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x02) > 0) items.Add(17, string.Format("{0} {1}", dic["S2"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x04) > 0) items.Add(18, string.Format("{0} {1}", dic["S3"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x08) > 0) items.Add(19, string.Format("{0} {1}", dic["S4"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x10) > 0) items.Add(20, string.Format("{0} {1}", dic["S5"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x20) > 0) items.Add(21, string.Format("{0} {1}", dic["S6"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x40) > 0) items.Add(22, string.Format("{0} {1}", dic["S7"], Res2Str("sensor_alarm")));
            if ((data[i + 1] & 0x80) > 0) items.Add(23, string.Format("{0} {1}", dic["S8"], Res2Str("sensor_alarm")));

            // Only bits 0x40 and 0x80 of register 239's first byte become items; its other
            // first-byte bits produce no entry here.
            if ((data[i] & 0x40) > 0) items.Add(24, string.Format("DI1 {0}", Res2Str("warning")));
            if ((data[i] & 0x80) > 0) items.Add(25, string.Format("DI2 {0}", Res2Str("warning")));

            return items.Count();
        }
        #endregion

        #region Controller running
        /// <summary>
        /// Reports the run state from bit 0x01 of the second byte of register 237 in the received
        /// data. RunControl changes that same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int i = Util.CalAddress.mGetConverterAddressPos(237);

            if ((data[i + 1] & 0x01) > 0)//Run
                return true;

            return false;
        }
        #endregion

        #region Controller alarm check
        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 238's offset is
        /// nonzero. Whole bytes are tested rather than single bits, so any set bit in them counts.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int i = Util.CalAddress.mGetConverterAddressPos(238);

            if (data[i] > 0 || data[i + 1] > 0 || data[i + 2] > 0 || data[i + 3] > 0)
                return true;

            return false;
        }
        #endregion

        #region Trend logging
        /// <summary>
        /// Adds one sample to slot index of controller.loggingDataForStatus while bUse is true,
        /// keeping max, min, a running sum and a count. When bUse is false only the count is reset
        /// to 0. The old max, min and sum stay but are overwritten by the next sample, so a sensor
        /// switched off drops its partial interval.
        /// </summary>
        void StoreTrendTemporary(Controller controller, int index, double value, bool bUse)
        {
            if (bUse == true)
            {
                // The first sample of an interval seeds all three statistics, so min and max never
                // start from a stale or zero value.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;

                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    // Example: samples 20.0 then 22.5 leave max 22.5, min 20.0, sum 42.5 and count
                    // 2.
                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
        }

        /// <summary>
        /// Turns slot index into one trend entry for the register address, with max, average and
        /// min rounded to one decimal. A slot with count 0 (a sensor that was off or never sampled
        /// in this interval) adds nothing.
        /// </summary>
        void StoreTrend(Controller controller, TrendLogItems trends, ushort address, int index)
        {
            if (controller.loggingDataForStatus[index].count > 0)
            {
                double max = 0, min = 0, avg = 0;

                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);

                // The average is sum over count, rounded with Math.Round's default
                // round-half-to-even rule. For example, sum 42.5 over 2 samples gives 21.25, which
                // rounds to 21.2.
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);

                trends.AddTrendItem(address, max, avg, min, 0, false);
            }
        }

        /// <summary>
        /// Takes one sample of all eight sensors: the reading is recent_data[40+n] in tenths scaled
        /// to units, and bit n of recent_data[26] decides whether it counts. Each call adds to the
        /// running statistics until SummaryTrendData closes the interval.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            StoreTrendTemporary(controller, 0, controller.recent_data[40] * 0.1,   ((controller.recent_data[26] & 0x01) > 0));
            StoreTrendTemporary(controller, 1, controller.recent_data[41] * 0.1,   ((controller.recent_data[26] & 0x02) > 0));
            StoreTrendTemporary(controller, 2, controller.recent_data[42] * 0.1,   ((controller.recent_data[26] & 0x04) > 0));
            StoreTrendTemporary(controller, 3, controller.recent_data[43] * 0.1,   ((controller.recent_data[26] & 0x08) > 0));
            StoreTrendTemporary(controller, 4, controller.recent_data[44] * 0.1,   ((controller.recent_data[26] & 0x10) > 0));
            StoreTrendTemporary(controller, 5, controller.recent_data[45] * 0.1,   ((controller.recent_data[26] & 0x20) > 0));
            StoreTrendTemporary(controller, 6, controller.recent_data[46] * 0.1,   ((controller.recent_data[26] & 0x40) > 0));
            StoreTrendTemporary(controller, 7, controller.recent_data[47] * 0.1,   ((controller.recent_data[26] & 0x80) > 0));
        }

        /// <summary>
        /// Closes the current logging interval. Each of the eight slots becomes a trend entry for
        /// register 240+n, then the buffer is cleared and the interval start time is reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);

            StoreTrend(controller, items, 240, 0);
            StoreTrend(controller, items, 241, 1);
            StoreTrend(controller, items, 242, 2);
            StoreTrend(controller, items, 243, 3);
            StoreTrend(controller, items, 244, 4);
            StoreTrend(controller, items, 245, 5);
            StoreTrend(controller, items, 246, 6);
            StoreTrend(controller, items, 247, 7);

            // Clearing must come after all StoreTrend calls, because they read the counts and sums
            // being cleared. The new start time marks the beginning of the next interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        #endregion

        #region Daily manual printing
        /// <summary>
        /// Writes one controller's block into the daily sheet starting at column datum, then
        /// advances datum by 8 (one column per sensor) so the next controller is placed to its
        /// right. Any exception, such as a missing name dictionary or a short log array, returns
        /// false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout comes first, then the values; both take the same datum as the block's
                // first column.
                ExcelBaseLayout(worksheet, datum, controller);
                ExcelPrintData(worksheet, datum, log);

                datum += 8;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns: one trend item per sensor, named from the dictionary, tied
        /// to registers 240 to 247 and 10 wide, all grouped under the controller name. It uses the
        /// same addresses as SummaryTrendData and GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Dictionary<string, string> dic = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            Common.ExcelDraw.ExcelTrenditems[] item =
                { 
                    new Common.ExcelDraw.ExcelTrenditems(dic["S1"], 240) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S2"], 241) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S3"], 242) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S4"], 243) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S5"], 244) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S6"], 245) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S7"], 246) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(dic["S8"], 247) { horizontalWidth = 10 }
                };

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, item);
            return group;
        }

        /// <summary>
        /// Draws the empty frame for one controller. EPPlus's GetAddress takes row before column,
        /// so startCol (4) is really the title row and datum is the first of eight columns. Row 4
        /// holds the controller name merged across datum to datum+7, rows 5-6 hold one sensor name
        /// per column, and data rows follow from row 7.
        /// </summary>
        void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, Controller controller)
        {
            // A null sheet or controller draws nothing and throws nothing, so the public
            // ExcelPrintData still reports success.
            if (ws == null) return;
            if (controller == null) return;

            Dictionary<string, string> dic = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            int startCol = 4;
            int startRow;
            int endCol;
            string cell = string.Empty;

            // Here startRow holds datum+7, the last column of the title merge.
            startRow = datum + 7;//line margin : 8
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol, datum, startCol, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controller.Name);

            // Each sensor name cell merges rows 5 and 6 of one column. Column datum+k gets name
            // S(k+1), which matches the column DrawCellData fills for address 240+k.
            startRow = datum;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol+1, startRow, startCol+2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S1"]);
            
            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S2"]);

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S3"]);

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S4"]);


            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S5"]);

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S6"]);

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S7"]);

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2, startRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, dic["S8"]);



            // Outer thin border, given by the block's four corners: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT (the last data row) and columns datum to datum+7. If
            // the count were 24, the box would span rows 4 to 30.
            startRow = datum + 7;
            SetBorderAround(ws,
            OfficeOpenXml.ExcelCellBase.GetAddress(startCol, datum),
            OfficeOpenXml.ExcelCellBase.GetAddress(startCol, startRow),
            OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
            OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow),
            ExcelBorderStyle.Thin);

            // Thin top and bottom lines around the two name rows, 5 and 6, across all eight
            // columns.
            startRow = datum + 7;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, datum, startCol + 2, startRow);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Hairline right edges on the first seven columns, from row 5 down to the last data
            // row. The eighth column's right edge is the outer border.
            startRow = datum;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;

            startRow++;
            cell = OfficeOpenXml.ExcelCellBase.GetAddress(startCol + 1, startRow, startCol + 2 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Hair;
            

            // endCol is datum+7, the block's last column. The char conversion keeps the value but
            // throws OverflowException outside 0 to 65535.
            endCol = Convert.ToChar(datum + 7);
            // Hairline bottoms on data rows 7 up to the next-to-last row, across the block. The
            // last row's bottom is already the outer border, hence the count minus one.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 3 + startCol, datum, i + 3 + startCol, endCol);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Hair;
            }
        }

        /// <summary>
        /// Writes the stored averages for one address into column col, with record k going to row
        /// k+7 under its sensor name. Records with bSet false are left blank, and an address
        /// missing from logValues or mapped to null writes nothing. The array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter one throws, which the public
        /// ExcelPrintData turns into false.
        /// </summary>
        void DrawCellData(OfficeOpenXml.ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address) == true)//Temperature
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(address, out tmp))
                {
                    if (tmp != null)
                    {
                        string cell = string.Empty;
                        for (int k = 0; k < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; k++)
                        {
                            if (tmp[k].bSet)
                            {
                                cell = OfficeOpenXml.ExcelCellBase.GetAddress(k + 2 + 5, col);
                                SetExcelText(ws, cell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,tmp[k].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the eight columns from datum onward with averages for registers 240 to 247, in the
        /// same order as the names drawn by ExcelBaseLayout.
        /// </summary>
        void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col;
            string cell = string.Empty;

            col = datum;

            DrawCellData(ws, logValues, 240, col); col++;
            DrawCellData(ws, logValues, 241, col); col++;
            DrawCellData(ws, logValues, 242, col); col++;
            DrawCellData(ws, logValues, 243, col); col++;
            DrawCellData(ws, logValues, 244, col); col++;
            DrawCellData(ws, logValues, 245, col); col++;
            DrawCellData(ws, logValues, 246, col); col++;
            DrawCellData(ws, logValues, 247, col);
        }
        #endregion
        #region Trend data appender
        /// <summary>
        /// Lists the eight sensor names in order and returns 8, or -1 when items is null. Position
        /// i in the list pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null) return -1;

            items.Clear();

            Dictionary<string, string> dic = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            items.Add(dic["S1"]);
            items.Add(dic["S2"]);
            items.Add(dic["S3"]);
            items.Add(dic["S4"]);
            items.Add(dic["S5"]);
            items.Add(dic["S6"]);
            items.Add(dic["S7"]);
            items.Add(dic["S8"]);

            return items.Count();
        }

        /// <summary>
        /// Maps list positions 0-7 to registers 240-247. Any other index returns 0xffff, which is
        /// none of the trend addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xffff;

            if (index == 0)        addr = 240;
            else if (index == 1)   addr = 241;
            else if (index == 2)   addr = 242;
            else if (index == 3)   addr = 243;
            else if (index == 4)   addr = 244;
            else if (index == 5)   addr = 245;
            else if (index == 6)   addr = 246;
            else if (index == 7)   addr = 247;

            return addr;
        }
        #endregion

        #region Request hidden packet
        /// <summary>
        /// These three methods report that the controller uses no extra polling packets: a count of
        /// -1, no packet to send, and no received packet accepted.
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

        #region Print
        /// <summary>
        /// 400 px is eight columns of 50 px, the width PrintLogData gives each sensor.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Prints the controller's page: a 30 px title row starting 70 px down, a 20 px row of
        /// sensor names, a 20 px row of the localized "measure" header, then one 50 px-wide column
        /// of logged values per sensor.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70, width = GetPrintPageWidth();

            Dictionary<string, string> dic = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(dic["S1"], g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S2"], g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S3"], g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S4"], g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S5"], g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S6"], g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S7"], g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(dic["S8"], g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int org = topOffset;

            // leftOffset moves 50 px after each column while topOffset stays fixed, so every
            // column starts just below the headers. PrintLogDataItem places the values for its
            // address and page.
            PrintLogDataItem(g, 240, logValues, leftOffset, topOffset,false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 241, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 242, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 243, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 244, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 245, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 246, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 247, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion

        #region Controller Item
        /// <summary>
        /// InitializeUI runs before returning, so callers receive a view with its controls already
        /// built.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
           XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_MC8NT_V202(controller);

            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds the list item with the eight sensor names in S1 to S8 order, each followed by an
        /// empty string, with the literal 4 between S4 and S5 and three false flags at the end.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            Dictionary<string, string> dic = (Dictionary<string, string>)controller.additional_List["MC8NT"];

            return new MC8PTControllerItem(controller.ConverterID, controller.ID, controller.Name, dic["S1"], "", dic["S2"], "", dic["S3"], "", dic["S4"], "", 4, dic["S5"], "", dic["S6"], "", dic["S7"], "", dic["S8"], "", false, false, false);
        }

        /// <summary>
        /// Only items of the type created by GetControllerItem are reset for a missing reply; any
        /// other item is ignored.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            MC8PTControllerItem item1 = item as MC8PTControllerItem;
            if (item1 != null)
                item1.InitDataForNoReply();
        }

        /// <summary>
        /// Reads the 4-bit unit field at bit_shift in value. Bits 0 to 1 give ℃ and take
        /// precedence over bit 2 (bar), which takes precedence over bit 3 (V). For example, a field
        /// of 0x5 gives ℃, 0x4 gives bar, and 0 gives no unit.
        /// </summary>
        string GetSensorUnit(Controller controller, int value, int bit_shift)
        {
            int i;

            // bit_shift selects one nibble: 0, 4, 8 and 12 select sensors 1-4 from recent_data[30]
            // and sensors 5-8 from recent_data[31]. For example, 0x0421 with shift 4 gives nibble
            // 2, so ℃; with shift 8 it gives nibble 4, so bar.
            i = (value >> bit_shift) & 0x0f;
            if ((i & 0x3) > 0)//℃
                return "℃";
            else if ((i & 0x4) > 0)//bar
                return "bar";
            else if ((i & 0x8) > 0)//V
                return "V";

            return "";
        }

        /// <summary>
        /// Refreshes the list item from a received packet. For each sensor n, bit n of
        /// recent_data[26] sets whether the value is shown. The value text is written when that bit
        /// is set or when bit n of recent_data[39] is clear; otherwise it is "-". Readings come
        /// from the packet at register 240+n, not from recent_data.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item1, Controller controller, byte[] packet)
        {
            MC8PTControllerItem item = item1 as MC8PTControllerItem;
            if (item == null) return;

            byte[] bytes = new byte[2];
            short value;
            bool b;
            bool bNotUsed;
            string unit = string.Empty;

            //Sensor1
            b = (controller.recent_data[26] & 0x01) > 0;
            // bNotUsed is true when this sensor's bit in recent_data[39] is 0; together with b it
            // decides between a reading and "-".
            bNotUsed = (controller.recent_data[39] & 0x01) == 0;

            item.IsShowValue1 = b;
            // Cases: enabled shows the value; disabled with the recent_data[39] bit clear still
            // shows it; disabled with that bit set shows "-".
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[30], 0);
                // The register is read as a signed 16-bit value in tenths, so raw -55 with unit ℃
                // displays as "-5.5℃".
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 240);
                item.Value1Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value1Current = "-";

            //Sensor2
            b = (controller.recent_data[26] & 0x02) > 0;
            // Sensors 2 to 8 repeat this pattern with the next bit, register and unit nibble;
            // sensors 5 to 8 take their units from recent_data[31].
            bNotUsed = (controller.recent_data[39] & 0x02) == 0;

            item.IsShowValue2 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[30], 4);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 241);
                item.Value2Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value2Current = "-";

            //Sensor3
            b = (controller.recent_data[26] & 0x04) > 0;
            bNotUsed = (controller.recent_data[39] & 0x04) == 0;

            item.IsShowValue3 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[30], 8);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 242);
                item.Value3Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value3Current = "-";

            //Sensor4
            b = (controller.recent_data[26] & 0x08) > 0;
            bNotUsed = (controller.recent_data[39] & 0x08) == 0;

            item.IsShowValue4 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[30], 12);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 243);
                item.Value4Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value4Current = "-";

            //Sensor5
            b = (controller.recent_data[26] & 0x10) > 0;
            bNotUsed = (controller.recent_data[39] & 0x10) == 0;

            item.IsShowValue5 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[31], 0);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 244);
                item.Value5Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value5Current = "-";

            //Sensor6
            b = (controller.recent_data[26] & 0x20) > 0;
            bNotUsed = (controller.recent_data[39] & 0x20) == 0;

            item.IsShowValue6 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[31], 4);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 245);
                item.Value6Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value6Current = "-";

            //Sensor7
            b = (controller.recent_data[26] & 0x40) > 0;
            bNotUsed = (controller.recent_data[39] & 0x40) == 0;

            item.IsShowValue7 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[31], 8);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 246);
                item.Value7Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value7Current = "-";

            //Sensor8
            b = (controller.recent_data[26] & 0x80) > 0;
            bNotUsed = (controller.recent_data[39] & 0x80) == 0;

            item.IsShowValue8 = b;
            if (b || bNotUsed)
            {
                unit = GetSensorUnit(controller, controller.recent_data[31], 12);
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 247);
                item.Value8Current = string.Format("{0:F1}{1}", value * 0.1, unit);
            }
            else
                item.Value8Current = "-";

            // Run and warning flags are copied from the controller's own state rather than decoded
            // from packet, and IsConnected is always set true here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region Finding on floor plan interface
        /// <summary>
        /// Floor plan drawing is handed to the shared FPP_MC8PTV301001 instance with the same
        /// panel, controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.FPP_MC8PTV301001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Additional information
        /// <summary>
        /// Seeds placeholder names for all eight sensors under "MC8NT" and an empty stall_type.
        /// This gives the name-reading methods keys to find before any saved data is applied.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            dic.Add("S1", "Sensor1 Name");
            dic.Add("S2", "Sensor2 Name");
            dic.Add("S3", "Sensor3 Name");
            dic.Add("S4", "Sensor4 Name");
            dic.Add("S5", "Sensor5 Name");
            dic.Add("S6", "Sensor6 Name");
            dic.Add("S7", "Sensor7 Name");
            dic.Add("S8", "Sensor8 Name");

            UpdateDictionaryValue(controller.additional_List, "MC8NT", dic);

            //Stall Code
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Applies saved data by key. For "MC8NT", data must be a JSON object string containing S1
        /// to S8; a missing property makes GetValue return null, and the ToString call then throws.
        /// Keys other than the two handled here are ignored.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            if (key == "MC8NT")
            {
                JObject objects = JObject.Parse((string)data);

                Dictionary<string, string> models;

                //클러스터 정보의 Field는 추가가 되었는데 아직 할당되지 않았을 수 있으므로 추가되었는지 확인 후 신규 하거나 읽기
                if (controller.additional_List.ContainsKey(key))
                {
                    // Updating the existing dictionary in place keeps the same object in
                    // additional_List, so anything already holding it sees the new names.
                    models = (Dictionary<string, string>)controller.additional_List[key];
                    models["S1"] = objects.GetValue("S1").ToString();
                    models["S2"] = objects.GetValue("S2").ToString();
                    models["S3"] = objects.GetValue("S3").ToString();
                    models["S4"] = objects.GetValue("S4").ToString();
                    models["S5"] = objects.GetValue("S5").ToString();
                    models["S6"] = objects.GetValue("S6").ToString();
                    models["S7"] = objects.GetValue("S7").ToString();
                    models["S8"] = objects.GetValue("S8").ToString();
                }
                else
                {
                    models = new Dictionary<string, string>();
                    models.Add("S1", objects.GetValue("S1").ToString());
                    models.Add("S2", objects.GetValue("S2").ToString());
                    models.Add("S3", objects.GetValue("S3").ToString());
                    models.Add("S4", objects.GetValue("S4").ToString());
                    models.Add("S5", objects.GetValue("S5").ToString());
                    models.Add("S6", objects.GetValue("S6").ToString());
                    models.Add("S7", objects.GetValue("S7").ToString());
                    models.Add("S8", objects.GetValue("S8").ToString());
                    controller.additional_List.Add(key, models);
                }
            }
            else if (key == "stall_type")
            {
                // stall_type is stored as the object given; GetAdditionalData and ExportICTData
                // later cast it to string.
                object value = null;

                value = data;

                if (controller.additional_List.ContainsKey(key))
                    controller.additional_List[key] = value;
                else
                    controller.additional_List.Add(key, value);
            }
        }

        /// <summary>
        /// Inverse of SetAdditionalData: "MC8NT" becomes a compact JSON object with S1 to S8,
        /// stall_type is returned as stored, and a missing or unrecognized key gives an empty
        /// string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                if (key == "MC8NT")
                {
                    Dictionary<string, string> models = (Dictionary<string, string>)controller.additional_List[key];

                    JObject objects = new JObject();
                    objects.Add("S1", models["S1"]);
                    objects.Add("S2", models["S2"]);
                    objects.Add("S3", models["S3"]);
                    objects.Add("S4", models["S4"]);
                    objects.Add("S5", models["S5"]);
                    objects.Add("S6", models["S6"]);
                    objects.Add("S7", models["S7"]);
                    objects.Add("S8", models["S8"]);

                    // Formatting.None yields a single line such as {"S1":"Sensor1 Name",...},
                    // which SetAdditionalData parses back.
                    return objects.ToString(Newtonsoft.Json.Formatting.None);
                }
                else if (key == "stall_type")
                {
                    object value = controller.additional_List[key];
                    return (string)value;
                }
            }

            return string.Empty;
        }
        #endregion
        #region Proper commands (related with device controlling)
        /// <summary>
        /// Sends the run or stop change to register 237, the register CheckControllerIsRunning
        /// reads, together with the localized description and the "Run"/"Stop" labels.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 237, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        { }

        /// <summary>
        /// Produces eight ICT records, one per sensor, only while the controller is connected; when
        /// it is disconnected, list is left untouched. EQPNo is ConverterID-ID-n, with n from 1 to
        /// 8.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected == true)
            {
                ICTData data = new ICTData();

                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = string.Format("{0}-{1}-1", controller.ConverterID, controller.ID);
                // Val1 is recent_data[40] times 0.1 in the default double format, not rounded to
                // one decimal like the F1 texts elsewhere. This first record sets no Val2; records
                // 2 to 8 set it to "0".
                data.Val1 = string.Format("{0}", controller.recent_data[40] * 0.1);
                // Local time in yyyy-MM-dd HH:mm:ss format, taken separately for each record.
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // StallTypeCode is copied only when stall_type exists, and the cast throws if
                // something other than a string was stored there.
                if (controller.additional_List.ContainsKey("stall_type")) data.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data);


                // Records 2 to 8 follow the same pattern, using recent_data[41] to [47] and EQPNo
                // suffixes -2 to -8.
                ICTData data2 = new ICTData();

                data2.EQPCode = ICTData.EQPCODE.ES01;
                data2.EQPName = controller.Name;
                data2.EQPNo = string.Format("{0}-{1}-2", controller.ConverterID, controller.ID);
                data2.Val1 = string.Format("{0}", controller.recent_data[41] * 0.1);
                data2.Val2 = string.Format("{0}", "0");
                data2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data2.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data2);

                ICTData data3 = new ICTData();

                data3.EQPCode = ICTData.EQPCODE.ES01;
                data3.EQPName = controller.Name;
                data3.EQPNo = string.Format("{0}-{1}-3", controller.ConverterID, controller.ID);
                data3.Val1 = string.Format("{0}", controller.recent_data[42] * 0.1);
                data3.Val2 = string.Format("{0}", "0");
                data3.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data3.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data3);

                ICTData data4 = new ICTData();

                data4.EQPCode = ICTData.EQPCODE.ES01;
                data4.EQPName = controller.Name;
                data4.EQPNo = string.Format("{0}-{1}-4", controller.ConverterID, controller.ID);
                data4.Val1 = string.Format("{0}", controller.recent_data[43] * 0.1);
                data4.Val2 = string.Format("{0}", "0");
                data4.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data4.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data4);

                ICTData data5 = new ICTData();

                data5.EQPCode = ICTData.EQPCODE.ES01;
                data5.EQPName = controller.Name;
                data5.EQPNo = string.Format("{0}-{1}-5", controller.ConverterID, controller.ID);
                data5.Val1 = string.Format("{0}", controller.recent_data[44] * 0.1);
                data5.Val2 = string.Format("{0}", "0");
                data5.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data5.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data5);

                ICTData data6 = new ICTData();

                data6.EQPCode = ICTData.EQPCODE.ES01;
                data6.EQPName = controller.Name;
                data6.EQPNo = string.Format("{0}-{1}-6", controller.ConverterID, controller.ID);
                data6.Val1 = string.Format("{0}", controller.recent_data[45] * 0.1);
                data6.Val2 = string.Format("{0}", "0");
                data6.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data6.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data6);

                ICTData data7 = new ICTData();

                data7.EQPCode = ICTData.EQPCODE.ES01;
                data7.EQPName = controller.Name;
                data7.EQPNo = string.Format("{0}-{1}-7", controller.ConverterID, controller.ID);
                data7.Val1 = string.Format("{0}", controller.recent_data[46] * 0.1);
                data7.Val2 = string.Format("{0}", "0");
                data7.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data7.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data7);


                ICTData data8 = new ICTData();

                data8.EQPCode = ICTData.EQPCODE.ES01;
                data8.EQPName = controller.Name;
                data8.EQPNo = string.Format("{0}-{1}-8", controller.ConverterID, controller.ID);
                data8.Val1 = string.Format("{0}", controller.recent_data[47] * 0.1);
                data8.Val2 = string.Format("{0}", "0");
                data8.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) data8.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(data8);
            }
        }
        #endregion
    }
}
