/*
 * Implements the polling, decoding, logging and reporting protocol for one controller type as a
 * single shared instance. GetPollingData builds two Modbus read requests, for 100 registers from
 * 0xc8 and 97 from 0x12c, and CheckRecvData collects the two replies in that order into the
 * controller's buffer. The run and warning checks and the list-item update then read run and alarm
 * bits and scaled register values from the received data. TrendDataLogging keeps running max, min,
 * sum and count for eight channels in controller.loggingDataForStatus; SummaryTrendData turns them
 * into rounded summaries and clears them, so logging calls must come before each summary. The same
 * eight channels, addresses 0xda to 0xe1 in one fixed order, drive the item names, the Excel
 * layout and data, and the printed page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System.Drawing;
using Common;
using XProtocol.ProcessProtocol;
using XProtocol.FPContainer;
using XProtocol.DetailView;
using Util;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Stateless apart from the singleton: every method works only on the Controller, packet or
    /// collection it is given, so one instance can serve every controller of this type.
    /// </summary>
    public class PT_SCStepless2StepIntegratedV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton
        /// <summary>
        /// Marked volatile so a thread that skips the lock in Instance never sees a half-built
        /// object through this field.
        /// </summary>
        private static volatile PT_SCStepless2StepIntegratedV100 _instance = null;
        private static object syncRoot = new object();
        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both passed the outer test from each creating
        /// an instance. After the first call every caller gets the same object.
        /// </summary>
        public static PT_SCStepless2StepIntegratedV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCStepless2StepIntegratedV100();
                }
            }

            return _instance;
        }
        #endregion

        #region implement IProcessProtocol
        /// <summary>
        /// Turns a write of value to register address into a one-line change message for the log.
        /// The address picks how value is shown: as a plain number with its unit, as "unused" for a
        /// sentinel value, or as a fixed label for an enumerated setting. An address or enumerated
        /// value that no branch handles returns an empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string sRet = string.Empty;

            // Some branches build the "changed" word and the option names from resources through
            // Res2Str, while others embed fixed Korean text. Changing the wording therefore means
            // editing both the resources and this switch.
            switch (address)
            {
                case 0x111: // 설정온도
                case 0x148: // 냉매종류설정
                case 0x149:
                case 0x14a:
                case 0x14b: // 시간표시방식
                case 0x14c: // 압력표시방식
                case 0x14d: // 대기압설정
                case 0x14e:
                case 0x14f:
                case 0x15a: // 입구온도경보편차
                case 0x15b: // 토출온도경보편차
                case 0x164:
                case 0x165:
                case 0x167:
                case 0x168:
                case 0x169:
                case 0x16c:
                case 0x16d:
                case 0x171:
                case 0x172:
                case 0x173:
                case 0x174: // 입구온도경보상한설정
                case 0x175: // 입구온도경보하한설정
                case 0x176:
                case 0x177:
                case 0x178: // 토출온도경보시간설정
                case 0x179: // 직렬비교개시온도차
                case 0x17a:
                case 0x17b:
                case 0x17c: // 직렬운전시간제어오차설정
                case 0x17d: // 직렬운전시감소제한1스텝입구온도설정
                case 0x17e: // 직렬보호압력설정
                case 0x17f: // 제상1
                case 0x180: // 제상1설정온도
                case 0x181: // 제상1시작시간
                case 0x182: // 제상1최장시간
                case 0x183: // 제상1최장온도
                case 0x184: // 제상2
                case 0x185: // 제상2설정값
                case 0x186: // 제상2시작시간
                case 0x188: // 제상2최장온도
                    // Plain numeric settings are printed as given. For example itemName "설정온도",
                    // value 12.5 and unit "℃" give "설정온도 <changed text> : 12.5℃".
                    sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0x100: // 점멸
                case 0x101: // 가동
                case 0x102: // 정지
                case 0x103: // 고장
                case 0x104: // 펌프경고
                case 0x105: // 송풍경고
                case 0x106: // 콤프1경고
                case 0x107: // 콤프2경고
                case 0x10a: // HP1경고
                case 0x10b: // HP2경고
                case 0x10c: // OP1경고
                case 0x10d: // INT1경고
                case 0x112: // 입구온도비정상동작
                case 0x113: // 전송센서이상
                case 0x114: // 토출1센서이상
                case 0x115: // 토출2센서이상
                case 0x116: // 외기센서이상
                case 0x117: // 제상센서이상
                case 0x118: // LP1센서이상
                case 0x119: // LP2센서이상
                case 0x11a: // L1불안정경보
                case 0x11b: // L2불안정경보
                case 0x11c:
                case 0x11d: // OP2경고
                case 0x11e: // INT2경고
                case 0x11f: // 하론경고
                case 0x120: // 히터경고
                case 0x121:
                case 0x122:
                case 0x123:
                case 0x126:
                case 0x16a:
                case 0x16b:
                case 0x16e:
                case 0x16f:
                case 0x18b:
                    // For this group zero means the feature is off, so it is shown as the "unused"
                    // text with no unit. Any non-zero value is printed with its unit.
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0x124:
                case 0x125:
                    // For these two registers the off marker is -20.1, not zero, so a value of 0
                    // here prints as "0" plus the unit. The test is exact floating-point equality,
                    // so the caller must pass exactly -20.1 for the "unused" text to appear.
                    if (value == -20.1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 0x0f8: // 장치종류
                    // Only 0 and 1 are tested, so every other value, including 2 and out-of-range
                    // values, falls through to the third label.
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 히트펌프", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 칠러", itemName);
                    else
                        sRet = string.Format("{0} 변경 : 유니트쿨러", itemName);
                    break;

                // Here only 0 and 1 produce text. Any other value leaves sRet empty, and so do the
                // other two-way enumerations that follow.
                case 0x0f9: // 운전관리유형설정
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 압력", itemName);
                    break;
                case 0x0fa: // 수동/자동설정
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 자동", itemName);
                    break;
                case 0x0fb: // 전압상
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : Y-D설정", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : part wine 설정", itemName);
                    break;
                case 0x0fc: // 운전형식
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 1스텝", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 2스텝", itemName);
                    break;
                case 0x0fe: // 기준센서제어
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 입구온도", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 출구온도", itemName);
                    break;
                case 0x0ff: // 운전모드설정
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 0x108: // 하론사용여부
                case 0x109: // 히터사용여부
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : OFF시 ON", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : ON시 ON", itemName);
                    break;
                case 0x10e: // 감소전자변
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 감소전자변 정지", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 감소전자변운전", itemName);
                    break;
                case 0x10f: // 토출과온경보사용여부1
                case 0x110: // 토출과온경보사용여부2
                    // The off marker for these two registers is 0.9, compared exactly. Every other
                    // value, 0 included, is printed as a number with its unit.
                    if (value == 0.9)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off flags: 0 prints "unused" and 1 prints "used". Other values give an empty
                // message.
                case 0x140: // 펌프오토보호
                case 0x141: // 송풍오토보호
                case 0x142: // 콤프1오토보호
                case 0x143: // 콤프2오토보호
                case 0x144: // LP1오토보호
                case 0x145: // LP2오토보호
                case 0x146: // HP1오토보호
                case 0x147: // HP2오토보호
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Both record-select registers share one six-entry table, 0 to 5. A value above 5
                // gives an empty message.
                case 0x158: // 기록선택
                case 0x159: // 기록선택
                    if(value == 0)
                        sRet = string.Format("{0} 변경 : 입구온도레코드", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 출구온도레코드", itemName);
                    else if (value == 2)
                        sRet = string.Format("{0} 변경 : 토출1온도레코드", itemName);
                    else if (value == 3)
                        sRet = string.Format("{0} 변경 : 토출2온도레코드", itemName);
                    else if (value == 4)
                        sRet = string.Format("{0} 변경 : 외기온도레코드", itemName);
                    else if (value == 5)
                        sRet = string.Format("{0} 변경 : 제상온도레코드", itemName);
                    break;
                // Four defrost types numbered 0 to 3. Value 0 is the "no defrost" label, not the
                // resource "unused" text used elsewhere.
                case 0x166: // 제상운전유형
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 제상사용안함", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 송풍", itemName);
                    else if (value == 2)
                        sRet = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 3)
                        sRet = string.Format("{0} 변경 : 역사이클", itemName);
                    break;
                case 0x170: // 사용자설정운전모드
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 0x187: // 드레인운전
                    if (value == 0)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 기동시사용", itemName);
                    else if (value == 2)
                        sRet = string.Format("{0} 변경 : 상시사용", itemName);
                    break;
                // Both defrost-start registers use the same three choices: period, temperature
                // (resource "temper") or both.
                case 0x189: // 제상시작판단
                case 0x18a: // 제상시작판단2
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        sRet = string.Format("{0} 변경 : 주기/온도", itemName);
                    break;
                case 0x18c: // 운전대수선정방식
                    if (value == 0)
                        sRet = string.Format("{0} 변경 : 개별운전", itemName);
                    else if (value == 1)
                        sRet = string.Format("{0} 변경 : 적산교번", itemName);
                        break;
                // Addresses not listed above, including ones between listed cases, produce no
                // message.
                default:
                    break;
            }

            // An empty string is the only signal of "no message" returned to the caller.
            return sRet;
        }

        /// <summary>
        /// Decodes the alarm bits of the received data into items, keyed 0 to 29. Returns -1 when
        /// items is null and otherwise the number of active alarms, which is 0 when no bit is set.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // items is cleared first, so each call reflects only this packet and the Add calls
            // below cannot hit a duplicate key.
            items.Clear();
            // The four alarm bytes are read in the order 94, 93, 96, 95, so key numbers run by
            // that order and not by byte index. For example data[94] = 0x05 adds keys 0 (pump) and
            // 2 (compressor 1).
            ushort address = 94;

            // Each test masks one bit, from 0x01 (the lowest) up to 0x80, and a set bit adds its
            // fixed key and label.
            if ((data[address] & 0x01) > 0)
                items.Add(0, "펌프이상");
            if ((data[address] & 0x02) > 0)
                items.Add(1, "송풍이상");
            if ((data[address] & 0x04) > 0)
                items.Add(2, "콤프1이상");
            if ((data[address] & 0x08) > 0)
                items.Add(3, "콤프2이상");
            if ((data[address] & 0x10) > 0)
                items.Add(4, "LP1이상");
            if ((data[address] & 0x20) > 0)
                items.Add(5, "LP2이상");
            if ((data[address] & 0x40) > 0)
                items.Add(6, "HP1이상");
            if ((data[address] & 0x80) > 0)
                items.Add(7, "HP2이상");

            // Byte 93 supplies keys 8 to 15. Its two temperature alarms take their text from
            // resources, while the other labels here are fixed strings.
            address = 93;
            if ((data[address] & 0x01) > 0)
                items.Add(8, "OP1이상");
            if ((data[address] & 0x02) > 0)
                items.Add(9, "INT1이상");
            if ((data[address] & 0x04) > 0)
                items.Add(10, "물흐름이상");
            if ((data[address] & 0x08) > 0)
                items.Add(11, "역상이상");
            if ((data[address] & 0x10) > 0)
                items.Add(12, Res2Str("alarm_low_temper"));
            if ((data[address] & 0x20) > 0)
                items.Add(13, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x40) > 0)
                items.Add(14, "입구센서이상");
            if ((data[address] & 0x80) > 0)
                items.Add(15, "출구센서이상");

            // Byte 96 supplies keys 16 to 23, covering sensor faults and low-pressure instability.
            address = 96;
            if ((data[address] & 0x01) > 0)
                items.Add(16, "토출1센서이상");
            if ((data[address] & 0x02) > 0)
                items.Add(17, "토출2센서이상");
            if ((data[address] & 0x04) > 0)
                items.Add(18, "외기센서이상");
            if ((data[address] & 0x08) > 0)
                items.Add(19, "제상센서이상");
            if ((data[address] & 0x10) > 0)
                items.Add(20, "LP1센서이상");
            if ((data[address] & 0x20) > 0)
                items.Add(21, "LP2센서이상");
            if ((data[address] & 0x40) > 0)
                items.Add(22, "LP1불안정이상");
            if ((data[address] & 0x80) > 0)
                items.Add(23, "LP2불안정이상");

            // Byte 95 uses only its low six bits, keys 24 to 29. Bits 0x40 and 0x80 are not
            // decoded into items.
            address = 95;
            if ((data[address] & 0x01) > 0)
                items.Add(24, "OP2이상");
            if ((data[address] & 0x02) > 0)
                items.Add(25, "INT2이상");
            if ((data[address] & 0x04) > 0)
                items.Add(26, "하론경보");
            if ((data[address] & 0x08) > 0)
                items.Add(27, "히터경보");
            if ((data[address] & 0x10) > 0)
                items.Add(28, "토출과온경보1");
            if ((data[address] & 0x20) > 0)
                items.Add(29, "토출과온경보2");

            // Count() here is the LINQ extension, and it gives the same number as the Count
            // property.
            return items.Count();

        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of byte 0x5c (92) is set. No other bit of
        /// that byte is considered.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[0x5c] & 0x01) > 0)
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Bytes 0x5d to 0x60 are 93 to 96, the same four bytes that CheckWarningData decodes.
            // Any non-zero bit makes this true, including bits 0x40 and 0x80 of byte 95, which
            // CheckWarningData does not report as an item.
            if (data[0x5d] > 0 || data[0x5e] > 0 || data[0x5f] > 0 || data[0x60] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of eight trend accumulators, slots 0 to 7. Slot i is gated by
        /// flag recent_data[0x78 + i] and takes its value from recent_data[18 + i] scaled by 0.1.
        /// SummaryTrendData later reads the same slots in the same order.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // logItemIndex is the slot cursor. Each of the eight blocks below handles one slot and
            // then increments it, so the block order fixes which address each slot is reported
            // under.
            int logItemIndex = 0;
            double currentVal = 0;

            // A slot collects samples only while its flag is exactly 1. Any other value resets
            // that slot, as handled in the else branch.
            if (controller.recent_data[0x78] == 1)
            {
                // The raw reading is scaled by 0.1, so a raw 235 is logged as 23.5.
                currentVal = (controller.recent_data[18]) * 0.1;
                
                // count == 0 marks an empty slot. The first sample seeds max, min and sum, so
                // values left from an earlier run are never compared with new ones.
                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    // Later samples only widen the range and add to the sum. For example samples
                    // 23.5, 24.0 and 23.0 end with max 24.0, min 23.0, sum 70.5 and count 3.
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                // count is the divisor for the average in SummaryTrendData, so it must go up once
                // for every sample added to sum.
                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                // When the flag drops, only count is zeroed. The next accepted sample then
                // overwrites the old max, min and sum, and until then SummaryTrendData skips this
                // slot.
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 1 follows: flag 0x79, raw value recent_data[19].
            logItemIndex++;

            if (controller.recent_data[0x79] == 1)
            {
                currentVal = (controller.recent_data[19]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 2: flag 0x7a, raw value recent_data[20].
            logItemIndex++;

            if (controller.recent_data[0x7a] == 1)
            {
                currentVal = (controller.recent_data[20]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 3: flag 0x7b, raw value recent_data[21].
            logItemIndex++;

            if (controller.recent_data[0x7b] == 1)
            {
                currentVal = (controller.recent_data[21]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 4: flag 0x7c, raw value recent_data[22].
            logItemIndex++;

            if (controller.recent_data[0x7c] == 1)
            {
                currentVal = (controller.recent_data[22]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 5: flag 0x7d, raw value recent_data[23].
            logItemIndex++;

            if (controller.recent_data[0x7d] == 1)
            {
                currentVal = (controller.recent_data[23]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 6: flag 0x7e, raw value recent_data[24].
            logItemIndex++;

            if (controller.recent_data[0x7e] == 1)
            {
                currentVal = (controller.recent_data[24]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            // Slot 7, the last one: flag 0x7f, raw value recent_data[25]. No slot cursor is needed
            // after it.
            logItemIndex++;

            if (controller.recent_data[0x7f] == 1)
            {
                currentVal = (controller.recent_data[25]) * 0.1;

                if (controller.loggingDataForStatus[logItemIndex].count == 0)
                {
                    controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum = currentVal;
                }
                else
                {
                    if (currentVal > controller.loggingDataForStatus[logItemIndex].max)
                        controller.loggingDataForStatus[logItemIndex].max = currentVal;
                    if (currentVal < controller.loggingDataForStatus[logItemIndex].min)
                        controller.loggingDataForStatus[logItemIndex].min = currentVal;
                    controller.loggingDataForStatus[logItemIndex].sum += currentVal;
                }

                controller.loggingDataForStatus[logItemIndex].count++;
            }
            else
            {
                controller.loggingDataForStatus[logItemIndex].count = 0;
            }
            
        }

        /// <summary>
        /// Turns the eight accumulators into trend entries, then empties them for the next period.
        /// Slot i is reported under address 0xda + i, matching GetTrendDataItemAddress. A slot with
        /// no samples adds no entry.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;

            // A new TrendLogItems is built on every call, so entries are never carried over
            // between summaries.
            TrendLogItems logItems = new TrendLogItems(controller);
            int logItemIndex = 0;

            // The count > 0 test skips empty slots and also keeps the division below from dividing
            // by zero.
            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                // The average is sum / count, rounded to one decimal. For example sum 70.5 over
                // count 3 gives 23.5, while max and min are rounded separately.
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                // AddTrendItem takes the values in the order max, avg, min, which is not the order
                // they are computed here.
                logItems.AddTrendItem((ushort)0xda, max, avg, min, 0, false);
            }
            // Slot 1 is summarised under address 0xdb.
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xdb, max, avg, min, 0, false);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xdc, max, avg, min, 0, false);
            }
            // Slot 3 is summarised under address 0xdd.
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xdd, max, avg, min, 0, false);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xde, max, avg, min, 0, false);
            }
            // Slot 5 is summarised under address 0xdf.
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xdf, max, avg, min, 0, false);
            }
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xe0, max, avg, min, 0, false);
            }
            // Slot 7, the last slot, is summarised under address 0xe1.
            logItemIndex++;

            if (controller.loggingDataForStatus[logItemIndex].count > 0)
            {
                max = controller.loggingDataForStatus[logItemIndex].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[logItemIndex].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[logItemIndex].sum / controller.loggingDataForStatus[logItemIndex].count;
                avg = Math.Round(avg, 1);

                logItems.AddTrendItem((ushort)0xe1, max, avg, min, 0, false);
            }

            // The buffer is cleared only after all eight slots are read. Clearing earlier would
            // make every slot look empty.
            controller.ClearLoggingBuffer();
            // The start time of the next logging period is reset to now, just as its buffer was
            // cleared.
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }

        /// <summary>
        /// Writes one controller's block into the daily worksheet, starting at column datum. On
        /// success datum moves 8 columns to the right so the next controller's block starts after
        /// this one.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout goes first so the header cells exist, then the values are written
                // into the rows below them.
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // The 8 matches the block width: the title spans columns datum to datum + 7, one
                // column per trend item.
                datum += 8;
            }
            catch
            {
                // Any exception from the layout or the data writing is caught here and reported as
                // false. datum is then left where it was, because the increment comes after both
                // calls.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the eight exported trend columns, pairing each label with its address 0xda to
        /// 0xe1 in the same order used by the logging, summary and print code.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The six temperature columns get horizontalWidth 10, while LP1 and LP2 keep the
            // ExcelTrenditems default.
            ExcelDraw.ExcelTrendGroup gp = new ExcelDraw.ExcelTrendGroup(controller.Name,
                                                                            new ExcelDraw.ExcelTrenditems[] { 
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("inlet_temper"), 0xda) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("outlet_temper"), 0xdb) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems("토출온도1", 0xdc) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems("토출온도2", 0xdd) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 0xde) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 0xdf) { horizontalWidth = 10 },
                                                                                new ExcelDraw.ExcelTrenditems("LP1", 0xe0),
                                                                                new ExcelDraw.ExcelTrenditems("LP2", 0xe1),
                                       
                                                                     });

            return gp;
        }

        /// <summary>
        /// Draws the fixed frame of one controller block. EPPlus GetAddress takes (row, column) and
        /// (row, column, toRow, toColumn), so datum is a column here: each trend item is one
        /// column, and records run down the rows.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet draws nothing. ExcelPrintData checks the same thing before writing
            // values.
            if (ws == null)
                return;

            int iLastRow;
            string sAddress = string.Empty;

           // 제목
            iLastRow = datum + 7;
            // Row 4, columns datum to datum + 7, is merged into a single title cell that holds the
            // controller name.
            sAddress = ExcelCellBase.GetAddress(4, datum, 4, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            iLastRow = datum;
            // Each item's header fills rows 5 and 6 of its own column, merged, starting with the
            // inlet temperature in column datum.
            sAddress = ExcelCellBase.GetAddress(5, datum, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_temper"));

            // iLastRow is used as a column cursor here: each step moves one column to the right
            // for the next header.
            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("outlet_temper"));

            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출온도1");

            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출온도2");

            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제상온도");

            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP1");

            iLastRow++;
            sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6, iLastRow);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP2");
           
            // 시간 / 측정값1 ~ 30 외곽선
            iLastRow = datum + 7;
            // The four corners of the outer thin border span rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT across the block's eight columns, which take in the
            // title, the headers and every record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iLastRow),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iLastRow),
               ExcelBorderStyle.Thin);

            // 시간 제목 우측 박스 외곽선
            iLastRow = datum + 7;
            // Row 5 of the block gets thin top and bottom edges across all eight columns.
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, iLastRow);
            ws.Cells[sAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // 측정값 우측 하단 외곽선
            iLastRow = datum;
            iLastRow += 7;
            // A thin bottom edge on row 6 separates the headers from the first record row, which
            // is row 7.
            sAddress = ExcelCellBase.GetAddress(6, datum, 6, iLastRow);
            ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //각 로그 항목 우측 박스 외곽선
            for (int row = 0; row < 7; row++)
            {
                // Each pass covers columns datum + row to datum + row + 1, from row 5 down to the
                // last record row. The seven passes together reach columns datum to datum + 7.
                iLastRow = datum + row;
                sAddress = ExcelCellBase.GetAddress(5, iLastRow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iLastRow + 1);
                ws.Cells[sAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }
            
            // 24개 구분선
            iLastRow = datum + 7;
            // One dotted bottom edge is drawn for every record row except the last, whose bottom
            // is drawn by the outer border.
            for (int column = 0; column < DAILY_REPORT_TOTAL_RECORD_COUNT - 1;column++)
            {
                // Record row column + 7 is the bottom of row column, matching where ExcelPrintData
                // writes record column.
                sAddress = ExcelCellBase.GetAddress(column + 7, datum, column + 7, iLastRow);
                ws.Cells[sAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            } 
           
        }

        /// <summary>
        /// Fills the record rows under each header with averaged values. Record i of an item goes
        /// to row i + 7 of that item's column, and only records whose bSet flag is true are
        /// written, so unset slots stay blank.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            string sAddress = string.Empty;
            int iCursorColumn;
            // The cursor starts at the block's first column and moves one column per item. It
            // moves even when an item has no data, so later columns stay under their headers.
            iCursorColumn = datum;
            LogValue[] logValue;
            
            // An item whose address is missing, or whose array is null, leaves its column empty.
            if (logValues.ContainsKey(0xda))
            {
                logValue = null;
                if (logValues.TryGetValue(0xda, out logValue))
                {
                    if (logValue != null)
                    {
                        // Each stored array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
                        // entries, because every index below that count is read.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                // This call uses the two-argument GetAddress(row, column) form:
                                // row i + 7, in the item's column.
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            // The outlet temperature, address 0xdb, fills the next column.
            iCursorColumn++;

            if (logValues.ContainsKey(0xdb))
            {
                logValue = null;
                if (logValues.TryGetValue(0xdb, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            iCursorColumn++;

            if (logValues.ContainsKey(0xdc))
            {
                logValue = null;
                if (logValues.TryGetValue(0xdc, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            iCursorColumn++;

            if (logValues.ContainsKey(0xdd))
            {
                logValue = null;
                if (logValues.TryGetValue(0xdd, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            iCursorColumn++;

            if (logValues.ContainsKey(0xde))
            {
                logValue = null;
                if (logValues.TryGetValue(0xde, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            iCursorColumn++;

            if (logValues.ContainsKey(0xdf))
            {
                logValue = null;
                if (logValues.TryGetValue(0xdf, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            iCursorColumn++;

            if (logValues.ContainsKey(0xe0))
            {
                logValue = null;
                if (logValues.TryGetValue(0xe0, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            iCursorColumn++;

            // LP2, address 0xe1, fills the eighth and last column of the block.
            if (logValues.ContainsKey(0xe1))
            {
                logValue = null;
                if (logValues.TryGetValue(0xe1, out logValue))
                {
                    if (logValue != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, iCursorColumn);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
           
        }

        /// <summary>
        /// Fills items with the eight trend names in slot order and returns 8, or -1 when items is
        /// null. Index n in this list corresponds to GetTrendDataItemAddress(n).
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            // Clearing first means a reused list holds only this protocol's eight names.
            items.Clear();
            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("outlet_temper"));
            items.Add("토출온도1");
            items.Add("토출온도2");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("defrost_temper"));
            items.Add("LP1");
            items.Add("LP2");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend item index to its register: index n in 0 to 7 gives 0xda + n, and any other
        /// index gives 0xffff.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort sRet = 0xffff;

            if (index == 0)
                sRet = 0x0da;
            else if (index == 1)
                sRet = 0xdb;
            else if (index == 2)
                sRet = 0xdc;
            else if (index == 3)
                sRet = 0xdd;
            else if (index == 4)
                sRet = 0xde;
            else if (index == 5)
                sRet = 0xdf;
            else if (index == 6)
                sRet = 0xe0;
            else if (index == 7)
                sRet = 0xe1;

            return sRet;
        }

        /// <summary>
        /// A poll cycle consists of two requests, index 0 and index 1 in GetPollingData, and
        /// CheckRecvData expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read request for device id: id, function 3, start register,
        /// register count and CRC. Index 0 reads 100 registers from 0xc8, index 1 reads 97 from
        /// 0x12c, and any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort crc;
            byte[] pollingData = null;
            if (index == 0)
            {
                byte[] sMsg = new byte[8];
                sMsg[0] = id;
                // Function code 3 is the Modbus read-holding-registers request.
                sMsg[1] = 3;
                // The variable crc is only scratch space here: it first holds the start register,
                // then the count, and only last the CRC.
                crc = 0xc8; // pollingAddress
                pollingData = BitConverter.GetBytes(crc);
                // Byte 1 of the BitConverter output is written before byte 0. On a little-endian
                // machine this puts the high byte first, for example 0xc8 is sent as 0x00 0xC8.
                sMsg[2] = pollingData[1];
                sMsg[3] = pollingData[0];
                // Requesting 100 registers means the reply carries 200 data bytes. CheckRecvData
                // expects exactly that size.
                crc = (ushort)100;
                pollingData = BitConverter.GetBytes(crc);
                sMsg[4] = pollingData[1];
                sMsg[5] = pollingData[0];
                // The CRC covers only the first six bytes, so it must be computed after the
                // address and count are in place and written into bytes 6 and 7 last.
                crc = CRC.GetCRC16(sMsg, 6);
                pollingData = BitConverter.GetBytes(crc);
                sMsg[6] = pollingData[1];
                sMsg[7] = pollingData[0];
                return sMsg;
            }
            else if (index == 1)
            {
                byte[] sMsg = new byte[8];
                sMsg[0] = id;
                sMsg[1] = 3;
                // The second block starts at register 0x12c (300), following the first request's
                // range of 0xc8 to 0x12b.
                crc = 0x12c; // pollingAddress
                pollingData = BitConverter.GetBytes(crc);
                sMsg[2] = pollingData[1];
                sMsg[3] = pollingData[0];
                // 97 registers give 194 data bytes, which is the length CheckRecvData checks for
                // the second reply.
                crc = (ushort)97;
                pollingData = BitConverter.GetBytes(crc);
                sMsg[4] = pollingData[1];
                sMsg[5] = pollingData[0];
                crc = CRC.GetCRC16(sMsg, 6);
                pollingData = BitConverter.GetBytes(crc);
                sMsg[6] = pollingData[1];
                sMsg[7] = pollingData[0];
                return sMsg;
            }
            else
                return null;
        }

        /// <summary>
        /// Reassembles one poll cycle from its two replies and returns true only when the second
        /// has been stored. A reply of the wrong size empties the buffer, so the next reply is
        /// treated as the first block again.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // DataBufferingCount == 0 means no block is stored yet, so this reply must be the
            // first one.
            if (controller.DataBufferingCount == 0) // block1
            {
                // The expected size is 100 × 2 data bytes plus 5 framing bytes: id, function and
                // byte count, then two CRC bytes. For the first block everything except the last
                // two bytes is buffered.
                if (length == (100 * 2 + 5))  // data len 확인 
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else  
            {
                // The second reply must be 97 × 2 + 5 = 199 bytes long.
                if (length == (97 * 2 + 5))  // data len 확인 
                {
                    // The copy starts at offset 3, which skips this reply's id, function and byte
                    // count so its data follows straight after the first block's data.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;  // polling사이클이 다 수신됨을 반환함.
                }
                else
                    controller.ClearDataBuffer();
            }

            // false means either that the cycle is still waiting for its second block or that a
            // wrong-sized reply was just dropped.
            return false;
        }

        /// <summary>
        /// The width is 400: eight columns of 50 units each, as drawn by PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws one controller's section of a printed log page at leftOffset: a title 30 high, a
        /// header row and a "measure" row each 20 high, then one 50-wide column of values for each
        /// of the eight trend addresses.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int iPageWidth = GetPrintPageWidth();

            // The controller name is centred across the full 400-unit width.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, iPageWidth, 30, mSFAlignmentCenter);

            top += 30;

            // Header x positions go up in steps of 50, from leftOffset to leftOffset + 350, in the
            // same order as the data columns below.
            DrawTextWithRect("입구온도", g, mNormalFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구온도", g, mNormalFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출온도1", g, mNormalFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출온도2", g, mNormalFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("LP1", g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("LP2", g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // A second row under the headers gives every column the same "measure" caption.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);
                                   
            // Values start below the two header rows, at the page top offset plus 70.
            top += 20;
            int currentTop = top;
            // bOnePlusSpace is passed by value and set to false before each call, so every step
            // below moves leftOffset by 50 and each data column lines up under its header.
            bool bOnePlusSpace = false;
            PrintLogDataItem(g, 0xda, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xdb, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xdc, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xdd, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xde, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xdf, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xe0, logValues, leftOffset, top, bOnePlusSpace, PageNo);
            leftOffset += (bOnePlusSpace)? 100 : 50;
            bOnePlusSpace = false;
            PrintLogDataItem(g, 0xe1, logValues, leftOffset, top, bOnePlusSpace, PageNo);
        }

        /// <summary>
        /// Builds the detail view for this controller type. InitializeUI is called before the view
        /// is returned, so callers get a view that is ready to show.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            XProtocol.DetailView.BaseDetailView dv = new DV_SCStepless2StepIntegratedV100(controller, controller.Name);
            dv.InitializeUI();

            return dv;
        }

        /// <summary>
        /// Creates the list entry with inlet, outlet and set-temperature slots showing the "-0℃"
        /// placeholder. UpdateUIForControllerItem later replaces the names and values.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            XControls.ControllerItem item = new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, "입구온도", "-0℃", "출구온도", "-0℃", Res2Str("set_temp"), "-0℃", string.Empty, string.Empty, 3, false, false, false);

            return item;
        }

        /// <summary>
        /// When there is no reply, the item is reset through its own InitDataForNoReply; the
        /// controller argument is not used.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a received packet. For each register,
        /// CalAddress.mGetConverterAddressPos gives its byte position, and packet[address + 1] is
        /// read as the low byte of the register. Value 0 of the management-type setting (0xf9)
        /// selects temperatures in ℃ and value 1 selects pressures in Bar.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] val = new byte[2];
            short sVal;
            int address = CalAddress.mGetConverterAddressPos(0xf9);
            // Any value other than 0 or 1 leaves the names and values as they were. The running,
            // warning and connected flags at the end are still updated.
            if (packet[address + 1] == 0) // 운전관리유형설정 (온도)
            {
                item.Value1Name = "입구온도";
                item.Value2Name = "출구온도";
                item.Value3Name = Res2Str("set_temp");

                address = CalAddress.mGetConverterAddressPos(0x140);  //펌프오토보호 : 1이면 펌프센서장착
                // The inlet temperature is shown only when register 0x140 is non-zero. Otherwise
                // the value is hidden and its old text is left in place.
                if (packet[address + 1] > 0)
                {
                    item.IsShowValue1 = true;
                    address = CalAddress.mGetConverterAddressPos(0xda);  // 입구온도
                    // The register is read as a signed 16-bit value, so readings below zero keep
                    // their sign.
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    // Raw values are tenths: for example 235 is shown as "23.5℃" and -52 as
                    // "-5.2℃".
                    item.Value1Current = string.Format("{0:F1}℃", sVal * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                address = CalAddress.mGetConverterAddressPos(0x141);  //풍속오토보호 : 1이면 풍속센서장착
                if (packet[address + 1] > 0)
                {
                    item.IsShowValue2 = true;
                    address = CalAddress.mGetConverterAddressPos(0xdb);  // 출구온도
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value2Current = string.Format("{0:F1}℃", sVal * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }

                // The setpoint shown depends on register 0x170: 0 shows register 0x171 and any
                // non-zero value shows 0x172.
                address = CalAddress.mGetConverterAddressPos(0x170);  //사용자설정운전모드 : 0이면 냉각  1이면 베이크
                if (packet[address + 1] == 0)
                {
                    address = CalAddress.mGetConverterAddressPos(0x171);  // 냉각 설정온도
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value3Current = string.Format("{0:F1}℃", sVal * 0.1);
                }
                else
                {
                    address = CalAddress.mGetConverterAddressPos(0x172);  // 베이크 설정온도
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value3Current = string.Format("{0:F1}℃", sVal * 0.1);
                }
            }
            else if (packet[address + 1] == 1) // 운전관리유형설정 (압력)
            {
                // In pressure mode the two value slots become LP1 and LP2 and the units change to
                // Bar.
                item.Value1Name = "LP1";
                item.Value2Name = "LP2";
                item.Value3Name = "설정압력";

                // LP1 is shown only when register 0x146 is non-zero. In the same way, LP2 depends
                // on 0x147.
                address = CalAddress.mGetConverterAddressPos(0x146);  //HP1오토보호 : 1이면 LP1센서장착
                if (packet[address + 1] > 0)
                {
                    item.IsShowValue1 = true;
                    address = CalAddress.mGetConverterAddressPos(0xe0);  // LP1
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value1Current = string.Format("{0:F1}Bar", sVal * 0.1);
                }
                else
                {
                    item.IsShowValue1 = false;
                }

                address = CalAddress.mGetConverterAddressPos(0x147);  //HP2오토보호 : 1이면 LP2센서장착
                if (packet[address + 1] > 0)
                {
                    item.IsShowValue2 = true;
                    address = CalAddress.mGetConverterAddressPos(0xe1);  // LP2
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value2Current = string.Format("{0:F1}Bar", sVal * 0.1);
                }
                else
                {
                    item.IsShowValue2 = false;
                }

                // The pressure setpoint also follows register 0x170: 0 shows register 0x173 and
                // any non-zero value shows 0x174.
                address = CalAddress.mGetConverterAddressPos(0x170);  //사용자설정운전모드 : 0이면 냉각  1이면 베이크
                if (packet[address + 1] == 0)
                {
                    address = CalAddress.mGetConverterAddressPos(0x173);
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value3Current = string.Format("{0:F1}Bar", sVal * 0.1);
                }
                else
                {
                    address = CalAddress.mGetConverterAddressPos(0x174);
                    sVal = CalAddress.mGetConverterByteToInt16(packet, address);

                    item.Value3Current = string.Format("{0:F1}Bar", sVal * 0.1);
                }
            }

            // These flags come from the controller's stored state rather than from this packet, so
            // they reflect whatever the run and warning checks last set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;

        }

        /// <summary>
        /// The floor-plan update is handed entirely to the floor-plan handler's single instance,
        /// along with the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_SCDDC470STEPLESS2STEPV100001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Starting or stopping is done through the shared manager's ChangeBit on register 0xf4. It
        /// passes the "run_handling" resource text, bit argument 1, the requested state bRun, and
        /// the texts "Run" and "Stop".
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xf4, 1, bRun, "Run", "Stop");
        }
        #endregion

        public void SetClock(Controller controller)
        {
        }
    }
}
