/*
 * Turns this controller's register data and its recent_data array into alarm lists, running and
 * warning flags, setting-change messages and on-screen values. It also collects five measured
 * channels into trend statistics and lays them out in daily Excel sheets and printed pages. One
 * shared object is obtained through Instance(), and every method works on the Controller it is
 * given. TrendDataLogging adds samples to controller.loggingDataForStatus. SummaryTrendData then
 * reads those slots out as trend items keyed 280 to 284 and clears the buffer. The same five keys,
 * in the order "temper", "humi", "dp", "oxygen1", "oxygen2", link GetTrendDataItems,
 * GetTrendDataItemAddress, ExcelExportTemplate, the Excel layout and the printed report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using Common;
using Util;
using XControls;
using Newtonsoft.Json.Linq;
using XLanguage;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Register addresses fall in three groups. 201 to 263 are settings worded by
    /// GetControllingString, 268 to 270 hold run and alarm bits, and 280 to 284 key the five trend
    /// channels; 280 to 282 are also read as current values.
    /// </summary>
    class PT_RCUDDC201PellaRixOblevoSelriLixV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Keys of the alarm list, in the order CheckWarningData decodes the alarm bits.
        /// </summary>
        private enum ErrorHistoryOrder
        {
            /// <summary>
            /// Each name's numeric value is its position, 0 to 15, and CheckWarningData uses it as
            /// the dictionary key, so inserting or reordering names changes the keys callers
            /// receive.
            /// </summary>
            FAN_ALARM, COOLING1_ALARM, HEATING1_ALARM, FILTER_DP, WL2_ALARM, TEMP_SENSOR_ALARM, HUMI_SENSOR_ALARM,
            ALRM_LOW_TEMP, ALARM_HIGH_TEMP, LOW_HUMI_ALARM, HIGH_HUMI_ALARM, LOW_DP_ALARM, HIGH_DP_ALARM,
            EXHAST_FAN_ALARM, LOW_OXYGEN1, LOW_OXYGEN2,
        }

        /// <summary>
        /// Marked volatile so the unlocked null check in Instance() never sees a stale or partly
        /// published reference.
        /// </summary>
        private static volatile PT_RCUDDC201PellaRixOblevoSelriLixV100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() while the shared object is created.
        /// </summary>
        private static object syncRoot = new object();

        public static PT_RCUDDC201PellaRixOblevoSelriLixV100 Instance()
        {
            // The outer check skips the lock once the object exists. The inner check, made while
            // holding the lock, stops two threads that both saw null from creating two objects.
            if (_instance == null)
			{
				lock (syncRoot)
				{
					if (_instance == null)
						_instance = new PT_RCUDDC201PellaRixOblevoSelriLixV100();
				}
			}

			return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting change in the form "itemName changed : detail". The
        /// detail is a Res2Str word for coded values, or the raw value followed by itemUnit. An
        /// address not listed in the switch returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string returnMessage = string.Empty; ;
            switch (address)
            {
                // Fan speed code: 0, 1 and 2 map to low, mid and high. Any other value leaves the
                // detail empty, so the text ends right after the colon.
                case 201:
                    if (value == 0)
                        returnMessage = Res2Str("low_speed");
                    else if (value == 1)
                        returnMessage = Res2Str("mid_speed");
                    else if (value == 2)
                        returnMessage = Res2Str("high_speed");

                    // The detail word is chosen first and only then wrapped with itemName and the
                    // "changed" text.
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), returnMessage);
                    break;
                case 202:
                    // Run state: 0 reads as stop, any other value as run.
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0? Res2Str("stop"):Res2Str("run") );
                    break;
                // Plain numeric settings: the value is printed as received with the unit appended,
                // so 25 with unit ℃ gives "itemName changed : 25℃".
                case 203: case 204: case 205: case 206: case 207: case 208: case 231: case 232: case 235: case 236: case 237: case 262: case 263:
                    returnMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these addresses 0 is worded as "unused", and any other value is printed with
                // its unit.
                case 209: case 210: case 211: case 220: case 221: case 222: case 223: case 224: case 225: case 226: case 228: case 252: case 253: case 256:
                    if (value == 0)
                        returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 251 is the one value shown as "always_on"; every other value, 0 included, is
                // printed with its unit.
                case 212:
                    if (value == 251)
                        returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_on"));
                    else
                        returnMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 214:
                case 215:
                case 216:
                case 217:
                    // 0 is "unused" and any other value "used". UpdateUIForControllerItem shows
                    // values only when the low byte at 214 or 215 is exactly 1.
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                // Only the exact value -25.1 is worded as "unused"; anything else, including
                // nearby values, is printed with its unit.
                case 250:
                case 251:
                    if (value == -25.1)
                        returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The "unused" value depends on recent_data[59]: it is -51 when the flag is 0 and
                // -510 when it is 1. So -510 while the flag is 0, or -51 while it is 1, is printed
                // as a number. recent_data must hold at least 60 entries here.
                case 254:
                case 255:
                    if (value == -51 && controller.recent_data[59] == 0)
                        returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -510 && controller.recent_data[59] == 1)
                        returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        returnMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Mode codes 0 to 4 map to manual, temper, auto, dp and oxygen; any other code
                // leaves the detail empty.
                case 258:
                    if (value == 0)
                        returnMessage = Res2Str("manual");
                    else if (value == 1)
                        returnMessage = Res2Str("temper");
                    else if (value == 2)
                        returnMessage = Res2Str("auto");
                    else if (value == 3)
                        returnMessage = Res2Str("dp");
                    else if (value == 4)
                        returnMessage = Res2Str("oxygen");
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), returnMessage);
                    break;
                // The unit symbols are literals, not Res2Str keys. 0 selects ㎜Aq and anything else
                // Pa, the same split UpdateUIForControllerItem makes on address 259 when
                // formatting the DP value.
                case 259:
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? "㎜Aq" : "Pa");
                    break;
                case 260:
                    // 0 is worded as interlock and any other value as released.
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("interlock") : Res2Str("released"));
                    break;
                case 261:
                    // Same 0-versus-nonzero wording as addresses 214 to 217.
                    returnMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;

            }
            return returnMessage;
        }
   
        /// <summary>
        /// Rebuilds items from the alarm bits at addresses 269 and 270 and returns how many alarms
        /// are set, or -1 when items is null. Clearing first means each call reflects only the
        /// current packet, and no key is ever added twice.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            byte tmpBuff;
            // Bits 0 to 7 of the low byte at 269 map, in order, to keys 0 to 7. A low byte of 0x05
            // adds FAN_ALARM (key 0) and HEATING1_ALARM (key 2).
            tmpBuff = CalAddress.mGetConverterAddrToLowByte(data, 269);

            if ((tmpBuff & 0x01) > 0)
                items.Add((int)ErrorHistoryOrder.FAN_ALARM, Res2Str("fan_alarm"));
            if ((tmpBuff & 0x02) > 0)
                items.Add((int)ErrorHistoryOrder.COOLING1_ALARM, Res2Str("cooling1_alarm"));
            if ((tmpBuff & 0x04) > 0)
                items.Add((int)ErrorHistoryOrder.HEATING1_ALARM, Res2Str("heating1_alarm"));
            if ((tmpBuff & 0x08) > 0)
                items.Add((int)ErrorHistoryOrder.FILTER_DP, Res2Str("filter_dp"));
            if ((tmpBuff & 0x10) > 0)
                items.Add((int)ErrorHistoryOrder.WL2_ALARM, Res2Str("wl2_alarm"));
            if ((tmpBuff & 0x20) > 0)
                items.Add((int)ErrorHistoryOrder.TEMP_SENSOR_ALARM, Res2Str("temper_sensor_alarm"));
            if ((tmpBuff & 0x40) > 0)
                items.Add((int)ErrorHistoryOrder.HUMI_SENSOR_ALARM, Res2Str("humi_sensor_alarm"));
            if ((tmpBuff & 0x80) > 0)
                items.Add((int)ErrorHistoryOrder.ALRM_LOW_TEMP, Res2Str("alarm_low_temper"));

            // Bits 0 to 4 of the high byte at 269 map to keys 8 to 12; bits 5 to 7 of that byte
            // are not decoded.
            tmpBuff = CalAddress.mGetConverterAddrToHighByte(data, 269);

            if ((tmpBuff & 0x01) > 0)
                items.Add((int)ErrorHistoryOrder.ALARM_HIGH_TEMP, Res2Str("alarm_high_temper"));
            if ((tmpBuff & 0x02) > 0)
                items.Add((int)ErrorHistoryOrder.LOW_HUMI_ALARM, Res2Str("low_humi_alarm"));
            if ((tmpBuff & 0x04) > 0)
                items.Add((int)ErrorHistoryOrder.HIGH_HUMI_ALARM, Res2Str("high_humi_alarm"));
            if ((tmpBuff & 0x08) > 0)
                items.Add((int)ErrorHistoryOrder.LOW_DP_ALARM, Res2Str("low_dp_alarm"));
            if ((tmpBuff & 0x10) > 0)
                items.Add((int)ErrorHistoryOrder.HIGH_DP_ALARM, Res2Str("high_dp_alarm"));

            // From the low byte at 270, only bits 3, 4 and 5 are read, giving keys 13, 14 and 15.
            // A byte of 0x18 adds EXHAST_FAN_ALARM and LOW_OXYGEN1.
            tmpBuff = CalAddress.mGetConverterAddrToLowByte(data, 270);
            if ((tmpBuff & 0x08) > 0)
                items.Add((int)ErrorHistoryOrder.EXHAST_FAN_ALARM, Res2Str("exhaust_fan_alarm"));
            if ((tmpBuff & 0x10) > 0)
                items.Add((int)ErrorHistoryOrder.LOW_OXYGEN1, Res2Str("low_oxygen1"));

            if ((tmpBuff & 0x20) > 0)
                items.Add((int)ErrorHistoryOrder.LOW_OXYGEN2, Res2Str("low_oxygen2"));
            return items.Count();
        }

        /// <summary>
        /// Reports running when bit 0 of the low byte at address 268 is set and ignores the other
        /// bits. RunControl writes to this same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            byte tmpBuff = CalAddress.mGetConverterAddrToLowByte(data, 268);

            if ((tmpBuff & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Tests whole 16-bit words, so any set bit at 269 or 270 counts, including bits
        /// CheckWarningData does not name. This can return true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            UInt16 error1 = CalAddress.mGetConverterAddrToUInt16(data, 269);
            UInt16 error2 = CalAddress.mGetConverterAddrToUInt16(data, 270);

            if (error1 > 0 || error2 > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample per enabled channel to controller.loggingDataForStatus, keeping max,
        /// min, sum and count per slot; slots 0 to 4 match keys 280 to 284 in SummaryTrendData. A
        /// channel is enabled only when its flag in recent_data equals 1. Otherwise its count is
        /// set to 0, so the next enabled sample restarts the slot instead of mixing with older
        /// values.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;

            // One flag, recent_data[14], gates both slot 0 and slot 1, so those two channels start
            // and stop collecting together.
            if (controller.recent_data[14] == 1)
            {
                // Readings are stored in tenths: 253 gives 25.3.
                value = controller.recent_data[80] * 0.1;
                // The first sample sets max, min and sum outright; later samples widen the range
                // and add to the sum. Samples 253 and 255 leave max 25.5, min 25.3, sum 50.8 and
                // count 2.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = value;
                    controller.loggingDataForStatus[0].min = value;
                    controller.loggingDataForStatus[0].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = value;
                    if (value < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = value;

                    controller.loggingDataForStatus[0].sum += value;
                }
                controller.loggingDataForStatus[0].count++;

                value = controller.recent_data[81] * 0.1;

                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = value;

                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // Only count is reset here. max, min and sum keep their old values until the
                // first-sample branch overwrites them.
                controller.loggingDataForStatus[0].count = 0;
                controller.loggingDataForStatus[1].count = 0;
            }

            if (controller.recent_data[15] == 1)
            {
                // Flag 59 set means DP arrives in whole units; otherwise it is in hundredths, e.g.
                // 125 gives 1.25.
                if (controller.recent_data[59] == 1)
                    value = controller.recent_data[82];
                else
                    value = controller.recent_data[82] * 0.01;

                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = value;

                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            // recent_data[16] and recent_data[17] gate slots 3 and 4, whose readings come from
            // recent_data[83] and recent_data[84] in tenths.
            if (controller.recent_data[16] == 1)
            {
                value = controller.recent_data[83] * 0.1;

                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = value;

                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
                controller.loggingDataForStatus[3].count = 0;

            if (controller.recent_data[17] == 1)
            {
                value = controller.recent_data[84] * 0.1;

                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;

                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
                controller.loggingDataForStatus[4].count = 0;
        }

        /// <summary>
        /// Turns each slot holding at least one sample into a trend item with max, average and min
        /// rounded to one decimal, plus the current set value. It then clears the buffer and
        /// restarts the interval time. Slots with a zero count add nothing, so the result holds
        /// anywhere from none to all five keys.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);
                // The average is sum divided by count: sum 50.8 over count 2 gives 25.4. The count
                // check above keeps this division from running on an empty slot.
                avgValue = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);

                // The set value comes from recent_data[3] in tenths. The final argument is passed
                // as true for every channel.
                trendItems.AddTrendItem(280, maxValue, avgValue, minValue, controller.recent_data[3] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);

                // The set value for key 281 is recent_data[62] in tenths.
                trendItems.AddTrendItem(281, maxValue, avgValue, minValue, controller.recent_data[62] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 1);

                double setValue = 0;
                // The DP set value is scaled by recent_data[59], the same flag used while
                // logging; 150 gives 150 when the flag is 1 and 1.50 otherwise.
                if (controller.recent_data[59] == 1)
                    setValue = controller.recent_data[5];
                else
                    setValue = controller.recent_data[5] * 0.01;

                trendItems.AddTrendItem(282, maxValue, avgValue, minValue, setValue, true);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                avgValue = Math.Round(avgValue, 1);

                // The set value for key 283 is recent_data[7] in tenths; key 284 below reads the
                // same entry.
                trendItems.AddTrendItem(283, maxValue, avgValue, minValue, controller.recent_data[7] * 0.1, true);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxValue = controller.loggingDataForStatus[4].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[4].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                avgValue = Math.Round(avgValue, 1);

                trendItems.AddTrendItem(284, maxValue, avgValue, minValue, controller.recent_data[7] * 0.1, true);
            }

            // The buffer is cleared only after all five slots have been read.
            // first_data_logging_time is then set to now to mark the start of the next interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Draws one controller's block of the daily sheet, starting at column datum, and on
        /// success moves datum 10 columns right for the next controller (1 becomes 11). Any
        /// exception from either step returns false and leaves datum unchanged, but cells already
        /// written stay on the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the chart groups for export: five entries in the same order as
        /// GetTrendDataItems. Each pairs a "setting" series (flag true) with a "measure" series
        /// (flag false) on the same key, 280 to 284.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;

            ExcelDraw.ExcelTrendGroup trendGroup;

            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[5];

            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                                                new ExcelDraw.ExcelTrenditem[]{
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 280, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 280, false)
                                                });

            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                                                new ExcelDraw.ExcelTrenditem[]{
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 281, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 281, false)
                                                });

            items[2] = new ExcelDraw.ExcelTrenditems(Res2Str("dp"),
                                                new ExcelDraw.ExcelTrenditem[]{
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 282, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 282, false)
                                                });

            items[3] = new ExcelDraw.ExcelTrenditems(Res2Str("oxygen1"),
                                                new ExcelDraw.ExcelTrenditem[]{
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 283, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 283, false)
                                                });

            items[4] = new ExcelDraw.ExcelTrenditems(Res2Str("oxygen2"),
                                                new ExcelDraw.ExcelTrenditem[]{
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 284, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 284, false)
                                                });

            trendGroup = new ExcelDraw.ExcelTrendGroup(groupName, items);

            return trendGroup;
        }
        /// <summary>
        /// Draws the header and grid for one controller across columns datum to datum+9 and rows 4
        /// to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT; ExcelCellBase.GetAddress takes row first, then
        /// column. Row 4 holds the controller name, row 5 the five channel names over column pairs
        /// and row 6 alternating setting and measure labels. Rows from 7 down are filled by
        /// ExcelPrintDataForDaily.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int rOffset;
            string address = string.Empty;

            // Row 4 is merged across all ten columns, datum to datum+9.
            rOffset = datum + 9;
            address = ExcelCellBase.GetAddress(4, datum, 4, rOffset);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            rOffset = datum;
            rOffset++;

            // Each channel name spans two columns. C# evaluates rOffset + 1 before the embedded
            // assignment rOffset = rOffset + 2, so with datum 1 the merges cover columns 1-2, 3-4,
            // 5-6, 7-8 and 9-10.
            address = ExcelCellBase.GetAddress(5, datum, 5, rOffset);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            address = ExcelCellBase.GetAddress(5, rOffset + 1, 5, rOffset = rOffset + 2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            address = ExcelCellBase.GetAddress(5, rOffset + 1, 5, rOffset = rOffset + 2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("dp"));

            address = ExcelCellBase.GetAddress(5, rOffset + 1, 5, rOffset = rOffset + 2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oxygen1"));

            address = ExcelCellBase.GetAddress(5, rOffset + 1, 5, rOffset = rOffset + 2);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oxygen2"));

            // Row 6 walks the same ten columns one at a time. Here rOffset is a column number,
            // which is why ws.Column(rOffset) sets each column's width.
            rOffset = datum;

            address = ExcelCellBase.GetAddress(6, rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting")); ;
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(rOffset).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++rOffset);
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(rOffset).Width = 6.63;


            rOffset = datum + 9;

            // The outer border encloses rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over the ten
            // columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, rOffset), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset), ExcelBorderStyle.Thin);

            rOffset = datum + 9;
            // Row 5, the channel-name row, gets thin lines above and below.
            address = ExcelCellBase.GetAddress(5, datum, 5, rOffset);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            rOffset = datum;
            rOffset += 9;

            // A thin line under row 6 separates the labels from the data rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, rOffset);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Every column first gets a dotted right edge from row 6 down. The thin right edges
            // set next, on columns datum+1, +3, +5, +7 and +9 from row 5 down, overwrite it so
            // each setting and measure pair is boxed.
            address = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            rOffset = datum + 1;
            address = ExcelCellBase.GetAddress(5, rOffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rOffset += 2;

            address = ExcelCellBase.GetAddress(5, rOffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rOffset += 2;

            address = ExcelCellBase.GetAddress(5, rOffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rOffset += 2;
            address = ExcelCellBase.GetAddress(5, rOffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rOffset += 2;
            address = ExcelCellBase.GetAddress(5, rOffset, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, rOffset);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            rOffset = Convert.ToChar(datum + 9);

            // Dotted bottom edges go on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, is instead the bottom row of the
            // outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, rOffset);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }


        /// <summary>
        /// Fills the data rows of one block: entry cIndex of each log array goes to row cIndex + 7,
        /// with guide in the channel's setting column and avg in its measure column. Keys 280 to
        /// 284 map to column pairs datum/datum+1, datum+2/datum+3 and so on up to datum+8/datum+9,
        /// matching the headers from ExcelBaseLayoutForDaily.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int rOffset;
            string address = string.Empty;

            rOffset = datum;

            // rOffset is the measure column for key 280, then the setting column for each later
            // key. It advances outside each key's block, so a missing key still leaves later
            // channels in their own columns.
            rOffset++;

            LogValue[] logValue;

            if (logValues.ContainsKey(280))
            {
                logValue = null;
                // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, since the
                // loop indexes that many. Entries whose bSet is false are skipped, and their cells
                // stay blank.
                if (logValues.TryGetValue(280, out logValue))
                {
                    if (logValue != null)
                    {
                        int cIndex;
                        for (cIndex = 0; cIndex < DAILY_REPORT_TOTAL_RECORD_COUNT; cIndex++)
                        {
                            if (logValue[cIndex].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cIndex + 7, datum);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].guide);

                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].avg);
                            }
                        }
                    }
                }
            }

            rOffset++;

            if (logValues.ContainsKey(281))
            {
                logValue = null;
                if (logValues.TryGetValue(281, out logValue))
                {
                    if (logValue != null)
                    {
                        int cIndex;
                        for (cIndex = 0; cIndex < DAILY_REPORT_TOTAL_RECORD_COUNT; cIndex++)
                        {
                            if (logValue[cIndex].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].guide);

                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset+1);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].avg);
                            }
                        }
                    }
                }
            }
            rOffset += 2;

            if (logValues.ContainsKey(282))
            {
                logValue = null;
                if (logValues.TryGetValue(282, out logValue))
                {
                    if (logValue != null)
                    {
                        int cIndex;
                        for (cIndex = 0; cIndex < DAILY_REPORT_TOTAL_RECORD_COUNT; cIndex++)
                        {
                            if (logValue[cIndex].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].guide);

                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset + 1);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].avg);
                            }
                        }
                    }
                }
            }
            rOffset += 2;

            if (logValues.ContainsKey(283))
            {
                logValue = null;
                if (logValues.TryGetValue(283, out logValue))
                {
                    if (logValue != null)
                    {
                        int cIndex;
                        for (cIndex = 0; cIndex < DAILY_REPORT_TOTAL_RECORD_COUNT; cIndex++)
                        {
                            if (logValue[cIndex].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].guide);

                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset + 1);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].avg);
                            }
                        }
                    }
                }
            }
            rOffset += 2;

            if (logValues.ContainsKey(284))
            {
                logValue = null;
                if (logValues.TryGetValue(284, out logValue))
                {
                    if (logValue != null)
                    {
                        int cIndex;
                        for (cIndex = 0; cIndex < DAILY_REPORT_TOTAL_RECORD_COUNT; cIndex++)
                        {
                            if (logValue[cIndex].bSet)
                            {
                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].guide);

                                address = ExcelCellBase.GetAddress(cIndex + 7, rOffset + 1);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[cIndex].avg);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Fills items with the five channel names in display order and returns 5, or -1 when items
        /// is null. Index i of this list pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("dp"));

            items.Add(Res2Str("oxygen1"));
            items.Add(Res2Str("oxygen2"));

            return items.Count();
        }

        /// <summary>
        /// Maps list index 0 to 4 to keys 280 to 284; any other index, negative ones included,
        /// returns UInt16.MaxValue.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = UInt16.MaxValue;
            if (index == 0)
                address = 280;
            else if (index == 1)
                address = 281;
            else if (index == 2)
                address = 282;

            else if (index == 3)
                address = 283;
            else if (index == 4)
                address = 284;

            return address;
        }

        /** 
        * @brief	Polling할 명령의 개수를 반환
        */
        public int GetPollingDataCount()
        {
            return -1;
        }

        /** 
        * @brief	Polling할 명령의 내용을 반환
        * @param	index	배열의 순서
        */
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length) { return false; }

        /// <summary>
        /// 500 equals the five 100-wide channel columns PrintLogData draws side by side, and is
        /// also the width of its title box.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Lays out one page: the controller name at y 70, a row of channel names 100 wide, a row
        /// of setting and measure labels 50 wide, then each channel's values from y 140 downward,
        /// drawn by PrintLogDataItem.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffSet = 70;

            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffSet, pageWidth, 30, mSFAlignmentCenter);
            topOffSet += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffSet, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffSet, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp"), g, mNormalFont, leftOffset + 200, topOffSet, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oxygen1"), g, mNormalFont, leftOffset + 300, topOffSet, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oxygen2"), g, mNormalFont, leftOffset + 400, topOffSet, 100, 20, mSFAlignmentCenter);
            topOffSet += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 300, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 400, topOffSet, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffSet, 50, 20, mSFAlignmentCenter);
            topOffSet += 20;

            int rowStart = topOffSet;
            PrintLogDataItem(g, 280, logValues, leftOffset, topOffSet, true, PageNo);

            // leftOffset moves 100 per channel, so key 280 is drawn under the first header pair
            // and key 284 under the fifth. The same page number goes to each call.
            leftOffset += 100;
            PrintLogDataItem(g, 281, logValues, leftOffset, topOffSet, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, 282, logValues, leftOffset, topOffSet, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, 283, logValues, leftOffset, topOffSet, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, 284, logValues, leftOffset, topOffSet, true, PageNo);
        }

        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs here, before the view is returned to the caller.
            XProtocol.DetailView.BaseDetailView detailView = new XProtocol.DetailView.DV_RPCKItechNSOblevoSelriLixV100(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Three values are declared, with units ℃, % and ㎜Aq. This DP unit is fixed, while
            // UpdateUIForControllerItem prints Pa when address 259 is nonzero.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper"), "℃", Res2Str("humi"), "%", Res2Str("dp"), "㎜Aq", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            byte[] tmp = new byte[2];
            // Addresses 280 and 281 are signed tenths, so 253 becomes "25.3℃" and -5 becomes
            // "-0.5℃".
            short value = CalAddress.mGetConverterAddrToInt16(packet, 280);

            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);


            value = CalAddress.mGetConverterAddrToInt16(packet, 281);

            item.Value2Current = string.Format("{0:F1}%", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 282);

            // Address 259 picks the DP scale. At 0 the value is hundredths in ㎜Aq, so 125 gives
            // "1.25㎜Aq"; any other value prints the raw number as "125Pa".
            if (CalAddress.mGetConverterAddrToInt16(packet, 259) == 0)
                item.Value3Current = string.Format("{0:F2}㎜Aq", value * 0.01);
            else
                item.Value3Current = string.Format("{0}Pa", value);


            
            // Visibility needs the low byte to equal exactly 1. Address 214 shows or hides the
            // first two values together, and address 215 the third.
            if (CalAddress.mGetConverterAddrToLowByte(packet, 214) == 1)
            {
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
            }

            if (CalAddress.mGetConverterAddrToLowByte(packet, 215) == 1)
            {
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning flags are copied from the controller, not recomputed from this
            // packet. IsConnected is set true on every update, and NoReplyForControllerItem
            // handles the no-reply case.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Passes the same panel, controller and packet to the shared
            // FPP_RCUDDC201PellaRixOblevoSelriLixV100 instance.
            XProtocol.FPPProcess.FPP_RCUDDC201PellaRixOblevoSelriLixV100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes a bit at address 268, the word whose bit 0 CheckControllerIsRunning reads.
            // Res2Str("run_handling") and the "Run" and "Stop" strings are passed along to
            // ChangeBit.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 268, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
