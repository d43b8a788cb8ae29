/*
 * Implements the protocol hooks for one rack controller type: it turns setting changes into log
 * text, reads running and alarm bits from the polled register image, and builds 10-second trend
 * samples into 10-minute summaries. It then renders those summaries to an Excel sheet, a printed
 * page and list/detail UI items. Callers share one instance obtained through Instance().
 * TrendDataLogging fills controller.loggingDataForStatus slots 0–2, and SummaryTrendData turns
 * each non-empty slot into a trend item under address 253, 254 or 255. Those same three addresses
 * key the log dictionaries read by ExcelPrintData, PrintLogData and the chart template. The
 * polling hooks return -1, null and false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Helpers such as Res2Str, SetExcelText, DrawTextWithRect, the fonts, the cell colours and the
    /// DAILY_REPORT_* constants are not declared here and come from BaseProcessProtocolData.
    /// </summary>
    class PT_Rack110UC110RV21 : BaseProcessProtocolData, ProcessProtocol.IProcessProtocolData
    {
        /// <summary>
        /// volatile makes the unlocked null test in Instance() see a fully published object once
        /// another thread has created it.
        /// </summary>
        private static volatile PT_Rack110UC110RV21 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock after the first creation, and the
        /// inner test under the lock stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_Rack110UC110RV21 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Rack110UC110RV21();
                }
            }

            return _instance;
        }

        // 설정정보 변경 추적 문자열 생성시 유닛별 처리방식이 다른 항목을 재정의하는 가상함수 호출시 처리함.
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below, and for address 224 when the protocol
            // key does not match, so callers can get an empty string back.
            string retValue = string.Empty;

            // Cases are grouped by how the value is shown: plain value plus unit, value with an
            // "unused" threshold, or a mode number mapped to a resource word.
            switch (address)
            {
                case 200:
                case 201:
                case 203:
                case 204:
                case 207:
                case 209:
                case 210:
                case 211:
                case 212:
                case 213:
                case 217:
                case 222:
                case 238:
                case 260:
                    {
                        // Example: itemName "A", value 5 and unit "℃" give "A <changed> : 5℃",
                        // where <changed> is the localized resource text.
                        retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 202:
                case 205:
                case 216:
                case 218:
                    {
                        // At or below -1.1 the value is reported as unused. For example, -1.1
                        // gives the unused text, while -1.0 is shown as "-1" followed by the unit.
                        if (value <= -1.1d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 208:
                    {
                        // 0, 1 and 2 select natural, heater and hotgas. Every other value,
                        // including fractions such as 0.5, falls through to the comp_run_time
                        // text.
                        if (value == 0.0d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                        else if (value == 1.0)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else if (value == 2.0)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                        break;
                    }
                case 206:
                case 214:
                case 215:
                case 219:
                case 223:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 240:
                case 241:
                case 243:
                case 244:
                case 246:
                case 247:
                case 282:
                case 283:
                    {
                        // Exactly zero is reported as unused; any other value, negative ones
                        // included, is printed with its unit.
                        if (value == 0.0d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 220:
                    {
                        // Up to and including 1, the number is printed followed by the step
                        // resource in place of itemUnit, so 1 gives "1<step>". Anything above 1,
                        // for example 2, reports the proportion text without the number.
                        if (value <= 1.0d)
                            retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                        break;
                    }
                case 221:
                    {
                        // 0 is manual and 1 is auto; any other value, such as 2 or 1.5, is
                        // reported as mixing.
                        if (value == 0.0)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1.0)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                        break;
                    }
                case 224:
                    {
                        // Only a controller whose ProtocolKey equals "RKUC110RV160001" gets text
                        // for this address. Zero prints the literal RM, and any other value prints
                        // the defrost resource.
                        if (controller.ProtocolKey == "RKUC110RV160001")
                        {
                            if (value == 0.0)
                                retValue = string.Format("{0} {1} : RM", itemName, Res2Str("changed"));
                            else
                                retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                        }
                        break;
                    }
                case 226:
                case 227:
                    {
                        // Same pattern as the -1.1 group but with a lower threshold: -41.1 and
                        // below read as unused, while -41.0 is printed with its unit.
                        if (value <= -41.1d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 236:
                    {
                        // Zero prints the literal OP and any other value the rp resource; the
                        // number itself is never shown.
                        if (value == 0.0d)
                            retValue = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                        break;
                    }
                case 237:
                    {
                        // Two-way choice: zero gives supercooling and any nonzero value gives
                        // door.
                        if (value == 0.0d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                        break;
                    }
                case 239:
                    {
                        // Zero gives sequencial_switching and any nonzero value gives
                        // integral_shift.
                        if (value == 0.0d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                        break;
                    }
                case 242:
                case 245:
                case 261:
                case 262:
                    {
                        // On/off style: zero reads as unused, any other value as used, and the
                        // number is not printed.
                        if (value == 0.0d)
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            retValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                        break;
                    }
            }

            // Each branch builds the whole "<name> <changed> : <value>" line itself, so callers
            // log this string as is.
            return retValue;
        }

        // 경고정보 리스트 항목 개수만큼 변조 후 출력하는 가상함수 호출시 처리함.
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list is rejected with -1 before the packet is touched; data must be at least
            // 103 bytes long.
            if (items == null)
                return -1;

            // Clearing first leaves only the alarms of this packet in the list and keeps the Add
            // calls below from throwing on keys left from a previous call.
            items.Clear();

            // Bits 0–7 of byte 102 become keys 0–7, and bits 0–5 of byte 101 become keys 8–13, so
            // each key is a fixed alarm index. Example: data[102] = 0x05 and data[101] = 0x02 give
            // keys 0, 2 and 9.
            ushort index = 102;
            {
                if ((data[index] & 0x0001) > 0)
                    items.Add(0, Res2Str("alarm_comp"));
                if ((data[index] & 0x0002) > 0)
                    items.Add(1, Res2Str("air_blow_alarm"));
                if ((data[index] & 0x0004) > 0)
                    items.Add(2, Res2Str("op_alarm"));
                if ((data[index] & 0x0008) > 0)
                    items.Add(3, Res2Str("int_alarm"));
                if ((data[index] & 0x0010) > 0)
                    items.Add(4, Res2Str("supercooling_alarm"));
                if ((data[index] & 0x0020) > 0)
                    items.Add(5, Res2Str("lp_alarm"));
                if ((data[index] & 0x0040) > 0)
                    items.Add(6, Res2Str("lp_sensor_alarm"));
                if ((data[index] & 0x0080) > 0)
                    items.Add(7, Res2Str("hp_alarm"));

                // Only the low six bits of byte 101 are decoded; bits 0x40 and 0x80 add no entry.
                index = 101;
                if ((data[index] & 0x0001) > 0)
                    items.Add(8, Res2Str("hp_sensor_alarm"));
                if ((data[index] & 0x0002) > 0)
                    items.Add(9, Res2Str("temper_sensor_alarm"));
                if ((data[index] & 0x0004) > 0)
                    items.Add(10, Res2Str("alarm_high_temper"));
                if ((data[index] & 0x0008) > 0)
                    items.Add(11, Res2Str("alarm_low_temper"));
                if ((data[index] & 0x0010) > 0)
                    items.Add(12, Res2Str("alarm_rp"));
                if ((data[index] & 0x0020) > 0)
                    items.Add(13, Res2Str("lp_unstable"));

                // Returns the number of active alarms, from 0 to 14.
                return items.Count();
            }
        }

        // 가동중 여부 확인 함수 재정의 가능
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 100 decides the running state; the other bits of that byte are
            // ignored.
            if ((data[100] & 0x01) > 0)
                return true;

            return false;
        }

        // 경고여부 확인 함수 재정의 가능
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // OR 조건
            if (data[101] > 0 || data[102] > 0)
                return true;

            // Reached only when both alarm bytes are zero. Any set bit in byte 101 or 102 counts
            // as a warning, including the two high bits of byte 101 that CheckWarningData does not
            // list, so a warning can coexist with an alarm count of 0.
            return false;
        }

        // 폴링 수신데이터에 대한 trend 기록 (10초)
        public void TrendDataLogging(Controller controller)
        {
            // 설정온도 : 제상온도
            double doubleValue = controller.recent_data[53] * 0.1;

            // 설정온도 : 제상온도
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // With count at 0 (first sample after a reset) the sample seeds max, min and sum,
                // so no old value takes part in the comparison. Example: raw 250 scaled by 0.1
                // gives 25.0 for all three.
                controller.loggingDataForStatus[0].max = doubleValue;
                controller.loggingDataForStatus[0].min = doubleValue;
                controller.loggingDataForStatus[0].sum = doubleValue;
            }
            else
            {
                // Later samples only widen the range and add to the sum, so the average comes out
                // later as sum / count.
                if (doubleValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = doubleValue;
                if (doubleValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = doubleValue;

                controller.loggingDataForStatus[0].sum += doubleValue;
            }

            // Slot 0 is sampled on every call without any enable condition.
            controller.loggingDataForStatus[0].count++;


            // 입력값 : HP
            if (controller.recent_data[61] > 0)
            {
                // Slot 1 takes recent_data[54] only while recent_data[61] is nonzero. Otherwise
                // its count is set to 0, which drops the samples gathered so far in this period.
                doubleValue = controller.recent_data[54] * 0.1;

                // Resetting count without clearing max, min and sum is enough, because a zero
                // count makes the next sample re-seed all three.
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = doubleValue;
                    controller.loggingDataForStatus[1].min = doubleValue;
                    controller.loggingDataForStatus[1].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = doubleValue;
                    if (doubleValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = doubleValue;

                    controller.loggingDataForStatus[1].sum += doubleValue;
                }

                // If recent_data[61] is zero at summary time, count is 0 and SummaryTrendData
                // leaves this slot out.
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;


            // 출력값 : LP
            if (controller.recent_data[62] > 0)
            {
                // Slot 2 follows the same rule as slot 1, gated by recent_data[62] and sampled
                // from recent_data[55].
                doubleValue = controller.recent_data[55] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = doubleValue;
                    controller.loggingDataForStatus[2].min = doubleValue;
                    controller.loggingDataForStatus[2].sum = doubleValue;
                }
                else
                {
                    if (doubleValue > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = doubleValue;
                    if (doubleValue < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = doubleValue;

                    controller.loggingDataForStatus[2].sum += doubleValue;
                }

                // Counts grow by one per call, so a slot that stays enabled for a 10-minute period
                // at 10-second polling holds about 60 samples.
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;
        }

        // 폴링 수신데이터가 계정될 때 하나의 항목에 대한 trend 요약정보 계산하여 DB에 기록 (10분)
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for all three slots, and each block overwrites them before
            // use.
            double maxValue = 0.0d;
            double minValue = 0.0d;
            double avgValue = 0.0d;

            // Slots with a zero count add nothing, so the returned group can hold zero to three
            // items.
            TrendLogItems summaryItems = new TrendLogItems(controller);

            // 설정값으로 로그아이템 추가 : 온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Max, min and average are rounded to two decimals. Example: sum 75.3 over 3
                // samples gives an average of 25.1.
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 2);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 2);
                avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 2);

                // The 253 and 254 items carry an extra value scaled by 0.1 from recent_data[0] and
                // recent_data[3] with a true flag. The 255 item passes 0.0 and false. The chart
                // template and both report renderers show two columns for 253 and 254 but one for
                // 255.
                summaryItems.AddTrendItem((ushort)253, maxValue, avgValue, minValue, (double)controller.recent_data[0] * 0.1d, true);
            }

            // 입력값으로 로그아이템 추가 : HP
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 2);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 2);
                avgValue = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 2);

                summaryItems.AddTrendItem((ushort)254, maxValue, avgValue, minValue, (double)controller.recent_data[3] * 0.1d, true);
            }

            // 출력값으로 로그아이템 추가 : LP
            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 2);
                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 2);
                avgValue = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 2);

                summaryItems.AddTrendItem((ushort)255, maxValue, avgValue, minValue, 0.0d, false);
            }

            // 로그정보 버퍼 삭제
            controller.ClearLoggingBuffer();

            // 로그기록시간 갱신
            controller.first_data_logging_time = DateTime.Now;

            // All three slots are read before the logging buffer is cleared and
            // first_data_logging_time is reset, so those two calls must stay after the summary is
            // built.
            return summaryItems;
        }

        // 프린트 엑셀에 요약정보 출력
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // The layout is drawn before the values go into the same block. Any exception from
            // either step returns false and leaves datum unchanged.
            try
            {
                // 기록전체출력은 1D,1W,1M의 레코드 갯수와 출력 기본 분리가 가능하도록 독립함수를 호출하는 형태로 각 프로토콜 별로 처리함.
                ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRackController_Rack110_UC110R_13Daily(worksheet, datum, log);

                // datum is a column number, and each controller block is five columns wide (datum
                // through datum+4), so the next block starts right beside this one.
                datum = datum + 5;
            }
            catch
            {
                return false;
            }

            return true;
        }

        // 프린트 엑셀에 요약정보와 그래프 출력
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(controllerName, new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 253),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 253, false)
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("hp"), 
                new ExcelDraw.ExcelTrenditem[] { 
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 254), 
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 254, false) 
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("lp"), 255),
            });

            return trendGroup;
        }

        //////////////////////////////////////////////////////////////////////////
        // RKUC110RV130001 관련
        private void ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes the row first, so in this method the variable named row
            // holds column numbers. Header rows are 4 to 6 and record rows start at 7.
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            // Row 4, columns datum through datum+4 are merged for the controller name.
            row = datum + 4;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;
            // Row 5, columns datum and datum+1 are merged for the temperature group header.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = row + 1;
            // The ++row inside the call yields columns datum+2 through datum+3 and leaves row at
            // datum+3, so the next step lands on datum+4.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            row = row + 1;
            // Rows 5 and 6 of column datum+4 are merged for the lp header, because lp has no
            // setting/measure split.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            // Row 6 gets the sub-headers setting, measure, setting, measure in columns datum to
            // datum+3. Each of those columns, and column datum+4 after them, is set to width 6.63.
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            ws.Column(++row).Width = 6.63;

            //_____ 범위선 _____

            // Controller Name Box and Trend Header Box Range
            row = datum + 4;
            // The four corners span rows 4 through 6+DAILY_REPORT_TOTAL_RECORD_COUNT and columns
            // datum through datum+4, so one record occupies each row from 7 on.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // Horizontal Line to be Emphasized
            row = datum + 4;
            // Row 5 gets top and bottom lines across the block to set off the group headers.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Vertical Line to be Emphasized
            row = datum;
            row += 4;
            // The bottom line under row 6 separates the sub-headers from the first record row.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Right End Line to be Emphasized
            row = datum;
            // A dotted right edge on column datum and, below, on column datum+2 splits setting
            // from measure inside the temperature and hp groups.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Bottom Line to be Emphasized
            address = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            // Columns datum+2 and datum+3, from row 5 to the last record row, get left and right
            // lines that frame the hp group.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Thin Line Inside Trend
            row = datum + 4;
            // Dotted lines go under record rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last record row is closed by the outer border instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        // 기록저장 엑셀출력
        private void ExcelPrintDataForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Null inputs leave the layout empty. Every array found must hold at least
            // DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the indexing throws and ExcelPrintData
            // returns false.
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            // row is the column next to datum, so address 253 writes guide into column datum and
            // avg into column datum+1.
            row = datum;
            row++;

            LogValue[] values;
            if (logValues.ContainsKey(253))
            {
                values = null;
                if (logValues.TryGetValue(253, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            // Entries with bSet false are skipped and leave their cells blank.
                            // Record i goes to row i+7, matching the layout.
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i+7, datum);
                                SetExcelText(ws, address, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy here, so moving it two columns for address 254 does not change
            // the caller's value.
            datum += 2;
            row = datum + 1;
            if (logValues.ContainsKey(254))
            {
                values = null;
                if (logValues.TryGetValue(254, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Address 255 has a single column at datum+4 and writes only avg.
            datum += 2;
            if (logValues.ContainsKey(255))
            {
                values = null;
                if (logValues.TryGetValue(255, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (values[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        // 출력 항목리스트
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // 이름은 한글로
            if (items == null)
                return -1;

            // The list is rebuilt each call, and its order matches GetTrendDataItemAddress: index
            // 0, 1 and 2 map to 253, 254 and 255.
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("lp"));

            return items.Count();
        }

        // 출력 항목별 어드레스
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0–2 returns 65535.
            ushort address = 65535;
            if (index == 0)
                address = 253;
            else if (index == 1)
                address = 254;
            else if (index == 2)
                address = 255;

            return address;
        }

        // 폴링 전송횟수
        public int GetPollingDataCount()
        {
            // The polling hooks return -1 here, null from GetPollingData and false from
            // CheckRecvData, so this class builds no polling frames and accepts no packets itself.
            return -1;
        }

        // 폴링 수신데이터 전송순서별 생성
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        // 수신된 데이터 확인 후 유닛별 처리
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        // 인쇄상세화면 출력 데이터 너비
        public int GetPrintPageWidth()
        {
            // 250 matches the PrintLogData grid: two 100-wide groups (two 50-wide columns each)
            // plus one 50-wide lp column.
            return 250;
        }

        // 인쇄상세현화면에 기록정보 출력
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // row is the y coordinate in drawing units. The controller name sits at 70, and record
            // rows start 70 below it after the two header bands.
            int row = 70;
            int diffWidth = GetPrintPageWidth();

            // The final-page test uses the one-based page number, so it has to run before PageNo
            // is made zero-based below.
            int recordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // After the decrement, page n reads records from
            // (n-1)*DAILY_REPORT_RECORD_COUNT_PER_PAGE. PageNo 0 stays 0 and reads from the start.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, row, diffWidth, 30, mSFAlignmentCenter);
            row += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, row, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, row, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 200, row, 50, 20, mSFAlignmentCenter);
            row += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, row, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, row, 50, 20, mSFAlignmentCenter);
            row += 20;

            // actualRow keeps the y of the first record, so each of the three columns is drawn
            // top-down from the same line.
            int actualRow = row;
            LogValue[] values;
            if (logValues.ContainsKey(253))
            {
                values = null;
                if (logValues.TryGetValue(253, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; ++i)
                        {
                            // Example: with 24 records per page and PageNo 1 after the decrement,
                            // i = 0 reads entry 24. The array must reach PageNo*per-page +
                            // recordCount - 1.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, row, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, row, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so the printed grid stays
                                // complete.
                                g.DrawRectangle(Pens.Black, leftOffset, row, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, row, 50, 20);
                            }
                            row += 20;
                        }
                    }
                }
            }
            else
            {
                // A missing key draws an empty column. A key present with a null array draws
                // nothing for that column.
                for (int i = 0; i < recordCount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, row, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, row, 50, 20);
                    row += 20;
                }
            }

            // x offsets 100 and 150 hold the hp setting and measure columns.
            row = actualRow;
            if (logValues.ContainsKey(254))
            {
                values = null;
                if (logValues.TryGetValue(254, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; ++i)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, row, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, row, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, row, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, row, 50, 20);
                            }
                            row += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, row, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, row, 50, 20);
                    row += 20;
                }
            }

            // The lp column at x offset 200 draws only avg, like the Excel output.
            row = actualRow;
            if (logValues.ContainsKey(255))
            {
                values = null;
                if (logValues.TryGetValue(255, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCount; ++i)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, row, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, row, 50, 20);
                            }
                            row += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCount; ++i)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, row, 50, 20);
                    row += 20;
                }
            }
        }

        // 상세화면 UserControl 인스턴스 리턴
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // ready to use.
            XProtocol.DetailView.BaseDetailView view = new DetailView.DV_Rack110UC110RV21(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        // 목록화면 Item UserControl 인스턴스 리턴
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0" texts are placeholders shown until UpdateUIForControllerItem writes real
            // values.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("hp"), "-0bar", Res2Str("lp"), "-0bar", "", "", 3);
        }

        // 무응답시 Item UserControl 표시 데이터 갱신
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On no reply the item resets its own data; the controller argument is not used.
            item.InitDataForNoReply();
        }

        // 폴링 데이터 수신 후 응답이 올 때 Item UserControl 표시 데이터 갱신
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // 설정온도
            byte[] short_bytes = new byte[2];
            // The packet holds each value high byte first, and the bytes are swapped for
            // BitConverter on a little-endian host. Example: packet[109] = 0xFF and packet[110] =
            // 0x9C give -100, shown as "-10.0℃".
            short_bytes[0] = packet[110];
            short_bytes[1] = packet[109];
            
            short shortValue = BitConverter.ToInt16(short_bytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", shortValue * 0.1);

            // 고압센서
            if (packet[126] > 0)
            {
                // The hp value at bytes 111–112 is decoded and shown only while packet[126] is
                // nonzero.
                short_bytes[0] = packet[112];
                short_bytes[1] = packet[111];

                shortValue = BitConverter.ToInt16(short_bytes, 0);
                item.Value2Current = string.Format("{0:F1}bar", shortValue * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // 저압센
            if (packet[128] > 0)
            {
                // The lp value at bytes 113–114 is decoded and shown only while packet[128] is
                // nonzero.
                short_bytes[0] = packet[114];
                short_bytes[1] = packet[113];

                shortValue = BitConverter.ToInt16(short_bytes, 0);
                item.Value3Current = string.Format("{0:F1}bar", shortValue * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                // When hidden, Value3Current keeps its old text. The running and warning flags set
                // next are copied from the controller's stored state, not decoded from this
                // packet, and IsConnected is set because a reply arrived.
                item.IsShowValue3 = false;
            }


            // 운전중 여부
            item.IsRunning = controller.IsRunning;
            // 경고중 여부
            item.IsWarning = controller.IsWarning;
            // 통신상태
            item.IsConnected = true;
        }

        // 도면화면 Panel UserControl 표시 데이터 갱신
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed, with the raw packet, to the shared instance of the
            // floor-plan processor class.
            FPPProcess.FPP_RKUC110RV130001.Instance.UpdateFPP(panel, controller, packet);
        }

        // 운전정지 제어
        public void RunControl(Controller controller, bool bRun)
        {
            // Start and stop go through XProtocolManager.ChangeBit on address 248 with bRun as the
            // new state. "Run" and "Stop" label the two states, and the run_handling text names
            // the action.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        // 시간제어
        public void SetClock(Controller controller)
        {

        }
    }
}
