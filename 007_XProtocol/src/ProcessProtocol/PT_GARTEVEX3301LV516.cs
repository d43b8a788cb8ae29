/*
 * Adapts one controller model to the program's protocol interface. It decodes alarm, run and
 * defrost bits from a received byte packet and turns register writes into log text by address. It
 * also gathers and summarises one temperature trend and lays that trend out in Excel daily sheets
 * and printed pages. TrendDataLogging is called once per sample to fill loggingDataForStatus[0],
 * and SummaryTrendData reads that buffer and then clears it. The Excel layout and data writers
 * share the column origin datum and use two columns, which is why ExcelPrintData moves datum
 * forward by two. Polling, packet checking and clock setting return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XFM = XProtocol.FPPProcess;
using System.Media;
using Common;
using XControls;

using Common.ExcelDraw;
using Util;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Per-controller data is read from and written to the Controller argument of each method, so
    /// the one instance from Instance serves every controller of this model.
    /// </summary>
    public class PT_GARTEVEX3301LV516 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the alarm list, in the order CheckWarningData decodes them; the two groups follow one
        /// another so no key repeats.
        /// </summary>
        private enum EALM2
        {
            /// <summary>
            /// Keys for bit 0 and bits 4–7 of byte 36 of the packet.
            /// </summary>
            E_SENSOR = 0, E_LOW_TEMP, E_HIGH_TEMP, E_COMP, E_FAN,
        }
        private enum EALM1
        {
            /// <summary>
            /// Keys for the upper four bits of byte 35; the last key, E_LP_UNSTABLE, has value 8.
            /// </summary>
            E_LP_ERROR = 5, E_DOOR, E_LEAVED, E_LP_UNSTABLE,
        }


        /// <summary>
        /// volatile makes the outer null check in Instance see a fully built object once another
        /// thread has published it.
        /// </summary>
        private static volatile PT_GARTEVEX3301LV516 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both passed the outer check from each creating one.
        /// </summary>
        public static PT_GARTEVEX3301LV516 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_GARTEVEX3301LV516();
                }
            }
            return _instance;
        }

        //-- Controlling, Alarm logging,  Warning 관련 처리
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty when the address is not listed, or when a listed address gets a value
            // with no text of its own, such as 208 with value 3.
            string result = string.Empty;

            switch (address)
            {
                // These addresses always print the raw value followed by the unit.
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 222:
                case 234:
                case 235:
                case 236:
                case 237:
                    result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // A value of 0 means the function is off and is shown with the "unused" text; any
                // other value prints with its unit.
                case 207:
                case 209:
                case 210:
                case 213:
                case 239:
                case 240:
                case 241:
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 205:
                case 206:
                    // The value is rounded to two decimals before the test, so anything up to and
                    // including 1.9 reads as unused. A value of 2.0 prints as "2" plus the unit.
                    value = Math.Round(value, 2);
                    if (value > 1.9)
                    {
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    }
                    else
                    {
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    }
                    break;
                // Enumerated mode 0–2; any other value leaves the result empty.
                case 208:
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("natural")}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("heater")}";
                    break;
                case 211:
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("manual")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("auto")}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("mixing")}";
                    break;
                // 0 is shown as the fixed text "LP" rather than a number.
                case 212:
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : LP";
                    else
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 214:
                    // Only a value of exactly 0.1 is shown as unused; every other value, 0
                    // included, prints with its unit.
                    if (value == 0.1)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        result = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                // Any non-zero value selects the "time" text.
                case 223:
                    result = $"{itemName} {Res2Str("changed")} : {(value == 0 ? Res2Str("cycle") : Res2Str("time"))}";
                    break;
                // Any non-zero value selects the "continuity" text.
                case 221:
                    result = $"{itemName} {Res2Str("changed")} : {(value == 0 ? Res2Str("normal") : Res2Str("continuity"))}";
                    break;
                // Enumerated mode 0–3; values above 3 leave the result empty.
                case 238:
                    if (value == 0)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("door")}";
                    else if (value == 2)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("be_confined")}";
                    else if (value == 3)
                        result = $"{itemName} {Res2Str("changed")} : {Res2Str("remote")}";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns -1 when items is null; otherwise it returns how many alarms are active. It reads
        /// only bytes 35 and 36, so data must hold at least 37 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first drops keys from the previous call, and it keeps Add from throwing on
            // a key that is already present.
            items.Clear();

            // Byte 36 is decoded at bit 0 and bits 4–7; bits 1–3 are not read. For example, 0x21
            // adds the sensor and high-temperature alarms, so the count is 2.
            UInt16 mFrom = 36;

            if ((data[mFrom] & 0x01) > 0)
            {
                items.Add((int)EALM2.E_SENSOR, Res2Str("sensor_alarm"));
            }
            if ((data[mFrom] & 0x10) > 0)
            {
                items.Add((int)EALM2.E_LOW_TEMP, Res2Str("alarm_low_temper"));
            }
            if ((data[mFrom] & 0x20) > 0)
            {
                items.Add((int)EALM2.E_HIGH_TEMP, Res2Str("alarm_high_temper"));
            }
            if ((data[mFrom] & 0x40) > 0)
            {
                items.Add((int)EALM2.E_COMP, Res2Str("alarm_comp"));
            }
            if ((data[mFrom] & 0x80) > 0)
            {
                items.Add((int)EALM2.E_FAN, Res2Str("fan_alarm"));
            }
            // In byte 35 only the upper four bits are decoded.
            mFrom = 35;
            if ((data[mFrom] & 0x10) > 0)
            {
                items.Add((int)EALM1.E_LP_ERROR, Res2Str("lp_alarm"));
            }
            if ((data[mFrom] & 0x20) > 0)
            {
                items.Add((int)EALM1.E_DOOR, Res2Str("door"));
            }
            if ((data[mFrom] & 0x40) > 0)
            {
                items.Add((int)EALM1.E_LEAVED, Res2Str("be_confined"));
            }
            if ((data[mFrom] & 0x80) > 0)
            {
                items.Add((int)EALM1.E_LP_UNSTABLE, Res2Str("lp_unstable"));
            }

            return items.Count();
        }

        // ControllerItem 컨트롤에 대한 진단 신호 처리
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Bit 0 of byte 34 is the run flag; UpdateUIForControllerItem reads bit 1 of the same
            // byte as defrosting.
            if ((data[34] & 0x01) > 0)
                return true;
            else
                return false;
        }

        // ControllerItem 컨트롤에 대한 진단 신호 처리
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any non-zero bit in byte 35 or 36 counts, including bits that CheckWarningData does
            // not decode. So this can return true while the decoded alarm list is empty.
            if ((data[35] > 0) || (data[36] > 0))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to slot 0 of the controller's logging buffer; SummaryTrendData turns
        /// these samples into max, average and min.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temper1;

            // The raw value is in tenths, so 253 becomes 25.3.
            temper1 = controller.recent_data[17] * 0.1;


            // The first sample seeds max, min and sum. Without this, a later comparison could be
            // made against leftover or zero bounds.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temper1;
                controller.loggingDataForStatus[0].min = temper1;
                controller.loggingDataForStatus[0].sum = temper1;
            }
            else
            {
                if (temper1 > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temper1;
                if (temper1 < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temper1;
                controller.loggingDataForStatus[0].sum += temper1;
            }

            // count counts every sample added, including the seed, so SummaryTrendData divides the
            // sum by the true number of samples.
            controller.loggingDataForStatus[0].count++;
        }

        /// <summary>
        /// Summarises the samples since the last call. When there are none, it returns a
        /// TrendLogItems with no item added, but it still clears the buffer and restarts the
        /// logging time.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max_temper1 = 0.0;
            double min_temper1 = 0.0;
            double avg_temper1 = 0.0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max_temper1 = controller.loggingDataForStatus[0].max;
                max_temper1 = Math.Round(max_temper1, 1);
                min_temper1 = controller.loggingDataForStatus[0].min;
                min_temper1 = Math.Round(min_temper1, 1);
                // The average is taken from the unrounded sum and rounded only at the end. For
                // example, samples 25.0, 25.4 and 25.5 give 75.9 / 3 = 25.3.
                avg_temper1 = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg_temper1 = Math.Round(avg_temper1, 1);

                // Stored under address 217, the same key that GetTrendDataItemAddress returns and
                // that the Excel and print writers look up. The fifth argument is recent_data[0]
                // scaled by 0.1.
                trendItems.AddTrendItem(217, max_temper1, avg_temper1, min_temper1, controller.recent_data[0] * 0.1, true);
            }

            // This must come after the reads above, because clearing resets the max, min, sum and
            // count they use.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        //-- Excel Export 관련 처리
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {

            // If either writer throws, the method returns false and datum is left unchanged.
            try
            {
                ExcelBaseLayoutForGARTEVEX3301L_24Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForGARTEVEX3301L_24Daily(worksheet, datum, log);

                // Moves past the setting and measure columns this controller used, so the next
                // controller starts to their right.
                datum += (int)(2);
            }
            catch
            {
                return false;
            }

            return true;
        }


        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Both columns map to address 217 and differ only in the boolean flag. They match the
            // setting/measure pair that the sheet and print layouts fill from one LogValue's guide
            // and avg.
            ExcelTrendGroup trendGroup =
                new ExcelTrendGroup(controller.Name,
                                           new ExcelTrenditems[]
                                           {
                                                new ExcelTrenditems(Res2Str("temper"),
                                                                    new ExcelTrenditem[]
                                                                    {
                                                                        new ExcelTrenditem(Res2Str("setting"), (UInt16)(217), true),
                                                                        new ExcelTrenditem(Res2Str("measure"), (UInt16)(217), false)
                                                                    })
                                           });

            return (trendGroup);
        }

        /// <summary>
        /// Draws the header for this controller in columns datum and datum+1. Row 4 holds the name,
        /// row 5 the group title, row 6 the column titles, and rows 7 through
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data.
        /// </summary>
        private void ExcelBaseLayoutForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int rightBorderLine;

            string range = string.Empty;

            rightBorderLine = datum + 1;
            // The controller name is merged across both columns of row 4.
            range = ExcelCellBase.GetAddress(4, datum, 4, rightBorderLine);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rightBorderLine = datum;
            rightBorderLine += (int)(+1);
            range = ExcelCellBase.GetAddress(5, datum, 5, rightBorderLine);
            ws.Cells[range].Merge = true;
            SetExcelText(ws, range, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            rightBorderLine = datum;
            range = ExcelCellBase.GetAddress(6, rightBorderLine);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rightBorderLine + 1).Width = 6.63;

            // The assignment inside the call moves rightBorderLine to datum+1 before the address
            // is built, so "measure" lands in the second column.
            range = ExcelCellBase.GetAddress(6, rightBorderLine = rightBorderLine + 1);
            SetExcelText(ws, range, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rightBorderLine + 1).Width = 6.63;

            rightBorderLine = datum + 1;
            // A thin outline runs from the name row down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rightBorderLine),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rightBorderLine), ExcelBorderStyle.Thin);

            rightBorderLine = datum + 1;
            range = ExcelCellBase.GetAddress(5, datum, 5, rightBorderLine);
            ws.Cells[range].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rightBorderLine = datum;
            rightBorderLine += (int)(+1);
            range = ExcelCellBase.GetAddress(6, datum, 6, rightBorderLine);
            ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;


            // A dotted right border on the first column divides setting from measure through the
            // header and all data rows.
            range = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum);
            ws.Cells[range].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            rightBorderLine = Convert.ToChar(datum + 1);
            // j runs to DAILY_REPORT_TOTAL_RECORD_COUNT - 2, so dotted lines go under rows 7 to
            // 5+count. The last data row is closed by the thin outline instead.
            for (int j = 0; j < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); j++)
            {
                range = ExcelCellBase.GetAddress(j + 7, datum, j + 7, rightBorderLine);
                ws.Cells[range].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// For each record flagged bSet, writes guide into column datum and avg into datum+1, at
        /// row j+7 to match the layout's data rows. Unset records leave their cells blank.
        /// </summary>
        private void ExcelPrintDataForGARTEVEX3301L_24Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            int rightBorderLine;
            string range = string.Empty;

            rightBorderLine = datum;
            rightBorderLine += (int)(+1);

            if (logValues.ContainsKey(217))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(217, out tmp))
                {
                    if (tmp != null)
                    {
                        // The array for 217 must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, because every index up to that count is read.
                        for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                        {
                            if (tmp[j].bSet)
                            {
                                range = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[j].guide);

                                range = ExcelCellBase.GetAddress(j + 7, rightBorderLine);
                                SetExcelText(ws, range, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tmp[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One trend item is listed; its index 0 pairs with GetTrendDataItemAddress(0), which
        /// returns 217.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));

            return items.Count();
        }

        //-- Trend Data 관련 처리
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 65535 is returned for every index other than 0.
            UInt16 result = 65535;

            if (index == 0)
                result = 217;

            return result;
        }


        //-- Data Polling 관련 처리
        public int GetPollingDataCount()
        {
            // -1 reports no polling frames for this model, and GetPollingData returns null for
            // every id and index.
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            byte[] data = null;

            return data;
        }

        //-- Packet 검증
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Reports false for every packet and length.
            return false;
        }

        //-- Print 관련 처리
        public int GetPrintPageWidth()
        {
            // Matches the two 50-unit columns that PrintLogData draws side by side.
            return 100;
        }

        /// <summary>
        /// Draws one page of the daily report. PageNo counts pages from 1; the last page,
        /// DAILY_REPORT_PAGE_COUNT, draws DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of a
        /// full page.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller,
                                             Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int CurrentY = 70;
            int PageWidth = GetPrintPageWidth();

            int pages = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last-page test runs before the decrement below, so it compares against the page
            // number counted from 1.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                pages = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts PageNo to a zero-based offset; a PageNo of 0 is treated the same as 1.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, CurrentY, PageWidth, 30, mSFAlignmentCenter);

            CurrentY += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, CurrentY, 100, 20, mSFAlignmentCenter);
            CurrentY += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, CurrentY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, CurrentY, 50, 20, mSFAlignmentCenter);
            CurrentY += 20;

            if (logValues.ContainsKey(217))
            {
                LogValue[] tmp = null;
                if (logValues.TryGetValue(217, out tmp))
                {
                    if (tmp != null)
                    {
                        for (int i = 0; i < pages; i++)
                        {
                            // The record index is i plus PageNo times the page size. For example,
                            // with PageNo 2 (offset 1), the first row reads record
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (tmp[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(tmp[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, CurrentY, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(tmp[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, CurrentY, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still draws two empty boxes, so the grid stays
                                // unbroken.
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, CurrentY, 50, 20);
                                g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, CurrentY, 50, 20);
                            }
                            CurrentY += 20;
                        }
                    }
                }
            }
            else
            {
                // Without a 217 entry, every row is drawn as empty boxes. If the key exists but
                // its array is null, nothing is drawn below the titles.
                for (int i = 0; i < pages; i++)
                {
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset, CurrentY, 50, 20);
                    g.DrawRectangle(System.Drawing.Pens.Black, leftOffset + 50, CurrentY, 50, 20);
                    CurrentY += 20;
                }
            }
        }


        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;

            detailView = new DV_GARTEVEX3301LV516(controller, controller.Name);

            // InitializeUI runs here, so callers receive a view that is ready to show.
            detailView.InitializeUI();

            return detailView;
        }

        // ControllerItem 컨트롤에 대한 처리
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The four label/unit pairs match Value1 to Value4, which UpdateUIForControllerItem
            // fills in: temperature/setting, deviation, high temperature and low temperature.
            ControllerItem item = new ControllerItem(
                                                     controller.ConverterID,
                                                     controller.ID,
                                                     controller.Name,
                                                     $"{Res2Str("temper")} / {Res2Str("setting")}", "℃ / ℃",
                                                     $"{Res2Str("deviation")}", "℃",
                                                     $"{Res2Str("high_temper")}", "℃",
                                                     $"{Res2Str("low_temper")}", "℃",
                                                     4, false, false, false, false
                                                     );
            return item;
        }

        // ControllerItem 컨트롤에 대한 처리
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        // ControllerItem 컨트롤에 대한 처리
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Each value is two bytes with the high byte at the lower index; they are swapped into
            // low-byte-first order for BitConverter on a little-endian machine. For example,
            // packet[37]=0x00 and packet[38]=0xFA give 250, shown as "25.0℃".
            byte[] b = new byte[2];
            Int16 temp;
            string temp1 = string.Empty;

            b[0] = packet[38];
            b[1] = packet[37];
            temp = BitConverter.ToInt16(b, 0);

            // The first part of Value1 comes from bytes 37–38; the part after the slash comes from
            // bytes 3–4.
            item.Value1Current = $"{(temp * 0.1):F1}℃ / ";

            b[0] = packet[4];
            b[1] = packet[3];
            temp = BitConverter.ToInt16(b, 0);

            item.Value1Current += $"{(temp * 0.1):F1}℃";



            // Value2, under the deviation label, comes from bytes 5–6.
            b[0] = packet[6];
            b[1] = packet[5];
            temp = BitConverter.ToInt16(b, 0);

            item.Value2Current = $"{(temp * 0.1):F1}℃";

            // Register 206 fills the high-temperature slot. Its raw tenths must exceed 19 (1.9°)
            // to be shown, the same cut-off that GetControllingString uses for 205 and 206.
            temp = CalAddress.mGetConverterAddrToInt16(packet, 206);

            if (temp > 19)
            {
                item.IsShowValue3 = true;

                temp1 = $"{(temp * 0.1):F1}℃";
                item.Value3Current = temp1;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Register 205 fills the low-temperature slot, with the same 1.9° cut-off.
            temp = CalAddress.mGetConverterAddrToInt16(packet, 205);

            if (temp > 19)
            {
                item.IsShowValue4 = true;

                temp1 = $"{(temp * 0.1):F1}℃";
                item.Value4Current = temp1;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Bit 1 of byte 34 is the defrost flag.
            item.IsDefrosting = ((packet[34] & 0x02) > 0);
            // The run and warning flags are taken from the Controller rather than from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Every call here marks the item connected; NoReplyForControllerItem resets it when no
            // reply arrives.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are passed on to the shared processor without any handling
            // specific to this model.
            XFM.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        //-- Run/Stop 처리
        public void RunControl(Controller controller, bool bRun)
        {
            // Sends bRun to ChangeBit with address 215 and argument 1, logged under the
            // "run_handling" text, with "Run" and "Stop" as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 215, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this model.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }
    }
}
