/*
 * Serves one controller model end to end: it builds the two register-read requests, accepts their
 * replies into the controller's buffer, and decodes run and warning bits from the buffered bytes.
 * It also keeps running max, min, sum and count figures for five measured points, and turns write
 * operations into log text. The same five points, at addresses 218, 213, 214, 215 and 217 and
 * always in that order, drive the trend list, the Excel template and daily block, the printed page
 * and the controller card. State lives in the Controller passed in (recent_data,
 * loggingDataForStatus, the data buffer), so the one shared instance keeps nothing per device.
 * Calls must follow a set order: GetPollingData index 0 then 1, with CheckRecvData seeing the
 * replies in that order, and TrendDataLogging per sample before SummaryTrendData, which clears the
 * statistics.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


using Util;

using System.Configuration;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing.Imaging;
using System.Linq.Expressions;
using System.Windows;

using Newtonsoft.Json;
using Common.ExcelDraw;

using XControls;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Compact Scre UC TP Controller
    /// </summary>
    public class PT_SCUCDDC470TPControlV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Single shared instance, created lazily by Instance; volatile so a thread that skips the
        /// lock still sees a fully built object.
        /// </summary>
        private static volatile PT_SCUCDDC470TPControlV100 _instance = null;
        /// <summary>
        /// Lock object used only by Instance while creating the shared instance.
        /// </summary>
        private static Object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from each
        /// building an instance.
        /// </summary>
        public static PT_SCUCDDC470TPControlV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCUCDDC470TPControlV100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log line for a write of value to address; controller and the other arguments
        /// are used only as text. The cases group addresses by how a value is shown: as a plain
        /// number, as "unused" for a sentinel, or as a fixed label for an enumerated value. An
        /// address not listed, or an enumerated value outside its listed cases, leaves the result
        /// as String.Empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strMessage = String.Empty;

            switch (address)
            {
                // Plain numeric settings: the value is printed with the default double formatting,
                // followed directly by the unit. For example, itemName "A", value 12.5 and unit
                // "℃" give "A" + changed text + " : 12.5℃".
                case 274:
                case 275:
                case 276:
                case 277:
                case 278:
                case 279:
                case 280:
                case 281:
                case 282:
                case 283:
                case 294:
                case 295:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 303:
                case 304:
                case 308:
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 323:
                case 325:
                case 330:
                    {
                        /*
							- 차압설정        274
							- OP압력SV        275
							- HP제한설정  276
							- HP설정(운전)  277
							- HP설정(열회수)    278
							- LP제한설정   279
							- LP설정(운전)    280
							- LP설정(열회수)  281
							- 냉각온도SV     282
							- 냉각설정온도    283
							- 외기온도보정    294
							- 외기설정온도    295
							- 목표유출수온도  297
							- 동절기유입수온도 298
							- 과냉도      299
							- 과열도      300
							- 유량가산     301
							- 부하하강설정온도 303
							- 부하상승설정온도 304
							- 제어설정온도    308
							- 제어절환온도편차1  309
							- 제어절환온도편차2  310
							- 제한설정        311
							- 유입수온도편차     312
							- 유량편차       313
							- 배기가열제한온도차 314
							- 부하하강절환온도편차  315
							- 부하상승절환온도편차  316
							- 부하팩터       317
							- 부하제어 P계수    318
							- 부하제어 I계수    319
							- 부하제어 D계수    320
							- 부하하강대기시간(분) 321
							- 제상개시온도  323
							- 가열과정온도  325
						 * */
                        strMessage = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }

                    break;

                // For these addresses zero is the sentinel for "not used", so 0.0 prints the
                // unused text with no unit; any other value is shown as a number with its unit.
                case 239:
                case 240:
                case 241:
                case 242:
                case 245:
                case 246:
                case 247:
                case 248:
                case 322:
                case 324:
                case 331:
                case 334:
                case 335:
                case 336:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                        /*
							- 난방제한설정    239
							- 난방ON설정    240
							- 난방OFF설정   241
							- 난방제어편차     242
							- 냉각제한설정     245
							- 냉각ON설정     246
							- 냉각OFF설정    247
							- 냉각제어편차    248
							- 제상하기상온도   322
							- 제상종료제상시간(sec)  324
							- OP압력SV 하한설정  331
							- 고압온도하강설정온도  334
							- 교축밸브목표과열도  335
							- 고압설정  336
						*/
                    }
                    break;
                // Same pattern as above, but for these two addresses -50.1, not zero, is the
                // unused sentinel, so 0.0 here prints as "0℃"-style numeric text.
                case 326:
                case 327:
                    {
                        // Exact double comparison: only a value equal to the stored double for
                        // -50.1 takes the unused branch; -50.0 prints as a number.
                        if (value == -50.1)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);

                        /*
                                - 제상해제온도	 326
                                - 제상개시온도	 327
                         */
                    }
                    break;

                // Addresses 328 and 329 use -1.1 as their unused sentinel, again compared exactly.
                case 328:
                case 329:
                    {
                        if (value == -1.1)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strMessage = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        /*
							- 제상해제과열도	328
							- 제상개시과열도    329
						 * */
                    }
                    break;

                // Two-state mode: 0.0 and 1.0 each pick a fixed label; any other value matches
                // neither branch and the method returns an empty string.
                case 243:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} 변경 : 자동", itemName);
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 수동", itemName);
                        /*
							- 제어모드	243
						 * */
                    }
                    break;

                // Two-state load-control method: 0.0 and 1.0 map to fixed labels, other values
                // give an empty string.
                case 332:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} 변경 : 1단계", itemName);
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 3단계", itemName);
                        /*
							- 부하제어 방법	332
						 * */

                    }
                    break;

                // Two-state rotation method for load control, handled the same way as 332.
                case 333:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} 변경 : 순차운전", itemName);
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 적산교번", itemName);
                        /*
							- 부하제어 교번방법	333
						 * */
                    }
                    break;

                // Value 0.0 uses the resource text for "temper" while 1.0 uses a fixed label, so
                // only the zero case follows the display language.
                case 244:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 압력", itemName);
                        /*
					- 냉각제어 모드 244
				 */
                    }
                    break;

                // On/off style settings: 0.0 shows the unused resource text, 1.0 a fixed label;
                // other values yield an empty string.
                case 249:
                case 296:
                case 337:
                case 338:
                case 339:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 사용", itemName);

                        /*
					- 난방제어 보조출력설정	249
					- 제어기능설정	296
					- DEADBAND 온도         337
					- DEADBAND 습도         338
					- DEADBAND 압력         339
				 */
                    }
                    break;

                // Same 0/1 scheme as above with a different label for 1.0.
                case 292:
                case 293:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 냉방비례", itemName);

                        /*
					- 난방변경	292
					- 냉각변경  293
				 */
                    }
                    break;

                // Four-way selection: 0.0 gives the unused text and 1.0, 2.0 and 3.0 each pick
                // their own fixed label; anything else, such as 4.0, returns an empty string.
                case 307:
                    {
                        if (value == 0.0)
                            strMessage = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1.0)
                            strMessage = String.Format("{0} 변경 : 자연제상", itemName);
                        else if (value == 2.0)
                            strMessage = String.Format("{0} 변경 : 히터제상", itemName);
                        else if (value == 3.0)
                            strMessage = String.Format("{0} 변경 : 전기제상", itemName);
                        /*
					- 제상방식설정 307
				 */
                    }
                    break;
            }

            // Callers receive String.Empty for any address not covered above.
            return strMessage;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many were found, or -1 when
        /// items is null. Keys 0–19 are fixed per bit, so a caller can identify an alarm by key
        /// regardless of order. data must hold at least 79 bytes, since byte 78 is read.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // The dictionary is emptied first; Dictionary.Add throws on a repeated key, and each
            // key below is added at most once per call.
            items.Clear();

            UInt16 index = 0;


            // Byte 76 supplies keys 0–7, one per bit from 0x01 up to 0x80; a byte of 0x05, for
            // instance, adds keys 0 and 2.
            index = 76;
            if ((data[index] & 0x01) > 0 )
                items.Add(0, "콤프과전류점검");

            if ((data[index] & 0x02) > 0 )
                items.Add(1, "냉매점검");

            if ((data[index] & 0x04) > 0 )
                items.Add(2, "고압스위치점검");

            if ((data[index] & 0x08) > 0 )
                items.Add(3, Res2Str("oil_level_alarm"));

            if ((data[index] & 0x10) > 0 )
                items.Add(4, Res2Str("water_flow_alarm"));

            // Same bit test as the other lines; this entry adds key 5 for mask 0x20.
            if ((data[index] & 0x20) > 0 )
            items.Add(5, "팬점검");

            if ((data[index] & 0x40) > 0 )
                items.Add(6, Res2Str("alarm_rp"));

            if ((data[index] & 0x80) > 0 )
                items.Add(7, "응축기팬점검");

            // Byte 75 supplies keys 8–15, again from bit 0x01 to bit 0x80.
            index = 75;
            if ((data[index] & 0x01) > 0 )
                items.Add(8, Res2Str("dp_alarm"));

            if ((data[index] & 0x02) > 0 )
                items.Add(9, "HP센서점검");

            if ((data[index] & 0x04) > 0 )
                items.Add(10, "LP센서점검");
            
            if ((data[index] & 0x08) > 0 )
                items.Add(11, "OP센서점검");

            if ((data[index] & 0x10) > 0 )
                items.Add(12, Res2Str("control_sensor_alarm"));

            if ((data[index] & 0x20) > 0 )
                items.Add(13, Res2Str("discharge_sensor_alarm"));

            if ((data[index] & 0x40) > 0 )
                items.Add(14, "저압알람점검");

            if ((data[index] & 0x80) > 0 )
                items.Add(15, "고압알람점검");

            // Only the low four bits of byte 78 are mapped, to keys 16–19; the upper four bits add
            // nothing here.
            index = 78;
            if ((data[index] & 0x01) > 0 )
                items.Add(16, Res2Str("oil_dp_alarm"));

            if ((data[index] & 0x02) > 0 )
                items.Add(17, Res2Str("discharge_high_temp_alarm"));

            if ((data[index] & 0x04) > 0 )
                items.Add(18, Res2Str("alarm_low_temper"));

            if ((data[index] & 0x08) > 0 )
                items.Add(19, Res2Str("alarm_high_temper"));


            // Zero means no listed bit was set; a warning flagged by CheckControllerIsWarning can
            // still give zero here if only the upper bits of byte 78 are set.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of byte 74. Under the 3 + 2·n layout used by the read replies,
        /// byte 74 is the low byte of item 35, the same address 235 that RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[74] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Tests whole bytes rather than single bits, so any set bit in bytes 76, 75 or 78 counts
        /// as a warning, including the bits CheckWarningData does not list.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[76] > 0 || data[75] > 0 || data[78] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per point to loggingDataForStatus slots 0–4, scaling the raw value by
        /// 0.1 (raw 235 becomes 23.5). Slot 0 is always sampled; each of slots 1–4 is sampled only
        /// while its enable item in recent_data is above zero. recent_data index n lines up with
        /// address 200 + n, as the inline comments' pairs such as 18 and 218 show.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temp;

            //- Control Temp, recent[18], 0: 218
            temp = controller.recent_data[18] * 0.1;
            // On the first sample after a clear or reset, max, min and sum are seeded from the
            // value, so older contents of the slot are ignored.
            if ((controller.loggingDataForStatus[0].count) == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            // The count is the divisor SummaryTrendData uses for the average.
            controller.loggingDataForStatus[0].count++;

            //- LP Sensor, recent[13], 1: 213
            if (controller.recent_data[137] > 0)
            {
                // Only reached while recent_data[137] is above zero; the LP reading comes from
                // item 13.
                temp = controller.recent_data[13] * 0.1;
                if ((controller.loggingDataForStatus[1].count) == 0)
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
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // When the sensor is disabled, the count is dropped to zero. This discards samples
                // already taken, and the next enabled sample reseeds max, min and sum.
                controller.loggingDataForStatus[1].count = 0;
            }


            //- HP Sensor, recent[14], 2: 214
            if (controller.recent_data[138] > 0)
            {
                // HP reading from item 14, gated by item 138.
                temp = controller.recent_data[14] * 0.1;
                if ((controller.loggingDataForStatus[2].count) == 0)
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
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Disabled HP sensor: samples gathered so far are discarded in the same way as for
                // LP.
                controller.loggingDataForStatus[2].count = 0;
            }

            //- OP, ex-sensor(ADa), recent[15], 3: 215
            if (controller.recent_data[96] > 0)
            {
                // OP reading from item 15, gated by item 96.
                temp = controller.recent_data[15] * 0.1;
                if ((controller.loggingDataForStatus[3].count) == 0)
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
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                // Disabled OP sensor resets its slot count.
                controller.loggingDataForStatus[3].count = 0;
            }


            //- discharge, recent[17], 4: 217
            if (controller.recent_data[139] > 0)
            {
                // Discharge reading from item 17, gated by item 139.
                temp = controller.recent_data[17] * 0.1;
                if ((controller.loggingDataForStatus[4].count) == 0)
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
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                // Disabled discharge sensor resets its slot count.
                controller.loggingDataForStatus[4].count = 0;
            }
        }

        /// <summary>
        /// Turns the statistics gathered by TrendDataLogging into a TrendLogItems record, then
        /// empties the buffer and restarts the logging period. A slot with a zero count is skipped
        /// entirely, so disabled sensors produce no entry and the average never divides by zero.
        /// Values are rounded to one decimal place.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double average = 0.0;

            TrendLogItems trendLogItems = new TrendLogItems(controller);
            //-
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Example: samples 23.4, 23.5 and 23.6 give sum 70.5 and count 3, so the average
                // is 23.5 after rounding.
                average = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                average = Math.Round(average, 1);

                // The first three points also pass a setting value from recent_data items 113–115
                // with the flag true; that value is passed as read, without the 0.1 scale applied
                // here.
                trendLogItems.AddTrendItem(218, max, average, min, controller.recent_data[113], true);
            }

            //-
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                average = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                average = Math.Round(average, 1);

                trendLogItems.AddTrendItem(213, max, average, min, controller.recent_data[114], true);
            }

            //-
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                average = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                average = Math.Round(average, 1);

                trendLogItems.AddTrendItem(214, max, average, min, controller.recent_data[115], true);
            }

            //-
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                average = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                average = Math.Round(average, 1);

                // OP and discharge have no setting, so 0.0 is passed with the flag false.
                trendLogItems.AddTrendItem(215, max, average, min, 0.0, false);
            }

            //-
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                average = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                average = Math.Round(average, 1);

                trendLogItems.AddTrendItem(217, max, average, min, 0.0, false);
            }

            // Clearing must come after all five slots are read, or the summary would see empty
            // statistics.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's daily block: first the fixed layout, then the logged values. On
        /// success datum is moved 8 columns along, so the next controller's block starts just after
        /// this one. Any exception returns false and leaves datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForScrewUCTPControlV100Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForScrewUCTPControlV100Daily(worksheet, datum, log);

                // The block spans columns datum to datum + 7, hence the step of 8.
                datum = datum + 8;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the five Excel trend groups for this controller, in the same order and with
        /// the same addresses as GetTrendDataItems and GetTrendDataItemAddress.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            /*
             * 
218	Control Temp.
213	LP Sensor
214	HP Sensor
215	OP Sensor
217	Discharge Sensor
             * 
             * */

            // Excel Data Trend
            ExcelTrenditems[] items = new ExcelTrenditems[5];

            // Groups with a setting get two entries for the same address, told apart by the
            // boolean: true for the setting column, false for the measured one.
            items[0] = new ExcelTrenditems(Res2Str("control_temper"), new ExcelTrenditem[2] {
                new ExcelTrenditem(Res2Str("setting"), 218, true),
                new ExcelTrenditem(Res2Str("measure"), 218, false)})
            { horizontalWidth = 10.0 };

            items[1] = new ExcelTrenditems("LP압력", new ExcelTrenditem[2] {
                new ExcelTrenditem(Res2Str("setting"), 213, true),
                new ExcelTrenditem(Res2Str("measure"), 213, false)})
            { horizontalWidth = 10.0 };

            items[2] = new ExcelTrenditems("HP압력", new ExcelTrenditem[2] {
                new ExcelTrenditem(Res2Str("setting"), 214, true),
                new ExcelTrenditem(Res2Str("measure"), 214, false)})
            { horizontalWidth = 10.0 };

            // OP and discharge have only a measured value, so they use the single-address form.
            items[3] = new ExcelTrenditems("OP압력", 215)
            { horizontalWidth = 10.0 };

            items[4] = new ExcelTrenditems("토출센서", 217)
            { horizontalWidth = 10.0 };



            ExcelTrendGroup tg = new ExcelTrendGroup(controllerName, items);
            return tg;
        }

        /// <summary>
        /// Draws the fixed frame of one daily block. ExcelCellBase.GetAddress takes the row first,
        /// then the column, so datum is a column number and the local named row steps across
        /// columns. The block uses sheet rows 4–6 for headers and rows 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT for data.
        /// </summary>
        private void ExcelBaseLayoutForScrewUCTPControlV100Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // Sheet row 4 is merged across all eight columns to hold the controller name.
            row = datum + 7;
            //- controller Label
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //- Control LP HP OP Sensor
            row = datum;

            row++;
            // Sheet row 5 holds group labels; the control sensor label spans columns datum and
            // datum + 1.
            address = ExcelCellBase.GetAddress(5, datum, 5, row); // Control sensor
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제어센서");

            // Arguments are evaluated left to right, so the first ++row gives datum + 2 and the
            // second datum + 3; LP therefore spans two columns, and HP below spans datum + 4 and
            // datum + 5.
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row); // LP
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row); // HP
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP");

            // OP uses ++row once and then the same value, so it covers the single column datum +
            // 6; discharge below takes datum + 7.
            address = ExcelCellBase.GetAddress(5, ++row, 5, row); // OP
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "OP");

            address = ExcelCellBase.GetAddress(5, ++row, 5, row); // Discharge
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출센서");

            row = datum;

            // Sheet row 6 alternates setting and measured headings across the first six columns,
            // matching the three two-column groups.
            address = ExcelCellBase.GetAddress(6, row); // Control setting
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // The local is a column index here, so this sets the width of the column just
            // labelled.
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            // The last two columns, OP and discharge, have only measured values and are made
            // wider.
            ws.Column(row).Width = 14;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 14;

            // 전체 Table Border
            row = datum + 7;
            // Outer thin frame from row 4 to the last data row, passed as the four corner cells;
            // SetBorderAround is a base-class helper.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // Table Border Inside
            row = datum + 7;
            address = ExcelCellBase.GetAddress(5, datum, 5, row); // Control sensor
            // Thin lines above and below the group label row.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Table Border Inside 
            row = datum;
            row += 7;
            address = ExcelCellBase.GetAddress(6, datum, 6, row); // Control sensor
            // Thin line under the setting/measured header row.
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 1;
            // Dotted left edges at columns datum + 1, + 3 and + 5 split setting from measured
            // inside each group, from row 5 to the last data row.
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            // Thin left edges at columns datum + 2, + 4 and + 6 mark the group boundaries.
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = row + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Column datum + 7 also gets a thin left edge, separating discharge from OP.
            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row++;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row); // LP Setting ~ End
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Data Item Around Border Line
            row = datum + 7;
            // Dotted bottom lines go under data rows 7 up to the second-to-last one; the last data
            // row is closed by the outer frame instead.
            for (int i = 0; (i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of the block drawn by ExcelBaseLayoutForScrewUCTPControlV100Daily.
        /// Record i goes to sheet row i + 7. For the first three points the guide value goes in the
        /// setting column and the average in the measured column; OP and discharge write only the
        /// average. Records with bSet false are skipped and their cells stay blank. Each array must
        /// have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintDataForScrewUCTPControlV100Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // Column datum holds the setting and column datum + 1 the measured value for address
            // 218.
            row = datum;
            row++;

            LogValue[] logItems;
            int i;

            /*
             218	Control Temp.
            213	LP Sensor
            214	HP Sensor
            215	OP Sensor
            217	Discharge Sensor
            */

            // ----

            if (logValues.ContainsKey(218))
            {
                logItems = null;
                if (logValues.TryGetValue(218, out logItems))
                {
                    if (logItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Unset records are left blank rather than written as zero.
                            if (logItems[i].bSet == false) continue;

                            address = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].guide);
                            address = ExcelCellBase.GetAddress(i + 7, row);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].avg);
                        }
                    }
                }
            }
            // Advancing datum by two moves to the LP pair (datum + 2, datum + 3). datum is a
            // by-value copy, so the caller's column is unaffected.
            datum = datum + 2;
            row = datum + 1;

            if (logValues.ContainsKey(213))
            {
                logItems = null;
                if (logValues.TryGetValue(213, out logItems))
                {
                    if (logItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItems[i].bSet == false) continue;

                            address = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].guide);
                            address = ExcelCellBase.GetAddress(i + 7, row);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].avg);
                        }
                    }
                }
            }
            // Same shift again, to the HP pair at datum + 4 and datum + 5.
            datum = datum + 2;
            row = datum + 1;

            if (logValues.ContainsKey(214))
            {
                logItems = null;
                if (logValues.TryGetValue(214, out logItems))
                {
                    if (logItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItems[i].bSet == false) continue;

                            address = ExcelCellBase.GetAddress(i + 7, datum);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].guide);
                            address = ExcelCellBase.GetAddress(i + 7, row);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].avg);
                        }
                    }
                }
            }

            // The column after HP's measured column, datum + 6, is the single OP column.
            row++;

            if (logValues.ContainsKey(215))
            {
                logItems = null;
                if (logValues.TryGetValue(215, out logItems))
                {
                    if (logItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItems[i].bSet == false) continue;

                            address = ExcelCellBase.GetAddress(i + 7, row);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].avg);
                        }
                    }
                }
            }

            // Discharge uses the last column, datum + 7.
            row++;

            if (logValues.ContainsKey(217))
            {
                logItems = null;
                if (logValues.TryGetValue(217, out logItems))
                {
                    if (logItems != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItems[i].bSet == false) continue;

                            address = ExcelCellBase.GetAddress(i + 7, row);
                            SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItems[i].avg);
                        }
                    }
                }
            }
        }

        #region - TrendDataChart -

        /// <summary>
        /// Fills items with the five trend labels and returns 5, or -1 for a null list. List index
        /// i matches GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("control_temper"));
            items.Add("LP압력");
            items.Add("HP압력");
            items.Add("OP압력");
            items.Add("토출센서");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its address; any index outside 0–4 returns 65535.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 65535;

            if (index == 0)
                address = 218;
            else if (index == 1)
                address = 213;
            else if (index == 2)
                address = 214;
            else if (index == 3)
                address = 215;
            else if (index == 4)
                address = 217;

            return address;
        }
        #endregion

        #region - Polling Retry -
        /// <summary>
        /// Two read requests make up one poll cycle; see GetPollingData.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read request (function 3) for slave id. Index 0 reads 83
        /// registers from address 200 and index 1 reads 79 from 283, so together they cover 200–361
        /// with no gap. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 temp;
            Byte[] packet = null;
            if (index == 0)
            {
                byte[] command = new byte[8];
                command[0] = id;
                command[1] = 3;

                // BitConverter gives the low byte first on a little-endian host, so bytes [1] then
                // [0] put the field in big-endian order: 200 becomes 0x00, 0xC8.
                temp = 200;
                packet = BitConverter.GetBytes(temp);
                command[2] = packet[1];
                command[3] = packet[0];

                // Register count 83 leads to a 171-byte reply, the length CheckRecvData expects
                // for the first part.
                temp = 83;
                packet = BitConverter.GetBytes(temp);
                command[4] = packet[1];
                command[5] = packet[0];

                // CRC over the six bytes before it, written with the same swapped byte order as
                // the other fields.
                temp = CRC.GetCRC16(command, 6);
                packet = BitConverter.GetBytes(temp);
                command[6] = packet[1];
                command[7] = packet[0];

                return command;
            }
            else if (index == 1)
            {
                byte[] command = new byte[8];
                command[0] = id;
                command[1] = 3;

                // Second part starts at 283, right after the first part's last register, 282.
                temp = 283;
                packet = BitConverter.GetBytes(temp);
                command[2] = packet[1];
                command[3] = packet[0];

                // 79 registers give the 163-byte reply CheckRecvData expects second.
                temp = 79;
                packet = BitConverter.GetBytes(temp);
                command[4] = packet[1];
                command[5] = packet[0];

                temp = CRC.GetCRC16(command, 6);
                packet = BitConverter.GetBytes(temp);
                command[6] = packet[1];
                command[7] = packet[0];

                return command;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Rebuilds one data set from the two replies, in request order. With an empty buffer, only
        /// a 171-byte reply is accepted and stored without its two CRC bytes. Once data is
        /// buffered, only a 163-byte reply is accepted, appended from offset 3 to skip its header.
        /// Only that second append returns true, meaning a full set is ready. A wrong length in
        /// either phase clears the buffer, so the cycle restarts from the first request.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // 171 = 3 header bytes + 83 registers × 2 + 2 CRC bytes.
                if (length == 171) // 3 + 2 * 83 + 2
                    controller.BufferingData(packet, 0, length - 2); // CRC 2 bytes 
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // 163 = 3 header bytes + 79 registers × 2 + 2 CRC bytes.
                if (length == 163) // 3 + 2 * 79 + 2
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

        #region - Print Log data -

        /// <summary>
        /// 400 matches the printed layout: three two-column groups of 100 plus two single columns
        /// of 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Print log item data
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Prints the controller name in a 30-high band from y = 70, then two 20-high header
            // rows, then passes each point to PrintLogDataItem at the next x position. The column
            // order and addresses match the Excel block.
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            // The name band spans the full page width, 400.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Group headers: 100 wide for points with a setting, 50 wide for OP and discharge.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("LP압력", g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("HP압력", g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("OP압력", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출센서", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // Sub-headers repeat setting/measured in 50-wide cells under each group.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // bSetting tells PrintLogDataItem whether the point has a setting column, and also
            // sets how far x advances: 100 for two columns, 50 for one.
            bool bSetting = true;

            // Control 
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset = bSetting ? (leftOffset + 100) : (leftOffset + 50);

            // LP
            bSetting = true;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset = bSetting ? (leftOffset + 100) : (leftOffset + 50);

            // HP
            bSetting = true;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset = bSetting ? (leftOffset + 100) : (leftOffset + 50);

            // OP
            bSetting = false;
            // OP and discharge are printed without a setting column.
            PrintLogDataItem(g, 215, logValues, leftOffset, topOffset, bSetting, PageNo);
            leftOffset = bSetting ? (leftOffset + 100) : (leftOffset + 50);

            // Discharge
            bSetting = false;
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, bSetting, PageNo);
        }
        #endregion

        #region - DetailView -

        /// <summary>
        /// Creates the detail view for this model and initialises its UI before returning it.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_SCUCDDC470TPControlV100(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }

        #endregion

        #region - Control item View -

        /// <summary>
        /// Starting card for the controller, with the control temperature and LP/HP/OP as its
        /// values; the placeholder texts remain until UpdateUIForControllerItem fills in readings.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("control_temper"), "-0.0℃" , "LP", "-0.0Bar", "HP", "-0.0Bar", "OP", "-0.0Bar", 4, false, false, false);
        }

        /// <summary>
        /// A missed reply resets the card through the item's own no-reply handler.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the card from the buffered packet. Values are signed 16-bit big-endian pairs
        /// scaled by 0.1. Offsets follow 3 + 2·n for item n, so bytes 39–40 are item 18, the item
        /// TrendDataLogging reads as recent_data[18]. Each pressure is shown only while its enable
        /// byte is set; otherwise it is hidden and shows "-".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] value = new byte[2];
            // The bytes are reversed into value so BitConverter reads them as big-endian on a
            // little-endian host.
            value[0] = packet[40];
            value[1] = packet[39];
            Int16 setting = BitConverter.ToInt16(value, 0);
            // Example: bytes 0x00 at offset 39 and 0xFA at 40 give 250, shown as "25.0℃"; 0xFF and
            // 0xF6 give -10, shown as "-1.0℃".
            item.Value1Current = string.Format("{0:F1}℃", setting * 0.1);
            
            // Byte 278 is the low byte of item 137, the same LP enable that TrendDataLogging
            // checks.
            if (packet[278] > 0) // LP Sensor
            {
                value[0] = packet[30];
                value[1] = packet[29];
                setting = BitConverter.ToInt16(value, 0);
                item.Value2Current = string.Format("{0:F1}Bar", setting * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
                item.Value2Current = "-";
            }

            // Byte 280 is the low byte of item 138, the HP enable.
            if (packet[280] > 0) // HP Sensor
            {
                value[0] = packet[32];
                value[1] = packet[31];
                setting = BitConverter.ToInt16(value, 0);
                item.Value3Current = string.Format("{0:F1}Bar", setting * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
                item.Value3Current = "-";
            }

            // Byte 196 is the low byte of item 96, the enable that TrendDataLogging checks for OP.
            if (packet[196] > 0) // OP sensor ---> ex-sensor(ADa)
            {
                value[0] = packet[34];
                value[1] = packet[33];
                setting = BitConverter.ToInt16(value, 0);
                item.Value4Current = string.Format("{0:F1}Bar", setting * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
                item.Value4Current = "-";
            }

            // Running and warning come from the controller's stored state rather than from this
            // packet; a packet being handled marks the card as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        #endregion

        #region - Floor Plan Panel (FPP) -
        /// <summary>
        /// Floor-plan updates are handed to the FPP_SCDDC470UC10001 handler with the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPPProcess.FPP_SCDDC470UC10001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region - Control -

        /// <summary>
        /// Run and stop go through XProtocolManager.ChangeBit on address 235, with bRun choosing
        /// the state and "Run"/"Stop" as the texts for the two states.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 235, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
