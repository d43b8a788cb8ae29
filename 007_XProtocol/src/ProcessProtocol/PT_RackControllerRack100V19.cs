/*
 * Turns raw controller register data into text, alarm lists, trend statistics, Excel columns and
 * printed report columns for a rack controller that reports an LP and an HP pressure reading.
 * Callers reach one shared instance through Instance(). TrendDataLogging accumulates running max,
 * min and sum per sensor into controller.loggingDataForStatus. SummaryTrendData then turns those
 * totals into trend items under keys 227 and 228 and clears the buffer. The Excel and print
 * methods read the same two keys from a log dictionary, so the address pairs used in the template,
 * summary and report methods have to stay in step.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;

using Common;
using Common.ExcelDraw;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

using XControls;
using System.Windows.Media;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton fields, so every method takes the controller or buffers
    /// it works on as parameters.
    /// </summary>
    public class PT_RackControllerRack100V19 : BaseProcessProtocolData, IProcessProtocolData
    {
        // for singleton pattern
        private static volatile PT_RackControllerRack100V19 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() while it creates the single instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_RackControllerRack100V19 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_RackControllerRack100V19();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting write to register address with the new value. Any
        /// address not listed falls through and returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRtn = "";

            switch (address)
            {
                // For these addresses the text is always the item name, the localized "changed"
                // word, and the value followed by its unit, for example "name changed : 5.5bar"
                // when value is 5.5 and itemUnit is "bar".
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 212:
                case 213:
                case 214:
                case 215:
                case 216:
                case 217:
                case 220:
                case 221:
                case 244:
                case 247:
                    // This format is repeated in every fallback branch below, so a change to the
                    // wording has to be made in each branch.
                    strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:
                    // Addresses 208 to 211 get a sentinel check only for this one protocol key;
                    // every other controller gets the plain value format.
                    if (controller.ProtocolKey == "RKDDC100V270001")
                    {
                        // Which sentinel applies depends on recent_data[46]: 10.1 when it is zero,
                        // otherwise 35.1. So value 10.1 gives the "unused" text only while
                        // recent_data[46] is 0, and is printed as a number otherwise.
                        if (controller.recent_data[46] == 0)
                        {
                            // The double comparison is exact, so only a value that equals the
                            // sentinel bit for bit is shown as "unused".
                            if (value == (10 + 0.1)) // LP 10bar
                                strRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else
                                strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            if (value == (35 + 0.1)) // LP 35bar
                                strRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else
                                strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    else
                        strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 209:
                    if (controller.ProtocolKey == "RKDDC100V270001")
                    {
                        // For 209 and 211 the sentinel is -1.1 regardless of recent_data.
                        if (value == -1.1)
                            strRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                        strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 210:
                    if (controller.ProtocolKey == "RKDDC100V270001")
                    {
                        if (value == (35 + 0.1)) // HP 35bar
                            strRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                        strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 211:
                    if (controller.ProtocolKey == "RKDDC100V270001")
                    {
                        if (value == -1.1)
                            strRtn = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                        strRtn = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 218:
                case 219:
                    // Zero gives a hard-coded Korean label; any other value gives the localized
                    // "used" word. Unlike the cases above, the "change" word here is hard-coded
                    // too.
                    strRtn = string.Format("{0} 변경 : {1}", itemName, (value == 0) ? "사용안함" : Res2Str("used"));
                    break;
                case 243:
                    // Three-way choice on value: 0, 1, or anything else, with each outcome a fixed
                    // Korean or unit label and no number printed.
                    if (value == 0) strRtn = string.Format("{0} 변경 : {1}", itemName, "팬스텝출력");
                    else if (value == 1) strRtn = string.Format("{0} 변경 : {1}", itemName, "팬스텝출력 + 4~20㎃");
                    else strRtn = string.Format("{0} 변경 : {1}", itemName, "4~20㎃");
                    break;
                case 246:
                    // Only zero is treated specially; every nonzero value prints the second range
                    // label.
                    if (value == 0) strRtn = string.Format("{0} 변경 : {1}", itemName, "-1~9bar");
                    else strRtn = string.Format("{0} 변경 : {1}", itemName, "-1~35bar");
                    break;
            }

            // Empty when the address matched no case.
            return strRtn;
        }

        /// <summary>
        /// Decodes alarm bits from two status bytes into items, keyed 0 to 14, and returns how many
        /// were set, or -1 when items is null. data must hold at least 51 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so the dictionary reflects only this packet. Because keys are fixed
            // and unique per bit, Add never sees a duplicate after the clear.
            items.Clear();

            // bitwide ops
            ushort AddressL = (ushort)49;
            ushort AddressH = (ushort)50;

            // Bits 0 to 7 of byte 50 map to keys 0 to 7. For example, data[50] = 0x05 sets bits 0
            // and 2, giving keys 0 and 2.
            if ((data[AddressH] & (0x1 << 0)) > 0)
            {
                items.Add(0, "콤프1점검");
            }
            if ((data[AddressH] & (0x1 << 1)) > 0)
            {
                items.Add(1, "콤프2점검");
            }
            if ((data[AddressH] & (0x1 << 2)) > 0)
            {
                items.Add(2, "콤프3점검");
            }
            if ((data[AddressH] & (0x1 << 3)) > 0)
            {
                items.Add(3, "콤프4점검");
            }
            if ((data[AddressH] & (0x1 << 4)) > 0)
            {
                items.Add(4, "LP저압경보");
            }
            if ((data[AddressH] & (0x1 << 5)) > 0)
            {
                items.Add(5, "LP고압경보");
            }
            if ((data[AddressH] & (0x1 << 6)) > 0)
            {
                items.Add(6, "HP저압경보");
            }
            if ((data[AddressH] & (0x1 << 7)) > 0)
            {
                items.Add(7, "HP고압경보");
            }

            // Byte 49 is read from bit 1 upward, so its bits 1 to 7 map to keys 8 to 14.
            if ((data[AddressL] & (0x1 << 1)) > 0)
            {
                items.Add(8, "응축팬1경보");
            }
            if ((data[AddressL] & (0x1 << 2)) > 0)
            {
                items.Add(9, "응축팬2경보");
            }
            if ((data[AddressL] & (0x1 << 3)) > 0)
            {
                items.Add(10, "응축팬3경보");
            }
            if ((data[AddressL] & (0x1 << 4)) > 0)
            {
                items.Add(11, "응축팬4경보");
            }
            if ((data[AddressL] & (0x1 << 5)) > 0)
            {
                items.Add(12, "오일압력경보");
            }
            if ((data[AddressL] & (0x1 << 6)) > 0)
            {
                items.Add(13, "RACK경보");
            }
            if ((data[AddressL] & (0x1 << 7)) > 0)
            {
                items.Add(14, "누수경보");
            }

            // The count equals the number of set bits that have a mapping, at most 15.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of data[48]. For example, 0x01 or 0x03 gives true and 0x02 gives
        /// false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // bitwide ops
            if ((data[48] & (0x1 << 0)) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning whenever either status byte is nonzero, without looking at individual
        /// bits.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // bitwide ops
            if (data[49] > 0 || data[50] > 0) return true; // addresses [49], [50]

            return false;
        }

        /// <summary>
        /// Adds one sample per sensor to controller.loggingDataForStatus. Slot 0 is LP and slot 1
        /// is HP; SummaryTrendData later turns these into averages.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double tmpValue;
            // L.P sensor
            if (controller.recent_data[46] == 0) tmpValue = controller.recent_data[27] * 0.01;
            else tmpValue = controller.recent_data[27] * 0.1;
            // On the first sample after a clear, max, min and sum are all seeded with the value,
            // because comparing against leftover values would give wrong extremes. Later samples
            // only widen max or min and add to sum. For example, raw 100 then 140 at the 0.01
            // scale gives max 1.4, min 1.0 and sum 2.4.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = tmpValue;
                controller.loggingDataForStatus[0].min = tmpValue;
                controller.loggingDataForStatus[0].sum = tmpValue;
            }
            else
            {
                if (tmpValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = tmpValue;
                if (tmpValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = tmpValue;
                controller.loggingDataForStatus[0].sum += tmpValue;
            }
            controller.loggingDataForStatus[0].count++;

            // H.P sensor
            tmpValue = controller.recent_data[28] * 0.1;
            // HP always uses the 0.1 scale, so raw 250 becomes 25.0.
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = tmpValue;
                controller.loggingDataForStatus[1].min = tmpValue;
                controller.loggingDataForStatus[1].sum = tmpValue;
            }
            else
            {
                if (tmpValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = tmpValue;
                if (tmpValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = tmpValue;
                controller.loggingDataForStatus[1].sum += tmpValue;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the samples gathered since the last call into one TrendLogItems. Values are
        /// rounded to one decimal, and the buffer is reset so the next period starts from zero
        /// samples.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems tlog = new TrendLogItems(controller);
            // L.P SENSOR
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Average is sum over count, so 2.4 from two samples gives 1.2. The count > 0
                // guard above keeps this from dividing by zero, and a sensor with no samples adds
                // no trend item.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Stored under key 227, which the Excel template, Excel print and page print
                // methods read back. The current value passed here comes from recent_data[0] at
                // 0.1 scale, not from the sampled index 27.
                tlog.AddTrendItem(227, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            // H.P SENSOR
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                tlog.AddTrendItem(228, max, avg, min, controller.recent_data[1] * 0.1, true);
            }
            // Clearing must come after both sensors are read, since it resets the totals used
            // above. The time stamp then marks the start of the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tlog;
        }

        /// <summary>
        /// Writes this controller's four-column block starting at column datum, then moves datum
        /// four columns right for the next controller. Any exception returns false and leaves datum
        /// unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRackController_Rack100_19Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRackController_Rack100_19Daily(worksheet, datum, log);

                // Four columns: LP setting, LP measure, HP setting, HP measure.
                datum = datum + 4;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Describes the two export groups (LP at 227, HP at 228). The two items in each group
        /// share an address and differ only in the boolean flag, which matches the setting and
        /// measure columns used elsewhere.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelTrendGroup tg = new ExcelTrendGroup(controllerName, new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("lp"), new ExcelTrenditem[] {
                    new ExcelTrenditem( Res2Str("setting"), 227 , true ),
                    new ExcelTrenditem( Res2Str("measure"), 227 , false )
                    })
                ,
                new ExcelTrenditems(Res2Str("hp"), new ExcelTrenditem[] {
                    new ExcelTrenditem( Res2Str("setting"), 228, true ),
                    new ExcelTrenditem( Res2Str("measure"), 228, false )
                    })
                }
            );

            return tg;
        }

        /// <summary>
        /// Draws the header and borders of one block. Row 4 holds the controller name over columns
        /// datum to datum+3. Row 5 holds the LP and HP titles over two columns each. Row 6 holds
        /// setting and measure titles, and data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForRackController_Rack100_19Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            // base control
            int datumEnd = 0;
            string address = string.Empty;

            // With datum 10 the name cell spans columns 10 to 13 of row 4.
            datumEnd = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, datumEnd);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // "설정, 온도"
            datumEnd = datum;
            // LP title spans columns datum and datum+1 of row 5.
            datumEnd++;
            address = ExcelCellBase.GetAddress(5, datum, 5, datumEnd);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            // "운전, 온도"
            int basedatum = 5;
            // Arguments are evaluated left to right, so datumEnd goes from datum+1 to datum+2 and
            // then datum+3. The HP title therefore spans columns datum+2 to datum+3; with datum 10
            // that is 12 to 13.
            address = ExcelCellBase.GetAddress(basedatum, ++datumEnd, 5, ++datumEnd);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            // Reset so the four row-6 titles land on columns datum to datum+3, each column set to
            // the same narrow width.
            datumEnd = datum;
            // "설정
            address = ExcelCellBase.GetAddress(6, datumEnd);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(datumEnd).Width = 6.63;
            // "측정
            address = ExcelCellBase.GetAddress(6, ++datumEnd);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(datumEnd).Width = 6.63;

            // "설정
            address = ExcelCellBase.GetAddress(6, ++datumEnd);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(datumEnd).Width = 6.63;
            // "측정
            address = ExcelCellBase.GetAddress(6, ++datumEnd);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(datumEnd).Width = 6.63;

            // "외각 border"
            datumEnd = datum + 3;
            // Thin outline around the whole block, from row 4 down to the last data row, columns
            // datum to datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, datumEnd),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumEnd),
                            ExcelBorderStyle.Thin);

            // "설정, 온도" border 처리
            datumEnd = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, datumEnd);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // "설정/운전, 온도" border 처리
            datumEnd = datum;
            datumEnd += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, datumEnd);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            // "측정/운전, 온도" border 처리
            datumEnd = datum;
            // Same left-to-right increment: columns datum+1 and datum+2 from row 6 to the last
            // data row get dotted side lines, separating setting from measure inside each pair.
            address = ExcelCellBase.GetAddress(6, ++datumEnd, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++datumEnd);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            datumEnd = datum;
            datumEnd++;
            // A thin right edge on column datum+1 from row 5 down divides the LP pair from the HP
            // pair, drawn after the dotted style so it replaces it on that edge.
            address = ExcelCellBase.GetAddress(5, datumEnd, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datumEnd);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // column border 표시
            datumEnd = datum + 3;
            // Dotted lines under each data row except the last. The last row's bottom edge comes
            // from the outer border set above.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, datumEnd);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of a block. For each sensor the guide value goes in the left column
        /// of its pair and avg in the right column. Rows without bSet stay blank, and a missing key
        /// or a null array leaves that pair empty.
        /// </summary>
        private void ExcelPrintDataForRackController_Rack100_19Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            // "설정, 온도" 데이터
            int datumStd;
            string address = string.Empty;

            // LP pair uses columns datum and datum+1.
            datumStd = datum;
            datumStd++;
            if (logValues.ContainsKey(227))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(227, out temp))
                {
                    if (temp != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        // Record i lands on row i + 7, directly under the row-6 titles.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (temp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, datumStd);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[i].avg);
                            }
                        }
                    }
                }
            }

            // Shifting datum by two moves to the HP pair, datum+2 and datum+3 of the caller's
            // block. Only the local copy changes, so the caller's datum is unaffected.
            datum = datum + 2;
            datumStd = datum + 1;
            if (logValues.ContainsKey(228))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(228, out temp))
                {
                    if (temp != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (temp[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, datumStd);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, temp[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the trend item names in the same order that GetTrendDataItemAddress maps indexes
        /// to addresses: LP at index 0, HP at index 1. Returns -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));

            return items.Count();
        }

        /// <summary>
        /// Index 0 gives 227 and 1 gives 228. Any other index returns 0xffff, which callers must
        /// treat as no address.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xffff;

            if (index == 0) address = 227;
            else if (index == 1) address = 228;

            return address;
        }

        /// <summary>
        /// These three methods return fixed values, -1, null and false, so no polling packets are
        /// built or received packets checked here.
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
        /// Total width of the four 50-unit print columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page of the printed daily report: a name row, LP and HP headers, setting and
        /// measure subheaders, then one 20-unit row per record. Pages are numbered from 1, and both
        /// 0 and 1 read the first page of records.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Header
            int topOffset = 70;
            int width = GetPrintPageWidth();
            int itemCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The final page may hold a different number of rows, and this test uses the page
            // number before it is converted to a zero-based index.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                itemCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a zero-based page index. Page 2 reads records from
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE up to twice that minus one.
            if (PageNo != 0) PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // Saved so the HP column can restart at the first data row. The header ends 70 + 30 +
            // 20 + 20 = 140 units from the top.
            int topOffsetBase = topOffset;

            if (logValues.ContainsKey(227))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(227, out temp))
                {
                    if (temp != null)
                    {
                        for (int i = 0; i < itemCountPerPage; i++)
                        {
                            // The record index is i plus the page offset, so the array must be
                            // long enough for the final page's offset plus its row count.
                            if (temp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(temp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(temp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get empty boxes, so the grid keeps the same
                                // shape on every page.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);

                    topOffset += 20;
                }
            }

            // Back to the first data row so HP rows line up beside the LP rows at x offsets 100
            // and 150.
            topOffset = topOffsetBase;
            if (logValues.ContainsKey(228))
            {
                LogValue[] temp = null;
                if (logValues.TryGetValue(228, out temp))
                {
                    if (temp != null)
                    {
                        for (int i = 0; i < itemCountPerPage; i++)
                        {
                            if (temp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(temp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(temp[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);

                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// Returns a detail view built for the controller's protocol key, already set up through
        /// InitializeUI. Two keys share one view class, and any other key gets null.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView rtnValue = null;

            if (controller.ProtocolKey == "RKRACK110V100001")
            {
                rtnValue = new DV_RackControllerRack110V10(controller, controller.Name);
                rtnValue.InitializeUI();
            }
            else if (controller.ProtocolKey == "RKDDC100V190001" || controller.ProtocolKey == "RKDDC100V270001")
            {
                rtnValue = new DV_RackControllerRack100V19(controller, controller.Name);
                rtnValue.InitializeUI();
            }

            return rtnValue;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("lp"), "-0bar",
                Res2Str("hp"), "-0bar",
                "", "", "", "",
                2,
                false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the list item from a raw packet. Both sensor values are 16-bit signed big-endian
        /// words, with the high byte at the lower index.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            
            // LP SENSOR
            data[0] = packet[58]; data[1] = packet[57];     // index : 57,58

            // Bytes are swapped into data before BitConverter, so on a little-endian host
            // packet[57] becomes the high byte. For example, 0x01 then 0x2C reads as 300, and 0xFF
            // then 0x9C reads as -100.
            short value = BitConverter.ToInt16(data, 0);
            double fValue;
            // packet[96] picks the scale the same way recent_data[46] does in TrendDataLogging:
            // 300 becomes "3.00bar" at 0.01 or "30.00bar" at 0.1.
            if (packet[96] == 0) fValue = value * 0.01;
            else fValue = value * 0.1;
            item.Value1Current = string.Format("{0:F2}bar", fValue);

            // HP SENSOR
            data[0] = packet[60]; data[1] = packet[59];
            value = BitConverter.ToInt16(data, 0);
            // HP always uses the 0.1 scale with one decimal, so 300 becomes "30.0bar".
            item.Value2Current = string.Format("{0:F1}bar", (value * 0.1));

            // state
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan updates are handed to another shared instance, which receives the same raw
        /// packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // panel update
            FPP_RKDDC100V190001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run and stop are sent as a bit change on register 222 through the protocol manager. bRun
        /// selects which of the two labels goes with the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {            
            // run/stop control
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 222, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // N/A
        }
    }
}
