/*
 * Maps one controller model's Modbus register layout, which carries temperature, humidity and CO₂
 * readings, onto the application's polling, alarm, logging, report and display features.
 * GetPollingData builds two read requests, for registers 200–299 and 300–404. CheckRecvData joins
 * their replies into the controller's buffer and reports completion only after the second one.
 * TrendDataLogging adds one sample per call to nine max/min/sum/count slots, which
 * SummaryTrendData later averages and clears, so both must walk the slots in the same order. The
 * nine trend addresses 213, 214, 222 and 229–234 recur, in that order, in the trend-list, Excel,
 * print and template methods.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every method hard-codes this model's register numbers. Res2Str, the Excel and drawing
    /// helpers, the cell colours and fonts, and the DAILY_REPORT_* counts used below are not
    /// declared in this class and are reached through BaseProcessProtocolData.
    /// </summary>
    class PT_HVACCO2VentCtrl_DDC470_V140 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton

        /// <summary>
        /// Shared instance, created on the first Instance() call. It is volatile so that a thread
        /// reading it outside the lock sees either null or a fully constructed object, never one
        /// still being built.
        /// </summary>
        static private volatile PT_HVACCO2VentCtrl_DDC470_V140 _instance = null;
        /// <summary>
        /// Lock object that guards creation only; reads after the instance exists never take it.
        /// </summary>
        static private object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: once the instance exists, callers return it without locking.
        /// Before that, the first caller to get through the lock creates it.
        /// </summary>
        static public PT_HVACCO2VentCtrl_DDC470_V140 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // null test. Only the first to enter creates the object; the second sees the
                    // field set and reuses it.
                    if (_instance == null)
                        _instance = new PT_HVACCO2VentCtrl_DDC470_V140();
                }
            }

            return _instance;
        }

        #endregion Singleton

        /// <summary>
        /// Builds the change-log sentence for a write of value to register address: the name, the
        /// Res2Str("changed") word, a colon, then the value text. Numeric cases print value with
        /// default double formatting and append itemUnit, so 24.5 with unit ℃ gives "… : 24.5℃",
        /// and 24.0 prints as 24. Several cases replace the number with a localized or fixed word.
        /// An address with no case, or a value that no branch of its case matches, returns the
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when neither the address nor the value matches anything below, so
            // callers receive "" rather than null.
            string retString = string.Empty;

            switch (address)
            {
                // Setpoints and recorded MAX/MIN values where 0 means the item is switched off. A
                // value of 0 prints the Res2Str("unused") text instead of "0" followed by the
                // unit.
                case 256:   // SA온도 설정값
                case 257:   // SA습도 설정값
                case 258:   // RA온도 설정값
                case 259:   // RA습도 설정값
                case 260:   // CO₂ 설정값
                case 261:   // CO₂/REC 설정값
                case 266:   // CO₂DN 설정값
                case 302:   // CO₂ MAX 측정값
                case 303:   // CO₂ MIN 측정값
                case 304:   // RA온도 MAX 측정값
                case 305:   // RA온도 MIN 측정값
                case 306:   // RA습도 MAX 측정값
                case 307:   // RA습도 MIN 측정값
                case 308:   // SA온도 MAX 측정값
                case 309:   // SA온도 MIN 측정값
                case 310:   // SA습도 MAX 측정값
                case 311:   // SA습도 MIN 측정값
                case 314:   // CO₂1 MAX 측정값
                case 315:   // CO₂1 MIN 측정값
                case 385:   // 할당온도 설정값
                case 396:   // TAO 보정값
                case 402:   // CO₂2 MAX 측정값
                case 403:   // CO₂2 MIN 측정값
                    // Exact double comparison: only a value of exactly 0 takes the unused branch,
                    // while 0.1 prints as 0.1 followed by itemUnit.
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The temperature gain and offset use -20.1 instead of 0 as their off marker, so a
                // gain or offset of 0 is reported as an ordinary number.
                case 262:   // 온도 Gain
                case 263:   // 온도 Offset
                    // Matched with ==, so only a double equal to the literal -20.1 counts as off.
                    // Any other value, including 0, goes through the numeric branch.
                    if (value == -20.1)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // The humidity gain and offset use -0.1 as their off marker, which differs from
                // the temperature pair above.
                case 264:   // 습도 Gain
                case 265:   // 습도 Offset
                    if (value == -0.1)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // These values have no off marker, so every value, including 0, prints as the
                // number followed by itemUnit. The labels are not in numeric order (373 then 365,
                // 374 then 364); a switch allows this because only membership in the group
                // matters.
                case 267:   // SA온도 DEAD BAND
                case 268:   // SA온도 대상스텝
                case 269:   // RA습도 DEAD BAND
                case 270:   // RA습도 대상스텝
                case 271:   // CO₂ DEAD BAND
                case 272:   // CO₂ 대상스텝
                case 337:   // 모터타임 운전
                case 338:   // 모터타임 대기
                case 339:   // 냉동기1 하한운전
                case 340:   // DX1 Delaytime
                case 341:   // 냉동기2 하한운전
                case 342:   // DX2 Delaytime
                case 343:   // 냉동기3 하한 운전
                case 344:   // DX3 Delaytime
                case 353:   // 냉방온도 1차
                case 354:   // 냉방온도 2차
                case 366:   // 냉방습도 1차
                case 367:   // 냉방습도 2차
                case 373:   // 제습온도 1차
                case 365:   // 제습온도 2차
                case 355:   // 난방온도 1차
                case 356:   // 난방온도 2차
                case 368:   // 난방습도 1차
                case 369:   // 난방습도 2차
                case 374:   // 가습온도 1차
                case 364:   // 가습온도 2차
                case 375:   // CO₂1 1차 설정
                case 376:   // CO₂1 2차 설정
                case 377:   // CO₂1 3차 설정
                case 378:   // CO₂1 4차 설정
                case 379:   // CO₂2 1차 설정
                case 380:   // CO₂2 2차 설정
                case 381:   // CO₂2 3차 설정
                case 382:   // CO₂2 4차 설정
                case 383:   // 초기펄스량
                case 386:   // 최대압축기 펄스량
                case 389:   // CO₂MIN 1차 설정
                case 390:   // CO₂MIN 2차 설정
                case 391:   // CO₂MIN 3차 설정
                case 392:   // CO₂MIN 4차 설정
                case 399:   // 유량센서 MAX값
                case 400:   // 유량센서 MIN값
                    retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Temperature control type: 0 is off, and 4 and 5 map to the direct and inverse
                // proportional texts. Any other value is shown as the number followed by the
                // localized step word, so 2 gives "2" plus the step text.
                case 273:   // SA온도 제어형태
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 4)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 5)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // Only 0 and 1 are told apart; every other value, such as 2 or 7, gets the same
                // second text. Both non-zero branches write fixed Korean text, including the word
                // for changed, instead of Res2Str lookups, so they do not follow the UI language.
                case 274:   // RA습도 제어형태
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retString = string.Format("{0} 변경 : 냉방제습", itemName);
                    else
                        retString = string.Format("{0} 변경 : 난방제습", itemName);
                    break;
                // The CO₂ control type uses codes 5 and 6 for direct and inverse proportional,
                // each one higher than the temperature type at 273. Other non-zero values show the
                // number and the step word.
                case 275:   // CO₂ 제어형태
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                // The RA temperature type uses codes 3 and 4 for the proportional modes. Its
                // fallback shows only the step word with no number, unlike 273 and 275.
                case 276:   // RA온도 제어형태
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                // On/off style settings: 0 prints the unused text and any non-zero value prints
                // the used text. Registers 361 to 363 are also read in UpdateUIForControllerItem,
                // where the same zero/non-zero split hides or shows a value on the item.
                case 277:   // ON/OFF ENABLE
                case 361:   // SA배기 Vertual 온도센서 사용 유무
                case 362:   // RA배기 Vertual 온도센서 사용 유무
                case 363:   // RA배기 Vertual 습도센서 사용 유무
                case 388:   // CO₂MIN 사용
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // The power-saving slots choose one of thirteen targets, codes 0 to 12. Codes 0 to
                // 4 use Res2Str texts and codes 5 to 12 use fixed text. A value above 12, a
                // negative value or a fraction matches no branch, and the method then returns the
                // empty string.
                case 333:   // 절전설정 설정1
                case 334:   // 절전설정 설정2
                case 335:   // 절전설정 설정3
                case 336:   // 절전설정 설정4
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5)
                        retString = string.Format("{0} 변경 : OA댐퍼", itemName);
                    else if (value == 6)
                        retString = string.Format("{0} 변경 : EA댐퍼", itemName);
                    else if (value == 7)
                        retString = string.Format("{0} 변경 : RA댐퍼", itemName);
                    else if (value == 8)
                        retString = string.Format("{0} 변경 : SA댐퍼", itemName);
                    else if (value == 9)
                        retString = string.Format("{0} 변경 : CO₂", itemName);
                    else if (value == 10)
                        retString = string.Format("{0} 변경 : CO₂REC", itemName);
                    else if (value == 11)
                        retString = string.Format("{0} 변경 : CO₂댐퍼", itemName);
                    else if (value == 12)
                        retString = string.Format("{0} 변경 : 팬비례", itemName);
                    break;
                // Drain pump type: 0 gives the wl text and any other value gives the dehumi text.
                case 345:   // 드레인펌프 형태
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                // The control types of compressors 2 and 3 and of the pump share one two-way
                // mapping: 0 gives the first fixed text and any non-zero value gives the second.
                case 347:   // 콤프2 제어형태
                case 348:   // 콤프3 제어형태
                case 349:   // ABC펌프 제어형태
                    if (value == 0)
                        retString = string.Format("{0} 변경 : 순차교번", itemName);
                    else
                        retString = string.Format("{0} 변경 : 적산교번", itemName);
                    break;
                // Two-way choice in fixed Korean text; any non-zero value selects the second text.
                case 394:   // CO₂2 EA/SA 연동선택
                    if (value == 0)
                        retString = string.Format("{0} 변경 : 수동", itemName);
                    else
                        retString = string.Format("{0} 변경 : 연동", itemName);
                    break;
                // Register 395: 0 selects the first fixed text and any non-zero value selects the
                // second.
                case 395:
                    if (value == 0)
                        retString = string.Format("{0} 변경 : 자연", itemName);
                    else
                        retString = string.Format("{0} 변경 : 히터", itemName);
                    break;
                // TAO control method: 0 prints the localized changed word followed by the literal
                // AI, while any non-zero value prints fixed Korean text throughout.
                case 397:   // TAO 제어방식
                    if (value == 0)
                        retString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    else
                        retString = string.Format("{0} 변경 : 통신", itemName);
                    break;
                // Three-way mode: 0 and 1 have their own texts, and every other value, such as 2
                // or 9, falls through to the third.
                case 398:   // 냉방/난방 제어 설정
                    if (value == 0)
                        retString = string.Format("{0} 변경 : 냉방모드", itemName);
                    else if (value == 1)
                        retString = string.Format("{0} 변경 : 난방모드", itemName);
                    else
                        retString = string.Format("{0} 변경 : 항온모드", itemName);
                    break;
                // Two-way choice: 0 gives the first text and any non-zero value gives the second.
                case 401:   // Cycle Energy Save
                    if (value == 0)
                        retString = string.Format("{0} 변경 : 주기", itemName);
                    else
                        retString = string.Format("{0} 변경 : 콤프적산", itemName);
                    break;
                // Three states: 0 uses the localized unused text, 1 the first fixed text, and any
                // other value the second fixed text.
                case 404:   // 승온제습 제어
                    if (value == 0)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        retString = string.Format("{0} 변경 : 수동", itemName);
                    else
                        retString = string.Format("{0} 변경 : 자동", itemName);
                    break;
            }

            return retString;
        }

        /// <summary>
        /// Fills items with one entry per alarm bit set in registers 253 and 254 and returns how
        /// many entries were added. A null items returns -1 before data is touched. Keys 0 to 25
        /// are fixed alarm numbers assigned in the order the bits are tested, not bit positions, so
        /// a given alarm always has the same key. With no bits set, the dictionary ends empty and 0
        /// is returned.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first because Dictionary.Add throws on a key that is already present.
            // Without this, a second call on the same dictionary would fail at the first repeated
            // alarm.
            items.Clear();

            int pos;

            // Byte offset of register 253 inside data. Modbus sends each register high byte first,
            // so data[pos] is the high byte and data[pos + 1] is the low byte. data must extend at
            // least to pos + 1.
            pos = Util.CalAddress.mGetConverterAddressPos(253);

            // Low-byte bits 0x01, 0x02 and 0x04 become keys 0, 1 and 2. Keys 1 and 2 use fixed
            // Korean text rather than Res2Str, so they do not follow the UI language.
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, "리턴팬 점검");            // 알람항목 추가
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(2, "CO₂센서 점검");           // 알람항목 추가
            // All eight high-byte bits map to keys 3 to 10, from 0x01 → 3 through 0x80 → 10. For a
            // high byte of 0x05, bits 0x01 and 0x04 are set, so keys 3 and 5 are added.
            if ((data[pos] & 0x01) > 0)
                items.Add(3, Res2Str("temper_sensor_alarm"));
            if ((data[pos] & 0x02) > 0)
                items.Add(4, Res2Str("humi_sensor_alarm"));
            if ((data[pos] & 0x04) > 0)
                items.Add(5, Res2Str("comp1_alarm"));
            if ((data[pos] & 0x08) > 0)
                items.Add(6, Res2Str("comp2_alarm"));
            if ((data[pos] & 0x10) > 0)
                items.Add(7, Res2Str("comp3_alarm"));
            if ((data[pos] & 0x20) > 0)
                items.Add(8, Res2Str("lamp2_alarm"));
            if ((data[pos] & 0x40) > 0)
                items.Add(9, Res2Str("heating_alarm"));
            if ((data[pos] & 0x80) > 0)
                items.Add(10, Res2Str("humidify_alarm"));

            // Register 254 has the same byte layout: the offset is recomputed and the low byte
            // sits at pos + 1.
            pos = Util.CalAddress.mGetConverterAddressPos(254);

            // Every low-byte bit is tested, with 0x01 through 0x80 giving keys 11 to 18.
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(11, Res2Str("wl"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(12, Res2Str("water_level_sensor_alarm"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(13, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(14, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(15, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(16, Res2Str("low_humi_alarm"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(17, Res2Str("high_humi_alarm"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(18, Res2Str("water_supply_alarm"));
            // High byte: 0x01 gives key 19, then 0x04 through 0x80 give keys 20 to 25. Bit 0x02 of
            // this byte is not tested, so it adds no entry.
            if ((data[pos] & 0x01) > 0)
                items.Add(19, Res2Str("dp_alarm"));
            if ((data[pos] & 0x04) > 0)
                items.Add(20, Res2Str("oa_temper_sensor_alarm"));
            if ((data[pos] & 0x08) > 0)
                items.Add(21, Res2Str("oa_humi_sensor_alarm"));
            if ((data[pos] & 0x10) > 0)
                items.Add(22, Res2Str("ea_temper_sensor_alarm"));
            if ((data[pos] & 0x20) > 0)
                items.Add(23, Res2Str("ea_humi_sensor_alarm"));
            if ((data[pos] & 0x40) > 0)
                items.Add(24, Res2Str("mix_temp_sensor_alarm"));
            if ((data[pos] & 0x80) > 0)
                items.Add(25, Res2Str("mix_humi_sensor_alarm"));

            // Count() here is the LINQ extension over the dictionary and equals the number of Add
            // calls made above.
            return items.Count();
        }

        /// <summary>
        /// The running state is bit 0x01 of the low byte of register 252, the same register that
        /// RunControl writes to.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(252);
            return (data[pos + 1] & 0x01) > 0;
        }

        /// <summary>
        /// Returns true when any of the four bytes starting at register 253's offset is non-zero.
        /// When registers 253 and 254 lie next to each other in data, this covers both bytes of
        /// each. Every bit counts here, including those CheckWarningData does not name, so this can
        /// report a warning while CheckWarningData adds no entries.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(253);

            if ((data[pos] > 0) || (data[pos + 1] > 0) || (data[pos + 2] > 0) || (data[pos + 3] > 0))
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of nine statistics slots in controller.loggingDataForStatus.
        /// Each raw recent_data reading is multiplied by 0.1 and folded into the slot's max, min,
        /// sum and count. Example for slot 0: raw 235 on an empty slot seeds max, min and sum with
        /// 23.5 and sets count to 1. A later raw 240 raises max to 24.0, leaves min at 23.5, and
        /// makes sum 47.5 and count 2.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // index names the current slot and is advanced once per reading. Inserting or removing
            // a reading therefore shifts every later slot, which must still match the indices
            // SummaryTrendData reads.
            int index = 0;
            // Slot 0 takes recent_data[13].
            double tempValue = ((double)controller.recent_data[13]) * 0.1;

            // A count of 0 means the slot holds no samples since the last clear or reset. The
            // first reading therefore seeds max, min and sum instead of being compared with
            // leftover values.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = tempValue;
                controller.loggingDataForStatus[index].min = tempValue;
                controller.loggingDataForStatus[index].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = tempValue;
                controller.loggingDataForStatus[index].sum += tempValue;
            }
            // The count rises on both paths; SummaryTrendData later divides sum by it.
            controller.loggingDataForStatus[index].count++;

            ++index;
            // Slot 1 takes recent_data[14], with the same seeding rule.
            tempValue = ((double)controller.recent_data[14]) * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = tempValue;
                controller.loggingDataForStatus[index].min = tempValue;
                controller.loggingDataForStatus[index].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = tempValue;
                controller.loggingDataForStatus[index].sum += tempValue;
            }
            controller.loggingDataForStatus[index].count++;

            ++index;
            // Slot 2 takes recent_data[22], also scaled by 0.1.
            tempValue = ((double)controller.recent_data[22]) * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = tempValue;
                controller.loggingDataForStatus[index].min = tempValue;
                controller.loggingDataForStatus[index].sum = tempValue;
            }
            else
            {
                if (tempValue > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = tempValue;
                if (tempValue < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = tempValue;
                controller.loggingDataForStatus[index].sum += tempValue;
            }
            controller.loggingDataForStatus[index].count++;

            ++index;
            // Slots 3 and 4 are sampled only while recent_data[161] is non-zero. When it is zero,
            // the slot's count is forced to 0. SummaryTrendData then skips the slot, and the first
            // sample after re-enabling starts a fresh max, min and sum.
            if (controller.recent_data[161] > 0)
            {
                // Slot 3 reads recent_data[29].
                tempValue = ((double)controller.recent_data[29]) * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                // Dropping the count discards the samples gathered so far in this period for this
                // slot.
                controller.loggingDataForStatus[index].count = 0;
            }

            ++index;

            // Slot 4 shares the recent_data[161] condition with slot 3 and reads recent_data[30].
            if (controller.recent_data[161] > 0)
            {
                tempValue = ((double)controller.recent_data[30]) * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            ++index;

            // Slots 5 and 6 depend on recent_data[162] and read recent_data[31] and [32].
            if (controller.recent_data[162] > 0)
            {
                tempValue = ((double)controller.recent_data[31]) * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            ++index;

            // Slot 6 uses the same recent_data[162] condition as slot 5.
            if (controller.recent_data[162] > 0)
            {
                tempValue = ((double)controller.recent_data[32]) * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            ++index;

            // Slots 7 and 8 depend on recent_data[163] and read recent_data[33] and [34].
            if (controller.recent_data[163] > 0)
            {
                tempValue = ((double)controller.recent_data[33]) * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            ++index;

            // Slot 8 is the last one; SummaryTrendData reads up to index 8.
            if (controller.recent_data[163] > 0)
            {
                tempValue = ((double)controller.recent_data[34]) * 0.1;
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = tempValue;
                    controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum = tempValue;
                }
                else
                {
                    if (tempValue > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = tempValue;
                    if (tempValue < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = tempValue;
                    controller.loggingDataForStatus[index].sum += tempValue;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
        }

        /// <summary>
        /// Turns the nine slots into a TrendLogItems, then clears the buffer to start a new period.
        /// A slot with count 0 is skipped, which also keeps the average clear of a division by
        /// zero. For every other slot, max, min and sum / count are each rounded to one decimal and
        /// passed as max, avg, min in that order. Example: samples 23.5, 24.0 and 24.2 give max
        /// 24.2, min 23.5 and average 71.7 / 3 = 23.9.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0f, min = 0.0f, avg = 0.0f;
            // Created up front, so a controller with no samples still returns an object, just with
            // no trend items added.
            TrendLogItems tli = new TrendLogItems(controller);
            int index = 0;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 0 is reported under address 213 with recent_data[67] × 0.1 as its setting
                // value; true marks that a setting accompanies the readings.
                tli.AddTrendItem(213, max, avg, min, ((double)controller.recent_data[67]) * 0.1, true);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 1 goes to address 214 with recent_data[68] × 0.1 as its setting.
                tli.AddTrendItem(214, max, avg, min, ((double)controller.recent_data[68]) * 0.1, true);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 2 goes to address 222. Its setting, recent_data[173], is passed without the
                // 0.1 scaling used for the other two settings.
                tli.AddTrendItem(222, max, avg, min, ((double)controller.recent_data[173]), true);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slots 3 to 8 (addresses 229 to 234) have no setting, so 0 is passed together
                // with false.
                tli.AddTrendItem(229, max, avg, min, 0, false);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(230, max, avg, min, 0, false);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(231, max, avg, min, 0, false);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(232, max, avg, min, 0, false);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(233, max, avg, min, 0, false);
            }
            ++index;

            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = (double)controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(234, max, avg, min, 0, false);
            }

            // Runs even when every slot was skipped; the next period is timed from now through
            // first_data_logging_time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }

        /// <summary>
        /// Writes one controller's block on the daily report sheet. ExcelCellBase.GetAddress takes
        /// the row first, and the helpers below pass datum as the column. datum is therefore the
        /// block's first column, and the block spans columns datum to datum + 11. On success datum
        /// moves right by 12 for the next controller; on any exception the method returns false and
        /// datum keeps its value.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // 12 matches the columns datum to datum + 11 that the layout and the values fill.
                datum += 12;
            }
            catch
            {
                // Every exception from layout or printing ends here, including an index error from
                // a LogValue array shorter than DAILY_REPORT_TOTAL_RECORD_COUNT.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the nine export groups in the trend order 213, 214, 222, 229 to 234. The first
        /// three each pair a setting entry (true) with a measure entry (false) on the same address.
        /// The remaining six carry a single address.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string p1 = controller.Name;
            ExcelDraw.ExcelTrendGroup return_value;
            ExcelDraw.ExcelTrenditems[] p2 = new ExcelDraw.ExcelTrenditems[9] { new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)213, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)213, false) }), new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)214, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)214, false) }), new ExcelDraw.ExcelTrenditems("CO₂", new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("setting"), (ushort)222, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), (ushort)222, false) }), new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), (ushort)229), new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), (ushort)230), new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), (ushort)231), new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), (ushort)232), new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), (ushort)233), new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), (ushort)234) };
            // array refers to the same array object as p2, so the width changes made through it
            // are present when p2 is handed to the group.
            ExcelDraw.ExcelTrenditems[] array = p2;
            // Indices 3 to 8 are the six single-address groups; the paired groups keep their
            // default width.
            array[3].horizontalWidth = 10;
            array[4].horizontalWidth = 10;
            array[5].horizontalWidth = 10;
            array[6].horizontalWidth = 10;
            array[7].horizontalWidth = 10;
            array[8].horizontalWidth = 10;
            return_value = new ExcelDraw.ExcelTrendGroup(p1, p2);
            return return_value;
        }

        /// <summary>
        /// Draws the empty frame of one block. GetAddress takes (row, column) or (fromRow,
        /// fromColumn, toRow, toColumn), so the local named row carries column numbers throughout.
        /// Sheet rows are fixed: row 4 holds the controller name, row 5 the item labels, row 6 the
        /// setting/measure headings, and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT the records.
        /// A null worksheet draws nothing.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;

            // Row 4, columns datum to datum + 11, merged to hold the name.
            row = datum + 11;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;

            ++row;

            // The temperature label spans columns datum and datum + 1 of row 5; row was raised to
            // datum + 1 just before.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Arguments are evaluated left to right, so the first ++row yields datum + 2 and the
            // second datum + 3, and the humidity label spans those. CO₂ then spans datum + 4 and
            // datum + 5.
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));
            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "CO₂");
            // The six single items each merge rows 5 and 6 of one column, because they have no
            // setting/measure heading. They fill columns datum + 6 to datum + 11 in trend order.
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            address = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            // Returns to the first column for the row 6 headings under the three paired items.
            row = datum;

            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column(row) sets the width of column row, here datum. The same width goes to
            // datum + 1 through datum + 5, while the six single columns keep the sheet's width.
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Thin outline drawn from four single-cell corners: row 4 and the last record row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, each at columns datum and datum + 11.
            row = datum + 11;

            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row),
                                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            // Thin lines above and below label row 5 across the whole block.
            row = datum + 11;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 11;
            // Thin line under the headings in row 6.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted left edges on columns datum + 1, datum + 3 and datum + 5, from row 6 to the
            // last record row, separate each setting column from its measure column.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            row += 2;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin left edges on datum + 2 and datum + 4 divide the three pairs. Columns datum +
            // 6, + 8 and + 10 get both left and right edges, which also bound + 7, + 9 and + 11,
            // so each of the six single columns is enclosed. The block outline closes the right
            // side of + 11.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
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

            // Dotted lines under record rows 7 to DAILY_REPORT_TOTAL_RECORD_COUNT + 5. The loop
            // stops one short so the last record row keeps the thin bottom edge from the outline.
            row = datum + 11;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes record i into sheet row i + 7 for each trend address. For 213, 214 and 222, the
        /// guide value goes in the pair's setting column and avg in its measure column. For 229 to
        /// 234, only avg is written, one column each. Slots whose bSet is false, and addresses
        /// absent from logValues, leave their cells blank inside the frame. datum is a local copy,
        /// so advancing it here does not change the caller's value.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            row = datum;
            // row is datum + 1, the measure column paired with datum.
            ++row;

            LogValue[] logItem;
            int i;

            if (logValues.ContainsKey(213) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(213, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                // Setting column datum, sheet row i + 7.
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the humidity pair: datum + 2 for settings and datum + 3 for measures.
            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(214) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(214, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves to the CO₂ pair at datum + 4 and datum + 5.
            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(222) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(222, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
            // row becomes datum + 6, the first single column. Each later ++row steps one column
            // right, ending at datum + 11 for address 234.
            ++row;

            if (logValues.ContainsKey(229) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(229, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(230) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(230, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(231) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(231, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(232) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(232, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(233) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(233, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
            ++row;

            if (logValues.ContainsKey(234) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(234, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logItem[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logItem[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the nine trend labels in slot order and returns 9; a null list returns -1. Each
        /// label's position is the index GetTrendDataItemAddress turns into a register address, so
        /// the two must change together.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index 0 to 8 to its register: 0→213, 1→214, 2→222, and 3 to 8 → 229 to 234.
        /// Any other index, such as -1 or 9, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 222;
            else if (index == 3)
                address = 229;
            else if (index == 4)
                address = 230;
            else if (index == 5)
                address = 231;
            else if (index == 6)
                address = 232;
            else if (index == 7)
                address = 233;
            else if (index == 8)
                address = 234;

            return address;
        }

        /// <summary>
        /// Matches the two request frames that GetPollingData builds for indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03): slave id,
        /// function, start register, register count, then a CRC. BitConverter.GetBytes follows
        /// machine byte order, low byte first on little-endian systems, so copying [1] before [0]
        /// writes each field high byte first. Example for frame 0: start 200 = 0x00C8 becomes 0x00,
        /// 0xC8, and count 100 = 0x0064 becomes 0x00, 0x64. Any index other than 0 or 1 returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] addressByte = null;

            if (index == 0)
            {
                byte[] retBytes = new byte[8];

                retBytes[0] = id;
                retBytes[1] = 0x03;
                // Frame 0 asks for 100 registers starting at 200, that is 200 to 299. This range
                // includes the status and alarm registers 252 to 254.
                address = 200;
                addressByte = BitConverter.GetBytes(address);
                retBytes[2] = addressByte[1];
                retBytes[3] = addressByte[0];
                address = 100;
                addressByte = BitConverter.GetBytes(address);
                retBytes[4] = addressByte[1];
                retBytes[5] = addressByte[0];
                // CRC over the first six bytes; the high byte of the returned value is stored
                // first, at byte 6.
                address = CRC.GetCRC16(retBytes, 6);
                addressByte = BitConverter.GetBytes(address);
                retBytes[6] = addressByte[1];
                retBytes[7] = addressByte[0];

                return retBytes;
            }
            else if (index == 1)
            {
                byte[] retBytes = new byte[8];

                retBytes[0] = id;
                retBytes[1] = 0x03;
                // Frame 1 asks for 105 registers starting at 300, that is 300 to 404. This is the
                // range of most settings that GetControllingString formats.
                address = 300;
                addressByte = BitConverter.GetBytes(address);
                retBytes[2] = addressByte[1];
                retBytes[3] = addressByte[0];
                address = 105;
                addressByte = BitConverter.GetBytes(address);
                retBytes[4] = addressByte[1];
                retBytes[5] = addressByte[0];
                address = CRC.GetCRC16(retBytes, 6);
                addressByte = BitConverter.GetBytes(address);
                retBytes[6] = addressByte[1];
                retBytes[7] = addressByte[0];

                return retBytes;
            }

            return null;
        }

        /// <summary>
        /// Joins the two replies of one polling cycle. A Modbus read reply is 5 + 2n bytes (id,
        /// function, byte count, two bytes per register, two CRC bytes), so 100 registers give 205
        /// bytes and 105 give 215. An empty buffer accepts only a 205-byte reply and returns false,
        /// because the cycle is not yet complete. A filled buffer accepts only 215 bytes and
        /// returns true. Any other length clears the buffer and returns false, so replies must
        /// arrive in frame order 0 then 1.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length - 2, which keeps its
                // 3-byte header and leaves off the last two bytes.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 215)
                {
                    // The second reply starts at offset 3, past its id, function and byte-count
                    // bytes, so that header is not buffered a second time.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A wrong-sized second reply discards the first one as well, and the next
                    // cycle starts over.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        /// <summary>
        /// 600 pixels: three 100-wide paired columns plus six 50-wide single columns, matching the
        /// offsets PrintLogData uses.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws one printed page of the daily log. PageNo counts from 1, with 0 treated like 1,
        /// and becomes a 0-based page index; the record index is i + index ×
        /// DAILY_REPORT_RECORD_COUNT_PER_PAGE. The page equal to DAILY_REPORT_PAGE_COUNT draws
        /// DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows. With a per-page count of 12, for example,
        /// page 3 would draw entries from 24 onward. logValues must not be null, and each array
        /// must reach the last index the page reads.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top;
            int pageWidth = GetPrintPageWidth();
            int spaceCnt = DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // Checked before PageNo is lowered, so it compares against the 1-based page number.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                spaceCnt = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            if (PageNo != 0)
                PageNo = PageNo - 1;

            // Vertical layout in pixels: title at 70 with height 30, item labels at 100,
            // setting/measure labels at 120, and records from 140 in 20-pixel rows.
            top = 70;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            // Paired items take 100 pixels (two 50-wide cells); single items take 50.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + 200, top, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // The setting/measure headings alternate under the three pairs; the six single columns
            // are all headed with the measure text.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Columns are drawn one after another, each restarting at topStart, rather than row by
            // row.
            int topStart = top;

            LogValue[] logItem;
            int i;

            // Temperature column pair at leftOffset and leftOffset + 50: guide then avg as text
            // for set slots, and empty boxes for unset ones. With no 213 key at all, spaceCnt
            // empty boxes keep the grid whole. A key whose value is null draws nothing in these
            // two columns.
            if (logValues.ContainsKey(213) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(213, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            // Page offset plus row: the 0-based PageNo picks which block of
                            // records this page shows.
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Empty boxes keep the grid drawn where no value is set.
                                g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                // One empty pair of boxes per printed row, advancing top as the filled path does
                // so the rows line up.
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // Humidity pair at leftOffset + 100 and + 150, with the same rules.
            top = topStart;
            if (logValues.ContainsKey(214) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(214, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }

            // CO₂ pair at leftOffset + 200 and + 250.
            top = topStart;
            if (logValues.ContainsKey(222) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(222, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 250, top, 50, 20);
                    top += 20;
                }
            }

            // From here on, single columns draw only avg in 50-wide cells, starting with 229 at
            // leftOffset + 300.
            top = topStart;
            if (logValues.ContainsKey(229) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(229, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, top, 50, 20);
                    top += 20;
                }
            }

            // Address 230 at leftOffset + 350.
            top = topStart;
            if (logValues.ContainsKey(230) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(230, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, top, 50, 20);
                    top += 20;
                }
            }

            // Address 231 at leftOffset + 400.
            top = topStart;
            if (logValues.ContainsKey(231) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(231, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, top, 50, 20);
                    top += 20;
                }
            }

            // Address 232 at leftOffset + 450.
            top = topStart;
            if (logValues.ContainsKey(232) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(232, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, top, 50, 20);
                    top += 20;
                }
            }

            // Address 233 at leftOffset + 500.
            top = topStart;
            if (logValues.ContainsKey(233) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(233, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 500, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 500, top, 50, 20);
                    top += 20;
                }
            }

            // Address 234 at leftOffset + 550, the last column, whose right edge reaches the
            // 600-pixel page width.
            top = topStart;
            if (logValues.ContainsKey(234) == true)
            {
                logItem = null;
                if (logValues.TryGetValue(234, out logItem) == true)
                {
                    if (logItem != null)
                    {
                        for (i = 0; i < spaceCnt; i++)
                        {
                            if (logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(logItem[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 550, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < spaceCnt; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, top, 50, 20);
                    top += 20;
                }
            }
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so the caller receives a view that is
        /// already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_HVACCO2VentCtrl_DDC470_V140(controller, controller.Name);

            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Starts with labels for the combined temperature/humidity value and the three single
        /// temperatures. The -0 placeholder texts stay until UpdateUIForControllerItem replaces
        /// them after the first reply.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                                                            Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃",
                                                            4, false, false, false);

            return item;
        }

        /// <summary>
        /// Delegates the reset entirely to the item; the controller is not consulted.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads registers 213, 214, 229, 231 and 233 as signed 16-bit values, so readings below
        /// zero keep their sign, and shows them × 0.1 with one decimal. Example: raw 235 and 450
        /// give Value1Current "23.5℃ / 45.0%", and raw -15 at 229 gives "-1.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short Value;

            Value = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", Value * 0.1);
            Value = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value1Current += string.Format(" / {0:F1}%", Value * 0.1);
            Value = Util.CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = string.Format("{0:F1}℃", Value * 0.1);

            // Visibility flags come from registers 361, 362 and 363, read through
            // mGetConverterAddrToUInt16IgnoreHighBit. A non-zero value shows Value2 (229), Value3
            // (231) and Value4 (233) respectively. These are the registers that
            // GetControllingString reports as used or unused.
            int checkValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 361);
            if (checkValue == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            Value = Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
            item.Value3Current = string.Format("{0:F1}℃", Value * 0.1);

            checkValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 362);
            if (checkValue == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            Value = Util.CalAddress.mGetConverterAddrToInt16(packet, 233);
            item.Value4Current = string.Format("{0:F1}℃", Value * 0.1);

            checkValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 363);
            if (checkValue == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Running and warning come from the controller's own state. IsConnected is set true
            // here, while the no-reply path resets the item instead.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Drawing on the floor plan is handled entirely by the FPP_HVACCO2VentCtrl_DDC470_V140
        /// singleton.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACCO2VentCtrl_DDC470_V140.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Passes register 252, whose low-byte bit 0x01 CheckControllerIsRunning reads, to
        /// ChangeBit. The call also carries the localized run_handling label, the argument 1, the
        /// requested state, and the texts Run and Stop.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 252, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
