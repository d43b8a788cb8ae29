/*
 * Implements the protocol handling for one cooler controller type, from polling through decoding
 * to reports. It polls two Modbus-style function-3 blocks, registers 200–300 and 301–400, and
 * CheckRecvData joins the two replies into one buffer on the Controller. The other methods decode
 * that data into alarm lists, running and warning flags, list-screen values, trend statistics,
 * Excel and printed daily reports, and log text for changed settings. Per-device state lives on
 * the Controller passed in: DataBufferingCount for reply reassembly, and loggingDataForStatus,
 * which TrendDataLogging fills and SummaryTrendData drains. All seven measured values are reported
 * under trend addresses 217, 218 and 222–226, though each view lists them in its own order.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using XControls;
using System.Linq;

using System.Windows;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The only fields declared here are the singleton and its lock. The device data every method
    /// uses comes from the Controller or packet argument, so one instance can serve every
    /// controller of this type.
    /// </summary>
    class PT_SCCoolerBitzer1cyclesPremiumCyvitixV350 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a thread that skips the lock in Instance see the finished object, not a
        /// partly built one, under double-checked locking.
        /// </summary>
        private static volatile PT_SCCoolerBitzer1cyclesPremiumCyvitixV350 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the outer null test lets calls after creation skip the lock. The
        /// inner test inside the lock stops two threads that both passed the outer test from each
        /// building an instance.
        /// </summary>
        public static PT_SCCoolerBitzer1cyclesPremiumCyvitixV350 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Only the first thread to enter the lock while _instance is still null
                    // constructs it. Later entrants find it set and fall through.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer1cyclesPremiumCyvitixV350();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object. The polling table is built once
        /// here and shared by every caller.
        /// </summary>
        private PT_SCCoolerBitzer1cyclesPremiumCyvitixV350()
        {
            // Function, StartAddress, Quantity
            _polling = new List<PollingItem>();

            // Reads 101 registers from 200, which covers 200 through 300. Under CheckRecvData's
            // size rule the reply must be 101 × 2 + 5 = 207 bytes long.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 101 });
            // Starts right after the first block and reads 301 through 400, so the two blocks
            // cover 200–400 with no gap or overlap. The expected reply is 100 × 2 + 5 = 205 bytes.
            // The list order matters, because CheckRecvData indexes this list by
            // DataBufferingCount and treats index 0 as the first reply of a set.
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 301, Quantity = 100 });
        }

        #region IProcessProtocolData Members
        // controller.recent_data index 사용
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the log line for a setting written to address, in the form "itemName changed
            // : X". X is a resource name, a literal, or the value followed by itemUnit. The result
            // stays empty, not null, when the address has no case or when an enumerated value
            // matches none of its branches.
            string sLog = string.Empty;

            // Cases are grouped by how the value is shown: a zero or negative sentinel meaning
            // unused, a plain number, or a code mapped to a name. Two cases, 254 and 393, also
            // depend on controller.recent_data, and 399 does too. Adding an address means choosing
            // which group it joins.
            switch (address)
            {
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

                    // In this group 0 means the setting is off. For example, value 0 yields "name
                    // changed : unused-text", and value 5 with unit "s" yields "name changed :
                    // 5s". The double prints with default formatting, so 2.5 shows as "2.5".
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:
                case 311:
                    // Only a value exactly equal to -45.1 is shown as unused. Any other value,
                    // including ones below it, is printed as a number with its unit.
                    if (value == -45.1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 387:
                case 390:
                    // Here -1.1 is the unused marker. Every other value is printed with its unit.
                    if (value == -1.1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 255:   //설정값
                case 256:   //설정값
                case 257:
                case 258:
                case 259:   //LL 설정값
                case 260:   //UL 설정값
                case 261:
                case 262:
                case 267:
                case 268:
                case 270:   //을리지 배출체크시간
                case 284:
                case 285:
                case 286:
                case 307:   //탱크레벨 반전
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
                case 386:
                case 391:
                case 398:
                    // These addresses have no sentinel, so even 0 is printed as a number, for
                    // example "0" followed by the unit.
                    sLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263:   //PID 출력값
                    // Codes 0, 1 and 2 name the control source as pressure, temperature or both.
                    // Any other code leaves the text empty.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264:   //운전방법
                    // 0 is manual and 1 is automatic. Other codes produce no text.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266:   //사이클 운전방법
                    // 0 selects sequential cycling and 1 selects runtime-based cycling.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 271:   //콘트롤 설정
                    // 0 names the unit-cooler setting and 1 the chiller setting. Other values give
                    // an empty string.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 272:
                    // Codes 0–2 put fixed model text in the format string itself. Only code 3 goes
                    // through a resource lookup.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == 3)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273:   //팽창밸브 설정
                    // Two expansion-valve choices, 0 and 1. Any other value leaves sLog empty.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 275:
                    // The step labels are literal text inside the format string. The Res2Str
                    // results passed after them have no placeholder, so they do not appear in the
                    // output.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 283:   //오일수위 검출방식
                    // Oil-level detection: 0 unused, 1 by time, 2 by temperature.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 312:
                case 313:
                case 314:
                case 315:
                case 316:
                case 317:
                case 392:
                    // Plain on/off switches: 0 is unused and 1 is used. Anything else gives no
                    // text.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 318:
                case 319:
                    // Sensor choice codes 0–4. These are the same five labels CheckWarningData
                    // attaches to alarm keys 22 and 23, so a new sensor code needs adding in both
                    // places.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("current_sensor"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inhale_temp_sensor"));
                    else if (value == 3)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inlet_temper_sensor"));
                    else if (value == 4)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("outlet_temper_sensor"));
                    break;

                case 328:
                    // Four choices from unused to hot gas. A code of 4 or above yields an empty
                    // string.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329:
                    // Codes 0–3 pick cycle, input, cycle count or compressor run time.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : {2}"    , itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3)
                        sLog = string.Format("{0} {1} : {2}"    , itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;

                case 374:   //비례대역   
                case 375:
                    // 0 uses a resource name, while 1 and 2 write the literal LP or HP.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2)
                        sLog = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 396:   
                    // Two literal mode names for codes 0 and 1.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1)
                        sLog = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;
                case 254:   //MP 부하량
                    // Several sentinels share this address: -2 means 100%, -1 means a reduced
                    // load, and 0 means unused. Any other value is printed with its unit.
                    if (value == -2)
                        sLog = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    else if (value == -1)
                    {
                        // The reduced-load text depends on recent_data[72]. If that entry is 3,
                        // value -1 shows 66%; otherwise it shows 75%.
                        if(controller.recent_data[72] == 3)
                            sLog = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else 
                            sLog = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                    }
                    else if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else 
                        sLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 393:   
                    // The same recent_data[72] == 3 test picks the step table. In that case codes
                    // 1, 2 and 3 show 33%, 66% and 100%; otherwise they show 50%, 75% and 100%.
                    // Codes outside 0–3 give empty text in both tables.
                    if (controller.recent_data[72] == 3)
                    {
                        if (value == 0)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            sLog = string.Format("{0} {1} : 33%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            sLog = string.Format("{0} {1} : 66%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            sLog = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            sLog = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            sLog = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            sLog = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    break;
                case 397:   
                    // -0.1 is the unused marker here, compared by exact double equality.
                    if (value == -0.1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else 
                        sLog = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 399:   
                    // recent_data[63] == 1 selects the temperature wording: time, temperature, or
                    // both. Any other state selects the pressure wording. Unlike the other coded
                    // cases, values outside 0–2 produce the word "unknown" rather than an empty
                    // string.
                    if (controller.recent_data[63] == 1)
                    {
                        if (value == 0)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else
                            sLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2)
                            sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            sLog = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                case 400:   
                    // 0 is cooling and 1 is heating. Other codes give nothing.
                    if (value == 0)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if(value == 1)
                        sLog = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
            }

            // An empty string means no case or branch matched.
            return sLog;
        }
        #endregion

        #region Alarm
        /// <summary>
        /// Fills items with the active alarms and returns how many there are, or -1 when items is
        /// null. Alarm keys run from 0 to 31 and are taken from bytes 93–96 of data, so data must
        /// be at least 97 bytes long.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            // Clearing first is required because Dictionary.Add throws on a key already present.
            // Within one call each key is added at most once, so a second call on the same
            // dictionary is safe only after this.
            items.Clear();

            // Byte 94 gives keys 0–7 and byte 93 gives keys 8–15, so the pair reads as one 16-bit
            // word with byte 93 as its high half. Example: data[94] = 0x05 sets bits 0x01 and
            // 0x04, which adds keys 0 and 2.
            ushort usBit = 94;

            if ((data[usBit] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[usBit] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[usBit] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[usBit] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[usBit] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[usBit] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[usBit] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[usBit] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            usBit = 93;
            if ((data[usBit] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[usBit] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[usBit] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[usBit] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[usBit] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[usBit] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[usBit] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[usBit] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            // Byte 96 supplies keys 16–23 and byte 95 supplies keys 24–31, the same high/low
            // pairing as bytes 93 and 94.
            usBit = 96;
            if ((data[usBit] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[usBit] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[usBit] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            // Here bit 0x08 maps to key 20 and bit 0x10 to key 19, so key numbers do not follow
            // bit order at this spot. Code that looks alarms up by key must use these exact pairs.
            if ((data[usBit] & 0x08) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[usBit] & 0x10) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[usBit] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));
            // The label for key 22 comes from the sensor-type value at address 318. It is read
            // from controller.byte_recent_data rather than from the data argument.
            ushort usBitValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(controller.byte_recent_data, 318);
            string strName = "";
            // The chain mirrors GetControllingString's 318/319 case. A value outside 0–4 leaves
            // strName as the empty string set just above.
            if (usBitValue == 0)
            {
                strName = Res2Str("unused");
            }
            else if (usBitValue == 1)
            {
                strName = Res2Str("current_sensor");
            }
            else if (usBitValue == 2)
            {
                strName = Res2Str("inhale_temp_sensor");
            }
            else if (usBitValue == 3)
            {
                strName = Res2Str("inlet_temper_sensor");
            }
            else if (usBitValue == 4)
            {
                strName = Res2Str("outlet_temper_sensor");
            }
            // Key 22 is added whenever bit 0x40 is set, even if strName stayed empty.
            if ((data[usBit] & 0x40) > 0) items.Add(22, strName);
            // The sensor type for key 23 is read from address 319 of the data argument. strName is
            // not reset before this chain, so a value outside 0–4 keeps whatever label the 318
            // lookup chose.
            usBitValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 319);
            if (usBitValue == 0)
            {
                strName = Res2Str("unused");
            }
            else if (usBitValue == 1)
            {
                strName = Res2Str("current_sensor");
            }
            else if (usBitValue == 2)
            {
                strName = Res2Str("inhale_temp_sensor");
            }
            else if (usBitValue == 3)
            {
                strName = Res2Str("inlet_temper_sensor");
            }
            else if (usBitValue == 4)
            {
                strName = Res2Str("outlet_temper_sensor");
            }
            // Bit 0x80 of byte 96 reports the second selectable sensor under that label.
            if ((data[usBit] & 0x80) > 0) items.Add(23, strName);

            usBit = 95;
            if ((data[usBit] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[usBit] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[usBit] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[usBit] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[usBit] & 0x10) > 0) items.Add(28, Res2Str("lp_alarm"));
            if ((data[usBit] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[usBit] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            // The last bit of byte 95 uses the fixed text "MPV" instead of a resource string.
            if ((data[usBit] & 0x80) > 0) items.Add(31, "MPV");

            // The query counts the dictionary's entries, which equals items.Count after the adds
            // above.
            return (from item in items select item).Count();
        }
        #endregion

        #region Status
        /// <summary>
        /// The controller counts as running when bit 0 of the second byte at the position computed
        /// for address 244 is set. RunControl writes the same address.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // CalAddress turns the register address into a byte offset in data. data must reach at
            // least nPos + 1.
            int nPos = CalAddress.mGetConverterAddressPos(244);

            if ((data[nPos + 1] & 0x01) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position for address 245 is
        /// non-zero. Individual bits are not examined here; CheckWarningData names them.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int nPos = CalAddress.mGetConverterAddressPos(245);

            // All four bytes are tested, so data must extend to nPos + 3.
            if (data[nPos] > 0 || data[nPos + 1] > 0 || data[nPos + 2] > 0 || data[nPos + 3] > 0)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region TrendLog
        /// <summary>
        /// Accumulates one sample per call into seven statistics slots on the controller: 0 LP, 1
        /// HP, 2 OP, 3 temperature, 4 discharge, 5 oil, 6 MP. A slot is sampled only while its
        /// enable flag in recent_data is 1. Otherwise its count is reset to 0, which discards the
        /// window so far, and SummaryTrendData then skips that slot. Example: samples 2.0, 3.5 and
        /// 2.5 leave max 3.5, min 2.0, sum 8.0 and count 3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int index = 0;

            // Slot 0 is enabled by recent_data[112] and reads recent_data[17]. The raw integer is
            // scaled by 0.1, so a raw value of 35 becomes 3.5.
            if (controller.recent_data[112] == 1)    // LP
            {
                value = controller.recent_data[17] * 0.1;
                // The first sample of a window seeds max, min and sum. Whatever the slot held from
                // an earlier window therefore never mixes into the new one.
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    // Later samples widen max and min and add to sum. The average is only formed
                    // in SummaryTrendData, as sum divided by count.
                    controller.loggingDataForStatus[index].sum += value;
                }

                // count grows on every enabled call, including the seeding one. It is the divisor
                // for the average and the "has data" test in the summary.
                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            // index advances whether or not the slot was sampled, so each value always lands in
            // the same slot.
            index++;


            // Slot 1 follows the same pattern: flag recent_data[113], value recent_data[18].
            if (controller.recent_data[113] == 1)    // HP
            {
                value = controller.recent_data[18] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;


            // Slot 2 uses flag recent_data[114] and value recent_data[22].
            if (controller.recent_data[114] == 1)    // OP
            {
                value = controller.recent_data[22] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 3 uses flag recent_data[115] and value recent_data[23].
            if (controller.recent_data[115] == 1)    // Temper
            {
                value = controller.recent_data[23] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;


            // Slot 4 uses flag recent_data[116] and value recent_data[24].
            if (controller.recent_data[116] == 1)    // Discharge
            {
                value = controller.recent_data[24] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 5 uses flag recent_data[117] and value recent_data[25].
            if (controller.recent_data[117] == 1)    // Oil
            {
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
            index++;

            // Slot 6 is the last one; its flag is recent_data[118] and its value recent_data[26].
            if (controller.recent_data[118] == 1)    // MP
            {
                value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }

                controller.loggingDataForStatus[index].count++;
            }
            else controller.loggingDataForStatus[index].count = 0;
        }

        /// <summary>
        /// Closes the current statistics window. Each slot with samples becomes one trend item, and
        /// the buffer and start time are then reset for the next window, which TrendDataLogging
        /// fills again. Each trend address is 200 plus the recent_data index its slot was sampled
        /// from: slot 0 reads recent_data[17] and is reported as 217. Slots with a count of 0 add
        /// nothing to the returned log.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems log = new TrendLogItems(controller);
            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // The average is sum / count, rounded to one decimal place. For example, 8.0 / 3 =
                // 2.666… becomes 2.7. Math.Round defaults to banker's rounding, so 2.25 becomes
                // 2.2.
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 0 is reported as 217, slot 1 as 218, slot 2 as 222, and slots 3–6 as
                // 223–226.
                log.AddTrendItem(217, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem(218, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem(222, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem(223, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem(224, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem(225, max, avg, min, 0, false);
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                log.AddTrendItem(226, max, avg, min, 0, false);
            }

            // Clearing must come after every slot is read; clearing earlier would lose the
            // window's statistics. Resetting first_data_logging_time marks the start of the next
            // window.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return log;
        }
        #endregion


        #region ExcelPrint
        /// <summary>
        /// Writes one controller's block at column datum, then moves datum 7 columns on so the next
        /// controller's block starts right after. Any exception returns false without advancing
        /// datum, and cells already written stay in the sheet.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // 7 is the block width: one column for each of the seven measured values.
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Groups the seven trend addresses under the controller's name. They are the same
        /// addresses SummaryTrendData produces. The order here differs from GetTrendDataItems, so
        /// consumers must match entries by address, not by position.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup g2 = new Common.ExcelDraw.ExcelTrendGroup(controller.Name,
                                        new Common.ExcelDraw.ExcelTrenditems[]
                                        { 
                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge"),  (ushort)224),
                                          new Common.ExcelDraw.ExcelTrenditems("LP", (ushort)217),
                                          new Common.ExcelDraw.ExcelTrenditems("HP",  (ushort)218),
                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("op"), (ushort)222),
                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), (ushort)223),
                                          new Common.ExcelDraw.ExcelTrenditems(Res2Str("oil"), (ushort)225),
                                          new Common.ExcelDraw.ExcelTrenditems("MP", (ushort)226),
                                        } );
            return g2;
        }

        /// <summary>
        /// EPPlus's ExcelCellBase.GetAddress takes the row before the column, so datum is a column
        /// index. The block spans columns datum to datum + 6: row 4 holds the name, rows 5–6 the
        /// labels, and rows from 7 the data. Example: with datum = 2, the name cell is B4:H4.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int y = 0;
            string strCell = string.Empty;
            y = datum + 6;
            // Row 4 is merged across all seven columns of the block to hold the controller name.
            strCell = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            y = datum;
            // The post-increment moves y one column right after each label, so the labels run lp,
            // hp, op, mp, control, discharge, oil. This must match the column order in
            // ExcelPrintData_Daily (217, 218, 222, 226, 223, 224, 225). Each label merges rows 5–6
            // of its column; with datum = 2 the first is B5:B6.
            strCell = ExcelCellBase.GetAddress(5, datum, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));

            strCell = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));

            strCell = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("op"));

            strCell = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("mp"));

            strCell = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("control"));

            strCell = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("discharge"));

            strCell = ExcelCellBase.GetAddress(5, y, 6, y++);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("oil"));

            y = datum + 6;

            // A medium outer border runs from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // enclosing the name, the two label rows and every data row.
            SetBorderAround(ws,
                        ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y),
                        ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Medium);

            y = datum + 6;

            // Row 5 across the block gets medium top and bottom edges, separating it from the name
            // row.
            strCell = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[strCell].Style.Border.Top.Style = ExcelBorderStyle.Medium;
            ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            y = datum;
            y += 6;

            // Row 6 across the block gets a medium bottom edge, dividing the headings from the
            // data.
            strCell = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Medium;

            y = datum;
            // Each of the seven columns gets a medium right edge from row 5 to the last data row,
            // one statement per column.
            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            strCell = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[strCell].Style.Border.Right.Style = ExcelBorderStyle.Medium;
            y++;

            // y takes the numeric value datum + 6, the block's last column, for the row loop
            // below.
            y = Convert.ToChar(datum + 6);
            // Thin bottom edges go on rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The last data
            // row already gets its bottom edge from the outer border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strCell = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, y);
                ws.Cells[strCell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            }
        }
        /// <summary>
        /// Writes each address's per-record averages down its own column, from row 7 onward. It
        /// does nothing if the worksheet or the dictionary is null.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;


            int y;
            string strCell = string.Empty;
            LogValue[] logData;

            // y is the column. It advances after every address even when that address is missing,
            // so each column stays under its label.
            y = datum;
            if (logValues.ContainsKey(217))
            {
                logData = null;
                if (logValues.TryGetValue(217, out logData))
                {
                    if (logData != null)
                    {
                        // Record idx goes to row 7 + idx. The array must hold at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries; a shorter one throws, and
                        // ExcelPrintData catches that and returns false.
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            // Records whose bSet is false leave their cell blank instead of
                            // writing a zero.
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                // Only the average is written, in size-8 text.
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
            y++;

            if (logValues.ContainsKey(218))
            {
                logData = null;
                if (logValues.TryGetValue(218, out logData))
                {
                    if (logData != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
            y++;

            if (logValues.ContainsKey(222))
            {
                logData = null;
                if (logValues.TryGetValue(222, out logData))
                {
                    if (logData != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
            y++;

            // 226 fills the fourth column, under the "mp" label, ahead of 223.
            if (logValues.ContainsKey(226))
            {
                logData = null;
                if (logValues.TryGetValue(226, out logData))
                {
                    if (logData != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
            y++;

            // 223 fills the fifth column, under the "control" label.
            if (logValues.ContainsKey(223))
            {
                logData = null;
                if (logValues.TryGetValue(223, out logData))
                {
                    if (logData != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
            y++;

            if (logValues.ContainsKey(224))
            {
                logData = null;
                if (logValues.TryGetValue(224, out logData))
                {
                    if (logData != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
            y++;

            if (logValues.ContainsKey(225))
            {
                logData = null;
                if (logValues.TryGetValue(225, out logData))
                {
                    if (logData != null)
                    {
                        for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT; idx++)
                        {
                            if (logData[idx].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(7 + idx, y);
                                SetExcelText(ws, strCell, 8, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, logData[idx].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Trend
        /// <summary>
        /// Lists the seven trend names and returns 7, or -1 when items is null. Each name's
        /// position matches the index GetTrendDataItemAddress takes, so the two methods must change
        /// together.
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

            return (from item in items select item).Count();
        }

        /// <summary>
        /// Maps a position from GetTrendDataItems to its address: index 0 gives 223, 1 gives 217, 2
        /// gives 218, 3 gives 222, 4 gives 224, 5 gives 225 and 6 gives 226. Any other index
        /// returns UInt16.MaxValue (65535), meaning no address.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = UInt16.MaxValue;

            if (index == 0) address = 223;  // 온도
            else if (index == 1) address = 217;  // LP
            else if (index == 2) address = 218;  // HP
            else if (index == 3) address = 222;  // OP
            else if (index == 4) address = 224;  // Discharge
            else if (index == 5) address = 225;  // Oil
            else if (index == 6) address = 226;  // MP

            return address;
        }
        #endregion


        #region IProcessProtocol Members
        /// <summary>
        /// Returns 2, one request for each register block built in the constructor.
        /// </summary>
        public int GetPollingDataCount()
        {
            return _polling.Count;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // The index is zero-based. An index at or past the end returns null, while a negative
            // index makes the List indexer throw.
            if (index < _polling.Count) // index start by 0
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Collects the two replies of one poll cycle into the controller's buffer. It returns true
        /// only when the second reply arrives with the right length, meaning a full set is ready.
        /// DataBufferingCount picks the expected reply, so it must be 0 or 1 here.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The expected length is 2 bytes per register plus 5, which fits a Modbus RTU reply of
            // address, function and byte-count bytes, then data, then a 2-byte CRC. For the first
            // block: 101 × 2 + 5 = 207.
            int totalPacketSize = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 with length − 2, so 205 of the 207
                // bytes, keeping its 3 header bytes and leaving out the last two. Byte offsets
                // into the combined buffer therefore count from that header.
                if (length == totalPacketSize)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == totalPacketSize)
                {
                    // The second reply is stored from offset 3, skipping its header, so its
                    // register data follows the first reply's data. Returning true tells the
                    // caller the set is complete.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 350 is seven columns 50 wide, the layout PrintLogData draws.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws one controller's column group on a printed page, starting at y = 70. It draws a
        /// 30-high name row, a 20-high label row and a 20-high "measure" row, then the data columns
        /// from y = 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int yPos = 70;

            int pageWidth = GetPrintPageWidth();

            // The name box spans the full 350 width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, yPos, pageWidth, 30, mSFAlignmentCenter);
            yPos += 30;

            // Labels sit at leftOffset + 0, 50, … 300 in the order lp, hp, op, mp, control,
            // discharge, oil. This is the same order as the Excel block.
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 200, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 250, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, yPos, 50, 20, mSFAlignmentCenter);
            yPos += 20;

            // A second header row puts the same "measure" caption in every column, in the time
            // font.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, yPos, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, yPos, 50, 20, mSFAlignmentCenter);
            yPos += 20;

            int onlyTempYPos = yPos;
            // Each PrintLogDataItem call fills one 50-wide column. leftOffset then moves right, so
            // the address order must match the labels above: 217, 218, 222, 226, 223, 224, 225.
            PrintLogDataItem(g, 217, logValues, leftOffset, yPos, false, PageNo);       // LP
            leftOffset += 50;

            PrintLogDataItem(g, 218, logValues, leftOffset, yPos, false, PageNo);       // 고압
            leftOffset += 50;

            PrintLogDataItem(g, 222, logValues, leftOffset, yPos, false, PageNo);       // 오일
            leftOffset += 50;

            PrintLogDataItem(g, 226, logValues, leftOffset, yPos, false, PageNo);       // MP
            leftOffset += 50;

            PrintLogDataItem(g, 223, logValues, leftOffset, yPos, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 224, logValues, leftOffset, yPos, false, PageNo);
            leftOffset += 50;

            PrintLogDataItem(g, 225, logValues, leftOffset, yPos, false, PageNo);
        }
        #endregion

        #region IProcessProtocolForUI Members
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is built for this controller and initialised before it is returned.
            DetailView.BaseDetailView view = new DetailView.DV_SCCoolerBitzer1cyclesPremiumCyvitixV350(controller, controller.Name);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Starts with "-" placeholders for the LP and setting fields.
            // UpdateUIForControllerItem replaces them once a packet arrives.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                                            Res2Str("lp"), "-",
                                                            Res2Str("setting"), "-",
                                                            "", "",
                                                            "", "",
                                                            2, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting is left entirely to the item, with no protocol-specific handling.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Chooses which of up to four list values to show from the mode byte packet[130], then
        /// fills each value as "current / set point" with one decimal place. Each 16-bit value is
        /// read with the lower packet index as its high byte: the bytes are swapped into temp
        /// because BitConverter uses the machine's order, which is little-endian on Windows
        /// x86/x64. Example: packet[37] = 0x00 and packet[38] = 0x7B give 123, shown as "12.3";
        /// 0xFF and 0xF6 give -10, shown as "-1.0".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            Int16 englishUnit;
            string value = string.Empty;

            // Mode 0 shows pressures only: LP in slot 1 and HP in slot 2, each gated by its own
            // flag byte being 1. Modes other than 0, 1 and 2 leave visibility untouched and only
            // refresh the status flags at the end.
            if (packet[130] == 0)
            {
                // Slots 3 and 4 are hidden first, so values left over from mode 2 do not stay on
                // screen.
                item.IsShowValue3 = item.IsShowValue4 = false;

                if (packet[228] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    temp[0] = packet[38];
                    temp[1] = packet[37];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    // The value is signed and scaled by 0.1, giving text like "12.3 / 15.0bar"
                    // once the second value is appended.
                    value = string.Format("{0:F1} / ", englishUnit * 0.1);
                    temp[0] = packet[118];
                    temp[1] = packet[117];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value += string.Format("{0:F1}bar", englishUnit * 0.1);
                    item.Value1Current = value;
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                if (packet[230] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    temp[0] = packet[40];
                    temp[1] = packet[39];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value = string.Format("{0:F1} / ", englishUnit * 0.1);
                    temp[0] = packet[138];
                    temp[1] = packet[137];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value += string.Format("{0:F1}bar", englishUnit * 0.1);
                    item.Value2Current = value;
                }
                else
                {
                    item.IsShowValue2 = false;
                }
            }
            else if (packet[130] == 1)
            {
                // Mode 1 shows temperature only, in slot 1, when packet[234] is 1. All other slots
                // are hidden.
                item.IsShowValue2 = item.IsShowValue3 = item.IsShowValue4 = false;
                if (packet[234] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    temp[0] = packet[50];
                    temp[1] = packet[49];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value = string.Format("{0:F1} / ", englishUnit * 0.1);
                    temp[0] = packet[114];
                    temp[1] = packet[113];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value += string.Format("{0:F1}℃", englishUnit * 0.1);
                    item.Value1Current = value;
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }
            else if (packet[130] == 2)
            {
                // Mode 2 shows everything: temperature in slot 1, LP in slot 2, HP in slot 3 and
                // OP in slot 4, each behind its own flag byte. The text is built in parts but ends
                // up in the same "x / y unit" form as the other modes.
                if (packet[234] == 1)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    temp[0] = packet[50];
                    temp[1] = packet[49];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    item.Value1Current = string.Format("{0:F1}", englishUnit * 0.1);
                    temp[0] = packet[114];
                    temp[1] = packet[113];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    item.Value1Current += " / " + string.Format("{0:F1}℃", englishUnit * 0.1);
                }
                else item.IsShowValue1 = false;

                if (packet[228] == 1)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    temp[0] = packet[38];
                    temp[1] = packet[37];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    item.Value2Current = string.Format("{0:F1}", englishUnit * 0.1);
                    temp[0] = packet[118];
                    temp[1] = packet[117];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    item.Value2Current += " / " + string.Format("{0:F1}bar", englishUnit * 0.1);
                }
                else item.IsShowValue2 = false;

                if (packet[230] == 1)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = string.Format("{0}/{1}", Res2Str("hp"), Res2Str("setting"));
                    temp[0] = packet[40];
                    temp[1] = packet[39];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value = string.Format("{0:F1} / ", englishUnit * 0.1);
                    temp[0] = packet[138];
                    temp[1] = packet[137];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    value += string.Format("{0:F1}bar", englishUnit * 0.1);
                    item.Value3Current = value;
                }
                else
                {
                    item.IsShowValue3 = false;
                }

                // OP shows only a current value, with no set point.
                if (packet[232] == 1)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    temp[0] = packet[48];
                    temp[1] = packet[47];
                    englishUnit = BitConverter.ToInt16(temp, 0);
                    item.Value4Current = string.Format("{0:F1}bar", englishUnit * 0.1);
                }
                else
                {
                    item.IsShowValue4 = false;
                }
            }
            // Status is copied from the controller in every mode. IsConnected is set true
            // unconditionally; the no-reply case goes through NoReplyForControllerItem instead.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330
            // singleton's UpdateFPP, passing the packet on unchanged.
            FPPProcess.FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Changes the run state through ChangeBit on address 244, the same address
            // CheckControllerIsRunning reads. "Run" and "Stop" are passed as the two state texts.
            XProtocolManager.Instance().ChangeBit( controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime dt = DateTime.Now;
            // Sets the controller clock with one write of six values from address 200: hour,
            // minute, second, day, month, and the year minus 2000. A year of 2000 + 7, for
            // example, is sent as 7.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000 });

            // If no packet could be built, nothing is queued.
            if (packet == null)
                return;

            // The packet is handed to the manager's command queue for this controller rather than
            // sent directly.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion
    }
}
