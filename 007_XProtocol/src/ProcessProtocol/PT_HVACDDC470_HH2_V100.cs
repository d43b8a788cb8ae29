/*
 * Handles one controller model. It builds Modbus "read holding registers" requests for two
 * register blocks, 200–299 and 300–380, joins the two replies into the controller's buffer, and
 * reads registers from it: 244 for the run bit, 245 and 246 for alarm bits, and 213/214 and
 * 220–235 for values scaled by 0.1. The list item, trend accumulation and summaries, daily Excel
 * blocks and printed pages all use the same ten trend addresses in the same order. Setting changes
 * become readable log text per register. Run/stop and clock commands go through XProtocolManager.
 * All callers share one instance obtained from Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using Common;
using XControls;
using Util;
using System.Drawing;
using XProtocol.FPContainer;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton fields, so every controller of this model can share the
    /// single instance. Layout helpers, fonts, colours and Res2Str come from
    /// BaseProcessProtocolData.
    /// </summary>
    class PT_HVACDDC470_HH2_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton field
        /// <summary>
        /// volatile makes the write in Instance() visible to other threads before they skip the
        /// lock on the outer null check.
        /// </summary>
        private static volatile PT_HVACDDC470_HH2_V100 _instance = null;
        /// <summary>
        /// Lock object used only for the first creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking. The outer check avoids taking the lock once the instance exists.
        /// The inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_HVACDDC470_HH2_V100 Instance()
        {

            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_HH2_V100();
                }
            }

            return _instance;
        }

        #endregion

        #region getter

        /// <summary>
        /// Builds the log line for a setting change in the form "&lt;item&gt; &lt;changed&gt; :
        /// &lt;text&gt;". The address chooses how the new value is shown. Addresses not listed, and
        /// values that no branch of their case handles, return an empty string, so callers must
        /// handle "".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strControllingString = string.Empty;

            // Example: address 250 with value 0 gives "<item> <changed> : <unused>", while value
            // 12 with unit "%" gives "<item> <changed> : 12%".
            switch (address)
            {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 375:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these two registers the "unused" marker is -20.1 instead of 0, so a value of
                // 0 is shown as a real number here.
                case 254:
                case 255:
                    if (value == -20.1) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Here the "unused" marker is -0.1. A value of 0 still prints as "0" followed by
                // the unit.
                case 256:
                case 257:
                    if (value == -0.1) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no special values: the number followed by itemUnit.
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
                case 306:
                case 307:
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
                case 371:
                case 372:
                case 374:
                case 377:
                case 378:
                    strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // 0 means unused, 5 and 6 are the two proportional modes, and any other value is
                // shown as a step count (value followed by the "step" word, not itemUnit). For
                // example, 3 gives "<item> <changed> : 3<step>".
                case 265:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                case 266:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Same scheme as 265, but the proportional codes are shifted up by one to 6 and 7.
                case 267:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strControllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Proportional codes are 3 and 4. Every other nonzero value prints only the "step"
                // word, without the number.
                case 268:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Maps codes 0–11 to a function or air point label. Values of 12 and above match
                // no branch and leave the result empty.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) strControllingString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) strControllingString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) strControllingString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) strControllingString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) strControllingString = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 10) strControllingString = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if (value == 11) strControllingString = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;

                // Only 1 selects the "dehumi" text; every other value, including 0, is shown as
                // "damper".
                case 337:
                    if (value == 1) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper"));
                    break;

                case 339:
                case 340:
                case 341:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // Two-state flags. Values other than 0 and 1 return an empty string.
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // 0 selects the fixed sensor label and any other value selects "AI", the same
                // switch that UpdateUIForControllerItem reads from register 373.
                case 373:
                    if (value == 0) strControllingString = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else strControllingString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;

                // The meaning of the value depends on the mode cached in recent_data[66]. In mode
                // 1, steps run 1–4 with 5 and 6 proportional. In mode 2, steps run 1–5 with 6 and
                // 7 proportional. For any other mode, or any value outside these ranges, the
                // result stays empty.
                case 376:
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) strControllingString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) strControllingString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) strControllingString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) strControllingString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) strControllingString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) strControllingString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) strControllingString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) strControllingString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) strControllingString = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) strControllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            return strControllingString;
        }

        /// <summary>
        /// Fills items with one entry per active alarm bit, keyed by a fixed alarm number, and
        /// returns how many were added. It returns -1 when items is null. The dictionary is cleared
        /// first, and each key is added at most once per call, so Add cannot throw on duplicates.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // CalAddress maps a register number to its byte position in the buffered packet. Each
            // register is read as two bytes, addr and addr+1, tested bit by bit.
            int addr = CalAddress.mGetConverterAddressPos(245);
            if ((data[addr + 1] & 0b00000001) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[addr + 1] & 0b00000010) > 0) items.Add(1, Res2Str("ra_fan"));
            // Key 29 comes out of sequence: this bit was given the next unused number rather than
            // a slot between 1 and 2.
            if ((data[addr + 1] & 0b00001000) > 0) items.Add(29, Res2Str("humidifier2"));
            if ((data[addr + 1] & 0b00010000) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[addr + 1] & 0b00100000) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[addr + 1] & 0b01000000) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[addr + 1] & 0b10000000) > 0) items.Add(5, Res2Str("monitoring_humi"));
            // Bits of the other byte of register 245 give keys 6–13. No bit of either byte
            // produces key 14.
            if ((data[addr] & 0b00000001) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[addr] & 0b00000010) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[addr] & 0b00000100) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[addr] & 0b00001000) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[addr] & 0b00010000) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[addr] & 0b00100000) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[addr] & 0b01000000) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[addr] & 0b10000000) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Register 246 gives keys 15–28. Bit 0 of data[addr+1] and bit 1 of data[addr] are not
            // mapped to any item.
            addr = CalAddress.mGetConverterAddressPos(246);
            if ((data[addr + 1] & 0b00000010) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[addr + 1] & 0b00000100) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[addr + 1] & 0b00001000) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[addr + 1] & 0b00010000) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[addr + 1] & 0b00100000) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[addr + 1] & 0b01000000) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[addr + 1] & 0b10000000) > 0) items.Add(21, Res2Str("water_supply_alarm"));
            if ((data[addr] & 0b00000001) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((data[addr] & 0b00000100) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[addr] & 0b00001000) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[addr] & 0b00010000) > 0) items.Add(25, Res2Str("sa_temper_sensor"));
            if ((data[addr] & 0b00100000) > 0) items.Add(26, Res2Str("sa_en_humi_sensor"));
            if ((data[addr] & 0b01000000) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[addr] & 0b10000000) > 0) items.Add(28, Res2Str("mix_humi_sensor"));

            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of data[addr+1] in register 244. RunControl writes to the same
        /// register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(244);

            if ((data[addr + 1] & 0b00000001) > 0) return true;
            return false;
        }

        /// <summary>
        /// Reports a warning if any of four consecutive bytes from register 245's position is
        /// nonzero. This covers more than the two bytes CheckWarningData tests for 245, and it
        /// tests whole bytes, so it can return true while CheckWarningData lists no items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(245);

            if (data[addr] > 0 ||
                data[addr + 1] > 0 ||
                data[addr + 2] > 0 ||
                data[addr + 3] > 0) return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per trend slot from the cached register values. recent_data indexes
        /// match the addresses used in SummaryTrendData minus 200 (13 with 213, 30 with 230). Slots
        /// 0 and 1 are always fed. Each later pair is fed only while its enable flag is nonzero and
        /// is otherwise reset with InitTrend.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // When index 173 is set, slots 0 and 1 take indexes 20 and 21 instead of 13 and 14.
            // This is the same switch UpdateUIForControllerItem uses to choose between 220/221 and
            // 213/214.
            bool bMirrorMode = (controller.recent_data[173] > 0);

            if (bMirrorMode)
            {
                // Each raw value is scaled by 0.1, so a stored 235 is accumulated as 23.5.
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // Flags 153, 154, 155 and 151 enable slot pairs 2–3, 4–5, 6–7 and 8–9 in turn.
            if (controller.recent_data[153] > 0)
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            if (controller.recent_data[154] > 0)
            {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[155] > 0)
            {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
            if (controller.recent_data[151] > 0)
            {
                AccumTrend(controller, 22, 0.1, 8);
                AccumTrend(controller, 23, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
        }

        /// <summary>
        /// Turns the accumulated trend samples into one TrendLogItems record, one entry per slot,
        /// using the same address-to-slot pairing as GetTrendDataItemAddress. Slots 0 and 1 also
        /// receive a setpoint taken from recent_data[59] and [60] scaled by 0.1, with the true
        /// flag; the others get 0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems result = new TrendLogItems(controller);

            StatTrendData(controller, result, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, result, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, result, 230, 2, 1, 0, false);
            StatTrendData(controller, result, 231, 3, 1, 0, false);
            StatTrendData(controller, result, 232, 4, 1, 0, false);
            StatTrendData(controller, result, 233, 5, 1, 0, false);
            StatTrendData(controller, result, 234, 6, 1, 0, false);
            StatTrendData(controller, result, 235, 7, 1, 0, false);
            StatTrendData(controller, result, 222, 8, 1, 0, false);
            StatTrendData(controller, result, 223, 9, 1, 0, false);
            // Clearing the buffer and restarting the timer after the statistics are taken means
            // each summary covers only the samples since the previous summary. Calling it twice in
            // a row makes the second call work on an empty buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return result;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column datum, then moves datum on by the
        /// 12 columns the block uses so the next controller starts beside it. Any exception returns
        /// false and leaves datum unchanged, because the increment comes after both calls.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name); //기본 틀
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 12;
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Describes the export layout. Temperature and humidity each get a setting column (the
        /// true flag) and a measured column. The other eight items get one measured column 10 units
        /// wide. Addresses and order match GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup eg = new Common.ExcelDraw.ExcelTrendGroup(name,
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213)),
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214)),
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 }
                        );

            return eg;
        }

        /// <summary>
        /// ExcelCellBase.GetAddress takes (row, column), so datum is a column and the local called
        /// row holds column numbers. Row 4 holds the controller name, rows 5–6 the item headers,
        /// and data rows start at 7. The block spans columns datum to datum+11.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string address = string.Empty;

            // Merges row 4 across all 12 columns of the block for the controller name.
            row = datum + 11;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Temperature and humidity headers are merged across two columns each in row 5
            // (datum..datum+1 and datum+2..datum+3). Row 6 below them holds the setting/measure
            // sub-headers.
            row = datum;
            row++;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Both ++row calls run left to right, so this merges columns datum+2 and datum+3.
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here each remaining item takes one column, datum+4 through datum+11, merged
            // down rows 5 and 6 because it has no sub-header.
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));


            // Row 6 sub-headers for the four setting/measure columns datum..datum+3, each set to
            // width 6.63. Here row is the column index, so ws.Column(row) resizes the column just
            // labelled.
            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Outer thin border from row 4 down to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's 12 columns.
            row = datum + 11;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);
            row = datum + 11;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 11;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line between the temperature setting and measure columns from row 6 to the
            // bottom.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin vertical lines from row 5 down. The first range covers the two humidity columns
            // datum+2..datum+3. The ranges after it are single columns datum+5, datum+7 and
            // datum+9, each with left and right borders. The last, datum+11, has only its left
            // border, because the outer border gives its right edge.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted bottom borders on data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // loop stops one row early, so the last row keeps the thin outer border.
            row = datum + 11;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the columns laid out by ExcelBaseLayoutForDaily, again with row holding a column
        /// number. The two items printed with true take two columns (setting and measure), so the
        /// column moves by 2. Each later item takes one column. A null worksheet or log map writes
        /// nothing.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, 213, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 214, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 230, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 231, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 232, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 233, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 234, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 235, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 222, row);
            row++;
            ExcelPrintLogValues(ws, logValues, 223, row);
        }

        #region for Trend

        /// <summary>
        /// Trend item labels in slot order 0–9. The list index matches the index expected by
        /// GetTrendDataItemAddress. Returns -1 for a null list, otherwise the count, which is
        /// always 10.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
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
        /// Maps a trend slot index to its register address. Any index outside 0–9 gives 0xFFFF,
        /// which callers can test as "no address".
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort result = (ushort)0xFFFF;
            if (index == 0) result = 213;
            else if (index == 1) result = 214;
            else if (index == 2) result = 230;
            else if (index == 3) result = 231;
            else if (index == 4) result = 232;
            else if (index == 5) result = 233;
            else if (index == 6) result = 234;
            else if (index == 7) result = 235;
            else if (index == 8) result = 222;
            else if (index == 9) result = 223;

            return result;
        }

        #endregion

        /// <summary>
        /// The number of request frames GetPollingData can build per polling cycle. Indexes 0 and 1
        /// are valid.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus RTU function 3 request: id, function, start address and register count
        /// (each high byte first), then the CRC16 of the first six bytes. BitConverter gives the
        /// low byte at index 0 on a little-endian machine, which is why index 1 is written first.
        /// Index 0 reads 100 registers from 200. Index 1 reads 0x51 (81) registers from 300. Any
        /// other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] addrBytes = null;
            if (index == 0)
            {
                byte[] p = new byte[8];
                p[0] = id;
                p[1] = 3;
                addr = 200;         //시작 위치
                addrBytes = BitConverter.GetBytes(addr);
                p[2] = addrBytes[1];
                p[3] = addrBytes[0]; // 주의! 시작주소 Hi Lo 바이트 바뀜.
                addr = 100;          //읽기 갯수
                addrBytes = BitConverter.GetBytes(addr);
                p[4] = addrBytes[1];
                p[5] = addrBytes[0];
                // CRC is computed after the six header bytes are filled, because it covers all of
                // them.
                addr = Util.CRC.GetCRC16(p, 6);
                addrBytes = BitConverter.GetBytes(addr);
                p[6] = addrBytes[1];
                p[7] = addrBytes[0];

                return p;
            }
            else if (index == 1)
            {
                byte[] p = new byte[8];
                p[0] = id;
                p[1] = 3;
                addr = 300;          //시작 위치
                addrBytes = BitConverter.GetBytes(addr);
                p[2] = addrBytes[1];
                p[3] = addrBytes[0];
                addr = 0x51;          //읽기 갯수
                addrBytes = BitConverter.GetBytes(addr);
                p[4] = addrBytes[1];
                p[5] = addrBytes[0];
                addr = Util.CRC.GetCRC16(p, 6);
                addrBytes = BitConverter.GetBytes(addr);
                p[6] = addrBytes[1];
                p[7] = addrBytes[0];

                return p;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the same order as the polling requests. Returns true only when
        /// the second part has been buffered, meaning a complete data set is ready. Any length that
        /// does not match the expected part clears the buffer, so the sequence restarts at the
        /// first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First reply: 3 header bytes + 200 data bytes (100 registers) + 2 CRC bytes =
                // 205. The first 203 bytes are kept, header included, and the CRC is dropped.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                // Second reply: 3 + 162 (81 registers) + 2 = 167. Copying starts at offset 3,
                // skipping this frame's header, and takes length - 3 = 164 bytes, so the data
                // follows straight after the first block.
                if (length == 167)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// 600 pixels is the sum of the printed columns: two 100-wide pairs plus eight 50-wide
        /// columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws the controller name, a header row, a sub-header row, and then the logged values
        /// for the ten trend addresses. leftOffset moves right by each column's width. The 100-wide
        /// items are the two printed with the true flag (setting plus measure). The rest are single
        /// 50-wide measured columns.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetTop = 70;

            int PageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, offsetTop, PageWidth, 30, this.mSFAlignmentCenter);

            offsetTop += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, offsetTop, 100, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, offsetTop, 100, 20, this.mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, offsetTop, 50, 20, this.mSFAlignmentCenter);

            offsetTop += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, offsetTop, 50, 20, this.mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, offsetTop, 50, 20, this.mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, offsetTop, 50, 20, this.mSFAlignmentCenter);
            offsetTop += 20;

            int tempOffsetTop = offsetTop;

            // Column order and widths must match the headers drawn above. A changed width here
            // needs the same change in the header calls.
            PrintLogDataItem(g, 213, logValues, leftOffset, offsetTop, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, offsetTop, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, offsetTop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, offsetTop, false, PageNo);
        }

        /// <summary>
        /// The detail view is created for this controller and its UI is initialised before it is
        /// returned, so callers receive a ready view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView result = null;

            result = new DV_HVACDDC470_HH2_V100(controller);

            result.InitializeUI();
            return result;
        }

        /// <summary>
        /// Initial list item with four labelled values and "-0" placeholders. These are shown until
        /// UpdateUIForControllerItem fills in real readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("sa_en_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃", 4,
                false,
                false,
                false);
        }

        /// <summary>
        /// On a missed reply the item resets itself to its no-reply state. The controller argument
        /// is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from a complete packet. Each reading is a signed 16-bit register
        /// scaled by 0.1 and printed with one decimal, so a raw 235 becomes "23.5℃" and -12 becomes
        /// "-1.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] Bytes = new byte[2];
            short tempShort;

            // A nonzero register 373 switches the first value from 213/214 to 220/221, the same
            // choice TrendDataLogging makes from recent_data[173].
            bool isMixingMode = CalAddress.mGetConverterAddrToInt16(packet, 373) > 0;
            if (isMixingMode)
            {
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", tempShort * 0.1);
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", tempShort * 0.1);
            }
            else
            {
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", tempShort * 0.1);
                tempShort = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", tempShort * 0.1);
            }

            tempShort = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", tempShort * 0.1);
            // Registers 353–355 decide whether values 2–4 are shown. The high bit is ignored, so
            // only the lower 15 bits decide whether the item counts as enabled.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            tempShort = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", tempShort * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            tempShort = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", tempShort * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Running and warning state come from the controller's own flags rather than this
            // packet. A call here implies a reply arrived, so the item is marked connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to the floor-plan class for the related model, which reads
        /// the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region controller control
        /// <summary>
        /// Sends a bit change on register 244, the register whose run bit CheckControllerIsRunning
        /// reads. "Run" and "Stop" are the texts for the on and off states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the PC clock to the controller as six registers starting at 200 with function 16.
        /// The order is hour, minute, second, day, month, then the year as an offset from 2000. If
        /// the packet cannot be built, nothing is sent.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime time = DateTime.Now;
            int[] timeArray = { time.Hour, time.Minute, time.Second, time.Day, time.Month, time.Year - 2000 };

            byte[] p = GetFC16Packet(controller.ID, 200, timeArray);
            if (p == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, p, p.Length);
        }
        #endregion
    }
}
