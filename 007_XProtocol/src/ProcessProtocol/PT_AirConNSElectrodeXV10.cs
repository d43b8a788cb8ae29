/*
 * Adapts one kind of temperature and humidity controller to the shared protocol interface. The
 * methods decode alarm, run and warning flags from the controller's raw data block and gather
 * temperature and humidity samples into per-period max, min and average trend records. The same
 * readings feed the Excel daily report, the printed log pages, the list item and the floor-plan
 * panel. Every temperature or humidity value is a raw integer scaled by 0.1. TrendDataLogging
 * fills `loggingDataForStatus` slots 0 and 1, and SummaryTrendData reads those slots and then
 * clears them, so a summary only covers the samples logged since the previous summary.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton, so one shared instance can serve every controller of
    /// this type; the per-controller state lives on `Common.Controller`.
    /// </summary>
    class PT_AirConNSElectrodeXV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// `volatile` is needed for the double-checked lock in Instance, so a thread that skips the
        /// lock never sees a half-built object.
        /// </summary>
        static volatile PT_AirConNSElectrodeXV10 _instance = null;
        static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// building an instance.
        /// </summary>
        public static PT_AirConNSElectrodeXV10 Instance()
        {
            if(_instance == null)
            {
                lock(syncRoot)
                {
                    if(_instance == null)
                        _instance = new PT_AirConNSElectrodeXV10();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Turns the alarm bits into numbered, localized messages in `items` and returns how many
        /// were added, or -1 when `items` is null. Keys 0–9 come from the word at 0x0100, keys
        /// 10–17 from the word at 0x0101, and 101 or 102 from the value at 0x0115.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if(items == null)
                return -1;

            // Clearing first lets the fixed keys be added again on each call without Add throwing
            // on a duplicate key.
            items.Clear();
            // Within each word, the byte at `addrPos + 1` holds bits 0–7 and the byte at `addrPos`
            // holds the higher bits. For example, 0b00000101 at `addrPos + 1` adds keys 0 and 2.
            int addrPos = Util.CalAddress.mGetConverterAddressPos(0x0100);
            if((data[addrPos + 1] & 0b00000001) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if((data[addrPos + 1] & 0b00000010) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if((data[addrPos + 1] & 0b00000100) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if((data[addrPos + 1] & 0b00001000) > 0) items.Add(3, Res2Str("temper_sensor_alarm"));
            if((data[addrPos + 1] & 0b00010000) > 0) items.Add(4, Res2Str("humi_sensor_alarm"));
            if((data[addrPos + 1] & 0b00100000) > 0) items.Add(5, Res2Str("wl"));
            if((data[addrPos + 1] & 0b01000000) > 0) items.Add(6, Res2Str("alarm_low_temper"));
            if((data[addrPos + 1] & 0b10000000) > 0) items.Add(7, Res2Str("alarm_high_temper"));
            // Only bits 0 and 1 of the byte at `addrPos` are read here (keys 8 and 9); the other
            // bits of that byte produce no message.
            if((data[addrPos] & 0b00000001) > 0) items.Add(8, Res2Str("low_humi_alarm"));
            if((data[addrPos] & 0b00000010) > 0) items.Add(9, Res2Str("high_humi_alarm"));

            // The position is computed again for 0x0101 rather than derived from the previous one;
            // only its byte at `addrPos + 1` is read.
            addrPos = Util.CalAddress.mGetConverterAddressPos(0x0101);
            if((data[addrPos + 1] & 0b00000001) > 0) items.Add(10, Res2Str("heater_alarm"));
            if((data[addrPos + 1] & 0b00000010) > 0) items.Add(11, Res2Str("current_sensor_alarm"));
            if((data[addrPos + 1] & 0b00000100) > 0) items.Add(12, Res2Str("drain_check_3"));
            if((data[addrPos + 1] & 0b00001000) > 0) items.Add(13, Res2Str("humidifier_overcurrent"));
            if((data[addrPos + 1] & 0b00010000) > 0) items.Add(14, Res2Str("water_supply_alarm"));
            if((data[addrPos + 1] & 0b00100000) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if((data[addrPos + 1] & 0b01000000) > 0) items.Add(16, Res2Str("water_supply_alarm_e"));
            if((data[addrPos + 1] & 0b10000000) > 0) items.Add(17, Res2Str("humidifier_alarm"));

            // Exactly one of keys 101 or 102 is always added: 101 only when the value is exactly
            // 1, and 102 for 0 or any other value. So a non-null `items` always ends with a count
            // of at least 1.
            int val = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 0x0115);
            if(val == 0x0001) items.Add(101, Res2Str("halon_stop"));
            else items.Add(102, Res2Str("halon_stop_clear"));

            // The count also includes the 101/102 status entry, so a result of 1 can mean no alarm
            // bit was set.
            return items.Count();
        }

        /// <summary>
        /// Bit 0 of the low byte at 0x00FF is the run flag. RunControl writes to this same address.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int addrPos = Util.CalAddress.mGetConverterAddressPos(0x00FF);
            return (data[addrPos + 1] & 0b00000001) > 0;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the 0x0100 position is nonzero,
        /// so any set bit counts, including bits CheckWarningData gives no message. The 0x0115
        /// value read by CheckWarningData plays no part here.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int addrPos = Util.CalAddress.mGetConverterAddressPos(0x0100);
            return (data[addrPos] > 0 || data[addrPos + 1] > 0 ||
                    data[addrPos + 2] > 0 || data[addrPos + 3] > 0);
        }

        /// <summary>
        /// Adds one sample of each reading to running statistics. Slot 0 takes the temperature from
        /// `recent_data[69]` and slot 1 the humidity from `recent_data[70]`, each scaled by 0.1, so
        /// a raw 235 becomes 23.5.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Temper
            double temp = controller.recent_data[69] * 0.1;
            // The first sample after a clear seeds max, min and sum directly. Comparing against
            // leftover max/min from an earlier period would skew the new one.
            if(controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if(temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temp;
                if(temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            // `count` is the divisor SummaryTrendData uses for the average, so it must rise once
            // per sample in both branches.
            controller.loggingDataForStatus[0].count += 1;

            // Humidity
            temp = controller.recent_data[70] * 0.1;
            if(controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if(temp > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = temp;
                if(temp < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count += 1;
        }

        /// <summary>
        /// Builds the trend record for the period logged by TrendDataLogging. It then resets the
        /// buffer, so calling it twice in a row gives an empty container the second time.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            // The container is returned even when neither slot has samples; it then holds no
            // items.
            Common.TrendLogItems container = new Common.TrendLogItems(controller);
            
            // A slot with no samples is skipped, which also keeps the average from dividing by
            // zero.
            if(controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Average = sum / count rounded to one decimal. For example, samples 23.4, 23.5
                // and 23.6 give sum 70.5 and count 3, so avg 23.5.
                avg = controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The fifth argument comes from `recent_data[0]`, not from the logged samples.
                // Address 0x010D is the key that ExcelExportTemplate, ExcelPrintData and
                // PrintLogData later look up.
                container.AddTrendItem((ushort)0x010D, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if(controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
            
                container.AddTrendItem((ushort)0x010E, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // The reset happens whether or not any item was added, and the period start time is
            // restarted with it.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return container;
        }

        /// <summary>
        /// Writes one controller's block of the daily sheet and moves `datum` on to the next block.
        /// `datum` is a column index here, because ExcelCellBase.GetAddress takes the row first and
        /// the column second.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // The frame and headers are drawn before the values, so the cell values are
                // written into the already styled layout.
                ExcelBaseLayout(ws, datum, controller.Name);
                
                ExcelPrintData(ws, datum, log);

                // Each controller block spans four columns (datum to datum+3), so this moves
                // `datum` to the first column of the next block.
                datum = datum + 4; // Move Next Line(4 Rows)
            }
            catch
            {
                // Any exception from layout or data writing makes the method return false. `datum`
                // then keeps its old value, so the next controller reuses the same columns.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the two exported trend groups. Within each group, setting and measure share
        /// one address and differ only by the boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;
            // The addresses 0x010D and 0x010E match the keys used by SummaryTrendData and
            // GetTrendDataItemAddress.
            ExcelTrenditems[] items =
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), (ushort)0x010D, true),  new ExcelTrenditem(Res2Str("measure"), (ushort)0x010D, false)}),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), (ushort)0x010E, true),  new ExcelTrenditem(Res2Str("measure"), (ushort)0x010E, false)})
            };
            return new ExcelTrendGroup(controllerName, items);
        }

        /// <summary>
        /// Lays out rows 4–6 of a four-column block starting at column `datum`. Row 4 holds the
        /// controller name, row 5 the temperature and humidity headings, row 6 setting/measure. The
        /// data rows run from row 7 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if(ws == null) return;

            int nextRow = 0;
            string cell = string.Empty;

            // "DateTime" And "ControllerName" Area
            nextRow = datum + 3; // 4 Rows
            // Row 4, columns datum..datum+3, merged to hold the controller name across the whole
            // block.
            cell = ExcelCellBase.GetAddress(4, datum, 4, nextRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // "DailyReport(Temper or humidity)" Area
            nextRow = datum;
            nextRow++;
            // The temperature heading covers columns datum and datum+1, above its setting and
            // measure columns.
            cell = ExcelCellBase.GetAddress(5, datum, 5, nextRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The arguments are evaluated left to right, so `nextRow` goes from datum+1 to datum+2
            // and then datum+3. The humidity heading therefore spans the last two columns of the
            // block.
            cell = ExcelCellBase.GetAddress(5, ++nextRow, 5, ++nextRow);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // "Setting", "Measure" Area
            nextRow = datum;
            // Row 6 alternates setting and measure labels across columns datum..datum+3, matching
            // where ExcelPrintData writes guide and avg values.
            cell = ExcelCellBase.GetAddress(6, nextRow);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Despite its name, `nextRow` holds a column number here, so this sets the width of
            // the current block column.
            ws.Column(nextRow).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++nextRow);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nextRow).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++nextRow);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nextRow).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++nextRow);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nextRow).Width = 6.63;

            // Style SetBorder
            // Title Area
            nextRow = datum + 3;
            // Passes the four corner cells of the block, from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across columns datum..datum+3, with a thin style.
            SetBorderAround(ws, 
                            ExcelCellBase.GetAddress(4, datum), 
                            ExcelCellBase.GetAddress(4, nextRow), 
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), 
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextRow), 
                            ExcelBorderStyle.Thin);

            // ITEM NAME Area
            nextRow = datum + 3;
            // The heading row gets thin top and bottom lines over the full block width.
            cell = ExcelCellBase.GetAddress(5, datum, 5, nextRow);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nextRow = datum;
            nextRow += 3;
            // A thin line under the setting/measure row separates the headers from the data rows.
            cell = ExcelCellBase.GetAddress(6, datum, 6, nextRow);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Side Border
            nextRow = datum;
            // `++nextRow` is evaluated twice left to right, giving columns datum+1..datum+2. The
            // dotted left and right lines then split each setting column from its measure column.
            cell = ExcelCellBase.GetAddress(6, ++nextRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++nextRow);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            nextRow = datum;
            nextRow++;
            // A thin right edge on column datum+1, from the heading row down, separates the
            // temperature pair from the humidity pair.
            cell = ExcelCellBase.GetAddress(5, nextRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, nextRow);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Data Area
            nextRow = datum + 3;
            // Dotted row separators go under data rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last data row is left to the outer border.
            for(int iCol = 0; iCol < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; iCol++)
            {
                cell = ExcelCellBase.GetAddress(7 + iCol, datum,
                                                7 + iCol, nextRow);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of one block. Temperature (0x010D) goes into columns datum and
        /// datum+1, humidity (0x010E) into datum+2 and datum+3, and record i goes into row 7 + i.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if(ws == null) return;
            if(logValues == null) return;

            int nextRow = 0;
            string cell = string.Empty;

            // Temper
            nextRow = datum;
            nextRow++;

            if(logValues.ContainsKey((ushort)0x010D))
            {
                Common.LogValue[] values = null;
                if(logValues.TryGetValue((ushort)0x010D, out values))
                {
                    if(values != null)
                    {
                        for(int iCol = 0; iCol < DAILY_REPORT_TOTAL_RECORD_COUNT; iCol++)
                        {
                            if(values[iCol].bSet)
                            {
                                // `guide` goes in the setting column and `avg` in the measure
                                // column. Records with `bSet` false leave their cells empty.
                                cell = ExcelCellBase.GetAddress(iCol + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[iCol].guide);

                                // `nextRow` is datum+1 here, the temperature measure column.
                                cell = ExcelCellBase.GetAddress(iCol + 7, nextRow);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[iCol].avg);
                            }
                        }
                    }
                }
            }

            // Humidity
            datum += 2;
            // After `datum += 2`, the humidity setting column is datum and its measure column is
            // datum+1, two columns to the right of the temperature pair.
            nextRow = datum + 1;

            if(logValues.ContainsKey((ushort)0x010E))
            {
                Common.LogValue[] values = null;
                if(logValues.TryGetValue((ushort)0x010E, out values))
                {
                    if(values != null)
                    {
                        for(int iCol = 0; iCol < DAILY_REPORT_TOTAL_RECORD_COUNT; iCol++)
                        {
                            if(values[iCol].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(iCol + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[iCol].guide);

                                cell = ExcelCellBase.GetAddress(iCol + 7, nextRow);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[iCol].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills `items` with the trend names in index order (0 temperature, 1 humidity) and
        /// returns 2, or -1 when `items` is null. GetTrendDataItemAddress maps the same indexes to
        /// addresses.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if(items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 0x010D and index 1 to 0x010E. Any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            switch(index)
            {
                case 0:     address = 0x010D;      break;
                case 1:     address = 0x010E;      break;
            }

            return address;
        }

        /// <summary>
        /// Builds the log text for a setting change from its register address and the new value. An
        /// address not listed here, or a value outside the cases handled for its address, returns
        /// an empty string.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            // The cases fall into groups: plain numbers with units, numbers where 0 shows
            // "unused", and enumerated codes translated to resource strings.
            switch(address)
            {
                case 0x00C8:        // 제습불감대
                case 0x00C9:        // 온도목표값
                case 0x00CA:        // 온도상하한경보
                case 0x00CB:        // 온도상하한경보
                case 0x00CC:        // 습도목표값
                case 0x00CD:        // 습도상하한경보
                case 0x00D3:        // NS IN 정지온도(저면)
                case 0x00D5:        // NS 정지온도
                case 0x00D6:        // NS 재시작온도
                case 0x00D7:        // NS 온도
                case 0x00E2:        // 응축 석출방지 시간
                case 0x00E3:        // 에바 디프로스트 시간
                case 0x00FE:        // 주간 기간(분)(기체수위)
                case 0x0119:        // 냉각 적분폭
                case 0x011A:        // 가열 적분폭
                case 0x011B:        // 습도 적분폭
                    // These addresses always print the number with its unit. For example, 23.5
                    // with unit "℃" gives "name  changed : 23.5℃", using the localized "changed"
                    // text.
                    result = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00CE:        // 가습 O/F
                case 0x00CF:        // 가습 1단계공급
                case 0x00D0:        // 가습 2단계공급
                case 0x00D1:        // 가습 3단계공급
                case 0x00D2:        // 가습 4단계공급
                case 0x00D8:        // 냉각 HOT GAS TIMER
                case 0x00D9:        // 냉각 P/L TEMP
                case 0x00DA:        // 냉각 OFF TEMP
                case 0x00DB:        // 냉각 ON TEMP
                case 0x00DC:        // 냉각 ON DELAY TIME
                case 0x00DD:        // 냉각 단락방지 시간
                case 0x00DE:        // 냉각 TUBE LIMIT
                case 0x00DF:        // IN 온도차감량
                case 0x00F7:        // 가열 O/F 온도
                case 0x00F8:        // 가열 디프로스트 시간
                case 0x00F9:        // 가열 ON 온도
                case 0x00FA:        // 가열 OFF 온도
                case 0x00FD:        // 서리판 제수위(기체수위)
                    // Zero is shown as "unused" instead of "0" plus a unit. Any other value prints
                    // like the plain group.
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 0x00E1:        // 제습 제수위(기체수위)
                    // Zero maps to one text, and every nonzero value (including negative ones)
                    // maps to the other.
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_stop"));
                    break;
                case 0x00E4:        // 습온도 양식변경
                    // Only 1 and 2 produce text; any other value leaves the result empty.
                    if(value == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if(value == 2) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    break;
                case 0x00E5:        // 냉각단 수
                case 0x00E8:        // 가열단 수
                    // 0 is unused, 1 or 2 prints the step count, and 3 is proportional. Values
                    // above 3 or below 0 produce no text.
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value > 0 && value < 3)
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if(value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 0x00E6:            // 냉각1 동작모드
                    // The meaning of the value depends on `recent_data[0x004B]`: with 1, steps 1–2
                    // plus proportional 3 are recognized; with 2, steps 1–5 plus proportional 6.
                    // Any other stored value leaves the result empty.
                    if(controller.recent_data[0x004B] == 1)
                    {
                        if(value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 1)
                            result = string.Format("{0} {1} : 1{2}", itemName, Res2Str("changed"), Res2Str("step"));
                        else if(value == 2)
                            result = string.Format("{0} {1} : 2{2}", itemName, Res2Str("changed"), Res2Str("step"));
                        else if(value == 3)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if(controller.recent_data[0x004B] == 2)
                    {
                        // For example, value 4 prints "4" followed by the localized step text, and
                        // 6 prints the proportional text.
                        if(value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value > 0 && value < 6)
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if(value == 6)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;
                case 0x00E7:            // 냉각2 동작모드
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value > 0 && value < 6)
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if(value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 0x00E9:            // 냉각여유
                case 0x00EA:            // 히팅여유
                case 0x00FC:            // 습도여유
                    // Only 0 and 1 are recognized for these three addresses; both map to the same
                    // two texts.
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else if(value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 0x00EB:        // 냉각 비례대
                case 0x00EC:        // 가열 비례대
                case 0x00ED:        // 습도 비례대
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if(value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if(value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    break;
                case 0x00FB:
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 0x0113:        // 냉각 손상방지
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if(value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                case 0x0118:        // 유닛 운전방식
                    if(value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("isothermal_isohumidity"));
                    else if(value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if(value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if(value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi_mode"));
                    else if(value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    break;
            }

            // An empty string means no message was produced for this address and value
            // combination.
            return result;
        }

        /// <summary>
        /// Returns -1, together with the null frame below and the always-false receive check, so
        /// this class supplies no polling frames or packet check of its own.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Every packet is rejected by this method.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// The printed block is 200 units wide: four 50-wide columns, which PrintLogData relies on
        /// for its column offsets.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 200;
            return width;
        }

        /// <summary>
        /// Draws one page of the printed daily log: the controller name, the headings, then one
        /// 20-high row per record. Temperature uses the left 100 units and humidity the right 100,
        /// each with a setting and a measure column.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int rowCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The page equal to DAILY_REPORT_PAGE_COUNT uses the final-page row count, so the last
            // page can hold a different number of rows.
            if(PageNo == DAILY_REPORT_PAGE_COUNT)
                rowCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns a 1-based page number into a 0-based one for the record offset. Page 2 starts
            // at record DAILY_REPORT_RECORD_COUNT_PER_PAGE, and page 0 is left as 0.
            if(PageNo != 0)
                PageNo--;

            // The title takes 30 units starting at 70. The two header lines below it take 20 each,
            // so data rows start at 140.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Temper Title
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Saved so the humidity columns start on the same row as the temperature columns
            // rather than below them.
            int nextTop = topOffset;

            // Temper
            if(logValues.ContainsKey((ushort)0x010D))
            {
                Common.LogValue[] values = null;
                if(logValues.TryGetValue((ushort)0x010D, out values))
                {
                    if(values != null)
                    {
                        for(int iRow = 0; iRow < rowCount; iRow++)
                        {
                            // The record index is the page offset plus the row. Unset records get
                            // empty bordered boxes, so the grid stays complete.
                            if(values[iRow + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[iRow + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[iRow + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Empty boxes keep the grid lines where no value was recorded.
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
                // With no temperature data at all, an empty grid of `rowCount` rows is still
                // drawn. When the key exists but its array is null, nothing is drawn for that
                // column pair.
                for(int iRow = 0; iRow < rowCount; iRow++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Humidity
            topOffset = nextTop;
            // Same steps as temperature, shifted right by 100 units and keyed on 0x010E.
            if(logValues.ContainsKey((ushort)0x010E))
            {
                Common.LogValue[] values = null;
                if(logValues.TryGetValue((ushort)0x010E, out values))
                {
                    if(values != null)
                    {
                        for(int iRow = 0; iRow < rowCount; iRow++)
                        {
                            if(values[iRow + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(values[iRow + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[iRow + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for(int iRow = 0; iRow < rowCount; iRow++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// The view's UI is set up before it is returned, so callers get a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView view = new DV_AirConNSElectrodeXV10(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Starts the list item with "-" placeholders for temperature and humidity.
        /// UpdateUIForControllerItem replaces them with readings.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-" + "℃",
                Res2Str("humi"), "-" + "%",
                "", "", "", "",
                2, false, false, false
            );
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads signed 16-bit values at 0x010D and 0x010E and scales them by 0.1 with one decimal.
        /// A raw 235 shows as "23.5℃", and a raw -15 as "-1.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short val = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x010D);
            item.Value1Current = string.Format("{0:F1}" + "℃", val * 0.1);

            val = Util.CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);

            // The running and warning flags are copied from the controller rather than decoded
            // from `packet` here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears the run flag at 0x00FF, the same address CheckControllerIsRunning reads,
        /// and passes the localized action name and the "Run"/"Stop" labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00FF, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Performs no action for this controller type.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }

    }
}
