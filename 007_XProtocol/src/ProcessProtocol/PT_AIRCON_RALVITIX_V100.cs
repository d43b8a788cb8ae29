/*
 * Decodes, polls and reports one temperature and humidity controller type through a single shared
 * instance. Polling sends two register read requests, 100 registers from 200 and 50 from 300, and
 * CheckRecvData joins the two replies in the controller's buffer, reporting completion only after
 * the second. Alarm, warning and run checks test bits in the buffered bytes for registers 242,
 * 243, 244 and 215. TrendDataLogging accumulates scaled readings into the controller's two status
 * slots until SummaryTrendData turns them into trend items and clears them. Stored logs keyed by
 * 211 and 212 are laid out as four-column Excel blocks or printed pages, and the remaining methods
 * build UI items, clock and run commands, ICT export records and the stall_type setting.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using Common;
using Common.ExcelDraw;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Per-controller readings and buffers live on the Controller passed into each method rather
    /// than on this object, which is what lets the one shared instance serve every controller of
    /// this type.
    /// </summary>
    public class PT_AIRCON_RALVITIX_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile so that a thread which sees a non-null reference under double-checked locking
        /// also sees a fully built object.
        /// </summary>
        private static volatile PT_AIRCON_RALVITIX_V100 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// The unlocked test skips the lock once the instance exists; the second test inside the
        /// lock stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_AIRCON_RALVITIX_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AIRCON_RALVITIX_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed by a fixed number from 0 to 23 or
        /// 101, and returns how many were found, or -1 when items is null. The dictionary is
        /// cleared first, so each call reflects only the current data.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Each register takes two bytes here: the byte after the returned position is read
            // first, then the byte at the position itself. Example: if that first byte is 0x05,
            // bits 0x01 and 0x04 add keys 0 and 2.
            int nPos = CalAddress.mGetConverterAddressPos(242) + 1;
            if ((data[nPos] & 0x01) > 0)
                items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[nPos] & 0x02) > 0)
                items.Add(1, Res2Str("comp1_alarm"));
            if ((data[nPos] & 0x04) > 0)
                items.Add(2, Res2Str("comp2_alarm"));
            if ((data[nPos] & 0x08) > 0)
                items.Add(3, Res2Str("temp_sensor_check"));
            // Several labels are literal strings rather than Res2Str lookups, so they stay the
            // same whatever the resource language.
            if ((data[nPos] & 0x10) > 0)
                items.Add(4, "습도 센서 점검");
            if ((data[nPos] & 0x20) > 0)
                items.Add(5, Res2Str("wl2_alarm"));

            // Bits 0x04 and 0x20 of this byte map to no item, so they never produce an entry.
            nPos = CalAddress.mGetConverterAddressPos(242);
            if ((data[nPos] & 0x01) > 0)
                items.Add(6, Res2Str("high_temper_check"));
            if ((data[nPos] & 0x02) > 0)
                items.Add(7, Res2Str("low_temper_check"));
            if ((data[nPos] & 0x08) > 0)
                items.Add(8, "저습 점검");
            if ((data[nPos] & 0x10) > 0)
                items.Add(9, "고습 점검");
            if ((data[nPos] & 0x40) > 0)
                items.Add(10, "LP1 불안정");
            if ((data[nPos] & 0x80) > 0)
                items.Add(11, "LP2 불안정");

            // Same two-byte order for register 243: the byte after its position first, keys 12 to
            // 19.
            nPos = CalAddress.mGetConverterAddressPos(243) + 1;
            if ((data[nPos] & 0x01) > 0)
                items.Add(12, "LP1 점검");
            if ((data[nPos] & 0x02) > 0)
                items.Add(13, "HP1 점검");
            if ((data[nPos] & 0x04) > 0)
                items.Add(14, "LP2 점검");
            if ((data[nPos] & 0x08) > 0)
                items.Add(15, "HP2 점검");
            if ((data[nPos] & 0x10) > 0)
                items.Add(16, "난방기 점검");
            if ((data[nPos] & 0x20) > 0)
                items.Add(17, "전류센서 점검(E)");
            if ((data[nPos] & 0x40) > 0)
                items.Add(18, "배수점검 3회(E)");
            if ((data[nPos] & 0x80) > 0)
                items.Add(19, "가습기 과전류(E)");

            // Only the low four bits of this byte are mapped, giving keys 20 to 23.
            nPos = CalAddress.mGetConverterAddressPos(243);
            if ((data[nPos] & 0x01) > 0)
                items.Add(20, "급수점검(P)");
            if ((data[nPos] & 0x02) > 0)
                items.Add(21, "수위봉결선확인(P)");
            if ((data[nPos] & 0x04) > 0)
                items.Add(22, "급수 점검(E)");
            if ((data[nPos] & 0x08) > 0)
                items.Add(23, "가습기 이상");

            // Register 215 sits outside the range tested by CheckControllerIsWarning, so this item
            // can appear while that check reports no warning.
            nPos = CalAddress.mGetConverterAddressPos(215) + 1;
            if ((data[nPos] & 0x01) > 0)
                items.Add(101, Res2Str("halon_stop"));

            // Keys are not contiguous because of 101, so callers should use the returned count or
            // the keys rather than assuming indices 0 to Count-1.
            return items.Count();
        }

        /// <summary>
        /// Running means bit 0x01 of the byte after register 244's position, the same register and
        /// mask that RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nPos = CalAddress.mGetConverterAddressPos(244) + 1;
            if ((data[nPos] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller,byte[] data)
        {
            // Any nonzero byte among the four starting at register 242's position counts as a
            // warning. These bytes include bits that CheckWarningData maps to no item and exclude
            // register 215, so this result and that method's count can disagree.
            int nPos = CalAddress.mGetConverterAddressPos(242);
            if (data[nPos] > 0 || data[nPos + 1] > 0 || data[nPos + 2] > 0 || data[nPos + 3] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Call once per sample. Slot 0 collects recent_data[11] and slot 1 recent_data[12], each
        /// scaled by 0.1. The first sample after a clear seeds max, min and sum; later samples
        /// widen the range and add to the sum. Example: raw values 235, 241 and 229 give max 24.1,
        /// min 22.9, sum 70.5 and count 3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val = controller.recent_data[11] * 0.1;
            // A zero count marks a freshly cleared slot, so max and min start at the first real
            // value instead of at whatever the slot held.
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
            controller.loggingDataForStatus[0].count++;

            // The humidity slot repeats the same seed-or-accumulate steps independently, so the
            // two slots always have equal counts only if this method is the sole writer.
            val = controller.recent_data[12] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = val;

                if (val < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = val;

                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Closes the current logging window. Each slot with samples becomes one trend item under
        /// address 211 or 212, and a slot with zero samples is skipped. The buffers are then
        /// cleared and first_data_logging_time is reset, so every call starts a new window.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Mean of the window. With the sample values above, 70.5 / 3 gives 23.5. Max, min
                // and the mean are all rounded to one decimal.
                avg = (double)(controller.loggingDataForStatus[0].sum / (controller.loggingDataForStatus[0].count));
                avg = Math.Round(avg, 1);

                // The current scaled reading is passed along with the rounded statistics; the
                // address links this item to the 211 series used by the Excel and print layouts.
                trendLogItems.AddTrendItem(211, max, avg, min, controller.recent_data[11] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[1].sum / (controller.loggingDataForStatus[1].count));
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(212, max, avg, min, controller.recent_data[12] * 0.1, true);
            }

            // Clearing here means a second call without new TrendDataLogging samples returns an
            // item set with neither address.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// datum is the first column of this controller's four-column block. On success it advances
        /// by 4 so that the caller places the next controller to the right. Any exception is
        /// swallowed and reported as false, and datum is then left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(ws, datum, controller.Name);
                ExcelPrintData(ws, datum, log);

                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds two groups, one per address, each pairing a setting entry flagged true with a
        /// measure entry for the same address. The order matches GetTrendDataItems.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupTitle;
            ExcelTrenditems[] items;
            
            groupTitle = controller.Name;
            items = new ExcelTrenditems[2];

            items[0] = new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {
                new ExcelTrenditem(Res2Str("setting"), 211,true),
                new ExcelTrenditem(Res2Str("measure"),211) });

            items[1] = new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] {
                new ExcelTrenditem(Res2Str("setting"), 212,true),
                new ExcelTrenditem(Res2Str("measure"),212) });
            
            return new ExcelTrendGroup(groupTitle, items);
        }
        #region excel

        /// <summary>
        /// Rows are fixed and columns move with datum, because EPPlus GetAddress takes the row
        /// first. Row 4 holds the merged controller name over columns datum to datum+3. Row 5 holds
        /// the temperature and humidity headers over two columns each. Row 6 holds alternating
        /// setting and measure labels, and data rows start at row 7.
        /// </summary>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int curRow = 0;
            string cellAddress = string.Empty;

            curRow = datum + 3;
            // Merges row 4 across datum to datum+3. The variable named curRow holds a column index
            // throughout this method.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, curRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            curRow = datum;
            curRow++;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, curRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments evaluate left to right, so with curRow at datum+1 this merges columns
            // datum+2 to datum+3 and leaves curRow at datum+3.
            cellAddress = ExcelCellBase.GetAddress(5, curRow + 1, 5, curRow += 2);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            curRow = datum;
            cellAddress = ExcelCellBase.GetAddress(6, curRow);
            SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // Each of the four block columns gets width 6.63 as its label is written.
            ws.Column(curRow).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++curRow);
            SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(curRow).Width = 6.63;
            cellAddress = ExcelCellBase.GetAddress(6, ++curRow);
            SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(curRow).Width = 6.63;
            cellAddress = ExcelCellBase.GetAddress(6, ++curRow);
            SetExcelText(ws, cellAddress, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(curRow).Width = 6.63;

            #region border
            curRow = datum + 3;
            // Thin outline around rows 4 to 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT and columns
            // datum to datum+3, which covers the headers and every data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, curRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curRow)
                , ExcelBorderStyle.Thin);

            curRow = datum + 3;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, curRow);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            curRow = datum;
            curRow += 3;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, curRow);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            curRow = datum;
            // With curRow at datum, the left-to-right evaluation covers columns datum+1 to datum+2
            // over rows 6 to the last data row. Dotted sides there split setting from measure
            // inside each half.
            cellAddress = ExcelCellBase.GetAddress(6, curRow + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curRow += 2);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            curRow = datum;
            curRow++;
            // With curRow at datum+1, this spans rows 5 to the last data row in column datum+1, so
            // a thin line separates the temperature half from the humidity half.
            cellAddress = ExcelCellBase.GetAddress(5, curRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, curRow);
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            curRow = datum + 3;
            // Dotted row separators for rows 7 to 5 plus the record count. The last data row is
            // left to the outer thin border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, curRow);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion

        }

        /// <summary>
        /// For each of the first DAILY_REPORT_TOTAL_RECORD_COUNT entries flagged bSet, writes guide
        /// as the setting and avg as the measure into row i+7. Unset entries leave blank cells, and
        /// each array must hold at least that many entries.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int curRow = 0;
            string cellAddress = string.Empty;

            // temper
            curRow = datum;
            curRow++;
            // A key that is present with a null array writes nothing for that half.
            if (logValues.ContainsKey(211))
            {
                LogValue[] tempValues = null;
                if (logValues.TryGetValue(211, out tempValues))
                {
                    if (tempValues != null)
                    {

                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tempValues[i].bSet)
                            {

                                //setting
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                // The setting goes to column datum and the measure goes to column
                                // datum+1.
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValues[i].guide);

                                //measure
                                cellAddress = ExcelCellBase.GetAddress(i + 7, curRow);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValues[i].avg);
                            }
                        }
                    }
                }
            }
            // datum is a local copy, so shifting it by 2 moves the humidity writes to columns
            // datum+2 and datum+3 without affecting the caller.
            datum += 2;
            // humi
            curRow = datum + 1;
            if (logValues.ContainsKey(212))
            {
                LogValue[] humiValues = null;
                if (logValues.TryGetValue(212, out humiValues))
                {
                    if (humiValues != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (humiValues[i].bSet)
                            {
                                //setting
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, humiValues[i].guide);

                                //measure
                                cellAddress = ExcelCellBase.GetAddress(i + 7, curRow);
                                SetExcelText(ws, cellAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, humiValues[i].avg);
                            }
                        }

                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns -1 for a null list. Otherwise it clears the list and adds the two names in the
        /// order that GetTrendDataItemAddress maps: index 0 to 211 and index 1 to 212.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));

            return items.Count();
        }

        /// <summary>
        /// Any index other than 0 or 1 yields 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 nAddress = 0xFFFF;
            if (index == 0)
                nAddress = 211;
            else if (index == 1)
                nAddress = 212;

            return nAddress;
        }

        /// <summary>
        /// Turns a setting change at a register address into event text. Each case group chooses
        /// how value is shown: as a number with its unit, as a word for zero or another marker
        /// value, or as one entry from a fixed list of option names. Addresses that are not
        /// handled, and values outside a case's list, give an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string controllingString = string.Empty;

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
                case 348:
                    // These addresses always print the raw value followed by itemUnit, for example
                    // "name  changed : 25℃" with the resource words filled in.
                    controllingString = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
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
                case 301:
                case 303:
                case 307:
                    // Zero means the function is off and is shown as the unused word; any other
                    // value prints with its unit.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 276:
                    // 0, 1 and 2 select the first three voltage strings, and every other value,
                    // including negative numbers, shows 440V.
                    controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "220V" : (value == 1) ? "380V" : (value == 2) ? "400V" : "440V");
                    break;

                case 300:
                case 302:
                    // For these two addresses the value -20.1, not zero, is the one shown as
                    // unused.
                    if (value == -20.1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 279:
                    controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("electrode") : Res2Str("heat_type"));
                    break;
                case 280:
                case 284:
                    // 0 is unused, values above 0 and below 3 print as a step count, and 3 is
                    // proportional. Example: 2 gives "name changed : 2 step". Values above 3 give
                    // an empty string.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 3)
                        controllingString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 282:
                    // The allowed range depends on recent_data[81]. When it is 1, steps run below
                    // 3 with 3 meaning proportional; when it is 2, steps run below 6 with 6
                    // meaning proportional. Any other mode value gives an empty string.
                    if (controller.recent_data[81] == 1)
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 3)
                            controllingString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 3)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    else if (controller.recent_data[81] == 2)
                    {
                        if (value == 0)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value > 0 && value < 6)
                            controllingString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                        else if (value == 6)
                            controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    }
                    break;
                case 283:
                    // Same scheme as the six-step mode above, without depending on any mode
                    // register.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value > 0 && value < 6)
                        controllingString = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;

                case 285:
                case 286:
                case 306:
                    // Only 0 and 1 are named; other values give an empty string.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 287:
                case 288:
                case 289:
                case 290:
                    // Values 0 to 5 pick one of six option names in order; anything else gives an
                    // empty string.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    break;
                case 281:
                    // 0 is unused and 1 and 2 select the two defrost options.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;

                case 349:
                    // Only 0 and 1 are named.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("remote"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    break;

                // Addresses listed with only a break, like unlisted addresses, return an empty
                // string.
                case 258:
                    break;
                case 259:
                    break;
                case 260:
                    break;
                case 270:
                    break;
                case 271:
                    break;
                case 272:
                    break;
                case 273:
                    break;
                case 274:
                    break;
                case 275:
                    break;
                case 291:
                    break;
                case 292:
                    break;
                case 293:
                    break;
                case 294:
                    break;
                case 295:
                    break;
                case 296:
                    break;
                case 297:
                    break;
                case 298:
                    break;
                case 299:
                    break;
                case 304:
                    break;
                case 305:
                    break;
                case 309:
                    break;
            }


            return controllingString;
        }

        /// <summary>
        /// Must match the indices that GetPollingData answers, which are 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: slave id, function code 3, start address, register count
        /// and a CRC over the first six bytes. Index 0 asks for 100 registers from 200 and index 1
        /// for 50 from 300, and any other index returns null. Example: 200 is 0x00C8, so bytes 2
        /// and 3 are 0x00 and 0xC8.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 crc;
            Byte[] convData;

            if (index == 0)
            {
                Byte[] txPacket = new Byte[8];
                txPacket[0] = id;
                txPacket[1] = 3;

                ushort startAddress = 200;
                convData = BitConverter.GetBytes(startAddress);
                // BitConverter uses host byte order, little-endian on common hosts, so element 1
                // is the high byte; writing it first sends the address big-endian.
                txPacket[2] = convData[1];
                txPacket[3] = convData[0];

                ushort size = (UInt16)100;
                convData = BitConverter.GetBytes(size);
                txPacket[4] = convData[1];
                txPacket[5] = convData[0];

                // The CRC covers bytes 0 to 5 and its two bytes are stored element 1 first, the
                // same order as the fields.
                crc = CRC.GetCRC16(txPacket, 6);
                convData = BitConverter.GetBytes(crc);
                txPacket[6] = convData[1];
                txPacket[7] = convData[0];

                return txPacket;
            }
            else if (index == 1)
            {
                Byte[] txPacket = new Byte[8];
                txPacket[0] = id;
                txPacket[1] = 3;

                ushort startAddress = 300;
                convData = BitConverter.GetBytes(startAddress);
                txPacket[2] = convData[1];
                txPacket[3] = convData[0];

                // 50 registers, which makes the expected reply 105 bytes long as checked in
                // CheckRecvData.
                ushort size = (UInt16)50;
                convData = BitConverter.GetBytes(size);
                txPacket[4] = convData[1];
                txPacket[5] = convData[0];

                crc = CRC.GetCRC16(txPacket, 6);
                convData = BitConverter.GetBytes(crc);
                txPacket[6] = convData[1];
                txPacket[7] = convData[0];

                return txPacket;
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two polling replies. An empty buffer expects the first reply and a non-empty
        /// one expects the second. Any length mismatch clears the buffer so the next cycle starts
        /// over. Only a completed second reply returns true.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 is 3 header bytes plus 100 registers times 2 bytes plus 2 CRC bytes. The
                // first 203 bytes are buffered, dropping the CRC but keeping the header.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 105 is 3 header bytes plus 50 registers times 2 plus 2 CRC bytes. The header is
                // skipped so the data follow on from the first block.
                if (length == 105)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // False means either that more data are awaited or that the frame was rejected.
            return false;
        }

        /// <summary>
        /// Matches the four 50-pixel columns drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws one page: the name, the two headers, the setting and measure labels, then
        /// countPerPage rows of 20 pixels. Temperature is drawn at x offsets 0 and 50 and humidity
        /// at 100 and 150. Entries that are not set, and missing series, still get empty boxes so
        /// the grid stays whole.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yOffset = 70;
            int nWidth = GetPrintPageWidth();

            int countPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final page can hold a different number of rows. PageNo is then made zero-based,
            // and a PageNo of 0 is left at 0, so it prints the same rows as page 1.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                countPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yOffset, nWidth, 30, mSFAlignmentCenter);
            yOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, yOffset, 100, 20, mSFAlignmentCenter);
            yOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
            yOffset += 20;

            int nTemp = yOffset;
            if (logValues.ContainsKey(211))
            {
                LogValue[] tempValues = null;
                if (logValues.TryGetValue(211, out tempValues))
                {
                    if (tempValues != null)
                    {
                        for (int i = 0; i < countPerPage; i++)
                        {
                            // Entries are read from i plus PageNo times
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Example: page 3 becomes 2, so
                            // its first row reads index 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            if (tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                //setting
                                DrawTextWithRect(tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, yOffset, 50, 20, mSFAlignmentCenter);
                                //measure
                                DrawTextWithRect(tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An entry that is not set still gets empty boxes so the grid
                                // stays aligned with the filled rows.
                                g.DrawRectangle(Pens.Black, leftOffset, yOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // With no temperature series at all, a full column of empty boxes is drawn. A key
                // present with a null array draws nothing for that half.
                for (int i = 0; i < countPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, yOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, yOffset, 50, 20);
                    yOffset += 20;
                }
            }
            // Resetting to the first data row lets the humidity column share the same rows as
            // temperature.
            yOffset = nTemp;

            if (logValues.ContainsKey(212))
            {
                LogValue[] humiValues = null;
                if (logValues.TryGetValue(212, out humiValues))
                {
                    if (humiValues != null)
                    {
                        for (int i = 0; i < countPerPage; i++)
                        {
                            if (humiValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                //setting
                                DrawTextWithRect(humiValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, yOffset, 50, 20, mSFAlignmentCenter);
                                //measure
                                DrawTextWithRect(humiValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, yOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, yOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, yOffset, 50, 20);
                            }
                            yOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < countPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, yOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, yOffset, 50, 20);
                    yOffset += 20;
                }
            }
        }

        /// <summary>
        /// Builds and initializes the detail view for this controller, named after it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_AIRCON_RALVITIX_V100(controller, controller.Name);

            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// The "-℃" and "-%" units act as placeholders until UpdateUIForControllerItem writes real
        /// values.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            string itemName = controller.Name;
            string value1Name = Res2Str("temper");
            string value1Unit = "-℃";
            string value2Name = Res2Str("humi");
            string value2Unit = "-%";

            return new ControllerItem(controller.ConverterID, controller.ID, itemName, value1Name, value1Unit, value2Name, value2Unit, "", "",
               "", "", 2, false, false, false);
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads registers 211 and 212 as signed 16-bit values scaled by 0.1, so raw -53 shows as
        /// "-5.3℃". Running and warning are copied from the controller and are not recomputed from
        /// this packet, and connected is set true whenever this runs.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Byte[] convData = new Byte[2];
            short temp;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = string.Format("{0:F1}%", temp * 0.1);
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel,Controller controller,byte[] packet)
        {
            // Panel updating is left entirely to the shared floor-plan processor.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 0x01 of register 244, the bit that CheckControllerIsRunning
            // reads.
            XProtocolManager.Instance().ChangeBit(controller,Res2Str("run_handling"),244, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes seven consecutive registers from 200 in one FC16 request: hour, minute, second,
        /// day of week, day, month and the year minus 2000. The day of week uses 0 for Sunday
        /// through 6 for Saturday.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime time = DateTime.Now;

            Byte[] txPacket = GetFC16Packet(controller.ID, 200
                , new int[] { time.Hour, time.Minute, time.Second
                        ,DayOfWeekToInt(time.DayOfWeek), time.Day, time.Month, time.Year - 2000 });

            // No command is queued when the packet could not be built.
            if (txPacket == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, txPacket, txPacket.Length);
        }

        /// <summary>
        /// The mapping equals the DayOfWeek numeric values, Sunday 0 to Saturday 6. The default
        /// applies only to values outside the enum.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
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

                default:
                    return 0;
            }
        }

        /// <summary>
        /// When connected, adds two records, ES01 from recent_data[11] and ES02 from
        /// recent_data[12], each scaled by 0.1 to one decimal and numbered "converterID-ID". The
        /// stall type is copied when that key exists, and a disconnected controller adds nothing.
        /// </summary>
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            if (controller.IsConnected)
            {
                ICTData temp1 = new ICTData();

                temp1.EQPCode = ICTData.EQPCODE.ES01;
                temp1.EQPName = controller.Name;
                temp1.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                temp1.Val1 = string.Format("{0:F1}", (controller.recent_data[11] * 0.1));
                temp1.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The stored value is cast to string, so stall_type must hold a string or null.
                if (controller.additional_List.ContainsKey("stall_type"))
                    temp1.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(temp1);

                ICTData temp2 = new ICTData();
                temp2.EQPCode = ICTData.EQPCODE.ES02;
                temp2.EQPName = controller.Name;
                temp2.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID);
                temp2.Val1 = string.Format("{0:F1}", (controller.recent_data[12] * 0.1));
                temp2.Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (controller.additional_List.ContainsKey("stall_type"))
                    temp2.StallTypeCode = (string)controller.additional_List["stall_type"];
                list.Add(temp2);
            }
        }

        public override void InitAdditionalData(Controller controller)
        {
            // Seeds stall_type with an empty string so that later lookups find the key.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        /// <summary>
        /// Only stall_type keeps the supplied data. Any other key is still written, but with null
        /// as its value.
        /// </summary>
        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            object temp = null;
            switch (key)
            {
                case "stall_type":
                    temp = data;
                    break;

                default:
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
                controller.additional_List[key] = temp;
            else
                controller.additional_List.Add(key, temp);
        }
        /// <summary>
        /// Returns the stored text for stall_type. Any other key, or a missing one, gives an empty
        /// string.
        /// </summary>
        public override string GetAdditionalData(Controller controller, string key)
        {
            if (controller.additional_List.ContainsKey(key))
            {
                object refData = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)refData;
                    default:
                        break;
                }
            }
            return string.Empty;
        }
    }
}
