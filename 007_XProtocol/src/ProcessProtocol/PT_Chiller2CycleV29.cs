/*
 * Turns a two-cycle chiller controller's raw status bytes and setting changes into log text,
 * warning lists, trend statistics, spreadsheet cells and printed report pages, all through one
 * lazily created shared instance. Packets are read by fixed byte offsets:
 * CheckControllerIsRunning, CheckControllerIsWarning, CheckWarningData and
 * UpdateUIForControllerItem test bits or decode scaled temperatures from them. TrendDataLogging
 * keeps a running max, min, sum and count per trend slot in the controller, and SummaryTrendData
 * turns those into one record per address before calling ClearLoggingBuffer, so samples must be
 * logged before the summary is taken. Trend addresses 233 and 234 tie together the summary, the
 * export template, the daily Excel sheet and the printout, and the second slot only gathers
 * samples while a flag bit in recent data is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace XProtocol.ProcessProtocol
{


    public class PT_Chiller2CycleV29 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Marked volatile so a thread reading _instance outside the lock sees a fully constructed
        /// object once another thread has assigned it.
        /// </summary>
        private static volatile PT_Chiller2CycleV29 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the object exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// building their own instance.
        /// </summary>
        public static PT_Chiller2CycleV29 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Chiller2CycleV29();
                }
            }

            return _instance;
        }
        #endregion

        #region Packet Change String

        /// <summary>
        /// Builds the log line for a write of value to a setting address; addresses with no case
        /// below fall through to the default and return an empty string. The controller argument is
        /// not read here.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string resultStr = string.Empty;

            switch (address)
            {
                // Plain settings share one format: item name, the localized "changed" word, then
                // the raw value followed by its unit, for example value 5 and unit "℃" give "name
                // changed : 5℃".
                case 200:   //온도조절기 사용/미사용 설정
                case 201:   //증발기 1 온도조절기 설정온도
                case 204:   //LP1 가동 차압 설정값
                case 205:   //증발기 2 온도조절기 설정온도
                case 206:   //LP2 가동 차압 설정값
                case 207:   //LP1 정지 차압 설정값
                case 208:   //LP2 정지 차압 설정값
                case 211:   //고,저 온도 차압 오류수치 표시설정
                case 217:   //주기 Pump-down 기능 설정
                case 218:   //장기 Pump-down 기능 설정
                case 220:   //주기 Pump-down 동작시간 설정
                case 221:   //장기 Pump-down 동작시간 설정
                case 225:   //증발기 1 보정기능 설정
                case 226:   //증발기 2 보정기능 설정
                    resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:   //응축기 팬 Control 설정 (0:미사용, 1:HP, 2:HP Control 설정값 : 실외온도 / 응축압력)
                    // Zero is shown as the localized "unused" word in place of a number and unit;
                    // any other value is printed with its unit.
                    if (value == 0)
                        resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:   //응축기 팬 Control 설정값 : 실외온도 / 응축압력
                    // Zero gives the fixed text "LP" after the item name and the localized
                    // "unused" word; any other value is printed as a changed number with its unit.
                    if (value == 0)
                        resultStr = string.Format("{0} {1} : LP", itemName, Res2Str("unused"));
                    else
                        resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:   //온도조절기 강제동작/정지 설정
                case 210:   //팽창밸브 강제동작/정지 설정
                    // Two-state setting: 0 is shown with the localized "stop" word and every other
                    // value with "run".
                    resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("unused"), (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 212:   //온도조절기 통신 Error 모드 설정 (N/O, FW)
                    //0 : warmingup / 1 : freeze_protection
                    resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("warmingup") : Res2Str("freeze_protection"));
                    break;
                case 213:   //증발기 1 토출 온도 설정
                case 214:   //증발기 2 토출 온도 설정
                    // Values at or below 1.9 count as the off position, so 1.9 shows "unused"
                    // while 2.5 shows "2.5" plus the unit.
                    if (value <= 1.9)
                        resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 215:   //LP1 자동 Pump down 기능 사용여부
                case 216:   //LP2 자동 Pump down 기능 사용여부
                    // Zero means the function is switched off and is shown as "unused"; a nonzero
                    // value is printed with its unit.
                    if (value == 0)
                        resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        resultStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 219:   //증발기 팬 동작 설정
                    // 0 is shown with the localized "auto" word and every other value with
                    // "manual".
                    resultStr = string.Format("{0} {1} : {2}", itemName, Res2Str("unused"), (value == 0) ? Res2Str("auto") : Res2Str("manual"));
                    break;
                default:
                    break;
            }

            return resultStr;
        }
        #endregion

        #region TRANSFER & LOGGING
        /// <summary>
        /// Fills items with one entry per alarm bit set in bytes 68 and 67 of data and returns how
        /// many entries there are, or -1 when items is null. The dictionary is cleared first, so it
        /// reflects only this packet; keys are fixed per bit, so Add never meets a duplicate.
        /// Example: data[68] = 0x21 with bit 0x01 of data[52] clear gives keys 0 and 6 and returns
        /// 2.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            ushort addr = 68;
            // Byte 68, bit by bit from 0x01 to 0x80, maps to keys 0 through 8; bit 0x20 can
            // produce either key 5 or key 6.
            if ((data[addr] & 0x01) > 0)
            {
                items.Add(0, Res2Str("comp2"));
            }

            if ((data[addr] & 0x02) > 0)
            {
                items.Add(1, "LP1");
            }

            if ((data[addr] & 0x04) > 0)
            {
                items.Add(2, Res2Str("pump"));
            }
            if ((data[addr] & 0x08) > 0)
            {
                items.Add(3, Res2Str("comp1"));
            }

            if ((data[addr] & 0x10) > 0)
            {
                items.Add(4, Res2Str("rp"));
            }

            // Bit 0x01 of byte 52 decides how bit 0x20 of byte 68 is labelled: when set it is
            // reported as water circulation under key 5, otherwise as key 6, so the two keys never
            // appear together.
            if ((data[52] & 0x01) > 0)
            {
                if ((data[addr] & 0x20) > 0)
                {
                    items.Add(5, Res2Str("water_circulation"));
                }
            }
            else if ((data[addr] & 0x20) > 0)
            {
                items.Add(6, Res2Str("op"));
            }

            if ((data[addr] & 0x40) > 0)
            {
                items.Add(7, Res2Str("temper_sensor"));
            }
            if ((data[addr] & 0x80) > 0)
            {
                items.Add(8, "LP2");
            }


            // Byte 67, bits 0x01 through 0x40, maps to keys 9 through 15; bit 0x80 of this byte
            // adds no entry.
            addr = 67;
            if ((data[addr] & 0x01) > 0)
            {
                items.Add(9, Res2Str("low_temper"));
            }

            if ((data[addr] & 0x02) > 0)
            {
                items.Add(10, Res2Str("lp1_unstable"));
            }

            if ((data[addr] & 0x04) > 0)
            {
                items.Add(11, Res2Str("lp2_unstable"));
            }

            if ((data[addr] & 0x08) > 0)
            {
                items.Add(12, Res2Str("room_temp_sensor"));
            }
            if ((data[addr] & 0x10) > 0)
            {
                items.Add(13, Res2Str("supercooling"));
            }
            //응축기
            if ((data[addr] & 0x20) > 0)
            {
                items.Add(14, Res2Str("condenser"));
            }

            if ((data[addr] & 0x40) > 0)
            {
                items.Add(15, Res2Str("high_temper")); //>고온
            }

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of byte 66 alone; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[66] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any nonzero bit in bytes 67 or 68 counts as a warning, including bit 0x80 of byte 67,
        /// which CheckWarningData does not list, so this can return true while that method returns
        /// 0.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[67] > 0 || data[68] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to each trend slot in controller.loggingDataForStatus. Slot 0 always
        /// receives the raw value at recent_data[33] and slot 1 the value at recent_data[34], each
        /// scaled by 0.1, so raw 253 becomes 25.3. The first sample of a slot (count 0) seeds max,
        /// min and sum; later samples widen max and min and add to sum.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double trendNowValue = 0;

            //addr 233(temper)
            trendNowValue = controller.recent_data[33] * 0.1;
            // A count of zero means the slot holds no samples since the last clear, so the stored
            // max, min and sum are overwritten rather than compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = trendNowValue;
                controller.loggingDataForStatus[0].min = trendNowValue;
                controller.loggingDataForStatus[0].sum = trendNowValue;
            }
            else
            {
                if (trendNowValue > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = trendNowValue;

                if (trendNowValue < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = trendNowValue;

                controller.loggingDataForStatus[0].sum += trendNowValue;
            }
            // Count is the divisor SummaryTrendData uses for the average, so it must grow by
            // exactly one per sample added to sum.
            controller.loggingDataForStatus[0].count++;

            //addr 234(room temper) - room temper사용여부 확인해서 해야함
            if ((controller.recent_data[24] & 0x02) > 0)
            {
                // Slot 1 is only sampled while bit 0x02 of recent_data[24] is set; the else branch
                // zeroes its count, so the summary skips address 234 and the next sample after the
                // bit returns reseeds the slot instead of mixing in old values.
                trendNowValue = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = trendNowValue;
                    controller.loggingDataForStatus[1].min = trendNowValue;
                    controller.loggingDataForStatus[1].sum = trendNowValue;
                }
                else
                {
                    if (trendNowValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = trendNowValue;

                    if (trendNowValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = trendNowValue;

                    controller.loggingDataForStatus[1].sum += trendNowValue;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;
        }

        /// <summary>
        /// Converts the samples gathered by TrendDataLogging into a TrendLogItems record, one entry
        /// per slot with a nonzero count, then clears the logging buffer and restarts the logging
        /// period clock. Example for slot 0: samples 21.5, 23.0 and 22.0 give max 23.0, min 21.5
        /// and average 66.5 / 3 = 22.17, stored as 22.2 after rounding to one decimal.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maxValue = 0, minValue = 0, avgValue = 0;

            //트랜드 버퍼에 기록되어 있는 값을 DB로  최대,평균,최소값 저장
            Common.TrendLogItems items = new Common.TrendLogItems(controller);
            //addr 233 (temper)
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Max, min and average are each rounded to one decimal place, matching the 0.1
                // resolution of the raw readings.
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // The count > 0 guard above keeps this division from ever dividing by zero.
                avgValue = controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);
                //Config에서 설정 온도를 요청해서 측정하는 경우를 대비
                items.AddTrendItem(233, maxValue, avgValue, minValue, controller.recent_data[0] * 0.1, true);
            }
            //addr 234 (room tempr) - room temper사용여부 확인해서 해야함
            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);
                // Address 234 is recorded with recent_data[25] scaled by 0.1 as its setting value,
                // while address 233 above uses recent_data[0].
                items.AddTrendItem(234, maxValue, avgValue, minValue, controller.recent_data[25] * 0.1, true);
            }
            // Must come after both slots are read, since the summary values are taken from the
            // buffer this call clears.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet starting at column datum: header
        /// layout first, then the logged values into rows below it. On success datum moves 4
        /// columns to the right, the width of the block, so the next controller starts beside it;
        /// any exception returns false and leaves datum where it was.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForChiller2Cycle29Daily(ws, datum, controller.Name);

                ExcelPrintDataForChiller2Cycle29Daily(ws, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the two trend groups for export, temperature at address 233 and room
        /// temperature at 234, each pairing a "setting" entry flagged true with a "measure" entry
        /// flagged false, in the same order as the daily sheet and the printout.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name; //제어기 명칭
            Common.ExcelDraw.ExcelTrendGroup items;
            Common.ExcelDraw.ExcelTrenditems[] item = {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),        new Common.ExcelDraw.ExcelTrenditem[2] {new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 233, true),
                                                                                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 233, false) }),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("room_temp"),  new Common.ExcelDraw.ExcelTrenditem[2] {new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 234, true),
                                                                                                                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 234, false) }),
            };

            items = new Common.ExcelDraw.ExcelTrendGroup(controllerName, item);

            return items;
        }

        /// <summary>
        /// Draws the empty frame of the block in EPPlus row/column terms: row 4 holds the
        /// controller name merged across columns datum..datum+3, row 5 the two group headers over
        /// two columns each, row 6 the setting and measure labels, and rows 7 onward leave room for
        /// DAILY_REPORT_TOTAL_RECORD_COUNT records.
        /// </summary>
        private void ExcelBaseLayoutForChiller2Cycle29Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int dt;

            string addr = string.Empty;
            dt = datum + 3;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum,
                                                        4, dt);

            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "",
                                    true,
                                    ref excelFontColor, ref excelCellColor,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    controllerName);

            dt = datum;
            dt++;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
                                                        5, dt);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "",
                                    false,
                                    ref excelFontColor, ref excelCellColor3,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    Res2Str("temper"));

            // The two pre-increments move dt from datum+1 to datum+2 and then datum+3, so the room
            // temperature header spans the right pair of columns.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, ++dt,
                                                        5, ++dt);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "",
                                    false,
                                    ref excelFontColor, ref excelCellColor4,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    Res2Str("room_temp"));

            //두 번째 열
            dt = datum;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, dt);
            SetExcelText(ws, addr, 9f, "",
                                    false,
                                    ref excelFontColor, ref excelCellColor5,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    Res2Str("setting"));
            // Sets the width of column dt + 1 to 6.63 after each label cell is written.
            ws.Column(dt + 1).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++dt);
            SetExcelText(ws, addr, 9f, "",
                                    false,
                                    ref excelFontColor, ref excelCellColor6,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    Res2Str("measure"));
            ws.Column(dt + 1).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++dt);
            SetExcelText(ws, addr, 9f, "",
                                    false,
                                    ref excelFontColor, ref excelCellColor5,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    Res2Str("setting"));
            ws.Column(dt + 1).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++dt);
            SetExcelText(ws, addr, 9f, "",
                                    false,
                                    ref excelFontColor, ref excelCellColor6,
                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    Res2Str("measure"));
            ws.Column(dt + 1).Width = 6.63;

            ///////////////////////////////////////////////////////////////////////////////////
            //전체 보더
            dt = datum + 3;
            // Thin outline around the whole block, from row 4 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and from column datum to datum+3.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(4, dt),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dt),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            //첫번째 열에 보더
            dt = datum + 3;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum,
                                                        5, dt);
            ws.Cells[addr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            dt = datum;
            dt += 3;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum,
                                                        6, dt);
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //두 번째 열에 보더
            dt = datum;
            // dt becomes datum+1 and then datum+2, so dotted left and right borders run down the
            // two middle columns from row 6 to the last record row.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++dt,
                                                        6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++dt);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            dt = datum;
            dt++;
            // Thin right border on column datum+1 separates the temperature pair from the room
            // temperature pair from row 5 to the bottom.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, dt,
                                                        6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dt);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //세 번째 열에 보더
            dt = datum + 3;
            // Dotted lines go under record rows 7 through 7 + N − 2 only; the last record row
            // already gets its bottom edge from the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum,
                                                            7 + i, dt);
                ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
            ////////////////////////////////////////////////////////////////////////////////////////////
        }

        /// <summary>
        /// Writes logged records into rows 7 onward: for address 233 the guide value goes in column
        /// datum and the avg value in datum+1, then for address 234 into datum+2 and datum+3. Each
        /// LogValue array is read for DAILY_REPORT_TOTAL_RECORD_COUNT entries, and records whose
        /// bSet is false are skipped so their cells stay blank.
        /// </summary>
        private void ExcelPrintDataForChiller2Cycle29Daily(OfficeOpenXml.ExcelWorksheet ws, int datum,
                                                                System.Collections.Generic.Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int dt;
            string addr = string.Empty;
            dt = datum;
            dt++;
            Common.LogValue[] par;
            if (logValues.ContainsKey(233))
            {
                par = null;
                if (logValues.TryGetValue(233, out par))
                {
                    if (par != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (par[i].bSet == false)
                            {
                                continue;
                            }
                            // Record i lands on row 7 + i, directly under the labels on row 6
                            // drawn by the layout method.
                            addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum);
                            SetExcelText(ws, addr, 8f, "",
                                                    false,
                                                    ref excelFontColor, ref excelCellColor2,
                                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                    par[i].guide);
                            addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, dt);
                            SetExcelText(ws, addr, 8f, "",
                                                    false,
                                                    ref excelFontColor, ref excelCellColor2,
                                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                    par[i].avg);
                        }
                    }
                }
            }
            // Shifts both column indexes two to the right so the room temperature pair sits beside
            // the temperature pair; datum is a local copy, so the caller's value is not changed.
            datum += 2; //다음 row로 이동 
            dt = datum;
            dt++;
            if (logValues.ContainsKey(234))
            {
                par = null;
                if (logValues.TryGetValue(234, out par))
                {
                    if (par != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (par[i].bSet == false)
                            {
                                continue;
                            }
                            addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum);
                            SetExcelText(ws, addr, 8f, "",
                                                    false,
                                                    ref excelFontColor, ref excelCellColor2,
                                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                    par[i].guide);
                            addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, dt);
                            SetExcelText(ws, addr, 8f, "",
                                                    false,
                                                    ref excelFontColor, ref excelCellColor2,
                                                         OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                                    par[i].avg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trend item names, or -1 if items is null; their order matches the indexes
        /// that GetTrendDataItemAddress maps to addresses 233 and 234.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("room_temp"));

            return items.Count();
        }
        #endregion 

        #region RS2H 여러대 설비 통신방법

        /// <summary>
        /// Index 0 maps to address 233 and index 1 to 234; any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0:
                    address = 233;
                    break;
                case 1:
                    address = 234;
                    break;
            }
            return address;
        }

        /// <summary>
        /// Returns -1 and GetPollingData returns null for any id and index, so no polling packets
        /// are built by this protocol.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Returns false for every packet regardless of its content or length.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }

        #endregion

        #region PRINT 

        /// <summary>
        /// 200 units is exactly four 50-wide columns, the width of the two setting/measure pairs
        /// drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one printed page of the daily log starting 70 units down: controller name (30
        /// high), group headers (20), setting/measure labels (20), then one 20-high row per record.
        /// PageNo arrives 1-based; the final page, compared before the decrement, prints
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows. Record index is i + (PageNo − 1) ×
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 2 starts at the first record after page 1's
        /// rows.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int nCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                nCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts the 1-based page number to a 0-based page index; 0 is left as it is, so
            // pages 0 and 1 both start at record 0.
            if (PageNo != 0)
                PageNo--; // 1페이지를 0으로 표기


            DrawTextWithRect(controller.Name,
                                g, mControllerNameFont, leftOffset, topOffset,
                                width, 30, mSFAlignmentCenter);

            topOffset += 30;

            DrawTextWithRect(Res2Str("indoor_temp"),
                                g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("room_temp"),
                                g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Remembers where the first data row starts so the room temperature columns can be
            // drawn from the same height after the temperature column has moved topOffset down.
            int tempOffset = topOffset;
            Common.LogValue[] par;
            if (logValues.ContainsKey(233))
            {
                par = null;
                if (logValues.TryGetValue(233, out par))
                {
                    if (par != null)
                    {
                        for (int i = 0; i < nCount; i++)
                        {
                            // An unset record still draws two empty boxes and advances a row,
                            // keeping later records aligned with their time slots.
                            if (par[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == false)
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                                topOffset += 20;
                                continue;
                            }
                            DrawTextWithRect(par[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(),
                                                g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect(par[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                                g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no data for address 233 the page still shows nCount empty row boxes, so the
                // grid keeps its full height.
                for (int i = 0; i < nCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }


            // Rewinds to the first data row; the second pair is drawn 100 units to the right,
            // beside the first.
            topOffset = tempOffset;
            if (logValues.ContainsKey(234))
            {
                par = null;
                if (logValues.TryGetValue(234, out par))
                {
                    if (par != null)
                    {

                        for (int i = 0; i < nCount; i++)
                        {
                            if (par[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == false)
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                                topOffset += 20;
                                continue;
                            }
                            DrawTextWithRect(par[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(),
                                                g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                            DrawTextWithRect(par[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(),
                                                g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // Address 234 missing: empty boxes in the right-hand pair, as done for the left
                // pair above.
                for (int i = 0; i < nCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }
        #endregion 

        #region UI 
        /// <summary>
        /// InitializeUI is called before the view is handed back, so callers receive a view that is
        /// ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_Chiller2CycleV29(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starts the item with "-0℃" as placeholder text for both temperature values until the
            // first UpdateUIForControllerItem call fills them in.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("room_temp"), "-0℃", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes the temperatures for the list item from the raw packet. Each value is a signed
        /// 16-bit number sent high byte first (packet[69] is the high byte of the first), so the
        /// bytes are swapped into a little-endian buffer before BitConverter reads them on a
        /// little-endian machine, then scaled by 0.1. Example: packet[69] = 0xFF and packet[70] =
        /// 0x38 give 0xFF38 = −200, shown as "-20.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] tempValue = new byte[2];
            //유입온도
            tempValue[0] = packet[70];
            tempValue[1] = packet[69];
            Int16 value = BitConverter.ToInt16(tempValue, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            //실내 온도 사용유무에 따라 표시여부를 변경해야함
            if ((packet[52] & 0x02) > 0)
            {
                // The second value (packet[71] high, packet[72] low) is only decoded and shown
                // while bit 0x02 of byte 52 is set; otherwise it is hidden and its last text is
                // left unchanged.
                tempValue[0] = packet[72];
                tempValue[1] = packet[71];
                value = BitConverter.ToInt16(tempValue, 0);
                item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            // Running and warning flags come from the controller object rather than from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Floor plan updates are passed to the shared FPP_CHDDC2012SV290001 instance with the
            // same panel, controller and packet.
            XProtocol.FPPProcess.FPP_CHDDC2012SV290001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region CONTROL

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sets or clears bit 0x01 at address 0xE7 according to bRun, with "Run" and "Stop"
            // passed as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xE7, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this controller; no clock write is sent.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }

        #endregion
    }
}
