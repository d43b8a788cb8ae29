/*
 * Implements the process protocol for one air-conditioner controller type. It decodes alarm, run
 * and warning flags from a received byte buffer. It accumulates temperature and humidity readings
 * into the controller's min/max/sum buffers and reduces them to trend items stored under addresses
 * 269 and 270. Those two addresses also drive the daily Excel block, the printed daily page, the
 * trend item lists and the list-item display. One shared instance comes from Instance().
 * TrendDataLogging must be called for each sample before SummaryTrendData, which reads the buffers
 * and then clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Util;
using Common;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Handles a single controller model; the members that serve polling, packet checking and clock
    /// setting return fixed values or do nothing, so this type only decodes, logs and presents
    /// data.
    /// </summary>
    public class PT_AirConV310 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region Singleton
        //Instance Method
        private static volatile PT_AirConV310 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to guard the first construction.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the unlocked check skips the lock once the instance exists, and
        /// the second check inside the lock stops two racing threads from each constructing one;
        /// the volatile field makes the finished object visible to other threads.
        /// </summary>
        public static PT_AirConV310 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConV310();
                }
            }
            return _instance;
        }


        #endregion

        /// <summary>
        /// Rebuilds items from the alarm bytes and returns its count, or -1 when items is null.
        /// Keys 0–17 come from single bits, and key 101 or 102 is always added, so a non-null call
        /// returns at least 1. Example: data[116] = 0x05 and data[158] = 0 give keys 0, 2 and 102,
        /// returning 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first keeps Add from throwing on keys left over from a previous call, since
            // every key below is added at most once.
            items.Clear();

            // Byte 116 maps bits 0x01 through 0x80 to keys 0 through 7, lowest bit first.
            ushort uAddr = 116;
            if (((uint)data[uAddr] & (uint)(0x01)) > 0)
                items.Add(0, Res2Str("air_blower_alarm"));

            if (((uint)data[uAddr] & (uint)(0x02)) > 0)
                items.Add(1, Res2Str("comp1_alarm"));

            if (((uint)data[uAddr] & (uint)(0x04)) > 0)
                items.Add(2, Res2Str("comp2_alarm"));

            if (((uint)data[uAddr] & (uint)(0x08)) > 0)
                items.Add(3, Res2Str("temper_sensor_alarm"));

            if (((uint)data[uAddr] & (uint)(0x10)) > 0)
                items.Add(4, Res2Str("humi_sensor_alarm"));

            if (((uint)data[uAddr] & (uint)(0x20)) > 0)
                items.Add(5, Res2Str("wl"));

            if (((uint)data[uAddr] & (uint)(0x40)) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));

            if (((uint)data[uAddr] & (uint)(0x80)) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));

            // Byte 115 uses only its two lowest bits, for keys 8 and 9.
            uAddr = 115;
            if (((uint)data[uAddr] & (uint)(0x01)) > 0)
                items.Add(8, Res2Str("low_humi_alarm"));

            if (((uint)data[uAddr] & (uint)(0x02)) > 0)
                items.Add(9, Res2Str("high_humi_alarm"));

            // Byte 118 maps all eight bits to keys 10 through 17.
            uAddr = 118;
            if (((uint)data[uAddr] & (uint)(0x01)) > 0)
                items.Add(10, Res2Str("heater_alarm"));

            if (((uint)data[uAddr] & (uint)(0x02)) > 0)
                items.Add(11, Res2Str("current_sensor_alarm"));

            if (((uint)data[uAddr] & (uint)(0x04)) > 0)
                items.Add(12, Res2Str("drain_check_3"));

            if (((uint)data[uAddr] & (uint)(0x08)) > 0)
                items.Add(13, Res2Str("humidifier_overcurrent"));

            if (((uint)data[uAddr] & (uint)(0x10)) > 0)
                items.Add(14, Res2Str("water_supply_alarm"));

            if (((uint)data[uAddr] & (uint)(0x20)) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));

            if (((uint)data[uAddr] & (uint)(0x40)) > 0)
                items.Add(16, Res2Str("water_supply_alarm_e"));

            if (((uint)data[uAddr] & (uint)(0x80)) > 0)
                items.Add(17, Res2Str("humidifier_alarm"));

            // Only the exact value 1 yields key 101; any other value, including 0, yields key 102,
            // so exactly one of the pair is always present.
            if (data[158] == 1)
                items.Add(101, Res2Str("halon_stop"));
            else
                items.Add(102, Res2Str("halon_stop_clear"));
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of byte 114; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            uint uRun = (uint)data[114];
            if ((uRun & (uint)(0x01)) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero value in bytes 115–118 counts as a warning, including byte 117, which
        /// CheckWarningData does not decode into items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[115] > 0 || data[116] > 0 || data[117] > 0 || data[118] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each of two accumulators. Slot 0 takes recent_data[69] and slot 1
        /// takes recent_data[70], each scaled by 0.1, so a raw 235 becomes 23.5. SummaryTrendData
        /// later reads and resets these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double measure = 0.0;

            #region 운전데이터 로깅 - 온도
            measure = (double)controller.recent_data[69] * 0.1;

            // The first sample after a reset seeds max, min and sum, so leftover values in the
            // slot never affect the result.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = measure;
                controller.loggingDataForStatus[0].min = measure;
                controller.loggingDataForStatus[0].sum = measure;
            }
            else
            {
                if (measure > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = measure;

                if (measure < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = measure;

                controller.loggingDataForStatus[0].sum += measure;
            }

            // The count is incremented on both paths; SummaryTrendData divides sum by this count.
            controller.loggingDataForStatus[0].count++;
            #endregion

            #region 운전데이터 로깅 - 습도
            // Same accumulation as above, for the humidity reading at recent_data[70].
            measure = (double)controller.recent_data[70] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = measure;
                controller.loggingDataForStatus[1].min = measure;
                controller.loggingDataForStatus[1].sum = measure;
            }
            else
            {
                if (measure > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = measure;

                if (measure < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = measure;

                controller.loggingDataForStatus[1].sum += measure;
            }

            controller.loggingDataForStatus[1].count++;
            #endregion
        }

        /// <summary>
        /// Turns the accumulated slots into trend items and then starts a new logging period. A
        /// slot with count 0 is skipped, so the result can hold zero, one or two items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0, min = 0.0, avg = 0.0;
            TrendLogItems items = new TrendLogItems(controller);

            #region AddToQueue
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum over count, rounded to one decimal; for example, sum 70.5
                // over count 3 gives 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Slot 0 is stored under address 269, with recent_data[0] scaled by 0.1 as the
                // extra value.
                items.AddTrendItem(269, max, avg, min, (double)controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Slot 1 is stored under address 270, with recent_data[1] scaled by 0.1.
                items.AddTrendItem(270, max, avg, min, (double)controller.recent_data[1] * 0.1, true);
            }
            #endregion

            // Clearing happens only after both slots are read; the clear and the timestamp reset
            // run even when no item was added.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }
        /// <summary>
        /// Draws one controller's block, layout first and then data, and moves datum to where the
        /// next block starts. On any exception it returns false and leaves datum unchanged, because
        /// the += comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForAirConV278Daily(ws, datum, controller.Name);
                ExcelPrintDataForAirConV278Daily(ws, datum, log);
                // Each block is four cells wide (temperature and humidity, each with setting and
                // measure), so datum moves by 4.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the Excel trend columns: each quantity has a setting entry (true) and a
        /// measure entry (false) under the same addresses 269 and 270 used by SummaryTrendData.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string strControllerName = controller.Name;
            ExcelTrendGroup result = new ExcelTrendGroup(strControllerName, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), 269, true),
                        new ExcelTrenditem(Res2Str("measure"), 269, false)
                    }
                ),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]
                    { new ExcelTrenditem(Res2Str("setting"), 270, true),
                        new ExcelTrenditem(Res2Str("measure"), 270, false)
                    }
                )
            });

            return result;
        }

        /// <summary>
        /// EPPlus ExcelCellBase.GetAddress takes the row first and then the column, so datum is the
        /// first column of this controller's four-column block. Row 4 holds the name, row 5 the
        /// quantity titles, row 6 the setting/measure labels, and data rows start at 7. The local y
        /// is used as a column or row index depending on the step.
        /// </summary>
        private void ExcelBaseLayoutForAirConV278Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int y = 0;
            string address = string.Empty;

            #region Column #1
            // Merges row 4 across columns datum through datum+3 for the controller name.
            y = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);

            // Merges row 5 across columns datum and datum+1 for the temperature title.
            y = datum;
            y++;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("temper"));

            y++;
            // C# evaluates arguments left to right, so y is read before ++y; with y = datum+2 this
            // merges columns datum+2 through datum+3 for humidity.
            address = ExcelCellBase.GetAddress(5, y, 5, ++y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("humi"));
            #endregion

            #region Column #2~
            // Here y is a column index, so the widths below set each of the block's four columns
            // to 6.63.
            y = datum;
            address = ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, y = y + 1);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, y = y + 1);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, y = y + 1);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;
            #endregion

            #region Set Border
            y = datum + 3;
            // The four corner addresses span rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the block's four columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, y),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y),
                ExcelBorderStyle.Thin);

            y = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += 3;
            // Separates the label row 6 from the data rows below it.
            address = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y++;
            // Dotted left and right edges on columns datum+1 and datum+2 from row 6 down to the
            // last data row mark the setting/measure split inside each pair.
            address = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            y = datum;
            y++;
            // Sets a thin right edge on column datum+1 from row 5 down, dividing temperature from
            // humidity. It must run after the dotted step, which also set that edge, so the thin
            // line wins.
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            y = datum + 3;
            // Dotted bottoms go on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // data row is left to the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, y);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Writes record i to row 7 + i. Temperature uses column datum for guide and datum+1 for
        /// avg, and humidity uses the next two columns. Entries whose bSet is false stay blank. A
        /// present array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter one
        /// throws, and ExcelPrintData then returns false.
        /// </summary>
        private void ExcelPrintDataForAirConV278Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int y = 0;
            string address = string.Empty;

            // y is the measure column, one to the right of the setting column at datum.
            y = datum;
            y++;

            if (logValues.ContainsKey(269))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(269, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy here, so moving it to the humidity columns does not change
            // the caller's datum.
            datum += 2;
            y = datum;
            y++;

            if (logValues.ContainsKey(270))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(270, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, values[i].guide);
                                address = ExcelCellBase.GetAddress(7 + i, y);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with two display names whose indexes match GetTrendDataItemAddress; returns
        /// -1 when items is null, otherwise 2.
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

        /// <summary>
        /// Index 0 maps to 269 (temperature) and index 1 to 270 (humidity); any other index returns
        /// ushort.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = ushort.MaxValue;

            switch (index)
            {
                case 0: addr = 269; break;
                case 1: addr = 270; break;
            }

            return addr;
        }

        /// <summary>
        /// Builds a change message for a written setting as name, the "changed" text, and then a
        /// value or a label. Addresses not listed, and values no branch matches, return an empty
        /// string. Example: address 206 with value 0 gives the "unused" label, while value 30 gives
        /// "30" followed by itemUnit.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controlStr = string.Empty;

            switch (address)
            {
                case 200: // 온도설정값 200
                case 201: // 습도설정값 201
                case 202: // BLOWER ON DELAY 202
                case 203: // 송풍기 알람 지연시간 203
                case 204: // 압축기1 알람 지연시간 204
                case 205: // 압축기2 알람 지연시간 205
                case 211:
                case 213:
                case 214:
                case 215:
                case 226:
                case 227:
                case 254: // 센서 파라미터 OFFSET 명령
                    // These addresses always show the numeric value with its unit. The format has
                    // two spaces after itemName, unlike the other branches.
                    controlStr = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 206: //SEQ SHIFT TIME	206
                case 207: //설정시간1	207
                case 208: //설정시간2	208
                case 209: //설정시간3	209
                case 210:
                case 216: //제습보정시간 1	216
                case 217: //제습보정시간 2	217
                case 218: //제습보정시간 3	218
                case 219: //제습보정시간 4	219
                case 220: //제습보정시간 5	220
                case 221: //EMR DEHUMI TIME	221
                case 222:
                case 223:
                case 248: //DRIP PAN MAXIMUM HOLD TIME + DELAY 248
                case 250:
                case 253:
                    // For these time settings, 0 means the feature is off and is shown as
                    // "unused".
                    if (value == 0)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 247: //센서1 OFFSET 247
                case 249: //센서2 OFFSET 249
                    // The exact double -20.1 means "unused" for these two offsets; any other
                    // value, including one that only rounds to -20.1, is shown as a number.
                    if (value == -20.1)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controlStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 228: //가습기 종류 설정 228
                    // Only 1 and 2 have labels; other values leave the message empty.
                    if (value == 1)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    break;
                case 229: //가습 PID 제어 229
                case 232: //제습 PID 제어 232
                    // 1 and 2 print as a number with the "step" text, 3 as "proportion", and 0 as
                    // "unused".
                    if (value == 0)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 3)
                        controlStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 230: //히팅 소자 제어 230
                    // The allowed range depends on recent_data[75]: 1 allows 0–3 with named steps,
                    // and 2 allows 0–6 with numbered steps 1–5. Any other value of recent_data[75]
                    // gives an empty message.
                    if (controller.recent_data[75] == 1)
                    {
                        if (value == 0)
                            controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                        else if (value == 2)
                            controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                        else if (value == 3)
                            controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[75] == 2)
                    {
                        if (value == 0)
                            controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6)
                            controlStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 6)
                            controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;
                case 231:
                    // Same 0–6 rule as the second branch of address 230, but without checking
                    // recent_data[75].
                    if (value == 0)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6)
                        controlStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 6)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 233:
                case 234:
                case 252:
                    // 0 and 1 choose between the two shift modes; other values give an empty
                    // message.
                    if (value == 0)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else if (value == 1)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 235:
                case 236:
                case 237:
                    // 0, 1 and 2 choose the cooling, heating or humidity proportional mode.
                    if (value == 0)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    break;
                case 275: //제상 운전 275
                    // 0 is "unused", 1 is cooling defrost and 2 is heating defrost.
                    if (value == 0)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        controlStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
            }

            return controlStr;
        }

        /// <summary>
        /// Returns -1, so no polling frames are reported for this protocol.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        /// <summary>
        /// Returns null for any id and index.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Always reports the packet as not accepted.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 200 is the four 50-wide columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        /// <summary>
        /// Draws one daily page. Below the name (30 high) and two header rows (20 each),
        /// temperature occupies the left 100 units and humidity the right 100, one 20-high row per
        /// record. Records are read from offset PageNo times DAILY_REPORT_RECORD_COUNT_PER_PAGE.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;

            int Page_width = GetPrintPageWidth();
            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The check uses the one-based page number, before it is converted below; only the
            // final page uses DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a zero-based page; pages 0 and 1 both read from record 0. Example: with
            // 12 records per page, page 2 reads records 12 onward.
            if (PageNo != 0)
                PageNo--;

            //제어기명 출력
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, Page_width, 30, mSFAlignmentCenter);
            y += 30;

            //측정온도 제어값 레벨
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            // Saves the first data row so the humidity column starts at the same height as
            // temperature.
            int y_for_hum = y;

            if (logValues.ContainsKey(269))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(269, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            // Set records print guide and avg; unset records still draw their two
                            // empty boxes, so the grid stays complete.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature data at all, empty boxes are drawn. A key that is present
                // with a null array draws nothing for this column.
                for (int i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            // Returns to the first data row for the humidity column.
            y = y_for_hum;
            if (logValues.ContainsKey(270))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(270, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < record_count; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // Same empty grid as for temperature, at x offsets 100 and 150.
                for (int i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, y, 50, 20);
                    y += 20;
                }
            }
        }



        /// <summary>
        /// InitializeUI runs before the view is returned, so callers receive it ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView itemDetailView = new XProtocol.DetailView.DV_AirConV310(controller, controller.Name);
            itemDetailView.InitializeUI();

            return itemDetailView;
        }

        /// <summary>
        /// Starts the list item with placeholder texts "-0℃" and "-0%" until
        /// UpdateUIForControllerItem supplies real readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem( controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", "", "", "", "",
                2, false, false, false);
        }

        /// <summary>
        /// Resets the item's data through its own no-reply handler; the controller is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads the values at addresses 269 and 270 from the packet as signed 16-bit numbers
        /// scaled by 0.1, so negative temperatures keep their sign; a raw 235 shows as "23.5℃". The
        /// same two-byte buffer is reused for both reads.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] m_u8arrTargetData = new byte[2];
            short wData = 0;
            int nPos = 0;
            int offset = 0;

            #region 측정온도
            // offset is 0, so the converter position is taken for address 269 directly.
            nPos = CalAddress.mGetConverterAddressPos(269 + offset);
            CalAddress.mSet2ByteData(packet, m_u8arrTargetData, nPos);
            // BitConverter reads the two bytes in the machine's byte order, after CalAddress has
            // filled the buffer from the packet.
            wData = BitConverter.ToInt16(m_u8arrTargetData, 0);
            item.Value1Current = String.Format("{0:F1}℃", wData * 0.1);
            #endregion

            #region 측정습도
            nPos = CalAddress.mGetConverterAddressPos(270 + offset);
            CalAddress.mSet2ByteData(packet, m_u8arrTargetData, nPos);
            wData = BitConverter.ToInt16(m_u8arrTargetData, 0);
            item.Value2Current = String.Format("{0:F1}%", wData * 0.1);
            #endregion

            // Running and warning come from the controller's stored state, not from this packet.
            // Connected is set to true because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Passes the work to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Asks XProtocolManager to change a bit at address 255, passing bRun and the "Run"/"Stop"
        /// labels along with the "run_handling" text.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 255, 1, bRun, "Run", "Stop");
        }


        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
