/*
 * Translates one controller model's raw register data into setting-change log text, alarm lists,
 * trend statistics, Excel and printed daily reports, list-item and floor-plan display, and
 * outgoing run and clock commands. One lazily created instance serves every controller of this
 * model, so all per-controller state lives in the Controller passed in, not in this class.
 * Register numbers such as 244 (run), 245 (alarms), 246 (clock) and 237/238 (extra sensors) are
 * turned into byte offsets by CalAddress. TrendDataLogging gathers samples into
 * controller.loggingDataForStatus[0], and SummaryTrendData turns them into one trend item and
 * empties the buffer. Address 255 links that trend item to GetTrendDataItemAddress,
 * ExcelExportTemplate, the Excel writers and PrintLogData.
 */
using System;
using System.Collections.Generic;
using Common;
using Util;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Windows;
using System.Linq;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Helpers used without qualification here, such as Res2Str, SetExcelText, DrawTextWithRect,
    /// GetFC16Packet and the excel colour fields, come from BaseProcessProtocolData.
    /// </summary>
    class PT_UC1CycleSepV341 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// volatile makes a fully built instance visible to threads that read the field outside the
        /// lock in Instance().
        /// </summary>
        private static volatile PT_UC1CycleSepV341 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building an instance.
        /// </summary>
        public static PT_UC1CycleSepV341 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV341();
                }
            }
            return _instance;
        }
        #endregion


        #region implementation for IProcessProtocolData
        /// <summary>
        /// Builds the log line for a changed setting at a register address, with value already
        /// scaled to display units. Every branch starts with itemName and the localized "changed".
        /// Addresses not listed, and values outside those listed in an enumerated case, return an
        /// empty string. Example: address 225 with value 2 gives "&lt;itemName&gt; &lt;changed&gt;
        /// : &lt;cycle_temp text&gt;".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = string.Empty;

            switch (address)
            {
                #region temper - double
                // Plain numeric settings print the number followed by the unit: value 5.5 with
                // unit "℃" gives "... : 5.5℃".
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region temper - unused available
                // Zero means the function is switched off and prints "unused" in place of the
                // number; any other value prints as a number with its unit.
                case 202:
                case 203:
                case 204:
                case 208:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 232:
                case 233:
                case 239:
                case 262:
                case 263:
                case 264:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region using_dp
                case 205:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                #endregion

                #region defrost_temper_unused_op
                // Zero prints "unused", -1 prints the literal LP, and any other value prints as a
                // number with its unit.
                case 210:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1) retStr = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region defrost_using_hotgas
                case 224:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                #endregion

                #region defrost_method
                case 225:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else if (value == 4) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 5) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 6) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;
                #endregion

                #region defrost_valid_count
                case 226:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    else if (value == 3) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                #endregion

                #region using_sup_coolsensor
                case 229:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                #endregion

                #region sup_out_temper, sup_in_temper
                // -501 means the sensor is not fitted. UpdateUIForControllerItem checks the same
                // value for registers 237 and 238.
                case 237:
                case 238:
                    if (value == -501) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion

                #region all_stop_mode
                case 265:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    break;
                #endregion

                #region max_compressor_cnt
                // The index picks a fixed count written before the localized "count": 0, 1 and 2
                // give 32, 64 and 128, so value 1 gives "... : 64<count>".
                case 266:
                    if (value == 0) retStr = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 1) retStr = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 2) retStr = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    break;
                #endregion

                #region air_flow_alarm_source
                case 278:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                #endregion

                #region indoor_unit_comp_run
                case 279:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                #endregion

                #region air_blow_alarm
                case 211:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else if (value == 1) retStr = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    break;
                #endregion

                #region alarm_rp
                case 212:
                    if (value == 0) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                #endregion

                #region int_alarm
                // Value 0 prints the literal INT rather than a localized word.
                case 213:
                    if (value == 0) retStr = string.Format("{0} {1} : INT", itemName, Res2Str("changed"));
                    else if (value == 1) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 2) retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                    #endregion
            }

            return retStr;
        }

        /// <summary>
        /// Fills items with the alarms currently set in register 245 and returns how many there
        /// are, or -1 when items is null. The dictionary is cleared first, so it holds only the
        /// present alarms. The byte at startAddr+1 gives keys 0–7 and the byte at startAddr gives
        /// keys 8–14. Bit 0x80 of the byte at startAddr maps to no key. Example: data[startAddr+1]
        /// = 0x0A with the other byte 0 gives keys 1 (alarm_comp) and 3 (hp_alarm) and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return (-1);

            items.Clear();

            // Converts register 245 to the byte offset of its two bytes in data.
            int startAddr = CalAddress.mGetConverterAddressPos(245);

            if ((data[startAddr + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));  /* 임시로 사용하는 비트임 */
            if ((data[startAddr + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[startAddr + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_alarm"));
            if ((data[startAddr + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_alarm"));
            if ((data[startAddr + 1] & 0x10) > 0) items.Add(4, Res2Str("op_alarm"));
            if ((data[startAddr + 1] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((data[startAddr + 1] & 0x40) > 0) items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[startAddr + 1] & 0x80) > 0) items.Add(7, Res2Str("int_alarm"));

            if ((data[startAddr + 0] & 0x01) > 0) items.Add(8, Res2Str("defrost_alarm"));
            if ((data[startAddr + 0] & 0x02) > 0) items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[startAddr + 0] & 0x04) > 0) items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[startAddr + 0] & 0x08) > 0) items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[startAddr + 0] & 0x10) > 0) items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[startAddr + 0] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));
            if ((data[startAddr + 0] & 0x40) > 0) items.Add(14, Res2Str("dp_fan"));
            
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte at offset+1 of register 244, the register that
        /// RunControl writes through ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int startAddr = CalAddress.mGetConverterAddressPos(244);

            if ((data[startAddr + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Any nonzero bit in either byte of register 245 counts as a warning, whether or not
        /// CheckWarningData has a name for it.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int startAddr = CalAddress.mGetConverterAddressPos(245);

            if (data[startAddr] > 0 || data[startAddr+1] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample, recent_data[55] × 0.1 (raw -185 gives -18.5), to the running statistics
        /// in slot 0. When count is 0 the sample seeds max, min and sum. Later samples widen max
        /// and min and add to sum.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0.0;

            value = controller.recent_data[55] * 0.1;	//!< temper
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // count goes up after both branches, so the seeding branch runs only for the first
            // sample after each ClearLoggingBuffer.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Turns the buffered samples into one trend item for address 255. It holds max, average
        /// (sum / count) and min, each rounded to one decimal, plus the current setting
        /// recent_data[0] × 0.1. Example: samples -18.5 and -18.0 give sum -36.5 and count 2, so
        /// the average is -18.25, which Math.Round's default to-even rule makes -18.2. With no
        /// samples the item is returned empty.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0.0;
            double minValue = 0.0;
            double avgValue = 0.0;

            TrendLogItems tLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);
                tLogItems.AddTrendItem(255, maxValue, avgValue, minValue,
                    controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared and the interval start reset even when there were no samples,
            // so every call begins a new interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tLogItems;
        }

        /// <summary>
        /// Writes this controller's two-column block starting at column datum, then moves datum
        /// past both columns for the next controller. Any exception while writing returns false,
        /// and datum is then left unchanged because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The header and borders are drawn before the values, so the value cells keep
                // their own text style on top of the layout.
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup etrendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems[]{
                    new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]{
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 255, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 255, false)
                        })
                }
            );
            return etrendGroup;
        }

        /// <summary>
        /// Draws the block frame in columns datum and datum+1. Row 4 holds the merged controller
        /// name, row 5 the merged "temper" title, and row 6 the "setting" and "measure" captions.
        /// Data rows then run from row 7 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, inside a thin
        /// outer border.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int colEx = 0;
            string addrExcel = string.Empty;

            colEx = datum + 1;
            addrExcel = ExcelCellBase.GetAddress(4, datum, 4, colEx);
            ws.Cells[addrExcel].Merge = true;
            SetExcelText(ws, addrExcel, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            colEx = datum;
            ++colEx;
            addrExcel = ExcelCellBase.GetAddress(5, datum, 5, colEx);
            ws.Cells[addrExcel].Merge = true;
            SetExcelText(ws, addrExcel, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            colEx = datum;
            addrExcel = ExcelCellBase.GetAddress(6, colEx);
            SetExcelText(ws, addrExcel, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Both columns get the same fixed width, so every controller block in the sheet lines
            // up.
            ws.Column(colEx).Width = 6.63;
            addrExcel = ExcelCellBase.GetAddress(6, ++colEx);
            SetExcelText(ws, addrExcel, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(colEx).Width = 6.63;

            colEx = datum + 1;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, colEx),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colEx), ExcelBorderStyle.Thin);

            colEx = datum+1;
            addrExcel = ExcelCellBase.GetAddress(5, datum, 5, colEx);
            ws.Cells[addrExcel].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addrExcel].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            colEx = datum;
            ++colEx;
            addrExcel = ExcelCellBase.GetAddress(6, datum, 6, colEx);
            ws.Cells[addrExcel].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // The dotted right border on the setting column separates it from the measure column
            // all the way down the data rows.
            addrExcel = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[addrExcel].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            char charExcelColRec = Convert.ToChar(datum + 1);
            // Dotted lines go under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // data row is left out because the thin outer border already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addrExcel = ExcelCellBase.GetAddress(i + 7, datum, i + 7, charExcelColRec);
                ws.Cells[addrExcel].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        /// Fills data rows from the log entry at address 255: guide goes in column datum (setting)
        /// and avg in column datum+1 (measure). Only slots with bSet are written, and the rest stay
        /// blank. lv must have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; indexing past its
        /// end throws, which ExcelPrintData turns into false.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int colEx = 0;
            string addrExcel = string.Empty;

            colEx = datum;
            ++colEx;

            if (logValues.ContainsKey(255))
            {
                LogValue[] lv = null;
                if (logValues.TryGetValue(255, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (lv[i].bSet)
                            {
                                addrExcel = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addrExcel, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].guide);
                                addrExcel = ExcelCellBase.GetAddress(7 + i, colEx);
                                SetExcelText(ws, addrExcel, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only one trend series, the temperature, exists. Its index 0 maps to address 255 in
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for every index other than 0, meaning there is no such trend
            // item.
            ushort ret = 0xffff;

            if (index == 0) ret = 255;

            return ret;
        }
        #endregion

        /// <summary>
        /// The polling and receive hooks return fixed values (-1, null, false), so this class
        /// builds no polling frames and checks no received packets itself.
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
        /// 100 equals the two 50-wide columns that PrintLogData draws under the "temper" header.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Stacks the printed header downward from y = 70: the controller name band (30 high), the
        /// "temper" title (20), then "setting" and "measure" side by side (50 wide each, 20 high).
        /// The rows for address 255 therefore start at y = 110.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues,
            int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // HEADER 부분
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            PrintLogDataItem(g, 255, logValues, leftOffset, topOffset, true, PageNo);
        }

        /// <summary>
        /// InitializeUI is called before the view is returned, so callers get a view that is ready
        /// to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView mInfoView =
                new XProtocol.DetailView.DV_UC1CycleSepV341(controller, controller.Name);
            mInfoView.InitializeUI();
            return mInfoView;
        }

        /// <summary>
        /// The "-0℃" strings are placeholders that stay until UpdateUIForControllerItem writes real
        /// readings. The labels give the slot order: measured/setting, deviation, high and low
        /// temperature.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                  Res2Str("temper") + " / " + Res2Str("setting"), "-0℃ / -0℃", Res2Str("deviation"), "-0℃",
                  Res2Str("high_temper"), "-0℃", Res2Str("low_temper"), "-0℃", 4, false, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Each reading is a two-byte signed word with the high byte first in the packet. Copying
        /// the bytes into recoverB in swapped order lets BitConverter read it on a little-endian
        /// machine. Example: packet bytes 0xFF then 0x47 become 0xFF47 = -185, shown as "-18.5℃".
        /// Value1 joins bytes 113–114 with bytes 3–4, and Value2 comes from bytes 5–6.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] recoverB = new byte[2];
            short nTemp;
            string tempStr = string.Empty;

            recoverB[0] = packet[114]; recoverB[1] = packet[113];
            nTemp = BitConverter.ToInt16(recoverB, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", nTemp * 0.1);
            recoverB[0] = packet[4]; recoverB[1] = packet[3];
            nTemp = BitConverter.ToInt16(recoverB, 0);
            item.Value1Current += string.Format("{0:F1}℃", nTemp * 0.1);

            recoverB[0] = packet[6]; recoverB[1] = packet[5];
            nTemp = BitConverter.ToInt16(recoverB, 0);
            item.Value2Current = string.Format("{0:F1}℃", nTemp * 0.1);

            // Value3 reads register 238 and Value4 reads register 237 through CalAddress. A raw
            // -501 shows "unused" and hides that slot.
            nTemp = CalAddress.mGetConverterAddrToInt16(packet, 238);
            if (nTemp == -501)
            {
                tempStr = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                tempStr = string.Format("{0:F1}℃", nTemp * 0.1);
                item.IsShowValue3 = true;
            }
            item.Value3Current = tempStr;

            nTemp = CalAddress.mGetConverterAddrToInt16(packet, 237);
            if (nTemp == -501)
            {
                tempStr = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                tempStr = string.Format("{0:F1}℃", nTemp * 0.1);
                item.IsShowValue4 = true;
            }
            item.Value4Current = tempStr;

            // Defrost state is bit 0x02 of packet byte 92. Running and warning are copied from the
            // controller's flags rather than read from this packet.
            item.IsDefrosting = (packet[92] & 0x02) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are passed to the shared FPP_UC1CycleSepV324001 handler.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.FPP_UC1CycleSepV324001.Instance.UpdateFPP(panel, controller, packet);
        }

        public override XProtocol.FPContainer.FloorPlanPanel GetFloorPlanPanel()
        {
            return new XProtocol.FPContainer.DefaultFloorPlanPanel2();
        }

        /// <summary>
        /// Sets or clears the run bit in register 244 through XProtocolManager, passing
        /// "Run"/"Stop" for the change record.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes seven registers starting at 246 in one function-16 packet: hour, minute, second,
        /// weekday (0–6 from DayOfWeekToInt), day, month and year minus 2000. If GetFC16Packet
        /// returns null, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime currTime = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 246,
                new int[] { currTime.Hour, currTime.Minute, currTime.Second, 
                            DayOfWeekToInt(currTime.DayOfWeek), currTime.Day, 
                            currTime.Month, currTime.Year - 2000 });

            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6. The final return 0 is reached only for values
        /// outside the named days.
        /// </summary>
        private int DayOfWeekToInt(System.DayOfWeek dow)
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
            }
            return 0;
        }

        /// <summary>
        /// While connected, adds an ES01 record with measured (recent_data[55]) and setting
        /// (recent_data[0]) values, each × 0.1 to one decimal. An EC08 record is always added, with
        /// Val1 "1" only when the controller is both connected and running, else "0". EQPNo is
        /// "ConverterID-ID", e.g. converter 2 and controller 5 give "2-5". stall_type is copied
        /// onto a record only when the key exists.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData ict = new ICTData();
                ict.EQPCode = ICTData.EQPCODE.ES01;
                ict.EQPName = controller.Name;
                ict.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ict.Val1 = string.Format("{0:F1}", controller.recent_data[55] * 0.1);
                ict.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                ict.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    ict.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(ict);
            }


            ICTData ict2 = new ICTData();
            ict2.EQPCode = ICTData.EQPCODE.EC08;
            ict2.EQPName = controller.Name;
            ict2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            ict2.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";
            ict2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            if (controller.additional_List.ContainsKey("stall_type"))
                ict2.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(ict2);
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds the default stall_type so that GetAdditionalData and ExportICTData find the
            // key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "정장");
        }

        /// <summary>
        /// Only "stall_type" keeps the given data. Any other key is stored with null. The key is
        /// replaced if present and added if not.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object vdata = null;
            switch (key)
            {
                case "stall_type":
                    vdata = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = vdata;

            else controller.additional_List.Add(key, vdata);
        }

        /// <summary>
        /// Returns the stored stall_type as a string. Any other key, or a key that is missing,
        /// gives an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)data;
                }
            }
            return string.Empty;
        }
    }
}
