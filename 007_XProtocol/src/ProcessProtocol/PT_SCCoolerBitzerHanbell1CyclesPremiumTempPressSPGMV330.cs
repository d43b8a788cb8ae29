/*
 * Interprets the register data of one refrigeration controller type for the rest of the
 * application. It builds Modbus read requests and assembles the replies, decodes the run and alarm
 * bits, and turns setting changes into log text. It also feeds trends, daily Excel sheets, printed
 * reports, list items and detail views. One shared instance is obtained through Instance, and its
 * only fields are the static ones that create it. GetPollingData and CheckRecvData come first: two
 * requests read registers 200–300 and 301–400, and the two replies are joined in the controller's
 * buffer. The other methods then read values by register address: 217–227 for measurements, 244
 * for running and 245–246 for alarms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using HVACControlLibrary;
using Common;
using XProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Util;

using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData for one controller model; callers reach the single object
    /// through Instance rather than constructing it.
    /// </summary>
    class PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Declared volatile so that a thread which sees a non-null reference outside the lock also
        /// sees a fully constructed object; it is written only inside Instance.
        /// </summary>
        private static volatile PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330 _instance = null;
        /// <summary>
        /// Lock object that guards creation of _instance; it is used only in Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked creation: the outer test skips locking once the instance exists. The
        /// inner test, made under the lock, stops two threads that both saw null from each
        /// constructing an object.
        /// </summary>
        public static PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330();
                }
            }

            return _instance;
        }

        #region IProcessProtocol 멤버

        /// <summary>
        /// Builds the log line for a changed setting as "itemName changed : shown value", where the
        /// register address decides how value is shown. An address not listed in the switch, or a
        /// value that a case has no branch for, leaves the result as the empty string rather than
        /// throwing. Tests are exact equality on double, so 0.5 for a two-state setting also yields
        /// "". controller is read only for addresses 254, 393 and 399.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string readData = string.Empty;

            switch (address)
            {
                // Numeric settings where zero switches the function off: 0 prints the "unused"
                // text, and any other value prints the number followed by itemUnit. For example, 5
                // with unit "℃" gives "... : 5℃".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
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
                case 397:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            readData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Two-state switches: 0 shows "unused" and 1 shows "used"; any other value returns
                // an empty string.
                case 253:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 392:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                // Percentage steps coded as negatives: -2 always means 100%, while -1 means 75%
                // when recent_data[72] is 3 and 50% otherwise. 0 is "unused", and positive values
                // print with the unit, so 20 shows "20" followed by itemUnit.
                case 254:
                    {
                        if (controller.recent_data[72] == 3)
                        {
                            if (value == -2) readData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                            else if (value == -1) readData = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                            else if (value == 0)
                                readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else
                                readData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        else
                        {
                            if (value == -2) readData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                            else if (value == -1) readData = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                            else if (value == 0)
                                readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else
                                readData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                    }
                    break;
                // Plain numeric settings with no special code: the value is printed as given, even
                // when it is 0 or negative.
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
                case 283:
                case 284:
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
                case 398:
                    readData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Selects the control basis: 0 is pressure, 1 is temperature and 2 is both.
                // UpdateUIForControllerItem reads the same register 263 to decide which values the
                // list item shows.
                case 263:
                    {
                        if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 1) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    }
                    break;
                case 264:
                    {
                        if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else if (value == 1) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    break;
                case 266:
                    {
                        if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                        else if (value == 1) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    }
                    break;
                case 269:
                case 270:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    }
                    break;
                case 271:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    }
                    break;
                case 272:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : HS64", itemName, Res2Str("changed"));
                        else if (value == 2)
                            readData = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                        else if (value == 3)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    }
                    break;
                case 273:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    }
                    break;
                case 275:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    }
                    break;
                case 285:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 2)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;
                // Uses -50.1, not 0, as the "unused" marker, so zero stays a valid setting here.
                // The match is an exact double comparison, so only exactly -50.1 is recognised as
                // the marker.
                case 400:
                    if (value == -50.1)
                        readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        readData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as address 400, but with -45.1 as the "unused" marker for these two
                // addresses.
                case 310:
                case 311:
                    if (value == -45.1)
                        readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        readData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 318:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    }
                    break;
                case 319:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    }
                    break;
                case 328:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else if (value == 2)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                        else if (value == 3)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    }
                    break;
                case 329:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                        else if (value == 2)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                        else if (value == 3)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    }
                    break;
                case 374:
                case 375:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                        else if (value == 2)
                            readData = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    }
                    break;
                // Four-step choice whose percentages depend on recent_data[72]. When it is 3,
                // values 1/2/3 mean 10%/50%/100%; otherwise they mean 50%/75%/100%. 0 is always
                // "unused".
                case 393:
                    {
                        if (controller.recent_data[72] == 3)
                        {
                            if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else if (value == 1) readData = string.Format("{0} {1} : 10%", itemName, Res2Str("changed"));
                            else if (value == 2) readData = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                            else if (value == 3) readData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        }
                        else
                        {
                            if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                            else if (value == 1) readData = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                            else if (value == 2) readData = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                            else if (value == 3) readData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        }
                    }
                    break;
                case 396:
                    {
                        if (value == 0)
                            readData = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                        else if (value == 1)
                            readData = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    }
                    break;
                // The only case with a fallback: values other than 0–2 print "unknown" instead of
                // returning an empty string. recent_data[63] equal to 1 switches the labels from
                // pressure-based to temperature-based, so value 2 shows "time_temp" rather than
                // "time_press".
                case 399:
                    {
                        if (controller.recent_data[63] == 1)
                        {
                            if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                            else if (value == 1) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                            else if (value == 2) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                            else readData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                        else
                        {
                            if (value == 0) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                            else if (value == 1) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                            else if (value == 2) readData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                            else readData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                        }
                    }
                    break;
            }

            return readData;
        }

        /// <summary>
        /// Decodes alarm registers 245 and 246 into items, keyed by alarm number 0–31, and returns
        /// how many alarms are set. It returns -1 without reading data when items is null. The
        /// dictionary is cleared first, which drops alarms from an earlier call and keeps Add from
        /// throwing on a key already present.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            //  checking warning
            int dataPos = Util.CalAddress.mGetConverterAddressPos(245);
            // Keys 0–7 come from the byte at dataPos+1 and keys 8–15 from the byte at dataPos+0,
            // one key per bit from 0x01 up to 0x80. For example, if dataPos+1 holds 0x05, keys 0
            // and 2 are added.
            if ((data[dataPos + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[dataPos + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[dataPos + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[dataPos + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[dataPos + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[dataPos + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[dataPos + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[dataPos + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            if ((data[dataPos + 0] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[dataPos + 0] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[dataPos + 0] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[dataPos + 0] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[dataPos + 0] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[dataPos + 0] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[dataPos + 0] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[dataPos + 0] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));
            
            // Register 246 continues the numbering: its byte at dataPos+1 gives keys 16–23 and its
            // byte at dataPos+0 gives keys 24–31.
            dataPos = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[dataPos + 1] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[dataPos + 1] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[dataPos + 1] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[dataPos + 1] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[dataPos + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[dataPos + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // The text for key 22 depends on recent_data[118]: 1 labels the bit as the mp sensor
            // check, and any other value as the low-pressure outdoor sensor check. The same flag
            // decides in TrendDataLogging whether trend slot 6 (mp) accumulates.
            if (controller.recent_data[118] == 1)
            {
                if ((data[dataPos + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[dataPos + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }
            if ((data[dataPos + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            if ((data[dataPos + 0] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[dataPos + 0] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[dataPos + 0] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[dataPos + 0] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[dataPos + 0] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[dataPos + 0] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[dataPos + 0] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            // Key 31 uses the fixed text "MPV" instead of a resource lookup.
            if ((data[dataPos + 0] & 0x80) > 0) items.Add(31, "MPV");

            return items.Count();
        }

        /// <summary>
        /// Reports running only when bit 0x01 of the byte at dataPos+1 of register 244 is set; the
        /// other bits are ignored. RunControl writes to this same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int dataPos = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[dataPos + 1] & 0x01) > 0) return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //checking warming
            int dataPos = Util.CalAddress.mGetConverterAddressPos(245);
            // Any nonzero byte among the four bytes that start at register 245's position counts
            // as a warning, whichever bit it is. The bytes at +0 and +1 are the ones
            // CheckWarningData decodes into keys 0–15.
            if (data[dataPos + 0] > 0 || data[dataPos + 1] > 0 || data[dataPos + 2] > 0 || data[dataPos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Updates the eight trend slots once per call. For each slot, a flag in
        /// recent_data[112..119] decides between two actions. If the flag is 1, AccumTrend adds the
        /// reading at the given index, scaled by 0.1; otherwise InitTrend resets the slot. For
        /// example, when recent_data[118] is 1, slot 6 accumulates index 26. The indices 17–27 pair
        /// with addresses 217–227 for the same slots in SummaryTrendData.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            if (controller.recent_data[112] == 1) AccumTrend(controller, 17, 0.1, 0);
            else InitTrend(controller, 0);

            if (controller.recent_data[113] == 1) AccumTrend(controller, 18, 0.1, 1);
            else InitTrend(controller, 1);

            if (controller.recent_data[114] == 1) AccumTrend(controller, 22, 0.1, 2);
            else InitTrend(controller, 2);

            if (controller.recent_data[115] == 1) AccumTrend(controller, 23, 0.1, 3);
            else InitTrend(controller, 3);

            if (controller.recent_data[116] == 1) AccumTrend(controller, 24, 0.1, 4);
            else InitTrend(controller, 4);

            if (controller.recent_data[117] == 1) AccumTrend(controller, 25, 0.1, 5);
            else InitTrend(controller, 5);

            if (controller.recent_data[118] == 1) AccumTrend(controller, 26, 0.1, 6);
            else InitTrend(controller, 6);

            if (controller.recent_data[119] == 1) AccumTrend(controller, 27, 0.1, 7);
            else InitTrend(controller, 7);
        }

        /// <summary>
        /// Turns the accumulated logging data into a TrendLogItems summary. It makes one
        /// StatTrendData call per slot, using the same address-to-slot pairs as
        /// GetTrendDataItemAddress.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems mLogItems = new TrendLogItems(controller);
            // The trailing arguments (1, 0, false) are the same for all eight values, so every
            // slot is summarised alike.
            StatTrendData(controller, mLogItems, 217, 0, 1, 0, false);
            StatTrendData(controller, mLogItems, 218, 1, 1, 0, false);
            StatTrendData(controller, mLogItems, 222, 2, 1, 0, false);
            StatTrendData(controller, mLogItems, 223, 3, 1, 0, false);
            StatTrendData(controller, mLogItems, 224, 4, 1, 0, false);
            StatTrendData(controller, mLogItems, 225, 5, 1, 0, false);
            StatTrendData(controller, mLogItems, 226, 6, 1, 0, false);
            StatTrendData(controller, mLogItems, 227, 7, 1, 0, false);

            // The buffer is cleared and the start time reset only after all eight statistics are
            // taken. Clearing earlier would summarise an empty buffer, and not clearing would fold
            // this period into the next summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return mLogItems;
        }

        /// <summary>
        /// Writes one controller's daily block, then advances datum so the next controller's block
        /// follows it. Any exception from layout or data writing is swallowed and reported as
        /// false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {

                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // Advances by eight positions, one per printed value. This line is reached only
                // when both writes succeed, so after a failure datum stays where this block
                // started.
                datum = datum + 8;

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the eight trend values for the Excel trend export, each paired with its register
        /// address. Labels and addresses match GetTrendDataItems and GetTrendDataItemAddress index
        /// by index.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup mExcelTrendGroup = new ExcelDraw.ExcelTrendGroup(controller.Name,
               new ExcelDraw.ExcelTrenditems[]{
                    new ExcelDraw.ExcelTrenditems(Res2Str("lp"), 217),
                    new ExcelDraw.ExcelTrenditems(Res2Str("hp"), 218),
                    new ExcelDraw.ExcelTrenditems(Res2Str("op"), 222),
                    new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 223),
                    new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 224),
                    new ExcelDraw.ExcelTrenditems(Res2Str("oil_temper"), 225),
                    new ExcelDraw.ExcelTrenditems(Res2Str("mp"), 226),
                    new ExcelDraw.ExcelTrenditems(Res2Str("supercooling"), 227)
               });

            return mExcelTrendGroup;
        }

        /// <summary>
        /// Draws the fixed frame of one daily block. EPPlus's GetAddress takes the row first, so
        /// datum and y are column numbers here. The block spans columns datum to datum+7: row 4
        /// holds the controller name, rows 5–6 the labels, and data rows start at row 7. Returns
        /// without drawing when ws is null.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int y;
            string addr = string.Empty;

            #region Write Basic Structure
            y = datum + 7;
            // Merges row 4 across columns datum to datum+7 into one cell that holds the controller
            // name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);


            y = datum;
            // Each label merges rows 5–6 of one column. In GetAddress(5, y, 6, y++) the arguments
            // are evaluated left to right, so both column arguments see the same y, and y moves to
            // the next column afterwards. With datum 10, lp fills rows 5–6 of column 10 and hp
            // those of column 11.
            addr = ExcelCellBase.GetAddress(5, datum, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("op"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            // The column order is lp, hp, op, mp, then the temperatures and supercooling.
            // ExcelPrintData_Daily writes its addresses in the same order (217, 218, 222, 226,
            // 223, 224, 225, 227), so mp is fourth here even though it is slot 6 in the trend
            // lists.
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil_temper"));

            addr = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10F, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("supercooling"));
            #endregion

            #region Outside Border for header
            y = datum + 7;
            // Draws a thin outline around rows 4 to 6+DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // block's eight columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);

            y = datum + 7;
            // The top and bottom lines of row 5, together with the bottom of row 6 set below,
            // separate the label area from the data rows.
            addr = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += 7;
            addr = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // right
            y = datum; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Like the statement before it, this gives one column a right edge from row 5 down to
            // the last data row. EPPlus applies a range style to every cell in the range, so the
            // eight statements draw the vertical lines between the columns.
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            y++; addr = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y); ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            
            y = Convert.ToChar(datum + 7); //7:Header size
            // Draws dotted separators under rows 7 through 5+DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // loop stops one row short because the last row, 6+DAILY_REPORT_TOTAL_RECORD_COUNT,
            // already has the thin outline at its bottom.
            for (int x = 0; x < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; x++)
            {
                addr = ExcelCellBase.GetAddress(x + 7, datum, x + 7, y); ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
        }

        /// <summary>
        /// Fills the values under the labels drawn by ExcelBaseLayout_Daily, and writes nothing
        /// when ws or logValues is null. Each call receives the current y and then moves it on by
        /// one, so the address order here must stay in step with the label order of the layout.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int y;
            string addr = string.Empty;

            #region write data
            y = datum;
            ExcelPrintLogValues(ws, logValues, 217, y++, false);
            ExcelPrintLogValues(ws, logValues, 218, y++, false);
            ExcelPrintLogValues(ws, logValues, 222, y++, false);
            ExcelPrintLogValues(ws, logValues, 226, y++, false);
            ExcelPrintLogValues(ws, logValues, 223, y++, false);
            ExcelPrintLogValues(ws, logValues, 224, y++, false);
            ExcelPrintLogValues(ws, logValues, 225, y++, false);
            ExcelPrintLogValues(ws, logValues, 227, y++, false);
            #endregion
        }

        /// <summary>
        /// Fills items with the eight trend labels in slot order and returns 8, or -1 when items is
        /// null. Index i here is the slot that GetTrendDataItemAddress(i) resolves to an address.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("mp"));
            items.Add(Res2Str("supercooling"));
            return items.Count();
        }

        /// <summary>
        /// Maps slots 0–7 to their register addresses. Any other index, including a negative one,
        /// returns ushort.MaxValue as the "no item" result.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = ushort.MaxValue;
            if (index == 0) addr = 217;
            else if (index == 1) addr = 218;
            else if (index == 2) addr = 222;
            else if (index == 3) addr = 223;
            else if (index == 4) addr = 224;
            else if (index == 5) addr = 225;
            else if (index == 6) addr = 226;
            else if (index == 7) addr = 227;
            return addr;
        }

        /// <summary>
        /// Two requests make up one poll cycle, matching indexes 0 and 1 in GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read request with function code 0x03 for device id. Index 0 asks
        /// for 101 registers starting at 200, and index 1 for 100 registers starting at 301, so
        /// together they cover 200–400. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;                                                 // ID
                packet[1] = 0x03;                                               // FC

                // Address
                ushort addr = 200;
                // BitConverter.GetBytes follows the machine's byte order, and on a little-endian
                // machine data[1] is the high byte. That sends the address and the count high byte
                // first, as Modbus expects: 200 is 0x00C8, giving 0x00 then 0xC8.
                byte[] data = BitConverter.GetBytes(addr);
                packet[2] = data[1];
                packet[3] = data[0];                
                
                //Data
                addr = 101;
                data = BitConverter.GetBytes(addr);
                packet[4] = data[1];
                packet[5] = data[0];

                // CRC
                addr = CRC.GetCRC16(packet, 6);
                // The value from CRC.GetCRC16 over bytes 0–5 is stored in bytes 6 and 7, in the
                // same byte order as the fields above.
                data = BitConverter.GetBytes(addr);
                packet[6] = data[1];
                packet[7] = data[0];
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;                                                 // ID
                packet[1] = 0x03;                                               // FC

                // Address
                ushort addr = 301;
                byte[] data = BitConverter.GetBytes(addr);
                packet[2] = data[1];
                packet[3] = data[0];

                //Data
                addr = 100;
                // With this count of 100, the request covers registers 301 through 400, and
                // CheckRecvData expects a 205-byte reply.
                data = BitConverter.GetBytes(addr);
                packet[4] = data[1];
                packet[5] = data[0];

                // CRC
                addr = CRC.GetCRC16(packet, 6);
                data = BitConverter.GetBytes(addr);
                packet[6] = data[1];
                packet[7] = data[0];
                return packet;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies in the controller's data buffer and returns true only after
        /// the second part is stored, meaning the 200–400 data is complete. A reply of the wrong
        /// length at either step clears the buffer, so collection restarts with the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            //sequence = 1
            if (controller.DataBufferingCount == 0)
            {
                // 101 registers give 202 data bytes plus ID, function code, byte count and two CRC
                // bytes, 207 bytes in all. Bytes 0–204 are kept, which drops the CRC and leaves
                // the header at the front of the buffer.
                if (length == 207)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 100 registers give 200 data bytes plus 5, which is 205. Copying starts at offset
                // 3, after ID, function code and byte count, so this part follows straight on from
                // the first part's data.
                if (length == 205)	
                {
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
        /// Print width of one controller's section: the eight 50-unit columns drawn in PrintLogData
        /// add up to 400.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }


        /// <summary>
        /// Prints one controller's log: the name across the full width at top 70, labels 40 high at
        /// top 100, then one column of values per register from top 140. leftOffset moves by 50 per
        /// column, so header and data line up only while both keep the order lp, hp, op, mp,
        /// discharge, control, oil, supercooling.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int width = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);

            top += 30;
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling"), g, mNormalFont, leftOffset + 350, top, 50, 40, mSFAlignmentCenter);

            top += 40;
            int top2 = top;

            PrintLogDataItem(g, 217, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, top, false, PageNo);
        }
        
        /// <summary>
        /// Creates a new detail view on every call and runs InitializeUI on it before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView bdv = new DetailView.DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330(controller, controller.Name);
            
            bdv.InitializeUI();

            return bdv;
        }

        /// <summary>
        /// Initial list entry with the lp/setting and hp captions and "-" placeholders;
        /// UpdateUIForControllerItem later replaces the names and values with data from each reply.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                    string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", string.Format("{0}", Res2Str("hp")), "-",
                                                    "", "", "", "",
                                                    2, false, false, false);
        }

        /// <summary>
        /// When there is no reply, only the item resets its own data; the controller is not
        /// consulted.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list item from the packet itself rather than from recent_data. Register
        /// 263 selects the layout, and each value is shown only when its enable register (312, 313,
        /// 314 or 316) is above zero. Readings are tenths, so raw 25 in 217 and 30 in 257 show
        /// "2.5/3.0bar". Any other value in 263 leaves visibility unchanged and only status flags
        /// update.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] b = new byte[2];
            short data;
            string str = string.Empty;

            int select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 263);
            // Pressure layout: slots 3 and 4 are hidden. Slot 1 shows low pressure with its
            // setting when 312 is enabled, and slot 2 shows high pressure when 313 is enabled.
            if (select_data == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (select_data > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1
                                                                          , Util.CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (select_data > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (select_data == 1)
            {
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (select_data > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1
                                                                       , Util.CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (select_data == 2)
            {
                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 316);
                if (select_data > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", Util.CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1
                                                                        , Util.CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else item.IsShowValue1 = false;

                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 312);
                if (select_data > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1
                                                                         , Util.CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1);
                }
                else item.IsShowValue2 = false;

                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 313);
                if (select_data > 0)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    item.Value3Current = string.Format("{0:F1}bar", Util.CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                select_data = Util.CalAddress.mGetConverterAddrToInt16(packet, 314);
                if (select_data > 0)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    data = Util.CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar", data * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }                
            }

            // Running and warning are copied from the controller rather than decoded from this
            // packet, and every call marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }


        /// <summary>
        /// Floor plan updates are passed unchanged to the FPP_SCDDC470SCREW1CYCLEPREMIUMV201001
        /// singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }


        /// <summary>
        /// Sends the run or stop change through XProtocolManager to register 244, the register
        /// whose 0x01 bit CheckControllerIsRunning reads. "Run" and "Stop" are passed as the texts
        /// for the two states of bRun.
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
