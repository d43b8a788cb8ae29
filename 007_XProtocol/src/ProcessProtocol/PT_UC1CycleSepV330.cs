/*
 * Implements the protocol behaviour of one controller type through a single shared instance. It
 * turns changed register values into readable change messages and decodes alarm and running bits
 * from the registers at addresses 244 and 245. It collects and summarizes one trend value and lays
 * that value out in Excel sheets and printed pages under trend address 255. It fills list-view
 * items and floor-plan panels from raw reply packets and exports ICT records. The trend path
 * depends on call order: TrendDataLogging adds samples to logging slot 0, and SummaryTrendData
 * reduces them and clears the buffer, so each summary covers only the samples taken since the
 * previous summary.
 */
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;



namespace XProtocol.ProcessProtocol
{
    class PT_UC1CycleSepV330 : BaseProcessProtocolData, IProcessProtocolData
    {

        #region Singletone
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference outside the lock also sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_UC1CycleSepV330 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from
        /// creating two instances.
        /// </summary>
        public static PT_UC1CycleSepV330 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC1CycleSepV330();
                }
            }

            return _instance;
        }
        #endregion

        /// <summary>
        /// Builds the log message for a register write by switching on the register address and,
        /// for enumerated registers, on the written value. Any address not listed, or an enumerated
        /// value with no branch, returns an empty string. For example, address 266 with value 1
        /// gives the item name, the "changed" text, then "64" followed by the "count" text.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = string.Empty;
            switch (address)
            {
                // 0.1℃
                case 200:
                
                // These addresses show the value as-is with its unit and no special cases, so 0 is
                // printed as a number here, not as "unused".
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
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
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
                    // For this group 0 means the function is off and prints the "unused" text. Any
                    // other value, including negatives, prints the number with its unit.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 운전방식
                case 205:
                    // Only 0, 1 and 2 are mapped. A value such as 3 falls through every branch and
                    // leaves retStr empty.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                // LP/OP
                case 210:
                    // Two sentinels come before the numeric case: 0 prints "unused" and -1 prints
                    // the literal LP. Everything else prints as a number with its unit, so 5 with
                    // unit ℃ becomes "... : 5℃".
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -1 )
                        retStr = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // OP 방식
                case 211:
                    // Here 0 maps to the "defrost" text and 1 to the literal OP. There is no
                    // fallback branch.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost"));
                    else if (value == 1 )
                        retStr = string.Format("{0} {1} : OP", itemName, Res2Str("changed"));
                    break;
                // RP/Supercooling
                case 212:
                    // A two-way switch on 0 and 1. Other values give an empty message.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                // INT/DOOR
                case 213:
                    // 0 prints the literal INT, while 1 and 2 use localized text.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : INT", itemName, Res2Str("changed"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 2)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                // 제상제어(Cycle/시간/온도 or 온도 복합)
                case 224:
                    // The four values 0 to 3 select the defrost method text. Other values give an
                    // empty message.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                // 종료제어(Cycle/온도/복합/압력/재압력복합)
                case 225:
                    // Seven values, 0 to 6, each select a termination-mode text. "time" and
                    // "time_temp" are also used by address 226 below.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    else if (value == 3)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else if (value == 4)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 5)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 6)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;
                // 강제종료(시간,온도,복합)
                case 226:
                    // Same texts as address 225 but numbered differently: here 0 is "time", where
                    // under 225 0 is "cycle".
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;
                // 파일럿1 사용
                case 229:
                    // A plain on/off flag: 0 is "unused" and 1 is "used".
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 압기/팬
                case 237:
                // Both addresses treat -51 as "unused". The same test and value are used when
                // these two registers are shown in UpdateUIForControllerItem.
                case 238:
                    // value is a double, so this exact comparison only matches when the caller
                    // passes exactly -51.
                    if(value == -51)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 스탈제어방식
                case 265:
                    // 0 selects stopping the whole system and 1 selects stopping individually.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop_whole_system"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_stop"));
                    break;
                // 보낼 화면수
                case 266:
                    // The stored code is not the count itself: codes 0, 1 and 2 print 32, 64 and
                    // 128 before the "count" text.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : 32{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : 64{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    else if (value == 2)
                        retStr = string.Format("{0} {1} : 128{2}", itemName, Res2Str("changed"), Res2Str("count"));
                    break;
                // 팬 제어 방식
                case 278:
                    // Uses the same "door" and "dp_fan" texts as address 213 values 1 and 2, but
                    // numbered from 0.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                // 운전/정지
                case 279:
                    // 0 means stop and 1 means run. Other values give an empty message.
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("stop"));
                    else if (value == 1)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were found, or -1 when
        /// items is null. Clearing first means the fixed keys 0 to 14 can never collide on Add. For
        /// example, if the second byte is 0x05 and the first byte is 0, keys 0 and 2 are added and
        /// the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            // The converter maps the register address to a byte offset in data. The register's two
            // bytes are read separately as data[pos] and data[pos + 1], and data must reach at
            // least pos + 1.
            int pos = CalAddress.mGetConverterAddressPos(245);
            //245번지 전면경보 상태
            if ((data[pos + 1] & 0x00000001) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            // Bits 0 to 7 of data[pos + 1] map one-to-one to keys 0 to 7.
            if ((data[pos + 1] & 0x00000002) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[pos + 1] & 0x00000004) > 0)
                items.Add(2, Res2Str("lp_alarm"));
            if ((data[pos + 1] & 0x00000008) > 0)
                items.Add(3, Res2Str("hp_alarm"));
            if ((data[pos + 1] & 0x00000010) > 0)
                items.Add(4, Res2Str("op_alarm"));
            if ((data[pos + 1] & 0x00000020) > 0)
                items.Add(5, Res2Str("alarm_rp"));
            if ((data[pos + 1] & 0x00000040) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[pos + 1] & 0x00000080) > 0)
                items.Add(7, Res2Str("int_alarm"));
            //244번지 운전 정지 상태 및 2차 경보 상태
            if ((data[pos] & 0x00000001) > 0)
                items.Add(8, Res2Str("defrost_alarm"));
            // Bits 0 to 6 of data[pos] map to keys 8 to 14. Bit 7 of this byte is not turned into
            // an item.
            if ((data[pos] & 0x00000002) > 0)
                items.Add(9, Res2Str("indoor_temp_sensor_alarm"));
            if ((data[pos] & 0x00000004) > 0)
                items.Add(10, Res2Str("defrost_temper_sensor_alarm"));
            if ((data[pos] & 0x00000008) > 0)
                items.Add(11, Res2Str("alarm_high_temper"));
            if ((data[pos] & 0x00000010) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[pos] & 0x00000020) > 0)
                items.Add(13, Res2Str("lp_unstable"));
            if ((data[pos] & 0x00000040) > 0)
                items.Add(14, Res2Str("dp_fan"));

            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of the second byte, data[pos + 1], of register 244. Any other bit in
        /// that register is ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            //244번지 운전 정지 상태 및 2차 경보 상태
            int pos = CalAddress.mGetConverterAddressPos(244);
            if ((data[pos + 1] & 0x00000001) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Reports a warning if any bit in either byte of register 245 is set. This is coarser
            // than CheckWarningData, which names only specific bits.
            int pos = CalAddress.mGetConverterAddressPos(245);
            //244번지 운전 정지 상태 및 2차 경보 상태
            //245번지 전면경보 상태
            if (data[pos] > 0 || data[pos + 1] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to logging slot 0. The sample is recent_data[55] scaled by 0.1, the same
        /// scaled value ExportICTData sends as Val1.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val = controller.recent_data[55] * 0.1;

            // The first sample since the buffer was cleared seeds max, min and sum. Without this,
            // the previous or default max and min would mix into the new period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;

                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;

                controller.loggingDataForStatus[0].sum += val;
            }

            // count is raised on every call, including the seeding one, so sum / count in
            // SummaryTrendData averages over all samples.
            controller.loggingDataForStatus[0].count += 1;
        }

        /// <summary>
        /// Reduces the samples in slot 0 to rounded max, min and average, records them under
        /// address 255 with the current scaled recent_data[0], then always clears the buffer and
        /// restarts the logging period. If no samples were taken, the returned item list stays
        /// empty but the period is still reset.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems ret = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // For example, samples 20.0, 22.0 and 21.5 give sum 63.5 and count 3, so the
                // average is 21.1666…, which rounds to 21.2.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                ret.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // Resetting here, and not in TrendDataLogging, is what limits each summary to the
            // samples taken since the last summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return ret;
        }

        /// <summary>
        /// Draws the layout and then the data starting at column datum. On success it moves datum
        /// forward by two columns for the next controller. Any exception returns false with datum
        /// unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForUC1CycleSepV30Daily(worksheet, datum, log);
                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes one trend group for this controller with a single "temper" block. Both its
        /// "setting" and "measure" items point to address 255, and they differ only by the boolean
        /// flag.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
                new ExcelDraw.ExcelTrenditems[] 
                { new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                    new ExcelDraw.ExcelTrenditem[] {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 255, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 255, false)})
                });

            return trendGroup;
        }

        /// <summary>
        /// In EPPlus's GetAddress the arguments are (row, column), so datum is a column index and
        /// this method fills the two columns datum and datum + 1 of the header rows 4 to 6. The
        /// local named row actually holds a column number throughout.
        /// </summary>
        private void ExcelBaseLayoutForUC1CycleSepV25Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = String.Empty;


            // Validation Date (Base Layout)
            row = datum + 1;
            // Row 4, merged across both columns, carries the controller name in bold.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true,
                    ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    controllerName);

            // Validation Date (Base Layout)
            row = datum;
            row += 1;
            // Row 5, merged across both columns, carries the "temper" heading.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false,
                    ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    Res2Str("temper"));

            // Validation Date (Base Layout)
            row = datum;
            // Row 6 splits into "setting" in column datum and "measure" in column datum + 1. Each
            // column is set to width 6.63.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 10.0f, "", false,
                    ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            row += 1;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 10.0f, "", false,
                    ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Line
            row = datum + 1;
            // Draws a thin outline from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across both columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 1;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A medium right border runs down column datum from row 6 to the last data row,
            // separating the setting column from the measure column.
            address = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            // Converting datum + 1 to a char and passing it back to GetAddress turns it into an
            // int again, so colPos is simply column datum + 1.
            char colPos = (Convert.ToChar(datum + 1));
            // Runs DAILY_REPORT_TOTAL_RECORD_COUNT - 1 times, giving medium bottom borders on rows
            // 7 up to 5 + that count.
            for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; j++)
            {
                address = ExcelCellBase.GetAddress(7 + j, datum, 7 + j, colPos);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;
            }
        }

        /// <summary>
        /// Writes the address 255 log into the data rows. Record j goes to row 7 + j: its guide
        /// value in column datum and its average in column datum + 1. A null sheet, a null log, or
        /// a missing or null entry writes nothing.
        /// </summary>
        private void ExcelPrintDataForUC1CycleSepV30Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int dataline;
            string address = String.Empty;

            // Validation Date (Base Layout)
            dataline = datum;
            dataline += 1;

            // Draw Data
            if (logValues.ContainsKey(255))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(255, out val))
                {
                    if (val != null)
                    {
                        // Assumes the array holds at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries. Entries whose bSet is false leave their cells blank.
                        for (int j = 0; j < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (val[j].bSet)
                            {
                                address = ExcelCellBase.GetAddress(7 + j, datum);
                                SetExcelText(ws, address, 8.0f, "", false,
                                        ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                        val[j].guide);

                                address = ExcelCellBase.GetAddress(7 + j, dataline);
                                SetExcelText(ws, address, 8.0f, "", false,
                                        ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                        val[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exposes exactly one trend series. Its index 0 pairs with address 255 in
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            return items.Count();
        }

        /// <summary>
        /// Index 0 maps to 255. Every other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xFFFF;
            if (index == 0) addr = 255;
            return addr;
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

        public int GetPrintPageWidth()
        {
            return 100;
        }

        /// <summary>
        /// Prints the controller's block in a 100-unit-wide column. Heights stack as 70 + 30 (name)
        /// + 20 ("temper") + 20 (setting and measure headings), so the address 255 values start at
        /// top = 140. The two 50-wide headings together fill the page width returned by
        /// GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Temper
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            PrintLogDataItem(g, 255, logValues, leftOffset, top, true, PageNo);
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before returning, so callers receive a view that is ready to
            // show.
            BaseDetailView detailView = new DV_UC1CycleSepV330(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Creates the list-view item with four label and value pairs holding placeholder "-0℃"
        /// texts. All state flags start false until UpdateUIForControllerItem runs on a reply
        /// packet.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID,  // 통신부번, 컨트롤러 번호
                                                        controller.Name,    //이름
                                                        string.Format("{0} / {1}", Res2Str("temper"), Res2Str("setting")), //라벨1
                                                        "-0℃ / -0℃",    //값1
                                                        Res2Str("deviation"), //라벨2
                                                        "-0℃",    //값2
                                                        Res2Str("high_temper"), //라벨3
                                                        "-0℃",    //값3
                                                        Res2Str("low_temper"), //라벨4
                                                        "-0℃",     //값4
                                                        4,      // 라벨갯수
                                                        false,  // 아이템 보이기
                                                        false,  //결선
                                                        false,  // 운전
                                                        false); // 경보
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from a reply packet. Each 16-bit value sits high byte first at
        /// packet[2 + n] and packet[3 + n], so the bytes are swapped into tempData before
        /// BitConverter reads them on a little-endian host. For example, bytes 0x00 and 0xE6 become
        /// 230, shown as "23.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempData = new byte[2];
            Int16 value;
            string valueStr = string.Empty;

            // Value1 joins two registers, the word at offset 111 and then the word at offset 1, as
            // "a℃ / b℃", each scaled by 0.1.
            tempData[0] = packet[3 + 111];
            tempData[1] = packet[2 + 111];
            value = BitConverter.ToInt16(tempData, 0);
            item.Value1Current = string.Format("{0:F1}℃ / ", value * 0.1);
            tempData[0] = packet[3 + 1];
            tempData[1] = packet[2 + 1];
            value = BitConverter.ToInt16(tempData, 0);
            item.Value1Current += string.Format("{0:F1}℃", value * 0.1);

            tempData[0] = packet[3 + 3];
            tempData[1] = packet[2 + 3];
            value = BitConverter.ToInt16(tempData, 0);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);

            // Values 3 and 4 are read through the address converter and printed without the 0.1
            // scale. -51 hides the value and shows "unused", matching GetControllingString for
            // addresses 237 and 238.
            value = CalAddress.mGetConverterAddrToInt16(packet, 238);
            if (value == -51)
            {
                valueStr = Res2Str("unused");
                item.IsShowValue3 = false;
            }
            else
            {
                valueStr = string.Format("{0}℃", value);
                item.IsShowValue3 = true;
            }
            item.Value3Current = valueStr;

            value = CalAddress.mGetConverterAddrToInt16(packet, 237);
            if (value == -51)
            {
                valueStr = Res2Str("unused");
                item.IsShowValue4 = false;
            }
            else
            {
                valueStr = string.Format("{0}℃", value);
                item.IsShowValue4 = true;
            }
            item.Value4Current = valueStr;
            
            // Defrosting is bit 1 of packet[92]. Running and warning are copied from state already
            // on the controller, not decoded here.
            item.IsDefrosting = ((packet[89 + 3] & 0x00000002) > 0);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is delegated to the FPP_UC1CycleSepV324001 singleton, which
            // receives the same packet.
            XProtocol.FPPProcess.FPP_UC1CycleSepV324001.Instance.UpdateFPP(panel, controller, packet);
        }

        public override FloorPlanPanel GetFloorPlanPanel()
        {
            DefaultFloorPlanPanel2 pannel = new FPContainer.DefaultFloorPlanPanel2();
            return pannel;
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run or stop request through XProtocolManager as a bit change on register
            // 244. bRun picks the state, and "Run" and "Stop" are the texts passed for the two
            // outcomes.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Adds up to two ICT records. The ES01 record with the scaled recent_data[55] and
        /// recent_data[0] values is added only while connected. The EC08 record is always added,
        /// with Val1 set to "1" only when the controller is both connected and running.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData eqpData = new ICTData();
                eqpData.EQPCode = ICTData.EQPCODE.ES01;
                eqpData.EQPName = controller.Name;
                eqpData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                eqpData.Val1 = string.Format("{0:F1}", ((double)controller.recent_data[55] * 0.1));        // 설정
                eqpData.Val2 = string.Format("{0:F1}", ((double)controller.recent_data[0] * 0.1));        // 측정
                eqpData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // stall_type is copied only when the key exists. The cast assumes the stored
                // object is a string or null, as SetAdditionalData stores it.
                if (controller.additional_List.ContainsKey("stall_type"))
                    eqpData.StallTypeCode = (string)controller.additional_List["stall_type"];

                list.Add(eqpData);
            }

            ICTData pmData = new ICTData();
            pmData.EQPCode = ICTData.EQPCODE.EC08;
            pmData.EQPName = controller.Name;
            pmData.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
            pmData.Val1 = (controller.IsConnected && controller.IsRunning) ? "1" : "0";        
            pmData.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            if (controller.additional_List.ContainsKey("stall_type"))
                pmData.StallTypeCode = (string)controller.additional_List["stall_type"];

            list.Add(pmData);
        }

        /// <summary>
        /// Registers the stall_type key with an empty string so later ContainsKey checks find it.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the supplied data. Any other key is still added or overwritten,
        /// but with null as its value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object obj = null;
            switch (key)
            {
                case "stall_type":
                    obj = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = obj;
            else
                controller.additional_List.Add(key, obj);
        }

        /// <summary>
        /// Returns the stored stall_type as a string. A stored null comes back as null, while a
        /// missing key or any other key returns an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object obj = controller.additional_List[key];

                switch (key)
                {
                    case "stall_type":
                        return (string)obj;
                }
            }

            return string.Empty;
        }
    }
}
