/*
 * Handles one controller type end to end: it builds two Modbus read-holding-register requests,
 * buffers the matching replies, and turns the buffered bytes into alarm lists, list-item text,
 * trend statistics, Excel columns and printed columns. GetPollingData serves request indices 0 and
 * 1, and CheckRecvData accepts the first reply while nothing is buffered and reports completion
 * after the second. On each sample, TrendDataLogging folds seven scaled readings from
 * controller.recent_data into controller.loggingDataForStatus slots 0–6. SummaryTrendData later
 * reports those slots under trend addresses 217, 218 and 222–226 and clears the buffer, and the
 * same addresses key the log dictionaries behind the Excel and print output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.FPContainer;
using Util;

using Common;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Fonts, colours, Res2Str, SetExcelText, DrawTextWithRect, PrintLogDataItem and
    /// DAILY_REPORT_TOTAL_RECORD_COUNT are not declared here and come from BaseProcessProtocolData.
    /// This class holds only the register layout and texts for this controller.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumV210 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// The field is volatile so that a thread that skips the lock in Instance() still sees a
        /// fully published object once the field has been set.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclesPremiumV210 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer null test avoids taking the lock on every call
        /// after creation. The inner test stops two threads that both saw null from each creating
        /// an instance.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumV210 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer1cyclesPremiumV210();
                }
            }
            return _instance;
        }

        #region IProcessProtocolData 

        /// <summary>
        /// Turns a setting write (register address plus new value) into one log line of the form
        /// "itemName &lt;changed&gt; : text". An address that is not listed, or an enumerated value
        /// with no branch, leaves the result as the empty string, never null. controller is read
        /// only for addresses 254 and 393.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = string.Empty;

            switch (address)
            {
                // In this group, zero means the setting is switched off, so the text shows the
                // localized "unused" word; any other value is printed with its unit. Example:
                // address 250, value 12, unit "s" gives "itemName <changed> : 12s", while value 0
                // gives "itemName <changed> : <unused>".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 265:
                case 274:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 289:
                case 290:
                case 291:
                case 292:
                case 293:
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
                case 306:
                case 308:
                case 353:
                case 354:
                case 355:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // For addresses 310 and 311, the off marker is -50.1 rather than zero, and it is
                // matched with exact double equality. Only a value that equals -50.1 exactly
                // prints "unused". For example, -50 prints as "-50" followed by the unit.
                case 310:
                case 311:
                    if (value == -50.1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // These addresses have no off marker. Every value, zero included, is printed as a
                // number followed by the unit.
                case 255:
                case 256:
                case 257:
                case 258:
                case 259:
                case 260:
                case 261:
                case 262:
                case 267:
                case 268:
                case 284:
                case 285:
                case 286:
                case 307:
                case 309:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 350:
                case 351:
                case 352:
                case 356:
                case 357:
                case 358:
                case 359:
                case 382:
                case 383:
                case 384:
                case 385:
                case 390:
                case 391:
                case 394:
                case 395:
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // From here on, each address is an enumerated selection. Only the listed codes
                // produce text, so for example address 263 with value 3 returns the empty string.
                case 263:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    else if (value == 2)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    }
                    break;

                case 264:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    break;

                case 266:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    }
                    break;

                case 269:
                case 270:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    }
                    break;

                case 271:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    }
                    break;

                // Codes 0–2 print fixed literal labels that are not passed through Res2Str. Code 3
                // uses a resource text.
                case 272:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    }
                    else if (value == 2)
                    {
                        strRet = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    }
                    else if (value == 3)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    }
                    break;

                case 273:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    }
                    break;

                case 275:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    }
                    break;

                case 283:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    }
                    else if (value == 2)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;

                // These addresses are on/off switches: 0 maps to "unused" and 1 to "used". Any
                // other value yields an empty string.
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 319:
                case 392:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;

                case 318:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    }
                    break;

                case 328:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    else if (value == 2)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    }
                    else if (value == 3)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    }
                    break;

                case 329:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    }
                    else if (value == 2)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    }
                    else if (value == 3)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    }
                    break;

                // Both addresses choose between three sources. Code 0 is a resource text, while
                // codes 1 and 2 print the literals "LP" and "HP".
                case 374:
                case 375:
                    if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    }
                    else if (value == 1)
                    {
                        strRet = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    }
                    else if (value == 2)
                    {
                        strRet = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    }
                    break;

				case 396:
					if (value == 0)
					{
						strRet = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
					}
					else if (value == 1)
					{
						strRet = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
					}
					break;

				// Address 254 mixes codes and plain numbers. -2 prints 100%, -1 prints a
				// percentage that depends on controller.recent_data[72], 0 prints "unused", and
				// anything else is printed with its unit. Example: value -1 with recent_data[72] =
				// 2 gives "75%", and with recent_data[72] = 3 gives "50%".
				case 254:
                    if (value == -2)
                    {
                        strRet = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else if (value == -1)
                    {
                        if (controller.recent_data[72] == 3)
                        {
                            strRet = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        }
                        else
                        {
                            strRet = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        }
                    }
                    else if (value == 0)
                    {
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // controller.recent_data[72] selects one of two percentage tables for the same
                // codes. When it equals 3, codes 1/2/3 mean 10%/50%/100%; otherwise they mean
                // 50%/75%/100%. Code 0 is "unused" in both tables, and other codes leave the
                // result empty.
                case 393:
                    if (controller.recent_data[72] == 3)
                    {
                        if (value == 0)
                        {
                            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            strRet = string.Format("{0} {1} : 10%", itemName, Res2Str("changed"));
                        }
                        else if (value == 2)
                        {
                            strRet = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        }
                        else if (value == 3)
                        {
                            strRet = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        }
                    }
                    else
                    {
                        if (value == 0)
                        {
                            strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if (value == 1)
                        {
                            strRet = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        }
                        else if (value == 2)
                        {
                            strRet = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        }
                        else if (value == 3)
                        {
                            strRet = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        }
                    }
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// Decodes 32 alarm bits from data bytes 93–96 into items, keyed 0–31, and returns how many
        /// bits are set. A null items list returns -1 without touching data. Otherwise items is
        /// cleared first, so it reflects only this packet, and data must hold at least 97 bytes.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // The bytes are read in the order 94, 93, 96, 95, and keys are assigned in that order,
            // bit 0 first. Example: data[94] = 0x05 and data[93] = 0x02 yield keys 0 and 2 (from
            // byte 94) and key 9 (from byte 93), so the method returns 3.
            ushort address = 94;

            // 94 
            if ((data[address] & 1) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[address] & 2) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[address] & 4) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[address] & 8) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[address] & 16) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[address] & 32) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[address] & 64) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[address] & 128) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            // 93 
            address = 93;
            if ((data[address] & 1) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[address] & 2) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[address] & 4) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[address] & 8) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[address] & 16) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[address] & 32) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[address] & 64) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[address] & 128) > 0) items.Add(15, Res2Str("dp_alarm"));

            // 96 
            address = 96;
            if ((data[address] & 1) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[address] & 2) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[address] & 4) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[address] & 8) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[address] & 16) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[address] & 32) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // The same bit (byte 96, mask 64) always produces key 22. Only its text changes,
            // chosen by controller.recent_data[118]. TrendDataLogging uses that same flag to gate
            // trend slot 6.
            if (controller.recent_data[118] == 1)
            {
                if ((data[address] & 64) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[address] & 64) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[address] & 128) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            // 95 
            address = 95;
            if ((data[address] & 1) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[address] & 2) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[address] & 4) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[address] & 8) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[address] & 16) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[address] & 32) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[address] & 64) > 0) items.Add(30, Res2Str("supercooling_alarm"));
			// Key 31 uses the literal "MPV" instead of a Res2Str lookup, so its text stays the
			// same in every language.
			if ((data[address] & 128) > 0) items.Add(31, "MPV");
			
			return items.Count();
        }

        /// <summary>
        /// Reports running from bit 0 of the byte one past the position that
        /// CalAddress.mGetConverterAddressPos returns for register 244. RunControl writes through
        /// the same register 244.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int valuePos = CalAddress.mGetConverterAddressPos(244);

            if ((data[valuePos + 1] & 1) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's position is
        /// non-zero, which covers two 16-bit registers. No individual bit is inspected, so any set
        /// alarm bit counts.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int valuePos = CalAddress.mGetConverterAddressPos(245);

            if (data[valuePos] > 0 || data[valuePos + 1] > 0 || data[valuePos + 2] > 0 || data[valuePos + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample to seven running statistics, once per call. Slot i is active only while
        /// controller.recent_data[112 + i] equals 1. Its reading is the raw register value times
        /// 0.1, taken from recent_data[17], [18], [22], [23], [24], [25] and [26] for slots 0 to 6
        /// respectively.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int i = 0;

            if (controller.recent_data[112] == 1) //LP 
            {
                value = controller.recent_data[17] * 0.1;
                // A count of zero marks an empty slot, so the first sample seeds max, min and sum
                // instead of comparing against stale numbers. Example: raw 35 and then 37 give 3.5
                // and then 3.7, leaving max 3.7, min 3.5, sum 7.2 and count 2.
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                // A disabled flag only zeroes the count. The next enabled sample reseeds the slot,
                // and SummaryTrendData skips the slot while its count is zero, so the old max, min
                // and sum are never reported.
                controller.loggingDataForStatus[i].count = 0;
            }

            i++;
            // This is slot 1, gated by flag 114 minus one (recent_data[113]) and fed from
            // recent_data[18]. The slot index i must advance in step with the flags and values,
            // because SummaryTrendData maps slots to addresses purely by position.
            if (controller.recent_data[113] == 1) //HP 
            {
                value = controller.recent_data[18] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count = 0;
            }

            i++;
            if (controller.recent_data[114] == 1) //OP 
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count = 0;
            }

            i++;
            if (controller.recent_data[115] == 1) //INT 
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count = 0;
            }

            i++;
            if (controller.recent_data[116] == 1) //MP 
            {
                value = controller.recent_data[24] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count = 0;
            }

            i++;
            if (controller.recent_data[117] == 1) //discharge 
            {
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count = 0;
            }

            i++;
            // Slot 6 is gated by recent_data[118], the same flag that switches the key 22 alarm
            // text in CheckWarningData.
            if (controller.recent_data[118] == 1) //control temper 
            {
                value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;

            }
            else
            {
                controller.loggingDataForStatus[i].count = 0;
            }
        }

        /// <summary>
        /// Closes one logging period. Every slot with a non-zero count becomes a trend item with
        /// rounded max, average and min. Slots map by position to addresses 0→217, 1→218, 2→222,
        /// 3→223, 4→224, 5→225 and 6→226. Slots with no samples add nothing.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            TrendLogItems tli = new TrendLogItems(controller);

            int i = 0;

            // Max and min are rounded to one decimal place. The average is the sum divided by the
            // count, then rounded to one place.
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                // Continuing the example from TrendDataLogging, a sum of 7.2 over a count of 2
                // gives an average of 3.6, and 3.5 and 3.7 stay as they are after rounding.
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(217, max, avg, min, 0.0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(218, max, avg, min, 0.0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(222, max, avg, min, 0.0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(223, max, avg, min, 0.0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(224, max, avg, min, 0.0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(225, max, avg, min, 0.0, false);
            }

            i++;
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(226, max, avg, min, 0.0, false);
            }

            // The buffer is cleared only after every slot has been read, and
            // first_data_logging_time is stamped so the next period starts from this moment.
            controller.ClearLoggingBuffer();

            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Draws one controller's block in the daily sheet and then fills it. On success, datum
        /// advances by 7 so the next controller's block starts seven columns to the right. Any
        /// exception returns false, leaves datum unchanged, and keeps whatever cells were already
        /// written.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                datum += 7;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pairs display names with trend addresses for export. The address order here (224, 217,
        /// 218, 222, 223, 225, 226) matches GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup item = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]
                                        {
                                            new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 224),
                                            new ExcelDraw.ExcelTrenditems("LP", 217),
                                            new ExcelDraw.ExcelTrenditems("HP", 218),
                                            new ExcelDraw.ExcelTrenditems(Res2Str("op"), 222),
                                            new ExcelDraw.ExcelTrenditems(Res2Str("discharge"), 223),
                                            new ExcelDraw.ExcelTrenditems(Res2Str("oil"), 225),
											new ExcelDraw.ExcelTrenditems("MP", 226)
                                        });
            return item;
        }

        /// <summary>
        /// EPPlus's ExcelCellBase.GetAddress takes the row before the column. So here datum and the
        /// local `row` are column numbers, and the literal 4, 5, 6 and 7 values are sheet rows. Row
        /// 4 holds the controller name across columns datum to datum+6, rows 5–6 hold one label per
        /// column, and data rows start at row 7.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            String address = string.Empty;

            // Merges row 4 from column datum to datum+6 into one cell that holds the controller
            // name.
            row = datum + 6;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            // Each label is merged down rows 5–6 in a single column, and row++ moves to the next
            // column. Example: datum = 4 puts the first label in column 4, the second in column 5,
            // and so on up to column 10.
            row = datum;
            address = ExcelCellBase.GetAddress(5, datum, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "유압");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("mp"));

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("discharge"));

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, "제어");

            address = ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10.0f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oil"));

            row = datum + 6;
            // Draws a medium outline from the block's top-left corner to its bottom-right corner.
            // That spans row 4 down to the last data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // across columns datum to datum+6.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Medium);

            // Row 5 across the block gets medium top and bottom borders.
            row = datum + 6;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            row = datum;
            row += 6;
            // Row 6 gets a medium bottom border, which separates the label band from the data
            // rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            // Each of the seven columns gets a medium right border from row 5 down to the last
            // data row, so every metric sits in its own framed column.
            row = datum;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Medium;

            row = Convert.ToChar(datum + 6);
            // Thin horizontal rules go under data rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, is left to the medium outline drawn above.
            for (int col = 0; col< DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = ExcelCellBase.GetAddress(col + 7, datum, col + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Writes each record's average into sheet row i + 7. The column is datum plus the metric's
        /// position, in the order 217, 218, 222, 226, 223, 224, 225, matching the label columns. A
        /// missing key or a null array leaves that column blank, and each array needs at least
        /// DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            String address = string.Empty;

            // As in the layout method, `row` is the column being filled, and it advances by one
            // per metric.
            row = datum;

            if (logValues.ContainsKey(217))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(217, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records whose bSet flag is true are written. Unset records stay
                            // as empty cells rather than showing zero.
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(218))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(218, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(222, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            // Address 226 is written in the fourth column, before 223. PrintLogData uses the same
            // order.
            if (logValues.ContainsKey(226))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(226, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(223))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(223, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(224))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(224, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(225))
            {
                LogValue[] item = null;
                if (logValues.TryGetValue(225, out item))
                {
                    if (item != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (item[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8.0f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, item[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the seven trend names in index order and returns 7, or returns -1 if
        /// items is null. Position i here must match GetTrendDataItemAddress(i): for example, index
        /// 0 is the temperature name and address 224.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add("LP");
            items.Add("HP");
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge"));
            items.Add(Res2Str("oil"));
			items.Add("MP");

			return items.Count();
        }

        /// <summary>
        /// Maps a trend index to its register address. Any index outside 0–6 returns 65535, which
        /// serves as the no-address value.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 65535;

            if (index == 0)
                address = 224;
            else if (index == 1)
                address = 217;
            else if (index == 2)
                address = 218;
            else if (index == 3)
                address = 222;
            else if (index == 4)
                address = 223;
            else if (index == 5)
                address = 225;
            else if (index == 6)
                address = 226;

            return address;
        }

        /// <summary>
        /// Returns 2, matching the two request indices (0 and 1) that GetPollingData serves. Any
        /// other index gets null.
        /// </summary>
        public Int32 GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request with function 0x03. The layout is the id, then the start
        /// address, then the register count, then a CRC over the first six bytes. Index 0 reads 100
        /// registers from 200, and index 1 reads 99 from 300, so together they cover registers
        /// 200–398.
        /// </summary>
        public byte[] GetPollingData(byte id, Int32 index)
        {
            UInt16 crc16 = 0;
            byte[] raw_data = null;

            if (0 == index) // request recent data 
            {
                byte[] packet_get = new byte[8];
                packet_get[0] = id;
                packet_get[1] = 0x03;

                UInt16 addr = 200;
                raw_data = BitConverter.GetBytes(addr);
                // BitConverter.GetBytes returns the low byte first on a little-endian host, so
                // writing element 1 and then element 0 puts the value high byte first. Example:
                // 200 = 0x00C8 becomes 0x00, 0xC8.
                packet_get[2] = raw_data[1];
                packet_get[3] = raw_data[0];

                UInt16 count = 100;
                raw_data = BitConverter.GetBytes(count);
                packet_get[4] = raw_data[1];
                packet_get[5] = raw_data[0];

                // The CRC covers bytes 0–5 only. Its two bytes are stored in the same element 1,
                // element 0 order as the other fields.
                crc16 = CRC.GetCRC16(packet_get, 6);
                raw_data = BitConverter.GetBytes(crc16);
                packet_get[6] = raw_data[1];
                packet_get[7] = raw_data[0];

                return packet_get;
            }
            else if (1 == index) // request trend data 
            {
                byte[] packet_trend = new byte[8];
                packet_trend[0] = id;
                packet_trend[1] = 0x03;

                UInt16 addr = 300;
                raw_data = BitConverter.GetBytes(addr);
                packet_trend[2] = raw_data[1];
                packet_trend[3] = raw_data[0];

                UInt16 count = 99;
                raw_data = BitConverter.GetBytes(count);
                packet_trend[4] = raw_data[1];
                packet_trend[5] = raw_data[0];

                crc16 = CRC.GetCRC16(packet_trend, 6);
                raw_data = BitConverter.GetBytes(crc16);
                packet_trend[6] = raw_data[1];
                packet_trend[7] = raw_data[0];

                return packet_trend;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts the two replies in order and returns true only when the second is buffered. A
        /// first reply must be 205 bytes: id, function and byte count, then 200 data bytes and a
        /// 2-byte CRC. It is buffered from offset 0 without its last two bytes. A second reply must
        /// be 203 bytes (198 data bytes), and it is buffered from offset 3, past the id, function
        /// and byte-count bytes.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == (100 * 2) + 5)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // A first reply with the wrong length discards whatever was buffered, and the
                    // method returns false.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == (99 * 2) + 5)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A second reply with the wrong length also discards the buffer. This keeps a
                    // mismatched pair from ever being reported as complete.
                    controller.ClearDataBuffer();
                }
            }
            return false;
        }

        /// <summary>
        /// The page is 350 wide, which is seven 50-wide columns, one per metric drawn by
        /// PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws one controller's print block. It starts with the name in a 30-high band at y = 70,
        /// then a label row at y = 100, a "measure" row at y = 120, and the logged values from y =
        /// 140. Each metric occupies a 50-wide column starting at leftOffset.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int ofs = 70;
            int nPageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, ofs, nPageWidth, 30, mSFAlignmentCenter);
            ofs += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + (1 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + (2 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + (3 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + (4 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + (5 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + (6 * 50), ofs, 50, 20, mSFAlignmentCenter);

            ofs += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (1 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (2 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (3 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (4 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (5 * 50), ofs, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (6 * 50), ofs, 50, 20, mSFAlignmentCenter);

            ofs += 20;

            // leftOffset advances by 50 after each column. The address order 217, 218, 222, 226,
            // 223, 224, 225 lines up under the seven labels drawn above.
            PrintLogDataItem(g, 217, logValues, leftOffset, ofs, false, PageNo); 
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, ofs, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, ofs, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, ofs, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, ofs, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, ofs, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, ofs, false, PageNo); 
        }
        #endregion // IProcessProtocolData

        /// <summary>
        /// Builds the detail view for this controller and calls InitializeUI before returning, so
        /// callers receive a view that is ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView view = new DetailView.DV_SCCoolerBitzer1cyclesPremiumV210(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        /// <summary>
        /// Creates the list item shown before any data arrives. It shows the LP and setting
        /// captions with "-0bar" placeholders, which UpdateUIForControllerItem later replaces.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-0bar", Res2Str("setting"), "-0bar", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from a received packet according to the mode byte packet[130]. Mode
        /// 0 shows LP and HP, mode 1 shows only the temperature, and mode 2 shows temperature, LP,
        /// HP and OP. Each value is shown only when its flag byte (228, 230, 232 or 236) equals 1.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] array = new byte[2];
            Int16 value;
            string tmp = string.Empty;

            if (packet[130] == 0) // LP, HP using 
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                if (packet[228] == 1) // using 228
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    // Register values arrive high byte first. Placing the later byte at index 0
                    // lets BitConverter.ToInt16 read the value correctly on a little-endian host.
                    // Example: packet[37] = 0xFF and packet[38] = 0xF6 give -10, which prints as
                    // "-1.0".
                    array[0] = packet[38];
                    array[1] = packet[37];
                    value = BitConverter.ToInt16(array, 0);
                    tmp = string.Format("{0:F1} / ", value * 0.1);
                    array[0] = packet[118];
                    array[1] = packet[117];
                    value = BitConverter.ToInt16(array, 0);
                    tmp += string.Format("{0:F1}bar", value * 0.1);
                    item.Value1Current = tmp;
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                if (packet[230] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    array[0] = packet[40]; 
                    array[1] = packet[39];  
                    value = BitConverter.ToInt16(array, 0);
                    tmp = string.Format("{0:F1} / ", value * 0.1); 
                    array[0] = packet[138];
                    array[1] = packet[137];
                    value = BitConverter.ToInt16(array, 0);
                    tmp += string.Format("{0:F1}bar", value * 0.1); 
                    item.Value2Current = tmp;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[130] == 1) // EVA using  
            {
                // In mode 1, slots 2–4 are always hidden, so only the temperature line can appear.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                if (packet[236] == 1) // using 236
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    array[0] = packet[52];
                    array[1] = packet[51];
                    value = BitConverter.ToInt16(array, 0);
                    tmp = string.Format("{0:F1} / ", value * 0.1);
                    array[0] = packet[114];
                    array[1] = packet[113];
                    value = BitConverter.ToInt16(array, 0);
                    tmp += string.Format("{0:F1}℃", value * 0.1);
                    item.Value1Current = tmp;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (packet[130] == 2) // TEMPER 
            {
                // Mode 2 assembles value 1 in two steps, but the text has the same "set / current"
                // shape as the other modes.
                if (packet[236] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    array[0] = packet[52];  
                    array[1] = packet[51];
                    value = BitConverter.ToInt16(array, 0);
                    item.Value1Current = string.Format("{0:F1}", value * 0.1);
                    array[0] = packet[114];
                    array[1] = packet[113];
                    value = BitConverter.ToInt16(array, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", value * 0.1); 
                }
                else
                    item.IsShowValue1 = false;

                if (packet[228] == 1) // using 228 
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    array[0] = packet[38];
                    array[1] = packet[37];
                    value = BitConverter.ToInt16(array, 0);
                    item.Value2Current = string.Format("{0:F1}", value * 0.1);
                    array[0] = packet[118];
                    array[1] = packet[117];
                    value = BitConverter.ToInt16(array, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", value * 0.1); 
                }
                else
                    item.IsShowValue2 = false;

                if (packet[230] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    array[0] = packet[40];
                    array[1] = packet[39];
                    value = BitConverter.ToInt16(array, 0);
                    tmp = string.Format("{0:F1} / ", value * 0.1);
                    array[0] = packet[138];
                    array[1] = packet[137];
                    value = BitConverter.ToInt16(array, 0);
                    tmp += string.Format("{0:F1}bar", value * 0.1);
                    item.Value3Current = tmp;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                if (packet[232] == 1) // using 232
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    array[0] = packet[48];
                    array[1] = packet[47];
                    value = BitConverter.ToInt16(array, 0);
                    item.Value4Current = string.Format("{0:F1}bar", value * 0.1); 
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }

            // Running, warning and connected states are updated for every packet, including mode
            // values other than 0–2. Those other modes leave the value slots exactly as the
            // previous call set them.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // All floor-plan drawing is delegated to the shared instance of another process class,
            // passing the same panel, controller and packet.
            FPPProcess.FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through register 244, the same register that
            // CheckControllerIsRunning reads. The localized label and the "Run"/"Stop" texts are
            // passed along for the change record.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
