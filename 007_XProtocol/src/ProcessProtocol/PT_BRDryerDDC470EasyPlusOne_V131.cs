/*
 * Serves as the protocol handler for one controller model. It builds two fixed register-read
 * requests and accepts their replies into the controller's buffer in a set order. It decodes run
 * and alarm bits from the assembled data. It turns setting changes into readable log text. It
 * collects eight scaled readings into running max/min/sum accumulators, then folds them into trend
 * items and resets the accumulators. It renders stored daily log values into an Excel worksheet
 * block and onto printed pages. The same eight trend addresses, 218 to 225, appear in the same
 * order in the logging, summary, Excel, print and index-lookup methods, so a change to one column
 * must be repeated in all of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using System.Windows;

using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
	/// <summary>
	/// One shared instance serves every controller of this model. Per-device state such as
	/// recent_data, loggingDataForStatus and the receive buffer lives on the Controller passed into
	/// each call, not on this object.
	/// </summary>
	public class PT_BRDryerDDC470EasyPlusOne_V131 : BaseProcessProtocolData, IProcessProtocolData
	{
        #region Members
        #region Singleton Methods
        /// <summary>
        /// Marked volatile so a thread that passes the unlocked null check in Instance() sees a
        /// fully constructed object and not a half-published reference.
        /// </summary>
        private static volatile PT_BRDryerDDC470EasyPlusOne_V131 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test avoids taking the lock on every call
        /// once the instance exists. The inner test under the lock stops two threads that both saw
        /// null from each creating an instance.
        /// </summary>
        public static PT_BRDryerDDC470EasyPlusOne_V131 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_BRDryerDDC470EasyPlusOne_V131();
                }
            }
            return _instance;
        }

        #endregion

        #region Update Curren State Methods
        /// <summary>
        /// Builds the log message for a write of value to a controller setting, choosing the
        /// wording by the setting's address. Addresses not listed in any case return an empty
        /// string. Callers can use that to tell that no message applies.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, Double value)
        {
            string rtnStr = String.Empty;
            // Groups of addresses share a formatting rule: speed selectors, plain numeric
            // settings, discrete settings where 0 means unused, error-code settings with a
            // negative sentinel, a manual/auto return flag, and the operation mode.
            switch (address)
            {
                // Change Eva or Cond Speed
                case 248: case 249: case 250: case 251: case 252: case 253:
                    // Speed selector: 0 is logged as low speed, 1 as medium, and any other value,
                    // including 2 or a fractional value, as high speed.
                    if (value == 0) rtnStr = string.Format("{0} 변경 : 저속", itemName);
                    else if (value == 1) rtnStr = string.Format("{0} 변경 : 중속", itemName);
                    else rtnStr = string.Format("{0} 변경 : 고속", itemName);
                    break;
                // Number Type Data Change Class
                case 254: case 255: case 256: case 257: case 258: case 259: case 260: case 261:
                case 272: case 273:
                case 323: case 324: case 325: case 326:
                case 330: case 331: case 332: case 333: case 334: case 335: case 336: case 337:
                    // Plain numeric change: the value is printed with its unit appended and no
                    // space. For example, itemName "Setpoint", value 25 and unit "℃" give
                    // "Setpoint <changed text> : 25℃", where the middle word comes from the
                    // resource lookup.
                    rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Discrete Type Data Class
                case 268: case 276: case 277: case 278: case 279: case 280: case 281: case 282: case 283: case 290: case 292: case 294:
                case 307: case 316: case 317: case 318: case 319: case 321: case 322: case 327:
                    // Discrete settings treat exactly 0 as "unused". Any other value, for example
                    // 3 with unit "min", prints as "3min".
                    if (value == 0) rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Error Code Data Class
                case 308: case 309:
                    // Error-code settings use a threshold rather than equality. A value of -2 or
                    // -1.1 logs as unused, while -1.0 is above -1.1 and prints as the number "-1".
                    if (value <= -1.1) rtnStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else rtnStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310: // Check Auto or manual
                    // Return-mode flag: 0 is logged as manual return and every other value as
                    // automatic return.
                    if (value == 0) rtnStr = string.Format("{0} 변경 : 수동복귀", itemName);
                    else rtnStr = string.Format("{0} 변경 : 자동복귀", itemName);
                    break;
                case 315: // Change Operation Mode
                    // Operation mode: 0 is logged as fan (blow) mode, 1 as cooling mode, and any
                    // other value as heating mode.
                    if (value == 0) rtnStr = string.Format("{0} 변경 : 송풍모드", itemName);
                    else if (value == 1) rtnStr = string.Format("{0} 변경 : 냉방모드", itemName);
                    else rtnStr = string.Format("{0} 변경 : 난방모드", itemName);
                    break;
                // Unlisted addresses leave rtnStr empty.
                default:
                    break;
            }
            return rtnStr;
        }

        /// <summary>
        /// Check Warning Data. return, it have warning.
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">Recived Data</param>
        /// <param name="items">string list</param>
        /// <returns>error count</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, which callers can tell apart from 0 (no alarms).
            if (items == null) return -1;
            // The dictionary is cleared first because Dictionary.Add throws on a key that already
            // exists, so reusing a list from an earlier call would fail without this.
            items.Clear();
            // Byte 94 holds eight alarm flags, bit 0 to bit 7, mapped to keys 0 to 7. For example,
            // data[94] = 0x05 sets bits 0 and 2 and adds keys 0 and 2. data must hold at least 95
            // bytes or the index throws.
            UInt16 address = 94;
            if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("evaporator_fan_alarm"));                  // 증발기 팬 알람
            if ((data[address] & 0x02) > 0) items.Add(1, Res2Str("condenser_fan_alarm"));                   // 응축기 팬 알람
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("set_410_comp_alarm"));                    // 세트1 압축기 알람
            if ((data[address] & 0x08) > 0) items.Add(3, Res2Str("set_410_lp_alarm"));                       // 세트1 LP 이상
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("set_410_hp_alarm"));                       // 세트1 HP 이상
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("set_134_comp_alarm"));                     // 세트2 압축기 알람
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("set_134_lp_alarm"));                       // 세트2 LP 이상
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("set_134_hp_alarm"));                       // 세트2 HP 이상

            // Byte 93 holds sensor-check flags mapped to keys 8 to 15, so keys stay unique across
            // both bytes. These texts are literal strings, not resource lookups.
            address = 93;
            if ((data[address] & 0x01) > 0) items.Add(8, "외기센서 점검");                                  // 외기센서 점검
            if ((data[address] & 0x02) > 0) items.Add(9, "실내센서 점검");                                  // 실내센서 점검
            if ((data[address] & 0x04) > 0) items.Add(10, "실내토출센서 점검");                             // 실내토출센서 점검
            if ((data[address] & 0x08) > 0) items.Add(11, "가스센서 점검");                                 // 가스센서 점검
            if ((data[address] & 0x10) > 0) items.Add(12, "LP1센서 점검");                                  // LP1센서 점검
            if ((data[address] & 0x20) > 0) items.Add(13, "HP1센서 점검");                                  // HP1센서 점검
            if ((data[address] & 0x40) > 0) items.Add(14, "LP2센서 점검");                                  // LP2센서 점검
            if ((data[address] & 0x80) > 0) items.Add(15, "HP2센서 점검");                                  // HP2센서 점검

            // The return value is the number of set bits found across both bytes, 0 to 16.
            return items.Count();
        }

        /// <summary>
        /// Check the controller is running or not
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <param name="data">Recived Data</param>
        /// <returns>it is running</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 92 marks running. Other bits in that byte are ignored, so 0x02
            // alone reads as stopped.
            if ((data[92] & 0x01) > 0) return true;
            return false;
        }
        public bool CheckControllerIsWarning(Controller controller, Byte[] data)
        {
            // Any nonzero value in bytes 93 to 96 counts as a warning. Bytes 95 and 96 are
            // included here, while CheckWarningData decodes only 93 and 94, so this can return
            // true while CheckWarningData reports 0 items.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0) return true;
            return false;
        }
        #endregion

        #region Log
        /// <summary>
        /// Called once per sample. It feeds eight readings, recent_data[18] to recent_data[25],
        /// into accumulator slots 0 to 7 in that order. SummaryTrendData later reads the same
        /// slots, so slot order must match the address order 218 to 225 used there.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            Double temperValue = 0.0;

            // 외기
            int pos = 0;
            temperValue = Convert.ToDouble(controller.recent_data[18]) * 0.1;
            // The first sample after a reset seeds max, min and sum with the reading, so stale
            // values from a previous period never take part in a comparison.
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                // Later samples widen the range and add to the sum. For example, readings 25.3
                // then 24.1 leave max 25.3, min 24.1, sum 49.4 and count 2.
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            // Count is bumped after either branch. SummaryTrendData divides by it, and its value
            // of zero is what marks a slot as empty.
            controller.loggingDataForStatus[pos].count++;

            // 실내
            pos++;
            temperValue = Convert.ToDouble(controller.recent_data[19]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;

            // 실내토출
            pos++;
            temperValue = Convert.ToDouble(controller.recent_data[20]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;

            // 가스
            pos++;
            temperValue = Convert.ToDouble(controller.recent_data[21]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;

            // 세트1 LP
            pos++;
            // Slots 4 to 7 follow the same pattern as the first four, each from the next
            // consecutive recent_data index.
            temperValue = Convert.ToDouble(controller.recent_data[22]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;

            // 세트1 HP
            pos++;
            temperValue = Convert.ToDouble(controller.recent_data[23]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;

            // 세트2 LP
            pos++;
            temperValue = Convert.ToDouble(controller.recent_data[24]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;

            // 세트2 HP
            pos++;
            temperValue = Convert.ToDouble(controller.recent_data[25]) * 0.1;
            if (controller.loggingDataForStatus[pos].count == 0)
            {
                controller.loggingDataForStatus[pos].max = temperValue;
                controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum = temperValue;
            }
            else
            {
                if (temperValue > controller.loggingDataForStatus[pos].max)
                    controller.loggingDataForStatus[pos].max = temperValue;
                if (temperValue < controller.loggingDataForStatus[pos].min)
                    controller.loggingDataForStatus[pos].min = temperValue;
                controller.loggingDataForStatus[pos].sum += temperValue;
            }
            controller.loggingDataForStatus[pos].count++;
        }

        /// <summary>
        /// Summary Trend Log Data
        /// </summary>
        /// <param name="controller">Controller</param>
        /// <returns>Trend Log Datas</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns the eight accumulator slots into a TrendLogItems object for the period since
            // the last summary, then resets the accumulators. Slot pos maps to trend address 218 +
            // pos.
            Double maxValue = 0;
            Double minValue = 0;
            Double avgValue = 0;
            TrendLogItems trendItems = new TrendLogItems(controller);

            int pos = 0;
            // A slot with count 0 had no samples, and no trend item is added for its address. This
            // also avoids a division by zero below.
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                // The average is sum divided by count and rounded to one decimal. For example, sum
                // 49.4 over count 2 gives 24.7. Math.Round here uses its default to-even rule for
                // exact midpoints.
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                // Besides max, avg and min, each item is given a further reading from recent_data
                // scaled by 0.1 and the flag true. The source index varies per address: 48, 147,
                // 49, 137, none for 222, then 139, 141 and 145.
                trendItems.AddTrendItem(218, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[48]) * 0.1, true);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(219, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[147]) * 0.1, true);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(220, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[49]) * 0.1, true);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(221, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[137]) * 0.1, true);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                // Address 222 is the one entry that passes 0 and false instead of a recent_data
                // reading and true.
                trendItems.AddTrendItem(222, maxValue, avgValue, minValue, 0, false);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(223, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[139]) * 0.1, true);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(224, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[141]) * 0.1, true);
            }
            pos++;
            if (controller.loggingDataForStatus[pos].count > 0)
            {
                maxValue = controller.loggingDataForStatus[pos].max;
                maxValue = Math.Round(maxValue, 1);
                minValue = controller.loggingDataForStatus[pos].min;
                minValue = Math.Round(minValue, 1);
                avgValue = (Double)controller.loggingDataForStatus[pos].sum / controller.loggingDataForStatus[pos].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(225, maxValue, avgValue, minValue, Convert.ToDouble(controller.recent_data[145]) * 0.1, true);
            }
            // The reset must come after all eight slots are read. Moving it earlier would
            // summarise empty slots and add no items. The logging start time is restamped so the
            // next period begins now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trendItems;
        }

        /// <summary>
        /// Writes one controller's eight-column block into the daily sheet starting at column
        /// datum. The layout is drawn first, then the values. On success datum is advanced so the
        /// next controller's block starts to the right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // daily base layout
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);
                // Advances by 8 because the block spans columns datum to datum+7, one per trend
                // address. For example, datum 2 becomes 10.
                datum += 8;
            }
            catch
            {
                // Any exception from layout or data writing returns false and leaves datum
                // unchanged. Cells already written for this block stay on the sheet.
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Pairs each resource label with its trend address 218 to 225 in the same column order
            // as the daily report. The widths give the column size for each item in the export.
            ExcelTrendGroup group = new ExcelTrendGroup(controller.Name, 
                new ExcelTrenditems[] { 
                    new ExcelTrenditems(Res2Str("oa_temper"), 218) { horizontalWidth = 10}
                    , new ExcelTrenditems(Res2Str("indoor_temp"), 219) { horizontalWidth = 10 }
                    , new ExcelTrenditems(Res2Str("indoor_discharge_temper"), 220) { horizontalWidth = 13 }
                    , new ExcelTrenditems(Res2Str("gas_temper"), 221) { horizontalWidth = 10 }
                    , new ExcelTrenditems(Res2Str("set_410_comp_lp"), 222) { horizontalWidth = 11 }
                    , new ExcelTrenditems(Res2Str("set_410_comp_hp"), 223) { horizontalWidth = 11 }
                    , new ExcelTrenditems(Res2Str("set_134_comp_lp"), 224) { horizontalWidth = 11 }
                    , new ExcelTrenditems(Res2Str("set_134_comp_hp"), 225) { horizontalWidth = 11 }
                });
            return group;
        }

        //------------------------------------------------------------------------------------------------
        // 일일 리포트를 위한 케이스 함수들---------------------------------------------------------------------
        // 일일리포트를 위한 layout 그리는 함수
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws the block frame. Row 4 spans datum to datum+7 merged for the controller name.
            // Rows 5 and 6 are merged per column for item labels. Data rows start at 7, matching
            // ExcelPrintDataForDaily. GetAddress takes row first, then column.
            if (ws == null) return;
            int da = 0;
            string strAddress = String.Empty;

            // 컨트롤러 이름
            da = datum + 7;
            // The name cell merges row 4 from column datum through datum+7. For example, datum 2
            // covers columns 2 to 9.
            strAddress = ExcelCellBase.GetAddress(4, datum, 4, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", true,
                ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                controllerName);

            // 외기
            da = datum;
            // Each header merges rows 5 and 6 in one column. Fill colors alternate between two
            // styles from column to column.
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("oa_temper"));
            
            // 실내
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("indoor_temp"));

            //실내토출
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("indoor_discharge_temper"));
            // Only the third and fourth columns of the block get an explicit width of 10 here. The
            // other columns keep whatever width the sheet already has.
            ws.Column(da).Width = 10;

            //가스
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("gas_temper"));
            ws.Column(da).Width = 10;
            //세트1LP
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("set_410_comp_lp"));
            //세트1HP
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("set_410_comp_hp"));
            //세트2LP
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("set_134_comp_lp"));
            //세트2HP
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6, da);
            ws.Cells[strAddress].Merge = true;
            SetExcelText(ws, strAddress, 10.0f, "", false,
                ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
                Res2Str("set_134_comp_hp"));

            //레이아웃 자체에 보더 그리기
            da = datum + 7;
            // Outlines the whole block from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. This
            // is one row past the last data row, since data occupies rows 7 to 6 + count.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, da),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), da), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            
            //컨트롤러의 항목별 top/bottom border 그리기
            da = datum + 7;
            // A row-5 range across all eight columns gets top and bottom lines, which separate the
            // name row from the headers.
            strAddress = ExcelCellBase.GetAddress(5, datum, 5, da);
            ws.Cells[strAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //row의 bottom 경계선
            da = datum;
            da += 7;
            // Row 6 gets a bottom line so the merged headers are closed off above the first data
            // row.
            strAddress = ExcelCellBase.GetAddress(6, datum, 6, da);
            ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //컬럼의 right 경계선 그리기
            da = datum;
            // Vertical separators are drawn on the right of the first seven columns, datum to
            // datum+6. The eighth column's right edge comes from the outline drawn by
            // SetBorderAround.
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            da++;
            strAddress = ExcelCellBase.GetAddress(5, da, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, da);
            ws.Cells[strAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The char holds the code value datum+7 and is widened back to an int column index
            // when passed to GetAddress, so it names the same last column as datum+7.
            char endChar = Convert.ToChar(datum + 7);

            //row의 보더그리기
            for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; index++)
            {
                // Dotted lines go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one fewer
                // than the data rows. The last data row's bottom edge comes from the outline.
                strAddress = ExcelCellBase.GetAddress(index + 7, datum, index + 7, endChar);
                ws.Cells[strAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        // 일일 리포트에 데이터 입력하는 함수
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Fills the averages for each trend address into its column, in address order 218 to
            // 225. A missing worksheet or dictionary writes nothing.
            if (ws == null) return;
            if (logValues == null) return;
            int da = 0;
            string strAddress = string.Empty;
            
            //외기
            da = datum;
            LogValue[] arrLogVals = null;
            // A missing address or a null array leaves that column blank. da is still advanced
            // afterwards so the later columns keep their positions.
            if (logValues.ContainsKey(218))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(218, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        // The array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries or
                        // the indexing throws. ExcelPrintData turns that into a false return.
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                // Record index i goes to row i + 7, so record 0 lands on row 7
                                // directly under the headers. Records with bSet false leave their
                                // cell empty.
                                strAddress = ExcelCellBase.GetAddress(index+7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //실내
            da++;
            // Same pattern as the first column, one column to the right, for address 219. The
            // remaining blocks repeat it for 220 to 225.
            if (logValues.ContainsKey(219))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(219, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //실내토출
            da++;
            if (logValues.ContainsKey(220))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(220, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //가스
            da++;
            if (logValues.ContainsKey(221))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(221, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //세트1LP
            da++;
            if (logValues.ContainsKey(222))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(222, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //세트1HP
            da++;
            if (logValues.ContainsKey(223))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(223, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //세트2LP
            da++;
            if (logValues.ContainsKey(224))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(224, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            
            //세트2HP
            da++;
            if (logValues.ContainsKey(225))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(225, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (arrLogVals[index].bSet)
                            {
                                strAddress = ExcelCellBase.GetAddress(index + 7, da);
                                SetExcelText(ws, strAddress, 8.0f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, arrLogVals[index].avg);
                            }
                        }
                    }
                }
            }
            

        }
        #endregion
        /// <summary>
        /// 요약 로그 데이터 가져오기
        /// </summary>
        /// <param name="items">요약 로그 데이터 리스트</param>
        /// <returns>요약 로그 데이터 개수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns the eight trend labels in the order whose positions GetTrendDataItemAddress
            // maps to addresses. A null list returns -1, otherwise the count 8.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("indoor_temp"));
            items.Add(Res2Str("indoor_discharge_temper"));
            items.Add(Res2Str("gas_temper"));
            items.Add(Res2Str("set_410_comp_lp"));
            items.Add(Res2Str("set_410_comp_hp"));
            items.Add(Res2Str("set_134_comp_lp"));
            items.Add(Res2Str("set_134_comp_hp"));
            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // Maps list position to trend address. Index 0 gives 218 and so on up to index 7,
            // which gives 225. Any other index, including negative ones, returns 0xFFFF.
            ushort iAddr = 0xFFFF;
            if (index == 0) iAddr = 218;                     // 외기
            else if (index == 1) iAddr = 219;                // 실내
            else if (index == 2) iAddr = 220;                // 실내토출
            else if (index == 3) iAddr = 221;                // 가스
            else if (index == 4) iAddr = 222;                 // 세트1 LP
            else if (index == 5) iAddr = 223;                 // 세트1 HP
            else if (index == 6) iAddr = 224;                 // 세트2 LP
            else if (index == 7) iAddr = 225;                 // 세트2 HP
            return iAddr;
        }
        #endregion

        #region Communication
        /// <summary>
        /// Must match the number of indices GetPollingData answers, 0 and 1. Any other index
        /// returns null.
        /// </summary>
        public Int32 GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request for device id. It has the same layout as a Modbus RTU
        /// function 0x03 read: id, function code, start address, register count, then a CRC over
        /// the first six bytes.
        /// </summary>
        public Byte[] GetPollingData(Byte id, Int32 index)
        {
            UInt16 addr;
            Byte[] dt = null;

            if (index == 0)
            {
                Byte[] packet = new Byte[8];
                // Request 0 reads 100 registers from address 200. Request 1 reads 51 registers
                // from address 300.
                packet[0] = id;

                // Command : Read
                packet[1] = 0x03;

                // Start Address
                addr = 200;
                dt = BitConverter.GetBytes(addr);
                // Multi-byte fields are written high byte first. On little-endian hosts
                // BitConverter puts the low byte at dt[0], so for 200 (0x00C8) packet[2] is 0x00
                // and packet[3] is 0xC8.
                packet[2] = dt[1];
                packet[3] = dt[0];

                // Data Count to read
                addr = 100;
                dt = BitConverter.GetBytes(addr);
                packet[4] = dt[1];
                packet[5] = dt[0];

                // CRC16 Check Code
                addr = CRC.GetCRC16(packet, 6);
                dt = BitConverter.GetBytes(addr);
                // The two bytes of the returned CRC value are stored dt[1] then dt[0], the same
                // order used for the other fields.
                packet[6] = dt[1];
                packet[7] = dt[0];
                return packet;
            }
            else if (index == 1)
            {
                Byte[] packet = new Byte[8];
                packet[0] = id;

                // Command : Read
                packet[1] = 0x03;

                // Start Address
                addr = 300;
                // Second poll, same layout: start address 300 and count 51 in place of 200 and
                // 100.
                dt = BitConverter.GetBytes(addr);
                packet[2] = dt[1];
                packet[3] = dt[0];

                // Data Count to read
                addr = 51;
                dt = BitConverter.GetBytes(addr);
                packet[4] = dt[1];
                packet[5] = dt[0];

                // CRC16 Check Code
                addr = CRC.GetCRC16(packet, 6);
                dt = BitConverter.GetBytes(addr);
                packet[6] = dt[1];
                packet[7] = dt[0];
                return packet;
            }
            else
                return null;
        }

        /// <summary>
        /// Accepts the two replies in poll order and assembles them in the controller's buffer. It
        /// returns true only when the second reply completes the set. A reply of the wrong length
        /// drops the partial data, so the next full cycle must start again from the first reply.
        /// </summary>
        public Boolean CheckRecvData(Controller controller, Byte[] packet, Int32 length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply must be 205 bytes: 3 header bytes + 100 registers × 2 bytes + 2
                // CRC bytes. It is buffered from offset 0 with length 203, keeping the header and
                // leaving out the trailing CRC.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply must be 107 bytes: 3 + 51 × 2 + 2. It is buffered from offset 3
                // with count 104, skipping its header.
                if (length == 107)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // False means either the first half was stored and the second is still awaited, or the
            // buffer was cleared because of a wrong length.
            return false;
        }

        #endregion

        //------------------------------------------------------------------------------------------------
        // 일일리포트 출력용
        public Int32 GetPrintPageWidth() { return 350; }
        /// <summary>
        /// Draws one printed page of daily values. It shows a controller name box, a label row, a
        /// row of "measure" captions, then itemCount value rows per column. Columns are 50 units
        /// wide at leftOffset plus 0, 50, up to 350.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, Int32 leftOffset, Int32 PageNo)
        {
            int top = 70;
            Int32 pageWidth = GetPrintPageWidth();
            int itemCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The page whose number equals DAILY_REPORT_PAGE_COUNT uses the final-page row count.
            // Every other page uses the full per-page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                itemCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // Page numbers are turned from 1-based to 0-based for the record offset. Page 0 stays
            // 0, so pages 0 and 1 both start at record 0.
            if (PageNo != 0) PageNo--;
            // Controller name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            // The vertical layout starts at 70. The name box is 30 high and each label row 20, so
            // value rows begin at 70 + 30 + 20 + 20 = 140.
            top += 30;
            // 0, 50, 100, 150, 200, 250, 300, 350 ---> 50 interval
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter); // 외기온도
            DrawTextWithRect(Res2Str("indoor_temp"), g, mNormalFont, (leftOffset + 50), top, 50, 20, mSFAlignmentCenter);  // 실내온도
            DrawTextWithRect(Res2Str("indoor_discharge_temper"), g, mNormalFont, (leftOffset + 100), top, 50, 20, mSFAlignmentCenter);   //실내토출
            DrawTextWithRect(Res2Str("gas_temper"), g, mNormalFont, (leftOffset + 150), top, 50, 20, mSFAlignmentCenter);   //가스
            DrawTextWithRect(Res2Str("set_410_comp_lp"), g, mNormalFont, (leftOffset + 200), top, 50, 20, mSFAlignmentCenter);    //세트1lp
            DrawTextWithRect(Res2Str("set_410_comp_hp"), g, mNormalFont, (leftOffset + 250), top, 50, 20, mSFAlignmentCenter); //세트1hp
            DrawTextWithRect(Res2Str("set_134_comp_lp"), g, mNormalFont, (leftOffset + 300), top, 50, 20, mSFAlignmentCenter); //세트2lp
            DrawTextWithRect(Res2Str("set_134_comp_hp"), g, mNormalFont, (leftOffset + 350), top, 50, 20, mSFAlignmentCenter); //세트2hp

            // The second header row repeats the same caption under each of the eight columns.
            top += 20;
            // 0, 50, 100, 150, 200, 250, 300, 350 ---> 50 interval
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter); // 외기온도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 50), top, 50, 20, mSFAlignmentCenter);  // 실내온도
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 100), top, 50, 20, mSFAlignmentCenter);   //실내토출
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 150), top, 50, 20, mSFAlignmentCenter);   //가스
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 200), top, 50, 20, mSFAlignmentCenter);    //세트1lp
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 250), top, 50, 20, mSFAlignmentCenter); //세트1hp
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 300), top, 50, 20, mSFAlignmentCenter); //세트2lp
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, (leftOffset + 350), top, 50, 20, mSFAlignmentCenter); //세트2hp

            // top now marks the first value row. Each column below restores it from top_back
            // before drawing, because every column loop moves top down by 20 per row.
            top += 20;

            //실제 log데이터를 그리는 부분
            int top_back = top; //상단의 기준은 외기의 top으로 잡고 column별로 top은 변동 여부에 상관없이 top_back을 사용
            //외기
            LogValue[] arrLogVals = null;
            // A missing address draws empty 20-high boxes for every row, so the grid keeps its
            // shape. A present key with a null array draws nothing in that column.
            if (logValues.ContainsKey(218))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(218, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            // The record index is the row plus the page offset. With a 0-based
                            // page 2 and PER_PAGE of 24, row 0 reads record 48. The array must be
                            // long enough for the last page's rows.
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records get an empty bordered box in place of text,
                                // keeping the grid lines continuous.
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    top += 20;
                }
            }
            //실내
            top = top_back;
            // The indoor column sits at leftOffset + 50. The remaining columns repeat the same
            // steps at 100, 150, 200, 250, 300 and 350 for addresses 220 to 225.
            if (logValues.ContainsKey(219))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(219, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 50), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 50), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 50), top, 50, 20);
                    top += 20;
                }
            }
            //실내토출
            top = top_back;
            if (logValues.ContainsKey(220))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(220, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 100), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 100), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 100), top, 50, 20);
                    top += 20;
                }
            }
            //가스
            top = top_back;
            if (logValues.ContainsKey(221))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(221, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 150), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 150), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 150), top, 50, 20);
                    top += 20;
                }
            }
            
            //세트1LP
            top = top_back;
            if (logValues.ContainsKey(222))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(222, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 200), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 200), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 200), top, 50, 20);
                    top += 20;
                }
            }
            
            //세트1HP
            top = top_back;
            if (logValues.ContainsKey(223))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(223, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 250), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 250), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 250), top, 50, 20);
                    top += 20;
                }
            }
            
            //세트2LP
            top = top_back;
            if (logValues.ContainsKey(224))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(224, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 300), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 300), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 300), top, 50, 20);
                    top += 20;
                }
            }
            
            //세트2HP
            top = top_back;
            if (logValues.ContainsKey(225))
            {
                arrLogVals = null;
                if (logValues.TryGetValue(225, out arrLogVals))
                {
                    if (arrLogVals != null)
                    {
                        for (int index = 0; index < itemCount; index++)
                        {
                            if (arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(arrLogVals[index + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, (leftOffset + 350), top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, (leftOffset + 350), top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int index = 0; index < itemCount; index++)
                {
                    g.DrawRectangle(Pens.Black, (leftOffset + 350), top, 50, 20);
                    top += 20;
                }
            }
           

        }
        #region UI
        /// <summary>
        /// The detail view is created and has InitializeUI called before it is returned, so callers
        /// receive a view ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_BRDryerDDC470EasyPlusOne_V131(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The summary tile starts with four labels and placeholder readings of "-0℃". The four
            // values are overwritten by UpdateUIForControllerItem in the order outdoor, indoor,
            // indoor discharge, gas.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("oa_temper"), "-0℃"
                , Res2Str("indoor_temp"), "-0℃", Res2Str("indoor_discharge_temper"), "-0℃", Res2Str("gas"), "-0℃",
                4, false, false, false);
            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missed reply the tile's data reset is delegated to the item itself. Nothing on
            // the controller is touched.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, Byte[] packet)
        {
            // Each reading is a signed 16-bit word stored high byte first. The bytes are swapped
            // into arVal so BitConverter, reading the low byte first on little-endian hosts, gets
            // the right value.
            Byte[] arVal = new Byte[2];
            Int16 vVal = 0;

            // The packet position for a trend address comes from CalAddress, so this method
            // depends on the buffer layout that CheckRecvData assembled.
            int sp = CalAddress.mGetConverterAddressPos(218);
            arVal[0] = packet[sp + 1];
            arVal[1] = packet[sp];
            // Reading as Int16 keeps negative temperatures. For example, bytes 0xFF 0x38 give
            // -200, which prints as "-20.0℃" after scaling by 0.1.
            vVal = BitConverter.ToInt16(arVal, 0);
            // Format F1 always shows one decimal, so a raw 250 prints as "25.0℃".
            item.Value1Current = string.Format("{0:F1}℃", vVal * 0.1);

            sp = CalAddress.mGetConverterAddressPos(219);
            arVal[0] = packet[sp + 1];
            arVal[1] = packet[sp];
            vVal = BitConverter.ToInt16(arVal, 0);
            item.Value2Current = string.Format("{0:F1}℃", vVal * 0.1);

            sp = CalAddress.mGetConverterAddressPos(220);
            arVal[0] = packet[sp + 1];
            arVal[1] = packet[sp];
            vVal = BitConverter.ToInt16(arVal, 0);
            item.Value3Current = string.Format("{0:F1}℃", vVal * 0.1);

            sp = CalAddress.mGetConverterAddressPos(221);
            arVal[0] = packet[sp + 1];
            arVal[1] = packet[sp];
            vVal = BitConverter.ToInt16(arVal, 0);
            item.Value4Current = string.Format("{0:F1}℃", vVal * 0.1);

            // Run and warning flags are copied from the controller's stored state, not decoded
            // from this packet. IsConnected is set because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, Byte[] packet)
        {
            // Floor-plan updates are passed on unchanged to the shared floor-plan processor.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, Boolean bRun)
        {
            // Run and stop are sent as a bit change on address 244 with a logging label and
            // "Run"/"Stop" texts. bRun selects the state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        #endregion
    }
}
