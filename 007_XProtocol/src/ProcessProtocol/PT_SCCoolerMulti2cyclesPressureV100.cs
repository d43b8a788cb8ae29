/*
 * Adapts one controller model to the host program by turning raw register data into run, warning
 * and measurement values. It builds two read requests per poll cycle, joins their replies into the
 * controller's buffer, and reads run and alarm words from that data. Six measurements, registers
 * 220 to 225, pass in the same order through trend sampling, trend summaries, the daily Excel
 * block, the printed page and the trend item lists. It also formats setting-change messages and
 * sends run/stop and clock commands. One shared instance serves every controller, and per-unit
 * state lives on the Controller. TrendDataLogging fills the accumulators that SummaryTrendData
 * reads and then clears.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The only fields this class declares are the two singleton ones. Everything that differs per
    /// unit is read from or written to the Controller passed into each call, so one instance can
    /// serve all controllers of this type.
    /// </summary>
    public class PT_SCCoolerMulti2cyclesPressureV100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region "Singleton pattern implementation"

        /// <summary>
        /// Holds the single instance once it exists. It is volatile so that a thread doing the
        /// unlocked null test sees the reference that another thread published inside the lock.
        /// </summary>
        private static volatile PT_SCCoolerMulti2cyclesPressureV100 _instance = null;

        /// <summary>
        /// Lock object used only while the instance is being created.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked creation. The outer null test skips the lock on every call after
        /// creation. The inner test, made under the lock, stops two threads that both saw null from
        /// each building an instance.
        /// </summary>
        public static PT_SCCoolerMulti2cyclesPressureV100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerMulti2cyclesPressureV100();
                }
            }
            return _instance;
        }

        #endregion "Singleton pattern implementation"

        /// <summary>
        /// Builds the message logged when the setting at `address` changes to `value`: the item
        /// name, the "changed" text, then either the number with its unit or a word chosen for a
        /// coded value. An address not listed, or a coded address given a value outside its codes,
        /// leaves the result as string.Empty rather than raising an error.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strRet = string.Empty;

            // Cases are grouped by formatting rule, not by numeric order. Each address may appear
            // in only one case, since C# rejects duplicate case labels.
            switch (address)
            {
                case 253: // SC 응축온도
                case 254: // SC 배기설정
                case 255: // SC 급기설정
                case 256: // SC INT1 전개 SH°C
                case 257: // SC INT1 전개폐로감지 SH범위
                case 258: // SC OFS1 전개 SH°C
                case 259: // SC 경유OS OFS 풀다운온도
                case 260: // SC 경유OS OFS 전개SH°C
                case 261: // SC 경유OS OFS 전개폐로감지SH범위 
                case 262: // SC S/V좌 온도차이 전개SH
                case 263: // SC S/V우 온도차이 전개SH
                case 277: // SC 제상 시작온도
                case 278: // SC 제상 종료온도
                case 279: // SC 집중 폐로 시간 운전시간
                case 300: // SC 펌프열림상태 절대압
                case 310: // SC 클로징시간
                case 311: // SC 오일리턴시간
                case 312: // SC 펌프2 클로징시간
                case 313:
                case 314:
                case 315: // intSH 자동 제어 관리 (NFC 부터 적용)
                case 316: // OFS_SH 자동 제어 관리 (NFC 부터 적용) (LFC 적용안함)
                case 317:
                case 352:
                case 353:
                case 354:
                case 355:
                case 356:
                    // Plain numeric settings print the value in default double formatting with the
                    // unit appended directly. For example, value 12.5 with unit "°C" ends the
                    // message with " : 12.5°C".
                    strRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 248: // SC EXV OFS설정 (지수)
                case 249: // SC INT2 EXV설정 (지수)
                case 250: // SC OFS2 EXV설정 (지수)
                case 251: // SC EXV sc Bypass (지수)
                case 252: // SC V3B 열림 개도 (지수) (운영참고)
                case 268: // SC 만액 감도/유면전개 스퀘어 (지수)
                case 270: // SC 인버터 주파수 (L)
                case 271: // SC 인버터 주파수 (M1)
                case 272: // SC 인버터 주파수 (M2)
                case 273:
                case 274: // SC 인버터 주파수 (H)
                case 275:
                case 282: // SC 추가주파수 온도레벨
                case 283: //SC 추가주파수 클리어 온도레벨 (온도가 상승해서...)
                case 284:
                case 285:
                case 286:
                case 287:
                case 288:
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
                case 344: // shifting interval
                case 350:
                case 351:
                    // In this group zero means switched off: 0 prints the "unused" text instead of
                    // "0" and the unit, and any other value prints as in the first group.
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        strRet = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
                case 264: // SC 유량제어레벨 자동/수동
                    // Two-way selector where 0 is automatic and 1 is manual. Any other value, such
                    // as 2, leaves the message empty.
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("auto")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("manual")}";
                    break;
                case 265: // SC 유량제어레벨 LV1/LV2
                    // This selector starts at 1: only 1 and 2 are valid codes, so 0 gives an empty
                    // message, unlike the selectors around it.
                    if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("step1")}";
                    else if (value == 2)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("step2_3")}";
                    break;
                case 266: // SC 용량제어 순차/integral
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("sequencial_switching")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("integral_shift")}";
                    break;
                case 267: // SC 용량제어 missbish/HS64/HS74
                    // Three codes. Codes 1 and 2 print fixed model labels instead of resource
                    // text.
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("miss_bish")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : HS64";
                    else if (value == 2)
                        strRet = $"{itemName} {Res2Str("changed")} : HS74";
                    break;
                case 269: // SC 용량제어 IV1-2/IV3-2
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("step1_2")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("step3_2")}";
                    break;
                case 276:
                    // Three codes: 0 is unused, 1 selects the hours text and 2 the temperature
                    // text. Any other value gives an empty message.
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("hours")}";
                    else if (value == 2)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("temper")}";
                    break;
                case 343:
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("yd_type")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("pw_type")}";
                    break;
                case 349:
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("jeong_123")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("yeok_321")}";
                    break;
                case 302:
                case 303:
                case 304:
                case 305:
                case 306:
                case 307:
                case 308:
                case 309:
                    // On/off flags: 0 is unused and 1 is used. Addresses 303 to 307 are the same
                    // ones TrendDataLogging checks before sampling a measurement.
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("used")}";
                    break;
                case 345:
                    if (value == 0)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else if (value == 1)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("used")}";
                    break;
                case 346:
                case 347:
                    // Here -11, not 0, marks "unused". A value of 0 therefore prints as an
                    // ordinary number, e.g. "0°C".
                    if (value == -11)
                        strRet = $"{itemName} {Res2Str("changed")} : {Res2Str("unused")}";
                    else
                        strRet = $"{itemName} {Res2Str("changed")} : {value}{itemUnit}";
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// Decodes the two alarm words into `items`, keyed 0 to 26 in bit order, and returns how
        /// many were added, or -1 when `items` is null. The dictionary is cleared first, so a
        /// repeat call neither throws on duplicate keys nor keeps alarms from an earlier call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // In register 245, bits 0 to 5 and 8 to 15 map to keys 0 to 13. Bits 6 and 7 (0x0040
            // and 0x0080) are not tested, which is why 0x0100 maps to key 6. Example: 0x0205 sets
            // bits 0, 2 and 9, giving keys 0, 2 and 7 and a return value of 3.
            ushort addr = CalAddress.mGetConverterAddrToUInt16(data, 245);

            if ((addr & 0x0001) > 0) items.Add(0, Res2Str("lp_sensor"));
            if ((addr & 0x0002) > 0) items.Add(1, Res2Str("hp_sensor"));

            if ((addr & 0x0004) > 0) items.Add(2, Res2Str("discharge1_sensor"));
            if ((addr & 0x0008) > 0) items.Add(3, Res2Str("discharge2_sensor"));
            if ((addr & 0x0010) > 0) items.Add(4, Res2Str("oil1_temp_sensor"));
            if ((addr & 0x0020) > 0) items.Add(5, Res2Str("oil2_temp_sensor"));
            if ((addr & 0x0100) > 0) items.Add(6, Res2Str("pump"));
            if ((addr & 0x0200) > 0) items.Add(7, "COMP1");
            if ((addr & 0x0400) > 0) items.Add(8, "LP1");
            if ((addr & 0x0800) > 0) items.Add(9, "HP1");
            if ((addr & 0x1000) > 0) items.Add(10, "INT1");
            if ((addr & 0x2000) > 0) items.Add(11, "OFS1");
            if ((addr & 0x4000) > 0) items.Add(12, "OLS1");
            if ((addr & 0x8000) > 0) items.Add(13, Res2Str("discharge1_hightemp"));

            // In register 246, bits 0 to 12 continue the keys at 14 to 26. Bits 13 to 15 are not
            // tested.
            addr = CalAddress.mGetConverterAddrToUInt16(data, 246);

            if ((addr & 0x0001) > 0) items.Add(14, Res2Str("lp1_unstable"));
            if ((addr & 0x0002) > 0) items.Add(15, "COMP2");
            if ((addr & 0x0004) > 0) items.Add(16, "LP2");
            if ((addr & 0x0008) > 0) items.Add(17, "HP2");
            if ((addr & 0x0010) > 0) items.Add(18, "INT2");
            if ((addr & 0x0020) > 0) items.Add(19, "OFS2");
            if ((addr & 0x0040) > 0) items.Add(20, "OLS2");
            if ((addr & 0x0080) > 0) items.Add(21, Res2Str("discharge2_hightemp"));
            if ((addr & 0x0100) > 0) items.Add(22, Res2Str("lp2_unstable"));
            if ((addr & 0x0200) > 0) items.Add(23, Res2Str("water_flow"));
            if ((addr & 0x0400) > 0) items.Add(24, Res2Str("rp"));
            if ((addr & 0x0800) > 0) items.Add(25, Res2Str("lp_lower_limit"));
            if ((addr & 0x1000) > 0) items.Add(26, Res2Str("hp_upper_limit"));

            // The count covers only the tested bits. A word whose only set bits are untested
            // returns 0 here, while CheckControllerIsWarning still reports a warning for it.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The running state is bit 0 of register 244. The other bits of that word play no part
            // in this result.
            ushort addr = CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((addr & 0x0001) > 0)//운전중
                return true;

            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            ushort addr = CalAddress.mGetConverterAddrToUInt16(data, 245);
            ushort addr2 = CalAddress.mGetConverterAddrToUInt16(data, 246);

            // Reports a warning when either alarm word is nonzero, including bits that
            // CheckWarningData does not name.
            if ((addr > 0) || (addr2 > 0))
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample of each enabled measurement to the controller's running
        /// max/min/sum/count slots, where slot n holds register 220+n. Register 220 is always
        /// sampled. Registers 221 to 225 are sampled only while their flag registers 303 to 307
        /// read above zero, so a disabled sensor keeps its count at 0. Raw values are tenths: a raw
        /// 123 is stored as 12.3.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double pressureLp, pressureHp;
            double temperDischarge1, temperDischarge2;
            double oilTemp1, oilTemp2;

            // Raw values are reached through CalAddress position lookups by register address. The
            // variable pos is reused for each lookup, so it must be reassigned before every read.
            int pos = CalAddress.mGetRecentDataAddressPos(220);
            pressureLp = controller.recent_data[pos] * 0.1;
            // low pressure
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample of an interval seeds max, min and sum, so values left in the
                // slot from an earlier interval are never compared against.
                controller.loggingDataForStatus[0].max = pressureLp;
                controller.loggingDataForStatus[0].min = pressureLp;
                controller.loggingDataForStatus[0].sum = pressureLp;
            }
            else
            {
                // Later samples widen max or min when they fall outside them and are added to sum.
                if (pressureLp > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = pressureLp;
                if (pressureLp < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = pressureLp;
                controller.loggingDataForStatus[0].sum += pressureLp;
            }
            // The count is incremented after the update, so the count == 0 test above picks out
            // only the first sample of an interval.
            ++controller.loggingDataForStatus[0].count;

            // high pressure
            pos = CalAddress.mGetRecentDataAddressPos(303);
            // The flag at 303 gates the high-pressure slot. When it reads 0 or less, slot 1 is
            // left untouched on this call. The position is then looked up again for the value at
            // 221, because pos still points at the flag.
            if (controller.recent_data[pos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(221);
                pressureHp = controller.recent_data[pos] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = pressureHp;
                    controller.loggingDataForStatus[1].min = pressureHp;
                    controller.loggingDataForStatus[1].sum = pressureHp;
                }
                else
                {
                    if (pressureHp > controller.loggingDataForStatus[1].max)
                        controller.loggingDataForStatus[1].max = pressureHp;
                    if (pressureHp < controller.loggingDataForStatus[1].min)
                        controller.loggingDataForStatus[1].min = pressureHp;
                    controller.loggingDataForStatus[1].sum += pressureHp;
                }
                ++controller.loggingDataForStatus[1].count;
            }

            // temperature discharge1
            pos = CalAddress.mGetRecentDataAddressPos(304);
            // Same pattern for slot 2: the flag at 304 gates the value at 222.
            if (controller.recent_data[pos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(222);
                temperDischarge1 = controller.recent_data[pos] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = temperDischarge1;
                    controller.loggingDataForStatus[2].min = temperDischarge1;
                    controller.loggingDataForStatus[2].sum = temperDischarge1;
                }
                else
                {
                    if (temperDischarge1 > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = temperDischarge1;
                    if (temperDischarge1 < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = temperDischarge1;
                    controller.loggingDataForStatus[2].sum += temperDischarge1;
                }
                ++controller.loggingDataForStatus[2].count;
            }

            // temperature discharge2
            pos = CalAddress.mGetRecentDataAddressPos(305);
            // Same pattern for slot 3: the flag at 305 gates the value at 223.
            if (controller.recent_data[pos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(223);
                temperDischarge2 = controller.recent_data[pos] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = temperDischarge2;
                    controller.loggingDataForStatus[3].min = temperDischarge2;
                    controller.loggingDataForStatus[3].sum = temperDischarge2;
                }
                else
                {
                    if (temperDischarge2 > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = temperDischarge2;
                    if (temperDischarge2 < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = temperDischarge2;
                    controller.loggingDataForStatus[3].sum += temperDischarge2;
                }
                ++controller.loggingDataForStatus[3].count;
            }

            // oil temperature 1
            pos = CalAddress.mGetRecentDataAddressPos(306);
            // Same pattern for slot 4: the flag at 306 gates the value at 224.
            if (controller.recent_data[pos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(224);
                oilTemp1 = controller.recent_data[pos] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = oilTemp1;
                    controller.loggingDataForStatus[4].min = oilTemp1;
                    controller.loggingDataForStatus[4].sum = oilTemp1;
                }
                else
                {
                    if (oilTemp1 > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = oilTemp1;
                    if (oilTemp1 < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = oilTemp1;
                    controller.loggingDataForStatus[4].sum += oilTemp1;
                }
                ++controller.loggingDataForStatus[4].count;
            }

            // oil temperature 2
            pos = CalAddress.mGetRecentDataAddressPos(307);
            // Same pattern for slot 5: the flag at 307 gates the value at 225.
            if (controller.recent_data[pos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(225);
                oilTemp2 = controller.recent_data[pos] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = oilTemp2;
                    controller.loggingDataForStatus[5].min = oilTemp2;
                    controller.loggingDataForStatus[5].sum = oilTemp2;
                }
                else
                {
                    if (oilTemp2 > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = oilTemp2;
                    if (oilTemp2 < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = oilTemp2;
                    controller.loggingDataForStatus[5].sum += oilTemp2;
                }
                ++controller.loggingDataForStatus[5].count;
            }
        }

        /// <summary>
        /// Turns the accumulated slots into a TrendLogItems record and starts a new interval. For
        /// each slot with samples, max and min are rounded to one decimal and the average is sum /
        /// count. For example, a sum of 36.9 over 3 samples gives 12.3. The item is filed under
        /// register 220 + slot. A slot with count 0 is skipped, so a disabled measurement produces
        /// no item and no division by zero.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;

            TrendLogItems trenditems = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // Rounding comes after the division, so the average is taken over the unrounded
                // samples.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                trenditems.AddTrendItem(220, max, avg, min, 0, false);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                trenditems.AddTrendItem(221, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                trenditems.AddTrendItem(222, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                trenditems.AddTrendItem(223, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                trenditems.AddTrendItem(224, max, avg, min, 0, false);
            }
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                trenditems.AddTrendItem(225, max, avg, min, 0, false);
            }
            // Clearing must come after all six slots have been read. The reset timestamp marks the
            // start of the next interval's sampling.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return trenditems;
        }

        #region "데이터 Excel 출력"
        /// <summary>
        /// Writes one controller's block on the daily sheet starting at column `datum`, then moves
        /// `datum` six columns right, one per measurement, so the caller's next controller lands
        /// beside it. Any exception, such as a log array shorter than the daily record count,
        /// returns false and leaves `datum` unchanged, because the increment comes after both
        /// writes.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller
                                   , Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The frame and the values use the same `datum`, so both land in the same six
                // columns.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                datum += 6;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the six measurements for trend export. 0x00DC to 0x00E1 are 220 to 225, the same
        /// registers and order used by logging, printing and the trend item lists.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelTrendGroup trendGroup = new ExcelTrendGroup(controller.Name, new ExcelTrenditems[]{
                new ExcelTrenditems(Res2Str("lp"), 0x00DC){horizontalWidth = 10.0}
                , new ExcelTrenditems(Res2Str("hp"), 0x00DD){horizontalWidth = 10.0}
                , new ExcelTrenditems(Res2Str("discharge1_temper"), 0x00DE){horizontalWidth = 10.0}
                , new ExcelTrenditems(Res2Str("discharge2_temper"), 0x00df){horizontalWidth = 10.0}
                , new ExcelTrenditems(Res2Str("oil1_temp"), 0x00e0){horizontalWidth = 10.0}
                , new ExcelTrenditems(Res2Str("oil2_temp"), 0x00e1){horizontalWidth = 10.0}});

            return trendGroup;
        }

        /// <summary>
        /// Draws the fixed frame of one block. EPPlus's GetAddress takes the row before the column,
        /// so `datum` and `maxrow` hold column numbers here. The block spans columns datum to
        /// datum+5: row 4 holds the merged controller name, rows 5 and 6 hold one merged header per
        /// measurement, and rows 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT receive the values.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws is null) return;

            int maxrow;

            string cellAddr = string.Empty;

            //1. controller name
            maxrow = datum + 5;
            // Merges row 4 across the block's six columns. With datum 3 this is C4:H4.
            cellAddr = ExcelCellBase.GetAddress(4, datum, 4, maxrow);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //2. Item Name
            maxrow = datum;
            // Each header merges rows 5 and 6 of a single column. The column order here (lp, hp,
            // discharge 1, discharge 2, oil 1, oil 2) must match the id order in
            // ExcelPrintDataForDaily.
            cellAddr = ExcelCellBase.GetAddress(5, datum, 6, datum);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("lp"));
            maxrow = maxrow + 1;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6, maxrow);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("hp"));
            maxrow = maxrow + 1;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6, maxrow);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge1_temper"));
            maxrow = maxrow + 1;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6, maxrow);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge2_temper"));
            maxrow = maxrow + 1;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6, maxrow);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil1_temp"));
            maxrow = maxrow + 1;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6, maxrow);
            ws.Cells[cellAddr].Merge = true;
            SetExcelText(ws, cellAddr, 10, "", false, ref excelFontColor, ref excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oil2_temp"));

            //controller 이름과 측정시각을 감싸는 테두리 만들기
            maxrow = datum + 5;
            // Draws the outline from row 4 down to the last data row, across all six columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, maxrow)
              , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
              , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, maxrow), ExcelBorderStyle.Thin);
            maxrow = datum + 5;
            // Gives row 5 a top and bottom edge across the block, separating the name row from the
            // headers.
            cellAddr = ExcelCellBase.GetAddress(5, datum, 5, maxrow);
            ws.Cells[cellAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            maxrow = datum;
            maxrow = maxrow + 5;
            // Gives row 6 a bottom edge across the block, separating the headers from the data
            // rows.
            cellAddr = ExcelCellBase.GetAddress(6, datum, 6, maxrow);
            ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            maxrow = datum;
            maxrow++;
            // Left and right edges on column datum+1, then on datum+3, and a left edge on datum+5
            // together draw all five inner column separators. Column datum+5 needs no right edge
            // because the outline supplies it.
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, maxrow);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            maxrow = maxrow + 2;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, maxrow);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;


            maxrow = maxrow + 2;
            cellAddr = ExcelCellBase.GetAddress(5, maxrow, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, maxrow);
            ws.Cells[cellAddr].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // 각 시간 항목 구분하는 줄 그리기
            maxrow = datum + 5;
            // Draws dotted lines under rows 7 to 5 + N, where N is
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The last data row, 6 + N, is left out because the
            // outline already draws its bottom edge.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cellAddr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, maxrow);
                ws.Cells[cellAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }


        }

        /// <summary>
        /// Fills the data cells. Measurement 220+k goes to column datum+k and record i to row 7+i.
        /// Each record whose bSet is true has its avg written; other cells stay blank.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws is null) return;
            if (logValues is null) return;

            int maxrow;

            string cellAddr = string.Empty;

            maxrow = datum;

            ushort[] ids = { 220, 221, 222, 223, 224, 225 };
            LogValue[] values;
            int i;

            // The column advances for every id, even when the log has no entry for it, so values
            // stay under their own header.
            foreach (ushort id in ids)
            {
                values = null;
                if (logValues.TryGetValue(id, out values) && !(values is null))
                {
                    // Assumes each array holds at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. A
                    // shorter array throws, and ExcelPrintData turns that into a false result.
                    for (i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i)
                    {
                        if (values[i].bSet)
                        {
                            cellAddr = ExcelCellBase.GetAddress(7 + i, maxrow);
                            SetExcelText(ws, cellAddr, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                        }
                    }
                }
                maxrow = maxrow + 1;
            }
        }
        #endregion "데이터 Excel 출력"


        #region "Trend Portion"
        /// <summary>
        /// Fills `items` with six display names and returns 6, or returns -1 for a null list.
        /// Position k here matches index k in GetTrendDataItemAddress.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add(Res2Str("lp"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("discharge1_temper"));
            items.Add(Res2Str("discharge2_temper"));
            items.Add(Res2Str("oil1_temp"));
            items.Add(Res2Str("oil2_temp"));

            return items.Count();
        }

        /// <summary>
        /// Maps trend index 0 to 5 onto registers 220 to 225. Any other index, including a negative
        /// one, gives 0xFFFF.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xFFFF;

            if (index == 0) address = 0x00DC; //저압
            else if (index == 1) address = 0x00DD; //고압
            else if (index == 2) address = 0x00DE; //토출온도1
            else if (index == 3) address = 0x00DF; //토출온도2
            else if (index == 4) address = 0x00E0; //유온1
            else if (index == 5) address = 0x00E1; //유온2

            return address;
        }
        #endregion

        #region "Polling Protocol Portion"

        /// <summary>
        /// Two polls make one cycle. This count matches the indexes GetPollingData accepts and the
        /// two replies CheckRecvData expects.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request in the Modbus RTU layout: slave id, function code 3, start
        /// register, register count, then CRC. Index 0 asks for 100 registers from 200 and index 1
        /// for 57 registers from 300. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 addr;
            byte[] lowbyte = null; //low byte
            if (index == 0)
            {
                byte[] cmd = new byte[8];
                cmd[0] = id;
                cmd[1] = 0x3;
                addr = 200;
                // On little-endian hosts BitConverter yields the least significant byte first, so
                // element 1 is written first and the address goes out big-endian. For example, 200
                // (0x00C8) becomes 0x00, 0xC8.
                lowbyte = BitConverter.GetBytes(addr);
                cmd[2] = lowbyte[1];
                cmd[3] = lowbyte[0];
                addr = 100;
                lowbyte = BitConverter.GetBytes(addr);
                cmd[4] = lowbyte[1];
                cmd[5] = lowbyte[0];
                // The CRC covers the first six bytes and is written high byte first, in the same
                // way as the address.
                addr = CRC.GetCRC16(cmd, 6);
                lowbyte = BitConverter.GetBytes(addr);
                cmd[6] = lowbyte[1];
                cmd[7] = lowbyte[0];
                return cmd;
            }
            else if (index == 1)
            {
                byte[] cmd = new byte[8];
                cmd[0] = id;
                cmd[1] = 0x3;
                // 300 (0x012C) goes out as 0x01, 0x2C, and the count 57 goes out as 0x00, 0x39.
                addr = 300;
                lowbyte = BitConverter.GetBytes(addr);
                cmd[2] = lowbyte[1];
                cmd[3] = lowbyte[0];
                addr = 57;
                lowbyte = BitConverter.GetBytes(addr);
                cmd[4] = lowbyte[1];
                cmd[5] = lowbyte[0];
                addr = CRC.GetCRC16(cmd, 6);
                lowbyte = BitConverter.GetBytes(addr);
                cmd[6] = lowbyte[1];
                cmd[7] = lowbyte[0];
                return cmd;
            }
            return null;
        }

        /// <summary>
        /// Assembles the two poll replies into the controller's buffer and returns true only when
        /// the second one is accepted, meaning a full data set is ready. A wrong length on either
        /// reply clears the buffer, so the next cycle starts over. Which reply is being checked is
        /// decided by DataBufferingCount, not by the packet contents.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0) //첫번째 Polling 응답 Data
            {
                // 205 bytes is 3 header bytes, 200 data bytes for the 100 registers and 2 CRC
                // bytes. The first length - 2 = 203 bytes are kept, header included.
                if (length == 205) //응답 데이터 정상적으로 수신한 경우
                    controller.BufferingData(packet, 0, length - 2);
                else //응답 실패인경우
                    controller.ClearDataBuffer();
            }
            else //두번째 Polling 응답 Data
            {
                // 119 bytes is 3 header bytes, 114 data bytes for the 57 registers and 2 CRC
                // bytes. Buffering starts at offset 3, so this reply's header is not copied.
                if (length == 119)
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
        #endregion "Polling Protocol Portion"

        #region "Print Portion"
        /// <summary>
        /// PrintLogData uses this as the width of the controller-name band.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;//mm
        }

        /// <summary>
        /// Draws one controller's column group: a name band 30 high at top 70, a label row at 100,
        /// a "measure" row at 120, then value columns from 140. The six measurements get 50-wide
        /// columns at leftOffset + 0, 50, …, 250, in the order 220 to 225. `leftOffset` is a value
        /// parameter, so the increments below do not move the caller's position.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues
                                 , int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset = topOffset + 30;
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2_temper"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil1_temp"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oil2_temp"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset = topOffset + 20;
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset = topOffset + 20;
            int topOffsetBase = topOffset;
            // The boolean argument differs by measurement: true for 220 and 221, false for 222 to
            // 225. Moving a column means moving its flag with it.
            PrintLogDataItem(g, 220, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 221, logValues, leftOffset, topOffset, true, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 222, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 224, logValues, leftOffset, topOffset, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion "Print Portion"

        #region "View Portion"
        /// <summary>
        /// Creates a new detail view on every call and initialises its UI before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView dv = new DV_SCCoolerMulti2cyclesPressureV100(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The initial list entry shows the low- and high-pressure labels with "-0bar"
            // placeholders until the first reply updates them.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("lp"), "-0bar", Res2Str("hp"), "-0bar", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Hands the no-reply reset to the item itself; the controller argument is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a raw reply. Values are read as signed 16-bit tenths, so
        /// raw 123 shows "12.3bar" and raw -5 shows "-0.5bar". The second value appears only when
        /// register 303 is above zero, the same gate TrendDataLogging uses for that measurement;
        /// otherwise the "unused" text is shown.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short valueShort;

            bool flagHPEnable = false;
            bool flagLP2Enable = false;

            flagHPEnable = CalAddress.mGetConverterAddrToUInt16(packet, 302) > 0;
            flagLP2Enable = CalAddress.mGetConverterAddrToUInt16(packet, 303) > 0;

            valueShort = CalAddress.mGetConverterAddrToInt16(packet, 220);
            item.Value1Current = string.Format("{0:F1}bar", valueShort * 0.1);
            if (flagLP2Enable)
            {
                valueShort = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value2Current = string.Format("{0:F1}bar", valueShort * 0.1);
            }
            else
                item.Value2Current = Res2Str("unused");

            // Running and warning states are copied from the controller, not decoded from this
            // packet. Receiving a packet at all marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to another protocol's panel updater singleton, together
            // with the same raw packet.
            FPP_SCDDC472SCREWMULTI2CYCLESV1000001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion "View Portion"

        #region "Column Portion"

        /// <summary>
        /// Register 0x00F4 is 244, the word whose bit 0x0001 CheckControllerIsRunning reads. The
        /// action label and the two state strings are passed along with bRun.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00F4, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Writes the host's current time as seven consecutive values starting at register 200:
        /// hour, minute, second, day, month, year minus 2000, and weekday 0 to 6. At 14:05:09 the
        /// first three are 14, 5 and 9. Nothing is sent when GetFC16Packet returns null.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            byte[] cmd = GetFC16Packet(controller.ID, 200
              , new int[] { now.Hour, now.Minute, now.Second,
        now.Day, now.Month, now.Year - 2000, DayOfWeekToInt(now.DayOfWeek) });

            if (cmd is null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, cmd, cmd.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, which equals the enum's own numeric values. The
        /// default branch only catches undefined enum values.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday:
                    return 0;
                case DayOfWeek.Monday:
                    return 1;
                case DayOfWeek.Tuesday:
                    return 2;
                case DayOfWeek.Wednesday:
                    return 3;
                case DayOfWeek.Thursday:
                    return 4;
                case DayOfWeek.Friday:
                    return 5;
                case DayOfWeek.Saturday:
                    return 6;
                default:
                    return 0;
            }
        }
        #endregion "Column Portion"
    }
}
