/*
 * Implements the process protocol for one HVAC controller model: it builds two Modbus-style read
 * requests (function 0x03) for registers 200–299 and 300–375, and joins the two replies into one
 * controller buffer. From that data it derives the running and alarm state, the alarm list, the
 * list-view values and the floor-plan update. Between summaries, TrendDataLogging adds samples to
 * twelve max/min/sum/count slots in the controller's loggingDataForStatus. SummaryTrendData turns
 * those slots into trend items keyed by addresses 213–235 and then clears them. The same twelve
 * addresses, in one fixed order, drive the trend item list, the Excel template, the daily Excel
 * block and the printed log page, while GetControllingString builds the text shown when a setting
 * register changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// HVAC_DDC470V127(Rev.1.2.7) process protocol.
    /// </summary>
    public class PT_HVACDDC470V127 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 싱글톤
        /// <summary>
        /// Shared instance. It is volatile so that the unlocked null check in Instance sees a fully
        /// built object that another thread published.
        /// </summary>
        private static volatile PT_HVACDDC470V127 _instance = null;
        /// <summary>
        /// Lock object that guards only the creation of _instance in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Hands out the one shared instance and creates it on first use with double-checked
        /// locking. Once it exists, callers return without taking the lock.
        /// </summary>
        public static PT_HVACDDC470V127 Instance()
        {
            if (_instance == null)
            {
                // Two threads can both see null at the outer check. Only the one holding the lock
                // may create the instance.
                lock (syncRoot)
                {
                    // Repeated inside the lock so a thread that waited here does not overwrite the
                    // instance the first thread already created.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V127();
                }
            }
            // Every caller gets the same object, so nothing in this class may keep per-controller
            // state; that state lives in the Controller passed to each method.
            return _instance;
        }
        #endregion
        #region 리모트 콘트롤러에서 설정변경시 처리관련 함수

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7) GetControllingString
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed in the switch. It also stays empty for values
            // not matched in the branches that have no final else (325–328 and 351–352), so
            // callers can get an empty string back.
            string result = String.Empty;

            // Each case group formats "itemName changed : text", with "changed" taken from the
            // localized resources. The groups differ only in which raw values get a word label
            // instead of a number.
            switch (address)
            {
                   // For these addresses 0 means unused. Any other value is printed with its unit,
                   // so value 12 with unit "%" gives "itemName changed : 12%".
                   case 248:
                   case 249:
                   case 250:
                   case 251:
                   case 252:
                   case 253:
                   case 375:
                    // The value is printed with default double formatting, so a fractional setting
                    // such as 2.5 appears as "2.5" followed by itemUnit, with no padding or
                    // rounding.
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = String.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The unused sentinel here is -20.1, checked with exact double equality. Only a
                // value exactly equal to that literal maps to "unused"; -20.0 is printed as a
                // number with the unit.
                case 254:
                case 255:
                    if (value == -20.1) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = String.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern as the group above, with -0.1 as the exact value that maps to
                // "unused".
                case 256:
                case 257:
                    if (value == -0.1) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = String.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no sentinel: every value, zero included, is printed
                // as number plus unit.
                case 258:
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
                case 308:
                case 309:
                case 310:
                case 311:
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
                    // Example: itemName "X", value 0 and unit "℃" give "X changed : 0℃", because
                    // this group has no unused case.
                    result = String.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Address 265: 0 is unused, 5 and 6 are two named modes, and any other value is
                // printed as the number followed by the localized "step" text in place of the
                // unit, so 3 becomes "3" plus that text.
                case 265:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else result = String.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Address 266: 0 is unused, 1 is cooling, and every other value, including 2 or
                // negative numbers, is heating.
                case 266:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;

                // Address 267 follows the 265 pattern, but the named modes sit at 6 and 7.
                case 267:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else  result = String.Format(@"{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;

                // Address 268: 0 is unused and 3 and 4 are the named modes. Any other value prints
                // only the localized "step" text without the number, which differs from 265 and
                // 267.
                case 268:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;

                // Addresses 325–328 select a function. Values 0–4 map to localized labels and 5–9
                // map to the fixed labels OA, EA, RA, SA and Fan. Any value above 9 or with a
                // fraction leaves result empty.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) result = String.Format(@"{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) result = String.Format(@"{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) result = String.Format(@"{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) result = String.Format(@"{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) result = String.Format(@"{0} {1} : Fan", itemName, Res2Str("changed"));
                    break;

                // Address 337 has two options: 0 shows the "wl" resource text and every other
                // value shows the "dehumi" text.
                case 337:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;

                // Addresses 339–341 choose between two control modes: 0 shows the sequential
                // switching text and any other value shows the integral shift text.
                case  339:
                case  340:
                case 341:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                // Addresses 351 and 352 produce text only for exactly 0 or 1. Any other value
                // falls through with result still empty.
                case 351:
                case 352:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // On/off settings: 0 is unused and any nonzero value is used. Unlike 351 and 352,
                // this group always produces text.
                case 269:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0) result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else result = String.Format(@"{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Address 373: 0 shows the fixed text in the first branch, and every other value
                // shows "AI".
                case 373:
                    if (value == 0) result = String.Format(@"{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else result = String.Format(@"{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
            }
            // The caller receives either the formatted line or an empty string.
            return result;
        }
        #endregion
        #region 공통으로 사용되는 함수
        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, so callers can tell it apart from a valid result of 0
            // alarms.
            if (items == null) return -1;
            // Cleared first so the list holds only alarms found in this data. This also means the
            // fixed keys 0–28 cannot collide on Add.
            items.Clear();

            // Reads the low and high byte of register 245 through CalAddress. Each set bit below
            // adds one entry, and keys run in bit order.
            byte low = CalAddress.mGetConverterAddrToLowByte(data, 245);
            byte high = CalAddress.mGetConverterAddrToHighByte(data, 245);
            // In the low byte only bits 0x01, 0x02 and 0x10–0x80 are tested. A low byte of 0x11,
            // for example, adds keys 0 and 2.
            if ((low & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((low & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((low & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if ((low & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if ((low & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if ((low & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));

            // All eight bits of the high byte of register 245 are tested, and they fill keys 6 to
            // 13 from bit 0x01 up to 0x80.
            if ((high & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((high & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((high & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((high & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((high & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((high & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((high & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((high & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // The same variables are reused for register 246. Its keys continue the numbering at
            // 14.
            low = CalAddress.mGetConverterAddrToLowByte(data, 246);
            high = CalAddress.mGetConverterAddrToHighByte(data, 246);
            // All eight low-byte bits of register 246 are tested and become keys 14–21.
            if ((low & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((low & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((low & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((low & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((low & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((low & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((low & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((low & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));

            // In the high byte of register 246, bit 0x02 is not tested, so keys 22–28 map to bits
            // 0x01 and 0x04 through 0x80.
            if ((high & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((high & 0x04) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((high & 0x08) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((high & 0x10) > 0) items.Add(25, Res2Str("ea_temper_sensor"));
            if ((high & 0x20) > 0) items.Add(26, Res2Str("ea_humi_sensor"));
            if ((high & 0x40) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((high & 0x80) > 0) items.Add(28, Res2Str("mix_humi_sensor"));

            // Returns how many alarm bits were found. It is 0 when no tested bit is set.
            return items.Count();
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running means bit 0 of data byte 92. In the buffer CheckRecvData assembles, that
            // byte is the low byte of register 244, the register RunControl writes.
            if ((data[92] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte among 93–96 counts as a warning. In the CheckRecvData buffer these
            // bytes are registers 245 and 246, the same registers CheckWarningData decodes.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0) return true;
            return false;

        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            #region 항목별 로깅 "["address", "OA 온도"]" value : recent_Data[13]: 0.1 도,
            // Slot 0 takes recent_data[13] scaled by 0.1, so a raw 235 becomes 23.5.
            // SummaryTrendData reports this slot under address 213.
            double value = controller.recent_data[13] * 0.1;
            // The first sample after a clear, when count is 0, seeds max, min and sum. Later
            // samples widen the range and add to the sum, so sum/count gives the period average.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // max and min start at the first value rather than at 0. Without this, an
                // all-negative series would report a max of 0.
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                // Example: samples 23.5, 22.0 and 24.1 leave max 24.1, min 22.0 and sum 69.6.
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The counter is incremented after the update on every path, so the seeding check
            // above sees 0 only for the first sample.
            controller.loggingDataForStatus[0].count++;
            #endregion

            #region 항목별 로깅 "["address", "OA 습도"]" value : recent_Data[14]: 0.1 %,
            // Slot 1 takes recent_data[14] and is reported under 214. Slots 0 and 1 are always
            // logged, while slots 2–11 depend on an enable byte.
            value = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;
            #endregion

            #region 항목별 로깅 "["address", "AI1"]" value : recent_Data[20]: 0.1 ",

            // Slots 2–11 are logged only while their enable entry is nonzero.
            // recent_data[149]–[152] gate AI1–AI4 (slots 2–5), [153] gates slots 6 and 7, [154]
            // gates slots 8 and 9, and [155] gates slots 10 and 11.
            if (controller.recent_data[149] > 0)
            {
                // AI1 is read from recent_data[20], scaled by 0.1, and reported under 220.
                value = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // While the input is disabled, count is forced to 0 so SummaryTrendData skips the
                // slot. The old max, min and sum stay in place, but the next enabled sample
                // overwrites them through the count == 0 seeding branch.
                controller.loggingDataForStatus[2].count = 0;
            }
            #endregion

            #region 항목별 로깅 "["address", "AI2"]" value : recent_Data[21]: 0.1 ",
            // AI2: recent_data[21] goes to slot 3 (address 221) when recent_data[150] is nonzero.
            if (controller.recent_data[150] > 0)
            {
                value = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum += value;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }
            #endregion

            #region 항목별 로깅 "["address", "AI3"]", value : recent_Data[22]: 0.1 ",
            // AI3: recent_data[22] goes to slot 4 (address 222) when recent_data[151] is nonzero.
            if (controller.recent_data[151] > 0)
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }
            #endregion

            #region 항목별 로깅 "["address", "AI4"]" value : recent_Data[23]: 0.1 ",
            // AI4: recent_data[23] goes to slot 5 (address 223) when recent_data[152] is nonzero.
            if (controller.recent_data[152] > 0)
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }
            #endregion

            #region 항목별 로깅 "["address", "외기 온도"]" value : recent_Data[30]: 0.1 ",
            // Slot 6 (address 230) takes recent_data[30]. Its enable flag, recent_data[153], also
            // gates slot 7, so both are logged or reset together.
            if (controller.recent_data[153] > 0)
            {
                value = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = value;
                    if (value < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }
            #endregion
            #region 항목별 로깅 "["address", "외기 습도"]" value : recent_Data[31]: 0.1 ",
            // This checks the same flag as the block above. Slot 7 (address 231) takes
            // recent_data[31].
            if (controller.recent_data[153] > 0)
            {
                value = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = value;
                    if (value < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }
            #endregion

            #region 항목별 로깅 "["address", "환기 온도"]" value : recent_Data[32]: 0.1 ",
            // Slot 8 (address 232) takes recent_data[32] and shares enable flag recent_data[154]
            // with slot 9.
            if (controller.recent_data[154] > 0)
            {
                value = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = value;
                    if (value < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum += value;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }
            #endregion
            #region 항목별 로깅 "["address", "환기 습도"]" value : recent_Data[33]: 0.1 ",
            // Slot 9 (address 233) takes recent_data[33] and is gated by the same recent_data[154]
            // as slot 8.
            if (controller.recent_data[154] > 0)
            {
                value = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = value;
                    if (value < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum += value;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }
            #endregion

            #region 항목별 로깅 "["address", "혼합 온도"]" value : recent_Data[34]: 0.1 ",
            // Slot 10 (address 234) takes recent_data[34] and shares enable flag recent_data[155]
            // with slot 11.
            if (controller.recent_data[155] > 0)
            {
                value = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = value;
                    controller.loggingDataForStatus[10].min = value;
                    controller.loggingDataForStatus[10].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = value;
                    if (value < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = value;
                    controller.loggingDataForStatus[10].sum += value;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }
            #endregion
            #region 항목별 로깅 "["address", "혼합 습도"]" value : recent_Data[35]: 0.1 ",
            // Slot 11 (address 235) takes recent_data[35], also gated by recent_data[155].
            if (controller.recent_data[155] > 0)
            {
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = value;
                    controller.loggingDataForStatus[11].min = value;
                    controller.loggingDataForStatus[11].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = value;
                    if (value < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = value;
                    controller.loggingDataForStatus[11].sum += value;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
            #endregion
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for every slot. Each block reassigns all three before use,
            // so no value carries over from one slot to the next.
            double max = 0;
            double min = 0;
            double avg = 0;
            // Collects one entry for each slot that has samples. Slots skipped below do not appear
            // in the result.
            TrendLogItems loggedItems = new TrendLogItems(controller);
          
            #region 온도" value : "[RO,213]: 0.1 ", [StatusBuffer 59]  0.1도 개별 설정
            // A slot with count 0, because it was never logged or its input was disabled, adds no
            // item. Otherwise max, min and average are rounded to one decimal with Math.Round.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);
                // The count is above 0 here, so the division is defined. Example: a sum of 69.6
                // over 3 samples gives 23.2.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);
                // Only 213 and 214 use the longer AddTrendItem overload. It also passes
                // recent_data[59] scaled by 0.1 and true; these are the two items that
                // ExcelExportTemplate and the daily sheet split into setting and measure columns.
                loggedItems.AddTrendItem(213, max, avg, min, controller.recent_data[59] * 0.1, true);
            }
            #endregion
            #region 습도: "["RO",214]"value : recent_data[214].

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = System.Math.Round(avg, 1);
                // Humidity takes its extra value from recent_data[60], the entry next to the one
                // temperature uses.
                loggedItems.AddTrendItem(214, max, avg, min, controller.recent_data[60] * 0.1, true);
            }
            #endregion

            #region AI1 value : "["RO",220]", recent_data[220]: 0.1 ",
            // From here on, every item uses the four-argument overload with only max, average and
            // min.
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = System.Math.Round(avg, 1);
                // Address 220 matches slot 2 and the third entry of GetTrendDataItemAddress.
                loggedItems.AddTrendItem(220, max, avg, min);
            }
            #endregion
            #region  value : "["RO",221]", recent_data[221]: 0.1 ", 

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(221, max, avg, min);
            }
            #endregion

            #region AI3 value : "["RO",222]", recent_data[222]: 0.1 ",
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(222, max, avg, min);
            }
            #endregion

            #region AI4 value : "["RO",223]", recent_data[223]: 0.1 ",
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(223, max, avg, min);
            }
            #endregion

            #region value : "["RO",230]", recent_data[230]: 0.1 ",

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(230, max, avg, min);
            }
            #endregion
            #region  value : "["RO",231]", recent_data[231]: 0.1 ",

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(231, max, avg, min);
            }
            #endregion

            #region value : "["RO",232]", recent_data[232]: 0.1 ",

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(232, max, avg, min);
            }
            #endregion
            #region  value : "["RO",233]", recent_data[233]: 0.1 ",

            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(233, max, avg, min);
            }
            #endregion

            #region  value : "["RO",234]", recent_data[234]: 0.1 ",
            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(234, max, avg, min);
            }
            #endregion
            #region  value : "["RO",235]", recent_data[235]: 0.1 ",

            if (controller.loggingDataForStatus[11].count > 0)
            {
                max = controller.loggingDataForStatus[11].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = System.Math.Round(avg, 1);
                loggedItems.AddTrendItem(235, max, avg, min);
            }
            #endregion

            // Runs only after every slot has been read. If it ran earlier, every count would be 0
            // and the returned list would be empty.
            controller.ClearLoggingBuffer();
            // Starts the next logging period now, so the next summary covers only samples taken
            // after this call.
            controller.first_data_logging_time = DateTime.Now;
            // The returned items hold copies of the rounded numbers, so clearing the buffer above
            // does not change them.
            return loggedItems;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {

            // Any exception from the two sheet-writing helpers is caught here and returns false.
            // In that case datum is not advanced, so the caller's position stays where it was.
            try
            {
                // The layout (headers, merges, borders) is written first, then the values are
                // written into the same columns.
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);

                // EPPlus GetAddress takes the row first, so datum is a column. Each controller
                // fills columns datum to datum+13, and adding 14 places the next controller's
                // block to the right.
                datum += 14;
            }
            catch
            {
                // On failure the worksheet may already hold part of this controller's block.
                return false;
            }

            return true;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The group title is the controller's display name.
            String group = controller.Name;
            // Twelve entries in the same order as GetTrendDataItems and GetTrendDataItemAddress,
            // so index i refers to the same address in all three.
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[12];

            // Temperature and humidity each hold two sub-items for one address: the first, flagged
            // true, is the setting and the second, flagged false, is the measured value.
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false));
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                                                    new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false));
            // Single-value items use width 10. The AI labels are fixed text, while the other
            // labels come from the resources.
            items[2] = new ExcelDraw.ExcelTrenditems("AI1 입력", 220) {horizontalWidth = 10};
            items[3] = new ExcelDraw.ExcelTrenditems("AI2 입력", 221) {horizontalWidth = 10};
            items[4] = new ExcelDraw.ExcelTrenditems("AI3 입력", 222) {horizontalWidth = 10};
            items[5] = new ExcelDraw.ExcelTrenditems("AI4 입력", 223) {horizontalWidth = 10};
            items[6] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) {horizontalWidth = 10};
            items[7] = new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) {horizontalWidth = 10};
            items[8] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) {horizontalWidth = 10};
            items[9] = new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) {horizontalWidth = 10};
            items[10] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) {horizontalWidth = 10};
            items[11] = new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) {horizontalWidth = 10};

            // The group pairs the controller name with the twelve item definitions for the
            // exporter.
            ExcelDraw.ExcelTrendGroup drawitem = new ExcelDraw.ExcelTrendGroup(group, items);

            return drawitem;
        }


        /// <summary>
        /// 파일로 저장, 웹 계측기에서 저장한 값을 참조해여 저장해야함.
        /// </summary>
        /// <param name="ws">워크시트 핸들</param>
        private void ExcelBaseLayoutForHVACDDC470V123Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet writes nothing.
            if (ws == null) return;

            int index;
            string cell = String.Empty;

            //datum번째 줄에 타이틀... 
            index = datum + 13;
            // Row 4 is the title row, merged across all 14 columns of the block (datum to
            // datum+13).
            cell = ExcelCellBase.GetAddress(4, datum, 4, index);
            ws.Cells[cell].Merge = true;
            // The merged title cell holds the controller name, centered.
            SetExcelText(ws, cell, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //타입 , 설정/측정
            index = datum;
            index++;
            // Row 5, columns datum and datum+1, merged for the temperature header. These two
            // columns later get setting and measure sub-headers in row 6.
            cell = ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // GetAddress takes the row first, so nCol holds the row number 5, while nRow and index
            // hold column numbers.
            int nCol = 5;
            int nRow = index + 1;
            index = nRow + 1;
            // Humidity header in row 5 over columns datum+2 and datum+3.
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            nRow = index + 1;
            index = nRow;
            // Items without sub-headers span rows 5 to 6 (nCol+1) in one column each. AI1 starts
            // at datum+4, and each following item moves one column right.
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI1");
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            // The six ambient items sit in columns datum+8 to datum+13 and share one fill color.
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            nRow = index + 1;
            index = nRow;
            cell = ExcelCellBase.GetAddress(nCol, nRow, nCol + 1, index);
            ws.Cells[cell].Merge = true;
            // mix_humi ends at datum+13, the last column of the block, which matches the 14-column
            // step in ExcelPrintData.
            SetExcelText(ws, cell, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            //설정, 계측
            index = datum;
            // Row 6 under temperature and humidity: setting, measure, setting, measure in columns
            // datum to datum+3.
            cell = ExcelCellBase.GetAddress(6, index);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column(index) sets the width of the column in use, so columns datum to datum+3
            // each get width 6.63.
            ws.Column(index).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(index).Width = 6.63;
            cell = ExcelCellBase.GetAddress(6, ++index);
            SetExcelText(ws, cell, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(index).Width = 6.63;

            //전체 테두리
            //datum번째 줄에 타이틀... 
            index = datum + 13;
            // Thin outer frame from row 4 to row 6+N over columns datum to datum+13. N is
            // DAILY_REPORT_TOTAL_RECORD_COUNT, and the data rows run from 7 to 6+N.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, index),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index), ExcelBorderStyle.Thin);

            //일자줄 아래 테두리...
            index = datum + 13;
            // Thin lines above and below header row 5 across the whole block.
            cell = ExcelCellBase.GetAddress(5, datum, 5, index);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //설정/계측과 하위항목 테두리 물줄
            index = datum;
            index += 13;
            // Thin line under sub-header row 6, separating the headers from the data rows.
            cell = ExcelCellBase.GetAddress(6, datum, 6, index);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //온도, 습도 ai1~ai4 물결
            index = datum +1;
            // A dotted left line on column datum+1, from row 6 down, separates temperature's
            // setting and measure columns.
            cell = ExcelCellBase.GetAddress(6, index, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Humidity's pair of columns, datum+2 and datum+3, from row 5 down.
            index = datum + 2;
            // The ++index inside the call leaves index at datum+3, so the next step of two lands
            // on datum+5.
            cell = ExcelCellBase.GetAddress(5, index,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++index);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Stepping two columns at a time and drawing both sides of datum+5, +7, +9 and +11
            // puts a thin line on every boundary from datum+4 to datum+12, because each drawn
            // column shares its edges with its neighbors.
            index++;
            index++;
            cell = ExcelCellBase.GetAddress(5, index,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            index++;
            index++;
            cell = ExcelCellBase.GetAddress(5, index,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);

            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            index++;
            index++;
            cell = ExcelCellBase.GetAddress(5, index,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            index++;
            index++;
            cell = ExcelCellBase.GetAddress(5, index,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            index++;
            index++;
            // datum+13 gets only a left line. Its right edge is the outer frame drawn by
            // SetBorderAround.
            cell = ExcelCellBase.GetAddress(5, index,
                    6 + DAILY_REPORT_TOTAL_RECORD_COUNT, index);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Thin;


            // Each data column from row 7 down gets dotted row separators.
            index = datum + 13;
            // GetAddress(i + 7, ...) makes i a row. The loop covers rows 7 to N+5, and the last
            // data row is left out because its bottom edge is the outer frame.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, index);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of the block set up by the layout method: row 7+i holds record i,
        /// and the columns follow the header order.
        /// </summary>
        private void ExcelPrintDataForHVACDDC470V123Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null worksheet or log dictionary writes nothing.
            if (ws == null) return;
            if (logValues == null) return;
            int index;
            string cell = String.Empty;
            // index starts one column past datum, at temperature's measure column.
            index = datum;

            //7, 8, 9, 10: 온도, 습도
            index++;    //설정
            LogValue[] logValue;
            // Each address is optional. A missing key or a null array leaves those cells blank.
            if (logValues.ContainsKey(213))
            {
                logValue = null;

                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {
                        // Reads entries 0 to N-1 by position, so every array here needs at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            // Records whose bSet is false stay blank rather than showing a default
                            // value.
                            if (logValue[i].bSet)
                            {
                                // The guide value goes in column datum (the setting column) and
                                // avg goes in column datum+1 (the measure column), both in row
                                // 7+i.
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // datum moves to humidity's pair: the guide is written in original datum+2 and avg in
            // datum+3.
            datum += 2;
            index = datum + 1;
            if (logValues.ContainsKey(214))
            {
                logValue = null;

                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].guide);
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // index is now original datum+4 for 220. Each later address moves one column right and
            // ends with 235 at datum+13, matching the header layout.
            index++;
            if (logValues.ContainsKey(220))
            {
                logValue = null;

                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                // Single-column items write only avg; they have no setting column.
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            index++;
            if (logValues.ContainsKey(221))
            {
                logValue = null;

                if (logValues.TryGetValue(221, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            
            index++;
            if (logValues.ContainsKey(222))
            {
                logValue = null;

                if (logValues.TryGetValue(222, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            
            index++;
            if (logValues.ContainsKey(223))
            {
                logValue = null;
                if (logValues.TryGetValue(223, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            // The ambient items 230–235 continue in the columns right after AI4, at datum+8 and
            // up.
            index++;
            if (logValues.ContainsKey(230))
            {
                logValue = null;
                if (logValues.TryGetValue(230, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            index++;
            if (logValues.ContainsKey(231))
            {
                logValue = null;
                if (logValues.TryGetValue(231, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            index++;
            if (logValues.ContainsKey(232))
            {
                logValue = null;
                if (logValues.TryGetValue(232, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            index++;
            if (logValues.ContainsKey(233))
            {
                logValue = null;
                if (logValues.TryGetValue(233, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }

            index++;
            if (logValues.ContainsKey(234))
            {
                logValue = null;
                if (logValues.TryGetValue(234, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            index++;
            if (logValues.ContainsKey(235))
            {
                logValue = null;
                if (logValues.TryGetValue(235, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                        {
                            if (logValue[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, index);
                                SetExcelText(ws, cell, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the method always returns 12.
            if (items == null) return -1;

            // Cleared so repeated calls do not append duplicates.
            items.Clear();

            // Position i in this list matches index i of GetTrendDataItemAddress and
            // ExcelExportTemplate, so these three must change together.
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI1 입력");
            items.Add("AI2 입력");
            items.Add("AI3 입력");
            items.Add("AI4 입력");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            // Always 12 after a non-null list.
            return items.Count();
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–11.
            ushort addr = 0xFFFF;

            // Indexes 0 and 1 map to 213 and 214, indexes 2–5 to 220–223, and indexes 6–11 to
            // 230–235.
            if (index == 0) addr = 213;
            else if (index == 1) addr = 214;
            else if (index == 2) addr = 220;
            else if (index == 3) addr = 221;
            else if (index == 4) addr = 222;
            else if (index == 5) addr = 223;
            else if (index == 6) addr = 230;
            else if (index == 7) addr = 231;
            else if (index == 8) addr = 232;
            else if (index == 9) addr = 233;
            else if (index == 10) addr = 234;
            else if (index == 11) addr = 235;
            // The address is the key SummaryTrendData and the Excel and print methods use for the
            // same item.
            return addr;
        }
        #endregion
        #region 폴링목적 변수 함수
        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7) 폴링목적 변수(메모리)를 가지고 있는 변수의 갯수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Two polling blocks, matching indexes 0 and 1 of GetPollingData.
            return 2;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7) index 번째 폴링을 위한 패킷을 가져온다.
        /// </summary>
        /// <param name="id"> controller address in network segment</param>
        /// <param name="index"> 0 is the first polling block, 1 is the second polling block</param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] temp = null;
            // Both requests are 8 bytes: id, function 0x03, start address, register count and a
            // 2-byte CRC.
            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                // 0x03 is the Modbus read-holding-registers function.
                packet[1] = 0x03;

                // Block 0 starts at register 200.
                address = 200;
                temp = BitConverter.GetBytes(address);
                // On a little-endian machine temp[1] is the high byte, so the start address goes
                // out high byte first.
                packet[2] = temp[1];
                packet[3] = temp[0];

                // Requests 100 registers (200–299). The reply is 3 header bytes plus 200 data
                // bytes plus 2 CRC bytes, 205 in total, which is the length CheckRecvData expects
                // first.
                address = 100;
                temp = BitConverter.GetBytes(address);
                packet[4] = temp[1];
                packet[5] = temp[0];
                
                // The CRC covers the first 6 bytes. The high byte of the value CRC.GetCRC16
                // returns goes in byte 6 and the low byte in byte 7.
                address = CRC.GetCRC16(packet, 6);
                temp = BitConverter.GetBytes(address);
                packet[6] = temp[1];
                packet[7] = temp[0];
                
                return packet;  
            }
            // Block 1 has the same layout with a different start address and count.
            if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                // Starts at register 300.
                address = 300;
                temp = BitConverter.GetBytes(address);
                packet[2] = temp[1];
                packet[3] = temp[0];

                // 76 registers cover 300–375, which includes 375, the highest address
                // GetControllingString handles. The reply is 3 + 152 + 2 = 157 bytes.
                address = 76;
                temp = BitConverter.GetBytes(address);
                packet[4] = temp[1];
                packet[5] = temp[0];

                address = CRC.GetCRC16(packet, 6);
                temp = BitConverter.GetBytes(address);
                packet[6] = temp[1];
                packet[7] = temp[0];

                return packet;
            }
            // Any index other than 0 or 1 gets null.
            return null;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A DataBufferingCount of 0 means the first block's reply is expected next.
            if (controller.DataBufferingCount == 0)
            {
                // A 205-byte first reply is buffered from offset 0 for 203 bytes, keeping the
                // 3-byte header and leaving out the last two. Any other length clears the buffer.
                // Either way the method returns false because the data set is not yet complete.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                // After the first block, only a 157-byte reply is accepted as the second block.
                if (length == 157)
                {
                    // Skips the 3-byte header and appends 154 bytes. In the joined buffer,
                    // register 200+k starts at byte 3+2k and register 300+j starts at byte 203+2j.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                // A wrong length throws away the buffered first block, so the next exchange has to
                // start again from block 0.
                controller.ClearDataBuffer();
            }
            return false;
        }
        #endregion

        #region 인쇄 정보를 위한 정보
        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 700 = two 100-wide columns plus ten 50-wide columns, the widths PrintLogData uses.
            return 700;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Drawing starts 70 units down. The name row is 30 high, then two 20-high header rows,
            // so data starts at top + 70.
            int top = 70;
            int width = GetPrintPageWidth();

            // The controller name spans the full page width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;
            // Temperature and humidity are 100 wide because each holds two 50-wide sub-columns.
            // Every other item is 50 wide.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset+100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);
          
            // Moves down to the sub-header row.
            top += 20; 
            // Setting and measure appear under temperature and humidity. Every single-value column
            // shows only measure.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);
            // Data rows start below the sub-header row.
            top += 20;
            int firstOffset = top;
            // The flag is true only for 213 and 214, the two items that have setting and measure
            // columns.
            PrintLogDataItem(g, 213, logValues, leftOffset, top, true, PageNo);
            // leftOffset advances by the same widths as the headers so each item's values line up
            // under its header.
            leftOffset += 100;
            
            PrintLogDataItem(g, 214, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;

            // From AI1 onward each item is 50 wide and flagged false.
            PrintLogDataItem(g, 220, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 221, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 222, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 223, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 230, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 231, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 232, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 233, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 234, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 235, logValues, leftOffset, top, false, PageNo);
        }

        #endregion

        #region UI 출력을 위한 함수

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is built for this controller model and initialized before it is
            // returned, so callers get it ready to show.
            BaseDetailView view = new DV_HVACDDC470V127(controller, controller.Name);
            // InitializeUI has to run before the view is used.
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Shows four values. "-0" placeholders are displayed until UpdateUIForControllerItem
            // fills in real readings.
            return new ControllerItem(controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃", 4, false, false, false); //4개로 보여줌
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // When there is no reply, the item resets its own displayed data.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// HVAC_DDC470V127(Rev.1.2.7)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Two-byte scratch buffer. Register bytes arrive high byte first, while BitConverter
            // reads in machine order, which is little-endian on common hardware, so each pair is
            // swapped before decoding.
            byte[] hiLowSwap = new byte[2];

            // If packet is the buffer CheckRecvData assembles, bytes 29 and 30 are register 213,
            // the same address as the temperature trend item.
            hiLowSwap[0] = packet[30];
            hiLowSwap[1] = packet[29];
            // Decoded as signed 16-bit: bytes 0x00 0xEB give 235, shown as "23.5℃", and bytes 0xFF
            // 0x38 give -200, shown as "-20.0℃".
            Int16 value = BitConverter.ToInt16(hiLowSwap, 0);
            // F1 always shows one decimal place.
            item.Value1Current = string.Format(@"{0:F1}℃", value * 0.1);

            // Bytes 31 and 32 (register 214 in that buffer) add the humidity after a slash.
            hiLowSwap[0] = packet[32];
            hiLowSwap[1] = packet[31];
            value = BitConverter.ToInt16(hiLowSwap, 0);
            item.Value1Current += string.Format(@" / {0:F1}%", value * 0.1);

            // Bytes 63 and 64 give register 230 in that buffer, the oa_temper item.
            hiLowSwap[0] = packet[64];
            hiLowSwap[1] = packet[63];
            value = BitConverter.ToInt16(hiLowSwap, 0);
            item.Value2Current = string.Format(@"{0:F1}℃", value * 0.1);
            // Byte 310 is the low byte of register 353 in that buffer. When it is 0, Value2 is
            // hidden but its text is still updated.
            if (packet[310] == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            // Bytes 67 and 68 (register 232); visibility follows byte 312, the low byte of
            // register 354.
            hiLowSwap[0] = packet[68];
            hiLowSwap[1] = packet[67];
            value = BitConverter.ToInt16(hiLowSwap, 0);
            item.Value3Current = string.Format(@"{0:F1}℃", value * 0.1);
            if (packet[312] == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            // Bytes 71 and 72 (register 234); visibility follows byte 314, the low byte of
            // register 355.
            hiLowSwap[0] = packet[72];
            hiLowSwap[1] = packet[71];
            value = BitConverter.ToInt16(hiLowSwap, 0);
            item.Value4Current = string.Format(@"{0:F1}℃", value * 0.1);
            if (packet[314] == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Running and warning are copied from the controller's properties and are not computed
            // from packet here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Marked connected whenever this runs, since it is only handed reply data.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed to the FPP_HVDDC470V110001 instance with the same
            // packet.
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        public void RunControl(Controller controller, bool bRun)
        {
            // Sends the run or stop change for register 244 through XProtocolManager, with the
            // localized label and the Run/Stop texts. CheckControllerIsRunning reads bit 0 of that
            // register's low byte.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Does nothing for this protocol.
        /// </summary>
        public void SetClock(Controller controller)
        {

        }

    }
}
