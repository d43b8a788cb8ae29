/*
 * Implements the protocol handling for a temperature and humidity controller that is reached
 * through a converter. It decodes alarm and run bits from the raw data buffer, collects
 * temperature and humidity samples into each controller's logging buffers, and turns those buffers
 * into trend summaries. It also lays out and fills Excel columns and printed pages for daily logs,
 * formats setting-change messages, and builds the clock and run/stop commands. TrendDataLogging
 * fills controller.loggingDataForStatus[0] and [1] from recent_data[69] and [70]. SummaryTrendData
 * reads those buffers and then clears them. For Excel output, the public ExcelPrintData draws the
 * frame first, then writes the values, then moves the caller's datum on by four.
 */
using System;
using System.Collections.Generic;
using Common;
using XControls;
using XLanguage;
using System.Windows;
using Util;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own. Every method reads or writes the Controller, item,
    /// packet or worksheet it is given, so one shared instance serves all controllers of this type.
    /// </summary>
    public class PT_AIRCON_TORVALOR_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a thread which reads a non-null value outside the lock also
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_AIRCON_TORVALOR_V100 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Uses double-checked locking. The first null test skips the lock once the instance
        /// exists. The second test, inside the lock, stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_AIRCON_TORVALOR_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_AIRCON_TORVALOR_V100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed by a fixed code, and returns how
        /// many were found. If items is null it returns -1 and does not touch data. Clear runs
        /// first so that Add never meets a key left from an earlier call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();
            // The alarm bits checked here are in the byte just after the position for address 257.
            // Bit n becomes key n, so a byte of 0x05 adds key 0 (heater_alarm) and key 2
            // (drain_check_3).
            int addr = CalAddress.mGetConverterAddressPos(257) + 1;
            if ((data[addr] & (1 << 0)) > 0) items.Add(0, Res2Str("heater_alarm"));
            if ((data[addr] & (1 << 1)) > 0) items.Add(1, Res2Str("current_sensor_alarm"));
            if ((data[addr] & (1 << 2)) > 0) items.Add(2, Res2Str("drain_check_3"));
            if ((data[addr] & (1 << 3)) > 0) items.Add(3, Res2Str("humidifier_overcurrent"));
            if ((data[addr] & (1 << 4)) > 0) items.Add(4, Res2Str("water_supply_alarm_p"));
            if ((data[addr] & (1 << 5)) > 0) items.Add(5, Res2Str("water_level_meter_check"));
            if ((data[addr] & (1 << 6)) > 0) items.Add(6, Res2Str("water_shortage"));
            if ((data[addr] & (1 << 7)) > 0) items.Add(7, Res2Str("humidifier_alarm"));
            
            // Address 256 spans two bytes. Bits 0–7 of the byte at addr + 1 become keys 8–15.
            addr = CalAddress.mGetConverterAddressPos(256);
            if ((data[addr + 1] & (1 << 0)) > 0) items.Add(8, Res2Str("air_blow_alarm"));
            if ((data[addr + 1] & (1 << 1)) > 0) items.Add(9, Res2Str("comp1_alarm"));
            if ((data[addr + 1] & (1 << 2)) > 0) items.Add(10, Res2Str("comp2_alarm"));
            if ((data[addr + 1] & (1 << 3)) > 0) items.Add(11, Res2Str("temper_sensor_alarm"));
            if ((data[addr + 1] & (1 << 4)) > 0) items.Add(12, Res2Str("humi_sensor_alarm"));
            if ((data[addr + 1] & (1 << 5)) > 0) items.Add(13, Res2Str("wl2_alarm"));
            if ((data[addr + 1] & (1 << 6)) > 0) items.Add(14, Res2Str("alarm_low_temper"));
            if ((data[addr + 1] & (1 << 7)) > 0) items.Add(15, Res2Str("alarm_high_temper"));
            // Only bits 0 and 1 of the byte at addr + 0 are mapped, to keys 16 and 17. The other
            // bits of that byte are never reported here.
            if ((data[addr + 0] & (1 << 0)) > 0) items.Add(16, Res2Str("low_humi_alarm"));
            if ((data[addr + 0] & (1 << 1)) > 0) items.Add(17, Res2Str("high_humi_alarm"));

            // Bit 0 of the byte after the position for address 277 is reported under key 101,
            // separate from the 0–17 range used above.
            addr = CalAddress.mGetConverterAddressPos(277) + 1;
            if ((data[addr] & (1 << 0)) > 0) items.Add(101, Res2Str("halon_stop"));

            // Zero means no mapped alarm bit is set. It is not an error code, because only -1
            // signals a null list.
            return items.Count;
        }

        /// <summary>
        /// Reports running when bit 0 of the byte after the position for address 255 is set. The
        /// controller argument is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(255) + 1;
            if ((data[addr] & (1 << 0)) > 0) return true;
            return false;
        }

        /// <summary>
        /// Checks four bytes starting at the position for address 256. Any non-zero bit among them
        /// counts as a warning, including bits that CheckWarningData gives no name to. So this can
        /// return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(256);
            if (data[addr + 0] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0) return true;
            else return false;
        }

        /// <summary>
        /// Call this once per sample between summaries. Slot 0 accumulates temperature and slot 1
        /// accumulates humidity. Each slot keeps a running max, min, sum and count so that
        /// SummaryTrendData can work out the average without storing every sample.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are in tenths, so a stored 235 becomes 23.5.
            double t = controller.recent_data[69] * 0.1;

            // The first sample of a period seeds max, min and sum directly. Comparing against
            // leftover max or min values would otherwise keep extremes from an earlier period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = t;
                controller.loggingDataForStatus[0].min = t;
                controller.loggingDataForStatus[0].sum = t;
            }
            else
            {
                if (t > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = t;
                if (t < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = t;
                controller.loggingDataForStatus[0].sum += t;
            }
            // Count is incremented after the update, so it is zero exactly while the slot holds no
            // sample.
            controller.loggingDataForStatus[0].count++;

            // Humidity follows the same steps as temperature, using recent_data[70] and slot 1.
            t = controller.recent_data[70] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = t;
                controller.loggingDataForStatus[1].min = t;
                controller.loggingDataForStatus[1].sum = t;
            }
            else
            {
                if (t > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = t;
                if (t < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = t;
                controller.loggingDataForStatus[1].sum += t;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Builds one trend entry for each slot that has samples, then empties the buffers. A slot
        /// with a count of 0 adds no entry, so the result may hold zero, one or two items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0d;
            double min = 0d;
            double avg = 0d;

            TrendLogItems tli = new TrendLogItems(controller);
            // The count check also guards the division below against a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // Gets the average as sum divided by count, rounded to one decimal. For example,
                // samples of 23.4, 23.5 and 23.6 give a sum of 70.5, and 70.5 / 3 = 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Item id 269 is 0x010D, the same address that GetTrendDataItemAddress gives for
                // temperature. The last numeric value comes from recent_data[0] when
                // recent_data[84] is zero and from recent_data[82] otherwise, scaled by 0.1 like
                // the samples.
                if(controller.recent_data[84] == 0)
                    tli.AddTrendItem(269, max, avg, min, controller.recent_data[0] * 0.1, true);
                else
                    tli.AddTrendItem(269, max, avg, min, controller.recent_data[82] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                if (controller.recent_data[84] == 0)
                    tli.AddTrendItem(270, max, avg, min, controller.recent_data[1] * 0.1, true);
                else
                    tli.AddTrendItem(270, max, avg, min, controller.recent_data[83] * 0.1, true);
            }

            // Clearing comes after both slots have been read, so that neither summary loses its
            // data. The logging start time is reset to now for the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tli;
        }

        /// <summary>
        /// Writes one controller's block of four columns. Any exception from the layout or the fill
        /// step returns false and leaves datum unchanged, so the next controller reuses the same
        /// columns.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                // Moves datum past the four columns (datum to datum + 3) that the layout and the
                // data use. Because the private overload gets datum by value, its own changes to
                // it do not reach this ref.
                datum += 4;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the same two groups that the layout draws, temperature then humidity. Each has
        /// a setting and a measure entry, bound to 0x010D and 0x010E respectively, the addresses
        /// ExcelPrintData looks up in the log dictionary.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string strHeader = controller.Name;
            ExcelTrendGroup etg;

            ExcelTrenditems[] etis = new ExcelTrenditems[] { 
                new ExcelTrenditems(Res2Str("temper"), 
                new ExcelTrenditem[]{
                new ExcelTrenditem(Res2Str("setting"), 0x010D, true),
                new ExcelTrenditem(Res2Str("measure"), 0x010D, false)
            }),
            new ExcelTrenditems(Res2Str("humi"),
                new ExcelTrenditem[]{
                new ExcelTrenditem(Res2Str("setting"), 0x010E, true),
                new ExcelTrenditem(Res2Str("measure"), 0x010E, false)
            })
            };

            etg = new ExcelTrendGroup(strHeader, etis);
            return etg;
        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes the row first, so datum and the local named row are
        /// column numbers here. The block uses row 4 for the controller name, row 5 for the group
        /// titles, row 6 for the setting and measure labels, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT for data.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string addr = string.Empty;

            // 컨트롤러명 Row Merge
            row = datum + 3; //엑셀 offset
            // Merges row 4 across columns datum to datum + 3 to hold the controller name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;

            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                    controllerName);

            // 온/습도 영역 Row Merge
            row = datum;
            row += 1;//엑셀 offset
            // Merges row 5 over columns datum and datum + 1 for temperature. Columns datum + 2 and
            // datum + 3 are merged next for humidity.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            int col = 5;
            row += 1;
            // The row += 1 inside the call is evaluated after the start column, so the merged
            // range covers datum + 2 to datum + 3.
            addr = ExcelCellBase.GetAddress(col, row, col, row += 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("humi"));

            row = datum;
            // Row 6 gets setting, measure, setting, measure in columns datum to datum + 3. The
            // value passed to ws.Column is that same column, so each of the four columns is set to
            // width 6.63.
            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63d;

            addr = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63d;

            addr = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63d;

            addr = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63d;

            // Border Around
            row = datum + 3; //엑셀 offset
            // Passes the four corner cells of the whole block, from row 4 to the last data row and
            // from column datum to datum + 3, so that one thin border encloses it.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            // Title line, inner Width 
            row = datum + 3; //엑셀 offset
            // Draws thin lines above and below the group-title row across all four columns.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3; //엑셀 offset
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;

            col = 6;
            row = row + 1; //엑셀 offset
            // Gives columns datum + 1 and datum + 2 dotted left and right edges from row 6 to the
            // last data row. This separates setting from measure inside each group.
            addr = ExcelCellBase.GetAddress(col, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row += 1);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row++;
            // Draws a thin right edge on column datum + 1 from row 5 down, splitting the
            // temperature pair from the humidity pair.
            addr = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 3; //엑셀 offset
            // Puts dotted lines between data rows. The loop stops one row short because the outer
            // border already closes the last row.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the values into the frame that ExcelBaseLayout drew. Record i goes to sheet row i
        /// + 7, with the setting (guide) in the first column of a pair and the measure (avg) in the
        /// second. Records whose bSet is false leave their cells empty.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string addr = string.Empty;

            row = datum;                
            row += 1;

            if (logValues.ContainsKey(0x010D))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010D, out values))
                {
                    if (values != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because every index below that count is read.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                   ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                   values[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                   ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                   values[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity pair. Its guide goes in column datum + 2 and its avg in datum
            // + 3.
            datum += 2; //엑셀 offset
            row = datum + 1;

            if (logValues.ContainsKey(0x010E))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010E, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                   values[i].guide);

                                addr = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, addr, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                   ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                   values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the display names in the same order as the indexes of GetTrendDataItemAddress,
        /// so index 0 is temperature and index 1 is humidity. A null list gives -1.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            return items.Count;
        }

        /// <summary>
        /// Any index other than 0 or 1 returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 ui16 = 0xFFFF;
            switch (index)
            {
                case 0: ui16 = 0x010D; break; // 실내온도
                case 1: ui16 = 0x010E; break; // 실내습도
            }
            return ui16;
        }

        /// <summary>
        /// Turns a changed setting into a log message based on its address. Addresses not listed,
        /// and values outside the ranges a case handles, return an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            switch (address)
            {
                // Numeric Value (Use itemUnit)
                case 0x00C8:
                case 0x00C9: case 0x00CA: case 0x00CB: case 0x00CC: case 0x00CD:
                case 0x00D3: case 0x00D5: case 0x00D6: case 0x00D7: case 0x00E2:
                case 0x00E3: case 0x00FE: case 0x0119: case 0x011A: case 0x011B:
                    result = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Numeric Value (Use itemUnit) // 0: Unused
                case 0x00CE: case 0x00CF: case 0x00D0: case 0x00D1: case 0x00D2:
                case 0x00D8: case 0x00D9: case 0x00DA: case 0x00DB: case 0x00DC:
                case 0x00DD: case 0x00DE: case 0x00DF:
                case 0x00F8: case 0x00FA: case 0x00FD: case 0x011C: case 0x011D:
                case 0x011E: case 0x011F: case 0x0120:
                    // A value of exactly 0 is shown as unused instead of as a number with a unit.
                    if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Maps the value to a voltage label: 0 gives 220V, 1 gives 380V, 2 gives 400V, and
                // any other value, such as 3 or 7, gives 440V.
                case 0x00E1:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), 
                        value == 0 ? "220V" : (value == 1 ? "380V" : (value == 2 ? "400V" : "440V")));
                    break;

                // Numeric Value (Use itemUnit) // -20.1: Unused
                case 0x00F7:
                case 0x00F9:
                    // The exact value -20.1 marks these settings as unused. Any other value is
                    // printed with its unit.
                    if (value == -20.1d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0x00E4:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("electrode") : Res2Str("heat_type"));
                    break;

                // Numeric Value (Use itemUnit) // 0: Unused, 1~2: step, 3: propotion
                case 0x00E5:
                case 0x00E8:
                    // For these addresses, 0 is unused, 1 or 2 is shown as a step count, and 3 is
                    // proportional. Values such as 2.5 pass the step test, while 4 yields an empty
                    // string.
                    if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 3) result = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;

                // Numeric Value (Use itemUnit) // 0: Unused, 1~2: step, 3: propotion
                // Numeric Value (Use itemUnit) // 0: Unused, 1~5: step, 6: propotion
                case 0x00E6:
                    // The allowed range depends on recent_data[78]. When it is 1, steps run from 1
                    // to 2 and 3 is proportional. When it is 2, steps run from 1 to 5 and 6 is
                    // proportional. Any other value of recent_data[78] leaves the message empty.
                    if (controller.recent_data[78] == 1)
                    {
                        if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 3) result = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 3) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[78] == 2)
                    {
                        if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6) result = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 6) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;

                // Numeric Value (Use itemUnit) // 0: Unused, 1~5: step, 6: propotion
                case 0x00E7:
                    if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6) result = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 6) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));                    
                    break;

                // Bit Value : 0(sequencial), 1(integral)
                case 0x00E9:
                case 0x00EA:
                case 0x00FC:
                    // Only 0 and 1 have labels here. Any other value leaves the message empty.
                    if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));                    
                    break;
                
                // Bit Value : 0(cooling), 1(heating), 2(humidity), 3(airblow), 4(temperature), 5(humi)
                case 0x00EB:
                case 0x00EC:
                case 0x00ED:
                    // Values 0 to 5 each select one label. Values outside that range give an empty
                    // message.
                    if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));                   
                    else if (value == 3d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else if (value == 4d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    break;

                case 0x0113:
                    // Values 0, 1 and 2 select unused, cooling defrost and heating defrost.
                    if (value == 0d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2d) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
            }
            // Callers get string.Empty, never null, when no case matched.
            return result;
        }

        /// <summary>
        /// These three methods return fixed results whatever they are given: -1, null and false.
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


        /// <summary>
        /// Matches the four 50-unit columns that PrintLogData draws side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        /// <summary>
        /// Draws one printed page of the daily log. Temperature setting and measure go at
        /// leftOffset and leftOffset + 50, and humidity at + 100 and + 150. Each record row is 20
        /// units high. logValues must not be null, because ContainsKey is called on it directly.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int rowCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Only the page numbered DAILY_REPORT_PAGE_COUNT uses the final-page row count. Every
            // other page uses the per-page count.
            if (PageNo != DAILY_REPORT_PAGE_COUNT) rowCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // PageNo is 1-based here. Page 2 reads records from DAILY_REPORT_RECORD_COUNT_PER_PAGE
            // onward. Pages 0 and 1 both start at record 0.
            if (PageNo != 0) PageNo--;

            // 보고서 컨트롤러명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            // The header takes 30 + 20 + 20 units, so with top starting at 70 the first record row
            // starts at 140.
            top += 20;

            // Saves the first record row so that the humidity columns can start from the same
            // height.
            int row = top;
            if (logValues.ContainsKey(0x010D))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010D, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < rowCount; i++)
                        {
                            // Computes the record index from the page offset. The array must reach
                            // the last index of the page, or this read fails.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so the grid stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rowCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Rewinds to the first record row, because the temperature loop moved top down by
            // rowCount rows.
            top = row;
            if (logValues.ContainsKey(0x010E))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010E, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < rowCount; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < rowCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// Calls InitializeUI before returning, so callers receive a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView bdv = new DV_AIRCON_TORVALOR_V100(controller, controller.Name);
            bdv.InitializeUI();
            return bdv;
        }

        /// <summary>
        /// Starts the item with the placeholder texts "-℃" and "-%" until UpdateUIForControllerItem
        /// supplies real readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads temperature from 0x010D and humidity from 0x010E, the same addresses used for
        /// trends, and copies the run and warning flags already stored on the controller.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] intVal = new byte[2];
            Int16 value;

            value = CalAddress.mGetConverterAddrToInt16(packet, 0x010D);
            // Values are signed tenths, so -52 is shown as "-5.2℃" and 455 as "45.5℃".
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 0x010E);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes the run request to XProtocolManager.ChangeBit with address 0x00FF. The labels
        /// "Run" and "Stop" stand for the true and false states of bRun.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)0x00FF, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Builds a single FC16 (write multiple registers) packet starting at 0x0102 with seven
        /// values: hour, minute, second, weekday, day, month, and the year minus 2000. For a year
        /// between 2000 and 2099, that last value is its final two digits.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            byte[] packet = 
                GetFC16Packet(controller.ID, (ushort)0x0102, new int[] 
                {
                    dt.Hour, dt.Minute, dt.Second, DayOfWeekToInt(dt.DayOfWeek),
                    dt.Day, dt.Month, dt.Year - 2000
                }
            );
            // A null packet is not sent.
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Numbers Sunday as 0 through Saturday as 6, the same order as the DayOfWeek enum.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }

        /// <summary>
        /// Adds two records only while the controller is connected: ES01 for temperature from
        /// recent_data[69] and ES02 for humidity from recent_data[70]. Both use the 0.1 scaling
        /// from TrendDataLogging and a one-decimal format.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                //실내온도
                ICTData ictTemp = new ICTData();
                ictTemp.EQPCode = ICTData.EQPCODE.ES01;
                ictTemp.EQPName = controller.Name;
                // Identifies the device as converter then id, so converter 3, id 12 gives "3-12".
                ictTemp.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictTemp.Val1 = string.Format("{0:F1}", controller.recent_data[69] * 0.1);
                ictTemp.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // Copies the stall type only when the key exists. The stored object must be a
                // string or null, or the cast fails.
                if (controller.additional_List.ContainsKey("stall_type")) ictTemp.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(ictTemp);

                //실내습도
                ICTData ictHumi = new ICTData();
                ictHumi.EQPCode = ICTData.EQPCODE.ES02;
                ictHumi.EQPName = controller.Name;
                ictHumi.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ictHumi.Val1 = string.Format("{0:F1}", controller.recent_data[70] * 0.1);
                ictHumi.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type")) ictHumi.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(ictHumi);
            }
        }

        #region Additional Data Get/Set
        /// <summary>
        /// Seeds stall_type with an empty string so that later reads and ICT exports find the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Stores data only for the stall_type key. Any other key is added or overwritten with
        /// null.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object d = null;
            switch (key)
            {
                case "stall_type": d = data; break;
            }

            // Updates an existing key in place and adds a missing one.
            if (controller.additional_List.ContainsKey(key)) controller.additional_List[key] = d;
            else controller.additional_List.Add(key, d);
        }

        /// <summary>
        /// Returns the stored stall_type as a string. Any other key, or a key that is absent, gives
        /// string.Empty.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type": return (string)obj;
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
