/*
 * Protocol handler for one rack controller model. It turns parameter writes into readable log
 * text, reads the run state and alarm bits from status bytes 100 to 102, and builds the list item,
 * detail view and floor-plan update. It keeps trend statistics for three channels:
 * TrendDataLogging adds samples to controller.loggingDataForStatus slots 0 to 2, and
 * SummaryTrendData turns them into trend items at addresses 253, 254 and 255, then clears the
 * buffer. The Excel and print routines read logs stored under those same three addresses, and each
 * lays one controller out as five columns: temperature setting and measure, HP setting and
 * measure, and LP measure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO.Ports;
using MVVMBase;

using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Drawing.Imaging;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// A single shared handler is created on demand and used for every controller of this model, so
    /// its members read and write per-controller state only through the Controller argument.
    /// </summary>
    public class PT_Rack110UC110RV13 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread that skips the lock in Instance sees a fully built
        /// object and not a half-set reference.
        /// </summary>
        private static volatile PT_Rack110UC110RV13 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_Rack110UC110RV13 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Rack110UC110RV13();
                }

            return _instance;
        }


        /// <summary>
        /// Returns an empty string for any address not listed below, so a caller can test for empty
        /// to know the parameter has no log text. Some branches read their text through Res2Str and
        /// others use fixed Korean literals, so only the Res2Str parts follow the resource strings.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strItemControlling = string.Empty;

            switch (address)                                        // 자연-통상에 대한 명칭                      
            {
                case 200:        //자동복귀온도
                case 201:        //목표과냉도
                case 202:        // SL1 높은 온도
                case 203:        //SL1 낮은 온도
                case 204:        // 열동작온도
                case 206:        // 냉각팬 가동온도차
                case 207:        // 냉각팬 드레인온도
                case 211:        // 제상 종료온도
                case 212:        // 제상 종료과냉도
                case 213:        // TBB 제상 종료온도
                case 222:        // SL2 핫가스 출력높음
                case 238:        // PSL 운전온도
                    // Plain numeric parameters: the value is printed as it arrives with the unit
                    // appended, e.g. 3.5 and "℃" give "name changed : 3.5℃" with whatever text
                    // Res2Str returns for "changed".
                    strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:        // 팬 단수
                    // A value of -1.1 or lower shows as unused. For example -2 prints the unused
                    // text, while -1 prints "-1" followed by the unit.
                    if (value <= -1.1)
                        strItemControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 216:        // 제상종료 시간          
                case 218:        // 펌프 드레인시간
                    // Uses the same -1.1 cut-off as address 205.
                    if (value <= -1.1)
                        strItemControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 208:        // 제상방식
                    // Exact matches on 0, 1 and 2 pick the first three mode texts, and any other
                    // value, including fractions or negatives, falls through to the last text.
                    if (value == 0)
                        strItemControlling = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 1)
                        strItemControlling = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2)
                        strItemControlling = string.Format("{0} 변경 : 핫가스", itemName);
                    else
                        strItemControlling = string.Format("{0} 변경 : 콤프적산", itemName);
                    break;

                case 209:        // 펌프 단수
                case 210:        // 제상간격
                case 217:        // 펌프 동작시간
                    // The value encodes one scale: 0 to 59 are seconds, and anything above 59 is
                    // minutes counted from 60. For example, 45 prints 45 seconds, 60 prints 1
                    // minute and 75 prints 16 minutes.
                    if (value <= 59)
                        strItemControlling = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        strItemControlling = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;

                case 223:        // 펌프 단수
                    // Same seconds/minutes encoding as 209, except that 0 is reserved and prints
                    // "LP" instead of 0 seconds.
                    if (value == 0)
                        strItemControlling = string.Format("{0} 변경 : LP", itemName);
                    else if (value <= 59)
                        strItemControlling = string.Format("{0} 변경 : {1}초", itemName, value);
                    else
                        strItemControlling = string.Format("{0} 변경 : {1}분", itemName, value - 59);
                    break;

                case 214:        // 커패시터 용량
                case 219:        // 제상 종료 과냉도
                    // Zero means unused here, and any nonzero value, negative included, is printed
                    // with its unit.
                    if (value == 0)
                        strItemControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 215:        // 팬 모타 개수
                case 230:        // 열교환기 수
                case 231:        // 콤프 소용량
                case 232:        // CT 콤프용량
                case 233:        // CT 콤프용량2
                case 234:        // CT 콤프용량3
                case 235:        // CT 콤프용량4
                case 240:        // EEV 설정 
                case 241:        // LLSV 설정
                case 243:        // ALD 설정
                case 244:        // NO2 설정
                case 246:        // DR 설정
                case 247:        // SVA 설정
                    // Zero means unused for each of these counts and options, and every other
                    // value prints with the unit.
                    if (value == 0)
                        strItemControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 220:        // SL2 PID 설정
                    // Values up to 1 print with the "step" resource text in place of a unit.
                    // Anything above 1 prints one fixed text, and the number itself is not shown.
                    if (value <= 1)
                        strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else
                        strItemControlling = string.Format("{0} 변경 : 비례", itemName);
                    break;

                case 221:        // 잔상운전 선택                    
                    // 0 and 1 select the first two texts, and every other value selects the third.
                    if (value == 0)
                        strItemControlling = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1)
                        strItemControlling = string.Format("{0} 변경 : 자동", itemName);
                    else
                        strItemControlling = string.Format("{0} 변경 : 교반", itemName);
                    break;

                case 226:
                case 227:
                    // These two use -40.1 as the cut-off: -41 prints unused, while -40 prints
                    // "-40" with the unit.
                    if (value <= -40.1)
                        strItemControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strItemControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 236:        // 콤프 상하 
                    // Two-way choice: 0 gives the first text and any other value gives the second.
                    if (value == 0)
                        strItemControlling = string.Format("{0} 변경 : OP", itemName);
                    else
                        strItemControlling = string.Format("{0} 변경 : 역상", itemName);
                    break;

                case 237:        // 펌프 상하 
                    if (value == 0)
                        strItemControlling = string.Format("{0} 변경 : 과냉", itemName);
                    else
                        strItemControlling = string.Format("{0} 변경 : 도어", itemName);
                    break;

                case 239:        // CT 설정 
                    if (value == 0)
                        strItemControlling = string.Format("{0} 변경 : 순차운전", itemName);
                    else
                        strItemControlling = string.Format("{0} 변경 : 적산교번", itemName);
                    break;

                case 242:        // 유량조절 설정 
                case 245:        // CT-NH 설정
                    // Unlike the other on/off items, a nonzero value prints a fixed "in use" text
                    // and not the number.
                    if (value == 0)
                        strItemControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strItemControlling = string.Format("{0} 변경 : 사용함.", itemName);
                    break;
            }

            return strItemControlling;
        }

        /// <summary>
        /// Returns -1 only when items is null. Otherwise the dictionary is cleared first, so keys
        /// never collide across calls, and the return value is the number of active alarms. data
        /// must hold at least 103 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Byte 102 maps bits 0 to 7 to alarm keys 0 to 7. For example, data[102] = 0x05 sets
            // bits 0 and 2, which adds keys 0 and 2.
            ushort address = 102;
            if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("alarm_comp"));
            if ((data[address] & 0x02) > 0) items.Add(1, Res2Str("air_blow_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("op_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(3, Res2Str("int_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("supercooling_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("lp_sensor_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("hp_alarm"));

            // Byte 101 continues the numbering: bits 0 to 5 become keys 8 to 13, and bits 6 and 7
            // add no item.
            address = 101;
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("hp_sensor_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x08) > 0) items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x10) > 0) items.Add(12, Res2Str("alarm_rp"));
            if ((data[address] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));

            return items.Count();                                           // 경고 항목 개수
        }

        /// <summary>
        /// Only bit 0 of status byte 100 is tested, and the other bits of that byte do not affect
        /// the result.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[100] & 0x01) > 0)                              // 100 : running status
                return true;

            return false;
        }

        /// <summary>
        /// Any nonzero bit in byte 101 or 102 counts as a warning. This includes bits 6 and 7 of
        /// byte 101, which CheckWarningData does not turn into items, so this can return true while
        /// that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if ((data[101] > 0) || (data[102] > 0))
                return true;
            return false;           // warning info

        }


        /// <summary>
        /// Called once per sample between summaries. Raw words 53, 54 and 55 of recent_data are
        /// scaled by 0.1 (raw 235 becomes 23.5) and feed statistic slots 0, 1 and 2, which
        /// SummaryTrendData later reports as addresses 253, 254 and 255.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double data = controller.recent_data[53] * 0.1;
            // The first sample after a clear seeds max, min and sum. Without this, a min or max
            // left from the cleared buffer would be compared against and could survive into the
            // summary.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = data;
                controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = data;

                if (data < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = data;

                controller.loggingDataForStatus[0].sum += data;
            }
            // count is raised in both branches, and SummaryTrendData divides sum by it to get the
            // average.
            controller.loggingDataForStatus[0].count++;

            // Same running min/max/sum update as slot 0, here for raw word 54.
            data = controller.recent_data[54] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = data;
                controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = data;

                if (data < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = data;

                controller.loggingDataForStatus[1].sum += data;
            }
            controller.loggingDataForStatus[1].count++;

            // Same update for raw word 55, which only ever appears as a measured value, with no
            // setting paired to it.
            data = controller.recent_data[55] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = data;
                controller.loggingDataForStatus[2].min = data;
                controller.loggingDataForStatus[2].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = data;

                if (data < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = data;

                controller.loggingDataForStatus[2].sum += data;
            }
            controller.loggingDataForStatus[2].count++;
        }
        /// <summary>
        /// Closes one logging interval. Each slot with at least one sample becomes a trend item
        /// holding max, average and min rounded to one decimal, and slots with no samples add
        /// nothing. The buffer and interval start time are then reset, so each call covers only the
        /// samples logged since the previous call.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            Common.TrendLogItems items = new Common.TrendLogItems(controller);                  // 로그아이템

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is taken from the unrounded sum. For example, a sum of 70.0 over 20
                // samples gives 3.5, and 70.0 over 3 samples gives 23.333…, which rounds to 23.3.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Besides the statistics, the 253 item carries a second value from recent_data[0]
                // scaled by 0.1, together with a true flag. This matches the setting column that
                // the export template and reports give this channel.
                items.AddTrendItem(253, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // The 254 item takes its paired value from recent_data[3] in the same way.
                items.AddTrendItem(254, max, avg, min, controller.recent_data[3] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // The 255 item gets 0 and false because this channel has no setting column, only a
                // measure.
                items.AddTrendItem(255, max, avg, min, 0, false);
            }

            // 로깅 임시 버퍼 클리어
            controller.ClearLoggingBuffer();
            // Restarting the interval clock right after the clear keeps the next interval's
            // samples and start time in step.
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }
        /// <summary>
        /// datum is the first worksheet column of this controller's block, because
        /// ExcelCellBase.GetAddress takes the row first and the column second. On success the block
        /// fills five columns and datum moves past them for the next controller. Any exception
        /// returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRackController_Rack110_UC110R_13Daily(worksheet, datum, log);
                datum += 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The three groups and their item addresses must match what SummaryTrendData produces:
        /// temperature and HP each list a setting and a measure series, while LP has a single
        /// series at 255.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string group = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup returnValue = new Common.ExcelDraw.ExcelTrendGroup(group, new Common.ExcelDraw.ExcelTrenditems[]
                {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 253, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 253, false)
                    }),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("hp"), new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 254, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 254, false)
                    }),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("lp"), 255),
                });

            return returnValue;
        }

        // XLS에 exprot할 기본 뼈대 그리기  
        private void ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int row = 0;
            string addr = string.Empty;

            // 제목
            row = datum + 4;
            // Row 4 holds the title, merged across the five columns datum to datum+4.
            addr = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;
            // Row 5 holds the group headers: temperature over columns datum and datum+1, and HP
            // over datum+2 and datum+3.
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = datum + 1;
            row += 1;
            // The first row argument is read before row += 1 runs, so the range is row 5, columns
            // datum+2 to datum+3.
            addr = ExcelCellBase.GetAddress(5, row, 5, row += 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            row = datum + 1 + 1 + 1;
            row += 1;
            // The LP header merges rows 5 and 6 in the last column, datum+4, because LP has no
            // setting/measure split.
            addr = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            row = datum;
            // Row 6 labels setting and measure in columns datum to datum+3. Each row += 1 here
            // moves one column to the right.
            addr = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row + 1).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, row += 1);
            SetExcelText(ws, addr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row + 1).Width = 6.63;


            row = datum + 4;
            // Thin box around the whole block, from the title row down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, which is the last record row because record i is
            // written on row i + 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 4;
            addr = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 4;
            addr = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            row = datum;
            // Both row += 1 steps run inside the argument list, so the range is rows 6 to the last
            // record row across columns datum+1 and datum+2. Those columns get dotted side
            // borders.
            addr = ExcelCellBase.GetAddress(6, row += 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row += 1);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Thin side borders on the HP columns, datum+2 and datum+3, separate that group from
            // its neighbours from the header row down.
            addr = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            row = datum + 4;
            // Dotted lines go under every record row except the last, whose bottom edge is already
            // drawn by the surrounding box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows 7 onward under the layout drawn above. Each value array must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A missing address leaves its columns
        /// blank, and entries with bSet false leave their cells empty.
        /// </summary>
        private void ExcelPrintDataForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            // row is reused as the measure column, one to the right of the setting column held in
            // datum.
            int row = datum + 1;
            string add = string.Empty;

            Common.LogValue[] value = null;
            logValues.TryGetValue(253, out value);
            if (value != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (value[i].bSet)
                    {
                        // guide goes in the setting column and avg in the measure column, both on
                        // row i + 7.
                        add = ExcelCellBase.GetAddress(i + 7, datum);
                        SetExcelText(ws, add, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                        add = ExcelCellBase.GetAddress(i + 7, row);
                        SetExcelText(ws, add, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                    }
                }
            }


            // Moving two columns right reaches the HP setting/measure pair.
            datum += 2;
            value = null;
            row = datum + 1;
            logValues.TryGetValue(254, out value);
            if (value != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (value[i].bSet)
                    {
                        add = ExcelCellBase.GetAddress(i + 7, datum);
                        SetExcelText(ws, add, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                        add = ExcelCellBase.GetAddress(i + 7, row);
                        SetExcelText(ws, add, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                    }
                }
            }
            // Another two columns reach the LP column, where only avg is written.
            datum += 2;

            value = null;
            logValues.TryGetValue(255, out value);
            if (value != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (value[i].bSet)
                    {
                        add = ExcelCellBase.GetAddress(i + 7, datum);
                        SetExcelText(ws, add, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                    }
                }
            }
        }

        /// <summary>
        /// The order of these three names is the index order that GetTrendDataItemAddress maps to
        /// 253, 254 and 255, so the two methods must change together.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("lp"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // UInt16.MaxValue is the result for any index outside 0 to 2.
            ushort adddress = UInt16.MaxValue;

            if(index == 0)      adddress = 253;
            else if(index == 1) adddress = 254;
            else if(index == 2) adddress = 255;
            return adddress;

        }

        // 확장 폴링 데이터
        public int GetPollingDataCount()
        {
            // -1 is returned, and this model defines no extended polling data.
            return -1;
        }

        // 확장 폴링 데이터
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 250 pixels equals the five 50-pixel columns PrintLogData draws: two for temperature, two
        /// for HP and one for LP.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// PageNo arrives 1-based. The last page is detected before the decrement, and the
        /// decremented value selects the records. For example, page 2 prints records from
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE onward. A page number of 0 is left at 0.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yOffset = 70;
            int PageWidth = GetPrintPageWidth();
            int recordCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0) PageNo--;

            // Header layout: a 30-pixel name row, a 20-pixel group row and a 20-pixel
            // setting/measure row, so the records start 70 pixels below the starting offset.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, PageWidth, 30, mSFAlignmentCenter);
            yOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, yOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
            yOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
            yOffset += 20;

            // Each of the three channels is drawn top-down from this saved offset, which lets the
            // columns sit side by side and not stack.
            int memOffset = yOffset;

            // 온도
            Common.LogValue[] value = null;
            if (logValues.ContainsKey(253))
            {
                value = null;
                if (logValues.TryGetValue(253, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < recordCnt; i++)
                        {
                            // Records with bSet false still get empty boxes, so the grid keeps its
                            // full height even with gaps in the data.
                            if (value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, yOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // If the address is missing from the log, the page shows empty boxes for every
                // record row of this page.
                for (int i = 0; i < recordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, yOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // hp
            yOffset = memOffset;
            if (logValues.ContainsKey(254))
            {
                value = null;
                if (logValues.TryGetValue(254, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < recordCnt; i++)
                        {
                            if (value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, yOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, yOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, yOffset, 50, 20);
                    yOffset += 20;
                }
            }

            // lp
            yOffset = memOffset;
            if (logValues.ContainsKey(255))
            {
                value = null;
                if (logValues.TryGetValue(255, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < recordCnt; i++)
                        {
                            if (value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(value[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, yOffset, 50, 20);
                    yOffset += 20;
                }
            }
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is initialised here, so callers receive it ready to show.
            XProtocol.DetailView.BaseDetailView detailView = new DetailView.DV_Rack110UC110RV13(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The "-0" texts are placeholders shown until the first UpdateUIForControllerItem call
            // replaces them.
            return new XControls.ControllerItem(
                controller.ConverterID,                 // ConverterID
                controller.ID,                          // controller ID
                controller.Name,                        // controller Name
                Res2Str("temper"),                       // value 1 name
                "-0℃",                                  // value 1 calue
                Res2Str("hp"),                           // value 2 name
                "-0bar",                                // value 2 value
                Res2Str("lp"),                           // value 3 name
                "-0bar",                                // value 3 value
                string.Empty,                           // block 1 name
                string.Empty,                           // block 2 name
                3,                                      // block count(0~2) ==> block이 두개이상의 정보를 대표로 보여줄때(숫자 0~2까지 입력)를 나타내기 위한 변수                
                false,                                  // block 1 status
                false,                                  // block 2 status
                false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Clearing the item's values is all this model does when the controller does not
            // reply.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Bytes 109 to 114 hold three big-endian signed 16-bit words, high byte first.
            // Swapping them into b lets BitConverter read them on a little-endian host. For
            // example, 0x00,0xFA gives 250, shown as "25.0℃", and 0xFF,0x9C gives -100, shown as
            // "-10.0℃".
            byte[] b = new byte[2];
            b[0] = packet[110];
            b[1] = packet[109];
            short itemValue = BitConverter.ToInt16(b, 0);
            item.Value1Current = string.Format("{0:F1}℃", itemValue * 0.1);

            // The HP word at 111 to 112 uses the same swap and 0.1 scale.
            b[0] = packet[112];
            b[1] = packet[111];
            itemValue = BitConverter.ToInt16(b, 0);
            item.Value2Current = string.Format("{0:F1}bar", itemValue * 0.1);

            // The LP word at 113 to 114 is decoded the same way.
            b[0] = packet[114];
            b[1] = packet[113];
            itemValue = BitConverter.ToInt16(b, 0);
            item.Value3Current = string.Format("{0:F1}bar", itemValue * 0.1);

            // The run and warning flags are copied from the controller, not re-read from the
            // packet, so they show whatever the controller last stored. IsConnected is set because
            // a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor-plan updates go to the shared BaseFPPProcess instance, and no model-specific
            // handling is done here.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run and stop both go through ChangeBit on parameter address 248, with bRun as the
            // requested state and "Run" and "Stop" passed as the two state labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
