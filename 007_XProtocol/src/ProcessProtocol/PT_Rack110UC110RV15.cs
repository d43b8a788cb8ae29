/*
 * Implements the protocol handlers for one rack controller type as a lazily created singleton. It
 * turns register writes into change-log text, decodes run and alarm bits from raw status bytes,
 * and reads three measured values from each packet. TrendDataLogging accumulates max, min, sum and
 * count in the controller's three logging slots, and SummaryTrendData later turns those slots into
 * trend items at addresses 253, 254 and 255 and clears them, so logging must run before each
 * summary. The same three addresses key the log dictionaries that the Excel export and the printed
 * daily report lay out as "temper" (setting and measure), "hp" (setting and measure) and "lp"
 * (measure) columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no instance state of its own; every method works only on its arguments and on members
    /// inherited from BaseProcessProtocolData, so the single shared instance can serve any number
    /// of controllers.
    /// </summary>
    public class PT_Rack110UC110RV15 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock in Instance sees a fully
        /// constructed object rather than a half-published reference.
        /// </summary>
        private static volatile PT_Rack110UC110RV15 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock on every call after the
        /// first, and the inner test stops two threads that both passed the outer test from each
        /// creating an instance.
        /// </summary>
        public static PT_Rack110UC110RV15 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_Rack110UC110RV15();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Maps a written register address and its new value to one line of change-log text; any
        /// address not listed in the switch leaves the result as the empty string. Numeric cases
        /// print the value with the default double formatting followed by the unit, e.g. value 25.5
        /// and unit "℃" give "itemName &lt;changed text&gt; : 25.5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // These addresses have no special values, so the value is always shown with its
                // unit.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 206:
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
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 205:
                case 216:
                case 218:
                    // The cut-off is inclusive and sits just below -1, so -1.0 is still printed as
                    // a number while -1.1 or lower reads as "unused".
                    if (value <= -1.1)
                        // 해당 항목이 없는 경우는 '사용안함'으로 표시하도록 한다.
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    // Values 0, 1 and 2 each get a fixed Korean label built directly in the string
                    // rather than through Res2Str; every other value, including negatives and
                    // fractions, falls to the fourth label.
                    if (value == 0) result = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2) result = string.Format("{0} 변경 : 핫가스", itemName);
                    else result = string.Format("{0} 변경 : 콤프적산", itemName);
                    break;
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
                    // For these addresses zero alone means "unused"; any other value, negative
                    // ones included, is printed with its unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 220:
                    // Values of 1 or less are shown as a number followed by the "step" text
                    // instead of the unit; anything above 1 is shown as one fixed label, so 2 and
                    // 10 give the same text.
                    if (value <= 1)
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else
                        result = string.Format("{0} 변경 : 비례", itemName);
                    break;
                case 221:
                    // 0 and 1 get their own labels and any other value gets the third one.
                    if (value == 0) result = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1) result = string.Format("{0} 변경 : 자동", itemName);
                    else result = string.Format("{0} 변경 : 교반", itemName);
                    break;
                case 224:
                    // The text for this address is produced only for one protocol key; for any
                    // other controller the method returns the empty string.
                    if (controller.ProtocolKey == "RKUC110RV160001")
                    {
                        if (value == 0) result = string.Format("{0} 변경 : RM", itemName);
                        else result = string.Format("{0} 변경 : 제상", itemName);
                    }
                    break;
                case 226:
                case 227:
                    // Same pattern as 205/216/218 but with a lower threshold: -41.0 is printed as
                    // a value, -41.1 and below read as "unused".
                    if (value <= -41.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); // 사용안함
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 236:
                    // Each of these two-state addresses tests only for zero, so any nonzero value
                    // selects the second label.
                    if (value == 0) result = string.Format("{0} 변경 : OP", itemName);
                    else result = string.Format("{0} 변경 : 역상", itemName);
                    break;
                case 237:
                    if (value == 0) result = string.Format("{0} 변경 : 과냉", itemName);
                    else result = string.Format("{0} 변경 : 도어", itemName);
                    break;
                case 239:
                    if (value == 0) result = string.Format("{0} 변경 : 순차운전", itemName);
                    else result = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
                case 242:
                case 245:
                case 261:
                case 262:
                    // On/off switches: the value itself is never printed, only "unused" for 0 or
                    // "used" for anything else.
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); // 사용안함
                    else result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many there are, or -1 when
        /// items is null. Byte 102 bits 0x01..0x80 map to keys 0..7 and byte 101 bits 0x01..0x20
        /// map to keys 8..13. Example: data[102] = 0x05 and data[101] = 0x02 give keys 0, 2 and 9
        /// and a return of 3. Clearing the dictionary first is what keeps Add from throwing on a
        /// duplicate key when the same dictionary is reused between calls.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // 경고데이터 인덱스 : 16(Header 01 00 3C) + 1(on/off:100), 2(warning: 101~102)
            if (items == null) return -1;

            items.Clear();

            // Byte 102 is read first, so its bits take the low keys 0 to 7.
            ushort controlAddress = 102;
            if ((data[controlAddress] & 0x01) > 0) items.Add(0, Res2Str("alarm_comp"));
            if ((data[controlAddress] & 0x02) > 0) items.Add(1, Res2Str("air_blow_alarm"));
            if ((data[controlAddress] & 0x04) > 0) items.Add(2, Res2Str("op_alarm"));
            if ((data[controlAddress] & 0x08) > 0) items.Add(3, Res2Str("int_alarm"));
            if ((data[controlAddress] & 0x10) > 0) items.Add(4, Res2Str("supercooling_alarm"));
            if ((data[controlAddress] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));
            if ((data[controlAddress] & 0x40) > 0) items.Add(6, Res2Str("lp_sensor_alarm"));
            if ((data[controlAddress] & 0x80) > 0) items.Add(7, Res2Str("hp_alarm"));

            // Only the low six bits of byte 101 are decoded here; bits 0x40 and 0x80 add no entry.
            controlAddress = 101;
            if ((data[controlAddress] & 0x01) > 0) items.Add(8, Res2Str("hp_sensor_alarm"));
            if ((data[controlAddress] & 0x02) > 0) items.Add(9, Res2Str("temper_sensor_alarm"));
            if ((data[controlAddress] & 0x04) > 0) items.Add(10, Res2Str("alarm_high_temper"));
            if ((data[controlAddress] & 0x08) > 0) items.Add(11, Res2Str("alarm_low_temper"));
            if ((data[controlAddress] & 0x10) > 0) items.Add(12, Res2Str("alarm_rp"));
            if ((data[controlAddress] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));

            return items.Count();
        }

        /// <summary>
        /// Only bit 0x01 of byte 100 decides the running state; the other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // 제어 상태정보 인덱스 : 16(Header 01 00 3C) + 100        
            if ((data[100] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Tests whole bytes rather than single bits, so it reports a warning when any bit of byte
        /// 101 or 102 is set, including the two bits of byte 101 that CheckWarningData turns into
        /// no entry.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // 경고데이터 인덱스 : 16(Header 01 00 3C) + 101, 102
            if (data[101] > 0 || data[102] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of the controller's three logging slots, with every raw value
        /// scaled by 0.1 (e.g. 253 becomes 25.3). The first sample after a reset seeds max, min and
        /// sum; later samples widen max and min and add to sum. Slot 0 is fed on every call, while
        /// slots 1 and 2 are fed only while their enable values are above zero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = (double)controller.recent_data[53] * 0.1;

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
            // count is what SummaryTrendData divides by and what marks the slot as seeded, so it
            // must be incremented after the sum update.
            controller.loggingDataForStatus[0].count++;


            // recent_data[61] gates slot 1; when it is zero the slot's count is reset, which both
            // hides the slot from SummaryTrendData and makes the next enabled sample start fresh
            // max, min and sum values.
            if (controller.recent_data[61] > 0)
            {
                value = (double)controller.recent_data[54] * 0.1;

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
            else controller.loggingDataForStatus[1].count = 0;

            // Same gating for slot 2, driven by recent_data[62] and fed from recent_data[55].
            if (controller.recent_data[62] > 0)
            {
                value = (double)controller.recent_data[55] * 0.1;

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
            }
            else controller.loggingDataForStatus[2].count = 0;
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems result and then empties the buffer, so
        /// each call covers only the samples logged since the previous one. A slot with a count of
        /// zero adds no item, so the result can hold anywhere from none to three entries. Max, min
        /// and average are rounded to two places; e.g. sum 75.3 over count 3 gives an average of
        /// 25.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems result = null;
            double max = 0, min = 0, avg = 0;

            result = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);

                // Slot 0 becomes item 253, and its fifth argument is the current recent_data[0]
                // scaled by 0.1, passed with the flag true.
                result.AddTrendItem(253, max, avg, min, ((double)(controller.recent_data[0] * 0.1)), true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);

                // Slot 1 becomes item 254, passing recent_data[3] scaled by 0.1 with the flag
                // true.
                result.AddTrendItem(254, max, avg, min, ((double)(controller.recent_data[3] * 0.1)), true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 2);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 2);

                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 2);

                // Slot 2 becomes item 255 with 0 and false; in the export template 255 is likewise
                // the only series without a "setting" column.
                result.AddTrendItem(255, max, avg, min, 0, false);
            }

            // Clearing must come after all three slots are read; the start time is reset together
            // with it so the next summary period begins now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet at starting column datum, first the
        /// fixed layout and then the logged values. On success datum moves right by 5, the width of
        /// the block, so the next controller's block starts just after it. Any exception returns
        /// false and leaves datum unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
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
        /// Describes the export's series: "temper" and "hp" each have a setting and a measure entry
        /// for addresses 253 and 254 (true marking the setting side), and "lp" is a single series
        /// at 255. The addresses are the same ones SummaryTrendData writes.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            Common.ExcelDraw.ExcelTrenditems[] value = new Common.ExcelDraw.ExcelTrenditems[]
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
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("lp"), 255)
            };
            var result = new Common.ExcelDraw.ExcelTrendGroup(name, value);

            return result;
        }

        /// <summary>
        /// Draws the header and grid of a five-column block starting at column datum: row 4 holds
        /// the controller name, row 5 the group titles, row 6 the setting/measure titles, and rows
        /// 7 onward the data. Example with datum = 2: the name merges B4:F4, "temper" merges B5:C5,
        /// "hp" merges D5:E5 and "lp" merges F5:F6.
        /// </summary>
        private void ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int current_datum = 0;
            string addr = string.Empty;

            //Merge and Set Controller Name Cell
            current_datum = datum + 4;
            // GetAddress takes row first and column second, so datum is a column index throughout
            // this method.
            addr = ExcelCellBase.GetAddress(4, datum, 4, current_datum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor,
                ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            current_datum = datum;
            //Merge and Set "온도" Cell
            current_datum++;
            // current_datum is datum + 1 here, so "temper" spans the first two columns of the
            // block.
            addr = ExcelCellBase.GetAddress(5, datum, 5, current_datum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //Merge and Set "고압" Cell
            current_datum = current_datum + 1;
            current_datum++;
            // current_datum is now datum + 3, so the range datum + 2 to datum + 3 covers the two
            // "hp" columns.
            addr = ExcelCellBase.GetAddress(5, current_datum - 1, 5, current_datum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            //Merge and Set "저압" Cell
            current_datum++;
            // Unlike the other titles this merge is vertical, rows 5 and 6 in the fifth column,
            // because "lp" has only a measure column and no row-6 sub-title.
            addr = ExcelCellBase.GetAddress(5, current_datum, 6, current_datum);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            current_datum = datum;
            //Set "설정" Cell
            addr = ExcelCellBase.GetAddress(6, current_datum);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Columns datum to datum + 3 alternate setting and measure titles, and each of the
            // five columns gets the same width, the fifth one below without a title.
            ws.Column(current_datum).Width = 6.63;

            current_datum++;
            addr = ExcelCellBase.GetAddress(6, current_datum);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(current_datum).Width = 6.63;

            current_datum++;
            addr = ExcelCellBase.GetAddress(6, current_datum);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(current_datum).Width = 6.63;

            current_datum++;
            addr = ExcelCellBase.GetAddress(6, current_datum);
            SetExcelText(ws, addr, 9f, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(current_datum).Width = 6.63;

            current_datum++;
            ws.Column(current_datum).Width = 6.63;

            //Set Boader Line
            current_datum = datum + 4;
            // Outlines the whole block from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which is the last data row since data starts at row 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, current_datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, current_datum), ExcelBorderStyle.Thin);

            current_datum = datum + 4;
            addr = ExcelCellBase.GetAddress(5, datum, 5, current_datum);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            current_datum = datum;
            current_datum += 4;
            addr = ExcelCellBase.GetAddress(6, datum, 6, current_datum);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            current_datum = datum;
            // Dotted right edges on columns datum and datum + 2 separate each setting column from
            // its measure column, from the title row down to the last data row.
            addr = ExcelCellBase.GetAddress(6, current_datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, current_datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            current_datum += 2;
            addr = ExcelCellBase.GetAddress(6, current_datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, current_datum);
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Thin left and right edges on the two "hp" columns frame that group off from its
            // neighbours.
            addr = ExcelCellBase.GetAddress(5, datum + 2, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[addr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            current_datum = datum + 4;
            // Stops one row short so that the last data row keeps the outer border set above
            // rather than a dotted bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, current_datum);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of the block drawn above, one row per record index: 253 writes guide
        /// and avg into columns datum and datum + 1, 254 into datum + 2 and datum + 3, and 255
        /// writes only avg into datum + 4. Records whose bSet is false leave their cells blank.
        /// Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, since the loops
        /// index that far without checking the length.
        /// </summary>
        private void ExcelPrintDataForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int current_datum = 0;
            string addr = string.Empty;
            
            current_datum = datum;
            current_datum++;
            Common.LogValue[] logValue;
            if (logValues.ContainsKey(253))
            {
                if (logValues.TryGetValue(253, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                addr = ExcelCellBase.GetAddress(7 + i, current_datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy, so moving it here shifts only the columns used for the next
            // series and not the caller's value.
            datum += 2;
            current_datum = datum + 1;
            if (logValues.ContainsKey(254))
            {
                if (logValues.TryGetValue(254, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                addr = ExcelCellBase.GetAddress(7 + i, current_datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // After the second shift datum points at the fifth column, the single "lp" column.
            datum += 2;
            if (logValues.ContainsKey(255))
            {
                if (logValues.TryGetValue(255, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                addr = ExcelCellBase.GetAddress(7 + i, datum);
                                SetExcelText(ws, addr, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The three names are added in the same order as the indexes GetTrendDataItemAddress maps
        /// to 253, 254 and 255, so a list position can be used directly as an index there.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // 트랜드 데이터 추출할 항목   
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("lp"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for any index other than 0, 1 or 2.
            ushort result = 65535;

            if (index == 0) result = 253;
            else if (index == 1) result = 254;
            else if (index == 2) result = 255;

            return result;
        }

        /// <summary>
        /// These three members return fixed values (-1, null and false) and read none of their
        /// arguments.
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
        /// 250 is the sum of the printed column widths in PrintLogData: 100 for "temper", 100 for
        /// "hp" and 50 for "lp".
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 250;
        }

        /// <summary>
        /// Draws one page of the daily report as a grid of 50 by 20 cells: a 30-high name banner at
        /// y 70, group titles at y 100, sub-titles at y 120, and data rows from y 140. Each of the
        /// three series is drawn down its own columns, starting again from the same top row, with
        /// empty boxes where no value is set. A series whose key is absent gets a full column of
        /// empty boxes, while a key that is present with a null array draws nothing in its columns.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // leftOffset 은 이미 출력영역에 대한 offset을 설정한 내용임. (프린트 여백만 고려하면 됨)
        
            int yPos = 70;
            int print_page_width = GetPrintPageWidth();
            // The page count check uses the page number before it is decremented below, so the
            // last page uses the final-page row count while every other page uses the normal one.
            int count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page numbers arrive one-based and are turned into a zero-based page index, so page 2
            // starts at record DAILY_REPORT_RECORD_COUNT_PER_PAGE; a page number of 0 is left as 0
            // and treated like the first page.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, print_page_width, 30, mSFAlignmentCenter);
            yPos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yPos, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, yPos, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 200, yPos, 50, 20, mSFAlignmentCenter);
           
            yPos += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);


            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);


            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, yPos, 50, 20, mSFAlignmentCenter);

            yPos += 20;

            // Saved so that the "hp" and "lp" columns begin at the same row as "temper" instead of
            // below it.
            int old_yPos = yPos;
   
            // 온도 - 설정, 측정
            Common.LogValue[] logValue;
            if (logValues.ContainsKey(253))
            {
                if (logValues.TryGetValue(253, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // The record index is the row on this page plus the records of all
                            // earlier pages, since every page before the last holds
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE rows.
                            if (logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);

                                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, yPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, yPos, 50, 20);
                            }
                            yPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, yPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, yPos, 50, 20);
                    yPos += 20;
                }
            }

            // 고압 - 설정, 측정
            yPos = old_yPos;
            if (logValues.ContainsKey(254))
            {
                if (logValues.TryGetValue(254, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);

                                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, yPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, yPos, 50, 20);
                            }
                            yPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, yPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, yPos, 50, 20);
                    yPos += 20;
                }
            }

            // 저압 - 측정
            yPos = old_yPos;
            if (logValues.ContainsKey(255))
            {
                if (logValues.TryGetValue(255, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, yPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, yPos, 50, 20);
                            }
                            yPos += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, yPos, 50, 20);
                    yPos += 20;
                }
            }
        }

        /// <summary>
        /// InitializeUI is called before the view is handed back, so callers receive a view that is
        /// already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView result = new DV_Rack110UC110RV15(controller, controller.Name);
            result.InitializeUI();

            return result;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" and "-0bar" texts stand in as the displayed values until
            // UpdateUIForControllerItem writes real ones from a packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("hp"), "-0bar", Res2Str("lp"), "-0bar", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each value is a signed 16-bit number stored high byte first; swapping the two bytes
            // into temp lets BitConverter read it on a little-endian host. Example: packet[109] =
            // 0x00 and packet[110] = 0xFA give 250, shown as "25.0℃", while 0xFF and 0xF6 give
            // -10, shown as "-1.0℃".
            byte[] temp = new byte[2];
            temp[0] = packet[110];
            temp[1] = packet[109];
            short dData = BitConverter.ToInt16(temp, 0);
            item.Value1Current = string.Format("{0:F1}℃", (double)(dData * 0.1));

            // packet[126] decides whether the second value is decoded and shown at all; when it is
            // zero the item only hides it and keeps whatever text it held before.
            if (packet[126] > 0)
            {
                temp[0] = packet[112];
                temp[1] = packet[111];
                dData = BitConverter.ToInt16(temp, 0);
                item.Value2Current = string.Format("{0:F1}bar", (double)(dData * 0.1));
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            // packet[128] gates the third value in the same way, read from bytes 113 and 114.
            if (packet[128] > 0)
            {
                temp[0] = packet[114];
                temp[1] = packet[113];
                dData = BitConverter.ToInt16(temp, 0);
                item.Value3Current = string.Format("{0:F1}bar", (double)(dData * 0.1));
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // The running and warning flags are copied from the controller rather than decoded
            // from this packet, so they reflect whatever state the controller last recorded.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Panel drawing is handed to the FPP_RKUC110RV130001 singleton, passing the raw packet
            // unchanged.
            FPP_RKUC110RV130001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // The write goes through XProtocolManager using address 248 and 1, with bRun as the
            // new state and "Run"/"Stop" as the labels passed for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // do nothing...
        }
    }
}
