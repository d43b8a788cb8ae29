/*
 * Drives a controller with six temperature sensors and a humidity reading over a Modbus-style
 * serial link. It builds two function-3 read requests, for registers 200–299 and 300–420, joins
 * their replies in the controller's buffer, and decodes bit-mapped alarm, status and sensor-use
 * registers from it. The nine entries of _mi, built in the constructor, form the table that the
 * daily Excel report, the printed log, the chart export and the trend item list all walk in the
 * same order. Each entry takes two columns when it carries a setting value and one otherwise.
 * Trend samples are added by repeated TrendDataLogging calls and summarised by SummaryTrendData,
 * which clears the logging buffer, so summarising must follow logging. UpdateUIForControllerItem
 * stores the latest packet in a field that GetSignedIntValue reads, so it must run before any
 * value is decoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;
using Common;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;


namespace XProtocol.ProcessProtocol
{
    // UCDDC4706SV100 온습도 센서 전용
    public class PT_UCDDC4706SV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Passed as the font name of report cells; empty keeps the sheet default font (black).
        private const string DEFAULT_FONT_COLOR_BLACK = "";


        /// <summary>
        /// Lazily created shared instance; volatile so the unlocked null check in Instance sees a
        /// fully constructed object.
        /// </summary>
        private static volatile PT_UCDDC4706SV100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test under syncRoot stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_UCDDC4706SV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UCDDC4706SV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Last reply passed to UpdateUIForControllerItem; GetSignedIntValue reads its registers
        /// from here.
        /// </summary>
        private byte[] packet = null;

        public PT_UCDDC4706SV100() : base()
        {
            // polling data configuration
            _polling = new List<PollingItem>();
            // Same ranges as the two requests GetPollingData builds: 100 registers from 200 and
            // 121 registers from 300, together covering 200 through 420.
            _polling.Add(new PollingItem() { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = 3, StartAddress = 300, Quantity = 121 });

            // logging data configuration
            _mi = new List<MeasurementItem>();
            // Each unit temperature reads its value at Address and its setpoint at SettingAddress,
            // 15 registers apart per unit (251, 266, … 326); Multiply 0.1 turns a raw 235 into
            // 23.5 ℃.
            _mi.Add(new MeasurementItem() { Address = 211, Name = Res2Str("unit1") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 251, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 212, Name = Res2Str("unit2") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 266, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 213, Name = Res2Str("unit3") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 281, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 214, Name = Res2Str("unit4") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 296, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 215, Name = Res2Str("unit5") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 311, UseSettingValue = true });
            _mi.Add(new MeasurementItem() { Address = 216, Name = Res2Str("unit6") + Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 326, UseSettingValue = true });
            // The average and current temperature have no setpoint, so each takes one report
            // column instead of two; six unit temperatures plus humidity use setpoints, so the
            // table spans 7 × 2 + 2 = 16 columns.
            _mi.Add(new MeasurementItem() { Address = 224, Name = Res2Str("avg_temp2"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 225, Name = Res2Str("current_temp"), Unit = "℃", Multiply = 0.1, SettingAddress = 0, UseSettingValue = false });
            _mi.Add(new MeasurementItem() { Address = 226, Name = Res2Str("current_humi"), Unit = "%", Multiply = 0.1, SettingAddress = 341, UseSettingValue = true });
        }

        #region 관제 이벤트 로깅

        /// <summary>
        /// Builds the alarm list from three bit-mapped registers. Each set bit becomes one entry
        /// whose key is (register − 246) × 16 + bit, so keys run 0–46 without gaps; for example bit
        /// 3 of register 247 gives key 19, labelled CDU4. Returns −1 when items is null, otherwise
        /// the number of entries; items is cleared first so alarms from an earlier call never
        /// remain.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            //Sensor, Fan Error
            ushort val = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((val & 0x0001) > 0) items.Add(0, "AI" + 1);
            if ((val >> 1 & 0x0001) > 0) items.Add(1, "AI" + 2);
            if ((val >> 2 & 0x0001) > 0) items.Add(2, "AI" + 3);
            if ((val >> 3 & 0x0001) > 0) items.Add(3, "AI" + 4);
            if ((val >> 4 & 0x0001) > 0) items.Add(4, "AI" + 5);
            if ((val >> 5 & 0x0001) > 0) items.Add(5, "AI" + 6);
            if ((val >> 6 & 0x0001) > 0) items.Add(6, "AI" + 7);
            if ((val >> 7 & 0x0001) > 0) items.Add(7, "AI" + 8);
            if ((val >> 8 & 0x0001) > 0) items.Add(8, "CP01" + Res2Str("sensor"));
            if ((val >> 9 & 0x0001) > 0) items.Add(9, "CP01" + Res2Str("sensor") + Res2Str("comm"));
            if ((val >> 10 & 0x0001) > 0) items.Add(10, Res2Str("cooler_fan") + 1);
            if ((val >> 11 & 0x0001) > 0) items.Add(11, Res2Str("cooler_fan") + 2);
            if ((val >> 12 & 0x0001) > 0) items.Add(12, Res2Str("cooler_fan") + 3);
            if ((val >> 13 & 0x0001) > 0) items.Add(13, Res2Str("cooler_fan") + 4);
            if ((val >> 14 & 0x0001) > 0) items.Add(14, Res2Str("cooler_fan") + 5);
            if ((val >> 15 & 0x0001) > 0) items.Add(15, Res2Str("cooler_fan") + 6);

            // CDU Error
            val = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if ((val & 0x0001) > 0) items.Add(16, "CDU" + 1);
            if ((val >> 1 & 0x0001) > 0) items.Add(17, "CDU" + 2);
            if ((val >> 2 & 0x0001) > 0) items.Add(18, "CDU" + 3);
            if ((val >> 3 & 0x0001) > 0) items.Add(19, "CDU" + 4);
            if ((val >> 4 & 0x0001) > 0) items.Add(20, "CDU" + 5);
            if ((val >> 5 & 0x0001) > 0) items.Add(21, "CDU" + 6);
            if ((val >> 6 & 0x0001) > 0) items.Add(22, Res2Str("lp") + 1);
            if ((val >> 7 & 0x0001) > 0) items.Add(23, Res2Str("lp") + 2);
            if ((val >> 8 & 0x0001) > 0) items.Add(24, Res2Str("lp") + 3);
            if ((val >> 9 & 0x0001) > 0) items.Add(25, Res2Str("lp") + 4);
            if ((val >> 10 & 0x0001) > 0) items.Add(26, Res2Str("lp") + 5);
            if ((val >> 11 & 0x0001) > 0) items.Add(27, Res2Str("lp") + 6);
            if ((val >> 12 & 0x0001) > 0) items.Add(28, Res2Str("lp_unstable") + 1);
            if ((val >> 13 & 0x0001) > 0) items.Add(29, Res2Str("lp_unstable") + 2);
            if ((val >> 14 & 0x0001) > 0) items.Add(30, Res2Str("lp_unstable") + 3);
            if ((val >> 15 & 0x0001) > 0) items.Add(31, Res2Str("lp_unstable") + 4);

            // CDU Error
            val = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if ((val & 0x0001) > 0) items.Add(32, Res2Str("lp_unstable") + 5);
            if ((val >> 1 & 0x0001) > 0) items.Add(33, Res2Str("lp_unstable") + 6);
            if ((val >> 2 & 0x0001) > 0) items.Add(34, Res2Str("low_temper") + 1);
            if ((val >> 3 & 0x0001) > 0) items.Add(35, Res2Str("low_temper") + 2);
            if ((val >> 4 & 0x0001) > 0) items.Add(36, Res2Str("low_temper") + 3);
            if ((val >> 5 & 0x0001) > 0) items.Add(37, Res2Str("low_temper") + 4);
            if ((val >> 6 & 0x0001) > 0) items.Add(38, Res2Str("low_temper") + 5);
            if ((val >> 7 & 0x0001) > 0) items.Add(39, Res2Str("low_temper") + 6);
            if ((val >> 8 & 0x0001) > 0) items.Add(40, Res2Str("high_temper") + 1);
            if ((val >> 9 & 0x0001) > 0) items.Add(41, Res2Str("high_temper") + 2);
            if ((val >> 10 & 0x0001) > 0) items.Add(42, Res2Str("high_temper") + 3);
            if ((val >> 11 & 0x0001) > 0) items.Add(43, Res2Str("high_temper") + 4);
            if ((val >> 12 & 0x0001) > 0) items.Add(44, Res2Str("high_temper") + 5);
            if ((val >> 13 & 0x0001) > 0) items.Add(45, Res2Str("high_temper") + 6);
            if ((val >> 14 & 0x0001) > 0) items.Add(46, Res2Str("avg_temp") + Res2Str("sensor"));

            return items.Count();
        }

        #endregion

        #region 데이터 로깅

        #region 일자별 로깅

        /// <summary>
        /// Writes one controller's block of the daily report starting at column datum, then
        /// advances datum by the block width (16 columns for the current table) so the next
        /// controller lands to its right. An exception returns false before datum is moved, leaving
        /// the caller's column unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout runs first so the data pass writes into cells that already carry headers
                // and borders.
                ExcelBaseLayoutForDaily(ws, datum, controller.Name);
                ExcelPrintDataForDaily(ws, datum, log);

                foreach (MeasurementItem item in _mi)
                {
                    if (item.UseSettingValue) datum += 2;
                    else datum += 1;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the fixed frame of one block: row 4 holds the controller name merged across the
        /// block, row 5 the item names, row 6 the setting/measure subheaders, and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT the data. Nothing is drawn when ws is null.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string address = String.Empty;

            int maxLength = 0;
            foreach (MeasurementItem item in _mi)
            {
                maxLength += (item.UseSettingValue ? 2 : 1);
            }
            // maxLength ends as the offset of the last column, not the width: 16 columns give 15,
            // so a block starting at column 2 ends at column 17.
            maxLength--;

            col = datum + maxLength;
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, DEFAULT_FONT_COLOR_BLACK, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                int top = 5;
                int left = col;
                int bottom = 5;
                // Setting items span two columns: pre-incrementing col makes right the second
                // column, and the col++ below steps past it. With datum 2 the first item merges
                // columns 2–3 and the next item starts at 4.
                int right = item.UseSettingValue ? ++col : col;
                address = ExcelCellBase.GetAddress(top, left, bottom, right);
                ws.Cells[address].Merge = true;
                SetExcelText(ws, address, 10f, DEFAULT_FONT_COLOR_BLACK, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                col++;
            }

            col = datum;
            foreach (MeasurementItem item in _mi)
            {
                address = ExcelCellBase.GetAddress(6, col);
                // A setting item writes the setting label in its first column and the measure
                // label in its second; other items get only the measure label. This column walk
                // must match the row-5 merges and the data columns used by ExcelPrintDataForDaily.
                if (item.UseSettingValue)
                {
                    SetExcelText(ws, address, 9f, DEFAULT_FONT_COLOR_BLACK, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    ws.Column(col).Width = 9;
                    col++;
                }
                address = ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, address, 9f, DEFAULT_FONT_COLOR_BLACK, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(col).Width = 9;
                col++;
            }

            // Thin outline around the whole block, from the name row down to the last data row.
            col = datum + maxLength;
            //전체 정보
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, col),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                            ExcelBorderStyle.Thin);

            // 설비명 상하선
            col = datum + maxLength;
            // Thin lines above and below the item-name row.
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 측정 구분 하단 선
            col = datum;
            col += maxLength;
            // Thin line under the subheader row separates the headers from the data.
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 첫 열 오른쪽 선
            col = datum;
            // Dotted line on the right of the block's first column, from the subheader row through
            // the data rows.
            address = ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // 측정기준 및 측정값
            col = datum - 1;
            // col starts one left of datum so adding each item's width lands on that item's last
            // column; with datum 2 the first item gives 3. A thin right border closes each item,
            // and setting items also get a dotted left border on that last column, dividing
            // setting from measure.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) col += 2;
                else col++;

                address = ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // 내부 가로 선
            col = datum + maxLength;
            // Dotted lines under data rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last
            // data row is bounded by the outline instead, hence the − 1.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// 시험 보고서 양식을 기반으로 정보 출력
        /// </summary>
        /// <param name="ws">시험 보고서 문서의 워크시트</param>
        /// <param name="datum">출력할 시작 열번호</param>
        /// <param name="logValues">로그 데이터 테이블</param>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Walks _mi in the same order and with the same 2-or-1 column step as the layout, so
            // each item's values sit under its header. Nothing is written when ws or logValues is
            // null.
            if (ws == null) return;
            if (logValues == null) return;
            foreach (MeasurementItem item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// Writes the first DAILY_REPORT_TOTAL_RECORD_COUNT records of one register address, record
        /// i going to row i + 7. An address missing from logValues or mapped to null writes
        /// nothing, and records whose bSet is false leave their cells empty.
        /// </summary>
        protected void ExcelPrintLogValues(ExcelWorksheet ws, Dictionary<ushort, LogValue[]> logValues, ushort address, int col, bool bUsedSetup)
        {
            if (logValues.ContainsKey(address))
            {
                string excelCell;
                LogValue[] logValue = null;
                if (logValues.TryGetValue(address, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                // With a setting column, guide goes into col and avg into col + 1;
                                // otherwise avg goes into col.
                                if (bUsedSetup)
                                {
                                    excelCell = ExcelCellBase.GetAddress(i + 7, col); //Setting
                                    SetExcelText(ws, excelCell, 8f, DEFAULT_FONT_COLOR_BLACK, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);

                                    excelCell = ExcelCellBase.GetAddress(i + 7, col + 1); //Measure
                                    SetExcelText(ws, excelCell, 8f, DEFAULT_FONT_COLOR_BLACK, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                                }
                                else
                                {
                                    excelCell = ExcelCellBase.GetAddress(i + 7, col); //Measure
                                    SetExcelText(ws, excelCell, 8f, DEFAULT_FONT_COLOR_BLACK, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 동향 로깅

        /// <summary>
        /// Running state is bit 0 of the low byte of register 250; the low byte sits at position +
        /// 1 because registers are stored high byte first, as GetSignedIntValue also assumes.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int val = Util.CalAddress.mGetConverterAddressPos(250);
            if ((data[val + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any bit of registers 246–248 is set, including bit 15 of register
        /// 248, which CheckWarningData maps to no key.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            ushort ret = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            ushort ret2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            ushort ret3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (ret > 0 || ret2 > 0 || ret3 > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the current readings into the controller's trend accumulators, which
        /// SummaryTrendData later reads and clears. The recent_data indices equal the register
        /// addresses minus 200 (181 for 381, 191 for 391), as does the first AccumTrend argument
        /// (11 for 211).
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int control = controller.recent_data[181];
            // On a little-endian host convert[0] is the low byte; its bits 0–5 are the use flags
            // of sensors 1–6, the same bits UpdateUIForControllerItem reads from register 381, so
            // a disabled sensor adds no sample.
            byte[] convert = BitConverter.GetBytes(control);

            if (ExtractBits(convert[0], 0x01, 0) == 1) AccumTrend(controller, 11, 0.1, 0);
            if (ExtractBits(convert[0], 0x01, 1) == 1) AccumTrend(controller, 12, 0.1, 1);
            if (ExtractBits(convert[0], 0x01, 2) == 1) AccumTrend(controller, 13, 0.1, 2);
            if (ExtractBits(convert[0], 0x01, 3) == 1) AccumTrend(controller, 14, 0.1, 3);
            if (ExtractBits(convert[0], 0x01, 4) == 1) AccumTrend(controller, 15, 0.1, 4);
            if (ExtractBits(convert[0], 0x01, 5) == 1) AccumTrend(controller, 16, 0.1, 5);

            // The average temperature (224) is always accumulated; current temperature and
            // humidity (225, 226) only when the CP01 use register (391) is non-zero. The last
            // argument is the trend slot 0–8, matching the index passed in SummaryTrendData.
            AccumTrend(controller, 24, 0.1, 6);
            int cp01Use = controller.recent_data[191];

            if (cp01Use > 0)
            {
                AccumTrend(controller, 25, 0.1, 7);
                AccumTrend(controller, 26, 0.1, 8);
            }
        }

        /// <summary>
        /// Turns the accumulated samples into one TrendLogItems. Items with setpoints pass the
        /// setpoint from recent_data scaled by 0.1, so a raw 250 at index 51 gives 25.0 for unit 1;
        /// the average and current temperature pass 0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            StatTrendData(controller, logItems, 211, 0, 1, controller.recent_data[51] * 0.1, true);
            StatTrendData(controller, logItems, 212, 1, 1, controller.recent_data[66] * 0.1, true);
            StatTrendData(controller, logItems, 213, 2, 1, controller.recent_data[81] * 0.1, true);
            StatTrendData(controller, logItems, 214, 3, 1, controller.recent_data[96] * 0.1, true);
            StatTrendData(controller, logItems, 215, 4, 1, controller.recent_data[111] * 0.1, true);
            StatTrendData(controller, logItems, 216, 5, 1, controller.recent_data[126] * 0.1, true);
            StatTrendData(controller, logItems, 224, 6, 1, 0, false);
            StatTrendData(controller, logItems, 225, 7, 1, 0, false);
            StatTrendData(controller, logItems, 226, 8, 1, controller.recent_data[141] * 0.1, true);

            // Clearing the buffer and restarting the timestamp makes the next summary cover only
            // samples logged after this call.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Fills items with the nine _mi names in table order, so position n matches
        /// GetTrendDataItemAddress(n); returns −1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of _mi.
            if (_mi.Count <= index) return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            return string.Empty;
        }
        #endregion

        #endregion

        #region 프로토콜 통신

        /// <summary>
        /// Number of requests GetPollingData answers, for indices 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function 3, start address and register count, then a
        /// CRC over the first 6 bytes. Index 0 reads 100 registers from 200 (address bytes 00 C8,
        /// count 00 64), index 1 reads 121 from 300 (01 2C, 00 79); any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] buf = new byte[8];
                byte[] ba = null;
                ushort start_addr;
                ushort length;

                buf[0] = id;
                buf[1] = 3;
                start_addr = 200;
                ba = BitConverter.GetBytes(start_addr);
                // BitConverter puts the low byte first on a little-endian host, so copying ba[1]
                // before ba[0] writes the high byte first; the CRC below is written the same way.
                buf[2] = ba[1];
                buf[3] = ba[0];
                length = 100;
                ba = BitConverter.GetBytes(length);
                buf[4] = ba[1];
                buf[5] = ba[0];

                ushort crc16 = Util.CRC.GetCRC16(buf, 6);
                ba = BitConverter.GetBytes(crc16);
                buf[6] = ba[1];
                buf[7] = ba[0];

                return buf;
            }
            else if (index == 1)
            {
                byte[] buf = new byte[8];
                byte[] ba = null;
                ushort start_addr;
                ushort length;

                buf[0] = id;
                buf[1] = 3;
                start_addr = 300;
                ba = BitConverter.GetBytes(start_addr);
                buf[2] = ba[1];
                buf[3] = ba[0];
                length = 121;
                ba = BitConverter.GetBytes(length);
                buf[4] = ba[1];
                buf[5] = ba[0];

                ushort crc16 = Util.CRC.GetCRC16(buf, 6);
                ba = BitConverter.GetBytes(crc16);
                buf[6] = ba[1];
                buf[7] = ba[0];

                return buf;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer. A first reply of 205 bytes (3 header
        /// bytes + 100 registers × 2 + 2 CRC) is stored without its last 2 bytes; any other length
        /// clears the buffer. Once data is buffered, a 247-byte reply (3 + 121 × 2 + 2) is added
        /// starting at byte 3, past its header, and true signals a complete pair; a wrong length
        /// clears the buffer so the pair starts over.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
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
                if (length == 247)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion

        #region 인쇄

        /// <summary>
        /// Print width: 100 for each setting item and 50 for the rest, so 7 × 100 + 2 × 50 = 800
        /// for the current table.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int val = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) val += 100;
                else val += 50;
            }

            return val;
        }

        /// <summary>
        /// Draws the printed header and then one column group per item: controller name at top 70
        /// with height 30, item names at 100, setting/measure subheaders at 120, and data from 140.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int left = 0;
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            int columnWidth = 50;
            int columnWidth2 = columnWidth * 2;
            int sectionHeight = 20;
            int nameHeight = 30;

            //라인 명
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, nameHeight, mSFAlignmentCenter);
            top += nameHeight;

            //항목 이름
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + left, top, columnWidth2, sectionHeight, mSFAlignmentCenter);
                    left += columnWidth2;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + left, top, columnWidth, sectionHeight, mSFAlignmentCenter);
                    left += columnWidth;
                }
            }
            top += sectionHeight;

            //항목 단위
            left = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + left, top, columnWidth, sectionHeight, mSFAlignmentCenter);
                    left += columnWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, columnWidth, sectionHeight, mSFAlignmentCenter);
                    left += columnWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + left, top, columnWidth, sectionHeight, mSFAlignmentCenter);
                    left += columnWidth;
                }
            }
            top += sectionHeight;

            int tmpTop = top;
            // leftOffset itself is advanced by each item's width, so PrintLogDataItem draws each
            // item beside the previous one, matching the column positions of the header loops
            // above.
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue) PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);
                else PrintLogDataItem(g, item.Address, logValues, leftOffset, top, item.UseSettingValue, PageNo);

                if (item.UseSettingValue) leftOffset += columnWidth2;
                else leftOffset += columnWidth;
            }
        }

        #endregion

        #region 모니터링

        /// <summary>
        /// Creates this model's detail view and initialises its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView detailView = new DV_UCDDC4706SV100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Initial monitoring tile: every sensor and CP01 marked as used and all readings zero
        /// until UpdateUIForControllerItem applies the flags and values from a reply.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            XControls.MultiUnitCoolerControllerItem item = new XControls.MultiUnitCoolerControllerItem()
            {
                IsCP01Use = true,
                IsSenser1Use = true,
                IsSenser2Use = true,
                IsSenser3Use = true,
                IsSenser4Use = true,
                IsSenser5Use = true,
                IsSenser6Use = true,
                IsShowValue1 = false,
                IsShowValue2 = false,
                IsShowValue3 = false,
                IsShowValue4 = false,
                ControllerID = controller.ID,
                ConverterID = controller.ConverterID,
                ControllerName = controller.Name,
                Value1Name = Res2Str("temper"),
                Value1Current = "0",
                Value2Name = Res2Str("temper"),
                Value2Current = "0",
                Value3Name = Res2Str("temper"),
                Value3Current = "0",
                Value4Name = Res2Str("temper"),
                Value4Current = "0",
                IsConnected = false,
                IsDefrosting = false,
                IsCooling = false,
                IsHeating = false,
                IsRunning = false,
                IsWarning = false,
                ShowDefrosting = false,
                TemperatureSenser1 = 0,
                TemperatureSenser2 = 0,
                TemperatureSenser3 = 0,
                TemperatureSenser4 = 0,
                TemperatureSenser5 = 0,
                TemperatureSenser6 = 0,
                CurrHumi = 0,
                Currtemper = 0,
                SettingHumi = 0,
                TemperAvg = 0
            };

            return item;
        }

        /// <summary>
        /// Resets the tile to its no-reply state when the controller did not answer.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from one reply. packet is stored first because GetSignedIntValue
        /// reads the field, not this argument. Temperatures and humidity are signed 16-bit values
        /// scaled by 0.1, so a raw −55 shows as −5.5.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            this.packet = packet;
            XControls.MultiUnitCoolerControllerItem multiUnit = item as XControls.MultiUnitCoolerControllerItem;

            int val1 = GetSignedIntValue(211);
            int val2 = GetSignedIntValue(212);
            int val3 = GetSignedIntValue(213);
            int val4 = GetSignedIntValue(214);
            int val5 = GetSignedIntValue(215);
            int val6 = GetSignedIntValue(216);

            int setHumi = GetSignedIntValue(341);
            int currHumi = GetSignedIntValue(226);
            int avg = GetSignedIntValue(224);
            int currTemper = GetSignedIntValue(225);

            // 온도센서
            multiUnit.TemperatureSenser1 = val1 * 0.1;
            multiUnit.TemperatureSenser2 = val2 * 0.1;
            multiUnit.TemperatureSenser3 = val3 * 0.1;
            multiUnit.TemperatureSenser4 = val4 * 0.1;
            multiUnit.TemperatureSenser5 = val5 * 0.1;
            multiUnit.TemperatureSenser6 = val6 * 0.1;
            multiUnit.TemperAvg = avg * 0.1;
            multiUnit.Currtemper = currTemper * 0.1;

            // 습도센서
            multiUnit.CurrHumi = currHumi * 0.1;
            multiUnit.SettingHumi = setHumi * 0.1;

            // Bits 0–5 of the low byte of register 381 switch sensors 1–6 on the tile.
            int senserUse = Util.CalAddress.mGetConverterAddressPos(381);
            byte convert = packet[senserUse + 1];
            multiUnit.IsSenser1Use = ExtractBits(convert, 0x01, 0x00) == 1;
            multiUnit.IsSenser2Use = ExtractBits(convert, 0x01, 0x01) == 1;
            multiUnit.IsSenser3Use = ExtractBits(convert, 0x01, 0x02) == 1;
            multiUnit.IsSenser4Use = ExtractBits(convert, 0x01, 0x03) == 1;
            multiUnit.IsSenser5Use = ExtractBits(convert, 0x01, 0x04) == 1;
            multiUnit.IsSenser6Use = ExtractBits(convert, 0x01, 0x05) == 1;

            // 공용 항목이지만, 형태에 따라 다른 UC를 생성 할 필요가 없도록 UC 에서 보여줌을 결정 한다.
            item.ShowDefrosting = true;

            // CP01 counts as used whenever register 391 is non-zero.
            ushort cp01Used = Util.CalAddress.mGetConverterAddrToUInt16(packet, 391);
            multiUnit.IsCP01Use = cp01Used > 0 ? true : false;

            // Running and warning come from the controller's own flags, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

            // Low byte of register 250: bit 2 cooling, bit 3 heating, bit 5 defrosting; bit 0 is
            // the running bit read by CheckControllerIsRunning.
            int DI_DO = Util.CalAddress.mGetConverterAddressPos(250);
            convert = packet[DI_DO + 1];

            multiUnit.IsCooling = ExtractBits(convert, 0x01, 2) == 1;
            multiUnit.IsHeating = ExtractBits(convert, 0x01, 3) == 1;
            item.IsDefrosting = ExtractBits(convert, 0x01, 5) == 1;
        }

        /// <summary>
        /// Reads one register from packet as a signed 16-bit value. Registers are stored high byte
        /// first, so the two bytes are swapped into pbValues for BitConverter.ToInt16 on a
        /// little-endian host: FF C9 becomes −55.
        /// </summary>
        private int GetSignedIntValue(int address)
        {
            byte[] pbValues = new byte[2];
            int val = Util.CalAddress.mGetConverterAddressPos((ushort)address);
            pbValues[0] = packet[val + 1];
            pbValues[1] = packet[val];

            return BitConverter.ToInt16(pbValues, 0);
        }

        /// <summary>
        /// 비트 추출 함수
        /// </summary>
        /// <param name="src">추출할 대상</param>
        /// <param name="area">추출 영역 크기</param>
        /// <param name="loc">추출 시작위치(LSB 숫자 0)</param>
        /// <returns>추출결과</returns>
        private static byte ExtractBits(byte src, byte area, int loc)
        {
            /*
             data : 0101 0100
             loc : 3
             area : 3
             digit location       ==>     876 543 210
             (data >> loc ) & area       == 0101 0100 >> 3 == 0000 1010 → 0010 & 0111 == 0000 0010
             */

            byte ret = (byte)((src >> loc) & area);

            return ret;
        }

        /// <summary>
        /// Hands the floor plan update to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region 차트

        /// <summary>
        /// Builds the chart export template: one group titled with the controller name and one
        /// entry per _mi item in table order. Setting items get a measure series and a setting
        /// series on the same address, told apart by the final flag, which is true for setting.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trendGroup = new Common.ExcelDraw.ExcelTrendGroup();
            trendGroup.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems trends = null;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    trends = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false), new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    trends = new Common.ExcelDraw.ExcelTrenditems(item.Name, new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }

                trendGroup.list.Add(trends);
            }

            return trendGroup;
        }

        #endregion

        #region 제어

        /// <summary>
        /// Starts or stops the controller by changing a bit of register 250 through
        /// XProtocolManager, passing bRun with the run_handling text and the Run/Stop labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)250, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
            //시계 설정은 지원하지 않음
        }

        #endregion
    }
}
