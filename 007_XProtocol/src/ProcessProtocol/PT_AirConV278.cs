/*
 * Decodes fixed-offset status packets from a controller that reports temperature and humidity,
 * along with compressor, humidifier and heater alarm bits. From these it produces alarm lists,
 * running and warning flags, list-view values, trend statistics, control-change messages, daily
 * Excel blocks and printed log pages. A single shared instance is handed out by Instance(). For
 * trends, TrendDataLogging adds each sample into loggingDataForStatus slots 0 (temperature) and 1
 * (humidity), and SummaryTrendData turns those into trend items under addresses 258 and 259 and
 * then clears the buffer. The same two addresses key the log dictionaries read by the Excel and
 * print routines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using System.Drawing;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing.Chart;
using XProtocol.DetailView;
using System.IO.Ports;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirConV278 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock sees a fully constructed
        /// instance once another thread has assigned it.
        /// </summary>
        private static volatile PT_AirConV278 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking: the outer null test skips the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_AirConV278 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_AirConV278();
                    }
                }
            }
            return _instance;
        }
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 instead of a count. Any entries from an earlier call
            // are cleared first.
            if (items == null) return -1;
            items.Clear();

            // Each alarm is one bit of a status byte, and the dictionary key is fixed per alarm.
            // For example, data[80] = 0x05 has bits 0x01 and 0x04 set, so it adds keys 0 (blower)
            // and 2 (compressor 2). The 0x80 bit of data[80] is not tested.
            if ((data[80] & 0x01) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[80] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if ((data[80] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if ((data[80] & 0x08) > 0) items.Add(3, Res2Str("temper_sensor_alarm"));
            if ((data[80] & 0x10) > 0) items.Add(4, Res2Str("humi_sensor_alarm"));
            if ((data[80] & 0x20) > 0) items.Add(5, Res2Str("humidifier_alarm"));  //가습기
            if ((data[80] & 0x40) > 0) items.Add(6, Res2Str("wl"));
            
            // Only bit 0x02 of data[79] is decoded here.
            if ((data[79] & 0x02) > 0) items.Add(7, Res2Str("alarm_high_temper"));

            if ((data[78] & 0x01) > 0) items.Add(8, Res2Str("heater_alarm"));
            if ((data[78] & 0x02) > 0) items.Add(9, Res2Str("current_shortage"));
            if ((data[78] & 0x04) > 0) items.Add(10, Res2Str("drain_check_3"));
            if ((data[78] & 0x08) > 0) items.Add(11, Res2Str("humidifier_overcurrent"));
            if ((data[78] & 0x10) > 0) items.Add(12, Res2Str("water_supply_alarm"));
            if ((data[78] & 0x20) > 0) items.Add(13, Res2Str("water_level_meter_check"));
            if ((data[78] & 0x40) > 0) items.Add(14, Res2Str("water_shortage"));

            // Bit 0x40 of data[76] adds a test-mode entry under key 100, away from the 0–14 alarm
            // keys. Bit 0x01 of the same byte is the running flag read by
            // CheckControllerIsRunning.
            if ((data[76] & 0x40) > 0) items.Add(100, Res2Str("test_mode"));
            
            // Builds the array as { data[74], data[73] }, so on a little-endian machine data[73]
            // becomes the high byte. For example, data[73] = 0x00 and data[74] = 0x01 give 1,
            // which takes the other branch.
            ushort tmp = BitConverter.ToUInt16(new byte[] { data[74], data[73] }, 0);
            // The setting decides how bit 0x02 of data[118] is read. With 0 the halon stop is
            // active when the bit is clear, and with any other value it is active when the bit is
            // set. Exactly one of keys 101 or 102 is always added, so a non-null dictionary never
            // ends up empty.
            if (tmp == 0)   //NC
            {
                if ((data[118] & 0x02) == 0) items.Add(101, Res2Str("halon_stop"));
                else items.Add(102, Res2Str("halon_stop_clear"));
            }
            else   //NO
            {
                if ((data[118] & 0x02) > 0) items.Add(101, Res2Str("halon_stop"));
                else items.Add(102, Res2Str("halon_stop_clear"));
            }

            // Returns the number of entries added, which is at least 1 because of the halon entry.
            return items.Keys.Count();
        }


        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running is bit 0x01 of data[76]. The test-mode bit in the same byte does not affect
            // it.
            if ((data[76] & 0x01) > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Tests whole bytes 77 to 80, so any set bit in them counts as a warning. Bytes 76 and
            // 118, which also feed CheckWarningData, are not consulted.
            if (data[77] > 0 || data[78] > 0 || data[79] > 0 || data[80] > 0) return true;
            return false;
        }

        /// <summary>
        /// Called once per received sample. It folds the current readings into running max, min,
        /// sum and count, which SummaryTrendData later reads and resets.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // 0 : 온도, 1 : 습도
            double sensor = controller.recent_data[58] * 0.1;
            // The first sample after a reset seeds max, min and sum with its own value. Comparing
            // it against leftover values would keep stale extremes.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = sensor;
                controller.loggingDataForStatus[0].min = sensor;
                controller.loggingDataForStatus[0].sum = sensor;
            }
            else
            {
                if (sensor > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = sensor;
                if (sensor < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = sensor;
                controller.loggingDataForStatus[0].sum += sensor;
            }
            controller.loggingDataForStatus[0].count++;

            // Humidity follows the same scheme in slot 1, read from recent_data[59] scaled by 0.1.
            // A raw 455 becomes 45.5.
            sensor = controller.recent_data[59] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = sensor;
                controller.loggingDataForStatus[1].min = sensor;
                controller.loggingDataForStatus[1].sum = sensor;
            }
            else
            {
                if (sensor > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = sensor;
                if (sensor < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = sensor;
                controller.loggingDataForStatus[1].sum += sensor;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into a TrendLogItems set with entry 258 for temperature
        /// and entry 259 for humidity. A slot with a count of zero is left out rather than divided
        /// by zero.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // 0 : 온도, 1 : 습도
            double max = 0, avg = 0, min = 0;
            TrendLogItems trend = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is the plain sum divided by the sample count. For example, samples
                // 23.4, 23.6 and 23.5 give a sum of 70.5 and a count of 3, so the average is 23.5.
                // It is rounded to one decimal, like max and min.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The fifth argument is recent_data[0] scaled by 0.1, which differs from the
                // recent_data[58] index that the samples came from.
                trend.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trend.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);                
            }
            // Clearing happens only after both slots have been read, and the logging start time is
            // reset so the next summary covers a fresh interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trend;
        }

        /// <summary>
        /// Writes one controller's four-column daily block at column datum, first its frame and
        /// headers and then its values. On success datum moves 4 columns right so the next
        /// controller lands beside it. Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(ws, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string tmpName = controller.Name;
            // Two trend groups, temperature and humidity. Each pairs a setting entry (flag true)
            // with a measured entry (flag false) on the same log address, 258 or 259.
            ExcelDraw.ExcelTrenditems[] tmpItems = new ExcelDraw.ExcelTrenditems[2];
            tmpItems[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                                                                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 258, true),
                                                                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 258, false));
            tmpItems[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                                                                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 259, true),
                                                                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 259, false));

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(tmpName, tmpItems);
            return group;
        }

        /// <summary>
        /// 엑셀 출력서식(Daily)(2줄)
        /// (Excel format (daily) (2 lines))
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first and the column second. So datum and the local
            // named row hold column numbers, and the literal 4, 5 and 6 are sheet rows: row 4 has
            // the name, row 5 the group titles, row 6 the setting/measure labels, and data starts
            // at row 7.
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            row = datum + 3;
            // The controller name is merged across row 4 over all four columns, datum to datum+3.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // The temperature title spans columns datum and datum+1 on row 5.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int title_col = 5;
            int title_row = row + 1;
            row = title_row;
            // title_row holds a column here (datum+2), and ++row makes the end column datum+3, so
            // the humidity title spans the right-hand pair.
            address = ExcelCellBase.GetAddress(title_col, title_row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("humi"));


            row = datum;

            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // The local row holds a column number at this point, so this sets the width of the
            // column that receives the label. The next three labels step right one column each,
            // alternating setting and measure.
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 3;
            // A thick frame from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across the
            // block's four columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thick);

            row = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thick;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;

            row = datum;
            row += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thick;

            row = datum;
            // C# evaluates arguments left to right, so the two ++row give columns datum+1 and
            // datum+2. Medium side borders then run from row 6 to the last data row on the inner
            // columns.
            address = ExcelCellBase.GetAddress(6, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = datum;
            row++;
            // A thick right border on column datum+1 from row 5 down, which separates the
            // temperature pair from the humidity pair.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thick;

            row = datum + 3;
            // The loop stops one short of the record count, so every data row except the last gets
            // a medium bottom line. The last row is closed by the thick frame instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            }
        }

        /// <summary>
        /// 엑셀 출력데이터(Daily)(2줄)
        /// (Excel output data (daily) (2 lines))
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Fills the cells laid out by ExcelBaseLayoutForAirConV278Daily. Record i goes to
            // sheet row i + 7, with the guide value in the left column of a pair and the average
            // in the right column.
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            row = datum;
            row++;

            // Each LogValue array is indexed by record, and its length must be at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT. Records whose bSet is false leave their cells
            // blank.
            if (logValues.ContainsKey((ushort)258))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)258, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }
            // Shifts to columns datum+2 and datum+3 for humidity. datum is a copy, so the caller's
            // value is unaffected.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey((ushort)259))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)259, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (data[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, data[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the display names in the order that GetTrendDataItemAddress maps to addresses:
        /// index 0 is temperature and index 1 is humidity. It returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0 or 1 yields 0xffff.
            ushort address = 0xffff;
            switch (index)
            {
                case 0: address = 258; break;
                case 1: address = 259; break;
            };

            return address;
        }

        /// <summary>
        /// Builds the log text for a setting change at the given control address. Addresses not
        /// listed, such as 205 or 224 to 233, fall through and return an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 200:   //전원
                case 201:
                case 202:
                case 203:   //온도
                case 204:
                case 206:
                case 207:
                case 208:
                case 210:
                case 211:
                case 212:
                case 213:
                case 214:
                case 220:
                case 221:
                case 222:
                case 223:
                case 234:
                    // Numeric settings print the value followed by the unit passed in, for example
                    // "name  changed : 24℃" using the resource text for "changed".
                    str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    // Value 0 prints 220V, 1 prints 380V, and any other value prints 440V.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "220V" : (value == 1 ? "380V" : "440V")));
                    break;
                case 215:
                    if(value == 0)      str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if(value == 2) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else if(value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else str = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // Value 0 prints Off and 3 prints the proportional text. Other values print the
                // number followed by the step text, so 2 becomes "2" plus the resource text for
                // "step".
                case 216:       
                case 217:  
                case 219:      //가습기                 
                    if (value == 0)     str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if(value == 3) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // The same mapping as above, except that the proportional choice is value 6
                // instead of 3.
                case 218:       
                    if (value == 0)      str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6) str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 235:
                    // Zero selects the a_cp text, and any non-zero value selects b_cp.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("a_cp") : Res2Str("b_cp")));
                    break;
            }

            return str;
        }
        #region polling
        public int GetPollingDataCount()
        {
            // Returns -1 as the polling entry count, and GetPollingData returns null for any
            // index.
            return -1;
        }
     
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {           
            // Always reports the received packet as not accepted, whatever its content or length.
            return false;
        }

        #region print Controller Log
        public int GetPrintPageWidth()
        {
            // 200 is the sum of the four 50-unit columns that PrintLogData draws.
            return 200;
        }
        /// <summary>
        /// Draws one page of the daily log as a title, group headers and then one 20-unit row per
        /// record. Temperature setting and measure sit at leftOffset and leftOffset+50, and
        /// humidity at leftOffset+100 and leftOffset+150.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int record_count_per_page = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The last-page test uses PageNo before it is decremented, so DAILY_REPORT_PAGE_COUNT
            // is compared against the caller's 1-based page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) record_count_per_page = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts the page number to 0-based for indexing, and a value of 0 stays 0. For
            // example, page 2 becomes 1 and starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Saves the first data row so the humidity columns restart at the same height as the
            // temperature columns.
            int yOffset = topOffset;
            if (logValues.ContainsKey(258))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)258, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < record_count_per_page; i++)
                        {
                            // The record index is i plus the page offset. The shorter final page
                            // keeps the standard per-page stride, so its records follow straight
                            // after the earlier pages.
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes so the grid stays
                                // continuous.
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
                // With no temperature log at all, the page shows a column of empty boxes of the
                // same height.
                for (int i = 0; i < record_count_per_page; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Resets to the saved data row before drawing the humidity columns.
            topOffset = yOffset;
            if (logValues.ContainsKey(259))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)259, out data))
                {
                    if (data != null)
                    {
                        for (int i = 0; i < record_count_per_page; i++)
                        {
                            if (data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(data[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                // With no humidity log, the same empty grid is drawn in the right-hand columns.
                for (int i = 0; i < record_count_per_page; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }
        #endregion


        /// <summary>
        /// Each call builds a new detail view and initialises its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_AirConV278(controller, controller.Name);
            view.InitializeUI();
            return view;			
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-℃" and "-%" strings are placeholders shown until UpdateUIForControllerItem
            // writes real readings.
            return new ControllerItem(controller.ConverterID,
                                      controller.ID,
                                      controller.Name,
                                      Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the item's displayed data when the controller has not answered.
            item.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Readings are signed 16-bit with packet[119] as the high byte, assuming a
            // little-endian machine, and scaled by 0.1. For example, 0x00 0xEB gives 235, shown as
            // "23.5℃", and 0xFF 0xF6 gives -10, shown as "-1.0℃".
            byte[] tempData = new byte[2];
            tempData[0] = packet[120];
            tempData[1] = packet[119];
            short retMC = BitConverter.ToInt16(tempData, 0);
            item.Value1Current = string.Format("{0:F1}℃", retMC * 0.1);

            // Humidity is read the same way from packet[121] (high byte) and packet[122], then
            // shown with a % sign.
            tempData[0] = packet[122];
            tempData[1] = packet[121];
            retMC = BitConverter.ToInt16(tempData, 0);
            item.Value2Current = string.Format("{0:F1}%", retMC * 0.1);

            // These copy flags already held on the controller rather than decoding the packet
            // again.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // A packet has arrived, so the item is marked connected. NoReplyForControllerItem
            // handles the opposite case.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance, which receives the
            // whole packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes bRun for bit 1 of address 236 to the protocol manager, along with the
        /// "Run"/"Stop" labels for the two states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            //운전ON/OFF = 주소 : 236, 비트번호 : 1
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {

        }
    }

}
