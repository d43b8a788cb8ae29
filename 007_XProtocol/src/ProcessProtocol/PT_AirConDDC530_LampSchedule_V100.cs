/*
 * Builds the two read requests that poll one controller over a Modbus-style link (function 0x03
 * with a CRC16). It joins the two replies into the controller's buffer. It then reads the running,
 * warning and alarm bits and the temperature and humidity registers 211 and 212 from that buffer.
 * Registers 211 and 212 also drive the trend logging, the daily Excel sheet, the printed log and
 * the list-row text; each is shown as a setting and a measured value. One shared instance comes
 * from Instance(), and the class declares no fields except the two used to create it, so
 * per-controller data is read from and written to the Controller passed into each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Drawing;
using Newtonsoft.Json;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    public class PT_AirConDDC530_LampSchedule_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a thread which reads a non-null value outside the lock sees a
        /// fully built object, as the double-checked pattern below needs.
        /// </summary>
        private static volatile PT_AirConDDC530_LampSchedule_V100 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// The first null test skips the lock once the instance exists. The second test, inside the
        /// lock, stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static XProtocol.ProcessProtocol.PT_AirConDDC530_LampSchedule_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new XProtocol.ProcessProtocol.PT_AirConDDC530_LampSchedule_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a write of value to a register. The address chooses how the
        /// value is shown: as a raw number with its unit, or as a word looked up by Res2Str from a
        /// key. An address not listed in any case returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string message = string.Empty;

            switch (address)
            {
                // These addresses always show the raw number. For example, itemName "Set", value
                // 25 and unit "℃" give "Set <changed> : 25℃", where <changed> is the text Res2Str
                // returns for "changed".
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
                case 273:
                case 274:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 323:
                case 324:
                case 325:
                case 326:
                case 335:
                case 336:
                case 337:
                case 340:
                case 341:
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these addresses, 0 is shown as the "unused" word with no unit, and any other
                // value as the number with its unit.
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 284:
                case 285:
                case 286:
                    // The test is an exact double comparison, so only a value of exactly 0 takes
                    // the "unused" branch.
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Codes 0–4 map to unused, step1, step2, proportion and a fixed "Stand-by" text
                // that is not looked up. Any other value, including a fraction such as 1.5, gives
                // "unknown".
                case 266:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else if (value == 4) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "Stand-by");
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 267:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step3"));
                    else if (value == 4) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step4"));
                    else if (value == 5) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 268:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 269:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2"));
                    else if (value == 3) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 270:
                case 328:
                case 329:
                case 330:
                case 342:
                case 343:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 271:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                // Codes 0–4 select a fixed voltage text. Any other value returns only the "unused"
                // word, with no item name or "changed" prefix.
                case 272:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else if (value == 3) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                    else if (value == 4) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                    else message = Res2Str("unused");
                    break;

                // Here -401 is the value shown as "unused"; every other value, 0 included, is
                // shown as a number.
                case 290:
                case 291:
                    if (value == -401)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For this pair -1 means "unused", so 0 is printed as a normal value.
                case 292:
                case 293:
                    if (value == -1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Codes 0–7 select one operating mode word each. Codes outside that range give
                // "unknown".
                case 319:
                case 320:
                case 321:
                case 322:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 2) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if (value == 3) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 4) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else if (value == 5) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("airblow"));
                    else if (value == 6) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 7) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 334:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 338:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("single"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dual"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 339:
                    if (value == 0) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 1) message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else message = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
            }
            return message;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were found. A null
        /// dictionary returns -1 and reads nothing.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first because the keys below are fixed per bit and Dictionary.Add throws on
            // a key that already exists, so a second call without clearing would fail.
            items.Clear();

            // Byte position of register 245 inside the buffered reply. The two bytes at byte0 and
            // byte0+1 are read as the register's two halves.
            int byte0 = CalAddress.mGetConverterAddressPos(245);

            // The byte at byte0+1 gives keys 0–7, one per bit. For example, a value of 0x05 sets
            // bits 0 and 2 and adds keys 0 and 2 only.
            if ((data[byte0 + 1] & 0x01) > 0) items.Add(0, Res2Str("fan1"));          // 0 
            if ((data[byte0 + 1] & 0x02) > 0) items.Add(1, Res2Str("fan2"));          // 1 
            if ((data[byte0 + 1] & 0x04) > 0) items.Add(2, Res2Str("comp1"));          // 2 
            if ((data[byte0 + 1] & 0x08) > 0) items.Add(3, Res2Str("comp2"));          // 3 
            if ((data[byte0 + 1] & 0x10) > 0) items.Add(4, Res2Str("temper_sensor"));          // 4 
            if ((data[byte0 + 1] & 0x20) > 0) items.Add(5, Res2Str("humi_sensor"));          // 5 
            if ((data[byte0 + 1] & 0x40) > 0) items.Add(6, Res2Str("filter_dp"));          // 6 
            if ((data[byte0 + 1] & 0x80) > 0) items.Add(7, Res2Str("wl"));          // 7 

            // Only bits 0–3 of the byte at byte0 are used, for keys 8–11; its upper four bits are
            // not checked.
            if ((data[byte0] & 0x01) > 0) items.Add(8, Res2Str("low_temper"));          // 0 
            if ((data[byte0] & 0x02) > 0) items.Add(9, Res2Str("high_temper"));          // 1 
            if ((data[byte0] & 0x04) > 0) items.Add(10, Res2Str("low_humi"));          // 2 
            if ((data[byte0] & 0x08) > 0) items.Add(11, Res2Str("high_humi"));          // 3 


            // Register 246 continues the numbering: bits of byte0+1 give keys 12–19 and bits 0–2
            // of byte0 give keys 20–22, so at most 23 entries are possible.
            byte0 = CalAddress.mGetConverterAddressPos(246);

            if ((data[byte0 + 1] & 0x01) > 0) items.Add(12, Res2Str("heater"));          // 0 
            if ((data[byte0 + 1] & 0x02) > 0) items.Add(13, Res2Str("current_sensor"));          // 1 
            if ((data[byte0 + 1] & 0x04) > 0) items.Add(14, Res2Str("drain_check_3"));          // 2 
            if ((data[byte0 + 1] & 0x08) > 0) items.Add(15, Res2Str("humidifier_overcurrent"));          // 3 
            if ((data[byte0 + 1] & 0x10) > 0) items.Add(16, Res2Str("water_supply"));          // 4 
            if ((data[byte0 + 1] & 0x20) > 0) items.Add(17, Res2Str("water_level_meter_check"));          // 5 
            if ((data[byte0 + 1] & 0x40) > 0) items.Add(18, Res2Str("water_shortage"));          // 6 
            if ((data[byte0 + 1] & 0x80) > 0) items.Add(19, Res2Str("ai1_sensor"));          // 7 
            if ((data[byte0] & 0x01) > 0) items.Add(20, Res2Str("ai2_sensor"));          // 0 
            if ((data[byte0] & 0x02) > 0) items.Add(21, Res2Str("ai3_sensor"));          // 1 
            if ((data[byte0] & 0x04) > 0) items.Add(22, Res2Str("ai4_sensor"));          // 2 
            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of the byte at position+1 of register 249 is set. RunControl
        /// writes through that same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int byte0 = CalAddress.mGetConverterAddressPos(249);

            if ((data[byte0 + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reads four bytes in a row starting at register 250's position and reports a warning if
        /// any of them is non-zero. It does not look at registers 245 and 246, which
        /// CheckWarningData decodes.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int byte0 = CalAddress.mGetConverterAddressPos(250);

            if (data[byte0] > 0 || data[byte0 + 1] > 0 || data[byte0 + 2] > 0 || data[byte0 + 3] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds the current samples to the trend buffers, scaled by 0.1. The last arguments 0 and 1
        /// are the same slots that SummaryTrendData reads for registers 211 and 212.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 11, 0.1, 0);
            AccumTrend(controller, 12, 0.1, 1);
        }

        /// <summary>
        /// Turns the buffered samples into one log entry each for register 211 (slot 0) and
        /// register 212 (slot 1). Each entry also gets the latest value at recent_data index 53 or
        /// 54, scaled by 0.1.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);
            StatTrendData(controller, logItems, 211, 0, 1, controller.recent_data[53] * 0.1, true);
            StatTrendData(controller, logItems, 212, 1, 1, controller.recent_data[54] * 0.1, true);
            // The buffer is cleared and the start time reset only after both items are summarized.
            // This makes the next TrendDataLogging calls begin a new period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return logItems;
        }

        /// <summary>
        /// Writes one controller's block into the daily sheet. datum is a column number: the block
        /// fills columns datum to datum+3 and rows 4 to 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // datum moves on by 4, the block width, only after both steps succeed. This lets
                // the next controller's block start in the column to the right.
                datum += 4;
            }
            catch
            {
                // An exception in either step leaves datum unchanged and returns false, so the
                // caller can write the next block in the same columns.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the trend chart as two groups, temperature (211) and humidity (212). Each
        /// group has a setting series (flag true) and a measured series (flag false) for the same
        /// register.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            ExcelDraw.ExcelTrenditems[] trendItems = new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 211, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 211, false) }),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] {
                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 212, true),
                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 212, false) })
            };
            ExcelDraw.ExcelTrendGroup trendGroup = new ExcelDraw.ExcelTrendGroup(title, trendItems);
            return trendGroup;
        }

        /// <summary>
        /// Draws the header and borders for one block. ExcelCellBase.GetAddress takes row before
        /// column, so the local named row always holds a column number here.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int row;
            string cs = string.Empty;

            // The controller name is merged across row 4, columns datum to datum+3. For datum 10
            // that is the cells of row 4 from column 10 to column 13.
            row = datum + 3;
            cs = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cs].Merge = true;
            SetExcelText(ws, cs, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // Row 5, columns datum and datum+1, is merged as the temperature heading.
            cs = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cs].Merge = true;
            SetExcelText(ws, cs, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            row = datum + 1;
            row++;
            // Arguments are read left to right, so with row = datum+2 this merges row 5 from
            // column datum+2 to datum+3 and leaves row at datum+3.
            cs = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[cs].Merge = true;
            SetExcelText(ws, cs, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            row = datum;
            // Row 6 gets setting, measure, setting and measure in columns datum to datum+3, and
            // each of those columns is set to width 6.63.
            cs = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cs, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            cs = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cs, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            cs = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cs, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            cs = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, cs, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 3;
            // Draws a thin frame around the whole block, from row 4 down to the last data row in
            // columns datum to datum+3.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 3;
            cs = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cs].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cs].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 3;
            cs = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cs].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted lines on the left of columns datum+1 and datum+3, from row 6 to the last data
            // row, split each setting column from its measure column.
            row = datum + 1;
            cs = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cs].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row += 2;
            cs = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cs].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // A thin line on the left of column datum+2, from row 5 down, separates the
            // temperature half from the humidity half.
            row = datum + 2;
            cs = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cs].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 3;
            // Dotted bottoms go on data rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT+5. The last data
            // row is left to the thin frame drawn above.
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                cs = ExcelCellBase.GetAddress(index + 7, datum, index + 7, row);
                ws.Cells[cs].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes logged values for registers 211 and 212. A null sheet or null log writes nothing,
        /// and ExcelPrintData still reports success for it.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int row;
            string address = string.Empty;

            row = datum;
            // Passes column datum, then the row++ calls move row to datum+2 for humidity. These
            // are the first columns of the temperature and humidity pairs in the layout.
            ExcelPrintLogValues(ws, logValues, 211, row++, true);

            row++;
            ExcelPrintLogValues(ws, logValues, 212, row++, true);
        }

        /// <summary>
        /// Fills items with the two trend names in the same order that GetTrendDataItemAddress maps
        /// to 211 and 212. A null list returns -1.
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
        /// Index 0 maps to 211 and index 1 to 212. Any other index returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (index == 0) address = 211;
            else if (index == 1) address = 212;
            return address;
        }

        /// <summary>
        /// Must match the indices GetPollingData answers (0 and 1). A larger count would make it
        /// return null.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function 0x03, start register (2 bytes), register
        /// count (2 bytes), then CRC (2 bytes). An index other than 0 or 1 returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort msgCRC;
            byte[] msgCRCBytes = null;

            if (index == 0) //200 ~ 299
            {
                byte[] pollMsg = new byte[8]{
                            id ,   //ID
                            0x03 , //function
                            0x00 ,
                            0xC8 ,    //200
                            0x00 ,
                            0x64 ,    //100
                            0x00, 0x00};

                // The initializer values are written again from numbers. On a little-endian
                // machine, BitConverter puts the low byte at [0], so writing [1] then [0] stores
                // 200 as 0x00, 0xC8, high byte first.
                msgCRC = 200;
                msgCRCBytes = BitConverter.GetBytes(msgCRC);
                pollMsg[2] = msgCRCBytes[1];
                pollMsg[3] = msgCRCBytes[0];

                msgCRC = 100;
                msgCRCBytes = BitConverter.GetBytes(msgCRC);
                pollMsg[4] = msgCRCBytes[1];
                pollMsg[5] = msgCRCBytes[0];

                // The CRC covers only the first six bytes. Its two bytes go into bytes 6 and 7 in
                // the same [1]-then-[0] order as the fields above.
                msgCRC = CRC.GetCRC16(pollMsg, 6);
                msgCRCBytes = BitConverter.GetBytes(msgCRC);
                pollMsg[6] = msgCRCBytes[1];
                pollMsg[7] = msgCRCBytes[0];

                return pollMsg;
            }
            else if (index == 1) //300 ~ 401
            {
                // Second request: start 300 (0x01, 0x2C) and count 102 (0x00, 0x66), so registers
                // 300 to 401 are read.
                byte[] pollMsg = new byte[8]{
                            id ,   //ID
                            0x03 , //function
                            0x01 ,
                            0x2C ,    //300
                            0x00 ,
                            0x66,
                            0x00, 0x00};

                msgCRC = 300;
                msgCRCBytes = BitConverter.GetBytes(msgCRC);
                pollMsg[2] = msgCRCBytes[1];
                pollMsg[3] = msgCRCBytes[0];

                msgCRC = 102;
                msgCRCBytes = BitConverter.GetBytes(msgCRC);
                pollMsg[4] = msgCRCBytes[1];
                pollMsg[5] = msgCRCBytes[0];

                msgCRC = CRC.GetCRC16(pollMsg, 6);
                msgCRCBytes = BitConverter.GetBytes(msgCRC);
                pollMsg[6] = msgCRCBytes[1];
                pollMsg[7] = msgCRCBytes[0];

                return pollMsg;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in order. The first must be 205 bytes (3 header bytes + 100
        /// registers × 2 + 2 CRC bytes) and the second 209 bytes (3 + 102 × 2 + 2). Returns true
        /// only when the second reply has been stored.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 with its two CRC bytes left off. Any
                // other length empties the buffer.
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
                // Once part of a reply is buffered, only a 209-byte reply is accepted. Any other
                // length empties the buffer, and the next poll starts again from the first reply.
                if (length == 209)
                {
                    // Offset 3 leaves out the second reply's header, so its register data follow
                    // straight after the first reply's data in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// Five 40-unit columns give a total width of 200.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int columnWidth = 40;
            int width = 0;

            width += columnWidth * 5;

            return width;
        }

        /// <summary>
        /// Draws a 30-unit name row at y 70, a 20-unit group row and a 20-unit column row, then the
        /// data from y 140. Temperature takes the left half (100 wide) and humidity the right half.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;

            int PrintPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PrintPageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, PrintPageWidth / 2, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + PrintPageWidth / 2, topOffset, PrintPageWidth / 2, 20, mSFAlignmentCenter);
            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, PrintPageWidth / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + PrintPageWidth / 4, topOffset, PrintPageWidth / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + PrintPageWidth / 2, topOffset, PrintPageWidth / 4, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + PrintPageWidth / 2 + PrintPageWidth / 4, topOffset, PrintPageWidth / 4, 20, mSFAlignmentCenter);

            topOffset += 20;

            int yPos = topOffset;

            // Both items get the same topOffset, so the two columns are printed side by side. Only
            // leftOffset differs, by half the page width.
            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, true, PageNo);

            leftOffset += PrintPageWidth / 2;
            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, true, PageNo);

            leftOffset += PrintPageWidth / 2;
        }

        /// <summary>
        /// Calls InitializeUI before returning, so the caller gets a view that is already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_AirConDDC530_LampSchedule_V100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// Builds the list row with temperature and humidity labels, each shown with "-".
        /// UpdateUIForControllerItem later fills in live values.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper"),
                "-",
                Res2Str("humi"),
                "-",
                "",
                "",
                "",
                "",
                2,
                false,
                false,
                false);
        }

        /// <summary>
        /// Used when the controller does not answer; the row resets itself without reading any
        /// packet.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Register values are signed 16-bit tenths. For example, a raw 235 shows as "23.5℃" and a
        /// raw -50 as "-5.0℃", and register 212 is shown with "%".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            Int16 value = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            // The running and warning flags are copied from the Controller, not read from this
            // packet. A call here marks the row as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// All floor-plan updates go through the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears a bit in register 249, the register that CheckControllerIsRunning reads.
        /// "Run" and "Stop" are the texts passed for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 249, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Do nothing
        }

    }
}
