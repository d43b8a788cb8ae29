/*
 * Adapts one HVAC controller model to the shared protocol interface. It builds two Modbus read
 * requests, one for registers 200–299 and one for 300–383, and joins the two replies into the
 * controller's data buffer. It then reads alarm bits, the run bit and 0.1-scaled temperature and
 * humidity values out of that buffer by register address through CalAddress. The same readings
 * feed several outputs: trend accumulation and summary, the Excel daily sheet, the printed log and
 * the list item. Each output places them in its own column order, and not every output shows every
 * reading. Shared helpers such as Res2Str, AccumTrend, StatTrendData and SetExcelText are
 * inherited from BaseProcessProtocolData, and callers reach the class through the single instance
 * handed out by Instance().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    class PT_HVAC_MIDENIX_V102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created shared instance; volatile makes the write of the reference visible to
        /// other threads doing the unlocked first check in Instance().
        /// </summary>
        private static volatile PT_HVAC_MIDENIX_V102 _instance = null;
        /// <summary>
        /// Lock object guarding creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();
        public PT_HVAC_MIDENIX_V102() { }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_HVAC_MIDENIX_V102 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_HVAC_MIDENIX_V102();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Turns a changed register value into a localized log line of the form "item, changed text
        /// : value". It switches on the register address to pick how the value is shown. An address
        /// not listed, or a value a case does not handle, returns string.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address,
            double value)
        {
            string retString = string.Empty;
            switch (address)
            {
                case 248: // Occup HVAC 시작
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 256:
                case 257:
                case 258:
                case 294:
                case 295:
                case 296:
                case 300:
                case 301:
                case 302:
                case 303:
                case 304:
                case 306:
                case 307:
                case 373:
                    // For these registers zero is shown as the "unused" text. Any other value is
                    // printed with its unit, so value 5 with unit "%" gives "name changed : 5%".
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254: // Temperature
                case 255:
                    // Here -20.1 is the "unused" marker instead of zero. The test is an exact
                    // double comparison, so only a value that arrives as exactly -20.1 matches.
                    if (value == -20.1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 259: // Time
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                case 348:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 365:
                case 366:
                case 367:
                case 368:
                case 369:
                case 370:
                case 371:
                case 372:

                    // Plain time and value registers: the value and unit are always printed,
                    // including zero.
                    retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265: // Operating Mode
                    // Zero, 6 and 7 get named texts; any other value prints the number followed by
                    // the localized "step" text rather than itemUnit.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266: // 냉난방 
                    // Zero is unused and 1 is cooling; every other value, not just 2, reads as
                    // heating.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267: // 온도 제어 모듈
                    // Same pattern as 265, but the named values are 4 and 5 instead of 6 and 7.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268: // 가습 제어 모듈
                    // Unlike 265 and 267, the fallback prints only the "step" text without the
                    // numeric value.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 269: // 고단 저단 냉각진단
                case 270:
                case 351: // H/P
                case 352: // 자동모드/수동모드
                case 353:
                case 354:
                case 355:
                    // Only 0 and 1 are mapped; any other value leaves the result empty.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Values 0 to 8 each select a fixed label, with 5 to 8 written as literal OA,
                    // EA, RA and SA. A value of 9 or more returns an empty string.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) retString = string.Format("{0} {1} : OA", itemName, Res2Str("changed")); // OA
                    else if (value == 6) retString = string.Format("{0} {1} : EA", itemName, Res2Str("changed")); // EA
                    else if (value == 7) retString = string.Format("{0} {1} : RA", itemName, Res2Str("changed")); // RA
                    else if (value == 8) retString = string.Format("{0} {1} : SA", itemName, Res2Str("changed")); // SA
                    break;
                case 337: // 가습할 물 공급
                    // Zero shows the "wl" text and every non-zero value shows "dehumi".
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339: // Chilled Water, Heating Water, Steam
                case 340:
                case 341:
                    // Zero selects the sequential-switching text; any other value selects the
                    // integral-shift text.
                    if (value == 0) retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
            }

            return retString;
        }

        /// <summary>
        /// Rebuilds items from the alarm bits of registers 245 and 246 and returns how many are
        /// set. It returns -1 when items is null. Keys 0–29 are fixed per bit, so a consumer can
        /// rely on the same key always meaning the same alarm.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            // Clearing first is what lets the Add calls below run without duplicate-key exceptions
            // when the same dictionary is reused on every poll.
            items.Clear();

            // Alarm1
            int basePos = CalAddress.mGetConverterAddressPos(245);

            // In each register the byte at basePos + 1 is tested before the byte at basePos, which
            // is why the keys for basePos + 1 come first. For register 245, bits 0x04 and 0x08 of
            // basePos + 1 have no entry.
            if ((data[basePos + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[basePos + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[basePos + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[basePos + 1] & 0x20) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[basePos + 1] & 0x40) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[basePos + 1] & 0x80) > 0) items.Add(5, Res2Str("monitoring_humi"));

            if ((data[basePos + 0] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[basePos + 0] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[basePos + 0] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[basePos + 0] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[basePos + 0] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[basePos + 0] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[basePos + 0] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[basePos + 0] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Alarm2
            basePos = CalAddress.mGetConverterAddressPos(246);

            if ((data[basePos + 1] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[basePos + 1] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[basePos + 1] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[basePos + 1] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[basePos + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[basePos + 1] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[basePos + 1] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[basePos + 1] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            if ((data[basePos + 0] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            // This one alarm name is a fixed literal rather than a localized resource.
            if ((data[basePos + 0] & 0x02) > 0) items.Add(23, "COMP5");
            if ((data[basePos + 0] & 0x04) > 0) items.Add(24, Res2Str("oa_temper_sensor"));
            if ((data[basePos + 0] & 0x08) > 0) items.Add(25, Res2Str("oa_humi_sensor"));
            if ((data[basePos + 0] & 0x10) > 0) items.Add(26, Res2Str("ea_temper_sensor"));
            if ((data[basePos + 0] & 0x20) > 0) items.Add(27, Res2Str("ea_humi_sensor"));
            if ((data[basePos + 0] & 0x40) > 0) items.Add(28, Res2Str("mix_temp_sensor"));
            if ((data[basePos + 0] & 0x80) > 0) items.Add(29, Res2Str("mix_humi_sensor"));

            // The count equals the number of set bits that have an entry. With only bits 0x01 of
            // 245's basePos + 1 and 0x80 of 246's basePos set, it returns 2 with keys 0 and 29.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0x01 of the byte at basePos + 1 of register 244 is read; the other bits of
            // that register do not affect the result.
            int basePos = CalAddress.mGetConverterAddressPos(244);
            if ((data[basePos + 1] & 0x01) > 0) return true; // 가동 Bit

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Warning means any non-zero byte among the four from register 245's position. That is
            // broader than CheckWarningData, so a bit with no named entry there, such as 0x04 of
            // 245's basePos + 1, still reports a warning.
            int basePos = CalAddress.mGetConverterAddressPos(245);
            if (data[basePos] > 0 || data[basePos + 1] > 0
                || data[basePos + 2] > 0 || data[basePos + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// Adds the current readings to trend slots 0–11, skipping slot 3. recent_data is indexed
        /// by register address minus 200, for example 213 at 13 and 353 at 153, matching the
        /// addresses SummaryTrendData uses for the same slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 13, 0.1, 0); // 실내온도
            AccumTrend(controller, 14, 0.1, 1); // 실내습도
            AccumTrend(controller, 42, 0.1, 2); // 설정온도
            // Each sensor pair is accumulated only while its setting register is non-zero.
            // Otherwise both slots go through InitTrend on every pass, so a disabled sensor
            // contributes nothing to the summary.
            if (controller.recent_data[153] > 0) // 외기 Sensor 설정
            {
                AccumTrend(controller, 30, 0.1, 4); // OA 온도
                AccumTrend(controller, 31, 0.1, 5); // OA 습도
            }
            else
            {
                // Slots 4 and 5 receive InitTrend, not AccumTrend, while recent_data[153] is zero.
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if (controller.recent_data[154] > 0) // 배기 Sensor 설정
            {
                AccumTrend(controller, 32, 0.1, 6); // EA 온도
                AccumTrend(controller, 33, 0.1, 7); // EA 습도
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }

            if (controller.recent_data[155] > 0) // 혼합 Sensor 설정
            {
                AccumTrend(controller, 34, 0.1, 8); // MIX 온도
                AccumTrend(controller, 35, 0.1, 9); // MIX 습도
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
            if (controller.recent_data[151] > 0) // 감시 Sensor 설정
            {
                AccumTrend(controller, 20, 0.1, 10); // 감시 온도
                AccumTrend(controller, 21, 0.1, 11); // 감시 습도
            }
            else
            {
                InitTrend(controller, 10);
                InitTrend(controller, 11);
            }
        }

        /// <summary>
        /// Turns the accumulated trend slots into a TrendLogItems summary, then starts a new
        /// logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            // Only the first item is given the current set temperature (register 242), scaled by
            // 0.1 (for example 235 gives 23.5), as its setting value.
            StatTrendData(controller, logItems, 213, 0, 1, (controller.recent_data[42] * 0.1)); // 실내온도
            // Slot 3 is never used here or in TrendDataLogging, so the slot numbers 4–11 below are
            // one higher than their positions in GetTrendDataItemAddress.
            StatTrendData(controller, logItems, 214, 1);
            // The set temperature and the sensor values below pass false and a zero setting,
            // unlike the room temperature and humidity entries above.
            StatTrendData(controller, logItems, 242, 2, 1, 0.0, false);

            StatTrendData(controller, logItems, 230, 4, 1, 0, false);
            StatTrendData(controller, logItems, 231, 5, 1, 0, false);
            StatTrendData(controller, logItems, 232, 6, 1, 0, false);
            StatTrendData(controller, logItems, 233, 7, 1, 0, false);
            StatTrendData(controller, logItems, 234, 8, 1, 0, false);
            StatTrendData(controller, logItems, 235, 9, 1, 0, false);
            StatTrendData(controller, logItems, 220, 10, 1, 0, false);
            StatTrendData(controller, logItems, 221, 11, 1, 0, false);

            // Buffer clearing and the timestamp reset must come after all StatTrendData calls, or
            // the statistics would be computed from an emptied buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Lays out and fills one daily block starting at column datum. datum advances by 14 only
        /// on success, so after a failure the next controller starts at the same column.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // The layout is drawn before the data so that data values land inside the bordered
                // block; an exception in either call returns false.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 14 matches the block width the layout merges, from datum to datum + 13.
                datum = datum + 14;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the chart or table groups for the trend export. Temperature is a two-entry
        /// group holding setting register 242 and measured register 213. The others are single
        /// registers with horizontalWidth 10. Humidity 214 here has only a measured entry.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup excelGroup = new Common.ExcelDraw.ExcelTrendGroup
            (
                controller.Name,
                new Common.ExcelDraw.ExcelTrenditems[]
                {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 242),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213)
                    }),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), 214) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 220) { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 221) { horizontalWidth = 10 }
                }
            );
            return excelGroup;
        }

        /// <summary>
        /// Draws the header and borders of one 14-column block (datum to datum + 13) for a daily
        /// report. Row 4 holds the controller name, row 5 holds the group titles and row 6 the
        /// setting/measure subtitles. Data rows start at row 7. Nothing happens if the worksheet is
        /// null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int nTmp;
            string address = string.Empty;

            // The name header is merged across the whole 14-column block.
            nTmp = datum + 13;
            address = ExcelCellBase.GetAddress(4, datum, 4, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                true,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                controllerName);

            // Temperature group spans columns datum and datum + 1 in row 5 only, leaving row 6 for
            // its two subtitles.
            nTmp = datum;
            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            nTmp = nTmp + 1;
            // C# evaluates arguments left to right, so the start column is taken before ++nTmp
            // runs. With datum = 1 this merges columns 3–4 and leaves nTmp at 4.
            address = ExcelCellBase.GetAddress(5, nTmp, 5, ++nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("humi"));

            // Continuing datum = 1, this merges columns 5–6, so the three two-column groups occupy
            // columns 1–6.
            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 5, ++nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("current_set_temp"));

            nTmp = nTmp + 1;
            // From here each reading gets one column merged across rows 5 and 6, because it has no
            // setting/measure split. With datum = 1 they fill columns 7–14, ending exactly at
            // datum + 13.
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("oa_temper"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("oa_humi"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("ea_temper"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("ea_humi"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("mix_temp"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("mix_humi"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("monitoring_temper"));

            nTmp = nTmp + 1;
            address = ExcelCellBase.GetAddress(5, nTmp, 6, nTmp);
            ws.Cells[address].Merge = true;
            SetExcelText(
                ws,
                address,
                10.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("monitoring_humi"));

            // Subtitles and the 6.63 width are set only for the first four columns, the
            // temperature and humidity pairs. The set-temperature pair and the single-column
            // readings keep their existing width.
            nTmp = datum;

            address = ExcelCellBase.GetAddress(6, nTmp);
            SetExcelText(
                ws,
                address,
                9.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(nTmp).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++nTmp);
            SetExcelText(
                ws,
                address,
                9.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(nTmp).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++nTmp);
            SetExcelText(
                ws,
                address,
                9.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(nTmp).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++nTmp);
            SetExcelText(
                ws,
                address,
                9.0f,
                string.Empty,
                false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(nTmp).Width = 6.63;

            nTmp = datum + 13;
            // The outline runs from row 4 down to row 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT, so
            // the data rows are assumed to be rows 7 through that last row.
            SetBorderAround(
                ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, nTmp),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nTmp),
                ExcelBorderStyle.Thin);

            nTmp = datum + 13;
            address = ExcelCellBase.GetAddress(5, datum, 5, nTmp);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nTmp = datum;
            nTmp += 13;
            address = ExcelCellBase.GetAddress(6, datum, 6, nTmp);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            nTmp = datum + 1;
            // A dotted line between the setting and measure columns of the temperature pair, from
            // row 6 to the last data row.
            address = ExcelCellBase.GetAddress(6, nTmp, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nTmp);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            nTmp = datum + 2;
            // ++nTmp again takes effect after the start column is read, so this covers columns
            // datum + 2 and datum + 3 and leaves nTmp at datum + 3.
            address = ExcelCellBase.GetAddress(5, nTmp, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++nTmp);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // nTmp now steps by two from datum + 3, giving datum + 5, + 7, + 9, + 11 and then +
            // 13. Every other column thus gets thin side lines, separating the groups and single
            // columns.
            nTmp += 2;
            address = ExcelCellBase.GetAddress(5, nTmp, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nTmp);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nTmp += 2;
            address = ExcelCellBase.GetAddress(5, nTmp, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nTmp);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            nTmp += 2;
            address = ExcelCellBase.GetAddress(5, nTmp, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nTmp);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The last column, datum + 13, gets only a left line; its right side is drawn by the
            // outline above.
            nTmp += 2;
            address = ExcelCellBase.GetAddress(5, nTmp, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nTmp);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            nTmp = datum + 13;
            // Only count − 1 rows get a dotted bottom line, because the last data row's bottom is
            // the outline. With a count of 24 this dots rows 7–29 and leaves row 30 to the
            // outline.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, nTmp);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each logged register into the column that ExcelBaseLayoutForDaily reserved for
        /// it. It returns without writing when the worksheet or the log dictionary is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int nTmp;

            nTmp = datum;
            // The true flag is passed for the three two-column groups (213, 214, 242), and nTmp
            // steps by 2 after each. The single-column readings that follow pass false and step by
            // 1, ending at datum + 13.
            ExcelPrintLogValues(ws, logValues, 213, nTmp, true);
            nTmp += 2;
            ExcelPrintLogValues(ws, logValues, 214, nTmp, true);

            nTmp += 2;
            ExcelPrintLogValues(ws, logValues, 242, nTmp, true);
            nTmp += 2;
            ExcelPrintLogValues(ws, logValues, 230, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 231, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 232, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 233, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 234, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 235, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 220, nTmp, false);
            nTmp++;
            ExcelPrintLogValues(ws, logValues, 221, nTmp, false);
        }

        /// <summary>
        /// Fills items with the trend names in the order that GetTrendDataItemAddress maps indices
        /// 0–10, and returns 11. It returns -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("current_set_temp"));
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
        /// Maps a trend index 0–10 to its register address; any other index returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;
            switch (index)
            {
                case 0: address = 213; break; // 실내온도
                case 1: address = 214; break; // 실내습도
                case 2: address = 242; break; // 설정온도
                case 3: address = 230; break; // 외기온도
                case 4: address = 231; break; // 외기습도
                case 5: address = 232; break; // 배기온도
                case 6: address = 233; break; // 배기습도
                case 7: address = 234; break; // 혼합온도
                case 8: address = 235; break; // 혼합습도
                case 9: address = 220; break; // 감시온도
                case 10: address = 221; break; // 감시습도
            }

            return address;
        }

        /// <summary>
        /// Must match the number of indices GetPollingData answers, which are 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read request (function 3): slave id, function, start address,
        /// register count and CRC16 over the first six bytes. Index 0 reads 100 registers from 200
        /// and index 1 reads 84 from 300. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] data = new byte[8];

                data[0] = id;
                data[1] = 3;

                UInt16 address = 200;
                // BitConverter gives the low byte first on a little-endian machine, so taking [1]
                // then [0] sends the address high byte first: 200 is 0x00C8, giving bytes 0x00 and
                // 0xC8.
                byte[] converterAddress = BitConverter.GetBytes(address);
                data[2] = converterAddress[1];
                data[3] = converterAddress[0];

                UInt16 quantity = 100;
                byte[] converterQuantity = BitConverter.GetBytes(quantity);
                data[4] = converterQuantity[1];
                data[5] = converterQuantity[0];

                // The CRC is computed after bytes 0–5 are filled, because it covers exactly those
                // six bytes.
                UInt16 crc16 = CRC.GetCRC16(data, 6);
                byte[] byteCrc16 = BitConverter.GetBytes(crc16);
                data[6] = byteCrc16[1];
                data[7] = byteCrc16[0];
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];

                data[0] = id;
                data[1] = 3;

                // 300 is 0x012C and 84 is 0x0054, so this request carries 0x01 0x2C 0x00 0x54.
                UInt16 address = 300;
                byte[] converterAddress = BitConverter.GetBytes(address);
                data[2] = converterAddress[1];
                data[3] = converterAddress[0];

                UInt16 quantity = 84;
                byte[] converterQuantity = BitConverter.GetBytes(quantity);
                data[4] = converterQuantity[1];
                data[5] = converterQuantity[0];

                UInt16 crc16 = CRC.GetCRC16(data, 6);
                byte[] byteCrc16 = BitConverter.GetBytes(crc16);
                data[6] = byteCrc16[1];
                data[7] = byteCrc16[0];
                return data;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies into the controller buffer and returns true only after the
        /// second one is stored. A reply of unexpected length clears the buffer and returns false,
        /// so the sequence starts over.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 205 bytes is 3 header bytes, 100 registers × 2 bytes and 2 CRC bytes. Storing
                // from offset 0 with length 203 keeps the header and drops the CRC.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                // 173 is 3 + 84 × 2 + 2. Skipping the 3 header bytes makes this reply's data start
                // at buffer byte 203, just after the 200 data bytes of registers 200–299.
                if (length == 173)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 600 is the sum of the header cells in PrintLogData: two 100-wide pairs plus eight
        /// 50-wide columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Prints one controller's log page. The name row is at top 70 and two header rows follow,
        /// so values start at top 140. Columns are temperature and humidity at 100 wide each, split
        /// into setting and measure, then eight 50-wide measured readings. Register 242 is not
        /// printed.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont,
                leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont,
                leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont,
                leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont,
                leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont,
                leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont,
                leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont,
                leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont,
                leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont,
                leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont,
                leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont,
                leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont,
                leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont,
                leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont,
                leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // leftOffset is advanced locally after each item, so each PrintLogDataItem call starts
            // at the x its header cell used.
            PrintLogDataItem(g, 213, logValues, leftOffset,
                top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset,
                top, true, PageNo);
            leftOffset += 100;

            PrintLogDataItem(g, 230, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset,
                top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 221, logValues, leftOffset,
                top, false, PageNo);
        }

        /// <summary>
        /// The view is initialized before it is returned, so callers receive a ready view.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_HVAC_MIDENIX_V102(controller);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0" texts are placeholders shown until UpdateUIForControllerItem writes real
            // values from a packet.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a received packet. Temperatures and humidity are signed
        /// 16-bit values scaled by 0.1 and shown with one decimal, so 235 becomes "23.5℃" and -15
        /// becomes "-1.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Temper
            short data = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", data * 0.1);

            // Humi
            data = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", data * 0.1);

            // OA Temper
            data = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", data * 0.1);
            // OA, EA and mix temperatures are always formatted. Their visibility follows registers
            // 353, 354 and 355, read with the high bit ignored, and a zero there hides the value.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            // EA Temper
            data = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", data * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            // MIX Temper
            data = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", data * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // 가동
            item.IsRunning = controller.IsRunning;

            // 경보
            item.IsWarning = controller.IsWarning;

            // 연결
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan panel is drawn by the FPP_HVACDDC470_OPMode_V230 handler, using this
            // controller and packet.
            FPP_HVACDDC470_OPMode_V230.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 244 to ChangeBit; 244 is the same register whose 0x01 bit
            // CheckControllerIsRunning reads to report running.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
