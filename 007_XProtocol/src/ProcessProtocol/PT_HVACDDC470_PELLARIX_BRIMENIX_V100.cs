/*
 * Implements one controller type's protocol over Modbus RTU frames. It builds the two read
 * requests and joins their replies into one buffer. From that data it derives run and alarm
 * states, list-view text, trend samples, printed pages and Excel daily blocks. Methods read
 * registers either from a raw packet through CalAddress or from controller.recent_data, whose
 * indexes sit 200 below the register numbers (13 for 213, 153 for 353, 66 for 266). Ten trend
 * channels keep one order throughout: registers 213, 214, 230 to 235, 222 and 223, with the first
 * two carrying a set point as well as a measurement.
 */
using Common;
using Facilities;
using Microsoft.Win32;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Per-device data reaches every method through its Controller argument, so the single shared
    /// instance can serve several controllers of this type.
    /// </summary>
    class PT_HVACDDC470_PELLARIX_BRIMENIX_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        //
        // Singleton pattern 
        //
        static volatile PT_HVACDDC470_PELLARIX_BRIMENIX_V100 _instance = null;
        /// <summary>
        /// Lock object for the second check in Instance(); _instance is volatile so a thread that
        /// skips the lock still sees a fully constructed object.
        /// </summary>
        static object syncRoot = new Object();

        /// <summary>
        /// Double-checked creation: the outer null test avoids taking the lock on every call once
        /// the instance exists.
        /// </summary>
        public static PT_HVACDDC470_PELLARIX_BRIMENIX_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Re-tested under the lock because another thread may have created the
                    // instance between the outer check and acquiring syncRoot.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_PELLARIX_BRIMENIX_V100();
                }
            }

            return _instance;
        }

        //
        // IProcessProtocolData Override Method ...
        //
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the log line for a setting written to register address: item name, the
            // changed label, a colon, then the new value with its unit or a label for a coded
            // value. The string stays empty for addresses not listed below and for coded values no
            // branch matches, for example 6 at 325 to 328, 2 at 269, or any value at 376 when
            // recent_data[66] is neither 1 nor 2.
            string controllingString = String.Empty;

            switch (address)
            {
                // For these registers 0 is shown as the unused label; any other value is printed
                // directly followed by its unit, so 25 with unit ℃ reads as 25℃.
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 375:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the unused marker is -20.1 rather than 0, compared exactly as a double;
                // every other value, including 0, is printed with its unit.
                case 254:
                case 255:
                    if (value == -20.1)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Unused marker is -0.1 for these two; 0 prints as an ordinary value with its
                // unit.
                case 256:
                case 257:
                    if (value == -0.1)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings: the value is always printed with its unit and never
                // mapped to a label.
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
                    controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 is unused, 5 and 6 are the proportional modes; any other value is a step count
                // printed as the number followed by the step label.
                case 265: // Sync temper
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 have their own labels; every other value, including 2 and
                // negatives, is shown as heating.
                case 266: // Sync Humid
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same scheme as 265, but the proportional modes move up one to 6 and 7.
                case 267: // 냉각기
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Proportional modes are 3 and 4 here; other non-zero values print the step label
                // alone, without the number.
                case 268: // 가열기
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Selects which quantity this variable follows, coded 0 to 5; the text for 5 is
                // fixed in the code rather than taken from resources, and values above 5 leave the
                // string empty.
                case 325: // 출구단 온도조절변수
                case 326: // 출구단 편차조절변수
                case 327: // 실내온도 조절변수
                case 328: // 실내온도 편차조절변수
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        controllingString = String.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    break;
                // Two-way choice: 0 picks the first label, every non-zero value the second.
                case 337:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // Two-way choice again: 0 gives sequential switching, any other value integral
                // shift.
                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // On/off settings: only 0 and 1 produce text, anything else leaves the string
                // empty.
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if(value == 1)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 0 and non-zero map to two fixed literal labels written into the code, not
                // resource strings.
                case 373:
                    if(value == 0)
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "STH-CR5N");
                    else
                        controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "AI");
                    break;
                // The meaning of value depends on recent_data[66], register 266, whose value 1
                // this method labels as cooling for 266 itself. With 1 the codes are 0 unused, 1
                // to 4 steps, 5 and 6 proportional; with 2 there is a fifth step and the
                // proportional codes move to 6 and 7. Step texts are fixed strings in the code,
                // not resource lookups.
                case 376:
                    if (controller.recent_data[66] == 1) // Cooling
                    {
                        if (value == 0)
                            controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controllingString = String.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            controllingString = String.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            controllingString = String.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            controllingString = String.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0)
                            controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            controllingString = String.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            controllingString = String.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            controllingString = String.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            controllingString = String.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            controllingString = String.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            controllingString = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }
            return controllingString;
        }

        /// <summary>
        /// Fills items with one message per set alarm bit and returns how many were added, or -1
        /// when items is null. The dictionary is cleared first, so any earlier entries are lost.
        /// Keys 0 to 12 come from register 245 and 14 to 26 from 246; key 13 is never added.
        /// </summary>
        public int CheckWarningData(Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Offset of register 245 within data; the two bytes at iPos and iPos+1 are tested
            // separately, and register 246 is handled the same way below.
            int iPos = CalAddress.mGetConverterAddressPos(245);

            // Example: if the byte at iPos+1 is 0x11, bits 0x01 and 0x10 add keys 0 and 1; bits
            // 0x02, 0x04 and 0x08 of this byte add nothing.
            if ((data[iPos + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[iPos + 1] & 0x10) > 0) items.Add(1, Res2Str("ai1_sensor"));
            if ((data[iPos + 1] & 0x20) > 0) items.Add(2, Res2Str("ai2_sensor"));
            if ((data[iPos + 1] & 0x40) > 0) items.Add(3, Res2Str("ai3_sensor"));
            if ((data[iPos + 1] & 0x80) > 0) items.Add(4, Res2Str("ai4_sensor"));

            if ((data[iPos] & 0x01) > 0) items.Add(5, Res2Str("temperature_and_humidity_sensor_1_communication"));
            if ((data[iPos] & 0x02) > 0) items.Add(6, Res2Str("temperature_and_humidity_sensor_1"));
            if ((data[iPos] & 0x04) > 0) items.Add(7, Res2Str("comp1_alarm"));
            if ((data[iPos] & 0x08) > 0) items.Add(8, Res2Str("comp2_alarm"));
            if ((data[iPos] & 0x10) > 0) items.Add(9, Res2Str("comp3_alarm"));
            if ((data[iPos] & 0x20) > 0) items.Add(10, Res2Str("comp4_alarm"));
            if ((data[iPos] & 0x40) > 0) items.Add(11, Res2Str("heater_alarm"));
            if ((data[iPos] & 0x80) > 0) items.Add(12, Res2Str("humidifier_alarm"));

            // Second alarm register: every bit of the byte at iPos+1 has a message, while bits
            // 0x02, 0x40 and 0x80 of the byte at iPos have none.
            iPos = CalAddress.mGetConverterAddressPos(246);

            if ((data[iPos + 1] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[iPos + 1] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[iPos + 1] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[iPos + 1] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[iPos + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[iPos + 1] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[iPos + 1] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[iPos + 1] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            if ((data[iPos] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((data[iPos] & 0x04) > 0) items.Add(23, Res2Str("temperature_and_humidity_sensor_2_communication"));
            if ((data[iPos] & 0x08) > 0) items.Add(24, Res2Str("temperature_and_humidity_sensor_2"));
            if ((data[iPos] & 0x10) > 0) items.Add(25, Res2Str("temperature_and_humidity_sensor_3_communication"));
            if ((data[iPos] & 0x20) > 0) items.Add(26, Res2Str("temperature_and_humidity_sensor_3"));

            return items.Count();
        }

        /// <summary>
        /// Running means bit 0x01 of the byte at iPos+1 of register 244, the same bit mask
        /// RunControl writes through ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int iPos = CalAddress.mGetConverterAddressPos(244);

            if ((data[iPos + 1] & 0x01) > 0)
                return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests the four bytes from the start of register 245, the same bytes CheckWarningData
            // reads for 245 and 246. Whole bytes are compared with zero, so a bit that
            // CheckWarningData maps to no message still makes this return true while that method
            // returns 0.
            int iPos = CalAddress.mGetConverterAddressPos(245);

            if (data[iPos] > 0 || data[iPos + 1] > 0 || data[iPos + 2] > 0 || data[iPos + 3] > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds one sample per trend slot from recent_data, scaled by 0.1. Slots 0 and 1 always
        /// accumulate; each sensor slot pair accumulates only while its sensor is enabled and
        /// otherwise goes through InitTrend. Slot numbers 0 to 9 must match the ones
        /// SummaryTrendData reads.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 13, 0.1, 0);
            AccumTrend(controller, 14, 0.1, 1);

            // Bits 0x01, 0x02 and 0x04 of recent_data[153], register 353, gate the pairs 230/231,
            // 232/233 and 234/235; UpdateUIForControllerItem tests the same bits to show or hide
            // those values.
            if ((controller.recent_data[153] & 0x01) > 0)
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }

            if ((controller.recent_data[153] & 0x02) > 0)
            {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            if ((controller.recent_data[153] & 0x04) > 0)
            {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }

            // The monitoring pair 222/223 is gated by register 351 as a whole value greater than
            // zero, not by a single bit.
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
        /// Turns the samples gathered by TrendDataLogging into one TrendLogItems, one entry per
        /// slot 0 to 9 with its register. Only the first two get a set point, from recent_data[59]
        /// and [60] (registers 259 and 260) scaled by 0.1, so a raw 235 becomes 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendLogItems = new TrendLogItems(controller);
            StatTrendData(controller, trendLogItems, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, trendLogItems, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, trendLogItems, 230, 2, 1);
            StatTrendData(controller, trendLogItems, 231, 3, 1);
            StatTrendData(controller, trendLogItems, 232, 4, 1);
            StatTrendData(controller, trendLogItems, 233, 5, 1);
            StatTrendData(controller, trendLogItems, 234, 6, 1);
            StatTrendData(controller, trendLogItems, 235, 7, 1);
            StatTrendData(controller, trendLogItems, 222, 8, 1);
            StatTrendData(controller, trendLogItems, 223, 9, 1);
            // Clearing the buffer and resetting first_data_logging_time comes after all the stats
            // are taken; each call therefore closes the current period and starts a new one.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's 12-column block starting at column datum, then moves datum past
        /// it so the next controller lands to its right. On any exception it returns false and
        /// datum stays unchanged, since the increment follows both calls.
        /// </summary>
        public Boolean ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Layout first, then the values; both start from the same datum column.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 12;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the ten channels for trend export in slot order. The first two groups pair a
        /// set-point entry (true) with a measured entry (false) on one register; the other eight
        /// have one entry each, with horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string nameOfController = controller.Name;
            var trendGroup = new ExcelDraw.ExcelTrendGroup(nameOfController,
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)),
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)),
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("sensor1_temper"), 230) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("sensor1_humi"), 231) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("sensor2_temper"), 232) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("sensor2_humi"), 233) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("sensor3_temper"), 234) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("sensor3_humi"), 235) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                                                        new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 }
                                                    );
            return trendGroup;
        }

        /// <summary>
        /// Draws the header and borders of a 12-column block. EPPlus GetAddress takes row before
        /// column, so datum is the first column and the rows are fixed: name on row 4, channel
        /// labels on rows 5 and 6, data from row 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
        /// local tmpRow holds column numbers throughout.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int tmpRow;
            String address = String.Empty;

            // Row 4, columns datum to datum+11, merged for the controller name.
            tmpRow = datum + 11;
            address = ExcelCellBase.GetAddress(4, datum, 4, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            tmpRow = datum;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(5, datum, 5, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // tmpRow is datum+1 here; after the += 1 above, the fourth argument's tmpRow += 1 runs
            // after the second argument is read. The humidity label therefore spans datum+2 to
            // datum+3, and tmpRow ends at datum+3.
            var tmpRow2Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow2Col, tmpRow, 5, tmpRow += 1);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here each channel label is one column spanning rows 5 and 6, since these
            // channels have no setting/measured split; the eight labels fill datum+4 to datum+11.
            var tmpRow3Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow3Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("sensor1_temper"));

            var tmpRow4Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow4Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("sensor1_humi"));

            var tmpRow5Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow5Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("sensor2_temper"));

            var tmpRow6Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow6Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("sensor2_humi"));

            var tmpRow7Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow7Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("sensor3_temper"));

            var tmpRow8Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow8Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("sensor3_humi"));

            var tmpRow9Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow9Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            var tmpRow10Col = 5;
            tmpRow += 1;
            address = ExcelCellBase.GetAddress(tmpRow10Col, tmpRow, 6, tmpRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));



            // Row 6 sub-headers under the temperature and humidity pairs; ws.Column is given the
            // column number, so columns datum to datum+3 each get width 6.63.
            tmpRow = datum;
            address = ExcelCellBase.GetAddress(6, tmpRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tmpRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++tmpRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tmpRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++tmpRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tmpRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++tmpRow);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tmpRow).Width = 6.63;



            // Outer border from row 4 down to the last data row across all 12 columns;
            // SetBorderAround receives the four corner cells.
            tmpRow = datum + 11;
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, tmpRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow), ExcelBorderStyle.Thin);


            tmpRow = datum + 11;

            // Lines above and below label row 5 across the block; the next step adds the line
            // below sub-header row 6.
            address = ExcelCellBase.GetAddress(5, datum, 5, tmpRow);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            tmpRow = datum;
            tmpRow += 11;
            address = ExcelCellBase.GetAddress(6, datum, 6, tmpRow);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            // Dotted line between the temperature setting and measured columns, from row 6 to the
            // last data row.
            tmpRow = datum + 1;
            address = ExcelCellBase.GetAddress(6, tmpRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left and right edges for the humidity pair, columns datum+2 and datum+3; the
            // fourth argument again leaves tmpRow at datum+3.
            tmpRow = datum + 2;
            address = ExcelCellBase.GetAddress(5, tmpRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow += 1);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Edging columns datum+5, +7 and +9 on both sides draws every separator between the
            // single-column channels. The last column, datum+11, needs only its left edge, because
            // the outer border supplies its right.
            tmpRow += 2;
            address = ExcelCellBase.GetAddress(5, tmpRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            tmpRow += 2;
            address = ExcelCellBase.GetAddress(5, tmpRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            tmpRow += 2;
            address = ExcelCellBase.GetAddress(5, tmpRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            tmpRow += 2;
            address = ExcelCellBase.GetAddress(5, tmpRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tmpRow);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted bottom lines for rows 7 through one row before the last data row; the last
            // row's bottom comes from the outer border, hence the count minus 1.
            tmpRow = datum + 11;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, tmpRow);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

        }

        /// <summary>
        /// Writes logged values under the header drawn by ExcelBaseLayoutForDaily, using datum as a
        /// column cursor. Registers passed with true take two columns, setting and measured, so the
        /// cursor moves 2 after them and 1 after the rest, ending at datum+11. Returns without
        /// writing when the sheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int tmpRow;
            String address = String.Empty;


            tmpRow = datum;

            ExcelPrintLogValues(ws, logValues, 213, datum, true);
            datum += 2;
            ExcelPrintLogValues(ws, logValues, 214, datum, true);
            datum += 2;
            ExcelPrintLogValues(ws, logValues, 230, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 231, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 232, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 233, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 234, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 235, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 222, datum);
            datum += 1;
            ExcelPrintLogValues(ws, logValues, 223, datum);
        }

        /// <summary>
        /// Fills items with the ten channel labels in trend-slot order, so entry i matches
        /// GetTrendDataItemAddress(i). Clears items first; returns -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("sensor1_temper"));
            items.Add(Res2Str("sensor1_humi"));
            items.Add(Res2Str("sensor2_temper"));
            items.Add(Res2Str("sensor2_humi"));
            items.Add(Res2Str("sensor3_temper"));
            items.Add(Res2Str("sensor3_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));

            return items.Count;
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 9.
            ushort address = 0xFFFF;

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
                address = 222;
            else if (index == 9)
                address = 223;

            return address;
        }

        /// <summary>
        /// Two read requests make one polling cycle, indexes 0 and 1 of GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus RTU read-holding-registers request, function 3: slave id, function,
        /// start register, register count, then a CRC of the first six bytes. Index 0 reads 100
        /// registers from 200 (200 to 299); index 1 reads 81 from 300 (300 to 380). Any other index
        /// gives null.
        /// </summary>
        public Byte[] GetPollingData(byte id, int index)
        {
            ushort startAddress;
            Byte[] address8 = null;
            if (index == 0)
            {
                Byte[] requestMsg = new Byte[8];

                requestMsg[0] = id;
                requestMsg[1] = 3;

                startAddress = 200;
                address8 = BitConverter.GetBytes(startAddress);
                // BitConverter follows the machine's byte order; on a little-endian machine
                // element 1 is the high byte, so 200 goes out as 0x00 0xC8, high byte first.
                requestMsg[2] = address8[1];
                requestMsg[3] = address8[0];

                startAddress = 100;
                address8 = BitConverter.GetBytes(startAddress);
                requestMsg[4] = address8[1];
                requestMsg[5] = address8[0];

                // CRC over bytes 0 to 5; its two bytes go in at 6 and 7 in the same element order
                // as the fields above.
                startAddress = CRC.GetCRC16(requestMsg, 6);
                address8 = BitConverter.GetBytes(startAddress);
                requestMsg[6] = address8[1];
                requestMsg[7] = address8[0];

                return requestMsg;
            }
            else if (index == 1)
            {
                Byte[] requestMsg = new Byte[8];

                requestMsg[0] = id;
                requestMsg[1] = 3;

                startAddress = 300;
                address8 = BitConverter.GetBytes(startAddress);
                requestMsg[2] = address8[1];
                requestMsg[3] = address8[0];

                startAddress = 81;
                address8 = BitConverter.GetBytes(startAddress);
                requestMsg[4] = address8[1];
                requestMsg[5] = address8[0];

                startAddress = CRC.GetCRC16(requestMsg, 6);
                address8 = BitConverter.GetBytes(startAddress);
                requestMsg[6] = address8[1];
                requestMsg[7] = address8[0];

                return requestMsg;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies in the controller's buffer. A reply to 100 registers is 3 header
        /// bytes + 200 data bytes + 2 CRC bytes = 205; a reply to 81 registers is 3 + 162 + 2 =
        /// 167. Returns true only once the second part has been buffered.
        /// </summary>
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First part: buffered from offset 0 with length - 2, leaving off the two trailing
                // bytes; any other length clears the buffer.
                if (length == 205)
                    controller.BufferingData(packet, 0, (length - 2));
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Second part: buffered from offset 3, past its 3-byte header. A wrong length
                // clears everything gathered so far, so the cycle restarts from the next first
                // reply.
                if (length == 167)
                {
                    controller.BufferingData(packet, 3, (length - 3));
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
        /// 600 equals the column widths PrintLogData uses: 100 for temperature, 100 for humidity
        /// and 50 for each of the eight single channels.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Prints one page: controller name, a label row, a setting/measured row, then the value
        /// columns drawn by PrintLogDataItem. leftOffset is a value parameter, advanced locally by
        /// each column's width.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int ctop = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, ctop, pageWidth, 30, mSFAlignmentCenter);
            ctop += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, ctop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, ctop, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sensor1_temper"), g, mNormalFont, leftOffset + 200, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sensor1_humi"), g, mNormalFont, leftOffset + 250, ctop, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("sensor2_temper"), g, mNormalFont, leftOffset + 300, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sensor2_humi"), g, mNormalFont, leftOffset + 350, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sensor3_temper"), g, mNormalFont, leftOffset + 400, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("sensor3_humi"), g, mNormalFont, leftOffset + 450, ctop, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, ctop, 50, 20, mSFAlignmentCenter);

            ctop += 20;


            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, ctop, 50, 20, mSFAlignmentCenter);



            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, ctop, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, ctop, 50, 20, mSFAlignmentCenter);

            ctop += 20;


            //------------------------------------
            int calltop = ctop;
            // true marks the two wide columns that print both setting and measured values,
            // matching the 100-wide headers above.
            PrintLogDataItem(g, 213, logValues, leftOffset, ctop, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, ctop, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, ctop, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, ctop, false, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is initialized before being returned, so callers receive it ready to
            // show.
            var detailView = new DetailView.DV_HVACDDC470_PELLARIX_BRIMENIX_V100(controller);
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // List-view item with four labeled value slots, each holding placeholder text until
            // UpdateUIForControllerItem writes readings.
            ControllerItem item = new ControllerItem
            (
                controller.ConverterID,
                controller.ID,
                controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("sensor_1_temphumid"), "-0℃ / -0%",
                Res2Str("sensor_2_temphumid"), "-0℃ / -0%",
                Res2Str("sensor_3_temphumid"), "-0℃ / -0%",
                4,
                false,
                false,
                false
            );
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missing reply only the item's own reset runs; the controller is not touched
            // here.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            // Refreshes the list-view item from a raw packet. Each register is read as a signed
            // 16-bit value in tenths and printed with one decimal, so 235 shows as 23.5℃ and -15
            // as -1.5℃.
            byte[] val2 = new byte[2];
            short value = 0;

            /* 1번 센서 */
            value = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", value * 0.1);

            /* 2번 센서 */
            value = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value2Current += string.Format(" / {0:F1}%", value * 0.1);

            // Bit 0 of register 353 hides or shows the second value; bits 1 and 2 below do the
            // same for the third and fourth, matching the bits TrendDataLogging tests in
            // recent_data[153].
            bool isNoSensor = (CalAddress.mGetConverterAddrToInt16(packet, 353) & 0x01) == 0;
            if (isNoSensor)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            /* 3번 센서 */
            value = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.Value3Current += string.Format(" / {0:F1}%", value * 0.1);
            
            // The shift binds tighter than &, so this isolates bit 1 of register 353.
            bool isNoSensor2 = (CalAddress.mGetConverterAddrToInt16(packet, 353) >> 1 & 0x01) == 0;
            if (isNoSensor2)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            /* 4번 센서 */
            value = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 235);
            item.Value4Current += string.Format(" / {0:F1}%", value * 0.1);

            bool isNoSensor3 = (CalAddress.mGetConverterAddrToInt16(packet, 353) >> 2 & 0x01) == 0;
            if (isNoSensor3)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Run and warning flags come from the controller object rather than this packet;
            // IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Sets or clears bit 0x01 of register 244, the bit CheckControllerIsRunning reads; the
            // last two strings label the two states in the change record.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 0x01, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // Writes the PC clock to six registers from 200 with a function 16 packet, in the
            // order hour, minute, second, day, month, and the year as its offset from 2000.
            // Nothing is sent if GetFC16Packet returns null.
            DateTime now = DateTime.Now;
            Byte[] hPacket = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000});
            if (hPacket == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, hPacket, hPacket.Length);
        }
    }
}
