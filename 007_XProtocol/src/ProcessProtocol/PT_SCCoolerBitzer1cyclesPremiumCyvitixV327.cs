/*
 * Handles one refrigeration controller type. It builds two Modbus function-0x03 read requests that
 * together cover registers 0x00C8 to 0x018F, passes their replies to the controller's buffer, and
 * reads the buffered values for alarms, run state, setting-change messages, list items and the
 * floor-plan panel. TrendDataLogging adds one sample per call for seven measurements into
 * controller.loggingDataForStatus, and SummaryTrendData turns those slots into trend items keyed
 * 0x00d9 to 0x00e2 and then clears the buffer. The Excel daily sheet, the printed log and the
 * trend selector lists all use those same seven trend addresses, so slot order and addresses must
 * stay aligned across every method. Commands go out through XProtocolManager: a run/stop bit write
 * at 0x00F4 and a clock write starting at 0x00C8.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol;
using Common;



namespace XProtocol.ProcessProtocol
{
    #region Warning AddressMap
    //Warning_1
    //0,Air_Blow_Alarm
    //1,Alarm_Comp
    //2,Lp_Input_Alarm
    //3,Hp_Input_Alarm
    //4,Int_Alarm
    //5,oil_flow_alarm
    //6,oil_level_alarm
    //7,oil_dp_alarm
    //Warning_2
    //8,alarm_rp
    //9,CF1_Alarm
    //10,CF2_Alarm
    //11,CF3_Alarm
    //12,CF4_Alarm
    //13,Lp_Unstable_Alarm
    //14,Hp_Alarm
    //15,Dp_Alarm
    //Warning_3 
    //16,lp_Sensor_Alarm
    //17,hp_Sensor_Alarm
    //18,op_Sensor_Alarm
    //19,discharge_sensor_alarm
    //20,control_sensor_alarm
    //21,oil_sensor_alarm
    //22,mp_sensor_alarm / Lp_Outdoor_Sensor
    //23,Hp_Outdoor_Sensor
    //Warning_4
    //24,Discharge_High_Temp_Alarm
    //25,Oil_Fan_Alarm
    //26,Alarm_Low_Temper
    //27,Alarm_High_Temper
    //28,mp_alarm
    //29,water_flow_alarm
    //30,Supercooling_Alarm
    //31,MPV

    #endregion
    class PT_SCCoolerBitzer1cyclesPremiumCyvitixV327 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singeton
        /// <summary>
        /// Single shared instance, created lazily by Instance(). It is volatile so that a thread
        /// that skips the lock still sees a fully constructed object once another thread has
        /// published it.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclesPremiumCyvitixV327 _instance = null;
        /// <summary>
        /// Lock object used only inside Instance() to guard the creation of _instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// The constructor is public, so callers can create separate objects besides the shared one
        /// that Instance() returns. This class declares no instance fields, only the two static
        /// ones above.
        /// </summary>
        public PT_SCCoolerBitzer1cyclesPremiumCyvitixV327() { }

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock on every call. The
        /// inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumCyvitixV327 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer1cyclesPremiumCyvitixV327();
                }
            }
            return _instance;
        }
        #endregion
        #region OverrideIProcessProtocolData
        /// <summary>
        /// [0x00F8] ~ [0x018F]
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the log text for a setting change at the given register address, in the form
            // "<itemName> <changed> : <shown value>". The shown value is the raw number with
            // itemUnit, a localized word for a coded option, or a fixed label. An address not
            // listed below, or a coded value outside the options listed for its address, leaves
            // strData empty, so callers get an empty string rather than an exception.
            string strData = string.Empty;
            switch (address)
            {
                // Numeric settings where 0 means the feature is switched off. A value of 0 prints
                // the localized "unused" text; any other value prints the number followed by
                // itemUnit. Example: value 3.5 with unit "bar" gives "... : 3.5bar".
                case 0x00F8:
                case 0x00F9:
                case 0x00FA:
                case 0x00FB:
                case 0x00FC:
                case 0x00FD:
                case 0x0109:
                case 0x0112:
                case 0x0114:
                case 0x0115:
                case 0x0116:
                case 0x0117:
                case 0x0118:
                case 0x0119:
                case 0x011A:
                case 0x0121:
                case 0x0122:
                case 0x0123:
                case 0x0124:
                case 0x0125:
                case 0x0126:
                case 0x0127:
                case 0x0128:
                case 0x0129:
                case 0x012A:
                case 0x012B:
                case 0x012C:
                case 0x012D:
                case 0x012E:
                case 0x012F:
                case 0x0130:
                case 0x0131:
                case 0x0132:
                case 0x0134:
                case 0x0161:
                case 0x0162:
                case 0x0163:
                    // The number is formatted with the default double formatting, so a value such
                    // as 12 prints as "12", not "12.0".
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These two settings use -50.1 instead of 0 as the "unused" marker, so a real 0
                // here is printed as a number. The test is an exact double equality, so it matches
                // only when the caller passes exactly -50.1.
                case 0x0136:
                case 0x0137:
                    if (value == -50.1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Plain numeric settings with no marker value. The value is always printed with
                // its unit, including 0 and negative numbers.
                case 0x00FF:
                case 0x0100:
                case 0x0101:
                case 0x0102:
                case 0x0103:
                case 0x0104:
                case 0x0105:
                case 0x0106:
                case 0x010B:
                case 0x010C:
                case 0x011C:
                case 0x011D:
                case 0x011E:
                case 0x0133:
                case 0x0135:
                case 0x0140:
                case 0x0141:
                case 0x0142:
                case 0x0143:
                case 0x0144:
                case 0x0145:
                case 0x0146:
                case 0x0147:
                case 0x014A:
                case 0x014B:
                case 0x014C:
                case 0x014D:
                case 0x014E:
                case 0x014F:
                case 0x0150:
                case 0x0151:
                case 0x0152:
                case 0x0153:
                case 0x0154:
                case 0x0155:
                case 0x0156:
                case 0x0157:
                case 0x0158:
                case 0x0159:
                case 0x015A:
                case 0x015B:
                case 0x015C:
                case 0x015D:
                case 0x015E:
                case 0x015F:
                case 0x0160:
                case 0x0164:
                case 0x0165:
                case 0x0166:
                case 0x0167:
                case 0x017E:
                case 0x017F:
                case 0x0180:
                case 0x0181:
                case 0x0182:
                case 0x0186:
                case 0x0187:
                case 0x018A:
                case 0x018B:
                case 0x018E:
                    strData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Coded choice: 0 maps to pressure, 1 to temperature, 2 to both. Any other value
                // leaves the string empty.
                case 0x0107:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == (double)2)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;

                // Coded choice: 0 shows the "manual" text and 1 shows "auto".
                case 0x0108:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // Coded choice: 0 shows "sequencial" and 1 shows "runtime".
                case 0x010A:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;

                // Both addresses share the same two options: 0 is "pressure_sensor" and 1 is
                // "record".
                case 0x010D:
                case 0x010E:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;

                // Coded choice: 0 shows "unit_cooler" and 1 shows "chiller".
                case 0x010F:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                            
                // Values 0 to 2 print fixed labels that are written directly into the format
                // string and are not localized. Only value 3 goes through Res2Str.
                case 0x0110:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    else if (value == (double)2)
                        strData = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == (double)3)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;

                // Coded choice: 0 shows "yd_type" and 1 shows "pw_type".
                case 0x0111:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;

                case 0x0113:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;

                // Coded choice: 0 is unused, 1 is time-based, 2 is temperature-based.
                case 0x011B:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == (double)2)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;

                // On/off flags: 0 shows "unused" and 1 shows "used". Anything else yields an empty
                // string.
                case 0x0138:
                case 0x0139:
                case 0x013A:
                case 0x013B:
                case 0x013C:
                case 0x013D:
                case 0x013F:
                case 0x0188:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Coded choice: 0 prints the fixed label "LP" and 1 prints "MP".
                case 0x013E:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;

                // Four coded modes, 0 to 3: unused, heater, natural and hotgas.
                case 0x0148:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == (double)2)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == (double)3)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                // Four coded modes, 0 to 3: cycle, input, cycle count and compressor run time.
                case 0x0149:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == (double)2)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == (double)3)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                // Coded choice: 0 is control temperature, 1 is the fixed label "LP", 2 is "HP".
                case 0x0176:
                case 0x0177:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == (double)2)
                        strData = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;

                // Coded choice: 0 prints the fixed label "OFS" and 1 prints "MPV".
                case 0x018C:
                    if (value == (double)0)
                        strData = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == (double)1)
                        strData = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;

                // Negative codes pick preset percentages before the numeric case is reached. -2 is
                // 100%. -1 is 66% when recent_data[0x0048] equals 3 and 75% otherwise. 0 is
                // unused. Any other value prints as a number with its unit.
                case 0x00FE:
                    if (value == (double)-2)
                        strData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    else if (value == (double)-1)
                    {
                        // recent_data holds the controller's last buffered data, so the label
                        // depends on what was polled before this change was logged. The same test
                        // at 0x0189 chooses between third-based and quarter-based steps.
                        if(controller.recent_data[0x0048] == 3)
                            strData = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else
                            strData = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                    }
                    else if (value == (double)0)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Step codes 0 to 3 become percentages, and the scale depends on
                // recent_data[0x0048]. When it equals 3 the steps are 33/66/100%; otherwise they
                // are 50/75/100%. Example: value 2 gives 66% in the first case and 75% in the
                // second. Code 0 is unused in both cases.
                case 0x0189:
                    if (controller.recent_data[0x0048] == 3)
                    {
                        if (value == (double)0)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == (double)1)
                            strData = string.Format("{0} {1} : 33%", itemName, Res2Str("changed"));
                        else if (value == (double)2)
                            strData = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else if (value == (double)3)
                            strData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        // Quarter-based steps. A value outside 0 to 3 leaves the string empty in
                        // both branches.
                        if (value == (double)0)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == (double)1)
                            strData = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == (double)2)
                            strData = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == (double)3)
                            strData = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    break;

                // -0.1 is the "unused" marker for this address. The exact double comparison
                // matches only when the caller's value is exactly -0.1; every other value, 0
                // included, prints as a number.
                case 0x018D:
                    if (value == (double)-0.1)
                        strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strData = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // recent_data[0x003F] decides what option 1 and option 2 mean. When it equals 1
                // the options are time, temperature and time with temperature; otherwise they are
                // time, pressure and time with pressure. Unlike the other coded cases, a value
                // outside 0 to 2 prints "unknown" instead of leaving the string empty.
                case 0x018F:
                    if (controller.recent_data[0x003F] == 1)
                    {
                        if (value == (double)0)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == (double)1)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == (double)2)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else
                            strData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == (double)0)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == (double)1)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == (double)2)
                            strData = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            strData = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
            }

            // Stays empty when neither the address nor the value matched any branch.
            return strData;
        }

        /// <summary>
        /// Rebuilds items from four alarm bytes of data, with one entry per set bit, keyed by the
        /// code numbers 0 to 31 from the address map at the top of the file. Returns the number of
        /// active alarms, or -1 when items is null. Codes 0 to 7 come from byte 0x005E, 8 to 15
        /// from 0x005D, 16 to 23 from 0x0060 and 24 to 31 from 0x005F, so within each byte pair the
        /// lower codes are read from the higher address.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // The null check runs before Clear, so a null list is reported as -1 instead of
            // throwing.
            if (items == null)
                return -1;

            // Clearing first means the result reflects only the current data. Each key is added at
            // most once per call, so Add never meets a duplicate key.
            items.Clear();
            // data is indexed directly with the register-map address here, without the CalAddress
            // conversion that CheckControllerIsRunning and CheckControllerIsWarning use.
            UInt16 address = 0x005E;

            // Example: data[0x005E] = 0x05 sets bits 0x01 and 0x04, which adds keys 0 and 2.
            if ((data[address] & 0x01) > 0) items.Add((int)0, Res2Str("air_blow_alarm"));    //[0x005E] 0x0001
            if ((data[address] & 0x02) > 0) items.Add((int)1, Res2Str("alarm_comp"));        //[0x005E] 0x0002
            if ((data[address] & 0x04) > 0) items.Add((int)2, Res2Str("lp_input_alarm"));    //[0x005E] 0x0004
            if ((data[address] & 0x08) > 0) items.Add((int)3, Res2Str("hp_input_alarm"));    //[0x005E] 0x0008
            if ((data[address] & 0x10) > 0) items.Add((int)4, Res2Str("int_alarm"));         //[0x005E] 0x0010
            if ((data[address] & 0x20) > 0) items.Add((int)5, Res2Str("oil_flow_alarm"));    //[0x005E] 0x0020
            if ((data[address] & 0x40) > 0) items.Add((int)6, Res2Str("oil_level_alarm"));   //[0x005E] 0x0040
            if ((data[address] & 0x80) > 0) items.Add((int)7, Res2Str("oil_dp_alarm"));      //[0x005E] 0x0080

            // Second alarm byte: bits 0x01 to 0x80 become keys 8 to 15 in bit order.
            address = 0x005D;

            if ((data[address] & 0x01) > 0) items.Add((int)8, Res2Str("alarm_rp"));          //[0x005D] 0x0001
            if ((data[address] & 0x02) > 0) items.Add((int)9, Res2Str("cf1_alarm"));         //[0x005D] 0x0002
            if ((data[address] & 0x04) > 0) items.Add((int)10, Res2Str("cf2_alarm"));        //[0x005D] 0x0004
            if ((data[address] & 0x08) > 0) items.Add((int)11, Res2Str("cf3_alarm"));        //[0x005D] 0x0008
            if ((data[address] & 0x10) > 0) items.Add((int)12, Res2Str("cf4_alarm"));        //[0x005D] 0x0010
            if ((data[address] & 0x20) > 0) items.Add((int)13, Res2Str("lp_unstable_alarm"));//[0x005D] 0x0020
            if ((data[address] & 0x40) > 0) items.Add((int)14, Res2Str("hp_alarm"));         //[0x005D] 0x0040
            if ((data[address] & 0x80) > 0) items.Add((int)15, Res2Str("dp_alarm"));         //[0x005D] 0x0080

            // Third alarm byte: sensor alarms, keys 16 to 23.
            address = 0x0060;

            if ((data[address] & 0x01) > 0) items.Add((int)16, Res2Str("lp_sensor_alarm"));      //[0x0060] 0x0001
            if ((data[address] & 0x02) > 0) items.Add((int)17, Res2Str("hp_sensor_alarm"));      //[0x0060] 0x0002
            if ((data[address] & 0x04) > 0) items.Add((int)18, Res2Str("op_sensor_alarm"));      //[0x0060] 0x0004
            // Bit 0x08 is reported under key 20 and bit 0x10 under key 19, so in this byte the key
            // order does not follow the bit order.
            if ((data[address] & 0x08) > 0) items.Add((int)20, Res2Str("control_sensor_alarm"));    //[0x0060] 0x0008
            if ((data[address] & 0x10) > 0) items.Add((int)19, Res2Str("discharge_sensor_alarm"));    //[0x0060] 0x0010
            if ((data[address] & 0x20) > 0) items.Add((int)21, Res2Str("oil_sensor_alarm"));     //[0x0060] 0x0020

            // recent_data[0x0076] decides which text bit 0x40 gets. The same flag enables MP
            // temperature logging in TrendDataLogging, so both follow one controller setting. Key
            // 22 is used in either case.
            if (controller.recent_data[0x0076] == 1)
            {
                if ((data[address] & 0x40) > 0) items.Add((int)22, Res2Str("check_mp_sensor"));     //[0x0060] 0x0040
            }
            else
            {
                if ((data[address] & 0x40) > 0) items.Add((int)22, Res2Str("check_lp_outdoor_sensor"));     //[0x0060] 0x0040
            }
            
            if ((data[address] & 0x80) > 0) items.Add((int)23, Res2Str("check_hp_outdoor_sensor"));    //[0x0060] 0x0080

            address = 0x005F;

            if ((data[address] & 0x01) > 0) items.Add((int)24, Res2Str("discharge_high_temp_alarm"));//[0x005F] 0x0001
            if ((data[address] & 0x02) > 0) items.Add((int)25, Res2Str("oil_fan_alarm"));            //[0x005F] 0x0002
            if ((data[address] & 0x04) > 0) items.Add((int)26, Res2Str("alarm_low_temper"));        //[0x005F] 0x0004
            if ((data[address] & 0x08) > 0) items.Add((int)27, Res2Str("alarm_high_temper"));       //[0x005F] 0x0008
            if ((data[address] & 0x10) > 0) items.Add((int)28, Res2Str("mp_alarm"));               //[0x005F] 0x0010
            if ((data[address] & 0x20) > 0) items.Add((int)29, Res2Str("water_flow_alarm"));       //[0x005F] 0x0020
            if ((data[address] & 0x40) > 0) items.Add((int)30, Res2Str("supercooling_alarm"));        //[0x005F] 0x0040
            // Bit 0x80 uses the literal text "MPV" rather than a resource key, so this entry is
            // not localized.
            if ((data[address] & 0x80) > 0) items.Add((int)31, "MPV");        //[0x005F] 0x0080

            // Number of set bits found across the four bytes, from 0 up to 32.
            return items.Count();
        }

        /// <summary>
        /// [0x00F4]
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            // mGetConverterAddressPos turns register address 0x00F4 into a position in the buffer.
            // The running state is bit 0x01 of the second byte there, which is the low byte of the
            // big-endian Modbus register. RunControl writes this same bit.
            int dataBufferPos = Util.CalAddress.mGetConverterAddressPos(0x00F4);

            if ((data[dataBufferPos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // A warning is reported when any of the four bytes starting at register 0x00F5 is
            // non-zero, which covers two 16-bit registers. CheckWarningData is where the
            // individual alarms are decoded.
            int dataBufferPos = Util.CalAddress.mGetConverterAddressPos(0x00F5);

            if (data[dataBufferPos + 0] > 0 ||
                data[dataBufferPos + 1] > 0 ||
                data[dataBufferPos + 2] > 0 ||
                data[dataBufferPos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Run Status Area Trend Data Collection
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Adds one sample per call for each of seven measurements into
            // controller.loggingDataForStatus slots 0 to 6. A slot collects only while its enable
            // flag in recent_data (0x0070 to 0x0076, one per slot) equals 1. Raw register values
            // are scaled by 0.1, so a raw 123 is stored as 12.3.
            double fValue;
            // nIndex walks the slots in a fixed order that SummaryTrendData relies on. Slot 0
            // reads register 0x0011, slot 1 reads 0x0012, slot 2 reads 0x0016, slot 3 reads
            // 0x0017, slot 4 reads 0x0018, slot 5 reads 0x0019 and slot 6 reads 0x001A.
            int nIndex = 0;

            // Flag 0x0070 enables slot 0. Each later slot pairs flag 0x0070 + n with slot n.
            if (controller.recent_data[0x0070] == 1)
            {
                fValue = controller.recent_data[0x0011] * 0.1;

                // A count of 0 marks a fresh period, so the first sample seeds max, min and sum
                // instead of being compared with old values. Example: samples 12.3 then 12.7 leave
                // max 12.7, min 12.3, sum 25.0 and count 2.
                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                // count is the divisor SummaryTrendData uses for the average, and it also tells
                // that method whether the slot has any data.
                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;

            // When a flag is off, that slot's count is reset to 0. Turning a measurement off
            // therefore drops what it had gathered, and turning it back on starts a new
            // max/min/sum.
            nIndex++;
            if (controller.recent_data[0x0071] == 1)
            {
                //High Pressure      [0x0012]
                fValue = controller.recent_data[0x0012] * 0.1;

                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;

            nIndex++;
            if (controller.recent_data[0x0072] == 1)
            {
                //suction Pressure      [0x0016]
                fValue = controller.recent_data[0x0016] * 0.1;

                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;

            nIndex++;
            if (controller.recent_data[0x0073] == 1)
            {
                //Control Temperature      [0x0017]
                fValue = controller.recent_data[0x0017] * 0.1;

                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;
                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;

            nIndex++;
            if (controller.recent_data[0x0074] == 1)
            {
                //Discharge Temperature [0x0018]
                fValue = controller.recent_data[0x0018] * 0.1;

                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;

                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;

            nIndex++;
            if (controller.recent_data[0x0075] == 1)
            {
                //Oil Temperature      [0x0019]
                fValue = controller.recent_data[0x0019] * 0.1;

                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;

                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;

            nIndex++;
            // The MP slot uses the same 0x0076 flag that chooses the sensor text for alarm key 22
            // in CheckWarningData.
            if (controller.recent_data[0x0076] == 1)
            {
                //MP Temperature      [0x001A]
                fValue = controller.recent_data[0x001A] * 0.1;

                if (controller.loggingDataForStatus[nIndex].count == 0)
                {
                    controller.loggingDataForStatus[nIndex].max = fValue;
                    controller.loggingDataForStatus[nIndex].min = fValue;
                    controller.loggingDataForStatus[nIndex].sum = fValue;

                }
                else
                {
                    if (fValue > controller.loggingDataForStatus[nIndex].max)
                        controller.loggingDataForStatus[nIndex].max = fValue;

                    if (fValue < controller.loggingDataForStatus[nIndex].min)
                        controller.loggingDataForStatus[nIndex].min = fValue;

                    controller.loggingDataForStatus[nIndex].sum += fValue;
                }

                controller.loggingDataForStatus[nIndex].count++;
            }
            else
                controller.loggingDataForStatus[nIndex].count = 0;
        }

        /// <summary>
        /// Log Data Trend Data Collection 
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Turns each slot with at least one sample into one trend item, with max, average and
            // min each rounded to one decimal. It then clears the logging buffer and restarts the
            // period time. Slots with count 0 are left out of the result rather than written as
            // zeros.
            double maxVal = 0.0;
            double minVal = 0.0;
            double avgVal = 0.0;

            TrendLogItems logTdItms = new TrendLogItems(controller);

            // index must follow the same slot order as TrendDataLogging. The trend addresses for
            // slots 0 to 6 are 0x00d9, 0x00da, 0x00de, 0x00df, 0x00e0, 0x00e1 and 0x00e2, and
            // these are the keys the Excel, print and trend-list code look up.
            int index = 0;

            // The count > 0 guard keeps the average below from dividing by zero and skips slots
            // that collected nothing this period.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                // The average is sum divided by count, computed from the unrounded values and
                // rounded afterwards. Example: a sum of 25.0 over 2 samples gives 12.5.
                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //L/P [0x0011]
                logTdItms.AddTrendItem((UInt16)0x00d9, maxVal, avgVal, minVal, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //H/P [0x0012]
                logTdItms.AddTrendItem((UInt16)0x00da, maxVal, avgVal, minVal, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //S/P [0x0016]
                logTdItms.AddTrendItem((UInt16)0x00de, maxVal, avgVal, minVal, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //Control [0x0017]
                logTdItms.AddTrendItem((UInt16)0x00df, maxVal, avgVal, minVal, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //Discharge [0x0018]
                logTdItms.AddTrendItem((UInt16)0x00e0, maxVal, avgVal, minVal, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //Oil [0x0019]
                logTdItms.AddTrendItem((UInt16)0x00e1, maxVal, avgVal, minVal, 0, false);
            }

            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                maxVal = controller.loggingDataForStatus[index].max;
                maxVal = Math.Round(maxVal, 1);

                minVal = controller.loggingDataForStatus[index].min;
                minVal = Math.Round(minVal, 1);

                avgVal = (double)(controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count);
                avgVal = Math.Round(avgVal, 1);

                //MP [0x001A]
                logTdItms.AddTrendItem((UInt16)0x00e2, maxVal, avgVal, minVal, 0, false);
            }

            // The buffer is cleared only after all seven slots have been read into logTdItms.
            // first_data_logging_time then marks the start of the next period, so every call to
            // this method closes one period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logTdItms;
        }

        /// <summary>
        /// Writes one controller's seven-column block into the daily sheet starting at column
        /// datum. It then advances datum by 7 so the next controller's block follows directly.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            // Any exception from layout or data writing returns false. In that case datum is not
            // advanced, though a partly drawn block may remain on the sheet.
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // Seven columns per block, one per measurement, from datum to datum + 6.
                datum = datum + 7;

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Lists the measurements offered for Excel export, each with its trend address. The order
        /// here differs from the daily-sheet columns, but the addresses must match the ones
        /// SummaryTrendData writes.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            ExcelDraw.ExcelTrendGroup trend = new ExcelDraw.ExcelTrendGroup(controller.Name,
                        new ExcelDraw.ExcelTrenditems[]
                        {
                            new ExcelDraw.ExcelTrenditems(Res2Str("discharge") , 0x00e0),   
                            new ExcelDraw.ExcelTrenditems("LP" , 0x00d9),
                            new ExcelDraw.ExcelTrenditems("HP" , 0x00da),
                            new ExcelDraw.ExcelTrenditems(Res2Str("op") , 0x00de),
                            new ExcelDraw.ExcelTrenditems(Res2Str("temper"), 0x00df),
                            new ExcelDraw.ExcelTrenditems(Res2Str("oil"), 0x00e1),
                            new ExcelDraw.ExcelTrenditems("MP", 0x00e2)
                        });
            return trend;
        }

        /// <summary>
        /// EPPlus GetAddress takes (fromRow, fromCol, toRow, toCol), so the variable adrRow here
        /// actually steps through columns. The controller name fills row 4 across columns datum to
        /// datum + 6. Each item label sits in a merged cell spanning rows 5 and 6 in its own
        /// column. Record rows start at row 7.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int adrRow;

            string sRange = string.Empty;

            adrRow = datum + 6;
            // Example: with datum 3, row 4 is merged from column 3 to column 9 for the controller
            // name.
            sRange = ExcelCellBase.GetAddress(4, datum, 4, adrRow);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // The label columns run LP, HP, OP, MP, control, discharge, oil. ExcelPrintData_Daily
            // writes values in the same column order, so both must change together. The
            // post-increment makes each GetAddress call use the current column and then step to
            // the next.
            adrRow = datum;
            //L/P
            sRange = ExcelCellBase.GetAddress(5, datum, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));

            //H/P
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));

            //OP
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("op"));

            //MP
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mp"));

            //Control Temperature
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control"));

            //Discharge Temperature
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge"));

            //Oil Temperature
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6, adrRow++);
            ws.Cells[sRange].Merge = true;//합치기
            SetExcelText(ws, sRange, 10f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil"));
            
            //테두리 설정
            adrRow = datum + 6;
            // Outer thin border from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, across
            // columns datum to datum + 6. With N records, the data rows are 7 to 6 + N.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, adrRow), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow), ExcelBorderStyle.Thin);

            //컨트롤러 명 Merge 부분 설정
            adrRow = datum + 6;//맨 아래만
            // Row 5 gets top and bottom borders across the whole block's columns.
            sRange = ExcelCellBase.GetAddress(5, datum, 5, adrRow);
            ws.Cells[sRange].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //컨트롤러 명 부분
            adrRow = datum;
            adrRow = adrRow + 6;
            // Row 6 gets a bottom border across the block, separating the labels from the first
            // record row.
            sRange = ExcelCellBase.GetAddress(6, datum, 6, adrRow);
            ws.Cells[sRange].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //수평선 그리기
            adrRow = datum;
            // Each of the seven columns gets a right border from row 5 down to the last record
            // row. These are the vertical lines between measurements.
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            adrRow++;//수평위치 1칸
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            adrRow++;//수평위치 1칸
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            adrRow++;//수평위치 1칸
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            adrRow++;//수평위치 1칸
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            adrRow++;//수평위치 1칸
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            adrRow++;//수평위치 1칸
            sRange = ExcelCellBase.GetAddress(5, adrRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, adrRow);
            ws.Cells[sRange].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Convert.ToChar gives the character whose code equals datum + 6, and passing it to
            // GetAddress converts it back to that same int, so workRow is the block's last column.
            char workRow = Convert.ToChar((datum + 6));//1줄o 시작이라서..

            // Dotted bottom borders go on record rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last record row is left to the thin outer
            // border drawn above.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sRange = ExcelCellBase.GetAddress(i + 7, datum, i + 7, workRow);
                ws.Cells[sRange].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the average of each set record into the block's cells: record i goes to row i +
        /// 7, with one column per trend address. Entries whose bSet is false are skipped, as is any
        /// address missing from logValues, so those cells keep whatever they held.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int adrRow;
            string sRange = string.Empty;

            //L/P
            adrRow = datum;
            // Each values array is read for DAILY_REPORT_TOTAL_RECORD_COUNT entries, so every
            // array in logValues must be at least that long.
            LogValue[] values;

            // The key for this column is 0x00d9, the address SummaryTrendData gives to slot 0.
            if (logValues.ContainsKey(0x00d9))
            {
                values = null;
                if (logValues.TryGetValue(0x00d9, out values))
                {
                    if (values != null)
                    {
                        // i selects the record, and the sheet row is i + 7 because rows 4 to 6
                        // hold the name and labels.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // adrRow advances once per measurement even when that key is missing, which keeps
            // every later value in the column where its label was drawn.
            adrRow++;
            //H/P
            if (logValues.ContainsKey(0x00da))
            {
                values = null;
                if (logValues.TryGetValue(0x00da, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            adrRow++;
            //OP
            if (logValues.ContainsKey(0x00de))
            {
                values = null;
                if (logValues.TryGetValue(0x00de, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            // MP is written before control temperature here. This matches the label order in
            // ExcelBaseLayout_Daily, not the slot order of TrendDataLogging.
            adrRow++;
            //MP
            if (logValues.ContainsKey(0x00e2))
            {
                values = null;
                if (logValues.TryGetValue(0x00e2, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            
            adrRow++;
            //Control Temperature
            if (logValues.ContainsKey(0x00df))
            {
                values = null;
                if (logValues.TryGetValue(0x00df, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            adrRow++;
            //Discharge Temperature
            if (logValues.ContainsKey(0x00e0))
            {
                values = null;
                if (logValues.TryGetValue(0x00e0, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

            adrRow++;
            //Oil Temperature
            if (logValues.ContainsKey(0x00e1))
            {
                values = null;
                if (logValues.TryGetValue(0x00e1, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                sRange = ExcelCellBase.GetAddress(i + 7, adrRow);
                                SetExcelText(ws, sRange, 8f, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the display names of the seven trend measurements and returns 7, or -1
        /// when items is null. Position i must correspond to GetTrendDataItemAddress(i): for
        /// example, index 0 is temperature at 0x00df and index 6 is MP at 0x00e2.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add("LP");
            items.Add("HP");
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge"));
            items.Add(Res2Str("oil"));
            items.Add("MP");

            return items.Count;
        }

        /// <summary>
        /// Maps a position in the GetTrendDataItems list to its trend address. Any index outside 0
        /// to 6 returns 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort add = 0xffff;

            if (index == 0)
                add = 0x00df;
            else if (index == 1)
                add = 0x00d9;
            else if (index == 2)
                add = 0x00da;
            else if (index == 3)
                add = 0x00de;
            else if (index == 4)
                add = 0x00e0;
            else if (index == 5)
                add = 0x00e1;
            else if (index == 6)
                add = 0x00e2;

            return add;
        }

        /// <summary>
        /// Two read requests per polling cycle, built by GetPollingData with index 0 and 1.
        /// CheckRecvData expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// [id, 0x03(FC), 0xc8_h, 0xc8l, 0x00, 0x65, crc_h crc_l]
        /// [id, 0x03(FC), 0x12D_h, 0x12Dl, 0x00, 0x63, crc_h crc_l]
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte Modbus function-0x03 read request. Index 0 reads 0x65 (101)
            // registers from 0x00C8, and index 1 reads 0x63 (99) registers from 0x012D. Because
            // 0x00C8 + 0x65 = 0x012D, the two blocks are contiguous and together cover 0x00C8 to
            // 0x018F. Any other index returns null.
            byte[] data;
            UInt16 adr;

            if (index == 0)
            {
                data = new byte[8];
                data[0] = id;
                data[1] = 0x03;  //FC
                adr = 0x00C8;
                // BitConverter uses host byte order. On a little-endian host wData[1] is the high
                // byte, so the start address and the register count go out high byte first.
                byte[] wData = BitConverter.GetBytes(adr);
                data[2] = wData[1];
                data[3] = wData[0];
                adr = 0x0065;
                wData = BitConverter.GetBytes(adr);
                data[4] = wData[1];
                data[5] = wData[0];
                // The CRC covers the first six bytes. Its bytes are stored as wData[1] then
                // wData[0] of the value GetCRC16 returns, so the order on the wire follows that
                // helper's result.
                adr = CRC.GetCRC16(data, 6);
                wData = BitConverter.GetBytes(adr);
                data[6] = wData[1];
                data[7] = wData[0];
                return data;
            }
            else if (index == 1)
            {
                data = new byte[8];
                data[0] = id;
                data[1] = 0x03;  //FC
                adr = 0x012D;
                byte[] wData = BitConverter.GetBytes(adr);
                data[2] = wData[1];
                data[3] = wData[0];
                adr = 0x0063;
                wData = BitConverter.GetBytes(adr);
                data[4] = wData[1];
                data[5] = wData[0];
                adr = CRC.GetCRC16(data, 6);
                wData = BitConverter.GetBytes(adr);
                data[6] = wData[1];
                data[7] = wData[0];
                return data;
            }

            // Reached only for an index other than 0 or 1.
            return null;
        }

        /// <summary>
        /// Puts the two polling replies together. It returns true only after the second reply has
        /// been buffered, meaning a complete data set is ready. Any unexpected length clears the
        /// buffer and returns false, so the sequence starts again from the first reply.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 203 + 4 = 207 is the size of a function-0x03 reply to the first request: 3
                // header bytes, 101 × 2 = 202 data bytes and 2 CRC bytes. Buffering length - 2 =
                // 205 bytes keeps the header and data and drops the CRC.
                if (length == 203 + 4)
                    controller.BufferingData(packet, 0, length - 2);
                else
                {
                    controller.ClearDataBuffer();
                }

            }
            else
            {
                //두번째 패킷
                if (length == 203)
                {
                    // The second reply is 3 + 99 × 2 + 2 = 203 bytes. Copying from offset 3 skips
                    // its header, so its register data follows the first reply's data in the
                    // buffer; the copy takes length - 3 = 200 bytes.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                // A wrong length for the second reply also discards the first one, so a stray
                // packet cannot pair with an older first reply.
                controller.ClearDataBuffer();
            }

            return false;
        }

        #endregion

        #region Printing


        /// <summary>
        /// Seven 50-unit columns side by side, matching the x offsets used in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout: the controller name sits in a 30-high row at y 70, the item names at y 100,
            // a "measure" row at y 120, and the values from y 140 downward. PrintLogDataItem draws
            // the values one column at a time.
            int y = 70; //Top offset
            int width = GetPrintPageWidth();
            // Name
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter);
            y += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            y += 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            y += 20;

            int height = y;

            // Each column moves right by 50, in the same order as the headers above. The trend
            // address passed to PrintLogDataItem decides which log series fills that column.
            PrintLogDataItem(g, (ushort)0x00d9, logValues, leftOffset, y, false, PageNo);    // L/P
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)0x00da, logValues, leftOffset, y, false, PageNo);     // H/P
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)0x00de, logValues, leftOffset, y, false, PageNo);     // OP
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)0x00e2, logValues, leftOffset, y, false, PageNo);     // MP
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)0x00df, logValues, leftOffset, y, false, PageNo);     // CT
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)0x00e0, logValues, leftOffset, y, false, PageNo);     // DT
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)0x00e1, logValues, leftOffset, y, false, PageNo);     // OT
        }

        #endregion

        #region DetailView

        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // The view is initialized before it is returned, so callers receive it with its UI
            // already built.
            BaseDetailView view = new DV_SCCoolerBitzer1cyclesPremiumCyvitixV327(controller, controller.Name);

            view.InitializeUI();

            return view;
        }

        #endregion

        #region ControllerItem

        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // The list item starts with LP and setting captions and "-" placeholders until
            // UpdateUIForControllerItem fills in values.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-", Res2Str("setting"), "-", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // When the controller does not answer, the item resets its own values. The running and
            // warning flags are not changed here.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Fills the list item from packet according to the mode byte packet[0x0082] and one
            // display-flag byte per value. A mode other than 0, 1 or 2 leaves the value rows as
            // they were, and only the status flags at the end are refreshed.
            byte[] b = new byte[2];
            Int16 n16;

            string sValue = string.Empty;

            // Auto Mode
            if (packet[0x0082] == 0)
            {
                // Mode 0 shows at most two rows, LP and HP, each only when its own flag byte
                // equals 1.
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // Low Pressure(0x0025) / LP Setting(0x0026)
                if (packet[0x00e4] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));

                    // Each 16-bit value is stored high byte first at the lower offset. Swapping
                    // the bytes into b lets BitConverter.ToInt16 read it on a little-endian host,
                    // and the signed result is in tenths. Example: 0x00 at 0x25 and 0x7B at 0x26
                    // give 123, shown as 12.3; 0xFF and 0xF6 give -10, shown as -1.0.
                    b[0] = packet[0x0026]; b[1] = packet[0x0025]; n16 = BitConverter.ToInt16(b, 0);
                    sValue = string.Format("{0:F1} / ", n16 * 0.1);

                    b[0] = packet[0x0076]; b[1] = packet[0x0075]; n16 = BitConverter.ToInt16(b, 0);
                    sValue += string.Format("{0:F1}bar", n16 * 0.1);
                    item.Value1Current = sValue;
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                // High Pressure(0x0027) / HP Setting(0x0028)
                if (packet[0x00e6] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = String.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));

                    b[0] = packet[0x0028]; b[1] = packet[0x0027]; n16 = BitConverter.ToInt16(b, 0);
                    sValue = string.Format("{0:F1} / ", n16 * 0.1);

                    b[0] = packet[0x008a]; b[1] = packet[0x0089]; n16 = BitConverter.ToInt16(b, 0);
                    sValue += string.Format("{0:F1}bar", n16 * 0.1);
                    item.Value2Current = sValue;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            // Manual Mode
            else if (packet[0x0082] == 1)
            {
                // Mode 1 hides rows 2 to 4 and shows only the temperature row, which
                // packet[0x00ea] controls.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // Temperature(0x0031) / Temperature Setting(0x0032)
                if (packet[0x00ea] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = String.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));

                    b[0] = packet[0x0032]; b[1] = packet[0x0031]; n16 = BitConverter.ToInt16(b, 0);
                    sValue = string.Format("{0:F1} / ", n16 * 0.1);

                    b[0] = packet[0x0072]; b[1] = packet[0x0071]; n16 = BitConverter.ToInt16(b, 0);
                    sValue += string.Format("{0:F1}℃", n16 * 0.1);
                    item.Value1Current = sValue;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            // Auto & Manual Mode
            else if (packet[0x0082] == 2)
            {
                // Mode 2 can show up to four rows: temperature, LP, HP and OP, each controlled by
                // its own flag byte. In this mode LP moves to row 2 and HP to row 3, compared with
                // mode 0.
                if (packet[0x00ea] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = String.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));

                    b[0] = packet[0x0032]; b[1] = packet[0x0031]; n16 = BitConverter.ToInt16(b, 0);
                    item.Value1Current = string.Format("{0:F1}", n16 * 0.1);

                    b[0] = packet[0x0072]; b[1] = packet[0x0071]; n16 = BitConverter.ToInt16(b, 0);
                    item.Value1Current = item.Value1Current + " / " + string.Format("{0:F1}℃", n16 * 0.1);
                }
                else
                    item.IsShowValue1 = false;

                // Low Pressure(0x0025) / LP Setting(0x0026)
                if (packet[0x00e4] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = String.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));

                    b[0] = packet[0x0026]; b[1] = packet[0x0025]; n16 = BitConverter.ToInt16(b, 0);
                    item.Value2Current = string.Format("{0:F1}", n16 * 0.1);

                    b[0] = packet[0x0076]; b[1] = packet[0x0075]; n16 = BitConverter.ToInt16(b, 0);
                    item.Value2Current = item.Value2Current + " / " + string.Format("{0:F1}bar", n16 * 0.1);
                }
                else
                    item.IsShowValue2 = false;

                // High Pressure(0x0027) / HP Setting(0x0028)
                if (packet[0x00e6] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = String.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));

                    b[0] = packet[0x0028]; b[1] = packet[0x0027]; n16 = BitConverter.ToInt16(b, 0);
                    sValue = string.Format("{0:F1} / ", n16 * 0.1);

                    b[0] = packet[0x008a]; b[1] = packet[0x0089]; n16 = BitConverter.ToInt16(b, 0);
                    sValue += string.Format("{0:F1}bar", n16 * 0.1);
                    item.Value3Current = sValue;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                // Oil Pressure(0x0030)
                if (packet[0x00e8] == 1)
                {
                    // OP is a single reading, with no paired second value.
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    b[0] = packet[0x0030]; b[1] = packet[0x002F]; n16 = BitConverter.ToInt16(b, 0);
                    item.Value4Current = string.Format("{0:F1}bar", n16 * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }
            // The status flags are copied from the controller on every update, whatever the mode.
            // The item is marked connected because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        #endregion

        #region FloorPlanPanel

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Drawing the floor-plan panel is handed to the shared FPP instance for this
            // controller type.
            XProtocol.FPPProcess.FPP_SCCoolerBitzer1cyclesPremiumCyvitixV327.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region Methods

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sets or clears mask 1 of register 0x00F4, the bit CheckControllerIsRunning reads,
            // through the protocol manager. It passes a localized action text and "Run"/"Stop"
            // labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00F4, (UInt16)1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Time Sync
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
            // Uses the local time of the machine running this program.
            System.DateTime dateTime = System.DateTime.Now;

            // Writes six registers from 0xC8 with function 16: hour, minute, second, day, month
            // and the year minus 2000. A year from 2000 to 2099 is therefore sent as 0 to 99. 0xC8
            // is also the first register of the first polling block.
            byte[] sendPacket = GetFC16Packet(controller.ID, 0xC8,
                                        new int[]{
                                        dateTime.Hour,       dateTime.Minute,        dateTime.Second,     
                                        dateTime.Day,        dateTime.Month,         dateTime.Year - 2000});

            // When no packet is built, nothing is sent and no error is reported.
            if (sendPacket == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, sendPacket, sendPacket.Length);
        }

        #endregion
    }
}
