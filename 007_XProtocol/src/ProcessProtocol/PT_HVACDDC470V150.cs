/*
 * Handles one kind of controller that is polled with Modbus RTU "read registers" frames. It builds
 * two poll frames, checks the length of each reply and buffers the replies, and decodes run, alarm
 * and display values from fixed register addresses. It also turns register writes into change-log
 * text. Trend values are gathered by TrendDataLogging and reduced to one log record by
 * SummaryTrendData, which then clears the logging buffer, so that pair must run in that order for
 * each logging period. The trend list, Excel export, daily sheet and printed page all use the same
 * ten items in the same order, with trend indexes 0..9 mapping to registers 213, 214, 230–235, 222
 * and 223.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using System.Drawing.Printing;


using Common;

using OfficeOpenXml;
using OfficeOpenXml.Style;


using XProtocol.DetailView;
using XProtocolManager = XProtocol.XProtocolManager;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Its only own fields are the singleton reference and its lock; all other data comes in
    /// through the Controller, packet, log or worksheet arguments, so one shared instance serves
    /// every controller of this type.
    /// </summary>
    class PT_HVACDDC470V150 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Named numbers of this handler: the "no item" trend address, the Modbus read command of its
        /// polling frames and the run register its detail view writes (244, bit 0).
        /// </summary>
        private static class Defines
        {
            public enum DefNumber : ushort
            {
                InvalidAddress = 0xFFFF,
            }
            public static class CommDefine
            {
                public enum CommCommand : byte
                {
                    COMM_CMD_READ_REGISTER = 0x03,
                }
            }
            public enum DefAddress : ushort
            {
                RUN_CONTROL = 244,
            }
        }

        /// <summary>
        /// volatile makes the write done inside the lock visible to the unlocked first check in
        /// Instance on other threads.
        /// </summary>
        static private volatile PT_HVACDDC470V150 _instance = null;
        static private object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static PT_HVACDDC470V150 Instance()
        {
            if (_instance == null)
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V150();
                }
            return _instance;
        }

        /// <summary>
        /// Builds the "name changed : value" line for a write to a setting register. An address
        /// with no case, or a value no branch matches, returns string.Empty. Example: address 248,
        /// value 30, unit "s" gives "&lt;name&gt; &lt;changed&gt; : 30s", because value and unit
        /// are joined with no space.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string result = string.Empty;

            switch (address)
            {               
                case 248:   // Supply fan on/off delay time change
                case 249:   // Supply fan off/on delay time change
                case 250:   // Return fan on/off delay time change
                case 251:   // Return fan off/on delay time change
                case 252:   // Special Control fan on/off delay time change
                case 253:   // Special Control fan off/on delay time change
                case 258:   // Humidifier off delay time change
                case 375:   // Max temper & humi compare alarm delay time change
                    // For these delay times, 0 is written as the "unused" text instead of "0" plus
                    // the unit.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:   // High temper allowance limit change
                case 255:   // Low temper allowance limit change
                    // Only an exact double match on -20.1 is shown as unused; any other value,
                    // -20.0 for example, is printed as a number with the unit.
                    if (value == (double)-20.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:   // High humi allowance limit change
                case 257:   // Low humi allowance limit change
                    // Humidity limits use -0.1 as their unused marker, compared the same exact
                    // way.
                    if (value == (double)-0.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These use/alarm flags are not translated: the raw value is printed with the
                // passed unit, so 1 shows as "1" plus whatever unit the caller gave.
                case 259:   // Sensor error use change
                case 260:   // Alarm use change
                case 261:   // Over voltage use change
                case 262:   // Low voltage use change
                case 263:   // Over heat use change
                case 264:   // Zero humi time alarm use change
                case 294:   // OA EA balance alarm use change
                case 295:   // OA EA RA SA balance alarm use change
                case 296:   // RA SA balance alarm use change
                case 297:   // Differential pressure alarm use change
                case 298:   // House Puressure alarm use change
                case 299:   // Foreign material detection alarm use change
                case 300:   // Dirty filter alarm use change
                case 301:   // Humidifier clean use change
                case 302:   // Dehumidifer temper high alarm use change
                case 303:   // Dehumidifier defrost alarm use change
                case 306:   // For OA on/off use change
                case 307:   // Low suction alarm use change
                case 312:   // EA, SA fan balance check use change
                case 313:   // Supply fan && Return fan sync mode use
                case 329:   // Low limit of OA temper use change
                case 330:   // High limit of OA temper use change
                case 331:   // Low limit of OA humi use change
                case 332:   // High limit of OA humi use change
                case 333:   // Low limit of EA temper use change
                case 334:   // High limit of EA temper use change
                case 335:   // Low limit of EA humi use change
                case 336:   // High limit of EA humi use change
                case 345:   // Outdoor humi sensor installation setting use change
                case 346:   // Room humi sensor installation setting use change
                case 347:   // Return humi sensor installation setting use change
                case 348:   // Supply humi sensor installation setting use change
                case 356:   // HP compressor temper max alarm change
                case 357:   // Chiller pressure max alarm change
                case 358:   // Chiller pressure min alarm change
                case 359:   // Chiller pump By flow switch alarm change
                case 360:   // FCU External Run alarm change
                case 361:   // Soft start failure use change
                case 365:   // Ceiling Pannel temp alarm change
                case 366:   // Ceiling Pannel flow switch alarm change
                case 367:   // Deionized filter replacement use change
                case 368:   // Dehumi pannel high temp alarm use change
                case 371:   // Special controll alarm use change
                case 372:   // Return humi setting use change
                case 374:   // Max. Temper & humi compare alarm use change
                case 377:   // Chiller By inverter temp alarm use change
                case 378:   // Install Fan Pressure switch alarm use change
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:   // Control inclination of SA fan change
                    // Codes for 265 are 0 = unused, 5 = direct, 6 = inverse; any other value is a
                    // step count, so 3 gives "3" followed by the localized step word.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:   // DI1 operating mode use change
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:   // Control inclination of EA fan change
                    // Register 267 uses 6 and 7 for direct and inverse, one higher than 265, so
                    // here a value of 5 is printed as a step count.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:   // DI2 operating mode
                    // For 268, 3 and 4 are the proportional modes; every other non-zero value
                    // shows only the step word, without the number.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Selection codes 0..11 map to a mode or an air/fan point. OA, EA, RA, SA,
                    // Mix, S/Fan and R/Fan are literal text, not Res2Str keys. A value of 12 or
                    // more leaves the result empty.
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
                case 337:   // Water level operating mode change
                    // Any non-zero value is shown as the dehumidify text; only 0 maps to the
                    // water-level text.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:   // Main dehumi unit select change
                case 340:   // Chiller condenser fan mode change
                case 341:   // OA, EA balance adjust mode change
                    // Two-way choice: 0 is sequential switching and every other value is integral
                    // shift.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 269:   // SA EA filter use/not use change
                case 351:   // Ceiling Pannel use/not use change
                case 352:   // Deionized use/not use change
                case 353:   // Deionized water level meter use/not use change
                case 354:   // Chiller use/not use change
                case 355:   // Outdoor Unit EEV use/not use change
                case 362:   // FCU use/not use change
                    // Only 0 and 1 are mapped; any other value falls through and returns an empty
                    // string.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 373:   // Moisten Humidifier change
                    // 0 shows a fixed model label and anything else shows "AI". Register 373 is
                    // also the one UpdateUIForControllerItem tests to choose which temperature and
                    // humidity pair to display.
                    if (value == 0)
                        result = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        result = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376:   // Heater step/by PID change
                    // The meaning of the value depends on the stage count stored at
                    // recent_data[66]. One stage allows steps 1–4, then 5/6 for direct/inverse.
                    // Two stages allow steps 1–5, then 6/7. Any other stage count, or a value
                    // beyond the branch's range, returns an empty string.
                    if (controller.recent_data[66] == 1)  // 1 stage heater
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            result = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            result = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            result = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)  // 2 stage heater
                    {
                        if (value == 0)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            result = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            result = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            result = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            result = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            result = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one localized name per set alarm bit in registers 245 and 246, using
        /// fixed keys 0..28, and returns how many were added. A null dictionary returns -1 and
        /// leaves nothing changed.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            int addr = 0;

            if (items == null)
                return -1;

            // Clearing first is needed because Dictionary.Add throws on a key already present, and
            // the keys are the same on every call.
            items.Clear();

            // 알람
            addr = Util.CalAddress.mGetConverterAddressPos(245);
            // The byte at addr+1 is tested before the byte at addr, so its bits take the lower
            // keys. Bits 2 and 3 of this byte have no entry.
            if ((data[addr + 1] & (1 << 0)) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[addr + 1] & (1 << 1)) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[addr + 1] & (1 << 4)) > 0)
                items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[addr + 1] & (1 << 5)) > 0)
                items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[addr + 1] & (1 << 6)) > 0)
                items.Add(4, Res2Str("monitoring_temper"));
            if ((data[addr + 1] & (1 << 7)) > 0)
                items.Add(5, Res2Str("monitoring_humi"));
            // Bits 0–7 of the byte at addr take keys 6–13 in bit order.
            if ((data[addr] & (1 << 0)) > 0)
                items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[addr] & (1 << 1)) > 0)
                items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[addr] & (1 << 2)) > 0)
                items.Add(8, Res2Str("comp1_alarm"));
            if ((data[addr] & (1 << 3)) > 0)
                items.Add(9, Res2Str("comp2_alarm"));
            if ((data[addr] & (1 << 4)) > 0)
                items.Add(10, Res2Str("comp3_alarm"));
            if ((data[addr] & (1 << 5)) > 0)
                items.Add(11, Res2Str("comp4_alarm"));
            if ((data[addr] & (1 << 6)) > 0)
                items.Add(12, Res2Str("heater_alarm"));
            if ((data[addr] & (1 << 7)) > 0)
                items.Add(13, Res2Str("humidifier_alarm"));

            // Register 246 continues the numbering from key 14. Bit 1 of its byte at addr is
            // skipped, so key 22 is bit 0 and key 23 is bit 2.
            addr = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[addr + 1] & (1 << 0)) > 0)
                items.Add(14, Res2Str("wl"));
            if ((data[addr + 1] & (1 << 1)) > 0)
                items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[addr + 1] & (1 << 2)) > 0)
                items.Add(16, Res2Str("low_water_level"));
            if ((data[addr + 1] & (1 << 3)) > 0)
                items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[addr + 1] & (1 << 4)) > 0)
                items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[addr + 1] & (1 << 5)) > 0)
                items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[addr + 1] & (1 << 6)) > 0)
                items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[addr + 1] & (1 << 7)) > 0)
                items.Add(21, Res2Str("water_supply_alarm"));
            if ((data[addr] & (1 << 0)) > 0)
                items.Add(22, Res2Str("dp_alarm"));
            if ((data[addr] & (1 << 2)) > 0)
                items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[addr] & (1 << 3)) > 0)
                items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[addr] & (1 << 4)) > 0)
                items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[addr] & (1 << 5)) > 0)
                items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[addr] & (1 << 6)) > 0)
                items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[addr] & (1 << 7)) > 0)
                items.Add(28, Res2Str("mix_humi_sensor"));

            // Example: if register 245's byte at addr+1 is 0x03 and every other byte is 0, keys 0
            // and 1 are added and 2 is returned.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of the byte at addr+1 of register 244 is
        /// set; no other bit of that register is tested.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = 0;

            addr = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[addr + 1] & (1 << 0)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Tests the four bytes starting at register 245, which covers the same two registers
        /// CheckWarningData decodes. Because any set bit counts, including the ones
        /// CheckWarningData has no key for, this can return true while CheckWarningData adds no
        /// item.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = 0;

            addr = Util.CalAddress.mGetConverterAddressPos(245);
            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Feeds the ten trend slots from recent_data, each scaled by 0.1. Slots whose enable flag
        /// is 0 are reset with InitTrend instead of accumulated.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // A non-zero recent_data[173] switches slots 0 and 1 from indexes 13/14 to 20/21. This
            // matches UpdateUIForControllerItem switching from registers 213/214 to 220/221 when
            // register 373 is non-zero.
            bool power_sw = (controller.recent_data[173] > 0);

            if (power_sw == true)
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            // Slot pairs 2/3, 4/5, 6/7 and 8/9 are gated by recent_data 153, 154, 155 and 151. The
            // first three match the registers 353–355 that UpdateUIForControllerItem uses to show
            // or hide the same values.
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
        /// Reduces what TrendDataLogging gathered into one TrendLogItems record for slots 0..9,
        /// keyed by the register addresses the reports and GetTrendDataItemAddress use.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double raw_val;
            TrendLogItems log_items = new TrendLogItems(controller);

            // Temperature and humidity also carry a setpoint taken from recent_data[59] and [60]
            // with the same 0.1 scale, so a raw 235 is logged as 23.5.
            raw_val = (double)controller.recent_data[59] * 0.1;
            StatTrendData(controller, log_items, 213, 0, 1, raw_val, true);
            raw_val = (double)controller.recent_data[60] * 0.1;
            StatTrendData(controller, log_items, 214, 1, 1, raw_val, true);
            // The other eight slots are logged as measured values only, with no setpoint argument.
            StatTrendData(controller, log_items, 230, 2, 1);
            StatTrendData(controller, log_items, 231, 3, 1);
            StatTrendData(controller, log_items, 232, 4, 1);
            StatTrendData(controller, log_items, 233, 5, 1);
            StatTrendData(controller, log_items, 234, 6, 1);
            StatTrendData(controller, log_items, 235, 7, 1);
            StatTrendData(controller, log_items, 222, 8, 1);
            StatTrendData(controller, log_items, 223, 9, 1);

            // Clearing the buffer and restarting the clock ends the current period; the next call
            // summarizes only what was gathered after this point.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log_items;
        }

        /// <summary>
        /// Writes one controller's daily block at column datum and moves datum on to the next
        /// block. Returns false if anything throws.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                /////////////////////////////////////
                // 리포트 기본 레이 아웃
                /////////////////////////////////////
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                /////////////////////////////////////
                // 리포트 데이터 프린트
                /////////////////////////////////////
                ExcelPrintDataForDaily(worksheet, datum, log);

                // The block covers columns datum..datum+11: two columns each for temperature and
                // humidity, plus eight single columns.
                datum += 12;
            }
            catch
            {
                // Exceptions are swallowed here; because the increment comes after both calls,
                // datum stays unchanged on failure.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the same ten items for the trend export. The true/false flag on 213 and 214
        /// splits each into setting and measured columns, and the eight single measurements are
        /// given width 10.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string temp;
            temp = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup result =
                    new Common.ExcelDraw.ExcelTrendGroup(
                    temp,
                    new Common.ExcelDraw.ExcelTrenditems[] {
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[] {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
                        }),
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[] {
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                            new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
                        }),
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10, },
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231){horizontalWidth=10},
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232){horizontalWidth=10},
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233){horizontalWidth=10},
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234){horizontalWidth=10},
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235){horizontalWidth=10},
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222){horizontalWidth=10},
                        new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223){horizontalWidth=10},

                    });

            return result;
        }

        /// <summary>
        /// EPPlus GetAddress takes the row first and the column second, so datum is a column here.
        /// Row 4 holds the controller name, row 5 the item names, row 6 the setting/measure labels,
        /// and data rows begin at 7.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;
            int endRow;
            string address = string.Empty;

            /////////////////////////////////////////
            // 전체
            /////////////////////////////////////////
            endRow = datum + 11;
            // The name cell is merged across all twelve columns of the block in row 4.
            address = ExcelCellBase.GetAddress(4, datum, 4, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                    ref excelFontColor,
                    ref excelCellColor,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // 기준온도
            endRow = datum;
            // Temperature is a two-column header, datum and datum+1, so that setting and measured
            // values can sit under it.
            endRow++;
            address = ExcelCellBase.GetAddress(5, datum, 5, endRow);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // 기준습도
            address = ExcelCellBase.GetAddress(5, (endRow = endRow + 1), 5, (endRow = endRow + 1));
            // The assignments inside the GetAddress call above run left to right, so humidity
            // takes columns datum+2 and datum+3 and leaves endRow at datum+3.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor4,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // 외기 온도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            // Each single item uses the next column, endRow+1, merged over rows 5–6. The items go
            // from datum+4 for OA temperature to datum+11 for the last monitored humidity.
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            // 외기 습도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor4,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            // 배기 온도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            // 배기 습도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor4,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            // 혼합 온도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            // 혼합 습도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor4,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // 감시 온도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            // 감시 습도
            address = ExcelCellBase.GetAddress(5, (endRow + 1), 6, (endRow = endRow + 1));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                    ref excelFontColor,
                    ref excelCellColor4,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));
            //////////////////////////////////////////

            // 항목별 시간
            endRow = datum;
            // Only the four columns under temperature and humidity get setting/measure labels in
            // row 6. endRow is a column number here, so each of those columns is set to width
            // 6.63.
            address = ExcelCellBase.GetAddress(6, endRow);
            SetExcelText(ws, address, 9, "", false,
                    ref excelFontColor, ref excelCellColor5,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(endRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, (endRow = endRow + 1));
            SetExcelText(ws, address, 9, "", false,
                    ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(endRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, (endRow = endRow + 1));
            SetExcelText(ws, address, 9, "", false,
                    ref excelFontColor, ref excelCellColor5,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(endRow).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, (endRow = endRow + 1));
            SetExcelText(ws, address, 9, "", false,
                    ref excelFontColor, ref excelCellColor6,
                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(endRow).Width = 6.63;
            //////////////////////////////////////

            endRow = datum + 11;
            // Outer thin border from row 4 to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum..datum+11.
            SetBorderAround(ws,
                            ExcelCellBase.GetAddress(4, datum),
                            ExcelCellBase.GetAddress(4, endRow),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                            ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, endRow),
                            ExcelBorderStyle.Thin);

            // Item 가로줄
            endRow = datum + 11;
            address = ExcelCellBase.GetAddress(5, datum, 5, (endRow));
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Time
            endRow = datum;
            endRow += 11;
            address = ExcelCellBase.GetAddress(6, datum, 6, (endRow));
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Time 가로줄
            endRow = datum + 1;
            // A dotted left edge on column datum+1, from row 6 to the last record row, separates
            // temperature setting from measured value.
            address = ExcelCellBase.GetAddress(6, (endRow), (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Time 가로줄
            endRow = datum + 2;
            // The humidity pair, columns datum+2..datum+3, gets thin left and right edges; the
            // nested assignment leaves endRow at datum+3.
            address = ExcelCellBase.GetAddress(5, (endRow), (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), (endRow = endRow + 1));
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Time 가로줄
            endRow = endRow + 2;
            // Stepping by two gives thin edges on columns datum+5, datum+7 and datum+9, and only a
            // left edge on datum+11, because the outer border already closes the right side.
            address = ExcelCellBase.GetAddress(5, (endRow), (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Time 가로줄
            endRow = endRow + 2;
            address = ExcelCellBase.GetAddress(5, (endRow), (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Time 가로줄
            endRow = endRow + 2;
            address = ExcelCellBase.GetAddress(5, (endRow), (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Time 가로줄
            endRow = endRow + 2;
            address = ExcelCellBase.GetAddress(5, (endRow), (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), endRow);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            endRow = datum + 11;
            // Time 세로줄
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                // Dotted lines under each record row from row 7 through row 5 + count; the last
                // record row is left to the outer border.
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, endRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each item's logged values into the columns laid out by ExcelBaseLayoutForDaily. A
        /// null sheet or log writes nothing, yet ExcelPrintData still reports success.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // row is a column position: it steps 2 after each setting/measure pair and 1 after
            // each single item, so 213 lands at datum, 214 at datum+2 and 230–235, 222 and 223 at
            // datum+4..datum+11.
            row = datum;
            ExcelPrintLogValues(ws, logValues, 213, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 214, row, true);
            row += 2;
            ExcelPrintLogValues(ws, logValues, 230, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 231, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 232, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 233, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 234, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 235, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 222, row, false);
            row += 1;
            ExcelPrintLogValues(ws, logValues, 223, row, false);
        }

        /// <summary>
        /// The labels are added in the same order as the indexes of GetTrendDataItemAddress, so
        /// items[i] names the register at index i. Returns 10, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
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
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps trend index 0..9 to its register address; any other index returns 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 addr = (UInt16)Defines.DefNumber.InvalidAddress;

            if (index == 0)
                addr = 213;
            else if (index == 1)
                addr = 214;
            else if (index == 2)
                addr = 230;
            else if (index == 3)
                addr = 231;
            else if (index == 4)
                addr = 232;
            else if (index == 5)
                addr = 233;
            else if (index == 6)
                addr = 234;
            else if (index == 7)
                addr = 235;
            else if (index == 8)
                addr = 222;
            else if (index == 9)
                addr = 223;

            return addr;
        }

        /// <summary>
        /// Two frames are polled, indexes 0 and 1 of GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read frame: unit id, function 0x03, start register, register
        /// count and CRC16.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 crc;
            byte[] crc_char;
            byte[] packet = null;

            ///////////////////////////
            // 상태 정보 
            ///////////////////////////
            if (index == 0)
            {
                packet = new byte[8];
                packet[0] = id; packet[1] = (byte)Defines.CommDefine.CommCommand.COMM_CMD_READ_REGISTER;
                UInt16 addr = 200;
                // On a little-endian host BitConverter puts the low byte at [0], so writing [1]
                // then [0] gives big-endian order: 200 = 0x00C8 becomes 0x00, 0xC8.
                crc_char = BitConverter.GetBytes(addr);
                packet[2] = crc_char[1]; packet[3] = crc_char[0];

                // 100 registers, 200 to 299, which matches the 205-byte reply CheckRecvData
                // expects.
                UInt16 size = 100;
                crc_char = BitConverter.GetBytes(size);
                packet[4] = crc_char[1]; packet[5] = crc_char[0];

                // The CRC covers the first six bytes and is stored in the same [1], [0] byte
                // order.
                crc = Util.CRC.GetCRC16(packet, 6);
                crc_char = BitConverter.GetBytes(crc);
                packet[6] = crc_char[1]; packet[7] = crc_char[0];

                return packet;
            }
            ///////////////////////////
            // 상태 정보 
            ///////////////////////////
            else if (index == 1)
            {
                packet = new byte[8];
                packet[0] = id; packet[1] = (byte)Defines.CommDefine.CommCommand.COMM_CMD_READ_REGISTER;
                UInt16 addr = 300;
                crc_char = BitConverter.GetBytes(addr);
                packet[2] = crc_char[1]; packet[3] = crc_char[0];

                // The second frame reads 79 registers from 300 = 0x012C, so registers 300 to 378;
                // that gives 158 data bytes in a 163-byte reply.
                UInt16 size = 79;
                crc_char = BitConverter.GetBytes(size);
                packet[4] = crc_char[1]; packet[5] = crc_char[0];

                crc = Util.CRC.GetCRC16(packet, 6);
                crc_char = BitConverter.GetBytes(crc);
                packet[6] = crc_char[1]; packet[7] = crc_char[0];

                return packet;
            }
            // Any index other than 0 or 1 returns null.
            return null;
        }

        /// <summary>
        /// Accepts the two poll replies in sequence, chosen by DataBufferingCount. A reply with the
        /// wrong length clears the buffer and returns false. Only a correct second reply returns
        /// true; a correct first reply returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                /////////////////////////////////
                // Controller Info
                /////////////////////////////////
                if (length == 205 /*203 + CRC(2) */)
                {
                    // 205 = 3 header bytes + 200 data bytes + 2 CRC. The first reply is kept from
                    // byte 0, header included, without its CRC.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 163 /*161 + CRC(2) */)
                {
                    // The second reply is taken from byte 3, after its header. 163 = 3 + 158 data
                    // bytes + 2 CRC.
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
        /// 600 is the sum of the printed columns: 2 × 100 for temperature and humidity plus 8 × 50
        /// for the single items.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws the name row at top 70, item names at 100, setting/measure labels at 120, and
        /// hands the data rows from 140 to PrintLogDataItem, one column per item.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller,
                                Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int tmp_top;
            int tmp_page_width = GetPrintPageWidth();

            tmp_top = 70;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, tmp_top, tmp_page_width, 30, mSFAlignmentCenter);
            tmp_top = tmp_top + 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, tmp_top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, tmp_top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, tmp_top, 50, 20, mSFAlignmentCenter);

            tmp_top = tmp_top + 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, tmp_top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, tmp_top, 50, 20, mSFAlignmentCenter);

            tmp_top = tmp_top + 20;

            // leftOffset is a value parameter, so moving it along the columns changes nothing for
            // the caller. The steps of 100 and 50 match the x positions of the headers above.
            PrintLogDataItem(g, 213, logValues, leftOffset, tmp_top, true, PageNo);
            leftOffset = leftOffset + 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, tmp_top, true, PageNo);
            leftOffset = leftOffset + 100;
            PrintLogDataItem(g, 230, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, tmp_top, false, PageNo);
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, tmp_top, false, PageNo);
        }

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a ready view.
            BaseDetailView result = new DV_HVACDDC470V150(controller);
            result.InitializeUI();
            return result;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The "-0" texts are placeholders shown until the first UpdateUIForControllerItem call
            // replaces them.
            return new XControls.ControllerItem(
                controller.ConverterID, controller.ID,
                controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"),
                "-0℃", Res2Str("mix_temp"), "-0℃",
                (int)(XControls.ControllerItem.EN_CONTROLLER_ITEM_TYPE.EN_CONTROLLER_ITEM_TYPE_TEMPER_HUMI), false, false, false);
        }

        /// <summary>
        /// Only the item is reset; the controller's own state is left as it is.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            /////////////////////////////////////
            // 단순히 reply를 받지 못한 경우 
            /////////////////////////////////////
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Formats the list item from a reply buffer. Registers hold signed tenths, and the three
        /// secondary values are shown only when their use flags are non-zero.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] tmp_char = new byte[2];
            Int16 temp;
            // A non-zero register 373 makes the main line show registers 220/221 instead of
            // 213/214.
            bool bChiller = Util.CalAddress.mGetConverterAddrToInt16(packet, 373)>0;

            if (bChiller==true)
            {
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                // The Int16 read keeps the sign, so a raw -12 shows as "-1.2℃" and a raw 235 as
                // "23.5℃".
                item.Value1Current = String.Format("{0:F1}℃", (double)(temp*0.1));
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += String.Format(" / {0:F1}%", (double)(temp*0.1));
            }
            else
            {
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = String.Format("{0:F1}℃", (double)(temp*0.1));
                temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += String.Format(" / {0:F1}%", (double)(temp*0.1));
            }  
            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = String.Format("{0:F1}℃", (double)(temp*0.1));
            // The use flag is read with its high bit ignored, so a value of 0x8000 alone still
            // counts as 0 and hides the value.
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353)==0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;
 
            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = String.Format("{0:F1}℃", (double)(temp*0.1));
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354)==0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = String.Format("{0:F1}℃", (double)(temp*0.1));
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355)==0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running/Warning 정보 
            item.IsRunning = controller.IsRunning;
            // Running and warning come from the controller's stored flags, not from this packet.
            // IsConnected is set because a reply has arrived.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is left to the shared FPP_HVACDDC470_V146 instance; nothing is
            // decoded here.
            XProtocol.FPPProcess.FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through ChangeBit to register 244, the same register whose bit 0
            // CheckControllerIsRunning reads; "Run" and "Stop" are the texts passed for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                                                (UInt16)Defines.DefAddress.RUN_CONTROL, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            // 메뉴 미정의
        }
    }
}
