/*
 * Adapts one controller model's raw status packets to the program's protocol interface. It turns
 * changed setting values into log messages, decodes run and alarm bits at fixed packet offsets,
 * accumulates four trend values between summaries, and lays out daily Excel and printed reports
 * along with list and floor-plan display. TrendDataLogging is called repeatedly to fill
 * controller.loggingDataForStatus, and SummaryTrendData later reads that buffer and then clears
 * it. The trend addresses 236, 239, 237 and 238 tie together the summary, the Excel template,
 * Excel and print output, and the index-to-address lookup, so all of them must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using Facilities;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

namespace XProtocol.ProcessProtocol
{
    public class PT_UCTHControlV221 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Masks of the bit positions in a status byte: BIT_POSITION_n = 1 &lt;&lt; n (LP1 is 0x10, as in V169).
        /// </summary>
        private static class CommonConstants
        {
            public const byte BIT_POSITION_0 = 0x01, BIT_POSITION_1 = 0x02, BIT_POSITION_2 = 0x04, BIT_POSITION_3 = 0x08;
            public const byte BIT_POSITION_4 = 0x10, BIT_POSITION_5 = 0x20, BIT_POSITION_6 = 0x40, BIT_POSITION_7 = 0x80;
        }

        /// <summary>
        /// Marked volatile so a thread that passes the unlocked null check sees a fully constructed
        /// instance rather than a partly initialised reference.
        /// </summary>
        private static volatile PT_UCTHControlV221 _instance = null;
        private static object syncRoot = new Object();

        public static PT_UCTHControlV221 Instance()
        {
            //Singleton pattern with lock
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check inside the lock: two threads can both pass the first check, and
                    // only the one that enters the lock first creates the instance.
                    if (_instance == null)
                        _instance = new PT_UCTHControlV221();
                }
            }

            return _instance;
        }

        //ProcessProtocolData 인터페이스
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sMsg = String.Empty;


            // Maps a written address to a log message; any address without a case here, such as
            // 206 or 213, returns String.Empty.
            switch (address)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 207:
                case 208:
                case 209:
                case 210:
                case 219:
                case 221:
                case 222:
                case 225:
                case 232:
                    sMsg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 211:
                case 227:
                    // Values above 1.9, in practice 2 and up, are shown with their unit, while 0
                    // or 1 are logged as OFF; for example 1 gives "name 변경 : OFF" and 5 gives the
                    // changed text with "5" followed by the unit.
                    if (value > 1.9) sMsg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    else sMsg = String.Format("{0} 변경 : OFF", itemName);
                    break;

                case 212:
                    sMsg = String.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("natural") : Res2Str("heater"));
                    break;

                case 214:
                    sMsg = String.Format("{0} 변경 : {1}", itemName, value == 0 ? "OFF" : (value.ToString() + itemUnit));
                    break;

                case 215:
                    // Only 0 and 1 produce a message; any other value leaves sMsg empty.
                    if (value == 0) sMsg = String.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1) sMsg = String.Format("{0} 변경 : 자동", itemName);
                    break;

                case 216:
                    sMsg = String.Format("{0} 변경 : {1}", itemName, value == 0 ? "LP" : (value.ToString() + itemUnit));
                    break;

                case 217:
                    sMsg = String.Format("{0} 변경 : {1}", itemName, value == 0 ? "OFF" : (value.ToString() + itemUnit));
                    break;

                case 223:
                case 224:
                case 226:
                    sMsg = String.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;

                case 228:
                    // Values 0, 1 and 2 each pick a mode text; any other value leaves sMsg empty.
                    if (value == 0) sMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) sMsg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else if (value == 2) sMsg = String.Format("{0} 변경 : 동시출력", itemName);
                    break;

                case 230:
                    // One value encodes two units: 0 to 59 are seconds, and above that the minutes
                    // are value minus 59, so 60 gives 1분 and 61 gives 2분.
                    if (value <= 59)
                        sMsg = String.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        sMsg = String.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;

                case 233:
                    sMsg = String.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : (value.ToString() + itemUnit));
                    break;
            }

            return sMsg;
        }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 and is distinguished from 0, which means no alarms are
            // set.
            if (items == null) return -1;
            // Clearing first matters because Dictionary.Add throws on a duplicate key; each key
            // below is added at most once per call.
            items.Clear();

            ushort nStartIndex = 72;

            // Byte 74 carries alarm bits 1, 2, 4, 6 and 7, which map to keys 0, 1, 2, 4 and 5.
            // Bits 0, 3 and 5 of this byte add nothing.
            if ((data[nStartIndex + 2] & CommonConstants.BIT_POSITION_1) > 0) items.Add(0, Res2Str("fan_alarm"));
            if ((data[nStartIndex + 2] & CommonConstants.BIT_POSITION_2) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[nStartIndex + 2] & CommonConstants.BIT_POSITION_4) > 0) items.Add(2, "LP1 경보");
            if ((data[nStartIndex + 2] & CommonConstants.BIT_POSITION_6) > 0) items.Add(4, Res2Str("alarm_high_temper"));
            if ((data[nStartIndex + 2] & CommonConstants.BIT_POSITION_7) > 0) items.Add(5, "하한온도경보");


            nStartIndex = 72;

            // Byte 73 carries sensor and low-temperature alarms in bits 0 to 3, which map to keys
            // 6 to 9.
            if ((data[nStartIndex + 1] & CommonConstants.BIT_POSITION_0) > 0) items.Add(6, "온/습도센서경보");
            if ((data[nStartIndex + 1] & CommonConstants.BIT_POSITION_1) > 0) items.Add(7, "품온온도센서경보");
            if ((data[nStartIndex + 1] & CommonConstants.BIT_POSITION_2) > 0) items.Add(8, "토출온도센서경보");
            if ((data[nStartIndex + 1] & CommonConstants.BIT_POSITION_3) > 0) items.Add(9, Res2Str("alarm_low_temper"));

            // The result is the number of decoded alarms, from 0 to 9.
            return items.Count();
        }
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0 of byte 72.
            if ((data[72] & CommonConstants.BIT_POSITION_0) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in byte 73 or 74 counts as a warning, including bits
            // CheckWarningData does not decode, so this can return true while CheckWarningData
            // returns 0.
            if (data[73] > 0 ||
                data[74] > 0)
                return true;
            else
                return false;
        }
        public void TrendDataLogging(Controller controller)
        {
            //품온설정온도
            double value = controller.recent_data[36] * 0.1;
            // The first sample after a clear seeds max, min and sum. Later samples widen max and
            // min and add to sum, so two samples of 25.0 and 24.0 leave max 25.0, min 24.0, sum
            // 49.0 and count 2.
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
            // Slots 0 and 1 are sampled on every call, with raw recent_data values scaled by 0.1.
            controller.loggingDataForStatus[0].count++;

            //실내습도설정온도
            value = controller.recent_data[39] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            //품온온도
            if (controller.recent_data[23] > 0)
            {
                // Sampled only while recent_data[23] is nonzero; a zero there resets count to 0,
                // so the next valid sample re-seeds max, min and sum and earlier samples in the
                // period are dropped.
                value = controller.recent_data[37] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else controller.loggingDataForStatus[2].count = 0;

            //토출가스온도
            if (controller.recent_data[24] > 0)
            {
                // Same gating as slot 2, but driven by recent_data[24]; a zero there restarts the
                // slot's accumulation.
                value = controller.recent_data[38] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else controller.loggingDataForStatus[3].count = 0;

        }

        public Common.TrendLogItems SummaryTrendData(Controller controller)
        {
            double maximum = 0.0;
            double minimum = 0.0;
            double avg = 0.0;
            // Built per call; slots whose count is zero are skipped, so the record can hold
            // anywhere from zero to four items.
            TrendLogItems logRecord = new TrendLogItems(controller);

            //품온설정온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maximum = controller.loggingDataForStatus[0].max;
                maximum = Math.Round(maximum, 1);

                minimum = controller.loggingDataForStatus[0].min;
                minimum = Math.Round(minimum, 1);

                // The average is sum divided by count, rounded to one decimal. Math.Round defaults
                // to round-half-to-even, so 24.25 becomes 24.2.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Temperature and humidity carry a set value taken from recent_data[0] and
                // recent_data[7], scaled by 0.1, with the flag true. Slots 2 and 3 pass 0 and
                // false because they have no set value.
                logRecord.AddTrendItem((ushort)236, maximum, avg, minimum, controller.recent_data[0] * 0.1, true);
            }

            //실내습도설정온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maximum = controller.loggingDataForStatus[1].max;
                maximum = Math.Round(maximum, 1);

                minimum = controller.loggingDataForStatus[1].min;
                minimum = Math.Round(minimum, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                logRecord.AddTrendItem((ushort)239, maximum, avg, minimum, controller.recent_data[7] * 0.1, true);
            }

            //품온온도
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maximum = controller.loggingDataForStatus[2].max;
                maximum = Math.Round(maximum, 1);

                minimum = controller.loggingDataForStatus[2].min;
                minimum = Math.Round(minimum, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                logRecord.AddTrendItem((ushort)237, maximum, avg, minimum, 0, false);
            }

            //토출가스온도
            if (controller.loggingDataForStatus[3].count > 0)
            {
                maximum = controller.loggingDataForStatus[3].max;
                maximum = Math.Round(maximum, 1);

                minimum = controller.loggingDataForStatus[3].min;
                minimum = Math.Round(minimum, 1);

                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                logRecord.AddTrendItem((ushort)238, maximum, avg, minimum, 0, false);
            }

            // Clearing and restamping the start time must come after all four slots are read,
            // because the clear wipes the accumulated values.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logRecord;
        }

        /// <summary>
        /// datum is the first worksheet column of this controller's six-column block, and it is
        /// passed by ref so consecutive controllers are placed side by side.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                
                // Layout is drawn before data so the data cells' text is written into the already
                // styled and merged grid.
                ExcelBaseLayoutForUCTHControl221Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCTHControl221Daily(worksheet, datum, log);
                // Advances by six columns, matching datum through datum+5 used by the layout; on
                // an exception datum is not advanced and the block may be left partly drawn.
                datum += 6;

            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {

            string controllerName = controller.Name;
            ExcelTrendGroup trendgroup;
            // The four groups follow the same order and addresses as the daily report columns.
            ExcelTrenditems[] trenditems = new ExcelTrenditems[4];

            // Temperature and humidity each get a setting sub-item (flag true) and a measured
            // sub-item (flag false) on the same address.
            trenditems[0] = new ExcelTrenditems(
                Res2Str("temper"),
                new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), (ushort)236, true),
                    new ExcelTrenditem(Res2Str("measure"), (ushort)236, false)
                });

            trenditems[1] = new ExcelTrenditems(
                Res2Str("humi"),
                new ExcelTrenditem[]
                {
                    new ExcelTrenditem(Res2Str("setting"), (ushort)239, true),
                    new ExcelTrenditem(Res2Str("measure"), (ushort)239, false)
                });

            // The two measure-only items are single columns with their own widths.
            trenditems[2] = new ExcelTrenditems("품온온도", (ushort)237)
            {
                horizontalWidth = 10.0
            };

            trenditems[3] = new ExcelTrenditems("토출가스온도", (ushort)238)
            {
                horizontalWidth = 13.0
            };

            trendgroup = new ExcelTrendGroup(controllerName, trenditems);
            return trendgroup;
        }


        /// <summary>
        /// Worksheet rows are fixed: row 4 holds the name, row 5 the group headers, row 6 the
        /// setting/measure labels, and rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data.
        /// Columns run from datum to datum+5.
        /// </summary>
        private void ExcelBaseLayoutForUCTHControl221Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            //Controller Name
            int second_base = datum + 5;

            string address = string.Empty;
            // GetAddress takes row then column, so this covers row 4 across columns datum to
            // datum+5.
            address = ExcelCellBase.GetAddress(4, datum, 4, second_base);
            ws.Cells[address].Merge = true;

            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //가로 header
            address = ExcelCellBase.GetAddress(5, datum, 5, datum + 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            address = ExcelCellBase.GetAddress(5, datum + 2, 5, datum + 3);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // The last two groups have no setting column, so their header merges down over rows 5
            // and 6 instead of across.
            address = ExcelCellBase.GetAddress(5, datum + 4, 6, datum + 4);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "품온온도");
            ws.Column(datum + 4).Width = 11;

            address = ExcelCellBase.GetAddress(5, datum + 5, 6, datum + 5);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            ws.Column(datum + 5).Width = 11;

            //세로 header
            int index = datum;
            // Row 6 labels exist only for the first four columns: setting and measure for
            // temperature, then setting and measure for humidity.
            address = ExcelCellBase.GetAddress(6, index);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(index).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(index).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;

            //외곽 선
            second_base = datum + 5;
            // The thin outline spans from row 4 down to the last data row and across all six
            // columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum), //start address
                ExcelCellBase.GetAddress(4, second_base),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, second_base),
                ExcelBorderStyle.Thin
                );

            //이름 높이 분리 선
            second_base = datum + 5;
            address = ExcelCellBase.GetAddress(5, datum, 5, second_base);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //온도 습도 영역 선
            second_base = datum;
            // The row 6 bottom border covers only datum to datum+3; columns datum+4 and datum+5
            // get their own bottom borders from the header cells merged over rows 5 and 6.
            second_base += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, second_base);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //시간 설정값 측정값 분리 선
            second_base = datum + 1;
            address = ExcelCellBase.GetAddress(6, second_base, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, second_base);
            // Dotted left borders at datum+1 and datum+3 split setting from measure inside the
            // temperature and humidity groups.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            second_base += 2;
            address = ExcelCellBase.GetAddress(6, second_base, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, second_base);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            //2번째
            second_base = datum + 2;
            address = ExcelCellBase.GetAddress(5, second_base, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, second_base);
            // Thin left borders at datum+2, datum+4 and datum+5 separate the four groups, starting
            // from the header row 5.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            second_base += 2;
            address = ExcelCellBase.GetAddress(5, second_base, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, second_base);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            second_base++;
            address = ExcelCellBase.GetAddress(5, second_base, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, second_base);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            //수직 분리선
            second_base = datum + 5;
            // Dotted separators go under data rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT; the
            // last data row is closed by the outline instead.
            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                address = ExcelCellBase.GetAddress(7 + j, datum, 7 + j, second_base);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the grid drawn by the layout method and must be given the same datum. datum is a
        /// local copy here, so shifting it below does not affect the caller.
        /// </summary>
        private void ExcelPrintDataForUCTHControl221Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            string address = string.Empty;
            
            //설정온도
            int second_base = datum + 1;
            LogValue[] recoreds;
            int i;


            if (logValues.ContainsKey((ushort)236))
            {
                recoreds = null;
                if (logValues.TryGetValue((ushort)236, out recoreds))
                {
                    if (recoreds != null)
                    {
                        // Reads exactly DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array
                        // must be at least that long. Entries without bSet leave their row blank.
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (recoreds[i].bSet)
                            {
                                // The guide field goes to the setting column at datum and the
                                // average goes to the measure column at datum+1, on row 7+i.
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, recoreds[i].guide);

                                address = ExcelCellBase.GetAddress(7 + i, second_base);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, recoreds[i].avg);
                            }
                        }
                    }
                }
            }

            //실내습도
            datum += 2;
            // After the shift, humidity uses datum+2 for guide and datum+3 for avg, where datum+2
            // is in the original's terms.
            second_base = datum + 1;
            if (logValues.ContainsKey((ushort)239))
            {
                recoreds = null;
                if (logValues.TryGetValue((ushort)239, out recoreds))
                {
                    if (recoreds != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (recoreds[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, recoreds[i].guide);

                                address = ExcelCellBase.GetAddress(7 + i, second_base);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, recoreds[i].avg);
                            }
                        }
                    }
                }
            }

            //품온
            second_base++;
            if (logValues.ContainsKey((ushort)237))
            {
                recoreds = null;
                if (logValues.TryGetValue((ushort)237, out recoreds))
                {
                    if (recoreds != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (recoreds[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, second_base);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, recoreds[i].avg);
                            }
                        }
                    }
                }
            }

            //토출온도
            second_base++;
            if (logValues.ContainsKey((ushort)238))
            {
                recoreds = null;
                if (logValues.TryGetValue((ushort)238, out recoreds))
                {
                    if (recoreds != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (recoreds[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + i, second_base);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, recoreds[i].avg);
                            }
                        }
                    }
                }
            }
        }
        public int GetTrendDataItems(Controller controller, System.Collections.Generic.List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // Label order must match GetTrendDataItemAddress, so index 0 is temperature at 236, 1
            // is humidity at 239, 2 is 237 and 3 is 238.
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("품온온도");
            items.Add("토출가스온도");

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0 to 3 returns 0xFFFF.
            ushort wAddress = 0xFFFF;

            if (index == 0) wAddress = 236;
            else if (index == 1) wAddress = 239;
            else if (index == 2) wAddress = 237;
            else if (index == 3) wAddress = 238;

            return wAddress;
        }
        public int GetPollingDataCount()
        {
            // These three members return fixed values no matter what is passed.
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
            // 300 equals the printed column widths: 100 for temperature, 100 for humidity, and 50
            // each for the two measure-only items.
            return 300;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The name band starts at 70 and is 30 high, the group header and sub-header are 20
            // each, so data rows start at top 140.
            int top = 70;

            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);

            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            bool bHSetValue = true;

            // 설정온도
            PrintLogDataItem(g, (ushort)236, logValues, leftOffset, top, bHSetValue, PageNo);

            // The offset advances 100 for items drawn with setting and measure columns and 50 for
            // measure-only items. Starting from L, the items land at L, L+100, L+200 and L+250,
            // matching the headers above.
            leftOffset += (bHSetValue ? 100 : 50);

            // 실내습도
            bHSetValue = true;
            PrintLogDataItem(g, (ushort)239, logValues, leftOffset, top, bHSetValue, PageNo);

            leftOffset += (bHSetValue ? 100 : 50);

            // 품온온도
            bHSetValue = false;
            PrintLogDataItem(g, (ushort)237, logValues, leftOffset, top, bHSetValue, PageNo);

            leftOffset += (bHSetValue ? 100 : 50);

            // 토출온도
            bHSetValue = false;
            PrintLogDataItem(g, (ushort)238, logValues, leftOffset, top, bHSetValue, PageNo);

        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_UCTHControlV221(controller, controller.Name);
            // InitializeUI is called before the view is returned, so callers receive it ready to
            // show.
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder texts such as "-0℃" show until the first packet; 4 is passed as the
            // number of values.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-0℃", 
                Res2Str("humi"), "-0%",
                "품온온도", "-0℃",
                Res2Str("discharge_temper"), "-0℃",
                4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Used when the controller did not answer, in place of UpdateUIForControllerItem.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit value stored high byte first. The bytes are swapped
            // into temp because BitConverter follows machine byte order, which is little-endian on
            // common platforms. For example, packet[75]=0x00 and packet[76]=0xFA give 250, which
            // displays as "25.0℃"; 0xFF, 0x9C gives -100, which displays as "-10.0℃".
            byte[] temp = new byte[2];

            temp[0] = packet[76];
            temp[1] = packet[75];
            short val = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            temp[0] = packet[82];
            temp[1] = packet[81];
            val = BitConverter.ToInt16(temp, 0);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);

            // Value 3 is shown only while packet[50] is nonzero; otherwise its previous text is
            // left and simply hidden.
            if (packet[50] > 0)
            {
                item.IsShowValue3 = true;
                temp[0] = packet[78];
                temp[1] = packet[77];
                val = BitConverter.ToInt16(temp, 0);
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Value 4 follows packet[52] in the same way.
            if (packet[52] > 0)
            {
                item.IsShowValue4 = true;
                temp[0] = packet[80];
                temp[1] = packet[79];
                val = BitConverter.ToInt16(temp, 0);
                item.Value4Current = string.Format("{0:F1}℃", val * 0.1);
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning flags are copied from the controller's stored state, not decoded
            // from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;

            // Receiving a packet is what marks the item as connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed in full to another class's singleton.
            FPP_UCDDC201THC1SV221001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes the run/stop state to XProtocolManager.ChangeBit for address 234, with "Run"
            // and "Stop" as its labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)234,
                1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Has an empty body, so calling it changes nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
