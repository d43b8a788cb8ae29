/*
 * Implements the per-model protocol handling for a controller that reports temperature, humidity
 * and two differential pressures, working from raw status bytes and from the controller's
 * recent_data and loggingDataForStatus buffers. Status bytes become running, warning and alarm
 * states, and written register values become change-log text. The four measurements are published
 * under trend keys 265, 266, 267 and 300, and those keys tie together every output path:
 * accumulation, summaries, Excel templates, trend lists, printing and the daily report.
 * TrendDataLogging is called per sample and SummaryTrendData reads the totals and then clears
 * them. The daily Excel block is drawn by the layout routine first and then filled by the data
 * routine.
 */
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton, so one instance serves every controller of this model;
    /// per-controller state lives on the Controller object passed in.
    /// </summary>
    public class PT_RPCDDC201V251_DP : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null value from the unlocked check also sees
        /// a fully constructed instance.
        /// </summary>
        static volatile PT_RPCDDC201V251_DP _instance = null;
        static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check inside the lock stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static PT_RPCDDC201V251_DP Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_RPCDDC201V251_DP();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Builds the log line shown when a setting register is written. The switch picks a wording
        /// by address, and an address that no case lists returns an empty string. Numeric cases
        /// print the raw value followed by itemUnit, and enumerated cases map the value to a label.
        /// Comparisons use exact double equality, so a sentinel matches only when the value is
        /// exactly that number.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // Three-speed selector: values 0, 1 and 2 get labels. Any other value leaves
                // result empty, so the line ends with nothing after the colon.
                case 245:
                    if (value == 0) result = "저속";
                    else if (value == 1) result = "중속";
                    else if (value == 2) result = "고속";

                    result = string.Format("{0} 변경 : {1}", itemName, result);
                    break;
                // Plain numeric settings: for example an itemUnit of "℃" and a value of 24 give
                // the name, the "changed" text, then "24℃".
                case 200:
                case 216:
                case 217:
                case 229:
                case 230:
                case 231:
                case 232:
                case 240:
                case 241:
                case 242:
                case 243:
                case 249:
                case 250:
                case 272:
                case 273:
                case 284:
                case 285:
                case 286:
                case 291:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 246:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;
                // For these addresses a value of 0 means the setting is off, so the "unused" text
                // replaces the number. Any non-zero value is printed with its unit.
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                case 219:
                case 220:
                case 221:
                case 222:
                case 223:
                case 224:
                case 225:
                case 226:
                case 279:
                case 280:
                    if (value == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The value 251 is a special setting shown by a fixed label instead of a number;
                // every other value prints with its unit.
                case 244:
                    if (value == 251)
                    {
                        result = string.Format("{0} 변경 : 항상켜짐", itemName);
                    }
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Two-state settings: 0 shows a fixed label, and any non-zero value shows the
                // "used" text.
                case 247:
                case 270:
                case 293:
                case 297:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                case 292:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : "배기팬");
                    break;
                case 271:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "스텝" : Res2Str("proportion"));
                    break;
                // Five-way selector covering values 0 to 4. As with the speed case, any other
                // value leaves the label empty.
                case 275:
                case 276:
                    if (value == 0) result = Res2Str("unused");
                    else if (value == 1) result = "BFU자동";
                    else if (value == 2) result = "BFU수동";
                    else if (value == 3) result = Res2Str("damper");
                    else if (value == 4) result = "VAV";

                    result = string.Format("{0} 변경 : {1}", itemName, result);
                    break;
                case 277:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "정비례" : Res2Str("inverse_prop"));
                    break;
                case 278:
                    if (value == 0) result = "RACAV";
                    else if (value == 1) result = "소독배기";

                    result = string.Format("{0} 변경 : {1}", itemName, result);
                    break;
                // -25.1 is the value these registers hold when the setting is disabled, and it is
                // shown as "unused".
                case 260:
                case 261:
                    if (value == -25.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same idea with -0.1 as the disabled value.
                case 238:
                case 239:
                    if (value == -0.1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The disabled value depends on recent_data[95]: -51 when it is 0 and -510 when it
                // is 1, a factor of ten that matches the scaling switch on recent_data[95] in
                // TrendDataLogging. A value of -51 while recent_data[95] is 1 is printed as a
                // number.
                case 251:
                case 252:
                case 298:
                case 299:
                    if (value == -51 && controller.recent_data[95] == 0) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -510 && controller.recent_data[95] == 1) result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 287:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "통합경보" : "램프");
                    break;
                case 288:
                case 294:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 295:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "mmAq" : "Pa");
                    break;
                case 296:
                    result = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "해제" : "인터록");
                    break;
            }

            return result;
        }

        /// <summary>
        /// Turns the alarm bytes into numbered alarm entries and returns how many are active, or -1
        /// when items is null. Bytes 112, 111 and 114 are checked bit by bit, and each set bit adds
        /// a fixed key: 0-7, 8-14 and 15-19. For example, data[112] = 0x05 with the other bytes
        /// zero yields keys 0 and 2 and returns 2.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // The dictionary is cleared first because the keys are fixed per bit; calling Add
            // again with a key left from an earlier call would throw.
            items.Clear();

            ushort wp = 112;

            if ((data[wp] & 0x01) > 0)
                items.Add(0, "FAN 경보");
            if ((data[wp] & 0x02) > 0)
                items.Add(1, "냉방1경보");
            if ((data[wp] & 0x04) > 0)
                items.Add(2, "난방1경보");
            if ((data[wp] & 0x08) > 0)
                items.Add(3, "필터차압");
            if ((data[wp] & 0x10) > 0)
                items.Add(4, "누수경보");
            if ((data[wp] & 0x20) > 0)
                items.Add(5, Res2Str("temper_sensor_alarm"));
            if ((data[wp] & 0x40) > 0)
                items.Add(6, "습도센서경보");
            if ((data[wp] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_low_temper"));

            wp = 111;

            if ((data[wp] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[wp] & 0x02) > 0)
                items.Add(9, "저습경보");
            if ((data[wp] & 0x04) > 0)
                items.Add(10, "고습경보");
            if ((data[wp] & 0x08) > 0)
                items.Add(11, "저차압경보");
            if ((data[wp] & 0x10) > 0)
                items.Add(12, "고차압경보");
            if ((data[wp] & 0x20) > 0)
                items.Add(13, "BFU1경보");
            if ((data[wp] & 0x40) > 0)
                items.Add(14, "BFU2경보");

            // Only bits 0x01, 0x02, 0x04, 0x10 and 0x20 of this byte produce entries here.
            wp = 114;

            if ((data[wp] & 0x01) > 0)
                items.Add(15, "냉방2경보");
            if ((data[wp] & 0x02) > 0)
                items.Add(16, "히터2경보");
            if ((data[wp] & 0x04) > 0)
                items.Add(17, "배기팬경보");

            if ((data[wp] & 0x10) > 0)
                items.Add(18, "저차압2경보");
            if ((data[wp] & 0x20) > 0)
                items.Add(19, "고차압2경보");

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 110; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[110] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero bit in bytes 111 to 114 counts as a warning, so this answers whether any
        /// alarm is present without listing them.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[112] > 0 || data[111] > 0 || data[114] > 0 || data[113] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of four running max/min/sum/count accumulators in
        /// loggingDataForStatus, for slots 0 to 3. A slot is fed only while its enable flag in
        /// recent_data is 1; otherwise its count is reset to 0, which discards the partial period
        /// for that slot. When count is 0 the sample seeds max, min and sum instead of being
        /// compared with stale values. For example, samples 23.5, 24.0 and 23.5 leave max 24.0, min
        /// 23.5, sum 71.0 and count 3.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            double nValue;

            // recent_data[70] enables both slot 0 (recent_data[65]) and slot 1 (recent_data[66]),
            // and both are scaled by 0.1, so a raw value of 235 is logged as 23.5.
            if (controller.recent_data[70] == 1)
            {
                nValue = controller.recent_data[65] * 0.1;

                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = nValue;
                    controller.loggingDataForStatus[0].min = nValue;
                    controller.loggingDataForStatus[0].sum = nValue;
                }
                else
                {
                    if (nValue > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = nValue;
                    if (nValue < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = nValue;
                    controller.loggingDataForStatus[0].sum += nValue;
                }
                controller.loggingDataForStatus[0].count += 1;

                nValue = controller.recent_data[66] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = nValue;
                    controller.loggingDataForStatus[1].min = nValue;
                    controller.loggingDataForStatus[1].sum = nValue;
                }
                else
                {
                    if (nValue > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = nValue;
                    if (nValue < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = nValue;
                    controller.loggingDataForStatus[1].sum += nValue;
                }
                controller.loggingDataForStatus[1].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[0].count = 0;
                controller.loggingDataForStatus[1].count = 0;
            }

            // Slot 2 is fed from recent_data[67] while recent_data[47] is 1. When recent_data[95]
            // is 1 the raw value is used as is; otherwise it is scaled by 0.1.
            if (controller.recent_data[47] == 1)
            {
                if (controller.recent_data[95] == 1) nValue = controller.recent_data[67];
                else nValue = controller.recent_data[67] * 0.1;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = nValue;
                    controller.loggingDataForStatus[2].min = nValue;
                    controller.loggingDataForStatus[2].sum = nValue;
                }
                else
                {
                    if (nValue > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = nValue;
                    if (nValue < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = nValue;
                    controller.loggingDataForStatus[2].sum += nValue;
                }
                controller.loggingDataForStatus[2].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            // Slot 3 follows the same pattern, fed from recent_data[100] with recent_data[97] as
            // the enable flag and the same recent_data[95] scaling choice.
            if (controller.recent_data[97] == 1)
            {
                if (controller.recent_data[95] == 1) nValue = controller.recent_data[100];
                else nValue = controller.recent_data[100] * 0.1;

                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = nValue;
                    controller.loggingDataForStatus[3].min = nValue;
                    controller.loggingDataForStatus[3].sum = nValue;
                }
                else
                {
                    if (nValue > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = nValue;
                    if (nValue < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = nValue;
                    controller.loggingDataForStatus[3].sum += nValue;
                }
                controller.loggingDataForStatus[3].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulators into one trend item per slot that has at least one sample, so a
        /// disabled or empty slot adds no entry. Max, min and the average (sum / count) are each
        /// rounded to one decimal. For example, sum 71.0 over 3 samples gives 23.666…, which is
        /// stored as 23.7.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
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

                // The temperature item carries its current setpoint from recent_data[0] scaled by
                // 0.1. The final true marks that a setting value accompanies the item.
                items.AddTrendItem((ushort)265, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                // Humidity has no setpoint, so 0 is passed with the flag false.
                items.AddTrendItem((ushort)266, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // Both pressure items take their setpoint from recent_data[50], using the same
                // recent_data[95] scaling as their samples so that setting and measurement share
                // units.
                double setting = 0;
                if (controller.recent_data[95] == 1) setting = controller.recent_data[50];
                else setting = controller.recent_data[50] * 0.1;

                items.AddTrendItem((ushort)267, max, avg, min, setting, true);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                double setting = 0;
                if (controller.recent_data[95] == 1) setting = controller.recent_data[50];
                else setting = controller.recent_data[50] * 0.1;

                items.AddTrendItem((ushort)300, max, avg, min, setting, true);
            }
            // Clearing happens only after every slot has been read, and the new period start time
            // is stamped right after, so the next summary covers only samples logged from now on.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's block into the daily report. datum is the block's first column,
        /// and each block spans six columns. It advances by 6 only on success, so the next
        /// controller is placed to the right. Any exception returns false with datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRCUV251_DP_Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRCUV251_DP_Daily(worksheet, datum, log);

                datum += 6;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns, in the same order and with the same keys as the daily
        /// report. Temperature and the first pressure each have a setting column (true) and a
        /// measured column (false); humidity and the second pressure have a single column.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelTrendGroup group;
            ExcelTrenditems[] items = new ExcelTrenditems[4];

            items[0] = new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
             {
               new ExcelTrenditem(Res2Str("setting"), (ushort)265, true),
               new ExcelTrenditem(Res2Str("measure"), (ushort)265, false)
             });
            items[1] = new ExcelTrenditems(Res2Str("humi"), (ushort)266);
            items[2] = new ExcelTrenditems(Res2Str("dp"), new ExcelTrenditem[]
            {
               new ExcelTrenditem(Res2Str("setting"), (ushort)267, true),
               new ExcelTrenditem(Res2Str("measure"), (ushort)267, false)
            });
            items[3] = new ExcelTrenditems(Res2Str("dp2"), (ushort)300);

            group = new ExcelTrendGroup(groupName, items);

            return group;
        }

        /// <summary>
        /// Draws the fixed frame of a six-column block starting at column datum. Row 4 holds the
        /// merged controller name, row 5 the group titles and row 6 the setting/measure captions.
        /// Data rows start at 7 and run for DAILY_REPORT_TOTAL_RECORD_COUNT rows. In EPPlus
        /// GetAddress takes row first and column second, so datum is always the column argument.
        /// </summary>
        void ExcelBaseLayoutForRCUV251_DP_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int v;
            string addr = string.Empty;

            // 컨트롤러 이름을 출력한다.
            v = datum + 5;
            addr = ExcelCellBase.GetAddress(4, datum, 4, v);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, (float)10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            v = datum;
            v++;
            // Temperature title merged over columns datum and datum+1, above its setting and
            // measure captions.
            addr = ExcelCellBase.GetAddress(5, datum, 5, v);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // In these steps nColumn holds the row (5) and nRow holds the column: humidity goes in
            // datum+2 alone.
            int nColumn = 5;
            int nRow = v + 1;
            v = nRow;
            addr = ExcelCellBase.GetAddress(nColumn, nRow, 5, v);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            nColumn = 5;
            nRow = v + 1;
            v = nRow;
            // The v += 1 in the end-column argument makes the first pressure title span datum+3 to
            // datum+4.
            addr = ExcelCellBase.GetAddress(nColumn, nRow, 5, v += 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("dp"));

            nColumn = 5;
            nRow = v + 1;
            v = nRow;
            addr = ExcelCellBase.GetAddress(nColumn, nRow, 5, v);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("dp2"));

            //설정, 측정
            v = datum;
            // Row 6 captions, one per column from datum to datum+5, follow the order setting,
            // measure, measure, setting, measure, measure. They line up with the columns that
            // ExcelPrintDataForRCUV251_DP_Daily fills, and each column is set to width 6.63.
            addr = ExcelCellBase.GetAddress(6, v);
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));      // 설정
            ws.Column(v).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, v += 1);
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));      // 측정
            ws.Column(v).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, v += 1);
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));      // 측정
            ws.Column(v).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, v += 1);
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));      // 설정
            ws.Column(v).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, v += 1);
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));      // 측정
            ws.Column(v).Width = 6.63;

            addr = ExcelCellBase.GetAddress(6, v += 1);
            SetExcelText(ws, addr, (float)10, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));      // 측정
            ws.Column(v).Width = 6.63;

            // 영역 테두리 설정
            v = datum + 5;
            // Outer border around rows 4 to 6 + record count across the block's six columns,
            // passed as four corner cells.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),           // 전체 영역(표 왼쪽/상단 여백 고려해 왼쪽/상단 위치로 잡음)
                ExcelCellBase.GetAddress(4, v),
                ExcelCellBase.GetAddress(6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, datum),            // 전체 영역(표 오른쪽/하단 여백 고려해 오른쪽/하단 위치로 잡음)
                ExcelCellBase.GetAddress(6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, v),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);  // 실선

            // 선 추가
            v = datum + 5;            // 항목명
            addr = ExcelCellBase.GetAddress(5, datum, 5, v);
            ws.Cells[addr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            v = datum;
            v += 5;             // 설정, 측정
            addr = ExcelCellBase.GetAddress(6, datum, 6, v);
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted right edges on every column from the caption row down separate setting from
            // measure inside a group. The thin lines set next overwrite them on the group
            // boundaries.
            addr = ExcelCellBase.GetAddress(6, datum, 6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, v);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin right borders on columns datum+1, datum+2, datum+4 and datum+5, the last column
            // of each group, running from row 5 to the final data row.
            v = datum + 1;            // 온도
            addr = ExcelCellBase.GetAddress(5, v, 6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, v);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            v++;                                // 습도
            addr = ExcelCellBase.GetAddress(5, v, 6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, v);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            v += 2;             // 차압
            addr = ExcelCellBase.GetAddress(5, v, 6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, v);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            v++;                                // 차압2
            addr = ExcelCellBase.GetAddress(5, v, 6 + (int)DAILY_REPORT_TOTAL_RECORD_COUNT, v);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // The column number is stored as a char and converted back to int when passed, so it
            // still means column datum+5.
            char targetValue = Convert.ToChar(datum + 5);
            // 프로토콜 데이터별 경계선 추가
            for (int nPos = 0; nPos < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; nPos++)
            {
                // Dotted bottom borders on rows 7 up to the second-last data row separate records.
                // The last row's bottom edge comes from the outer border.
                addr = ExcelCellBase.GetAddress(nPos + 7, datum, nPos + 7, targetValue);
                ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills data rows 7 onward of the block drawn by the layout routine. Record nPos goes to
        /// row nPos + 7, and only entries with bSet are written, so records without data stay
        /// blank. A missing key or a null array skips that group, and a null worksheet or
        /// dictionary writes nothing.
        /// </summary>
        void ExcelPrintDataForRCUV251_DP_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int v;
            string cellNumber = string.Empty;

            // v tracks the column of the current group's measured value: datum+1 for temperature,
            // then datum+2, datum+3 and datum+5. Setting values (guide) go in the column before
            // it.
            v = datum;
            v++;            // 온도
            if (logValues.ContainsKey((ushort)265))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)265, out data))
                {
                    if (data != null)
                    {
                        for (int nPos = 0; nPos < (int)DAILY_REPORT_TOTAL_RECORD_COUNT; nPos++)
                        {
                            if (data[nPos].bSet)
                            {
                                cellNumber = ExcelCellBase.GetAddress(nPos + 7, datum);
                                SetExcelText(ws, cellNumber, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[nPos].guide);
                                cellNumber = ExcelCellBase.GetAddress(nPos + 7, v);
                                SetExcelText(ws, cellNumber, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[nPos].avg);
                            }
                        }
                    }
                }
            }

            v++;            // 습도
            if (logValues.ContainsKey((ushort)266))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)266, out data))
                {
                    if (data != null)
                    {
                        for (int nPos = 0; nPos < (int)DAILY_REPORT_TOTAL_RECORD_COUNT; nPos++)
                        {
                            if (data[nPos].bSet)
                            {
                                cellNumber = ExcelCellBase.GetAddress(nPos + 7, v);
                                SetExcelText(ws, cellNumber, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[nPos].avg);
                            }
                        }
                    }
                }
            }

            // The first pressure writes guide at v (datum+3) and avg at v + 1 (datum+4), which is
            // why the next step advances v by 2.
            v++;            // 차압
            if (logValues.ContainsKey((ushort)267))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)267, out data))
                {
                    if (data != null)
                    {
                        for (int nPos = 0; nPos < (int)DAILY_REPORT_TOTAL_RECORD_COUNT; nPos++)
                        {
                            if (data[nPos].bSet)
                            {
                                cellNumber = ExcelCellBase.GetAddress(nPos + 7, v);
                                SetExcelText(ws, cellNumber, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[nPos].guide);
                                cellNumber = ExcelCellBase.GetAddress(nPos + 7, v + 1);
                                SetExcelText(ws, cellNumber, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[nPos].avg);
                            }
                        }
                    }
                }
            }
            v += 2;            // 차압2
            if (logValues.ContainsKey((ushort)300))
            {
                LogValue[] data = null;
                if (logValues.TryGetValue((ushort)300, out data))
                {
                    if (data != null)
                    {
                        for (int nPos = 0; nPos < (int)DAILY_REPORT_TOTAL_RECORD_COUNT; nPos++)
                        {
                            if (data[nPos].bSet)
                            {
                                cellNumber = ExcelCellBase.GetAddress(nPos + 7, v);
                                SetExcelText(ws, cellNumber, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, data[nPos].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Item names are added in the same order as the indexes in GetTrendDataItemAddress, so a
        /// selected list position maps directly to its trend key. Returns 4, or -1 when the list is
        /// null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("dp"));
            items.Add(Res2Str("dp2"));

            return items.Count();
        }

        /// <summary>
        /// Maps indexes 0 to 3 to keys 265, 266, 267 and 300; any other index returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = (ushort)(0xffff);

            if (index == 0) address = 265;
            else if (index == 1) address = 266;
            else if (index == 2) address = 267;
            else if (index == 3) address = 300;

            return address;
        }

        /// <summary>
        /// Returns -1 and GetPollingData below returns null, so this class supplies no polling
        /// frames of its own.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        /// <summary>
        /// Always returns false whatever the packet holds.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        /// <summary>
        /// 300 equals the sum of the printed group widths 100 + 50 + 100 + 50 used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 300;
        }

        /// <summary>
        /// Prints one controller's column block starting at leftOffset. The name band is 30 high,
        /// followed by two 20-high header rows, so data starts at topOffset 140. Groups with a
        /// setting column are 100 wide and single-value groups 50 wide, and leftOffset is advanced
        /// by the same widths before each PrintLogDataItem call so headers and data line up.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int width = GetPrintPageWidth();

            // 컨트롤러 이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;

            // 첫번째 줄 - 항목
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("차압1", g, mNormalFont, leftOffset + 150, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp2"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;    // 두번째 줄 - 항목(설정, 측정)
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int nTop = topOffset;

            // The boolean tells PrintLogDataItem whether the group includes a setting column: true
            // for 265 and 267, false for 266 and 300.
            PrintLogDataItem(g, (ushort)265, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)266, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)267, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)300, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// InitializeUI is called before the view is returned, so callers receive a view that is
        /// ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_RPCDDC201V251_DP(controller, controller.Name);

            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Creates the summary tile with four label/placeholder pairs. The "-0" placeholders stay
        /// visible until UpdateUIForControllerItem writes real readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            //온도, 습도, DP, DP2
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "-0℃", Res2Str("humi"), "-0%", Res2Str("dp"), "-0mmAq", Res2Str("dp2"), "-0mmAq", 4, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Decodes four 16-bit signed readings from the packet. Each value is stored high byte
        /// first, so the bytes are swapped into tempByte before BitConverter reads them in
        /// little-endian order. For example, packet[133] = 0x00 and packet[134] = 0xEB give 235,
        /// shown as "23.5℃", and 0xFF, 0x9C give -100, shown as "-10.0℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tempByte = new byte[2];

            tempByte[0] = packet[134];
            tempByte[1] = packet[133];
            Int16 value = BitConverter.ToInt16(tempByte, 0);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            tempByte[0] = packet[136];
            tempByte[1] = packet[135];
            value = BitConverter.ToInt16(tempByte, 0);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            tempByte[0] = packet[138];
            tempByte[1] = packet[137];
            value = BitConverter.ToInt16(tempByte, 0);
            // packet[194] picks the pressure unit for both pressure values: 0 shows mmAq at 0.1
            // resolution, and any other value shows the raw integer in Pa.
            if (packet[194] == 0) item.Value3Current = string.Format("{0:F1}mmAq", value * 0.1);
            else item.Value3Current = string.Format("{0}Pa", value);

            tempByte[0] = packet[204];
            tempByte[1] = packet[203];
            value = BitConverter.ToInt16(tempByte, 0);
            if (packet[194] == 0) item.Value4Current = string.Format("{0:F1}mmAq", value * 0.1);
            else item.Value4Current = string.Format("{0}Pa", value);

            // packet[144] controls visibility of temperature and humidity together; packet[98] and
            // packet[198] control each pressure value separately.
            if (packet[144] == 1)
            {
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
            }

            if (packet[98] == 1)
            {
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if (packet[198] == 1)
            {
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning come from the controller's stored state rather than this packet.
            // IsConnected is set because a packet was received, which NoReplyForControllerItem
            // undoes through InitDataForNoReply.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_RPCDDC201V251001.Instance.UpdateFPP(panel, controller, packet);
        }

        #region 통신
        /// <summary>
        /// Sends the run/stop command through the shared protocol manager as a bit change on
        /// address 253 with bit argument 1. bRun selects the state, and "Run"/"Stop" are the texts
        /// passed for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)253, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // do nothing
        }

        #endregion
    }
}
