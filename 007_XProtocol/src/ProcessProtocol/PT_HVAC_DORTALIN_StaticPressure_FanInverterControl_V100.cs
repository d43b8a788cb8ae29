using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no per-controller fields of its own; each method works on the Controller, packet,
    /// worksheet or graphics passed to it, so the one singleton instance serves every controller of
    /// this model.
    /// </summary>
    class PT_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Alarm-list keys, in the order CheckWarningData decodes registers 245 and 246, then the
        /// registers the handler reads (as DV_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100
        /// reads them): 213/214 temperature and humidity, 220 DP, 222/223 monitoring temperature
        /// and humidity, 230-235 OA/EA/mix temperature and humidity, 244 run bit, 259/260 the
        /// temperature and humidity set values, 353-355 the OA/EA/mix sensor use settings.
        /// </summary>
        private enum CheckItem
        {
            /// <summary>
            /// Alarm keys take 0-27 by implicit numbering, so inserting or moving a member here
            /// shifts every later alarm key; all of them stay below 213, the lowest explicit
            /// register value below.
            /// </summary>
            SAFanOutFault = 0, RAFanOutFault, SensorOutFault, CabinetMonitoringTempSensorOutAlarm, CabinetMonitoringHumiSensorOutAlarm,
            TempSensorAlarm, HumiSensorAlarm, Comp1Alarm, Comp2Alarm, Comp3Alarm, Comp4Alarm, HeaterAlarm, HumidifierAlarm,
            FrontLimitSensorAlarm, WaterLevelMeterAlarm, LowLevelAlarm, LowLimitTempSensorAlarm, HighLimitTempSensorAlarm,
            LowLimitHumiSensorAlarm, HighLimitHumiSensorAlarm, WaterSupplyAlarm, DPAlarm,
            OATempOutFault, OAHumiOutFault, EATempOutFault, EAHumiOutFault, MixTempOutFault, MixHumiOutFault,

            /// <summary>
            /// From here each value is an explicit register address, used both to read a value out
            /// of the packet and as the key under which log and trend data are stored and looked
            /// up.
            /// </summary>
            TempTempSensorMeasure = 213, HumidityHumiSensorMeasure = 214, HumidityTempSensorMeasure = 220,
            SATempOutSensorMeasure = 222, RATempOutSensorMeasure = 223,
            OATempOutSensorMeasure = 230, OAHumiOutSensorMeasure = 231, EATempOutSensorMeasure = 232,
            EAHumiOutSensorMeasure = 233, MIXTempOutSensorMeasure = 234, MIXHumiOutSensorMeasure = 235,
            /// <summary>
            /// Register 244 is both read, as bit 0x01 of its second byte in
            /// CheckControllerIsRunning, and written by RunControl.
            /// </summary>
            RunControl = 244, TempSetValue = 259, HumiditySetTemp = 260,
            /// <summary>
            /// These three are read with the high bit ignored in UpdateUIForControllerItem, where a
            /// 0 hides the matching OA, EA or mix tile value.
            /// </summary>
            OATempSensorWarning = 353, EATempSensorWarning = 354, MIXTempSensorWarning = 355,
        }

        /// <summary>
        /// Slots of controller.loggingDataForStatus, one per trend TrendDataLogging accumulates.
        /// </summary>
        private enum ItemGroup
        {
            /// <summary>
            /// The numbers matter only as indices into loggingDataForStatus; TrendDataLogging and
            /// SummaryTrendData must name the same slot for a trend, or the summary reads another
            /// trend's samples.
            /// </summary>
            Temperature = 0, Humidity, DP, Supply, Return, OA_Temp, OA_Humi, EA_Temp, EA_Humi, Mix_Temp, Mix_Humi,
        }

        // Whether StatTrendData shows the setting value next to the average.
        private const bool DISPLAY_AVG_VALUE = true, DISPLAY_NO_VALUE = false;

        /// <summary>
        /// volatile so that a thread reading _instance outside the lock sees a fully constructed
        /// object once another thread has published it.
        /// </summary>
        private static volatile PT_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 _instance = null;
        /// <summary>
        /// Guards creation only; after the first call Instance returns without taking this lock.
        /// </summary>
        private static object syncRoot = new Object();
        public static PT_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 Instance()
        {
            // First check lets every call after creation skip the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check under the lock stops two threads that both passed the first
                    // check from creating two instances.
                    if (_instance == null)
                        _instance = new PT_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the event text for a write of value to register address, in the form "name
        /// changed : text". Each case group has its own encoding: plain numbers with itemUnit, a
        /// sentinel value that reads as unused, or a code table whose labels come from Res2Str. An
        /// address not listed here, or a value that matches no branch of its case, returns the
        /// empty string the method starts with.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;

            switch (address) 
            {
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
                case 300:
                case 301:
                case 302:
                case 303:
                case 306:
                case 307:
                case 375:
                    // 0 is the unused code for these registers; any other value is printed as
                    // given followed by itemUnit, e.g. 25 with unit "%" ends in ": 25%".
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // For 254 and 255 the unused code is -20.1 instead of 0, so a 0 here is
                    // printed as a real value with its unit.
                    if (value == -20.1d)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // 256 and 257 treat -0.1 as unused; the comparison is exact, so the caller's
                    // double must equal -0.1d itself for the unused text to appear.
                    if (value == -0.1d)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These registers have no special codes: every value, 0 included, is printed with
                // itemUnit.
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
                case 369:
                case 371:
                case 372:
                case 374:
                case 377:
                case 378:
                case 379:
                case 381:
                case 382:
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // 0 is unused, 5 and 6 are the two proportional modes, and 1-4 or any other
                    // value is shown as a number followed by the step text, e.g. 3 gives "3" and
                    // then the "step" resource.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Only 0 and 1 are tested; 2 or any other value is reported as heating.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else strResult = string.Format("{0} {1} : {2}",itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Same pattern as 265 with the proportional codes moved up by one, to 6 and 7,
                    // which leaves 1-5 as step counts.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Here the proportional codes are 3 and 4, and any other non-zero value prints
                    // the step text without its number.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else strResult = string.Format("{0} {1} : {2}",itemName, Res2Str("changed"), Res2Str("step")); 
                    break;
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    // On/off settings: 0 is unused and 1 used; any other value matches neither
                    // branch and yields the empty string. 353-355 in this group are the same
                    // registers UpdateUIForControllerItem reads to show or hide the OA, EA and mix
                    // tile values.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Code table 0-11 with one label per value; 5-10 print fixed abbreviations
                    // instead of resource text, and any value above 11 produces the empty string.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        strResult = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        strResult = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        strResult = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        strResult = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        strResult = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        strResult = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 11)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dp_fan"));
                    break;
                case 337:
                    // Two-way choice: 0 prints the "wl" text, every other value the "dehumi" text.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 333:
                case 334:
                    // Same -20.1 unused code as 254 and 255.
                    if (value == -20.1d)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit); 
                    break;
                case 339:
                case 340:
                case 341:
                    // 0 selects the "sequencial_switching" text, any other value "integral_shift".
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 373:
                    // 0 and 1 name the first two inputs; every other value, not only 2, prints
                    // AI2.
                    if (value == 0d)
                        strResult = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else if (value == 1d)
                        strResult = string.Format("{0} {1} : AI1", itemName, Res2Str("changed"));
                    else strResult = string.Format("{0} {1} : AI2", itemName, Res2Str("changed"));
                    break;
                case 376:
                    // The meaning of 376 depends on recent_data[66]: with 1 it follows 265's
                    // layout (steps 1-4, proportional at 5 and 6), with 2 it follows 267's (steps
                    // 1-5, proportional at 6 and 7). Any other value of recent_data[66], or a
                    // value outside the chosen table, leaves the result empty.
                    if (controller.recent_data[66] == 1)
                    {
                        // The step entries format itemName into fixed literal text instead of
                        // going through the Res2Str lookups used by the other branches.
                        if (value == 0d)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1d)
                            strResult = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2d)
                            strResult = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3d)
                            strResult = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4d)
                            strResult = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5d)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6d)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0d)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1d)
                            strResult = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2d)
                            strResult = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3d)
                            strResult = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4d)
                            strResult = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5d)
                            strResult = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6d)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7d)
                            strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                case 380:
                    // Two-way choice: 0 is direct proportional, every other value inverse
                    // proportional.
                    if (value == 0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Rebuilds items from the two alarm registers 245 and 246 and returns how many alarms are
        /// set, or -1 when items is null. Keys are CheckItem alarm values, texts come from Res2Str.
        /// data must be laid out the way mGetConverterAddressPos expects, with two bytes per
        /// register at the returned position.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first is what makes Add safe to use for each bit: every key is added at
            // most once per call, so a dictionary reused from the previous call never throws on a
            // duplicate key.
            items.Clear();
            // index is the register's first byte and index + 1 its second; the second byte is
            // tested first, so its bits take the lower alarm keys. Of that byte only bits 0x01,
            // 0x02, 0x10, 0x40 and 0x80 are decoded.
            int index = Util.CalAddress.mGetConverterAddressPos(245);
            if ((data[index + 1] & (byte)0x01) > 0)
                items.Add((int)CheckItem.SAFanOutFault, Res2Str("sa_fan"));
            if ((data[index + 1] & (byte)0x02) > 0)
                items.Add((int)CheckItem.RAFanOutFault, Res2Str("ra_fan"));
            if ((data[index + 1] & (byte)0x10) > 0)
                items.Add((int)CheckItem.SensorOutFault, Res2Str("dp_sensor"));
            if ((data[index + 1] & (byte)0x40) > 0)
                items.Add((int)CheckItem.CabinetMonitoringTempSensorOutAlarm, Res2Str("monitoring_temper_sensor"));
            if ((data[index + 1] & (byte)0x80) > 0)
                items.Add((int)CheckItem.CabinetMonitoringHumiSensorOutAlarm, Res2Str("monitoring_humi_sensor"));
            // All eight bits of the first byte map to alarms, from the temperature sensor alarm at
            // 0x01 through compressors 1-4 at 0x04-0x20 to the humidifier alarm at 0x80.
            if ((data[index] & (byte)0x01) > 0)
                items.Add((int)CheckItem.TempSensorAlarm, Res2Str("temper_sensor_alarm"));
            if ((data[index] & (byte)0x02) > 0)
                items.Add((int)CheckItem.HumiSensorAlarm, Res2Str("humi_sensor_alarm"));
            if ((data[index] & (byte)0x04) > 0)
                items.Add((int)CheckItem.Comp1Alarm, Res2Str("comp1_alarm"));
            if ((data[index] & (byte)0x08) > 0)
                items.Add((int)CheckItem.Comp2Alarm, Res2Str("comp2_alarm"));
            if ((data[index] & (byte)0x10) > 0)
                items.Add((int)CheckItem.Comp3Alarm, Res2Str("comp3_alarm"));
            if ((data[index] & (byte)0x20) > 0)
                items.Add((int)CheckItem.Comp4Alarm, Res2Str("comp4_alarm"));
            if ((data[index] & (byte)0x40) > 0)
                items.Add((int)CheckItem.HeaterAlarm, Res2Str("heater_alarm"));
            if ((data[index] & (byte)0x80) > 0)
                items.Add((int)CheckItem.HumidifierAlarm, Res2Str("humidifier_alarm"));

            // Register 246 follows the same order: all eight bits of the second byte, then 0x01
            // and 0x04-0x80 of the first.
            index = Util.CalAddress.mGetConverterAddressPos(246);
            if ((data[index + 1] & (byte)0x01) > 0)
                items.Add((int)CheckItem.FrontLimitSensorAlarm, Res2Str("wl"));
            if ((data[index + 1] & (byte)0x02) > 0)
                items.Add((int)CheckItem.WaterLevelMeterAlarm, Res2Str("water_level_meter_check"));
            if ((data[index + 1] & (byte)0x04) > 0)
                items.Add((int)CheckItem.LowLevelAlarm, Res2Str("low_water_level"));
            if ((data[index + 1] & (byte)0x08) > 0)
                items.Add((int)CheckItem.LowLimitTempSensorAlarm, Res2Str("alarm_low_temper"));
            if ((data[index + 1] & (byte)0x10) > 0)
                items.Add((int)CheckItem.HighLimitTempSensorAlarm, Res2Str("alarm_high_temper"));
            if ((data[index + 1] & (byte)0x20) > 0)
                items.Add((int)CheckItem.LowLimitHumiSensorAlarm, Res2Str("low_humi_alarm"));
            if ((data[index + 1] & (byte)0x40) > 0)
                items.Add((int)CheckItem.HighLimitHumiSensorAlarm, Res2Str("high_humi_alarm"));
            if ((data[index + 1] & (byte)0x80) > 0)
                items.Add((int)CheckItem.WaterSupplyAlarm, Res2Str("water_supply_alarm"));
            if ((data[index] & (byte)0x01) > 0)
                items.Add((int)CheckItem.DPAlarm, Res2Str("dp_alarm"));
            if ((data[index] & (byte)0x04) > 0)
                items.Add((int)CheckItem.OATempOutFault, Res2Str("oa_temper_sensor"));
            if ((data[index] & (byte)0x08) > 0)
                items.Add((int)CheckItem.OAHumiOutFault, Res2Str("oa_humi_sensor"));
            if ((data[index] & (byte)0x10) > 0)
                items.Add((int)CheckItem.EATempOutFault, Res2Str("ea_temper_sensor"));
            if ((data[index] & (byte)0x20) > 0)
                items.Add((int)CheckItem.EAHumiOutFault, Res2Str("ea_humi_sensor"));
            if ((data[index] & (byte)0x40) > 0)
                items.Add((int)CheckItem.MixTempOutFault, Res2Str("mix_temp_sensor"));
            if ((data[index] & (byte)0x80) > 0)
                items.Add((int)CheckItem.MixHumiOutFault, Res2Str("mix_humi_sensor"));

            // Example: if the second byte of 245 is 0x03 and every other tested bit is clear,
            // items holds SAFanOutFault and RAFanOutFault and 2 is returned.
            return items.Count;
        }

        /// <summary>
        /// Running is bit 0x01 of the second byte of register 244; the other bits of that register
        /// are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(244);
            if ((data[index + 1] & (byte)0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int index = Util.CalAddress.mGetConverterAddressPos(245);
            // Warning is any non-zero byte among the four starting at register 245's position,
            // which under the two-bytes-per-register layout CheckWarningData uses are 245 and 246.
            // It tests whole bytes, so a set bit that CheckWarningData turns into no list entry
            // still makes this return true.
            if (data[index] > 0 || data[index + 1] > 0
                || data[index + 2] > 0 || data[index + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds the current readings to the ItemGroup slots; each AccumTrend call names a
        /// recent_data index, a scale and a slot. Temperature and humidity are always accumulated.
        /// Every other slot is accumulated only while its enabling setting is on, and while it is
        /// off no samples are added and its count is held at 0.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // 0.1 is the same tenths factor SummaryTrendData applies to the set values, as in
            // recent_data[59] * 0.1.
            AccumTrend(controller, 13, 0.1d, (int)ItemGroup.Temperature);
            AccumTrend(controller, 14, 0.1d, (int)ItemGroup.Humidity);
            
            // recent_data[173] selects where DP comes from: 1 reads index 20, 2 reads index 21,
            // any other value stops DP logging. Either source lands in the single DP slot and is
            // accumulated with scale 1.0 instead of 0.1, and the summary stores it under key 220
            // whatever the choice.
            if (controller.recent_data[173] == 1) // humidify
                AccumTrend(controller, 20, 1.0d, (int)ItemGroup.DP); // dp 값 표시
            else if (controller.recent_data[173] == 2)
                AccumTrend(controller, 21, 1.0d, (int)ItemGroup.DP); // dp 값 표시
            else controller.loggingDataForStatus[(int)ItemGroup.DP].count = 0;

            // recent_data[151] and [152] gate the Supply and Return slots, which take the values
            // at 22 and 23; any positive value counts as enabled.
            if (controller.recent_data[151] > 0)
                AccumTrend(controller, 22, 0.1d, (int)ItemGroup.Supply);
            else controller.loggingDataForStatus[(int)ItemGroup.Supply].count = 0;
            if (controller.recent_data[152] > 0)
                AccumTrend(controller, 23, 0.1d, (int)ItemGroup.Return);
            else controller.loggingDataForStatus[(int)ItemGroup.Return].count = 0;
            
            // Each of the outside-air, exhaust and mix settings enables a temperature and a
            // humidity slot together, so both counts are reset together when it is off.
            if (controller.recent_data[153] > 0)
            {
                AccumTrend(controller, 30, 0.1d, (int)ItemGroup.OA_Temp);
                AccumTrend(controller, 31, 0.1d, (int)ItemGroup.OA_Humi);
            }
            else
            {
                controller.loggingDataForStatus[(int)ItemGroup.OA_Temp].count = 0;
                controller.loggingDataForStatus[(int)ItemGroup.OA_Humi].count = 0;
            }
            if (controller.recent_data[154] > 0)
            {
                AccumTrend(controller, 32, 0.1d, (int)ItemGroup.EA_Temp);
                AccumTrend(controller, 33, 0.1d, (int)ItemGroup.EA_Humi);
            }
            else
            {
                controller.loggingDataForStatus[(int)ItemGroup.EA_Temp].count = 0;
                controller.loggingDataForStatus[(int)ItemGroup.EA_Humi].count = 0;
            }
            if (controller.recent_data[155] > 0)
            {
                AccumTrend(controller, 34, 0.1d, (int)ItemGroup.Mix_Temp);
                AccumTrend(controller, 35, 0.1d, (int)ItemGroup.Mix_Humi);
            }
            else
            {
                controller.loggingDataForStatus[(int)ItemGroup.Mix_Temp].count = 0;
                controller.loggingDataForStatus[(int)ItemGroup.Mix_Humi].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated slots into one TrendLogItems, then empties the logging buffer and
        /// restarts the period clock; the clear must come after the StatTrendData calls, which read
        /// the slots. The last two arguments are a setting value and whether to show it: only
        /// temperature and humidity pass their set points, scaled by 0.1, so recent_data[59] = 235
        /// gives 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems summaryItem = new TrendLogItems(controller);
            // Temperature and humidity are stored under their set-value keys 259 and 260, the same
            // keys GetTrendDataItemAddress and the Excel and print code use for them.
            StatTrendData(controller, summaryItem, (int)CheckItem.TempSetValue, (int)ItemGroup.Temperature, 1, controller.recent_data[59] * 0.1d, DISPLAY_AVG_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.HumiditySetTemp, (int)ItemGroup.Humidity, 1, controller.recent_data[60] * 0.1d, DISPLAY_AVG_VALUE);

            // The nine measurement-only trends pass 0 with DISPLAY_NO_VALUE and are keyed by their
            // measurement addresses.
            StatTrendData(controller, summaryItem, (int)CheckItem.HumidityTempSensorMeasure, (int)ItemGroup.DP, 1, 0, DISPLAY_NO_VALUE);

            StatTrendData(controller, summaryItem, (int)CheckItem.SATempOutSensorMeasure, (int)ItemGroup.Supply, 1, 0, DISPLAY_NO_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.RATempOutSensorMeasure, (int)ItemGroup.Return, 1, 0, DISPLAY_NO_VALUE);

            StatTrendData(controller, summaryItem, (int)CheckItem.OATempOutSensorMeasure, (int)ItemGroup.OA_Temp, 1, 0, DISPLAY_NO_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.OAHumiOutSensorMeasure, (int)ItemGroup.OA_Humi, 1, 0, DISPLAY_NO_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.EATempOutSensorMeasure, (int)ItemGroup.EA_Temp, 1, 0, DISPLAY_NO_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.EAHumiOutSensorMeasure, (int)ItemGroup.EA_Humi, 1, 0, DISPLAY_NO_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.MIXTempOutSensorMeasure, (int)ItemGroup.Mix_Temp, 1, 0, DISPLAY_NO_VALUE);
            StatTrendData(controller, summaryItem, (int)CheckItem.MIXHumiOutSensorMeasure, (int)ItemGroup.Mix_Humi, 1, 0, DISPLAY_NO_VALUE);

            controller.ClearLoggingBuffer();
            // The new period starts at the moment the buffer was cleared.
            controller.first_data_logging_time = DateTime.Now;
            return summaryItem;
        }

        /// <summary>
        /// Writes one controller's 13-column block starting at column datum and moves datum past it
        /// for the next controller, e.g. datum 2 becomes 15. Any exception from the layout or the
        /// data returns false and leaves datum unchanged, because the += runs only after both calls
        /// succeed.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // 13 is two columns each for temperature and humidity plus one for each of the
                // other nine items, columns datum to datum + 12 in the layout.
                datum += 13;
            }
            catch
            {

                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export as eleven groups in trend order. Temperature and humidity each have
        /// a setting and a measure entry, both keyed to the set-value address and told apart by the
        /// bool; the other nine are single entries keyed by measurement address with
        /// horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup excelTrendGroup;
            string strControllerName = controller.Name;
            // The declared size 11 must equal the number of initializers, or the array does not
            // compile.
            ExcelDraw.ExcelTrenditems[] excelTrendItemss = new ExcelDraw.ExcelTrenditems[11]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 
                    new ExcelDraw.ExcelTrenditem[2]
                    {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)CheckItem.TempSetValue, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)CheckItem.TempSetValue, false)
                    }),
                new ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                    new ExcelDraw.ExcelTrenditem[2]
                    {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)CheckItem.HumiditySetTemp, true), 
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)CheckItem.HumiditySetTemp, false)
                    }),
                new ExcelDraw.ExcelTrenditems(Res2Str("dp"),(ushort)CheckItem.HumidityTempSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), (ushort)CheckItem.SATempOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), (ushort)CheckItem.RATempOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), (ushort)CheckItem.OATempOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), (ushort)CheckItem.OAHumiOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), (ushort)CheckItem.EATempOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), (ushort)CheckItem.EAHumiOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), (ushort)CheckItem.MIXTempOutSensorMeasure){horizontalWidth = 10d},
                new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), (ushort)CheckItem.MIXHumiOutSensorMeasure){horizontalWidth = 10d},
            };
            
            excelTrendGroup = new ExcelDraw.ExcelTrendGroup(strControllerName, excelTrendItemss);

            return excelTrendGroup;
        }

        /// <summary>
        /// Draws the empty frame of one block: row 4 holds the controller name across all 13
        /// columns, row 5 the item headings, row 6 the setting/measure subheadings, and rows 7 to 6
        /// + DAILY_REPORT_TOTAL_RECORD_COUNT the data. EPPlus GetAddress takes the row first and
        /// the column second, so datum is a column number throughout. Nothing is drawn when ws is
        /// null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int tempDatum;
            string cellAddr = string.Empty;
            String temp = String.Empty;
            
            // datum + 12 is the block's last column.
            tempDatum = datum + 12;
            cellAddr = ExcelCellBase.GetAddress(4, datum, 4, tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            tempDatum = datum;
            tempDatum++;
            // Temperature's heading covers columns datum and datum + 1 on row 5 only, leaving row
            // 6 free for its two subheadings.
            cellAddr = ExcelCellBase.GetAddress(5, datum, 5, tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // C# evaluates arguments left to right, so the two increments give columns datum + 2
            // and datum + 3 for humidity's heading.
            cellAddr = ExcelCellBase.GetAddress(5, ++tempDatum, 5, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            // tempDatum + 1 is read before ++tempDatum runs, so both column arguments are the
            // same, here datum + 4, and the merge spans rows 5 and 6 of one column. Each
            // single-value heading below repeats this, ending at datum + 12 for mix humidity.
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("dp"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum + 1, 6, ++tempDatum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Row 6 subheadings exist only for the first four columns, the setting/measure pairs
            // of temperature and humidity; ws.Column uses the same column numbers to set their
            // widths.
            tempDatum = datum;
            cellAddr = ExcelCellBase.GetAddress(6, tempDatum);
            SetExcelText(ws, cellAddr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tempDatum).Width = 6.63;

            cellAddr = ExcelCellBase.GetAddress(6, ++tempDatum);
            SetExcelText(ws, cellAddr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tempDatum).Width = 6.63;

            cellAddr = ExcelCellBase.GetAddress(6, ++tempDatum);
            SetExcelText(ws, cellAddr, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(tempDatum).Width = 6.63;

            cellAddr = ExcelCellBase.GetAddress(6, ++tempDatum);
            SetExcelText(ws, cellAddr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(tempDatum).Width = 6.63;

            tempDatum = datum + 12;
            // The outer frame runs from row 4 to the last data row across columns datum to datum +
            // 12.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, tempDatum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum), ExcelBorderStyle.Thin);
            
            // Row 5 gets lines above and below across the whole block to set the headings apart.
            tempDatum = datum + 12;
            cellAddr = ExcelCellBase.GetAddress(5, datum, 5, tempDatum);
            ws.Cells[cellAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            tempDatum = datum;
            tempDatum += 12;
            cellAddr = ExcelCellBase.GetAddress(6, datum, 6, tempDatum);
            ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted line on the left of column datum + 1 splits temperature's setting and
            // measure from row 6 down.
            tempDatum = datum + 1;
            cellAddr = ExcelCellBase.GetAddress(6, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, 
                                tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            tempDatum = datum + 2;
            // This range is columns datum + 2 and datum + 3 from the heading row to the last data
            // row; afterwards tempDatum is datum + 3.
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Each += 2 moves to every other column, datum + 5, + 7, + 9 and + 11, and puts thin
            // lines on both sides of it, which also gives the columns in between their edges.
            tempDatum += 2;
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            tempDatum += 2;
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            tempDatum += 2;
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            tempDatum += 2;
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // The last step reaches datum + 13, the first column after this block, and sets only
            // its left line, which lies on the block's right edge.
            tempDatum += 2;
            cellAddr = ExcelCellBase.GetAddress(5, tempDatum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, tempDatum);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            tempDatum = datum + 12;
            // Dotted separators go under every data row except the last, rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; the last data row is the bottom edge passed to
            // SetBorderAround.
            for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; idx++)
            {
                cellAddr = ExcelCellBase.GetAddress(idx + 7, datum, idx + 7, tempDatum);
                ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            } 
        }

        /// <summary>
        /// Fills the data columns in heading order; the column step after each call must match the
        /// heading width, 2 after the setting/measure items and 1 after the rest. Nothing is
        /// written when ws or logValues is null.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            ExcelPrintLogValues(ws, logValues, (int)CheckItem.TempSetValue, datum, true);
            datum += 2;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.HumiditySetTemp, datum, true);
            datum += 2;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.HumidityTempSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.SATempOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.RATempOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.OATempOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.OAHumiOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.EATempOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.EAHumiOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.MIXTempOutSensorMeasure, datum);
            datum++;
            ExcelPrintLogValues(ws, logValues, (int)CheckItem.MIXHumiOutSensorMeasure, datum);
        }
        
        /// <summary>
        /// Fills items with the eleven trend names and returns 11, or -1 when items is null;
        /// position i here must describe the key GetTrendDataItemAddress returns for i.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("dp"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
                       
            return items.Count;
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index outside 0-10 returns ushort.MaxValue, which matches no CheckItem address.
            ushort address = ushort.MaxValue;
            if (index == 0)
                address = (ushort)CheckItem.TempSetValue;
            else if (index == 1)
                address = (ushort)CheckItem.HumiditySetTemp;
            else if (index == 2)
                address = (ushort)CheckItem.HumidityTempSensorMeasure;
            else if (index == 3)
                address = (ushort)CheckItem.SATempOutSensorMeasure;
            else if (index == 4)
                address = (ushort)CheckItem.RATempOutSensorMeasure;
            else if (index == 5)
                address = (ushort)CheckItem.OATempOutSensorMeasure;
            else if (index == 6)
                address = (ushort)CheckItem.OAHumiOutSensorMeasure;
            else if (index == 7)
                address = (ushort)CheckItem.EATempOutSensorMeasure;
            else if (index == 8)
                address = (ushort)CheckItem.EAHumiOutSensorMeasure;
            else if (index == 9)
                address = (ushort)CheckItem.MIXTempOutSensorMeasure;
            else if (index == 10)
                address = (ushort)CheckItem.MIXHumiOutSensorMeasure;
            return address;
        }

        /// <summary>
        /// Two requests make one polling cycle; GetPollingData answers indexes 0 and 1 to match.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request: id, function 3, start address, register count and CRC.
        /// Index 0 asks for 100 registers from 200 (200-299), index 1 for 84 from 300 (300-383);
        /// any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc;
            byte[] temp;
            if (index == 0)
            {
                byte[] bufToSend = new byte[8];
                bufToSend[0] = id;
                bufToSend[1] = 3;
                ushort startAddress = 200;
                // BitConverter.GetBytes follows host byte order; taking temp[1] then temp[0] puts
                // the high byte first on a little-endian host, so 200 (0x00C8) goes out as 0x00,
                // 0xC8.
                temp = BitConverter.GetBytes(startAddress);
                bufToSend[2] = temp[1];
                bufToSend[3] = temp[0];

                ushort deviceNumber = 100;
                temp = BitConverter.GetBytes(deviceNumber);
                bufToSend[4] = temp[1];
                bufToSend[5] = temp[0];

                // The CRC covers the first six bytes and is stored in the last two in the same
                // temp[1], temp[0] order.
                crc = Util.CRC.GetCRC16(bufToSend, 6);
                temp = BitConverter.GetBytes(crc);
                bufToSend[6] = temp[1];
                bufToSend[7] = temp[0];

                return bufToSend;
            }
            else if (index == 1)
            {
                byte[] bufToSend = new byte[8];
                bufToSend[0] = id;
                bufToSend[1] = 3;
                ushort startAddress = 300;
                temp = BitConverter.GetBytes(startAddress);
                bufToSend[2] = temp[1];
                bufToSend[3] = temp[0];

                // 84 registers from 300 reach 383, which covers 382, the highest address
                // GetControllingString handles.
                ushort deviceNumber = 84;
                temp = BitConverter.GetBytes(deviceNumber);
                bufToSend[4] = temp[1];
                bufToSend[5] = temp[0];

                crc = Util.CRC.GetCRC16(bufToSend, 6);
                temp = BitConverter.GetBytes(crc);
                bufToSend[6] = temp[1];
                bufToSend[7] = temp[0];

                return bufToSend;
            }

            return null;
        }
        /// <summary>
        /// Accepts the replies in request order and returns true only once the second has been
        /// buffered. A reply is recognised by its length alone: 3 header bytes, 2 bytes per
        /// register and 2 CRC bytes, so 205 for the first and 173 for the second; any other length
        /// clears the buffer and returns false.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0) //첫번째 요청의 리턴
            {
                if (length == (3 + (2 * 100) + 2))
                {
                    // The first reply is buffered from offset 0 with length − 2 (203), which
                    // leaves out the two CRC bytes at its end.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == (3 + (2 * 84) + 2)) //두번째 요청의 리턴
                {
                    // The second reply is buffered from byte 3, after its id, function and
                    // byte-count bytes, so the header is kept only from the first reply.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 650 is the sum of the printed column widths: 100 each for temperature and humidity plus
        /// nine columns of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 650;
        }
        /// <summary>
        /// Prints one controller's page: a name row 30 high at y = 70, a heading row and a
        /// subheading row of 20 each, then PrintLogDataItem fills the columns from y = 140.
        /// leftOffset is advanced after each item by the width of its heading, so headings and
        /// values stay aligned only while both use the same widths.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            int top = topOffset;

            // true marks the two setting/measure items, which take 100 instead of 50.
            PrintLogDataItem(g, (ushort)CheckItem.TempSetValue, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)CheckItem.HumiditySetTemp, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)CheckItem.HumidityTempSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.SATempOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.RATempOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.OATempOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.OAHumiOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.EATempOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.EAHumiOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.MIXTempOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)CheckItem.MIXHumiOutSensorMeasure, logValues, leftOffset, topOffset, false, PageNo);
        }
        
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers get a view that is already
            // built.
            BaseDetailView detailView = new DV_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // The four label/text pairs line up with the four values UpdateUIForControllerItem
            // writes: temperature and humidity, then OA, EA and mix temperature.
            return new XControls.ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-℃ / -%",
                Res2Str("oa_temper"), "-℃",
                Res2Str("ea_temper"), "-℃",
                Res2Str("mix_temp"), "-℃",
                4);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Only the tile is reset here; the controller is not touched.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads signed 16-bit values at each CheckItem address and scales them by 0.1, so a raw
        /// -52 shows as "-5.2℃" and 235 as "23.5℃". Value 1 is always shown; values 2-4 are hidden
        /// when their 353-355 setting reads 0 with the high bit ignored. Running and warning are
        /// copied from the controller's stored flags, not decoded from this packet, and the tile is
        /// marked connected.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short signedValue;
            //----------------------------------------------------------------
            signedValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (int)CheckItem.TempTempSensorMeasure);
            item.Value1Current = string.Format("{0:F1}℃", (signedValue * 0.1d));
            signedValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (int)CheckItem.HumidityHumiSensorMeasure);
            // += appends humidity to the temperature text, giving for example "23.5℃ / 45.0%".
            item.Value1Current += string.Format(" / {0:F1}%", (signedValue * 0.1d));
            //----------------------------------------------------------------
            signedValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (int)CheckItem.OATempOutSensorMeasure);
            item.Value2Current = string.Format("{0:F1}℃", (signedValue * 0.1d));
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (int)CheckItem.OATempSensorWarning) == 0)
                item.IsShowValue2 = false;
            else item.IsShowValue2 = true;
            //----------------------------------------------------------------
            signedValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (int)CheckItem.EATempOutSensorMeasure);
            item.Value3Current = string.Format("{0:F1}℃", (signedValue * 0.1d));
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (int)CheckItem.EATempSensorWarning) == 0)
                item.IsShowValue3 = false;
            else item.IsShowValue3 = true;
            //----------------------------------------------------------------
            signedValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (int)CheckItem.MIXTempOutSensorMeasure);
            item.Value4Current = string.Format("{0:F1}℃", (signedValue * 0.1d));
            if (Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (int)CheckItem.MIXTempSensorWarning) == 0)
                item.IsShowValue4 = false;
            else item.IsShowValue4 = true;
            //----------------------------------------------------------------
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Hands the same panel, controller and packet to the floor-plan handler's singleton.
            FPP_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes a bit of register 244, the register CheckControllerIsRunning reads, through
            // XProtocolManager.ChangeBit, with the event label from Res2Str("run_handling") and
            // "Run"/"Stop" as the texts for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)CheckItem.RunControl, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
    }
}
