/*
 * Implements the process-protocol handlers for one air-conditioner controller model. It decodes
 * alarm, run and warning bits from a raw data buffer, accumulates and summarises temperature and
 * humidity trend samples, lays out and fills an Excel block and a printed page of daily log
 * values, and formats setting-change messages. The keys 260 (temperature) and 261 (humidity) tie
 * together the trend summary, the Excel template, the log dictionaries read by the Excel and print
 * code, and the trend item list. TrendDataLogging feeds the controller's logging buffer sample by
 * sample before SummaryTrendData reads and clears it. One shared instance is handed out by
 * Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using XProtocol;
using Common;
using Util;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirConNSC3H4HU1_V310 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the alarm list, in the order CheckWarningData decodes the alarm bits.
        /// </summary>
        private enum AirConWarning_NSC3H4_HU1
        {
            AIR_BLOWER, COMP1, COMP2, TEMPER_SENSOR, HUMI_SENSOR, HUMIDIFIER, WL, COLD_WATER,
            FILTER, HIGH_TEMPER, COMP3, HEATER, CURRENT_SENSOR, DRAIN_CHECK, HUMIDIFIER_OVERCURRENT,
            WATER_SUPPLY, WATER_LEVEL_METER,
        }

        /// <summary>
        /// volatile, so the null check made outside the lock sees an instance that another thread
        /// has fully constructed and published.
        /// </summary>
        private static volatile PT_AirConNSC3H4HU1_V310 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer test avoids taking the lock once the instance
        /// exists. The inner test stops two threads that both saw null from each creating one.
        /// 'new' hides the base class member of the same name.
        /// </summary>
        public static new PT_AirConNSC3H4HU1_V310 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConNSC3H4HU1_V310();
                }
            }

            return _instance;
        }
        #region IProcessProtocolData member
        /// <summary>
        /// Returns -1 only when items is null. Otherwise it clears the dictionary and returns how
        /// many alarms are set. data is indexed without a length check, so it must reach the
        /// positions for addresses 239 and 240.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Byte addr_pos+1 carries the first eight alarms, from bit 0x01 (AIR_BLOWER) to 0x80
            // (COLD_WATER), and byte addr_pos carries the next three. Example: data[addr_pos+1] =
            // 0x05 and data[addr_pos] = 0x02 add AIR_BLOWER, COMP2 and HIGH_TEMPER, returning 3.
            int addr_pos = CalAddress.mGetConverterAddressPos(239);

            if ((data[addr_pos + 1] & 0x01) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.AIR_BLOWER, Res2Str("air_blower_alarm"));
            if ((data[addr_pos + 1] & 0x02) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.COMP1, Res2Str("comp1_alarm"));
            if ((data[addr_pos + 1] & 0x04) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.COMP2, Res2Str("comp2_alarm"));
            if ((data[addr_pos + 1] & 0x08) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.TEMPER_SENSOR, Res2Str("temper_sensor_alarm"));
            if ((data[addr_pos + 1] & 0x10) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.HUMI_SENSOR, Res2Str("humi_sensor_alarm"));
            if ((data[addr_pos + 1] & 0x20) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.HUMIDIFIER, Res2Str("humidifier_alarm"));
            if ((data[addr_pos + 1] & 0x40) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.WL, Res2Str("wl"));
            if ((data[addr_pos + 1] & 0x80) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.COLD_WATER, Res2Str("cold_water"));
            if ((data[addr_pos] & 0x01) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.FILTER, Res2Str("filter"));
            if ((data[addr_pos] & 0x02) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.HIGH_TEMPER, Res2Str("high_temper"));
            if ((data[addr_pos] & 0x04) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.COMP3, Res2Str("comp3_alarm"));

            // Only byte +1 of address 240 is read; its low six bits map to HEATER through
            // WATER_LEVEL_METER. Each key is added at most once after Clear, so Dictionary.Add
            // never meets a duplicate key.
            addr_pos = CalAddress.mGetConverterAddressPos(240) + 1;

            if ((data[addr_pos] & 0x01) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.HEATER, Res2Str("heater_alarm"));
            if ((data[addr_pos] & 0x02) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.CURRENT_SENSOR, Res2Str("current_sensor_alarm"));
            if ((data[addr_pos] & 0x04) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.DRAIN_CHECK, Res2Str("drain_check"));
            if ((data[addr_pos] & 0x08) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.HUMIDIFIER_OVERCURRENT, Res2Str("humidifier_overcurrent"));
            if ((data[addr_pos] & 0x10) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.WATER_SUPPLY, Res2Str("water_supply_alarm"));
            if ((data[addr_pos] & 0x20) > 0) items.Add((int)AirConWarning_NSC3H4_HU1.WATER_LEVEL_METER, Res2Str("water_level_meter_check"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of byte +1 at address 238, the same address RunControl writes to.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr_pos = CalAddress.mGetConverterAddressPos(238) + 1;

            if ((data[addr_pos] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// A nonzero bit anywhere in the four bytes starting at address 239's position counts,
        /// including bits CheckWarningData maps to no alarm. So this can return true while
        /// CheckWarningData returns 0, for example when only bit 0x80 of data[addr_pos] is set.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr_pos = CalAddress.mGetConverterAddressPos(239);
            if (data[addr_pos] > 0 || data[addr_pos + 1] > 0 || data[addr_pos + 2] > 0 || data[addr_pos + 3] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Folds one sample into each of two running accumulators: slot 0 takes recent_data[60] and
        /// slot 1 takes recent_data[61], both scaled by 0.1, so raw 235 becomes 23.5. A count of
        /// zero means the slot is empty, so the sample seeds max, min and sum instead of being
        /// compared with old values.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val = controller.recent_data[60] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum += val;
            }
            controller.loggingDataForStatus[0].count++;

            val = controller.recent_data[61] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulators into trend items keyed 260 and 261, rounding max, min and average
        /// to one decimal. The current value passed alongside comes from recent_data[1] or [2],
        /// also scaled by 0.1. Example: samples 23.4, 23.6 and 23.8 give max 23.8, min 23.4 and avg
        /// 70.8 / 3 = 23.6.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trend_log = new TrendLogItems(controller);

            // A slot with no samples adds no item, so no average is ever taken over a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {

                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                trend_log.AddTrendItem(260, max, avg, min, controller.recent_data[1] * 0.1, true);

            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                trend_log.AddTrendItem(261, max, avg, min, controller.recent_data[2] * 0.1, true);

            }

            // Runs only after both slots have been read, because the buffer is cleared here. The
            // logging start time restarts with it.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trend_log;
        }

        /// <summary>
        /// Draws the headings and borders, then the values, for one controller. datum is the first
        /// of the four worksheet columns this block uses and is advanced by 4 only on success, so
        /// consecutive controllers sit side by side. Any exception is swallowed and reported as
        /// false, leaving datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;    // 성공하면 true, 실패하면 false
        }

        /// <summary>
        /// Describes two groups, temperature and humidity. Each lists its address, 260 or 261,
        /// twice: the setting entry flagged true and the measure entry flagged false.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup tempaltes = new Common.ExcelDraw.ExcelTrendGroup(
                name,
                new Common.ExcelDraw.ExcelTrenditems[]
                {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 260, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 260, false)
                    }),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                        new Common.ExcelDraw.ExcelTrenditem[]
                        {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 261, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 261, false)
                    }),
                });

            return tempaltes;
        }
        #endregion

        #region private functions for excel
        /// <summary>
        /// EPPlus's ExcelCellBase.GetAddress takes the row first, so the literals 4 to 7 here are
        /// rows, while datum and row_index count columns. The block spans columns datum..datum+3:
        /// row 4 holds the merged controller name, row 5 the two headings, row 6 the
        /// setting/measure labels, and rows from 7 one record each.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col_index = 0;
            int row_index = 0;
            string formula = string.Empty;

            #region Left Header
            col_index = 4;
            row_index = datum + 3;
            formula = ExcelCellBase.GetAddress(4, datum, 4, row_index);
            ws.Cells[formula].Merge = true;
            SetExcelText(ws, formula, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row_index = datum;
            row_index++;
            // Merges columns datum..datum+1 of row 5 for the temperature heading.
            formula = ExcelCellBase.GetAddress(5, datum, 5, row_index);
            ws.Cells[formula].Merge = true;
            SetExcelText(ws, formula, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            col_index = 5;

            row_index = row_index + 1;
            // Arguments evaluate left to right. With row_index at datum+2, this covers columns
            // datum+2..datum+3 and leaves row_index at datum+3.
            formula = ExcelCellBase.GetAddress(col_index, row_index, 5, row_index += 1);
            ws.Cells[formula].Merge = true;
            SetExcelText(ws, formula, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Labels columns datum to datum+3 of row 6 as setting, measure, setting, measure, and
            // sets each of those columns to width 9. ExcelPrintData later writes guide values
            // under the setting columns and avg values under the measure columns.
            row_index = datum;

            formula = ExcelCellBase.GetAddress(6, row_index);
            SetExcelText(ws, formula, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row_index).Width = 9;

            formula = ExcelCellBase.GetAddress(6, row_index += 1);
            SetExcelText(ws, formula, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row_index).Width = 9;

            formula = ExcelCellBase.GetAddress(6, row_index += 1);
            SetExcelText(ws, formula, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row_index).Width = 9;

            formula = ExcelCellBase.GetAddress(6, row_index += 1);
            SetExcelText(ws, formula, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row_index).Width = 9;

            #endregion

            #region Base Layout
            row_index = datum + 3;
            // Outlines the block by passing its four corner cells: row 4 to row
            // DAILY_REPORT_TOTAL_RECORD_COUNT + 6, which is the last data row, since record i
            // lands in row i + 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row_index), ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, datum), ExcelCellBase.GetAddress(DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row_index), ExcelBorderStyle.Thin);

            row_index = datum + 3;
            // Gives the heading row 5 thin top and bottom edges across all four columns.
            formula = ExcelCellBase.GetAddress(5, datum, 5, row_index);
            ws.Cells[formula].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[formula].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row_index = datum;
            row_index += 3;
            formula = ExcelCellBase.GetAddress(6, datum, 6, row_index);
            ws.Cells[formula].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row_index = datum;
            // Evaluates to rows 6..TOTAL+6 and columns datum+1..datum+2. Giving these middle
            // columns dotted left and right edges draws dotted lines between each setting and
            // measure column.
            formula = ExcelCellBase.GetAddress(6, row_index += 1, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row_index += 1);
            ws.Cells[formula].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[formula].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row_index = datum;
            row_index += 1;
            // Set after the dotted borders, so the right edge of column datum+1, between the
            // temperature and humidity pairs, ends up thin.
            formula = ExcelCellBase.GetAddress(5, row_index, DAILY_REPORT_TOTAL_RECORD_COUNT + 6, row_index);
            ws.Cells[formula].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row_index = datum + 3;
            // Adds dotted bottom edges to rows 7 through TOTAL+5; the last data row is left to the
            // outline drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                formula = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row_index);
                ws.Cells[formula].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion

        }

        /// <summary>
        /// Writes two columns per quantity: for 260, guide goes into column datum and avg into
        /// datum+1; for 261, the same goes into datum+2 and datum+3. Record i goes to row i + 7.
        /// Only records with bSet are written, so unset ones stay blank. Each array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            int row_index = 0;

            string formula = string.Empty;

            row_index = datum + 1;

            LogValue[] logitem;

            if (logValues.ContainsKey(260) == true)
            {
                logitem = null;

                if (logValues.TryGetValue(260, out logitem))
                {
                    if (logitem != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logitem[i].bSet)
                            {
                                formula = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, formula, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logitem[i].guide);

                                formula = ExcelCellBase.GetAddress(i + 7, row_index);
                                SetExcelText(ws, formula, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logitem[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so shifting it by 2 moves to the humidity columns
            // without touching the caller's value.
            datum += 2;
            row_index = datum + 1;

            if (logValues.ContainsKey(261) == true)
            {
                logitem = null;

                if (logValues.TryGetValue(261, out logitem))
                {
                    if (logitem != null)
                    {

                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logitem[i].bSet)
                            {
                                formula = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, formula, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logitem[i].guide);

                                formula = ExcelCellBase.GetAddress(i + 7, row_index);
                                SetExcelText(ws, formula, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logitem[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The list order matches GetTrendDataItemAddress: index 0 is temperature (260) and index 1
        /// is humidity (261). Returns -1 only for a null list, otherwise 2.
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
            // Any index other than 0 or 1 yields 0xffff.
            ushort address = 0xffff;

            switch (index)
            {
                case 0:
                    address = 260; //temper 
                    break;
                case 1:
                    address = 261; //humi
                    break;
            }

            return address;
        }

        /// <summary>
        /// Builds the log text for a change to one setting address; any address not listed returns
        /// an empty string. The plain cases append the value and unit: value 25 with unit ℃ gives
        /// '&lt;name&gt;  &lt;changed&gt; : 25℃', where &lt;changed&gt; is the resource text.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret_str = string.Empty;

            switch (address)
            {
                case 201:       //조작 - 급기온도자동설정
                case 202:       //조작 - 급기온도수동설정
                case 203:       //조작 - 제습기상한습도
                case 204:       //조작 - 제습기하한습도
                case 205:       //조작 - 가습기상습습도
                case 207:       //조작 - 가습기상한온도
                case 208:       //조작 - 가습기출력
                case 209:       //조작 - 압축기1상한온도
                case 211:       //조작 - 압축기2상한온도
                case 212:       //조작 - 압축기3상한온도
                case 221:       //조작 - 인버터 동파방지온도
                case 222:       //조작 - 압축기 가열온도
                case 223:       //조작 - 히터 출력 상한온도
                case 224:       //조작 - 히터 출력 감소온도
                case 235:       //조작 - 히터 기동 상한(화재)온도
                case 236:       //조작 - 냉각수온도
                    ret_str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 0 shows 220V and 1 shows 380V; any other value, not only 2, shows 440V.
                case 210:
                    ret_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "220V" : (value == 1 ? "380V" : "440V"));
                    break;

                // A value of 0 is shown as the unused text instead of a number.
                case 213:       //조작 - 압축기1 순환주기
                case 214:       //조작 - 압축기2 순환주기
                case 215:       //조작 - 압축기3 순환주기
                    if (value == 0) ret_str = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret_str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Values 0 to 3 pick a resource label; anything else prints the literal text
                // unknown.
                case 216:       //조작 - 가습기 종류
                    string hum_type;
                    if (value == 0) hum_type = Res2Str("unused");
                    else if (value == 1) hum_type = Res2Str("electrode");
                    else if (value == 2) hum_type = Res2Str("heat_type");
                    else if (value == 3) hum_type = Res2Str("proportion");
                    else hum_type = "unknown";
                    ret_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), hum_type);
                    break;

                // 0 is Off and 4 is proportional. Every other value is shown as a step count, so 2
                // gives '2' followed by the step text.
                case 217:       //조작 - Heater1 출력형태
                case 218:       //조작 - Heater2 출력형태
                    if (value == 0) ret_str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 4) ret_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Same as the heater types above, except that 5 rather than 4 marks proportional
                // output.
                case 219:       //조작 - 가습기 출력형태
                    if (value == 0) ret_str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 5) ret_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Here 1 is a step count and 2 is proportional; values above 2 fall through to
                // unknown.
                case 220:       //조작 - 히터 출력형태
                    if (value == 0) ret_str = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 1) ret_str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 2) ret_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else ret_str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "unknown");
                    break;

            }

            return ret_str;
        }

        //Polling Fucntion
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
            // PrintLogData splits this width of 200 into four columns of 50.
            return 200;
        }

        /// <summary>
        /// Draws one page. The controller name takes a band 30 high, then come a 20-high row with
        /// the two headings, a 20-high row of setting/measure labels, and row_count rows 20 high.
        /// Each column is a quarter of the page wide: temperature setting and measure, then
        /// humidity setting and measure.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;

            int page_width = GetPrintPageWidth();

            // Every page except the one numbered DAILY_REPORT_PAGE_COUNT shows
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE rows; that last page uses the final-page count
            // instead.
            int row_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == DAILY_REPORT_PAGE_COUNT) row_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // PageNo is treated as 1-based and made zero-based for indexing; 0 stays 0, so pages 0
            // and 1 both start at the first record. Example: page 3 becomes 2, and row i reads
            // record i + 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, page_width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, page_width / 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + page_width / 2, top, page_width / 2, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, page_width / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (page_width) / 4, top, page_width / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (page_width) / 2, top, page_width / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + ((page_width) / 4) * 3, top, page_width / 4, 20, mSFAlignmentCenter);

            top += 20;

            // Saved so the humidity columns start at the same top after the temperature loop has
            // moved top down.
            int top_save = top; //temper

            LogValue[] logitem;
            string str_val = string.Empty;

            if (logValues.ContainsKey(260) == true)
            {
                logitem = null;
                if (logValues.TryGetValue(260, out logitem))
                {
                    if (logitem != null)
                    {
                        for (int i = 0; i < row_count; i++)
                        {
                            if (logitem[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logitem[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, top, page_width / 4, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logitem[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + (page_width) / 4, top, page_width / 4, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty cell boxes, so the grid stays
                                // complete.
                                g.DrawRectangle(Pens.Black, leftOffset, top, page_width / 4, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + page_width / 4, top, page_width / 4, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // Without a temperature log, the column pair is drawn as row_count empty boxes.
                for (int i = 0; i < row_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, page_width / 4, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + page_width / 4, top, page_width / 4, 20);
                    top += 20;
                }
            }

            top = top_save;

            if (logValues.ContainsKey(261) == true)
            {
                logitem = null;
                if (logValues.TryGetValue(261, out logitem))
                {
                    if (logitem != null)
                    {
                        for (int i = 0; i < row_count; i++)
                        {
                            if (logitem[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logitem[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + (page_width) / 2, top, page_width / 4, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logitem[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + ((page_width) / 4) * 3, top, page_width / 4, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + (page_width) / 2, top, page_width / 4, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + ((page_width) / 4) * 3, top, page_width / 4, 20);
                            }

                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // Without a humidity log, the right-hand pair is drawn as empty boxes at the same
                // rows.
                for (int i = 0; i < row_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + page_width / 2, top, page_width / 4, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + ((page_width) / 4) * 3, top, page_width / 4, 20);
                    top += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_AirConNSC3H4HU1_V310(controller);

            // InitializeUI is called before returning, so callers receive a view that is ready to
            // show.
            dv.InitializeUI();

            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with '-℃' and '-%' as placeholders until UpdateUIForControllerItem writes
            // real readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads 260 and 261 as signed 16-bit tenths, so negative temperatures keep their sign: raw
        /// -35 shows as '-3.5℃' and raw 452 as '45.2%'. Run and warning come from the controller's
        /// flags, not from this packet. Receiving a packet at all marks the item connected.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            short tmp = 0;

	   		tmp = CalAddress.mGetConverterAddrToInt16(packet, 260);
            item.Value1Current = string.Format("{0:F1}℃", tmp * 0.1);

			tmp = CalAddress.mGetConverterAddrToInt16(packet, 261);
            item.Value2Current = string.Format("{0:F1}%", tmp * 0.1);

            #region Run Warning
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
            #endregion

        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes address 238 and 1 with the chosen state, along with the label and the
            // Run/Stop texts. CheckControllerIsRunning reads the run state back from bit 0x01 at
            // that address.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 238, 1, bRun, "Run", "Stop");
        }

        #region TIME
        /// <summary>
        /// The body is empty, so a clock request has no effect on this model.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
