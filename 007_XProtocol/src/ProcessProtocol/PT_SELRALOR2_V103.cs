/*
 * Polls one controller type over a serial, Modbus-RTU-style link and turns its replies into
 * alarms, run and warning flags, trend summaries, Excel and printed daily reports, UI values and
 * ICT export records. GetPollingData builds two read requests by index, and CheckRecvData joins
 * the two replies, in that order, into the controller's data buffer that the decoding methods
 * read. TrendDataLogging accumulates the readings at addresses 211 and 212 into
 * controller.loggingDataForStatus slots 0 and 1. SummaryTrendData later drains those slots and
 * resets the window. For Excel, the public ExcelPrintData draws a four-column block per controller
 * and then moves the shared column cursor on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Common;

using Util;
using System.Data;
using XControls;
using System.IO.Ports;
using System.Windows;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_SELRALOR2_V103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created single instance. The field is volatile so that the double-checked lock in
        /// Instance never hands out a half-built object.
        /// </summary>
        private static volatile PT_SELRALOR2_V103 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building one.
        /// </summary>
        public static PT_SELRALOR2_V103 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SELRALOR2_V103();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Fills items with the active alarms, keyed 0–23 plus 101, from bit flags in registers
        /// 242, 243 and 215, and returns how many were found. It returns -1 when items is null.
        /// items is cleared first, and every key is distinct, so Add never meets a duplicate. For
        /// example, a byte 0x21 at register 242's +1 position yields keys 0 and 5.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<Int32, String> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Bits 0x01–0x20 of the byte at register 242's +1 offset map to keys 0–5. The byte at
            // the base offset, read next, carries keys 6–11.
            int offs = CalAddress.mGetConverterAddressPos(242) + 1;

            if ((data[offs] & 0x01) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[offs] & 0x02) > 0) items.Add(1, Res2Str("comp1_alarm"));
            if ((data[offs] & 0x04) > 0) items.Add(2, Res2Str("comp2_alarm"));
            if ((data[offs] & 0x08) > 0) items.Add(3, Res2Str("temp_sensor_check"));
            if ((data[offs] & 0x10) > 0) items.Add(4, "습도 센서 점검");
            if ((data[offs] & 0x20) > 0) items.Add(5, Res2Str("wl2_alarm"));

            // Bits 0x04 and 0x20 of this byte have no entry here, so they never produce an alarm
            // item. CheckControllerIsWarning still counts them.
            offs = CalAddress.mGetConverterAddressPos(242);
            if ((data[offs] & 0x01) > 0) items.Add(6, Res2Str("high_temper_check"));
            if ((data[offs] & 0x02) > 0) items.Add(7, Res2Str("low_temper_check"));
            if ((data[offs] & 0x08) > 0) items.Add(8, "저습 점검");
            if ((data[offs] & 0x10) > 0) items.Add(9, "고습 점검");
            if ((data[offs] & 0x40) > 0) items.Add(10, "LP1 불안정");
            if ((data[offs] & 0x80) > 0) items.Add(11, "LP2 불안정");
            
            // Register 243 continues the numbering: its +1 byte gives keys 12–19, and its base
            // byte gives keys 20–23.
            offs = CalAddress.mGetConverterAddressPos(243) + 1;
            if ((data[offs] & 0x01) > 0) items.Add(12, "LP1 점검");
            if ((data[offs] & 0x02) > 0) items.Add(13, "HP1 점검");
            if ((data[offs] & 0x04) > 0) items.Add(14, "LP2 점검");
            if ((data[offs] & 0x08) > 0) items.Add(15, "HP2 점검");
            if ((data[offs] & 0x10) > 0) items.Add(16, "난방기 점검");
            if ((data[offs] & 0x20) > 0) items.Add(17, "전류센서 점검(E)");
            if ((data[offs] & 0x40) > 0) items.Add(18, "배수점검 3회(E)");
            if ((data[offs] & 0x80) > 0) items.Add(19, "가습기 과전류(E)");

            offs = CalAddress.mGetConverterAddressPos(243);
            if ((data[offs] & 0x01) > 0) items.Add(20, "급수점검(P)");
            if ((data[offs] & 0x02) > 0) items.Add(21, "수위봉결선확인(P)");
            if ((data[offs] & 0x04) > 0) items.Add(22, "급수 점검(E)");
            if ((data[offs] & 0x08) > 0) items.Add(23, "가습기 이상");

            // Register 215 is read for a single bit and is keyed 101, apart from the 0–23 range.
            // CheckControllerIsWarning does not look at it.
            offs = CalAddress.mGetConverterAddressPos(215) + 1;
            if ((data[offs] & 0x01) > 0) items.Add(101, Res2Str("halon_stop"));

            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0x01 of the byte at register 244's +1 offset. RunControl writes
        /// to the same address 244.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int offs = CalAddress.mGetConverterAddressPos(244) + 1;
            if ((data[offs] & 0x01) > 0) return true;

            return false;
        }

        /// <summary>
        /// Any nonzero byte among the four bytes starting at register 242's position, which span
        /// registers 242 and 243, counts as a warning. Bits that CheckWarningData does not map are
        /// included.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int offs = CalAddress.mGetConverterAddressPos(242);
            if (data[offs + 0] > 0 || data[offs + 1] > 0 || data[offs + 2] > 0 || data[offs + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// Adds one sample of each of the two readings to the controller's running max, min, sum
        /// and count. Raw values are scaled by 0.1, so a raw 235 becomes 23.5. When a slot's count
        /// is 0, the first sample seeds max, min and sum together, which avoids comparing against
        /// leftover values.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double data = controller.recent_data[11] * 0.1;

            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = data;
                controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = data;
                if (data < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = data;
                controller.loggingDataForStatus[0].sum += data;
            }
            controller.loggingDataForStatus[0].count++;

            // The second reading goes into slot 1 with the same seed-or-update rule.
            // SummaryTrendData pairs slot 1 with address 212.
            data = controller.recent_data[12] * 0.1;

            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = data;
                controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum = data;
            }
            else
            {
                if (data > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = data;
                if (data < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = data;
                controller.loggingDataForStatus[1].sum += data;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Builds trend items from the accumulated slots and then clears them, so each call closes
        /// one logging window. Max, min and the average are rounded to one decimal; the current
        /// value passed along is the unrounded scaled reading. For example, samples 23.4, 23.6 and
        /// 23.9 give sum 70.9 / 3 = 23.63, so the average is 23.6. A slot with count 0 adds no
        /// item.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(211, max, avg, min, controller.recent_data[11] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(212, max, avg, min, controller.recent_data[12] * 0.1, true);
            }

            // The buffer is reset and the window start time restamped after both slots are read.
            // Doing it earlier would lose the summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Draws the header layout and the values for one controller starting at column datum, then
        /// advances datum by four columns so the next controller is placed beside it. Any exception
        /// returns false. In that case datum is not advanced, because the += 4 runs only after both
        /// steps succeed.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayout(ws, datum, controller.Name);
                this.ExcelPrintData(ws, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns: a temperature group and a humidity group, each pairing a
        /// setting entry (flag true) with a measure entry (flag false) on the same address, 211 or
        /// 212.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            String name = controller.Name;
            
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(
                name, new[] { 
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (UInt16)211, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)211, false),
                }),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new[]
                {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (UInt16)212, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (UInt16)212, false),
                })
            });

            return group;
        }

        /// <summary>
        /// EPPlus GetAddress takes row before column, so datum is a column index here and the
        /// variable named row carries column numbers. The block spans rows 4 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+3. For example, with datum 10
        /// the controller name is merged across row 4, columns 10–13.
        /// </summary>
        void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int col = 0;
            int row = 0;
            string address = string.Empty;

            row = datum + 3;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", true, ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row += 1;
            // Row 5, columns datum..datum+1, is merged as the temperature heading.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            col = 5;
            row += 1;
            // C# evaluates arguments left to right, so row is read as datum+2 before ++row makes
            // it datum+3. This merges row 5, columns datum+2..datum+3, as the humidity heading.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10F, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            //각 날짜별로 설정/측정값
            row = datum;
            // Row 6 holds setting, measure, setting, measure across columns datum..datum+3. Each
            // ws.Column(row) call sets the width of the column just labelled.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9F, "", false, ref excelFontColor, ref excelCellColor5
                        , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9F, "", false, ref excelFontColor, ref excelCellColor6
                        , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9F, "", false, ref excelFontColor, ref excelCellColor5
                        , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9F, "", false, ref excelFontColor, ref excelCellColor6
                        , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            //테두리
            row = datum + 3;
            // Draws an outer thin box whose corners are row 4 and row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT at columns datum and datum+3.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                    OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                                    OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 3;
            // Thin lines above and below the temperature and humidity heading row 5, across all
            // four columns.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            // Thin line under the setting/measure label row 6.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            col = 6;
            row += 1;
            // Dotted left and right edges on columns datum+1..datum+2, rows 6 to the last data
            // row. They split setting from measure within each group.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            row = datum;
            row++;
            // A thin right edge on column datum+1, from row 5 down, separates the temperature pair
            // from the humidity pair.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted lines under each data row except the last, whose bottom is already drawn by
            // the outer box.
            for (Int32 i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the stored values for addresses 211 and 212 into the data rows, where entry i
        /// goes to row i+7. The setting ('guide') goes into the group's first column and the
        /// measure ('avg') into the next. Entries whose bSet is false leave their cells blank. Each
        /// array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int col = 0;
            int row = 0;
            string address = string.Empty;

            row = datum;
            // row is the measure column, one to the right of the setting column at datum.
            row++;

            if (logValues.ContainsKey(211))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(211, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2
                                        , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2
                                        , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifts two columns to the humidity pair, which matches the layout's datum+2 and
            // datum+3 columns. This changes only the local copy of datum.
            datum += 2;

            row = datum;
            row++;

            if (logValues.ContainsKey(212))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(212, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lvs[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].guide);

                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8F, "", false, ref excelFontColor, ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lvs[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null list. Otherwise it lists the two trend names in index order 0 and
        /// 1, the same order GetTrendDataItemAddress maps to 211 and 212.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index to its address. Any index other than 0 or 1 returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0: address = 211; break;
                case 1: address = 212; break;
            }

            return address;
        }

        /// <summary>
        /// Builds a log message for a setting change at the given address. Each case group decides
        /// how the value is shown: as a number with its unit, as a word for special values such as
        /// 0, -1 or -20.1 meaning unused, or as a named mode. Addresses in the final group, values
        /// outside a case's handled range (for example 279 with value 3) and unknown addresses all
        /// return an empty string.
        /// </summary>
        public String GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string msg = String.Empty;

            switch (address)
            {
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                case 251:
                case 257:
                case 261:
                case 277:
                case 278:
                case 308:
                case 310:
                case 346:
                case 347:
                case 351:
                    msg = String.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 262:
                case 263:
                case 264:
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 307:
                case 350:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else msg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 301:
                case 303:
                    if (value == -1) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else msg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 276:
                    // Values 0, 1 and 2 map to 220V, 380V and 400V. Every other value, including
                    // out-of-range ones, is shown as 440V.
                    msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "220V" : value == 1 ? "380V" : value == 2 ? "400V" : "440V");
                    break;
                case 300:
                case 302:
                    if(value == -20.1) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else msg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 279:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                    else if(value == 1) msg = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("electrode"));
                    else if(value == 2) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    break;
                case 348:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "OFF");
                    else msg = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 304:
                    if (value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) msg = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("used"));
                    break;
                case 280:
                case 284:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value > 0 && value < 3) msg = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if(value == 3) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 282:
                    // How address 282's value is read depends on recent_data[81]. When it is 1,
                    // values 1–2 are steps and 3 is proportional. When it is 2, values 1–5 are
                    // steps and 6 is proportional. Any other mode returns an empty string.
                    if (controller.recent_data[81] == 1)
                    {
                        if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value > 0 && value < 3) msg = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if(value == 3) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[81] == 2)
                    {
                        if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value > 0 && value < 6) msg = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if(value == 6) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;
                case 283:
                    if (value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6) msg = String.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 6) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 285:
                case 286:
                case 306:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if(value == 1) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 287:
                case 288:
                case 289:
                case 290:
                    if (value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else if (value == 4) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    break;
                case 281:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if(value == 2) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;
                case 349:
                    if(value == 0) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else if(value == 1) msg = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;
                case 258:
                case 259:
                case 260:
                case 270:
                case 271:
                case 272:
                case 273:
                case 274:
                case 275:
                case 291:
                case 292:
                case 293:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 305:
                case 309:
                default:
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Polling takes two requests per cycle, matching indexes 0 and 1 in GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: the id, function code 3, the start address, the register
        /// count, then the CRC. BitConverter gives the low byte first on little-endian hosts, so
        /// data[1] is written before data[0] to put each field high byte first. Index 0 reads 100
        /// registers from 200, index 1 reads 52 from 300, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 pos;
            byte[] data = null;

            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id; packet[1] = 3;
                pos = 200; data = BitConverter.GetBytes(pos); packet[2] = data[1]; packet[3] = data[0];
                pos = 100; data = BitConverter.GetBytes(pos); packet[4] = data[1]; packet[5] = data[0];
                pos = CRC.GetCRC16(packet, 6); data = BitConverter.GetBytes(pos);
                packet[6] = data[1]; packet[7] = data[0];
                return packet;
            }

            if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id; packet[1] = 3;
                pos = 300; data = BitConverter.GetBytes(pos); packet[2] = data[1]; packet[3] = data[0];
                pos = 52; data = BitConverter.GetBytes(pos); packet[4] = data[1]; packet[5] = data[0];
                pos = CRC.GetCRC16(packet, 6); data = BitConverter.GetBytes(pos);
                packet[6] = data[1]; packet[7] = data[0];
                return packet;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds one polling cycle from two replies. The first reply must be 205 bytes: 3 header
        /// bytes, 200 data bytes for 100 registers and 2 CRC bytes. It is stored from offset 0
        /// without its CRC. The second must be 109 bytes (3 + 104 + 2) and is appended from offset
        /// 3 onward. The method returns true only when the second reply completes the buffer. A
        /// reply of the wrong length clears the buffer, so the cycle restarts at the first request.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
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

        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page of the daily report. It puts a name header at y 70, then temperature and
        /// humidity headings, then setting and measure columns each 50 wide at x offsets 0, 50, 100
        /// and 150, which together fill the 200 returned by GetPrintPageWidth. Each record row is
        /// 20 high.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int w = GetPrintPageWidth();

            // The last page may hold a different number of records, so its count comes from
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE.
            int reportRecordCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                reportRecordCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Page numbers arrive 1-based and are made 0-based here, with 0 left as is. Page 2,
            // for example, reads entries DAILY_REPORT_RECORD_COUNT_PER_PAGE to
            // 2*DAILY_REPORT_RECORD_COUNT_PER_PAGE-1.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, w, 30, mSFAlignmentCenter);
            y += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            y += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            // Saves the first record row so the humidity columns can restart at the same height
            // after the temperature loop has moved y down.
            int yy = y;

            if (logValues.ContainsKey(211))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(211, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < reportRecordCount; i++)
                        {
                            if (lvs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lvs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lvs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, which keeps the grid
                                // complete.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature data at all, an empty grid of the page's record count is
                // drawn.
                for (int i = 0; i < reportRecordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, y, 50, 20);
                    y += 20;
                }
            }

            // Rewinds y so the humidity columns line up row for row with the temperature columns.
            y = yy;

            if (logValues.ContainsKey(212))
            {
                LogValue[] lvs = null;
                if (logValues.TryGetValue(212, out lvs))
                {
                    if (lvs != null)
                    {
                        for (int i = 0; i < reportRecordCount; i++)
                        {
                            if (lvs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(lvs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lvs[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, y, 50, 20);
                            }
                            y += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < reportRecordCount; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 100, y, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 150, y, 50, 20);
                    y += 20;
                }
            }
        }

        /// <summary>
        /// Picks the detail view class from the controller's protocol key, which selects between
        /// the V103 and V113 views, then initialises it before returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = null;

            if (controller.ProtocolKey == ("ETCSELRALOR2V103001"))
                view = new DetailView.DV_SELRALOR2_V103(controller, controller.Name);
            else if (controller.ProtocolKey == ("ETCSELRALOR2V113001"))
                view = new DetailView.DV_SELRALOR2_V113(controller, controller.Name);

            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Creates the list entry with dash placeholders for both values. UpdateUIForControllerItem
        /// replaces them once a reply arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name
                                , Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Reads addresses 211 and 212 as signed 16-bit values, so negative readings keep their
        /// sign, scales them by 0.1 and shows one decimal. A raw -15 displays as "-1.5℃".
        /// IsConnected is set true because a packet was received.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short value;

            value = CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = String.Format("{0:F1}%", value * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }


        public void RunControl(Controller controller, bool bRun)
        {
            // Switches the run state through the shared manager on address 244, the address
            // CheckControllerIsRunning reads. The two strings are the labels for the on and off
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the current local time as seven consecutive registers starting at 200 through a
        /// function-16 packet. The order is hour, minute, second, weekday with Sunday as 0, day,
        /// month, and the year minus 2000, so a year 20xx is sent as xx. Nothing is sent if no
        /// packet is built.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, DayOfWeekToInt(dt.DayOfWeek), dt.Day, dt.Month, dt.Year - 2000 });
            if (packet == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday through Saturday to 0 through 6. Any value outside the enum falls back to 0.
        /// </summary>
        int DayOfWeekToInt(DayOfWeek dow)
        {
            switch(dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
            }

            return 0;
        }

        /// <summary>
        /// Exports nothing for a disconnected controller. Otherwise it adds two records: ES01 from
        /// recent_data[11] and ES02 from recent_data[12], each scaled by 0.1 and formatted to one
        /// decimal. Both records share the "ConverterID-ID" number, so converter 3, id 7 gives
        /// "3-7". The stall type is copied only when the key exists, and each record takes its own
        /// timestamp.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES01;
                data.EQPName = controller.Name;
                data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = String.Format("{0:F1}", controller.recent_data[11] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            
                if(controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (String)controller.additional_List["stall_type"];

                list.Add(data);

                data = new ICTData();
                data.EQPCode = ICTData.EQPCODE.ES02;
                data.EQPName = controller.Name;
                data.EQPNo = String.Format("{0}-{1}", controller.ConverterID, controller.ID);
                data.Val1 = String.Format("{0:F1}", controller.recent_data[12] * 0.1);
                data.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                if (controller.additional_List.ContainsKey("stall_type"))
                    data.StallTypeCode = (String)controller.additional_List["stall_type"];

                list.Add(data);
            }
        }

        /// <summary>
        /// Seeds the "stall_type" entry with an empty string, so the later lookups in ExportICTData
        /// and GetAdditionalData find the key.
        /// </summary>
        public override void InitAdditionalData(Controller controller)
        {
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only "stall_type" keeps the supplied data. Any other key is still added or overwritten,
        /// but with null, because value is never assigned outside that case.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object value = null;
            switch (key)
            {
                case "stall_type": value = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = value;
            else
                controller.additional_List.Add(key, value);
        }

        /// <summary>
        /// Returns the stored text for "stall_type". Every other key, and any key that is absent,
        /// yields an empty string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object data = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type": return (String)data;
                }

                return string.Empty;
            }

            return string.Empty;
        }
    }
}
