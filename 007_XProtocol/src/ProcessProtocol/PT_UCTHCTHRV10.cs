/*
 * Implements the protocol handling for one temperature/humidity controller type as a single shared
 * instance. It turns written register addresses into change-log text, decodes alarm and run bits
 * from status bytes, and fills a controller list item from a raw packet. TrendDataLogging folds
 * two readings from controller.recent_data into running max/min/sum/count buffers.
 * SummaryTrendData then turns those buffers into TrendLogItems keyed by TREND_ITEM_SETTEMP and
 * TREND_ITEM_SETHUMI and clears them, so logging calls must come before each summary. The same two
 * keys select the per-record LogValue arrays that the Excel export and the printed report lay out
 * as temperature and humidity columns, each split into setting and measure.
 */
namespace XProtocol.ProcessProtocol
{
    using Common;
    using Common.ExcelDraw;
    using OfficeOpenXml;
    using OfficeOpenXml.Style;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using XControls;
    using XProtocol.DetailView;
    using XProtocol.FPContainer;
    using XProtocol.FPPProcess;

    public class PT_UCTHCTHRV10 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Trend keys for the two logged channels. They key the log dictionaries, the Excel
        /// template and GetTrendDataItemAddress, so changing one changes which stored records are
        /// read back.
        /// </summary>
        private const ushort TREND_ITEM_SETTEMP = 275;
        private const ushort TREND_ITEM_SETHUMI = 274;

        /// <summary>
        /// Single instance created lazily by Instance(). Together with the second null check inside
        /// the lock, volatile keeps two threads from each building their own instance.
        /// </summary>
        private static volatile PT_UCTHCTHRV10 _instance = null;
        private static object syncRoot = new object();

        public static PT_UCTHCTHRV10 Instance()
        {
            // The first check skips the lock once the instance exists; the second, under syncRoot,
            // covers a thread that lost the race while waiting for the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_UCTHCTHRV10();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the change-log line for a write of value to register address: itemName, the
        /// "changed" text, then either the value with itemUnit or a word chosen by value. Any
        /// address not listed, or a value with no branch in its case, yields an empty string, so
        /// the caller gets nothing to log rather than an error.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            switch (address)
            {
                // Plain numeric settings always show the value with its unit, e.g. address 200,
                // value 25.5, unit ℃ gives "name <changed> : 25.5℃".
                case 200:
                case 201:
                case 202:
                case 212:
                case 213:
                case 238:
                case 239:
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses a value of zero is shown as the "unused" text instead of 0
                // with a unit; any other value is shown with its unit.
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 242:
                case 243:
                case 244:
                case 253:
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Adds -1 as a special value on top of the zero rule, shown with the fixed LP
                // label.
                case 210:
                    if (value == -1) strResult = string.Format("{0} 변경 : LP", itemName);
                    else if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode selectors map each value to a fixed Korean label written straight into the
                // string, not looked up through Res2Str; values without a branch leave the result
                // empty.
                case 211:
                    if (value == 0) strResult = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1) strResult = string.Format("{0} 변경 : 자동", itemName);
                    else if (value == 2) strResult = string.Format("{0} 변경 : 교반", itemName);
                    break;
                case 215:
                    if (value == 0) strResult = string.Format("{0} 변경 : 전체정지", itemName);
                    else if (value == 1) strResult = string.Format("{0} 변경 : 개별정지", itemName);
                    break;
                case 216:
                    if (value == 0) strResult = string.Format("{0} 변경 : 제상", itemName);
                    else if (value == 1) strResult = string.Format("{0} 변경 : OP", itemName);
                    break;
                case 217:
                    if (value == 0) strResult = string.Format("{0} 변경 : 역상", itemName);
                    else if (value == 1) strResult = string.Format("{0} 변경 : 과냉", itemName);
                    break;
                case 218:
                    if (value == 0) strResult = string.Format("{0} 변경 : INT", itemName);
                    else if (value == 1) strResult = string.Format("{0} 변경 : 도어", itemName);
                    break;
                // One seven-way selection serves three addresses. Values 0 and 3–6 use Res2Str
                // texts while 1 and 2 use fixed labels, and anything outside 0–6 gives an empty
                // string.
                case 219:
                case 220:
                case 221:
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} 변경 : 온도레코드", itemName);
                    else if (value == 2) strResult = string.Format("{0} 변경 : 습도레코드", itemName);
                    else if (value == 3) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 4) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 5) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 6) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 223:
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 235:
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 2) strResult = string.Format("{0} 변경 : 자연", itemName);
                    else if (value == 3) strResult = string.Format("{0} 변경 : 핫가스", itemName);
                    break;
                case 236:
                    if (value == 0) strResult = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1) strResult = string.Format("{0} 변경 : 콤프적산", itemName);
                    else if (value == 2) strResult = string.Format("{0} 변경 : 입력", itemName);
                    break;
                case 237:
                    // Only value 0 has a label here; every other value returns an empty string.
                    if (value == 0) strResult = string.Format("{0} 변경 : 시간", itemName);
                    break;
                case 251:
                case 252:
                    // An exact comparison with -5.1 selects the "unused" text for these two
                    // addresses. Any other value, even one that prints close to it, is shown with
                    // its unit.
                    if (value == -5.1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were added, or -1 when
        /// items is null. Bits of byte 124 become keys 0–7, byte 123 keys 8–15 and the low three
        /// bits of byte 126 keys 16–18, so keys stay unique and Add cannot hit a duplicate.
        /// Example: data[124] = 0x05 sets bits 0 and 2, giving keys 0 and 2. data must hold at
        /// least 127 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Cleared first so entries from an earlier packet never survive into this result.
            items.Clear();

            int nStartPos = 124;

            if ((data[nStartPos] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[nStartPos] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[nStartPos] & 0x04) > 0) items.Add(2, Res2Str("lp_alarm"));
            if ((data[nStartPos] & 0x08) > 0) items.Add(3, Res2Str("hp_alarm"));
            if ((data[nStartPos] & 0x10) > 0) items.Add(4, Res2Str("op_alarm"));
            if ((data[nStartPos] & 0x20) > 0) items.Add(5, Res2Str("alarm_rp"));
            if ((data[nStartPos] & 0x40) > 0) items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[nStartPos] & 0x80) > 0) items.Add(7, Res2Str("int_alarm"));

            nStartPos = 123;

            if ((data[nStartPos] & 0x01) > 0) items.Add(8, Res2Str("defrost_alarm"));
            // Keys 9–12, 17 and 18 use fixed Korean text rather than Res2Str lookups.
            if ((data[nStartPos] & 0x02) > 0) items.Add(9, "통신용센서경보");
            if ((data[nStartPos] & 0x04) > 0) items.Add(10, "감시1센서경보");
            if ((data[nStartPos] & 0x08) > 0) items.Add(11, "감시2센서경보");
            if ((data[nStartPos] & 0x10) > 0) items.Add(12, "감시3센서경보");
            if ((data[nStartPos] & 0x20) > 0) items.Add(13, Res2Str("defrost_sensor_alarm"));
            if ((data[nStartPos] & 0x40) > 0) items.Add(14, Res2Str("alarm_high_temper"));
            if ((data[nStartPos] & 0x80) > 0) items.Add(15, Res2Str("alarm_low_temper"));

            nStartPos = 126;
            if ((data[nStartPos] & 0x01) > 0) items.Add(16, Res2Str("lp_unstable"));
            if ((data[nStartPos] & 0x02) > 0) items.Add(17, "가습경보");
            if ((data[nStartPos] & 0x04) > 0) items.Add(18, "제습경보");

            return items.Count();
        }

        /// <summary>
        /// Running state comes from bit 0 of byte 122 alone; the other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int nStartPos = 122;
            if ((data[nStartPos] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 123–126 is nonzero. No bit of byte 125 is decoded in
        /// CheckWarningData, so a packet with only byte 125 set is a warning whose item list stays
        /// empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[123] > 0
                || data[124] > 0
                || data[125] > 0
                || data[126] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of the two status buffers: slot 0 takes recent_data[75] and slot
        /// 1 takes recent_data[74], both scaled by 0.1. The first sample after a clear (count 0)
        /// seeds max, min and sum; later samples widen max/min and add to sum. Example: raw
        /// readings 253 then 257 in slot 0 leave max 25.7, min 25.3, sum 51.0 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int nLogIndex = 0;
            double dDataValue;
            
            dDataValue = (double)controller.recent_data[75] * 0.1;
            if (controller.loggingDataForStatus[nLogIndex].count == 0)
            {
                controller.loggingDataForStatus[nLogIndex].max = dDataValue;
                controller.loggingDataForStatus[nLogIndex].min = dDataValue;
                controller.loggingDataForStatus[nLogIndex].sum = dDataValue;
            }
            else
            {
                if (dDataValue > controller.loggingDataForStatus[nLogIndex].max)
                    controller.loggingDataForStatus[nLogIndex].max = dDataValue;

                if (dDataValue < controller.loggingDataForStatus[nLogIndex].min)
                    controller.loggingDataForStatus[nLogIndex].min = dDataValue;

                controller.loggingDataForStatus[nLogIndex].sum += dDataValue;
            }
            // count rises on every call, so SummaryTrendData can divide sum by it and can
            // recognise an empty buffer by count 0.
            controller.loggingDataForStatus[nLogIndex].count++;

            nLogIndex++;
            dDataValue = (double)controller.recent_data[74] * 0.1;
            if (controller.loggingDataForStatus[nLogIndex].count == 0)
            {
                controller.loggingDataForStatus[nLogIndex].max = dDataValue;
                controller.loggingDataForStatus[nLogIndex].min = dDataValue;
                controller.loggingDataForStatus[nLogIndex].sum = dDataValue;
            }
            else
            {
                if (dDataValue > controller.loggingDataForStatus[nLogIndex].max)
                    controller.loggingDataForStatus[nLogIndex].max = dDataValue;

                if (dDataValue < controller.loggingDataForStatus[nLogIndex].min)
                    controller.loggingDataForStatus[nLogIndex].min = dDataValue;

                controller.loggingDataForStatus[nLogIndex].sum += dDataValue;
            }
            controller.loggingDataForStatus[nLogIndex].count++;
        }

        /// <summary>
        /// Turns the buffers into one trend entry per channel, with max, average and min rounded to
        /// one decimal, plus recent_data[0] or recent_data[1] scaled by 0.1 as the last value. A
        /// channel whose count is 0 adds no entry, so the average never divides by zero. Continuing
        /// the logging example, sum 51.0 over count 2 gives an average of 25.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double dMax = 0;
            double dMin = 0;
            double dAvg = 0;

            TrendLogItems logItems = new TrendLogItems(controller);

            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax = controller.loggingDataForStatus[index].max;
                dMax = Math.Round(dMax, 1);
                
                dMin = controller.loggingDataForStatus[index].min;
                dMin = Math.Round(dMin, 1);

                dAvg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                dAvg = Math.Round(dAvg, 1);

                logItems.AddTrendItem(TREND_ITEM_SETTEMP, dMax, dAvg, dMin, (double)controller.recent_data[0] * 0.1, true);
            }

            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                dMax = controller.loggingDataForStatus[index].max;
                dMax = Math.Round(dMax, 1);

                dMin = controller.loggingDataForStatus[index].min;
                dMin = Math.Round(dMin, 1);

                dAvg = (double)controller.loggingDataForStatus[index].sum / (double)controller.loggingDataForStatus[index].count;
                dAvg = Math.Round(dAvg, 1);

                logItems.AddTrendItem(TREND_ITEM_SETHUMI, dMax, dAvg, dMin, (double)controller.recent_data[1] * 0.1, true);
            }

            // Clearing the buffers and restamping first_data_logging_time here starts the next
            // window, so each summary covers only samples logged since the previous one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Draws the header block and the data for one controller starting at column datum, then
        /// moves datum four columns right for the next controller. Any exception returns false
        /// before the advance, so datum is left where it was.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                datum = datum + 4;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export columns: temperature and humidity groups, each with a setting entry
        /// and a measure entry on the same trend key, told apart by the boolean flag.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string strName = controller.Name;
            ExcelTrenditems[] items = new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                                                                                                    new ExcelTrenditem(Res2Str("setting"), TREND_ITEM_SETTEMP, true),
                                                                                                    new ExcelTrenditem(Res2Str("measure"), TREND_ITEM_SETTEMP, false) }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]{
                                                                                                    new ExcelTrenditem(Res2Str("setting"), TREND_ITEM_SETHUMI, true),
                                                                                                    new ExcelTrenditem(Res2Str("measure"), TREND_ITEM_SETHUMI, false)}),
            };

            return new ExcelTrendGroup(strName, items);
        }

        /// <summary>
        /// Lays out the header for one controller using datum as the first of four columns. Row 4
        /// holds the merged controller name over datum..datum+3, row 5 holds temperature over
        /// datum..datum+1 and humidity over datum+2..datum+3, and row 6 holds alternating
        /// setting/measure labels. Borders frame rows 4 through 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT, with record rows starting at 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int balank;

            string strTemp = string.Empty;

            balank = datum + 3;
            // EPPlus GetAddress takes the row first and the column second, so 4 is the row and
            // datum the column here and throughout.
            strTemp = ExcelCellBase.GetAddress(4, datum, 4, balank);
            ws.Cells[strTemp].Merge = true;
            SetExcelText(ws, strTemp, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            balank = datum;
            balank++;
            strTemp = ExcelCellBase.GetAddress(5, datum, 5, balank);
            ws.Cells[strTemp].Merge = true;
            SetExcelText(ws, strTemp, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // ncol holds the row (5) and nrow holds the column datum+2, so the humidity label
            // spans columns datum+2..datum+3.
            int ncol = 5;
            int nrow = balank + 1;
            balank = nrow; balank++;

            strTemp = ExcelCellBase.GetAddress(ncol, nrow, 5, balank);
            ws.Cells[strTemp].Merge = true;
            SetExcelText(ws, strTemp, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            balank = datum;

            // Row 6 labels go in columns datum..datum+3; after each label the width of column
            // balank+1 is set to 6.63.
            strTemp = ExcelCellBase.GetAddress(6, balank);
            SetExcelText(ws, strTemp, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(balank + 1).Width = 6.63;
            strTemp = ExcelCellBase.GetAddress(6, balank = balank + 1);
            SetExcelText(ws, strTemp, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(balank + 1).Width = 6.63;
            strTemp = ExcelCellBase.GetAddress(6, balank = balank + 1);
            SetExcelText(ws, strTemp, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(balank + 1).Width = 6.63;
            strTemp = ExcelCellBase.GetAddress(6, balank = balank + 1);
            SetExcelText(ws, strTemp, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(balank + 1).Width = 6.63;
            //기본 Border 그어줌
            balank = datum + 3;
            // Thin outer border from row 4 down to the last record row, over columns
            // datum..datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, balank), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, balank), ExcelBorderStyle.Thin);

            balank = datum + 3;

            strTemp = ExcelCellBase.GetAddress(5, datum, 5, balank);
            ws.Cells[strTemp].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strTemp].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            balank = datum;
            balank = balank + 3;
            strTemp = ExcelCellBase.GetAddress(6, datum, 6, balank);
            ws.Cells[strTemp].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //중간선
            balank = datum;
            // Arguments are evaluated left to right, so this range covers columns datum+1..datum+2
            // over rows 6 to the last record row. Its dotted left and right edges split setting
            // from measure within each group.
            strTemp = ExcelCellBase.GetAddress(6, balank = balank + 1, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, balank = balank + 1);
            ws.Cells[strTemp].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[strTemp].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            balank = datum; balank++;
            // A thin right edge on column datum+1, from row 5 down, separates the temperature pair
            // from the humidity pair.
            strTemp = ExcelCellBase.GetAddress(5, balank, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, balank);
            ws.Cells[strTemp].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //밑에 세로선
            balank = Convert.ToChar(datum + 3);
            // Dotted lines go under each record row except the last, whose bottom edge is drawn by
            // the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strTemp = ExcelCellBase.GetAddress(i + 7, datum, i + 7, balank);
                ws.Cells[strTemp].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes record i of each channel on row i+7: temperature guide and avg in columns datum
        /// and datum+1, humidity guide and avg in datum+2 and datum+3, matching the setting/measure
        /// headers. Records with bSet false leave their cells empty, and a missing key or null
        /// array skips that channel. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int balank;

            string strTemp = string.Empty;
            balank = datum;
            balank++;
            LogValue[] value = null;

            if (logValues.ContainsKey(TREND_ITEM_SETTEMP))
            {
                value = null;
                if (logValues.TryGetValue(TREND_ITEM_SETTEMP, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                strTemp = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strTemp, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                                strTemp = ExcelCellBase.GetAddress(i + 7, balank);
                                SetExcelText(ws, strTemp, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
            // Moves to column datum+2 so humidity lands under its own header pair.
            balank++;

            if (logValues.ContainsKey(TREND_ITEM_SETHUMI))
            {
                value = null;
                if (logValues.TryGetValue(TREND_ITEM_SETHUMI, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                strTemp = ExcelCellBase.GetAddress(i + 7, balank);
                                SetExcelText(ws, strTemp, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].guide);
                                strTemp = ExcelCellBase.GetAddress(i + 7, balank + 1);
                                SetExcelText(ws, strTemp, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, value[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the two channel names in the same order GetTrendDataItemAddress maps indexes to
        /// keys. Returns -1 for null items, otherwise 2.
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
        /// Index 0 gives the temperature key and 1 the humidity key; any other index gives
        /// ushort.MaxValue, which matches neither key.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort uItemAddress = ushort.MaxValue;
            if (index == 0) uItemAddress = TREND_ITEM_SETTEMP;
            else if (index == 1) uItemAddress = TREND_ITEM_SETHUMI;
            return uItemAddress;
        }

        /// <summary>
        /// Always returns -1. GetPollingData and CheckRecvData likewise always return null and
        /// false, so this class supplies no polling frames and reports false for every received
        /// packet.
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
        /// Width used by PrintLogData for the name row; it equals the two 100-wide channel columns
        /// side by side.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 200;
        }

        /// <summary>
        /// Draws the printed report for one controller starting at topOffset 70. A 30-high name row
        /// spans the full 200 width. A 20-high row places temperature at x 0–100 and humidity at
        /// 100–200 relative to leftOffset, and another 20-high row holds four 50-wide
        /// setting/measure labels. Record rows start below these, at topOffset 110.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int usePageWidth = GetPrintPageWidth();

            // 제어기이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, usePageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            bool isDouble = true;

            PrintLogDataItem(g, TREND_ITEM_SETTEMP, logValues, leftOffset, topOffset, isDouble, PageNo);
            // isDouble is true, so humidity starts 100 to the right, under its two header columns.
            leftOffset += isDouble ? 100 : 50;
            isDouble = true;

            PrintLogDataItem(g, TREND_ITEM_SETHUMI, logValues, leftOffset, topOffset, isDouble, PageNo);
        }

        /// <summary>
        /// Returns the detail view for this controller type with InitializeUI already called.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_UCTHCTHRV10(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Initial list item shown before any packet arrives; UpdateUIForControllerItem later
            // overwrites its current values and display flags.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "온도/습도", " -0℃/ -0%", "AO1", "-0%", "AO2", "-0%", "AO3", "-0%", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting the item is left entirely to its InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from a packet. Bytes 42, 44 and 46 pick the mode for the second,
        /// third and fourth values: 0 hides that value and 1–6 choose its name. Each value is a
        /// 16-bit number sent high byte first, e.g. packet[155] = 0x01 and packet[156] = 0x2C give
        /// 300, shown as "300%".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short value = 0;
            ushort uValue = 0;

            string aoMode = string.Empty;

            if (packet[42] == 0) item.IsShowValue2 = false;
            else
            {
                item.IsShowValue2 = true;
                switch (packet[42])
                {
                    case 1: aoMode = Res2Str("temper"); break;
                    case 2: aoMode = Res2Str("humi"); break;
                    case 3: aoMode = Res2Str("cooling"); break;
                    case 4: aoMode = Res2Str("heating"); break;
                    case 5: aoMode = Res2Str("humidify"); break;
                    case 6: aoMode = "제습"; break;
                }
                item.Value2Name = aoMode;
                // The bytes are swapped into data so that BitConverter, which reads the low byte
                // first on a little-endian machine, treats packet[155] as the high byte.
                data[0] = packet[156];
                data[1] = packet[155];
                uValue = BitConverter.ToUInt16(data, 0);
                item.Value2Current = string.Format("{0}%", uValue);
            }

            if (packet[44] == 0) item.IsShowValue3 = false;
            else
            {
                item.IsShowValue3 = true;
                switch (packet[44])
                {
                    case 1: aoMode = Res2Str("temper"); break;
                    case 2: aoMode = Res2Str("humi"); break;
                    case 3: aoMode = Res2Str("cooling"); break;
                    case 4: aoMode = Res2Str("heating"); break;
                    case 5: aoMode = Res2Str("humidify"); break;
                    case 6: aoMode = "제습"; break;
                }
                item.Value3Name = aoMode;
                data[0] = packet[158];
                data[1] = packet[157];
                uValue = BitConverter.ToUInt16(data, 0);
                item.Value3Current = string.Format("{0}%", uValue);
            }

            if (packet[46] == 0) item.IsShowValue4 = false;
            else
            {
                item.IsShowValue4 = true;
                switch (packet[46])
                {
                    case 1: aoMode = Res2Str("temper"); break;
                    case 2: aoMode = Res2Str("humi"); break;
                    case 3: aoMode = Res2Str("cooling"); break;
                    case 4: aoMode = Res2Str("heating"); break;
                    case 5: aoMode = Res2Str("humidify"); break;
                    case 6: aoMode = "제습"; break;
                }
                item.Value4Name = aoMode;
                data[0] = packet[160];
                data[1] = packet[159];
                uValue = BitConverter.ToUInt16(data, 0);
                item.Value4Current = string.Format("{0}%", uValue);
            }

            // Temperature (bytes 153–154) and humidity (bytes 151–152) are signed and scaled by
            // 0.1. For example, 0xFF, 0x9C in bytes 153–154 is -100, shown as "-10.0℃/", and the
            // humidity text is appended after the slash.
            data[0] = packet[154];
            data[1] = packet[153];
            value = BitConverter.ToInt16(data, 0);
            item.Value1Current = string.Format("{0:F1}℃/", value * 0.1);
            data[0] = packet[152];
            data[1] = packet[151];
            value = BitConverter.ToInt16(data, 0);
            item.Value1Current += string.Format("{0:F1}%", value * 0.1);

            // Running and warning flags are copied from the controller's own state, not decoded
            // from this packet; receiving a packet marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan panels are updated by the shared BaseFPPProcess instance, with no
            // model-specific handling here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run/stop change through XProtocolManager on address 259 with bRun as the
            // new state, passing the run_handling text and the Run/Stop labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)259, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// The body is empty, so no clock is sent to this controller type.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }
    }
}
