/*
 * Implements the protocol for one HVAC controller model. It builds the two Modbus
 * read-holding-register requests and accepts the two responses of matching length. It then reads
 * the buffered bytes as run state, alarm items and dashboard temperatures. The addresses 213, 214,
 * 220–223 and 230–235 act as shared keys. They link the per-window trend statistics
 * (TrendDataLogging, then SummaryTrendData), the trend item list, the Excel export and the printed
 * log, so the same twelve items appear in the same order in each of them. Setting changes are
 * turned into readable history strings per register address. One shared instance is handed out
 * through Instance().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Most members implement IProcessProtocolData. Res2Str, SetExcelText, SetBorderAround, the
    /// cell colors, the fonts, DAILY_REPORT_TOTAL_RECORD_COUNT and PrintLogDataItem are used
    /// without qualification, so they come from BaseProcessProtocolData.
    /// </summary>
    public class PT_HVACDDC470V11 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the lazily created shared instance. It is volatile so that a thread reading it
        /// outside the lock sees a fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC470V11 _instance = null;
        /// <summary>
        /// Lock object that serializes the first creation of _instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the same object on every call after the first.
        /// </summary>
        public static PT_HVACDDC470V11 Instance()
        {
            // The outer check skips the lock once the instance exists. The inner check under the
            // lock stops two threads that both saw null from each creating an object.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V11();
                }
            }
            return _instance;
        }

        //##############################################################3
        // IProcessProtocolData Class Functions Implementation
        //##############################################################3
        /// <summary>
        /// 입력한 address에 해당하는 설정값의 변경 이력을 문자열로 변환하여 반환한다.
        /// </summary> 
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Addresses that match no case below leave this empty, so the caller gets an empty
            // string for registers that have no history text.
            string controllingString = string.Empty;

            // The value arrives as a double and each branch compares it exactly, so a fractional
            // value such as 1.5 falls to the final else of its case.
            switch (address)
            {
                // Registers 248–253 show zero as the "unused" text and any other value as the
                // number with itemUnit. For example, 25 with unit ℃ gives itemName, the "changed"
                // text, then ": 25℃".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric registers always print the value and unit, even when the value is
                // zero. The default double formatting is used, so 12.5 prints as 12.5.
                case 254:
                case 255:
                case 256:
                case 257:
                case 258:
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
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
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
                case 370:
                case 371:
                case 372:
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 265 maps 0, 6 and 7 to fixed texts. Every other value, for example 3,
                // is printed as the number followed by the "step" text rather than by itemUnit.
                case 265:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Register 266 names only 0 and 1 exactly. Any other value, including negatives,
                // is reported with the heating text.
                case 266:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Register 267 follows the same pattern as 265, but its proportional modes are 5
                // and 6. So 6 means inverse here, while in 265 it means direct.
                case 267:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Register 268 uses 1 for step and 2 for direct. Any other nonzero value falls
                // through to the inverse_prop text.
                case 268:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else if (value == 2)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
                // Register 269 is a two-state flag: zero gives the "unused" text and any nonzero
                // value gives the "used" text.
                case 269:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Registers 325–328 choose among output functions by the values 0 to 7. Any other
                // value takes the last branch. These texts are fixed Korean strings and are not
                // looked up through Res2Str.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0)
                        controllingString = string.Format("{0} 변경 : 냉방비례", itemName);
                    else if (value == 1)
                        controllingString = string.Format("{0} 변경 : 난방비례", itemName);
                    else if (value == 2)
                        controllingString = string.Format("{0} 변경 : 가습비례", itemName);
                    else if (value == 3)
                        controllingString = string.Format("{0} 변경 : 온도레코드", itemName);
                    else if (value == 4)
                        controllingString = string.Format("{0} 변경 : 습도레코드", itemName);
                    else if (value == 5)
                        controllingString = string.Format("{0} 변경 : OA댐퍼", itemName);
                    else if (value == 6)
                        controllingString = string.Format("{0} 변경 : EA댐퍼", itemName);
                    else if (value == 7)
                        controllingString = string.Format("{0} 변경 : RA댐퍼", itemName);
                    else
                        controllingString = string.Format("{0} 변경 : A댐퍼", itemName);
                    break;
                // Register 337 uses resource texts for 0 and 1. Every other value uses a fixed
                // Korean string.
                case 337:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else if (value == 1)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else
                        controllingString = string.Format("{0} 변경 : 댐퍼", itemName);
                    break;
                // Registers 339–341 are two-state: zero gives the sequential switching text and
                // anything else the integral shift text.
                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Registers 349–352: zero gives the "unused" text, 1 gives the first fixed
                // sensor-type string, and every other value gives the second.
                case 349:
                case 350:
                case 351:
                case 352:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        controllingString = string.Format("{0} 변경 : 온도센서", itemName);
                    else
                        controllingString = string.Format("{0} 변경 : 압력센서", itemName);
                    break;
                // Registers 353–355 and 362 use the same used/unused rule as register 269.
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }

            return controllingString;
        }
        /// <summary>
        /// 디바이스의 경보 항목을 확인한다.
        /// </summary>
        /// <param name="data">디바이스에 요청하여 수신한 패킷 데이터</param>
        /// <returns>경보 항목 수, items가 null이면 -1</returns>

        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list is reported as -1, so callers can tell it apart from a result of zero
            // active alarms.
            if (items == null) return -1;

            //items에서 사유를 모두 지우고
            items.Clear();

            //모두 새로 추가하다.
            ushort offset = 94;
            // Each set bit adds one item with a fixed key from 0 to 29, so an alarm keeps its key
            // whatever other alarms are active. The list was cleared just above and each key
            // appears once, so Add never meets a duplicate. Byte 94 supplies bits 0x01, 0x02 and
            // 0x10 to 0x80; its bits 0x04 and 0x08 are not read.
            if ((data[offset] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[offset] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[offset] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));
            if ((data[offset] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));
            if ((data[offset] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));
            if ((data[offset] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));
            // The bytes are read in the order 94, 93, 96, 95. So keys 6 to 13 come from byte 93
            // even though it comes before byte 94 in the buffer.
            offset = 93;
            if ((data[offset] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[offset] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[offset] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[offset] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[offset] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[offset] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[offset] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));
            // Byte 96 supplies keys 14 to 21, one for each of its eight bits, from 0x01 up to
            // 0x80.
            offset = 96;
            if ((data[offset] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[offset] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[offset] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[offset] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[offset] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[offset] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[offset] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[offset] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));
            offset = 95;
            if ((data[offset] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            // Key 23 uses a fixed Korean string rather than a Res2Str lookup.
            if ((data[offset] & 0x02) > 0) items.Add(23, "콤프5 점검");
            if ((data[offset] & 0x04) > 0) items.Add(24, Res2Str("oa_temper_sensor"));
            if ((data[offset] & 0x08) > 0) items.Add(25, Res2Str("oa_humi_sensor"));
            if ((data[offset] & 0x10) > 0) items.Add(26, Res2Str("ea_temper_sensor"));
            if ((data[offset] & 0x20) > 0) items.Add(27, Res2Str("ea_humi_sensor"));
            if ((data[offset] & 0x40) > 0) items.Add(28, Res2Str("mix_temp_sensor"));
            if ((data[offset] & 0x80) > 0) items.Add(29, Res2Str("mix_humi_sensor"));

            // Returns the number of mapped bits that are set. For example, data[94] = 0x03 with
            // the other three bytes zero yields keys 0 and 1 and a result of 2.
            return items.Count();
        }
        /// <summary>
        /// 디바이스의 운전 여부를 확인한다.
        /// </summary>
        /// <param name="data">디바이스에 요청하여 수신한 패킷 데이터</param>
        /// <returns>if 디바이스가 운전 중이면  true, else false</returns>

        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            //bit1이 "1"인경우는 운전중.
            if ((data[92] & 0x01) > 0)
                return true;
            // Only bit 0x01 of byte 92 decides the result. So 0x01 and 0xFF both report running,
            // and 0xFE reports not running.
            return false;
        }

        /// <summary>
        /// 디바이스의 경보 여부를 확인한다.
        /// </summary>
        /// <param name="data">디바이스에 요청하여 수신한 패킷 데이터</param>
        /// <returns>if 디바이스가 경보 중이면  true, else false</returns>

        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 94, 93, 96 or 95 counts as a warning. Whole bytes are
            // tested here, not just the individual bits that CheckWarningData turns into items.
            if (data[94] > 0)
                return true;

            if (data[93] > 0)
                return true;

            if (data[96] > 0)
                return true;

            if (data[95] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Trend 데이터를 로깅한다. 
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Called once per poll to add the latest readings to running statistics for the
            // current window. Raw values are scaled by 0.1, so 235 becomes 23.5. Slots 0 and 1 are
            // sampled on every call. Slots 2 to 11 depend on the enable flags in recent_data[149]
            // to [155]. SummaryTrendData later turns count, sum, min and max into rounded figures.
            double value = controller.recent_data[13] * 0.1;

            // The first sample of a window has nothing to compare against, so max, min and sum are
            // set from it instead of being updated. This also overwrites whatever was left from
            // before count was reset.
            if ((int)controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;

                controller.loggingDataForStatus[0].sum += value;
            }
            // count is increased after the update, so the first-sample branch above runs once per
            // window for this slot.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 follows the same pattern, using recent_data[14].
            value = controller.recent_data[14] * 0.1;

            if ((int)controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;

                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            //if Ex AI1 Current Not Zero
            if (controller.recent_data[149] > 0)
            {
                // Slot 2 samples recent_data[20] only while the flag at recent_data[149] is
                // nonzero.
                value = controller.recent_data[20] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;

                    controller.loggingDataForStatus[2].sum += value;
                }

                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Resetting count while the flag is off drops what this slot gathered so far in
                // the window. SummaryTrendData then skips the slot. When the flag returns, the
                // next sample restarts min, max and sum. For example, samples 20.0 and 21.0, then
                // the flag off, then 22.0, give a summary of only 22.0.
                controller.loggingDataForStatus[2].count = 0;
            }

            //if Ex Ai2 zero
            if (controller.recent_data[150] > 0)
            {
                // Slots 3, 4 and 5 repeat the pattern with flags 150, 151 and 152 and values from
                // recent_data[21], [22] and [23].
                value = controller.recent_data[21] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = value;
                    controller.loggingDataForStatus[3].min = value;
                    controller.loggingDataForStatus[3].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = value;
                    if (value < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = value;

                    controller.loggingDataForStatus[3].sum += value;
                }

                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            //if Ex Ai3 zero
            if (controller.recent_data[151] > 0)
            {
                value = controller.recent_data[22] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = value;

                    controller.loggingDataForStatus[4].sum += value;
                }

                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            //if Ex Ai4 zero
            if (controller.recent_data[152] > 0)
            {
                value = controller.recent_data[23] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = value;

                    controller.loggingDataForStatus[5].sum += value;
                }

                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            //if Ex oa sensor flag == 1
            if (controller.recent_data[153] > 0)
            {
                // From here each flag gates a pair of slots. recent_data[153] controls slots 6 and
                // 7 (values at 30 and 31), 154 controls slots 8 and 9 (32 and 33), and 155
                // controls slots 10 and 11 (34 and 35). So both slots of a pair are always sampled
                // or reset together.
                value = controller.recent_data[30] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = value;
                    if (value < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = value;

                    controller.loggingDataForStatus[6].sum += value;
                }

                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            //if Apply Ex oa sensor flag == 1
            if (controller.recent_data[153] > 0)
            {
                // Slot 7 is tested against the same flag as slot 6, so the two always share the
                // same count.
                value = controller.recent_data[31] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = value;
                    if (value < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = value;

                    controller.loggingDataForStatus[7].sum += value;
                }

                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            //if Ex exa sensor flag == 1
            if (controller.recent_data[154] > 0)
            {
                value = controller.recent_data[32] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = value;
                    controller.loggingDataForStatus[8].min = value;
                    controller.loggingDataForStatus[8].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = value;
                    if (value < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = value;

                    controller.loggingDataForStatus[8].sum += value;
                }

                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            //if Apply Ex exa sensor flag == 1
            if (controller.recent_data[154] > 0)
            {
                // Slot 9 shares flag 154 with slot 8 and takes its value from recent_data[33].
                value = controller.recent_data[33] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = value;
                    controller.loggingDataForStatus[9].min = value;
                    controller.loggingDataForStatus[9].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = value;
                    if (value < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = value;

                    controller.loggingDataForStatus[9].sum += value;
                }

                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }


            //if Ex mix temp sensor flag == 1
            if (controller.recent_data[155] > 0)
            {
                value = controller.recent_data[34] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = value;
                    controller.loggingDataForStatus[10].min = value;
                    controller.loggingDataForStatus[10].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = value;
                    if (value < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = value;

                    controller.loggingDataForStatus[10].sum += value;
                }

                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            //if Apply Ex mix temp sensor flag == 1
            if (controller.recent_data[155] > 0)
            {
                // Slot 11 shares flag 155 with slot 10 and takes its value from recent_data[35].
                value = controller.recent_data[35] * 0.1;

                //if count zero
                if ((int)controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = value;
                    controller.loggingDataForStatus[11].min = value;
                    controller.loggingDataForStatus[11].sum = value;
                }
                else
                {//count가 1 이상이면
                    if (value > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = value;
                    if (value < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = value;

                    controller.loggingDataForStatus[11].sum += value;
                }

                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// 로깅한 Trend 데이터를 요약한다.
        /// </summary>
        /// <returns>요약한 Trend 데이터를 반환</returns>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Builds one TrendLogItems entry for each slot that has samples, then resets the
            // accumulation. It must come after the window's TrendDataLogging calls, because
            // everything logged before the reset is gone once this returns.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems logItems = new TrendLogItems(controller);

            // A slot with a zero count, such as a disabled input, adds no item at all rather than
            // an item of zeros. The count check also keeps the average from dividing by zero.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = System.Math.Round(min, 1);
                // The average is sum divided by count, then rounded to one decimal like max and
                // min. For example, a sum of 70.5 over 3 samples gives 23.5.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = System.Math.Round(avg, 1);
                // Slot 0 is stored under address 213 with a second value, recent_data[59] scaled
                // by 0.1, and the flag true. Slot 1 does the same with 214 and recent_data[60].
                // The other slots pass 0 and false.
                logItems.AddTrendItem((ushort)213, max, avg, min, controller.recent_data[59] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)214, max, avg, min, controller.recent_data[60] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0) //현재온도 1
            {
                max = controller.loggingDataForStatus[2].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = System.Math.Round(avg, 1);
                // Slots 2 to 11 map to addresses 220–223 and 230–235. GetTrendDataItemAddress,
                // ExcelExportTemplate and both print routines look the log up by these same keys,
                // so they must stay aligned.
                logItems.AddTrendItem((ushort)220, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0) //현재온도 2
            {
                max = controller.loggingDataForStatus[3].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)221, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0) //현재온도 3
            {
                max = controller.loggingDataForStatus[4].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)222, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0) //현재온도 4
            {
                max = controller.loggingDataForStatus[5].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)223, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)230, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)231, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)232, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)233, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                max = controller.loggingDataForStatus[10].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[10].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)234, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                max = controller.loggingDataForStatus[11].max;
                max = System.Math.Round(max, 1);
                min = controller.loggingDataForStatus[11].min;
                min = System.Math.Round(min, 1);
                avg = controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avg = System.Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)235, max, avg, min, 0, false);
            }

            // Clearing the logging buffer and setting first_data_logging_time to now start the
            // next accumulation window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return logItems;
        }

        /// <summary>
        /// 디바이스 리포트 서식을 엑셀로 출력한다.
        /// </summary>
        /// <param name="worksheet">출력되는 excel worksheet</param>
        /// <param name="datum">출력할 시작 위치</param>
        /// <param name="controller">출력에 대상되는 controller에 대한 정보</param>
        /// <param name="log">출력할 로그 데이터</param>
        /// <returns>if 출력이 성공하면 true, else false</returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                // Draws the header block, then fills it with data, both at the same datum. EPPlus
                // GetAddress takes the row first, so datum is a column number and each controller
                // takes columns datum to datum+13.
                ExcelBaseLayoutForHVACDDC470NSV11Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForHVACDDC470NSV11Daily(worksheet, datum, log);

                // Adding 14 places the next controller's block right beside this one. This line
                // only runs on success, because an exception jumps to the catch first.
                datum += 14;
            }
            catch
            {
                // Any exception is reported as false with datum unchanged. One example is a log
                // array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT. Cells already written stay
                // on the sheet.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 디바이스 리포트를 출력으로 출력하기 위한 Trend 그래프 정보를 반환.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            // Describes the trend chart groups for export in the same order as GetTrendDataItems.
            // Temperature and humidity each hold two series on one address, told apart by the
            // boolean: true for the setting series, false for the measured one. The ten
            // single-series inputs get horizontalWidth 10.
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup item;
            // The declared size of 12 must equal the number of initializers, or the compiler
            // rejects the array, so adding a group means changing both.
            Common.ExcelDraw.ExcelTrenditems[] trenditems = new Common.ExcelDraw.ExcelTrenditems[12]
                {
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),(ushort)213,true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),(ushort)213,false)
                    }),new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),new Common.ExcelDraw.ExcelTrenditem[]
                    {
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),(ushort)214,true),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),(ushort)214,false)
                    }),
                    new Common.ExcelDraw.ExcelTrenditems("AI1 입력",(ushort)220){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems("AI2 입력",(ushort)221){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems("AI3 입력",(ushort)222){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems("AI4 입력",(ushort)223){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"),(ushort)230){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"),(ushort)231){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"),(ushort)232){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"),(ushort)233){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"),(ushort)234){horizontalWidth=10},
                    new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"),(ushort)235){horizontalWidth=10},
                };

            item = new Common.ExcelDraw.ExcelTrendGroup(controllerName, trenditems);
            return item;
        }
        /// <summary>
        /// ExcelPrintData 함수에서 엑셀에 출력할 레이아웃의 기본 디자인을 설정하는 함수
        /// </summary>
        /// <param name="ws">출력하는 대상 excel worksheet</param>
        /// <param name="datum">출력할 레이아웃의 시작 위치</param>
        /// <param name="controllerName">출력 대상 디바이스의 이름</param>
        /// <returns>None</returns>
        private void ExcelBaseLayoutForHVACDDC470NSV11Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet leaves the sheet untouched. EPPlus GetAddress takes the row first,
            // so datum and the local named row hold column numbers here. The header uses rows 4 to
            // 6 and the record rows start at row 7.
            if (ws == null) return;

            int row;
            string cellAddress = string.Empty;

            //left major cell
            row = datum + 13;
            // Row 4 is merged across columns datum to datum+13 and carries the controller name.
            // datum+13 is the last of the 14 columns this block occupies.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);
            row = datum;
            // row becomes datum+1, so the temperature title spans columns datum and datum+1, above
            // its setting and measure sub-columns.
            row++;

            //temperature label
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("temper"));

            //humi label
            int col = 5;
            // Humidity takes the next two columns in row 5: top is datum+2 and row is datum+3.
            int top = (row + 1);
            row = (top + 1);
            cellAddress = ExcelCellBase.GetAddress(col, top, 5, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("humi"));

            //AI1 input label
            col = 5;
            // Single-value inputs have no setting/measure split, so each label is merged down rows
            // 5 and 6 in one column. AI1 lands in column datum+4, and each later label sits one
            // column further right.
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor7, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, "AI1 입력");

            //AI2 input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, "AI2 입력");

            //AI3 input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, "AI3 입력");

            //AI4 input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, "AI4 입력");

            //oa temperature input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            // The six outdoor, exhaust and mixed labels share excelCellColor11, while the four AI
            // labels each use their own color.
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            //oa humi input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            //ea temperature input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            //ea humi input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            //mix temp input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            //mix humi input label
            col = 5;
            top = (row + 1);
            row = top;
            cellAddress = ExcelCellBase.GetAddress(col, top, 6, row);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            //temperature, humi
            row = datum;
            // Row 6 gets the captions for the two paired groups: setting in columns datum and
            // datum+2, measure in datum+1 and datum+3.
            cellAddress = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column takes a column number, and row holds one here, so these four calls set the
            // width of the four paired columns.
            ws.Column(row).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, (++row));
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, (++row));
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, (++row));
            SetExcelText(ws, cellAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            //border 설정
            row = datum + 13;
            // The outer border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the
            // last record row, across all 14 columns. The four corner addresses are passed to the
            // base helper.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 13;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Thin lines above and below row 5 separate the group titles from the name row and the
            // caption row.
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 13;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, row);
            // A thin line under row 6 closes the header before the record rows begin.
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum + 1;
            cellAddress = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // A dotted left border on column datum+1 divides temperature setting from temperature
            // measured, from the caption row down to the last record.
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            row = datum + 2;
            // Arguments are evaluated left to right, so the range starts at column datum+2 and
            // ++row makes it end at datum+3. The humidity pair gets thin left and right borders as
            // one block.
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            // Columns datum+5, +7, +9 and +11 each get thin left and right borders, which also
            // draws the dividers for the columns between them. The last column, datum+13, only
            // needs its left side, because the outer border covers its right.
            row += 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            cellAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            row = datum + 13;

            // Dotted lines go under record rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // loop stops one short, so the last record row keeps the thin outer border. For
            // example, with a count of 24, rows 7 to 29 get dotted bottoms and row 30 stays thin.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// ExcelPrintData 함수에서 엑셀에 로그 데이터를 출력하는 함수
        /// </summary>
        /// <param name="ws">출력하는 대상 excel worksheet</param>
        /// <param name="datum">출력할 시작 위치</param>
        /// <param name="logValues">출력할 대상 로그 데이터들</param>
        /// <returns>None</returns>
        private void ExcelPrintDataForHVACDDC470NSV11Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            // Writes one value per record into row index+7 of the columns laid out by
            // ExcelBaseLayoutForHVACDDC470NSV11Daily. A null sheet or a null log dictionary writes
            // nothing.
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string cellAddress = string.Empty;

            //print temperature
            row = datum;
            // row becomes datum+1, the column for the measured temperature next to its guide
            // column.
            row++;
            Common.LogValue[] print;
            int index;

            // A missing key, a null array or an entry with bSet false leaves its cells blank, so
            // gaps in the day show as empty cells rather than zeros.
            if (logValues.ContainsKey((ushort)213))
            {
                print = null;
                if (logValues.TryGetValue((ushort)213, out print))
                {
                    if (print != null)
                    {
                        // Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
                        // shorter one throws IndexOutOfRangeException, which ExcelPrintData
                        // reports as false.
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                // For the paired temperature item, guide goes in column datum and
                                // avg in column datum+1 of the same record row.
                                cellAddress = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].guide);
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }
            // datum is a by-value copy, so moving it by 2 only shifts this method's humidity
            // output, to columns datum+2 (guide) and datum+3 (avg).
            datum += 2;

            //print humi
            row = datum + 1;

            if (logValues.ContainsKey((ushort)214))
            {
                print = null;
                if (logValues.TryGetValue((ushort)214, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].guide);
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print ai1  input
            row++;

            // Each single-value item takes the next column. After row++, AI1 is at the original
            // datum+4, and the items continue to mixed humidity at datum+13, in the same order as
            // the labels.
            if (logValues.ContainsKey((ushort)220))
            {
                print = null;
                if (logValues.TryGetValue((ushort)220, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                // Single-value items print only avg; they have no guide column.
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print ai2 input
            row++;

            if (logValues.ContainsKey((ushort)221))
            {
                print = null;
                if (logValues.TryGetValue((ushort)221, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print ai3 input
            row++;

            if (logValues.ContainsKey((ushort)222))
            {
                print = null;
                if (logValues.TryGetValue((ushort)222, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print ai4 input
            row++;

            if (logValues.ContainsKey((ushort)223))
            {
                print = null;
                if (logValues.TryGetValue((ushort)223, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print oa temp input
            row++;

            if (logValues.ContainsKey((ushort)230))
            {
                print = null;
                if (logValues.TryGetValue((ushort)230, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print oa humi input
            row++;

            if (logValues.ContainsKey((ushort)231))
            {
                print = null;
                if (logValues.TryGetValue((ushort)231, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print ea temp input
            row++;

            if (logValues.ContainsKey((ushort)232))
            {
                print = null;
                if (logValues.TryGetValue((ushort)232, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print ea humi input
            row++;

            if (logValues.ContainsKey((ushort)233))
            {
                print = null;
                if (logValues.TryGetValue((ushort)233, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print mix temp input
            row++;

            if (logValues.ContainsKey((ushort)234))
            {
                print = null;
                if (logValues.TryGetValue((ushort)234, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }

            //print mix humi input
            row++;

            if (logValues.ContainsKey((ushort)235))
            {
                print = null;
                if (logValues.TryGetValue((ushort)235, out print))
                {
                    if (print != null)
                    {
                        for (index = 0; index < DAILY_REPORT_TOTAL_RECORD_COUNT; index++)
                        {
                            if (print[index].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(index + 7, row);
                                SetExcelText(ws, cellAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center, print[index].avg);
                            }
                        }
                    }
                }
            }
        }

        //GetTrendDataItems
        /// <summary>
        /// Trend 그래프에 그릴 항목들의 이름을 반환한다.
        /// </summary>
        /// <returns>그래프에 표시할 항목 수</returns>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            // A null list returns -1. The twelve names are added in index order, and
            // GetTrendDataItemAddress relies on that order: for example, index 2 is the AI1 name
            // and maps to address 220.
            if (items == null) return -1;

            //1차 초기화.
            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI1 입력");
            items.Add("AI2 입력");
            items.Add("AI3 입력");
            items.Add("AI4 입력");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        /// <summary>
        /// 그래프 항목 Index에 해당하는 항목의 주소 값을 반환한다.
        /// </summary>
        /// <returns>주소 값 또는 ushort.MaxValue (잘못된 index로 호출한 경우)</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Starting from ushort.MaxValue means a negative or out-of-range index, such as 12,
            // returns that value instead of an address.
            ushort address = ushort.MaxValue;

            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 220;
            else if (index == 3) address = 221;
            else if (index == 4) address = 222;
            else if (index == 5) address = 223;
            else if (index == 6) address = 230;
            else if (index == 7) address = 231;
            else if (index == 8) address = 232;
            else if (index == 9) address = 233;
            else if (index == 10) address = 234;
            else if (index == 11) address = 235;

            return address;
        }

        //GetPollingDataCount
        /// <summary>
        /// 디바이스에 데이터 요청 패킷을 전송하기 위해 데이터 요청하는 횟수를 반환한다.
        /// </summary>
        /// <returns>데이터 요청 횟수</returns>
        public int GetPollingDataCount()
        {
            // Two requests per poll cycle. This matches the indexes 0 and 1 that GetPollingData
            // handles and the two packet lengths that CheckRecvData accepts.
            return 2;
        }
        //GetPollingData
        /// <summary>
        /// 디바이스에 데이터를 요청하기 위한 패킷 데이터를 반환한다.
        /// </summary>
        /// <param name="id">디바이스 ID</param>
        /// <param name="index">요청 횟수</param>
        /// <returns>디바이스 ID, 요청 횟수에 대한 요청 패킷을 반환</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte read request: unit id, function 0x03, start register, register
            // count and a two-byte CRC over the first six bytes.
            ushort add;
            byte[] val2 = null;

            if (index == 0)
            {
                byte[] data = new byte[(8)];
                data[0] = id;    //장치 번호
                data[1] = 0x03;  //Command - READ HOLDING REGISTER

                //shift register
                add = 200;
                // BitConverter returns bytes in host order. On a little-endian host val2[1] is the
                // high byte, so 200 (0x00C8) is written as 0x00 then 0xC8.
                val2 = BitConverter.GetBytes(add);
                data[2] = val2[1];
                data[3] = val2[0];

                //shift register
                add = 92;
                // Asks for 92 registers starting at 200, which covers registers 200 to 291; the
                // second request continues at 292.
                val2 = BitConverter.GetBytes(add);
                data[4] = val2[1];
                data[5] = val2[0];

                //Add CRC
                add = CRC.GetCRC16(data, 6);
                // The CRC over bytes 0 to 5 is stored in the same val2[1]-then-val2[0] order as
                // the fields above.
                val2 = BitConverter.GetBytes(add);
                data[6] = val2[1];
                data[7] = val2[0];

                return data;

            }
            else if (index == 1)
            {
                byte[] data = new byte[(8)];
                data[0] = id;    //장치 번호
                data[1] = 0x03;  //Command - READ HOLDING REGISTER

                //shift register
                add = 292;
                // The second request starts at 292 (0x0124, written as 0x01 then 0x24) and, with a
                // count of 81, covers registers 292 to 372.
                val2 = BitConverter.GetBytes(add);
                data[2] = val2[1];
                data[3] = val2[0];

                //shift register
                add = 81;
                val2 = BitConverter.GetBytes(add);
                data[4] = val2[1];
                data[5] = val2[0];

                //Add CRC
                add = CRC.GetCRC16(data, 6);
                val2 = BitConverter.GetBytes(add);
                data[6] = val2[1];
                data[7] = val2[0];

                return data;
            }

            // Any index other than 0 or 1 returns null.
            return null;
        }
        /// <summary>
        /// 디바이스에서 요청한 패킷을 수신한 경우 버퍼에 저장하기 위해 호출하는 함수.
        /// </summary>
        /// <param name="packet">수신한 패킷 데이터</param>
        /// <param name="length">수신한 패킷의 길이</param>
        /// <returns>정상 처리되면 true, else false</returns>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            //첫번째로 받는 데이터 유효 하다면
            if (controller.DataBufferingCount == 0)
            {
                // A read-holding-register response has 3 header bytes, 2 bytes per register and a
                // 2-byte CRC. So 92 registers give 3 + 184 + 2 = 189 bytes. A matching packet is
                // passed to BufferingData with start 0 and length - 2, which is 187. A first
                // packet of any other length clears the buffer.
                if (length == 189)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second response carries 81 registers, 3 + 162 + 2 = 167 bytes. It is passed
                // to BufferingData with offset 3, which skips its header. Any other length clears
                // the buffer, so the next packet is treated as a first one again.
                if (length == 167)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // true is returned only here, once both parts have been accepted. An accepted
                    // first packet still returns false, because the data is not complete yet.
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }
        /// <summary>
        /// 디바이스 데이터를 프린팅하기 위한 목적의 문서의 폭(Width)
        /// </summary>
        /// <returns>문서의 폭</returns>
        public int GetPrintPageWidth()
        {
            // 700 is the sum of the printed column widths in PrintLogData: two 100-wide paired
            // items plus ten 50-wide items.
            return 700;
        }
        /// <summary>
        /// 로그 데이터를 Painting하는  함수.
        /// </summary>
        /// <param name="g">Paint 대상인 Graphics 개체</param>
        /// <param name="controller">Print 대상인 디바이스</param>
        /// <param name="logValues">Print 대상인 로그 데이터</param>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The page is laid out from top to bottom: the controller name in a 30-high band
            // starting at 70, group titles in a 20-high row, captions in another 20-high row, and
            // records from 140 on.
            int top = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, (top), width, 30, mSFAlignmentCenter);
            top += 30;

            // Temperature and humidity are 100 wide because each has setting and measure
            // sub-columns of 50. The other ten items are 50 wide with only a measure caption.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI1", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            int curTop = top;
            // leftOffset moves by each column's width, so each item lines up under its header.
            // true is passed only for 213 and 214, the items with a setting sub-column. The order
            // here must match the header row.
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)220, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)221, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)230, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)231, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)233, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)235, logValues, leftOffset, top, false, PageNo);

        }
        /// <summary>
        /// 디바이스에 온라인으로 접속했을 때 디바이스의 제어 화면을 Dynamic하게 구성할 때 사용한다.
        /// </summary>
        /// <param name="controller">UI를 Dynamic하게 구성하는 대상 디바이스</param>
        /// <returns>UI 구성이 완료된 디바이스 제어 UI를 반환</returns>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView dv;

            // The view is initialized before it is returned, so the caller receives a view whose
            // UI is already built.
            dv = new DV_HVACDDC470V11(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Dashboard화면에 사용되는 디바이스 UI 생성한다.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Creates the dashboard item with four labelled values and placeholder texts.
            // UpdateUIForControllerItem later overwrites Value1Current to Value4Current once a
            // packet arrives.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃",Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }
        /// <summary>
        /// controller에 응답이 없으면 Dashboard에 표시되는 Controller 항목(ControllerItem)에 반영하기 위해 호출됨.
        /// </summary>
        /// <param name="item">응답이 없어 update해야 하는 대상 Controller의 Dashboard에 표시되는 항목</param>
        /// <param name="controller">응답이 없는 대상 controller</param>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // A missing reply only resets the dashboard item's displayed data.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Dashboard에 표시되는 Controller 항목(ControllerItem)에 Feedback을 받은 값을 적용하는 함수
        /// </summary>
        /// <param name="item">Dashboard에 표시되는 항목 대상</param>
        /// <param name="controller">Dashboard에 표시 대상</param>
        /// <param name="packet">Feedback 받은 결과</param>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit big-endian value. The two packet bytes are swapped
            // into tmp so that BitConverter reads them correctly on a little-endian host, then the
            // result is scaled by 0.1. For example, 0xFF 0x9C is -100 and shows as -10.0℃.
            byte[] tmp = new byte[2];

            tmp[0] = packet[30];
            tmp[1] = packet[29];
            short temp = System.BitConverter.ToInt16(tmp, 0);

            item.Value1Current = string.Format("{0:F1}℃", (temp * 0.1));

            // Values 2 to 4 come from the byte pairs 63–64, 67–68 and 71–72. Each is formatted
            // with one decimal and ℃.
            tmp[0] = packet[64];
            tmp[1] = packet[63];
            temp = System.BitConverter.ToInt16(tmp, 0);

            item.Value2Current = string.Format("{0:F1}℃", (temp * 0.1));

            tmp[0] = packet[68];
            tmp[1] = packet[67];
            temp = System.BitConverter.ToInt16(tmp, 0);

            item.Value3Current = string.Format("{0:F1}℃", (temp * 0.1));

            tmp[0] = packet[72];
            tmp[1] = packet[71];
            temp = System.BitConverter.ToInt16(tmp, 0);

            item.Value4Current = string.Format("{0:F1}℃", (temp * 0.1));

            // The running and warning states are copied from the controller, not worked out again
            // from this packet. Receiving the packet marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// FloorPlan에 배치된 항목들을 update하기 위해 호출됨.
        /// </summary>
        /// <param name="panel">Update 대상 floorplan container</param>
        /// <param name="controller">Update 대상 Controller</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            // All floor plan updating is handed to the FPP_HVDDC470V110001 instance, with the same
            // packet.
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// RunControl
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Calls XProtocolManager.ChangeBit with register 244 and 1, passing bRun along with
            // the texts Run and Stop and the run_handling resource text.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// Clock 설정
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }
    }
}
