/*
 * Interprets status packets for one air-conditioner controller model and turns them into alarm
 * lists, run and warning flags, trend summaries, Excel blocks and printed pages. TrendDataLogging
 * is called repeatedly to fold temperature and humidity samples into the controller's two logging
 * buffers. SummaryTrendData then turns those buffers into trend items, clears them and starts a
 * new window. The ids 258 and 259 used for those trend items equal the trend addresses 0x0102 and
 * 0x0103, and the Excel and print code reads the same ids as keys of the log dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Common;
using XControls;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

using Newtonsoft.Json;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirConDefrostV301 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Created on the first call to Instance and returned by every later call.
        /// </summary>
        private static PT_AirConDefrostV301 _instance = null;

        public static PT_AirConDefrostV301 Instance()
        {
            if (_instance == null)
                _instance = new PT_AirConDefrostV301();

            return _instance;
        }

        /// <summary>
        /// Maps single bits of status bytes 78, 77 and 80 to fixed ids 0 to 15, and the 0x40 bit of
        /// byte 76 to id 100. Returns how many messages were added, or -1 when items is null.
        /// Example: data[78] = 0x05 gives ids 0 and 2, so the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first drops entries from an earlier call, and it keeps Dictionary.Add from
            // throwing on keys that are already present.
            items.Clear();

            if ((data[78] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            if((data[78] & 0x02) > 0)
                items.Add(1, Res2Str("comp1_alarm"));
            if((data[78] & 0x04) > 0)
                items.Add(2, Res2Str("comp2_alarm"));
            if((data[78] & 0x08) > 0)
                items.Add(3, Res2Str("temper_sensor_alarm"));
            if((data[78] & 0x10) > 0)
                items.Add(4, Res2Str("humi_sensor_alarm"));
            if((data[78] & 0x20) > 0)
                items.Add(5, Res2Str("humidifier_alarm"));
            if((data[78] & 0x40) > 0)
                items.Add(6, Res2Str("wl2_alarm"));
            if((data[77] & 0x01) > 0)
                items.Add(7, Res2Str("filter_alarm"));
            if((data[77] & 0x02) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if((data[77] & 0x04) > 0)
                items.Add(9, Res2Str("defrost_alarm"));
            if((data[80] & 0x01) > 0)
                items.Add(10, Res2Str("heater_alarm"));
            if((data[80] & 0x02) > 0)
                items.Add(11, Res2Str("current_shortage"));
            if((data[80] & 0x04) > 0)
                items.Add(12, Res2Str("drain_check"));
            if((data[80] & 0x08) > 0)
                items.Add(13, Res2Str("overcurrent"));
            if((data[80] & 0x10) > 0)
                items.Add(14, Res2Str("water_supply_alarm"));
            if((data[80] & 0x40) > 0)
                items.Add(15, Res2Str("water_shortage_check"));

            // Test mode is kept apart from the alarm ids, under 100. It comes from byte 76, whose
            // 0x01 bit is the run flag read by CheckControllerIsRunning.
            if((data[76] & 0x40) > 0)
                items.Add(100, Res2Str("test_mode"));

            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 76 decides the run state; the other bits of that byte are ignored
            // here.
            if((data[76] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte from 77 to 80 counts as a warning, whether or not CheckWarningData
            // has a message for that bit. Example: only data[79] = 0x01 gives true here, while
            // CheckWarningData returns 0.
            if (data[77] > 0 || data[78] > 0 || data[79] > 0 || data[80] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each buffer: buffer 0 gets recent_data[58] and buffer 1 gets
        /// recent_data[59], both scaled by 0.1 (raw 235 becomes 23.5). SummaryTrendData reads these
        /// buffers later.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // 온도 
            double value = controller.recent_data[58] * 0.1;

            // A zero count means no sample has been taken in this window. The first value seeds
            // max, min and sum, so they are never compared with whatever the buffer held before.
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
            // The count is raised on both branches, so after n calls it equals n and
            // SummaryTrendData can divide sum by it.
            controller.loggingDataForStatus[0].count++;

            // 습도
            value = controller.recent_data[59] * 0.1;

            // Same steps as for buffer 0, applied to the humidity buffer.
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
        /// Rounds max, min and mean to one decimal for each buffer that has samples. Example:
        /// samples 23.5, 24.0 and 24.6 give a sum of 72.1 and a mean of 24.033, stored as 24.0. A
        /// buffer with no samples adds no item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // This count check comes before the division, so the average is never computed with a
            // count of zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // 258 equals 0x0102, the temperature address in GetTrendDataItemAddress and
                // ExcelExportTemplate. The fifth argument is the current recent_data[0] scaled by
                // 0.1, not a buffered value.
                items.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // 259 equals 0x0103, the humidity trend address.
                items.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // The buffers are reset even when no item was added, so each summary covers only the
            // samples taken since the previous one.
            controller.ClearLoggingBuffer();
            // Marks the start of the new logging window that later TrendDataLogging calls will
            // fill.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the header with ExcelBaseLayout, then the values, starting at column datum. On
        /// success datum moves 4 columns to the right, so the next controller's block starts just
        /// after this one. Any exception, for example a log array shorter than the report, returns
        /// false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // The block is four columns wide: temperature setting and measure, then humidity
                // setting and measure.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Builds two groups, temperature and humidity. Within a group both entries share one
        /// address, 0x0102 or 0x0103, and differ only in their label and boolean flag.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string strTrendGroupTitle;
            ExcelDraw.ExcelTrenditems[] trendItems;
            ExcelDraw.ExcelTrendGroup trendGroup;

            strTrendGroupTitle = controller.Name;
            trendItems = new ExcelDraw.ExcelTrenditems[2];

            trendItems[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new ExcelDraw.ExcelTrenditem[] { 
				        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x0102, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x0102, false)
                });

            trendItems[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                new ExcelDraw.ExcelTrenditem[] { 
				        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x0103, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x0103, false)
                });

            trendGroup = new ExcelDraw.ExcelTrendGroup(strTrendGroupTitle, trendItems);

            return trendGroup;
        }

        /// <summary>
        /// Lays out rows 4 to 6 as the header and draws borders down to the last data row, 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. Example with datum = 2: the name is merged over B4:E4,
        /// temperature over B5:C5, humidity over D5:E5, and the four labels go in B6 to E6.
        /// </summary>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            
            int col = 0;
            string address = string.Empty;

            col = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            col++;
            // The start column is datum and the end column is datum + 1, so temperature spans two
            // cells.
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            col++;
            // C# evaluates arguments left to right, so the start uses col (datum + 2) and ++col
            // then makes the end datum + 3.
            address = ExcelCellBase.GetAddress(5, col, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));

            col = datum;
            address = ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 9;
            // Each ++col moves one column right, giving the label order setting, measure, setting,
            // measure. Each of these columns is set to width 9.
            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 9;
            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 9;
            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 9;
 
            col = datum + 3;
            // Outer thin frame around the whole block, from the name row down to the last data
            // row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thin);

            col = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            // Both ++col run in argument order, so the range runs from datum + 1 to datum + 2.
            // Hair lines go on the left and right of those two inner columns, from row 6 down.
            address = ExcelCellBase.GetAddress(6, ++col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++col);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Hair;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Hair;

            col = datum;
            col++;
            // This thin right edge on column datum + 1 separates the temperature half from the
            // humidity half. It must come after the hair lines above, because those also set the
            // right edge of this column and would otherwise replace it.
            address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum + 3;
            // The loop stops one row short. The hair bottoms cover rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, and the outer frame draws the last row's bottom.
            for(int i=0; i<DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                address = ExcelCellBase.GetAddress(i+7, datum, i+7, col);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Hair;
            }
        }

        /// <summary>
        /// Writes record i to row i + 7, with guide under "setting" and avg under "measure". Key
        /// 258 fills columns datum and datum + 1, and key 259 fills datum + 2 and datum + 3.
        /// Records with bSet false stay blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, or indexing throws and the public caller
        /// returns false.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int index = 0;
            string address = string.Empty;

            index = datum;
            index++;

            LogValue[] data;
            if (logValues.ContainsKey(258))
            {
                data = null;


                if (logValues.TryGetValue(258, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a value parameter, so moving it to the humidity columns does not change the
            // caller's copy.
            datum += 2;
            index = datum + 1;

            if (logValues.ContainsKey(259))
            {
                data = null;

                if (logValues.TryGetValue(259, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names are added in the same order as the indexes 0 and 1 of GetTrendDataItemAddress.
        /// Returns 2, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 or 1.
            ushort address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = 0x0102;
                    break;

                case 1:
                    address = 0x0103;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Formats a "changed" message for a setting written at address. Addresses not listed below
        /// return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 0x00C8:
                case 0x00C9:
                case 0x00CA:
                case 0x00CB:
                case 0x00CC:					// 제어접점폭온도
                case 0x00CE:					// 압축기가동
                case 0x00CF:					// 가습기가동
                case 0x00D0:					// 제습기가동
                case 0x00D2:					// 전기히터가동온도
                case 0x00D3:					// 가습기가동습도
                case 0x00D4:					// 제습기가동시간
                case 0x00D5:					// 제습기정지시간
                case 0x00D6:					// 저온시결빙지연시간
                case 0x00DC:					// 고압측고온저온도
                case 0x00DD:					// 고압측고온폭온도
                case 0x00DE:					// 고압측고온출력정지온도
                case 0x00DF:					// 고압측고온출력정지동작지연시간
                case 0x00EA:					// 이상온도설정
                    // Plain numeric settings print the value followed by the unit. This format has
                    // two spaces before the "changed" text.
                    result = $"{itemName}  {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                case 0x00D1:
                    // 0 shows 220V, 1 shows 380V, and every other value shows 440V.
                    result = $"{itemName} {Res2Str("changed")} : {(value == 0 ? "220V" : (value == 1 ? "380V" : "440V"))}";
                    break;

                // Values 0 to 3 each pick a word. Any other value leaves result empty, so the
                // message ends with ": ".
                case 0x00D7:
                    if (value == 0)
                        result = "OFF";
                    else if (value == 1)
                        result = Res2Str("electrode");
                    else if(value == 2)
                        result = Res2Str("heat_type");
                    else if (value == 3)
                        result = Res2Str("proportion");

                    result = $"{itemName} {Res2Str("changed")} : {result}";
                    break;

                case 0x00D8:					// 습도
                case 0x00D9:					// 습도
                    // 1 and 2 print as a step count, 0 as unused, 3 as proportion. Values such as
                    // 1.5 also pass the step test, and values above 3 return an empty string.
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value > 0 && value < 3)
                        result = $"{itemName} {Res2Str("changed")} : {value} {Res2Str("step")}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("proportion")}";
                    break;

                case 0x00DA:					// 습도
                    // Here steps run from 1 to 5 and proportion is 6.
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value > 0 && value < 6)
                        result = $"{itemName} {Res2Str("changed")} : {value} {Res2Str("step")}";
                    else if (value == 6)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("proportion")}";
                    break;

                case 0x00DB:					// 습도
                    // Only 1 is a step and 6 is proportion, so values 2 to 5 return an empty
                    // string.
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {value} {Res2Str("step")}";
                    else if (value == 6)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("proportion")}";
                    break;
            }

            return result;
        }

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

        public int GetPrintPageWidth()
        {
            // 200 matches the two 100-wide columns that PrintLogData draws from leftOffset.
            return 200;
        }

        /// <summary>
        /// Draws the name (30 high), the group row and the label row (20 each), then one 20-high
        /// row per record. PageNo arrives 1-based and is turned into a 0-based record offset.
        /// Example: PageNo 2 becomes 1, so records DAILY_REPORT_RECORD_COUNT_PER_PAGE onward are
        /// drawn. PageNo 0 is treated as the first page.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int pos = 70;
            int width = GetPrintPageWidth();
            int numData = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last-page check uses the page number before it is decremented.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                numData = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, pos, width, 30, mSFAlignmentCenter);
            pos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, pos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, pos, 100, 20, mSFAlignmentCenter);
            pos += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, pos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, pos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, pos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, pos, 50, 20, mSFAlignmentCenter);
            pos += 20;

            // Saved so the humidity column starts on the same row as the temperature column.
            int tempPos = pos;
            LogValue[] data;
            if (logValues.ContainsKey(258))
            {
                data = null;
                if (logValues.TryGetValue(258, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < numData; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, pos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, pos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records that are not set still get empty boxes, so the grid
                                // stays the same on every page.
                                g.DrawRectangle(Pens.Black, leftOffset, pos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, pos, 50, 20);
                            }
                            pos += 20;
                        }
                    }
                }
            }

            pos = tempPos;
            if (logValues.ContainsKey(259))
            {
                data = null;
                if (logValues.TryGetValue(259, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < numData; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, pos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, pos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Empty boxes in the humidity columns at offsets 100 and 150.
                                g.DrawRectangle(Pens.Black, leftOffset + 100, pos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, pos, 50, 20);
                            }
                            pos += 20;
                        }
                    }
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is run before the view is returned, so callers get a view that is
            // already set up.
            BaseDetailView detail = new DV_AirConDefrostV301(controller, controller.Name);
            detail.InitializeUI();
            return detail;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Only this protocol key passes one more trailing false to the ControllerItem
            // constructor. The same key turns on the defrost flag in UpdateUIForControllerItem.
            if (controller.ProtocolKey.Equals("ACDDC400RDFOV302001"))
            {
                return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃",
                    Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false, false);
            }
            else
            {
                return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃",
                    Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
            }
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // BitConverter uses machine byte order. On little-endian hardware buff[1] is the high
            // byte, so packet[119] is read as the high byte and packet[120] as the low byte.
            // Example: 0x00, 0xEB gives 235, shown as "23.5℃". 0xFF, 0xF6 gives -10, shown as
            // "-1.0℃".
            byte[] buff = new byte[2];

            buff[0] = packet[120];
            buff[1] = packet[119];
            var val = BitConverter.ToInt16(buff, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);   // temp

            // Humidity is read the same way from packet[121] (high byte) and packet[122] (low
            // byte).
            buff[0] = packet[122];
            buff[1] = packet[121];
            val = BitConverter.ToInt16(buff, 0);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);   // humi

            if (controller.ProtocolKey.Equals("ACDDC400RDFOV302001"))
            {
                // The defrost flag is bit 0x0400 of the 16-bit value read at offset 236. Only the
                // protocol key checked here uses it.
                ushort temp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 236);
                item.IsDefrosting = (temp & 0x0400) > 0;
            }

            // The running and warning flags come from the controller's stored state, not from this
            // packet, and receiving a packet marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan panels are handed to the shared processor, which receives the same
            // controller and packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through the shared manager's ChangeBit, with address 236, value 1,
            // the requested state and the labels "Run" and "Stop".
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
