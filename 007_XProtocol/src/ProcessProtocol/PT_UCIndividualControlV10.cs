/*
 * Turns one controller model's raw register bytes into operator-facing results: change-log text, a
 * warning list, running and warning flags, list-row values, and min/avg/max trend statistics for
 * two temperatures and a humidity. Each trend channel is tied to the key 276, 277 or 280, and the
 * same keys are used by the trend summary, the Excel template, the Excel writer, the item-address
 * lookup and the printed log. Trend data must be collected by calling TrendDataLogging repeatedly
 * and then SummaryTrendData. SummaryTrendData reads the per-controller accumulators in
 * loggingDataForStatus and then clears them. Excel and print output draw one fixed-size block per
 * controller, and the caller's offset moves from block to block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using XProtocol;
using XProtocol.DetailView;
using System.Drawing;

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using XControls;



namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for a single controller model. Shared helpers such as Res2Str,
    /// SetExcelText, DrawTextWithRect, the Excel colour and font fields and
    /// DAILY_REPORT_TOTAL_RECORD_COUNT come from BaseProcessProtocolData.
    /// </summary>
    public class PT_UCIndividualControlV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that a thread that sees it as non-null also sees a fully
        /// constructed object during the double-checked lock in Instance.
        /// </summary>
        static private volatile PT_UCIndividualControlV10 _instance = null;
        static private object syncRoot = new object();

        /// <summary>
        /// Lazily creates the shared handler. The outer null test skips the lock once the handler
        /// exists. The inner test, taken under syncRoot, stops two racing threads from each
        /// creating a handler.
        /// </summary>
        public static PT_UCIndividualControlV10 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null) _instance = new PT_UCIndividualControlV10();
            return _instance;
        }
        /// <summary>
        /// Builds the log line for a setting write at a given register address. Each address group
        /// decodes the value in its own way, and an address not listed here returns the empty
        /// string. For example, address 200 with value 25.5 and unit "℃" gives the item name, the
        /// resource text for "changed", and then " : 25.5℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for unknown addresses and for enum values that no branch below matches,
            // so callers receive "" rather than null.
            string strContents = string.Empty;
            switch (address)
            {
                // Plain numeric settings: the value is printed as passed, followed by the unit,
                // with no scaling here.
                case 200: // new_rs1 input temp
                case 201: // new_rs2 input temp
                case 202: // new_p1 input temp
                case 203: // new_hd1 input temp
                case 204: // new_ld1 input temp
                case 205: // new_toe1 input temp
                case 212: // ai1
                case 213: // ai2
                case 227: // new_ave1
                case 228: // new_ave2
                case 229: // new_rs1_total
                case 230: // new_rs2_total
                case 238: // new_com1_run_time
                case 239: // new_com2_run_time
                case 240: // new_fan1_run_time
                case 241: // new_fan2_run_time
                case 244: // new_com1_target_time
                case 245: // new_com2_target_time
                case 246: // new_fan1_target_time
                case 247: // new_fan2_target_time
                case 257: // new_com1_resting_para
                case 258: // new_com2_resting_para
                case 259: // new_fan1_resting_para
                case 260: // new_fan2_resting_para
                case 261: // new_def_target_pul
                    strContents = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 means "off": it prints the "unused" resource text instead
                // of a number, and any other value is printed with its unit.
                case 206: // new_hd1_use
                case 207: // new_ld1_use
                case 208: // new_toe1_use
                case 209: // new_p1_use
                case 217: // rs1_vr1_c
                case 218: // rs1_vr2_c
                case 219: // rs1_all_cl
                case 220: // rs2_vr1_c
                case 221: // rs2_vr2_c
                case 222: // rs2_all_cl
                case 223: // rs_dp2_open
                case 224: // rs2_bywps_open
                case 225: // rs1_bywps_open
                case 226: // rs_ho_value
                case 231: // AI3, AI4 사용유무
                case 253: // ai3
                case 254: // ai4
                    // Exact comparison on a double is used. It only matches when the caller passes
                    // exactly 0.
                    if (value == 0)
                        strContents = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strContents = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these four addresses the "unused" marker is -100, not 0. A value of 0 is
                // printed as a real reading.
                case 232: // sn1_use
                case 233: // sn2_use
                case 234: // sn3_use
                case 235: // sn4_use
                    if (value == -100)
                        strContents = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strContents = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only 0 maps to the fixed LP label. Every other value falls through to the
                // numeric format.
                case 210: // P_HP_LP
                    if (value == 0)
                        strContents = string.Format("{0} 변경 : LP", itemName);
                    else
                        strContents = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Three-way mode selector with fixed Korean labels for 0, 1 and 2. Any other value
                // leaves the result empty.
                case 211: // ho_scr_use
                    if (value == 0)
                        strContents = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1)
                        strContents = string.Format("{0} 변경 : 자동", itemName);
                    else if (value == 2)
                        strContents = string.Format("{0} 변경 : 교번", itemName);
                    break;
                // Control-mode selector for values 0 to 3. Value 3 is the same mode number that
                // SummaryTrendData and UpdateUIForControllerItem test when they switch to a
                // separate second setpoint.
                case 215:
                    if (value == 0)
                        strContents = string.Format("{0} 변경 : 동시제어", itemName);
                    else if (value == 1)
                        strContents = string.Format("{0} 변경 : 1스텝", itemName);
                    else if (value == 2)
                        strContents = string.Format("{0} 변경 : 2스텝", itemName);
                    else if (value == 3)
                        strContents = string.Format("{0} 변경 : 개별제어", itemName);
                    break;
                // 0 uses the "unused" resource text, and 1 to 3 use fixed Korean labels. Values
                // above 3 give an empty string.
                case 236: // rs1_hd_use
                case 237: // rs2_hd_use
                    if (value == 0)
                        strContents = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strContents = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 2)
                        strContents = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 3)
                        strContents = string.Format("{0} 변경 : 핫가스", itemName);
                    break;
                // Sensor-type selector: 0 prints NTC and any other value prints PT.
                case 242: // temp_ntc_pt
                case 243: // hum_ntc_pt
                    if (value == 0)
                        strContents = string.Format("{0} 변경 : NTC", itemName);
                    else
                        strContents = string.Format("{0} 변경 : PT", itemName);
                    break;
                // Two-way selector: 0 gives the first fixed label and every non-zero value gives
                // the second.
                case 255: // com1_com2_def_target
                    if (value == 0)
                        strContents = string.Format("{0} 변경 : 순차교번", itemName);
                    else
                        strContents = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
                // On/off setting shown with the "unused" and "used" resource texts rather than a
                // number.
                case 256: // eco_control
                    if (value == 0)
                        strContents = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strContents = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return strContents;
        }
        /// <summary>
        /// Fills items with one entry per set warning bit and returns how many were added. It
        /// returns -1 only when items is null. data must hold at least 133 bytes, because bytes
        /// 129, 130 and 132 are indexed without a length check.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // The dictionary is cleared before filling, so entries left by a previous call never
            // remain.
            if (items == null) return (-1);
            items.Clear();

            // Keys follow the bit position: byte 130 gives keys 0 to 7, byte 129 gives 8 to 15,
            // and byte 132 gives 16 to 21. Bit 3 of bytes 130 and 129 is not tested, so keys 3 and
            // 11 never appear. Example: data[130] = 0x22 sets bits 1 and 5, which adds keys 1 and
            // 5.
            UInt16 address = 130;
            if ((data[address] & (1 << 0)) > 0) items.Add(0, "팬1");
            if ((data[address] & (1 << 1)) > 0) items.Add(1, "콤프1");
            if ((data[address] & (1 << 2)) > 0) items.Add(2, "저압1");
            if ((data[address] & (1 << 4)) > 0) items.Add(4, "저압1불안정");
            if ((data[address] & (1 << 5)) > 0) items.Add(5, "제상1");
            if ((data[address] & (1 << 6)) > 0) items.Add(6, "저온1");
            if ((data[address] & (1 << 7)) > 0) items.Add(7, "고온1");
            address = 129;
            if ((data[address] & (1 << 0)) > 0) items.Add(8, "팬2");
            if ((data[address] & (1 << 1)) > 0) items.Add(9, "콤프2");
            if ((data[address] & (1 << 2)) > 0) items.Add(10, "저압2");
            if ((data[address] & (1 << 4)) > 0) items.Add(12, "저압2불안정");
            if ((data[address] & (1 << 5)) > 0) items.Add(13, "제상2");
            if ((data[address] & (1 << 6)) > 0) items.Add(14, "저온2");
            if ((data[address] & (1 << 7)) > 0) items.Add(15, "고온2");
            address = 132;
            if ((data[address] & (1 << 0)) > 0) items.Add(16, "AI1센서");
            if ((data[address] & (1 << 1)) > 0) items.Add(17, "AI2센서");
            if ((data[address] & (1 << 2)) > 0) items.Add(18, "AI3센서");
            if ((data[address] & (1 << 3)) > 0) items.Add(19, "AI4센서");
            // Bit 4 of byte 132 is the only label in this method taken from the resource table.
            // The others are fixed Korean text.
            if ((data[address] & (1 << 4)) > 0) items.Add(20, Res2Str("humidify"));
            if ((data[address] & (1 << 5)) > 0) items.Add(21, "가습센서");
            // Counts the entries added above. With the example 0x22 and the other two bytes zero,
            // this returns 2.
            int cnt = items.Count();
            return (cnt);
        }
        /// <summary>
        /// Running state is bit 0 of byte 128. All other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[128] & (1 << 0)) > 0) return true;
            return false;
        }
        /// <summary>
        /// Any non-zero bit in bytes 129, 130 or 132 counts as a warning. That includes bit 3 of
        /// bytes 129 and 130, for which CheckWarningData adds no item, so this can return true
        /// while that list is empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[130] > 0) || (data[129] > 0) || (data[132] > 0)) return true;
            return false;
        }
        /// <summary>
        /// Adds one sample to each of the three accumulators in loggingDataForStatus: channel 0 for
        /// the first temperature, 1 for the second temperature and 2 for humidity. It is meant to
        /// be called repeatedly between summaries, because SummaryTrendData reads and then resets
        /// these totals.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {

            double value = 0;

            // recent_data[42] chooses which register feeds channel 0. Zero selects
            // recent_data[76], and any other value selects recent_data[78].
            if (controller.recent_data[42] == 0)
            {
                // Raw registers hold tenths, so a raw 253 is stored as 25.3.
                value = (controller.recent_data[76] * 0.1);

                // The first sample after a reset seeds max, min and sum directly. Later samples
                // widen max and min and add to sum. Example: 25.0, 26.0 and 24.5 leave max 26.0,
                // min 24.5, sum 75.5 and count 3.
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
                controller.loggingDataForStatus[0].count++;
            }
            else
            {
                // Same accumulation as the branch above, only reading recent_data[78], so both
                // sources share one running statistic in channel 0.
                value = (controller.recent_data[78] * 0.1);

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
                controller.loggingDataForStatus[0].count++;
            }

            // Channel 1 uses the same selector pattern: recent_data[43] chooses between
            // recent_data[77] and recent_data[79].
            if (controller.recent_data[43] == 0)
            {
                value = (controller.recent_data[77] * 0.1);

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
            else
            {
                value = (controller.recent_data[79] * 0.1);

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


            // Humidity has no selector and always comes from recent_data[80], scaled by 0.1.
            value = (controller.recent_data[80] * 0.1);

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
        /// <summary>
        /// Turns the accumulated samples into one trend item per channel, then resets the
        /// accumulators and restarts the logging period. A channel with a count of 0 is skipped, so
        /// the returned object can hold fewer than three items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;



            TrendLogItems tli = new TrendLogItems(controller);

            // Each field is rounded to one decimal with Math.Round's default midpoint-to-even
            // rule. The current setpoint comes from recent_data, scaled by 0.1.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum divided by count. Example: 75.5 / 3 = 25.1666…, which rounds to
                // 25.2.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(276, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);


                // When mode register recent_data[15] equals 3, channel 1 takes its setpoint from
                // recent_data[1]. Any other mode reuses channel 0's setpoint, recent_data[0].
                if (controller.recent_data[15] == 3) //개별제어일 경우가 있음음으로 이렇게 하드코딩함
                    tli.AddTrendItem(277, max, avg, min, controller.recent_data[1] * 0.1, true);
                else
                    tli.AddTrendItem(277, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(280, max, avg, min, controller.recent_data[4] * 0.1, true);
            }

            // The reset comes after all three channels are read. Moving it earlier would make
            // every channel look empty and produce no items.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Writes one controller's daily block at offset datum and advances datum by 6 for the next
        /// block. The six columns datum to datum+5 hold the layout.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout is drawn before the values, because the layout sets borders and header
                // cells that the value writer does not touch.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Reached only if both writers succeed. On any exception the method returns false
                // and datum is not advanced, so the next block would reuse the same offset.
                datum += 6;
            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// Describes the export groups: one per channel, each with a setting column and a measured
        /// column. The same keys 276, 277 and 280 are used so the exporter can match logged values;
        /// true marks the setting entry and false the measured one.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelTrendGroup etg;
            ExcelTrenditems[] citemsList = new ExcelTrenditems[3];

            citemsList[0] = new ExcelTrenditems("1호기 온도",
                                                    new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 276, true),
                                                                      new ExcelTrenditem(Res2Str("measure"), 276, false)
                                                                                            });
            citemsList[1] = new ExcelTrenditems("2호기 온도",
                                                    new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 277, true),
                                                                      new ExcelTrenditem(Res2Str("measure"), 277, false)
                                                                                            });

            citemsList[2] = new ExcelTrenditems(Res2Str("humi"),
                                                    new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"), 280, true),
                                                                      new ExcelTrenditem(Res2Str("measure"), 280, false)
                                                                                            });

            etg = new ExcelTrendGroup(groupName, citemsList);
            return etg;
        }

        /// <summary>
        /// EPPlus's GetAddress takes row before column, so in this method datum and the local named
        /// row are column indexes and the numbers 4 to 6 are worksheet rows. Row 4 holds the
        /// controller name merged across six columns, row 5 holds three two-column channel headers,
        /// row 6 holds the setting and measured labels, and rows 7 onward hold the records.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            string address = string.Empty;
            int col = 0;
            int row;

            // Merges row 4 from column datum to datum+5 for the controller name.
            row = datum + 5; address = ExcelCellBase.GetAddress(4, datum, 4, row); ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        controllerName);
            row = datum;
            // Pre-increments inside the GetAddress calls move one column at a time. This header
            // merges columns datum and datum+1, and the next two take datum+2 to datum+3 and
            // datum+4 to datum+5.
            col = 5; address = ExcelCellBase.GetAddress(col, row, col, ++row); ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        "1호기 온도");


            col = 5; address = ExcelCellBase.GetAddress(col, ++row, col, ++row); ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        "2호기 온도");


            col = 5; address = ExcelCellBase.GetAddress(col, ++row, col, ++row); ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("humi"));

            // Resets to the block's first column and labels row 6 with setting and measured in
            // turn, across columns datum to datum+5.
            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("setting"));
            // row holds a column index here, so this sets the width of the column that was just
            // labelled.
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6,
                                          ExcelHorizontalAlignment.CenterContinuous,
                                        ExcelVerticalAlignment.Center,
                                        Res2Str("measure"));
            ws.Column(row).Width = 6.63;



            // Passes the four corners of the whole block, rows 4 to
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+5, to the shared
            // outer-border helper.
            row = datum + 5;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                ExcelBorderStyle.Thin);

            row = datum + 5;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 5;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left borders on columns datum+1, datum+3 and datum+5, from row 6 down to the
            // last record row, separate setting from measured inside each channel pair.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left borders on columns datum+2 and datum+4, starting at row 5, separate the
            // three channel pairs including their headers.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 5;

            // Dotted bottom borders between record rows 7 onward. The last record row is skipped
            // because the outer border already closes it.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row); ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills record rows with logged values, using the same transposed row and column order as
        /// the layout. For each channel, record i goes to row i+7, with guide in the pair's first
        /// column and avg in its second. Records whose bSet is false are left blank.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            string address = string.Empty;
            int row;


            // row is a column index here: datum+1, the measured column of the first pair.
            row = datum;
            row++;
            LogValue[] logValuesForMonth;

            if (logValues.ContainsKey(276))
            {
                logValuesForMonth = null;
                if (logValues.TryGetValue(276, out logValuesForMonth))
                {
                    if (logValuesForMonth != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries,
                        // because indexing is not bounded by the array length.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValuesForMonth[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                              ExcelHorizontalAlignment.CenterContinuous,
                                                           ExcelVerticalAlignment.Center,
                                                            logValuesForMonth[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                              ExcelHorizontalAlignment.CenterContinuous,
                                                           ExcelVerticalAlignment.Center,
                                                            logValuesForMonth[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a local copy, so stepping it by 2 moves to the next pair without changing
            // the caller's offset. ExcelPrintData advances that offset on its own.
            datum += 2;
            row = datum;
            row++;

            if (logValues.ContainsKey(277))
            {
                logValuesForMonth = null;
                if (logValues.TryGetValue(277, out logValuesForMonth))
                {
                    if (logValuesForMonth != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValuesForMonth[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                              ExcelHorizontalAlignment.CenterContinuous,
                                                           ExcelVerticalAlignment.Center,
                                                            logValuesForMonth[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                              ExcelHorizontalAlignment.CenterContinuous,
                                                           ExcelVerticalAlignment.Center,
                                                            logValuesForMonth[i].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            row = datum;
            row++;

            if (logValues.ContainsKey(280))
            {
                logValuesForMonth = null;
                if (logValues.TryGetValue(280, out logValuesForMonth))
                {
                    if (logValuesForMonth != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValuesForMonth[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                              ExcelHorizontalAlignment.CenterContinuous,
                                                           ExcelVerticalAlignment.Center,
                                                            logValuesForMonth[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                                              ExcelHorizontalAlignment.CenterContinuous,
                                                           ExcelVerticalAlignment.Center,
                                                            logValuesForMonth[i].avg);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the three trend labels in the order that GetTrendDataItemAddress maps by index,
        /// or -1 when items is null. The list is cleared first, so the result is always 3
        /// otherwise.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return (-1);
            items.Clear();
            items.Add("1호기 온도");
            items.Add("2호기 온도");
            items.Add(Res2Str("humi"));
            int cnt = items.Count();
            return (cnt);
        }
        /// <summary>
        /// Maps index 0, 1 and 2 to keys 276, 277 and 280. Any other index returns UInt16.MaxValue
        /// as a no-match value.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = UInt16.MaxValue;
            if (index == 0) address = 276;
            else if (index == 1) address = 277;
            else if (index == 2) address = 280;

            return address;
        }
        /// <summary>
        /// This handler supplies no polling frames: the count is -1, the frame is null, and
        /// received packets are not accepted.
        /// </summary>
        public int GetPollingDataCount()
        {
            return (-1);
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return (null);
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        /// <summary>
        /// Width in drawing units that PrintLogData splits into six equal columns of 50 each.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }
        /// <summary>
        /// Draws one controller column: the name at y 70 (height 30), the three channel headers at
        /// y 100, each 100 wide, the setting and measured labels at y 120, each 50 wide, and then
        /// the per-channel rows from y 140. PrintLogDataItem draws each channel's values at its
        /// left edge.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int height = 70;
            int Width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, height, Width, 30, mSFAlignmentCenter);
            height += 30;

            // Integer division: 300 / 6 = 50. A page width not divisible by 6 would leave unused
            // space on the right.
            int twidth = Width / 6;
            int temp_left = leftOffset;
            DrawTextWithRect("1호기온도", g, mNormalFont, temp_left, height, twidth * 2, 20, mSFAlignmentCenter);
            temp_left += twidth * 2;
            DrawTextWithRect("2호기온도", g, mNormalFont, temp_left, height, twidth * 2, 20, mSFAlignmentCenter);
            temp_left += twidth * 2;
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, temp_left, height, twidth * 2, 20, mSFAlignmentCenter);
            height += 20;

            twidth = Width / 6;
            temp_left = leftOffset;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, temp_left, height, twidth, 20, mSFAlignmentCenter);
            temp_left += twidth;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, temp_left, height, twidth, 20, mSFAlignmentCenter);
            temp_left += twidth;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, temp_left, height, twidth, 20, mSFAlignmentCenter);
            temp_left += twidth;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, temp_left, height, twidth, 20, mSFAlignmentCenter);

            temp_left += twidth;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, temp_left, height, twidth, 20, mSFAlignmentCenter);
            temp_left += twidth;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, temp_left, height, twidth, 20, mSFAlignmentCenter);
            height += 20;

            int temp_top = height;


            // With the flag true, each channel shifts the left edge by two sub-columns, 100 units.
            // A false flag would shift it by only 50.
            bool hum_checked = true;
            PrintLogDataItem(g, 276, logValues, leftOffset, height, hum_checked, PageNo);
            leftOffset += ((hum_checked ? twidth * 2 : twidth));
            hum_checked = true;
            PrintLogDataItem(g, 277, logValues, leftOffset, height, hum_checked, PageNo);
            leftOffset += ((hum_checked ? twidth * 2 : twidth));
            hum_checked = true;
            PrintLogDataItem(g, 280, logValues, leftOffset, height, hum_checked, PageNo);
            //습도


        }
        //팩토리 메소드 
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The view's UI is initialised before it is returned, so callers receive a view that
            // is ready to show.
            DetailView.BaseDetailView control = new DetailView.DV_UCIndividualControlV10(controller, controller.Name);
            control.InitializeUI();
            return (control);
        }

        /// <summary>
        /// Creates the list row with "-0" placeholder readings, which stay until the first
        /// UpdateUIForControllerItem call replaces them.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem itemObj = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "1호기 온도", "-0℃", "2호기 온도", "-0℃",
                                                        Res2Str("humi"), "-0%", "", "", 3, false, false, false);
            return itemObj;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Decodes 16-bit signed readings from the packet with the high byte first, scaled by 0.1.
        /// vals[1] receives the lower packet index. On a little-endian host, bytes 0x00 0xFB give
        /// 251 and "25.1℃", and 0xFF 0x9C give -100 and "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] vals = new byte[2];
            Int16 inletTemper = 0;

            // packet[88] chooses which byte pair feeds the first temperature: zero selects bytes
            // 155 and 156, and any other value selects 159 and 160.
            if (packet[88] == 0)
            {
                vals[0] = packet[156];
                vals[1] = packet[155];
                inletTemper = BitConverter.ToInt16(vals, 0);
                item.Value1Current = string.Format("{0:F1}℃", inletTemper * 0.1);
            }
            else
            {
                vals[0] = packet[160];
                vals[1] = packet[159];
                inletTemper = BitConverter.ToInt16(vals, 0);
                item.Value1Current = string.Format("{0:F1}℃", inletTemper * 0.1);
            }

            // Mode 3 shows the second temperature. Its source pair is chosen by packet[90] in the
            // same way as the first: bytes 157 and 158, or 161 and 162.
            if (packet[34] == 3) //개별
            {
                item.Value1Name = "1호기 온도";
                item.IsShowValue2 = true;

                if (packet[90] == 0)
                {
                    vals[0] = packet[158];
                    vals[1] = packet[157];
                    inletTemper = BitConverter.ToInt16(vals, 0);
                    item.Value2Current = string.Format("{0:F1}℃", inletTemper * 0.1);
                }
                else
                {
                    vals[0] = packet[162];
                    vals[1] = packet[161];
                    inletTemper = BitConverter.ToInt16(vals, 0);
                    item.Value2Current = string.Format("{0:F1}℃", inletTemper * 0.1);
                }
            }
            else
            {
                // In every other mode the first value gets a generic temperature label and the
                // second value is hidden. Value2Current is not updated in this case.
                item.Value1Name = Res2Str("temper");
                item.IsShowValue2 = false;
            }

            // Humidity always comes from bytes 163 and 164, scaled by 0.1 and shown with a percent
            // sign.
            vals[0] = packet[164];
            vals[1] = packet[163];
            inletTemper = BitConverter.ToInt16(vals, 0);
            item.Value3Current = string.Format("{0:F1}%", inletTemper * 0.1);

            // Running and warning flags are copied from the controller object, not decoded from
            // this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            
            // Floor-plan drawing is handled entirely by the shared panel handler for this model.
            FPP_UCINDIVIDUALV100001.Instance.UpdateFPP(panel, controller, packet);
            
        }
        /// <summary>
        /// Start and stop are sent as a bit change at address 262 through the protocol manager.
        /// bRun chooses the state, and "Run"/"Stop" are the labels passed with it.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 262, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
            //아날로그형식에 시간설정을 하는 프로토콜이 없음음
        }
    }
}
