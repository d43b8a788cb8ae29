/*
 * Adapts one model of temperature and humidity controller to the shared process-protocol
 * interface. It decodes raw status bytes into alarm lists, run and warning flags and list-view
 * readings, and turns setting changes into log text. It also produces hourly daily reports for
 * Excel and for printing. Readings flow in two stages: TrendDataLogging is called once per sample
 * and accumulates max, min, sum and count for five channels in the controller's
 * loggingDataForStatus slots, then SummaryTrendData turns them into a TrendLogItems batch and
 * clears the buffer. The five channels are identified everywhere by trend addresses 250, 251, 252,
 * 257 and 258, always in that order; the first three carry a setting plus a measured value, the
 * last two a measured value only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using System.Drawing;
using System.Windows;
using Facilities;
using Util;
using Common;
using XControls;
using XLanguage;

using Common.ExcelDraw;
using static System.Net.Mime.MediaTypeNames;
using OfficeOpenXml.Drawing.Chart;
using System.Runtime.CompilerServices;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no fields beyond the singleton pair below, so per-controller data lives in the
    /// Controller passed to each method and one shared instance can serve every controller of this
    /// model.
    /// </summary>
    public class PT_UC2013T_BHV120 : BaseProcessProtocolData, IProcessProtocolData
    {

        /// <summary>
        /// Marked volatile so that a thread skipping the lock in Instance() cannot observe a
        /// reference to an object whose construction has not finished.
        /// </summary>
        static volatile PT_UC2013T_BHV120 _instance = null;
        /// <summary>
        /// Guards only the creation of the singleton; no other member in this class takes this
        /// lock.
        /// </summary>
        static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer null test avoids the lock once the instance exists.
        /// The inner test, made under syncRoot, stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_UC2013T_BHV120 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC2013T_BHV120();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to the controller at the given address.
        /// itemName and itemUnit come from the caller, so this method decides only how the value is
        /// shown. Numeric settings print as name, localized "changed", value and unit, e.g. 12.5
        /// with unit ℃ gives "name changed : 12.5℃". Enumerated settings map their codes to
        /// localized words. An address not listed here, or an enumerated code outside its listed
        /// values, yields the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is printed exactly as received, with no
                // scaling, directly followed by the unit.
                case 200:   // 냉각 SET 온도(만실)
                case 201:   // 냉각 SET 습도
                case 202:   // 냉각 SET DIF
                case 203:   // 제습 SET 온도(만실)
                case 204:   // 제습 SET 습도
                case 206:   // 최대토출온도
                case 207:   // 최대흡입온도
                case 208:   // HP값
                case 209:   // 품온 SET 온도
                case 210:   // 품온 SET DIF
                case 216:   // 냉각사이클 DIFF(사계)
                case 217:   // 냉각사이클 DIFF(가을-겨울)
                case 218:   // 냉각-제습사이클 DIFF(봄-여름)/건조용
                case 219:   // 냉각-제습사이클 DIFF(가을-겨울)/건조용
                case 220:   // 관성비례범위(냉각)
                case 222:   // 냉각PID주기
                case 231:   // 외부(실외온도) 차감
                case 232:   // 피드포워드(DIFF 일때)
                case 233:   // 피드포워드(사계&DIFF)
                case 234:   // 피드포워드(사계&제습)
                case 235:   // 편차(DIFF 일때)
                case 236:   // 편차(사계&DIFF)
                case 237:   // 편차(사계&제습)
                case 238:   // 제습목표값
                case 242:   // 태양광(팬가동)여부
                case 243:   // 태양광(조도)OFF
                case 259:   // 브라인 LP 사용여부
                case 262:   // 습온 사계
                case 263:   // 구간
                case 264:   // 1차 SET 온도
                case 265:   // 습도 GAP
                case 266:   // 구간
                case 267:   // 1차 SET 습도
                case 268:   // 온도 GAP
                case 269:   // 변화율
                case 270:   // 설정시간(분)
                case 271:   // 변경대기(분)
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 205:   // 제습 SET DIF
                case 211:   // 품온 HITEMPERATUREOFHOLDINGPRODUCTS
                case 212:   // LOWTEMPERATUREOFHOLDINGPRODUCTS
                    // For these three addresses 0 is shown as the localized word "unused" instead
                    // of a number; any other value prints like a plain numeric setting.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 213:   // 건조용 OPTION
                    // Codes 0 to 3 select one of four localized option names; any other code
                    // leaves strResult empty, so the caller receives an empty line.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));               
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;

                case 214:   // AUTOMANUAL
                    // Only 0 reads as manual and every non-zero value as auto. The word after the
                    // name is a fixed Korean literal here, not the localized "changed" text.
                    strResult = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;

                case 215:   // PRESSURESELECT0LPF1HP
                    // 0 prints the fixed text LP; any other value prints as a number with its
                    // unit.
                    if (value == 0)
                        strResult = string.Format("{0} 변경 : LP", itemName);
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 240:   // 외부온도 차감
                case 241:   // 외부습도 차감
                    // On/off style: 0 shows "unused" and every non-zero value shows "used".
                    if(value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                case 260:   // 제습/가습 확률적 사이클
                    // Only codes 0 and 1 have text; any other code falls through with the empty
                    // string.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 261:   // 제습 가습 사이클 주기
                    // Same shape as address 260: codes 0 and 1 map to localized words, anything
                    // else yields the empty string.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hours"));
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Decodes the two alarm bytes into numbered alarm texts and returns how many are active,
        /// or -1 when no dictionary is given. Byte 98 supplies keys 0 to 7 and byte 97 keys 8 to
        /// 15, bit 0 first. Example: data[98] = 0b0000_0101 and data[97] = 0b0000_0010 give keys 0,
        /// 2 and 9, returning 3. data must hold at least 99 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            // Cleared first so the result reflects only this packet; otherwise old alarms would
            // remain and Dictionary.Add would throw on a key that is already present.
            items.Clear();

            ushort address = 98;

            if ((data[address] & 0b0000_0001) > 0)
                items.Add(0, "FAN 경보");
            if ((data[address] & 0b0000_0010) > 0)
                items.Add(1, "COMP 경보");
            if ((data[address] & 0b0000_0100) > 0)
                items.Add(2, "LP 경보");
            if ((data[address] & 0b0000_1000) > 0)
                items.Add(3, "HP 경보");
            if ((data[address] & 0b0001_0000) > 0)
                items.Add(4, "물순환 경보");
            if ((data[address] & 0b0010_0000) > 0)
                items.Add(5, "브라인펌프 경보");
            if ((data[address] & 0b0100_0000) > 0)
                items.Add(6, "순환펌프 경보");
            if ((data[address] & 0b1000_0000) > 0)
                items.Add(7, Res2Str("alarm_low_temper"));


            // The second byte continues the numbering at 8, so key = bit position + 8 and keys
            // stay unique across both bytes.
            address = 97;

            if ((data[address] & 0b0000_0001) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[address] & 0b0000_0010) > 0)
                items.Add(9, Res2Str("lp_unstable"));
            if ((data[address] & 0b0000_0100) > 0)
                items.Add(10, "실내온/습도센서경보");
            if ((data[address] & 0b0000_1000) > 0)
                items.Add(11, "브라인센서경보");
            if ((data[address] & 0b0001_0000) > 0)
                items.Add(12, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[address] & 0b0010_0000) > 0)
                items.Add(13, "실내습도센서경보");
            if ((data[address] & 0b0100_0000) > 0)
                items.Add(14, "품온온도센서경보");
            if ((data[address] & 0b1000_0000) > 0)
                items.Add(15, "토출온도센서경보");

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 96; the other seven bits of that byte are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            return (data[96] & 0b0000_0001) > 0;
        }

        /// <summary>
        /// True when any bit of either alarm byte is set. CheckWarningData maps all 16 bits, so
        /// this is true exactly when that method would return a count above zero.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            return data[97] > 0 || data[98] > 0;
        }

        /// <summary>
        /// Adds one sample to the running statistics in loggingDataForStatus slots 0 to 4, which
        /// SummaryTrendData later turns into max, min and mean. Raw readings are in tenths, so 235
        /// becomes 23.5. Each slot keeps max, min, sum and count.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Slot 0 takes recent_data[50]; slots 1 and 2 take recent_data[51] and [52] the same
            // way, each scaled by 0.1.
            double value = controller.recent_data[50] * 0.1;

            // count == 0 marks an empty slot. Seeding max, min and sum from the first value means
            // nothing the slot held before a reset leaks into the new window.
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
            // count rises in both branches, so after n samples sum/count is the mean; e.g. 23.5,
            // 24.0 and 24.5 give sum 72.0, count 3, mean 24.0.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[51] * 0.1;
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

            value = controller.recent_data[52] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = value;

                if (value < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = value;

                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;


            // Slot 3 is sampled from recent_data[57] only while recent_data[40] is non-zero.
            if(controller.recent_data[40] > 0)
            {
                value = controller.recent_data[57] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;

                    if (value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;

                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                // With the gate off, count drops to 0 and the window collected so far is
                // discarded. max, min and sum keep their old numbers, but the next sample reseeds
                // them. SummaryTrendData skips a slot whose count is 0.
                controller.loggingDataForStatus[3].count = 0;
            }


            
            // Same gating as slot 3, with recent_data[41] as the switch and recent_data[58] as the
            // reading for slot 4.
            if (controller.recent_data[41] > 0)
            {
                value = controller.recent_data[58] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;

                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;

                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }
        }

        /// <summary>
        /// Closes the current logging window. For each slot with at least one sample it adds a
        /// TrendLogItems entry under that channel's trend address, with max, min and mean rounded
        /// to one decimal. It then clears the buffer and restarts the window clock. Slots with
        /// count 0 produce no entry, including gated slots 3 and 4 that were switched off.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;

            TrendLogItems items = new TrendLogItems(controller);


            if (controller.loggingDataForStatus[0].count > 0) // 실내온도
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Mean from the accumulated sum and count; e.g. sum 72.04 over 3 samples gives
                // 24.0133…, rounded to 24.0. count is known to be positive here, so the division
                // is never by zero.
                avg = ((double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count);
                avg = Math.Round(avg, 1);

                // The fifth argument is the current recent_data[0] scaled by 0.1, and the flag is
                // true. Channels 251 and 252 follow the same pattern with recent_data[1] and [7].
                // These three channels are the ones with a setting column in the export and report
                // layouts.
                items.AddTrendItem(250, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)    // 실내습도
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(251, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)        // 브라인온도
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(252, max, avg, min, controller.recent_data[7] * 0.1, true);
            }
            if (controller.loggingDataForStatus[3].count > 0)        // 품온온도
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count);
                avg = Math.Round(avg, 1);

                // Slots 3 and 4 pass 0 and false; these channels have no setting column in the
                // templates below.
                items.AddTrendItem(257, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)        // 토출(배출)온도
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = ((double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count);
                avg = Math.Round(avg, 1);

                items.AddTrendItem(258, max, avg, min, 0, false);
            }

            // Clearing makes each summary cover only the samples since the previous call. It must
            // come after the reads above, because they take their values from the buffer being
            // wiped.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's daily block to the worksheet starting at column datum, then
        /// advances datum by the eight columns the block occupies, so the next controller's block
        /// sits beside it. Any exception from either step is swallowed and reported as false, for
        /// instance a log array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT. In that case datum is
        /// left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC2013TBHV110Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC2013TBHV110Daily(worksheet, datum, log);

                // Eight columns per block: datum to datum+7, matching the widest merge drawn by
                // the layout.
                datum += 8;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend export columns. Three paired channels each have a setting and a
        /// measured sub-column; both entries of a pair point at the same trend address and are told
        /// apart by the boolean. Two single-column channels follow with horizontalWidth 10. The
        /// item order matches GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrendGroup group;
            ExcelTrenditems[] items = new ExcelTrenditems[5];
            items[0] = new ExcelTrenditems(
                "실내온도",
                new ExcelTrenditem(Res2Str("setting"), 250, true),
                new ExcelTrenditem(Res2Str("measure"), 250, false));
            items[1] = new ExcelTrenditems(
                "실내습도",
                new ExcelTrenditem(Res2Str("setting"), 251, true),
                new ExcelTrenditem(Res2Str("measure"), 251, false));
            items[2] = new ExcelTrenditems(
                "브라인온도",
                new ExcelTrenditem(Res2Str("setting"), 252, true),
                new ExcelTrenditem(Res2Str("measure"), 252, false));
            items[3] = new ExcelTrenditems(
                "품온온도",
                257)
            { horizontalWidth = 10 };
            items[4] = new ExcelTrenditems(
                Res2Str("discharge_temper"),
                258)
            { horizontalWidth = 10 };


            group = new ExcelTrendGroup(controllerName, items);

            return group;
        }

        /// <summary>
        /// Draws the fixed frame of one controller block starting at column datum. EPPlus's
        /// ExcelCellBase.GetAddress takes the row first, so here and in the next method the
        /// variable named row holds a column number and column holds sheet row 5. Resulting grid:
        /// row 4 is the merged controller name over columns datum to datum+7, row 5 holds channel
        /// headers, row 6 setting/measure labels, and rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT
        /// hold one row per record.
        /// </summary>
        private void ExcelBaseLayoutForUC2013TBHV110Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;

            // 컨트롤러명
            string strAddress = string.Empty;
            row = datum + 7;
            // Sheet row 4, columns datum to datum+7, merged for the controller name.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, string.Empty, true, ref excelFontColor, ref excelCellColor,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: controllerName
                );

            row = datum;

            // HEADER
            row++;
            // The temperature header spans columns datum and datum+1 in row 5.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("temper")
                );
            int column = 5;

            row = row + 1;
            // The ++row inside the call widens the merge to columns datum+2 and datum+3 and leaves
            // row at datum+3, so the next header starts at datum+4.
            strAddress = ExcelCellBase.GetAddress(column, row, column, ++row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor4,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("humi")
                );
            
            
            row = row + 1;
            strAddress = ExcelCellBase.GetAddress(column, row, column, ++row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor7,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: "브라인온도"
                );
            
            row = row + 1;
            // A single-value channel has no setting/measure label, so its header merges rows 5 and
            // 6 in one column, here datum+6; the next header does the same at datum+7.
            strAddress = ExcelCellBase.GetAddress(column, row, column + 1, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor7,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: "품온온도"
                );

            row = row + 1;
            strAddress = ExcelCellBase.GetAddress(column, row, column + 1, row);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10f, string.Empty, false, ref excelFontColor, ref excelCellColor7,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("discharge_temper")
                );

            row = datum;
            // Row 6 labels alternate setting and measure across columns datum to datum+5. row is
            // advanced before each label, so it also names the column whose width is set to 6.63
            // right after.
            strAddress = ExcelCellBase.GetAddress(column + 1, row);
            SetExcelText(ws, strAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("setting")
                );
            ws.Column(row).Width = 6.63;
            strAddress = ExcelCellBase.GetAddress(column + 1, ++row);
            SetExcelText(ws, strAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("measure")
                );
            ws.Column(row).Width = 6.63;
            strAddress = ExcelCellBase.GetAddress(column + 1, ++row);
            SetExcelText(ws, strAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("setting")
                );
            ws.Column(row).Width = 6.63;
            strAddress = ExcelCellBase.GetAddress(column + 1, ++row);
            SetExcelText(ws, strAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("measure")
                );
            ws.Column(row).Width = 6.63;
            strAddress = ExcelCellBase.GetAddress(column + 1, ++row);
            SetExcelText(ws, strAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor5,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("setting")
                );
            ws.Column(row).Width = 6.63;
            strAddress = ExcelCellBase.GetAddress(column + 1, ++row);
            SetExcelText(ws, strAddress, 9f, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                value: Res2Str("measure")
                );
            ws.Column(row).Width = 6.63;



            // Border
            row = datum + 7;
            // Thin outline around the whole block: rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT,
            // columns datum to datum+7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 7;
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Rules above and below header row 5 across all eight columns.
            ws.Cells[strAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row = row + 7;
            strAddress = ExcelCellBase.GetAddress(column + 1, datum, column + 1, row);
            // Rule under label row 6 across the block.
            ws.Cells[strAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 1;
            strAddress = ExcelCellBase.GetAddress(column + 1, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // Dotted vertical lines run from row 6 down to the last record row at column datum+1,
            // then datum+3 and datum+5. Each one splits a setting column from its measure column.
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            row = row + 1 + 1;
            strAddress = ExcelCellBase.GetAddress(column + 1, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row = row + 1 + 1;
            strAddress = ExcelCellBase.GetAddress(column + 1, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;



            row = datum + 2;
            strAddress = ExcelCellBase.GetAddress(column, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // Thin vertical lines from row 5 downward separate the channel groups, at columns
            // datum+2, datum+4, datum+6 and datum+7.
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1 + 1;
            strAddress = ExcelCellBase.GetAddress(column, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1 + 1;
            strAddress = ExcelCellBase.GetAddress(column, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            strAddress = ExcelCellBase.GetAddress(column, row, column + 1 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 7;

            // Dotted rules under each record row except the last one, i.e. sheet rows 7 to
            // 5+DAILY_REPORT_TOTAL_RECORD_COUNT.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, datum, i + 4 + 3, row);
                ws.Cells[strAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the hourly cells of one controller block from the daily log, keyed by trend
        /// address. Record i goes to sheet row i+7. Columns follow the layout: datum/datum+1 for
        /// 250, +2/+3 for 251, +4/+5 for 252, datum+6 for 257 and datum+7 for 258. A missing key, a
        /// null array or a record with bSet false leaves its cells blank. datum is a by-value copy,
        /// so advancing it here does not move the caller's position.
        /// </summary>
        private void ExcelPrintDataForUC2013TBHV110Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string strAddress = string.Empty;

            row = datum;
            // datum is the setting column and row the measure column of the first channel.
            row = row + 1;
            if (logValues.ContainsKey(250))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(250, out value))
                {
                    if (value != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter one throws, which ExcelPrintData turns into a false result.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)  // 24시간
                        {
                            if (value[i].bSet)
                            {
                                // Paired channels write guide into the setting column and avg into
                                // the measure column of the same sheet row.
                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, datum);

                                // 설정값
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].guide
                                    );

                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, row);
                                // 실측값
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].avg
                                    );
                            }
                        }
                    }
                }

            }

            // Step two columns to the humidity pair: setting at datum+2, measure at datum+3.
            datum = datum + 1 + 1;
            row = datum + 1;
            if (logValues.ContainsKey(251))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(251, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)  // 24시간
                        {
                            if (value[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, datum);

                                // 설정값
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].guide
                                    );

                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, row);
                                // 실측값
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].avg
                                    );
                            }
                        }
                    }
                }
            }

            // Brine pair: setting at datum+4, measure at datum+5.
            datum = datum + 1 + 1;
            row = datum + 1;
            if (logValues.ContainsKey(252))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(252, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)  // 24시간
                        {
                            if (value[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, datum);

                                // 설정값
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].guide
                                    );

                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, row);
                                // 실측값
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].avg
                                    );
                            }
                        }
                    }
                }
            }

            // Single column at datum+6 for address 257; only avg is written, since there is no
            // setting column.
            datum = datum + 1 + 1;
            if (logValues.ContainsKey(257))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(257, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)  // 24시간
                        {
                            if (value[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, datum);
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].avg
                                    );
                            }
                        }
                    }
                }

            }

            // Last column of the block, datum+7, for address 258, again avg only.
            datum++;
            if (logValues.ContainsKey(258))
            {
                LogValue[] value = null;
                if (logValues.TryGetValue(258, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)  // 24시간
                        {
                            if (value[i].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(i + 4 + 3, datum);
                                SetExcelText(ws, strAddress, 8f, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    horz: OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    vert: OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    value[i].avg
                                    );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the list with the five trend channel names in the fixed index order that
        /// GetTrendDataItemAddress maps to addresses. Returns 5, or -1 when the list is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            items.Add("실내온도");
            items.Add("실내습도");
            items.Add("브라인온도");
            items.Add("품온온도");
            items.Add(Res2Str("discharge_temper"));
          
            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its address: 0→250, 1→251, 2→252, 3→257, 4→258. Any other
        /// index, negative ones included, returns ushort.MaxValue, a value outside the five
        /// addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 250;
            else if (index == 1)
                address = 251;
            else if (index == 2)
                address = 252;
            else if (index == 3)
                address = 257;
            else if (index == 4)
                address = 258;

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

        /// <summary>
        /// 400 is the sum of the column widths PrintLogData uses: three 100-wide paired channels
        /// plus two 50-wide single ones.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// 일보 인쇄
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: controller name band at y 70, 30 high; channel headers at 100;
            // setting/measure labels at 120; data from 140. Channel x offsets from leftOffset are
            // 0, 100, 200, 300 and 350.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect("실내온도", g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("실내습도", g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("브라인온도", g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("품온온도", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);


            topOffset += 20;

            // bSetting is passed to PrintLogDataItem and also decides how far leftOffset moves:
            // 100 for a paired channel, 50 for a single one. This keeps each channel's data under
            // the headers drawn above.
            bool bSetting = true;
            PrintLogDataItem(g, 250, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset += bSetting ? 100 : 50;

            bSetting = true;
            PrintLogDataItem(g, 251, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset += bSetting ? 100 : 50;

            bSetting = true;
            PrintLogDataItem(g, 252, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset += bSetting ? 100 : 50;

            bSetting = false;
            PrintLogDataItem(g, 257, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset += bSetting ? 100 : 50;

            bSetting = false;
            PrintLogDataItem(g, 258, logValues, leftOffset, topOffset, bSetting, PageNo);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view whose UI is
            // already built.
            DetailView.BaseDetailView detailView = new DetailView.DV_UC2013T_BHV120(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃/-0%" and "-0℃" texts fill the four value slots until
            // UpdateUIForControllerItem replaces them with readings.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                            "실내온습도", "-0℃/-0%",
                                                            "브라인온도", "-0℃",
                                                            "품온온도", "-0℃",
                                                            Res2Str("discharge_temper"), "-0℃",
                                                            4, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // A missed reply only resets the item's display data; the controller object is not
            // touched here.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a raw reply packet. Readings are 16-bit signed values
        /// stored high byte first; each pair is copied into bytes low byte first for
        /// BitConverter.ToInt16 on a little-endian host, then scaled by 0.1. Example: packet[103] =
        /// 0x00 and packet[104] = 0xEB give 235, shown as 23.5℃; 0xFF and 0x9C give -100, shown as
        /// -10.0℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];

            bytes[0] = packet[104];
            bytes[1] = packet[103];
            Int16 value = BitConverter.ToInt16(bytes, 0);
            Int16 value2 = 0;

            bytes[0] = packet[106];
            bytes[1] = packet[105];
            value2 = BitConverter.ToInt16(bytes, 0);
            // Temperature from bytes 103–104 and humidity from 105–106 share the first slot, each
            // with one decimal.
            item.Value1Current = string.Format("{0:F1}℃/{1:F1}%", value * 0.1, value2 * 0.1);

            bytes[0] = packet[108];
            bytes[1] = packet[107];
            value = BitConverter.ToInt16(bytes, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            // The third value is read from bytes 117–118 only when packet[84] is non-zero.
            // Otherwise the slot is hidden and its text is not updated.
            if (packet[84] > 0)
            {
                bytes[0] = packet[118];
                bytes[1] = packet[117];
                value = BitConverter.ToInt16(bytes, 0);
                item.Value3Current = string.Format("{0:F1}℃", value * 0.1);

                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Same rule for the fourth value: bytes 119–120, shown only while packet[86] is
            // non-zero.
            if (packet[86] > 0)
            {
                bytes[0] = packet[120];
                bytes[1] = packet[119];
                value = BitConverter.ToInt16(bytes, 0);
                item.Value4Current = string.Format("{0:F1}℃", value * 0.1);

                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            item.ShowDefrosting = true;
            // The defrost flag is bit 1 of the byte after the position CalAddress returns for
            // address 246.
            int pos = CalAddress.mGetConverterAddressPos(246);
            item.IsDefrosting = (packet[pos + 1] & 0b00000010) > 0;

            // Running and warning states are copied from the controller's stored flags, not
            // decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_UC2013TBHV110001 instance.
            FPPProcess.FPP_UC2013TBHV110001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run/stop goes through XProtocolManager's ChangeBit with arguments 246 and 1 and the
            // requested state, along with the localized run_handling text and the "Run"/"Stop"
            // labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
