/*
 * Adapts one model of air-conditioning and humidity controller to the shared protocol interface:
 * it reads alarm and run bits from raw register buffers, gathers temperature and humidity samples
 * into trend summaries, lays out daily reports in Excel and on printed pages, formats
 * setting-change messages, and fills the status and detail views. Register positions come from
 * CalAddress, which maps an address such as 237 to a byte offset in the packet. Addresses 258 and
 * 259 tie the parts together: they key the trend items, the LogValue dictionaries used by the
 * Excel and print reports, and the values shown in the list view. TrendDataLogging must run before
 * SummaryTrendData, because the summary reads the controller's logging buffer and then clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Common;
using XControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

using Util;

using XProtocol.DetailView;
using Newtonsoft.Json.Linq;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirConHUMI2V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Font name for report cells; empty keeps the sheet default, as the other layouts pass.
        private const string FORM_CELL_DEFAULT_FN = "";

        #region Singleton part...
        /// <summary>
        /// The single shared object, created lazily by Instance(); volatile so a thread that sees
        /// it non-null also sees it fully constructed.
        /// </summary>
        static private volatile PT_AirConHUMI2V100 _instance = null;
        static private object syncRoot = new Object();

        public PT_AirConHUMI2V100()
        {

        }

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the object
        /// exists, and the inner test stops two threads that both passed the outer test from
        /// creating two objects. The constructor itself is public, so this is not the only way to
        /// get an instance.
        /// </summary>
        public static PT_AirConHUMI2V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AirConHUMI2V100();
                }
            }
            return _instance;
        }
        #endregion
        #region CheckDataRegion

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed by a fixed alarm number and holding
        /// the localized text, and returns how many were added, or -1 when items is null. The
        /// dictionary is cleared first, so every key is added at most once per call and Add never
        /// meets a duplicate. For example, if the byte at offset+1 for address 237 is 0x05, keys 0
        /// and 2 are added and the result is 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            int offset = CalAddress.mGetConverterAddressPos(237);
            if (((data[offset + 1] & 1) > 0)) items.Add(0, Res2Str("heater_alarm"));
            if (((data[offset + 1] & 2) > 0)) items.Add(1, Res2Str("current_sensor_alarm"));
            if (((data[offset + 1] & 4) > 0)) items.Add(2, Res2Str("drain_check"));
            if (((data[offset + 1] & 8) > 0)) items.Add(3, Res2Str("humidifier_overcurrent"));
            if (((data[offset + 1] & 16) > 0)) items.Add(4, Res2Str("water_supply_alarm"));
            if (((data[offset + 1] & 32) > 0)) items.Add(5, Res2Str("water_level_meter_check"));
            if (((data[offset + 1] & 64) > 0)) items.Add(6, Res2Str("water_shortage"));

            // The second alarm register uses both of its bytes: bits 0 to 5 of the byte at
            // offset+1 give keys 7 to 12, and bits 1 and 2 of the byte at offset give keys 14 and
            // 13, in that order.
            offset = CalAddress.mGetConverterAddressPos(238);
            if (((data[offset + 1] & 1) > 0)) items.Add(7, Res2Str("air_blow_alarm"));
            if (((data[offset + 1] & 2) > 0)) items.Add(8, Res2Str("comp1_alarm"));
            if (((data[offset + 1] & 4) > 0)) items.Add(9, Res2Str("comp2_alarm"));
            if (((data[offset + 1] & 8) > 0)) items.Add(10, Res2Str("temper_sensor_alarm"));
            if (((data[offset + 1] & 16) > 0)) items.Add(11, Res2Str("humi_sensor_alarm"));
            if (((data[offset + 1] & 32) > 0)) items.Add(12, Res2Str("humidifier_alarm"));

            if (((data[offset] & 2) > 0)) items.Add(14, Res2Str("alarm_high_temper"));
            if (((data[offset] & 4) > 0)) items.Add(13, Res2Str("humidify2"));

            // Key 101 comes from a bit in the status register 236 rather than from the two alarm
            // registers.
            offset = CalAddress.mGetConverterAddressPos(236);
            if (((data[offset] & 8) > 0)) items.Add(101, Res2Str("halon_stop"));

            return items.Count();
        }

        /// <summary>
        /// Running means bit 0 of the byte just after address 236's position is set.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(236) + 1;
            if (((data[offset] & 1) > 0)) return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at address 237's position is
        /// non-zero. This is broader than CheckWarningData: a bit that method never tests, such as
        /// 128 in the byte at offset+1, still makes this return true while the item list stays
        /// empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int offset = CalAddress.mGetConverterAddressPos(237);
            if (data[offset] > 0 ||
                data[offset + 1] > 0 ||
                data[offset + 2] > 0 ||
                data[offset + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample each of temperature (slot 0) and humidity (slot 1) to the controller's
        /// running max, min, sum and count. Raw readings are tenths, so a raw 235 is stored as
        /// 23.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = 0;

            value = controller.recent_data[58] * 0.1;   // 온도 측정값
            // The first sample after the buffer is cleared seeds max, min and sum directly, since
            // the previous values left in the slot are not valid bounds.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[59] * 0.1;   // 습도 측정값
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
        }

        /// <summary>
        /// Turns the accumulated samples into trend items for addresses 258 and 259, then resets
        /// the buffer for the next period. A slot with no samples adds no item, which also keeps
        /// the average from dividing by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The mean is sum over count, rounded to one decimal; for example a sum of 70.5
                // over 3 samples gives 23.5.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The current value passed with the summary comes from recent_data[0], scaled by
                // 0.1, while the samples themselves were read from recent_data[58].
                trendItems.AddTrendItem(258, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(259, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // The buffer is cleared and the period start is reset only after both slots have been
            // read, so the next period starts from an empty count.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }
        #endregion

        #region Excel Part...
        /// <summary>
        /// Writes this controller's block into the daily sheet at column datum and moves datum past
        /// the four columns it uses, so the next controller's block starts right after it. Any
        /// exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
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
        /// Describes the two chart groups for export, temperature and humidity. Each has a setting
        /// series and a measure series on the same address, told apart by the flag (true for
        /// setting, false for measure).
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[2];

            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new ExcelDraw.ExcelTrenditem[]{
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 258, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 258, false) });

            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                new ExcelDraw.ExcelTrenditem[]{
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 259, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 259, false) });

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(groupName, items);
            return group;
        }
        /// <summary>
        /// Draws the fixed frame of the block. EPPlus GetAddress takes row then column, so datum is
        /// a column: row 4 holds the controller name across columns datum to datum+3, row 5 the two
        /// measurement titles, row 6 the setting and measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data.
        /// </summary>
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null) return;

            int y = 0;
            string address = string.Empty;

            y = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, FORM_CELL_DEFAULT_FN, true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The temperature title merges row 5 over columns datum and datum+1.
            y = datum;
            y++;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Both increments run before the call, so y goes from datum+1 to datum+2 and then
            // datum+3, merging the humidity title over the right-hand pair of columns.
            address = ExcelCellBase.GetAddress(5, ++y, 5, ++y);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Row 6 gets one label per column, alternating setting and measure, and each of the
            // four columns is set to the same narrow width.
            y = datum;
            address = ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, address, 9f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, address, 9f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            y = datum + 3;
            // Thin outline around the whole block, from the name row down to the last record row,
            // across its four columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, y),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y),
                ExcelBorderStyle.Thin);

            y = datum + 3;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left and right edges on the two middle columns (datum+1 and datum+2), from
            // the label row to the last record row, mark the setting/measure split within each
            // pair.
            y = datum;
            address = ExcelCellBase.GetAddress(6, ++y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++y);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // A thin right edge on column datum+1 from row 5 down separates the temperature pair
            // from the humidity pair.
            y = datum;
            y++;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Dotted bottom edges on record rows 7 up to 5+DAILY_REPORT_TOTAL_RECORD_COUNT; the
            // last record row is left to the outline drawn above.
            y = datum + 3;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills record row i+7 for each index i whose value is set: guide goes in the left column
        /// of the pair and avg in the right. Each array must hold at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries. A missing key or null array leaves that pair
        /// blank.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int y = 0;
            string address = string.Empty;

            // Temperature (258) uses columns datum and datum+1.
            y = datum;
            y++;
            LogValue[] tempValues;
            if (logValues.ContainsKey(258))
            {
                tempValues = null;
                if (logValues.TryGetValue(258, out tempValues))
                {
                    if (tempValues != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tempValues[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValues[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, y);
                                SetExcelText(ws, address, 8f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValues[i].avg);
                            }
                        }
                    }
                }
            }

            // Moving datum by two puts humidity (259) in columns datum+2 and datum+3, with y again
            // one column to the right.
            datum += 2;

            y = datum + 1;
            if (logValues.ContainsKey(259))
            {
                tempValues = null;
                if (logValues.TryGetValue(259, out tempValues))
                {
                    if (tempValues != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (tempValues[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValues[i].guide);
                                address = ExcelCellBase.GetAddress(i + 7, y);
                                SetExcelText(ws, address, 8f, FORM_CELL_DEFAULT_FN, false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, tempValues[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region Update Trend Data
        /// <summary>
        /// The order of names here must match the indexes in GetTrendDataItemAddress: index 0 is
        /// temperature and index 1 is humidity.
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
        /// Maps a trend index to its register address; any index other than 0 or 1 gives
        /// UInt16.MaxValue.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = UInt16.MaxValue;
            switch (index)
            {
                case 0: address = 258; break;
                case 1: address = 259; break;
            }
            return address;
        }
        #endregion
        #region Controlling / Setting Part...
        /// <summary>
        /// Builds the log message for a setting change at the given address. Addresses in the first
        /// group print the raw value with its unit; the others turn codes into labels. For example,
        /// address 216 with value 2 gives the item name, the changed text, then 2 followed by the
        /// step text. Addresses in the last group, and any address not listed, return an empty
        /// string.
        /// </summary>
        public String GetControllingString(Controller controller, String itemName, string itemUnit, UInt16 address, double value)
        {
            string setting = string.Empty;

            switch (address)
            {
                case 200: // 풍량
                case 201: // 전압
                case 202: // 가습전극 2
                case 203: // 가습전극 3
                case 204: // 히터용량
                case 206: // 과전류
                case 207: // 가습전류
                case 208: // 마이콤온도
                case 210: // 운전시간
                case 211: // 누적운전시간
                case 220: // 데드밴드온도
                case 221: // 데드밴드습도
                case 222: // 보정온도
                case 223: // 보정습도
                case 234: // 가습통기간시간
                case 263: // 수위검출 재시작
                    setting = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 212: // 수위검출용 노멀레벨
                case 213: // 부등액관리 50%
                case 214: // 부동액 관리 80%
                    // For these addresses a value of 0 is reported as unused instead of as a
                    // number with a unit.
                    if (value == 0)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        setting = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 209: // 전원전압
                    // Codes 0 to 4 select a fixed supply-voltage label; any other value is
                    // reported as unknown.
                    if (value == 0)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else if (value == 3)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                    else if (value == 4)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                    else
                        setting = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 215: // 가습기 Type 0:미사용, 1:전극식, 2:전열식, 3:가습비례
                    if (value == 0)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else if (value == 3)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        setting = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 216: // 냉각스텝
                case 217: // 제습스텝
                case 219: // 재열스텝
                    // 0 means Off and 3 means proportional; other values are shown as a step
                    // count.
                    if (value == 0)
                        setting = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 3)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        setting = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 218: // 보에스터히터
                    // Same scheme as the step items above, except that 6 rather than 3 selects
                    // proportional.
                    if (value == 0)
                        setting = string.Format("{0} {1} : Off", itemName, Res2Str("changed"));
                    else if (value == 6)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else
                        setting = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 235: // 연동접점 On/Off
                    setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "N.O" : "N.C");
                    break;

                case 232:
                    if (value == 0)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        setting = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else
                        setting = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 205:  // 콤푸 용량
                case 224:  // 보정온도(-)
                case 225:  // 보정온도(+)
                case 226:  // 보정습도(-)
                case 227:  // 보정습도(+)
                case 228:  // 온도센서스팬(-)
                case 229:  // 온도센서스팬(+)
                case 230:  // 습도센서스팬(-)
                case 231:  // 습도센서스팬(+)
                case 233:  // 설정대수
                    break;
            }
            return setting;
        }
        #endregion

        /// <summary>
        /// This type sends no polling requests of its own: the count is -1, the packet is null, and
        /// no received packet is accepted.
        /// </summary>
        public Int32 GetPollingDataCount()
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

        #region PrintLogPart...
        /// <summary>
        /// Total width in pixels of one controller's printed block: two pairs of 50-pixel columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }
        /// <summary>
        /// Prints one page of this controller's daily log at leftOffset: a name row, a title row, a
        /// label row, then one 20-pixel row per record with temperature on the left and humidity on
        /// the right. Set records print guide and avg; unset records print empty boxes.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yPos = 70;
            int cellWidth = GetPrintPageWidth();
            int cellHeight = 20;

            // PageNo is one-based here, so the final-page row count is chosen before it is
            // changed.
            int maxItemsCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                maxItemsCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts PageNo to a zero-based page index, so record i on the page is entry i +
            // PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE. For example, page 2 starts at entry
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. A PageNo of 0 is left as 0.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, cellWidth, 30, mSFAlignmentCenter);
            yPos += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, yPos, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, yPos, 100, 20, mSFAlignmentCenter);
            yPos += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);
            yPos += 20;

            // The top of the record rows is saved so the humidity columns can restart at the same
            // height beside the temperature columns.
            int tempY = yPos;
            LogValue[] tempValues;
            if (logValues.ContainsKey(258))
            {
                tempValues = null;
                if (logValues.TryGetValue(258, out tempValues))
                {
                    if (tempValues != null)
                    {
                        for (int i = 0; i < maxItemsCountPerPage; i++)
                        {
                            if (tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, yPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, yPos, 50, 20);
                            }
                            yPos += cellHeight;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < maxItemsCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, yPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, yPos, 50, 20);
                    yPos += cellHeight;
                }
            }

            yPos = tempY;
            if (logValues.ContainsKey(259))
            {
                tempValues = null;
                if (logValues.TryGetValue(259, out tempValues))
                {
                    if (tempValues != null)
                    {
                        for (int i = 0; i < maxItemsCountPerPage; i++)
                        {
                            if (tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(tempValues[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, yPos, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, yPos, 50, 20);
                            }
                            yPos += cellHeight;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < maxItemsCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, yPos, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, yPos, 50, 20);
                    yPos += cellHeight;
                }
            }
        }
        #endregion
        #region MakeDetailViewPart...

        /// <summary>
        /// Creates a new detail view on every call and initializes its UI before handing it back.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;

            detailView = new DV_AirConHUMI2V100(controller);
            detailView.InitializeUI();

            return detailView;
        }
        #endregion
        #region UpdateUIPart...
        /// <summary>
        /// The list entry starts with "-" placeholders for both values, which
        /// UpdateUIForControllerItem replaces once a packet arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                    Res2Str("temper"), "-℃", Res2Str("humi"), "-%",
                                    "", "", "", "",
                                    2, false, false, false);
            return item;
        }
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads registers 258 and 259 as signed 16-bit tenths and shows them to one decimal; for
        /// example, a raw -15 shows as -1.5℃. Running and warning states come from the controller
        /// rather than from this packet, and the item is marked connected because a packet arrived.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 datum;

            datum = CalAddress.mGetConverterAddrToInt16(packet, 258);
            item.Value1Current = string.Format("{0:F1}℃", (double)(datum * 0.1));

            datum = CalAddress.mGetConverterAddrToInt16(packet, 259);
            item.Value2Current = string.Format("{0:F1}%", (double)(datum * 0.1));

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates go through the shared floor-plan handler; nothing here is specific to
        /// this controller type.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        /// <summary>
        /// Sends the run or stop command as a bit change on register 236, the same register
        /// CheckControllerIsRunning reads, with "Run" or "Stop" as the text for the change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 236, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Does nothing for this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {
        }
    }
}
