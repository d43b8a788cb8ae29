/*
 * Implements the protocol handling for one controller type. It reads alarm, run and warning bits
 * from received packet bytes, which it locates through CalAddress. It keeps running temperature
 * and humidity statistics, which SummaryTrendData turns into trend items for addresses 258 and
 * 259. It also writes logged values to Excel sheets and printed pages. All per-controller state
 * lives on the Controller object, so TrendDataLogging must run for each sample before
 * SummaryTrendData reads and clears that buffer. Excel, print and trend output all share one
 * four-column layout: setting and measured value for temperature, then the same for humidity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using Util;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using XProtocol.DetailView;

using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    //기종에서 사용하는 Protocol을 정의한다.
    public class PT_AirConNSC3H4HU2_BRINEBEX_V320 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Shared instance, created lazily by Instance(); volatile so a thread outside the lock
        /// sees a fully built object once the field is non-null.
        /// </summary>
        private static volatile PT_AirConNSC3H4HU2_BRINEBEX_V320 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to serialize the first creation.
        /// </summary>
        private static object syncRoot = new Object();

        #region 기본 프로토콜 설정
        /// <summary>
        /// Double-checked locking: the unlocked check keeps later calls cheap, and the second check
        /// inside the lock stops two threads that both saw null from creating two instances.
        /// </summary>
        public static PT_AirConNSC3H4HU2_BRINEBEX_V320 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConNSC3H4HU2_BRINEBEX_V320();
                }
            }
            return _instance;
        }
        #endregion

        #region Warning Check
        /// <summary>
        /// Fills items with one localized message per set alarm bit and returns how many were
        /// added, or -1 when items is null; data itself is not null-checked. Keys 0 to 13 are fixed
        /// per bit, so a caller can identify an alarm by key. For example, if the byte after
        /// address 238's position is 0x05, keys 0 and 2 are added.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so messages from an earlier packet never remain; an empty result means
            // no mapped bit is set.
            items.Clear();
            // Keys 0 to 6 come from bits 0x01 to 0x40 of the byte after this position. Keys 7 and
            // 8 come from bits 0x02 and 0x04 of the byte at the position itself.
            int uIdx = CalAddress.mGetConverterAddressPos(238);
            // 송풍기
            if ((data[uIdx + 1] & 0x01) > 0)
                items.Add(0, Res2Str("air_blower_alarm"));
            // Compressor alarms use the same byte as the blower bit, at the next bit values (0x02
            // and 0x04).
            if ((data[uIdx + 1] & 0x02) > 0)
                items.Add(1, Res2Str("comp1_alarm"));
            if ((data[uIdx + 1] & 0x04) > 0)
                items.Add(2, Res2Str("comp2_alarm"));
            // 온도센서 이상
            if ((data[uIdx + 1] & 0x08) > 0)
                items.Add(3, Res2Str("temper_sensor_alarm"));
            // 습도센서 이상
            if ((data[uIdx + 1] & 0x10) > 0)
                items.Add(4, Res2Str("humi_sensor_alarm"));
            // 가습기 이상
            if ((data[uIdx + 1] & 0x20) > 0)
                items.Add(5, Res2Str("humidifier_alarm"));
            // 누수
            if ((data[uIdx + 1] & 0x40) > 0)
                items.Add(6, Res2Str("wl"));
            // 과열 : 0x02
            if ((data[uIdx] & 0x02) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));
            // COMP3 : 0x04
            if ((data[uIdx] & 0x04) > 0)
                items.Add(8, Res2Str("comp3_alarm"));

            // The +1 selects the second byte of address 237's position; its bits 0x01 to 0x10 map
            // to keys 9 to 13.
            uIdx = CalAddress.mGetConverterAddressPos(237) + 1;
            if ((data[uIdx] & 0x01) > 0)
                items.Add(9, Res2Str("heater_alarm"));
            // 과전류 : 0x02
            if ((data[uIdx] & 0x02) > 0)
                items.Add(10, Res2Str("current_shortage"));
            // 배수확인3 : 0x04
            if ((data[uIdx] & 0x04) > 0)
                items.Add(11, Res2Str("drain_check_3"));
            // 가습기 과전류 : 0x08
            if ((data[uIdx] & 0x08) > 0)
                items.Add(12, Res2Str("humidifier_overcurrent"));
            // Bit 0x10 is the last bit mapped from this byte, so any higher bit here adds no
            // message.
            if ((data[uIdx] & 0x10) > 0)
                items.Add(13, Res2Str("water_supply_alarm"));

            // Each bit adds at most one key and the dictionary was cleared, so this equals the
            // number of distinct alarms found.
            return items.Count();
        }
        #endregion

        #region 운전 상태 확인
        /// <summary>
        /// Reports running when bit 0x01 of the byte after address 236's position is set;
        /// RunControl writes to the same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only the second byte of the address is examined; the other bits of that byte are
            // ignored.
            int uIdx = CalAddress.mGetConverterAddressPos(236) + 1;
            if ((data[uIdx] & 0x01) > 0)
                return true;

            return false;
        }
        #endregion

        #region 경보 상태 확인
        /// <summary>
        /// Unlike CheckWarningData, this tests whole bytes. Any nonzero bit in the four bytes
        /// starting at address 237's position counts as a warning, including bits that have no
        /// message.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int uIdx = CalAddress.mGetConverterAddressPos(237);

            if (data[uIdx] > 0 || data[uIdx + 1] > 0 || data[uIdx + 2] > 0 || data[uIdx + 3] > 0)
                return true;

            return false;
        }
        #endregion

        #region Logging
        /// <summary>
        /// Folds the current temperature and humidity readings into slots 0 and 1 of the
        /// controller's logging buffer as running max, min, sum and count. SummaryTrendData later
        /// turns them into summary figures.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw readings are in tenths, so a raw value of 235 is logged as 23.5.
            double value = (double)(controller.recent_data[58] * 0.1);
            //온도
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // With no samples yet, the first value seeds max, min and sum; comparing against
                // leftover values would give a wrong range.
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

                // The sum is kept instead of an average so SummaryTrendData can divide by the
                // final count once.
                controller.loggingDataForStatus[0].sum += value;
            }
            // Incremented on both branches, so count always equals the number of values in the
            // sum.
            controller.loggingDataForStatus[0].count++;

            // Humidity repeats the temperature logic in slot 1, using the same 0.1 scale.
            value = (double)(controller.recent_data[59] * 0.1);
            //습도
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

        /// <summary>
        /// Turns the accumulated statistics into trend items rounded to one decimal place, then
        /// clears the buffer and restarts the logging period. For example, a sum of 70.5 over count
        /// 3 gives an average of 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0d;
            double min = 0d;
            double avg = 0d;

            TrendLogItems summaryLogItems = new TrendLogItems(controller);

            // Skipping a slot with count zero avoids dividing by zero; that item is then absent
            // from the result.
            if (controller.loggingDataForStatus[0].count > 0)       //온도
            {
                max = (double)controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Address 258 keys the temperature trend, matching GetTrendDataItemAddress index
                // 0. The current value is passed separately, scaled by 0.1 from its raw reading.
                summaryLogItems.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)       //습도
            {
                max = (double)controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = (double)controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Address 259 keys the humidity trend, matching GetTrendDataItemAddress index 1.
                summaryLogItems.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            // Cleared only after both slots are read; clearing earlier would return empty
            // statistics.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period, which begins with an empty buffer.
            controller.first_data_logging_time = DateTime.Now;
            return summaryLogItems;
        }
        #endregion

        #region Excel 출력관련
        /// <summary>
        /// Writes one controller's block, headers and then values, and advances datum by 4 only on
        /// success. A failure anywhere returns false and leaves datum unchanged, so the next block
        /// reuses the same columns.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // Each controller occupies four columns (temperature setting and measure, humidity
                // setting and measure), so datum moves to the next free column.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same four trend columns for the export template: setting and measured
        /// series for address 258, then for address 259.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelDraw.ExcelTrendGroup excelTrendGroup = new ExcelDraw.ExcelTrendGroup(controllerName,
                    new ExcelDraw.ExcelTrenditems(
                        Res2Str("temper"),
                           new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 258, true),
                           new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 258, false)),
                    new ExcelDraw.ExcelTrenditems(
                        Res2Str("humi"),
                           new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 259, true),
                           new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 259, false)));

            return excelTrendGroup;
        }

        /// <summary>
        /// EPPlus GetAddress takes row before column, so datum is the block's first column and nRow
        /// actually holds column numbers. Row 4 carries the controller name, row 5 the two group
        /// titles, row 6 the setting/measure headings, and data starts at row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int nRow = 0;
            string addr = "";

            nRow = datum + 3;
            // Row 4 is merged across the block's four columns, datum to datum+3, for the
            // controller name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            nRow = datum;
            ++nRow;
            // Row 5, columns datum and datum+1, merged for the temperature title.
            addr = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            ++nRow;
            // Arguments are evaluated left to right, so this spans columns datum+2 to datum+3 and
            // leaves nRow at datum+3.
            addr = ExcelCellBase.GetAddress(5, nRow, 5, ++nRow);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10.0f, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            nRow = datum;
            // Row 6 headings alternate setting and measure across the four columns; each column is
            // given a width of 6.63.
            addr = ExcelCellBase.GetAddress(6, nRow);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // nRow is a column number here, so this sets the width of the column just labelled.
            ws.Column(nRow).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRow).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, ++nRow);
            SetExcelText(ws, addr, 9.0f, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;


            nRow = datum + 3;
            // Thin outline around the whole block, from row 4 to the last data row at 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, nRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow),
                ExcelBorderStyle.Thin);

            nRow = datum + 3;
            addr = ExcelCellBase.GetAddress(5, datum, 5, nRow);
            // Thin lines above and below the group titles in row 5 across all four columns.
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            nRow += 3;
            addr = ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nRow = datum;
            // Both ++nRow run in argument order, so this covers columns datum+1 to datum+2 from
            // row 6 to the last data row. Their dotted sides separate setting from measure.
            addr = ExcelCellBase.GetAddress(6, ++nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++nRow);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            nRow = datum;
            ++nRow;
            // A thin right border on column datum+1, from row 5 to the last row, separates the
            // temperature pair from the humidity pair.
            addr = ExcelCellBase.GetAddress(5, nRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nRow = datum + 3;
            // Dotted lines under every data row except the last, whose bottom edge already comes
            // from the outline.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); ++i)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nRow);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged values into the block that ExcelBaseLayout drew. Record i goes to row i+7,
        /// with its guide value in the setting column and its avg in the measure column. Records
        /// without bSet stay blank. Each array present must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int nRow = 0;
            string addr = "";

            nRow = datum;
            // nRow is the column right after datum, the temperature measure column.
            ++nRow;

            if (logValues.ContainsKey(258))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(258, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (log[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, nRow);
                                SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifts to the humidity pair, columns datum+2 and datum+3. This only changes the
            // local copy, and the caller advances its own datum.
            datum += 2;
            nRow = datum + 1;
            if (logValues.ContainsKey(259))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(259, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (log[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, nRow);
                                SetExcelText(ws, addr, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, log[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Trend
        /// <summary>
        /// Returns 2 after filling the item names. The list order must match
        /// GetTrendDataItemAddress, so position 0 is temperature and position 1 is humidity.
        /// Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index other than 0 or 1, so callers can detect an unknown
            // item.
            ushort address = 0xffff;

            switch (index)
            {
                case 0:
                    address = 258;
                    break;
                case 1:
                    address = 259;
                    break;
            }
            return address;
        }
        #endregion

        #region Detail View
        #region 자동제어 상태
        /// <summary>
        /// Builds the log text for a changed setting at the given address, picking the value
        /// wording by address. Addresses not listed return an empty string, which callers can treat
        /// as nothing to report.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControllingStr = string.Empty;

            switch (address)
            {
                // These addresses show the plain value followed by its unit, for example "name
                // changed : 23.5℃" when the unit is ℃.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
                case 207:
                case 208:
                case 210:
                case 211:
                case 220:
                case 221:
                case 222:
                case 223:
                case 234:
                    strControllingStr = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"),
                        value, itemUnit);
                    break;
                // The value is chosen by code: 0 maps to 220V, 1 to 380V, and any other value to
                // 440V.
                case 209:
               		strControllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        value == 0d ? "220V" : (value == 1d ? "380V" : "440V"));
                    break;
                // A value of 0 is shown as the localized unused text instead of a number.
                case 212:
                case 213:
                case 214:
                    
                    if (value == 0d)
                        strControllingStr = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("unused"));
                    else
                        strControllingStr = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"),
                            value, itemUnit);
                    break;
                // Code 0 selects the electrode text; any other value selects the heat_type text.
                case 215:
                    strControllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                        value == 0d ? Res2Str("electrode") : Res2Str("heat_type"));
                    break;
                // 0 shows Off, 4 shows the proportion text, and other values show a step count,
                // for example 2 shows 2 followed by the step text.
                case 216:
                case 217:
                    if (value == 0d)
                        strControllingStr = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 4d)
                        strControllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("proportion"));
                    else
                        strControllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                            value, Res2Str("step"));
                    break;
                // Same as 216 and 217, except that 5 is the value shown as proportion.
                case 218:
                    if (value == 0d)
                        strControllingStr = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 5d)
                        strControllingStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"),
                            Res2Str("proportion"));
                    else
                        strControllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                            value, Res2Str("step"));
                    break;
                // Shows Off for 0 and otherwise a step count; this address has no proportion
                // value.
                case 219:
                    if (value == 0d)
                        strControllingStr = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else
                        strControllingStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"),
                            value, Res2Str("step"));
                    break;
            }
            return strControllingStr;
        }
        #endregion

        #region Polling 사용여부
        /// <summary>
        /// These three members report that the protocol defines no polling frames: a count of -1,
        /// no frame data, and CheckRecvData rejects every packet.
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
        #endregion

        #region Printing
        /// <summary>
        /// 200 equals the four 50-wide columns PrintLogData draws, so the page width and the drawn
        /// table stay in step.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        /// <summary>
        /// PageNo is treated as one-based: the last page prints
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows, and each page starts at record (PageNo-1)
        /// * DAILY_REPORT_RECORD_COUNT_PER_PAGE. Filled cells show guide and avg; unset records or
        /// missing series are drawn as empty boxes.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nTop = 70;
            int nWidth = GetPrintPageWidth();
            int PrintCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // Compared before the decrement below, so this test uses the one-based page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                PrintCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a zero-based offset; page 0 is left as 0 so the index never goes
            // negative.
            if (PageNo != 0)
                PageNo--;
            
            //Draw the first line
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTop, nWidth, 30, mSFAlignmentCenter);
            // The title takes 30 units, then the group and heading rows take 20 each, so data
            // starts at 140.
            nTop += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nTop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, nTop, 100, 20, mSFAlignmentCenter);
            nTop += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, nTop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, nTop, 50, 20, mSFAlignmentCenter);
            nTop += 20;


            // Saved so the humidity columns start at the same height as the temperature columns
            // drawn first.
            int newTop = nTop;
            //Print Temperature
            if (logValues.ContainsKey(258))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(258, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < PrintCount; ++i)
                        {
                            // Record index for this page, for example page 2 row 0 reads record
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (log[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(log[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, nTop, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, nTop, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Empty cells still get their border so the grid stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, nTop, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, nTop, 50, 20);
                            }
                            nTop += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature log, empty boxes keep the page layout the same as a filled
                // page.
                for (int i = 0; i < PrintCount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, nTop, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, nTop, 50, 20);
                    nTop += 20;
                }
            }

            //Humidity
            nTop = newTop;
            // Humidity uses the same indexing as temperature, offset 100 units right into the
            // third and fourth columns.
            if (logValues.ContainsKey(259))
            {
                LogValue[] log = null;
                if (logValues.TryGetValue(259, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < PrintCount; ++i)
                        {
                            if (log[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(log[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, nTop, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(log[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, nTop, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, nTop, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, nTop, 50, 20);
                            }
                            nTop += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < PrintCount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, nTop, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, nTop, 50, 20);
                    nTop += 20;
                }
            }
        }
        #endregion

        #region ControllerItem
        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive a ready-to-show view.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView baseDetailView = new XProtocol.DetailView.DV_AirConNSC3H4HU2_BRINEBEX_V320(controller);
            baseDetailView.InitializeUI();
            return baseDetailView;
        }


        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts with "-℃" and "-%" as value placeholders; UpdateUIForControllerItem replaces
            // them when a packet arrives.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-℃",
                Res2Str("humi"), "-%",
                "", "","","",
                2,false,false,false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Resets the item's data for a missed reply; UpdateUIForControllerItem sets
            // IsConnected back to true on the next packet.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] byteData = new byte[2];
            Int16 i16Value = 0;
            // Addresses are read as signed 16-bit values, so negative readings show correctly; a
            // raw value of 235 shows as "23.5℃".
            i16Value = CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = string.Format("{0:F1}℃", (double)(i16Value * 0.1));
            i16Value = CalAddress.mGetConverterAddrToInt16(packet, 259);
            item.Value2Current = string.Format("{0:F1}%", (double)(i16Value * 0.1));

            // Run and warning flags are copied from the controller as they stand, not recomputed
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Receiving a packet implies a reply, so the item is marked connected.
            item.IsConnected = true;

        }
        #endregion

        #region FloorPlanPanel
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared BaseFPPProcess instance with the same
            // controller and packet.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel,controller, packet);
        }
        #endregion

        #region 제어
        public void RunControl(Controller controller, bool bRun)
        {
            // Changes address 236, the address CheckControllerIsRunning reads, passing 1 and bRun.
            // The localized run_handling text and the words Run and Stop go to XProtocolManager.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion

    }
}
