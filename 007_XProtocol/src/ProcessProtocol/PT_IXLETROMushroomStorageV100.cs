/*
 * Serves one controller type whose data is read in two register blocks. Each block is read with
 * function code 3: 100 registers from address 200 and 103 from address 300. The private
 * constructor fills the shared `_polling` and `_mi` lists once. Every other method reads these two
 * lists, so their order fixes the column order in Excel sheets, printed pages and trend indexes.
 * `GetPollingData` builds the requests and `CheckRecvData` buffers the replies by
 * `controller.DataBufferingCount`. The decoding methods read the buffered words: register 246
 * holds the run bit, 247 and 248 the warning bits, 228 to 233 the measurements and 236 the display
 * and trend flags. `GetControllingString` turns a written setting into a log line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace XProtocol.ProcessProtocol
{
    class PT_IXLETROMushroomStorageV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton
        /// <summary>
        /// Lazily created single instance. `volatile` makes a fully built object visible to threads
        /// that read it outside the lock.
        /// </summary>
        static volatile PT_IXLETROMushroomStorageV100 _instance = null;
        static object syncRoot = new Object();

        /// <summary>
        /// The second null test inside the lock keeps two racing threads from building two
        /// instances. The first test avoids taking the lock once the instance exists.
        /// </summary>
        public static PT_IXLETROMushroomStorageV100 Instance()
        {
            // Double checked locking pattern
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_IXLETROMushroomStorageV100();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so `Instance()` is the only way to get an object. It fills the two lists that
        /// the rest of the class walks in order.
        /// </summary>
        private PT_IXLETROMushroomStorageV100()
        {
            _polling = new List<PollingItem>();
            // Reads registers 200 to 299, which include the measurements (228 to 233), the run
            // word (246), the warning words (247 and 248) and the setpoints (249 to 252).
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // Reads registers 300 to 402. This covers the higher control addresses that
            // `GetControllingString` formats, such as 322 to 379.
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 300, Quantity = 103 });

            // Each item pairs a measured register (`Address`) with a scale and an optional
            // setpoint register. `UseSettingValue` decides whether reports give the item two
            // columns (setting and measure) or one; `SettingAddress` is ignored when it is false.
            _mi = new List<MeasurementItem>();
            _mi.Add(new MeasurementItem { Address = 228, Name = Res2Str("temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 249, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 229, Name = Res2Str("humi"), Unit = "%", Multiply = 0.1, SettingAddress = 250, UseSettingValue = true });
            // Outdoor-air and defrost temperature have no setpoint. The 200 here is never read,
            // because `UseSettingValue` is false.
            _mi.Add(new MeasurementItem { Address = 230, Name = Res2Str("oa_temper"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 231, Name = Res2Str("defrost_temper"), Unit = "℃", Multiply = 1.0, SettingAddress = 200, UseSettingValue = false });
            _mi.Add(new MeasurementItem { Address = 232, Name = "CO₂", Unit = "ppm", Multiply = 0.1, SettingAddress = 251, UseSettingValue = true });
            _mi.Add(new MeasurementItem { Address = 233, Name = Res2Str("illumination"), Unit = "lux", Multiply = 1.0, SettingAddress = 252, UseSettingValue = true });
        }

        #endregion

        /// <summary>
        /// Builds the log text for a write of `value` to register `address`. The usual form is
        /// "name changed : value+unit", or a named option for enumerated settings. An address not
        /// listed here, or an enumerated value with no matching branch, returns an empty string.
        /// For example, address 260 with value 2 gives "name changed : mixing", and address 260
        /// with value 5 gives "".
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string controllingString = string.Empty;
            switch (address)
            {
                case 264:   // 터치패드2
                case 322:   // CO2증가 시 펌프가동
                case 323:   // CO2증가 시 팬가동
                case 324:   // CO2증가 시 환기장치ON
                case 325:   // CO2감소 시 펌프가동
                case 326:   // CO2감소 시 팬가동
                case 327:   // CO2감소 시 환기장치ON
                case 328:   // CO2 환기모드 시 펌프가동
                case 329:   // CO2 환기모드 시 팬가동
                case 330:   // CO2 환기모드 시 환기장치ON
                case 346:   // 냉매펌프 on
                case 347:   // fan on
                case 348:   // 환기장치 on
                case 351:   // 주야 자동으로 운전
                    //  0 미사용, 1 변경
                case 352:   // 주야 운전 Time 미사용
                case 353:   // 운전모드(수동, 주간, 야간)
                case 354:   // 주간 온도 설정
                case 355:   // 주간 온도 설정값
                case 356:   // 주간 습도 설정
                case 357:   // 주간 습도 설정값
                case 358:   // 주간 CO2 설정
                case 359:   // 주간 CO2 설정값
                case 360:   // 주간 조도 설정
                case 361:   // 주간 조도 설정값
                case 362:   // 야간 온도 설정
                case 363:   // 야간 온도 설정값
                case 364:   // 야간 습도 설정
                case 365:   // 야간 습도 설정값
                case 366:   // 야간 CO2 설정
                case 367:   // 야간 CO2 설정값
                case 368:   // 야간 조도 설정
                case 373:   // 야간 조도 설정값
                    // Zero means "unused" in this group. Any other value is printed as the number
                    // followed by the unit.
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 369:   // 야간 온도 by -20.1
                case 370:   // 야간 습도 by -20.1
                    // For these two registers the "unused" marker is -20.1 instead of 0. The test
                    // is an exact double comparison, so only that exact value matches.
                    if (value == -20.1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 371:   // 주간 조도 by -0.1
                case 372:   // 야간 조도 by -0.1
                    // Here the "unused" marker is -0.1. A value of 0 is printed as a normal
                    // number.
                    if (value == -0.1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 249:   // 온도 설정값
                case 250:   // 습도 설정값
                case 251:   // CO2 설정값
                case 252:   // 조도/광원 설정값
                case 253:   // 펌프ON온도
                case 254:   // Diff온도
                case 255:   // 가습펌프ON습도
                case 256:   // Diff습도
                case 257:   // CO2작용온도
                case 258:   // CO2 Diff
                case 259:   // 권장 CO2 발생기온도
                case 261:   // 자동모드 PID 비례제어 P
                case 262:   // 자동모드 PID 적분제어 I
                case 265:   // 블레반 Closing 시간
                case 266:   // 블레반 Opening 시간
                case 267:   // 블레반 최대 개도 위치 [%]
                case 268:   // 블레반 최소 개도 위치 [%]
                case 269:   // 블레반 반전 시간
                case 270:   // 블레반 정지 시간
                case 271:   // 온도센서 낮을 때의 지시온도
                case 272:   // 습도센서 낮을 때의 지시습도
                case 277:   // 냉각기1
                case 278:   // 냉각기2
                case 279:   // 가습기
                case 280:   // 가열기
                case 281:   // 냉매팬ON온도
                case 282:   // 냉매팬ON습도
                case 283:   // HighTemperature Set
                case 284:   // HighTemperature Diff
                case 285:   // LowTemperature Set
                case 286:   // LowTemperature Diff
                case 287:   // High 습도 Set
                case 288:   // High 습도 Diff
                case 293:   // Low 습도 Set
                case 294:   // Low 습도 Diff
                case 295:   // 인버터 제어 P gain
                case 296:   // 인버터 제어 I gain
                case 297:   // 인버터 제어 D gain
                case 298:   // Max Value
                case 299:   // Min Value
                case 300:   // 인버터 제어 시간
                case 301:   // 인버터 제어 허용범위
                case 302:   // 인버터 Frequancy
                case 303:   // 인버터 PI C/S
                case 304:   // 인버터 PI Dead Time
                case 342:   // 자동가습방식 FS-600R
                case 343:   // 자동가습방식 STH-CR5N
                case 344:   // 자동가습방식 AI
                case 345:   // 자동가습방식 without Humi
                case 374:   // 온도센서 파손
                case 375:   // 온도센서 Diff
                case 376:   // 습도센서 파손
                case 377:   // 습도센서 Diff
                case 378:   // OA온도센서 파손
                case 379:   // OA온도센서 Diff
                    // Plain numeric settings have no "unused" case, so 0 prints as "0" plus the
                    // unit.
                    controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // An enumeration with three choices, 0 to 2. Any other value leaves the result
                // empty.
                case 260:   // 운전모드
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                case 263:   // 급기팬자동운전
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 3) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indoor_temp"));
                    else if (value == 4) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_temper"));
                    break;
                case 273:   // 냉각기1 설정
                case 274:   // 냉각기2 설정
                case 275:   // 가습기 설정
                case 276:   // 가열기 설정
                    //  0 미사용
                    //  1 냉각범위, 2 가열범위, 3 가습범위, 4 온도기록범위, 5 습도기록범위
                    //  6 OA댐퍼, 7 EA댐퍼, 8 RA댐퍼, 9 SA댐퍼
                    //  10 Mix
                    //  11 Fan
                    //  12 환기시스템
                    //  13 광원범위
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 3) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 4) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_record"));
                    else if (value == 5) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_record"));
                    else if (value == 6) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 7) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 8) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 9) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper"));
                    else if (value == 10) controllingString = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if (value == 11) controllingString = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 12) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ventilation"));
                    else if (value == 13) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("illumination"));
                    break;
                case 289:   // High온도 설정
                case 290:   // High습도 설정
                case 291:   // Low온도 설정
                case 292:   // Low습도 설정
                    //  0 미사용, 1 실내온도, 2 실내습도, 3 외기온도, 4 제상온도, 5 실내CO2, 6 실내조도
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indoor_temp"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indoor_humi"));
                    else if (value == 3) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_temper"));
                    else if (value == 4) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_temper"));
                    else if (value == 5) controllingString = string.Format("{0} {1} :  CO₂", itemName, Res2Str("changed"));
                    else if (value == 6) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("illumination"));
                    break;
                case 305:   // 제상방식
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sensor"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("schedule"));
                    break;
                // Zero means unused. Other values print the number followed by the localized
                // "step" text instead of `itemUnit`.
                case 331:   // CO2일정(기준 CO2 lvl 2)
                case 332:   // 촬영(조도)(기준 CO2 lvl 3)
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else controllingString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Any non-zero value prints only the "step" text, with no number.
                case 333:   // CO2 환기공조기팬 단수
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 334:   // CO2 환기공조기팬 방식
                // A two-way choice. Zero selects sequential switching and any other value selects
                // integral shift, so there is no "unused" case.
                case 335:   // CO2 감소공조기팬 방식
                case 336:   // 촬영(조도)기준CO₂공조기팬 방식
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 338:   // 가습기 모델 선택
                    // Value 0 maps to the first model here, unlike most other enumerations where 0
                    // means unused.
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("FS-600R"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("STH-CR5N"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("AI"));
                    break;
                case 337:   // CO2 보정ON/OFF
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 339:   // CO2 센서 초기화 모드
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("output"));
                    break;
                case 340:   // 실내EC사이클제상_온도센서/온도
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_temp"));
                    break;
                case 341:   // 실내EC사이클제상_시간/온도
                    if (value == 0) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2) controllingString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                    break;
            }

            // The empty string is the "nothing to report" result for unmatched input.
            return controllingString;
        }

        /// <summary>
        /// Decodes the warning bit fields into `items`, keyed 0 to 22, and returns how many are
        /// set. A null `items` returns -1. The dictionary is cleared first, so the result holds
        /// only this packet's warnings and the `Add` calls cannot hit duplicate keys.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;

            items.Clear();

            // Bit n of register 247 becomes key n. For example, 0x0009 sets bits 0 and 3, which
            // gives keys 0 ("sa_fan") and 3 ("comp1").
            int check = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if ((check & 0x0001) > 0) items.Add(0, Res2Str("sa_fan"));
            if (((check >> 1) & 0x0001) > 0) items.Add(1, Res2Str("ra_fan"));
            if (((check >> 2) & 0x0001) > 0) items.Add(2, Res2Str("ea_fan"));
            if (((check >> 3) & 0x0001) > 0) items.Add(3, Res2Str("comp1"));
            if (((check >> 4) & 0x0001) > 0) items.Add(4, Res2Str("comp2"));
            if (((check >> 5) & 0x0001) > 0) items.Add(5, Res2Str("lp1"));
            if (((check >> 6) & 0x0001) > 0) items.Add(6, Res2Str("lp2"));
            if (((check >> 7) & 0x0001) > 0) items.Add(7, Res2Str("hp1"));
            if (((check >> 8) & 0x0001) > 0) items.Add(8, Res2Str("hp2"));
            if (((check >> 9) & 0x0001) > 0) items.Add(9, Res2Str("heater"));
            if (((check >> 10) & 0x0001) > 0) items.Add(10, Res2Str("humidify"));
            if (((check >> 11) & 0x0001) > 0) items.Add(11, Res2Str("high_temper"));
            if (((check >> 12) & 0x0001) > 0) items.Add(12, Res2Str("low_temper"));
            if (((check >> 13) & 0x0001) > 0) items.Add(13, Res2Str("high_humi"));
            if (((check >> 14) & 0x0001) > 0) items.Add(14, Res2Str("low_humi"));
            if (((check >> 15) & 0x0001) > 0) items.Add(15, Res2Str("lp1_unstable"));

            // Register 248 continues the numbering: its bit n becomes key 16+n. Only bits 0 to 6
            // are examined.
            check = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if ((check & 0x0001) > 0) items.Add(16, Res2Str("lp2_unstable"));
            if (((check >> 1) & 0x0001) > 0) items.Add(17, Res2Str("temper_sensor"));
            if (((check >> 2) & 0x0001) > 0) items.Add(18, Res2Str("humi_sensor"));
            if (((check >> 3) & 0x0001) > 0) items.Add(19, Res2Str("oa_temper_sensor"));
            if (((check >> 4) & 0x0001) > 0) items.Add(20, Res2Str("defrost_temper_sensor"));
            if (((check >> 5) & 0x0001) > 0) items.Add(21, Res2Str("co2_sensor"));
            if (((check >> 6) & 0x0001) > 0) items.Add(22, Res2Str("illumination_sensor"));

            // The count equals the number of set bits that were examined, from 0 to 23.
            return items.Count();
        }

        /// <summary>
        /// Reports running state from bit 1 of register 246. `RunControl` writes this same bit.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            int addr = Util.CalAddress.mGetConverterAddressPos(246);
            // `mGetConverterAddressPos` gives the byte position of register 246. The test reads
            // the byte after it, with mask 0x02.
            if ((data[addr + 1] & 0x02) > 0) return true;
            return false;
        }

        /// <summary>
        /// Coarser than `CheckWarningData`. Any nonzero byte among the four bytes starting at
        /// register 247's position counts as a warning, without naming which one.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            int addr = Util.CalAddress.mGetConverterAddressPos(247);
            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per enabled measurement to the trend accumulators. `recent_data` indexes
        /// are register offsets from 200, so index 28 is register 228 and 36 is register 236.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Bits 0 to 5 of register 236 enable the six measurements. The last `AccumTrend`
            // argument is the item's position in `_mi`. The same register's low four bits drive
            // `IsShowValue1` to `IsShowValue4` in `UpdateUIForControllerItem`.
            int check = controller.recent_data[36];

            if ((check & 0x01) == 0x01) AccumTrend(controller, 28, 0.1, 0);
            if ((check & 0x02) == 0x02) AccumTrend(controller, 29, 0.1, 1);
            if ((check & 0x04) == 0x04) AccumTrend(controller, 30, 0.1, 2);
            if ((check & 0x08) == 0x08) AccumTrend(controller, 31, 0.1, 3);
            // The scale passed here is 1.0 for registers 232 and 233.
            if ((check & 0x10) == 0x10) AccumTrend(controller, 32, 1.0, 4);
            if ((check & 0x20) == 0x20) AccumTrend(controller, 33, 1.0, 5);
        }

        /// <summary>
        /// Turns the accumulated samples into one summary row per measurement. It then resets the
        /// buffer and the start time, so each call closes one logging window and the next samples
        /// start a fresh one.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            Common.TrendLogItems tItems = new Common.TrendLogItems(controller);

            // Setpoints come from `recent_data` 49 to 52, which are registers 249 to 252. The
            // first two are scaled by 0.1; CO₂ and illumination are passed unscaled.
            StatTrendData(controller, tItems, 228, 0, 1, controller.recent_data[49] * 0.1, true);
            StatTrendData(controller, tItems, 229, 1, 1, controller.recent_data[50] * 0.1, true);
            // Outdoor and defrost temperature pass 0 and false because they have no setpoint.
            StatTrendData(controller, tItems, 230, 2, 1, 0, false);
            StatTrendData(controller, tItems, 231, 3, 1, 0, false);
            StatTrendData(controller, tItems, 232, 4, 1, controller.recent_data[51], true);
            StatTrendData(controller, tItems, 233, 5, 1, controller.recent_data[52], true);

            // Must run after all `StatTrendData` calls, which read the buffered samples.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tItems;
        }

        /// <summary>
        /// Writes one controller's daily block starting at column `datum`, header first and then
        /// data. On success the caller's `datum` grows by 2. Any exception returns false and leaves
        /// `datum` unchanged.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                datum += 2;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the header rows 4 to 6 and the grid for a block starting at column `datum`. Items
        /// with a setpoint take two columns (setting, measure) and the others take one.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int col = 0;
            string addr = string.Empty;

            // Despite its name, this becomes the block's column span minus one. With four
            // two-column items and two one-column items it is 4×2 + 2×1 − 1 = 9, so the block
            // covers `datum` to `datum`+9.
            int maxRows = 0;
            foreach (var item in _mi)
            {
                maxRows += (item.UseSettingValue ? 2 : 1);
            }
            maxRows--;

            col = datum + maxRows;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[addr].Merge = true;
            // Row 4 holds the controller name, merged across the whole block.
            SetExcelText(ws, addr, 10, string.Empty, true, ref excelFontColor, ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName);

            col = datum;
            foreach (var item in _mi)
            {
                // Arguments are evaluated left to right, so the start column is read before
                // `++col`. For a setpoint item at column 2 this merges columns 2 and 3 and leaves
                // `col` at 3; the `++col` below then moves to 4.
                addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 5, (item.UseSettingValue ? ++col : col));
                ws.Cells[addr].Merge = true;
                SetExcelText(ws, addr, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    item.Name);
                ++col;
            }

            col = datum;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    // Row 6 sub-headers follow the same column walk. A setpoint item writes
                    // "setting" and then "measure"; the others write only "measure". Every used
                    // column is set to width 9.
                    addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
                    SetExcelText(ws, addr, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                        OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                        OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                        Res2Str("setting"));
                    ws.Column(col).Width = 9;
                    ++col;
                }

                addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, col);
                SetExcelText(ws, addr, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                    OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                    Res2Str("measure"));
                ws.Column(col).Width = 9;
                ++col;
            }


            // Outlines the full block from row 4 down to the last data row, 6 +
            // `DAILY_REPORT_TOTAL_RECORD_COUNT`.
            col = datum + maxRows;
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, col),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            col = datum + maxRows;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[addr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            col = datum;
            col += maxRows;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A dotted right edge on the block's first column. For the first item, which has a
            // setpoint, this splits its setting and measure columns.
            col = datum;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Starting one column left of `datum`, each step lands on the last column of an item.
            // That column gets a solid right border. For setpoint items it also gets a dotted left
            // border, which separates setting from measure.
            col = datum - 1;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue) col += 2;
                else col++;
                addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, col, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                if (item.UseSettingValue) ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            col = datum + maxRows;
            // Dotted lines between data rows. The loop stops one short so the last row keeps the
            // outline's bottom border.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                addr = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, col);
                ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data under each item's header. It must walk `_mi` in the same order and with
        /// the same 2-or-1 column step as `ExcelBaseLayoutForDaily`, or values land under the wrong
        /// headings. A null sheet or log does nothing.
        /// </summary>
        protected void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, Common.LogValue[]> logValues)
        {
            if (ws == null) return;

            if (logValues == null) return;

            foreach (var item in _mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                // `datum` is a copy here, so advancing it does not affect the caller.
                if (item.UseSettingValue) datum += 2;
                else datum++;
            }
        }

        /// <summary>
        /// Builds the chart template in `_mi` order. Setpoint items get a measured series and a
        /// setting series on the same address; the `true` flag selects the setting series.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            var tGroup = new Common.ExcelDraw.ExcelTrendGroup();
            tGroup.GroupTitle = controller.Name;

            Common.ExcelDraw.ExcelTrenditems trendItemsData = null;
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    trendItemsData = new Common.ExcelDraw.ExcelTrenditems(
                        item.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false),
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), item.Address, true));
                }
                else
                {
                    trendItemsData = new Common.ExcelDraw.ExcelTrenditems(
                        item.Name,
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false));
                }


                tGroup.list.Add(trendItemsData);
            }
            return tGroup;
        }

        /// <summary>
        /// Lists the item names in `_mi` order, so position i here matches
        /// `GetTrendDataItemAddress(i)`. A null list returns -1.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            foreach (var item in _mi)
            {
                items.Add(item.Name);
            }

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // An index at or beyond the item count returns 0xFFFF.
            if (_mi.Count <= index) return 0xFFFF;
            return _mi[index].Address;
        }

        /// <summary>
        /// Returns the number of polling requests, which is 2 here. A single-request list reports
        /// -1 instead of 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            if (_polling.Count == 1) return -1;
            return _polling.Count;
        }

        /// <summary>
        /// Builds the request for block `index` from its function code, start address and quantity.
        /// An index at or past the list end returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// Checks a reply against the block currently expected, given by `DataBufferingCount`, and
        /// buffers it. It returns true only when a non-first block arrives with the right length.
        /// `DataBufferingCount` must be a valid index into `_polling`.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // The expected length is two bytes per register plus 5 bytes of frame. This fits a
            // Modbus RTU read reply: address, function and byte count before the data, and a
            // 2-byte CRC after. For block 1 that is 100×2+5 = 205 bytes; for block 2 it is 211.
            int response_length = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0, with length−2 as the other argument.
                // A wrong length clears the buffer so a partial set is never kept.
                if (length == response_length) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == response_length)
                {
                    // Later replies are buffered from offset 3, after the header bytes, with
                    // length−3 as the other argument.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }

                controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// The print width follows the same 2-or-1 rule as the Excel layout, at 50 units per
        /// column: 4×100 + 2×50 = 500.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;

            foreach (var item in _mi)
            {
                if (item.UseSettingValue) width += 100;
                else width += 50;
            }

            return width;
        }

        /// <summary>
        /// Prints one controller's page section. The title starts at y=70, item names at 100,
        /// sub-headers at 120 and log rows from 140. Each header and data column uses the width
        /// from `GetPrintPageWidth`, so the header lines up with the values.
        /// </summary>
        public void PrintLogData(Graphics g, Common.Controller controller, Dictionary<ushort, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offset = 0;
            int row = 70;

            int width = GetPrintPageWidth();
            int equipWidth = 50;
            int logWidth = equipWidth * 2;
            int normalHeight = 20;
            int equipHeight = 30;

            // 공조기 이름
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, row, width, equipHeight, mSFAlignmentCenter);
            // Row advances after each header band so the next band starts below it.
            row += equipHeight;

            // 로그 항목
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offset, row, logWidth, normalHeight, mSFAlignmentCenter);
                    offset += logWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, mNormalFont, leftOffset + offset, row, equipWidth, normalHeight, mSFAlignmentCenter);
                    offset += equipWidth;
                }
            }
            row += normalHeight;
            // Resets the horizontal offset so the sub-header row starts again at the left edge.
            offset = 0;

            // 설정값/측정값
            foreach (var item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offset, row, equipWidth, normalHeight, mSFAlignmentCenter);
                    offset += equipWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, row, equipWidth, normalHeight, mSFAlignmentCenter);
                    offset += equipWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, row, equipWidth, normalHeight, mSFAlignmentCenter);
                    offset += equipWidth;
                }
            }
            row += normalHeight;


            int leftPos = row;

            // `leftOffset` is advanced here, instead of `offset`, because each item's log column
            // starts where its header did.
            foreach (var item in _mi)
            {
                PrintLogDataItem(g, item.Address, logValues, leftOffset, row, item.UseSettingValue, PageNo);
                if (item.UseSettingValue) leftOffset += logWidth;
                else leftOffset += equipWidth;
            }
        }

        /// <summary>
        /// The detail view is initialized before it is returned, so callers get a ready view.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            XProtocol.DetailView.BaseDetailView detailView = new DetailView.DV_IXLETROMushroomStorageV100(controller);
            detailView.InitializeUI();
            return detailView;
        }

        /// <summary>
        /// The summary tile shows four values, labeled to match registers 228 to 231 in
        /// `UpdateUIForControllerItem`.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                        Res2Str("temper"), "℃", Res2Str("humi"), "%", Res2Str("oa_temper"), "℃", Res2Str("defrost_temper"), "℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the tile from a reply packet. Each of the four values is a signed register scaled
        /// by 0.1 and shown with one decimal. For example, raw 235 gives "23.5℃" and raw −52 gives
        /// "−5.2℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, byte[] packet)
        {
            short largeData = Util.CalAddress.mGetConverterAddrToInt16(packet, 228);
            item.Value1Current = string.Format("{0:F1}℃", largeData * 0.1);

            largeData = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = string.Format("{0:F1}%", largeData * 0.1);

            largeData = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value3Current = string.Format("{0:F1}℃", largeData * 0.1);

            largeData = Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
            // Register 231 is scaled by 0.1 here as well.
            item.Value4Current = string.Format("{0:F1}℃", largeData * 0.1);

            // Bits 0 to 3 of register 236 decide which of the four tile values are shown.
            largeData = Util.CalAddress.mGetConverterAddrToInt16(packet, 236);
            item.IsShowValue1 = ((largeData & (1 << 0)) == (1 << 0));
            item.IsShowValue2 = ((largeData & (1 << 1)) == (1 << 1));
            item.IsShowValue3 = ((largeData & (1 << 2)) == (1 << 2));
            item.IsShowValue4 = ((largeData & (1 << 3)) == (1 << 3));

            // Running and warning state are taken from the controller object, not from this
            // packet. A packet that arrives marks the tile connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are handled by the shared floor-plan processor, not by this protocol.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sets or clears bit 1 of register 246, the bit that `CheckControllerIsRunning` tests. The
        /// two labels name the on and off states.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 246, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Common.Controller controller)
        {
        }
    }
}
