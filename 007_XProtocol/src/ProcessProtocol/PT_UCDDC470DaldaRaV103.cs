/*
 * Adapts one controller model to the shared protocol interface. It builds two Modbus RTU
 * read-holding-register requests, one for 100 registers from address 200 and one for 52 from
 * address 300, and accepts the two matching replies in order. It then decodes alarm words, status
 * bits and scaled sensor values out of the buffered data. Live values feed the controller list
 * item and the floor plan. TrendDataLogging collects samples into four logging slots, and
 * SummaryTrendData turns them into trend records at addresses 213, 214, 220 and 221. Those four
 * addresses, in that order, also drive the trend item list, the Excel template and sheet and the
 * printed daily report, so a change to one table must be repeated in all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

using Common;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using FPP = XProtocol.FPPProcess.FPP_UCDDC470DaldaRaV103;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The only fields declared here are constants and the singleton pair, so per-controller data
    /// reaches each method through its Controller, packet or log arguments.
    /// </summary>
    internal class PT_UCDDC470DaldaRaV103 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Bit masks of the 16-bit alarm word: EBITn = 1 << n.
        private const int EBIT0 = 0x0001, EBIT1 = 0x0002, EBIT2 = 0x0004, EBIT3 = 0x0008, EBIT4 = 0x0010, EBIT5 = 0x0020, EBIT6 = 0x0040, EBIT7 = 0x0080;
        private const int EBIT8 = 0x0100, EBIT9 = 0x0200, EBIT10 = 0x0400, EBIT11 = 0x0800, EBIT12 = 0x1000, EBIT13 = 0x2000, EBIT14 = 0x4000, EBIT15 = 0x8000;

        #region for singletone
        /// <summary>
        /// Declared volatile so that a thread skipping the lock in Instance() sees a fully
        /// constructed object rather than a reference published before construction finished.
        /// </summary>
        private static volatile PT_UCDDC470DaldaRaV103 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test avoids taking the lock on every call
        /// once the instance exists. The inner test stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static PT_UCDDC470DaldaRaV103 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC470DaldaRaV103();
                }
            }

            return _instance;
        }
        #endregion

        #region ProtocolData
        /// <summary>
        /// Decodes the alarm words at addresses 245 and 246 into numbered labels and returns how
        /// many are set, or -1 when items is null. Keys run from 0 to 21 without gaps, so they are
        /// not bit positions: bits 6 and 7 of the first word are never reported, bits 8 to 15
        /// become keys 6 to 13, and bits 0 to 7 of the second word become keys 14 to 21. Example: a
        /// first word of 0x0301 and a zero second word add keys 0, 6 and 7 and return 3.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first lets the caller reuse one dictionary between polls. Without it, Add
            // would throw on a key left over from the previous call.
            items.Clear();

            uint alarmValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((alarmValue & EBIT0) > 0) items.Add(0, Res2Str("fan"));
            if ((alarmValue & EBIT1) > 0) items.Add(1, Res2Str("rp"));
            if ((alarmValue & EBIT2) > 0) items.Add(2, Res2Str("temper_sensor"));
            if ((alarmValue & EBIT3) > 0) items.Add(3, Res2Str("humi_sensor"));
            if ((alarmValue & EBIT4) > 0) items.Add(4, "AI1");
            if ((alarmValue & EBIT5) > 0) items.Add(5, "AI2");

            // Keys continue at 6 here because bits 6 and 7 of this word are skipped. Anything that
            // looks labels up by number depends on this exact key sequence.
            if ((alarmValue & EBIT8) > 0) items.Add(6, "Comp1");
            if ((alarmValue & EBIT9) > 0) items.Add(7, "Comp2");
            if ((alarmValue & EBIT10) > 0) items.Add(8, "LP1");					// Low Pressure
            if ((alarmValue & EBIT11) > 0) items.Add(9, "HP1");					// High Pressure
            if ((alarmValue & EBIT12) > 0) items.Add(10, "LP2");					// Low Pressure
            if ((alarmValue & EBIT13) > 0) items.Add(11, "HP2");					// High Pressure
            if ((alarmValue & EBIT14) > 0) items.Add(12, Res2Str("lp1_unstable"));
            if ((alarmValue & EBIT15) > 0) items.Add(13, Res2Str("lp2_unstable"));

            // This is the second alarm word. Only its low eight bits are tested, and numbering
            // continues after key 13.
            alarmValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((alarmValue & EBIT0) > 0) items.Add(14, "INT1");
            if ((alarmValue & EBIT1) > 0) items.Add(15, "INT2");
            if ((alarmValue & EBIT2) > 0) items.Add(16, Res2Str("superheat_tc"));
            if ((alarmValue & EBIT3) > 0) items.Add(17, Res2Str("supercool_tc"));
            if ((alarmValue & EBIT4) > 0) items.Add(18, Res2Str("alarm_low_temper"));
            if ((alarmValue & EBIT5) > 0) items.Add(19, Res2Str("alarm_high_temper"));
            if ((alarmValue & EBIT6) > 0) items.Add(20, Res2Str("low_humi_alarm"));
            if ((alarmValue & EBIT7) > 0) items.Add(21, Res2Str("high_humi_alarm"));

            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of the byte one past the position of address 244 is set. For
        /// a register stored high byte first, that is the lowest bit of the word. RunControl writes
        /// to the same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int statusPos = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[statusPos + 1] & EBIT0) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Flags a warning when any of four consecutive bytes starting at the position of address
        /// 245 is nonzero, without decoding single bits. With two bytes per register, this span
        /// covers both alarm words that CheckWarningData decodes.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int warningPos = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[warningPos] > 0 || data[warningPos + 1] > 0 || data[warningPos + 2] > 0 || data[warningPos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Appends one sample per call to the four logging slots. Their order matches the addresses
        /// passed to AddTrendItem in SummaryTrendData: slot 0 is 213, slot 1 is 214, slot 2 is 220
        /// and slot 3 is 221. The recent_data indexes follow the addresses
        /// UpdateUIForControllerItem reads, minus 200 (13 for 213, 79 for 279). Raw values are
        /// tenths, so a raw 235 is logged as 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double dValue;
            int status;

            // Bit 0 at index 79 pairs with the bit UpdateUIForControllerItem reads at address 279.
            // When it is set, slots 0 and 1 are emptied and only the AI1 slot collects; otherwise
            // the reverse happens. After each call, either slots 0 and 1 or slot 2 hold data,
            // never both.
            status = controller.recent_data[79];
            if ((status & EBIT0) > 0) // 온도&습도 초기화 --> 내부측정 없이 AI1 센서로만 동작
            {
                controller.loggingDataForStatus[0].Clear();
                controller.loggingDataForStatus[1].Clear();
                dValue = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[2].AddValue(dValue);
            }
            else
            {	// 설정 온도
                dValue = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[0].AddValue(dValue);
                // 설정 습도
                dValue = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[1].AddValue(dValue);

                // Emptying the AI1 slot in this mode keeps samples taken before a mode switch out
                // of the next summary.
                controller.loggingDataForStatus[2].Clear();
            }

            // Bit 0 at index 80 pairs with address 280, the same switch that makes
            // UpdateUIForControllerItem show the AI2 value.
            status = controller.recent_data[80];
            if ((status & EBIT0) > 0) // AI2 센서가 있는 경우
            {
                dValue = controller.recent_data[21] * 0.1;
                controller.loggingDataForStatus[3].AddValue(dValue);
            }
            else
                controller.loggingDataForStatus[3].Clear();
        }

        /// <summary>
        /// Turns the buffered samples into one TrendLogItems record, then empties the buffers and
        /// restarts the logging period. It must therefore run after a batch of TrendDataLogging
        /// calls, and each sample is summarized once. The i++ sequence binds slot 0 to 213, slot 1
        /// to 214, slot 2 to 220 and slot 3 to 221, so reordering these lines would file samples
        /// under the wrong address.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendData = new TrendLogItems(controller);
            int i = 0;

            // Entries passed true also get a setpoint taken from recent_data and scaled by 0.1.
            // The AI2 entry at 221 gets neither.
            AddTrendItem(trendData, controller.loggingDataForStatus[i++], 213, true, controller.recent_data[113] * 0.1);
            AddTrendItem(trendData, controller.loggingDataForStatus[i++], 214, true, controller.recent_data[114] * 0.1);
            AddTrendItem(trendData, controller.loggingDataForStatus[i++], 220, true, controller.recent_data[113] * 0.1);
            AddTrendItem(trendData, controller.loggingDataForStatus[i++], 221);

            // Clearing happens here rather than in TrendDataLogging, so one summary covers every
            // sample since the previous summary. The timestamp then marks the start of the next
            // period.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;
            return trendData;
        }

        /// <summary>
        /// Writes this controller's block into the daily sheet starting at column datum, then
        /// advances datum by 7, the block width (datum to datum+6), so the next controller starts
        /// right after it. Any exception returns false and leaves datum unchanged, because the
        /// increment comes after both writes.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);
                datum = datum + 7;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same four trend columns for export, in address order 213, 214, 220, 221.
        /// The first three pair a setting item built with true and a measure item at the same
        /// address. The AI2 group is a single address with no setting.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelDraw.ExcelTrendGroup group;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[4] {
				new ExcelDraw.ExcelTrenditems(Res2Str("th_sensor_temp"), new ExcelDraw.ExcelTrenditem[2] {
						new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)213, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)213)})
				{ horizontalWidth = 15 },
				new ExcelDraw.ExcelTrenditems(Res2Str("th_sensor_humi"), new ExcelDraw.ExcelTrenditem[2] {
						new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)214, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)214)})
				{ horizontalWidth = 15 },
				new ExcelDraw.ExcelTrenditems(string.Format("{0} (AI1)", Res2Str("temper")), new ExcelDraw.ExcelTrenditem[2] {
						new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)220, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)220)})
				{ horizontalWidth = 15 },
				new ExcelDraw.ExcelTrenditems(string.Format("{0} (AI2)", Res2Str("defrost_temper")), (ushort)221)
				{ horizontalWidth = 15 }
            };

            // The group title is the controller name, the same text ExcelBaseLayout merges across
            // row 4.
            group = new ExcelDraw.ExcelTrendGroup(name, items);

            return group;
        }

        /// <summary>
        /// Draws the fixed frame for one controller block that ExcelPrintData later fills. Row 4
        /// holds the merged name, row 5 the group headers, row 6 the setting and measure labels,
        /// and rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data grid. The columns are datum and
        /// datum+1 for 213, datum+2 and datum+3 for 214, datum+4 and datum+5 for 220, and datum+6
        /// for 221.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string address = string.Empty;

            // The title merge covers all seven columns, datum to datum+6.
            col = datum + 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("th_sensor_temp"));

            col += 1;
            // C# evaluates arguments left to right, so the start column is read before ++col. With
            // col at datum+2, this merges datum+2 to datum+3 and leaves col at datum+3. Swapping
            // the arguments would shift every later header by one column.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("th_sensor_humi"));

            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, string.Format("{0} (AI1)", Res2Str("temper")));

            col += 1;
            // The AI2 group is one column wide, so its header at datum+6 is a single cell and is
            // not merged.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, string.Format("{0} (AI2)", Res2Str("defrost_temper")));

            // The row 6 labels restart at datum and step one column at a time. Each pair of
            // columns gets width 9, and the lone AI2 measure column gets 15.
            col = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 9;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 9;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 9;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 9;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 9;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 9;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 15;

            // The outer thin frame runs from row 4 to the last data row,
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum+6.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(4, datum + 6),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 6)
                                    , ExcelBorderStyle.Thin);

            col = datum + 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col += 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left borders at datum+1, datum+3 and datum+5 split setting from measure
            // inside each pair. They start at row 6, below the merged group headers.
            col = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left borders at datum+2, datum+4 and datum+6 separate the groups and start at
            // row 5, so they also divide the group headers. These columns differ from the dotted
            // ones, so neither style overwrites the other.
            col = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            col += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            col += 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            col = datum + 6;
            // Dotted lines go under rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The loop stops
            // one row short, so the last data row keeps the thin bottom edge of the outer frame.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT -1; ++i)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data grid from row 7 onward, one row per record index i. It writes guide into
        /// the left column and avg into the right column of each pair; records with bSet false
        /// leave their cells empty. Each present array is read up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, so it must be at least that long. datum is a
        /// local copy here, so moving it by 2 per group does not change the caller's value.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col = 0;
            string address = string.Empty;

            col = datum;
            col += 1;

            LogValue[] logValue;
            int i;
            // A missing key or a null array skips this group, leaving its columns blank in the
            // sheet.
            if (logValues.ContainsKey(213))
            {
                logValue = null;
                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {	// 온도
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Trace with datum D: 213 used D and D+1, so 214 uses D+2 and D+3, and after the next
            // step 220 uses D+4 and D+5.
            datum += 2;
            col = datum + 1;

            if (logValues.ContainsKey(214))
            {
                logValue = null;
                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {	// 습도
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            datum += 2;
            col = datum + 1;

            if (logValues.ContainsKey(220))
            {
                logValue = null;
                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {	// 온도
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // col moves from D+5 to D+6, the single AI2 column. Only avg is written there,
            // matching its lone measure header.
            col += 1;
            if (logValues.ContainsKey(221))
            {
                logValue = null;
                if (logValues.TryGetValue(221, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Graphical User Interface
        /// <summary>
        /// Fills the trend selector labels in the order GetTrendDataItemAddress maps indexes 0 to
        /// 3. Returns 4, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            items.Add(Res2Str("th_sensor_temp"));
            items.Add(Res2Str("th_sensor_humi"));
            items.Add(Res2Str("temper") + " (AI1)");
            items.Add(Res2Str("defrost_temper") + " (AI2)");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its address. Any index outside 0 to 3 yields 0xFFFF, which
        /// callers can test for as no address.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xffff;

            switch (index)
            {
                case 0: address = 213; break;
                case 1: address = 214; break;
                case 2: address = 220; break;
                case 3: address = 221; break;
            }

            return address;
        }

        /// <summary>
        /// Builds the change-log line for a setting written at an address. The line is itemName,
        /// the localized changed word and a value text chosen per address; an address not listed
        /// returns an empty string. Numeric codes become localized names, 0 often means unused, and
        /// some addresses use their own unused markers (-451 or -1). Example: address 323 with
        /// value 2 yields the name, changed and the mixing label.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strValue = string.Empty;

            switch (address)
            {
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 321: //증발기온도차이
                case 322: //TC 동작시간
                case 324://전자식팽창밸브 동작 pulse
                case 325://전자식팽창밸브 동작 pulse
                case 326://전자식팽창밸브 동작 pulse
                case 327://전자식팽창밸브 동작 pulse
                case 328:
                case 329:
                case 340:
                case 341:
                case 351:
                    // For these addresses 0 means off, so the unused label is printed instead of a
                    // number. Any other value prints with its unit: 5 with itemUnit "%" becomes
                    // "5%".
                    if (value == 0)
                        strValue = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strValue = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 279:
                case 280:
                case 335:
                case 336:
                    // Two-state switches: 0 maps to unused and 1 to used. Any other value prints
                    // unknown rather than failing.
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 283:
                case 284:
                case 291:
                case 292:
                case 293:
                case 294:
                case 301: // 기계냉각 제어시간
                case 305:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 318:
                case 319:
                case 338:
                case 339:
                case 344:
                    // Plain numeric settings with no special values. The value and unit are always
                    // printed, even when the value is 0.
                    strValue = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 287:
                case 288:
                case 289:
                case 290:
                    // 0 and 1 pick between two localized mode names. Other values print unknown.
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 323:
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 331:
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 332:
                    // Tests run in order. 0 is unused, then any value up to 2 prints with the step
                    // label, exactly 3 prints with the heating_prop label, and higher values print
                    // unknown. Example: 2 gives "2" followed by the step label. A negative value
                    // also passes the up-to-2 test.
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value <= 2)
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3)
                        strValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("heating_prop"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 333:
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else if (value == 2)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 334:
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 337:
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 342:
                case 347:
                case 348:
                    // At these addresses -451 is the value shown as unused. 0 is an ordinary value
                    // here and prints with its unit.
                    if (value == -451)
                        strValue = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strValue = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 343:
                    if (value == 0)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2)
                        strValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    else
                        strValue = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                case 349:
                case 350:
                    // Here -1 is the unused marker, so 0 prints as a normal value with its unit.
                    if (value == -1)
                        strValue = string.Format("{0}  {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strValue = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return strValue;
        }
        #endregion

        #region ManageCommLayer
        /// <summary>
        /// Two requests per polling cycle. This count must match the indexes GetPollingData answers
        /// (0 and 1) and the two-frame sequence CheckRecvData expects.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus RTU read-holding-registers frame (function 3): slave id, start address,
        /// register count, then a CRC16 over the first six bytes. Index 0 reads 100 registers from
        /// 200, index 1 reads 52 from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] data = null;

            if (index == 0)
            {
                byte[] send_buf = new byte[8];

                send_buf[0] = id;
                send_buf[1] = 3;
                addr = 200;
                // BitConverter returns host byte order. On a little-endian host data[1] is the
                // high byte, so 200 (0x00C8) is sent as 0x00 then 0xC8.
                data = BitConverter.GetBytes(addr);
                send_buf[2] = data[1];
                send_buf[3] = data[0];
                addr = 100;
                data = BitConverter.GetBytes(addr);
                send_buf[4] = data[1];
                send_buf[5] = data[0];

                // The CRC covers the id, function, address and count bytes. Its two bytes are
                // written in the same data[1], data[0] order.
                addr = Util.CRC.GetCRC16(send_buf, 6);
                data = BitConverter.GetBytes(addr);
                send_buf[6] = data[1];
                send_buf[7] = data[0];

                return send_buf;
            }
            else if (index == 1)
            {
                byte[] send_buf = new byte[8];

                send_buf[0] = id;
                send_buf[1] = 3;
                addr = 300;
                data = BitConverter.GetBytes(addr);
                send_buf[2] = data[1];
                send_buf[3] = data[0];
                addr = 52;
                data = BitConverter.GetBytes(addr);
                send_buf[4] = data[1];
                send_buf[5] = data[0];

                addr = Util.CRC.GetCRC16(send_buf, 6);
                data = BitConverter.GetBytes(addr);
                send_buf[6] = data[1];
                send_buf[7] = data[0];

                return send_buf;
            }

            return null;
        }

        /// <summary>
        /// Assembles the two replies into one controller buffer and returns true only when the
        /// second reply is stored. The first must be 205 bytes (3 header + 100×2 data + 2 CRC, the
        /// reply to request 0) and is stored from byte 0 without its last 2 bytes. The next must be
        /// 109 bytes (3 + 52×2 + 2) and is stored from byte 3, so its header is dropped. Any other
        /// length clears the buffer rather than joining frames of the wrong size.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 109)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region Printing
        /// <summary>
        /// 560 is the sum of the printed columns: three 160-wide pairs plus the 80-wide AI2 column.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 560;
        }

        /// <summary>
        /// Draws one page of the daily report. The name row sits at y 70 and is 30 high, group
        /// headers at 100, setting and measure labels at 120, then one 20-high row per record from
        /// 140. Each column group resets offset_y to backupY, so the four groups are drawn side by
        /// side rather than stacked. A missing address still gets an empty grid, and records with
        /// bSet false get empty boxes.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            const int diff_h = 70;

            int offset_y = diff_h;
            int print_width = GetPrintPageWidth();

            // Ordinary pages print DAILY_REPORT_RECORD_COUNT_PER_PAGE rows. The page numbered
            // DAILY_REPORT_PAGE_COUNT prints the final-page count instead.
            int lastpagecnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                lastpagecnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo arrives 1-based and becomes 0-based for indexing; 0 stays 0. The record index
            // is i + PageNo × per-page count, so page 2 starts at record
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. The last-page test above must run before this
            // decrement.
            if (PageNo != 0)
                PageNo -= 1;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offset_y, print_width, 30, mSFAlignmentCenter);

            offset_y += 30;
            //-----
            DrawTextWithRect(Res2Str("th_sensor_temp"), g, mNormalFont, leftOffset, offset_y, 160, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("th_sensor_humi"), g, mNormalFont, leftOffset + 160, offset_y, 160, 20, mSFAlignmentCenter);
            DrawTextWithRect(string.Format("{0} (AI1)", Res2Str("temper")), g, mNormalFont, leftOffset + 320, offset_y, 160, 20, mSFAlignmentCenter);
            // The AI2 header is 80 wide and 40 high, covering both header rows, because that group
            // has no setting and measure label row.
            DrawTextWithRect(string.Format("{0} (AI2)", Res2Str("defrost_temper")), g, mNormalFont, leftOffset + 480, offset_y, 80, 40, mSFAlignmentCenter);

            offset_y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offset_y, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 80, offset_y, 80, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 160, offset_y, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 240, offset_y, 80, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 320, offset_y, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, offset_y, 80, 20, mSFAlignmentCenter);

            offset_y += 20;
            // Saves the first data row so that every column group below starts at the same y.
            int backupY = offset_y;

            LogValue[] logValue;
            int i;
            if (logValues.ContainsKey(213))
            {
                logValue = null;
                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {	// 설정온도, 온도
                        for (i = 0; i < lastpagecnt; i++)
                        {
                            // Each read adds the page offset, so the array must be long enough for
                            // the last record index this page reaches.
                            if (logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, offset_y, 80, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 80, offset_y, 80, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, offset_y, 80, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 80, offset_y, 80, 20);
                            }

                            offset_y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for this address, the empty grid is still drawn so the page layout
                // stays complete.
                for (i = 0; i < lastpagecnt; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, offset_y, 80, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 80, offset_y, 80, 20);
                    offset_y += 20;
                }
            }

            offset_y = backupY;
            if (logValues.ContainsKey(214))
            {
                logValue = null;
                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {	// 설정습도, 습도
                        for (i = 0; i < lastpagecnt; i++)
                        {
                            if (logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 160, offset_y, 80, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 240, offset_y, 80, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 160, offset_y, 80, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 240, offset_y, 80, 20);
                            }
                            offset_y += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < lastpagecnt; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 160, offset_y, 80, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 240, offset_y, 80, 20);
                    offset_y += 20;
                }
            }

            offset_y = backupY;
            if (logValues.ContainsKey(220))
            {
                logValue = null;
                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < lastpagecnt; i++)
                        {
                            if (logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 320, offset_y, 80, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, offset_y, 80, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 320, offset_y, 80, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 400, offset_y, 80, 20);
                            }
                            offset_y += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < lastpagecnt; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 320, offset_y, 80, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 400, offset_y, 80, 20);
                    offset_y += 20;
                }
            }

            offset_y = backupY;
            if (logValues.ContainsKey(221))
            {
                logValue = null;
                if (logValues.TryGetValue(221, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < lastpagecnt; i++)
                        {
                            if (logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                // Only avg is printed for AI2, matching the single column at
                                // leftOffset+480.
                                DrawTextWithRect(logValue[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 480, offset_y, 80, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 480, offset_y, 80, 20);
                            }
                            offset_y += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < lastpagecnt; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 480, offset_y, 80, 20);
                    offset_y += 20;
                }
            }
        }
        #endregion

        #region DetailView
        /// <summary>
        /// Creates a new detail view on each call and runs InitializeUI before returning it, so
        /// callers receive a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detail = new DV_UCDDC470DaldaRaV103(controller);
            detail.InitializeUI();

            return detail;
        }
        #endregion

        #region ControllerItem
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0℃" and "-0%" texts stand until UpdateUIForControllerItem decodes a reply.
            // ShowDefrosting is set because that method reports IsDefrosting for this model.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", Res2Str("defrost_temper"), "-0℃", "", "", 3, false, false, false, false)
            {
                ShowDefrosting = true
            };
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a packet. Bit 0 of address 279 switches value 1 between AI1
        /// (220) alone and the sensor pair 213/214. Bit 0 of address 280 shows AI2 (221) as value
        /// 3. Readings are signed 16-bit tenths, so raw -55 shows as "-5.5℃" and raw 235 as
        /// "23.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tmpDataByte = new byte[2];
            Int16 tmpDataShort;

            bool bTempContArea = false;
            bool bHumiContArea = false;

            uint temp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 279);
            bTempContArea = (temp & EBIT0) > 0;
            temp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 280);
            bHumiContArea = (temp & EBIT0) > 0;

            if (bTempContArea)
            {
                tmpDataShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", (tmpDataShort * 0.1));
                // Value 2 is hidden in this mode because only the AI1 temperature is read.
                item.IsShowValue2 = false;
            }
            else
            {
                tmpDataShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", (tmpDataShort * 0.1));
                tmpDataShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value2Current = string.Format("{0:F1}%", (tmpDataShort * 0.1));
                item.IsShowValue2 = true;
            }

            if (bHumiContArea)
            {
                tmpDataShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value3Current = string.Format("{0:F1}℃", (tmpDataShort * 0.1));
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;

            // Bit 5 of the word at 244 is the defrost flag. This is the same address whose status
            // byte CheckControllerIsRunning tests. IsRunning and IsWarning are copied from the
            // controller, not recomputed from this packet.
            temp = Util.CalAddress.mGetConverterAddrToUInt16(packet, 244);
            item.IsDefrosting = (temp & EBIT5) > 0;
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region FloorPlan
        /// <summary>
        /// Delegates to the floor-plan singleton for this model, passing the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Run Control
        /// <summary>
        /// Writes run or stop through the shared protocol manager at address 244, the word whose
        /// status bits CheckControllerIsRunning and UpdateUIForControllerItem read. "Run" and
        /// "Stop" are the texts passed for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        #endregion

        // 시간설정 표준 프로토콜
        public void SetClock(Controller controller)
        {
        }
    }
}
