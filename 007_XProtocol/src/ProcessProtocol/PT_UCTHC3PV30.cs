/*
 * Adapts one controller model to the shared protocol interface. It reads running and alarm bits
 * from raw status bytes, turns setting writes into log text, gathers and summarizes trend
 * statistics, lays out Excel and printed reports, and fills list-view values from packets.
 * TrendDataLogging adds one sample per call into controller.loggingDataForStatus, and
 * SummaryTrendData later turns those six slots into trend items and clears the buffer, so each
 * period needs that order of calls. Six channels are keyed by addresses 275 (temperature), 274
 * (humidity) and 276 to 279 (monitors 1 to 3 and defrost temperature), and the same keys link the
 * trend items, the Excel template, the Excel data writer and the print layout. Polling is switched
 * off: the polling methods return -1, null and false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The methods take the Controller, packet or worksheet they work on as arguments, and this
    /// class's own fields hold only the shared instance and its lock, so one instance from
    /// Instance() can serve every controller of this model.
    /// </summary>
    public class PT_UCTHC3PV30 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Single shared instance; volatile so a thread that passes the lock-free first check sees
        /// a fully built object.
        /// </summary>
        static volatile PT_UCTHC3PV30 _instance = null;
        /// <summary>
        /// Lock object taken only while the instance may still need creating.
        /// </summary>
        static object syncRoot = new Object();
        /// <summary>
        /// Returns the shared instance and builds it on the first call; after that the outer check
        /// returns without taking the lock.
        /// </summary>
        public static PT_UCTHC3PV30 Instance()
        {
            // DCL(Double Checking Lock)
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because a second thread may have waited on the
                    // lock while the first one built the instance; without this check it would
                    // build another one.
                    if (_instance == null)
                        _instance = new PT_UCTHC3PV30();
                }
            }

            return _instance;
        }

        #region IProcessProtocolData implementation
        /// <summary>
        /// Builds the log line for a setting written to the given register address. Numeric
        /// settings format as "name, changed text, colon, value and unit" using Res2Str texts,
        /// while enumerated addresses map small value codes to fixed words. An address not listed
        /// in the switch, or a code not listed for an enumerated address, leaves the result as the
        /// empty string, so callers get "" rather than an error. The controller argument is not
        /// read.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty unless a case below assigns it.
            string sRet = string.Empty;

            switch (address)
            {
                // Float Data (Temper)
                case 200:
                case 201:
                case 202:
                case 212:
                case 213:
                case 238:
                case 239:
                case 240:
                case 241:
                case 245:
                case 246:
                case 247:
                case 248:
                case 249:
                case 250:
                    {
                        // Plain numeric settings: the value is printed as is with the unit
                        // appended. For example itemName "X", value 23.5 and unit "℃" give "X",
                        // the changed text, " : 23.5℃", the number using default double
                        // formatting.
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Float Data (Humidity/Temper)
                case 203:
                case 204:
                case 205:
                case 206:
                case 207:
                case 208:
                case 209:
                case 225:
                case 226:
                case 227:
                case 228:
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 242:
                case 243:
                case 244:
                case 253:
                    {
                        // In this group 0 means the setting is switched off, so the "unused" text
                        // is shown instead of "0" and a unit. Any other value, negatives included,
                        // is printed as a number with the unit.
                        if (value == 0)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);                      
                    }
                    break;
                // Float Data 
                case 210:
                    {
                        // Here both -1 and 0 are codes: -1 prints the fixed LP label without a
                        // unit and 0 prints the "unused" text. Only other values reach the numeric
                        // branch, for example 12 gives "12" plus the unit.
                        if (value == -1) // LP제어
                            sRet = string.Format("{0} 변경 : LP", itemName);                            
                        else if (value == 0)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 211: // 가습량
                    {
                        // Values 0, 1 and 2 each select one fixed mode word and the unit is not
                        // used; any other value, such as 3 or 1.5, leaves the result empty.
                        if (value == 0)
                            sRet = string.Format("{0} 변경 : 수동", itemName);
                        else if (value == 1)
                            sRet = string.Format("{0} 변경 : 자동", itemName);
                        else if (value == 2)
                            sRet = string.Format("{0} 변경 : 교반", itemName);
                    }
                    break;
                case 215: //정지방식
                    {
                        // Two-code choice: 0 and 1 each pick a fixed word and any other value
                        // returns "". Addresses 216, 217 and 218 below follow the same pattern
                        // with their own words.
                        if (value == 0)
                            sRet = string.Format("{0} 변경 : 전체정지", itemName);
                        else if (value == 1)
                            sRet = string.Format("{0} 변경 : 개별정지", itemName);
                    }
                    break;
                case 216: //LP비교
                    {
                        if (value == 0)
                            sRet = string.Format("{0} 변경 : 제상", itemName); 
                        else if (value == 1)
                            sRet = string.Format("{0} 변경 : OP", itemName); 
                    }
                    break;
                case 217: //온도제어
                    {
                        if (value == 0)
                            sRet = string.Format("{0} 변경 : 역상", itemName); 
                        else if (value == 1)
                            sRet = string.Format("{0} 변경 : 과냉", itemName); 
                    }
                    break;
                case 218: //JUDGE
                    {
                        if (value == 0)
                            sRet = string.Format("{0} 변경 : INT", itemName); 
                        else if (value == 1)
                            sRet = string.Format("{0} 변경 : 도어", itemName); 
                    }
                    break;
                case 219:
                case 220:
                case 221:
                case 222:
                    {
                        // For these four addresses the value is an on/off flag: 0 gives the
                        // "unused" text, 1 gives the "used" text, and any other value gives "".
                        if (value == 0) 
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                case 223: //경고
                    {
                        // Codes 0 to 4 each map to one fixed label; 5 or more, or a fractional
                        // value, returns "".
                        if (value == 0) 
                            sRet = string.Format("{0} 변경 : 온습도", itemName); 
                        else if(value == 1)
                            sRet = string.Format("{0} 변경 : 감시1", itemName);
                        else if (value == 2)
                            sRet = string.Format("{0} 변경 : 감시2", itemName);
                        else if (value == 3)
                            sRet = string.Format("{0} 변경 : 감시3", itemName);
                        else if (value == 4)
                            sRet = string.Format("{0} 변경 : 감시평균", itemName);
                    }
                    break;
                case 235: //제상량
                    {
                        // Code 0 reuses the shared "unused" text, while codes 1 to 3 pick fixed
                        // method words.
                        if (value == 0)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused")); 
                        else if (value == 1)
                            sRet = string.Format("{0} 변경 : 히터", itemName); 
                        else if (value == 2)
                            sRet = string.Format("{0} 변경 : 자연", itemName); 
                        else if (value == 3)
                            sRet = string.Format("{0} 변경 : 핫가스", itemName); 
                    }
                    break;
                case 236: //제상작동방식
                    {
                        // Code 1 uses the shared "temper" text; codes 0 and 2 to 4 use fixed
                        // words.
                        if (value == 0) 
                            sRet = string.Format("{0} 변경 : 주기", itemName); 
                        else if (value == 1)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper")); 
                        else if (value == 2)
                            sRet = string.Format("{0} 변경 : 주기온도", itemName); 
                        else if (value == 3)
                            sRet = string.Format("{0} 변경 : 콤프적산", itemName); 
                        else if (value == 4)
                            sRet = string.Format("{0} 변경 : 입력", itemName); 
                    }
                    break;
                case 237: //제상종료방식
                    {
                        // Three codes, with code 1 again using the shared "temper" text and 0 and
                        // 2 fixed words.
                        if (value == 0) 
                            sRet = string.Format("{0} 변경 : 시간", itemName); 
                        else if (value == 1)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper")); 
                        else if (value == 2)
                            sRet = string.Format("{0} 변경 : 시간온도", itemName); 
                    }
                    break;
                case 251: // 가습상한/제습하한
                case 252:
                    {
                       // -5.1 is the "off" code for these two addresses. The test is exact double
                       // equality, so only a value equal to that double shows "unused"; -5.0 or 0,
                       // for example, print as numbers with the unit.
                       if (value == (double)-5.1)
                            sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
            }
            // Empty when no case or branch matched.
            return sRet;
        }

        /// <summary>
        /// Fills items with the active alarms from status bytes 124, 123 and 126 and returns how
        /// many there are, or -1 when items is null. Keys are fixed per bit: bits 0 to 7 of byte
        /// 124 give keys 0 to 7, bits 0 to 7 of byte 123 give keys 8 to 15, and bits 0 to 2 of byte
        /// 126 give keys 16 to 18. For example data[124] = 0x05 with the other bytes 0 adds keys 0
        /// and 2 and returns 2. data needs at least 127 bytes.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so a reused dictionary holds only this call's alarms; without it Add
            // would throw on a key left from an earlier call.
            items.Clear();

            int idx = 124;
            // Each test masks a single bit, so several alarms set in one byte are each reported
            // under their own key.
            if ((data[idx] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[idx] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp"));
            if ((data[idx] & 0x04) > 0)
                items.Add(2, Res2Str("lp_alarm"));
            if ((data[idx] & 0x08) > 0)
                items.Add(3, Res2Str("hp_alarm"));
            if ((data[idx] & 0x10) > 0)
                items.Add(4, Res2Str("op_alarm"));
            if ((data[idx] & 0x20) > 0)
                items.Add(5, Res2Str("alarm_rp"));
            if ((data[idx] & 0x40) > 0)
                items.Add(6, Res2Str("supercooling_alarm"));
            if ((data[idx] & 0x80) > 0)
                items.Add(7, Res2Str("int_alarm"));

            idx = 123;
            if ((data[idx] & 0x01) > 0)
                items.Add(8, Res2Str("defrost_alarm"));
            // Keys 9 to 12 use literal labels rather than Res2Str texts.
            if ((data[idx] & 0x02) > 0)
                items.Add(9, "통신용센서경보");
            if ((data[idx] & 0x04) > 0)
                items.Add(10, "감시1센서경보");
            if ((data[idx] & 0x08) > 0)
                items.Add(11, "감시2센서경보");
            if ((data[idx] & 0x10) > 0)
                items.Add(12, "감시3센서경보");
            if ((data[idx] & 0x20) > 0)
                items.Add(13, Res2Str("defrost_sensor_alarm"));
            if ((data[idx] & 0x40) > 0)
                items.Add(14, Res2Str("alarm_high_temper"));
            if ((data[idx] & 0x80) > 0)
                items.Add(15, Res2Str("alarm_low_temper"));

            //126 --b7 미사용 b6 미사용 b5 미사용 b4 미사용 b3 미사용 b2 제습경보 b1 가습경보 b0LP 불안정 경보 
            idx = 126;
            // Only the low three bits of byte 126 are decoded here, and byte 125 is not read at
            // all, although CheckControllerIsWarning counts it; a nonzero byte 125 alone therefore
            // marks the controller as warning while this method returns 0.
            if ((data[idx] & 0x01) > 0)
                items.Add(16, Res2Str("lp_unstable"));
            if ((data[idx] & 0x02) > 0)
                items.Add(17, "가습경보");
            if ((data[idx] & 0x04) > 0)
                items.Add(18, "제습경보");

            // Equals the number of set bits decoded above, since the dictionary was emptied at the
            // start.
            return items.Count();
        }

        /// <summary>
        /// True only when bit 0 of byte 122 is set; the other bits of that byte do not change the
        /// result. controller is not read, and data needs at least 123 bytes.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            //bit 122는 제상중 구분도 함
            if ((data[122] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero byte among 123 to 126 counts, so every alarm bit matters here, including
            // ones CheckWarningData does not name.
            if (data[123] > 0 || data[124] > 0 || data[125] > 0 || data[126] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample from controller.recent_data to each of six running statistic slots in
        /// controller.loggingDataForStatus, which SummaryTrendData later reads and clears. Raw
        /// values are in tenths: recent_data[75] = 235 becomes 23.5. Slots 0 and 1 (temperature
        /// from index 75, humidity from index 74) take a sample on every call; slots 2 to 5 take
        /// indexes 76 to 79 only while their enable words recent_data[19] to recent_data[22] are
        /// above 0. The slot array needs at least six entries.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Slot index, set before each block so every block reads and writes its own slot.
            int i = 0;

            // Temper			
            i = 0;
            double dTemp = controller.recent_data[75] * 0.1;
            // The first sample of a period seeds max, min and sum directly, so values left from an
            // earlier period cannot leak into the new statistics.
            if (controller.loggingDataForStatus[i].count == 0)
            {
                controller.loggingDataForStatus[i].max = dTemp;
                controller.loggingDataForStatus[i].min = dTemp;
                controller.loggingDataForStatus[i].sum = dTemp;
            }
            else
            {
                // Example: samples 23.5 and then 24.0 leave max 24.0, min 23.5, sum 47.5 and count
                // 2.
                if (dTemp > controller.loggingDataForStatus[i].max)
                    controller.loggingDataForStatus[i].max = dTemp;
                if (dTemp < controller.loggingDataForStatus[i].min)
                    controller.loggingDataForStatus[i].min = dTemp;
                controller.loggingDataForStatus[i].sum += dTemp;
            }
            // Counts every sample of this slot; SummaryTrendData divides sum by it to get the
            // average.
            controller.loggingDataForStatus[i].count++;

            // Humi
            i = 1;
            dTemp = controller.recent_data[74] * 0.1;
            if (controller.loggingDataForStatus[i].count == 0)
            {
                controller.loggingDataForStatus[i].max = dTemp;
                controller.loggingDataForStatus[i].min = dTemp;
                controller.loggingDataForStatus[i].sum = dTemp;
            }
            else
            {
                if (dTemp > controller.loggingDataForStatus[i].max)
                    controller.loggingDataForStatus[i].max = dTemp;
                if (dTemp < controller.loggingDataForStatus[i].min)
                    controller.loggingDataForStatus[i].min = dTemp;
                controller.loggingDataForStatus[i].sum += dTemp;
            }
            controller.loggingDataForStatus[i].count++;

            // 감시1
            i = 2;
            // Enable word for monitor 1. While it is 0 or below no sample is taken and the slot
            // count is set to 0, dropping what was gathered this period, so SummaryTrendData skips
            // the slot and the next enabled sample starts fresh through the seeding branch.
            if (controller.recent_data[19] > 0)
            {
                dTemp = controller.recent_data[76] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = dTemp;
                    controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[i].max)
                        controller.loggingDataForStatus[i].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[i].min)
                        controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum += dTemp;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
                controller.loggingDataForStatus[i].count = 0;

            // 감시2
            i = 3;
            // Same gating as monitor 1, with enable word recent_data[20] and value index 77.
            if (controller.recent_data[20] > 0)
            {
                dTemp = controller.recent_data[77] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = dTemp;
                    controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[i].max)
                        controller.loggingDataForStatus[i].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[i].min)
                        controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum += dTemp;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
                controller.loggingDataForStatus[i].count = 0;

            // 감시3
            i = 4;
            // Same gating, with enable word recent_data[21] and value index 78.
            if (controller.recent_data[21] > 0)
            {            
                dTemp = controller.recent_data[78] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = dTemp;
                    controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[i].max)
                        controller.loggingDataForStatus[i].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[i].min)
                        controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum += dTemp;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
                controller.loggingDataForStatus[i].count = 0;

            // 제상온도
            i = 5;
            // Same gating for the defrost temperature, with enable word recent_data[22] and value
            // index 79.
            if (controller.recent_data[22] > 0)
            {
                dTemp = controller.recent_data[79] * 0.1;
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = dTemp;
                    controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum = dTemp;
                }
                else
                {
                    if (dTemp > controller.loggingDataForStatus[i].max)
                        controller.loggingDataForStatus[i].max = dTemp;
                    if (dTemp < controller.loggingDataForStatus[i].min)
                        controller.loggingDataForStatus[i].min = dTemp;
                    controller.loggingDataForStatus[i].sum += dTemp;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
                controller.loggingDataForStatus[i].count = 0;
        }

        /// <summary>
        /// Turns the six statistic slots into a TrendLogItems and then empties the buffer. Only
        /// slots with count above 0 add an item, so a sensor disabled at the end of the period or
        /// never sampled is left out. Max, min and average are rounded to one decimal; the average
        /// is sum divided by count, for example sum 70.5 over 3 samples gives 23.5. After it
        /// returns, the next TrendDataLogging call starts a new period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Reused for every slot; each is reassigned inside the guarded block before use.
            double dMax = 0.0;
            double dMin = 0.0;
            double dAverage = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            int i = 0; // temperature
            if (controller.loggingDataForStatus[i].count > 0)
            {
                dMax = controller.loggingDataForStatus[i].max;
                // Math.Round with one digit uses its default midpoint-to-even rule.
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[i].min;
                dMin = Math.Round(dMin, 1);
                // count is above 0 in this block, so the division cannot be by zero.
                dAverage = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                dAverage = Math.Round(dAverage, 1);

                // Temperature also passes recent_data[0] in tenths as its extra value with flag
                // true, and humidity below does the same with recent_data[1]. Address 275 is the
                // key that the Excel and print writers look up.
                items.AddTrendItem(275, dMax, dAverage, dMin, controller.recent_data[0] * 0.1, true);
            }

            i = 1; // humidity
            if (controller.loggingDataForStatus[i].count > 0)
            {
                dMax = controller.loggingDataForStatus[i].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[i].min;
                dMin = Math.Round(dMin, 1);
                dAverage = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                dAverage = Math.Round(dAverage, 1);

                items.AddTrendItem(274, dMax, dAverage, dMin, controller.recent_data[1] * 0.1, true);
            }

            i = 2; // 감시1
            if (controller.loggingDataForStatus[i].count > 0)
            {
                dMax = controller.loggingDataForStatus[i].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[i].min;
                dMin = Math.Round(dMin, 1);
                dAverage = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                dAverage = Math.Round(dAverage, 1);

                // Monitor and defrost items pass 0.0 and false instead of a current setting value.
                items.AddTrendItem(276, dMax, dAverage, dMin, 0.0, false);
            }        
             
            i = 3; // 감시2
            if (controller.loggingDataForStatus[i].count > 0)
            {
                dMax = controller.loggingDataForStatus[i].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[i].min;
                dMin = Math.Round(dMin, 1);
                dAverage = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                dAverage = Math.Round(dAverage, 1);

                items.AddTrendItem(277, dMax, dAverage, dMin, 0.0, false);
            }

            i = 4; // 감시3
            if (controller.loggingDataForStatus[i].count > 0)
            {
                dMax = controller.loggingDataForStatus[i].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[i].min;
                dMin = Math.Round(dMin, 1);
                dAverage = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                dAverage = Math.Round(dAverage, 1);

                items.AddTrendItem(278, dMax, dAverage, dMin, 0.0, false);
            }

            i = 5; // 제상온도
            if (controller.loggingDataForStatus[i].count > 0)
            {
                dMax = controller.loggingDataForStatus[i].max;
                dMax = Math.Round(dMax, 1);
                dMin = controller.loggingDataForStatus[i].min;
                dMin = Math.Round(dMin, 1);
                dAverage = (double)controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                dAverage = Math.Round(dAverage, 1);

                items.AddTrendItem(279, dMax, dAverage, dMin, 0.0, false);
            }

            // Logging Data Clear !!!!!!
            // 성공 이후 내부 로깅 버퍼를 초기화 한다.
            controller.ClearLoggingBuffer();
            // Marks the start of the next period right after the buffer is cleared; both happen
            // even when no slot added an item.
            controller.first_data_logging_time = System.DateTime.Now;

            return items;
        }
        
        /// <summary>
        /// Writes one controller's block of 8 columns starting at column datum: the frame first,
        /// then the data values. On success datum moves on by 8 so the next controller's block
        /// lands right after this one. Any exception is swallowed and false is returned, with datum
        /// left unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // 8 matches the columns datum to datum+7 used by the frame and the data writer.
                datum += 8;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the six export columns in the same order as GetTrendDataItems. Temperature and
        /// humidity each have a setting entry and a measure entry on one address, told apart by the
        /// bool; the other four map one label to one address.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;
            ExcelTrendGroup group;
            ExcelTrenditems[] items = new ExcelTrenditems[6]; // Temper, RH, 감시1, 감시2, 감시3, 제상온도
            items[0] = new ExcelTrenditems(
                    Res2Str("temper"),
                    new ExcelTrenditem[]
                    {
                          new ExcelTrenditem(Res2Str("setting"), 275, true),
                          new ExcelTrenditem(Res2Str("measure"), 275, false)
                    }
                );
            items[1] = new ExcelTrenditems(
                    Res2Str("humi"),
                    new ExcelTrenditem[]
                    {
                          new ExcelTrenditem(Res2Str("setting"), 274, true),
                          new ExcelTrenditem(Res2Str("measure"), 274, false)
                    }
                );
            items[2] = new ExcelTrenditems("감시1", 276);
            items[3] = new ExcelTrenditems("감시2", 277);
            items[4] = new ExcelTrenditems("감시3", 278);
            // Only the defrost entry sets horizontalWidth, to 10.
            items[5] = new ExcelTrenditems(Res2Str("defrost_temper"), 279) { horizontalWidth = 10};

            group = new ExcelTrendGroup(controllerName, items);

            return group;
        }

        #region Excel Report        
        /// <summary>
        /// Draws the fixed frame of one controller block. EPPlus GetAddress takes the row before
        /// the column, so datum is a column index: row 4 holds the merged controller name, row 5
        /// the group labels, row 6 the setting and measure labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT the data cells that ExcelPrintData fills. Returns at
        /// once when ws is null.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            // 이름 부분 합치기
            int n = datum + 7;
            // The name cell spans 8 columns; for example datum 3 gives row 4, columns 3 to 10
            // (C4:J4).
            var cell = ExcelCellBase.GetAddress(4, datum, 4, n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                ws,
                cell,
                10.0f,
                "",
                true,
                ref excelFontColor,
                ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName);

            // 온도
            n = datum;
            n++;
            // Temperature label merged over columns datum and datum+1 in row 5, above its setting
            // and measure labels.
            cell = ExcelCellBase.GetAddress(5, datum, 5, n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                ws,
                cell,
                10.0f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("temper"));


            // col is passed as the row argument (5) and row as the column argument, here datum+2,
            // so humidity spans columns datum+2 and datum+3.
            int col = 5;
            int row = n + 1;
            n = row;
            cell = ExcelCellBase.GetAddress(col, row, col, ++n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                  ws,
                  cell,
                  10.0f,
                  "",
                  false,
                  ref excelFontColor,
                  ref excelCellColor4,
                  OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                  OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                  Res2Str("humi"));

            col = 5;
            row = n + 1;
            n = row;
            // The single-column groups merge rows 5 and 6 instead, since they have no
            // setting/measure split; monitor 1 takes column datum+4, and monitors 2 and 3 and
            // defrost take datum+5 to datum+7 below.
            cell = ExcelCellBase.GetAddress(col, row, col+1, n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                  ws,
                  cell,
                  10.0f,
                  "",
                  false,
                  ref excelFontColor,
                  ref excelCellColor4,
                  OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                  OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                  "감시1");

            col = 5;
            row = n + 1;
            n = row;
            cell = ExcelCellBase.GetAddress(col, row, col + 1, n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                  ws,
                  cell,
                  10.0f,
                  "",
                  false,
                  ref excelFontColor,
                  ref excelCellColor4,
                  OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                  OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                  "감시2");

            col = 5;
            row = n + 1;
            n = row;
            cell = ExcelCellBase.GetAddress(col, row, col + 1, n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                  ws,
                  cell,
                  10.0f,
                  "",
                  false,
                  ref excelFontColor,
                  ref excelCellColor4,
                  OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                  OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                  "감시3");
                       
            col = 5;
            row = n + 1;
            n = row;
            cell = ExcelCellBase.GetAddress(col, row, col + 1, n);
            ws.Cells[cell].Merge = true;
            SetExcelText(
                  ws,
                  cell,
                  10.0f,
                  "",
                  false,
                  ref excelFontColor,
                  ref excelCellColor4,
                  OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                  OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                  Res2Str("defrost"));

            // 설정,측정 문자 넣기
            n = datum;

            // Temper Setting & measure
            cell = ExcelCellBase.GetAddress(6, n);
            // Row 6 labels: setting at column datum and measure at datum+1, then the same pair for
            // humidity at datum+2 and datum+3.
            SetExcelText(ws,
                cell,
                9.0f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting"));

            // Width goes to column n+1, so the four such calls set columns datum+1 to datum+4 to
            // 6.63.
            ws.Column(n + 1).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++n);
            SetExcelText(ws,
                cell,
                9.0f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure"));

            ws.Column(n + 1).Width = 6.63;

            // Humi Setting & measure
            cell = ExcelCellBase.GetAddress(6, ++n);
            SetExcelText(ws,
                cell,
                9.0f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting"));

            ws.Column(n + 1).Width = 6.63;

            cell = ExcelCellBase.GetAddress(6, ++n);
            SetExcelText(ws,
                cell,
                9.0f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure"));

            ws.Column(n + 1).Width = 6.63;
            
            // Outer thin border from row 4 down to the last data row,
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT, across all 8 columns, given by its four corner
            // cells.
            n = datum + 7;
            // Border
            SetBorderAround(
                ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, n),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, n),
                ExcelBorderStyle.Thin);

            n = datum + 7;
            cell = ExcelCellBase.GetAddress(5, datum, 5, n);
            // Thin lines above and below the group label row.
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
           
            // 온도 선넣기
            n = datum;
            n += 7;
            cell = ExcelCellBase.GetAddress(6, datum, 6, n);
            // Thin line under the setting/measure label row across the whole block.
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 선넣기
            n = datum;
            // Arguments are evaluated left to right, so the two ++n give columns datum+1 and
            // datum+2; dotted left and right edges on those columns from row 6 down mark the seams
            // around the temperature measure and humidity setting cells.
            cell = ExcelCellBase.GetAddress(6, ++n, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++n);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            n = datum;
            n++;
            // Thin right edges from row 5 down on columns datum+1, datum+3, datum+4, datum+5 and
            // datum+6 close the temperature pair, the humidity pair and each single-column group;
            // the block's far right edge comes from the outer border.
            cell = ExcelCellBase.GetAddress(5, n, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, n);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            n += 2;
            cell = ExcelCellBase.GetAddress(5, n, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, n);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            n++;
            cell = ExcelCellBase.GetAddress(5, n, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, n);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            n++;
            cell = ExcelCellBase.GetAddress(5, n, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, n);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            n++;
            cell = ExcelCellBase.GetAddress(5, n, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, n);
            ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            n = Convert.ToChar(datum + 7);
            // Dotted bottom lines on data rows 7 to 5+DAILY_REPORT_TOTAL_RECORD_COUNT across
            // columns datum to datum+7; the last data row is left out because the outer thin
            // border already closes it.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT-1; i++)
            {
                 
                cell = ExcelCellBase.GetAddress(i+7, datum, i + 7,n);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of one block from log arrays keyed by channel address. Row i+7 takes
        /// entry i, and only entries with bSet true are written, so empty periods stay blank.
        /// Temperature and humidity write guide into their setting column and avg into their
        /// measure column; the monitors and defrost write only avg. Each present array needs at
        /// least DAILY_REPORT_TOTAL_RECORD_COUNT entries, while a missing key or a null array skips
        /// that channel.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            string cell = string.Empty;
            // row is used as a column index. It starts one past datum, at the temperature measure
            // column, and then moves to the first column of each later group.
            int row = datum;
            row++;
            LogValue[] log;

            // 온도
            if (logValues.ContainsKey(275))
            {
                log = null;
                if (logValues.TryGetValue(275, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                // The setting value goes into column datum, beside the measure in
                                // column datum+1.
                                cell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].guide);

                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].avg);
                            }
                        }
                    }
                }
            }

            // 습도
            row++;
            // row is now datum+2, the humidity setting column.
            if (logValues.ContainsKey(274))
            {
                log = null;
                if (logValues.TryGetValue(274, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].guide);

                                // Humidity is the second two-column group. Its measure goes one
                                // column to the right of its setting, and row then moves on by two
                                // for monitor 1.
                                cell = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].avg);
                            }
                        }
                    }
                }
            }          

            // 감시1	 
            row += 2;
            // row is now datum+4, past the humidity measure column; monitors 1 to 3 and defrost
            // each take the next single column, up to datum+7.
            if (logValues.ContainsKey(276))
            {
                log = null;
                if (logValues.TryGetValue(276, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].avg);
                            }
                        }
                    }
                }
            }

            // 감시2
            row++;
            // row is now datum+5 for monitor 2.
            if (logValues.ContainsKey(277))
            {
                log = null;
                if (logValues.TryGetValue(277, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].avg);
                            }
                        }
                    }
                }
            }

            // 감시3
            row++;
            // row is now datum+6 for monitor 3.
            if (logValues.ContainsKey(278))
            {
                log = null;
                if (logValues.TryGetValue(278, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].avg);
                            }
                        }
                    }
                }
            }           
          
            // 제상
            row++;
            // row is now datum+7, the last column of the block, for the defrost temperature.
            if (logValues.ContainsKey(279))
            {
                log = null;
                if (logValues.TryGetValue(279, out log))
                {
                    if (log != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (log[i].bSet)
                            {
                                cell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(
                                    ws,
                                    cell,
                                    8.0f,
                                    "",
                                    false,
                                    ref excelFontColor,
                                    ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                    log[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend Data
        /// <summary>
        /// Fills items with the six channel labels in index order 0 to 5 and returns 6, or -1 when
        /// items is null; the list is cleared first so repeated calls do not pile up labels. Index
        /// i here matches GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("감시1");
            items.Add("감시2");
            items.Add("감시3");
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps a label index to its channel address: 0 gives 275 (temperature), 1 gives 274
        /// (humidity) and 2 to 5 give 276 to 279. Any other index, negative ones included, returns
        /// 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort addr = 0xffff;

            if (index == 0)
                addr = 275;
            else if (index == 1)
                addr = 274;
            else if (index == 2)
                addr = 276;
            else if (index == 3)
                addr = 277;
            else if (index == 4)
                addr = 278;
            else if (index == 5)
                addr = 279;

            return addr;
        }
        #endregion
        
        // Polling 을 할 필요가 없다. Cycle 을 로그 버퍼에서 지원한다.
        // 실제 Read Mutiple 로 긁어가서 쓸 뿐이다.
        // -1 => Polling 이 필요 없다는 뜻
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            // Returns no request frame for any id or index, in line with the -1 count above.
            return null;
        }
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // Reports every received packet as not handled here.
            return false;
        }

        #region Print DataUI
        // DataPrintUI 를 위한 함수
        public int GetPrintPageWidth()
        {
            // 400 is the sum of the column widths PrintLogData draws: 100 each for temperature and
            // humidity and 50 for each of the four single groups.
            return 400;
        }
        /// <summary>
        /// Draws the header and then the data columns for one controller on a page. From y = 70 it
        /// draws a 30-pixel name row across the page width, a 20-pixel group label row and a
        /// 20-pixel setting/measure row, so data starts at y = 140. Each PrintLogDataItem call gets
        /// the current left offset; addend marks the two-column groups and also sets how far the
        /// offset moves, 100 or 50.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int nY = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, nY, pageWidth, 30, mSFAlignmentCenter);
            nY += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, nY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, nY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시1", g, mNormalFont, leftOffset + 200, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시2", g, mNormalFont, leftOffset + 250, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("감시3", g, mNormalFont, leftOffset + 300, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("제상센서", g, mNormalFont, leftOffset + 350, nY, 50, 20, mSFAlignmentCenter);
            // H,L
            nY += 20;
            // Sub-labels line up with the data: setting/measure pairs at offsets 0/50 and 100/150,
            // and measure-only labels at 200, 250, 300 and 350.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, nY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, nY, 50, 20, mSFAlignmentCenter);

            nY += 20;

            int lineTop = nY;

            // 온도
            bool addend = true;
            // With a starting offset L, temperature draws at L, humidity at L+100 and the single
            // groups at L+200, L+250, L+300 and L+350, matching the header positions.
            PrintLogDataItem(g, 275, logValues, leftOffset, nY, addend, PageNo);
            leftOffset += (addend ? 100 : 50);

            // 습도
            addend = true;
            PrintLogDataItem(g, 274, logValues, leftOffset, nY, addend, PageNo);
            leftOffset += (addend ? 100 : 50);
      
            // 감시1
            addend = false;
            // addend false makes this a single 50-pixel column, so the offset moves by 50.
            PrintLogDataItem(g, 276, logValues, leftOffset, nY, addend, PageNo);
            leftOffset += (addend ? 100 : 50);

            // 감시2
            addend = false;
            PrintLogDataItem(g, 277, logValues, leftOffset, nY, addend, PageNo);
            leftOffset += (addend ? 100 : 50);

            // 감시3
            addend = false;
            PrintLogDataItem(g, 278, logValues, leftOffset, nY, addend, PageNo);
            leftOffset += (addend ? 100 : 50);

            // 제상
            addend = false;
            PrintLogDataItem(g, 279, logValues, leftOffset, nY, addend, PageNo);
            leftOffset += (addend ? 100 : 50);            
        }
        #endregion

        #region Data UI
        public DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // InitializeUI is called before returning, so callers receive a view whose controls
            // are already set up.
            XProtocol.DetailView.BaseDetailView newDetailView = new XProtocol.DetailView.DV_UCTHC3PV30(controller, controller.Name);
            newDetailView.InitializeUI();

            return newDetailView;
        }

        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Starting texts for a list item, "-0" placeholders for the combined
            // temperature/humidity and the three monitor readings, shown until
            // UpdateUIForControllerItem writes real values.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "온도/습도", " -0℃/ -0%", "감시1", "-0℃", "감시2", "-0℃", "감시3", "-0℃", 4, false, false, false);
        }

        // 통신 에러 발생시 처리
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            //// ControllerItem의 UI를 처리합니다.
            item.InitDataForNoReply();
        }

        // 폴링 성공시 처리
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Two-byte scratch buffer reused for every reading. Packet values are stored high byte
            // first, so each reading copies the later byte into raw[0] and the earlier into
            // raw[1]; BitConverter.ToInt16 reads raw[0] as the low byte on little-endian machines.
            // Example: packet[155] = 0xFF and packet[156] = 0x9C give 0xFF9C = -100, shown as
            // "-10.0℃".
            byte[] raw = new byte[2];
            short nData = 0; 
                    
            // 감시1
            if (packet[42] == 0)
                item.IsShowValue2 = false;
            else
            {
                // Monitor 1 is shown only when its enable byte packet[42] is nonzero; when it is 0
                // the previous Value2Current text is kept and only hidden.
                item.IsShowValue2 = true;
                raw[0] = packet[156];
                raw[1] = packet[155];
                nData = BitConverter.ToInt16(raw, 0);
                item.Value2Current = String.Format("{0:F1}℃", (nData * 0.1));
            }
          
            // 감시2
            if (packet[44] == 0)
                item.IsShowValue3 = false;
            else
            {
                // Same as monitor 1, with enable byte packet[44] and value bytes 157 and 158.
                item.IsShowValue3 = true;
                raw[0] = packet[158];
                raw[1] = packet[157];
                nData = BitConverter.ToInt16(raw, 0);
                item.Value3Current = String.Format("{0:F1}℃", (nData * 0.1));
            }

            // 감시3
            if (packet[46] == 0)
                item.IsShowValue4 = false;
            else
            {
                // Same again, with enable byte packet[46] and value bytes 159 and 160.
                item.IsShowValue4 = true;
                raw[0] = packet[160];
                raw[1] = packet[159];
                nData = BitConverter.ToInt16(raw, 0);
                item.Value4Current = String.Format("{0:F1}℃", (nData * 0.1));
            }
            
            // 온도
            raw[0] = packet[154];
            raw[1] = packet[153];
            nData = BitConverter.ToInt16(raw, 0);
            // Temperature is written first with a trailing "/" and humidity is appended below,
            // giving text such as "23.5℃/45.0%"; this assignment also drops the previous text that
            // the += builds on, so the order matters.
            item.Value1Current = String.Format("{0:F1}℃/", (nData * 0.1));

            // 습도
            raw[0] = packet[152];
            raw[1] = packet[151];
            nData = BitConverter.ToInt16(raw, 0);
            item.Value1Current += String.Format("{0:F1}%", (nData * 0.1));
            
            // 상태
            item.IsRunning = controller.IsRunning;
            // Running and warning flags come from the Controller's own state, not from this
            // packet.
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        //FloorPlanPannel Data 처리
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // Hands the whole update to the shared BaseFPPProcess instance.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Sends a run or stop request through XProtocolManager's ChangeBit, passing the
            // "run_handling" label, address 259, the value 1, bRun and the "Run"/"Stop" texts.
            XProtocolManager.Instance().
                ChangeBit(controller, Res2Str("run_handling"), 259, 1, bRun, "Run", "Stop");  
        }
        public void SetClock(Common.Controller controller)
        {

        }
        #endregion

        #endregion
    }
}
