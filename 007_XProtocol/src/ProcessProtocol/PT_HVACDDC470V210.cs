/*
 * Implements the protocol handling for one controller model as a process-wide singleton. It builds
 * the two Modbus read requests, reassembles the two matching replies in the controller's buffer,
 * and decodes running, warning and alarm bits and setpoint-change messages. It also renders the
 * decoded values into list items, the floor-plan panel, Excel sheets and printed pages. Polling
 * drives the flow: GetPollingData asks for registers 200–299 and 300–379, and CheckRecvData
 * buffers replies until both have arrived. Trend figures live on the Controller: TrendDataLogging
 * accumulates max, min, sum and count per slot in loggingDataForStatus, and SummaryTrendData turns
 * each filled slot into rounded figures and then clears that buffer. Twelve trend items use one
 * fixed address order (213, 214, 220–223, 230–235), which the trend list, address lookup, Excel
 * template, Excel writers and printer all repeat and must keep in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Util;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common;
using Common.ExcelDraw;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;



namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no instance fields of its own; every method works only on the Controller, packet,
    /// worksheet or Graphics it is handed, so one shared instance can serve any number of
    /// controllers of this model.
    /// </summary>
    internal class PT_HVACDDC470V210 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes the write of the fully built instance visible to other threads, so a
        /// reader that passes the unlocked null check never sees a half-built object.
        /// </summary>
        private static volatile PT_HVACDDC470V210 _instance = null;
        /// <summary>
        /// Used only by Instance() to serialise creation of the singleton.
        /// </summary>
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: after the first creation, every call returns through the
        /// unlocked check without taking the lock.
        /// </summary>
        public static PT_HVACDDC470V210 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot) // thread-safe
                {
                    // Checked again inside the lock because two threads can both see null outside
                    // it; without this second check each could create its own instance.
                    if (_instance == null)
                        _instance = new PT_HVACDDC470V210();
                }
            }

            return _instance;
        }
        /// <summary>
        /// 제어항목 변경 내용을 문자열로 반환.
        /// </summary>
        /// <param name="itemName">제어항목 name</param>
        /// <param name="itemUnit">제어항목 unit</param>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string msg = string.Empty;
            switch (address)
            {
                // For these addresses 0 is shown as the "unused" text and any other value is
                // printed with its unit. Example: value 0 gives "X {changed} : {unused}", and
                // value 30 with unit "%" gives "X {changed} : 30%".
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 375:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the "unused" text is chosen only when value equals -20.1 exactly. Any other
                // value, including -20.0 or 0, is printed as a number with the unit.
                case 254:
                case 255:
                    if (value == -20.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern as the case above, with -0.1 as the exact value that selects the
                // "unused" text; 0 is printed as a plain "0" with the unit.
                case 256:
                case 257:
                    if (value == -0.1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These addresses have no sentinel value: every value, including 0 and negatives,
                // is printed as a number followed by itemUnit.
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
                case 306:
                case 307:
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
                case 371:
                case 372:
                case 374:
                case 377:
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Codes for 265: 0 selects unused, 5 selects direct proportional and 6 selects
                // inverse proportional. Any other value is printed as a number followed by the
                // "step" text, so 3 gives "X {changed} : 3{step}".
                case 265:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Three-way choice: only 0 is unused and only 1 is cooling, so every other value,
                // 2 or otherwise, is rendered as heating.
                case 266:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Same shape as 265, but the proportional codes sit one higher (6 direct, 7
                // inverse), so 5 falls into the numeric step branch here and prints "5{step}".
                case 267:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Proportional codes here are 3 and 4. Other non-zero values print only the "step"
                // text, without the number that 265 and 267 include.
                case 268:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // Each code from 0 to 10 selects one label. Codes 0–4 use resource strings, and
                // 5–10 use fixed text (OA, EA, RA, SA, Fan, Mix) that is not looked up. A value
                // above 10 or a non-integer matches no branch and yields an empty string.
                case 325:
                case 326:
                case 327:
                case 328:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        msg = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6)
                        msg = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7)
                        msg = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8)
                        msg = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9)
                        msg = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10)
                        msg = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;
                // Binary choice: 0 selects the "wl" text, and every other value selects the
                // dehumidify text.
                case 337:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // 0 selects sequential switching, and any non-zero value selects integral shift.
                case 339:
                case 340:
                case 341:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // Only 0 (unused) and 1 (used) produce text. Any other value leaves msg empty, so
                // no log line is produced for it.
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 0 selects the fixed sensor-model text, and any other value selects "AI"; neither
                // branch uses Res2Str.
                case 373:
                    if (value == 0)
                        msg = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else
                        msg = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                // The code table for 376 depends on recent_data[66]. When it is 1, codes 1–4 are
                // step counts and 5/6 are direct/inverse proportional. When it is 2, codes 1–5 are
                // step counts and 6/7 are direct/inverse. Any other recent_data[66], or a code
                // outside the table, returns an empty string. The step texts are fixed Korean
                // format strings, not Res2Str lookups, so they do not change with the language
                // resources.
                case 376:
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            msg = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            msg = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            msg = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            msg = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        // In this branch the proportional codes move up by one because a fifth
                        // step exists. Example: value 6 reads as direct proportional here, but as
                        // inverse proportional when recent_data[66] is 1.
                        if (value == 0)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            msg = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2)
                            msg = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3)
                            msg = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4)
                            msg = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5)
                            msg = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7)
                            msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                // 0 selects auto, and every other value selects manual.
                case 378:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    break;
                // Codes 0, 1 and 2 select the constant-temperature, cooling and heating mode
                // texts; any other value returns an empty string.
                case 379:
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    break;
            }

            // Callers receive an empty string for every address/value pair that matched nothing
            // above, rather than null or an exception.
            return msg;
        }

        /// <summary>
        /// 현재 컨버터의 데이터를 보고 제어기의 Warning 정보를 Set
        /// 총 몇개의 Warning이 쌓여있는지를 반환
        /// </summary>
        /// <param name="controller">현재 Converter1의 정보가 있는 Controller</param>
        /// <param name="data">제어기로부터 읽어온 모든 데이터</param>
        /// <param name="items">알람 내용을 담을 변수</param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Returns -1 only for a null dictionary; data is not checked, so it must reach past
            // the offsets looked up for addresses 245 and 246.
            if (items == null) return -1;

            // The dictionary is cleared before refilling because Add throws on a key that already
            // exists. Each key from 0 to 28 is fixed to one bit, so an alarm keeps the same key on
            // every call.
            items.Clear();

            // Bits of byte pos+1 at address 245 map to keys 0–5. Bits 0x04 and 0x08 of that byte
            // have no entry and add nothing to the dictionary.
            int pos = CalAddress.mGetConverterAddressPos((ushort)245);
            if ((data[pos + 1] & 0x01) > 0)
            {
                items.Add(0, Res2Str("sa_fan"));
            }
            if ((data[pos + 1] & 0x02) > 0)
            {
                items.Add(1, Res2Str("ra_fan"));
            }
            if ((data[pos + 1] & 0x10) > 0)
            {
                items.Add(2, Res2Str("control_temper_sensor"));
            }
            if ((data[pos + 1] & 0x20) > 0)
            {
                items.Add(3, Res2Str("control_humi_sensor"));
            }
            if ((data[pos + 1] & 0x40) > 0)
            {
                items.Add(4, Res2Str("monitoring_temper"));
            }
            if ((data[pos + 1] & 0x80) > 0)
            {
                items.Add(5, Res2Str("monitoring_humi"));
            }

            // All eight bits of byte pos map to keys 6 to 13, in order from 0x01 up to 0x80.
            if ((data[pos] & 0x01) > 0)
            {
                items.Add(6, Res2Str("temper_sensor_alarm"));
            }
            if ((data[pos] & 0x02) > 0)
            {
                items.Add(7, Res2Str("humi_sensor_alarm"));
            }
            if ((data[pos] & 0x04) > 0)
            {
                items.Add(8, Res2Str("comp1_alarm"));
            }
            if ((data[pos] & 0x08) > 0)
            {
                items.Add(9, Res2Str("comp2_alarm"));
            }
            if ((data[pos] & 0x10) > 0)
            {
                items.Add(10, Res2Str("comp3_alarm"));
            }
            if ((data[pos] & 0x20) > 0)
            {
                items.Add(11, Res2Str("comp4_alarm"));
            }
            if ((data[pos] & 0x40) > 0)
            {
                items.Add(12, Res2Str("heater_alarm"));
            }
            if ((data[pos] & 0x80) > 0)
            {
                items.Add(13, Res2Str("humidifier_alarm"));
            }

            // pos is reused for address 246, and all eight bits of its byte pos+1 map to keys 14
            // to 21.
            pos = CalAddress.mGetConverterAddressPos((ushort)246);
            if ((data[pos + 1] & 0x01) > 0)
            {
                items.Add(14, Res2Str("wl"));
            }
            if ((data[pos + 1] & 0x02) > 0)
            {
                items.Add(15, Res2Str("water_level_meter_check"));
            }
            if ((data[pos + 1] & 0x04) > 0)
            {
                items.Add(16, Res2Str("low_water_level"));
            }
            if ((data[pos + 1] & 0x08) > 0)
            {
                items.Add(17, Res2Str("alarm_low_temper"));
            }
            if ((data[pos + 1] & 0x10) > 0)
            {
                items.Add(18, Res2Str("alarm_high_temper"));
            }
            if ((data[pos + 1] & 0x20) > 0)
            {
                items.Add(19, Res2Str("low_humi_alarm"));
            }
            if ((data[pos + 1] & 0x40) > 0)
            {
                items.Add(20, Res2Str("high_humi_alarm"));
            }
            if ((data[pos + 1] & 0x80) > 0)
            {
                items.Add(21, Res2Str("water_supply_alarm"));
            }

            // Byte pos at address 246 maps bit 0x01 and bits 0x04–0x80 to keys 22 to 28; bit 0x02
            // is not mapped.
            if ((data[pos] & 0x01) > 0)
            {
                items.Add(22, Res2Str("dp_alarm"));
            }
            if ((data[pos] & 0x04) > 0)
            {
                items.Add(23, Res2Str("oa_temper_sensor"));
            }
            if ((data[pos] & 0x08) > 0)
            {
                items.Add(24, Res2Str("oa_humi_sensor"));
            }
            if ((data[pos] & 0x10) > 0)
            {
                items.Add(25, Res2Str("ea_temper_sensor"));
            }
            if ((data[pos] & 0x20) > 0)
            {
                items.Add(26, Res2Str("ea_humi_sensor"));
            }

            if ((data[pos] & 0x40) > 0)
            {
                items.Add(27, Res2Str("mix_temp_sensor"));
            }
            if ((data[pos] & 0x80) > 0)
            {
                items.Add(28, Res2Str("mix_humi_sensor"));
            }

            // The result is the number of set, mapped bits. Example: byte pos+1 of 245 equal to
            // 0x11 and every other byte 0 gives keys 0 and 2, and a return of 2.
            return items.Count();
        }

        /// <summary>
        /// 주기데이터를 해석하여 현재 Controller가 운전중이면 true, 운전중이 아니면 false를 반환
        /// </summary>
        /// <param name="controller">status를 Set할 Controller</param>
        /// <param name="data">현재 주기데이터를 그대로 넘김</param>
        /// <returns>controller가 운전중인지 여부</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {

            // Running is decided only by bit 0x01 of byte pos+1 at the offset for address 244.
            // Example: 0x03 or 0x01 returns true, and 0x02 returns false; byte pos is not
            // inspected.
            int pos = CalAddress.mGetConverterAddressPos((ushort)244);
            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 주기데이터를 해석하여 현재 Controller가 Warning이 있는 상황이면 true, 없으면 false를 반환
        /// </summary>
        /// <param name="controller">status를 Set할 Controller</param>
        /// <param name="data">현재 주기데이터를 그대로 넘김</param>
        /// <returns>controller가 Warning이 있는 상황인지 여부</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {

            // The offset for address 245 is also used by CheckWarningData for its first alarm
            // word.
            int pos = CalAddress.mGetConverterAddressPos((ushort)245);
            // Any non-zero byte among the four starting at pos counts as a warning. This is wider
            // than CheckWarningData: byte pos+1 equal to 0x04 sets the warning here while
            // CheckWarningData returns 0 items, because that bit is unmapped.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Controller의 recent_data에 들어온 최신 주기데이터를 Type별로 모아서
        /// Max, Min, Sum, Count를 누적함. 누적된 값은 SummaryTrendData()에서 요약됨.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Raw register values are scaled by 0.1, so raw 235 becomes 23.5. A slot whose count
            // is 0 is seeded with the first sample as max, min and sum, so nothing left over from
            // before the reset mixes in.
            double temp = controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = temp;
                controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum = temp;
            }
            else
            {
                // Later samples only widen max/min and add to sum; the average is formed from sum
                // and count later, in SummaryTrendData.
                if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                controller.loggingDataForStatus[0].sum += temp;
            }
            // Count grows after the update, so count equals the number of samples in sum when
            // SummaryTrendData divides.
            controller.loggingDataForStatus[0].count++;

            // Slot 1 is sampled on every call, like slot 0; it is reported as address 214 in the
            // summary.
            temp = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = temp;
                controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum = temp;
            }
            else
            {
                if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                controller.loggingDataForStatus[1].sum += temp;
            }
            controller.loggingDataForStatus[1].count++;

            // Slots 2 to 11 are sampled only while a gate value in recent_data is above 0. When
            // the gate drops to 0, count is reset, which hides the slot from SummaryTrendData and
            // makes the next active sample reseed max, min and sum. Example: gate values 1, 0, 1
            // over three calls leave count 1 holding only the third sample.
            if (controller.recent_data[149] > 0)
            {
                temp = controller.recent_data[20] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = temp;
                    controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = temp;
                    if (temp < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum += temp;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }

            // Slot 3 follows the same gated pattern, gated by recent_data[150] and sampling
            // recent_data[21].
            if (controller.recent_data[150] > 0)
            {
                temp = controller.recent_data[21] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = temp;
                    controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = temp;
                    if (temp < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum += temp;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            if (controller.recent_data[151] > 0)
            {
                temp = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = temp;
                    controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = temp;
                    if (temp < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum += temp;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[152] > 0)
            {
                temp = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = temp;
                    controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = temp;
                    if (temp < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum += temp;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            // Slots 6 and 7 share the gate recent_data[153], as do slots 8 and 9 with [154] and
            // slots 10 and 11 with [155]. Each gate therefore switches a pair of samples on and
            // off together.
            if (controller.recent_data[153] > 0)
            {
                temp = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = temp;
                    controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = temp;
                    if (temp < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum += temp;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }

            if (controller.recent_data[153] > 0)
            {
                temp = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = temp;
                    controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = temp;
                    if (temp < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum += temp;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // Slot 8 samples recent_data[32] under gate recent_data[154]; its partner slot 9,
            // below, samples recent_data[33] under the same gate.
            if (controller.recent_data[154] > 0)
            {
                temp = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = temp;
                    controller.loggingDataForStatus[8].min = temp;
                    controller.loggingDataForStatus[8].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = temp;
                    if (temp < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = temp;
                    controller.loggingDataForStatus[8].sum += temp;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }

            if (controller.recent_data[154] > 0)
            {
                temp = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = temp;
                    controller.loggingDataForStatus[9].min = temp;
                    controller.loggingDataForStatus[9].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = temp;
                    if (temp < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = temp;
                    controller.loggingDataForStatus[9].sum += temp;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }

            // The last pair, slots 10 and 11, read recent_data[34] and [35] under gate
            // recent_data[155]; the summary reports them as addresses 234 and 235.
            if (controller.recent_data[155] > 0)
            {
                temp = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[10].count == 0)
                {
                    controller.loggingDataForStatus[10].max = temp;
                    controller.loggingDataForStatus[10].min = temp;
                    controller.loggingDataForStatus[10].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[10].max) controller.loggingDataForStatus[10].max = temp;
                    if (temp < controller.loggingDataForStatus[10].min) controller.loggingDataForStatus[10].min = temp;
                    controller.loggingDataForStatus[10].sum += temp;
                }
                controller.loggingDataForStatus[10].count++;
            }
            else
            {
                controller.loggingDataForStatus[10].count = 0;
            }

            if (controller.recent_data[155] > 0)
            {
                temp = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[11].count == 0)
                {
                    controller.loggingDataForStatus[11].max = temp;
                    controller.loggingDataForStatus[11].min = temp;
                    controller.loggingDataForStatus[11].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[11].max) controller.loggingDataForStatus[11].max = temp;
                    if (temp < controller.loggingDataForStatus[11].min) controller.loggingDataForStatus[11].min = temp;
                    controller.loggingDataForStatus[11].sum += temp;
                }
                controller.loggingDataForStatus[11].count++;
            }
            else
            {
                controller.loggingDataForStatus[11].count = 0;
            }
        }

        /// <summary>
        /// Schedule에 쌓기 위해서 Max/Min/Average 로 Summary한 값을 리턴함.
        /// 
        /// 해당 제어기의 Converter주소 Type별로 TrendDataLogging()에서 누적된
        /// 값들로 Max, Min, Average 값을 계산하여 제어기의 trend 데이터 소스를
        /// 요약하는 리턴값으로 리턴해줌.
        /// </summary>
        /// <param name="controller">Trend Logging처리를 하는 Controller</param>
        /// <returns>Trend Logging Value를 Summary한 자료 </returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Results are reused across slots; each is overwritten before use, so nothing leaks
            // from one slot to the next.
            double nMax = 0;
            double nMin = 0;
            double nAvr = 0;
            TrendLogItems tlis = new TrendLogItems(controller);
            // Only slots with at least one sample are reported, which also keeps the average
            // division from dividing by zero. Slot 0 is reported under address 213 and slot 1
            // under 214.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                nMax = controller.loggingDataForStatus[0].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[0].min;
                nMin = Math.Round(nMin, 1);
                // Average = sum / count, rounded to one decimal. Example: samples 23.4, 23.6 and
                // 23.5 give sum 70.5 and count 3, so the average is 23.5; a max of 23.96 rounds to
                // 24.0.
                nAvr = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                nAvr = Math.Round(nAvr, 1);
                // For 213, the fifth argument is recent_data[59] × 0.1, so raw 240 passes 24.0,
                // and the flag is true. Slot 1 passes recent_data[60] the same way.
                tlis.AddTrendItem(213, nMax, nAvr, nMin, controller.recent_data[59] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                nMax = controller.loggingDataForStatus[1].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[1].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                nAvr = Math.Round(nAvr, 1);                
                tlis.AddTrendItem(214, nMax, nAvr, nMin, controller.recent_data[60] * 0.1, true);
            }

            // Slots 2 to 11 pass 0 and false in place of the extra value and flag that 213 and 214
            // supply.
            if (controller.loggingDataForStatus[2].count > 0)
            {
                nMax = controller.loggingDataForStatus[2].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[2].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                nAvr = Math.Round(nAvr, 1);                
                tlis.AddTrendItem(220, nMax, nAvr, nMin,0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                nMax = controller.loggingDataForStatus[3].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[3].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[3].sum / (double)controller.loggingDataForStatus[3].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(221, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                nMax = controller.loggingDataForStatus[4].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[4].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[4].sum / (double)controller.loggingDataForStatus[4].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(222, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                nMax = controller.loggingDataForStatus[5].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[5].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[5].sum / (double)controller.loggingDataForStatus[5].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(223, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                nMax = controller.loggingDataForStatus[6].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[6].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[6].sum / (double)controller.loggingDataForStatus[6].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(230, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                nMax = controller.loggingDataForStatus[7].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[7].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[7].sum / (double)controller.loggingDataForStatus[7].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(231, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                nMax = controller.loggingDataForStatus[8].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[8].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[8].sum / (double)controller.loggingDataForStatus[8].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(232, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                nMax = controller.loggingDataForStatus[9].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[9].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[9].sum / (double)controller.loggingDataForStatus[9].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(233, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                nMax = controller.loggingDataForStatus[10].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[10].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[10].sum / (double)controller.loggingDataForStatus[10].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(234, nMax, nAvr, nMin, 0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                nMax = controller.loggingDataForStatus[11].max;
                nMax = Math.Round(nMax, 1);
                nMin = controller.loggingDataForStatus[11].min;
                nMin = Math.Round(nMin, 1);
                nAvr = (double)controller.loggingDataForStatus[11].sum / (double)controller.loggingDataForStatus[11].count;
                nAvr = Math.Round(nAvr, 1);
                tlis.AddTrendItem(235, nMax, nAvr, nMin, 0, false);
            }

            // The buffer is cleared and the start time restamped only after every slot has been
            // read, so the figures above see the whole accumulation since the previous summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return tlis;
        }


        /// <summary>
        /// Excel 출력시, Converter 1대에 대한 로그 메뉴얼 정보를 출력하는 출력 Lib 로직을 구현하며
        /// 로그 데이터의 경우 일단위  Excel 기준 12개의 로그 항목에 대해서만 표현하도록 지원함.
        /// 
        /// </summary>
        /// <param name="worksheet">기준이 되는 Converter 에 대한 Excel sheet </param>
        /// <param name="datum">기준이 명시된 Excel의 Row 위치</param>
        /// <param name="controller">Converter 1대의 Controller</param>
        /// <param name="log">Excel 기준 12개의 로그 항목</param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // hr is never set to false; failure is reported only through the catch below.
            bool hr = true;
            try
            {
                // The base layout is drawn first and the values second, so the values land inside
                // cells the layout has already merged and styled.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // One controller's block is 14 columns wide (datum through datum+13, as drawn by
                // ExcelBaseLayoutForDaily), so adding 14 makes the next controller start right
                // beside it.
                datum = datum + 14;
            }
            catch
            {
                // Any exception from either drawing call returns false with datum not advanced,
                // because the increment comes after both calls.
                return false;
            }
            return hr;
        }


        /// <summary>
        /// 트랜드 로그 엑셀 내보내기에 대한 요소를 반환        
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The group order matches the address order used by SummaryTrendData and the Excel
            // writers.
            string name = controller.Name;
            // Temperature and humidity each get two entries on the same address (213 or 214): true
            // marks the setting column and false the measure column. The other ten items are
            // single columns with horizontalWidth 10.
            ExcelTrendGroup typeGroup = new ExcelTrendGroup(name, new ExcelTrenditems[] {
                new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[] {
                    new ExcelTrenditem(Res2Str("setting"), 213, true),
                    new ExcelTrenditem(Res2Str("measure"), 213, false) }),
                new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[] {
                    new ExcelTrenditem(Res2Str("setting"), 214, true),
                    new ExcelTrenditem(Res2Str("measure"), 214, false) }),
                new ExcelTrenditems(Res2Str("control_temper"), 220) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("control_humi"), 221) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                new ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 } });
            return typeGroup;
        }

        /// <summary>
        /// Converter 1대에 대한 기본 레이아웃을 구함
        /// 제어기 명, 제어항목, 단위속성을 출력함.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // EPPlus GetAddress takes (row, column) or (fromRow, fromCol, toRow, toCol), so rows
            // here are fixed at 4, 5 and 6, and datum and currRow step across columns. Layout of
            // one block: row 4 holds the name; row 5 the item names; row 6 the setting/measure
            // labels; rows 7 to 6+N the N records. Columns datum and datum+1 hold temperature,
            // datum+2 and datum+3 humidity, and datum+4 to datum+13 the ten single items.
            if (ws == null) return;
            /*---------------첫번째 열에 연결된 셀에 대한 출력 */
            int currRow;
            string cellAddress = string.Empty;
            // The name cell is merged across the full 14-column width of the block, from datum to
            // datum+13.
            currRow = datum + 13;
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            /*---------------두번째, 세번째 셀 항목 별 속성 출력*/
            currRow = datum;
            // Temperature is merged across columns datum and datum+1 in row 5, above its setting
            // and measure sub-columns.
            currRow++;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            // C# evaluates arguments left to right, so the first ++currRow gives datum+2 and the
            // second gives datum+3: humidity spans two columns and currRow ends at datum+3.
            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 5, ++currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // From here each item has no setting/measure split, so it merges rows 5 and 6 in one
            // column. The first is control temperature at datum+4, and the last, mix humidity, is
            // at datum+13.
            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("control_humi"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            cellAddress = ExcelCellBase.GetAddress(5, ++currRow, 6, currRow);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
                      
            /*--------------- 설정/측정 구분 출력 */
            currRow = datum;
            cellAddress = ExcelCellBase.GetAddress(6, currRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // currRow is a column index here, so this sets the width of the column that holds the
            // label.
            ws.Column(currRow).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++currRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currRow).Width = 6.63;
            
            cellAddress = ExcelCellBase.GetAddress(6, ++currRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(currRow).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, ++currRow);
            SetExcelText(ws, cellAddress, 9, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(currRow).Width = 6.63;

            /*---------------Converter 하나에 대한 영역 Border 처리---------------*/
            currRow = datum + 13;
            // Outer thin border around rows 4 to 6+N and columns datum to datum+13, where N is
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, currRow),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow), ExcelBorderStyle.Thin);

            //첫행, 끝행, 첫열, 끝열을 제외한 행선에 대한 Border 처리
            currRow = datum + 13; 
            // Thin top and bottom lines on row 5 across the whole block separate the name row and
            // the label rows.
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, currRow);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            currRow = datum;
            currRow += 13;
            // Thin bottom line on row 6 separates the labels from the first record row, 7.
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, currRow);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            /*---------------Converter 하나에 대한 영역 내부 Border 처리    -----------------*/
            // 가로로 이어진 항목에 대한 라인 처리
            currRow = datum;
            ++currRow;
            // A dotted left edge on column datum+1, from row 6 down, splits temperature setting
            // from measure while keeping them visually one item.
            cellAddress = ExcelCellBase.GetAddress(6, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            currRow = datum;
            currRow += 2;
            // Columns datum+2 and datum+3 (humidity) get thin left and right edges from row 5
            // down; the ++currRow in the call leaves currRow at datum+3.
            cellAddress = ExcelCellBase.GetAddress(5, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, ++currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Stepping by 2 edges the columns datum+5, +7, +9 and +11 on both sides, which also
            // draws the edges of the columns between them.
            currRow += 2;
            cellAddress = ExcelCellBase.GetAddress(5, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currRow += 2;
            cellAddress = ExcelCellBase.GetAddress(5, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currRow += 2;
            cellAddress = ExcelCellBase.GetAddress(5, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            currRow += 2;
            cellAddress = ExcelCellBase.GetAddress(5, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // The last step reaches datum+13, the block's right-hand column, and sets only its
            // left edge; its right side is the outer border.
            currRow += 2;
            cellAddress = ExcelCellBase.GetAddress(5, currRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, currRow);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            
            // 세로 방향으로 이어진 항목에 대한 경계선 즉, 수직선에 대한 점선 처리
            currRow = datum + 13;
            // Dotted bottoms go on rows 7 to N+5 across the block's columns. The loop stops one
            // short because the bottom of the last record row, 6+N, is the outer border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, currRow);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 일 레포트에 대한 Converter 1대의 로그 항목에 대한 출력 로직을 구현함.
        /// 엑셀 Column에 00:00 부터 기본 15분 단위 로그 데이터를 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Record i is written to row i+7. Every array in logValues must hold at least N
            // entries, or lv[i] throws; entries whose bSet is false leave their cell blank.
            if (ws == null) return;
            if (logValues == null) return;

            /*---------------로그 항목에 대한 출력 로직 ------------------------*/
            int currRow;
            string cellAddress = string.Empty;

            // datum is a copy of the caller's value, so moving it as a column cursor below does
            // not change the caller's position.
            currRow = datum;
            currRow++;
            LogValue[] lv;

            if (logValues.ContainsKey(213))
            {
                lv = null;
                if (logValues.TryGetValue(213, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                // For 213 the guide value (setting) goes in column datum and the
                                // average (measure) in datum+1, matching the labels in the layout.
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].guide);

                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves two columns right for humidity: setting at the original datum+2 and measure at
            // datum+3. currRow then moves one column per remaining item.
            datum += 2;
            currRow = datum + 1;
            if (logValues.ContainsKey(214))
            {
                lv = null;
                if (logValues.TryGetValue(214, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].guide);

                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            // The ++currRow sits outside each if, so a missing key leaves its column blank but
            // keeps every later item aligned. 220 lands at the original datum+4 and 235 at
            // datum+13.
            ++currRow;
            // Single-column items write only the average; their guide values are not shown.
            if (logValues.ContainsKey(220))
            {
                lv = null;
                if (logValues.TryGetValue(220, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(221))
            {
                lv = null;
                if (logValues.TryGetValue(221, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(222))
            {
                lv = null;
                if (logValues.TryGetValue(222, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(223))
            {
                lv = null;
                if (logValues.TryGetValue(223, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(230))
            {
                lv = null;
                if (logValues.TryGetValue(230, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(231))
            {
                lv = null;
                if (logValues.TryGetValue(231, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(232))
            {
                lv = null;
                if (logValues.TryGetValue(232, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(233))
            {
                lv = null;
                if (logValues.TryGetValue(233, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(234))
            {
                lv = null;
                if (logValues.TryGetValue(234, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
            ++currRow;
            if (logValues.ContainsKey(235))
            {
                lv = null;
                if (logValues.TryGetValue(235, out lv))
                {
                    if (lv != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (lv[i].bSet)
                            {
                                cellAddress = ExcelCellBase.GetAddress(i + 7, currRow);
                                SetExcelText(ws, cellAddress, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, lv[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 트랜드 데이터 항목을 반환
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 only for a null list. Otherwise the twelve names are in the same order as
            // GetTrendDataItemAddress, so list index i matches address index i.
            if (items == null) return -1;

            // Cleared first so repeated calls never append a second set of names.
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            // Always 12 when the list is not null.
            return items.Count();
        }

        /// <summary>
        /// 트랜드 데이터 항목에 따른 컨버터 주소를 반환
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0 to 11 returns 0xFFFF. Example: index 6 returns 230, and index 12
            // returns 0xFFFF.
            ushort address = 0xFFFF;
            if (index == 0)
			{
                address = 213;
            }
            else if (index == 1)
			{
                address = 214;
            }
            else if (index == 2)
			{
                address = 220;
            }
            else if (index == 3)
			{
                address = 221;
            }
            else if (index == 4)
			{
                address = 222;
            }
            else if (index == 5)
            {
                address = 223;
            }
            else if (index == 6)
            {
                address = 230;
            }
            else if (index == 7)
            {
                address = 231;
            }
            else if (index == 8)
            {
                address = 232;
            }
            else if (index == 9)
            {
                address = 233;
            }
            else if (index == 10)
            {
                address = 234;
            }
            else if (index == 11)
            {
                address = 235;
            }

            return address;
        }


        /// <summary>
        /// 폴링해야 할 패킷의 개수를 반환
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Matches the two indices, 0 and 1, that GetPollingData answers.
            return 2;
        }

        /// <summary>
        /// 폴링해야 할 패킷의 byte[] 형태 패킷을 반환
        /// </summary>
        /// <param name="id">Modbus ID</param>
        /// <param name="index">폴링해야 할 패킷 index</param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte Modbus read-holding-registers request (function 0x03): id,
            // function, start address, register count, CRC. Index 0 asks for start 200 (0x00C8)
            // and count 100 (0x0064), registers 200–299. Index 1 asks for 300 (0x012C) and count
            // 80 (0x0050), registers 300–379. Any other index returns null.
            ushort v;
            byte[] b = null;
            if (index == 0)
            {
                byte[] buffer = new byte[8];
                buffer[0] = id;
                buffer[1] = 0x3;
                v = 200;
                b = BitConverter.GetBytes(v);
                // On a little-endian host BitConverter puts the low byte in b[0], so writing b[1]
                // first sends the start address high byte first, as Modbus requires; 200 goes out
                // as 00 C8.
                buffer[2] = b[1];
                buffer[3] = b[0];
                v = 100;
                b = BitConverter.GetBytes(v);
                buffer[4] = b[1];
                buffer[5] = b[0];
                // The CRC covers the first six bytes and is placed b[1] then b[0], so the wire
                // order depends on how CRC.GetCRC16 arranges its 16-bit result.
                v = CRC.GetCRC16(buffer, 6);
                b = BitConverter.GetBytes(v);
                buffer[6] = b[1];
                buffer[7] = b[0];
                return buffer;
            }
            else if (index == 1)
            {
                // Same frame layout for the second block; only the start address, 300, and the
                // count, 80, differ.
                byte[] buffer = new byte[8];
                buffer[0] = id;
                buffer[1] = 0x3;
                v = 300;
                b = BitConverter.GetBytes(v);
                buffer[2] = b[1];
                buffer[3] = b[0];
                v = 80;
                b = BitConverter.GetBytes(v);
                buffer[4] = b[1];
                buffer[5] = b[0];
                v = CRC.GetCRC16(buffer, 6);
                b = BitConverter.GetBytes(v);
                buffer[6] = b[1];
                buffer[7] = b[0];
                return buffer;
            }
            else
                return null;
        }

        /// <summary>
        /// 제어기로부터 받은 패킷을 확인하여, Packet의 처리가 완료되었는지 buffering을 계속해야하는지 결정
        /// </summary>
        /// <param name="packet">제어기로부터 받은 Packet</param>
        /// <param name="length">Packet의 길이</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A zero buffering count means the first reply is expected. 205 bytes is a function-3
            // reply for 100 registers: 3 header bytes + 200 data bytes + 2 CRC. It is stored from
            // offset 0 with length 203, leaving out the two trailing bytes.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // A second reply must be 165 bytes, a function-3 reply for 80 registers: 3 + 160 +
                // 2. Any other length clears the buffer, so a half-finished pair is never
                // completed with a wrong packet.
                if (length == 165)
                {
                    // Offset 3 skips the second reply's header, and length is 162. Only this
                    // branch returns true, so the caller sees completion just once per accepted
                    // pair.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        public int GetPrintPageWidth()
        {
            // 700 = 100 (temperature) + 100 (humidity) + 10 × 50 (the single items), the width
            // laid out by PrintLogData.
            return 700;
        }

        /// <summary>
        /// Controller 1개의 Logging Data를 출력 Area에 출력
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical bands: name at y 70 (30 high), item labels at y 100, setting/measure labels
            // at y 120, and log data from y 140. All bands are measured from leftOffset.
            int topOffset = 70;
            int nPageWdith = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nPageWdith, 30, mSFAlignmentCenter);
            topOffset = topOffset + 30;
            // Temperature and humidity headings are 100 wide to cover two 50-wide sub-columns; the
            // ten single items are 50 wide, from x+200 to x+700.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);            
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset = topOffset + 20;
            // Only the first four sub-cells are labelled setting/measure pairs; the ten single
            // items are labelled measure only.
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
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset = topOffset + 20;
            // 온도
            int row1offset = topOffset;
            // leftOffset moves by the same widths as the headings (100, 100, then 50 each), so
            // each item's data falls under its heading. true is passed only for 213 and 214, the
            // two items with a setting sub-column.
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, true, PageNo);
            // 습도
            leftOffset = leftOffset + 100;
            PrintLogDataItem(g, 214, logValues, leftOffset, topOffset, true, PageNo);
            // 제어 온도
            leftOffset = leftOffset + 100;
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, false, PageNo);
            // 제어 습도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, false, PageNo);
            // 감시 온도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            // 감시 습도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            // OA 온도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, topOffset, false, PageNo);
            // OA 습도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, topOffset, false, PageNo);
            // EA 온도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, topOffset, false, PageNo);
            // EA 습도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, topOffset, false, PageNo);
            // Mix 온도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, topOffset, false, PageNo);
            // Mix 습도
            leftOffset = leftOffset + 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);
        }

        /// <summary>
        /// Converter 1대 설정화면에 대한 제어기 UI 컨트롤을 반환함.
        /// </summary>
        /// <param name="controller">UI 컨트롤에 대한 Converter 1대를 의미함</param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            var view = new DV_HVACDDC470V210(controller);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Converter 1대 설정화면에 대한 제어기 UI 컨트롤, 즉 ControllerItem 컨트롤을 반환함.
        /// </summary>
        /// <param name="controller">UI 컨트롤에 대한 Converter 1대를 의미함</param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder texts stand in until the first UpdateUIForControllerItem call. The four
            // labels (temperature/humidity, OA, EA and mix temperature) match Value1Current to
            // Value4Current as filled there.
            return  new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"),"-0℃ / -0%",  Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the item to its no-reply state; the controller argument is not used.
            item.InitDataForNoReply();            
        }

        /// <summary>
        /// 수신된 Packet을 해석하여, ControllerItem에 표시되는 정보(제어 항목 - metadata)를 Update
        /// </summary>
        /// <param name="item">현재 Packet 정보를 반영할 ControllerItem</param>
        /// <param name="controller">현재 Packet을 송신한 Controller</param>
        /// <param name="packet">수신된 Packet 원본 Data</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] t = new byte[2];
            // Values are read as signed 16-bit and scaled by 0.1 with one decimal. Example: raw
            // 235 shows "23.5℃", and raw -52 shows "-5.2℃".
            Int16 r = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = $"{(r * 0.1):F1}℃";

            r = CalAddress.mGetConverterAddrToInt16(packet, 214);
            // Value1 joins temperature (213) and humidity (214), for example "23.5℃ / 45.0%".
            item.Value1Current += $" / {(r * 0.1):F1}%";
            r = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = $"{(r * 0.1):F1}℃";

            // Visibility of values 2–4 follows addresses 353, 354 and 355 with the high bit
            // ignored: non-zero shows the value. The text is still updated while hidden.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;
            r = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = $"{(r * 0.1):F1}℃";

            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;
            r = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = $"{(r * 0.1):F1}℃";

            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning come from the Controller's own flags, so they show whatever last
            // set those flags, not a fresh decode of this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true because reaching this method means a packet was received.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan rendering is handed to the FPP_HVDDC470V110001 singleton with the same
            // controller and packet.
            FPP_HVDDC470V110001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// 전원 ON/OFF 제어
        /// </summary>
        /// <param name="controller">Control시 사용할 Controller</param>
        /// <param name="bRun">True이면 전원 운전, false이면 전원 정지</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes to address 244, the same address whose byte pos+1 bit 0x01
            // CheckControllerIsRunning reads. The localized operation name and the "Run"/"Stop"
            // texts are passed along with bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

    }

    

}
