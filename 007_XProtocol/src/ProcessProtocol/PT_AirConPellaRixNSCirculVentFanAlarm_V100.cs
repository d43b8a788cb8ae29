/*
 * Turns a climate controller's raw register buffer and sampled readings into alarm lists, running
 * and warning flags, list-item text, trend summaries, Excel blocks, printed pages and change-log
 * messages. Two readings, recent_data[69] and recent_data[70] scaled by 0.1, flow through the code
 * as trend addresses 269 and 270. TrendDataLogging is called repeatedly to add samples to
 * loggingDataForStatus slots 0 and 1. SummaryTrendData then reads those slots and empties them
 * through ClearLoggingBuffer, so samples must be logged before each summary. The public
 * ExcelPrintData draws the layout, fills the log values and then moves the caller's column cursor
 * on by four.
 */
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance serves every controller of this type; per-controller state lives only on
    /// the Controller passed to each method.
    /// </summary>
    public class PT_AirConPellaRixNSCirculVentFanAlarm_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton GOF pattern
        /// <summary>
        /// Filled lazily by Instance. It is volatile so that a thread which sees it non-null
        /// outside the lock also sees the finished object.
        /// </summary>
        private static volatile PT_AirConPellaRixNSCirculVentFanAlarm_V100 _instance = null;

        /// <summary>
        /// Lock object that guards only the first creation in Instance.
        /// </summary>
        private static object syncRoot = new object();

        public PT_AirConPellaRixNSCirculVentFanAlarm_V100()
        {

        }

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_AirConPellaRixNSCirculVentFanAlarm_V100 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConPellaRixNSCirculVentFanAlarm_V100();
                }

            return _instance;
        }
        #endregion

        /// <summary>
        /// Returns -1 when items is null. Otherwise returns the number of alarm entries found,
        /// where 0 means no listed bit is set. Keys run 0 to 19 in check order, not by bit
        /// position, because bit 0x20 of the first byte is skipped. Example at register 256:
        /// data[pos+1] = 0x41 and data[pos+0] = 0x02 give keys 0 (air_blow_alarm), 5
        /// (alarm_low_temper) and 8 (high_humi_alarm), and the method returns 3.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            int pos = 0;
            if (items == null)
                return -1;

            // Dictionary.Add throws on a duplicate key, so a reused dictionary must be emptied
            // before the fixed keys are added again.
            items.Clear();

            // In each register the byte at pos+1 holds the first eight flags and the byte at pos+0
            // holds the rest.
            pos = CalAddress.mGetConverterAddressPos(256);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("temper_sensor_alarm"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("humi_sensor_alarm"));
            // 0x20은 예비
            if ((data[pos + 1] & 0x40) > 0) items.Add(5, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(6, Res2Str("alarm_high_temper"));
            if ((data[pos + 0] & 0x01) > 0) items.Add(7, Res2Str("low_humi_alarm"));
            if ((data[pos + 0] & 0x02) > 0) items.Add(8, Res2Str("high_humi_alarm"));

            // For register 257, only the three lowest bits of the byte at pos+0 are examined.
            pos = CalAddress.mGetConverterAddressPos(257);
            if ((data[pos + 1] & 0x01) > 0) items.Add(9, Res2Str("heater_alarm"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(10, Res2Str("current_sensor_alarm"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(11, Res2Str("drain_check_3"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(12, Res2Str("humidifier_overcurrent"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(13, Res2Str("water_supply_alarm_p"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(14, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(15, Res2Str("water_supply_alarm_e"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(16, Res2Str("humidifier_alarm"));
            if ((data[pos + 0] & 0x01) > 0) items.Add(17, Res2Str("circulation_fan1"));
            if ((data[pos + 0] & 0x02) > 0) items.Add(18, Res2Str("circulation_fan2"));
            if ((data[pos + 0] & 0x04) > 0) items.Add(19, Res2Str("exhaust_fan_alarm"));
            // Equals the number of set bits that matched one of the tests above.
            return items.Count();
        }
        /// <summary>
        /// True only when bit 0x01 of the byte at pos+1 for register 255 is set; the other bits of
        /// that byte are ignored. RunControl writes through register 255 as well.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(255) + 1;
            if ((data[pos] & 0x01) > 0) return true;
            
            return false;
        }
        /// <summary>
        /// Tests whole bytes rather than single bits. A bit that CheckWarningData does not list,
        /// such as 0x20 of the byte at pos+1, still makes this method return true, while
        /// CheckWarningData would then return 0.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(256);
            if (data[pos + 0] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per call to each of two statistics slots: slot 0 from recent_data[69]
        /// and slot 1 from recent_data[70]. Example for slot 0: raw values 235 and then 241 become
        /// 23.5 and 24.1, giving max 24.1, min 23.5, sum 47.6 and count 2.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Raw readings are in tenths, so 235 becomes 23.5.
            double temper = controller.recent_data[69] * 0.1;

            // A count of zero means the slot was just cleared. Seeding max, min and sum from the
            // first sample stops stale values in the slot from winning the comparisons.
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

            // Incremented on both paths, so count always equals the number of samples added since
            // the last clear.
            controller.loggingDataForStatus[0].count++;

            // Same accumulation as slot 0, applied to the second reading and slot 1.
            temper = controller.recent_data[70] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temper;
                controller.loggingDataForStatus[1].min = temper;
                controller.loggingDataForStatus[1].sum = temper;
            }
            else
            {
                if (temper > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = temper;

                if (temper < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = temper;

                controller.loggingDataForStatus[1].sum += temper;
            }

            controller.loggingDataForStatus[1].count++;
        }
        /// <summary>
        /// For each slot with at least one sample, rounds max, min and sum/count to one decimal and
        /// adds an item under address 269 or 270. A slot with no samples adds nothing. Example: sum
        /// 47.6 over count 2 gives an average of 23.8. The fifth argument comes from recent_data[0]
        /// or recent_data[1], not from the sampled indices 69 and 70.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maximum = 0;     // 그시간 최고온도
            double minimum = 0;     // 그시간 최저온도
            double average = 0;     // 그시간 평균온도
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maximum = controller.loggingDataForStatus[0].max;
                maximum = Math.Round(maximum, 1);
                minimum = controller.loggingDataForStatus[0].min;
                minimum = Math.Round(minimum, 1);
                // The count > 0 guard above keeps this division from dividing by zero.
                average = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                average = Math.Round(average, 1);

                items.AddTrendItem((ushort)269, maximum, average, minimum, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maximum = controller.loggingDataForStatus[1].max;
                maximum = Math.Round(maximum, 1);
                minimum = controller.loggingDataForStatus[1].min;
                minimum = Math.Round(minimum, 1);
                average = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                average = Math.Round(average, 1);

                items.AddTrendItem((ushort)270, maximum, average, minimum, controller.recent_data[1] * 0.1, true);
            }

            // Runs whether or not any item was added. The next TrendDataLogging call therefore
            // sees count 0 and starts a fresh period, timed from the moment set on the next line.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// datum is a worksheet column, and this block uses columns datum to datum+3. Any exception
        /// from the layout or the fill, such as a log array shorter than
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, returns false. In that case datum is left unchanged,
        /// because the +4 step is reached only when both calls succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Base layout
                ExcelBaseLayout(ws, datum, controller.Name);

                // print logdata
                ExcelPrintData(ws, datum, log);

                // 데이터 출력 위치 설정
                datum = datum + 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes two groups, temperature on address 269 and humidity on 270. Each group lists
        /// its address twice, once as setting and once as measure, and the boolean is the only
        /// difference between the two entries.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            String name = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(name,
                new Common.ExcelDraw.ExcelTrenditems[]
                {
                    new Common.ExcelDraw.ExcelTrenditems (Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),(ushort)269,true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),(ushort)269,false)
                        }),
                    new Common.ExcelDraw.ExcelTrenditems (Res2Str("humi"),
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),(ushort)270,true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),(ushort)270,false)
                        }),
                }
                );

            return group;
        }
        /// <summary>
        /// EPPlus GetAddress takes the row first and the column second. The block is laid out as
        /// follows: row 4 holds the merged controller name; row 5 holds temperature over columns
        /// datum..datum+1 and humidity over datum+2..datum+3; row 6 holds setting/measure pairs;
        /// data rows run from 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null)
                return;

            int startRow = 0;
            string MergeAddress = string.Empty;

            // Controller Name
            startRow = datum + 3;
            // Row 4, columns datum to datum+3, merged for the name.
            MergeAddress = ExcelCellBase.GetAddress(4, datum, 4, startRow);
            ws.Cells[MergeAddress].Merge = true;
            SetExcelText(ws, MergeAddress, 10, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Meter Name
            startRow = datum;

            // startRow is actually a column index here. After the increment it is datum+1, the
            // right edge of the temperature header.
            startRow++;
            MergeAddress = ExcelCellBase.GetAddress(5, datum, 5, startRow);
            ws.Cells[MergeAddress].Merge = true;
            SetExcelText(ws, MergeAddress, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // C# evaluates arguments left to right, so this call uses columns datum+2 and datum+3
            // and leaves startRow at datum+3.
            MergeAddress = ExcelCellBase.GetAddress(5, (startRow = startRow + 1), 5, (startRow = startRow + 1));
            ws.Cells[MergeAddress].Merge = true;
            SetExcelText(ws, MergeAddress, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Set value, measure
            startRow = datum;
            // Writes the four row-6 headers at columns datum, datum+1, datum+2 and datum+3, each
            // set to width 6.63.
            MergeAddress = ExcelCellBase.GetAddress(6, startRow);
            SetExcelText(ws, MergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(startRow).Width = 6.63;

            MergeAddress = ExcelCellBase.GetAddress(6, (startRow = startRow + 1));
            SetExcelText(ws, MergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(startRow).Width = 6.63;

            MergeAddress = ExcelCellBase.GetAddress(6, (startRow = startRow + 1));
            SetExcelText(ws, MergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(startRow).Width = 6.63;

            MergeAddress = ExcelCellBase.GetAddress(6, (startRow = startRow + 1));
            SetExcelText(ws, MergeAddress, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(startRow).Width = 6.63;

            // Set box border
            // Controller Indicates start row to end row
            startRow = datum + 3;
            // Passes the four corner cells of the block, rows 4 to 6+N and columns datum to
            // datum+3, where N is DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, startRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow),
                ExcelBorderStyle.Thin);

            // Meter
            startRow = datum + 3;
            // Row 5 across all four columns.
            MergeAddress = ExcelCellBase.GetAddress(5, datum, 5, startRow);
            ws.Cells[MergeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[MergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // meter, set
            startRow = datum;
            startRow = startRow + 3;
            // Row 6 across all four columns, under the setting/measure headers.
            MergeAddress = ExcelCellBase.GetAddress(6, datum, 6, startRow);
            ws.Cells[MergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            startRow = datum;
            // Columns datum+1 and datum+2, rows 6 to 6+N. Dotted left and right edges divide each
            // setting column from its measure column.
            MergeAddress = ExcelCellBase.GetAddress(6, (startRow = startRow + 1),
                                                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, (startRow = startRow + 1));
            ws.Cells[MergeAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[MergeAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            startRow = datum;
            startRow++;
            // Column datum+1, rows 5 to 6+N. Its right edge becomes thin to separate temperature
            // from humidity. This must come after the dotted pass, or the dotted style would
            // overwrite it.
            MergeAddress = ExcelCellBase.GetAddress(5, startRow,
                                                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, startRow);
            ws.Cells[MergeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            startRow = datum + 3;
            // Runs N-1 times, for rows 7 to 5+N. The last data row gets its bottom line from the
            // surrounding border instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                MergeAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, startRow);
                ws.Cells[MergeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

 
        /// <summary>
        /// Does nothing if the sheet or the log is null. For each record i whose bSet is true,
        /// writes guide and avg into row i+7. Records without bSet stay blank. Example with datum
        /// 3: temperature goes to columns 3 and 4, humidity to columns 5 and 6.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int colnum = 0;
            string address = string.Empty;
            // data print
            // Temperature
            colnum = datum;
            // Column of the temperature measure values; guide values go in column datum itself.
            colnum++;
            if (logValues.ContainsKey((ushort)269))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue((ushort)269, out items))
                {
                    // The loop reads DAILY_REPORT_TOTAL_RECORD_COUNT entries, so the array must be
                    // at least that long.
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, colnum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }

            // Only the local copy changes; the caller's datum is advanced separately by the public
            // overload.
            datum = datum + 2;

            // Humidity
            colnum = datum + 1;
            if (logValues.ContainsKey((ushort)270))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue((ushort)270, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, colnum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                            ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, items[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise the list holds exactly two names, and their order
        /// matches the indices GetTrendDataItemAddress maps: 0 to 269 and 1 to 270.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;


            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }
        /// <summary>
        /// Any index other than 0 or 1 yields 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort ret = (ushort)0xFFFF;

            switch (index)
            {
                case 0: ret = 269; break;
                case 1: ret = 270; break;
            }

            return ret;
        }

        /// <summary>
        /// Builds change-log text from a setting address and its new value. An address not listed
        /// in the cases returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;

            switch (address)
            {
                // These addresses always print the number followed by itemUnit, e.g. value 5 with
                // unit "℃" gives "name  changed : 5℃", with changed taken from Res2Str.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 211:
                case 213:
                case 214:
                case 215:
                case 226:
                case 227:
                case 254:
                case 281:
                case 282:
                case 283:
                    ret = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A value of 0 prints the unused text; any other value prints the number with its
                // unit.
                case 206:
                case 207:
                case 208:
                case 209:
                case 210:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 248:
                case 250:
                case 253:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 and 1 select named texts; any other value prints "unknown".
                case 225:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_stop"));
                    else ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // 0 prints Off, 3 prints the proportion text, and any other value prints the
                // number with the step text, e.g. value 2 gives "2" followed by the step text.
                case 229:
                case 232:
                    if(value == 0) ret = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if(value == 3) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // The meaning of value depends on recent_data[75]. When it is 1, value 3 means
                // proportion. When it is 2, value 6 means proportion. Any other setting prints
                // "unknown" whatever the value. Example: with recent_data[75] = 2, value 3 prints
                // "3" followed by the step text.
                case 230:
                    int co2_on_off = controller.recent_data[75];
                    if (co2_on_off == 1)
                    {
                        if (value == 0) ret = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                        else if (value == 3) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    else if (co2_on_off == 2)
                    {
                        if (value == 0) ret = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                        else if (value == 6) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    else
                    {
                        ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // Same pattern as 229 and 232, except that 6 selects the proportion text.
                case 231:
                    if (value == 0) ret = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 233:
                case 234:
                case 252:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 235:
                case 236:
                case 237:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // Uses exact double equality, so only a value equal to -20.1 prints the unused
                // text; -20.0 prints the number and unit.
                case 247:
                case 249:
                    if (value == -20.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 251:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // 0, 1 and 2 select named texts; any other value prints "unknown".
                case 275:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    else ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // Five mode values, 0 to 4, map to named texts; anything else prints "unknown".
                case 280:
                    if (value == 0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("isothermal_isohumidity"));
                    else if (value == 1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_mode"));
                    else if (value == 4) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    else ret = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
            }

            return ret;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] data = null;

            return data;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #region Print logdata
        /// <summary>
        /// Matches the four 50-wide columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        
        /// <summary>
        /// Draws the name band (30 high) and two header bands (20 high each), then one 20-high row
        /// per record, starting at y = 110. The last page, where PageNo equals
        /// DAILY_REPORT_PAGE_COUNT, prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows. A non-zero
        /// PageNo is then made zero-based, so page 2 starts at record
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. Pages 0 and 1 both start at record 0.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int PW = GetPrintPageWidth();

            int RECORD_COUNT = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                RECORD_COUNT = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PW, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Saved so the humidity column can restart at the same y as the temperature column.
            int posTable = topOffset;
            if (logValues.ContainsKey((ushort)269))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue((ushort)269, out items))
                {
                    if (items != null)
                    {
                        // The array must hold at least PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE
                        // + RECORD_COUNT entries for the zero-based PageNo.
                        for (int i = 0; i < RECORD_COUNT; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records without bSet still get empty boxes so the grid stays
                                // complete.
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
                // If the address is absent from the log, an empty grid is drawn. If the key is
                // present but maps to null, this column is left undrawn.
                for (int i = 0; i < RECORD_COUNT; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Resets to the first table row so humidity is drawn alongside temperature rather than
            // below it.
            topOffset = posTable;
            if (logValues.ContainsKey((ushort)270))
            {
                Common.LogValue[] items = null;
                if (logValues.TryGetValue((ushort)270, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < RECORD_COUNT; i++)
                        {
                            if (items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(items[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < RECORD_COUNT; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion

        /// <summary>
        /// The view is initialised before it is returned, so callers receive it ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_AirConPellaRixNSCirculVentFanAlarm_V100(controller);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Starts with "-℃" and "-%" as display text until UpdateUIForControllerItem writes real
        /// readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID,
                controller.ID, controller.Name,
                Res2Str("temper"), "-℃", 
                Res2Str("humi"), "-%", 
                "", "", "", "", 
                2, false, false, false);
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads signed 16-bit values at addresses 269 and 270 and scales them by 0.1, e.g. raw 235
        /// gives "23.5℃" and raw -12 gives "-1.2%". The running and warning flags are copied from
        /// the controller, so they show whatever the controller currently holds.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] data = new byte[sizeof(short)];
            // 온도 표시
            short value = CalAddress.mGetConverterAddrToInt16(packet, 269);
            item.Value1Current = string.Format("{0:F1}℃", (double)value * 0.1);
            // 습도 표시
            value = CalAddress.mGetConverterAddrToInt16(packet, 270);
            item.Value2Current = string.Format("{0:F1}%", (double)value * 0.1);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Delegates all drawing to the shared floor-plan process instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes through register 255, the same register whose 0x01 bit CheckControllerIsRunning
        /// reads.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)255, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Common.Controller controller)
        {

        }
    }
}
