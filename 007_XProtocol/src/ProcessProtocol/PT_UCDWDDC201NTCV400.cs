/*
 * Interprets status packets and logged values for one controller type and turns them into
 * warnings, run state, tile text, trend summaries, a daily Excel block and a printed log page.
 * Live packet bytes feed CheckWarningData, CheckControllerIsRunning, CheckControllerIsWarning and
 * UpdateUIForControllerItem. TrendDataLogging reads the controller's recent_data buffer and
 * accumulates min, max, sum and count per item in loggingDataForStatus. SummaryTrendData turns
 * those figures into trend items and then clears them, so it yields items only after at least one
 * logging call since the last summary. Addresses 221 and 222 identify the two logged temperatures
 * in every path: trend summary, trend item lookup, Excel template, Excel cells and print columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using XControls;
using XProtocol.DetailView;
using System.Windows.Controls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.ProcessProtocol;


namespace XProtocol.ProcessProtocol
{
    class PT_UCDWDDC201NTCV400 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Number of values the controller tile shows: the temperature only.
        /// </summary>
        private enum PARAM_TYPE_ID
        {
            Temper = 1,
        }

        /// <summary>
        /// volatile makes a thread that skips the lock see the instance reference only after it has
        /// been fully published.
        /// </summary>
        private static volatile PT_UCDWDDC201NTCV400 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null check avoids the lock once the instance exists,
        /// and the inner check under syncRoot stops two threads that both passed the first check
        /// from creating two instances.
        /// </summary>
        public static PT_UCDWDDC201NTCV400 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDWDDC201NTCV400();
                }
            }

            return _instance;
        }

        #region IProcessProtocolData 멤버




        /// <summary>
        /// Adds one entry for each set alarm bit and returns how many were added, or -1 when items
        /// is null. Bits 0x01 to 0x80 of data[44] map to keys 0 to 7, and bits 0x01 to 0x08 of
        /// data[43] map to keys 8 to 11. For example, data[44] = 0x21 and data[43] = 0x04 give keys
        /// 0, 5 and 10 and a return of 3. data must hold at least 45 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // items : int-warning index, string-warning description
            // 255-Device Offline

            if (items == null)
                return -1;

            // Clearing first keeps keys from an earlier call from colliding with Add, which throws
            // on a duplicate key.
            items.Clear();

            if ((data[44] & 0x01) > 0)
                items.Add(0, Res2Str("temper_sensor_alarm"));
            if ((data[44] & 0x02) > 0)
                items.Add(1, Res2Str("fan_alarm"));
            if ((data[44] & 0x04) > 0)
                items.Add(2, Res2Str("alarm_comp"));

            // The text for key 3 comes from the controller's stored recent_data[47], not from this
            // packet: 0 selects alarm_rp and any other value selects op_alarm.
            if ((data[44] & 0x08) > 0)
                items.Add(3, (controller.recent_data[47] == 0) ? Res2Str("alarm_rp") : Res2Str("op_alarm"));

            if ((data[44] & 0x10) > 0)
                items.Add(4, Res2Str("defrost_water_pump_alarm"));
            if ((data[44] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));
            if ((data[44] & 0x40) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));
            if ((data[44] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));

            if ((data[43] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_sensor_alarm"));
            if ((data[43] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));
            if ((data[43] & 0x04) > 0)
                items.Add(10, Res2Str("hp_alarm"));
            if ((data[43] & 0x08) > 0)
                items.Add(11, Res2Str("int_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Only the lowest bit of data[42] decides the result; the other seven bits are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // byte 42 bit 0x01 : Run Status

            if ((data[42] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True when any bit of either alarm byte is set. This includes the upper four bits of
        /// data[43], which CheckWarningData does not list, so a controller can report a warning
        /// while its warning list is empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // byte43, 44 - 1's bit mean warning

            if (data[43] > 0 || data[44] > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Adds one sample per logged item: slot 0 takes recent_data[21] and slot 1 takes
        /// recent_data[22], each scaled by 0.1. The first sample after a clear (count 0) seeds max,
        /// min and sum; later samples widen the range and add to sum. For example, raw values 200,
        /// 220 and 210 give about 20.0, 22.0 and 21.0, which leaves max 22.0, min 20.0, sum about
        /// 63.0 and count 3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // 1. 설정 온도- 제어온도 설정
            value = controller.recent_data[21] * 0.1;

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
            // count grows in both branches, so it equals the number of samples taken since the
            // last ClearLoggingBuffer.
            controller.loggingDataForStatus[0].count++;

            // 2. 제상종료온도
            value = controller.recent_data[22] * 0.1;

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
        /// Builds trend items from the accumulated statistics and then starts a new logging period.
        /// Slot 0 is reported under address 221 with recent_data[0] * 0.1 as the extra value, and
        /// slot 1 under 222 with recent_data[17] * 0.1. A slot with count 0 is skipped, which
        /// avoids a division by zero, so the returned collection may hold no items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double vmax = 0.0;
            double vmin = 0.0;
            double vavg = 0.0;

            TrendLogItems trendLogs = new TrendLogItems(controller);

            // 1. 설정 온도- 제어온도 설정
            if (controller.loggingDataForStatus[0].count > 0)
            {
                vmax = controller.loggingDataForStatus[0].max;
                vmax = Math.Round(vmax, 1);
                vmin = controller.loggingDataForStatus[0].min;
                vmin = Math.Round(vmin, 1);
                // The average is sum over count, rounded to one decimal: a sum of 63.0 over a
                // count of 3 gives 21.0.
                vavg = ((double)controller.loggingDataForStatus[0].sum) / controller.loggingDataForStatus[0].count;
                vavg = Math.Round(vavg, 1);
                trendLogs.AddTrendItem(221, vmax, vavg, vmin, controller.recent_data[0] * 0.1, true);
            }

            // 2. 제상종료온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                vmax = controller.loggingDataForStatus[1].max;
                vmax = Math.Round(vmax, 1);
                vmin = controller.loggingDataForStatus[1].min;
                vmin = Math.Round(vmin, 1);
                vavg = ((double)controller.loggingDataForStatus[1].sum) / controller.loggingDataForStatus[1].count;
                vavg = Math.Round(vavg, 1);
                trendLogs.AddTrendItem(222, vmax, vavg, vmin, controller.recent_data[17] * 0.1, true);
            }

            // Because the buffer is cleared here, each summary covers only the samples taken since
            // the previous summary. The start time of the new period is reset right after.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogs;
        }

        /// <summary>
        /// Writes one controller's block of the daily sheet, layout first and values second, and
        /// returns false if either step throws. datum is the block's first column. It advances only
        /// when both steps succeed, so the caller's next block starts four columns to the right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // 1. 기본 Layout
                ExcelBaseLayoutForUCDW201_20Daily(ws, datum, controller.Name);

                // 2. 로그 데이터
                ExcelPrintDataForUCDW201_20Daily(ws, datum, log);

                // Four matches the columns datum to datum+3 that the layout fills: a setting
                // column and a measure column for each of the two temperatures.
                datum += 4;			// 기본 줄간격 조절값
            }

            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns. Each temperature (221 and 222) gets a setting entry
        /// flagged true and a measure entry flagged false, and both pairs are grouped under the
        /// controller's name.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup group;

            Common.ExcelDraw.ExcelTrenditems[] items = {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]{ new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting") ,221,true) ,new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),221,false) }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), new Common.ExcelDraw.ExcelTrenditem[]{ new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),222 ,true),new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),222,false) }),
            };
            group = new Common.ExcelDraw.ExcelTrendGroup(name, items);

            return group;
        }

        // 각 Row에 들어갈 Column 항목 문자열을 data에 입력한다.
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // 기본 Layout
            if (ws == null) return;

            // EPPlus GetAddress takes the row before the column, so in this method the fixed
            // numbers 4, 5, 6 and i + 7 are sheet rows, and the values built from datum are
            // columns, whatever the variable is called. Row 4 holds the merged controller name,
            // row 5 the two item names, row 6 the setting and measure labels, and rows 7 onward
            // the daily records.
            int row;
            string edit_pos = String.Empty;

            // [1-3 줄] Controller Name
            row = datum + 3;
            // The span is row 4 from column datum to datum+3; for example, datum 2 gives B4:E4.
            edit_pos = ExcelCellBase.GetAddress(4, datum, 4, row);			// Cell 병합
            ws.Cells[edit_pos].Merge = true;
            SetExcelText(ws, edit_pos, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // [1-2 줄] 온도
            row = datum;
            row++;
            // Row 5 merges columns datum and datum+1 for the first temperature; row is incremented
            // once, so the span covers two columns.
            edit_pos = ExcelCellBase.GetAddress(5, datum, 5, row);			// Cell 병합
            ws.Cells[edit_pos].Merge = true;
            SetExcelText(ws, edit_pos, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int col = 5;
            row = datum + 1;
            row++;
            // Arguments are evaluated left to right, so the span starts at column datum+2, and
            // ++row then makes datum+3 its end.
            edit_pos = ExcelCellBase.GetAddress(col, row, 5, ++row);			// Cell 병합
            ws.Cells[edit_pos].Merge = true;
            SetExcelText(ws, edit_pos, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            // [6열 - 설정/측정]
            row = datum;
            // Row 6 gets setting, measure, setting, measure across columns datum to datum+3. This
            // matches where ExcelPrintDataForUCDW201_20Daily writes guide and avg values.
            edit_pos = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, edit_pos, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

            // ws.Column takes a column number, so each of the block's four columns is set to width
            // 6.63 as row steps through them.
            ws.Column(row).Width = 6.63;

            edit_pos = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, edit_pos, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(row).Width = 6.63;

            edit_pos = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, edit_pos, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));

            ws.Column(row).Width = 6.63;

            edit_pos = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, edit_pos, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

            ws.Column(row).Width = 6.63;



            // [8열~] Border 설정
            //설정 현재
            row = datum + 3;
            // Draws a thin outer box from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT
            // across the block's four columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);


            row = datum + 3;
            // Row 5 across the block gets thin top and bottom lines, which separate the item names
            // from the name row above and the labels below.
            edit_pos = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[edit_pos].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[edit_pos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            // Row 6 gets a thin bottom line under the setting and measure labels, above the first
            // record row.
            edit_pos = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[edit_pos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //target: left right border
            row = datum;
            col = 6;
            // Both ++row increments run in order, giving columns datum+1 and datum+2 from row 6 to
            // the last record row; these inner columns get dotted sides.
            edit_pos = ExcelCellBase.GetAddress(col, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);	
            ws.Cells[edit_pos].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[edit_pos].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            //target: right border
            row = datum;
            row++;
            edit_pos = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // A thin right edge on column datum+1, from row 5 down, divides the first
            // temperature's two columns from the second's.
            ws.Cells[edit_pos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //target: inner bottom Border
            int columns = Convert.ToChar(datum + 3);
            // The loop stops one short of the record count, so dotted lines go under rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last record row keeps the thin edge of the
            // outer box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                edit_pos = ExcelCellBase.GetAddress(i + 7, datum, i + 7, columns);
                ws.Cells[edit_pos].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        // 준계사항 - 한줄에 4칸씩, 여러줄 씀.
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string edit_pos = String.Empty;

            LogValue[] d;

            // 온도
            row = datum;
            // Here row is the measure column of the first temperature, datum+1.
            row++;
            if (logValues.ContainsKey(221))
            {
                d = null;

                // Record i goes to row i + 7, with guide in column datum and avg in column
                // datum+1. Only entries whose bSet is true are written, so unset records leave
                // blank cells. The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                // entries, and a null array is skipped.
                if (logValues.TryGetValue(221, out d))
                {
                    if (d != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (d[i].bSet)
                            {
                                edit_pos = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, edit_pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, d[i].guide);
                                edit_pos = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, edit_pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, d[i].avg);
                            }
                        }
                    }
                }
            }

            // 제상온도
            datum += 2;
            // After the shift, datum is the defrost setting column and row its measure column, so
            // address 222 fills columns datum+2 and datum+3. datum is passed by value, so the
            // caller's copy does not change.
            row = datum;
            row++;

            if (logValues.ContainsKey(222))
            {
                d = null;

                if (logValues.TryGetValue(222, out d))
                {
                    if (d != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (d[i].bSet)
                            {
                                edit_pos = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, edit_pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, d[i].guide);
                                edit_pos = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, edit_pos, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, d[i].avg);
                            }
                        }
                    }
                }
            }
        }


        #endregion

        #region trend log


        /// <summary>
        /// Fills items with the two trend names in index order 0 and 1, which
        /// GetTrendDataItemAddress maps to 221 and 222. Returns 2, or -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));
            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 or 1 returns 65535, the ushort maximum.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort adr = 65535;

            switch (index)
            {
                case 0:			// 설정온도
                    adr = 221;
                    break;
                case 1:			// 제상온도
                    adr = 222;
                    break;
            }

            return adr;
        }
        #endregion

        #region 제어

        /// <summary>
        /// Builds the history text for a changed setting from the item name, the changed word and
        /// the new value, formatted according to the address. Any address not listed returns an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                case 200: // 냉각 기준 온도 설정
                case 201: // 난방 기준 온도 설정
                case 204: // 제상 개시 온도 설정
                case 212: // 제상 종료 온도 설정
                case 214: // 제상 종료 온도
                case 217: // 제상 온도 보정
                case 218: // 풍량 온도
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202: // 냉각 기준 차압 설정
                case 205: // 냉각 기준 차압 설정
                case 206: // 제상 종료 차압 설정
                case 215: // 제상 종료 차압
                case 223: // 차압 보정
                        // In this group, zero shows the unused text instead of a number with its
                        // unit.
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 207: // 온도차 DT1
                case 208: // 온도차 DT2
                    // Only a double exactly equal to 1.9 shows unused; 2.0, for example, is
                    // printed as 2 followed by the unit.
                    if (value == 1.9)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203: // 냉각 기준 차압 설정
                    // Zero shows the set_defrost text in place of a number.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("set_defrost"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209: // 제상 방식
                    // 0 gives natural, 1 gives heater and any other value gives water_defrosting.
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("natural") : ((value == 1) ? Res2Str("heater") : Res2Str("water_defrosting")));
                    if (value == 2)
                        result = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("water_defrosting"));
                    break;
                case 210:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 211:
                    if (value == 0)
                    {
                        // A zero here depends on the controller's recent_data[13]: 0 there shows
                        // unused, and any other value shows the literal LP.
                        if (controller.recent_data[13] == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            result = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        // Values up to 59 are seconds. Larger values count minutes beyond 59, so
                        // 60 shows 1 minute and 65 shows 6 minutes.
                        if (value <= 59)
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                        else
                            result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    }
                    break;
                case 213:
                    // Same seconds and minutes split as the case above, but without the special
                    // meaning for zero.
                    if (value <= 59)
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    break;
                case 216:
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 243:
                case 244:
                    // Values 0 to 3 each pick one of four names. Any other value leaves result
                    // empty, so only the name, the changed word and the colon remain after
                    // formatting.
                    if (value == 0)
                        result = Res2Str("cooling_prop");
                    else if (value == 1)
                        result = Res2Str("heating_prop");
                    else if (value == 2)
                        result = Res2Str("control_temper_record");
                    else if (value == 3)
                        result = Res2Str("defrost_temper_record");
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), result);
                    break;
                case 245:
                case 246:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 247:
                    // 0 shows the rp text and any other value shows the literal OP. Address 248
                    // follows the same pattern, with INT for 0 and the defrost text otherwise.
                    if (value == 0)
                        result = Res2Str("rp");
                    else
                        result = "OP";
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), result);
                    break;
                case 248:
                    if (value == 0)
                        result = "INT";
                    else
                        result = Res2Str("defrost");
                    result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), result);
                    break;
            }

            return result;
        }

        #endregion

        #region 일반 프로토콜 Not Support
        /// <summary>
        /// This controller type supports no polling frames: -1 here, null from GetPollingData and
        /// false from CheckRecvData.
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

        #region Print Function

        /// <summary>
        /// PrintLogData divides this width into halves and quarters: 100 per temperature and 50 per
        /// setting or measure column.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws the name band 30 high from y 70, the item headings 20 high at y 100 and the
        /// setting and measure subheadings 20 high at y 120. It then hands the rows from y 140 to
        /// PrintLogDataItem, first for 221 and then for 222.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // logValues; 날짜정보, data (Key: Logged item address, value: logg valulues

            int page_top = 70;
            int pageContentWidth = GetPrintPageWidth();

            // 제어기명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, page_top, pageContentWidth, 30, mSFAlignmentCenter);
            page_top += 30;

            // items
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, page_top, GetPrintPageWidth() / 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + GetPrintPageWidth() / 2, page_top, GetPrintPageWidth() / 2, 20, mSFAlignmentCenter);

            page_top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, page_top, GetPrintPageWidth() / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + GetPrintPageWidth() / 4, page_top, GetPrintPageWidth() / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + GetPrintPageWidth() / 2, page_top, GetPrintPageWidth() / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + GetPrintPageWidth() / 2 + GetPrintPageWidth() / 4, page_top, GetPrintPageWidth() / 4, 20, mSFAlignmentCenter);

            page_top += 20;

            int v_line_top = page_top;
            bool showDetailColumn = true;
            PrintLogDataItem(g, 221, logValues, leftOffset, page_top, showDetailColumn, PageNo);
            // 2
            leftOffset = showDetailColumn ? leftOffset + GetPrintPageWidth() / 2 : leftOffset + GetPrintPageWidth() / 4;

            showDetailColumn = true;
            PrintLogDataItem(g, 222, logValues, leftOffset, page_top, showDetailColumn, PageNo);
        }


        #endregion

        #region Common

        /// <summary>
        /// Returns the detail view already initialized, so callers can show it at once.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DetailView.DV_UCDWDDC201NTCV400(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        //Control func***************************************
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Both temperature labels start with the text 0℃. The empty strings and false flags
            // fill the remaining constructor slots, and PARAM_TYPE_ID.Temper passes 1.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "0℃", Res2Str("defrost_temper"),
                "0℃", "", "", "", "", (int)PARAM_TYPE_ID.Temper, false, false, false);
        }

        /// <summary>
        /// When the controller does not reply, the tile's data is reset through InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes signed 16-bit readings sent high byte first, in tenths of a degree. The bytes
        /// are swapped before BitConverter, so on a little-endian host packet[45] becomes the high
        /// byte. For example, 0x00 0xFB gives 251, shown as 25.1℃, and 0xFF 0xCE gives -50, shown
        /// as -5.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] ab = new byte[2];
            Int16 adr = 0;
            ab[0] = packet[46];
            ab[1] = packet[45];
            adr = BitConverter.ToInt16(ab, 0);			//설정온도
            item.Value1Current = String.Format("{0:F1}℃", (double)(adr) * 0.1);

            // The second reading, from packet[47] and packet[48], is shown only when packet[36] is
            // nonzero. Otherwise IsShowValue2 is turned off and Value2Current keeps its previous
            // text.
            if (packet[36] > 0)
            {
                item.IsShowValue2 = true;
                ab[0] = packet[48];
                ab[1] = packet[47];
                adr = BitConverter.ToInt16(ab, 0);
                item.Value2Current = String.Format("{0:F1}℃", (double)(adr) * 0.1);
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // The running and warning flags are copied from the controller's stored state, not
            // from this packet. IsConnected is set true on every update; NoReplyForControllerItem
            // handles the case where no reply arrives.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates go entirely through the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run or stop is sent as a bit change through XProtocolManager at address 219 with
            // argument 1. run_handling is the description, and Run and Stop are the two state
            // labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 219, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion

    }
}
