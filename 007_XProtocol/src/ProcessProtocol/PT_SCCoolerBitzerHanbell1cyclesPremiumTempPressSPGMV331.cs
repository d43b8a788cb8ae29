/*
 * Protocol handler for one controller model. It builds two register read requests and joins their
 * replies into one buffer. From the gathered bytes it works out the running and alarm state,
 * list-item text, change-log messages, trend statistics, an Excel daily block and a printed page.
 * GetPollingData and CheckRecvData work as a pair: the requests cover registers 200–300 and
 * 301–400, and a reply set counts as complete only when the first block is followed by the second.
 * Other members read that data by register address, either from the packet through CalAddress or
 * from controller.recent_data. The eight trend items (addresses 217, 218 and 222–227) are tied
 * together by slot or list position across logging, summary, item lists, Excel and print, so their
 * orders must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData for this model on top of BaseProcessProtocolData. The base
    /// type supplies Res2Str, the trend helpers, the Excel and print helpers, and the colors and
    /// fonts used unqualified below.
    /// </summary>
    class PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Returns the one shared instance, creating it on the first call with double-checked
        /// locking.
        /// </summary>
        public static PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331 Instance()
        {
            // The outer check skips the lock once the instance exists, so later calls cost only a
            // read of the volatile field.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance between the outer check and entering the lock.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock sees the fully assigned
        /// reference.
        /// </summary>
        private static volatile PT_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331 _instance = null;
        /// <summary>
        /// Lock object used only by Instance while the singleton is being created.
        /// </summary>
        private static object syncRoot = new Object();

        #region IProtocol 함수
        /// <summary>
        /// Builds the change-log message for a write to a setting register: the item name, the
        /// localized "changed" word, and the new value rendered the way that register needs. An
        /// address not listed below returns an empty string. A listed choice register whose value
        /// matches none of its branches also yields an empty string, because sText keeps its empty
        /// starting value.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sText = string.Empty;

            switch (address)
            {
                // Numeric settings where 0 means the feature is off. Zero prints the "unused"
                // text; any other value prints the number followed by itemUnit, e.g. value 12.5
                // with unit "bar" becomes "12.5bar".
                case 248:   // 응축기 Fan 제어 LP
                case 249:   // 응축기 Fan 제어MP
                case 250:   // 응축기 Fan 제어 1.5C
                case 251:   // 응축기 Fan 제어 5C
                case 252:   // 응축기 Fan 제어 5D
                case 265:   // Aux. Heater
                case 274:   // HP Pressure 차압
                case 276:   // Hotgas Bypass
                case 277:   // Hotgas Bypass 목표압력
                case 278:   // Hotgas Bypass 목표온도(냉매)
                case 279:   // Hotgas Bypass 목표온도(HW OUT)
                case 280:   // Hotgas Bypass 목표온도(HW감도, P제어)
                case 281:   // Hotgas Bypass 목표온도(냉매감도, P제어)
                case 282:   // Hotgas Bypass 목표온도(HW감도,I제어)
                case 289:   // LP Cooling
                case 290:   // MP Cooling
                case 291:   // LP Cooling 온도
                case 292:   // LP Cooling 온도감도
                case 293:   // LP Temper 2차관 제어
                case 294:   // LP Temper OUT 설정
                case 295:   // LP Temper 감도
                case 296:   // OP Temper 설정
                case 297:   // OP Temper 감도
                case 298:   // Discharge Temper 설정
                case 299:   // Discharge Temper 감도
                case 300:   // Condenser Temper 설정
                case 301:   // Condenser Temper 감도
                case 302:   // Flow Switch 바이패스 시간
                case 303:   // Flow Switch 바이패스 사용
                case 304:   // Flow Switch On delay
                case 305:   // Flow Switch Off delay
                case 306:   // OP 최저보호압력
                case 308:   // 증발기 제상설정시간
                case 397:   // 고압스위치 사용
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off switches: only 0 and 1 produce text, and any other value leaves the
                // message empty.
                case 253:   // Bypass 3 Way Valve 사용
                case 312:   // LP 보정 제어 사용
                case 313:   // HP 보정 제어 사용
                case 314:   // OP 보정 제어 사용
                case 315:   // Discharge 보정 제어 사용
                case 316:   // Control 보정 제어 사용
                case 317:   // Oil 보정 제어 사용
                case 392:   // Condenser Temper 제어 사용
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 254:   // 냉각 Fan 상한 속도
                    // Negative values are preset codes. -2 is always 100%, and -1 is 75% when
                    // recent_data[72] is 3 and 50% otherwise. Zero is unused, and positive values
                    // print with the unit. The same controller byte also switches the percentage
                    // labels for address 393.
                    if (controller.recent_data[72] == 3)    // MV-331
                    {
                        if (value == -2)
                            sText = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == -1)
                            sText = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 0)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            sText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    else
                    {
                        if (value == -2)
                            sText = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                        else if (value == -1)
                            sText = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 0)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            sText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Plain numeric settings with no special value. The number is always printed with
                // itemUnit, so 0 shows as "0" plus the unit rather than as "unused".
                case 255:   // 응축기Fan Temper 설정온도
                case 256:   // 응축기Fan Temper 감도
                case 257:   // LP 설정
                case 258:   // LP 감도
                case 259:   // HP 설정
                case 260:   // HP 감도
                case 261:   // OP 설정압력
                case 262:   // OP 릴리프 압력
                case 267:   // Condenser Fan 복귀온도
                case 268:   // Cond Fan 작동온도
                case 283:   // HP 최저보호압력
                case 284:   // HP 최고보호압력
                case 286:   // Min Fan 가동시간
                case 307:   // 제상시작온도
                case 309:   // 펌프다운온도
                case 320:   // HP cuyt-off 감도
                case 321:   // HP cuyt-off 설정온도
                case 322:   // 과냉각 설정온도
                case 323:   // 과냉각 감도
                case 324:   // 냉각 목표압력
                case 325:   // Discharge Temper 설정
                case 326:   // Discharge Temper 감도
                case 327:   // Discharge Temper 작동
                case 330:   // 유동내보호시간
                case 331:   // 운전중 보호시간
                case 332:   // 오일 Cooler 목표압력
                case 333:   // 오일 Cooler 온도감도
                case 334:   // 오일 Temper 설정
                case 335:   // 오일 Temper 감도
                case 336:   // Hotgas T/D 실행
                case 337:   // Hotgas T/D 해제
                case 338:   // Hotgas B/P 실행
                case 339:   // Hotgas B/P 해제
                case 340:   // Ext T/D 실행
                case 341:   // Ext T/D 해제
                case 342:   // Ext B/P 실행
                case 343:   // Ext B/P 해제
                case 344:   // Hoi D/V 실행
                case 345:   // Hoi D/V 해제
                case 346:   // Heat Pump V/V 실행
                case 347:   // Heat Pump V/V 해체
                case 348:   // Econozier 실행
                case 349:   // Econozier 해제
                case 350:   // Water Pump 실행
                case 351:   // Water Pump 해제
                case 352:   // 제상시간
                case 356:   // Discharge Temper T/D 설정
                case 357:   // Discharge Temper T/D 해제
                case 358:   // Discharge Temper B/P 설정
                case 359:   // Discharge Temper B/P 해제
                case 382:   // 냉각 Fan Temper 설정온도
                case 383:   // 냉각 Fan Temper 설정감도
                case 384:   // 냉각 Fan HP 설정온도
                case 385:   // 냉각 Fan HP 설정감도
                case 390:   // Condenser 실행온도
                case 391:   // Condenser 해체온도
                case 394:   // Condenser EEV 게인
                case 395:   // Condenser EEV 오픈시간
                case 398:   // 고압스위치 셋팅압력
                    sText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263:   // Condenser Fan 작동 방식
                    // Enumerated settings from here on map each code to a localized or fixed
                    // label; a code outside the listed ones gives an empty message.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_pressure"));
                    break;
                case 264:   // Condenser Fan 제어 방식
                    // Only 0 (manual) and 1 (auto) are recognised for this register.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 266:   // Compressor 단계제어 순서
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 269:   // 냉각 Fan 압력 센서
                case 270:   // 냉각 Fan Temper 센서
                    // Both sensor-source registers share one table: 0 is the pressure sensor, 1
                    // the record label.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    break;
                case 271:   // 냉각 Fan 제어 방식
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                case 272:   // Compressor Type
                    // Codes 0–2 print fixed model strings that are not localized, while code 3
                    // uses a resource string.
                    if (value == 0)
                        sText = string.Format("{0} {1} : CSH", itemName, Res2Str("changed"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : HS64", itemName, Res2Str("changed"));
                    else if (value == 2)
                        sText = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    else if (value == 3)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hanbell"));
                    break;
                case 273:   // Chiller Type
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                case 275:   // Oil pump type
                    if (value == 0)
                        sText = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                case 285:   // 펌프다운
                    // Pump-down has three modes: off, time-based or temperature-based.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                case 400:   // Compressor 용량 최소
                    // -50.1 is the sentinel for "unused". The comparison is exact, so only that
                    // double value triggers it, and e.g. -50.0 prints as a number with its unit.
                    if (value == -50.1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:   // 제상종료온도
                case 311:   // 제상강제종료온도
                    // Both defrost end temperatures use -45.1 as their "unused" sentinel, compared
                    // exactly in the same way as address 400.
                    if (value == -45.1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sText = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 318:   // Setting Config
                    // Address 318 chooses between LP and MP, while 319 below chooses between HP
                    // and supercooling; each accepts only 0 or 1.
                    if (value == 0)
                        sText = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    break;
                case 319:   // Setting Config
                    if (value == 0)
                        sText = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling"));
                    break;
                case 328:   // TD/BP 제어 방식
                    // Defrost method codes 0–3: unused, heater, natural, hotgas.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    else if (value == 2)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 3)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas"));
                    break;
                case 329:   // 진단기능
                    // Diagnostic mode codes 0–3 each pick a separate resource label.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    else if (value == 2)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    else if (value == 3)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    break;
                case 374:   // Oil TEMP Out
                case 375:   // Oil TEMP Cooler
                    // The two oil-temperature registers share a table: 0 is the control
                    // temperature, 1 is LP and 2 is HP.
                    if (value == 0)
                        sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2)
                        sText = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                case 393:   // Condenser 응축기Fan 상한
                    // Codes 0–3 map to unused plus three percentages. When recent_data[72] is 3
                    // they are 10%, 50% and 100%; otherwise 50%, 75% and 100%. Any other code
                    // gives an empty message.
                    if (controller.recent_data[72] == 3)    // MV-331
                    {
                        if (value == 0)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            sText = string.Format("{0} {1} : 10%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            sText = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            sText = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            sText = string.Format("{0} {1} : 50%", itemName, Res2Str("changed"));
                        else if (value == 2)
                            sText = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                        else if (value == 3)
                            sText = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    }
                    break;
                case 396:   // T/D EEV2기능
                    if (value == 0)
                        sText = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1)
                        sText = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;
                case 399:   // Compressor 용량 제어
                    // recent_data[63] equal to 1 selects temperature-based labels, and any other
                    // value selects pressure-based ones. Unlike the other cases, a value outside
                    // 0–2 gives the literal, unlocalized "unknown" rather than an empty message.
                    if (controller.recent_data[63] == 1)        // MV-305
                    {
                        if (value == 0)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 2)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_temp"));
                        else
                            sText = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    else
                    {
                        if (value == 0)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                        else if (value == 1)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                        else if (value == 2)
                            sText = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                        else
                            sText = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    }
                    break;
                // Addresses without a message format return empty immediately, so callers can
                // treat an empty result as "nothing to log".
                default:
                    return string.Empty;
            }

            return sText;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit in registers 245 and 246 and returns how
        /// many were added, or -1 when items is null. Keys 0–31 are fixed bit positions, so callers
        /// can tell alarms apart by key. The dictionary is cleared first, which also keeps
        /// Dictionary.Add from throwing on a key left over from an earlier call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Register 245: the byte at addr + 1 supplies keys 0–7 and the byte at addr supplies
            // keys 8–15, lowest bit first. For example, 0x05 at addr + 1 adds keys 0 and 2, and
            // 0x80 at addr adds key 15.
            int addr = CalAddress.mGetConverterAddressPos(245);                

            if ((data[addr + 1] & 0x01) > 0) items.Add(0, Res2Str("air_blow_alarm"));
            if ((data[addr + 1] & 0x02) > 0) items.Add(1, Res2Str("alarm_comp"));
            if ((data[addr + 1] & 0x04) > 0) items.Add(2, Res2Str("lp_input_alarm"));
            if ((data[addr + 1] & 0x08) > 0) items.Add(3, Res2Str("hp_input_alarm"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(4, Res2Str("int_alarm"));
            if ((data[addr + 1] & 0x20) > 0) items.Add(5, Res2Str("oil_flow_alarm"));
            if ((data[addr + 1] & 0x40) > 0) items.Add(6, Res2Str("oil_level_alarm"));
            if ((data[addr + 1] & 0x80) > 0) items.Add(7, Res2Str("oil_dp_alarm"));

            if ((data[addr] & 0x01) > 0) items.Add(8, Res2Str("alarm_rp"));
            if ((data[addr] & 0x02) > 0) items.Add(9, Res2Str("cf1_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(10, Res2Str("cf2_alarm"));
            if ((data[addr] & 0x08) > 0) items.Add(11, Res2Str("cf3_alarm"));
            if ((data[addr] & 0x10) > 0) items.Add(12, Res2Str("cf4_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(14, Res2Str("hp_alarm"));
            if ((data[addr] & 0x80) > 0) items.Add(15, Res2Str("dp_alarm"));

            // Register 246 uses the same byte and bit scheme, giving keys 16–23 from addr + 1 and
            // keys 24–31 from addr.
            addr = CalAddress.mGetConverterAddressPos(246);     

            if ((data[addr + 1] & 0x01) > 0) items.Add(16, Res2Str("lp_sensor_alarm"));
            if ((data[addr + 1] & 0x02) > 0) items.Add(17, Res2Str("hp_sensor_alarm"));
            if ((data[addr + 1] & 0x04) > 0) items.Add(18, Res2Str("op_sensor_alarm"));
            if ((data[addr + 1] & 0x08) > 0) items.Add(19, Res2Str("discharge_sensor_alarm"));
            if ((data[addr + 1] & 0x10) > 0) items.Add(20, Res2Str("control_sensor_alarm"));
            if ((data[addr + 1] & 0x20) > 0) items.Add(21, Res2Str("oil_sensor_alarm"));

            // Bit 0x40 of the byte at addr + 1 always yields key 22, but its message depends on
            // recent_data[118]: 1 gives the MP sensor check and any other value the LP outdoor
            // sensor check. The same byte also gates the condenser trend in TrendDataLogging.
            if (controller.recent_data[118] == 1) // pressure=1
            {
                if ((data[addr + 1] & 0x40) > 0) items.Add(22, Res2Str("check_mp_sensor"));
            }
            else
            {
                if ((data[addr + 1] & 0x40) > 0) items.Add(22, Res2Str("check_lp_outdoor_sensor"));
            }

            if ((data[addr + 1] & 0x80) > 0) items.Add(23, Res2Str("check_hp_outdoor_sensor"));

            if ((data[addr] & 0x01) > 0) items.Add(24, Res2Str("discharge_high_temp_alarm"));
            if ((data[addr] & 0x02) > 0) items.Add(25, Res2Str("oil_fan_alarm"));
            if ((data[addr] & 0x04) > 0) items.Add(26, Res2Str("alarm_low_temper"));
            if ((data[addr] & 0x08) > 0) items.Add(27, Res2Str("alarm_high_temper"));
            if ((data[addr] & 0x10) > 0) items.Add(28, Res2Str("mp_alarm"));
            if ((data[addr] & 0x20) > 0) items.Add(29, Res2Str("water_flow_alarm"));
            if ((data[addr] & 0x40) > 0) items.Add(30, Res2Str("supercooling_alarm"));
            // Key 31 uses the fixed text "MPV" rather than a resource string, so it stays the same
            // in every language.
            if ((data[addr] & 0x80) > 0) items.Add(31, "MPV");


            // Equal to the number of set bits found, from 0 up to 32.
            return items.Count();
        }

        /// <summary>
        /// Running when the lowest bit of the byte at addr + 1 for register 244 is set; the other
        /// bits of that register are not examined here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(244);

            if ((data[addr + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at register 245's byte position is
        /// nonzero. No per-bit decoding is needed, and it stays cheaper than building the alarm
        /// list with CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addr = CalAddress.mGetConverterAddressPos(245);

            if (data[addr] > 0 || data[addr + 1] > 0 || data[addr + 2] > 0 || data[addr + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Called once per sample. For each of eight trend slots, it accumulates the current
        /// reading when that slot's flag in recent_data is 1; otherwise it resets the slot through
        /// InitTrend. The slot numbers 0–7 (last argument) line up with the second number passed to
        /// StatTrendData in SummaryTrendData, so a renumbering here must be mirrored there.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Each call passes 0.1, the same factor UpdateUIForControllerItem multiplies raw
            // readings by to display bar or ℃ with one decimal.
            if (controller.recent_data[112] == 1)       // 217 : LP
                AccumTrend(controller, 17, 0.1, 0);
            else
                InitTrend(controller, 0);

            if (controller.recent_data[113] == 1)       // 218 : HP
                AccumTrend(controller, 18, 0.1, 1);
            else
                InitTrend(controller, 1);

            if (controller.recent_data[114] == 1)       // 222 : OP
                AccumTrend(controller, 22, 0.1, 2);
            else
                InitTrend(controller, 2);

            if (controller.recent_data[115] == 1)       // 223 : Discharge
                AccumTrend(controller, 23, 0.1, 3);
            else
                InitTrend(controller, 3);

            if (controller.recent_data[116] == 1)       // 224 : Control
                AccumTrend(controller, 24, 0.1, 4);
            else
                InitTrend(controller, 4);

            if (controller.recent_data[117] == 1)       // 225 : Oil
                AccumTrend(controller, 25, 0.1, 5);
            else
                InitTrend(controller, 5);

            if (controller.recent_data[118] == 1)       // 226 : Condenser
                AccumTrend(controller, 26, 0.1, 6);
            else
                InitTrend(controller, 6);

            if (controller.recent_data[119] == 1)       // 227 : Supercooling
                AccumTrend(controller, 27, 0.1, 7);
            else
                InitTrend(controller, 7);
        }



        /// <summary>
        /// Builds statistics for the eight trend addresses. It then empties the logging buffer and
        /// sets the logging start time to now, so each summary begins a new logging period.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            // The second argument is the trend slot filled in TrendDataLogging, and the first is
            // the register address that slot tracks.
            StatTrendData(controller, logItems, 217, 0, 1, 0, false);       // 217 : LP
            StatTrendData(controller, logItems, 218, 1, 1, 0, false);       // 218 : HP
            StatTrendData(controller, logItems, 222, 2, 1, 0, false);       // 222 : OP
            StatTrendData(controller, logItems, 223, 3, 1, 0, false);       // 223 : Discharge
            StatTrendData(controller, logItems, 224, 4, 1, 0, false);       // 224 : Control
            StatTrendData(controller, logItems, 225, 5, 1, 0, false);       // 225 : Oil
            StatTrendData(controller, logItems, 226, 6, 1, 0, false);       // 226 : Condenser
            StatTrendData(controller, logItems, 227, 7, 1, 0, false);       // 227 : Supercooling

            // Runs only after all eight statistics are taken, so none of them is computed from a
            // buffer that has already been cleared.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }
        #endregion

        #region Excel export

        /// <summary>
        /// 엑셀의 worksheet에 로그 데이터를 출력한다.
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the block's frame and labels, then its values, both at the same starting
            // column datum. datum advances by 8, one column per trend item, so the caller's next
            // controller block starts right after this one.
            try
            {
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // Reached only if neither step threw; on an exception datum is left unchanged.
                datum += 8;
            }
            catch
            {
                // Any exception from the layout or data step is reported as false instead of
                // propagating.
                return false;
            }

            return true;
        }

        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Lists the eight trend items with their addresses for the Excel trend group. The
            // order (MP seventh) matches GetTrendDataItems and GetTrendDataItemAddress, not the
            // daily sheet, where MP comes fourth.
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(Res2Str("lp"), 217),
                new ExcelDraw.ExcelTrenditems(Res2Str("hp"), 218),
                new ExcelDraw.ExcelTrenditems(Res2Str("op"), 222),
                new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 223),
                new ExcelDraw.ExcelTrenditems(Res2Str("control_temper"), 224),
                new ExcelDraw.ExcelTrenditems(Res2Str("oil_temper"), 225),
                new ExcelDraw.ExcelTrenditems(Res2Str("mp"), 226),
                new ExcelDraw.ExcelTrenditems(Res2Str("supercooling"), 227)
            });

            return group;
        }

        private void ExcelBaseLayout_Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet draws nothing, and ExcelPrintData still moves datum on by 8.
            if (ws == null)
                return;

            int row;
            string cells = string.Empty;

            // EPPlus GetAddress takes the row first and the column second, so datum is a column
            // and the local named row carries column numbers throughout this method. Here datum +
            // 7 is the last of the block's eight columns, and row 4 across them holds the
            // controller name.
            row = datum + 7;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);
            
            row = datum;
            // Each label merges rows 5–6 in one column, and row++ steps to the next column. This
            // label order must match the address order in ExcelPrintData_Daily and PrintLogData,
            // so that each column's values sit under the right name.
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("lp"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("hp"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("op"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor8, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mp"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor9, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor10, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oil_temper"));

            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row++);
            ws.Cells[cells].Merge = true;
            SetExcelText(ws, cells, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("supercooling"));

            row = datum + 7;
            // Outlines the whole block: rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columns
            // datum to datum + 7. Records start at row 7, so that bottom row is the last record
            // row.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            row = datum + 7;
            // Row 5 across the block gets top and bottom lines, and row 6 a bottom line,
            // separating the name row, the label rows and the data.
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[cells].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[cells].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 7;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[cells].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            row = datum;
            // Each of the next eight ranges is a single column running from row 5 to the last
            // record row. Giving each one a right border draws the vertical lines between item
            // columns; starting at datum and stepping by one covers columns datum to datum + 7.
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 1;
            cells = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[cells].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            
            // Convert.ToChar returns the same number as a char, which widens back to int, so row
            // again equals datum + 7.
            row = Convert.ToChar(datum + 7);
            // Adds dotted bottom lines to record rows 7 through 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The loop stops one row short of the last record
            // row, which lies on the block outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cells = OfficeOpenXml.ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[cells].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 일일 데이터를 출력함.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintData_Daily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes each item's values into its own column starting at datum, in the same order
            // as the labels from ExcelBaseLayout_Daily (MP, address 226, fourth). A null sheet or
            // log returns without writing anything.
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string cells = string.Empty;

            // As in the layout method, row holds a column index; each ExcelPrintLogValues call
            // moves one column to the right.
            row = datum;

            ExcelPrintLogValues(ws, logValues, 217, row++, false);
            ExcelPrintLogValues(ws, logValues, 218, row++, false);
            ExcelPrintLogValues(ws, logValues, 222, row++, false);
            ExcelPrintLogValues(ws, logValues, 226, row++, false);
            ExcelPrintLogValues(ws, logValues, 223, row++, false);
            ExcelPrintLogValues(ws, logValues, 224, row++, false);
            ExcelPrintLogValues(ws, logValues, 225, row++, false);
            ExcelPrintLogValues(ws, logValues, 227, row++, false);

        }
        #endregion

        #region Export/Print

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list; otherwise the list is replaced and 8 is returned.
            if (items == null)
                return -1;

            items.Clear();
            // Position in this list is the index GetTrendDataItemAddress takes, so the two must
            // keep the same order: MP is seventh, at address 226.
            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("op"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("oil_temper"));
            items.Add(Res2Str("mp"));
            items.Add(Res2Str("supercooling"));

            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0–7 returns ushort.MaxValue (65535) as an out-of-range marker.
            ushort address = ushort.MaxValue;

            if (index == 0)
                address = 217;
            else if (index == 1)
                address = 218;
            else if (index == 2)
                address = 222;
            else if (index == 3)
                address = 223;
            else if (index == 4)
                address = 224;
            else if (index == 5)
                address = 225;
            else if (index == 6)
                address = 226;
            else if (index == 7)
                address = 227;

            return address;
        }

        public int GetPollingDataCount()
        {
            // Two requests per polling cycle, matching indexes 0 and 1 in GetPollingData.
            return 2;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte read request for device id: the id, function code 3, the start
            // address, the register count and a CRC-16 over the first six bytes. Index 0 asks for
            // 101 registers from 200 (200–300), index 1 for 100 registers from 301 (301–400). Any
            // other index returns null.
            ushort address;

            byte[] bytes = null;

            if (index == 0)
            {
                byte[] polling = new byte[8] { id, 03, 0, 0, 0, 0, 0, 0 };

                address = 200;        // 200 ~
                bytes = BitConverter.GetBytes(address);

                // BitConverter uses host byte order, so on a little-endian machine bytes[1] is the
                // high byte. The start address is therefore written high byte first, e.g. 200
                // becomes 0x00, 0xC8.
                polling[2] = bytes[1];
                polling[3] = bytes[0];

                address = 101;
                bytes = BitConverter.GetBytes(address);

                // Register count in the same order: 101 becomes 0x00, 0x65.
                polling[4] = bytes[1];
                polling[5] = bytes[0];

                // The CRC covers exactly the six bytes already filled, so both address fields must
                // be set before it is computed.
                address = CRC.GetCRC16(polling, 6);
                bytes = BitConverter.GetBytes(address);

                polling[6] = bytes[1];
                polling[7] = bytes[0];

                return polling;
            }
            else if (index == 1)
            {
                byte[] polling = new byte[8] { id, 03, 0, 0, 0, 0, 0, 0 };

                // Starts at 301 so this block follows the first one (200–300) without overlap. The
                // 100 registers end at 400, the highest setting address handled in
                // GetControllingString.
                address = 301;        // 301
                bytes = BitConverter.GetBytes(address);

                polling[2] = bytes[1];
                polling[3] = bytes[0];

                address = 100;
                bytes = BitConverter.GetBytes(address);

                polling[4] = bytes[1];
                polling[5] = bytes[0];

                address = CRC.GetCRC16(polling, 6);
                bytes = BitConverter.GetBytes(address);

                polling[6] = bytes[1];
                polling[7] = bytes[0];

                return polling;
            }

            return null;
        }

        /// <summary>
        /// Collects the two replies in the controller's buffer and returns true only once the
        /// second has been added. The expected lengths fit function-3 replies of 3 header bytes, 2
        /// bytes per register and 2 CRC bytes: 3 + 202 + 2 = 207 for the first request and 3 + 200
        /// + 2 = 205 for the second. A wrong length at either step clears the buffer and returns
        /// false, so a partial set is never reported complete.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means a first-block reply is expected. The second branch is reached
            // only after a 207-byte reply has been buffered and DataBufferingCount is no longer
            // zero.
            if (controller.DataBufferingCount == 0)
            {
                // A 207-byte reply is buffered from offset 0, header included. Any other length
                // while the buffer is empty discards it and keeps waiting for a first block.
                if (length == 207)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 205)
                {
                    // Starts at offset 3 so the second reply's header is not stored again between
                    // the two data blocks.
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
            // 400 is eight columns of 50 units each, as laid out in PrintLogData.
            return 400;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Prints one controller block. A 30-high name bar spans the page width, and a 40-high
            // header row holds eight 50-wide labels. Each item's values then go in the matching
            // column from topOffset 140 (70 + 30 + 40) down.
            int topOffset = 70;
            int colWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, colWidth, 30, mSFAlignmentCenter);

            topOffset += 30;

            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("op"), g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge"), g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control"), g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil"), g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("supercooling"), g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);

            topOffset += 40;
            int contentOffset = topOffset;

            // The address order of these calls (MP, address 226, fourth) must match the label
            // order above, the same order used on the Excel daily sheet.
            PrintLogDataItem(g, 217, logValues, leftOffset, topOffset, false, PageNo);
            // leftOffset steps by 50 per column, matching the header labels placed at leftOffset +
            // 50 × n.
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion

        #region XControl

        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            // The caller receives a view that has already been through InitializeUI.
            BaseDetailView view = new DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331(controller);
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Creates the list entry with "LP/setting" and HP as the starting value names and "-"
            // as placeholder values, until UpdateUIForControllerItem fills them from a packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting")), "-", Res2Str("hp"), "-", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // Chooses which of the four value slots the list item shows from register 263, and
            // fills them from the packet. Values 0, 1 and 2 are labeled pressure, temper and
            // temper_pressure in GetControllingString. Each slot is shown only when its enable
            // register (312, 313, 314 or 316) is above 0. Raw values are tenths: e.g. 35 at 217
            // and 30 at 257 give "3.5/3.0bar". Any other mode value changes no slots.
            byte[] bvalue = new byte[2];
            short svalue;

            int mode = CalAddress.mGetConverterAddrToInt16(packet, 263);

            if (mode == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                // mode is reused for each enable flag once the branch is chosen. The outer if/else
                // has already been entered, so overwriting it does not change which branch runs.
                mode = CalAddress.mGetConverterAddrToInt16(packet, 312);

                if (mode > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1); 
                }
                else
                    item.IsShowValue1 = false;

                mode = CalAddress.mGetConverterAddrToInt16(packet, 313);

                if (mode > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = Res2Str("hp");
                    item.Value2Current = string.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                    item.IsShowValue2 = false;
            }
            else if (mode == 1)
            {
                // Temperature mode shows only slot 1: the control temperature (224) against its
                // setting (255), gated by register 316.
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;

                mode = CalAddress.mGetConverterAddrToInt16(packet, 316);

                if (mode > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                    item.IsShowValue1 = false;
            }
            else if (mode == 2)
            {
                // Combined mode can show all four slots in order: temperature, LP/setting, HP and
                // OP, each gated by its own enable register.
                mode = CalAddress.mGetConverterAddrToInt16(packet, 316);

                if (mode > 0)
                {
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1);
                }
                else
                    item.IsShowValue1 = false;

                mode = CalAddress.mGetConverterAddrToInt16(packet, 312);

                if (mode > 0)
                {
                    item.IsShowValue2 = true;
                    item.Value2Name = string.Format("{0}/{1}", Res2Str("lp"), Res2Str("setting"));
                    item.Value2Current = string.Format("{0:F1}/{1:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 217) * 0.1, CalAddress.mGetConverterAddrToInt16(packet, 257) * 0.1);
                }
                else
                    item.IsShowValue2 = false;

                mode = CalAddress.mGetConverterAddrToInt16(packet, 313);

                if (mode > 0)
                {
                    item.IsShowValue3 = true;
                    item.Value3Name = Res2Str("hp");
                    item.Value3Current = string.Format("{0:F1}bar", CalAddress.mGetConverterAddrToInt16(packet, 218) * 0.1);
                }
                else
                    item.IsShowValue3 = false;

                mode = CalAddress.mGetConverterAddrToInt16(packet, 314);

                if (mode > 0)
                {
                    item.IsShowValue4 = true;
                    item.Value4Name = "OP";
                    svalue = CalAddress.mGetConverterAddrToInt16(packet, 222);
                    item.Value4Current = string.Format("{0:F1}bar", svalue * 0.1);
                }
                else
                    item.IsShowValue4 = false;
            }

            // The status flags are copied from the controller in every mode, and IsConnected is
            // set to true here because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared instance of
            // FPP_SCDDC470SCREW1CYCLEPREMIUMV201001 together with the same packet.
            FPP_SCDDC470SCREW1CYCLEPREMIUMV201001.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop go through XProtocolManager.ChangeBit on register 244, the register
            // whose lowest bit CheckControllerIsRunning reads. "Run" and "Stop" are passed as the
            // two state labels.
            XProtocol.XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"),
                                                            244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
