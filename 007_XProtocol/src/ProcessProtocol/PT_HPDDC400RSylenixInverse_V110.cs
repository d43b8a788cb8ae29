/*
 * Interprets one heat-pump controller model's data for the rest of the application, through a
 * lazily created singleton. It turns setting writes into readable change descriptions, decodes two
 * 16-bit alarm words into numbered messages, reads run and warning flags from raw bytes, and
 * refreshes list items from packets. Temperature and humidity, keyed as addresses 261 and 262, run
 * through every trend path. TrendDataLogging accumulates max, min and sum in the controller's
 * logging slots 0 and 1, and SummaryTrendData turns them into rounded figures and then clears the
 * buffer, so it must follow the sampling it summarizes. The same two addresses drive the Excel
 * export and the printed report: in Excel each controller fills a four-column block, and the print
 * layout uses four 50-unit columns that match GetPrintPageWidth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements the IProcessProtocolData members for this model. Helpers used without
    /// qualification, such as Res2Str, SetExcelText, DrawTextWithRect and the report constants, are
    /// inherited from BaseProcessProtocolData.
    /// </summary>
    public class PT_HPDDC400RSylenixInverse_V110 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region 단일객체

        /// <summary>
        /// Holds the single shared instance. It is volatile so that a thread which sees it non-null
        /// after the unlocked check also sees the finished object.
        /// </summary>
        private static volatile PT_HPDDC400RSylenixInverse_V110 _instance = null;
        /// <summary>
        /// Lock object that serialises the first creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists. The
        /// inner check, inside the lock, stops two threads that both saw null from each creating an
        /// object.
        /// </summary>
        public static PT_HPDDC400RSylenixInverse_V110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HPDDC400RSylenixInverse_V110();
                }
            }
            return _instance;
        }

        #endregion

        #region "IProcessProtocolData Impl"

        /// <summary>
        /// Builds the log text for a write of value to the given register address; itemName and
        /// itemUnit come from the caller, and controller is not read. Each case group decides how
        /// the number is shown: as the number with its unit, as the "unused" text for a sentinel
        /// value, or as a named option.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Starting empty means an address not listed below, or a value with no matching
            // branch, returns an empty string.
            string description = string.Empty;

            switch (address)
            {
                case 200://급기 풍량 알람 상한   PID[0]
                case 201://급기 풍량 알람 하한   PID[1]
                case 202://배기 풍량 알람 상한   PID[2]
                case 203://배기 풍량 알람 하한   PID[3]
                case 206://면풍속 센서 상한      PID[6]
                case 207://면풍속 센서 하한      PID[7]
                case 220://냉동 시스템 저온처리 설정  PID[20]
                case 221://냉난방동작 합류비율 보정  PID[21]
                case 222://내부 환기냉방 기준 온도   PID[22]
                case 223://내부환기 냉방 기준 엔탈피 PID[23]
                case 224://외부 환기냉방 설정 온도   PID[24]
                case 234://자동 세정 설정 시간       PID[34] 
                case 265://(보일러) 학습 대기 시간   PID[65] 
                case 266://(보일러) 난방 갭          PID[66]
                case 269://PDI 제어 - 설정온도       PID[69]
                case 270://PDI 제어 - 비례게인       PID[70]
                case 271://PDI 제어 - 미적분 게인    PID[71]
                    // Plain numeric settings: value is printed with its default formatting
                    // followed by the unit. For example, value 12.5 with unit "℃" ends the text
                    // with ": 12.5℃".
                    description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 204://사용,미사용 입력 PID[04]
                case 208://난방 온도 차단경보 사용 입력 PID[08]
                case 212://압축기 2서비스 기준 PID[12]
                case 213://압축기1 기동시 주기능 타이머 사용 여부 PID[13]
                case 214://압축기2 기동시 주기능 타이머 사용 여부 PID[14]
                case 236://시간 동기화  PID[36]
                case 263://슬레이브 설정 PID[63]
                case 268://사용 제어스위치 (난방온도 차단설비) PID[68]
                case 277://가동압축기, 보류압축기 교대시간 설정 PID[77]
                case 278://필터 추가 운전시간 입력 PID[78]
                    // For these settings zero means disabled, so 0 prints the resource text for
                    // "unused". Any other value, negatives included, prints as number plus unit.
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 275://고온 제상 진입 온도 설정 PID[75]
                case 276://고온 제상 해제 온도 설정 PID[76]
                    // For the two defrost temperatures the disabled marker is -20.1 rather than
                    // zero. The comparison is exact, so only a value equal to the double -20.1
                    // prints "unused", and 0 prints as "0" plus the unit.
                    if (value == -20.1)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 215://배기 VAV-STEP 온도 차이   PID[15]
                case 216://배기 VAV-STEP 풍량 차이   PID[16]
                case 217://급기 VAV-STEP 온도 차이   PID[17]
                case 218://급기 VAV-STEP 풍량 차이   PID[18]
                case 219://내부환기 급기 VAV-STEP 온도 차이 설정 PID[19]
                    // Step settings use 0, 1 or 2: 0 prints "unused", and 1 and 2 print fixed step
                    // text. Any other value, e.g. 3, leaves the description empty.
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        description = string.Format("{0} 변경 : 1스텝", itemName);
                    else if (value == 2)
                        description = string.Format("{0} 변경 : 2스텝", itemName);
                    break;
                case 235://화재 알람 입력     PID[35]
                    // Only 0 (A contact) and 1 (B contact) produce text; other values return an
                    // empty string.
                    if (value == 0)
                        description = string.Format("{0} 변경 : A접점", itemName);
                    else if (value == 1)
                        description = string.Format("{0} 변경 : B접점", itemName);
                    break;
                case 237://블루투스 리모컨 사용 여부설정
                    // 0 prints "unused" and 1 prints fixed "use" text; any other value returns an
                    // empty string.
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        description = string.Format("{0} 변경 : 사용", itemName);
                    break;
                case 209://(냉난방) 합류비율 계산 방식 PID[9]
                    // Any non-zero value selects the second option, so 5 is reported the same as
                    // 1.
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 264://(보일러) 동작 모드 PID[64]
                    // Same zero/non-zero split: zero is "unused" and every other value is
                    // "reverse_cycle".
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("reverse_cycle"));
                    break;
                case 267://보일러 외기온도 설정 PID[67]
                    // Zero maps to the "cycle" text and any non-zero value to "input".
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    break;
                case 238:
                    // Zero maps to "remote" and any other value to "remote2".
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote2"));
                    break;
            }

            return description;
        }

        /// <summary>
        /// Rebuilds items from two 16-bit alarm words and returns how many alarms are active, or -1
        /// when items is null; controller is not read. Each set bit maps to a fixed key from 0 to
        /// 23, so the keys stay stable for callers even though some bits carry no alarm.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first limits the result to the current packet. It also prevents a
            // duplicate-key exception from Add when a dictionary is reused.
            items.Clear();

            // The word read for converter address 240 carries keys 0 to 8. For example, a value of
            // 0x0041 sets bits 0x01 and 0x40 and yields keys 0 (heaters) and 3 (humidifier
            // overcurrent).
            ushort addr243 = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            if ((addr243 & (ushort)0x01) > (ushort)0x00) items.Add(0, Res2Str("heaters"));
            if ((addr243 & (ushort)0x02) > (ushort)0x00) items.Add(1, Res2Str("current_sensor"));
            if ((addr243 & (ushort)0x04) > (ushort)0x00) items.Add(2, Res2Str("drain_check_3"));
            // Bits 0x08, 0x10 and 0x20 of this word are not mapped, so key 3 belongs to bit 0x40.
            if ((addr243 & (ushort)0x40) > (ushort)0x00) items.Add(3, Res2Str("humidifier_overcurrent"));
            if ((addr243 & (ushort)0x80) > (ushort)0x00) items.Add(4, Res2Str("water_supply"));
            if ((addr243 & (ushort)0x100) > (ushort)0x00) items.Add(5, Res2Str("water_level_meter_check"));
            if ((addr243 & (ushort)0x200) > (ushort)0x00) items.Add(6, Res2Str("water_shortage"));
            if ((addr243 & (ushort)0x400) > (ushort)0x00) items.Add(7, Res2Str("comp1_haunting"));
            if ((addr243 & (ushort)0x800) > (ushort)0x00) items.Add(8, Res2Str("comp2_haunting"));

            // The word read for converter address 241 carries keys 9 to 23. Bit 0x100 is not
            // mapped, so key 17 belongs to bit 0x200.
            ushort addr244 = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            if ((addr244 & (ushort)0x01) > (ushort)0x00) items.Add(9, Res2Str("air_blower_alarm"));
            if ((addr244 & (ushort)0x02) > (ushort)0x00) items.Add(10, Res2Str("comp1_alarm"));
            if ((addr244 & (ushort)0x04) > (ushort)0x00) items.Add(11, Res2Str("comp2_alarm"));
            if ((addr244 & (ushort)0x08) > (ushort)0x00) items.Add(12, Res2Str("temper_sensor_alarm"));
            if ((addr244 & (ushort)0x10) > (ushort)0x00) items.Add(13, Res2Str("humi_sensor_alarm"));
            if ((addr244 & (ushort)0x20) > (ushort)0x00) items.Add(14, Res2Str("humidifier"));
            if ((addr244 & (ushort)0x40) > (ushort)0x00) items.Add(15, Res2Str("wl"));
            if ((addr244 & (ushort)0x80) > (ushort)0x00) items.Add(16, Res2Str("cold_water"));
            if ((addr244 & (ushort)0x200) > (ushort)0x00) items.Add(17, Res2Str("filter"));
            if ((addr244 & (ushort)0x400) > (ushort)0x00) items.Add(18, Res2Str("heating1"));
            if ((addr244 & (ushort)0x800) > (ushort)0x00) items.Add(19, Res2Str("heating2"));
            if ((addr244 & (ushort)0x1000) > (ushort)0x00) items.Add(20, Res2Str("low_temper"));
            if ((addr244 & (ushort)0x2000) > (ushort)0x00) items.Add(21, Res2Str("high_temper"));
            if ((addr244 & (ushort)0x4000) > (ushort)0x00) items.Add(22, Res2Str("low_humi"));
            if ((addr244 & (ushort)0x8000) > (ushort)0x00) items.Add(23, Res2Str("high_humi"));

            // 0 means no mapped bit was set in either word.
            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0x20 of byte 81 is set: 0x24 gives true and 0x04 gives false.
        /// data must reach index 81 or the indexing throws.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[81] & 0x20) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero byte among 83 to 86 counts as a warning, whichever bit is set. The array
        /// must reach index 86.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[86] > 0 || data[85] > 0 || data[84] > 0 || data[83] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per channel to the controller's running statistics: slot 0 takes
        /// recent_data[61] and slot 1 takes recent_data[62], both scaled by 0.1, so a raw 235
        /// becomes 23.5. Calls keep accumulating until SummaryTrendData reads and clears the slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0.0;

            int index = 0;
            value = controller.recent_data[61] * 0.1;
            // With count 0 the stored max, min and sum are not compared against. The sample
            // replaces all three, so the first value after a reset becomes both extremes.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            // count drives both the seeding test above and the average computed in
            // SummaryTrendData.
            controller.loggingDataForStatus[index].count++;

            index = 1;
            // Same update for humidity in slot 1. For example, samples 40.0, 42.5 and 41.0 leave
            // max 42.5, min 40.0, sum 123.5 and count 3.
            value = controller.recent_data[62] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// Turns the accumulated statistics into a TrendLogItems for addresses 261 and 262, then
        /// clears the buffer and restarts the logging window at the current time. A slot with count
        /// 0 adds no item, so no sampling since the last summary yields an empty log, yet the reset
        /// still happens.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0, min = 0.0, avg = 0.0;
            TrendLogItems trendLog = new TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count, rounded to one decimal with Math.Round's
                // default midpoint-to-even rule. For example, sum 71.5 over 3 samples gives
                // 23.833, stored as 23.8.
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // The setting value stored with the statistics is recent_data[0] scaled by 0.1 at
                // summary time, not an average over the window.
                trendLog.AddTrendItem(261, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Humidity takes its setting value from recent_data[1], scaled the same way.
                trendLog.AddTrendItem(262, max, avg, min, controller.recent_data[1] * 0.1, true);
            }


            // Runs after both items are built, because it resets the slots whose values were just
            // read.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLog;
        }

        /// <summary>
        /// Writes one controller's block into the worksheet starting at column datum, then moves
        /// datum four columns right so the next block sits beside it. Any exception from the layout
        /// or data step returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Base Layout
                ExcelBaseLayout(worksheet, datum, controller.Name);

                // Data
                ExcelPrintData(worksheet, datum, log);

                // Four columns per block: temperature setting and measure, then humidity setting
                // and measure.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the exported trend columns: a temperature group and a humidity group, each
        /// with a setting entry (flag true) and a measured entry (flag false). They use addresses
        /// 261 and 262, the same ones SummaryTrendData reports.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup(
                name, new Common.ExcelDraw.ExcelTrenditems[] {
                    new Common.ExcelDraw.ExcelTrenditems(
                        Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                            new Common.ExcelDraw.ExcelTrenditem(
                                Res2Str("setting"), 261, true),
                            new Common.ExcelDraw.ExcelTrenditem(
                                Res2Str("measure"), 261, false)}),
                    new Common.ExcelDraw.ExcelTrenditems(
                        Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] {
                            new Common.ExcelDraw.ExcelTrenditem(
                                Res2Str("setting"), 262, true),
                            new Common.ExcelDraw.ExcelTrenditem(
                                Res2Str("measure"), 262, false)}),
                });

            return trendGroup;
        }

        // 엑셀 데이터 출력용
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int datum2 = 0;
            string baseCell = string.Empty;

            // EPPlus GetAddress takes the row before the column, so datum is a column index here.
            // Row 4 holds the controller name, merged across columns datum to datum+3.
            datum2 = datum + 3;
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum,
                                                              4, datum2);
            ws.Cells[baseCell].Merge = true;
            SetExcelText(ws, baseCell, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // Row 5, columns datum and datum+1, holds the temperature heading.
            datum2 = datum;
            datum2 += 1;
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
                                                              5, datum2);
            ws.Cells[baseCell].Merge = true;
            SetExcelText(ws, baseCell, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Still row 5, because col holds the row number passed to GetAddress; columns datum+2
            // to datum+3 hold the humidity heading. datum2 ends at datum+3.
            int col = 5;
            int row = datum2 + 1;
            datum2 = row;
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(col, row,
                                                              col, datum2 += 1);
            ws.Cells[baseCell].Merge = true;
            SetExcelText(ws, baseCell, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "습도");

            // Row 6 gets a setting or measure label in each of the four columns, and each of those
            // columns is given width 6.63.
            datum2 = datum;
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2);
            SetExcelText(ws, baseCell, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "설정");
            ws.Column(datum2).Width = 6.63;

            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, baseCell, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "측정");
            ws.Column(datum2).Width = 6.63;

            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, baseCell, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "설정");
            ws.Column(datum2).Width = 6.63;

            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1);
            SetExcelText(ws, baseCell, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                       OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "측정");
            ws.Column(datum2).Width = 6.63;

            datum2 = datum + 3;
            // Passes the four corner cells of the block with a thin style. The block spans rows 4
            // to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+3.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum2),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            // Thin top and bottom edges on the row-5 headings across the block.
            datum2 = datum + 3;
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
                                                              5, datum2);
            ws.Cells[baseCell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[baseCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            datum2 = datum;
            datum2 += 3;
            // Thin line under the row-6 labels.
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum,
                                                              6, datum2);
            ws.Cells[baseCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted lines between setting and measure: the left edge of column datum+1, and
            // below, the right edge of column datum+2, both from row 6 down to the last record
            // row.
            datum2 = datum + 1;
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2,
                                                              6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[baseCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            // datum2 += 1 runs inside the argument list, so both ends of this range use column
            // datum+2.
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum2 += 1,
                                                              6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[baseCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            datum2 = datum + 1;
            // A thin right edge on column datum+1, from row 5 down, separates the temperature pair
            // from the humidity pair.
            baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum2,
                                                              6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum2);
            ws.Cells[baseCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            datum2 = datum + 3;
            // Dotted separators under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            // The last record row is skipped so its bottom keeps the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum,
                                                                  i + 7, datum2);
                ws.Cells[baseCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills one row per record index starting at row 7. A key that is absent or maps to null,
        /// or a record with bSet false, leaves those cells blank. Each LogValue[] must hold at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries, since every index below that count is
        /// read.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int datum2 = 0;
            string baseCell = string.Empty;

            // For temperature, guide (the setting) goes to column datum and avg to column datum+1.
            datum2 = datum + 1;
            if(logValues.ContainsKey(261))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(261, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (vals[i].bSet)
                            {
                                baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, baseCell, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                                           OfficeOpenXml.Style.ExcelVerticalAlignment.Center, vals[i].guide);
                                baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum2);
                                SetExcelText(ws, baseCell, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                                           OfficeOpenXml.Style.ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }

            // Humidity starts at column datum+2, with guide there and avg in datum+3, matching the
            // row-6 labels.
            ++datum2;
            if(logValues.ContainsKey(262))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(262, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (vals[i].bSet)
                            {
                                baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum2);
                                SetExcelText(ws, baseCell, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                                           OfficeOpenXml.Style.ExcelVerticalAlignment.Center, vals[i].guide);
                                baseCell = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum2 + 1);
                                SetExcelText(ws, baseCell, 8.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                                           OfficeOpenXml.Style.ExcelVerticalAlignment.Center, vals[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Fills items with the trend channel names in the index order GetTrendDataItemAddress
        /// uses. Returns 2, or -1 when items is null.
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
        /// Maps a trend index to its address: 0 gives 261 (temperature), 1 gives 262 (humidity),
        /// and any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0)
                address = 261;
            else if (index == 1)
                address = 262;

            return address;
        }


        #region "변경안됨 Impl"
        /// <summary>
        /// 폴링 패킷 개수
        /// </summary>
        /// <returns></returns>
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


        /// <summary>
        /// 200 is the sum of the four 50-unit columns that PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one printed page for the controller at leftOffset: a title row, two heading rows,
        /// then one 20-unit row per record. Temperature takes the left 100 units and humidity the
        /// right 100. PageNo is treated as 1-based and picks the slice of records; logValues must
        /// not be null, since ContainsKey is called on it directly.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int curY = 70;
            int width = GetPrintPageWidth();

            int recordCountPtePage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page test runs before PageNo is decremented, so it compares the 1-based
            // number with DAILY_REPORT_PAGE_COUNT.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCountPtePage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Converts to a 0-based page so the first record index is PageNo *
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. For example, page 2 starts at index
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. A PageNo of 0 stays 0 and prints the same
            // records as page 1.
            if (PageNo != 0)
                PageNo--;

            // title[ control name ]
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, curY, width, 30, mSFAlignmentCenter);

            curY += 30;
            // title[ 온도 습도 ]
            DrawTextWithRect("온도", g, mNormalFont, leftOffset, curY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("습도", g, mNormalFont, (leftOffset + 100), curY, 100, 20, mSFAlignmentCenter);

            curY += 20;
            // title[ 설정, 측정 ]
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 50), curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, (leftOffset + 100), curY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 150), curY, 50, 20, mSFAlignmentCenter);
            curY += 20;

            // Data
            int bottomY = curY;
            // Temper
            if (logValues.ContainsKey(261))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(261, out vals))
                {
                    // If the key exists but maps to null, nothing is drawn for this column, not
                    // even empty boxes.
                    if (vals != null)
                    {
                        for (int i = 0; i < recordCountPtePage; i++)
                        {
                            if (vals[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(vals[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, curY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(vals[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 50), curY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes so the printed grid has no
                                // gaps.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, curY, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, (leftOffset + 50), curY, 50, 20);
                            }
                            curY += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature key at all, the same number of empty boxes is drawn.
                for (int i = 0; i < recordCountPtePage; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, curY, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, (leftOffset + 50), curY, 50, 20);
                    curY += 20;
                }
            }

            // Humi
            curY = bottomY;
            if (logValues.ContainsKey(262))
            {
                LogValue[] vals = null;
                if (logValues.TryGetValue(262, out vals))
                {
                    if (vals != null)
                    {
                        for (int i = 0; i < recordCountPtePage; i++)
                        {
                            if (vals[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(vals[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, (leftOffset + 100), curY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(vals[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 150), curY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, (leftOffset + 100), curY, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, (leftOffset + 150), curY, 50, 20);
                            }
                            curY += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPtePage; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, (leftOffset + 100), curY, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, (leftOffset + 150), curY, 50, 20);
                    curY += 20;
                }
            }
        }

        // View for details
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // Builds the detail view and runs InitializeUI before handing it back, so callers
            // receive a ready view.
            DetailView.BaseDetailView detailView = new DetailView.DV_HeatPumpSylenixInverseV110(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The list item starts with the placeholder texts "-0℃" and "-0%" for its two values
            // until UpdateUIForControllerItem fills them.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID,
                                                controller.Name, "온도", "-0℃",
                                                "습도", "-0%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On a missing reply, the item is reset through its own InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a received packet. Both readings are signed 16-bit values
        /// stored high byte first, at bytes 125-126 and 127-128, and scaled by 0.1.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] b = new byte[2];

            // Temper
            b[0] = packet[126];
            // The bytes are placed in reverse so that BitConverter, on a little-endian host, reads
            // packet[125] as the high byte. For example, 0x00, 0xEB gives 235 and "23.5℃", while
            // 0xFF, 0xCE gives -50 and "-5.0℃".
            b[1] = packet[125];
            short u1Temper = BitConverter.ToInt16(b, 0);
            item.Value1Current = string.Format("{0:F1}℃", u1Temper * 0.1);

            // Humi
            b[0] = packet[128];
            b[1] = packet[127];
            short u1Humi = BitConverter.ToInt16(b, 0);
            item.Value2Current = string.Format("{0:F1}%", u1Humi * 0.1);

            // Defrosting
            item.ShowDefrosting = true;
            // Defrosting is bit 0x0800 of the word read for converter address 239.
            item.IsDefrosting = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 239) & 0x0800) > 0;

            // Running
            item.IsRunning = controller.IsRunning;

            // Warning
            item.IsWarning = controller.IsWarning;


            // Connection Flag
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan processor instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        // 제어
        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run or stop request through XProtocolManager.ChangeBit with address 239
            // and 1; bRun picks the state, and "Run"/"Stop" are the labels.
            // UpdateUIForControllerItem reads the same address number for the defrost flag.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
         
        }
    }
}
