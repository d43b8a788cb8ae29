/*
 * Implements the process protocol for one controller model that reports temperature, humidity and
 * CO₂. It builds two Modbus-style read requests (function 3 with a CRC16), checks and joins their
 * replies, and reads alarm, run and measured values from a byte buffer through CalAddress register
 * offsets. A polling cycle sends GetPollingData index 0 and then index 1, and hands each reply to
 * CheckRecvData, which reports a complete set only when a 151-byte reply is followed by a 121-byte
 * reply. TrendDataLogging adds each sample to three per-controller logging slots, and
 * SummaryTrendData turns those slots into rounded max, average and min values and then clears
 * them, so each logging period is one run of logging calls followed by one summary. Reports go
 * either to an Excel sheet, six columns per controller, or to a printed block 300 units wide, both
 * fed from log values keyed by registers 213, 214 and 215.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using MVVMBase;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Mushroom storage controller, V230. Same family as V210; its detail view moves the run
    /// register from 225 to 228 (bit 0x01 run, bit 0x100 second output) and the registers after it
    /// by three: alarms at 229/230, settings from 232, up to register 330. RunControl writes 228.
    /// </summary>
    public class PT_MushroomStorageV230 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance. It is volatile so that a thread which sees it as non-null
        /// at the unlocked check also sees a fully constructed object.
        /// </summary>
        private static volatile PT_MushroomStorageV230 _instance = null;
        /// <summary>
        /// Lock object used only for creating the instance, so that two threads cannot both create
        /// one.
        /// </summary>
        private static object syncRoot = new Object();
        
        /// <summary>
        /// Uses double-checked locking: after the instance exists, callers return without taking
        /// the lock, and only the first callers ever contend for syncRoot.
        /// </summary>
        public static PT_MushroomStorageV230 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The check is repeated inside the lock because a second thread may have
                    // passed the outer check while the first one was creating the instance;
                    // without it, two instances could be built.
                    if (_instance == null)
                        _instance = new PT_MushroomStorageV230();
                }
            }
            return _instance;
        }

        #region "Common"

        // 경보 및 경고 출력
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a missing list, so the caller can tell it apart from 0, which means
            // no alarm bits are set.
            if (items == null)
                return -1;

            items.Clear();

            // Register 229 holds the first alarm word. data[pos + 1] and data[pos] are read as
            // separate bytes, with bit masks per alarm. Keys 0..22 are fixed and distinct, and the
            // dictionary is cleared first, so Add never meets a duplicate key.
            int pos = Util.CalAddress.mGetConverterAddressPos(229);

            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("high_humi_alarm"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("low_humi_alarm"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, Res2Str("temper_sensor_alarm"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, Res2Str("humi_sensor_alarm"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("cp_warning"));

            if ((data[pos] & 0x01) > 0) items.Add(7, Res2Str("sensor1_alram"));
            if ((data[pos] & 0x02) > 0) items.Add(8, Res2Str("sensor2_alram"));
            if ((data[pos] & 0x04) > 0) items.Add(9, Res2Str("sensor3_alram"));
            if ((data[pos] & 0x10) > 0) items.Add(10, Res2Str("fan1_alarm"));
            if ((data[pos] & 0x20) > 0) items.Add(11, Res2Str("comp1_alarm"));
            if ((data[pos] & 0x40) > 0) items.Add(12, Res2Str("lp1_alarm"));
            if ((data[pos] & 0x80) > 0) items.Add(13, Res2Str("hp1_alarm"));

            // Register 230 holds the second alarm word, keys 14..22.
            pos = Util.CalAddress.mGetConverterAddressPos(230);

            if ((data[pos + 1] & 0x01) > 0) items.Add(14, Res2Str("fan2_alarm"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(15, Res2Str("comp2_alarm"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(16, Res2Str("lp2_alarm"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(17, Res2Str("hp2_alarm"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_rp"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(19, Res2Str("supercooling_alarm"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(20, Res2Str("overheat_alarm"));
            if ((data[pos] & 0x01) > 0) items.Add(21, Res2Str("lp1_unstable_alarm"));
            if ((data[pos] & 0x02) > 0) items.Add(22, Res2Str("lp2_unstable_alarm"));

            // Returns how many alarms were found. For example, data[pos + 1] = 0x05 for register
            // 229 with every other checked bit clear adds keys 0 and 2 and returns 2.
            return items.Count();
        }

        // 제어기 운전 상태 확인
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Run state is bit 0x01 of the second byte of register 228.
            int pos = Util.CalAddress.mGetConverterAddressPos(228) + 1;
            // Only bit 0x01 counts. A second byte of 0x03 returns true and 0x02 returns false,
            // whatever the first byte holds.
            if ((data[pos] & 0x01) > 0)
                return true;

            return false;
        }

        // 제어기 경고 상태 확인
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Checks all four bytes of registers 229 and 230. Any set bit counts as a warning,
            // including bits CheckWarningData gives no text for, such as 0x08 of data[pos] or 0x80
            // of data[pos + 1].
            int pos = Util.CalAddress.mGetConverterAddressPos(229);
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        // 추이 데이터 로깅
        public void TrendDataLogging(Controller controller)
        {
            // Slot 0 takes recent_data[13] in tenths, the same scaling UpdateUIForControllerItem
            // uses for register 213. A raw 235 is logged as 23.5.
            double value = controller.recent_data[13] * 0.1;
            // The first sample of a period seeds max, min and sum. Without this, leftover values
            // would join the comparison; for example, a cold room reading only negative values
            // would keep a max of 0.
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
            // The count goes up on both paths, so it always equals the number of values added into
            // sum. SummaryTrendData divides by it.
            controller.loggingDataForStatus[0].count++;


            // Slot 1 takes recent_data[14], also in tenths, matching how register 214 is shown as
            // humidity.
            value = controller.recent_data[14] * 0.1;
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


            // Slot 2 takes recent_data[15] unscaled, matching the whole-number CO₂ display of
            // register 215.
            value = controller.recent_data[15];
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

        // 추이 데이터 로깅 및 클리어
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These values are overwritten in each block before use, so no value carries over from
            // one item to the next.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems result = new TrendLogItems(controller);
            // An item is added only if its slot has samples. This avoids dividing by a zero count,
            // and it means the result can hold fewer than three items.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);
                // The average is the sum over the count, rounded to one decimal. For example,
                // samples 23.4, 23.5 and 23.6 give a sum of 70.5 over 3, so the average is 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);
                // The fifth argument is taken from recent_data[32] in tenths, next to the measured
                // temperature. Humidity uses [30]. CO₂ uses [31] unscaled.
                result.AddTrendItem(213, max, avg, min, controller.recent_data[32] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = System.Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = System.Math.Round(avg, 1);
                result.AddTrendItem(214, max, avg, min, controller.recent_data[33] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = System.Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = System.Math.Round(avg, 1);
                result.AddTrendItem(215, max, avg, min, (double)controller.recent_data[34], true);
            }

            // All three slots are read before this call, so the summary does not depend on what
            // ClearLoggingBuffer leaves in them.
            controller.ClearLoggingBuffer();
            // The start time of the next period is set at summary time, so each period runs from
            // one summary to the next.
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        // Excel 데이터 출력
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // One try block wraps both the layout and the data writing. Any exception from either
            // returns false and leaves datum unchanged for the caller.
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                // Each controller block takes columns datum to datum+5 (three setting/measure
                // pairs), so the next controller starts in the next free column.
                datum += 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        // Excel 리포트 생성을 위한 추이 데이터 정보 얻기
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            ExcelDraw.ExcelTrendGroup group;
            // Three groups in the same order as GetTrendDataItems. Within each group, the setting
            // entry and the measured entry share one address and differ only in the boolean flag:
            // true for setting, false for measured.
            ExcelDraw.ExcelTrenditems[] collections = new ExcelDraw.ExcelTrenditems[3];
            collections[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[]{
                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)});
            collections[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[]{
                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)});
            collections[2] = new ExcelDraw.ExcelTrenditems("CO₂", new ExcelDraw.ExcelTrenditem[]{
                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 215, true),
                                                                                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 215, false)});

            group = new ExcelDraw.ExcelTrendGroup(title, collections);
            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first and the column second, so datum is a column here.
        /// Row 4 holds the controller name, row 5 the item names, row 6 the setting/measure labels,
        /// and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the data.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row = 0;
            string address = string.Empty;

            // 제어기명
            row = datum + 5;
            // Merges row 4 across columns datum to datum+5, because the local named row holds
            // datum + 5 at this point.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 항목명
            row = datum;
            // From here the local named row holds column numbers. Temperature is merged over
            // columns datum and datum+1 on row 5.
            row += 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The arguments are evaluated left to right, so the two ++row calls give columns
            // datum+2 and datum+3. The CO₂ merge below then gets datum+4 and datum+5.
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");

            // Target, Result
            row = datum;
            // Each label goes to row 6, and its column width is set through the same column index.
            // All six columns become 6.63 wide, alternating setting and measured labels.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63d;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63d;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63d;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63d;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63d;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63d;

            // 전체 외곽선
            row = datum + 5;
            // Draws a thin box from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, which
            // is the last data row (i + 7 with i = count - 1), across columns datum to datum+5.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            
            row = datum + 5;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 모드명 하단 외곽선
            row = datum;
            row += 5;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 내부 상하단 외곽선
            row = datum;
            // With two pre-increments this covers columns datum+1 and datum+2 from row 6 to the
            // last data row, giving dotted left and right lines around them.
            address = ExcelCellBase.GetAddress(6, ++row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 항목명 우측 외곽선
            row = datum;
            // Dotted right borders on columns datum to datum+4. The right edge of datum+5 is drawn
            // by the thin surrounding box instead.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row + 4);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            row = datum;
            row += 1;
            // A thin right border on column datum+1 from row 5 down separates the temperature pair
            // from the humidity pair.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row = datum + 2;
            row += 1;
            // The same thin line on column datum+3 separates the humidity pair from the CO₂ pair.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 내부 하단 외곽선
            row = datum + 5;
            // Draws dotted bottoms under all data rows except the last, whose bottom edge comes
            // from the thin box. With a count of 24, rows 7 to 29 are dotted and row 30 is closed
            // by the box.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// datum is a by-value copy, so the += 2 steps move between item pairs without affecting
        /// the caller. For each item, the guide value goes in column datum and the average in the
        /// column after it, on row i + 7.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row = 0;
            string address = string.Empty;

            // 설정 & 측정
            row = datum;
            row += 1;

            if (logValues.ContainsKey(213) == true)
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(213, out values) == true)
                {
                    if (values != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        // Entries whose bSet is false are skipped, so their cells stay empty
                        // inside the grid drawn by ExcelBaseLayout.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity pair, two columns to the right.
            datum += 2;

            // humi
            row = datum;
            row += 1;

            if (logValues.ContainsKey(214) == true)
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            
            // Moves to the CO₂ pair, the last two columns of the block.
            datum += 2;
            
            // co2
            row = datum;
            row += 1;

            if (logValues.ContainsKey(215) == true)
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(215, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        // 추이 데이터 항목 개수 및 명칭 얻기
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a missing list, as CheckWarningData does.
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");

            // Always 3 for a non-null list. Position i in the list pairs with
            // GetTrendDataItemAddress(i).
            return items.Count();
        }

        // 추이 데이터 항목 주소 얻기
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 2.
            UInt16 address = 0xFFFF;
            switch (index)
            {
                case 0: address = 213; break;
                case 1: address = 214; break;
                case 2: address = 215; break;
            }

            return address;
        }

        #region IProcessProtocolData

        // 제어 변경값 표시
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Addresses that no case lists return an empty string.
            string result = string.Empty;
            switch (address)
            {
                case 208:
                case 209:
                case 210:
                case 211:
                case 229:
                case 230:
                case 231:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                case 239:
                case 241:
                case 242:
                case 243:
                case 244:
                case 246:
                case 247:
                case 248:
                case 249:
                case 264:
                case 265:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
                case 294:
                case 301:
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 326:
                    // These addresses are shown as a plain number followed by the unit.
                    result = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 266:
                case 267:
                case 268:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 287:
                case 327:
                    // For these addresses, 0 means unused. For example, 0 gives "… : unused" and 5
                    // gives "… : 5" followed by the unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 283:
                case 284:
                    // The value must equal -20.1 exactly to read as unused; any other value prints
                    // with its unit.
                    if (value == -20.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 285:
                case 286:
                    // For this pair the unused marker is exactly -0.1.
                    if (value == -0.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 232:
                    // Only 0 reads as manual; any other value reads as auto.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 245:
                    // Values 0, 1 and 2 each map to a mode. Any other value leaves the result
                    // empty.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    break;
                case 257:
                case 259:
                    // 0 shows FIFO and 1 shows Tandem. Other values give an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "FIFO");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Tandem");
                    break;
                case 256:
                    // 1 and 2 name a single compressor, and 3 lists both. Values above 3 give an
                    // empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp1"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp2"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2},{3}", itemName, Res2Str("changed"), Res2Str("comp1"), Res2Str("comp2"));
                    break;
                case 258:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating1"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating2"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2},{3}", itemName, Res2Str("changed"), Res2Str("heating1"), Res2Str("heating2"));
                    break;
                case 262:
                    // 0 to 2 map to unused, cycle and compressor run time. Other values give an
                    // empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 263:
                    // 0 to 2 map to natural, heater and mix. Other values give an empty string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix"));
                    break;
                case 233:   // 냉각 & 제습
                case 240:
                case 260:
                case 261:
                case 328:
                    // Any nonzero value reads as used.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return result;
        }


        // 데이터 조회 명령어 정보
        public int GetPollingDataCount()
        {
            // Matches the two indexes GetPollingData answers, 0 and 1.
            return 2;
        }

        /// <summary>
        /// Builds one 8-byte read request: id, function 3, start register, register count, CRC.
        /// Index 0 reads 73 registers from 200 (200..272), and index 1 reads 58 from 273
        /// (273..330, V230 writes up to 330). Together they cover 200..330 without a gap. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort startAddress = 0;
            byte[] payload = null;
            if (index == 0)
            {
                // Frame layout: byte 0 is the id, byte 1 the function, bytes 2–3 the start
                // register, bytes 4–5 the count, and bytes 6–7 the CRC.
                byte[] polling = new byte[8];
                polling[0] = id;
                polling[1] = 3;  // 제어
                startAddress = 200;
                // BitConverter gives the low byte first on little-endian hosts, so payload[1] is
                // written first to put the high byte first. For example, 200 = 0x00C8 becomes
                // 0x00, 0xC8.
                payload = BitConverter.GetBytes(startAddress);
                polling[2] = payload[1];
                polling[3] = payload[0];
                startAddress = 73;
                payload = BitConverter.GetBytes(startAddress);
                polling[4] = payload[1];
                polling[5] = payload[0];
                // The CRC is computed over the first six bytes only. startAddress is reused to
                // hold it.
                startAddress = CRC.GetCRC16(polling, 6);
                payload = BitConverter.GetBytes(startAddress);
                // The CRC value is also written with its high byte first.
                polling[6] = payload[1];
                polling[7] = payload[0];

                return polling;
            }
            else if (index == 1)
            {
                byte[] polling = new byte[8];
                polling[0] = id;
                polling[1] = 3;  // 제어
                // 273 = 0x0111 becomes 0x01, 0x11. The count of 58 = 0x003A becomes 0x00, 0x3A.
                startAddress = 273;
                payload = BitConverter.GetBytes(startAddress);
                polling[2] = payload[1];
                polling[3] = payload[0];
                startAddress = 58;
                payload = BitConverter.GetBytes(startAddress);
                polling[4] = payload[1];
                polling[5] = payload[0];
                startAddress = CRC.GetCRC16(polling, 6);
                payload = BitConverter.GetBytes(startAddress);
                polling[6] = payload[1];
                polling[7] = payload[0];

                return polling;
            }

            // Any index other than 0 or 1 gets null.
            return null;
        }

        // 패킷의 유효성 체크
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // [제어기 데이터 수신 시 수신 패킷에 대한 유효성 체크]
            if (controller.DataBufferingCount == 0)
            {
                //나머지control: [3 + ((레지스터 수 * 2)레지스터 값 바이트수) + 2(CRC) = 촘 바이트수]
                //read:[3 + ((레지스터 수 * 2)레지스터 값 바이트수) + 2(CRC) = 촘 바이트수]
                if (length == 151)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Second reply is 3 + 58*2 + 2 = 121 bytes. Its 3-byte header is skipped so its
                // data follows the first block's. Only this step returns true, so a full set is
                // reported only after both replies arrive in order.
                if (length == 121)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                // Any other length at this stage calls ClearDataBuffer and returns false, so a
                // mismatched pair is never reported as complete.
                controller.ClearDataBuffer();
            }

            // Also reached after the first block is buffered, because a complete set is reported
            // only by the 121-byte step.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Three item columns of 100 each, matching the offsets used in PrintLogData.
            return 300;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Y is the vertical cursor: the name row is 30 high, and the header rows and each data
            // row are 20 high.
            int Y = 70;
            int pageWidth = GetPrintPageWidth();
            int limit = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // PageNo is compared before it is lowered, so pages count from 1 here and the last one
            // uses the final-page record count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                limit = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Turns the page number into a slice index. Page 1 becomes 0, and page 0 also stays 0.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, Y, pageWidth, 30, mSFAlignmentCenter);
            Y += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, Y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, Y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + 200, Y, 100, 20, mSFAlignmentCenter);
            Y += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, Y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, Y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, Y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, Y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, Y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, Y, 50, 20, mSFAlignmentCenter);

            Y += 20;
            // Saved so that each of the three column pairs starts its rows at the same height.
            int initialHeight = Y;

            if (logValues.ContainsKey(213) == true)
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(213, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < limit; i++)
                        {
                            // Entry index = i + PageNo × per-page count. For example, page 3
                            // becomes PageNo 2 and reads entries from 2 ×
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE onward.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, Y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, Y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset entries draw empty boxes, so the grid stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, Y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, Y, 50, 20);
                            }
                            Y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no entry for the register, the whole column pair is drawn as empty boxes. A
                // present key with a null array draws nothing for that pair.
                for (int i = 0; i < limit; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, Y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, Y, 50, 20);
                    Y += 20;
                }
            }
            
            // Y goes back to the first data row so the humidity pair lines up beside the
            // temperature pair.
            Y = initialHeight;
            if (logValues.ContainsKey(214) == true)
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(214, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < limit; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, Y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, Y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, Y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, Y, 50, 20);
                            }
                            Y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < limit; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, Y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, Y, 50, 20);
                    Y += 20;
                }
            }

            // The same reset for the CO₂ pair at offset 200.
            Y = initialHeight;
            if (logValues.ContainsKey(215) == true)
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(215, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < limit; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 200, Y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, Y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, Y, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 250, Y, 50, 20);
                            }
                            Y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < limit; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, Y, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 250, Y, 50, 20);
                    Y += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new view is created on each call, and InitializeUI runs before it is returned.
            BaseDetailView detailView = new DV_MushroomStorageV230(controller);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The dash placeholders are shown until UpdateUIForControllerItem writes the first
            // values.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "CO₂", "PPM", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missed reply, the item's values are reset rather than left at the last
            // readings.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] recvValue = new byte[2];
            short value;

            // Registers are read as signed 16-bit values in tenths. For example, a raw -15 shows
            // as "-1.5℃".
            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 215);
            // CO₂ is shown unscaled, so a raw 850 shows as "850PPM".
            item.Value3Current = string.Format("{0}PPM", value);

            // Run and warning flags come from the controller's stored state, not from this packet,
            // so they show whatever was last set there.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared BaseFPPProcess instance. Nothing here is specific to this
            // model.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        // 제어기 On/Off 제어
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes bit 1 of register 228, with "Run" and "Stop" as the labels for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 228, 1, bRun, "Run", "Stop"); ;
        }

        // 제어기 시간 설정
        public void SetClock(Controller controller)
        {
            
        }

        #endregion
    }
}
