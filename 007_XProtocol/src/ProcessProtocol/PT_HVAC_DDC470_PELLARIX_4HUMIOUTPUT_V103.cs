/*
 * Adapts one controller model to the program's protocol interface. GetPollingData builds two
 * Modbus FC03 read requests for registers 200–299 and 300–372. CheckRecvData accepts their replies
 * in that order and buffers them on the Controller. Other methods read the buffered bytes through
 * CalAddress to decide running and warning state, list alarm bits and fill the list item.
 * Registers 213, 214 and 230–235 are used in the same order and slots by trend logging, summaries,
 * the Excel daily report, the trend item lookup and printed pages, so a change to one of these
 * lists has to be made in all of them. Fonts, cell colours, the daily row count and the trend
 * helpers come from BaseProcessProtocolData.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol {
    class PT_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103 : BaseProcessProtocolData, IProcessProtocolData {
        /// <summary>
        /// Shared instance. It is volatile so that a thread which sees it as non-null outside the
        /// lock also sees a fully constructed object.
        /// </summary>
        private static volatile PT_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists, and the
        /// inner test stops a second thread that was waiting on the lock from building another
        /// instance.
        /// </summary>
        public static PT_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103 Instance() {
            if (_instance == null) {
                lock (syncRoot) {
                    if (_instance == null)
                        _instance = new PT_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a value written to one register, in the form "name changed :
        /// text". Res2Str supplies the localized words. An address that has no case, or a value
        /// that a case does not handle, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value) {
            string result = string.Empty;

            switch (address) {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                    // For these registers zero means the function is off. For example, address 248
                    // with value 25 and unit "℃" gives "name changed : 25℃", while value 0 gives
                    // "name changed : " followed by the unused text.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // Here the off marker is exactly -20.1 rather than 0. Any other value, zero
                    // included, is printed with its unit.
                    if (value == -20.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same pattern as above, with -0.1 as the off marker.
                    if (value == -0.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings. The value and unit are always printed, with no special
                // code for off.
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 306:
                case 307:
                case 312:
                case 313:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 347:
                case 348:
                case 349:
                case 350:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // A mode code: 0 is unused, 5 is direct proportional and 6 is inverse
                // proportional. Any other value is shown as a step count, so 3 prints "3" followed
                // by the step text.
                case 265:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 have their own text. Every other value, such as 2 or 7, is reported
                // as heating.
                case 266:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same layout as register 265, but here the proportional codes are 6 and 7, so a
                // value of 5 is shown as a step count.
                case 267:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Same codes as register 265, but the final branch prints only the step text,
                // without the number.
                case 268:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Function selection for these four registers, with codes 0 to 11. Codes 5 to 11
                // print fixed English abbreviations instead of resource strings. A value above 11
                // leaves the result empty.
                case 327:
                case 328:
                case 329:
                case 330:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        result = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        result = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        result = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        result = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10)
                        result = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11)
                        result = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;
                // Two-state setting: zero selects the first text and any non-zero value selects
                // the dehumidify text.
                case 339:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Two-state choice of switching method: zero or any non-zero value.
                case 341:
                case 342:
                case 343:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // On/off flags. Only 0 and 1 produce text; any other value leaves the result
                // empty.
                case 269:
                case 355:
                case 356:
                case 357:
                case 364:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            // Callers get string.Empty for addresses with no case, so they can tell when no log
            // line was made.
            return result;
        }

        /// <summary>
        /// Fills items with every active alarm bit from registers 245 and 246 and returns how many
        /// it found. Each key is a fixed alarm number from 0 to 28, and the value is its localized
        /// name. A null dictionary returns -1 without reading data. The dictionary is cleared first
        /// because Add throws on a key that is already present, so refilling the same dictionary
        /// would fail without the Clear.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items) {
            if (items == null)
                return -1;

            items.Clear();

            // byte[1],byte[0]
            int index = CalAddress.mGetConverterAddressPos(245);
            // index is the byte offset of register 245 in the buffer. The second byte is tested
            // first: its bits 0x01 and 0x02 map to alarms 0–1 and its top four bits to alarms 2–5.
            // Bits 0x04 and 0x08 of that byte are not mapped.
            if ((data[index + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[index + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[index + 1] & 0x10) > 0)
                items.Add(2, Res2Str("ai1_sensor"));
            if ((data[index + 1] & 0x20) > 0)
                items.Add(3, Res2Str("ai2_sensor"));
            if ((data[index + 1] & 0x40) > 0)
                items.Add(4, Res2Str("ai3_sensor"));
            if ((data[index + 1] & 0x80) > 0)
                items.Add(5, Res2Str("ai4_sensor"));
            // All eight bits of the first byte of register 245 map in order to alarms 6–13.
            if ((data[index] & 0x01) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[index] & 0x02) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[index] & 0x04) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[index] & 0x08) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[index] & 0x10) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[index] & 0x20) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[index] & 0x40) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[index] & 0x80) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // byte[1],byte[0]
            index = CalAddress.mGetConverterAddressPos(246);
            // Register 246 gets the same split. All eight bits of its second byte map to alarms
            // 14–21.
            if ((data[index + 1] & 0x01) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[index + 1] & 0x02) > 0)
                items.Add(15, Res2Str("water_level_bar_sensor"));
            if ((data[index + 1] & 0x04) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[index + 1] & 0x08) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[index + 1] & 0x10) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[index + 1] & 0x20) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[index + 1] & 0x40) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[index + 1] & 0x80) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));
            // The first byte of register 246 maps to alarms 22–28. Bit 0x02 is skipped, so 0x04
            // becomes alarm 23.
            if ((data[index] & 0x01) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[index] & 0x04) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[index] & 0x08) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[index] & 0x10) > 0)
                items.Add(25, Res2Str("sa_temper_sensor"));
            if ((data[index] & 0x20) > 0)
                items.Add(26, Res2Str("sa_en_humi_sensor"));
            if ((data[index] & 0x40) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[index] & 0x80) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));

            // Example: if the second byte of register 245 is 0x03 and every other tested byte is
            // zero, only keys 0 and 1 are added and the method returns 2.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the second byte at register 244's offset. RunControl writes the
        /// same register and mask, so the two methods must change together.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data) {
            int index = CalAddress.mGetConverterAddressPos(244);
            if ((data[index + 1] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's offset is
        /// non-zero. Unlike CheckWarningData, this test counts every bit, including those with no
        /// alarm name.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data) {
            int index = CalAddress.mGetConverterAddressPos(245);
            if (data[index] > 0 || data[index + 1] > 0 || data[index + 2] > 0 || data[index + 3] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds the latest sample of each trend slot to its running totals. Slots 0 and 1 are
        /// always accumulated. Slots 2–7 come in pairs, and each pair is accumulated only while its
        /// recent_data flag (155, 156 or 157) is positive. Each recent_data index here is 200 below
        /// the address that SummaryTrendData reports for the same slot, for example 13 and 213 or
        /// 30 and 230. The 0.1 argument is the same tenths scale used for display.
        /// </summary>
        public void TrendDataLogging(Controller controller) {
            AccumTrend(controller, 13, 0.1, 0);
            AccumTrend(controller, 14, 0.1, 1);
            if (controller.recent_data[155] > 0) {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else {
                // When the pair's flag is zero or negative, its slots go through InitTrend
                // instead, so they get no new samples while the flag is off.
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            if (controller.recent_data[156] > 0) {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[157] > 0) {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
        }

        /// <summary>
        /// Closes the current logging period and returns its statistics. Each StatTrendData call
        /// pairs a register address with its trend slot. Only temperature and humidity pass a
        /// setpoint, taken from recent_data 59 and 60 and scaled by 0.1, with the true flag. The
        /// six outside, exhaust and mix slots pass 0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller) {
            TrendLogItems result = new TrendLogItems(controller);

            StatTrendData(controller, result, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, result, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, result, 230, 2, 1, 0, false);
            StatTrendData(controller, result, 231, 3, 1, 0, false);
            StatTrendData(controller, result, 232, 4, 1, 0, false);
            StatTrendData(controller, result, 233, 5, 1, 0, false);
            StatTrendData(controller, result, 234, 6, 1, 0, false);
            StatTrendData(controller, result, 235, 7, 1, 0, false);

            // Clearing comes after all eight statistics have been read from the buffer. Resetting
            // the start time opens the next period, so a second call made right after this one
            // summarizes an empty period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return result;
        }

        /// <summary>
        /// Writes one controller's block into the daily worksheet at column datum. The layout
        /// covers columns datum to datum+9, ten columns, so adding 12 leaves a two-column gap
        /// before the next controller. For example, blocks start at 1, then 13, then 25. If either
        /// step throws, the method returns false and datum is not advanced.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log) {
            try {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 12;
            }
            catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the chart series for the Excel export. Temperature and humidity each get a
        /// setting series (flag true) and a measured series (flag false) from the same register.
        /// The six outside, exhaust and mix groups each have one series with horizontalWidth 10.
        /// The addresses and their order match SummaryTrendData and the daily report.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller) {
            string controllerName = controller.Name;
            ExcelDraw.ExcelTrendGroup result;

            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[8];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
            });
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] {
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
            });
            items[2] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 };
            items[3] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 };
            items[4] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 };
            items[5] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 };
            items[6] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 };
            items[7] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 };

            result = new ExcelDraw.ExcelTrendGroup(controllerName, items);
            return result;
        }

        // Daily Report
        // datum : starting position of column
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName) {
            // Draws the header and borders of one daily block. Row 4 holds the controller name,
            // row 5 the group names and row 6 the setting and measure labels. Log rows run from 7
            // to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. A null worksheet draws nothing.
            if (ws == null)
                return;

            int colX;
            string strAddr = string.Empty;

            // 컨트롤러 명칭
            colX = datum + 9;
            // GetAddress takes from-row, from-column, to-row and to-column. With datum 2 the name
            // spans B4:K4, which is columns 2 to 11.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                true,
                ref excelFontColor,
                ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName
                );

            // 온도 명칭
            colX = datum;
            // Temperature covers two columns on row 5 only, because row 6 beneath it holds its
            // setting and measure labels.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 5, colX + 1);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("temper")
            );

            // 습도 명칭
            colX = datum + 2;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 5, colX + 1);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("humi")
            );

            // OA 온도 명칭
            colX = datum + 4;
            // Each outside, exhaust and mix value is a single measured column, so its name is
            // merged down through rows 5 and 6 and needs no label on row 6.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 6, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("oa_temper")
            );
            // OA 습도 명칭
            colX = datum + 5;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 6, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("oa_humi")
            );

            // EA 온도 명칭
            colX = datum + 6;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 6, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("ea_temper")
            );
            // EA 습도 명칭
            colX = datum + 7;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 6, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("ea_humi")
            );

            // Mix 온도 명칭
            colX = datum + 8;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 6, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("mix_temp")
            );
            // Mix 습도 명칭
            colX = datum + 9;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX, 6, colX);
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr,
                10f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("mix_humi")
            );

            // 설정값, 계측값
            colX = datum;
            // Row 6 labels only the four columns under temperature and humidity. Only these four
            // columns get the 6.63 width.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(6, colX);
            SetExcelText(ws, strAddr,
                9f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting")
            );
            ws.Column(colX).Width = 6.63;
            // The pre-increment moves to the next column before the address is built, so the four
            // labels land in datum through datum+3.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++colX);
            SetExcelText(ws, strAddr,
                9f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure")
            );
            ws.Column(colX).Width = 6.63;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++colX);
            SetExcelText(ws, strAddr,
                9f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting")
            );
            ws.Column(colX).Width = 6.63;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++colX);
            SetExcelText(ws, strAddr,
                9f,
                string.Empty,
                false,
                ref excelFontColor,
                ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure")
            );
            ws.Column(colX).Width = 6.63;

            // 테두리 처리
            // 가장 바깥쪽
            colX = datum + 9;
            // The outer frame runs from the name row to the last log row across all ten columns.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, colX),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colX),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin
            );

            // 명칭
            colX = datum + 9;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, colX);
            ws.Cells[strAddr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 설정값 : 계측값
            colX = datum;
            colX += 9;
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, colX);
            ws.Cells[strAddr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 설정값 : 계측값 '|' 처리
            colX = datum + 1;
            // A dotted left edge on column datum+1 separates temperature setting from temperature
            // measure in every row below the labels.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(6, colX,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colX);
            ws.Cells[strAddr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // 온도, 습도 항목 테두리 처리
            colX = datum + 2;
            // The range covers both humidity columns, datum+2 and datum+3. After the pre-increment
            // colX is datum+3, so the later steps of 2 land on datum+5, datum+7 and datum+9.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5,
                colX, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++colX);
            ws.Cells[strAddr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // OA 온도, 습도 항목 테두리 처리
            colX += 2;
            // colX is now datum+5, the outside humidity column. Its thin left and right edges also
            // separate it from outside temperature and exhaust temperature.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colX);
            ws.Cells[strAddr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // EA 온도, 습도 항목 테두리 처리
            colX += 2;
            // colX is now datum+7, the exhaust humidity column, and gets the same treatment.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colX);
            ws.Cells[strAddr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Mix 온도, 습도 항목 테두리 처리
            colX += 2;
            // colX is now datum+9, the last column of the block.
            strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(5, colX,
                6 + DAILY_REPORT_TOTAL_RECORD_COUNT, colX);
            ws.Cells[strAddr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // 각 로그 데이터 구분선
            colX = datum + 9;
            // Draws dotted lines under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one
            // fewer than the number of log rows. The last row keeps the solid bottom from the
            // outer frame.
            for (int counter = 0; counter < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); counter++) {
                strAddr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + counter, datum,
                    7 + counter, colX);
                ws.Cells[strAddr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the log columns in the same order as the headers. rowY holds a column position
        /// here, starting at datum. A null worksheet or log dictionary writes nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues) {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rowY;
            string strAddr = string.Empty;

            // 라인 그래프를 위한 검측값
            rowY = datum;
            ExcelPrintLogValues(ws, logValues, 213, rowY, true);

            // Temperature and humidity pass true and fill two columns each, setting and measure,
            // so the position advances by 2. The other six fill one column each and advance by 1,
            // ending at datum+9.
            rowY += 2;
            ExcelPrintLogValues(ws, logValues, 214, rowY, true);

            rowY += 2;
            ExcelPrintLogValues(ws, logValues, 230, rowY, false);

            rowY++;
            ExcelPrintLogValues(ws, logValues, 231, rowY, false);

            rowY++;
            ExcelPrintLogValues(ws, logValues, 232, rowY, false);

            rowY++;
            ExcelPrintLogValues(ws, logValues, 233, rowY, false);

            rowY++;
            ExcelPrintLogValues(ws, logValues, 234, rowY, false);

            rowY++;
            ExcelPrintLogValues(ws, logValues, 235, rowY, false);
        }

        /// <summary>
        /// Returns the trend names shown to the user, which is always 10, or -1 for a null list.
        /// The list is cleared first. Only the first eight names have an address in
        /// GetTrendDataItemAddress, so the two monitoring entries resolve to 0xFFFF there.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items) {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its register using the same order as GetTrendDataItems.
        /// Indexes 8 and 9, negative indexes and anything above 7 return 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index) {
            UInt16 result = 0xFFFF;

            if (index == 0)
                result = 213;
            else if (index == 1)
                result = 214;
            else if (index == 2)
                result = 230;
            else if (index == 3)
                result = 231;
            else if (index == 4)
                result = 232;
            else if (index == 5)
                result = 233;
            else if (index == 6)
                result = 234;
            else if (index == 7)
                result = 235;

            return result;
        }

        /// <summary>
        /// The number of distinct requests per poll cycle. Callers pass 0 and 1 as index to
        /// GetPollingData.
        /// </summary>
        public int GetPollingDataCount() {
            // 화면 보고 있는 컨트롤러
            // 그 외 컨트롤러
            return 2;
        }
        //
        // FC 03 : read n word
        //
        // [FC03 보내기 명령어 포맷]
        // addres   : 수집기 id
        // function : 0x03
        // start address: 읽기 시작 주소
        // # of words : 읽을 갯수
        // cyclic redundancy check: 체크 코드
        //
        // [FC03 응답 패킷 포맷]
        // address			: 수집기 id
        // function 		: 0x03
        // payload byte count   : 데이터 스트림 갯수
        // 0~payload byte count : 데이터
        // cyclic redundancy check: 체크 코드
        //
        public byte[] GetPollingData(byte id, int index) {
            // Builds an 8-byte FC03 request: id, function 0x03, start register, register count and
            // CRC. Each 16-bit field is taken from BitConverter and written element [1] then
            // element [0]. On a little-endian host this puts the high byte first, so 200 goes out
            // as 0x00, 0xC8. Any index other than 0 or 1 returns null.
            UInt16 wVal;
            byte[] sizebyte = null;

            // 화면 보고 있는 컨트롤러
            if (index == 0) {
                byte[] pact = new byte[8];
                pact[0] = id;
                pact[1] = 0x03;

                // 등록번호
                wVal = 200;
                sizebyte = BitConverter.GetBytes(wVal);
                pact[2] = sizebyte[1];
                pact[3] = sizebyte[0];

                // 갯수
                wVal = 100;
                sizebyte = BitConverter.GetBytes(wVal);
                pact[4] = sizebyte[1];
                pact[5] = sizebyte[0];

                // crc
                wVal = CRC.GetCRC16(pact, 6);
                sizebyte = BitConverter.GetBytes(wVal);
                pact[6] = sizebyte[1];
                pact[7] = sizebyte[0];

                return pact;
            }
            // 모든 컨트롤러
            else if (index == 1) {
                byte[] pact = new byte[8];
                pact[0] = id;
                pact[1] = 0x03;

                // 등록번호
                wVal = 300;
                sizebyte = BitConverter.GetBytes(wVal);
                pact[2] = sizebyte[1];
                pact[3] = sizebyte[0];

                // 갯수
                wVal = 73;
                sizebyte = BitConverter.GetBytes(wVal);
                pact[4] = sizebyte[1];
                pact[5] = sizebyte[0];

                // crc
                wVal = CRC.GetCRC16(pact, 6);
                sizebyte = BitConverter.GetBytes(wVal);
                pact[6] = sizebyte[1];
                pact[7] = sizebyte[0];

                return pact;
            }
            else
                return null;
        }
        //
        // FC 03 : read n word
        //
        // [FC03 응답 패킷 포맷]
        // address			: 수집기 id
        // function 		: 0x03
        // payload byte count   : 데이터 스트림 갯수
        // 0~payload byte count : 데이터
        // cyclic redundancy check: 체크 코드
        public bool CheckRecvData(Controller controller, byte[] packet, int length) {
            // Puts the two poll replies together in the controller's buffer, in order. While the
            // buffer is empty, only a 205-byte reply is taken: it is stored from offset 0 with
            // length 203, leaving out its last two bytes. It returns false because the second part
            // is still missing.
            if (controller.DataBufferingCount == 0) {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else {
                // Once the first part is buffered, only a 151-byte reply is appended. It is stored
                // from offset 3, past its header, with length 148, and true signals that the set
                // is complete. Any other length, including a repeat of a 205-byte reply, clears
                // the buffer so the sequence starts again.
                if (length == 151) { // 144 + 7byte
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else {
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// Width used for the controller name row in PrintLogData. The group header cells add up to
        /// 500 of it: two at 100 and six at 50.
        /// </summary>
        public int GetPrintPageWidth() {
            return 600;
        }

        /// <summary>
        /// Prints one page of the log. The name row is at 70, group labels at 100, sub-labels at
        /// 120 and data from 140. leftOffset moves across the header cells, while nLeftOffset keeps
        /// the start so that the sub-label row and the data columns can begin again from the left
        /// margin.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo) {
            int nTopOffset = 70;
            int nLeftOffset = leftOffset;
            int nPageWidth = GetPrintPageWidth();

            // 컨트롤러 명칭
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nTopOffset, nPageWidth, 30, mSFAlignmentCenter);

            // 구분 명칭
            nTopOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nTopOffset, 100, 20, mSFAlignmentCenter);
            leftOffset += 100;
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset, nTopOffset, 100, 20, mSFAlignmentCenter);
            leftOffset += 100;
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;

            // 설정값, 계측값
            string strRes = Res2Str("setting");
            // The sub-label row restarts at the left margin and draws twelve cells, each 50 wide.
            leftOffset = nLeftOffset;
            nTopOffset += 20;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("setting"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;
            strRes = Res2Str("measure"); ;
            DrawTextWithRect(strRes, g, mTimeFont, leftOffset, nTopOffset, 50, 20, mSFAlignmentCenter);
            leftOffset += 50;

            // 항목들
            nTopOffset += 20;
            int nOrgTopOffset = nTopOffset;
            // Each column is drawn by PrintLogDataItem from its register's log values. Temperature
            // and humidity pass true and take 100 units, setting and measure; the rest take 50.
            // PageNo is passed on to select that page's records.
            PrintLogDataItem(g, 213, logValues, nLeftOffset, nTopOffset, true, PageNo);
            nLeftOffset += 100;
            PrintLogDataItem(g, 214, logValues, nLeftOffset, nTopOffset, true, PageNo);
            nLeftOffset += 100;
            PrintLogDataItem(g, 230, logValues, nLeftOffset, nTopOffset, false, PageNo);
            nLeftOffset += 50;
            PrintLogDataItem(g, 231, logValues, nLeftOffset, nTopOffset, false, PageNo);
            nLeftOffset += 50;
            PrintLogDataItem(g, 232, logValues, nLeftOffset, nTopOffset, false, PageNo);
            nLeftOffset += 50;
            PrintLogDataItem(g, 233, logValues, nLeftOffset, nTopOffset, false, PageNo);
            nLeftOffset += 50;
            PrintLogDataItem(g, 234, logValues, nLeftOffset, nTopOffset, false, PageNo);
            nLeftOffset += 50;
            PrintLogDataItem(g, 235, logValues, nLeftOffset, nTopOffset, false, PageNo);
            nLeftOffset += 50;
        }

        /// <summary>
        /// Creates this model's detail view for the controller and runs InitializeUI before
        /// returning it, so callers get a view that is ready to use.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller) {
            BaseDetailView result = null;

            result = new DV_HVAC_DDC470_PELLARIX_4HUMIOUTPUT_V103(controller);

            result.InitializeUI();
            return result;
        }

        /// <summary>
        /// Creates the list item with its labels and placeholder readings. The placeholder texts
        /// stay until UpdateUIForControllerItem replaces them with values from the first reply.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller) {
            return new XControls.ControllerItem(
                                controller.ConverterID,
                                controller.ID,
                                controller.Name,
                                Res2Str("temper_humi2"),
                                "-0℃ / -0%",
                                Res2Str("oa_temper"),
                                "-0℃",
                                Res2Str("sa_en_temper"),
                                "-0℃",
                                Res2Str("mix_temp"),
                                "-0℃",
                                4,
                                false,
                                false,
                                false);
        }

        /// <summary>
        /// When a poll gets no reply, the item resets its own displayed data.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller) {
            item.InitDataForNoReply();
        }

        //
        // FC 03 : read n word 에서 받은 패킷 처리
        //
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet) {
            // Fills the list item from a reply. Each reading is a signed 16-bit register in
            // tenths, shown with one decimal. For example, a raw 235 at register 213 shows
            // "23.5℃", and a raw -52 shows "-5.2℃".
            Int16 nVal;
            byte[] binVal = new byte[2];

            nVal = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", nVal * 0.1);
            nVal = CalAddress.mGetConverterAddrToInt16(packet, 214);
            // Humidity from register 214 is appended to the same text, giving for example "23.5℃ /
            // 45.0%".
            item.Value1Current += string.Format(" / {0:F1}%", nVal * 0.1);

            nVal = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", nVal * 0.1);
            // Registers 355–357 decide whether the outside, exhaust and mix values are shown. Zero
            // hides the value. The high bit is ignored when reading them.
            UInt16 uVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355);
            if (uVal == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            // The third value comes from register 232 and is shown or hidden by register 356.
            nVal = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", nVal * 0.1);
            uVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 356);
            if (uVal == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            // The fourth value comes from register 234 and is shown or hidden by register 357.
            nVal = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", nVal * 0.1);
            uVal = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 357);
            if (uVal == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning are copied from flags already stored on the controller, not
            // decoded from this packet. A packet arriving is what marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is passed to the shared instance of another class,
        /// FPP_HVACDDC470_V146, which gets the same panel, controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet) {
            FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun) {
            // Writes bit 0x1 of register 244, the same bit CheckControllerIsRunning reads, with
            // the run-handling text for the log.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 0x1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC clock as an FC16 write of six registers starting at 200: hour, minute,
        /// second, day, month, and the year minus 2000. If no packet is built, nothing is sent.
        /// Otherwise the packet is queued for this controller through XProtocolManager.
        /// </summary>
        public void SetClock(Controller controller) {
            DateTime dtNow = DateTime.Now;
            byte[] pact = GetFC16Packet(controller.ID, 200, new int[] { dtNow.Hour, dtNow.Minute, dtNow.Second, dtNow.Day, dtNow.Month, dtNow.Year - 2000 });
            if (pact == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, pact, pact.Length);
        }
    }
}
