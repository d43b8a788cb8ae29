/*
 * Turns the raw register bytes of one controller model into application data: setting-change log
 * text, alarm lists, running and warning flags, screen values, and temperature and humidity trend
 * figures. Callers share one instance, reached through Instance(). Trend figures are built in two
 * steps. TrendDataLogging folds each new reading into the controller's min, max, sum and count
 * accumulators. SummaryTrendData later turns those into rounded values keyed by addresses 220 and
 * 229 and clears the buffer. The same two addresses key the log arrays that the Excel export and
 * the printed report lay out as a temperature block and then a humidity block, each with a setting
 * column and a measure column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_UC2013T_1C_HSV31 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance; it is volatile so that a thread which sees it non-null
        /// outside the lock also sees a fully constructed object.
        /// </summary>
        private static volatile PT_UC2013T_1C_HSV31 _instance = null;
        /// <summary>
        /// Lock object for creating the instance; it is static so that every caller of Instance()
        /// contends on the same monitor.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked creation: the unlocked test skips the lock once the instance exists, and
        /// the second test inside the lock stops two threads that both saw null from each building
        /// one.
        /// </summary>
        public static PT_UC2013T_1C_HSV31 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2013T_1C_HSV31();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line for a written setting by choosing a format from the register
        /// address; an address not listed in any case, or a mode value with no matching branch,
        /// leaves the message empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string msg = string.Empty;

            switch (address)
            {
                case 200:   // 온도 설정
                // These addresses always show the raw value followed by the caller's unit, zero
                // included.
                case 201:
                case 202:
                case 204:
                case 212:
                case 216:   // 흡입 온도 소프트웨어 Upper 리밋 설정값
                case 217:
                case 232:
                case 235:

                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these addresses zero is shown as the localized "unused" word instead of a
                // number; any other value prints with the unit.
                case 203:
                case 205:   // COMP1 압축기 운전 1Hz단위 설정반전반응시간
                case 206:
                case 207:
                case 208:
                case 213:
                case 227:
                case 228:
                case 230:
                case 231:

                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 214:   // 압축기 반전 바이패스 시간

                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        // Values up to 59 are seconds, and above that the count goes on in minutes
                        // starting at 1, so 59 prints as 59 seconds, 60 as 1 minute and 75 as 16
                        // minutes.
                        if (value <= 59)
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("sec"));
                        else
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value - 59, Res2Str("minute"));
                    }

                    break;

                case 209:   // 디어프로스트 반전방법선택

                    // Only 0, 1 and 2 map to a defrost method word; any other value leaves the
                    // message empty.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));

                    break;

                case 210:   // 팬 가동 설정 : 0 : Manual, 1 : Auto, 2 : Mixing

                    // Values other than 0, 1 and 2 produce no message.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));

                    break;

                case 211:   // 냉매세목 선택 : 0: LP, 1: RP

                    // Zero prints the fixed text LP; any other value prints as a number with the
                    // unit, not as a second mode name.
                    if (value == 0)
                        msg = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                    break;

                case 215:   // 히터 사용/미사용 : 사용, 미사용

                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));

                    break;
            }

            return msg;
        }
        /// <summary>
        /// Rebuilds the caller's dictionary with one localized text per set alarm bit and returns
        /// how many were found, or -1 when no dictionary is given; clearing first keeps Add from
        /// throwing on keys left over from an earlier call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Byte 42 maps bits 0 to 7 onto keys 0 to 7, so data[42] = 0x05 yields keys 0 and 2.
            UInt16 address = 42;

            if ((data[address] & 0x01) > 0)
                items.Add(0, Res2Str("th_sensor"));

            if ((data[address] & 0x02) > 0)
                items.Add(1, Res2Str("fan_alarm"));

            if ((data[address] & 0x04) > 0)
                items.Add(2, Res2Str("alarm_comp"));

            if ((data[address] & 0x08) > 0)
                items.Add(3, Res2Str("alarm_rp"));

            if ((data[address] & 0x10) > 0)
                items.Add(4, Res2Str("defrost_heater_alarm"));

            if ((data[address] & 0x20) > 0)
                items.Add(5, Res2Str("lp_alarm"));

            if ((data[address] & 0x40) > 0)
                items.Add(6, Res2Str("alarm_low_temper"));

            if ((data[address] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_high_temper"));

            // Byte 41 maps bits 0 to 5 onto keys 8 to 13; its bits 6 and 7 add no entry here,
            // though CheckControllerIsWarning still counts them because it tests the whole byte.
            address = 41;

            if ((data[address] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_sensor_alarm"));

            if ((data[address] & 0x02) > 0)
                items.Add(9, Res2Str("lp_unstable"));

            if ((data[address] & 0x04) > 0)
                items.Add(10, Res2Str("hp_alarm"));

            if ((data[address] & 0x08) > 0)
                items.Add(11, Res2Str("op_alarm"));

            if ((data[address] & 0x10) > 0)
                items.Add(12, Res2Str("supercooling_alarm"));

            if ((data[address] & 0x20) > 0)
                items.Add(13, Res2Str("int_alarm"));

            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0 of byte 40; the other bits of that byte are not looked at.
            if ((data[40] & 0x01) > 0)
                return true;
            else
                return false;
        }
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reports a warning when any bit of either alarm byte is set; these are the same two
            // bytes that CheckWarningData decodes.
            if (data[41] > 0 || data[42] > 0)
                return true;
            else
                return false;
        }
        public void TrendDataLogging(Controller controller)
        {
            // Both raw values are scaled by 0.1, so a raw 253 is logged as 25.3.
            double value = controller.recent_data[20] * 0.1;

            // 현재 제습기의 흡입 온도 값 기록
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample of a period seeds max, min and sum alike, so a leftover zero
                // can't pass for a real minimum or maximum.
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

            // The count rises on every call, and SummaryTrendData divides the sum by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;


            // 현재 제습기의 현재 습도 값 기록
            value = controller.recent_data[29] * 0.1;

            // Humidity slot 1 follows the same seed-then-update rule as temperature slot 0.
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
        /// Makes one trend item for each channel that has samples, with maximum, minimum and
        /// average rounded to one decimal; for example, samples 24.0, 25.0 and 26.5 give sum 75.5,
        /// count 3 and average 25.2.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maximum = 0;
            double minimum = 0;
            double average = 0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maximum = controller.loggingDataForStatus[0].max;
                maximum = Math.Round(maximum, 1);

                minimum = controller.loggingDataForStatus[0].min;
                minimum = Math.Round(minimum, 1);

                average = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                average = Math.Round(average, 1);

                // The temperature item is keyed by address 220 and carries the current setting
                // read from recent_data[0], scaled by 0.1.
                trendLogItems.AddTrendItem((ushort)220, maximum, average, minimum, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maximum = controller.loggingDataForStatus[1].max;
                maximum = Math.Round(maximum, 1);

                minimum = controller.loggingDataForStatus[1].min;
                minimum = Math.Round(minimum, 1);

                average = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                average = Math.Round(average, 1);

                // The humidity item is keyed by address 229, with its setting taken from
                // recent_data[35]; these two keys are the ones that GetTrendDataItemAddress,
                // ExcelPrintData and PrintLogData use.
                trendLogItems.AddTrendItem((ushort)229, maximum, average, minimum, controller.recent_data[35] * 0.1, true);
            }

            // The buffer is passed to ClearLoggingBuffer and the period start is restamped even
            // when no channel had samples and the result is empty.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }
        /// <summary>
        /// Draws this controller's header and borders, then fills its data cells starting at
        /// worksheet column datum; on success datum moves on by the four columns used, so the next
        /// controller is placed to the right.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                datum += 4;
            }
            catch
            {
                // Any exception from the layout or the data fill, for example from a log array
                // shorter than the report row count, is reported as false, and datum is left
                // unmoved.
                return false;
            }

            return true;
        }
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelTrenditems[] trenditems = new ExcelTrenditems[2];

            // Each channel group pairs a setting entry and a measure entry on the same address;
            // the true flag sits on the setting entry, matching the setting and measure column
            // pairs of the sheet layout.
            trenditems[0] = new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[2]
            {
                new ExcelTrenditem(Res2Str("setting"), 220, true),
                new ExcelTrenditem(Res2Str("measure"), 220, false)
            });

            trenditems[1] = new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[2]
            {
                new ExcelTrenditem(Res2Str("setting"), 229, true),
                new ExcelTrenditem(Res2Str("measure"), 229, false)
            });

            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controllerName, trenditems);

            return trendGroup;
        }
        /// <summary>
        /// Lays out a four-column block starting at column datum: row 4 holds the merged controller
        /// name, row 5 the merged temperature and humidity titles, row 6 the setting and measure
        /// captions, and data rows run from row 7 through row 6 plus
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int iPos = 0;
            string address = string.Empty;

            iPos = datum + 3;  // 2 + 1(Merge를 위해서)
            // EPPlus GetAddress takes from-row, from-column, to-row and to-column, so this range
            // spans row 4 from column datum to datum + 3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, iPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);


            // Major Item 기록
            iPos = datum;

            iPos++;
            // The temperature title covers columns datum and datum + 1.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, iPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));


            iPos++;
            // Arguments are evaluated left to right, so the start column is datum + 2 and the
            // pre-increment then makes the end column datum + 3, giving the humidity title its two
            // columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, iPos, 5, ++iPos);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref excelFontColor, ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));


            // Minor Item 기록
            iPos = datum;

            // Captions alternate setting and measure across the four columns, and each column is
            // set to width 6.63.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, iPos);
            SetExcelText(ws, address, 9, "", false,
                ref excelFontColor, ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iPos).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iPos);
            SetExcelText(ws, address, 9, "", false,
                ref excelFontColor, ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iPos).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iPos);
            SetExcelText(ws, address, 9, "", false,
                ref excelFontColor, ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(iPos).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iPos);
            SetExcelText(ws, address, 9, "", false,
                ref excelFontColor, ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(iPos).Width = 6.63;


            // 기본 테두리 그리기
            iPos = datum + 3; // 2 + 목표 위치 확인을 위해 +1

            // Outline around the whole block, from the name row to the last data row, across
            // columns datum to datum + 3.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, iPos),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iPos),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            iPos = datum + 3; // 2 + 목표 위치 확인을 위해 +1

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, iPos);
            // Thin lines above and below the channel title row.
            ws.Cells[address].Style.Border.Top.Style = ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            iPos = datum;
            iPos += 3;  // 2 + 목표 위치 확인을 위해 +1

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, iPos);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            iPos = datum;

            // Both pre-increments run in order, so this range covers columns datum + 1 to datum +
            // 2 from row 6 down, and dotted side lines are drawn on those inner columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++iPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++iPos);
            ws.Cells[address].Style.Border.Left.Style = ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            iPos = datum;

            iPos++;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, iPos, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iPos);
            // A thin right edge on column datum + 1 separates the temperature pair from the
            // humidity pair; it is set after the dotted lines, so it replaces them on that edge.
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            iPos = datum + 3;   // 2 + 목표 위치 확인을 위해 +1

            // Dotted separators go under every data row except the last, whose bottom is covered
            // by the outline; a record count of 1 or less draws none.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, iPos);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each set log entry of address 220 into columns datum and datum + 1, and of
        /// address 229 into datum + 2 and datum + 3, at row 7 plus the entry index; each array is
        /// read at indexes 0 to DAILY_REPORT_TOTAL_RECORD_COUNT - 1.
        /// </summary>
        void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int iPos = 0;
            string address = string.Empty;

            iPos = datum;
            iPos++;

            LogValue[] logValue;

            // A missing key or a null array skips that channel and leaves its cells as the layout
            // drew them.
            if (logValues.ContainsKey(220))
            {
                logValue = null;

                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            // Entries whose bSet is false are skipped, so slots without data stay
                            // blank.
                            if (logValue[j].bSet == true)
                            {
                                // The guide value goes in the setting column and avg in the
                                // measure column of the same row.
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, datum); // B + j
                                SetExcelText(ws, address, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logValue[j].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, iPos);
                                SetExcelText(ws, address, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logValue[j].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so shifting it by two moves the humidity pair to columns
            // datum + 2 and datum + 3 without affecting the caller.
            datum += 2;
            iPos = datum + 1;

            if (logValues.ContainsKey(229))
            {
                logValue = null;

                if (logValues.TryGetValue(229, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (logValue[j].bSet == true)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, datum); // B + j
                                SetExcelText(ws, address, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logValue[j].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(j + 7, iPos);
                                SetExcelText(ws, address, 8, "", false,
                                    ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, logValue[j].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the list with the two channel names in the index order that
        /// GetTrendDataItemAddress maps to addresses, and returns 2, or -1 when no list is given.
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
        /// Maps a trend item index to its register address: 0 to 220, 1 to 229, and any other index
        /// to 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            if (index == 0)
                address = 220;
            else if (index == 1)
                address = 229;

            return address;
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
            // A page width of 200 equals the four 50-wide setting and measure cells that
            // PrintLogData draws.
            int width = 200;

            return width;
        }
        /// <summary>
        /// Prints a header made of the controller name, the two channel titles (each 100 wide) and
        /// four 50-wide setting and measure captions, then hands each channel's log to
        /// PrintLogDataItem below those rows.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Rows step down from 70: the name row is 30 high, the title row 20 and the caption
            // row 20, so data begins at 140.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int savedTopOffset = topOffset;

            bool bDrawTitle = true;

            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, bDrawTitle, PageNo);
            // With bDrawTitle true the step is 100, which places the humidity column pair under
            // its title at leftOffset + 100.
            leftOffset += bDrawTitle ? 100 : 50;
            bDrawTitle = true;
            PrintLogDataItem(g, 229, logValues, leftOffset, topOffset, bDrawTitle, PageNo);
        }
        /// <summary>
        /// DetailView의 Style 구성용
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // Builds the detail view for this controller model and runs InitializeUI before
            // returning it.
            DetailView.BaseDetailView detailView = 
                new DetailView.DV_UC2013T_1C_HSV31(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }
        /// <summary>
        /// ControllerItem UI Control Initialize
        /// </summary>
        /// <param name="controller"></param>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // 1. 화면 Control 생성
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                (Res2Str("temper")), "-0℃", (Res2Str("humi")), "-0%", "", "", "", "", 2, false, false, false);
        }
        /// <summary>
        /// ControllerItem No Reply Event Handler
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// ControllerItem Default Event Handler
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Temperature comes from bytes 43 and 44, high byte first; the bytes are swapped into
            // vals because BitConverter follows the machine's byte order, which is little-endian
            // on typical PCs, so 0x00 then 0xFA gives 250 and shows 25.0℃.
            byte[] vals = new byte[2];
            vals[0] = packet[44];
            vals[1] = packet[43];

            // The value is read as signed so that readings below zero show correctly; for example,
            // 0xFF then 0x9C gives -100 and shows -10.0℃.
            Int16 value = BitConverter.ToInt16((vals), 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            vals[0] = packet[62];
            vals[1] = packet[61];
            // Humidity from bytes 61 and 62 uses the same high-byte-first order but is read
            // unsigned.
            UInt16 value2 = BitConverter.ToUInt16((vals), 0);
            item.Value2Current = string.Format("{0:F1}%", value2 * 0.1);

            // The running and warning flags are copied from the controller, not decoded from this
            // packet, and the item is marked connected since this handler was given a packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// FloorPlanPanel Status Updated Event Handler
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Passes floor plan updates to the shared FPP process instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// 전원 Run/Stop 제어
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 1 of register 218 according to bRun, with Run and Stop as the
            // labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 218 /* 전원 On Off 제어 */, 1 /*비트 위치*/, bRun, "Run", "Stop");

        }
        /// <summary>
        /// 컨트롤러 시간을 PC로 동기화
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }
    }
}
