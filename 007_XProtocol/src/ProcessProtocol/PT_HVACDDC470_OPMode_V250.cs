/*
 * Decodes and formats data for one model of HVAC controller: it builds two polling requests,
 * accepts the two matching replies into the controller's buffer, reads run and alarm bits, and
 * writes change-log text for settings. It also feeds twelve trend slots and renders the same
 * values as a list tile, an Excel daily block and a printed page. All entry points run on one
 * shared instance from Instance(). The slot numbering 0–11 must stay the same across
 * GetTrendDataItems, GetTrendDataItemAddress, TrendDataLogging and SummaryTrendData. The register
 * addresses printed by the Excel, template and print methods must also match each other. Replies
 * are expected in request order: index 0 while the controller buffer is empty, then index 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common;
using Facilities;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using XControls;
using XLanguage;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.ProcessProtocol;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless protocol handler for this controller model, reached through the lazily created
    /// instance below. Per-device state lives on the Controller and ControllerItem objects passed
    /// in, not on this class.
    /// </summary>
    class PT_HVACDDC470_OPMode_V250 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region PT_HVACDDC470_OPMode_V250 싱글톤 구현

        //사용 될 변수들
        private static volatile PT_HVACDDC470_OPMode_V250 _instance = null;
        /// <summary>
        /// Lock object used only while the instance is first being created.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked creation: the unlocked check skips the lock once the instance exists. The
        /// volatile field makes a racing thread see the finished object rather than a half-built
        /// one.
        /// </summary>
        public static PT_HVACDDC470_OPMode_V250 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Re-checked inside the lock because a second thread may have passed the outer
                    // check before the first one finished creating the instance.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_OPMode_V250();

                }
            }
            return _instance;
        }
        #endregion PT_HVACDDC470_OPMode_V250 싱글톤 구현
        #region IProcessProtocolData 멤버
        /// <summary>
        /// Builds the log line for a written setting from its register address and new value. Each
        /// case group picks the text rule for its address: a plain value with unit, an "unused"
        /// sentinel, or a lookup of coded values to resource words. Addresses with no case, and
        /// coded values with no branch, return String.Empty, so callers must expect an empty
        /// string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            String changeStr = String.Empty;
            switch (address)
            {
                // For these addresses 0 means the function is off. Example: value 0 gives "name
                // changed : unused", while value 25 with unit "%" gives "name changed : 25%".
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 254:
                case 259:
                case 295:
                case 296:
                case 297:
                case 301:
                case 302:
                case 303:
                case 304:
                case 307:
                case 308:
                case 309:
                case 310:
                case 376:
                    if (value == 0)
                        changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changeStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the sentinel is exactly -20.1 instead of 0, because 0 is a valid value for
                // these addresses. The double comparison only matches a value equal to -20.1 as a
                // double.
                case 255:
                case 256:
                    if (value == -20.1)
                        changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changeStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same rule with -0.1 as the "unused" sentinel, so 0.0 prints as a real value.
                case 257:
                case 258:
                    if (value == -0.1)
                        changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        changeStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no sentinel: even 0 prints as "0" followed by the
                // unit.
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 265:
                case 313:
                case 314:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 346:
                case 347:
                case 348:
                case 349:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 366:
                case 367:
                case 368:
                case 369:
                case 372:
                case 373:
                case 375:
                case 378:
                    changeStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Coded value: 0 is unused, 5 and 6 are direct and inverse proportional, and any
                // other value prints the number followed by the "step" word, for example 3 gives
                // "3step".
                case 266:
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 5)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else
						if (value == 6)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
					changeStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // 0 is unused, 1 is cooling, and every other value, including out-of-range ones,
                // falls through to heating.
                case 267:
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 1)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else
					changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same scheme as address 266, but shifted by one: 6 and 7 are the proportional
                // modes.
                case 268:
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 6)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else
						if (value == 7)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
					changeStr = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // 3 and 4 are the proportional modes here. Any other non-zero value prints only
                // the "step" word, without the number.
                case 269:
                    if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 3)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else
						if (value == 4)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
					else
					changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                    // On/off flags: only 0 and 1 produce text, and any other value leaves the
                    // empty string.
                    case 270:
				case 352:
				case 353:
				case 354:
				case 355:
				case 356:
				case 381:
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 1)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            // Selects what a channel is assigned to. Codes 0–4 use resource words and codes 5–10
            // use fixed English tags. Codes above 10 or non-integer values produce no text.
            case 326:
				case 327:
				case 328:
				case 329:
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
					else
						if (value == 1)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
					else
						if (value == 2)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
					else
						if (value == 3)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
					else
						if (value == 4)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
					else
						if (value == 5)
						changeStr = String.Format("{0} {1} : OA", itemName, Res2Str("changed"));
					else
						if (value == 6)
						changeStr = String.Format("{0} {1} : EA", itemName, Res2Str("changed"));
					else
						if (value == 7)
						changeStr = String.Format("{0} {1} : RA", itemName, Res2Str("changed"));
					else
						if (value == 8)
						changeStr = String.Format("{0} {1} : SA", itemName, Res2Str("changed"));
					else
						if (value == 9)
						changeStr = String.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
					else
						if (value == 10)
						changeStr = String.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;
                 // Two-way choice: 0 gives the "wl" word and any other value gives the dehumidify
                 // word.
                 case 338:
				if (value == 0)
					changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
				else
					changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 340:
				case 341:
				case 342:
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
					else
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // 0 gives one fixed text and any other value gives "AI". Neither comes from
                // Res2Str.
                case 374:
					if (value == 0)
						changeStr = String.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
					else
						changeStr = String.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                 // The meaning of the codes depends on another live value, recent_data[67]. When
                 // it is 1, codes 1–4 are steps and 5/6 are proportional. Otherwise codes 1–5 are
                 // steps and 6/7 are proportional. The step texts are fixed Korean strings, not
                 // resource lookups, so they do not follow the selected language.
                 case 377:
				if (controller.recent_data[67] == 1)
				{
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 1)
						changeStr = String.Format("{0} 변경 : 1스텝", itemName);
					else
						if (value == 2)
						changeStr = String.Format("{0} 변경 : 2스텝", itemName);
					else
						if (value == 3)
						changeStr = String.Format("{0} 변경 : 3스텝", itemName);
					else
						if (value == 4)
						changeStr = String.Format("{0} 변경 : 4스텝", itemName);
					else
						if (value == 5)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else
						if (value == 6)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

				}
				else
				{
					// Example for this branch: value 5 gives "name 변경 : 5스텝", while under the
					// other branch 5 would mean direct proportional.
					if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
					else
						if (value == 1)
						changeStr = String.Format("{0} 변경 : 1스텝", itemName);
					else
						if (value == 2)
						changeStr = String.Format("{0} 변경 : 2스텝", itemName);
					else
						if (value == 3)
						changeStr = String.Format("{0} 변경 : 3스텝", itemName);
					else
						if (value == 4)
						changeStr = String.Format("{0} 변경 : 4스텝", itemName);
					else
						if (value == 5)
						changeStr = String.Format("{0} 변경 : 5스텝", itemName);
					else
						if (value == 6)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
					else
						if (value == 7)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

				}
                    break;
                // Operating mode codes 0–4. Any other value leaves the empty string.
                case 379:
                    if (value == 0)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
					else
						if (value == 1)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
					else
						if (value == 2)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
					else
						if (value == 3)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
					else
						if (value == 4)
						changeStr = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("user_mode"));
                    break;
            }
            // The empty string is returned for every address or value not matched above.
            return changeStr;
        }

        /// <summary>
        /// Turns the alarm bits of registers 246 and 247 into numbered, localized entries in the
        /// caller's dictionary. The dictionary is cleared first, so it holds only the current
        /// alarms. Returns the entry count, or -1 when the dictionary is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {

            if (items == null)
                return -1;

            // Clearing is required because Add throws on a duplicate key if an entry from an
            // earlier call is still present.
            items.Clear();

            // Each register is two bytes. The byte at addrPos+1 supplies keys 0–7 (masks 1..128)
            // and the byte at addrPos supplies keys 8–15. Example: 0x05 at addrPos+1 and 0x00 at
            // addrPos gives keys 0 and 2.
            int addrPos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[addrPos + 1] & 1) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[addrPos + 1] & 2) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[addrPos + 1] & 4) > 0) items.Add(2, Res2Str("medium_filter"));
            if ((data[addrPos + 1] & 8) > 0) items.Add(3, Res2Str("hepa_filter"));
            if ((data[addrPos + 1] & 16) > 0) items.Add(4, Res2Str("control_temper_sensor"));
            if ((data[addrPos + 1] & 32) > 0) items.Add(5, Res2Str("control_humi_sensor"));
            if ((data[addrPos + 1] & 64) > 0) items.Add(6, Res2Str("monitoring_temper"));
            if ((data[addrPos + 1] & 128) > 0) items.Add(7, Res2Str("monitoring_humi"));
            // The byte at addrPos supplies keys 8–15 in the same mask order.
            if ((data[addrPos] & 1) > 0) items.Add(8, Res2Str("temper_sensor_alarm"));
            if ((data[addrPos] & 2) > 0) items.Add(9, Res2Str("humi_sensor_alarm"));
            if ((data[addrPos] & 4) > 0) items.Add(10, Res2Str("comp1_alarm"));
            if ((data[addrPos] & 8) > 0) items.Add(11, Res2Str("comp2_alarm"));
            if ((data[addrPos] & 16) > 0) items.Add(12, Res2Str("comp3_alarm"));
            if ((data[addrPos] & 32) > 0) items.Add(13, Res2Str("comp4_alarm"));
            if ((data[addrPos] & 64) > 0) items.Add(14, Res2Str("heater_alarm"));
            if ((data[addrPos] & 128) > 0) items.Add(15, Res2Str("humidifier_alarm"));

            // Register 247 continues the numbering at 16 using the same byte order.
            addrPos = Util.CalAddress.mGetConverterAddressPos(247);
            if ((data[addrPos + 1] & 1) > 0) items.Add(16, Res2Str("wl"));
            if ((data[addrPos + 1] & 2) > 0) items.Add(17, Res2Str("water_level_meter_check"));
            if ((data[addrPos + 1] & 4) > 0) items.Add(18, Res2Str("low_water_level"));
            if ((data[addrPos + 1] & 8) > 0) items.Add(19, Res2Str("alarm_low_temper"));
            if ((data[addrPos + 1] & 16) > 0) items.Add(20, Res2Str("alarm_high_temper"));
            if ((data[addrPos + 1] & 32) > 0) items.Add(21, Res2Str("low_humi_alarm"));
            if ((data[addrPos + 1] & 64) > 0) items.Add(22, Res2Str("high_humi_alarm"));
            if ((data[addrPos + 1] & 128) > 0) items.Add(23, Res2Str("water_supply_alarm"));
            if ((data[addrPos] & 1) > 0) items.Add(24, Res2Str("dp_alarm"));
            // Mask 2 of this byte has no entry, so keys stay contiguous: mask 1 is key 24 and mask
            // 4 is key 25.
            if ((data[addrPos] & 4) > 0) items.Add(25, Res2Str("oa_temper_sensor"));
            if ((data[addrPos] & 8) > 0) items.Add(26, Res2Str("oa_humi_sensor"));
            if ((data[addrPos] & 16) > 0) items.Add(27, Res2Str("ea_temper_sensor"));
            if ((data[addrPos] & 32) > 0) items.Add(28, Res2Str("ea_humi_sensor"));
            if ((data[addrPos] & 64) > 0) items.Add(29, Res2Str("mix_temp_sensor"));
            if ((data[addrPos] & 128) > 0) items.Add(30, Res2Str("mix_humi_sensor"));

            // With all bits set in both registers this returns 31.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0 of the byte at addrPos+1 of register 245 is
        /// set. No other bit of that register is checked.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addrPos = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[addrPos + 1] & 0x0001) > 0)
                return true;

            return false;
        }
        /// <summary>
        /// Reports a warning when any of the four bytes covering registers 246 and 247 is non-zero.
        /// It tests whole bytes rather than the specific bits CheckWarningData maps, so a set bit
        /// with no key there still counts as a warning.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addrPos = Util.CalAddress.mGetConverterAddressPos(246);
            if (data[addrPos] > 0 || data[addrPos + 1] > 0 || data[addrPos + 2] > 0 || data[addrPos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the latest values into the twelve trend slots on each logging pass. The recent_data
        /// indexes pair with register numbers used elsewhere in this file offset by 200. For
        /// example, slot 2 reads index 43 and GetTrendDataItemAddress maps slot 2 to 243. The 0.1
        /// argument matches the tenths scale used across this file.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // When this flag is set, slots 0 and 1 are fed from indexes 20/21 instead of 13/14.
            // This matches UpdateUIForControllerItem, which switches between registers 220/221 and
            // 213/214 on register 374.
            bool isMixCoolingControlEnabled = controller.recent_data[174 + 0] > 0;

            if (isMixCoolingControlEnabled)
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);
                AccumTrend(controller, 14, 0.1, 1);
            }

            AccumTrend(controller, 43, 0.1, 2);
            AccumTrend(controller, 44, 0.1, 3);


            // The optional sensor pairs are accumulated only while their enable value is above
            // zero. Otherwise InitTrend resets the slot, so a disabled sensor carries no stale
            // data into the summary.
            if (controller.recent_data[154 + 0] > 0)
            {
                AccumTrend(controller, 30, 0.1, 4); //OA TEMP
                AccumTrend(controller, 31, 0.1, 5); //OA HUMI
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[155 + 0] > 0)
            {
                AccumTrend(controller, 32, 0.1, 6); //EA TEMP
                AccumTrend(controller, 33, 0.1, 7); //EA HUMI
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
            if (controller.recent_data[156 + 0] > 0)
            {
                AccumTrend(controller, 34, 0.1, 8); //MIX TEMP
                AccumTrend(controller, 35, 0.1, 9); //MIX HUMI
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
            if (controller.recent_data[152 + 0] > 0)
            {
                AccumTrend(controller, 22, 0.1, 10); //MONITORING TEMP
                AccumTrend(controller, 23, 0.1, 11); //MONITORING HUMI
            }
            else
            {
                InitTrend(controller, 10);
                InitTrend(controller, 11);
            }
        }
        /// <summary>
        /// Closes the current logging period: it computes statistics for each slot, then clears the
        /// controller's logging buffer and restarts the period clock. Calling it twice in a row
        /// gives a second summary over an empty buffer.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems info = new TrendLogItems(controller);

            // Only slots 0 and 1 are passed a setpoint: the current setting from index 43 or 44,
            // times 0.1. Example: a raw 235 gives 23.5. The other slots pass 0 and false because
            // they have no setpoint.
            StatTrendData(controller, info, 213, 0, 1, controller.recent_data[43] * 0.1, true);
            StatTrendData(controller, info, 214, 1, 1, controller.recent_data[44] * 0.1, true);
            // Slots 2 and 3 are the setpoint trends themselves, so they get no comparison
            // setpoint.
            StatTrendData(controller, info, 243, 2, 1, 0, false);
            StatTrendData(controller, info, 244, 3, 1, 0, false);

            StatTrendData(controller, info, 230, 4, 1, 0, false);
            StatTrendData(controller, info, 231, 5, 1, 0, false);
            StatTrendData(controller, info, 232, 6, 1, 0, false);
            StatTrendData(controller, info, 233, 7, 1, 0, false);
            StatTrendData(controller, info, 234, 8, 1, 0, false);
            StatTrendData(controller, info, 235, 9, 1, 0, false);
            StatTrendData(controller, info, 222, 10, 1, 0, false);
            StatTrendData(controller, info, 223, 11, 1, 0, false);

            // This must come after every StatTrendData call, because the statistics are read from
            // the buffer that is cleared here.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return info;
        }
        /// <summary>
        /// Writes one controller's 12-column block into the daily sheet, starting at column datum,
        /// and advances datum for the next controller. Returns false if anything throws.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                this.ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForDaily(worksheet, datum, log);
                // The block spans columns datum to datum+11, so the next controller starts 12
                // columns to the right. If an exception is thrown, datum is not advanced.
                datum += 12;
            }
            catch
            {
                // Any exception from either step returns false, and a partly written block may
                // stay in the sheet.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the export sheet: temperature and humidity each pair a setting column with a
        /// measured column, and the eight sensor columns stand alone at width 10. The addresses are
        /// the same ones GetTrendDataItemAddress uses.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string strSheetName = controller.Name;

            ExcelDraw.ExcelTrendGroup item = new ExcelDraw.ExcelTrendGroup(strSheetName,
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 243, false), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 244, false), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)),
                    new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                    new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 }
                );
            return item;
        }
        #endregion

        #region HVAC Only Methods
        /// <summary>
        /// Draws the header and borders of one controller block. EPPlus GetAddress takes the row
        /// first, so datum is a column here. Row 4 holds the controller name across the 12 columns.
        /// Rows 5–6 hold the group labels. The data rows start at row 7 and run for
        /// DAILY_REPORT_TOTAL_RECORD_COUNT rows.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int dr = datum;
            string address = String.Empty;

            // The post-increment makes the name cell span columns datum through datum+11 on row 4.
            address = ExcelCellBase.GetAddress(4, datum, 4, (dr += 11));
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            dr = datum;
            // The temperature label covers the two columns datum and datum+1 on row 5. After this
            // line dr equals datum+1.
            address = ExcelCellBase.GetAddress(5, datum, 5, ++dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // Arguments are evaluated left to right, so this merges columns datum+2 and datum+3
            // for humidity and leaves dr at datum+3.
            address = ExcelCellBase.GetAddress(5, ++dr, 5, ++dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // Each single-value sensor gets one column with rows 5 and 6 merged, from column
            // datum+4 up to datum+11 for the last one. The fill colors alternate between the two
            // palette entries.
            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            address = ExcelCellBase.GetAddress(5, ++dr, 6, dr);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            dr = datum;
            // Row 6 carries the setting and measure sub-labels only under the temperature and
            // humidity pairs, in columns datum to datum+3. These four columns are also narrowed to
            // width 6.63.
            address = ExcelCellBase.GetAddress(6, dr);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(dr).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++dr);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(dr).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++dr);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(dr).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++dr);
            SetExcelText(ws, address, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(dr).Width = 6.63;

            dr = datum + 11;
            // An outer thin border encloses rows 4 to 6 plus the record count, across all 12
            // columns of the block.
            this.SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, dr), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dr), ExcelBorderStyle.Thin);

            dr = datum + 11;
            address = ExcelCellBase.GetAddress(5, datum, 5, dr);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            dr = datum;
            dr += 11;
            address = ExcelCellBase.GetAddress(6, datum, 6, dr);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line separates the temperature setting column from its measured column,
            // from row 6 through the last data row.
            dr = datum + 1;
            address = ExcelCellBase.GetAddress(6, dr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dr);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            dr = datum + 2;  // 구분선
            // Thin vertical lines set off the humidity pair, datum+2 to datum+3. The later steps
            // of 2 repeat this on columns datum+5, +7, +9 and +11, alternating with the unmarked
            // columns in between.
            address = ExcelCellBase.GetAddress(5, dr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++dr);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            dr += 2;
            address = ExcelCellBase.GetAddress(5, dr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dr);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // 구분선
            dr += 2;
            address = ExcelCellBase.GetAddress(5, dr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dr);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            dr += 2; // 구분선
            address = ExcelCellBase.GetAddress(5, dr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dr);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            dr += 2;  // 구분선
            address = ExcelCellBase.GetAddress(5, dr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, dr);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            dr = datum + 11;
            // A dotted bottom line goes under each data row except the last. The last row's bottom
            // comes from the outer border instead.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, dr);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data rows of one block, column by column, in the same order as the header
        /// built by ExcelBaseLayoutForDaily. Nothing is written if the sheet or the log is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int dr = datum;
            string address = String.Empty;

            dr = datum;
            // The paired temperature and humidity items advance two columns each, matching their
            // setting and measure header columns.
            ExcelPrintLogValues(ws, logValues, 213, dr, true);
            dr += 2;
            ExcelPrintLogValues(ws, logValues, 214, dr, true);
            dr += 2;

            // Each sensor item takes one column, from datum+4 to datum+11.
            ExcelPrintLogValues(ws, logValues, 230, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 231, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 232, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 233, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 234, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 235, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 222, dr);
            dr += 0x1;
            ExcelPrintLogValues(ws, logValues, 223, dr);
        }
        /// <summary>
        /// Fills the caller's list with the twelve trend labels and returns 12, or -1 for a null
        /// list. The list index is the trend slot number, so the order must match
        /// GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("current_set_temp"));
            items.Add(Res2Str("current_set_humi"));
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
        /// Maps a trend slot 0–11 to its register address. Any other index returns ushort.MaxValue,
        /// 65535, which callers can treat as "no address".
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;
            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 243;
            else if (index == 3)
                address = 244;
            else if (index == 4)
                address = 230;
            else if (index == 5)
                address = 231;
            else if (index == 6)
                address = 232;
            else if (index == 7)
                address = 233;
            else if (index == 8)
                address = 234;
            else if (index == 9)
                address = 235;
            else if (index == 10)
                address = 222;
            else if (index == 11)
                address = 223;

            return address;
        }
        /// <summary>
        /// Must match the number of indexes GetPollingData answers (0 and 1) and the two-stage
        /// buffering in CheckRecvData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte read request: device id, function 3, start register, register count,
        /// then a CRC over the first 6 bytes. Index 0 reads 100 registers from 200 and index 1
        /// reads 122 registers from 300. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc;
            byte[] packet = null;
            if (index == 0)
            {
                byte[] arrCmd = new byte[8];
                arrCmd[0] = id;
                arrCmd[1] = 3;
                crc = 200;
                // Writing packet[1] before packet[0] puts the high byte first on a little-endian
                // machine. Example: 200 is 0x00C8, which is sent as 0x00, 0xC8.
                packet = BitConverter.GetBytes(crc);
                arrCmd[2] = packet[1];
                arrCmd[3] = packet[0];

                // Register count. The reply to this request must be 100*2+5 = 205 bytes long, as
                // CheckRecvData expects.
                crc = 100;
                packet = BitConverter.GetBytes(crc);
                arrCmd[4] = packet[1];
                arrCmd[5] = packet[0];
                // The CRC covers bytes 0–5 and is stored in the last two bytes, in the same
                // packet[1]-then-packet[0] order.
                crc = Util.CRC.GetCRC16(arrCmd, 6);
                packet = BitConverter.GetBytes(crc);
                arrCmd[6] = packet[1];
                arrCmd[7] = packet[0];
                return arrCmd;
            }
            else if (index == 1)
            {
                byte[] arrCmd = new byte[8];
                arrCmd[0] = id;
                arrCmd[1] = 3;
                // Second block, start register 300. Its 122-register reply is expected to be
                // 122*2+5 = 249 bytes.
                crc = 300;
                packet = BitConverter.GetBytes(crc);
                arrCmd[2] = packet[1];
                arrCmd[3] = packet[0];

                crc = 122;
                packet = BitConverter.GetBytes(crc);
                arrCmd[4] = packet[1];
                arrCmd[5] = packet[0];
                crc = Util.CRC.GetCRC16(arrCmd, 6);
                packet = BitConverter.GetBytes(crc);
                arrCmd[6] = packet[1];
                arrCmd[7] = packet[0];
                return arrCmd;
            }

            return null;
        }
        /// <summary>
        /// Assembles the two polling replies into the controller's buffer. An empty buffer means
        /// the first reply is expected. A non-empty buffer means the second reply is expected.
        /// Returns true only once the second reply is accepted, meaning the full data set is ready.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A wrong-length first reply clears the buffer, so the next reply is again treated as
            // a first reply.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 without its last two bytes, the CRC. Its
                // id, function and byte-count header stays at the front of the buffer.
                if (length == (100 * 2 + 5))  // 5 = ID + Function + Byte Count + CRC(2)
                    controller.BufferingData(packet, 0, (length - 2));
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply must be 249 bytes. Any other length discards both replies, and
                // the cycle restarts with the next first reply.
                if (length == (122 * 2 + 5))
                {
                    // Offset 3 skips this reply's own id, function and byte-count bytes. Its
                    // register data therefore follows straight after the first block's data.
                    controller.BufferingData(packet, 3, (length - 3));
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region Print Log Methods
        /// <summary>
        /// Equals the sum of the printed column widths: 100 + 100 + 8 × 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }
        /// <summary>
        /// Prints one controller's log table: a title row, a group-label row, a setting/measure
        /// row, and then the value columns from PrintLogDataItem. Each data column's left offset is
        /// advanced by the same width as its header, so values line up under their labels.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int width = GetPrintPageWidth();

            // The title is 30 units high and each header row is 20, so data starts at topOffset 70
            // + 30 + 20 + 20 = 140.
            this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);
            topOffset += 30;
            this.DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (100), topOffset, 100, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + (200), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + (250), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + (300), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + (350), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + (400), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + (450), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + (500), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + (550), topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Under temperature and humidity the 100-unit group splits into 50-unit setting and
            // measure cells. Each sensor column has a single measure cell.
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (100), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (150), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (200), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (250), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (300), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (350), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (400), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (450), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (500), topOffset, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (550), topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            int height = topOffset;
            // The true flag marks a setting/measure pair, which is why the offset advances 100
            // rather than 50.
            this.PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            this.PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;

            // Sensor columns are single values 50 units wide, in the same order as the headers
            // above.
            this.PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            this.PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion

        #region 대리 함수
        /// <summary>
        /// InitializeUI is called here, so callers receive a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HVACDDC470_OPMode_V250(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// The tile starts with "-0" placeholder texts that UpdateUIForControllerItem replaces once
        /// the first reply is decoded.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                                        controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        /// <summary>
        /// Called when the controller does not answer. The item resets its own display data.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile from a full reply. Register values are signed tenths, so raw 235
        /// shows "23.5℃" and raw -52 shows "-5.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] changer = new byte[2];

            //#4239 OA온도여부를 확인하여 [Byte 2(1)/mix_temp 필요], 그외 [Byte 3(0)/temper autoswitch] 처리입니다.
            if (Util.CalAddress.mGetConverterAddrToInt16(packet, 374) > 0)
            {
                //OA온도 표출 조건
                short temp1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 220);
                // When register 374 is non-zero, the first value shows registers 220/221 instead
                // of the PV pair. This is the same switch TrendDataLogging makes with index 174.
                item.Value1Current = string.Format("{0:F1}℃", temp1 * 0.1);
                temp1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current = item.Value1Current + String.Format(" / {0:F1}%", temp1 * 0.1);
            }
            else
            {
                // PV 온도 습도
                short temp1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                // Default source for the first value: registers 213 and 214, shown as "T℃ / H%".
                item.Value1Current = string.Format("{0:F1}℃", temp1 * 0.1);
                temp1 = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current = item.Value1Current + String.Format(" / {0:F1}%", temp1 * 0.1);
            }

            // OA 온도
            short temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            // Each sensor value is always written. Registers 353, 354 and 355 only decide whether
            // the tile shows it. The high bit of the flag register is ignored, so only the lower
            // 15 bits decide.
            item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;
            // EA 온도
            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;
            //Mix Temp
            temp = Util.CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);

            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Run and warning states are copied from flags already set on the controller, not
            // decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A reply reached this method, so the tile is marked connected.
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan drawing is handed to the shared FPP_HVACDDC470_OPMode_V230 instance, using
        /// the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACDDC470_OPMode_V230.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Asks XProtocolManager to write register 245 with bRun, using "Run" and "Stop" as labels.
        /// This is the register whose bit 0 CheckControllerIsRunning reads back.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 245, 1, bRun, "Run", "Stop");
        }


        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
