/*
 * Decodes raw status packets from a temperature-and-humidity control unit and turns them into
 * warnings, running state, trend summaries, Excel sheets, printed daily reports, display items,
 * change-log text and ICT export records. Readings pass through shared state on the Controller:
 * TrendDataLogging adds each sample from recent_data into loggingDataForStatus, and
 * SummaryTrendData turns those values into trend items under addresses 269 and 270 and then clears
 * them. Those two addresses, written as 0x010D and 0x010E, are the keys the Excel and print
 * methods read back from the log dictionary. One shared instance is handed out by Instance().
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
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 工程エアコン評価装置 設備情報通信プロトコル
    /// - Ver.3.32
    /// - since 2021.09.10
    ///   ディスプレイガラスの表面結露 / 低湿 Warning追加
    /// - since 2021.04.09
    ///   線図データを設備に記録する対応に伴う、アドレス削除無し版
    /// - since 2020.10.07
    ///   エアブロー制御追加
    /// - since 2020.06.24
    ///   湿度センサー故障 / 液晶温度センサー故障のWarning追加
    ///   STOP時のWarningの追加
    ///   不要なWarningの削除 (高圧圧力異常I1~ / 低圧圧力異常I1~)
    /// - since 2019.07.21
    ///   どのコントローラにどんなデータが入っているかを把握するため、設計時に用いる設備の識別情報をデータで保持する。
    /// - since 2019.02.28
    ///   データ類の単位を変更（温度：-℃，起動時間：H，起動時時刻：分 など）
    /// </summary>
    public class PT_AirConV332 : BaseProcessProtocolData, IProcessProtocolData
    {
        public PT_AirConV332() { }

        /// <summary>
        /// volatile, so a thread that reads it outside the lock sees either null or the finished
        /// object.
        /// </summary>
        private static volatile PT_AirConV332 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Returns the one shared instance and creates it on the first call. The outer check skips
        /// the lock once the instance exists. The inner check under syncRoot stops two threads that
        /// both saw null from each creating an instance.
        /// </summary>
        public static PT_AirConV332 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_AirConV332();
                    }
                }
            }
            return _instance;
        }
        /// <summary>
        /// Fills items with a key and localized text for each set warning bit and returns how many
        /// it added. It returns -1 when items is null, without reading data. items is cleared first
        /// and every key below is distinct, so Add never meets a duplicate key. Keys 0 to 7 come
        /// from one byte, 8 to 17 from two more, and 101 from a fourth.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;
            items.Clear();

            // - Page006
            int iOffsetWarning = CalAddress.mGetConverterAddressPos(257) + 1;
            // Reads the byte one past the position of address 257, and each of its eight bits maps
            // to keys 0 to 7. For example, a byte of 0x05 gives keys 0 and 2.
            if ((data[iOffsetWarning] & 1) > 0) { items.Add(0, Res2Str("heater_alarm")); }
            if ((data[iOffsetWarning] & 2) > 0) { items.Add(1, Res2Str("current_sensor_alarm")); }
            if ((data[iOffsetWarning] & 4) > 0) { items.Add(2, Res2Str("drain_check_3")); }
            if ((data[iOffsetWarning] & 8) > 0) { items.Add(3, Res2Str("humidifier_overcurrent")); }
            if ((data[iOffsetWarning] & 16) > 0) { items.Add(4, Res2Str("water_supply_alarm_p")); }
            if ((data[iOffsetWarning] & 32) > 0) { items.Add(5, Res2Str("water_level_meter_check")); }
            if ((data[iOffsetWarning] & 64) > 0) { items.Add(6, Res2Str("water_shortage")); }
            if ((data[iOffsetWarning] & 128) > 0) { items.Add(7, Res2Str("humidifier_alarm")); }

            // - Page007
            int iOffsetWarning2 = CalAddress.mGetConverterAddressPos(256);
            // Keys 8 to 15 come from the byte one past address 256's position. Keys 16 and 17 come
            // from the byte at the position itself, so this address is read as +1 first and then
            // +0.
            if ((data[iOffsetWarning2 + 1] & 1) > 0) { items.Add(8, Res2Str("air_blow_alarm")); }
            if ((data[iOffsetWarning2 + 1] & 2) > 0) { items.Add(9, Res2Str("comp1_alarm")); }
            if ((data[iOffsetWarning2 + 1] & 4) > 0) { items.Add(10, Res2Str("comp2_alarm")); }
            if ((data[iOffsetWarning2 + 1] & 8) > 0) { items.Add(11, Res2Str("temper_sensor_alarm")); }
            if ((data[iOffsetWarning2 + 1] & 16) > 0) { items.Add(12, Res2Str("humi_sensor_alarm")); }
            if ((data[iOffsetWarning2 + 1] & 32) > 0) { items.Add(13, Res2Str("wl2_alarm")); }
            if ((data[iOffsetWarning2 + 1] & 64) > 0) { items.Add(14, Res2Str("alarm_low_temper")); }
            if ((data[iOffsetWarning2 + 1] & 128) > 0) { items.Add(15, Res2Str("alarm_high_temper")); }
            if ((data[iOffsetWarning2] & 1) > 0) { items.Add(16, Res2Str("low_humi_alarm")); }
            if ((data[iOffsetWarning2] & 2) > 0) { items.Add(17, Res2Str("high_humi_alarm")); }

            // - Page009
            int iOffsetWarning3 = CalAddress.mGetConverterAddressPos(277) + 1;
            // Only bit 0 of the byte after address 277's position is tested, and its key 101 lies
            // outside the 0 to 17 range.
            if ((data[iOffsetWarning3] & 1) > 0) { items.Add(101, Res2Str("halon_stop")); } // 通常使用ハロゲン停止

            // The count is 0 when no bit is set, which tells the caller there are no warnings.
            return items.Count();
        }

        /// <summary>
        /// True only when bit 0 of the byte one past address 255's position is set. The other seven
        /// bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int iOffsetStatus = CalAddress.mGetConverterAddressPos(255) + 1;
            if ((data[iOffsetStatus] & 1) > 0) { return true; }
            else { return false; }
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests four whole bytes starting at address 256's position. Any nonzero bit there
            // counts as a warning, including bits that CheckWarningData does not turn into a key.
            int iOffsetWarning = CalAddress.mGetConverterAddressPos(256);
            if ((data[iOffsetWarning] > 0) || (data[iOffsetWarning + 1] > 0) || (data[iOffsetWarning + 2] > 0) || (data[iOffsetWarning + 3] > 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds one sample to the running statistics. Slot 0 holds temperature from recent_data[69]
        /// and slot 1 holds humidity from recent_data[70], each scaled by 0.1, so a raw 253 becomes
        /// 25.3. Samples keep adding up until SummaryTrendData reads and clears them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // 温度
            double value = controller.recent_data[69] * 0.1;
            // When the buffer is empty (count 0), the sample seeds max, min and sum directly.
            // Comparing against leftover values would keep a stale extreme from the last period.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) { controller.loggingDataForStatus[0].max = value; }
                if (value < controller.loggingDataForStatus[0].min) { controller.loggingDataForStatus[0].min = value; }
                controller.loggingDataForStatus[0].sum += value;
            }
            // count grows in both branches, so every later sample takes the comparing branch until
            // the buffer is cleared.
            controller.loggingDataForStatus[0].count += 1;

            // 湿度
            value = controller.recent_data[70] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) { controller.loggingDataForStatus[1].max = value; }
                if (value < controller.loggingDataForStatus[1].min) { controller.loggingDataForStatus[1].min = value; }
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count += 1;
        }

        /// <summary>
        /// Builds the trend items for one logging period from the statistics gathered by
        /// TrendDataLogging. A slot with no samples adds no item, so the result can hold zero, one
        /// or two entries.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            // 温度
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count. For example, samples 25.2, 25.3 and 25.4
                // give a sum of 75.9 over 3, which is 25.3. The count > 0 test above keeps this
                // from dividing by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Stored under address 269 (0x010D), the temperature key that ExcelPrintData and
                // PrintLogData read back. recent_data[0] scaled by 0.1 is passed together with the
                // rounded max, avg and min.
                items.AddTrendItem((ushort)269, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            // 湿度
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Same steps for humidity under address 270 (0x010E), passing recent_data[1]
                // scaled by 0.1.
                items.AddTrendItem((ushort)270, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            // 使い終わったからクリアする。
            controller.ClearLoggingBuffer();

            // Together with the clear just above, this starts a new period: the next
            // TrendDataLogging call sees count 0 and reseeds. The clear must stay after both items
            // are built, because it empties the values they read.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }


        // 以下エクセル出力関連--------------
        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the header block and the trend values for one controller starting at column
            // datum. It then moves datum on by 4 because the block spans columns datum to datum+3,
            // so the next controller lands to its right. An exception returns false and leaves
            // datum unchanged, while any cells already written stay on the sheet.
            try
            {
                // エクセル用の装置情報
                ExcelBaseLayout(ws, datum, controller.Name);

                // エクセル用のトレンドデータ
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
        /// Two groups, temperature and humidity, each with a setting entry (true) and a measure
        /// entry (false) for address 269 or 270. This matches the column pairs that ExcelBaseLayout
        /// puts under each group title.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelDraw.ExcelTrendGroup etd = new ExcelDraw.ExcelTrendGroup(controllerName,
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 269, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 269, false)),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 270, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 270, false))
            );

            return etd;
        }

        /// <summary>
        /// Header rows 4 to 6 and data rows 7 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT all sit inside
        /// columns datum to datum+3. A null sheet returns without drawing anything.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int col = 0;
            string address = string.Empty;

            // Row 4 holds the controller name, merged across all four columns.
            col = datum + 3;
            address = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            col = datum;
            // col starts at datum and each ++col moves right before the value is used. Row 5
            // therefore merges datum to datum+1 for temperature, then datum+2 to datum+3 for
            // humidity.
            address = ExcelCellBase.GetAddress(5, datum, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            address = ExcelCellBase.GetAddress(5, ++col, 5, ++col);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            col = datum;
            // Row 6 headings alternate setting and measure: datum and datum+1 for temperature,
            // datum+2 and datum+3 for humidity. Each column gets width 6.63.
            address = ExcelCellBase.GetAddress(6, col);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(col).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++col);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(col).Width = 6.63;

            // 表四角
            col = datum + 3;
            // Thin outer frame from row 4 down to the last data row, across all four columns.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum), ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), col),
                ExcelBorderStyle.Thin);

            // 区画
            col = datum + 3;
            // Thin lines above and below row 5, plus a thin line under row 6, separate the name,
            // the group titles and the column headings.
            address = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            col += 3;
            address = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            col = datum;
            // Dotted left and right edges on columns datum+1 and datum+2, from row 6 down, mark
            // the setting/measure split inside each group.
            address = ExcelCellBase.GetAddress(6, ++col, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), ++col);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            col = datum;
            col++;
            // Set after the dotted borders, so the thin right edge of column datum+1 from row 5
            // down is the one left as the divider between temperature and humidity.
            address = ExcelCellBase.GetAddress(5, col, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), col);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            col = datum + 3;
            // Dotted bottom lines on every data row but the last, whose bottom is the outer thin
            // frame. For a count of N, rows 7 to N+5 get dotted lines and row N+6 keeps the frame.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, col);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// For each record i whose bSet is true, writes guide into the setting column and avg into
        /// the measure column at row i+7. Unset records leave their cells blank. It reads
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries, so each array must be at least that long. A
        /// null sheet or null log returns without writing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;
            int col = 0;
            string address = string.Empty;

            // Temperature writes guide at column datum and avg at datum+1.
            col = datum;
            col++;

            // - 温度のR!-Rを設定
            if (logValues.ContainsKey(0x010D))
            {
                // Key 0x010D is 269, the temperature address used by SummaryTrendData and
                // GetTrendDataItemAddress. A missing key or a null array leaves these columns
                // empty.
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010D, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "",
                                    false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8, "",
                                    false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }
            }

            // - 湿度のR!-Rを設定
            datum += 2;
            // datum moves two columns right, so humidity (key 0x010E, address 270) goes to datum+2
            // and datum+3. datum is a by-value int, so the caller's column is not changed.
            col = datum + 1;
            if (logValues.ContainsKey(0x010E))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010E, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "",
                                    false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, col);
                                SetExcelText(ws, address, 8, "",
                                    false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Names come in index order, temperature at 0 and humidity at 1, matching
        /// GetTrendDataItemAddress. It returns -1 when items is null.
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

        public ushort GetTrendDataItemAddress(int index)
        {
            // Index 0 maps to 269 and 1 maps to 270. Any other index returns 0xFFFF, meaning no
            // item.
            ushort address = 0xFFFF;
            switch (index)
            {
                case 0: address = 269; break;
                case 1: address = 270; break;
            }
            return address;
        }

        /// <summary>
        /// Builds one change-log line for a setting address, formatting value according to which
        /// case group the address falls in. An address with no case, or a value none of its
        /// branches matches, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            switch (address)
            {
                case 200:   // - Page002_制御_温度制御
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 211:
                case 213:
                case 214:
                case 215:
                case 226:
                case 227:
                case 254:
                case 281:
                    // The plain value is followed by its unit. For example, itemName "X", value
                    // 25.5 and unit "℃" give "X", the changed text, then " : 25.5℃".
                    str = string.Format("{0}  {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 206:   // - Page002_制御_湿度制御
                case 207:
                case 208:
                case 209:
                case 210:
                case 216:
                case 217:
                case 218:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 248:
                case 250:
                case 253:
                    // A value of 0 shows the unused text instead of a number and unit.
                    if (value == 0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                    else { str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); }
                    break;

                case 225:   // - Page002_制御_電源　電圧
                    // 0 maps to 220V, 1 to 380V and 2 to 400V. Any other value, not only 3, shows
                    // 440V.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), ((value == 0.0) ? "220V" : ((value == 1.0) ? "380V" : (value == 2.0) ? "400V" : "440V")));
                    break;

                case 247:   // - Page002_制御_外気温度補償
                case 249:
                    // -20.1 is the value shown as unused here, matched by exact equality on the
                    // double.
                    if (value == -20.1) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                    else { str = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); }
                    break;

                case 228:   // - Page002_制御_露点　制御方法
                    // 0 shows the electrode text, and every other value shows the heat-type text.
                    str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), ((value == 0.0) ? Res2Str("electrode") : Res2Str("heat_type")));
                    break;

                case 229:   // - Page002_制御_再熱器_再熱器起動温度
                case 232:   // - Page002_制御_再熱器(2)_再熱器起動温度(2)
                    // 0 is unused, values strictly between 0 and 3 are a step count, and 3 is
                    // proportional. Any other value leaves the string empty.
                    if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                    else if ((value > 0.0) && (value < 3.0)) { str = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step")); }
                    else if (value == 3.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion")); }
                    break;

                case 230:   // - Page002_制御_加湿器_加湿器起動段数
                    // Page002_制御_加湿器　使用加湿器
                    if (controller.recent_data[78] == 1)        // 1:蒸発皿タイプ 2:スチームタイプ
                    {
                        if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                        else if ((value > 0.0) && (value < 3.0)) { str = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step")); }
                        else if (value == 3.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion")); }
                    }
                    else if (controller.recent_data[78] == 2)
                    {
                        if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                        else if ((value > 0.0) && (value < 6.0)) { str = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step")); }
                        else if (value == 6.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion")); }
                    }
                    break;

                case 231:   // - Page002_制御_加湿器(2)_加湿器起動段数(2)
                    // Same scheme as type 2 above (steps below 6, 6 proportional), without looking
                    // at recent_data[78].
                    if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                    else if ((value > 0.0) && (value < 6.0)) { str = string.Format("{0} {1} : {2} {3}", itemName, Res2Str("changed"), value, Res2Str("step")); }
                    else if (value == 6.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion")); }
                    break;

                case 233:   // - Page002_制御_モード切替方法
                case 234:
                case 252:   // Page002_制御_切替方式_圧力制御切替方式
                    // Only 0 and 1 produce text. Other values return empty.
                    if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching")); }
                    else if (value == 1.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift")); }
                    break;

                case 235:   // - Page002_制御_シーケンシャル_優先順位
                case 236:
                case 237:
                     // Six priority choices, 0 to 5. Any other value returns empty.
                     if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop")); }
                    else if (value == 1.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop")); }
                     else if (value == 2.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop")); }
                     else if (value == 3.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_prop")); }
                     else if (value == 4.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop")); }
                     else if (value == 5.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop")); }
                    break;

                case 275:   // 除霜制御方式
                    // 0 is unused, 1 is cooling defrost and 2 is heating defrost. Other values
                    // return empty.
                    if (value == 0.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); }
                    else if (value == 1.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost")); }
                    else if (value == 2.0) { str = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost")); }
                    break;
            }

            return str;
        }

        /// <summary>
        /// Returns -1, and GetPollingData and CheckRecvData below return null and false. So this
        /// class builds no polling requests and reports no received packet as its own.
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

        public int GetPrintPageWidth()
        {
            // 200 equals the four 50-wide columns that PrintLogData draws side by side.
            return 200;
        }

        /// <summary>
        /// Draws one page of the daily report. The name row is 30 high at top 70, followed by the
        /// group titles, the setting/measure headings, and one 20-high row per record. Temperature
        /// fills the left two columns and humidity the right two.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            int itemscount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // This test uses the one-based page number, before the decrement below. Only page
            // DAILY_REPORT_PAGE_COUNT uses the final-page row count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT) { itemscount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE; }
            // Converts PageNo to zero-based for indexing, and page 0 stays 0, so pages 0 and 1
            // both start at record 0. Page p starts at record (p-1) ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 2 begins at index
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) { PageNo--; }

            // 室内空気調整装置
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

            top += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Saves the first data row so the humidity columns can start at the same height.
            int topTemp = top;
            // - 温度のR!-Rを設定
            if (logValues.ContainsKey(0x010D))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010D, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < itemscount; i++)
                        {
                            // A record with bSet true prints its guide and avg. An unset record
                            // draws empty boxes to keep the grid. If the key exists but the array
                            // is null, nothing is drawn for this group.
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // When the key is missing, an empty grid of itemscount rows is drawn instead.
                for (int i = 0; i < itemscount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Back to the first data row for the humidity columns.
            top = topTemp;
            // - 湿度のR!-Rを設定
            if (logValues.ContainsKey(0x010E))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(0x010E, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < itemscount; i++)
                        {
                            if (values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(values[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemscount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// 監視画面　装置固有ビュー
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The view is initialized before it is returned, so the caller gets a ready view.
            BaseDetailView view = new DV_AirConV332(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// コントローラ表示アイテム
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Two display values, temperature and humidity. "-℃" and "-%" show until
            // UpdateUIForControllerItem writes real readings.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-℃", Res2Str("humi"), "-%", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Called when the controller does not reply. It resets the item's shown data.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 value;

            // Reads signed 16-bit values at addresses 269 and 270 and scales them by 0.1 to one
            // decimal. For example, 253 becomes "25.3℃" and -50 becomes "-5.0℃".
            value = CalAddress.mGetConverterAddrToInt16(packet, 269);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 270);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);


            // Running and warning flags come from the controller's state, not from this packet.
            // IsConnected is set true because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Delegates to the shared floor-plan processor with the same packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to address 0x00FF, which is 255, the address whose low bit
            // CheckControllerIsRunning reads. bRun picks the state, and "Run" and "Stop" are
            // passed as the two state texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00FF, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        // ICTへ送信するデータリストへの追加
        public override void ExportICTData(Controller controller, List<ICTData> list)
        {
            // Only a connected controller adds records: ES01 carries temperature from
            // recent_data[69] and ES02 carries humidity from recent_data[70], each scaled by 0.1
            // to one decimal. The equipment number joins ConverterID and ID, so converter 3 and
            // controller 12 give "3-12".
            if (controller.IsConnected)
            {
                ICTData item01 = new ICTData();
                item01.EQPCode = ICTData.EQPCODE.ES01;  // ES01:温度
                item01.EQPName = controller.Name;   // 装置名称
                item01.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID); // 装置№
                item01.Val1 = string.Format("{0:F1}", controller.recent_data[69] * 0.1); // 温度
                item01.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); // データシャット時刻

                // - 使用するストール情報を追加
                if (controller.additional_List.ContainsKey("stall_type"))
                {
                    // A stored value of null gives a null StallTypeCode.
                    item01.StallTypeCode = (string)controller.additional_List["stall_type"];
                }
                list.Add(item01);

                ICTData item02 = new ICTData();
                item02.EQPCode = ICTData.EQPCODE.ES02;  // ES02:湿度
                item02.EQPName = controller.Name;   // 装置名称
                item02.EQPNo = string.Format("{0}-{1}", controller.ConverterID, controller.ID); // 装置№
                item02.Val1 = string.Format("{0:F1}", controller.recent_data[70] * 0.1); // 湿度
                item02.Time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); // データシャット時刻

                // - 使用するストール情報を追加
                if (controller.additional_List.ContainsKey("stall_type"))
                {
                    item02.StallTypeCode = (string)controller.additional_List["stall_type"];
                }
                list.Add(item02);
            }
        }

        // - ICT出力用の適当なパラメータ
        public override void InitAdditionalData(Controller controller)
        {
            // Seeds "stall_type" as an empty string, so the key exists before any value is set.
            UpdateDictionaryValue(controller.additional_List, "stall_type", "");
        }

        public override void SetAdditionalData(Controller controller, string key, object data)
        {
            // Only "stall_type" keeps the given data. Any other key is stored with a null value.
            // The key is added or overwritten.
            object value = null;

            switch (key)
            {
                case "stall_type":
                    value = data;
                    break;
            }

            if (controller.additional_List.ContainsKey(key))
            {
                controller.additional_List[key] = value;
            }
            else
            {
                controller.additional_List.Add(key, value);
            }
        }

        public override string GetAdditionalData(Controller controller, string key)
        {
            // Returns the stored string only for "stall_type". Any other key, or a missing one,
            // gives an empty string.
            if (controller.additional_List.ContainsKey(key))
            {
                object value = controller.additional_List[key];
                switch (key)
                {
                    case "stall_type":
                        return (string)value;
                }
            }
            return string.Empty;
        }
    }
}
