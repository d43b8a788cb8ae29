/*
 * Implements one controller type's side of a polling protocol. It builds two function-03 (read
 * holding registers) requests for registers 200–299 and 300–377, stitches the two replies into the
 * controller's buffer, and decodes run and alarm bits and the alarm list from that data. It also
 * keeps running max/min/sum/count for eight measured channels, turns them into trend records, and
 * writes those records to Excel sheets, printed pages and a dashboard tile. Slot 0–7 maps to
 * registers 228, 229, 213, 214, 226, 227, 220 and 221, and every trend, export and print method
 * repeats that order. TrendDataLogging fills the per-slot accumulators once per sample, and
 * SummaryTrendData reads them and then clears them.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler shared by all controllers of this type; it keeps no per-controller fields,
    /// so every method works only on the Controller, packet or worksheet it is handed.
    /// </summary>
    public class PT_ET_CYVITIX_V110 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created shared instance; volatile so a thread that skips the lock still sees a
        /// fully constructed object once it is published.
        /// </summary>
        private static volatile PT_ET_CYVITIX_V110 _instance = null;
        /// <summary>
        /// Lock object that only serializes the first creation in Instance.
        /// </summary>
        private static object syncRoot = new Object();


        /* Singleton Code */
        public static PT_ET_CYVITIX_V110 Instance()
        {
            // Fast path: once the instance exists, callers return without taking the lock.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // test before either creates the object; without this check a second instance
                    // would replace the first.
                    if (_instance == null)
                        _instance = new PT_ET_CYVITIX_V110();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the human-readable log line for a write to register address with the new value.
        /// The line has the form "{itemName} {changed text} : {value text}". Each address group
        /// decides how value is shown: as a number with its unit, or as a word looked up through
        /// Res2Str. Any address not listed, or a value outside a group's known codes, leaves the
        /// result empty.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for addresses the switch does not handle, so callers must treat an empty
            // string as "no message".
            string msg = string.Empty;

            // Cases are grouped by how the register's value is encoded, not by address order.
            switch (address)
            {
                  
                // Plain numeric settings: the value is printed as given, followed by itemUnit,
                // with no special codes.
                case 258:   //- 목표온도(0.0~45.0℃)	DO
                case 259:   //- 목표습도(0.0~100.0%)	DO
                case 260:   //- 가습량(0.0~100.0%)	DO
                case 305:   //- 냉각수 전자밸브 온도(0.0~45.0℃)	DO
                case 306:   //- 냉각수 전자밸브 습도(0.0~100.0%)	DO
                case 322:   //- 온도아날로그 댐퍼 시작(0.0~45.0℃)	DO
                case 323:   //- 온도아날로그 댐퍼 끝(0.0~45.0℃)	DO
                case 324:   //- 습도아날로그 댐퍼 시작(0.0~100.0%)	DO
                case 325:   //- 습도아날로그 댐퍼 끝(0.0~100.0%)	DO
                case 326:   //- 가습기작동온도 시작(0.0~45.0℃)	DO
                case 327:   //- 가습기작동온도 끝(0.0~45.0℃)	DO
                case 328:   //- 가습기작동습도 시작(0.0~100.0%)	DO
                case 329:   //- 가습기작동습도 끝(0.0~100.0%)	DO
                case 334:   //- 냉방운전 설정온도(0.0~45.0℃)	DO
                case 335:   //- 냉방운전 설정습도(0.0~100.0%)	DO
                case 336:   //- 냉방운전 온도편차(0.0~45.0℃)	DO
                case 337:   //- 냉방운전 습도편차(0.0~100.0%)	DO
                case 342:   //- 난방운전 설정온도(0.0~45.0℃)	DO
                case 343:   //- 난방운전 설정습도(0.0~100.0%)	DO
                case 355:   //- 알람 강제 운전 시간(1~720분)	DO
                case 358:   //- 배출 1 운전 임계치(0.0~45.0℃)	DO
                case 359:   //- 배출 1 운전 편차(0.0~45.0℃)	DO
                case 360:   //- 배출 2 운전 임계치(0.0~45.0℃)	DO
                case 361:   //- 배출 2 운전 편차(0.0~45.0℃)	DO
                case 362:   //- 배출 1 연동 온도상한(0.0~45.0℃)	DO
                case 363:   //- 배출 1 연동 온도하한(0.0~45.0℃)	DO
                case 364:   //- 배출 1 연동 습도하한(0.0~45.0℃)	DO
                    // For example, itemName "target temp", value 25.5 and unit "℃" gives "target
                    // temp {changed} : 25.5℃", where {changed} is the Res2Str("changed") text.
                    msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Options and commands where 0 means off. Zero is shown as the "unused" word; any
                // other value is printed with its unit.
                case 248:   //- RUN/STOP	DO
                case 249:   //- 초기화	DO
                case 250:   //- 전체(ALL) 램프 테스트	DO
                case 251:   //- AIR BLOWER 경고 리셋	DO
                case 253:   //- 장비 게이트웨이 무응답 초기화	DO
                case 261:   //- 장비 통신 5 초 무응답 초기화	DO
                case 262:   //- 가변 중지	DO
                case 287:   //- 가습기 사용(-201 : 사용안함)	DO
                case 288:   //- 냉각수 사용	DO
                case 289:   //- 펄스 탄소전극 사용	DO
                case 290:   //- 냉각수 전자밸브 온도사용	DO
                case 291:   //- 냉각수 전자밸브 습도사용	DO
                case 292:   //- 펄스탄소온도 범위 사용	DO
                case 293:   //- 펄스탄소습도 범위 사용	DO
                case 294:   //- 냉방 정지 시 밸브 사용	DO
                case 295:   //- 난방 가변 중지 사용	DO
                case 296:   //- 냉방 가변 중지 사용	DO
                case 297:   //- 드라이모드 사용	DO
                case 298:   //- 절전모드 사용	DO
                case 299:   //- 냉매압력 정지	DO
                case 300:   //- 냉매압력 정지 시 수동 리셋	DO
                case 301:   //- 냉매압력 최소치	DO
                case 302:   //- 냉매압력 최대치	DO
                case 303:   //- 콤프 3 분 정지	DO
                case 304:   //- 콤프 생성 후 납품	DO
                case 351:   //- 펌프 지연 사용	DO
                case 353:   //- 냉각수 밸브 개폐시 펌프 동작	DO
                case 354:   //- 증발기 측 과열 방지 사용	DO
                case 356:   //- 제습 가변 중지 사용	DO
                case 357:   //- 외기 흡입온도 외기 사용	DO
                    // Exact comparison with zero is reliable here because register values arrive
                    // as whole numbers or one-decimal scaled values, and zero is exactly
                    // representable as a double.
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Two-state flag: 0 shows the "unused" word, and every non-zero value shows the
                // "used" word rather than the number.
                case 365:   //- 장비 연동 보일러 사용 설정(0 : 사용 안함 / 1 : 사용)	DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // For these two registers the code -201 means disabled. Only exactly -201 gets the
                // "unused" word; every other value, 0 included, is printed with its unit.
                case 254:   //- 냉매압력 제한 감소	DO
                case 255:   //- 펄스탄소전극 감소	DO
                    if (value == -201)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // For these registers the code -1 means disabled. The value 0 is printed as "0"
                // plus the unit, not as unused.
                case 256:   //- 난방/냉방 제어 펄스 감소 조건 1	DO
                case 257:   //- 난방/냉방 제어 펄스 감소 조건 2	DO
                    if (value == -1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        msg = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Selector with three codes: 0 unused, 1 temperature, 2 humidity. Any other value
                // falls through with msg still empty.
                case 318:   //- 자동모드 펄스 동작 기준 습도	DO
                case 319:   //- 자동모드 펄스 동작 기준 온도	DO
                case 320:   //- 자동모드 냉방 펄스 동작 기준	DO
                case 321:   //- 자동모드 냉방 펄스 동작 기준	DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;

                // Mode selector: 0 manual, 1 auto; other values give no message.
                case 344:   //- 운전 모드 수동 또는 자동	 DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                // Sensor choice: the digit is appended directly after the "sensor" text, so 0
                // yields "...sensor1" and 1 yields "...sensor2".
                case 345:   //- PCV 제어를 위한 온도 센서 선택(0 : 센서 1 / 1 : 센서 2)	 DO
                case 346:   //- PC 제어 펄스를 위한 습도센서 선택(0 : 센서 1 / 1 : 센서 2)	 DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("sensor"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("sensor"));
                    break;

                // The resource keys are used exactly as spelled. A "1" or "2" suffix is appended
                // the same way as for the sensor selectors.
                case 347:   //- PCV 자동제어 시 설정값 기준 온도 또는 습도 선택(0 : 온도 / 1 : 습도)	DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("temper_humi"));
                    break;

                // Code 0 is written as the literal "ON/OFF" rather than a resource string; code 1
                // uses the "proportion" word.
                case 350:   //- 자동제어 방식 선택(0 : 단순순환 / 1 : 비례순환)	DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : ON/OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;

                // Three-code selector: 0 unused, 1 time-based, 2 temperature-based; other values
                // give no message.
                case 352:   //- 냉방 가변 펄스 간격 설정(0 : 미사용 / 1 : 시간 기준 / 2 : 온도 기준)	DO
                    if (value == 0)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        msg = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
            }
            // Returns the formatted message, or the empty string set above when no case or code
            // matched.
            return msg;
        }

        /// <summary>
        /// Decodes the alarm bits in registers 245 and 246 of the buffered data into items, keyed
        /// 0–21 by bit position, with a localized name for each. Returns the number of active
        /// alarms, 0 when none are set, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is rejected before any data is read, so -1 can only mean bad
            // input, never "no alarms".
            if (items == null)
                return -1;

            // Cleared first because Dictionary.Add throws on a duplicate key, and callers may pass
            // the same dictionary on every poll.
            items.Clear();

            int nByteIdx, nBitIdx;

            // Starts at the byte after the position the Util helper gives for register 245; the
            // existing comment calls this the higher address. That byte supplies keys 0–7.
            nByteIdx = Util.CalAddress.mGetConverterAddressPos(245) + 1; // 높은 주소
            nBitIdx = 0;

            // nBitIdx is post-incremented, so each test uses the current bit and then moves on.
            // For example, a byte of 0x05 sets bits 0 and 2 and adds keys 0 and 2 only.
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(0, Res2Str("air_blower"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(1, Res2Str("comp"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(2, Res2Str("lp"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(3, Res2Str("hp"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(4, Res2Str("comp_overheat"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(5, Res2Str("temper_damper"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(6, Res2Str("humi_damper"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(7, Res2Str("humidify"));

            // Steps back to the register's other byte, whose bits 0–7 become keys 8–15. Because
            // the mask restarts at bit 0, key = 8 + bit.
            nByteIdx--; // 낮은 주소
            nBitIdx = 0;

            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(8, Res2Str("dehumi"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(9, Res2Str("lp_unstable"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(10, Res2Str("low_temper"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(11, Res2Str("high_temper"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(12, Res2Str("low_humi"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(13, Res2Str("high_humi"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(14, Res2Str("sensor1_temper"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(15, Res2Str("sensor1_humi"));

            // Register 246 is read the same way, but only bits 0–5 of its higher-address byte are
            // tested, giving keys 16–21. Its other byte is never examined.
            nByteIdx = Util.CalAddress.mGetConverterAddressPos(246) + 1; // 높은 주소
            nBitIdx = 0;

            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(16, Res2Str("sensor2_temper"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(17, Res2Str("sensor2_humi"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(18, Res2Str("discharge1_sensor"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(19, Res2Str("discharge2_sensor"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(20, Res2Str("discharge1_overheat"));
            if ((data[nByteIdx] & (0x01 << nBitIdx++)) > 0)
                items.Add(21, Res2Str("discharge2_overheat"));

            // The count equals the number of set bits found, because each key is added at most
            // once after the Clear.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of buffer byte 92 only; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & (0x01)) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Any non-zero bit in bytes 93–96 counts as a warning, with no per-bit decoding. It is
        /// therefore a coarser test than CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample per channel to controller.loggingDataForStatus slots 0–7. The raw value
        /// is recent_data at index (register − 200): 28, 29, 13, 14, 26, 27, 20 and 21 for
        /// registers 228, 229, 213, 214, 226, 227, 220 and 221. Call it once per sample;
        /// SummaryTrendData later reads and resets the slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double tempVal;

            #region 조절온도 로깅
            int nIdx = 0;
            // Raw values are in tenths, so a raw 253 is stored as 25.3.
            tempVal = controller.recent_data[28] * 0.1;

            // The first sample after a reset seeds max, min and sum directly, so stale values left
            // by an earlier period cannot leak into the new one.
            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            // The count is incremented in both branches; it is the divisor SummaryTrendData uses
            // for the average.
            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 조절습도 로깅
            // Same steps as slot 0, but for the humidity channel at recent_data[29] (register
            // 229).
            nIdx = 1;
            tempVal = controller.recent_data[29] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 온도1 로깅
            // Slots 2 to 7 repeat the identical update. Only the slot number and the recent_data
            // index change, and the two must stay paired with the address list in
            // SummaryTrendData.
            nIdx = 2;
            tempVal = controller.recent_data[13] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 습도1 로깅
            nIdx = 3;
            tempVal = controller.recent_data[14] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 온도2 로깅
            nIdx = 4;
            tempVal = controller.recent_data[26] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 습도2 로깅
            nIdx = 5;
            tempVal = controller.recent_data[27] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 토출온도1 로깅
            nIdx = 6;
            tempVal = controller.recent_data[20] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion

            #region 토출온도2 로깅
            nIdx = 7;
            tempVal = controller.recent_data[21] * 0.1;

            if (controller.loggingDataForStatus[nIdx].count == 0)
            {
                controller.loggingDataForStatus[nIdx].max = tempVal;
                controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum = tempVal;
            }
            else
            {
                if (tempVal > controller.loggingDataForStatus[nIdx].max)
                    controller.loggingDataForStatus[nIdx].max = tempVal;
                if (tempVal < controller.loggingDataForStatus[nIdx].min)
                    controller.loggingDataForStatus[nIdx].min = tempVal;
                controller.loggingDataForStatus[nIdx].sum += tempVal;
            }

            controller.loggingDataForStatus[nIdx].count++;
            #endregion
        }

        /// <summary>
        /// Turns the accumulated slots into one TrendLogItems record per channel, each holding max,
        /// average and min rounded to one decimal. The two controlled channels also carry their
        /// setpoint. It then empties the accumulators and restarts the period clock, so each call
        /// covers the samples since the previous one.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // The locals are reused for every channel and are always overwritten before
            // AddTrendItem reads them.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendLogItems;

            trendLogItems = new TrendLogItems(controller);

            #region 조절온도
            int nIdx = 0;
            // Channels with no samples since the last reset are skipped. This avoids a division by
            // zero and means the returned record can hold fewer than eight items.
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                // Average = sum ÷ count, rounded to one decimal. For example, samples 25.3, 25.5
                // and 25.6 give 76.4 ÷ 3 = 25.466…, stored as 25.5.
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                // The extra argument is the setpoint, taken from recent_data[58] scaled by 0.1
                // (register 258, which GetControllingString lists as the target temperature). The
                // trailing true is passed only for the two controlled channels.
                trendLogItems.AddTrendItem(228, max, avg, min, controller.recent_data[58] * 0.1, true);
            }
            #endregion

            #region 조절습도
            nIdx = 1;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                // The humidity setpoint comes from recent_data[59] (register 259, the target
                // humidity in GetControllingString).
                trendLogItems.AddTrendItem(229, max, avg, min, controller.recent_data[59] * 0.1, true);
            }
            #endregion

            #region 온도1
            nIdx = 2;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                // Measured-only channels use the overload without a setpoint, which matches the
                // single column they get in the Excel and print layouts.
                trendLogItems.AddTrendItem(213, max, avg, min);
            }
            #endregion

            #region 습도1
            nIdx = 3;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(214, max, avg, min);
            }
            #endregion

            #region 온도2
            nIdx = 4;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(226, max, avg, min);
            }
            #endregion

            #region 습도2
            nIdx = 5;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(227, max, avg, min);
            }
            #endregion

            #region 토출온도1
            nIdx = 6;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(220, max, avg, min);
            }
            #endregion

            #region 토출온도2
            nIdx = 7;
            if (controller.loggingDataForStatus[nIdx].count > 0)
            {
                max = controller.loggingDataForStatus[nIdx].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[nIdx].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[nIdx].sum / controller.loggingDataForStatus[nIdx].count;
                avg = Math.Round(avg, 1);

                trendLogItems.AddTrendItem(221, max, avg, min);
            }
            #endregion

            // Runs only after all eight slots have been read; clearing earlier would lose the
            // period's values.
            controller.ClearLoggingBuffer();
            // Marks the start of the next accumulation period.
            controller.first_data_logging_time = DateTime.Now;
            return trendLogItems;
        }

        /// <summary>
        /// Writes one controller's daily block to the worksheet: first the header and borders, then
        /// the values. On success it moves datum on by 10 so the next controller's block starts
        /// right after this one. Returns false, leaving datum unchanged, if anything throws.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Layout runs before the values so the value cells keep their own formatting
                // rather than being restyled by the header pass.
                this.ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // Each block spans exactly ten columns (datum to datum + 9), one per header cell
                // laid out in ExcelBaseLayout.
                datum += 10;
            }
            catch
            {
                // Any exception during layout or filling is swallowed. The caller only sees false,
                // and cells written before the failure stay on the sheet.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the same eight series for the chart export. The two controlled channels each
        /// have a setting sub-series (flagged true) and a measure sub-series on the same register.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelDraw.ExcelTrendGroup group;

            // The order here matches the slot order and the column order used by the worksheet and
            // print methods.
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[]
            {
                new ExcelDraw.ExcelTrenditems(
                    Res2Str("control_temper"),
                    new ExcelDraw.ExcelTrenditem[]
                    {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 228, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 228)
                    }
                ),
                new ExcelDraw.ExcelTrenditems(
                    Res2Str("control_humi"), 
                    new ExcelDraw.ExcelTrenditem[]
                    {
                        new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 229, true),
                        new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 229)
                    }
                ),
                new ExcelDraw.ExcelTrenditems( Res2Str("temper1"),      213),
                new ExcelDraw.ExcelTrenditems( Res2Str("humi1"),        214),
                new ExcelDraw.ExcelTrenditems( Res2Str("temper2"),      226),
                new ExcelDraw.ExcelTrenditems( Res2Str("humi2"),        227),
                new ExcelDraw.ExcelTrenditems( Res2Str("discharge1"),   220),
                new ExcelDraw.ExcelTrenditems( Res2Str("discharge2"),   221)
            };

            // Groups the series under the controller's name.
            group = new ExcelDraw.ExcelTrendGroup(controllerName, items);

            return group;
        }

        /// <summary>
        /// Draws one controller's header and grid. In EPPlus, GetAddress takes row first and column
        /// second. datum is therefore a starting column, the block occupies columns datum to datum
        /// + 9, and the rows are fixed: row 4 for the name, rows 5–6 for the headers, and rows 7 to
        /// 6 + DAILY_REPORT_TOTAL_RECORD_COUNT for one record each.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int nRow;
            string addr = string.Empty;


            #region Add header

            // Despite its name, nRow holds a column index throughout this method. Here the
            // controller name is merged across row 4 from column datum to datum + 9.
            nRow = datum + 9;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", true, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            nRow = datum;
            nRow += 1;
            // Control temperature spans two columns (datum and datum + 1) in row 5, for its
            // setting and measure sub-columns.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("control_temper"));

            // Pre-increments move to column datum + 2 for control humidity. The merge then runs to
            // datum + 3, again two columns.
            int tempVal3 = 5, tempVal4 = (++nRow);

            ++nRow;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 5, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("control_humi"));

            tempVal3 = 5;
            tempVal4 = (++nRow);

            // Single-value channels occupy one column each and merge rows 5 and 6, because they
            // have no setting/measure sub-header. Temperature 1 is at datum + 4, and the following
            // labels take datum + 5 to datum + 9.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 6, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper1"));

            tempVal3 = 5;
            tempVal4 = (++nRow);

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 6, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi1"));

            tempVal3 = 5;
            tempVal4 = (++nRow);

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 6, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper2"));

            tempVal3 = 5;
            tempVal4 = (++nRow);

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 6, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi2"));

            tempVal3 = 5;
            tempVal4 = (++nRow);

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 6, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("discharge1"));

            tempVal3 = 5;
            tempVal4 = (++nRow);

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(tempVal3, tempVal4, 6, nRow);
            ws.Cells[addr].Merge = true;
            this.SetExcelText(ws, addr, 10, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("discharge2"));
            #endregion

            // Row 6 holds the sub-headers: setting and measure under control temperature (columns
            // datum and datum + 1), then again under control humidity (datum + 2 and datum + 3).
            nRow = datum;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, nRow++);
            this.SetExcelText(ws, addr, 9, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));

            // Column widths are set for columns datum + 1 to datum + 3 only; column datum keeps
            // its existing width.
            ws.Column(nRow).Width = 6.63;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, nRow++);
            this.SetExcelText(ws, addr, 9, "", false, ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, nRow++);
            this.SetExcelText(ws, addr, 9, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(nRow).Width = 6.63;

            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, nRow);
            this.SetExcelText(ws, addr, 9, "", false, ref BaseProcessProtocolData.excelFontColor, 
                ref BaseProcessProtocolData.excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(nRow).Width = 6.63;


            #region setting table border and etc.

            nRow = datum + 9;
            // An outer thin box runs from row 4 down to the last record row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across the block's ten columns.
            SetBorderAround(ws,
                OfficeOpenXml.ExcelCellBase.GetAddress(4, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(4, nRow),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                OfficeOpenXml.ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);


            nRow = datum + 9;
            // Thin lines above and below header row 5, and below row 6, separate the header from
            // the data rows.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, nRow);
            ws.Cells[addr].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nRow = datum;
            nRow += 9;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, nRow);
            ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nRow = datum;
            // A dotted line runs to the right of each setting column (datum and datum + 2) from
            // row 6 down, splitting setting from measure.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            nRow = datum + 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(6, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            nRow = datum + 2;
            // Thin vertical lines at every second column, from datum + 2 to datum + 10, mark off
            // the column pairs from row 5 to the last record row.
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nRow += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nRow += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nRow += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            nRow += 2;
            addr = OfficeOpenXml.ExcelCellBase.GetAddress(5, nRow, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, nRow);
            ws.Cells[addr].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            nRow = datum + 9;
            // Dotted lines under each record row except the last, which already has the outer
            // box's bottom edge.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, nRow);
                ws.Cells[addr].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }

            #endregion
        }

        /// <summary>
        /// Fills the record rows under the header. Record i goes to row i + 7, and each register's
        /// values go to the column fixed by the header. Registers missing from logValues, or
        /// entries with bSet false, leave their cells blank. Every array that is present must hold
        /// at least DAILY_REPORT_TOTAL_RECORD_COUNT entries, because the loop indexes that far
        /// without a bound check.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, System.Collections.Generic.Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            
            if (logValues == null)
                return;

            int nRow;
            string addr = string.Empty;

            // nRow is a column index here as well; datum + 1 is control temperature's measure
            // column.
            nRow = datum;
            nRow++;
            if (logValues.ContainsKey(228))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(228, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //조절온도
                        {
                            // Records without data (bSet false) are skipped, leaving a blank cell
                            // instead of a zero.
                            if (pData[i].bSet)
                            {
                                // The guide value goes in the setting column (datum).
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum); //조절온도
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].guide);
                                // The average goes in the measure column (datum + 1) of the same
                                // row.
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow); //조절온도
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            // Control humidity uses datum + 2 for its guide value and datum + 3 for its average.
            nRow = datum + 2;
            if (logValues.ContainsKey(229))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(229, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //조절습도
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].guide);
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow + 1);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            // Adding 2 to datum + 2 lands on datum + 4, the temperature 1 column. Each later
            // channel then takes the next column via nRow++.
            nRow += 2;
            if (logValues.ContainsKey(213))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(213, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //온도1
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            nRow++;
            if (logValues.ContainsKey(214))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(214, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //습도1
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            nRow++;
            if (logValues.ContainsKey(226))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(226, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //온도2
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            nRow++;
            if (logValues.ContainsKey(227))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(227, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //습도2
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            nRow++;
            if (logValues.ContainsKey(220))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(220, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //토출온도1
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }

            nRow++;
            if (logValues.ContainsKey(221))
            {
                LogValue[] pData = null;
                if (logValues.TryGetValue(221, out pData))
                {
                    if (pData != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++) //토출온도2
                        {
                            if (pData[i].bSet)
                            {
                                addr = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, nRow);
                                this.SetExcelText(ws, addr, 8, "", false, ref BaseProcessProtocolData.excelFontColor, 
                                    ref BaseProcessProtocolData.excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, 
                                    OfficeOpenXml.Style.ExcelVerticalAlignment.Center, pData[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the eight channel labels in slot order, returning 8, or -1 if items is
        /// null. An index into this list is what GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("control_temper")); // 0
            items.Add(Res2Str("control_humi"));   // 1
            items.Add(Res2Str("temper1"));        // 2
            items.Add(Res2Str("humi1"));          // 3
            items.Add(Res2Str("temper2"));        // 4
            items.Add(Res2Str("humi2"));          // 5
            items.Add(Res2Str("discharge1"));     // 6
            items.Add(Res2Str("discharge2"));     // 7

            return items.Count();
        }

        /// <summary>
        /// Converts a list index from GetTrendDataItems into the register address used as the key
        /// in the trend and log data.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is the "no such channel" result for any index outside 0–7, including negative
            // ones.
            ushort nItemAddr = 0xFFFF;
            
            if (index == 0) // Control tempera value
                nItemAddr = 228;
            else if (index == 1) // Control humi value
                nItemAddr = 229;
            else if (index == 2) // Temper1 value
                nItemAddr = 213;
            else if (index == 3) // Humi1 value
                nItemAddr = 214;
            else if (index == 4) // Temper2 value
                nItemAddr = 226;
            else if (index == 5) // Humi2 value
                nItemAddr = 227;
            else if (index == 6) // Disch Temper1 value
                nItemAddr = 220;
            else if (index == 7) // Disch Temper2 value
                nItemAddr = 221;

            return nItemAddr;
        }

        /// <summary>
        /// Two requests make up one polling cycle; GetPollingData builds one for each index, 0 and
        /// 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read-holding-registers request: id, function 0x03, start address,
        /// register count, CRC. Index 0 reads 100 registers from 200; index 1 reads 78 from 300.
        /// Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort tempVal;
            byte[] subVal = null;
            
            if (index == 0)
            {
                //--운영dat 단일모드 체크
                //컨버터아이디 1……….…byte
                //function code 03……………..byte
                //start address....………...2byte (200)
                //address count...................2byte (100)
                byte[] packet = new byte[8];

                // The first byte addresses the device by its id on the shared line; 0x03 is the
                // read-holding-registers function code.
                packet[0] = id;
                packet[1] = 0x03;

                tempVal = 200;

                // BitConverter yields little-endian bytes on the usual hosts, so subVal[1] is the
                // high byte. Writing it first puts the address on the wire big-endian: 200 =
                // 0x00C8 becomes 0x00, 0xC8.
                subVal = BitConverter.GetBytes(tempVal);
                packet[2] = subVal[1];
                packet[3] = subVal[0];

                tempVal = 100;
                subVal = BitConverter.GetBytes(tempVal);
                packet[4] = subVal[1];
                packet[5] = subVal[0];

				// The CRC covers the first six bytes. Its two bytes are written in the same
				// high-then-low order taken from the value the Util routine returns.
				tempVal = Util.CRC.GetCRC16(packet, 6);
				subVal = BitConverter.GetBytes(tempVal);
				packet[6] = subVal[1];
				packet[7] = subVal[0];

                return packet;
            }
            else if (index == 1)
            {
                //--운영dat 단일모드 체크
                //컨버터아이디 1……….…byte
                //function code 03……………..byte
                //start address....………...2byte (300)
                //address count...................2byte (78)
                byte[] packet = new byte[8];

                packet[0] = id;
                packet[1] = 0x03;

                // The second request covers registers 300–377 (78 registers). This is the block
                // whose reply CheckRecvData expects on its second step.
                tempVal = 300;

                subVal = BitConverter.GetBytes(tempVal);
                packet[2] = subVal[1];
                packet[3] = subVal[0];

                tempVal = 78;
                subVal = BitConverter.GetBytes(tempVal);
                packet[4] = subVal[1];
                packet[5] = subVal[0];

				tempVal = Util.CRC.GetCRC16(packet, 6);
				subVal = BitConverter.GetBytes(tempVal);
				packet[6] = subVal[1];
				packet[7] = subVal[0];

                return packet;
            }

            // Returns null for any index beyond the two defined requests.
            return null;
        }

        /// <summary>
        /// Puts the two replies of a cycle together in the controller's buffer and returns true
        /// only once both have been accepted. If either reply has the wrong length, the buffer is
        /// cleared and false is returned, so the next cycle starts from the first reply again.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first reply (registers 200–299) is expected.
            if (controller.DataBufferingCount == 0)
            {
                // Expected size = 1 id + 1 function + 1 byte count + 100 × 2 data bytes + 2 CRC
                // bytes = 205. Dropping the last 2 bytes excludes the CRC; the 3 header bytes stay
                // at the front.
                if (length == 100 * 2 + 5)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Second reply: 78 × 2 + 5 = 161 bytes.
                if (length == 78 * 2 + 5)
                {
                    // Starts at offset 3, skipping the id, function and byte-count header, so the
                    // register data follows the first block directly.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 500 = two 100-wide controlled columns plus six 50-wide measured columns, matching the
        /// widths drawn in PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 500;
        }

        /// <summary>
        /// Draws one controller's log table on the page. The controller name row starts at y = 70
        /// and is 30 high, followed by a 20-high label row and a 20-high setting/measure row, so
        /// data starts at y = 140. Each channel's column is then handed to PrintLogDataItem.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();

            this.DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            // Controlled channels get 100-pixel headers spanning their setting and measure
            // sub-columns; the others get 50.
            this.DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("temper1"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("humi1"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("temper2"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("humi2"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("discharge1"), g, mNormalFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("discharge2"), g, mNormalFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Sub-headers: setting/measure pairs under the two controlled channels, and measure
            // alone under each single-value channel.
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, top, 50, 20, mSFAlignmentCenter);
            this.DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 50, 20, mSFAlignmentCenter);

            top += 20;

            int nTemp = top;
            bool bJump = true;
            // bJump is set before each call and then decides how far leftOffset moves: 100 for the
            // two controlled channels, 50 for the rest. This keeps the data aligned under the
            // headers.
            PrintLogDataItem(g, 228, logValues, leftOffset, top, bJump, PageNo);  //조절온도
            leftOffset += bJump ? 100 : 50;

            bJump = true;
            PrintLogDataItem(g, 229, logValues, leftOffset, top, bJump, PageNo);  //조절습도
            leftOffset += bJump ? 100 : 50;

            bJump = false;
            PrintLogDataItem(g,213, logValues, leftOffset, top, bJump, PageNo);  //온도1
            leftOffset += bJump ? 100 : 50;

            bJump = false;
            PrintLogDataItem(g,214, logValues, leftOffset, top, bJump, PageNo);  //습도1
            leftOffset += bJump ? 100 : 50;

            bJump = false;
            PrintLogDataItem(g,226, logValues, leftOffset, top, bJump, PageNo);  //온도2
            leftOffset += bJump ? 100 : 50;

            bJump = false;
            PrintLogDataItem(g,227, logValues, leftOffset, top, bJump, PageNo);  //습도2
            leftOffset += bJump ? 100 : 50;

            bJump = false;
            PrintLogDataItem(g,220, logValues, leftOffset, top, bJump, PageNo);  //토출온도1
            leftOffset += bJump ? 100 : 50;

            bJump = false;
            PrintLogDataItem(g,221, logValues, leftOffset, top, bJump, PageNo);  //토출온도2


        }

        /// <summary>
        /// Creates the detail window for this controller and runs InitializeUI before handing it
        /// out, so callers receive a window that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView childWindow = new DV_ET_CYVITIX_V110(controller, controller.Name);
            childWindow.InitializeUI();
            return childWindow;
        }

        /// <summary>
        /// Builds the dashboard tile with four labelled values: control temperature, control
        /// humidity and the two discharge temperatures. Each starts with a placeholder until the
        /// first update arrives.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItemSizeUp item = new ControllerItemSizeUp(controller.ConverterID, controller.ID, controller.Name, Res2Str("control_temper"), "-0℃", Res2Str("control_humi"), "-0%",
                Res2Str("discharge1"), "-0℃", Res2Str("discharge2"), "-0℃", 5, "", "", "", "");

            item.IsShowValue1 = true;
            item.IsShowValue2 = true;
            item.IsShowValue3 = true;
            item.IsShowValue4 = true;
            // Value slots 5 and 6 are hidden because this protocol fills only four values.
            item.IsShowValue5 = false;
            item.IsShowValue6 = false;

            return item;
        }

        /// <summary>
        /// Resets the tile when the device does not answer; tiles of any other type are left
        /// unchanged.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            ControllerItemSizeUp ctrlItem = item as ControllerItemSizeUp;

            if (ctrlItem != null)
                ctrlItem.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the tile's four values from the received packet and copies the controller's
        /// running and warning flags. Any item that is not a ControllerItemSizeUp is ignored.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            ControllerItemSizeUp ctrlItem = item as ControllerItemSizeUp;

            if (ctrlItem == null)
                return;

            byte[] addr = new byte[2];
            short ivalue;

            #region 일반
            // The value is a signed 16-bit register in tenths, so a raw 253 shows as "25.3℃" and a
            // raw -15 as "-1.5℃".
            ivalue = CalAddress.mGetConverterAddrToInt16(packet, 228);
            ctrlItem.Value1Current = string.Format("{0:F1}℃", ivalue * 0.1);	// 조절 온도

            ivalue = CalAddress.mGetConverterAddrToInt16(packet, 229);
            ctrlItem.Value2Current = string.Format("{0:F1}%", ivalue * 0.1);	// 조절 습도

            ivalue = CalAddress.mGetConverterAddrToInt16(packet, 220);
            ctrlItem.Value3Current = string.Format("{0:F1}℃", ivalue * 0.1);	// 토출 온도1

            ivalue = CalAddress.mGetConverterAddrToInt16(packet, 221);
            ctrlItem.Value4Current = string.Format("{0:F1}℃", ivalue * 0.1);	// 토출 온도2
			#endregion

			// IsRunning and IsWarning are taken from the controller's flags, not re-decoded from
			// this packet. IsConnected is set because this method runs only after data has been
			// received.
			item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates are passed to the shared BaseFPPProcess instance, with nothing
        /// specific to this protocol.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starts or stops the controller by changing a bit in register 244 through the protocol
        /// manager. The localized run-handling label and the strings "Run" and "Stop" describe the
        /// change.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }


    }
}
