/*
 * Builds Modbus read requests for one HVAC DDC controller type, joins the two replies into one
 * buffer, and decodes run state, alarms and live values from it for the list item, floor plan and
 * detail view. In the joined buffer, register r sits at byte 3 + 2 × (r − 200), high byte first,
 * so register 213 takes bytes 29-30. Trend values are sampled into twelve controller slots,
 * summarized per period and then cleared. The same twelve tags drive the trend list, the Excel
 * export template, the daily sheet and the printed log. Written settings are turned into readable
 * log lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using XControls;
using System.IO.Ports;
using System.Windows;
using System.Windows.Media;
using OfficeOpenXml;
using Util;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared instance, from Instance(), serves every controller of this type. The class
    /// declares no per-controller fields, so all state arrives through the Controller, packet and
    /// log arguments or comes from BaseProcessProtocolData.
    /// </summary>
    public class PT_HVACDDC470C3H8HU3V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Setting registers named by GetControllingString and RunControl, at the registers
        /// DV_HVACDDC470C3H8HU3V101 writes with the same value lists: 244 run bit; 248-253 and 258
        /// the delays and the dehumidify stop temperature (0 = unused); 254-257 the high/low
        /// temperature and humidity alarms; 265-268 the cooling, alternation, heating and humidify
        /// step settings; 269 and 355-357 the used/unused settings; 327-330 the AO1-AO4 outputs;
        /// 341-343 the alternation modes; 351-354 the AI1-AI4 input types. The view writes no
        /// fifth used/unused register, so CNTL_INLET_TEMP_USE is 0, no register of this map.
        /// </summary>
        private enum ADDRESS_V123_HUM_V101
        {
            /// <summary>
            /// CheckControllerIsRunning reads bit 0 of byte 92 of the joined buffer. By 3 + 2 × 44
            /// = 91, byte 91 is the high byte of this register and byte 92 its low byte, so the run
            /// flag is read back from the register RunControl writes.
            /// </summary>
            ADDR_BIT_RUN = 244,
            /// <summary>
            /// GetControllingString prints these six and register 258 as "unused" when the written
            /// value is 0; any other value prints as the number followed by the item's unit.
            /// </summary>
            ADDR_HUMIDIFIER = 248, ADDR_PID_P = 249, ADDR_PID_I = 250, ADDR_PID_D = 251, ADDR_INTERLOCK_LEV = 252, ADDR_ALARM_SENSOR_ERROR = 253,
            /// <summary>
            /// These four alarm limits do not use 0 as their unused value: temperature limits use
            /// -20.1 and humidity limits use -0.1. A limit of exactly 0 therefore prints as a
            /// number.
            /// </summary>
            ADDR_HIGH_TEMP = 254, ADDR_LOW_TEMP = 255, ADDR_HIGH_HUMI = 256, ADDR_LOW_HUMI = 257, ADDR_SENSOR_COMPENSATION = 258,
            /// <summary>
            /// Each of these four modes has its own value table in GetControllingString. For
            /// example, 266 maps 0 to unused, 1 to cooling and every other value to heating, while
            /// 265 and 268 use different codes for their proportional modes.
            /// </summary>
            ADDR_DEHUMIDIFICATION_MODE = 265, ADDR_ROTATION_MODE = 266, ADDR_TEMPER_CONTROL_TYPE = 267, ADDR_HUMIDIFICATION_MODE = 268,
            ADDR_ALARM_HUMI_SENSOR_ERROR = 269,
            /// <summary>
            /// The four AO source registers share one table: codes 0-7 name a function or an air
            /// label, and anything else prints SA.
            /// </summary>
            ADDR_COMP_SELECT1 = 327, ADDR_COMP_SELECT2 = 328, ADDR_COMP_SELECT3 = 329, ADDR_COMP_SELECT4 = 330,
            /// <summary>
            /// These three registers have only two readings: 0 gives sequential switching and any
            /// other value gives integral shift.
            /// </summary>
            ADDR_COMP1_CTRL_MODE = 341, ADDR_COMP2_CTRL_MODE = 342, ADDR_COMP3_CTRL_MODE = 343,
            /// <summary>
            /// These four input types decode as 0 unused, 1 temperature sensor, and any other value
            /// pressure sensor.
            /// </summary>
            ADDR_LOW_WATER_ALARM_TYPE = 351, ADDR_LOW_PRESSURE_ALARM_TYPE = 352, ADDR_PRESSURE_CHECK_TYPE = 353, ADDR_INPUT_4_20_MALFUNCTION_CHECK_TYPE = 354,
            /// <summary>
            /// UpdateUIForControllerItem also reads these three in the live buffer and hides the
            /// second, third or fourth list value while the matching register is 0.
            /// </summary>
            ADDR_ALARM_LOW_WATER_ALARM = 355, ADDR_ALARM_LOW_PRESSURE_ALARM = 356, ADDR_ALARM_DISCHARGE_AIR_TEMP_SENSOR_ERROR = 357,
            /// <summary>
            /// Because this member equals 0, GetControllingString also formats a write to address 0
            /// as used/unused.
            /// </summary>
            ADDR_CNTL_INLET_TEMP_USE = 0,
        }

        /// <summary>
        /// Trend tag addresses: the registers TrendDataLogging samples into log slots 0-11
        /// (recent_data 13, 14, 20-23, 30-35).
        /// </summary>
        private enum ANALOG_DEVICE_ADDR_V123_HUM_V101
        {
            /// <summary>
            /// Slots 0 and 1 (tags 213 and 214) are the only trend tags summarized together with a
            /// setpoint. SummaryTrendData reads that setpoint from recent_data[59] and [60].
            /// </summary>
            PAR_ST_SI_AO01_SET = 213, PAR_ST_SI_AO02_SET = 214,
            PAR_ST_SI_AO05_AI1 = 220, PAR_ST_SI_AO06_AI2 = 221, PAR_ST_SI_AO07_AI3 = 222, PAR_ST_SI_AO08_AI4 = 223,
            /// <summary>
            /// Every list in this class shows the RA tags 232-233 under the ea_temper/ea_humi
            /// labels and the EA tags 234-235 under mix_temp/mix_humi. This covers the trend list,
            /// the export template, the daily sheet and the printed log.
            /// </summary>
            PAR_PREDDC_OA_TEMP = 230, PAR_PREDDC_OA_HUMI = 231, PAR_PREDDC_RA_TEMP = 232, PAR_PREDDC_RA_HUMI = 233,
            PAR_PREDDC_EA_TEMP = 234, PAR_PREDDC_EA_HUMI = 235,
        }

        /// <summary>
        /// Trend item indexes, in the order GetTrendDataItems lists them.
        /// </summary>
        private enum ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101
        {
            /// <summary>
            /// GetTrendDataItemAddress maps these indexes in order: 0 to 213, 1 to 214, 2-5 to
            /// 220-223 and 6-11 to 230-235. Inserting a member here shifts every later index and
            /// breaks that pairing.
            /// </summary>
            ID_VIEW_TEMPER = 0, ID_VIEW_HUMI, ID_VIEW_AI1, ID_VIEW_AI2, ID_VIEW_AI3, ID_VIEW_AI4,
            ID_VIEW_OA_TEMPER, ID_VIEW_OA_HUMI, ID_VIEW_EA_TEMPER, ID_VIEW_EA_HUMI, ID_VIEW_MIX_TEMPER, ID_VIEW_MIX_HUMI,
        }

        /// <summary>
        /// Keys of the alarm list, in the order CheckWarningData decodes them.
        /// </summary>
        private enum WARNING_IDX
        {
            /// <summary>
            /// These values double as the dictionary keys CheckWarningData adds. After the
            /// dictionary is cleared each alarm can appear at most once, and a caller can look an
            /// alarm up by its number.
            /// </summary>
            WARN_SA_FAN_START_FAIL_ALARM = 0, WARN_RA_FAN_START_FAIL_ALARM, WARN_PREPOSE_HEATING_ALARM,
            WARN_ANALOG_SENSOR_1_ERROR, WARN_ANALOG_SENSOR_2_ERROR, WARN_ANALOG_SENSOR_3_ERROR, WARN_ANALOG_SENSOR_4_ERROR,
            WARN_AI5_SENSOR_ERROR, WARN_AI6_SENSOR_ERROR, WARN_COMP1_ING_ALARM, WARN_COMP2_ING_ALARM, WARN_COMP3_ING_ALARM,
            WARN_COMP4_ING_ALARM, WARN_PREPOST_HEAT1_ING_ALARM, WARN_HUMIDIFIER_ALARM,
            WARN_WL_1CONTACT_SIG_ALARM, WARN_WL_2CONTACT_SIG_ALARM, WARN_LOW_WATER_LEVEL_ALARM, WARN_LOW_TEMP_ALARM,
            WARN_HIGH_TEMP_ALARM, WARN_LOW_HUMI_ALARM, WARN_HIGH_HUMI_ALARM, WARN_WATER_SUPPLY_ALARM,
            WARN_DP_ALARM, WARN_HDDC_SENSOR_1_ALARM, WARN_HDDC_SENSOR_2_ALARM, WARN_HDDC_SENSOR_3_ALARM,
            WARN_HDDC_SENSOR_4_ALARM, WARN_HDDC_SENSOR_5_ALARM, WARN_HDDC_SENSOR_6_ALARM,
        }

        /// <summary>
        /// Assigned once, inside the lock. Declaring it volatile lets the unlocked null check in
        /// Instance() see the fully built object another thread published.
        /// </summary>
        static volatile PT_HVACDDC470C3H8HU3V101 _instance = null;
        /// <summary>
        /// Used only to serialize creation of the instance; no other member locks on it.
        /// </summary>
        static object syncRoot = new Object();

        /// <summary>
        /// Uses double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops a thread that was waiting on the lock from creating a second instance
        /// after the first thread finished.
        /// </summary>
        public static PT_HVACDDC470C3H8HU3V101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470C3H8HU3V101();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a setting written to address, in the form "&lt;item&gt;
        /// &lt;changed&gt; : &lt;text&gt;". Where the number itself is shown, it is followed by
        /// itemUnit. Addresses with no case, such as the run bit 244, return an empty string, and
        /// controller is not read. Example: address 249 with value 30 and unit "s" gives
        /// "&lt;item&gt; &lt;changed&gt; : 30s".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty unless a case matches, so unmatched addresses return "" rather than
            // null.
            string sRet = string.Empty;

            // address is a UInt16 and is compared with enum members cast to int and with literal
            // register numbers for the plain numeric settings. Any register not listed produces no
            // text.
            switch(address)
            {
                case (int)ADDRESS_V123_HUM_V101.ADDR_HUMIDIFIER:
                case (int)ADDRESS_V123_HUM_V101.ADDR_PID_P:
                case (int)ADDRESS_V123_HUM_V101.ADDR_PID_I:
                case (int)ADDRESS_V123_HUM_V101.ADDR_PID_D:
                case (int)ADDRESS_V123_HUM_V101.ADDR_INTERLOCK_LEV:
                case (int)ADDRESS_V123_HUM_V101.ADDR_ALARM_SENSOR_ERROR:
                case (int)ADDRESS_V123_HUM_V101.ADDR_SENSOR_COMPENSATION:
                    // Value 0 means the setting is off, so the unused text replaces the number.
                    // For example, 15 with unit "s" prints "15s", while 0 prints the unused text
                    // with no unit.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case (int)ADDRESS_V123_HUM_V101.ADDR_LOW_TEMP:
                case (int)ADDRESS_V123_HUM_V101.ADDR_HIGH_TEMP:
                    // The unused marker here is -20.1 rather than 0, tested by exact double
                    // equality, so only a value equal to that double prints as unused. A limit of
                    // 0 prints as "0" with its unit.
                    if (value == (double)-20.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case (int)ADDRESS_V123_HUM_V101.ADDR_LOW_HUMI:
                case (int)ADDRESS_V123_HUM_V101.ADDR_HIGH_HUMI:
                    // The humidity limits use -0.1 as their unused marker, so a 0 % limit still
                    // prints as a number.
                    if (value == (double)-0.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // The plain numeric settings have no unused case. Every value, including 0, prints
                // as the number followed by itemUnit.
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
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 347:
                case 348:
                case 349:
                case 350:
                case 358:
                case 359:
                case 360:
                case 361:
                case 362:
                case 363:
                case 371:
                case 372:
                case 373:
                case 374:
                    // Example: value 26 with unit "℃" gives "<item> <changed> : 26℃"; value 0
                    // gives "0℃".
                    sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Humidification mode: 0 is unused, 4 is direct proportional and 5 is inverse
                // proportional. Any other value is a step count printed as the number followed by
                // the step text, so 2 prints "2" and then the step text.
                case (int)ADDRESS_V123_HUM_V101.ADDR_HUMIDIFICATION_MODE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else if (value == 4)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));

                    else if (value == 5)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));

                    break;
                // Alternation mode has three outcomes: 0 unused, 1 cooling, and every other value,
                // negatives included, heating.
                case (int)ADDRESS_V123_HUM_V101.ADDR_ROTATION_MODE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));

                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));

                    break;
                // Laid out like the humidification mode but with 9 and 10 as the proportional
                // codes. Here 4 and 5 print as step counts.
                case (int)ADDRESS_V123_HUM_V101.ADDR_DEHUMIDIFICATION_MODE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else if (value == 9)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));

                    else if (value == 10)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));

                    break;
                // Unlike the two modes above, the step branch prints only the step text without
                // the number, so values 1, 2 and 3 all read the same.
                case (int)ADDRESS_V123_HUM_V101.ADDR_TEMPER_CONTROL_TYPE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else if (value == 4)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));

                    else if (value == 5)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));

                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));

                    break;

                // Output source: 0-4 pick a localized function text and 5-7 give the fixed labels
                // OA, EA and RA. Any value outside 0-7, including 8 and negatives, prints SA.
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP_SELECT1:
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP_SELECT2:
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP_SELECT3:
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP_SELECT4:
                    // The tests run in order against exact values, so only a whole number from 0
                    // to 7 reaches a named branch.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));

                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));

                    else if (value == 2)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));

                    else if (value == 3)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));

                    else if (value == 4)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));

                    else if (value == 5)
                        sRet = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));

                    else if (value == 6)
                        sRet = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));

                    else if (value == 7)
                        sRet = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));

                    else
                        sRet = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));

                    break;

                // Only 0 reads as sequential switching; any other value reads as integral shift.
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP1_CTRL_MODE:
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP2_CTRL_MODE:
                case (int)ADDRESS_V123_HUM_V101.ADDR_COMP3_CTRL_MODE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));

                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));

                    break;

                // Input type: 0 is unused, 1 is temperature sensor, and any other value is
                // pressure sensor.
                case (int)ADDRESS_V123_HUM_V101.ADDR_LOW_WATER_ALARM_TYPE:
                case (int)ADDRESS_V123_HUM_V101.ADDR_LOW_PRESSURE_ALARM_TYPE:
                case (int)ADDRESS_V123_HUM_V101.ADDR_PRESSURE_CHECK_TYPE:
                case (int)ADDRESS_V123_HUM_V101.ADDR_INPUT_4_20_MALFUNCTION_CHECK_TYPE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_sensor"));

                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));

                    break;

                // On/off settings: 0 reads as unused and any nonzero value as used.
                case (int)ADDRESS_V123_HUM_V101.ADDR_ALARM_HUMI_SENSOR_ERROR:
                case (int)ADDRESS_V123_HUM_V101.ADDR_ALARM_LOW_WATER_ALARM:
                case (int)ADDRESS_V123_HUM_V101.ADDR_ALARM_LOW_PRESSURE_ALARM:
                case (int)ADDRESS_V123_HUM_V101.ADDR_ALARM_DISCHARGE_AIR_TEMP_SENSOR_ERROR:
                case (int)ADDRESS_V123_HUM_V101.ADDR_CNTL_INLET_TEMP_USE:
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));

                    else
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));

                    break;
            }

            // A caller gets "" for any address not handled above, including the run register.
            return sRet;
        }

        /// <summary>
        /// Decodes the alarm bytes 93-96 of data into items, keyed by WARNING_IDX with localized
        /// names, and returns how many alarms are set. A null items returns -1; data itself is not
        /// checked. In the joined-buffer layout, bytes 93-94 are register 245 and bytes 95-96
        /// register 246, and each register is read low byte first. Example: byte 94 = 0x21 adds the
        /// SA fan alarm (0x01) and the AI2 sensor alarm (0x20).
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns before touching data, so a null list never clears or fills anything.
            if (items == null)
                return -1;

            // Clearing first keeps keys from a previous call out of the result. Dictionary.Add
            // would throw on a duplicate key, and every key below is distinct.
            items.Clear();

            //warning
            UInt16 nAddress = 94;
            // Byte 94: bits 0x01-0x04 are the fan and heater 2 alarms and bits 0x10-0x80 the four
            // AI sensor alarms. Bit 0x08 maps to no alarm here.
            if ((data[nAddress] & 0x01) > 0)
                items.Add((int)WARNING_IDX.WARN_SA_FAN_START_FAIL_ALARM, Res2Str("sa_fan"));

            if ((data[nAddress] & 0x02) > 0)
                items.Add((int)WARNING_IDX.WARN_RA_FAN_START_FAIL_ALARM, Res2Str("ra_fan"));

            if ((data[nAddress] & 0x04) > 0)
                items.Add((int)WARNING_IDX.WARN_PREPOSE_HEATING_ALARM, Res2Str("heater2"));

            if ((data[nAddress] & 0x10) > 0)
                items.Add((int)WARNING_IDX.WARN_ANALOG_SENSOR_1_ERROR, Res2Str("ai1_sensor"));

            if ((data[nAddress] & 0x20) > 0)
                items.Add((int)WARNING_IDX.WARN_ANALOG_SENSOR_2_ERROR, Res2Str("ai2_sensor"));

            if ((data[nAddress] & 0x40) > 0)
                items.Add((int)WARNING_IDX.WARN_ANALOG_SENSOR_3_ERROR, Res2Str("ai3_sensor"));

            if ((data[nAddress] & 0x80) > 0)
                items.Add((int)WARNING_IDX.WARN_ANALOG_SENSOR_4_ERROR, Res2Str("ai4_sensor"));

            // All eight bits of byte 93 map to alarms: the temperature and humidity sensors, four
            // compressors, heater 1 and the humidifier.
            nAddress = 93;
            if ((data[nAddress] & 0x01) > 0)
                items.Add((int)WARNING_IDX.WARN_AI5_SENSOR_ERROR, Res2Str("temper_sensor_alarm"));

            if ((data[nAddress] & 0x02) > 0)
                items.Add((int)WARNING_IDX.WARN_AI6_SENSOR_ERROR, Res2Str("humi_sensor_alarm"));

            if ((data[nAddress] & 0x04) > 0)
                items.Add((int)WARNING_IDX.WARN_COMP1_ING_ALARM, Res2Str("comp1_alarm"));

            if ((data[nAddress] & 0x08) > 0)
                items.Add((int)WARNING_IDX.WARN_COMP2_ING_ALARM, Res2Str("comp2_alarm"));

            if ((data[nAddress] & 0x10) > 0)
                items.Add((int)WARNING_IDX.WARN_COMP3_ING_ALARM, Res2Str("comp3_alarm"));

            if ((data[nAddress] & 0x20) > 0)
                items.Add((int)WARNING_IDX.WARN_COMP4_ING_ALARM, Res2Str("comp4_alarm"));

            if ((data[nAddress] & 0x40) > 0)
                items.Add((int)WARNING_IDX.WARN_PREPOST_HEAT1_ING_ALARM, Res2Str("heater1"));

            if ((data[nAddress] & 0x80) > 0)
                items.Add((int)WARNING_IDX.WARN_HUMIDIFIER_ALARM, Res2Str("humidifier_alarm"));

            // All eight bits of byte 96 are used: two water level signals, low water level, the
            // low and high temperature and humidity alarms, and the water supply alarm.
            nAddress = 96;
            if ((data[nAddress] & 0x01) > 0)
                items.Add((int)WARNING_IDX.WARN_WL_1CONTACT_SIG_ALARM, Res2Str("wl"));

            if ((data[nAddress] & 0x02) > 0)
                items.Add((int)WARNING_IDX.WARN_WL_2CONTACT_SIG_ALARM, Res2Str("water_level_meter_check"));

            if ((data[nAddress] & 0x04) > 0)
                items.Add((int)WARNING_IDX.WARN_LOW_WATER_LEVEL_ALARM, Res2Str("low_water_level"));

            if ((data[nAddress] & 0x08) > 0)
                items.Add((int)WARNING_IDX.WARN_LOW_TEMP_ALARM, Res2Str("alarm_low_temper"));

            if ((data[nAddress] & 0x10) > 0)
                items.Add((int)WARNING_IDX.WARN_HIGH_TEMP_ALARM, Res2Str("alarm_high_temper"));

            if ((data[nAddress] & 0x20) > 0)
                items.Add((int)WARNING_IDX.WARN_LOW_HUMI_ALARM, Res2Str("low_humi_alarm"));

            if ((data[nAddress] & 0x40) > 0)
                items.Add((int)WARNING_IDX.WARN_HIGH_HUMI_ALARM, Res2Str("high_humi_alarm"));

            if ((data[nAddress] & 0x80) > 0)
                items.Add((int)WARNING_IDX.WARN_WATER_SUPPLY_ALARM, Res2Str("water_supply_alarm"));

            // Byte 95: bit 0x01 is dp_alarm, bit 0x02 is not decoded, and bits 0x04-0x80 are the
            // six extra sensors in OA, EA and mix order, temperature before humidity.
            nAddress = 95;
            if ((data[nAddress] & 0x01) > 0)
                items.Add((int)WARNING_IDX.WARN_DP_ALARM, Res2Str("dp_alarm"));

            if ((data[nAddress] & 0x04) > 0)
                items.Add((int)WARNING_IDX.WARN_HDDC_SENSOR_1_ALARM, Res2Str("oa_temper_sensor"));

            if ((data[nAddress] & 0x08) > 0)
                items.Add((int)WARNING_IDX.WARN_HDDC_SENSOR_2_ALARM, Res2Str("oa_humi_sensor"));

            if ((data[nAddress] & 0x10) > 0)
                items.Add((int)WARNING_IDX.WARN_HDDC_SENSOR_3_ALARM, Res2Str("ea_temper_sensor"));

            if ((data[nAddress] & 0x20) > 0)
                items.Add((int)WARNING_IDX.WARN_HDDC_SENSOR_4_ALARM, Res2Str("ea_humi_sensor"));

            if ((data[nAddress] & 0x40) > 0)
                items.Add((int)WARNING_IDX.WARN_HDDC_SENSOR_5_ALARM, Res2Str("mix_temp_sensor"));

            if ((data[nAddress] & 0x80) > 0)
                items.Add((int)WARNING_IDX.WARN_HDDC_SENSOR_6_ALARM, Res2Str("mix_humi_sensor"));

            // Equals the number of decoded bits that were set, and is 0 when none are.
            return items.Count();
        }

        /// <summary>
        /// Returns true only for bit 0 of byte 92. In the joined buffer that byte is the low byte
        /// of register 244, the register RunControl changes. The other seven bits of the byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Tests whole bytes, so any set bit in 93-96 counts as a warning, including bit 0x08
            // of byte 94 and bit 0x02 of byte 95, which CheckWarningData does not name. A
            // controller can therefore be in warning while CheckWarningData lists no alarm.
            if ((data[93] > 0) ||
                (data[94] > 0) ||
                (data[95] > 0) ||
                (data[96] > 0))
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per slot to controller.loggingDataForStatus, tracking max, min, sum and
        /// count. Raw values are tenths, so 235 becomes 23.5. The recent_data index for each slot
        /// is its trend tag address minus 200, e.g. 13 for 213. Slots 0 and 1 are always sampled;
        /// the others only while their gate value in recent_data[149-155] is above 0. The method is
        /// meant to run repeatedly between SummaryTrendData calls, which read and clear these
        /// slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Multiplying by 0.1 converts tenths to units. For example, a raw -52 becomes -5.2, so
            // negative readings keep their sign.
            double temp = (double)controller.recent_data[13] * 0.1;
            // The first sample after a clear seeds max, min and sum with itself, so values left
            // over from an earlier period are never compared. Example: samples 22.0 then 21.5
            // leave min 21.5, max 22.0, sum 43.5 and count 2.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                // Later samples only widen the range, and sum keeps growing for the average.
                if (temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temp;

                if (temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temp;

                controller.loggingDataForStatus[0].sum += temp;
            }
            // Incremented on every call, since the temperature slot has no gate.
            controller.loggingDataForStatus[0].count += 1;

            // Slot 1 repeats slot 0 for the humidity tag 214, read from recent_data[14].
            temp = (double)controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = temp;

                if (temp < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = temp;

                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count += 1;

            // AI1 is sampled only while recent_data[149] is positive. Otherwise its count returns
            // to 0, which hides the slot from SummaryTrendData and makes the next sample reseed
            // it.
            if (controller.recent_data[149] > 0)
            {
                temp = (double)controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = temp;
                    controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = temp;

                    if (temp < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = temp;

                    controller.loggingDataForStatus[2].sum += temp;
                }
                controller.loggingDataForStatus[2].count += 1;
            }
            else
            {
                // Only count is reset. The next first sample overwrites the stale max, min and
                // sum, so they cannot leak into a later period.
                controller.loggingDataForStatus[2].count = 0;
            }

            // AI2 follows the same gating with recent_data[150]; AI3 uses [151] and AI4 uses
            // [152].
            if (controller.recent_data[150] > 0)
            {
                temp = (double)controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = temp;
                    controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = temp;

                    if (temp < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = temp;

                    controller.loggingDataForStatus[3].sum += temp;
                }
                controller.loggingDataForStatus[3].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            if (controller.recent_data[151] > 0)
            {
                temp = (double)controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = temp;
                    controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = temp;

                    if (temp < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = temp;

                    controller.loggingDataForStatus[4].sum += temp;
                }
                controller.loggingDataForStatus[4].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[152] > 0)
            {
                temp = (double)controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = temp;
                    controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = temp;

                    if (temp < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = temp;

                    controller.loggingDataForStatus[5].sum += temp;
                }
                controller.loggingDataForStatus[5].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // Slots 6 and 7, the OA temperature and humidity, share the gate recent_data[153] and
            // start and stop together.
            if (controller.recent_data[153] > 0)
            {
                temp = (double)controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = temp;
                    controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = temp;

                    if (temp < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = temp;

                    controller.loggingDataForStatus[6].sum += temp;
                }
                controller.loggingDataForStatus[6].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            // Reads recent_data[31], the OA humidity tag 231, under the same gate as slot 6.
            if (controller.recent_data[153] > 0)
            {
                temp = (double)controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = temp;
                    controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = temp;

                    if (temp < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = temp;

                    controller.loggingDataForStatus[7].sum += temp;
                }
                controller.loggingDataForStatus[7].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // Slots 8 and 9, the RA pair read from recent_data[32] and [33], share the gate
            // recent_data[154].
            if (controller.recent_data[154] > 0)
            {
                temp = (double)controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = temp;
                    controller.loggingDataForStatus[8].min = temp;
                    controller.loggingDataForStatus[8].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[8].max)
                        controller.loggingDataForStatus[8].max = temp;

                    if (temp < controller.loggingDataForStatus[8].min)
                        controller.loggingDataForStatus[8].min = temp;

                    controller.loggingDataForStatus[8].sum += temp;
                }
                controller.loggingDataForStatus[8].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[154] > 0)
            {
                temp = (double)controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = temp;
                    controller.loggingDataForStatus[9].min = temp;
                    controller.loggingDataForStatus[9].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[9].max)
                        controller.loggingDataForStatus[9].max = temp;

                    if (temp < controller.loggingDataForStatus[9].min)
                        controller.loggingDataForStatus[9].min = temp;

                    controller.loggingDataForStatus[9].sum += temp;
                }
                controller.loggingDataForStatus[9].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            // Slots 10 and 11, the EA pair read from recent_data[34] and [35], share the gate
            // recent_data[155].
            if (controller.recent_data[155] > 0)
            {
                temp = (double)controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = temp;
                    controller.loggingDataForStatus[10].min = temp;
                    controller.loggingDataForStatus[10].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[10].max)
                        controller.loggingDataForStatus[10].max = temp;

                    if (temp < controller.loggingDataForStatus[10].min)
                        controller.loggingDataForStatus[10].min = temp;

                    controller.loggingDataForStatus[10].sum += temp;
                }
                controller.loggingDataForStatus[10].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            if (controller.recent_data[155] > 0)
            {
                temp = (double)controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = temp;
                    controller.loggingDataForStatus[11].min = temp;
                    controller.loggingDataForStatus[11].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[11].max)
                        controller.loggingDataForStatus[11].max = temp;

                    if (temp < controller.loggingDataForStatus[11].min)
                        controller.loggingDataForStatus[11].min = temp;

                    controller.loggingDataForStatus[11].sum += temp;
                }
                controller.loggingDataForStatus[11].count += 1;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Turns each slot that has samples into a trend item of max, average and min, each rounded
        /// to one decimal and tagged with the slot's address. Slots with count 0 are skipped.
        /// Example: a sum of 70.5 over 3 samples gives an average of 23.5. At the end it clears the
        /// controller's logging buffer and restarts the period time, so each call covers the
        /// samples taken since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These three are reused for every slot; temp holds the rounded maximum.
            double temp = 0;
            double min = 0;
            double avg = 0;

            // Filled only with slots that had samples, so a period with every gate closed and no
            // samples returns an item with no entries.
            TrendLogItems currTrendDataItem = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                temp = controller.loggingDataForStatus[0].max;
                // Math.Round(x, 1) rounds midpoints to even by default, so 23.25 becomes 23.2, not
                // 23.3.
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);

                // count is above 0 in this branch, so the division never divides by zero.
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Slots 0 and 1 also pass the current setpoint, recent_data[59] or [60] in tenths,
                // with true. All other slots use the four-argument overload, which has no
                // setpoint.
                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET, temp, avg, min, (double)controller.recent_data[59] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                temp = controller.loggingDataForStatus[1].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET, temp, avg, min, (double)controller.recent_data[60] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                temp = controller.loggingDataForStatus[2].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                // The AI and air tags carry no setpoint; only their max, average and min are
                // stored.
                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO05_AI1, temp, avg, min);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                temp = controller.loggingDataForStatus[3].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO06_AI2, temp, avg, min);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                temp = controller.loggingDataForStatus[4].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO07_AI3, temp, avg, min);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                temp = controller.loggingDataForStatus[5].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO08_AI4, temp, avg, min);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                temp = controller.loggingDataForStatus[6].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_TEMP, temp, avg, min);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                temp = controller.loggingDataForStatus[7].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_HUMI, temp, avg, min);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                temp = controller.loggingDataForStatus[8].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);

                // Slot 8 is stored under the RA temperature tag 232, which matches
                // recent_data[32], the value sampled into it.
                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_TEMP, temp, avg, min);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                temp = controller.loggingDataForStatus[9].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[9].sum / (double)controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_HUMI, temp, avg, min);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                temp = controller.loggingDataForStatus[10].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[10].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[10].sum / (double)controller.loggingDataForStatus[10].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_TEMP, temp, avg, min);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                temp = controller.loggingDataForStatus[11].max;
                temp = Math.Round(temp, 1);

                min = controller.loggingDataForStatus[11].min;
                min = Math.Round(min, 1);

                avg = (double)controller.loggingDataForStatus[11].sum / (double)controller.loggingDataForStatus[11].count;
                avg = Math.Round(avg, 1);

                currTrendDataItem.AddTrendItem((int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_HUMI, temp, avg, min);
            }

            // This runs only after all twelve slots have been read, because clearing first would
            // drop this period's samples. first_data_logging_time marks the start of the next
            // period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return currTrendDataItem;
        }

        /// <summary>
        /// Writes this controller's block of the daily sheet: the fixed layout first, then the
        /// logged values into it. On success it moves datum 14 on, so the next controller's block
        /// starts directly after this one. datum is a column number, because the EPPlus GetAddress
        /// calls below take the row before the column.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout must come before the values, since the label merges and borders frame
                // the cells the values fill.
                ExcelBaseLayoutForHVACDDC470V123Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470V123Daily(worksheet, datum, log);
                // The 14 columns are datum to datum+13: two each for temperature and humidity, and
                // one each for the ten other tags.
                datum += 14;

            }
            catch
            {
                // Any exception in either step, such as a log array shorter than
                // DAILY_REPORT_TOTAL_RECORD_COUNT, returns false. datum is then left unchanged,
                // but cells already written stay on the sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend export columns for this controller. Temperature and humidity each
        /// get a setting column (true) and a measure column (false) over the same tag. The ten
        /// other tags get one column each, 10 wide. Item order and labels match GetTrendDataItems,
        /// including ea_temper/ea_humi on the RA tags and mix_temp/mix_humi on the EA tags.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(
                controllerName,
                new Common.ExcelDraw.ExcelTrenditems[] {
                     new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),                   //항목 이름 (Header에 기록됨)
                             new Common.ExcelDraw.ExcelTrenditem[]{
                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET, true),
                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET, false)
                             }
                    ),
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),                      //항목 이름 (Header에 기록됨)
                             new Common.ExcelDraw.ExcelTrenditem[]{
                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET, true),
                                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET, false)
                             }
                    ),
                    new Common.ExcelDraw.ExcelTrenditems("AI1",                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO05_AI1
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems("AI2",                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO06_AI2
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems("AI3",                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO07_AI3
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems("AI4",                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO08_AI4
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"),                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_TEMP
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"),                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_HUMI
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"),                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_TEMP
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"),                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_HUMI
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"),                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_TEMP
                    )
                    { horizontalWidth = 10 },
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"),                      //항목 이름 (Header에 기록됨)
                             (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_HUMI
                    )
                    { horizontalWidth = 10 },
                }
            );

            // A new group is built on each call, headed by the controller's name.
            return group;
        }

        /// <summary>
        /// Draws one controller's block in columns datum to datum+13: the name merged across row 4,
        /// item labels in row 5, and setting/measure headings in row 6. It then adds borders down
        /// to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, one row per record from row 7. Every
        /// ExcelCellBase.GetAddress call takes the row first, so the local named row holds a column
        /// number in most steps. A null worksheet draws nothing.
        /// </summary>
        private void ExcelBaseLayoutForHVACDDC470V123Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // row here is datum+13, the block's last column, so the name is merged across row 4
            // from column datum to that column.
            row = datum + 13;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // From here row is a running column index that steps along the labels.
            row = datum;

            //온도 지정/측정 머리
            row += 1;
            // Temperature label: row 5, merged over columns datum and datum+1, above its setting
            // and measure columns.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            //습도 지정/측정
            row += 1;
            // Arguments are evaluated left to right, so the label spans columns datum+2 and
            // datum+3, and the pre-increment leaves row at datum+3 for the next item.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            //AI1
            row += 1;
            // Items with a single value merge rows 5-6 within one column, since they have no
            // setting/measure split. AI1 sits in column datum+4, and each later item moves one
            // column right.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI1");

            //AI2
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI2");

            //AI3
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI3");

            //AI4
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "AI4");

            //OA 온도
            row += 1;
            // The six air labels all use cell color 11, while each of the four AI labels uses its
            // own color.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            //OA 습도
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            //EA 온도
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            //EA 습도
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            //혼합 온도
            row += 1;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            //혼합 습도
            row += 1;
            // The mix humidity label lands in column datum+13, the block's last column.
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));


            //------------------------------------
            // setting/measure
            //------------------------------------
            row = datum;
            // Row 6 holds the headings for the two split items: setting, measure, setting, measure
            // in columns datum to datum+3.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // row is a column number here, so this sets that heading column's width; the four
            // split columns are each 6.63 wide.
            ws.Column(row).Width = 6.63;

            // The pre-increment moves to the next column before writing, so the four headings fill
            // datum to datum+3 in order.
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 13;
            // Outer box from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the last record
            // row, across all 14 columns of the block.
            SetBorderAround(ws,
                    ExcelCellBase.GetAddress(4, datum),
                    ExcelCellBase.GetAddress(4, row),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                    ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                    ExcelBorderStyle.Thin);


            row = datum + 13;
            // Thin lines above and below label row 5 across the whole block.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //------------------------------------
            // 항목 테두리
            //------------------------------------
            row = datum;
            row += 13;
            // A thin line under heading row 6 separates the headings from the record rows.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 1;
            // A dotted line on the left of column datum+1, from row 6 to the last record row,
            // splits the temperature setting from its measure.
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            //습도
            row = datum + 2;
            // Thin lines on both sides of columns datum+2 and datum+3, from row 5 down, box the
            // humidity pair. The pre-increment leaves row at datum+3.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Lining both sides of every second column (datum+5, +7, +9, +11) draws a vertical
            // line between every pair of single columns without touching each column.
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            row += 2;
            // Column datum+13 gets only its left line; the outer box supplies its right edge.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 13;
            // Dotted lines go under record rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last
            // record row is left for the outer box to close.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the block drawn by the layout method: record j goes to sheet row 7 + j. Setpoints
        /// come from LogValue.guide and measured values from LogValue.avg. Entries whose bSet is
        /// false are left blank, and a tag missing from the log leaves its column empty. A null
        /// worksheet or log writes nothing.
        /// </summary>
        private void ExcelPrintDataForHVACDDC470V123Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int index;
            string address = string.Empty;
            // index is the measure column and starts at datum+1, next to the temperature setting
            // column datum.
            index = datum;
            ++index;

            {
                LogValue[] logData;
                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET))
                {
                    logData = null;
                    // A found array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
                    // shorter one throws in the loop below, and ExcelPrintData turns that into
                    // false.
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, datum);
                                // The setpoint goes in column datum and the average in column
                                // index, both in the same record row.
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].guide);

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }

                // datum is a by-value copy, so moving it two columns does not affect the caller.
                // Humidity then uses datum+2 for its setpoint and datum+3 for its average.
                datum += 2;
                index = datum + 1;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].guide);

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                // From here each tag has one column, and index moves one right per tag, from AI1
                // at datum+4 to the EA humidity tag at datum+13.
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO05_AI1))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO05_AI1, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                // Single-value tags write only the average; their guide values are
                                // not placed on the sheet.
                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO06_AI2))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO06_AI2, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO07_AI3))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO07_AI3, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO08_AI4))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO08_AI4, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_TEMP))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_TEMP, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_HUMI))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_HUMI, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                // The RA temperature tag fills column datum+10, which the layout heads ea_temper.
                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_TEMP))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_TEMP, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_HUMI))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_HUMI, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_TEMP))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_TEMP, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
                ++index;

                if (logValues.ContainsKey((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_HUMI))
                {
                    logData = null;
                    if (logValues.TryGetValue((ushort)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_HUMI, out logData))
                    {
                        if (logData != null)
                        {
                            for (int j = 0; j < DAILY_REPORT_TOTAL_RECORD_COUNT; j++)
                            {
                                if (logData[j].bSet == false)
                                    continue;

                                address = ExcelCellBase.GetAddress(j + 7, index);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logData[j].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the twelve localized trend names in slot order and returns 12; a null
        /// list returns -1. Each name's position is the index GetTrendDataItemAddress expects, so
        /// the two lists must change together.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the positions always start at 0, whatever the caller passed in.
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI1");
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");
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
            // Stays 0xFFFF for any index outside 0-11, a value that is not one of the tag
            // addresses.
            UInt16 address = 0xFFFF;

            // Index order follows ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101. For example, index 8
            // (ea_temper) returns 232, the RA temperature tag.
            if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_TEMPER)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_HUMI)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_AI1)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO05_AI1;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_AI2)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO06_AI2;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_AI3)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO07_AI3;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_AI4)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO08_AI4;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_OA_TEMPER)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_TEMP;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_OA_HUMI)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_HUMI;
            
            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_EA_TEMPER)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_TEMP;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_EA_HUMI)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_HUMI;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_MIX_TEMPER)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_TEMP;

            else if (index == (int)ID_PAR_ST_SI_AO_TRENDITEM_V123_HUM_V101.ID_VIEW_MIX_HUMI)
                address = (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_HUMI;

            return address;
        }

        /// <summary>
        /// Number of request frames GetPollingData builds, for indexes 0 and 1; CheckRecvData
        /// expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus RTU read-holding-registers request, function 0x03, for slave id. Index 0
        /// reads 100 registers from 200 (200-299), and index 1 reads 75 registers from 300
        /// (300-374); any other index returns null. Each 8-byte frame holds id, 0x03, the start
        /// address, the count and the CRC. Example for id 1 and index 0: 01 03 00 C8 00 64,
        /// followed by the CRC.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] addrBytes = null;

            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;

                addr = 200;
                // On a little-endian host BitConverter puts the low byte at [0], so writing [1]
                // first sends 200 as 00 C8, high byte first, as Modbus requires.
                addrBytes = BitConverter.GetBytes(addr);
                data[2] = addrBytes[1];
                data[3] = addrBytes[0];

                // 100 registers make a reply of 3 header bytes + 200 data bytes + 2 CRC bytes =
                // 205, the 199 + 6 length CheckRecvData expects.
                addr = 100;
                addrBytes = BitConverter.GetBytes(addr);
                data[4] = addrBytes[1];
                data[5] = addrBytes[0];

                // The CRC covers the first six bytes, and its two bytes are written in the same
                // [1], [0] order as the address and count.
                addr = CRC.GetCRC16(data, 6);
                addrBytes = BitConverter.GetBytes(addr);
                data[6] = addrBytes[1];
                data[7] = addrBytes[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;

                // 300 = 0x012C and 75 = 0x004B. The reply is 3 + 150 + 2 = 155 bytes, the 149 + 6
                // length CheckRecvData waits for.
                addr = 300;
                addrBytes = BitConverter.GetBytes(addr);
                data[2] = addrBytes[1];
                data[3] = addrBytes[0];

                addr = 75;
                addrBytes = BitConverter.GetBytes(addr);
                data[4] = addrBytes[1];
                data[5] = addrBytes[0];

                addr = CRC.GetCRC16(data, 6);
                addrBytes = BitConverter.GetBytes(addr);
                data[6] = addrBytes[1];
                data[7] = addrBytes[0];

                return data;
            }
            else
                return null;
        }

        /// <summary>
        /// Joins the two replies into the controller's buffer and returns true only when the second
        /// reply has been added. A reply of the wrong length for the part expected clears the
        /// buffer, so the pair starts again from the first request.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // First part: keeps the 3-byte header and 200 data bytes and drops the 2-byte CRC,
                // 203 bytes in all, so register 200 begins at byte 3.
                if (length == (199 + 6))
                    controller.BufferingData(packet, 0, length - 2);

                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Second part: skips its own header and appends from byte 3 to the end of the
                // frame, 152 bytes. Register 300 therefore lands at byte 203 = 3 + 2 × 100, and
                // the layout continues without a gap.
                if (length == (149 + 6))
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // false covers both a first part that was kept and any reply that was rejected.
            return false;
        }

        /// <summary>
        /// 700 = 100 + 100 for the two split items plus 10 × 50 for the other tags, the column
        /// widths PrintLogData uses.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws one controller's section of the log page with GDI+: the name across the page width
        /// at y 70, a 20-high row of item labels, a 20-high row of setting/measure headings, and
        /// then each tag's values through PrintLogDataItem, left to right. Temperature and humidity
        /// take 100 units and pass true for two columns; the other ten tags take 50 units and pass
        /// false.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int upperOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, upperOffset, pageWidth, 30, mSFAlignmentCenter);
            // The name row is 30 high, so labels start at y 100 and headings at y 120.
            upperOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, upperOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, upperOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, upperOffset, 50, 20, mSFAlignmentCenter);
            // The heading row places setting/measure pairs under the two 100-wide labels and
            // measure alone under each 50-wide label.
            upperOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, upperOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, upperOffset, 50, 20, mSFAlignmentCenter);

            // Values start at y 140, below both header rows.
            upperOffset += 20;
            int item_upperOffset = upperOffset;
            // leftOffset advances by the width just drawn, so each value column lines up with its
            // header. The last tag starts at the original offset + 650.
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO01_SET, logValues, leftOffset, upperOffset, true, PageNo); leftOffset += 100;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO02_SET, logValues, leftOffset, upperOffset, true, PageNo); leftOffset += 100;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO05_AI1, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO06_AI2, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO07_AI3, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_ST_SI_AO08_AI4, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_TEMP, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_OA_HUMI, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_TEMP, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_RA_HUMI, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_TEMP, logValues, leftOffset, upperOffset, false, PageNo); leftOffset += 50;
            PrintLogDataItem(g, (int)ANALOG_DEVICE_ADDR_V123_HUM_V101.PAR_PREDDC_EA_HUMI, logValues, leftOffset, upperOffset, false, PageNo);
        }

        /// <summary>
        /// Each call builds a new detail view and runs InitializeUI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_HVACDDC470C3H8HU3V101(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }


        /// <summary>
        /// The "-0℃" texts are the initial values shown until UpdateUIForControllerItem fills in
        /// readings. The three labelled values correspond to tags 230, 232 and 234, which that
        /// method reads.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                        Res2Str("temper_humi2"), "-0℃ / -0%",
                                        Res2Str("oa_temper"), "-0℃",
                                        Res2Str("ea_temper"), "-0℃",
                                        Res2Str("mix_temp"), "-0℃",
                                        4, false, false, false);
        }

        /// <summary>
        /// Used in place of the update when the controller gives no reply; the item resets its own
        /// display.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads signed 16-bit register values from the joined buffer, where register r is at bytes
        /// 3 + 2 × (r − 200) high byte first, and shows them in tenths. Value 1 combines the
        /// temperature at 213 with the humidity at 214. Values 2-4 are the temperatures at 230, 232
        /// and 234, each shown only while the value CalAddress returns for 355, 356 or 357 is
        /// nonzero.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buffer = new byte[2];

            // The bytes are swapped into buffer so the little-endian ToInt16 reads the big-endian
            // register. For example, 0x00 0xEB gives 235, shown as "23.5℃", and 0xFF 0x9C gives
            // -100, shown as "-10.0℃".
            buffer[0] = packet[30];
            buffer[1] = packet[29];
            Int16 value = BitConverter.ToInt16(buffer, 0);
            item.Value1Current = string.Format("{0:F1}℃", (value * 0.1));

            buffer[0] = packet[32];
            buffer[1] = packet[31];
            value = BitConverter.ToInt16(buffer, 0);
            item.Value1Current += string.Format(" / {0:F1}%", (value * 0.1));


            // Bytes 63-64 hold register 230, the OA temperature tag.
            buffer[0] = packet[64];
            buffer[1] = packet[63];
            value = BitConverter.ToInt16(buffer, 0);
            item.Value2Current = string.Format("{0:F1}℃", (value * 0.1));

            // Register 355 is one of the used/unused settings; when it is 0, value 2 is hidden but
            // still formatted.
            if (CalAddress.mGetConverterAddrToUInt16(packet, 355) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;


            // Bytes 67-68 hold register 232, the RA temperature tag, shown under the ea_temper
            // label.
            buffer[0] = packet[68];
            buffer[1] = packet[67];
            value = BitConverter.ToInt16(buffer, 0);
            item.Value3Current = string.Format("{0:F1}℃", (value * 0.1));

            if (CalAddress.mGetConverterAddrToUInt16(packet, 356) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;


            // Bytes 71-72 hold register 234, the EA temperature tag, shown under the mix_temp
            // label.
            buffer[0] = packet[72];
            buffer[1] = packet[71];
            value = BitConverter.ToInt16(buffer, 0);
            item.Value4Current = string.Format("{0:F1}℃", (value * 0.1));

            if (CalAddress.mGetConverterAddrToUInt16(packet, 357) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning come from the controller object, not from this packet. Receiving
            // a packet here marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan drawing is handed to the FPP_HVDDC470V110001 singleton with the same
        /// controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Changes register 244 through XProtocolManager and logs it under the run_handling text,
        /// with "Run" or "Stop" chosen by bRun. CheckControllerIsRunning reads this register back
        /// from the next poll.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (UInt16)ADDRESS_V123_HUM_V101.ADDR_BIT_RUN, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
