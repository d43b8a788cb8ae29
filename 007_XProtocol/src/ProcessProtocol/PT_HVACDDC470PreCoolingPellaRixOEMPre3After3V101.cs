/*
 * Describes one controller type to the rest of the program: it builds the two Modbus read requests
 * polled from each unit and joins their two replies into one buffer. It then turns the buffered
 * register values into change messages, alarm lists, run and alarm states, list-item text, trend
 * samples, printed pages and daily Excel sheets. Twelve trend slots run through TrendDataLogging,
 * SummaryTrendData, GetTrendDataItems, GetTrendDataItemAddress, the Excel template, the Excel
 * layout and the printed report, always in the same order: temperature, humidity, then ten
 * single-value columns from address 230 to 223. CheckRecvData accepts a 205-byte reply only as the
 * first buffered frame and a 169-byte reply only as the second. These are the Modbus reply sizes
 * for the 100- and 82-register reads that GetPollingData builds for indexes 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Common;

using XProtocol.FPPProcess;
using XProtocol.DetailView;

using System.Drawing;
using XControls;
using XProtocol.FPContainer;

using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler shared by every controller of this type, obtained through Instance() rather
    /// than constructed by callers; all per-unit data comes in through the Controller, packet or
    /// worksheet arguments.
    /// </summary>
    class PT_HVACDDC470PreCoolingPellaRixOEMPre3After3V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created single instance; volatile so a thread that skips the lock still sees the
        /// fully assigned reference.
        /// </summary>
        private static volatile PT_HVACDDC470PreCoolingPellaRixOEMPre3After3V101 _instance = null;
        /// <summary>
        /// Lock object that serialises the first creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked creation: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both saw null from each building their
        /// own instance.
        /// </summary>
        public static PT_HVACDDC470PreCoolingPellaRixOEMPre3After3V101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470PreCoolingPellaRixOEMPre3After3V101();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log or notice text for a write of value to address, in the form "itemName
        /// changed : text", where text is a localised word or the value followed by its unit.
        /// Addresses not listed in the switch return string.Empty, as do listed enumerations whose
        /// value matches none of their branches.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string ret = string.Empty;

            switch (address)
            {
                // For these addresses 0 is reported as "unused" instead of a number, e.g. address
                // 248 with value 0 gives "name changed : unused", while 12 with unit "%" gives
                // "name changed : 12%".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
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
                case 305:
                case 308:
                case 309:
                case 368:
                case 369:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the "unused" marker is -20.1 rather than 0, compared with exact double
                // equality, so the value must arrive as exactly that double for the word to be
                // chosen.
                case 254:
                case 255:
                    if (value == -20.1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern with -0.1 as the "unused" marker; 0 itself is printed as a number
                // for these two addresses.
                case 256:
                case 257:
                    if (value == -0.1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no sentinel: every value, including 0, is printed
                // with itemUnit appended.
                case 259:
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
                case 372:
                case 373:
                case 374:
                case 375:
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mixed field: 0 is "unused", 7 and 8 name two proportional modes, and any other
                // value is printed as a count followed by the localised "step" word instead of
                // itemUnit, e.g. 3 gives "name changed : 3" plus that word.
                case 265:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 7)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 8)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Any value other than 0 or 1 falls into the last branch and is reported as
                // heating.
                case 266:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same shape as address 265 but the proportional modes sit at 2 and 3, so 1 and
                // values from 4 up print as step counts.
                case 267:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 3)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Proportional modes at 3 and 4 here; 1, 2 and values from 5 up print as step
                // counts.
                case 268:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // On/off flags: 0 and 1 map to words, and any other value leaves the result empty.
                case 269:
                case 349:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Selects one of ten output roles by index 0 to 9; values outside that range leave
                // the result empty.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 4)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else if (value == 5)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 6)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 7)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 8)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper"));
                    else if (value == 9)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pre_heating"));
                    break;
                // Two-way choice: 0 gives "wl" and every nonzero value gives "dehumi".
                case 337:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Two-way choice: 0 gives "sequencial" and every nonzero value gives "runtime".
                case 339:
                case 341:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                // Three-way choice 0, 1 or 2; any other value leaves the result empty.
                case 350:
                case 351:
                case 352:
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Fills items with the active alarms read from the bit fields at addresses 245 and 246,
        /// keyed 0 to 31 by bit, and returns how many were added, or -1 when items is null. Six
        /// unit-alarm bits are labelled from a table built from the unit counts at addresses 265
        /// and 368.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so repeated calls do not accumulate keys; each key below is added at
            // most once per call, so Add cannot meet a duplicate.
            items.Clear();
            int cnt = CalAddress.mGetConverterAddrToInt16(data, 265);
            // Address 265 doubles as a unit count and a mode selector; GetControllingString prints
            // 7 and 8 there as proportional modes, so any value of 7 or more is treated as zero
            // units.
            int air_u_cnt = cnt >= 7 ? 0 : cnt;

            cnt = CalAddress.mGetConverterAddrToInt16(data, 368);
            int cond_u_cnt = cnt;

            // Six label slots for the unit alarm bits: air units first as A/C1.., then P/C1..
            // units, then "reserve" for whatever is left, e.g. counts 2 and 3 give A/C1, A/C2,
            // P/C1, P/C2, P/C3, reserve.
            string[] unit_names = new string[6];
            var unit_cnt = 0;
            if (air_u_cnt > 0)
            {
                for (int i = 0; i < air_u_cnt; i++)
                {
                    unit_names[i] = string.Format("A/C{0}", i + 1);
                    unit_cnt++;
                }
            }
            if (cond_u_cnt > 0)
            {
                // The extra bound stops the P/C labels at the sixth slot, since address 368 has no
                // upper clamp of its own.
                for (int i = 0; i < cond_u_cnt && air_u_cnt + i < unit_names.Length; i++)
                {
                    unit_names[air_u_cnt + i] = string.Format("P/C{0}", i + 1);
                    unit_cnt++;
                }
            }
            // Fills every slot not taken by a unit so that the lookups below never read a null
            // label.
            for (int i = unit_cnt; i < 6; i++)
            {
                unit_names[i] = Res2Str("reserve");
            }

            // The byte at pos + 1 supplies keys 0 to 7 and the byte at pos + 0 keys 8 to 15, so
            // each key equals its bit number when pos + 0 holds the word's high byte. For example,
            // pos + 1 = 0x05 adds keys 0 (S/F) and 2 (the label in slot 4).
            int pos = CalAddress.mGetConverterAddressPos(245);
            if ((data[pos + 1] & 1) > 0)       items.Add(0, "S/F");
            if ((data[pos + 1] & 2) > 0)       items.Add(1, "R/F");
            // Slots 4 and 5 of the unit table come from this byte, while slots 0 to 3 come from
            // the other byte below.
            if ((data[pos + 1] & 4) > 0)       items.Add(2, unit_names[4]);
            if ((data[pos + 1] & 8) > 0)       items.Add(3, unit_names[5]);
            if ((data[pos + 1] & 16) > 0)      items.Add(4, Res2Str("ai1_sensor"));
            if ((data[pos + 1] & 32) > 0)      items.Add(5, Res2Str("ai2_sensor"));
            if ((data[pos + 1] & 64) > 0)      items.Add(6, Res2Str("ai3_sensor"));
            if ((data[pos + 1] & 128) > 0)     items.Add(7, Res2Str("ai4_sensor"));
            if ((data[pos + 0] & 1) > 0)       items.Add(8, Res2Str("temper_sensor_alarm"));
            if ((data[pos + 0] & 2) > 0)       items.Add(9, Res2Str("humi_sensor_alarm"));
            if ((data[pos + 0] & 4) > 0)       items.Add(10, unit_names[0]);
            if ((data[pos + 0] & 8) > 0)       items.Add(11, unit_names[1]);
            if ((data[pos + 0] & 16) > 0)      items.Add(12, unit_names[2]);
            if ((data[pos + 0] & 32) > 0)      items.Add(13, unit_names[3]);
            if ((data[pos + 0] & 64) > 0)      items.Add(14, Res2Str("heater"));
            if ((data[pos + 0] & 128) > 0)     items.Add(15, Res2Str("humidifier"));

            // Second alarm word, mapped the same way onto keys 16 to 31.
            pos = CalAddress.mGetConverterAddressPos(246);
            if ((data[pos + 1] & 1) > 0)       items.Add(16, Res2Str("wl"));
            if ((data[pos + 1] & 2) > 0)       items.Add(17, Res2Str("water_level"));
            if ((data[pos + 1] & 4) > 0)       items.Add(18, Res2Str("low_water_level"));
            if ((data[pos + 1] & 8) > 0)       items.Add(19, Res2Str("low_temper"));
            if ((data[pos + 1] & 16) > 0)      items.Add(20, Res2Str("high_temper"));
            if ((data[pos + 1] & 32) > 0)      items.Add(21, Res2Str("low_humi"));
            if ((data[pos + 1] & 64) > 0)      items.Add(22, Res2Str("high_humi"));
            if ((data[pos + 1] & 128) > 0)     items.Add(23, Res2Str("water_supply"));
            if ((data[pos + 0] & 1) > 0)       items.Add(24, Res2Str("dp"));
            if ((data[pos + 0] & 2) > 0)       items.Add(25, Res2Str("comm"));
            if ((data[pos + 0] & 4) > 0)       items.Add(26, Res2Str("oa_temper_sensor"));
            if ((data[pos + 0] & 8) > 0)       items.Add(27, Res2Str("oa_humi_sensor"));
            if ((data[pos + 0] & 16) > 0)      items.Add(28, Res2Str("ea_temper_sensor"));
            if ((data[pos + 0] & 32) > 0)      items.Add(29, Res2Str("ea_humi_sensor"));
            if ((data[pos + 0] & 64) > 0)      items.Add(30, Res2Str("mix_temp_sensor"));
            if ((data[pos + 0] & 128) > 0)     items.Add(31, Res2Str("mix_humi_sensor"));
            // Returns the number of alarms added, which is 0 when no bit is set.
            return Enumerable.Count(items);
        }

        /// <summary>
        /// Reports running when bit 0 of the pos + 1 byte at address 244 is set; this is the
        /// address RunControl writes through the protocol manager.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data) 
        {
            int pos = CalAddress.mGetConverterAddressPos(244);
            if ((data[pos + 1] & 1) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Signals an alarm when any of the four bytes starting at the position of address 245 is
        /// nonzero, without naming which one; CheckWarningData gives the itemised list.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data) 
        {
            int pos = CalAddress.mGetConverterAddressPos(245);
            if (
                data[pos + 0] > 0 ||
                data[pos + 1] > 0 ||
                data[pos + 2] > 0 ||
                data[pos + 3] > 0
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds one sample per trend slot. Slots 0 and 1 always accumulate, and slots 2 to 11
        /// accumulate only while their recent_data flag is positive. Otherwise InitTrend resets the
        /// slot so a disabled input leaves no stale average.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // The second argument follows the address that SummaryTrendData uses for the same
            // slot, minus 200 (13 for 213, 30 for 230), and 0.1 scales the raw integer to one
            // decimal.
            AccumTrend(controller, 13, 0.1, 0);
            AccumTrend(controller, 14, 0.1, 1);

            // Slots 2 and 3 share flag 153, slots 4 and 5 share 154, and slots 6 and 7 share 155;
            // slots 8 to 11 each have their own flag, 149 to 152.
            if (controller.recent_data[153] > 0)
                AccumTrend(controller, 30, 0.1, 2);
            else
                InitTrend(controller, 2);

            if (controller.recent_data[153] > 0)
                AccumTrend(controller, 31, 0.1, 3);
            else
                InitTrend(controller, 3);

            if (controller.recent_data[154] > 0)
                AccumTrend(controller, 32, 0.1, 4);
            else
                InitTrend(controller, 4);

            if (controller.recent_data[154] > 0)
                AccumTrend(controller, 33, 0.1, 5);
            else
                InitTrend(controller, 5);

            if (controller.recent_data[155] > 0)
                AccumTrend(controller, 34, 0.1, 6);
            else
                InitTrend(controller, 6);

            if (controller.recent_data[155] > 0)
                AccumTrend(controller, 35, 0.1, 7);
            else
                InitTrend(controller, 7);

            if (controller.recent_data[149] > 0)
                AccumTrend(controller, 41, 0.1, 8);
            else
                InitTrend(controller, 8);

            if (controller.recent_data[150] > 0)
                AccumTrend(controller, 21, 0.1, 9);
            else
                InitTrend(controller, 9);

            if (controller.recent_data[151] > 0)
                AccumTrend(controller, 22, 0.1, 10);
            else
                InitTrend(controller, 10);

            if (controller.recent_data[152] > 0)
                AccumTrend(controller, 23, 0.1, 11);
            else
                InitTrend(controller, 11);
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into a TrendLogItems record, one
        /// StatTrendData call per slot. It then empties the controller's logging buffer and
        /// restarts its logging clock, so the next summary covers only later samples.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            // Temperature and humidity also carry the current setpoint, from recent_data 59 and 60
            // scaled by 0.1 (a raw 235 becomes 23.5), with the true flag; the other slots pass 0
            // and false.
            StatTrendData(controller, logItems, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, logItems, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, logItems, 230, 2, 1, 0d, false);
            StatTrendData(controller, logItems, 231, 3, 1, 0d, false);
            StatTrendData(controller, logItems, 232, 4, 1, 0d, false);
            StatTrendData(controller, logItems, 233, 5, 1, 0d, false);
            StatTrendData(controller, logItems, 234, 6, 1, 0d, false);
            StatTrendData(controller, logItems, 235, 7, 1, 0d, false);
            StatTrendData(controller, logItems, 241, 8, 1, 0d, false);
            StatTrendData(controller, logItems, 221, 9, 1, 0d, false);
            StatTrendData(controller, logItems, 222, 10, 1, 0d, false);
            StatTrendData(controller, logItems, 223, 11, 1, 0d, false);

            // Must follow every StatTrendData call; clearing first would summarise an empty
            // buffer.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes one controller's daily block at column datum: header and borders first, then the
        /// values. On success datum moves past the block's 14 columns (datum to datum + 13) so the
        /// next controller starts beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum = datum + 14;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Column description for the trend export: temperature and humidity each split into a
        /// setpoint and a measured sub-column for the same address, and the ten other addresses get
        /// one column each, 10 units wide, in slot order.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string ctrl_name = controller.Name;
            ExcelTrendGroup excelGroup = new ExcelTrendGroup(ctrl_name, new[] {
                    new ExcelTrenditems(Res2Str("temper"), new[] {
                        new ExcelTrenditem(Res2Str("setting"), (ushort)213, true),
                        new ExcelTrenditem(Res2Str("measure"), (ushort)213, false),
                        }),
                    new ExcelTrenditems(Res2Str("humi"), new[] {
                        new ExcelTrenditem(Res2Str("setting"), (ushort)214, true),
                        new ExcelTrenditem(Res2Str("measure"), (ushort)214, false),
                        }),

                    new ExcelTrenditems(Res2Str("oa_temper"), (ushort)230 ){ horizontalWidth=10 },
                    new ExcelTrenditems(Res2Str("oa_humi"), (ushort)231 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems(Res2Str("ea_temper"), (ushort)232 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems(Res2Str("ea_humi"), (ushort)233 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems(Res2Str("mix_temp"), (ushort)234 ){ horizontalWidth=10 },

                    new ExcelTrenditems(Res2Str("mix_humi"), (ushort)235 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems(Res2Str("pre_temper"), (ushort)241 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems("AI2", (ushort)221 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems("AI3", (ushort)222 ){ horizontalWidth=10 }, 
                    new ExcelTrenditems("AI4", (ushort)223 ){ horizontalWidth=10 }, 

            });
            return excelGroup;
        }

        /// <summary>
        /// Draws the fixed 14-column header and grid for one controller's daily block, starting at
        /// column datum. Row 4 holds the name, row 5 the item titles and row 6 the
        /// setpoint/measured captions, with data rows beneath down to row 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT. Columns used: temperature datum and datum + 1, humidity
        /// datum + 2 and datum + 3, then one column each from datum + 4 to datum + 13.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int colNo;
            string mergedAddress = string.Empty;

            // The title spans the whole block; with datum 2 it merges row 4 from column 2 to
            // column 15.
            colNo = datum + 13;

            mergedAddress = ExcelCellBase.GetAddress(4, datum, 4, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", true, ref excelFontColor,
                ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // Temperature title merges row 5 across its two columns, datum and datum + 1; colNo
            // ends on datum + 1.
            colNo = datum;
            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, datum, 5, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // The address is built for colNo and colNo + 1 before colNo moves on, so humidity
            // covers datum + 2 and datum + 3 and colNo is left on datum + 3.
            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 5, colNo + 1);
            colNo++;
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Single-value items have no caption row, so each title merges rows 5 and 6 of its own
            // column, from datum + 4 up to datum + 13 for AI4.
            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("pre_temper"));

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

            colNo++;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, 6, colNo);
            ws.Cells[mergedAddress].Merge = true;
            SetExcelText(ws, mergedAddress, 10, "", false, ref excelFontColor,
                ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

            // Row 6 captions under the two paired items, setpoint then measured, each column set
            // to width 6.63.
            colNo = datum;
            mergedAddress = ExcelCellBase.GetAddress(6, colNo);
            SetExcelText(ws, mergedAddress, 9, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(colNo).Width = 6.63;

            mergedAddress = ExcelCellBase.GetAddress(6, ++colNo);
            SetExcelText(ws, mergedAddress, 9, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(colNo).Width = 6.63;

            mergedAddress = ExcelCellBase.GetAddress(6, ++colNo);
            SetExcelText(ws, mergedAddress, 9, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(colNo).Width = 6.63;

            mergedAddress = ExcelCellBase.GetAddress(6, ++colNo);
            SetExcelText(ws, mergedAddress, 9, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(colNo).Width = 6.63;

            // Outer thin frame from row 4 to the last data row across all 14 columns; the styles
            // below add the inner lines.
            colNo = datum + 13;
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, colNo),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo),
                ExcelBorderStyle.Thin);

            // Thin lines above and below the item-title row.
            colNo = datum + 13;
            mergedAddress = ExcelCellBase.GetAddress(5, datum, 5, colNo);
            ws.Cells[mergedAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergedAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Thin line under the caption row, separating headers from data.
            colNo = datum;
            colNo += 13;
            mergedAddress = ExcelCellBase.GetAddress(6, datum, 6, colNo);
            ws.Cells[mergedAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted line between the temperature setpoint and measured columns, starting at row 6
            // so the merged title above stays whole.
            colNo = datum + 1;
            mergedAddress = ExcelCellBase.GetAddress(6, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin line between the temperature and humidity groups, from the title row down.
            colNo = datum + 2;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Datum + 3 gets a dotted left edge (between the humidity pair) and a thin right edge
            // (after humidity).
            ++colNo;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[mergedAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Stepping by two and setting both edges of every second column (datum + 5, + 7, + 9,
            // + 11) draws a thin line between each pair of single-value columns.
            colNo += 2;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergedAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            colNo += 2;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergedAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            colNo += 2;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergedAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            colNo += 2;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[mergedAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Datum + 13 only needs a left edge, since the outer frame supplies its right edge.
            colNo += 2;
            mergedAddress = ExcelCellBase.GetAddress(5, colNo, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), colNo);
            ws.Cells[mergedAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Dotted lines under data rows 7 up to the next-to-last row; the last row's bottom
            // comes from the outer frame, hence the count minus one.
            colNo = datum + 13;
            for (var i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                mergedAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, colNo);
                ws.Cells[mergedAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows using the same column plan as the layout: the paired temperature and
        /// humidity items take two columns each (true selects the setpoint-and-measured form), and
        /// the ten others one column each. Nothing is written when the worksheet or the log is
        /// null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int colNo;

            colNo = datum;
            ExcelPrintLogValues(ws, logValues, 213, colNo, true);
            colNo += 2;
            ExcelPrintLogValues(ws, logValues, 214, colNo, true);
            colNo += 2;

            ExcelPrintLogValues(ws, logValues, 230, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 231, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 232, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 233, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 234, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 235, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 241, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 221, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 222, colNo, false);
            ++colNo;
            ExcelPrintLogValues(ws, logValues, 223, colNo, false);
        }

        /// <summary>
        /// Fills items with the twelve trend names in slot order, so a list index can be passed to
        /// GetTrendDataItemAddress. Returns 12, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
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
            items.Add(Res2Str("pre_temper"));
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");

            return Enumerable.Count(items);
        }

        /// <summary>
        /// Maps a trend slot index to its register address in the same order as GetTrendDataItems;
        /// any index outside 0 to 11 returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 230;
            else if (index == 3)
                address = 231;
            else if (index == 4)
                address = 232;
            else if (index == 5)
                address = 233;
            else if (index == 6)
                address = 234;
            else if (index == 7)
                address = 235;
            else if (index == 8)
                address = 241;
            else if (index == 9)
                address = 221;
            else if (index == 10)
                address = 222;
            else if (index == 11)
                address = 223;

            return address;
        }

        /// <summary>
        /// Number of request frames GetPollingData builds per poll cycle, indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount() 
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 3) for unit id:
        /// start address and register count in big-endian order, then a CRC over the first six
        /// bytes. Index 0 reads 100 registers from 200, index 1 reads 82 from 300, and any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // Despite its name, this variable first carries the start address and count before it
            // holds the CRC.
            UInt16 CRC16;
            byte[] CRC16_Result = null;
            if (index == 0)
            {
                byte[] array = new byte[8];
                array[0] = id;
                array[1] = 3;
                CRC16 = 200;
                // On a little-endian host element 1 of BitConverter's output is the high byte, so
                // 200 is stored as 0x00, 0xC8.
                CRC16_Result = BitConverter.GetBytes(CRC16);
                array[2] = CRC16_Result[1];
                array[3] = CRC16_Result[0];
                CRC16 = 100;
                CRC16_Result = BitConverter.GetBytes(CRC16);
                array[4] = CRC16_Result[1];
                array[5] = CRC16_Result[0];
                // CRC.GetCRC16 result, with its two bytes written in the reverse of BitConverter's
                // order.
                CRC16 = CRC.GetCRC16(array, 6);
                CRC16_Result = BitConverter.GetBytes(CRC16);
                array[6] = CRC16_Result[1];
                array[7] = CRC16_Result[0];
                return array;
            }
            else if (index == 1)
            {
                byte[] array = new byte[8];
                array[0] = id;
                array[1] = 3;
                // Second block: 300 is stored as 0x01, 0x2C and the count 82 as 0x00, 0x52.
                CRC16 = 300;
                CRC16_Result = BitConverter.GetBytes(CRC16);
                array[2] = CRC16_Result[1];
                array[3] = CRC16_Result[0];
                CRC16 = 82;
                CRC16_Result = BitConverter.GetBytes(CRC16);
                array[4] = CRC16_Result[1];
                array[5] = CRC16_Result[0];
                CRC16 = CRC.GetCRC16(array, 6);
                CRC16_Result = BitConverter.GetBytes(CRC16);
                array[6] = CRC16_Result[1];
                array[7] = CRC16_Result[0];
                return array;
            }
            return null;
        }
        
        /// <summary>
        /// Joins the two poll replies into the controller's buffer and returns true only once the
        /// second one is accepted, meaning the full register set is present. A reply of the wrong
        /// length at either step clears the buffer, so the next cycle starts again from the first
        /// frame.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // A zero DataBufferingCount is taken to mean no frame is held yet. The first reply
            // must be 205 bytes, which is 3 header bytes + 200 data bytes for 100 registers + 2
            // CRC bytes. It is buffered from offset 0 with length 203, which keeps the header and
            // drops the CRC.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply must be 169 bytes (3 + 164 for 82 registers + 2). It is
                // buffered from offset 3 with length 166, skipping its header so its data follows
                // the first frame's.
                if (length == 169)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// Page width in drawing units; the printed columns below add up to exactly this width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 1000;
        }

        /// <summary>
        /// Draws one page of the printed daily log for this controller: a title band, two header
        /// rows, then the value columns. Temperature and humidity are 100 wide (setpoint and
        /// measured, 50 each) and the ten single items 80 wide, starting at 200 past leftOffset.
        /// The last column, AI4, starts at 80 * 11 + 40 = 920 and ends at 1000, which is
        /// GetPrintPageWidth.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the title starts at 70 and is 30 high, and each header row is 20
            // high, so value rows start at 140.
            int y_offset = 70;
            int PageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y_offset, PageWidth, 30, mSFAlignmentCenter);
            y_offset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, y_offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, y_offset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + (100 * 2), y_offset, 80, 20, mSFAlignmentCenter);
            // 80 * 3 + 40 = 280 is 200 + 80, the position just after oa_temper; the items that
            // follow step by 80 the same way.
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + (80 * 3) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + (80 * 4) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + (80 * 5) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + (80 * 6) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + (80 * 7) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("pre_temper"), g, mNormalFont, leftOffset + (80 * 8) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + (80 * 9) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + (80 * 10) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + (80 * 11) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            y_offset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y_offset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2), y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 3) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 4) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 5) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 6) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 7) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 8) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 9) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 10) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (80 * 11) + 40, y_offset, 80, 20, mSFAlignmentCenter);
            y_offset += 20;

            // leftOffset is stepped by the same widths as the headers so each value column lines
            // up under its title.
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, y_offset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, y_offset, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem80(g, 230, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 231, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 232, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 233, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 234, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 235, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 241, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 221, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 222, logValues, leftOffset, y_offset, false, PageNo);
            leftOffset += 80;
            PrintLogDataItem80(g, 223, logValues, leftOffset, y_offset, false, PageNo);
        }

        /// <summary>
        /// Draws one page of an 80-wide value column, one 20-high cell per record: the average when
        /// the record is set, otherwise an empty box. The final page (PageNo equal to
        /// DAILY_REPORT_PAGE_COUNT) draws DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of
        /// the normal page count.
        /// </summary>
        protected void PrintLogDataItem80(Graphics g, UInt16 address, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int y_offset, bool bUseSetup, int PageNo)
        {
            int record_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                record_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // Turns the page number into a 0-based page index for the record offset; pages 0 and 1
            // both start at record 0, and page 3 starts at 2 * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if (PageNo != 0) { PageNo--; }

            if (logValues.ContainsKey(address) == true)
            {
                LogValue[] items = null;

                if (logValues.TryGetValue(address, out items))
                {
                    // A null array for a present address draws nothing at all, not even empty
                    // boxes.
                    if (items != null)
                    {
                        for (var i = 0; i < record_count; i++)
                        {
                            if (items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(items[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(),
                                    g, mTimeFont, leftOffset, y_offset, 80, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, y_offset, 80, 20);
                            }
                            y_offset += 20;
                        }
                    }
                }
            }
            else
            {
                // Address missing from the log: the column is still drawn as empty boxes so the
                // grid stays complete.
                for (var i = 0; i < record_count; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, y_offset, 80, 20);
                    y_offset += 20;
                }
            }
        }

        /// <summary>
        /// Creates the detail view for this controller and runs InitializeUI before returning it,
        /// so callers receive a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView baseView = new DetailView.DV_HVACDDC470PreCoolingPellaRixOEMPre3After3V101(controller);//항온항습 Detail View 
            baseView.InitializeUI();
            return baseView;
        }

        /// <summary>
        /// List entry with four labelled values (temperature/humidity, outdoor, exhaust and mixed
        /// temperature) shown as "-0" placeholders until UpdateUIForControllerItem fills them from
        /// a packet.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃",
                4, false, false, false); // 항온항습기
        }

        /// <summary>
        /// Resets the entry's displayed data when the unit does not answer.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a packet. Values are signed 16-bit registers scaled by 0.1
        /// and shown with one decimal, so a raw 235 becomes "23.5℃" and a raw -50 becomes "-5.0℃".
        /// Values 2 to 4 are hidden when their enable register reads zero.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short temp = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
            temp = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", temp * 0.1);

            temp = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);

            // Registers 353, 354 and 355 switch display of values 2, 3 and 4; the high bit is
            // ignored, so a register holding only that bit still counts as zero and hides the
            // value.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);

            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            temp = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);

            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and alarm states are copied from flags already held on the controller; a
            // packet arriving here is itself taken as proof of connection.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan display is handled entirely by a shared panel updater, which receives the
        /// same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPP_HVDDC470PreCoolingV120.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starts or stops the unit by changing a bit of address 244, the register
        /// CheckControllerIsRunning reads, through the protocol manager; "Run" and "Stop" are
        /// passed along as the texts for the two states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller) 
        {
        }
    }
}
