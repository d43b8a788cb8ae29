/*
 * Handles one controller model: it formats parameter-change log text, decodes status and alarm
 * bits from polled register data, and fills the list row, detail view and floor-plan panel. It
 * also accumulates two trend values, register 218 (temperature) and register 210 (defrost
 * temperature), and writes them to the daily Excel report and the printed log. Register numbers
 * become byte offsets through CalAddress, and each register is read as two bytes. TrendDataLogging
 * adds samples to controller.loggingDataForStatus slots 0 and 1. SummaryTrendData later reads
 * those slots, then clears them and restarts the logging period, so the two must stay in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common;
using XControls;
using Util;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 고객 신ver PT_UCDWDDC201V110
    /// </summary>
    public class PT_UCDWDDC201V110 : BaseProcessProtocolData, IProcessProtocolData
    {
        // First sheet row of a controller block in the daily report (as in the other daily layouts).
        private const int excelControllerLeftCol = 4;

        /// <summary>
        /// The one shared instance, created lazily by Instance(). It is volatile so that a thread
        /// skipping the lock still sees a fully built object.
        /// </summary>
        private static volatile PT_UCDWDDC201V110 _instance = null;
        private static object syncRoot = new Object();

        public static PT_UCDWDDC201V110 Instance()
        {
            // Double-checked locking. The outer test avoids taking the lock once the instance
            // exists. The inner test stops two threads that both saw null from each constructing
            // an instance.
            if ( _instance == null )
            {
                lock ( syncRoot )
                {
                    if ( _instance == null )
                        _instance = new PT_UCDWDDC201V110();
                }
            }

            return _instance;
        }

        #region xxxx IProcessProtocolData 멤버
        /// <summary>
        /// Picks a display format by register address. Any address not listed falls through the
        /// switch and returns an empty string, not an exception. "changed" and the other words are
        /// localized through Res2Str.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string ret = string.Empty;
            
            switch ( address )
            {
                case 236:  // TEMPER SETVALUE
                case 237:  // TEMPER DIFFERENTIAL
                case 238:  // DEFROST TEMPER DIFFERENTIAL
                case 246:  // COMP ON MIN TIME
                case 247:  // COMP OFF MIN TIME
                case 248:  // COMP MAX RUNNING TIME
                case 249:  // DEFROST MAX RUNNING TIME
                case 253:  // DEFROST START TEMPER
                case 254:  // DEFROST TERMINATION TEMPER REF TEMPER1
                case 255:  // DEFROST START PERIOD->DEFROST INTERVAL
                case 256:  // DEFROST DELAY LIMIT TIME
                case 257:  // DEFROST START DELAY
                case 258:  // DEFROST ADD RUNNING TIME
                case 259:  // DEFROST TERMINATION TEMPER REF TEMPER2
                case 260:  // FAN DELAY TIME
                case 261:  // FAN OFF TEMPER
                case 264: // PUMP DOWN TIME
                case 265:  // OP DIFFERENTIAL
                    // Plain numeric parameters: the value is followed directly by the unit. For
                    // example, value 3 with unit "min" gives "name changed : 3min".
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 239:  // FAN MAX RUNNING TIME
                case 240:  // FAN DRIVING TIME
                case 241:  // FAN RUNNING PERIOD
                case 242:  // FAN RUNNING RATIO
                case 250:  // INT DIFFERENTIAL
                case 251:  // INT SWAP
                case 252:  // TREND DURATION
                case 270:  // SUPER COOLING ON DELAY
                case 271:  // SUPER COOLING OFF DELAY
                case 272:  // SUPER COOLING COMP OFF TEMPER
                case 273:  // SUPER COOLING COMP ON TEMPER
                case 274:  // SUPER COOLING EVAP OVERHEAT TEMPER
                case 275:  // SUPER COOLING EXV RATIO
                case 276:  // SUPER COOLING COMP TIME
                case 277:  // SUPER COOLING MODE
                case 280:  // RTC
                    // For these parameters zero means the feature is off. Zero is shown as the
                    // localized "unused" with no unit; any other value is shown as a number with
                    // its unit.
                    if ( value == 0 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 262:  // OP USE
                case 263:  // INT USE
                    // On/off flags: zero is "unused" and any nonzero value is "used", so the
                    // number itself is never printed.
                    if ( value == 0 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 243:  // EVAP FAN SPEED CONTROL MODE
                    // Zero shows the fixed text "LP"; any other value is printed with its unit.
                    if ( value == 0 )
                        ret = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 244:   // Keyboard Lock Mode
                    if ( value == 0 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always"));
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    break;
                case 245:   // FAN I/O
                    if ( value == 0 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                    {
                        // Three-way choice: 0 is unused, 1 is cycle, and every other value
                        // (including negative or fractional ones) is input.
                        if ( value == 1 )
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        else
                            ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    }
                    break;
                case 266:  // NOTICE OP
                case 267:  // NOTICE INT
                case 268:  // NOTICE STOP
                    // Codes 0 to 5 map to fixed abbreviations. Every other value, such as 6 or a
                    // negative number, shows LOCK.
                    if ( value == 0 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                    else if ( value == 1 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                    else if ( value == 2 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                    else if ( value == 3 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                    else if ( value == 4 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                    else if ( value == 5 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                    break;
                case 278:  // CHF SENSOR CONTROL
                case 279:  // CHF SENSOR DEFROST
                    // The value -55.1 marks the sensor as unused and is compared exactly as a
                    // double. UpdateUIForControllerItem tests these same two addresses against the
                    // raw value -551, which is -55.1 in tenths.
                    if ( value == -55.1 )
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 291:   // OUTPUT_OFF
                    // Zero means normal control; any nonzero value means output off.
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Fills items with localized alarm texts under fixed keys 0 to 15, one per set bit, and
        /// returns how many were added. It returns -1 when items is null. Clearing first matters
        /// because Dictionary.Add throws on a key left over from an earlier call. data must reach
        /// the converted positions, since indexing is unchecked.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if ( items == null )
                return -1;

            items.Clear();

            // CalAddress turns register 234 into a byte offset in data. The bytes at offset +1 and
            // +0 are then tested separately.
            int address = CalAddress.mGetConverterAddressPos(234);

            // The byte at +1 maps bits 0x01, 0x02, 0x10, 0x20, 0x40 and 0x80 to keys 0 through 5.
            // Bits 0x04 and 0x08 of this byte produce no entry.
            if ( (data[address + 1] & 0x01) > 0 )
                items.Add(0, Res2Str("control_temper_sensor_alarm"));

            if ( (data[address + 1] & 0x02) > 0 )
                items.Add(1, Res2Str("defrost_temper_sensor_alarm"));

            if ( ( data[address + 1] & 0x10 ) > 0 )
                items.Add( 2, Res2Str( "fan_alarm" ) );

            if ((data[address + 1] & 0x20) > 0)
                items.Add(3, Res2Str("alarm_comp"));

            if ( ( data[address + 1] & 0x40 ) > 0 )
                items.Add( 4, Res2Str( "lp_alarm" ) );

            if ( ( data[address + 1] & 0x80 ) > 0 )
                items.Add( 5, Res2Str( "hp_alarm" ) );

            // All eight bits of the byte at +0 map in order to keys 6 through 13.
            if ((data[address + 0] & 0x01) > 0)
                items.Add(6, Res2Str("pump_alarm"));

            if ((data[address + 0] & 0x02) > 0)
                items.Add(7, Res2Str("alarm_rp"));

            if ((data[address + 0] & 0x04) > 0)
                items.Add(8, Res2Str("int_alarm"));

            if ((data[address + 0] & 0x08) > 0)
                items.Add(9, Res2Str("supercooling_alarm"));

            if ((data[address + 0] & 0x10) > 0)
                items.Add(10, Res2Str("op_alarm"));

            if ((data[address + 0] & 0x20) > 0)
                items.Add(11, Res2Str("alarm_low_temper"));

            if ((data[address + 0] & 0x40) > 0)
                items.Add(12, Res2Str("alarm_high_temper"));

            if ((data[address + 0] & 0x80) > 0)
                items.Add(13, Res2Str("lp_unstable"));

            // For register 235, only the two lowest bits of its byte at +1 are decoded, as keys 14
            // and 15.
            address = CalAddress.mGetConverterAddressPos(235);

            if ((data[address + 1] & 0x01) > 0)
                items.Add(14, Res2Str("pump_down"));

            if ((data[address + 1] & 0x02) > 0)
                items.Add(15, Res2Str("be_confined"));

            // A result of zero means no decoded alarm bit was set.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The controller counts as running if either of the two lowest bits of register 233's
            // byte at +1 is set. RunControl writes to this same register.
            int address = CalAddress.mGetConverterAddressPos(233);

            if ((data[address + 1] & 0x01) > 0 || (data[address + 1] & 0x02) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(234);

            // Any nonzero byte among the four bytes starting at register 234's position raises the
            // warning. This includes bits that CheckWarningData does not decode, such as 0x04 and
            // 0x08 of byte +1, so a warning can come with an empty alarm list.
            if (data[address + 0] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Adds one sample of each trend value per call. SummaryTrendData reads and resets these
        /// running statistics.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            //흡입온도
            double temp = controller.recent_data[18] * 0.1;
            // Raw values are in tenths, so 235 becomes 23.5. The first sample after a reset (count
            // 0) seeds max, min and sum, so stale values from the last period cannot leak in.
            // Later samples widen max and min and add to sum. For example, samples 23.5 and 24.1
            // give max 24.1, min 23.5, sum 47.6 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            // count goes up on every call, seeded or not, and SummaryTrendData divides by it to
            // get the average.
            controller.loggingDataForStatus[0].count++;

            //제상온도
            temp = controller.recent_data[10] * 0.1;
            // The defrost temperature follows the same seed-or-update rule, taken from
            // recent_data[10] into slot 1.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;

        }
        /// <summary>
        /// Turns the statistics gathered since the last reset into a TrendLogItems. A value with
        /// count zero is left out, so with no samples the result has no items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems ret = new TrendLogItems(controller);

            //흡입온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum divided by count, rounded to one decimal. For example, 47.6 / 2
                // gives 23.8.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The 218 item also carries recent_data[36] in tenths and the flag true, while 210
                // gets 0 and false. This matches ExcelExportTemplate, where 218 has a setting
                // column (true) and a measure column, and 210 has only a measure column.
                ret.AddTrendItem((ushort)218, max, avg, min, controller.recent_data[36] * 0.1, true);
            }

            // 제상온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                ret.AddTrendItem((ushort)210, max, avg, min, 0, false);
            }

            // Clearing and stamping the time after the values are read starts the next period.
            // Doing it before the reads would summarize an empty buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return ret;
        }


        /// <summary>
        /// Draws one controller's block, fills its values, then moves datum three columns to the
        /// right for the next block. If either step throws, the method returns false and datum is
        /// left unchanged, because the += runs only after both calls succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUCDW201_20Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUCDW201_20Daily(worksheet, datum, log);

                datum += 3;
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The export template mirrors the report layout: a temperature group with setting
            // (218, true) and measure (218, false) entries, and a single defrost-temperature entry
            // on 210.
            ExcelDraw.ExcelTrendGroup ret = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                          new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                                                                                                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 218, true),
                                                                                                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 218, false)
                                                                                                        ),
                                                                          new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 210)
                                                                          );
            return ret;
        }
        /// <summary>
        /// ExcelCellBase.GetAddress takes the row first, so excelControllerLeftCol and its offsets
        /// are rows, while datum, datum+1 and datum+2 are the block's three columns. The block
        /// spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForUCDW201_20Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            string range;
            int row;
            

            // The controller name is merged across row 4, columns datum to datum+2.
            row = datum + 2;
            range = ExcelCellBase.GetAddress(excelControllerLeftCol, datum, excelControllerLeftCol, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10,"", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;

            // Row 5, columns datum to datum+1, is merged for the temperature heading that spans
            // the setting and measure columns.
            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 1, datum, excelControllerLeftCol + 1, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10,"", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int col = (excelControllerLeftCol + 1);
            int row2 = row + 1;
            
            row = row2;
            // Both corners are (row 5, column datum+2), so this "merge" covers one cell, the
            // defrost heading.
            range = ExcelCellBase.GetAddress(col, row2, excelControllerLeftCol + 1, row);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10,"", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));

            row = datum;
            // Here row holds a column number. Labels go into row 6, and ws.Column sets the widths
            // of columns datum, datum+1 and datum+2 to 6.63, 6.63 and 8.
            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 2, row);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 2, ++row);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 2, ++row);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 8;
            
            // The outer thin border is given by its four corner cells: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum to datum+2.
            row = datum + 2;

            // 루프의 외곽, point ~ point
            SetBorderAround(ws, ExcelCellBase.GetAddress(excelControllerLeftCol, datum), ExcelCellBase.GetAddress(excelControllerLeftCol, row),
                                ExcelCellBase.GetAddress(excelControllerLeftCol + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(excelControllerLeftCol + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            
            row = datum + 2;
            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 1, datum, excelControllerLeftCol + 1, row);
            // Row 5 gets thin top and bottom lines across all three columns.
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            
            row = datum;
            row += 2;
            // A thin line under the row 6 labels separates the headings from the records.
            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 2, datum, excelControllerLeftCol + 2, row);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

           
            row = datum;
            row += 1;
            // A right border on column datum+1, from row 5 to the last record row, separates the
            // temperature pair from the defrost column.
            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 1, row, excelControllerLeftCol + 2 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar yields character code datum+2, which widens back to the integer
            // datum+2 when passed to GetAddress.
            char lastCol = Convert.ToChar(datum + 2);
            // Dotted lines go under every record row except the last, whose bottom is the outer
            // border. With 24 records, rows 7 to 29 get dotted lines and row 30 is the last.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                range = ExcelCellBase.GetAddress(i + excelControllerLeftCol + 3, datum, i + excelControllerLeftCol + 3, lastCol);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Record i goes to row excelControllerLeftCol + 3 + i, so record 0 lands in row 7. Only
        /// entries with bSet are written; the rest stay blank. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForUCDW201_20Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            string range = string.Empty;
            
            //흡입온도
            int row = datum;
            row += 1;
            // For 218, guide goes into column datum (setting) and avg into column datum+1
            // (measure).
            if (logValues.ContainsKey(218) == true)
            {
                Common.LogValue[] item = null;
                logValues.TryGetValue(218, out item);
                if (item != null)
                {
                    for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                    {
                        if (item[col].bSet == true)
                        {
                            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 3 + col, datum);
                            SetExcelText(ws, range, 8 , "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[col].guide);

                            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 3 + col, row);
                            SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[col].avg);
                        }
                    }
                }
            }

            //제상온도
            datum += 2;
            row = datum + 1;
            // datum now points at the third column, so for 210 only avg is written, into column
            // datum+2.
            if (logValues.ContainsKey(210) == true)
            {
                Common.LogValue[] item = null;
                logValues.TryGetValue(210, out item);
                if (item != null)
                {
                    for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                    {
                        if (item[col].bSet == true)
                        {
                            range = ExcelCellBase.GetAddress(excelControllerLeftCol + 3 + col, datum);
                            SetExcelText(ws, range, 8 , "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item[col].avg);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 데이터 로깅 항목
        /// </summary>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 when items is null. Names are added in the same order as the indexes that
            // GetTrendDataItemAddress maps.
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// 데이터로깅 항목 구분
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Index 0 maps to 218 and index 1 to 210. Any other index returns 0xFFFF.
            UInt16 ret = 0xFFFF;
            if (index == 0)
                ret = 218;
            else if (index == 1)
                ret = 210;

            return ret;
        }

        #region xxxx IProcessProtocolData 멤버

        public int GetPollingDataCount()
        {
            // This class supplies no polling of its own: the count is -1, GetPollingData returns
            // null for any index, and CheckRecvData rejects every packet.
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
            // The width 150 is the 100-unit temperature pair plus the 50-unit defrost column drawn
            // in PrintLogData.
            return 150;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Bands stack downward: the name from 70 to 100, item names to 120, attribute labels
            // to 140, and the data rows start at 140.
            int topOffset = 70;
            int boardWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, boardWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // ------------------------------------------
            // 항목명 
            // ------------------------------------------
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // ------------------------------------------
            // 항목의 속성 
            // ------------------------------------------
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            bool isTemper = true;
            //흡입온도
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, isTemper, PageNo);
            // isTemper is true at this point, so the offset moves 100 units, past the setting and
            // measure columns. The defrost column that follows is 50 units wide.
            leftOffset += isTemper ? 100 : 50;

            isTemper = false;
            //제상온도
            PrintLogDataItem(g, 210, logValues, leftOffset, topOffset, isTemper, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before returning, so the caller receives a view that is already
            // built.
            BaseDetailView ret = new DV_UCDWDDC201V110(controller, controller.Name);
            ret.InitializeUI();
            return ret;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholders until the first UpdateUIForControllerItem. The four
            // labels line up with Value1Current through Value4Current.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                        string.Format("{0} / {1}", Res2Str("current_temp"), Res2Str("set_temp")), //"현재온도 / 설정온도"
                                        "-0℃/-0℃", 
                                        Res2Str("cooling_dev"), "-0℃",
                                        Res2Str("alarm_high_temper"), "-0℃",  Res2Str("alarm_low_temper"), "-0℃",
                                        4, false, false, false
                                      );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply, the row is reset through InitDataForNoReply. The next successful
            // packet sets IsConnected again in UpdateUIForControllerItem.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 val = 0;
            Int16 val2 = 0;

            // 현재온도, 설정온도
            val = CalAddress.mGetConverterAddrToInt16(packet, 218);
            // Registers 218 and 236 are signed tenths. For example, 235 and -180 display as "23.5
            // / -18.0℃".
            val2 = CalAddress.mGetConverterAddrToInt16(packet, 236);
            item.Value1Current = string.Format("{0:F1} / {1:F1}℃", val * 0.1, val2 * 0.1);

            // 온도편차
            val = CalAddress.mGetConverterAddrToInt16(packet, 237);
            item.Value2Current = string.Format("{0:F1}℃", val * 0.1);

            // 상한온도
            val = CalAddress.mGetConverterAddrToInt16(packet, 279);
            // A raw -551 marks the limit as unused. Register 279 fills the upper-limit field and
            // register 278 the lower-limit field.
            if (val == -551)
                item.Value3Current = Res2Str("unused");
            else
                item.Value3Current = string.Format("{0:F1}℃", val * 0.1);

            // 하한온도
            val = CalAddress.mGetConverterAddrToInt16(packet, 278);
            if(val == -551)
                item.Value4Current = Res2Str("unused");
            else
                item.Value4Current = string.Format("{0:F1}℃", val * 0.1);

            // 알람
            item.IsRunning = controller.IsRunning;
            // These flags come from the controller object, not from this packet.
            item.IsWarning = controller.IsWarning;

            // 통신정상, 비정상
            item.IsConnected = true;
        }

        /// <summary>
        /// 각 프로토콜별 FPP를 그리는 Class를 호출해서 FPP를 업데이트 하도록 한다.
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_UCDDC201V100001 instance.
            XProtocol.FPPProcess.FPP_UCDDC201V100001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through XProtocolManager.ChangeBit on register 233, the same register
            // CheckControllerIsRunning reads. The label and the "Run"/"Stop" texts are passed
            // along with the new state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 233, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dtNow = DateTime.Now;
            // An FC16 write starting at register 200 sends six values: hour, minute, second, day,
            // month, and the year minus 2000. If GetFC16Packet returns null, nothing is sent.
            byte[] msg = GetFC16Packet(controller.ID, 200, new int[] { dtNow.Hour, dtNow.Minute, dtNow.Second, dtNow.Day, dtNow.Month, dtNow.Year-2000 });
            if (msg == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, msg, msg.Length);
        }
        #endregion


        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // A new panel is created on every call.
            return new DefaultFloorPlanPanel2();
        }
    }
}
