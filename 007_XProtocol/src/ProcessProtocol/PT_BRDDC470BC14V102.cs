/*
 * Handles one controller model: it builds the two polling requests, joins their replies in the
 * controller's buffer, and reads the run bit and the alarm bits. It also turns written values into
 * change-log text, and gathers, summarizes, exports and prints twelve trend channels. The class's
 * own fields hold only the lazily created singleton; the running statistics and received data it
 * works on live on the Controller passed into each call (recent_data, loggingDataForStatus, the
 * data buffer). TrendDataLogging is called once per sample and SummaryTrendData later turns those
 * samples into trend items and clears them. The twelve register addresses 216–219, 223, 220–222
 * and 233–236, in that order, link the trend list, the Excel columns and the printed columns.
 */
#region Using Directives

using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using XControls;
using XLanguage;
using XProtocol;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using static XProtocol.XProtocolManager;

#endregion Using Directives

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Members used here without qualification, such as Res2Str, SetExcelText, SetBorderAround,
    /// DrawTextWithRect, the excel colour fields, the fonts and the DAILY_REPORT constants, come
    /// from BaseProcessProtocolData or from the static import of XProtocolManager.
    /// </summary>
    internal class PT_BRDDC470BC14V102 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region constructor,


        /// <summary>
        /// Marked volatile so that a thread passing the unlocked null check in Instance sees a
        /// fully constructed object once another thread has published it.
        /// </summary>
        static volatile PT_BRDDC470BC14V102 _instance = null;

        // Object for thread locking
        static object syncRoot = new object();


        /// <summary>
        /// Returns the one shared instance, creating it on first use with double-checked locking,
        /// so callers can reach the protocol from any thread without creating their own copy.
        /// </summary>
        public static PT_BRDDC470BC14V102 Instance()
        {
            // The first check skips the lock entirely once the instance exists, which is the
            // normal path after the first call.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second check is needed because two threads can both pass the outer
                    // check; only the first to enter the lock creates the object, and the other
                    // finds it set.
                    if (_instance == null) _instance = new PT_BRDDC470BC14V102();
                }
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// Builds the change-log line for a write to one register: the item name, the localized
        /// "changed" word, then a value chosen by the address's rule. The controller argument is
        /// not read here, and an address with no case falls through to an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = string.Empty;

            // Addresses are grouped by how their value is shown: a mode switch, a plain number
            // with unit, a number where 0 means unused, a number where -1.1 means unused, or
            // used/unused flags keyed on 0, -20.1 or -39.9.
            switch (address)
            {
                case 246: // 냉난방 전환
                    // Register 246 is shown as a mode rather than a number: exactly 0 gives the
                    // localized "heating" text and any other value, including negatives, gives
                    // "cooling".
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    break;

                // Every address in this group always shows the raw value followed by the unit,
                // with no special "unused" value.
                case 247: // 주파수 지령값
                case 248: // comp1 주파수
                case 249: // comp2 주파수
                case 250: // comp3 주파수
                case 260: // HP1
                case 261: // HP2
                case 262: // LP1
                case 263: // LP2
                case 265: // 134 과냉각
                case 266: // 410 과냉각
                case 268: // 심야전기제어
                case 275: // 물온도 설정
                case 276: // 냉방 입수온도
                case 279: // FAN1
                case 280: // FAN2
                case 281: // FAN3
                case 282: // FAN4
                case 296: // DAMPA
                case 298: // PWC_SET
                case 300: // AB_SET
                case 309: // 증기압축1
                case 310: // 증기압축2
                case 311: // 증기압축3
                case 312: // 보조팽창밸브
                case 313: // PWCI
                case 314: // PWCIO
                case 315: // 보조냉각밸브
                case 316: // AB4WV
                case 317: // 고온4WV
                case 318: // 저온4WV
                case 319: // AB콕
                case 320: // 3WV
                case 361: // 팽창밸브
                case 362: // 경유팽창밸브
                case 363: // 입구밸브
                case 364: // 증류기전기히터
                case 365: // 펌프
                case 366: // 증류수순환펌프
                case 367: // HP1
                case 368: // LP1
                case 376: // COMP1
                case 377: // COMP2
                case 378: // FAN1
                case 379: // FAN2
                case 383: // 과냉각특성2
                case 385: // 과냉각특성1
                case 387: // 온도차제어
                case 392: // 410팽창밸브
                case 393: // 추가밸브
                case 394: // 보조열교환밸브
                case 395: // 고온냉각밸브
                case 396: // 보조냉각밸브
                case 397: // 4방변
                case 398: // 압축기전기히터
                case 399: // 균압밸브
                case 400: // 증기압축밸브
                case 401: // 증기압축펌프
                case 402: // 가스공급밸브
                case 403: // 외기조2
                case 404: // 외기조3
                case 405: // FAN
                    // For example, itemName "FAN1", unit "%" and value 45 give "FAN1 <changed> :
                    // 45%", where <changed> is the localized resource text; the value is printed
                    // with the default double formatting.
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In this group a value of exactly 0 is reported as the localized "unused" text,
                // and any other value as the number with its unit.
                case 251: // 실외팬3 단수
                case 252: // comp1 지령값
                case 253: // comp2 지령값
                case 254: // comp3 지령값
                case 255: // 410 팽창밸브
                case 256: // 134 팽창밸브
                case 257: // 가열원 밸브 설정
                case 258: // 차압센서
                case 259: // 동파방지밸브
                case 264: // 경유팽창밸브 동파방지설정
                case 269: // 동파방지밸브
                case 270: // 동파방지+펌프
                case 271: // 134 COMP off
                case 272: // 410 COMP off
                case 273:
                case 274:
                case 277: // 동파경보
                case 283:
                case 284: // 펌프
                case 285: // 외기흡입팬 단수
                case 286: // 외기조1
                case 287: // 토출공기팬
                case 288: // 485 통신오류
                case 289: // 신호강제출력
                case 290: // 가열운전제어 히터 ON/OFF 시간
                case 292: // DAMPE
                case 293: // DAMPC
                case 294: // 외기1밸브
                case 295: // 외기2밸브
                case 321: // 팽창밸브
                case 322: // 경유팽창밸브
                case 323: // 입구밸브
                case 324: // 히터1
                case 325: // 히터2
                case 326: // 펌프
                case 327: // 증류수순환펌프
                case 331: // HP2
                case 332: // LP2
                case 360: // 증기압축
                case 369: // 팽창
                case 370: // 출구
                case 371: // 인버터냉각팬
                case 372: // 온수냉각팬
                case 373: // 압축기히터
                case 374: // 외부조
                case 375: // 균압
                case 406: // 실외기 상단화면 정지조건
                    // A negative value is not zero, so it is printed as a number, not as "unused".
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // In this group the value -1.1 is the one treated as "unused"; 0 and all other
                // values are shown as the number with its unit.
                case 267: // 수조청소온도
                case 278: // 풍량
                case 297: // PWC
                case 299: // AB
                    // Exact double equality is used, so only a value that compares equal to the
                    // literal -1.1 selects the "unused" text.
                    if (value == -1.1)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // These addresses are reported as on/off settings: 0 gives "unused" and any other
                // value gives "used"; the number itself is never shown.
                case 291: // 운전조건
                case 301: // AB PUMP
                case 302:
                case 303:
                case 304: // 과냉각밸브
                case 305: // 과냉각 FAN
                case 306: // 추가밸브1
                case 307: // 펌프2
                case 308: // 펌프3
                    if (value == 0)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // Same used/unused wording, but here -20.1 is the value that means "unused"; every
                // other value, 0 included, is reported as "used".
                case 339:
                case 340:
                case 341:
                case 380: // 진공
                case 381: // 제상
                case 382: // 보조제상
                case 384: // 과냉각
                case 386: // 외기습도
                case 390: // 실내습도1
                case 391: // 실내습도2
                    // For example, a value of 0 on address 380 gives "used", because only -20.1
                    // selects "unused" in this group.
                    if (value == -20.1)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;

                // For 388 and 389 the "unused" value is -39.9; any other value, 0 included, gives
                // "used".
                case 388: // 실내습도1
                case 389: // 실내습도2
                    if (value == -39.9)
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;                

            }

            // Any address not listed above, for instance 242 or 407, returns an empty string;
            // callers get no log text for it.
            return strRet;
        }

        /// <summary>
        /// Decodes the alarm bytes of a received buffer into numbered messages in items and returns
        /// how many are set. Keys run 0 to 33 in the fixed order in which bytes and bits are
        /// tested, so the same key always means the same alarm.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 before data is read, letting callers tell "no list"
            // apart from a count of 0.
            if (items == null)
                return (-1);

            // The dictionary is emptied first because Dictionary.Add throws on a key that already
            // exists, and each key is added at most once per call.
            items.Clear();

            // Byte 90 gives keys 0–7, one per bit from 0x01 upward. For example, data[90] = 0x11
            // adds key 0 (pump alarm text) and key 4 (comp1 text).
            ushort address = 90;
            if ((data[address] & 0x01) > 0) items.Add(0, Res2Str("pump_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(1, Res2Str("air_blower1"));
            if ((data[address] & 0x04) > 0) items.Add(2, Res2Str("air_blower2"));
            if ((data[address] & 0x08) > 0) items.Add(3, Res2Str("set_134_comp_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(4, Res2Str("comp1"));
            if ((data[address] & 0x20) > 0) items.Add(5, Res2Str("comp2"));
            if ((data[address] & 0x40) > 0) items.Add(6, Res2Str("emergency_stop"));
            if ((data[address] & 0x80) > 0) items.Add(7, Res2Str("alarm_rp"));


            // Byte 89 gives keys 8–15. Keys 8–10 use resource lookups, while keys 11–15 add fixed
            // Korean literals, so those messages do not change with the UI language.
            address = 89;
            if ((data[address] & 0x01) > 0) items.Add(8, Res2Str("water_outlet_sensor"));
            if ((data[address] & 0x02) > 0) items.Add(9, Res2Str("water_inlet_sensor"));
            if ((data[address] & 0x04) > 0) items.Add(10, Res2Str("oa_sensor"));
            if ((data[address] & 0x08) > 0) items.Add(11,  "134흡입센서점검");
            if ((data[address] & 0x10) > 0) items.Add(12,  "134토출센서점검");
            if ((data[address] & 0x20) > 0) items.Add(13,  "410흡입센서점검");
            if ((data[address] & 0x40) > 0) items.Add(14, "410토출센서점검");
            if ((data[address] & 0x80) > 0) items.Add(15, "동파방지센서점검");


            // Byte 92 gives keys 16–23; bits 0x01–0x04 are localized and bits 0x08–0x80 are fixed
            // Korean literals.
            address = 92;
            if ((data[address] & 0x01) > 0) items.Add(16, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x02) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x04) > 0) items.Add(18, Res2Str("freeze"));
            if ((data[address] & 0x08) > 0) items.Add(19,  "HP2고압점검");
            if ((data[address] & 0x10) > 0) items.Add(20,  "LP2저압점검");
            if ((data[address] & 0x20) > 0) items.Add(21,  "HP1고압점검");
            if ((data[address] & 0x40) > 0) items.Add(22,  "LP1저압점검");
            if ((data[address] & 0x80) > 0) items.Add(23,  "HP1센서점검");
    
            // Byte 91 gives keys 24–31, all fixed Korean literals, one per bit from 0x01 to 0x80.
            address = 91;
            if ((data[address] & 0x01) > 0) items.Add(24,  "LP1센서점검");
            if ((data[address] & 0x02) > 0) items.Add(25,  "HP2센서점검");
            if ((data[address] & 0x04) > 0) items.Add(26,  "LP2센서점검");
            if ((data[address] & 0x08) > 0) items.Add(27,  "LP1불안정점검");
            if ((data[address] & 0x10) > 0) items.Add(28,  "LP2불안정점검");
            if ((data[address] & 0x20) > 0) items.Add(29,  "410압축불량 점검");
            if ((data[address] & 0x40) > 0) items.Add(30,  "134(INT1)과열경보");
            if ((data[address] & 0x80) > 0) items.Add(31,  "410(INT2)과열경보");
                   
            // From byte 84 only bits 0x01 and 0x02 are decoded, into keys 32 and 33; the buffer
            // must therefore hold at least 93 bytes for all the indexes used here.
            address = 84;
            if ((data[address] & 0x01) > 0) items.Add(32,  "냉방입수고온점검");
            if ((data[address] & 0x02) > 0) items.Add(33, "난방입수저온점검");

            // The count equals the number of set bits decoded above, from 0 up to 34.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0 of byte 88 alone: 0x03 or 0x01 returns true and 0x02 returns
        /// false, because the other bits are masked off.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[88] & 0x01) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports a warning when any of bytes 84, 89, 90, 91 or 92 is nonzero, checking whole
        /// bytes rather than single bits.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {            
            if ((data[89] > 0 || data[90] > 0 || data[91] > 0 || data[92] > 0) || data[84] > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one sample to each of the controller's twelve running statistics (max, min, sum,
        /// count) in loggingDataForStatus, reading raw values from recent_data and scaling them by
        /// 0.1. SummaryTrendData later turns these into averages and clears them.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw values are tenths, so a raw 253 becomes 25.3. Slot 0 is read from
            // recent_data[16]; slots 1–3 use indexes 17–19 in the same way.
            double value = controller.recent_data[16] * 0.1; // real_temp1 
            // A zero count means the slot is empty or was just cleared, so the sample seeds max,
            // min and sum rather than being compared with stale values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                // Otherwise max and min are widened and sum grows. For example, samples 25.0 then
                // 26.0 leave max 26.0, min 25.0, sum 51.0 and count 2.
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count is raised in both branches, so after the first sample the next call takes
            // the comparison path.
            controller.loggingDataForStatus[0].count++;

            value = controller.recent_data[17] * 0.1;
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = value;
                controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = value;
                if (value < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = value;
                controller.loggingDataForStatus[1].sum += value;
            }
            controller.loggingDataForStatus[1].count++;

            value = controller.recent_data[18] * 0.1;
            if (controller.loggingDataForStatus[2].count == 0)
            {
                controller.loggingDataForStatus[2].max = value;
                controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[2].max)
                    controller.loggingDataForStatus[2].max = value;
                if (value < controller.loggingDataForStatus[2].min)
                    controller.loggingDataForStatus[2].min = value;
                controller.loggingDataForStatus[2].sum += value;
            }
            controller.loggingDataForStatus[2].count++;

            value = controller.recent_data[19] * 0.1;
            if (controller.loggingDataForStatus[3].count == 0)
            {
                controller.loggingDataForStatus[3].max = value;
                controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[3].max)
                    controller.loggingDataForStatus[3].max = value;
                if (value < controller.loggingDataForStatus[3].min)
                    controller.loggingDataForStatus[3].min = value;
                controller.loggingDataForStatus[3].sum += value;
            }
            controller.loggingDataForStatus[3].count++;

            // Slots 4–7 are only sampled while a gating value is positive: recent_data[108] for
            // slot 4, 105 for slot 5, 106 for slot 6 and 107 for slot 7. The value itself comes
            // from a different index, here 23.
            if (controller.recent_data[108] > 0)
            {
                value = controller.recent_data[23] * 0.1; // FAN1 단수
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = value;
                    controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = value;
                    if (value < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = value;
                    controller.loggingDataForStatus[4].sum += value;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                // Setting count to 0 while the gate is off means SummaryTrendData skips this slot,
                // and the next sample after the gate comes back on starts fresh max, min and sum.
                controller.loggingDataForStatus[4].count = 0;
            }

            if (controller.recent_data[105] > 0)
            {
                // Slot 5 is gated by index 105 and reads index 20.
                value = controller.recent_data[20] * 0.1; // FAN2 단수
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = value;
                    controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = value;
                    if (value < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = value;
                    controller.loggingDataForStatus[5].sum += value;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            if (controller.recent_data[106] > 0)
            {
                // Slot 6 is gated by index 106 and reads index 21.
                value = controller.recent_data[21] * 0.1; // COMP1
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = value;
                    controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[6].max)
                        controller.loggingDataForStatus[6].max = value;
                    if (value < controller.loggingDataForStatus[6].min)
                        controller.loggingDataForStatus[6].min = value;
                    controller.loggingDataForStatus[6].sum += value;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }
            if (controller.recent_data[107] > 0)
            {
                // Slot 7 is gated by index 107 and reads index 22.
                value = controller.recent_data[22] * 0.1; // COMP2
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = value;
                    controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[7].max)
                        controller.loggingDataForStatus[7].max = value;
                    if (value < controller.loggingDataForStatus[7].min)
                        controller.loggingDataForStatus[7].min = value;
                    controller.loggingDataForStatus[7].sum += value;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            // Slots 8–11 are sampled every call without a gate, from recent_data indexes 33 to 36.
            value = controller.recent_data[33] * 0.1; // 134 흡입
            if (controller.loggingDataForStatus[8].count == 0)
            {
                controller.loggingDataForStatus[8].max = value;
                controller.loggingDataForStatus[8].min = value;
                controller.loggingDataForStatus[8].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[8].max)
                    controller.loggingDataForStatus[8].max = value;
                if (value < controller.loggingDataForStatus[8].min)
                    controller.loggingDataForStatus[8].min = value;
                controller.loggingDataForStatus[8].sum += value;
            }
            controller.loggingDataForStatus[8].count++;

            value = controller.recent_data[34] * 0.1; // 134 토출
            if (controller.loggingDataForStatus[9].count == 0)
            {
                controller.loggingDataForStatus[9].max = value;
                controller.loggingDataForStatus[9].min = value;
                controller.loggingDataForStatus[9].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[9].max)
                    controller.loggingDataForStatus[9].max = value;
                if (value < controller.loggingDataForStatus[9].min)
                    controller.loggingDataForStatus[9].min = value;
                controller.loggingDataForStatus[9].sum += value;
            }
            controller.loggingDataForStatus[9].count++;


            // Slot 10 reads index 35 with the same tenths scaling.
            value = controller.recent_data[35] * 0.1; // Comp1 HP
            if (controller.loggingDataForStatus[10].count == 0)
            {
                controller.loggingDataForStatus[10].max = value;
                controller.loggingDataForStatus[10].min = value;
                controller.loggingDataForStatus[10].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[10].max)
                    controller.loggingDataForStatus[10].max = value;
                if (value < controller.loggingDataForStatus[10].min)
                    controller.loggingDataForStatus[10].min = value;
                controller.loggingDataForStatus[10].sum += value;
            }
            controller.loggingDataForStatus[10].count++;

            // Slot 11 reads index 36, the last of the twelve slots this method fills.
            value = controller.recent_data[36] * 0.1; // Comp1 LP
            if (controller.loggingDataForStatus[11].count == 0)
            {
                controller.loggingDataForStatus[11].max = value;
                controller.loggingDataForStatus[11].min = value;
                controller.loggingDataForStatus[11].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[11].max)
                    controller.loggingDataForStatus[11].max = value;
                if (value < controller.loggingDataForStatus[11].min)
                    controller.loggingDataForStatus[11].min = value;
                controller.loggingDataForStatus[11].sum += value;
            }
            controller.loggingDataForStatus[11].count++;
        }

        /// <summary>
        /// Turns each non-empty statistics slot into one trend item keyed by register address, with
        /// values rounded to one decimal. It then clears the controller's logging buffer and
        /// restarts its logging time, so each call summarizes only the samples since the previous
        /// call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for every slot; each slot assigns all three before use, so
            // no value leaks from one slot into the next.
            double maxValue = 0;
            double minValue = 0;
            double avgValue = 0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            // Slots with count 0 produce no trend item, which is the case for gated slots whose
            // gate was off at the last sample.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                maxValue = controller.loggingDataForStatus[0].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[0].min;
                minValue = Math.Round(minValue, 1);

                // The average is taken from the unrounded sum, then rounded. For example, sum 76.1
                // over 3 samples gives 25.366… and Math.Round(…, 1) gives 25.4.
                avgValue = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avgValue = Math.Round(avgValue, 1);
                // Slot 0 is stored under address 216; slots 1–3 follow as 217–219.
                trendItems.AddTrendItem(216, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                maxValue = controller.loggingDataForStatus[1].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[1].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(217, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                maxValue = controller.loggingDataForStatus[2].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[2].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(218, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                maxValue = controller.loggingDataForStatus[3].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[3].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(219, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                maxValue = controller.loggingDataForStatus[4].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[4].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avgValue = Math.Round(avgValue, 1);
                // Slot 4 is stored under 223, not 220, matching position 4 in
                // GetTrendDataItemAddress and the Excel and print column order.
                trendItems.AddTrendItem(223, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                maxValue = controller.loggingDataForStatus[5].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[5].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avgValue = Math.Round(avgValue, 1);
                // Slot 5 is stored under 220.
                trendItems.AddTrendItem(220, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                maxValue = controller.loggingDataForStatus[6].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[6].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avgValue = Math.Round(avgValue, 1);
                // Slot 6 is stored under 221.
                trendItems.AddTrendItem(221, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                maxValue = controller.loggingDataForStatus[7].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[7].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avgValue = Math.Round(avgValue, 1);
                // Slot 7 is stored under 222.
                trendItems.AddTrendItem(222, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                maxValue = controller.loggingDataForStatus[8].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[8].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avgValue = Math.Round(avgValue, 1);
                // Slots 8–11 are stored under 233–236.
                trendItems.AddTrendItem(233, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                maxValue = controller.loggingDataForStatus[9].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[9].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(234, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[10].count > 0)
            {
                maxValue = controller.loggingDataForStatus[10].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[10].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[10].sum / controller.loggingDataForStatus[10].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(235, maxValue, avgValue, minValue, 0.0, false);
            }

            if (controller.loggingDataForStatus[11].count > 0)
            {
                maxValue = controller.loggingDataForStatus[11].max;
                maxValue = Math.Round(maxValue, 1);

                minValue = controller.loggingDataForStatus[11].min;
                minValue = Math.Round(minValue, 1);

                avgValue = (double)controller.loggingDataForStatus[11].sum / controller.loggingDataForStatus[11].count;
                avgValue = Math.Round(avgValue, 1);
                trendItems.AddTrendItem(236, maxValue, avgValue, minValue, 0.0, false);
            }


            // Clearing comes after all twelve slots are read; doing it earlier would summarize
            // empty slots and lose the period's samples.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period with the local clock.
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// Writes one controller's daily block into the worksheet starting at column datum and
        /// moves datum to the next free block. The return value is false when any exception is
        /// thrown during layout or filling.
        /// </summary>
        public bool ExcelPrintData(OfficeOpenXml.ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout is drawn before the values, since it merges and styles the header
                // cells that the values sit beside.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // Each controller block is twelve columns wide (datum to datum+11), so the next
                // block starts twelve columns to the right.
                datum += 12;
            }
            catch
            {
                // On an exception datum is left unchanged, so the next controller would be written
                // over the same columns; cells already written before the failure stay in the
                // sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the Excel trend group for this controller: six entries whose keys are addresses
        /// 216 to 221, each labelled by a resource string and given a horizontal width of 10, under
        /// the controller's name.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrenditems[] paramSheet = {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("water_outlet_temper"),216) { horizontalWidth=10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("inlet_water_temper"),217) { horizontalWidth=10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_sensor"),218) { horizontalWidth=10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("gas_sensor"),219) { horizontalWidth=10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge1_sensor"),220) { horizontalWidth=10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("discharge2_sensor"),221) { horizontalWidth=10 }
            };

            Common.ExcelDraw.ExcelTrendGroup excelDrawInfo = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, paramSheet);

            return excelDrawInfo;
        }

        /// <summary>
        /// Draws the fixed frame of a daily block: a title row, a two-row header for the twelve
        /// columns, borders, and dotted row lines for the data rows that ExcelPrintDataForDaily
        /// fills from row 7 down.
        /// </summary>
        private void ExcelBaseLayoutForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet makes this a no-op.
            if (ws == null)
                return;
            int column = 0;
            string rangeAddress = string.Empty;

            // Row 4 is merged across the block's twelve columns (datum to datum+11) and holds the
            // controller name.
            column = datum + 11;
            rangeAddress = ExcelCellBase.GetAddress(4, datum, 4, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            column = datum;
            // Each header cell spans rows 5–6 of one column, and every column is set to width 10.
            // The header text is fixed Korean or English literals here, not resource lookups.
            rangeAddress = ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "출수온도");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "입수온도");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "외기센서");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입센서");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "동파센서");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출센서");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "134흡입센서");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "134토출센서");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "Comp1 HP");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "Comp1 LP");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "Comp2 HP");
            ws.Column(column).Width = 10;
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6, column);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "", false, ref excelFontColor, ref excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "Comp2 LP");
            ws.Column(column).Width = 10;

            // Draw Border

            column = datum + 11;
            // The outer border runs from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // which is the last data row because data starts at row 7.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, column), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column), ExcelBorderStyle.Thin);

            // Row 5 gets top and bottom lines across the whole block width.
            column = datum + 11;
            rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, column);
            ws.Cells[rangeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum;
            column += 11;
            // The bottom of row 6 separates the header from the data rows.
            rangeAddress = ExcelCellBase.GetAddress(6, datum, 6, column);
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            column = datum;

            // Columns datum+1, +3, +5, +7 and +9 get left and right borders from the header down
            // to the last data row, giving vertical lines between every pair of columns.
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column += 2;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column += 2;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column += 2;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column += 2;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Column datum+10 gets only a right border, which separates it from the last column,
            // datum+11.
            column++;
            rangeAddress = ExcelCellBase.GetAddress(5, column, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, column);
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            column = datum + 11;
            // Dotted lines go under each data row except the last: the last data row already lies
            // on the outer border's bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                rangeAddress = ExcelCellBase.GetAddress(i + 7, datum, i + 7, column);
                ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes each channel's per-record average into its own column, rows 7 onward, in the same
        /// column order as the header layout. The column index advances even when a key is missing,
        /// so later channels stay under their own headers.
        /// </summary>
        private void ExcelPrintDataForDaily(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            int column = 0;
            string rangeAddress = string.Empty;

            // Column order is 216, 217, 218, 219, 223, 220, 221, 222, 233, 234, 235, 236, the same
            // order as GetTrendDataItemAddress.
            column = datum;

            // A missing key leaves that column blank.
            if (logValues.ContainsKey(216))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(216, out values))
                {
                    if (values != null)
                    {
                        // The array for a key must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, since every index up to that count is read.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                // Record i goes to row i + 7, so record 0 lands in row 7 just
                                // below the header; records with bSet false leave their cell
                                // empty.
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(218))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(219))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(219, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            // The fifth column takes address 223, matching slot 4 of the trend logging.
            if (logValues.ContainsKey(223))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(220))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(221))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(222))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(233))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(233, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(234))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(234, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;

            if (logValues.ContainsKey(235))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(235, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }
            column++;


            if (logValues.ContainsKey(236))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(236, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet)
                            {
                                rangeAddress = ExcelCellBase.GetAddress(i + 7, column);
                                SetExcelText(ws, rangeAddress, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills items with the twelve trend channel labels and returns 12, or returns -1 for a
        /// null list. Label i pairs with GetTrendDataItemAddress(i).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return (-1);

            items.Clear();
            items.Add(Res2Str("water_outlet_temper"));
            items.Add(Res2Str("inlet_water_temper"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("inhale_temp"));
            items.Add(Res2Str("freeze_protection_temper"));
            items.Add(Res2Str("discharge_temper"));
            // Labels 6–11 are fixed literals rather than resource lookups.
            items.Add("134흡입");
            items.Add("134토출");
            items.Add("Comp1 HP");
            items.Add("Comp1 LP");
            items.Add("Comp2 HP");
            items.Add("Comp2 LP");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend label index to its register address, the same mapping SummaryTrendData uses
        /// for slots 0–11. For example, index 4 gives 223 and index 5 gives 220.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0–11, such as -1 or 12, returns 0xFFFF, which no channel uses.
            ushort address = 0xFFFF;
            if (index == 0)
                address = 216;
            else if (index == 1)
                address = 217;
            else if (index == 2)
                address = 218;
            else if (index == 3)
                address = 219;
            else if (index == 4)
                address = 223;
            else if (index == 5)
                address = 220;
            else if (index == 6)
                address = 221;
            else if (index == 7)
                address = 222;
            else if (index == 8)
                address = 233;
            else if (index == 9)
                address = 234;
            else if (index == 10)
                address = 235;
            else if (index == 11)
                address = 236;

            return address;
        }

        /// <summary>
        /// The reply is read in two requests; GetPollingData accepts index 0 and 1, one per
        /// request.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2; // 한꺼번에 읽을 수 있는 데이터가 125개이지만 정확한 처리를 위해서 100개씩 구역을 나눔
        }

        /// <summary>
        /// Builds the 8-byte read request for polling block index: slave id, function code 3, a
        /// two-byte start register and a two-byte register count (each high byte first), and a
        /// two-byte CRC from CRC.GetCRC16 over the first six bytes.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort start_address;
            byte[] arrAddress = null;

            if (index == 0)
            {
                byte[] param = new byte[8];
                param[0] = id;
                param[1] = 03;
                // Block 0 starts at register 200 and asks for 100 registers, covering 200–299.
                start_address = 200;
                // BitConverter.GetBytes follows host byte order; on a little-endian host element 1
                // is the high byte, so taking [1] before [0] writes the value high byte first.
                arrAddress = BitConverter.GetBytes(start_address);
                param[2] = arrAddress[1];
                param[3] = arrAddress[0];
                start_address = 100;
                arrAddress = BitConverter.GetBytes(start_address);
                param[4] = arrAddress[1];
                param[5] = arrAddress[0];
                // The CRC is computed after bytes 0–5 are final; changing any field later would
                // leave a stale checksum.
                start_address = CRC.GetCRC16(param, 6);
                arrAddress = BitConverter.GetBytes(start_address);
                param[6] = arrAddress[1];
                param[7] = arrAddress[0];

                return param;
            }
            else if (index == 1)
            {
                byte[] param = new byte[8];
                param[0] = id;
                param[1] = 03;
                // Block 1 starts at register 300 and asks for 107 registers, covering 300–406,
                // which includes the addresses GetControllingString handles up to 406.
                start_address = 300;
                arrAddress = BitConverter.GetBytes(start_address);
                param[2] = arrAddress[1];
                param[3] = arrAddress[0];
                start_address = 107;
                arrAddress = BitConverter.GetBytes(start_address);
                param[4] = arrAddress[1];
                param[5] = arrAddress[0];
                start_address = CRC.GetCRC16(param, 6);
                arrAddress = BitConverter.GetBytes(start_address);
                param[6] = arrAddress[1];
                param[7] = arrAddress[0];

                return param;
            }

            // Any index other than 0 or 1 returns null.
            return null;
        }

        /// <summary>
        /// Joins the two polling replies in the controller's data buffer and returns true only when
        /// the second reply completes the set. A reply of the wrong length for the expected step
        /// clears the buffer, so polling has to start again from block 0.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer (count 0) means the reply for block 0 is expected next.
            if (controller.DataBufferingCount == 0)
            {
                // 205 equals 5 + 2 × 100, the length that matches the 100 registers requested by
                // block 0 plus header and CRC bytes.
                if (length == 205)
                {
                    // The whole reply is buffered from offset 0 with the last two bytes left off.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // 219 equals 5 + 2 × 107, matching block 1's register count.
                if (length == 219)
                {
                    // The first three bytes are skipped so the second block's data follows the
                    // first block's data in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    // True signals that both blocks are buffered and the combined data can be
                    // processed.
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }

            // False while only the first block is buffered, and after any length mismatch.
            return false;
        }

        /// <summary>
        /// Twelve columns of 50 pixels each give the 600-pixel page width.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws one printed page for this controller: a title, twelve column labels, a "measure"
        /// row, then one row per record with the channel average or an empty box. Columns are 50
        /// pixels wide and rows 20 pixels tall.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int nPageWidth = GetPrintPageWidth();
            // The last page may hold a different number of records, so its count comes from the
            // final-page constant; this test runs on the 1-based page number before it is reduced.
            int recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                recordCountPerPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo arrives 1-based and is turned into a 0-based page index; 0 is left as 0, so
            // pages 0 and 1 both start at record 0.
            if (PageNo != 0)
                PageNo = PageNo - 1;

            // The title takes the full 600-pixel width and 30 pixels of height, from y = 70 to
            // 100.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, nPageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;
            // Column labels sit at y = 100, one every 50 pixels, in the same channel order as the
            // data columns below.
            DrawTextWithRect(Res2Str("water_outlet_temper"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inlet_water_temper"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inhale_temp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("freeze_protection_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("134흡입", g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("134토출", g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("Comp1 HP", g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("Comp1 LP", g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("Comp2 HP", g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("Comp2 LP", g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // The "measure" row sits at y = 120; data rows begin at y = 140.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Every column starts drawing its records at this same y, so it is saved here and
            // restored before each column.
            int topOffsetBackup = topOffset;
            if (logValues.ContainsKey(216))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(216, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            // Record index is i + PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE; for
                            // example, were that constant 24, page 3 (index 2) would show records
                            // 48 onward.
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still gets its bordered box, so the printed grid
                                // has no gaps.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // When the key is missing, the whole column is drawn as empty boxes; a key that is
                // present with a null array draws nothing in that column.
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            // Restores the top y before the next column at x + 50.
            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(217))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(217, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(218))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(218, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(219))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(219, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            // The fifth printed column, at x + 200, shows address 223, matching the Excel and
            // trend order.
            if (logValues.ContainsKey(223))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(223, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = topOffsetBackup;
            // Address 220 goes in the column at x + 250.
            if (logValues.ContainsKey(220))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(220, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(221))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(221, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(222))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(222, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            // Addresses 233–236 fill the last four columns, x + 400 to x + 550.
            if (logValues.ContainsKey(233))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(233, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(234))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(234, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(235))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(235, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 500, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 500, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = topOffsetBackup;
            if (logValues.ContainsKey(236))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(236, out values))
                {
                    if (values != null)
                    {
                        for (int i = 0; i < recordCountPerPage; i++)
                        {
                            if (values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(values[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 550, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < recordCountPerPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        /// <summary>
        /// Creates this model's detail view for the controller, named after it, and builds its UI
        /// before returning, so callers get a view ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_BRDDC470BC14V102(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Creates the summary tile with four labelled values starting as "-℃".
        /// UpdateUIForControllerItem later fills them from registers 216–219, in the same label
        /// order.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("water_outlet"), "-℃", Res2Str("water_inlet"), "-℃", Res2Str("oa"), "-℃", Res2Str("inhale"), "-℃", 4, false, false, false);
        }

        /// <summary>
        /// On a missing reply the tile is reset through its own InitDataForNoReply; the controller
        /// argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the tile's four readings from registers 216–219 and copies the controller's
        /// running and warning flags. It also marks the tile connected, since it is only called
        /// with a received packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Values are read as signed 16-bit tenths, so a raw -35 shows as "-3.5℃" and a raw 253
            // as "25.3℃" with one decimal place.
            Int16 value = CalAddress.mGetConverterAddrToInt16(packet, 216);
            item.Value1Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 217);
            item.Value2Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 218);
            item.Value3Current = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(packet, 219);
            item.Value4Current = string.Format("{0:F1}℃", value * 0.1);

            // These flags are copied from the controller as they stand and are not recomputed from
            // the packet here.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor-plan updates for this model are handed to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Sends run or stop through the shared XProtocolManager's ChangeBit with address 242,
        /// passing the localized "run_handling" label and the "Run"/"Stop" texts along with bRun.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 242, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
