/*
 * Turns the raw register data of one controller model into status, alarm, trend, report and
 * list-view output, and builds the two read requests that fetch that data. GetPollingData yields
 * request 0 and then request 1, and CheckRecvData buffers the matching replies on the Controller,
 * returning true once both are stored. Per-controller state lives on the Controller passed in.
 * recent_data supplies values, and loggingDataForStatus gathers eight trend channels across
 * TrendDataLogging calls until SummaryTrendData reads and clears them. The addresses 213, 214 and
 * 230 to 235 key those channels, in that order, through the trend, Excel, print and selection
 * methods.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XControls;
using XProtocol.FPPProcess;
using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Drawing2D;
using Common.ExcelDraw;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields, because each method receives the Controller it acts on, so
    /// the single instance from Instance() can be shared. It relies on inherited helpers and fields
    /// such as Res2Str, SetExcelText, DrawTextWithRect, the excel colours and the DAILY_REPORT
    /// constants.
    /// </summary>
    class PT_HVACDDC470_Fan_Inverter_V134 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which skips the lock in Instance() sees a fully built
        /// object and not a reordered, half-initialised one.
        /// </summary>
        private static volatile PT_HVACDDC470_Fan_Inverter_V134 _instance = null;
        /// <summary>
        /// Lock object that guards creation of _instance; Instance() is the only place that uses
        /// it.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked lazy creation. The outer null test avoids taking the lock once the object
        /// exists. The inner test stops two threads that both saw null from each creating their own
        /// instance.
        /// </summary>
        public static PT_HVACDDC470_Fan_Inverter_V134 Instance()
        {
            if(_instance == null)
            {
                lock(syncRoot)
                {
                    if(_instance == null)
                        _instance = new PT_HVACDDC470_Fan_Inverter_V134();
                }
            }

            return _instance;
        }


        /// <summary>
        /// Builds the log text for a setting written to the given address: item name, the localized
        /// 'changed' word, then the new value. Each case group decides how value is shown. A
        /// sentinel becomes 'unused', small codes become localized mode words, and everything else
        /// prints the number followed by itemUnit. An address with no case, or a code its case does
        /// not list, returns string.Empty rather than throwing.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string msg = string.Empty;
            switch(address)
            {
                // For these addresses 0 is the 'not used' marker. For example, 25 with unit ℃
                // gives 'Name changed : 25℃', while 0 gives the name, 'changed' and the 'unused'
                // word from the resources.
                case 248: case 249: case 250: case 251: case 252: case 253: case 258: case 375:
                    {
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 254: case 255:
                    {
                        // For these two addresses -20.1 is the 'unused' marker and is compared by
                        // exact double equality. Any other value, including 0, is printed with its
                        // unit.
                        if(value == (-20.1))
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 256: case 257:
                    {
                        // Here -0.1 marks 'unused', so 0 counts as a real setting and prints as
                        // '0' plus the unit.
                        if(value == (-0.1))
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 259: case 260: case 261: case 262: case 263: case 264: case 294: case 295: case 296: case 297: case 298: case 299: case 300: case 301: case 302: case 303:
                case 306: case 307: case 312: case 313: case 329: case 330: case 331: case 332: case 345: case 346: case 347: case 348: case 356: case 357: case 358: case 359:
                case 360: case 361: case 374: case 377:
                    {
                        // Plain numeric settings with no sentinel. Value and unit are always
                        // printed, so 0 shows as '0' plus the unit, never as 'unused'.
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                case 265:
                    {
                        // Codes for 265: 0 is unused, 5 and 6 are the two proportional modes, and
                        // anything else is a step count printed as the number followed by the
                        // 'step' word. For example, 3 gives 'Name changed : 3' plus that word.
                        // itemUnit plays no part in this case.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 5)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if(value == 6)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                case 266:
                    {
                        // Only 0 and 1 have their own words. Every other value, for example 2 or
                        // 7, reads as heating.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 1)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    }
                    break;
                case 267:
                    {
                        // Same shape as 265, but the proportional codes move up by one to 6 and 7,
                        // so 5 prints here as a step count.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 6)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if(value == 7)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                case 268:
                    {
                        // Codes 3 and 4 are the proportional modes for 268. The last branch prints
                        // only the step word, without the number.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 3)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if(value == 4)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    }
                    break;
                case 325: case 326: case 327: case 328:
                    {
                        // Maps codes 0 to 10 onto a mode or air-stream word. Codes 5 to 10 use
                        // fixed abbreviations instead of resource lookups. Codes above 10, and
                        // fractional values, match no branch and leave msg empty.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if(value == 1)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else if(value == 2)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                        else if(value == 3)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if(value == 4)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                        else if(value == 5)
                            msg = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                        else if(value == 6)
                            msg = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                        else if(value == 7)
                            msg = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                        else if(value == 8)
                            msg = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                        else if(value == 9)
                            msg = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                        else if(value == 10)
                            msg = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    }
                    break;
                case 337:
                    {
                        // Only 0 is told apart. Every non-zero value gives the second word.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                        else
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    }
                    break;
                case 339: case 340: case 341:
                    {
                        // Two-way choice: 0 selects the first mode word and any non-zero value
                        // selects the second.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                        else
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    }
                    break;

                case 269: case 353: case 354: case 355: case 362:
                    {
                        // Only 0 and 1 produce text. Any other value leaves msg empty for these
                        // five addresses.
                        if(value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if(value == 1)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;

                case 376:
                    {
                        // How 376 is read depends on recent_data[66]. When it is 1, the step
                        // counts run 1 to 4 and the proportional codes are 5 and 6. When it is 2,
                        // the steps run 1 to 5 and the codes shift to 6 and 7. Any other value
                        // leaves msg empty. The step branches format fixed Korean text rather than
                        // going through Res2Str, so they read the same whatever resource language
                        // is active.
                        if(controller.recent_data[66] == 1)
                        {
                            if(value == 0)
                                msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else if(value == 1)
                                msg = string.Format("{0} 변경 : 1스텝", itemName);
                            else if(value == 2)
                                msg = string.Format("{0} 변경 : 2스텝", itemName);
                            else if(value == 3)
                                msg = string.Format("{0} 변경 : 3스텝", itemName);
                            else if(value == 4)
                                msg = string.Format("{0} 변경 : 4스텝", itemName);
                            else if(value == 5)
                                msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                            else if(value == 6)
                                msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        }
                        else if(controller.recent_data[66] == 2)
                        {
                            // Second layout: one more step code than above, with the proportional
                            // codes pushed up to 6 and 7.
                            if(value == 0)
                                msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else if(value == 1)
                                msg = string.Format("{0} 변경 : 1스텝", itemName);
                            else if(value == 2)
                                msg = string.Format("{0} 변경 : 2스텝", itemName);
                            else if(value == 3)
                                msg = string.Format("{0} 변경 : 3스텝", itemName);
                            else if(value == 4)
                                msg = string.Format("{0} 변경 : 4스텝", itemName);
                            else if(value == 5)
                                msg = string.Format("{0} 변경 : 5스텝", itemName);
                            else if(value == 6)
                                msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                            else if(value == 7)
                                msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        }

                    }
                    break;
            }

            // Empty when the address has no case or the value falls outside the codes its case
            // lists.
            return msg;
        }


        #region WarningString
        /// <summary>
        /// Fills items with one entry per alarm bit that is set and returns how many were added, or
        /// -1 when items is null. The keys are fixed slot numbers, not bit positions: 0 and 1, then
        /// 6 to 28, so 2 to 5 are never filled for this model. Clearing first stops earlier results
        /// from lingering and means Add never meets a duplicate key. data must hold the byte at
        /// each position mGetConverterAddressPos returns and the byte after it.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if(items == null)
                return -1;

            items.Clear();

            // mGetConverterAddressPos turns an address into a byte position in data. Each address
            // is read as two bytes: the byte at that position and the one after it.
            int address = Util.CalAddress.mGetConverterAddressPos(245);
            // Second byte of 245: bits 0x01 and 0x02 give slots 0 and 1. Its higher bits are not
            // turned into entries.
            if((data[address + 1] & 0x01) > 0)
                items.Add((int)0, Res2Str("sa_fan"));

            if((data[address + 1] & 0x02) > 0)
                items.Add((int)1, Res2Str("ra_fan"));


            // First byte of 245: its eight bits map in order to slots 6 to 13. For example, a byte
            // of 0x05 adds slots 6 and 8.
            if((data[address] & 0x01) > 0)
                items.Add((int)6, Res2Str("temper_sensor_alarm"));
            if((data[address] & 0x02) > 0)
                items.Add((int)7, Res2Str("humi_sensor_alarm"));
            if((data[address] & 0x04) > 0)
                items.Add((int)8, Res2Str("comp1_alarm"));
            if((data[address] & 0x08) > 0)
                items.Add((int)9, Res2Str("comp2_alarm"));
            if((data[address] & 0x10) > 0)
                items.Add((int)10, Res2Str("comp3_alarm"));
            if((data[address] & 0x20) > 0)
                items.Add((int)11, Res2Str("comp4_alarm"));
            if((data[address] & 0x40) > 0)
                items.Add((int)12, Res2Str("heater_alarm"));
            if((data[address] & 0x80) > 0)
                items.Add((int)13, Res2Str("humidifier_alarm"));

            // Same two-byte reading for 246, which supplies slots 14 to 28.
            address = Util.CalAddress.mGetConverterAddressPos(246);
            // Second byte of 246: all eight bits map to slots 14 to 21, from bit 0x01 to slot 14
            // up to bit 0x80 to slot 21.
            if((data[address + 1] & 0x01) > 0)
                items.Add((int)14, Res2Str("wl"));
            if((data[address + 1] & 0x02) > 0)
                items.Add((int)15, Res2Str("water_level_meter_check"));
            if((data[address + 1] & 0x04) > 0)
                items.Add((int)16, Res2Str("low_water_level"));
            if((data[address + 1] & 0x08) > 0)
                items.Add((int)17, Res2Str("alarm_low_temper"));
            if((data[address + 1] & 0x10) > 0)
                items.Add((int)18, Res2Str("alarm_high_temper"));
            if((data[address + 1] & 0x20) > 0)
                items.Add((int)19, Res2Str("low_humi_alarm"));
            if((data[address + 1] & 0x40) > 0)
                items.Add((int)20, Res2Str("high_humi_alarm"));
            if((data[address + 1] & 0x80) > 0)
                items.Add((int)21, Res2Str("water_supply_alarm"));


            // First byte of 246: bit 0x01 gives slot 22, bit 0x02 is skipped, and 0x04 to 0x80
            // give slots 23 to 28. A byte of 0x07 therefore adds only slots 22 and 23.
            if((data[address] & 0x01) > 0)
                items.Add((int)22, Res2Str("dp_alarm"));
            if((data[address] & 0x04) > 0)
                items.Add((int)23, Res2Str("oa_temper_sensor"));
            if((data[address] & 0x08) > 0)
                items.Add((int)24, Res2Str("oa_humi_sensor"));
            if((data[address] & 0x10) > 0)
                items.Add((int)25, Res2Str("ea_temper_sensor"));
            if((data[address] & 0x20) > 0)
                items.Add((int)26, Res2Str("ea_humi_sensor"));
            if((data[address] & 0x40) > 0)
                items.Add((int)27, Res2Str("mix_temp_sensor"));
            if((data[address] & 0x80) > 0)
                items.Add((int)28, Res2Str("mix_humi_sensor"));


            // The LINQ Count() over the dictionary, equal to the number of alarms added above.
            return items.Count();
        }
        #endregion WarningString

        #region Check DeviceState
        /// <summary>
        /// Running state is bit 0x01 of the byte after the position of 244. RunControl writes
        /// through the same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = Util.CalAddress.mGetConverterAddressPos(244);
            if((data[address + 1] & 0x01) > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position of 245 is
        /// non-zero. CheckWarningData reads 245 and 246 as two bytes each. When 246 directly
        /// follows 245, these four bytes cover both words, including bits that CheckWarningData
        /// gives no label. Such a bit makes this method return true while the alarm list stays
        /// empty.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {           
            int address = Util.CalAddress.mGetConverterAddressPos(245);
            if(data[address] > 0 || data[address + 1] > 0 || data[address + 2] > 0 || data[address + 3] > 0)
            {
                return true;
            }

            return false;
        }
#endregion Check DeviceState


        /// <summary>
        /// Adds one sample to each enabled channel in controller.loggingDataForStatus, scaling the
        /// raw value by 0.1, so raw 235 becomes 23.5. The recent_data indices are the
        /// SummaryTrendData addresses minus 200: 13 for 213, 14 for 214, and 30 to 35 for 230 to
        /// 235. Channels 0 and 1 are always sampled, and channels 2 to 7 only while their flag is
        /// non-zero. SummaryTrendData later turns the totals into one record and clears them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value = controller.recent_data[13] * 0.1;
            // The first sample after a reset seeds max, min and sum, so values from before the
            // reset never enter the result. Later samples only widen max or min and add to sum.
            if(controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if(value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;

                if(value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            // count is the divisor SummaryTrendData uses for the average, so it must grow with
            // every value added to sum.
            controller.loggingDataForStatus[0].count++;


            // Channel 1 follows the same seed-or-update steps for recent_data[14].
            value = controller.recent_data[14] * 0.1;
            if(controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if(value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;

                if(value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;

                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;


            // recent_data[153] enables channels 2 and 3 together, [154] enables 4 and 5, and [155]
            // enables 6 and 7. The flags at addresses 353 to 355 decide in
            // UpdateUIForControllerItem whether the oa, ea and mix values are shown.
            if(controller.recent_data[153] > 0)
            {
                value = controller.recent_data[30] * 0.1;
                if(controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if(value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;

                    if(value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;

                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Zeroing count while the flag is off makes SummaryTrendData skip the channel. It
                // also makes the next enabled sample reseed max, min and sum instead of mixing in
                // older values.
                controller.loggingDataForStatus[2].count = 0;
            }

            // Channel 3 shares the flag of channel 2 and reads recent_data[31].
            if(controller.recent_data[153] > 0)
            {
                value = controller.recent_data[31] * 0.1;
                if(controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if(value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;

                    if(value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;

                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            // Channels 4 and 5 share recent_data[154] and read recent_data[32] and [33].
            if(controller.recent_data[154] > 0)
            {
                value = controller.recent_data[32] * 0.1;
                if(controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if(value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;

                    if(value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;

                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            if(controller.recent_data[154] > 0)
            {
                value = controller.recent_data[33] * 0.1;
                if(controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if(value > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = value;

                    if(value < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = value;

                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // Channels 6 and 7 share recent_data[155] and read recent_data[34] and [35].
            if(controller.recent_data[155] > 0)
            {
                value = controller.recent_data[34] * 0.1;
                if(controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if(value > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = value;

                    if(value < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = value;

                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            if(controller.recent_data[155] > 0)
            {
                value = controller.recent_data[35] * 0.1;
                if(controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if(value > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = value;

                    if(value < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = value;

                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }

            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }
        }
        /// <summary>
        /// Converts the gathered samples into a TrendLogItems record with one entry per channel
        /// that has at least one sample, then clears the accumulators and starts a new logging
        /// period. Each entry carries max, average and min rounded to one decimal. For example,
        /// samples 23.5, 24.0 and 24.6 give sum 72.1 over count 3, an average of 24.033..., stored
        /// as 24.0, with max 24.6 and min 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max;
            double min;
            double avg;
            TrendLogItems logs = new TrendLogItems(controller);

            // count > 0 guards the division below. A channel that was disabled or never sampled
            // produces no entry at all, rather than zeros.
            if(controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                // Math.Round with one digit uses .NET's default round-half-to-even on the binary
                // value. A value of exactly 24.25 therefore becomes 24.2, not 24.3.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only channels 0 and 1 carry a reference value and true. The reference is
                // recent_data[59] scaled by 0.1, read once at summary time rather than averaged.
                logs.AddTrendItem(213,
                                    max,
                                    avg,
                                    min,
                                    controller.recent_data[59] * 0.1,
                                    true);
            }

            if(controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Humidity uses recent_data[60] as its reference value in the same way.
                logs.AddTrendItem(214,
                                    max,
                                    avg,
                                    min,
                                    controller.recent_data[60] * 0.1,
                                    true);
            }

            if(controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // Channels 2 to 7 have no reference value: 0 and false are passed in its place.
                logs.AddTrendItem(230,
                                    max,
                                    avg,
                                    min,
                                    0,
                                    false);
            }

            if(controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                logs.AddTrendItem(231,
                                    max,
                                    avg,
                                    min,
                                    0,
                                    false);
            }

            if(controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                logs.AddTrendItem(232,
                                    max,
                                    avg,
                                    min,
                                    0,
                                    false);
            }

            if(controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                logs.AddTrendItem(233,
                                    max,
                                    avg,
                                    min,
                                    0,
                                    false);
            }

            if(controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                logs.AddTrendItem(234,
                                    max,
                                    avg,
                                    min,
                                    0,
                                    false);
            }

            if(controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                logs.AddTrendItem(235,
                                    max,
                                    avg,
                                    min,
                                    0,
                                    false);
            }

            // Must come after all the reads above. Clearing earlier would lose this period's
            // samples, and skipping it would carry the totals into the next summary.
            controller.ClearLoggingBuffer();
            // The next logging period is timed from this summary.
            controller.first_data_logging_time = DateTime.Now;

            return logs;
        }
        /// <summary>
        /// Writes one controller block of the daily sheet: the frame and headings first, then the
        /// values. On success datum moves on by 10 so the next block starts just after this one. On
        /// any exception the method returns false and datum stays put, because the increment
        /// follows both calls. The helpers use datum as a column index, so blocks sit side by side.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // 10 is the width of one block, columns datum to datum+9, as laid out by
                // ExcelBaseLayoutForDaily.
                datum += 10;
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Describes the same eight channels, keyed by the same addresses and in the same order as
        /// GetTrendDataItems, for the trend export. Temperature and humidity each have two
        /// sub-items on one address, flagged true under the setting label and false under the
        /// measure label. The other six channels are single items with horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            ExcelDraw.ExcelTrendGroup group;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]
                                                                                                                                                                                                                                                                {
                                                             new ExcelTrenditem(Res2Str("setting"), 213, true),
                                                             new ExcelTrenditem(Res2Str("measure"), 213, false),
                                                                                                                                                                                                                                                                }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]
                                                                                                                                                                                                                                                                {
                                                             new ExcelTrenditem(Res2Str("setting"), 214, true),
                                                             new ExcelTrenditem(Res2Str("measure"), 214, false),
                                                                                                                                                                                                                                                                }),
                new ExcelTrenditems(Res2Str("oa_temper"), (UInt16)230) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_humi"), (UInt16)231) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_temper"), (UInt16)232) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_humi"), (UInt16)233) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_temp"), (UInt16)234) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_humi"), (UInt16)235) { horizontalWidth = 10 },
            };
            group = new ExcelDraw.ExcelTrendGroup(groupName, items);
            return group;
        }

        /// <summary>
        /// Draws the frame of one block. EPPlus GetAddress takes the row first and the column
        /// second, so currentRow holds a column here, despite its name. Row 4 carries the
        /// controller name across columns datum to datum+9, row 5 the channel headings, row 6 the
        /// setting and measure sub-headings, and data starts at row 7. With datum 1, the name cell
        /// is GetAddress(4, 1, 4, 10), which is A4:J4.
        /// </summary>
        void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet skips the whole layout, leaving nothing drawn for the block.
            if(ws == null) return;

            string cellPos = string.Empty;
            int currentRow;

            // The name cell spans ten columns, datum to datum+9. It is the only SetExcelText call
            // in this method that passes true as the fifth argument.
            currentRow = datum + 9;
            cellPos = ExcelCellBase.GetAddress(4, datum, 4, currentRow);
            ws.Cells[cellPos].Merge = true;

            SetExcelText(ws, cellPos, 10, string.Empty, true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            currentRow = datum; currentRow++;

            // The temperature heading spans datum and datum+1, above its setting and measure
            // columns.
            cellPos = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments are evaluated left to right, so the start column uses currentRow+1 before
            // the assignment inside the call moves currentRow on by two. With datum 1 this gives
            // columns 3 to 4 and leaves currentRow at 4.
            cellPos = ExcelCellBase.GetAddress(5, currentRow + 1, 5, currentRow = currentRow + 2);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // ++currentRow runs before the last argument is read, so the start and end columns are
            // equal. Each remaining heading takes one column and spans rows 5 and 6, because these
            // channels have no sub-heading. With datum 1 the six headings land in columns 5 to 10.
            cellPos = ExcelCellBase.GetAddress(5, ++currentRow, 6, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            cellPos = ExcelCellBase.GetAddress(5, ++currentRow, 6, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            cellPos = ExcelCellBase.GetAddress(5, ++currentRow, 6, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            cellPos = ExcelCellBase.GetAddress(5, ++currentRow, 6, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            cellPos = ExcelCellBase.GetAddress(5, ++currentRow, 6, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            cellPos = ExcelCellBase.GetAddress(5, ++currentRow, 6, currentRow);
            ws.Cells[cellPos].Merge = true;
            SetExcelText(ws, cellPos, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));


            // Back to the first column for the row-6 sub-headings under temperature and humidity.
            currentRow = datum;

            cellPos = ExcelCellBase.GetAddress(6, currentRow);
            SetExcelText(ws, cellPos, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column number, so this sets the width of the column just written,
            // not of a row.
            ws.Column(currentRow).Width = 6.63;

            cellPos = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, cellPos, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;

            cellPos = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, cellPos, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currentRow).Width = 6.63;


            cellPos = ExcelCellBase.GetAddress(6, ++currentRow);
            SetExcelText(ws, cellPos, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currentRow).Width = 6.63;




            currentRow = datum + 9;
            // The four corners run from row 4 to row 4 + DAILY_REPORT_TOTAL_RECORD_COUNT + 2.
            // Since data starts at row 7, that bottom row is the last data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, currentRow),
                                                                            ExcelCellBase.GetAddress(4 + DAILY_REPORT_TOTAL_RECORD_COUNT + 2, datum), ExcelCellBase.GetAddress(4 + DAILY_REPORT_TOTAL_RECORD_COUNT + 2, currentRow), ExcelBorderStyle.Thin);

            currentRow = datum + 9;
            // Thin lines above and below the heading row, across all ten columns.
            cellPos = ExcelCellBase.GetAddress(5, datum, 5, currentRow);
            ws.Cells[cellPos].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = datum; currentRow += 9;
            cellPos = ExcelCellBase.GetAddress(6, datum, 6, currentRow);
            ws.Cells[cellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currentRow = datum + 1;
            // Dotted lines from row 6 to the last data row split the setting column from the
            // measure column. This one is at datum+1, and the next one at datum+3.
            cellPos = ExcelCellBase.GetAddress(6, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            currentRow += 2;
            cellPos = ExcelCellBase.GetAddress(6, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Left.Style = ExcelBorderStyle.Dotted;


            currentRow = datum + 2;
            // Thin lines from row 5 down mark group edges. They fall left of datum+2 between
            // temperature and humidity, right of datum+3, and on both sides of datum+5, datum+7
            // and datum+9. Together these give every single-value column solid edges.
            cellPos = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            ++currentRow;
            cellPos = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currentRow += 2;
            cellPos = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currentRow += 2;
            cellPos = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currentRow += 2;
            cellPos = ExcelCellBase.GetAddress(5, currentRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, currentRow);
            ws.Cells[cellPos].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellPos].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currentRow = datum + 9;
            // Dotted separators under data rows 7 to COUNT+5. The loop stops one short so the last
            // data row keeps the thin bottom edge from SetBorderAround.
            for(int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                cellPos = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, currentRow);
                ws.Cells[cellPos].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the value cells of one block: the record with index col goes to row col+7, and
        /// each channel goes to the column the frame set up for it. Only records whose bSet is true
        /// are written, so gaps stay blank. datum is a by-value copy, so the shifts below do not
        /// reach the caller. Each array needs at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
        /// shorter one throws IndexOutOfRangeException, which ExcelPrintData turns into a false
        /// return.
        /// </summary>
        void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if(ws == null) return;
            if(logValues == null) return;

            int currentRow;
            string cellPos = string.Empty;

            // currentRow is a column again: datum gets the guide values and datum+1 the avg values
            // for 213.
            currentRow = datum; currentRow++;
            LogValue[] lv;
            if(logValues.ContainsKey(213) == true)
            {
                lv = null;
                if((logValues.TryGetValue(213, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                // Record 0 lands in row 7, just under the sub-headings. guide
                                // fills the setting column and avg fills the measure column beside
                                // it.
                                cellPos = ExcelCellBase.GetAddress(col + 7, datum);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].guide);

                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            // Shifts both columns two to the right for 214, so guide goes in the block's datum+2
            // and avg in datum+3.
            datum += 2; currentRow = datum + 1;
            if(logValues.ContainsKey(214) == true)
            {
                lv = null;
                if((logValues.TryGetValue(214, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, datum);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].guide);

                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            // From here each channel fills one avg column, one further right each time: 230 in the
            // block's datum+4 up to 235 in datum+9.
            ++currentRow;
            if(logValues.ContainsKey(230) == true)
            {
                lv = null;
                if((logValues.TryGetValue(230, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            ++currentRow;
            if(logValues.ContainsKey(231) == true)
            {
                lv = null;
                if((logValues.TryGetValue(231, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            ++currentRow;
            if(logValues.ContainsKey(232) == true)
            {
                lv = null;
                if((logValues.TryGetValue(232, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            ++currentRow;
            if(logValues.ContainsKey(233) == true)
            {
                lv = null;
                if((logValues.TryGetValue(233, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            ++currentRow;
            if(logValues.ContainsKey(234) == true)
            {
                lv = null;
                if((logValues.TryGetValue(234, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
            ++currentRow;
            if(logValues.ContainsKey(235) == true)
            {
                lv = null;
                if((logValues.TryGetValue(235, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT; col++)
                        {
                            if(lv[col].bSet)
                            {
                                cellPos = ExcelCellBase.GetAddress(col + 7, currentRow);
                                SetExcelText(ws, cellPos, 8, string.Empty, false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[col].avg);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fills items with the eight channel labels and returns 8, or -1 if items is null. List
        /// position i pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if(items == null)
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

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 7. It matches none of the eight
            // channel addresses.
            UInt16 address = 0xFFFF;

            switch(index)
            {
                case 0:
                    address = 213;
                    break;
                case 1:
                    address = 214;
                    break;
                case 2:
                    address = 230;
                    break;
                case 3:
                    address = 231;
                    break;
                case 4:
                    address = 232;
                    break;
                case 5:
                    address = 233;
                    break;
                case 6:
                    address = 234;
                    break;
                case 7:
                    address = 235;
                    break;
                default:
                    break;
            }

            return address;
        }

        public int GetPollingDataCount()
        {
            // Number of request frames per poll cycle. GetPollingData answers for indexes 0 and 1.
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte request frame: device id, function byte 0x03, a 16-bit start address
        /// and a 16-bit count, then a 16-bit CRC over the first six bytes. Index 0 asks from 200
        /// for 100, and index 1 from 300 for 78. On a little-endian host BitConverter puts the low
        /// byte first, so data[1] is the high byte and each field goes out high byte first. For
        /// example, 200 (0x00C8) becomes 0x00, 0xC8.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] data = null;

            if(index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                addr = 200;
                data = BitConverter.GetBytes(addr);
                packet[2] = data[1];
                packet[3] = data[0];
                addr = 100;
                data = BitConverter.GetBytes(addr);
                packet[4] = data[1];
                packet[5] = data[0];

                // The CRC must be computed after bytes 0 to 5 are final, since it covers exactly
                // those six bytes. It is stored data[1] first, like the fields above.
                addr = Util.CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes(addr);
                packet[6] = data[1];
                packet[7] = data[0];

                return packet;
            }
            else if(index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;
                addr = 300;
                data = BitConverter.GetBytes(addr);
                packet[2] = data[1];
                packet[3] = data[0];
                // CheckRecvData expects 161 bytes for this reply, which is 3 + 78×2 + 2.
                addr = 78;
                data = BitConverter.GetBytes(addr);
                packet[4] = data[1];
                packet[5] = data[0];

                addr = Util.CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes(addr);
                packet[6] = data[1];
                packet[7] = data[0];

                return packet;
            }
            // Indexes other than 0 and 1 get null.
            return null;
        }

        /// <summary>
        /// Gathers the two replies into the controller's buffer and returns true only once the
        /// second one is stored. While DataBufferingCount is 0, a reply must be 205 bytes long,
        /// which is 3 + 100×2 + 2 and matches request 0; it is buffered and false is returned.
        /// After that, a reply must be 161 bytes long to be appended and complete the pair. Any
        /// other length clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if(controller.DataBufferingCount == 0)
            {
                if(length == 205)
                {
                    // Passes length - 2, so the last two bytes of the first frame are not
                    // buffered.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if(length == 161)
                {
                    // Starts at byte 3, so the three leading bytes of the second reply are not
                    // appended, and passes length - 3 as the remaining length.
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
        /// 500 is the sum of the column widths PrintLogData draws: two 100-wide pairs plus six
        /// 50-wide columns.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Draws one page of the daily report with GDI+: the controller name, channel headings and
        /// sub-headings, then one 20-high row per record. Each channel column is drawn top to
        /// bottom, and Yoffset is then reset to the first data row, so the columns do not depend on
        /// one another. A channel missing from logValues gets a column of empty boxes, and records
        /// without bSet get empty boxes too.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int Yoffset = 70;
            int width = GetPrintPageWidth();

            int record_count_per_page = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // PageNo is 1-based on entry. The page equal to DAILY_REPORT_PAGE_COUNT draws
            // DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows instead of the normal count.
            if(PageNo == DAILY_REPORT_PAGE_COUNT)
            {
                record_count_per_page = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // Converts PageNo to 0-based for the record index; 0 is left as it is, so pages 0 and
            // 1 both start at the first record. Rows read col + PageNo *
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE, so page 3 starts at twice that count.
            if(PageNo != 0)
                --PageNo;

            // Title band at y 70, 30 high, across the full page width. Headings follow at y 100
            // and sub-headings at y 120, so data rows start at y 140.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, Yoffset, width, 30, mSFAlignmentCenter);
            Yoffset += 30;

            // Heading x offsets from leftOffset: temperature at 0 and humidity at 100, each 100
            // wide, then the six single channels from 200 to 450, each 50 wide.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, Yoffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, Yoffset, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, Yoffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, Yoffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, Yoffset, 50, 20, mSFAlignmentCenter);
            Yoffset += 20;

            // Setting and measure each take 50 of the 100-wide temperature and humidity headings.
            // The six single channels show only a measure label.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, Yoffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, Yoffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, Yoffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, Yoffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, Yoffset, 50, 20, mSFAlignmentCenter);
            Yoffset += 20;

            // yOffSet keeps the first data row so each channel column below can restart from it.
            int yOffSet = Yoffset;

            LogValue[] lv;
            if(logValues.ContainsKey(213) == true)
            {
                lv = null;
                if((logValues.TryGetValue(213, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            // The index points into the whole day's array. The array must reach
                            // the page's first record plus record_count_per_page for the last
                            // page.
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, Yoffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                // An unset record still gets two outlined empty boxes so the grid
                                // stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, Yoffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, Yoffset, 50, 20);
                            }

                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                // No array for 213: draws the page's empty grid so the column still shows.
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, Yoffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, Yoffset, 50, 20);

                    Yoffset += 20;
                }
            }

            // Back to the first data row before the humidity column.
            Yoffset = yOffSet;


            // Humidity pair at +100 and +150, following the same rules as temperature.
            if(logValues.ContainsKey(214) == true)
            {
                lv = null;
                if((logValues.TryGetValue(214, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, Yoffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, Yoffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, Yoffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, Yoffset, 50, 20);

                    Yoffset += 20;
                }
            }



            Yoffset = yOffSet;



            // From here each channel has a single measure column, 50 wide, from leftOffset + 200
            // up to + 450, filled with avg only.
            if(logValues.ContainsKey(230) == true)
            {
                lv = null;
                if((logValues.TryGetValue(230, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, Yoffset, 50, 20);
                    Yoffset += 20;
                }
            }




            Yoffset = yOffSet;



            if(logValues.ContainsKey(231) == true)
            {
                lv = null;
                if((logValues.TryGetValue(231, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, Yoffset, 50, 20);
                    Yoffset += 20;
                }
            }
            Yoffset = yOffSet;


            if(logValues.ContainsKey(232) == true)
            {
                lv = null;
                if((logValues.TryGetValue(232, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, Yoffset, 50, 20);
                    Yoffset += 20;
                }
            }
            Yoffset = yOffSet;


            if(logValues.ContainsKey(233) == true)
            {
                lv = null;
                if((logValues.TryGetValue(233, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, Yoffset, 50, 20);
                    Yoffset += 20;
                }
            }
            Yoffset = yOffSet;


            if(logValues.ContainsKey(234) == true)
            {
                lv = null;
                if((logValues.TryGetValue(234, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, Yoffset, 50, 20);
                    Yoffset += 20;
                }
            }
            Yoffset = yOffSet;



            if(logValues.ContainsKey(235) == true)
            {
                lv = null;
                if((logValues.TryGetValue(235, out lv)) == true)
                {
                    if(lv != null)
                    {
                        for(int col = 0; col < record_count_per_page; col++)
                        {
                            if(lv[col + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(lv[col + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 450, Yoffset, 50, 20, mSFAlignmentCenter);
                            }
                            else {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, Yoffset, 50, 20);
                            }
                            Yoffset += 20;
                        }
                    }
                }
            }
            else {
                for(int col = 0; col < record_count_per_page; col++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, Yoffset, 50, 20);
                    Yoffset += 20;
                }
            }
        }

        #region Common UI
        /// <summary>
        /// Creates the detail view for this model and calls InitializeUI before returning it.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView;
            detailView = new DV_HVACDDC470_Fan_Inverter_V134(controller);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Builds the list item with four labelled values. The '-0' texts stay until
        /// UpdateUIForControllerItem replaces them with readings.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                    Res2Str("temper_humi2"), "-0℃ / -0%",
                                    Res2Str("oa_temper"), "-0℃",
                                    Res2Str("ea_temper"), "-0℃",
                                    Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }
        /// <summary>
        /// The item resets its own values; controller is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Refreshes the list item from the full reply buffer. Values are read as signed 16-bit
        /// numbers, scaled by 0.1 and shown with one decimal, so raw -52 reads '-5.2℃' and raw 455
        /// reads '45.5%'. Values 2 to 4 are hidden when their flag at 353, 354 or 355 is 0. Running
        /// and warning come from the controller's stored flags, not from this packet.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            int recvValue;
            short tempShort;

            // Value1 combines two readings: temperature from 213, with humidity from 214 appended
            // after a slash.
            tempShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", (tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", (tempShort * 0.1));

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", (tempShort * 0.1));

            // A flag of 0 hides the oa value and any other value shows it. 354 does the same for
            // the ea value and 355 for the mix value.
            recvValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353);
            if(recvValue == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", (tempShort * 0.1));

            recvValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354);
            if(recvValue == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            tempShort = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", (tempShort * 0.1));

            recvValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355);
            if(recvValue == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;


            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set true because a packet arrived. NoReplyForControllerItem handles the case where
            // none did.
            item.IsConnected = true;
        }

        /// <summary>
        /// Hands the same packet to FPP_HVDDC470V110001.Instance for the floor-plan display.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes the run/stop bit at 244, the address whose 0x01 bit CheckControllerIsRunning
        /// reads. 'Run' or 'Stop' is passed with the localized action name.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
