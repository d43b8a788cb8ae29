/*
 * Adapts one controller type to the shared protocol framework. GetPollingData builds two
 * register-read requests, and CheckRecvData stitches their replies, taken in that order, into the
 * controller's buffer. The rest of the class decodes fixed registers from the buffered bytes: 211
 * and 212 as signed tenths shown as temperature and humidity, 245 and 246 as alarm bits, 249 as
 * the run bit, and 250 onward as the warning flag. Those values feed list items, trend statistics,
 * horizontal Excel daily blocks and printed pages. GetControllingString turns a changed setting at
 * a given address into localized log text.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The class declares no instance fields of its own, so the single shared instance serves every
    /// controller of this type; per-controller data is read from and written to the Controller
    /// argument of each call.
    /// </summary>
    public class PT_AirConDDC530_LampScheduleHotGas_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a thread that skips the lock see a fully constructed instance, not a
        /// half-published reference.
        /// </summary>
        private static volatile PT_AirConDDC530_LampScheduleHotGas_V100 _instance = null;
        private static object syncRoot = new Object();



        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_AirConDDC530_LampScheduleHotGas_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConDDC530_LampScheduleHotGas_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to the given address. Any address not listed
        /// in a case leaves the result as an empty string. Values are compared with exact double
        /// equality, so a code such as 2.5 falls to the "unknown" branch.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;

            switch (address)
            {
                // Plain numeric settings: itemName "A", value 25 and unit "℃" give "A <changed> :
                // 25℃", with no special codes.
                case 253: case 254: case 255: case 256: case 257: case 258: case 273: case 274: case 309: case 310: case 311: case 312: case 313: case 314:
                case 323: case 324: case 325: case 326: case 335: case 336: case 337: case 340: case 341: case 396:
                    ret = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In these numeric settings, zero is reserved to mean the item is switched off and
                // is logged as unused instead of "0".
                case 259: case 260: case 261: case 262: case 263: case 264: case 265: case 277: case 278: case 279: case 280: case 281: case 282: case 283:
                case 284: case 285: case 286: case 395:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                // Codes 0 to 4 map to labels, where 4 is a fixed English "Stand-by". Any other
                // code is logged with the literal, unlocalized word "unknown".
                case 266:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step1")}";
                    else if (value == 2)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step2")}";
                    else if (value == 3)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("proportion")}";
                    else if (value == 4)
                        ret = $"{itemName} {Res2Str("changed")} : Stand-by";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                // Same pattern as the case above, but with four steps plus proportional control
                // (codes 0 to 5).
                case 267:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step1")}";
                    else if (value == 2)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step2")}";
                    else if (value == 3)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step3")}";
                    else if (value == 4)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step4")}";
                    else if (value == 5)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("proportion")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 268:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 269:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step1")}";
                    else if (value == 2)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("step2")}";
                    else if (value == 3)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("proportion")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 270: case 328: case 329: case 330: case 342: case 343:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("used")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 271:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("electrode")}";
                    else if (value == 2)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("heat_type")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                // Codes 0 to 4 select a fixed voltage label that is not localized.
                case 272:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : 220V";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : 380V";
                    else if (value == 2)
                        ret = $"{itemName} {Res2Str("changed")} : 440V";
                    else if (value == 3)
                        ret = $"{itemName} {Res2Str("changed")} : 460V";
                    else if (value == 4)
                        ret = $"{itemName} {Res2Str("changed")} : 480V";
                    else
                        ret = Res2Str("unused");
                    break;

                // For these two addresses -401 is the off marker, so zero and every other value
                // are printed as numbers.
                case 290: case 291:
                    if (value == -401)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                // Here -1 is the off marker, so 0 is logged as a real value, unlike the group
                // above where 0 means unused.
                case 292: case 293:
                    if (value == -1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;

                // Eight operating-mode codes, 0 to 7; unused is code 0.
                case 319: case 320: case 321: case 322:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("cooling")}";
                    else if (value == 2)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("hot_water")}";
                    else if (value == 3)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("humi")}";
                    else if (value == 4)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("dehumi")}";
                    else if (value == 5)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("airblow")}";
                    else if (value == 6)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("heating")}";
                    else if (value == 7)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("cooling_defrost")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 334:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("manual")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("auto")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 338:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("single")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("dual")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;

                case 339:
                    if (value == 0)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("input")}";
                    else if (value == 1)
                        ret = $"{itemName} {Res2Str("changed")} : {Res2Str("temper")}";
                    else
                        ret = $"{itemName} {Res2Str("changed")} : unknown";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Fills items with one localized alarm name per set bit in registers 245 and 246 and
        /// returns how many were found, or -1 when items is null. Keys are stable alarm indexes 0
        /// to 21. The dictionary is cleared first, so the Add calls cannot hit a duplicate key.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();
            int pos;

            // For register 245 the byte at pos+1 is read before the byte at pos. Bits 0x01 and
            // 0x04 to 0x80 of pos+1 give keys 0 to 6, and bits 0x01 to 0x08 of pos give keys 7 to
            // 10. Bit 0x02 of pos+1 produces no entry. Example: data[pos+1] = 0x05 and data[pos] =
            // 0x02 yields fan1 (0), comp1 (1) and high_temper (8), so the method returns 3.
            pos = CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("fan1"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(1, Res2Str("comp1"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(2, Res2Str("comp2"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(3, Res2Str("temper_sensor"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(4, Res2Str("humi_sensor"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(5, Res2Str("filter_dp"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(6, Res2Str("wl"));
            if ((data[pos] & 0x01) > 0) items.Add(7, Res2Str("low_temper"));
            if ((data[pos] & 0x02) > 0) items.Add(8, Res2Str("high_temper"));
            if ((data[pos] & 0x04) > 0) items.Add(9, Res2Str("low_humi"));
            if ((data[pos] & 0x08) > 0) items.Add(10, Res2Str("high_humi"));

            // Register 246 continues the numbering: all eight bits of pos+1 give keys 11 to 18,
            // and bits 0x01 to 0x04 of pos give keys 19 to 21.
            pos = CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 0x01) > 0) items.Add(11, Res2Str("heater"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(12, Res2Str("current_sensor"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(13, Res2Str("drain_check_3"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(14, Res2Str("humidifier_overcurrent"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(15, Res2Str("water_supply"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(16, Res2Str("water_level_meter_check"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(17, Res2Str("water_shortage"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(18, Res2Str("ai1_sensor"));
            if ((data[pos] & 0x01) > 0) items.Add(19, Res2Str("ai2_sensor"));
            if ((data[pos] & 0x02) > 0) items.Add(20, Res2Str("ai3_sensor"));
            if ((data[pos] & 0x04) > 0) items.Add(21, Res2Str("ai4_sensor"));

            // Zero means no recognized alarm bit was set. Bits outside those tested are ignored
            // and do not count.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the second byte of register 249, the same bit RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            var pos = CalAddress.mGetConverterAddressPos(249);
            if ((data[pos + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Any nonzero value in the four consecutive bytes starting at register 250's buffer
        /// position counts as a warning; no individual bit is decoded here.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            var pos = CalAddress.mGetConverterAddressPos(250);
            if (data[pos + 0] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0) return true;
            return false;
        }

        #region TrendDataLogging

        /// <summary>
        /// Accumulates two trend slots, 0 and 1, each with a 0.1 scale factor; SummaryTrendData
        /// later reads the slot numbers as the fourth argument of StatTrendData.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 11, 0.1, 0);
            AccumTrend(controller, 12, 0.1, 1);
        }

        /// <summary>
        /// Summarizes the accumulated samples for addresses 211 and 212 (slots 0 and 1), passing
        /// the latest raw readings scaled by 0.1, for example raw 235 becomes 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            var data = new TrendLogItems(controller);

            StatTrendData(controller, data, 211, 0, 1, ((double)controller.recent_data[53] * 0.1), true);
            StatTrendData(controller, data, 212, 1, 1, ((double)controller.recent_data[54] * 0.1), true);

            // The buffer is cleared and the start time reset only after both StatTrendData calls,
            // so the next summary covers just the samples gathered from now on. Calling this twice
            // in a row therefore gives an empty second period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return data;
        }

        #endregion TrendDataLogging

        #region ExcelFunction

        /// <summary>
        /// Writes one controller's daily block starting at column datum. On success datum moves
        /// right by the block's four columns so the next controller lands beside it. Any exception
        /// returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the two chart groups for export; each pairs a setting series (true) and a
        /// measured series (false) read from the same address, 211 or 212.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            
            Common.ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[2];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false) });
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 212, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 212, false) });
            
            var ret = new Common.ExcelDraw.ExcelTrendGroup(title, items);
            return ret;
        }

        /// <summary>
        /// datum is a column number: ExcelCellBase.GetAddress takes row first, then column. The
        /// header uses rows 4 to 6 across columns datum to datum+3. Example with datum 2: the name
        /// is merged over B4:E4, temperature over B5:C5, humidity over D5:E5, and row 6 holds
        /// setting/measure/setting/measure in B to E.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int y;
            string ad = string.Empty;

            // y is the last column of the block here; the controller name is merged across row 4.
            y = datum + 3;
            ad = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[ad].Merge = true;
            SetExcelText(ws, ad, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            y = datum;
            y++; ad = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[ad].Merge = true;
            SetExcelText(ws, ad, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // y becomes datum+2, and the pre-increment makes the end column datum+3, so humidity
            // spans the right pair of columns.
            y = datum + 1; y++; ad = ExcelCellBase.GetAddress(5, y, 5, ++y);
            ws.Cells[ad].Merge = true;
            SetExcelText(ws, ad, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // y now walks columns datum to datum+3 for the row-6 sub-headers and sets each
            // column's width.
            y = datum;
            ad = ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, ad, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            ad = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, ad, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            ad = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, ad, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            ad = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, ad, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            // The outer frame runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the four columns, which covers the header plus every data row.
            y = datum + 3;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);



            y = datum + 3; ad = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[ad].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[ad].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum; y += 3; ad = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[ad].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edges on columns datum+1 and datum+3 split each setting column from its
            // measured column down the whole block.
            y = datum + 1; ad = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[ad].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            y += 2; ad = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[ad].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // A thin left edge on column datum+2 from row 5 down separates the temperature pair
            // from the humidity pair.
            y = datum + 2; ad = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[ad].Style.Border.Left.Style = ExcelBorderStyle.Thin;


            // Dotted row separators for data rows 7 onward. The loop stops one short of the record
            // count, leaving the last row's bottom to the outer frame.
            y = datum + 3;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                ad = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, y);
                ws.Cells[ad].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data rows under the header. Both arguments are null-checked because the
        /// caller's try block is the only other guard.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int y;
            string ad = string.Empty;

            // Address 211 starts at column datum and 212 at datum+2. The extra y++ skips one
            // column so each address lines up under its setting/measure header pair.
            y = datum;
            ExcelPrintLogValues(ws, logValues, 211, y++, true);
            y++;
            ExcelPrintLogValues(ws, logValues, 212, y++, true);
        }

        #endregion ExcelFunction

        #region TrendView

        /// <summary>
        /// The list order matches GetTrendDataItemAddress, where index 0 is 211 and index 1 is 212.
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
        /// Any index other than 0 or 1 returns 0xFFFF, which is not a register this class reads.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 211;
            else if (index == 1) address = 212;

            return address;
        }

        #endregion TrendView

        #region DataPolling

        /// <summary>
        /// Must match the number of indexes GetPollingData answers; CheckRecvData expects replies
        /// to both, in order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request (function 0x03): id, function, start register, register
        /// count and a CRC. Each field is written high byte first, because BitConverter on a
        /// little-endian host puts the low byte at [0]. An index other than 0 or 1 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] data = null;

            if (index == 0)
            {
                // First request: 100 registers from 200, so the reply is 3 header bytes + 200 data
                // bytes + 2 CRC bytes = 205. This block covers 211, 212, 245, 246, 249 and 250.
                data = new byte[8];

                data[0] = id;
                data[1] = 0x03;
                address = 200;
                data[2] = BitConverter.GetBytes(address)[1];
                data[3] = BitConverter.GetBytes(address)[0];

                address = 100;

                data[4] = BitConverter.GetBytes(address)[1];
                data[5] = BitConverter.GetBytes(address)[0];
                // The CRC is computed over the first six bytes only, so it must be stored after
                // the address and count fields are filled.
                address = CRC.GetCRC16(data, 6);
                data[6] = BitConverter.GetBytes(address)[1];
                data[7] = BitConverter.GetBytes(address)[0];

                return data;
            }
            else if (index == 1)
            {
                // Second request: 102 registers from 300, so the reply is 3 + 204 + 2 = 209 bytes.
                data = new byte[8];

                data[0] = id;
                data[1] = 0x03;
                address = 300;
                data[2] = BitConverter.GetBytes(address)[1];
                data[3] = BitConverter.GetBytes(address)[0];

                address = (ushort)(102);

                data[4] = BitConverter.GetBytes(address)[1];
                data[5] = BitConverter.GetBytes(address)[0];
                address = CRC.GetCRC16(data, 6);
                data[6] = BitConverter.GetBytes(address)[1];
                data[7] = BitConverter.GetBytes(address)[0];
                return data;
            }
            return null;
        }

        #endregion DataPolling

        #region Data Storing

        /// <summary>
        /// Two-stage assembly keyed on controller.DataBufferingCount. An empty buffer accepts only
        /// a 205-byte first reply, and a started buffer accepts only a 209-byte second reply. True
        /// is returned only once the second reply is stored, meaning a full snapshot is ready.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // Buffered with arguments 0 and length-2. Any other length while the buffer is
                // empty just clears it, so a stray frame cannot start a snapshot.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 209)
                {
                    // Buffered with arguments 3 and length-3. A wrong length at this stage
                    // discards the partial first reply, so assembly restarts from the first
                    // request.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion Data Storing

        #region Print Data

        /// <summary>
        /// The total width of the printed block: two 100-unit columns, for temperature and
        /// humidity.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws the page as a 30-unit name row at y 70, a 20-unit group row, a 20-unit
        /// setting/measure row, and then the log body from y 120.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yPos = 70;
            int nPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, nPageWidth, 30, mSFAlignmentCenter);

            yPos += 30;


            // Temperature takes the left 100 units and humidity the right 100. The sub-headers
            // below split each into 50-unit setting and measure halves.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, yPos, 100, 20, mSFAlignmentCenter);

            yPos += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);

            // The body for each address starts at the same y and is shifted right by 100 units for
            // the second address, matching the header columns.
            yPos += 20;
            int bodyYPos = yPos;
            PrintLogDataItem(g, 211, logValues, leftOffset, yPos, true, PageNo); // setting temper
            leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, yPos, true, PageNo); // Humi

            leftOffset += 100;
        }

        #endregion Print Data

        #region Load UI

        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view that is
        /// ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DetailView.DV_AirConDDC530_LampScheduleHotGas_V100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// The list item starts with two value slots showing "-" until the first reply arrives. The
        /// count argument is 2, matching the temperature and humidity slots.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "-",
                Res2Str("humi"), "-",
                "", "", "", "",
                2,
                false,
                false,
                false
            );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Both registers are signed 16-bit tenths: raw 235 shows "23.5℃", raw -15 shows
            // "-1.5℃", and raw 455 shows "45.5%".
            short value = CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = $"{value * 0.1:F1}℃";
            value = CalAddress.mGetConverterAddrToInt16(packet, 212); 
            item.Value2Current = $"{value * 0.1:F1}%";

            // Running and warning states are taken from the controller, not decoded from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears bit 0x01 of register 249, the bit CheckControllerIsRunning reads; "Run"
        /// and "Stop" are passed along with the localized action name.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        #endregion Load UI
    }
}
