/*
 * Turns one polled register block of an air-quality controller, addresses 200 onward, into warning
 * lists, trend statistics, daily Excel and printed reports, and list-view text. The constructor
 * fills two lists that almost every other method walks: one polling block and seven measurement
 * items, each keyed by an absolute register address that methods turn into a buffer index by
 * subtracting 200. Logging runs in two steps: TrendDataLogging adds samples per item to the
 * controller's buffer, and SummaryTrendData turns them into statistics and then clears that
 * buffer. The Excel layout and data writers, and the printed table, each step across the item list
 * in the same order, one column (or two for items with a setting value) per item, so the header
 * cells and the values line up. Callers share one instance obtained from Instance().
 */
namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using XProtocol.FPContainer;
    using XControls;
    using Common;
    using Util;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;

    public class PT_IAQ07_VOC_V112 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Daily report layout: sheet rows of the controller name (4), item names (5) and setting/measure
        /// labels (6), as in the other daily layouts, and the width of one record column (9, as the
        /// MeasurementItem-based layouts set it).
        /// </summary>
        private enum ExcelPrintdataCol
        {
            ITEM = 4,
            NAME = 5,
            UNIT = 6,
            DATE1_WIDTH = 9,
        }

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each building their own instance.
        /// </summary>
        public static PT_IAQ07_VOC_V112 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_IAQ07_VOC_V112();
                }
            }
            return _instance;
        }

        /// <summary>
        /// volatile so a thread reading a non-null reference outside the lock sees a fully
        /// constructed object.
        /// </summary>
        private static volatile PT_IAQ07_VOC_V112 _instance = null;
        private static object syncRoot = new object();

        private PT_IAQ07_VOC_V112()
        {
            _polling = new List<PollingItem>();
            // One read with function code 3 of 109 registers from 200 covers addresses 200 to 308,
            // which takes in every address this class reads or formats: measurements 212–219,
            // warning words 225–226 and setting registers up to 307.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 109 });

            _mi = new List<MeasurementItem>();
            // Address is absolute and is read at index Address - 200 (212 → 12). With
            // UseSettingValue false on all seven items, SettingAddress is never read, and each
            // item takes one report column and a 50-wide print column.
            _mi.Add(new MeasurementItem() { Address = 212, Name = "CO₂", Unit = "ppm", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 213, Name = "VOC", Unit = "level", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 215, Name = Res2Str("humi"), Unit = "%", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 216, Name = Res2Str("temper"), Unit = "℃", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 217, Name = "PM1.0", Unit = "㎍/㎥", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 218, Name = "PM2.5", Unit = "㎍/㎥", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 219, Name = "PM10", Unit = "㎍/㎥", Multiply = 1.0f, SettingAddress = 200, UseSettingValue = false });
        }
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string temp = string.Empty;
            // Cases are written as 200 plus a register offset, so 0 + 200 + 43 matches address
            // 243. An address not listed, or a value no branch covers, returns the empty string.
            switch (address)
            {
                case (0 + 200 + 43):
                case (0 + 200 + 46):
                case (0 + 200 + 47):
                case (0 + 200 + 48):
                case (0 + 200 + 49):
                case (0 + 200 + 50):
                case (0 + 200 + 51):
                case (0 + 200 + 52):
                case (0 + 200 + 65):
                case (0 + 200 + 66):
                case (0 + 200 + 67):
                case (0 + 200 + 68):
                case (0 + 200 + 69):
                case (0 + 200 + 70):
                case (0 + 200 + 71):
                case (0 + 200 + 72):
                case (0 + 200 + 73):
                case (0 + 200 + 74):
                case (0 + 200 + 75):
                case (0 + 200 + 76):
                case (0 + 200 + 77):
                case (0 + 200 + 78):
                case (0 + 200 + 79):
                case (0 + 200 + 80):
                case (0 + 200 + 81):
                case (0 + 200 + 82):
                case (0 + 200 + 83):
                case (0 + 200 + 84):
                case (0 + 200 + 92):
                case (0 + 200 + 93):
                case (0 + 200 + 94):
                case (0 + 200 + 95):
                case (0 + 200 + 96):
                case (0 + 200 + 97):
                case (0 + 200 + 98):
                case (0 + 200 + 105):
                case (0 + 200 + 107):
                    {
                        // Plain numeric setting: value 25 with unit "℃" gives "<itemName> <changed
                        // text> : 25℃".
                        temp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case (0 + 200 + 53):
                case (0 + 200 + 54):
                case (0 + 200 + 56):
                case (0 + 200 + 58):
                case (0 + 200 + 59):
                case (0 + 200 + 60):
                    {
                        // For these registers 0 means the function is off and is shown as the
                        // localized "unused" text instead of a number.
                        if (value == 0)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            temp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case (0 + 200 + 57):
                    {
                        // This register uses -21.0 instead of 0 as its off value; the test is an
                        // exact double comparison, so only exactly -21 shows "unused".
                        if (value == -21.0)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            temp = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case (0 + 200 + 41):
                    {
                        // The value picks a source: 0 gives the localized "total" text and 1–7
                        // follow the order of the measurement items, so 3 gives the humidity name.
                        // Values above 7 leave the result empty.
                        if (value == 0)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("total"));
                        else if (value == 1)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                        else if (value == 2)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOC");
                        else if (value == 3)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                        else if (value == 4)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 5)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                        else if (value == 6)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                        else if (value == 7)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    }
                    break;
                case (0 + 200 + 61):
                case (0 + 200 + 62):
                case (0 + 200 + 63):
                case (0 + 200 + 64):
                    {
                        // Like the source selector above, but 0 means unused and VOC is not in the
                        // list, so 2 is humidity here, not VOC; values above 6 leave the result
                        // empty.
                        if(value == 0)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 1)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂");
                        else if(value == 2)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                        else if(value == 3)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if(value == 4)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM1.0");
                        else if(value == 5)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM2.5");
                        else if(value == 6)
                            temp = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PM10");
                    }
                    break;
            }
            return temp;
        }

        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 for a missing dictionary, distinct from 0, which means no warning bits
            // are set.
            if (items == null)
                return -1;
            // Cleared first because Add throws on a duplicate key, so entries left from an earlier
            // call would make the next call fail.
            items.Clear();
            // Word 225 holds sixteen flags, bit n mapping to key n. Example: 0x0011 sets bits 0
            // and 4, adding keys 0 and 4, and the method returns 2.
            int val = CalAddress.mGetConverterAddrToUInt16(data, 225);
            if ((val & 0x0001) > 0)
                items.Add(0, Res2Str("internal_sensor_module_comm"));
            if ((val >> 1 & 0x0001) > 0)
                items.Add(1, Res2Str("internal_sensor_module"));
            if ((val >> 2 & 0x0001) > 0)
                items.Add(2, Res2Str("temper_sensor"));
            if ((val >> 3 & 0x0001) > 0)
                items.Add(3, Res2Str("humi_sensor"));
            if ((val >> 4 & 0x0001) > 0)
                items.Add(4, Res2Str("co2_upper_limit"));
            if ((val >> 5 & 0x0001) > 0)
                items.Add(5, Res2Str("voc_max"));
            if ((val >> 6 & 0x0001) > 0)
                items.Add(6, Res2Str("humi_max"));
            if ((val >> 7 & 0x0001) > 0)
                items.Add(7, Res2Str("temper_max"));
            if ((val >> 8 & 0x0001) > 0)
                items.Add(8, Res2Str("pm10_max"));
            if ((val >> 9 & 0x0001) > 0)
                items.Add(9, Res2Str("pm25_max"));
            if ((val >> 10 & 0x0001) > 0)
                items.Add(10, Res2Str("pm100_max"));
            if ((val >> 11 & 0x0001) > 0)
                items.Add(11, "EEPROM");
            if ((val >> 12 & 0x0001) > 0)
                items.Add(12, Res2Str("co2_sensor_expiration_date"));
            if ((val >> 13 & 0x0001) > 0)
                items.Add(13, Res2Str("voc_sensor_expiration_date"));
            if ((val >> 14 & 0x0001) > 0)
                items.Add(14, Res2Str("pm_sensor_expiration_date"));
            if ((val >> 15 & 0x0001) > 0)
                items.Add(15, Res2Str("th_snesor_expiration_date"));
            // Word 226 adds bits 0–4 as keys 16–20; bits 5–15 of this word add no entry.
            val = CalAddress.mGetConverterAddrToUInt16(data, 226);
            if ((val & 0x0001) > 0)
                items.Add(16, "SGP30");
            if ((val >> 1 & 0x0001) > 0)
                items.Add(17, Res2Str("internal_sensor_module") + "FAN SPEED HIGH");
            if ((val >> 2 & 0x0001) > 0)
                items.Add(18, Res2Str("internal_sensor_module") + "FAN SPEED LOW");
            if ((val >> 3 & 0x0001) > 0)
                items.Add(19, Res2Str("internal_sensor_module") + "TEMP HIGH");
            if ((val >> 4 & 0x0001) > 0)
                items.Add(20, Res2Str("internal_sensor_module") + "TEMP LOW");
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Reports running for every packet; no register is read for run state.
            return true;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests each whole word, so any nonzero bit in 225 or 226 counts, including bits 5–15
            // of 226 that CheckWarningData adds no entry for.
            if (CalAddress.mGetConverterAddrToUInt16(data, 225) > 0 || CalAddress.mGetConverterAddrToUInt16(data, 226) > 0)
                return true;
            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // offset is advanced for every item, logged or not, so it always equals the item's
            // index in _mi and matches the offset SummaryTrendData uses for the same item.
            int offset = 0;
            foreach (var item in _mi)
            {
                if (item.CheckUsing)
                {
                    // Conditional items are sampled only while the register at UseAddress holds
                    // UseValue; otherwise nothing is added for them on this call.
                    if (controller.recent_data[item.UseAddress - 200] == item.UseValue)
                    {
                        AccumTrend(controller, item.Address - 200, item.Multiply, offset);
                    }
                }
                else
                {
                    if (item.Address == 213)
                    {
                        // VOC is read as a 32-bit value from the byte buffer in the CDAB word
                        // order the helper names, starting at 213 relative to base 200, and is
                        // passed in already converted instead of as an index and multiplier.
                        AccumTrend_Value(controller, CalAddress.mGetConverterAddrToInt32CDAB(controller.byte_recent_data, 200, 213), offset);
                    }
                    else
                    {
                        // Other items are read from recent_data at Address - 200 and scaled by
                        // Multiply, which is 1.0 for every item here.
                        AccumTrend(controller, item.Address - 200, item.Multiply, offset);
                    }
                }
                offset++;
            }
        }
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems items = new TrendLogItems(controller);
            int offset = 0;
            foreach (var item in _mi)
            {
                // The setting value is the raw register times 0.1 (raw 250 → 25.0) only when
                // UseSettingValue is set; for these items 0 is passed along with a false flag.
                StatTrendData(controller, items, item.Address, offset, MultiplyToRoundNumber(item.Multiply),
                    (item.UseSettingValue) ? controller.recent_data[item.SettingAddress - 200] * 0.1 : 0,
                    item.UseSettingValue);
                offset++;
            }
            // The buffer is cleared only after every item has been summarized; clearing first
            // would summarize an empty buffer. Resetting the start time makes the next period
            // begin now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // datum is the first sheet column of this controller's block; rows are fixed by
                // ExcelPrintdataCol.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // datum is advanced by the number of columns used, 7 for seven one-column items,
                // so the next controller starts to the right. If the layout or data write throws,
                // the method returns false with datum unchanged.
                foreach (var item in _mi)
                {
                    if (item.UseSettingValue)
                        datum += 2;
                    else
                        datum += 1;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /*************************************************************
        //excel daily report
        *************************************************************/
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {

            // Trend columns use the same addresses, 212, 213 and 215–219, and names as the
            // measurement items, each 10 wide.
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(
                controller.Name,
                new Common.ExcelDraw.ExcelTrenditems("CO₂", 0 + 200 + 12) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("VOC", 0 + 200 + 13) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), 0 + 200 + 15) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), 0 + 200 + 16) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("PM1.0", 0 + 200 + 17) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("PM2.5", 0 + 200 + 18) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("PM10", 0 + 200 + 19) { horizontalWidth = 10 }

                );
            return group;
        }
        /// <summary>
        /// Despite the row-like names, datum and temp are column numbers here: GetAddress takes
        /// (fromRow, fromCol, toRow, toCol) and the rows come from ExcelPrintdataCol.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int temp = 0;
            string A1 = string.Empty;
            int itemRowCount = 0;
            foreach (var item in _mi)
            {
                itemRowCount += (item.UseSettingValue) ? 2 : 1;
            }
            // itemRowCount sums each item's columns, then drops one to give the offset of the last
            // column: seven one-column items give 6, so the block spans datum to datum + 6.
            itemRowCount--;

            temp = datum + itemRowCount;
            // Row 4 is merged across the whole block and holds the controller name.
            A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.ITEM, datum, (int)ExcelPrintdataCol.ITEM, temp);
            ws.Cells[A1].Merge = true;
            SetExcelText(ws, A1, 10, string.Empty, true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            temp = datum;
            foreach (var item in _mi)
            {
                // Row 5 gets one cell per item, merged over two columns when the item has a
                // setting value.
                A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.NAME, temp,
                    (int)ExcelPrintdataCol.NAME, (item.UseSettingValue) ? temp + 1 : temp);
                ws.Cells[A1].Merge = true;
                SetExcelText(ws, A1, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                temp += (item.UseSettingValue) ? 2 : 1;
            }

            temp = datum;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Row 6 gets a "setting" label before the "measure" label only for items with
                    // a setting value; every labelled column is set to width 9.
                    A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.UNIT, temp);
                    SetExcelText(ws, A1, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(temp).Width = (int)ExcelPrintdataCol.DATE1_WIDTH;
                    temp++;
                }

                A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.UNIT, temp);
                SetExcelText(ws, A1, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(temp).Width = (int)ExcelPrintdataCol.DATE1_WIDTH;

                temp++;
            }

            //outline

            temp = datum + itemRowCount;
            // Outline runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, because record i
            // is written at row i + 7, so the last record sits on that row.
            SetBorderAround(ws, ExcelCellBase.GetAddress((int)ExcelPrintdataCol.ITEM, datum), ExcelCellBase.GetAddress((int)ExcelPrintdataCol.ITEM, temp),
                                ExcelCellBase.GetAddress((int)ExcelPrintdataCol.UNIT + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress((int)ExcelPrintdataCol.UNIT + DAILY_REPORT_TOTAL_RECORD_COUNT, temp)
                                , ExcelBorderStyle.Thin);

            //box alignment

            temp = datum + itemRowCount;
            A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.NAME, datum, (int)ExcelPrintdataCol.NAME, temp);
            ws.Cells[A1].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[A1].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            temp = datum;
            temp += itemRowCount;
            A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.UNIT, datum, (int)ExcelPrintdataCol.UNIT, temp);
            ws.Cells[A1].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            temp = datum;
            // Column datum, from the label row to the last record row, gets a dotted right edge.
            A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.UNIT, temp,
                (int)ExcelPrintdataCol.UNIT + DAILY_REPORT_TOTAL_RECORD_COUNT, temp);
            ws.Cells[A1].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // temp starts one before datum so that after adding an item's width it lands on that
            // item's last column: the first one-column item gives datum. That column gets a thin
            // right edge from row 5 to the last record row, plus a dotted left edge when the item
            // has a setting value.
            temp = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    temp += 2;
                else
                    temp++;

                A1 = ExcelCellBase.GetAddress((int)ExcelPrintdataCol.NAME, temp,
                    (int)ExcelPrintdataCol.UNIT + DAILY_REPORT_TOTAL_RECORD_COUNT, temp);
                ws.Cells[A1].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[A1].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            temp = datum + itemRowCount;
            // Dotted bottom edges go under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT;
            // the last record row takes the outline's bottom edge instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                A1 = ExcelCellBase.GetAddress(i + 7, datum, i + 7, temp);
                ws.Cells[A1].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each set record's avg into row i + 7 of column col and leaves unset records
        /// blank; the array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries or indexing
        /// throws.
        /// </summary>
        private void DrawCellData(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col)
        {
            if (logValues.ContainsKey(address))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(address, out values))
                {
                    if (values != null)
                    {
                        string A1 = string.Empty;
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                A1 = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, A1, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// datum is a local copy stepped per item in the same way as ExcelBaseLayout, so each
        /// item's values land under its own header; the caller's datum is advanced separately in
        /// ExcelPrintData.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if(ws == null)
                return;
            if (logValues == null)
                return;

            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Names are added in _mi order, so index i here pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 65535 signals an index past the last item.
            if (_mi.Count <= index)
                return 65535;
            return _mi[index].Address;
        }

        public int GetPollingDataCount()
        {
            // Returns -1 when there is exactly one polling block, which is the case with the list
            // built in the constructor; otherwise returns the block count.
            if (_polling.Count == 1)
                return -1;
            return _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Frames are built only when there is more than one block; with a single block, or an
            // index past the end, the result is null.
            if (_polling.Count > 1)
            {
                if (index < _polling.Count)
                    return MakePollingData(id, (byte)_polling[index].Function,
                        (ushort)_polling[index].StartAddress, (ushort)_polling[index].Quantity);
                else
                    return null;
            }
            else
                return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        
        public int GetPrintPageWidth()
        {
            // Widths are 100 for an item with a setting value (two 50 columns) and 50 otherwise,
            // so the seven items here give 350; PrintLogData steps its columns by the same
            // amounts.
            int width = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }
            return width;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int innerOffset = 0;
            // Vertical layout: name box at y 70, 149 high; item names at y 219 and labels at y
            // 239, both 20 high; data from y 259. tableHeight1 (50) and tableHeight2 (100) serve
            // as column widths, not heights.
            int height = 70;
            int tableWidth = GetPrintPageWidth();
            int tableHeight1 = 50;
            int tableHeight2 = tableHeight1 * 2;
            int tableHeight3 = tableHeight1 - 30;
            int tableHeightTime = 149;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, height, tableWidth, tableHeightTime, mSFAlignmentCenter);
            height += tableHeightTime;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + innerOffset, height, tableHeight2, tableHeight3, mSFAlignmentCenter);
                    innerOffset += tableHeight2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + innerOffset, height, tableHeight1, tableHeight3, mSFAlignmentCenter);
                    innerOffset += tableHeight1;
                }
            }
            height += tableHeight3;

            innerOffset = 0;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + innerOffset, height, tableHeight1, tableHeight3, mSFAlignmentCenter);
                    innerOffset += tableHeight1;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + innerOffset, height, tableHeight1, tableHeight3, mSFAlignmentCenter);
                    innerOffset += tableHeight1;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + innerOffset, height, tableHeight1, tableHeight3, mSFAlignmentCenter);
                    innerOffset += tableHeight1;
                }
            }
            height += tableHeight3;

            // leftOffset is a by-value parameter, stepped per item so each item's log values print
            // under its own header.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, height, item.UseSettingValue, PageNo);
                if (item.UseSettingValue)
                    leftOffset += tableHeight2;
                else
                    leftOffset += tableHeight1;
            }
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView view = new XProtocol.DetailView.DV_IAQ07_VOC_V112(controller);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Four display slots, temperature/humidity, CO₂, PM2.5 and PM10, with dash
            // placeholders; UpdateUIForControllerItem fills Value1–Value4 in this same order.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0} / {1}", Res2Str("temper"), Res2Str("humi")), "-℃ / -%",
                "CO₂", "-ppm", "PM2.5", "-㎍/㎥", "PM10", "-㎍/㎥", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Temperature at 216 is read as signed and humidity at 215 with its high bit ignored;
            // CO₂ at 212 is unsigned, and PM2.5 and PM10 at 218 and 219 are signed.
            item.Value1Current = string.Format("{0}℃ / {1}%", CalAddress.mGetConverterAddrToInt16(packet, 216), CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 215));
            item.Value2Current = string.Format("{0}ppm", CalAddress.mGetConverterAddrToUInt16(packet, 212));
            item.Value3Current = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 218));
            item.Value4Current = string.Format("{0}㎍/㎥", CalAddress.mGetConverterAddrToInt16(packet, 219));
            
            item.IsRunning = true;
            // IsWarning comes from the controller's stored state, not from this packet.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared BaseFPPProcess instance unchanged.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            
        }

        public void SetClock(Controller controller)
        {
            
        }
    }
}
