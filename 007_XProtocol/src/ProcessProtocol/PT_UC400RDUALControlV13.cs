/*
 * Turns the raw status data of a controller with two temperature channels and a humidity reading
 * into several outputs: change-log text, alarm lists, running and warning flags, trend statistics,
 * a daily Excel block, a printed column strip and list-panel values, all behind the shared
 * process-protocol interface. Callers get the single instance through Instance() and pass in a
 * Controller together with either a received byte packet or its recent_data words.
 * TrendDataLogging is called once per sample and grows four min/max/sum/count slots in
 * controller.loggingDataForStatus. SummaryTrendData later turns those slots into one TrendLogItems
 * record under addresses 276, 277, 280 and 295, then clears them. The trend item list, the Excel
 * block and the printed page use the same four addresses in the same order, so they must stay in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using Util;
using Common;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Helpers called here without qualification, such as Res2Str, SetExcelText, SetBorderAround,
    /// DrawTextWithRect, the fonts, the excelCellColor fields and DAILY_REPORT_TOTAL_RECORD_COUNT,
    /// are inherited from BaseProcessProtocolData. This class holds no per-controller state of its
    /// own; all of that lives on the Controller passed in.
    /// </summary>
    public class PT_UC400RDUALControlV13 : BaseProcessProtocolData , IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread which skips the lock in Instance() never sees a
        /// reference to an object that is only partly built.
        /// </summary>
        private static volatile PT_UC400RDUALControlV13 _instance = null;
        /// <summary>
        /// Private lock object that guards the one-time construction; because it is never exposed,
        /// no outside code can lock on it.
        /// </summary>
        private static Object syncRoot = new Object();
        
        /// <summary>
        /// Double-checked locking: the unlocked test keeps later calls free of the lock, and the
        /// second test inside the lock stops two threads that both saw null from each building an
        /// instance.
        /// </summary>
        public static PT_UC400RDUALControlV13 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_UC400RDUALControlV13();
                }
            }
        
            return _instance;
        }

        #region Implement Override Method
        #region Control Common Method
        /// <summary>
        /// Builds the history text for a write of value to register address, in the form "itemName
        /// &lt;changed&gt; : shown value". Numeric settings show the raw value with itemUnit
        /// appended; for example address 200, value 23.5 and unit ℃ give "itemName &lt;changed&gt;
        /// : 23.5℃". Coded settings show a localized label instead. An address that is not listed,
        /// or a code outside its listed codes, leaves the result as an empty string. The controller
        /// argument is not read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingString = string.Empty;

            switch (address)
            {
                case 200:   //냉방온도-집중방식
                case 201:   //난방온도-집중방식
                case 202:   //냉방온도설정부하 1
                case 203:   //난방온도설정부하 1
                case 204:   //냉방온도설정부하 2
                case 205:   //난방온도설정부하 2

                case 212:   //가습온도제어
                case 213:   //제습온도제어
                case 227:   //댐퍼제어온도-급기
                case 228:   //댐퍼제어온도-배기
                case 229:   //급기진동토출압제한
                case 230:   //배기증기진동토출압제한
                case 238:   //냉방외기댐퍼조절온도
                case 239:   //CO2농도-환기 
                case 240:   //동파방지설정온도
                case 241:   //축냉온도설정
                case 244:   //냉방온도설정부하 1
                case 245:   //난방온도설정부하 1
                case 246:   //냉방온도설정부하 2
                case 247:   //난방온도설정부하 2

                case 257:   //CO2 운전 경고 optional
                case 258:   //PM2.5 운전 경고 optional
                case 259:   //가스 운전 경고 optional
                case 260:   //차압 운전 경고 optional (smartroom downward)
                case 261:   //냉각수 고/저온 경보설정 optional
                case 290:   // 응축수펌프 강제운전온도(HRUV)
                case 291:   // 응축수펌프 강제운전온도2(HRUV)
                    // Plain numeric settings use the default double formatting, so 25 prints as
                    // "25", not "25.0".
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 206:   //DH1 가열기온도설정
                case 207:   //DH2 가열기온도설정
                case 208:   //DH3 가열기온도설정
                case 209:   //DH4 가열기온도설정
                case 217:   //DH5 가열기온도설정
                case 218:   //DH6 가열기온도설정
                case 219:   //DH7 가열기온도설정
                case 220:   //DH8 가열기온도설정
                case 221:   //DH9 가열기온도설정
                case 222:   //DH10 가열기온도설정
                case 223:   //DH11 가열기온도설정
                case 224:   //DH12 가열기온도설정
                case 225:   //DH13 가열기온도설정
                case 226:   //DH14 가열기온도설정
                case 231:   //풍량이상검출기능
                case 253:   //PLASMA 설정온도
                case 254:   //외기 지수1
                    // For these addresses 0 is the off value: 0 prints the localized unused word
                    // without a unit, and any other value prints as a number followed by the unit.
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 232:   //DA1 가열기온도설정
                case 233:   //DA2 가열기온도설정
                case 234:   //DA3 가열기온도설정
                case 235:   //DA4 가열기온도설정
                    // The DA heater settings use -100.0 rather than 0 as the off value, so 0 here
                    // is a real setting and prints as "0" plus the unit. The test is an exact
                    // double comparison, so only exactly -100 maps to unused.
                    if(value == -100.0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Zero prints the literal text LP rather than a localized word; any other value
                // prints as a number with the unit.
                case 210:   //고저압동작설정
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "LP");
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Codes 0, 1 and 2 map to the manual, auto and switching labels. No branch assigns
                // any other code, so other codes return an empty string.
                case 211:   //운전모드설정 0:수동, 1:자동, 2:자동제어
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("switching"));
                    break;

                // Control-method codes 0 to 4. Code 3 gets the average-control label, and it is
                // the same value at this same address 215 that makes UpdateUIForControllerItem
                // show its third value. Codes above 4 produce an empty string.
                case 215:   //제어 방식 0:동시제어 1:부하분담1 2:부하분담2 3:평균제어 4:개별제어
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("simultaneous_control"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_3"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("average_control"));
                    else if (value == 4)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indivisual_control"));
                    break;

                // Codes 0 to 3 give the unused, natural, heater and hot gas labels; any other code
                // gives an empty string.
                case 236:   //응축기 방식 1
                case 237:   //응축기 방식 2
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 3)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;

                // 0 gives NTC and every non-zero value gives PT, so this case never returns an
                // empty string.
                case 242:   //외기온도 Sensor 종류설정
                case 243:   //외기온도 Sensor 종류설정
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "NTC");
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "PT");
                    break;

                // 0 gives the linear label and any other value gives the integration label.
                case 255:   //증발팽창밸브 종류
                case 292:   //증발팽창밸브 2종류
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("linear_switching"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integration_switching"));
                    break;

                // 0 prints the unused label and any non-zero value prints the used label.
                case 256:   //HIC사용여부
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Addresses not handled here get no text, for example the run register 262 that
                // RunControl writes, and 214, 216 and 248 to 252.
                default:
                    break;
            }

            return controllingString;
        }
        #endregion

        #region Controller Operation Method
        /// <summary>
        /// Fills items with one entry per set alarm bit and returns the entry count, or -1 when
        /// items is null. Keys number the bits across three status bytes: byte 130 gives keys 0 to
        /// 7, byte 129 keys 8 to 15 and byte 132 keys 16 to 21. Bit 3 of bytes 130 and 129 has no
        /// entry, so keys 3 and 11 never appear. data must hold at least 133 bytes, and controller
        /// is not read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so the dictionary holds only this packet's alarms; without it, Add
            // would throw on a key left over from the previous call.
            items.Clear();

            int index = 130;
            // Example: data[130] = 0x23 has bits 0, 1 and 5 set, which adds keys 0, 1 and 5 with
            // the fan, compressor and defrost labels, each followed by "1".
            if ((data[index] & 0x1) > 0)
                items.Add(0, string.Format("{0}{1}", Res2Str("fan"), "1"));
            if ((data[index] & 0x2) > 0)
                items.Add(1, string.Format("{0}{1}", Res2Str("comp"), "1"));
            if ((data[index] & 0x4) > 0)
                items.Add(2, string.Format("{0}{1}", Res2Str("lp"), "1"));
            if ((data[index] & 0x10) > 0)
                items.Add(4, string.Format("{0}", Res2Str("lp1_unstable_alarm")));
            if ((data[index] & 0x20) > 0)
                items.Add(5, string.Format("{0}{1}", Res2Str("defrost1"), "1"));
            if ((data[index] & 0x40) > 0)
                items.Add(6, string.Format("{0}{1}", Res2Str("low_temper"), "1"));
            if ((data[index] & 0x80) > 0)
                items.Add(7, string.Format("{0}{1}", Res2Str("high_temper"), "1"));

            // Byte 129 has the same bit layout for the second unit, with keys shifted up by 8 and
            // labels ending in "2".
            index = 129;
            if ((data[index] & 0x1) > 0)
                items.Add(8, string.Format("{0}{1}", Res2Str("fan"), "2"));
            if ((data[index] & 0x2) > 0)
                items.Add(9, string.Format("{0}{1}", Res2Str("comp"), "2"));
            if ((data[index] & 0x4) > 0)
                items.Add(10, string.Format("{0}{1}", Res2Str("lp2"), "2"));
            if ((data[index] & 0x10) > 0)
                items.Add(12, string.Format("{0}", Res2Str("lp2_unstable_alarm")));
            if ((data[index] & 0x20) > 0)
                items.Add(13, string.Format("{0}{1}", Res2Str("defrost"), "2"));
            if ((data[index] & 0x40) > 0)
                items.Add(14, string.Format("{0}{1}", Res2Str("low_temper"), "2"));
            if ((data[index] & 0x80) > 0)
                items.Add(15, string.Format("{0}{1}", Res2Str("high_temper"), "2"));

            // In byte 132, bits 0 to 3 add the fixed names AI1 to AI4 and bits 4 and 5 add the two
            // humidifier labels; bits 6 and 7 add nothing.
            index = 132;
            if ((data[index] & 0x1) > 0)
                items.Add(16, string.Format("{0}", "AI1"));
            if ((data[index] & 0x2) > 0)
                items.Add(17, string.Format("{0}", "AI2"));
            if ((data[index] & 0x4) > 0)
                items.Add(18, string.Format("{0}", "AI3"));
            if ((data[index] & 0x8) > 0)
                items.Add(19, string.Format("{0}", "AI4"));

            if ((data[index] & 0x10) > 0)
                items.Add(20, string.Format("{0}", Res2Str("humidify")));
            if ((data[index] & 0x20) > 0)
                items.Add(21, string.Format("{0}", Res2Str("humidification_sensor")));

            // Count() is the LINQ extension method; on a Dictionary it gives the same number as
            // the Count property.
            return items.Count();
        }

        /// <summary>
        /// The running state comes from bit 0 of byte 128 alone; the other bits of that byte are
        /// ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[128] & 0x1) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Tests whole bytes rather than single bits, so any set bit in bytes 130, 129 or 132
        /// counts. That includes bits for which CheckWarningData adds no entry, so this can return
        /// true while CheckWarningData returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[130] > 0 || data[129] > 0 || data[132] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of four running statistics in controller.loggingDataForStatus,
        /// which SummaryTrendData later averages and clears. Raw words are scaled by 0.1, so a
        /// recent_data value of 253 becomes 25.3. Slot 0 reads word 76 when word 42 is 0 and word
        /// 78 otherwise. Slot 1 picks word 77 or 79 by word 43 in the same way. Slots 2 and 3
        /// always read words 80 and 95. Every call adds exactly one count to each of the four
        /// slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double tempValue;
            if (controller.recent_data[42] == 0)
            {
                tempValue = controller.recent_data[76] * 0.1;
                // The first sample after a clear sets max, min and sum outright, so no value from
                // the previous period can survive as an extreme.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = tempValue;
                    controller.loggingDataForStatus[0].min = tempValue;
                    controller.loggingDataForStatus[0].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = tempValue;
                    controller.loggingDataForStatus[0].sum += tempValue;
                }
                controller.loggingDataForStatus[0].count++;
            }
            else
            {
                tempValue = controller.recent_data[78] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = tempValue;
                    controller.loggingDataForStatus[0].min = tempValue;
                    controller.loggingDataForStatus[0].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[0].max)
                        controller.loggingDataForStatus[0].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[0].min)
                        controller.loggingDataForStatus[0].min = tempValue;
                    controller.loggingDataForStatus[0].sum += tempValue;
                }
                controller.loggingDataForStatus[0].count++;
            }

            // Second temperature slot, with the same selector scheme as slot 0: word 43 chooses
            // between words 77 and 79.
            if (controller.recent_data[43] == 0)
            {
                tempValue = controller.recent_data[77] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = tempValue;
                    controller.loggingDataForStatus[1].min = tempValue;
                    controller.loggingDataForStatus[1].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = tempValue;
                    controller.loggingDataForStatus[1].sum += tempValue;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                tempValue = controller.recent_data[79] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = tempValue;
                    controller.loggingDataForStatus[1].min = tempValue;
                    controller.loggingDataForStatus[1].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = tempValue;
                    controller.loggingDataForStatus[1].sum += tempValue;
                }
                controller.loggingDataForStatus[1].count++;
            }

            tempValue = controller.recent_data[80] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = tempValue;
                controller.loggingDataForStatus[2].min = tempValue;
                controller.loggingDataForStatus[2].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = tempValue;
                controller.loggingDataForStatus[2].sum += tempValue;
            }
            controller.loggingDataForStatus[2].count++;


            // Slot 3 is accumulated on every call, even though SummaryTrendData reports it only
            // when recent_data[15] is 3.
            tempValue = controller.recent_data[95] * 0.1;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = tempValue;
                controller.loggingDataForStatus[3].min = tempValue;
                controller.loggingDataForStatus[3].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[3].max)
                    controller.loggingDataForStatus[3].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[3].min)
                    controller.loggingDataForStatus[3].min = tempValue;
                controller.loggingDataForStatus[3].sum += tempValue;
            }
            controller.loggingDataForStatus[3].count++;
        }

        /// <summary>
        /// Turns the accumulated slots into one trend record and starts a new period. Each slot
        /// with at least one sample yields max, min and average rounded to one decimal; for
        /// example, a sum of 75.9 over a count of 3 gives an average of 25.3. A slot with count 0
        /// is skipped, so an empty period gives a record with no items and never divides by zero.
        /// Addresses 276, 277, 280 and 295 name the slots and must match GetTrendDataItemAddress
        /// and the Excel and print layouts.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendLogItem = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // The setting value passed along with the statistics comes from recent_data[0],
                // also scaled by 0.1.
                trendLogItem.AddTrendItem(276, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // The second unit's setting comes from recent_data[1] only when recent_data[15] is
                // 4; in every other case it reuses the first unit's setting from recent_data[0].
                if(controller.recent_data[15] == 4)
                    trendLogItem.AddTrendItem(277, max, avg, min, controller.recent_data[1] * 0.1, true);
                else
                    trendLogItem.AddTrendItem(277, max, avg, min, controller.recent_data[0] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                trendLogItem.AddTrendItem(280, max, avg, min, controller.recent_data[4] * 0.1, true);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                // Slot 295 is reported only when recent_data[15] is 3, and then with a setting of
                // 0 and the false flag. Otherwise its samples are cleared below without being
                // reported.
                if (controller.recent_data[15] == 3)
                    trendLogItem.AddTrendItem(295, max, avg, min, 0, false);
            }

            //clear data in buffer
            controller.ClearLoggingBuffer();
            //set start time of next record
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItem;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column datum. On success it moves datum
        /// 7 columns to the right so the next controller's block follows. Any exception from the
        /// layout or data steps, such as a log array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT,
        /// is caught and reported as false, and datum is left unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Seven columns: setting and measured columns for the three paired readings, plus
                // one measured column for address 295.
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the export header as four groups in the same order as GetTrendDataItems. The
        /// first three groups have a setting entry (true) and a measured entry (false) for the same
        /// address; the last group has only a measured entry for 295.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;

            ExcelDraw.ExcelTrendGroup etg;
            ExcelDraw.ExcelTrenditems[] headerList = new ExcelDraw.ExcelTrenditems[4];
            headerList[0] = new ExcelDraw.ExcelTrenditems(Res2Str("unit1_temper"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 276, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 276, false) });
            headerList[1] = new ExcelDraw.ExcelTrenditems(Res2Str("unit2_temper"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 277, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 277, false) });
            headerList[2] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 280, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 280, false) });
            headerList[3] = new ExcelDraw.ExcelTrenditems(Res2Str("average_sensor_value"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 295, false) });
            etg = new ExcelDraw.ExcelTrendGroup(title, headerList);

            return etg;
        }

        /// <summary>
        /// Draws the empty frame of a daily block. EPPlus GetAddress takes (row, column), so
        /// despite their names datum and the local row hold column indices, while the first
        /// argument is the sheet row. Row 4 holds the controller name across columns datum to
        /// datum+6, row 5 the group titles, row 6 the setting/measured labels, and rows 7 to
        /// 6+DAILY_REPORT_TOTAL_RECORD_COUNT one record each.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if(ws == null)
                return;

            int row;
            int col;
            string address = string.Empty;

            // datum+6 is the last of the block's seven columns.
            row = datum + 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            col = 5;
            // The unit 1 title spans columns datum and datum+1 of row 5.
            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, datum, col, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("unit1_temper"));

            col = 5;
            row++;
            // Arguments are evaluated left to right, so the start column is read before ++row
            // runs. With datum 10, this merges columns 12 to 13 and leaves row at 13.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row, col, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("unit2_temper"));

            col = 5;
            row++;
            // Same pattern for humidity, which spans columns datum+4 and datum+5.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row, col, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            // The average-sensor title covers the single column datum+6, because that group has no
            // setting column.
            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row, col, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("average_sensor_value"));

            row = datum;
            col = 6;
            // Row 6 labels alternate setting and measured across columns datum to datum+5, then a
            // final measured label goes in datum+6. Each column's width is set as its label is
            // written.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column index, which is what row holds here.
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(col, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 6;
            // Passes the four corner cells of the area from row 4 to row
            // 6+DAILY_REPORT_TOTAL_RECORD_COUNT across columns datum to datum+6.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 6;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted left borders on columns datum+1, +3 and +5, from row 6 to the last record
            // row, split each setting column from its measured column. The one on datum+7 lies
            // along the block's right edge.
            row = datum + 1;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left borders on columns datum+2, +4 and +6, from row 5 down, separate the four
            // groups.
            row = datum + 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 6;
            // Dotted bottom borders go under every record row except the last one.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows 7 onward with logged values, one column pair at a time. 276 writes
        /// guide to column datum and avg to datum+1, 277 uses datum+2 and datum+3, 280 uses datum+4
        /// and datum+5, and 295 writes only avg to datum+6. datum is a value parameter, so the
        /// shifts below do not reach the caller. Each array is read at indexes up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT - 1, and records with bSet false leave their cells
        /// blank.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row = 0;
            string address = string.Empty;

            row = datum;
            row++;
            LogValue[] lValue = null;

            if (logValues.ContainsKey(276))
            {
                if (logValues.TryGetValue(276, out lValue))
                {
                    if (lValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lValue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].avg);
                            }
                        }
                    }
                }
            }

            // Steps two columns to the next pair; row again names the measured column just to its
            // right.
            datum = datum + 2;
            row = datum + 1;

            if (logValues.ContainsKey(277))
            {
                if (logValues.TryGetValue(277, out lValue))
                {
                    if (lValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lValue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].avg);
                            }
                        }
                    }
                }
            }

            datum = datum + 2;
            row = datum + 1;

            if (logValues.ContainsKey(280))
            {
                if (logValues.TryGetValue(280, out lValue))
                {
                    if (lValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lValue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].avg);
                            }
                        }
                    }
                }
            }
            // datum now stands at the original datum+4, so row becomes the original datum+6, the
            // single measured column of the 295 group.
            row++;

            // Only avg is written for 295; this layout has no column for its guide value.
            if (logValues.ContainsKey(295))
            {
                if (logValues.TryGetValue(295, out lValue))
                {
                    if (lValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lValue[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, lValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the four trend labels. Each label's position is the index that
        /// GetTrendDataItemAddress maps to its address, so the two methods must change together.
        /// Returns 4, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("unit1_temper"));
            items.Add(Res2Str("unit2_temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("average_sensor_value"));

            return items.Count();
        }

        /// <summary>
        /// Maps list indexes 0 to 3 to addresses 276, 277, 280 and 295; any other index, including
        /// negative ones, returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort value = 65535;

            if (index == 0)
                value = 276;
            else if (index == 1)
                value = 277;
            else if (index == 2)
                value = 280;
            else if (index == 3)
                value = 295;

            return value;
        }

        /// <summary>
        /// These three members return constant values and read none of their arguments, so this
        /// type builds no polling frames and CheckRecvData returns false for every packet.
        /// </summary>
        public int GetPollingDataCount()
        {
            return -1;
        }
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }
        #endregion
        #region Print Method
        /// <summary>
        /// 350 matches the widths PrintLogData lays out: three 100-wide groups plus one 50-wide
        /// group.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }
        /// <summary>
        /// Draws one controller's column strip on a printed page starting at leftOffset. The name
        /// goes at y 70 across the page width, group titles at y 100, setting/measured labels at y
        /// 120, and the logged values from y 140 through PrintLogDataItem.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);

            topOffset = topOffset + 30;
            DrawTextWithRect(Res2Str("unit1_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("unit2_temper"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("average_sensor_value"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset = topOffset + 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset = topOffset + 20;
            int startOffset = topOffset;
            bool isSettingValue = true;
            isSettingValue = true;
            PrintLogDataItem(g, 276, logValues, leftOffset, topOffset, isSettingValue, PageNo);
            // Each paired group moves the strip right by 100, which is two 50-wide columns; a
            // measured-only group would move it by 50. isSettingValue must be set before each
            // call, because the same flag is passed to the item and also decides this step.
            leftOffset = leftOffset + (isSettingValue ? 100 : 50);
            isSettingValue = true;
            PrintLogDataItem(g, 277, logValues, leftOffset, topOffset, isSettingValue, PageNo);
            leftOffset = leftOffset + (isSettingValue ? 100 : 50);
            isSettingValue = true;
            PrintLogDataItem(g, 280, logValues, leftOffset, topOffset, isSettingValue, PageNo);
            leftOffset = leftOffset + (isSettingValue ? 100 : 50);

            // The last group prints measured values only, in the 50-wide column at the original
            // leftOffset+300.
            isSettingValue = false;
            PrintLogDataItem(g, 295, logValues, leftOffset, topOffset, isSettingValue, PageNo);
        }
        #endregion

        /// <summary>
        /// A new detail view is built on each call and has InitializeUI run before it is returned.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_UC400RDUALControlV13(controller
                                                                                            , controller.Name
                                                                                            );
            detailView.InitializeUI();

            return detailView;
        }

        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Seeds a list-panel item with four labeled values and placeholder readings of -0℃ and
            // -0%, which UpdateUIForControllerItem replaces. The show flags for value 2 and value
            // 3 start false and are switched on there depending on the mode.
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID      //connID
                                                                        , controller.ID               //cntID
                                                                        , controller.Name             //controllerName
                                                                        , Res2Str("unit1_temper")        //value1Name
                                                                        , "-0℃"                       //value1Current
                                                                        , Res2Str("unit2_temper")        //value2Name
                                                                        , "-0℃"                       //value2Current
                                                                        , Res2Str("average_sensor_value"), "-0℃" //value3Name
                                                                        , Res2Str("humi"), "-0%" //value4Name
                                                                        , 4                     //itemNo
                                                                        , false                       //isShowValue2
                                                                        , false
                                                                        , false
                                                                        );

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Only the item is reset; controller is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list panel from a raw packet. Each value is a signed 16-bit word stored
        /// high byte first, so the two bytes are swapped into BitConverter's little-endian order.
        /// For example, packet[155]=0x00 and packet[156]=0xFD give 253 and show "25.3℃", while 0xFF
        /// and 0xCE give -50 and "-5.0℃". Bytes up to index 164 are read directly.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] bytes = new byte[2];
            short sValue = 0;

            // packet[88] picks where the first temperature comes from: bytes 155-156 or bytes
            // 159-160. These offsets follow 3+2n and 4+2n for words n = 42, 76 and 78, the same
            // word indexes TrendDataLogging uses for slot 0.
            if (packet[88] == 0)
            {
                bytes[0] = packet[156];
                bytes[1] = packet[155];
                sValue = BitConverter.ToInt16(bytes, 0);

                item.Value1Current = string.Format("{0:F1}℃", sValue * 0.1);
            }
            else
            {
                bytes[0] = packet[160];
                bytes[1] = packet[159];
                sValue = BitConverter.ToInt16(bytes, 0);

                item.Value1Current = string.Format("{0:F1}℃", sValue * 0.1);
            }

            // Read by register address through CalAddress rather than by byte offset. Code 3 is
            // the one GetControllingString labels average control, and only under that code is the
            // third value shown.
            sValue = CalAddress.mGetConverterAddrToInt16(packet, 215);  //제어방식
            if (sValue == 3)
            {
                item.IsShowValue3 = true;

                sValue = CalAddress.mGetConverterAddrToInt16(packet, 295);
                item.Value3Current = string.Format("{0:F1}℃", sValue * 0.1);
            }
            else
            {
                item.IsShowValue3 = false;
            }


            // packet[34] decides whether two temperatures are shown. For 3 or 4 the first value
            // gets the unit 1 label and a second temperature appears; for any other value the
            // first value gets the generic temperature label and the second is hidden.
            if (packet[34] == 4 || packet[34] == 3)
            {
                item.Value1Name = Res2Str("unit1_temper");
                item.IsShowValue2 = true;
                // packet[90] chooses between bytes 157-158 and 161-162 for the second temperature,
                // mirroring the word 43 choice in TrendDataLogging.
                if (packet[90] == 0)
                {
                    bytes[0] = packet[158];
                    bytes[1] = packet[157];
                    sValue = BitConverter.ToInt16(bytes, 0);

                    item.Value2Current = string.Format("{0:F1}℃", sValue * 0.1);
                }
                else
                {
                    bytes[0] = packet[162];
                    bytes[1] = packet[161];
                    sValue = BitConverter.ToInt16(bytes, 0);

                    item.Value2Current = string.Format("{0:F1}℃", sValue * 0.1);
                }
            }
            else
            {
                item.Value1Name = Res2Str("temper");
                item.IsShowValue2 = false;
            }

            // Humidity is always shown; it comes from bytes 163-164, is scaled by 0.1 and ends
            // with %.
            bytes[0] = packet[164];
            bytes[1] = packet[163];
            sValue = BitConverter.ToInt16(bytes, 0);

            item.Value4Current = string.Format("{0:F1}%", sValue * 0.1);

            // The running and warning flags are copied from the controller object, not read from
            // this packet, and IsConnected is set true on every call.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_UC400RDUALV130001 instance, with the
            // same panel, controller and packet.
            FPPProcess.FPP_UC400RDUALV130001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes register 262, the value 1 and bRun to XProtocolManager.ChangeBit, together with a
        /// localized action name and the Run and Stop texts.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            //운전 사용시 ON(0X01),,정지 사용시 OFF (0x00)
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 262, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
