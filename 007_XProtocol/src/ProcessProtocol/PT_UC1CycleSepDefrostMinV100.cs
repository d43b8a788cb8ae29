/*
 * Maps one controller model's register map onto the application's shared protocol interface. It
 * turns written register values into readable change descriptions and decodes alarm and run bits
 * from the raw register image. It also feeds the controller card, trend logging, the Excel and
 * print reports and ICT export. One shared instance from Instance serves every controller of this
 * type and keeps no per-controller fields, so all state lives on the Controller passed in
 * (recent_data, loggingDataForStatus, additional_List). Trend figures follow a fixed order:
 * TrendDataLogging accumulates samples, then SummaryTrendData turns them into one entry for
 * address 255 and clears the buffer. Raw values are scaled by 0.1 before display, and -501 marks
 * an unused high or low limit.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;

using System;
using System.Windows;

namespace XProtocol.ProcessProtocol
{
    //328.3.10.1 사양
    class PT_UC1CycleSepDefrostMinV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the single shared instance; volatile, so a thread that sees it non-null outside
        /// the lock also sees a fully constructed object.
        /// </summary>
        private static volatile PT_UC1CycleSepDefrostMinV100 _instance = null;
        /// <summary>
        /// Lock object that serializes the first creation in Instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the shared instance using double-checked locking: the outer null test skips the
        /// lock once the instance exists, and the inner test stops two threads that both passed the
        /// outer test from each constructing one.
        /// </summary>
        public static PT_UC1CycleSepDefrostMinV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UC1CycleSepDefrostMinV100();
                }
            }
            return _instance;
        }

        //제어쓰기
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Starts empty, so an unlisted address, or an enumerated value that its case does not
            // handle, yields an empty string to the caller.
            string description = string.Empty;

            // Picks the text form by register address; itemName and itemUnit come from the caller,
            // and Res2Str supplies the text for each resource key.
            switch (address)
            {
                // Plain numeric settings: the value is printed with its unit, e.g. value 5 with
                // unit "℃" gives itemName, the "changed" text, then " : 5℃".
                case 200:
                case 201:
                case 227:
                case 228:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                    description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Numeric settings where zero means switched off: 0 prints the "unused" text
                // instead of "0" plus the unit, and any other value prints as a number.
                case 202:
                case 203:
                case 204:
                case 208:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 232:
                case 233:
                case 239:
                case 262:
                case 263:
                case 264:
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Three-way mode: 0 unused, 1 auto, 2 mixing; any other value leaves the
                // description empty.
                case 205:
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // Zero means unused and -1 prints the literal "LP"; every other value, including
                // other negatives, prints as a number with its unit.
                case 210:
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == -1)
                        description = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Selector with four states 0 to 3 (unused, heater, natural and hotgas texts);
                // other values give no text.
                case 224:
                    if (value == 0)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                // Seven-way selector for values 0 to 6; here 0 means "cycle", not "unused".
                case 225:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                        else if (value == 3)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                        else if (value == 4)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                        else if (value == 5)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 6)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    }
                    break;
                // Four-way selector 0 to 3 whose texts differ from those of address 225, even
                // though some words repeat.
                case 226:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else if (value == 3)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    }
                    break;
                // On/off flag: only 0 and 1 produce text.
                case 229:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                // High and low limits use -501 as the "unused" marker instead of 0, so 0 here
                // prints as an ordinary value; UpdateUIForControllerItem tests the same value at
                // these two addresses.
                case 237:
                case 238:
                    {
                        if (value == -501)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            description = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // 0 and 1 choose between the whole-system-stop and individual-stop texts.
                case 265:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    }
                    break;
                // The index picks a count that doubles at each step: 0 gives 32, 1 gives 64, 2
                // gives 128, each followed by the "count" text.
                case 266:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                        else if (value == 2)
                            description = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    }
                    break;
                // 0 and 1 map to the door and dp_fan texts.
                case 278:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    }
                    break;
                // 0 and 1 map to the stop and run texts.
                case 279:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                        else if (value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    }
                    break;
                // Only zero means normal control; any nonzero value, not just 1, reads as output
                // off.
                case 209:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_control"));
                        else
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output_off"));
                    }
                    break;
                // Four addresses share one table of nine short labels for values 0 to 8, written
                // as fixed text without Res2Str; 9 or more gives an empty string.
                case 211:
                case 212:
                case 213:
                case 214:
                    {
                        if (value == 0)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OP");
                        else if(value == 1)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "INT");
                        else if (value == 2)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OC");
                        else if (value == 3)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RP");
                        else if (value == 4)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DEF");
                        else if (value == 5)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "RM");
                        else if (value == 6)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LOCK");
                        else if (value == 7)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DOOR");
                        else if (value == 8)
                            description = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "DPF");
                    }
                    break;

            }
            // An empty string means no branch matched, so callers get no description.
            return description;
        }

        // 경고 정보 검사..
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which is distinct from 0, meaning no alarm bits set.
            if (items == null) return -1;
            // Cleared first so the result reflects only this data image; each key is added at most
            // once per call, so Add can't hit a duplicate.
            items.Clear();
            // Address 245 is converted to a byte offset; both dataPos and dataPos + 1 must lie
            // inside data, or indexing throws.
            int dataPos = Util.CalAddress.mGetConverterAddressPos(245);

            // The byte after dataPos carries alarm bits 0 to 7, mapped to keys 0 to 7; e.g. 0x05
            // there adds keys 0 and 2.
            if ((data[dataPos + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[dataPos + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[dataPos + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_alarm"));
            if ((data[dataPos + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_alarm"));
            if ((data[dataPos + 1] & 0x10) > 0) items.Add(4, Res2Str("op_alarm"));
            if ((data[dataPos + 1] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((data[dataPos + 1] & 0x40) > 0) items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[dataPos + 1] & 0x80) > 0) items.Add(7, Res2Str("int_alarm"));

            // The byte at dataPos carries the upper eight bits, mapped to keys 8 to 15; e.g. 0x03
            // adds keys 8 and 9.
            if ((data[dataPos] & 0x01) > 0) items.Add(8, Res2Str("defrost_alarm"));
            if ((data[dataPos] & 0x02) > 0) items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[dataPos] & 0x04) > 0) items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[dataPos] & 0x08) > 0) items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[dataPos] & 0x10) > 0) items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[dataPos] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable"));
            if ((data[dataPos] & 0x40) > 0) items.Add(14, Res2Str("dp_fan"));
            if ((data[dataPos] & 0x80) > 0) items.Add(15, Res2Str("be_confined"));

            // Returns how many alarm bits were set, from 0 to 16.
            return items.Count();
        }

        //가동상태체크
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // Running state is bit 0 of the second byte at address 244, the same register that
            // RunControl passes to ChangeBit.
            int dataPos = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[dataPos + 1] & 0x01) > 0)
                return true;
            return false;
        }

        //경고상태체크
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any set bit in either byte of address 245 counts as a warning, so this is true
            // exactly when CheckWarningData would return a count above zero.
            int dataPos = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[dataPos] > 0 || data[dataPos + 1] > 0)
                return true;
            return false;
        }

        //트랜드데이터저장
        public void TrendDataLogging(Common.Controller controller)
        {
            // The sample is recent_data[55] scaled by 0.1, e.g. raw 235 becomes 23.5.
            double dv = controller.recent_data[55] * 0.1;
            // When count is zero the sample seeds max, min and sum, so no earlier values enter the
            // comparison.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = dv;
                controller.loggingDataForStatus[0].min = dv;
                controller.loggingDataForStatus[0].sum = dv;
            }
            else
            {
                // Later samples widen the range and add to the running sum; the average is
                // computed only in SummaryTrendData.
                if (dv > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = dv;
                if (dv < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = dv;
                controller.loggingDataForStatus[0].sum += dv;
            }
            // count is the divisor in SummaryTrendData, so it rises once for every sample.
            controller.loggingDataForStatus[0].count++;
        }

        //트랜드데이터요약
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // All three stay 0 and no trend item is added when no sample was logged in this
            // period.
            double max, min, avg;
            max = min = avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Mean over the period, e.g. samples 20.1, 20.5 and 19.9 give sum 60.5 over 3,
                // about 20.17, rounded to 20.2, with max 20.5 and min 19.9.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Adds one entry for address 255, passing recent_data[0] scaled by 0.1 as a
                // further value after max, average and min.
                items.AddTrendItem((ushort)255, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // The buffer is cleared only after the figures are read; clearing earlier would lose
            // the period's data.
            controller.ClearLoggingBuffer();

            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        //Excel출력
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            // Both steps run inside one try, so any exception in layout or data writing, e.g. a
            // log array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT, makes the method return
            // false.
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                // Each controller takes two worksheet columns; datum moves past them only after
                // both steps succeed and keeps its value on failure.
                datum = datum + 2;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the trend export description: one "temper" section with two items, both for
        /// address 255, where the true flag marks the setting item and false the measured item.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrenditem[] temperItems = { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (UInt16)255, true) , 
                                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)255, false) };

            Common.ExcelDraw.ExcelTrenditems[] items = { new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), temperItems) };
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, items);
            return group;
        }
        /// <summary>
        /// Draws the fixed frame for one controller in columns datum and datum+1; EPPlus GetAddress
        /// takes the row first, so row 4 holds the merged controller name, row 5 the merged
        /// "temper" header, row 6 the "setting" and "measure" labels, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT the records.
        /// </summary>
        void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            string cell;
            int bottom = 0;

            // Row 4 across columns datum to datum+1, merged into one cell.
            bottom = datum + 1;
            cell = ExcelCellBase.GetAddress(4, datum, 4, bottom);
            ws.Cells[cell].Merge = true;

            SetExcelText(ws, cell, 10f, "", true, ref excelFontColor, ref excelCellColor,
                         ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The same two-column span on row 5.
            bottom = datum;
            bottom++;
            cell = ExcelCellBase.GetAddress(5, datum, 5, bottom);
            ws.Cells[cell].Merge = true;

            SetExcelText(ws, cell, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                          ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            bottom = datum;

            // Row 6, left column: the setting label; bottom serves as a column index here.
            cell = ExcelCellBase.GetAddress(6, bottom);
            SetExcelText(ws, cell, 10f, "", false, ref excelFontColor, ref excelCellColor5,
                  ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Sets the width of column datum.
            ws.Column(bottom).Width = 6.63;

            // The pre-increment moves to column datum+1 for the measured label.
            cell = ExcelCellBase.GetAddress(6, ++bottom);

            SetExcelText(ws, cell, 10f, "", false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(bottom).Width = 6.63;
            bottom = datum + 1;

            // Thin border around the whole block, from row 4 to the last record row, across both
            // columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, bottom),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, bottom),
                                ExcelBorderStyle.Thin);

            bottom = datum + 1;
            cell = ExcelCellBase.GetAddress(5, datum, 5, bottom);

            // Row 5 gets thin top and bottom lines around the section header.
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            bottom = datum;
            bottom++;
            // Thin line under the label row.
            cell = ExcelCellBase.GetAddress(6, datum, 6, bottom);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted line on the right edge of the left column, from row 6 to the last record row,
            // separating setting from measured values.
            cell = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // The char result is widened back to int, so bottom again equals datum+1.
            bottom = Convert.ToChar(datum + 1);
            // Dotted lines go under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // record row gets none here, and the outer border from SetBorderAround covers its
            // bottom.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, bottom);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows for address 255: record i goes to row i+7, with guide in column
        /// datum and avg in column datum+1, under the setting and measure labels drawn by the
        /// layout method.
        /// </summary>
        void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            // A null worksheet or log leaves the sheet untouched and still counts as success in
            // ExcelPrintData.
            if (ws == null) return;
            if (logValues == null) return;

            int bottom;
            string cell = string.Empty;

            bottom = datum;
            bottom++;

            // A missing key or a null array also writes nothing, leaving only the empty frame.
            if (logValues.ContainsKey((UInt16)255))
            {
                LogValue[] plog = null;

                if (logValues.TryGetValue((UInt16)255, out plog))
                {
                    if (plog != null)
                    {
                        // plog must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter array throws, which ExcelPrintData turns into false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records with bSet false stay blank, so gaps in the log show as empty
                            // cells.
                            if (plog[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, plog[i].guide);

                                cell = ExcelCellBase.GetAddress(i + 7, bottom);
                                SetExcelText(ws, cell, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, plog[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #region 트랜드데이터 아이템 검사

        //트랜드 데이터 항목 탐색
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is replaced by the single trend item.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            // Always 1 here, matching the one index that GetTrendDataItemAddress resolves.
            return items.Count();
        }

        //트랜드 데이터 항목 주소 탐색
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is the answer for any index other than 0.
            UInt16 itemAddr = 0xFFFF;

            if (index == 0)
                itemAddr = 255;

            return itemAddr;
        }
        #endregion 트랜드데이터 아이템 검사

        #region 폴링 요청 패킷
        //폴링 요청 패킷
        public int GetPollingDataCount() { return -1; }
        /// <summary>
        /// This protocol supplies no polling packets: the count is -1 and every index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        #endregion 폴링 요청 패킷

        #region 패킷수신 체크
        /// <summary>
        /// Returns false whatever packet arrives.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion 패킷수신 체크

        #region 이력화면 출력 설정
        /* 이력 데이터를 화면/인쇄 출력하기 위한 사양의 데이터 */
        /* 이력 데이터를 저장시 필요 없는 데이터도 함께 저장하므로 화면에 출력하지 않는 데이터에 대한 정보를 제공 할 필요 */

        public int GetPrintPageWidth()
        {
            // Two columns of 50 each, matching the setting and measured columns that PrintLogData
            // draws.
            return 50 * 2;
        }

        /// <summary>
        /// Draws the header block, then the records: the name band starts at y 70 and is 30 high,
        /// "temper" takes 20, and the setting and measure labels another 20, so records begin at y
        /// 140.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            // The full width of 100 centres the controller name over both columns.
            int centerWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, centerWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Record drawing for address 255 starts under the labels, with PageNo passed on to
            // PrintLogDataItem.
            PrintLogDataItem(g, (UInt16)255, logValues, leftOffset, topOffset, true, PageNo);
        }
        #endregion 이력화면 출력 설정

        #region 상세화면
        //상세화면
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it ready to show.
            BaseDetailView view = new DV_UC1CycleSepDefrostMinV100(controller, controller.Name);
            view.InitializeUI();
            return view;
        }
        #endregion 상세화면

        #region 컨트롤러아이템
        //Controller Item으로 App 호출시 제공하는 항목..
        //App에서 받은 데이터를 통해 다시 Update를 호출 해 주기 때문에 초기 값만 넘겨주면 됨.
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" texts are placeholders on each of the four label/value lines until
            // UpdateUIForControllerItem fills them; the count 4 matches those four pairs.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID,
                // Controller 이름
                controller.Name,
                // 첫번째 라인
                Res2Str("temper") + " / " + Res2Str("setting"),
                // 온도 / 설정온도
                "-0℃ / -0℃",
                // 두번째 라인
                Res2Str("deviation"),
                "-0℃",
                // 세번째 라인
                Res2Str("high_temper"),
                "-0℃",
                // 네번째 라인
                Res2Str("low_temper"),
                "-0℃",
                // 항목수
                4, false, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // On a missing reply the item resets its own data; nothing is read from the
            // controller.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Two-byte scratch buffer for reassembling register words whose high byte comes first
            // in the packet.
            byte[] tempBuf = new byte[2];
            Int16 value;
            string strTemp = string.Empty;

            // The bytes are swapped because BitConverter reads little-endian order on a
            // little-endian host; e.g. packet[113]=0xFF and packet[114]=0x06 give 0xFF06, which is
            // -250, shown as "-25.0℃ / ".
            tempBuf[0] = packet[114];
            tempBuf[1] = packet[113];
            value = BitConverter.ToInt16(tempBuf, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", value * 0.1);

            tempBuf[0] = packet[4];
            tempBuf[1] = packet[3];
            value = BitConverter.ToInt16(tempBuf, 0);
            item.Value1Current += string.Format("{0:F1}℃", value * 0.1);

            tempBuf[0] = packet[6];
            tempBuf[1] = packet[5];
            value = BitConverter.ToInt16(tempBuf, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            //High temper
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);

            // -501 marks an unused high limit, as in GetControllingString for address 238; the
            // line is then hidden and carries the "unused" text.
            if (value == -501)
            {
                strTemp = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                // Otherwise tenths become degrees, e.g. 50 gives "5.0℃", and the line is shown.
                strTemp = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue3 = true;
            }

            item.Value3Current = strTemp;

            //Low temper
            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 237);

            // The same rule applies to the low limit at address 237.
            if (value == -501)
            {
                strTemp = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                strTemp = string.Format("{0:F1}℃", value * 0.1);
                item.IsShowValue4 = true;
            }

            item.Value4Current = strTemp;
            // The defrost flag is bit 1 (mask 0x02) of packet byte 92.
            item.IsDefrosting = (packet[92] & 0x02) > 0 ? true : false;
            // Run and warning states come from the controller object, not this packet, so they
            // reflect whatever its last checks set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Any processed packet marks the card as connected; NoReplyForControllerItem handles
            // the opposite case.
            item.IsConnected = true;
        }
        #endregion 컨트롤러아이템

        #region 평면도패널
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Hands all panel updating to the shared instance of FPP_UC1CycleSepV324001.
            FPP_UC1CycleSepV324001.Instance.UpdateFPP(panel, controller, packet);
        }
        //평면도패널
        public override FloorPlanPanel GetFloorPlanPanel()
        {
            // Returns a new panel object on every call.
            return new DefaultFloorPlanPanel2();
        }
        #endregion 평면도패널

        #region App 제어 Event
        //Run/Stop
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Targets register 244, the register CheckControllerIsRunning tests, and passes bRun
            // together with the "Run" and "Stop" texts to ChangeBit.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)244,
                      1, bRun, "Run", "Stop");
        }
        //시간설정
        public void SetClock(Controller controller)
        {
            DateTime currentTime = DateTime.Now;
            // Builds a function-code 16 write of seven registers starting at 246: hour, minute,
            // second, weekday 0 to 6, day, month, and the year minus 2000, so only the last two
            // digits of a 21st-century year are sent.
            byte[] frameAutoControlOff = GetFC16Packet(controller.ID, (UInt16)246,
                                                        new int[] { currentTime.Hour,currentTime.Minute,currentTime.Second,
                                                                    DayOfWeekToInt(currentTime.DayOfWeek),currentTime.Day,
                                                                    currentTime.Month,(currentTime.Year - 2000)});

            // A null frame from GetFC16Packet means nothing is queued.
            if (frameAutoControlOff == null) return;
            // The frame is handed to the manager together with its full length.
            XProtocolManager.Instance().SetCommandForController(controller, frameAutoControlOff, frameAutoControlOff.Length);
        }
        //시간설정 --> Sunday~Saturday 값을 0~6으로 변경
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            // Sunday maps to 0 and each following day adds one, up to Saturday at 6.
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
            }
            // Fallback for a value outside the seven defined days.
            return 0;
        }
        #endregion

        #region ICT 데이터
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            ICTData ict;

            // The measurement record is added only while the controller is connected.
            if(controller.IsConnected)
            {
                ict = new ICTData();
                // ES01 carries two readings with one decimal each: Val1 from recent_data[55], the
                // value that trend logging samples, and Val2 from recent_data[0]; e.g. raw 235
                // gives "23.5".
                ict.EQPCode = ICTData.EQPCODE.ES01;
                ict.EQPName = controller.Name;
                ict.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                ict.Val1 = string.Format("{0:F1}", controller.recent_data[55] * 0.1);
                ict.Val2 = string.Format("{0:F1}", controller.recent_data[0] * 0.1);
                // Local time in a fixed, sortable format with a 24-hour clock.
                ict.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // 설비타입에 따른 처리
                
                if (controller.additional_List.ContainsKey("stall_type"))
                    ict.StallTypeCode = (string)controller.additional_List["stall_type"];
                // Added only inside the connected branch.
                list.Add(ict);
            }

            // --- 상태

            ict = new ICTData();
            // The EC08 status record is added on every call, connected or not; its Val1 is "1"
            // only when the controller is both connected and running.
            ict.EQPCode = ICTData.EQPCODE.EC08;
            ict.EQPName = controller.Name;
            ict.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);

            //Run
            ict.Val1 = controller.IsConnected && controller.IsRunning ? "1" : "0";

            // Same timestamp format as the measurement record.
            ict.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // 설비타입에 따른 처리
            if (controller.additional_List.ContainsKey("stall_type"))
                ict.StallTypeCode = (string)controller.additional_List["stall_type"];
            // A connected controller yields two records per call and a disconnected one yields
            // one, with Val1 "0".
            list.Add(ict);
        }
        #endregion ICT 데이터

        #region 프로토콜 부가 데이터 관리

        public override void InitAdditionalData(Controller controller)
        {
            // Passes an empty string as the initial stall_type value.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" copies data; any other key is still written below, but with null.
            object v = null;
            switch (key)
            {
                case "stall_type":
                    v = data;
                    break;
            }

            // Overwrites an existing key or adds a new one, so repeated calls never throw on
            // duplicates.
            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = v;
            else
                controller.additional_List.Add(key, v);
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // A missing key skips straight to string.Empty.
            if (controller.additional_List.ContainsKey(key))
            {
                object v = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        // The stored object is cast to string, so a stored null returns null
                        // rather than the empty string.
                        return (string)v;
                }
            }
            // Reached for absent keys and for any key other than stall_type.
            return string.Empty;
        }

        #endregion 프로토콜 부가 데이터 관리
    }
}
