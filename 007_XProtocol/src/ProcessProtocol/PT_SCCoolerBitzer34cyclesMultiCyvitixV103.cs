/*
 * Adapts a controller that reports three units, with eight measured values each, to the
 * application's polling, alarm, trend, export and print interfaces. Three function 0x03 reads
 * cover registers 200 to 475. CheckRecvData accepts their replies in list order and returns true
 * only when the third reply arrives with the expected length. TrendDataLogging folds samples of
 * the 24 values into per-slot statistics on the controller, and SummaryTrendData rounds them and
 * then clears that buffer, so logging must come before summarising. Every list, export and print
 * layout below keeps slot k paired with address 239 + k.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Util;
using System.Windows.Controls;
using Common;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XControls;

using System.Drawing;
using XProtocol.DetailView;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Common.ExcelDraw;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Implements IProcessProtocolData on top of BaseProcessProtocolData. The members used here
    /// without a declaration, such as _polling, Res2Str, MakePollingData, SetExcelText,
    /// DrawTextWithRect and the fonts, come from that base class. The constructor is private, so
    /// Instance() is the only way to obtain an object.
    /// </summary>
    class PT_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Holds the one shared instance. volatile makes the write done inside the lock visible to
        /// threads that read the field in the unlocked first check of Instance().
        /// </summary>
        private static volatile PT_SCCoolerBitzer34cyclesMultiCyvitixV103 _instance = null;
        /// <summary>
        /// Lock object used only by Instance(), so that two threads racing on first access cannot
        /// both run the constructor.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the shared object and creates it lazily on the first call, using double-checked
        /// locking. Every later call returns the same object, so the polling table built by the
        /// constructor is shared by all callers.
        /// </summary>
        public static PT_SCCoolerBitzer34cyclesMultiCyvitixV103 Instance()
        {
            // Fast path: once the instance exists, no lock is taken at all.
            if (_instance == null)
            {
                // Only the threads that saw null reach this point, and they enter one at a time.
                lock (syncRoot)
                {
                    // Second check inside the lock: a thread that waited while another created the
                    // instance must not create a second one and overwrite the first.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer34cyclesMultiCyvitixV103();
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so Instance() is the only way to get an object; its only work is filling the
        /// polling table.
        /// </summary>
        private PT_SCCoolerBitzer34cyclesMultiCyvitixV103()
        {
            // Three read-holding-registers requests cover one contiguous block: 200 to 298, 299 to
            // 398 and 399 to 475. CheckRecvData derives the accepted reply length from each
            // Quantity, so changing a range here changes which replies it accepts. Entries are
            // taken by list position, so their order is the order in which the replies must be
            // buffered.
            _polling = new System.Collections.Generic.List<PollingItem>
            {
                new PollingItem { Index = 1, Function = 0x03, StartAddress = 200, Quantity = 99 },
                new PollingItem { Index = 2, Function = 0x03, StartAddress = 299, Quantity = 100 },
                new PollingItem { Index = 3, Function = 0x03, StartAddress = 399, Quantity = 77 },
            };
        }

        #region IProcessProtocolData method bodies

        /// <summary>
        /// 명령을 내리고 그 결과값을 문자열로 반환 (예: "[제어기명] Run : On", "[제어기명] 목표온도 : 15도" ...)
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty when the address matches no case, or when a coded setting receives a
            // value none of its branches lists; for example, address 328 with value 2 returns an
            // empty string, not a message.
            string strResultMessage = string.Empty;
            // Every produced message has the shape item name, the localized 'changed' text, a
            // colon and then a value. The case groups differ only in which raw values are turned
            // into words. For example, address 312 with value 15 and unit '%' yields '<name>
            // <changed> : 15%'.
            switch (address)
            {
                // Numeric settings where zero means the 'unused' word. Value 0 prints that word;
                // any other value prints the number directly followed by itemUnit, so 3.5 with
                // unit 'A' prints '3.5A'.
                case 312: case 313: case 314: case 315: case 316:
                case 329:
                case 336: case 338: case 339:
                case 351: case 352: case 353: case 354: case 355: case 356: case 357: case 358: case 359:
                case 360: case 361: case 362: case 363: case 364: case 365: case 366: case 367: case 368:
                case 370:
                case 463: case 465: case 466: case 470:
                    // The double comparison is exact, so only a value equal to 0 takes the word
                    // branch, while 0.01 prints as '0.01' plus the unit.
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResultMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Here the 'unused' marker is -45.1 instead of 0. Double equality is exact, so
                // only a value exactly equal to -45.1 shows the word, while -45.0 prints as '-45'
                // followed by the unit, and 0 prints as '0'.
                case 372: case 373:
                    if (value == -45.1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResultMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern, with -1.1 as the 'unused' marker; -1.0 formats as '-1' plus the
                // unit, and 0 is printed as a number here.
                case 462: case 468:
                    if (value == -1.1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResultMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain numeric settings with no word substitution at all: 0 prints as '0' plus
                // itemUnit, and negative values print with their sign.
                case 319: case 320: case 321: case 322: case 323: case 324: case 325: case 326:
                case 331: case 332:
                case 345: case 346: case 348: case 369: case 371:
                case 378: case 379: case 380: case 381: case 382: case 383: case 384:
                case 385: case 386: case 387: case 388: case 389: case 390: case 391: case 392:
                case 393: case 394: case 395: case 396: case 397: case 398: case 399: case 400:
                case 401:
                case 410: case 411: case 412: case 413:
                case 456: case 457: case 458: case 459:
                case 469:
                case 473: case 475:
                    strResultMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Only value 0 produces a message, with the 'pressure' resource text; any other
                // value leaves the result empty.
                case 327:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    break;
                // Two-state setting: 0 maps to the 'manual' text and 1 to 'auto'; any other value
                // returns an empty string.
                case 328:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // Two addresses share one 0/1 mapping, to the 'sequential_operation' and
                // 'integral_shift' resource texts; other values give no message.
                case 330: case 472:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequential_operation"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                // 0 selects the 'unit_cooler' text and 1 selects 'chiller'; any other value
                // returns empty.
                case 333:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    break;
                // Codes start at 1 here: 1 prints the literal HS65 and 2 prints HS74, while 0
                // produces no message.
                case 334:
                    if (value == 1)
                        strResultMessage = string.Format("{0} {1} : HS65", itemName, Res2Str("changed"));
                    else if (value == 2)
                        strResultMessage = string.Format("{0} {1} : HS74", itemName, Res2Str("changed"));
                    break;
                // 0 maps to the 'yd_type' text and 1 to 'pw_type'; anything else returns empty.
                case 335:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    break;
                // 0 and 1 select the two literal step labels written into the format strings; any
                // other value gives no message.
                case 337:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : 1단계", itemName, Res2Str("changed"), Res2Str("step1_2"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : 3단계", itemName, Res2Str("changed"), Res2Str("step3_2"));
                    break;
                // Three-way choice: 0 is 'unused', 1 is 'time' and 2 is 'temper'; 3 or above gives
                // an empty result.
                case 347:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
                // On/off settings shared by five addresses: 0 prints 'unused' and 1 prints 'used'.
                case 317: case 374: case 375: case 376:
                case 471:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Six addresses share one source selector: 0 prints the 'control_temper' text, and
                // 1 and 2 print the literals LP and HP.
                case 440: case 441: case 442: case 443: case 444: case 445:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    else if (value == 2)
                        strResultMessage = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    break;
                // 0 prints the literal OFS and 1 prints MPV; any other value returns empty.
                case 464:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : OFS", itemName, Res2Str("changed"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : MPV", itemName, Res2Str("changed"));
                    break;
                // Two negative codes map to fixed percentages and are checked before the zero
                // test. -2 prints 100%, -1 prints 75%, 0 prints 'unused', and any other value,
                // such as 50, prints '50' plus itemUnit.
                case 318:
                    if (value == -2)
                        strResultMessage = string.Format("{0} {1} : 100%", itemName, Res2Str("changed"));
                    else if (value == -1)
                        strResultMessage = string.Format("{0} {1} : 75%", itemName, Res2Str("changed"));
                    else if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResultMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Unlike the other coded cases, an unlisted value still produces text here, ending
                // in the literal 'unknown'; for example, value 3 does this.
                case 467:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure"));
                    else if (value == 2)
                        strResultMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_press"));
                    else
                        strResultMessage = string.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                // 0 and 1 select two literal labels written into the format strings; other values
                // give an empty string.
                case 474:
                    if (value == 0)
                        strResultMessage = string.Format("{0} {1} : 기본", itemName, Res2Str("changed"));
                    else if (value == 1)
                        strResultMessage = string.Format("{0} {1} : 엔지니어", itemName, Res2Str("changed"));
                    break;
                // Addresses not listed above leave strResultMessage as the empty string it was
                // initialised with.
                default:
                    break;
            }

            // The caller receives either a complete message or an empty string, never null.
            return strResultMessage;
        }

        /// <summary>
        /// (데이터 수신 후) 제어기의 상태 및 사용자 제어를 위한 해당 속성을 갱신 시키는 함수 
        /// (예: warning 처리, 컴프레서 가동 여부 판단 등, 우선순위가 높은 아이템은 index 가 작은 순서로 표시할 것)
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // last_data 에 제어기값이 채워진 다음 호출됨
            // 확인할 데이터가 있기 때문에 clear함
            if (items == null)
                return -1;

            // Clearing first is what lets unit 1 use Dictionary.Add, which throws
            // ArgumentException on an existing key; each unit-1 key appears once, so Add cannot
            // collide after the clear. The highest offset read is 218, so data needs at least 219
            // bytes: a shorter array throws IndexOutOfRangeException and a null array throws
            // NullReferenceException.
            items.Clear();
            // Offsets 207 to 218 are read as byte pairs per unit: 207 to 210 for unit 1, 211 to
            // 214 for unit 2 and 215 to 218 for unit 3. Within each pair the higher offset
            // supplies the lower keys, so offset 208 gives keys 0 to 7 and offset 207 gives keys 8
            // to 15.
            int address = 208;
            // Each test masks one bit and checks for a nonzero result. With data[208] = 0x05, bits
            // 0x01 and 0x04 are set, so keys 0 and 2 are added and the other six bits of this byte
            // add nothing.
            if ((data[address] & 0x01) > 0)
                items.Add(0, "1호기-송풍/펌프점검");
            if ((data[address] & 0x02) > 0)
                items.Add(1, "1호기-콤프점검");
            if ((data[address] & 0x04) > 0)
                items.Add(2, "1호기-저압입력점검");
            if ((data[address] & 0x08) > 0)
                items.Add(3, "1호기-고압입력점검");
            if ((data[address] & 0x10) > 0)
                items.Add(4, "1호기-INT점검");
            if ((data[address] & 0x20) > 0)
                items.Add(5, "1호기-오일흐름/MPV점검");
            if ((data[address] & 0x40) > 0)
                items.Add(6, "1호기-오일레벨점검");
            if ((data[address] & 0x80) > 0)
                items.Add(7, "1호기-오일차압점검");
            // Offset 207 feeds keys 8 to 15 in bit order 0x01 to 0x80, the same order as the byte
            // above.
            address = 207;
            if ((data[address] & 0x01) > 0)
                items.Add(8, "1호기-역상점검");
            if ((data[address] & 0x02) > 0)
                items.Add(9, "1호기-C.F1점검");
            if ((data[address] & 0x04) > 0)
                items.Add(10, "1호기-C.F2점검");
            if ((data[address] & 0x08) > 0)
                items.Add(11, "1호기-C.F3점검");
            if ((data[address] & 0x10) > 0)
                items.Add(12, "1호기-C.F4점검");
            if ((data[address] & 0x20) > 0)
                items.Add(13, "1호기-저압불안정점검");
            if ((data[address] & 0x40) > 0)
                items.Add(14, "1호기-고압점검");
            if ((data[address] & 0x80) > 0)
                items.Add(15, "1호기-차압점검");
            // Offset 210 starts the next key group at 16 and continues in ascending bit order; its
            // last bit, 0x80, maps to key 24.
            address = 210;
            if ((data[address] & 0x01) > 0)
                items.Add(16, "1호기-저압센서점검");
            if ((data[address] & 0x02) > 0)
                items.Add(17, "1호기-고압센서점검");
            if ((data[address] & 0x04) > 0)
                items.Add(18, "1호기-유압센서점검");
            if ((data[address] & 0x08) > 0)
                items.Add(20, "1호기-토출센서점검");
            if ((data[address] & 0x10) > 0)
                items.Add(21, "1호기-제어센서점검");
            if ((data[address] & 0x20) > 0)
                items.Add(22, "1호기-오일센서점검");
            if ((data[address] & 0x40) > 0)
                items.Add(23, "1호기-흡입센서점검");
            if ((data[address] & 0x80) > 0)
                items.Add(24, "1호기-전류센서점검");
            // Offset 209 supplies keys 25 to 32, the last group for unit 1; with data[209] = 0x80,
            // only key 32 is added.
            address = 209;
            if ((data[address] & 0x01) > 0)
                items.Add(25, "1호기-토출고온점검");
            if ((data[address] & 0x02) > 0)
                items.Add(26, "1호기-오일팬점검");
            if ((data[address] & 0x04) > 0)
                items.Add(27, "1호기-저온점검");
            if ((data[address] & 0x08) > 0)
                items.Add(28, "1호기-고온점검");
            if ((data[address] & 0x10) > 0)
                items.Add(29, "1호기-저압점검");
            if ((data[address] & 0x20) > 0)
                items.Add(30, "1호기-슬레이브통신에러");
            if ((data[address] & 0x40) > 0)
                items.Add(31, "1호기-과냉점검");
            if ((data[address] & 0x80) > 0)
                items.Add(32, "1호기-오일고온점검");
            address = 212;
            // Units 2 and 3 reuse the same keys as unit 1. When the same warning is active on more
            // than one unit, for example bit 0x02 at offsets 208 and 212 together, AddWarning joins
            // the texts under that key.
            if ((data[address] & 0x02) > 0)
                AddWarning(items, 1, "2호기-콤프점검");
            // Unit 2 reuses unit 1's key for each bit of its byte, so the same fault on two units
            // shows under one key with combined text instead of as two entries.
            if ((data[address] & 0x04) > 0)
                AddWarning(items, 2, "2호기-저압입력점검");
            if ((data[address] & 0x08) > 0)
                AddWarning(items, 3, "2호기-고압입력점검");
            if ((data[address] & 0x10) > 0)
                AddWarning(items, 4, "2호기-INT점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 5, "2호기-오일흐름/MPV점검");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 6, "2호기-오일레벨점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 7, "2호기-오일차압점검");
            // For unit 2, offset 211 is tested for bits 0x01, 0x20, 0x40 and 0x80, which map to
            // the same keys 8, 13, 14 and 15 that unit 1 uses for those bits.
            address = 211;
            if ((data[address] & 0x01) > 0)
                AddWarning(items, 8, "2호기-역상점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 13, "2호기-저압불안정점검");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 14, "2호기-고압점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 15, "2호기-차압점검");
            // Offset 214 follows unit 1's offset 210 bit for bit, from bit 0x01 to key 16 up to
            // bit 0x80 to key 24.
            address = 214;
            if ((data[address] & 0x01) > 0)
                AddWarning(items, 16, "2호기-저압센서점검");
            if ((data[address] & 0x02) > 0)
                AddWarning(items, 17, "2호기-고압센서점검");
            if ((data[address] & 0x04) > 0)
                AddWarning(items, 18, "2호기-유압센서점검");
            if ((data[address] & 0x08) > 0)
                AddWarning(items, 20, "2호기-토출센서점검");
            if ((data[address] & 0x10) > 0)
                AddWarning(items, 21, "2호기-제어센서점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 22, "2호기-오일센서점검");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 23, "2호기-흡입센서점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 24, "2호기-전류센서점검");
            // Offset 213 follows unit 1's offset 209, feeding keys 25 to 32.
            address = 213;
            if ((data[address] & 0x01) > 0)
                AddWarning(items, 25, "2호기-토출고온점검");
            if ((data[address] & 0x02) > 0)
                AddWarning(items, 26, "2호기-오일팬점검");
            if ((data[address] & 0x04) > 0)
                AddWarning(items, 27, "2호기-저온점검");
            if ((data[address] & 0x08) > 0)
                AddWarning(items, 28, "2호기-고온점검");
            if ((data[address] & 0x10) > 0)
                AddWarning(items, 29, "2호기-저압점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 30, "2호기-슬레이브통신에러");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 31, "2호기-과냉점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 32, "2호기-오일고온점검");
            // Unit 3 repeats the unit 2 layout four bytes further on: 216 matches 212, 215 matches
            // 211, 218 matches 214 and 217 matches 213.
            address = 216;
            if ((data[address] & 0x02) > 0)
                AddWarning(items, 1, "3호기-콤프점검");
            if ((data[address] & 0x04) > 0)
                AddWarning(items, 2, "3호기-저압입력점검");
            if ((data[address] & 0x08) > 0)
                AddWarning(items, 3, "3호기-고압입력점검");
            if ((data[address] & 0x10) > 0)
                AddWarning(items, 4, "3호기-INT점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 5, "3호기-오일흐름/MPV점검");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 6, "3호기-오일레벨점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 7, "3호기-오일차압점검");
            address = 215;
            if ((data[address] & 0x01) > 0)
                AddWarning(items, 8, "3호기-역상점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 13, "3호기-저압불안정점검");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 14, "3호기-고압점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 15, "3호기-차압점검");
            address = 218;
            if ((data[address] & 0x01) > 0)
                AddWarning(items, 16, "3호기-저압센서점검");
            if ((data[address] & 0x02) > 0)
                AddWarning(items, 17, "3호기-고압센서점검");
            if ((data[address] & 0x04) > 0)
                AddWarning(items, 18, "3호기-유압센서점검");
            if ((data[address] & 0x08) > 0)
                AddWarning(items, 20, "3호기-토출센서점검");
            if ((data[address] & 0x10) > 0)
                AddWarning(items, 21, "3호기-제어센서점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 22, "3호기-오일센서점검");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 23, "3호기-흡입센서점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 24, "3호기-전류센서점검");
            address = 217;
            // As with unit 2, these keys may already hold a unit 1 or unit 2 entry, so AddWarning
            // is used and not Dictionary.Add.
            if ((data[address] & 0x01) > 0)
                AddWarning(items, 25, "3호기-토출고온점검");
            if ((data[address] & 0x02) > 0)
                AddWarning(items, 26, "3호기-오일팬점검");
            if ((data[address] & 0x04) > 0)
                AddWarning(items, 27, "3호기-저온점검");
            if ((data[address] & 0x08) > 0)
                AddWarning(items, 28, "3호기-고온점검");
            if ((data[address] & 0x10) > 0)
                AddWarning(items, 29, "3호기-저압점검");
            if ((data[address] & 0x20) > 0)
                AddWarning(items, 30, "3호기-슬레이브통신에러");
            if ((data[address] & 0x40) > 0)
                AddWarning(items, 31, "3호기-과냉점검");
            if ((data[address] & 0x80) > 0)
                AddWarning(items, 32, "3호기-오일고온점검");

            // Returns the number of distinct keys, not the number of set bits. If bit 0x02 is set
            // at both 208 and 216, only key 1 exists and that pair counts once.
            return items.Count();
        }

        /// <summary>
        /// 현재 제어기가 가동중인지 판단한다. (UpdateFloorPlanPanel/UpdateUIForControllerItem 보다 앞서 호출됨)
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // mGetConverterAddressPos turns register 310 into a byte position in data. The test
            // reads the byte right after that position and looks only at bit 0x01. RunControl
            // passes the same register number, 310, to ChangeBit.
            int index = Util.CalAddress.mGetConverterAddressPos(310);
            if ((data[index + 1] & 0x01) > 0)
                return true;

            // A clear bit 0x01 in that byte means stopped, whatever the other seven bits hold.
            return false;
        }

        /// <summary>
        /// 현재 제어기에 경고가 있는 지 판단한다. (UpdateFloorPlanPanel/UpdateUIForControllerItem 보다 앞서 호출됨)
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte across six consecutive registers starting at 302 (twelve bytes)
            // marks the controller as warning, whatever the individual bits mean.
            int index = Util.CalAddress.mGetConverterAddressPos(302);
            // The twelve bytes from index to index + 11 are each compared with zero. A single 0x40
            // in the ninth byte is enough to return true, while twelve zero bytes return false.
            // CheckWarningData reads twelve bytes too, but at fixed offsets 207 to 218 and not
            // through mGetConverterAddressPos.
            if (data[index] > 0 || data[index + 1] > 0 ||  data[index + 2] > 0 ||
                data[index + 3] > 0 || data[index + 4] > 0 || data[index + 5] > 0 ||
                data[index + 6] > 0 || data[index + 7] > 0 || data[index + 8] > 0 ||
                data[index + 9] > 0 || data[index + 10] > 0 || data[index + 11] > 0)
                return true;

            // Reached only when all twelve bytes are zero.
            return false;
        }

        /// <summary>
        /// 트랜드에 로깅하도록 제어기로부터 주기적으로 읽어온 값들을 저장한다.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Holds the scaled sample for the slot being updated; every source value is multiplied
            // by 0.1 before use.
            double value;
            // index is the slot in controller.loggingDataForStatus and advances by one per value.
            // Slots 0 to 23 therefore line up with recent_data 39 to 62 and with trend addresses
            // 239 to 262 in SummaryTrendData. The array must have at least 24 slots, because slot
            // 23 is written last.
            int index = 0;

            //[189,239]    1:1호기_저압                                  
            value = controller.recent_data[39] * 0.1;
            // A zero count marks an empty slot: the first value seeds max, min and sum, so
            // leftover numbers are never compared against. For example, raw 253 scales to 25.3 and
            // becomes max, min and sum, and the count then becomes 1.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                // Later samples widen the range and add to the sum. After 25.3, a raw 248 gives
                // 24.8, so min drops to 24.8, max stays 25.3 and the sum becomes 50.1.
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            // The count is incremented on both paths; SummaryTrendData divides the sum by it to
            // get the average.
            controller.loggingDataForStatus[index].count++;
            // Moves to slot 1, which the next block fills from recent_data[40].
            index++;
            //[190,240]    1:1호기_고압                                  
            value = controller.recent_data[40] * 0.1;
            // Slot 1 follows the same seed-or-accumulate rule as slot 0, independently; one slot's
            // count never affects another's.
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
            index++;
            //[191,241]    1:1호기_유압                                  
            value = controller.recent_data[41] * 0.1;
            // Slot 2 reads recent_data[41]; the source index is always the slot number plus 39.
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
            index++;
            //[192,242]    1:1호기_토출                                  
            value = controller.recent_data[42] * 0.1;
            // If the raw element is negative, for example -35, the value is -3.5 and can become
            // the new min in the same way as any other value.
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
            index++;
            //[193,243]    1:1호기_제어                                  
            value = controller.recent_data[43] * 0.1;
            // Slot 4, recent_data[43], is later reported under address 243.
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
                // The max and min tests are independent: a value equal to the current max or min
                // changes neither, and only adds to the sum and count.
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;
            //[194,244]    1:1호기_오일                                  
            value = controller.recent_data[44] * 0.1;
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
            index++;
            //[195,245]    1:1호기_흡입                                  
            value = controller.recent_data[45] * 0.1;
            // Slot 6, recent_data[45]; seeding on a zero count also covers a slot whose earlier
            // values were summarised and cleared, provided the clear leaves its count at zero.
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
            index++;
            //[196,246]    1:1호기_전류                                  
            value = controller.recent_data[46] * 0.1;
            // Slot 7 is the last of unit 1; recent_data[46] maps to address 246.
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
            index++;
            //[197,247]    2:2호기_저압                                  
            value = controller.recent_data[47] * 0.1;
            // Slot 8 starts the second unit; the recent_data index and the slot still differ by
            // exactly 39 (47 - 8).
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
            index++;
            //[198,248]    2:2호기_고압                                  
            value = controller.recent_data[48] * 0.1;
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
            index++;
            //[199,249]    2:2호기_유압                                  
            value = controller.recent_data[49] * 0.1;
            // Slot 10 from recent_data[49]; its average later appears under address 249.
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
            index++;
            //[200,250]    2:2호기_토출                                  
            value = controller.recent_data[50] * 0.1;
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
            index++;
            //[201,251]    2:2호기_제어                                  
            value = controller.recent_data[51] * 0.1;
            // Slot 12, recent_data[51]: same scaling by 0.1, so raw 0 logs as 0.0 and still counts
            // as a sample.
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
            index++;
            //[202,252]    2:2호기_오일                                  
            value = controller.recent_data[52] * 0.1;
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
            index++;
            //[203,253]    2:2호기_흡입                                  
            value = controller.recent_data[53] * 0.1;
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
            // The sum grows with every sample. For example, 600 samples summing to 15180 give an
            // average of 25.3 once SummaryTrendData divides.
            controller.loggingDataForStatus[index].count++;
            index++;
            //[204,254]    2:2호기_전류                                  
            value = controller.recent_data[54] * 0.1;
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
            index++;
            //[205,255]    3:3호기_저압                                  
            value = controller.recent_data[55] * 0.1;
            // Slot 16 starts the third unit at recent_data[55].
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
            index++;
            //[206,256]    3:3호기_고압                                  
            value = controller.recent_data[56] * 0.1;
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
            index++;
            //[207,257]    3:3호기_유압                                  
            value = controller.recent_data[57] * 0.1;
            // Slot 18 from recent_data[57], reported under address 257.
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
            index++;
            //[208,258]    3:3호기_토출                                  
            value = controller.recent_data[58] * 0.1;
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
            index++;
            //[209,259]    3:3호기_제어                                  
            value = controller.recent_data[59] * 0.1;
            // Slot 20, recent_data[59]; its scaled value goes into the same four fields as every
            // other slot.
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
            index++;
            //[210,260]    3:3호기_오일                                  
            value = controller.recent_data[60] * 0.1;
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
            index++;
            //[211,261]    3:3호기_흡입                                  
            value = controller.recent_data[61] * 0.1;
            // Slot 22 from recent_data[61].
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
            index++;
            //[212,262]    3:3호기_전류                                  
            value = controller.recent_data[62] * 0.1;
            // Slot 23 is the last one and reads recent_data[62].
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
            // No index++ follows, since nothing reads index after the final slot.
            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// 로깅된 트랜드 정보를 평균내어 요약 정보로 반환한다.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused for every slot. A slot with no samples adds nothing, so its address is
            // missing from the result and is not written as zeros.
            double max = 0, min = 0, avg = 0;
            // A new TrendLogItems is built on each call for this controller and filled in slot
            // order.
            TrendLogItems logItems = new TrendLogItems(controller);
            int index = 0;

            //[189,239]    1:1호기_저압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                // Values are rounded to one decimal place after they are read; the stored max and
                // min are left untouched.
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                // The cast keeps the division in floating point whatever the type of the sum. For
                // example, a sum of 75.9 over a count of 3 gives 25.3, which rounding leaves as
                // 25.3.
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 0 is stored under address 239; the fifth argument is 0 for all 24 items in
                // this method.
                logItems.AddTrendItem((ushort)239, max, avg, min, 0);
            }
            // index advances even when the slot was empty, which keeps slot k paired with address
            // 239 + k.
            index++;
            //[190,240]    1:1호기_고압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)240, max, avg, min, 0);
            }
            index++;
            //[191,241]    1:1호기_유압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)241, max, avg, min, 0);
            }
            index++;
            //[192,242]    1:1호기_토출                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)242, max, avg, min, 0);
            }
            index++;
            //[193,243]    1:1호기_제어                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 4 maps to 243; a slot logged only once reports the same number as max,
                // average and min.
                logItems.AddTrendItem((ushort)243, max, avg, min, 0);
            }
            index++;
            //[194,244]    1:1호기_오일                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)244, max, avg, min, 0);
            }
            index++;
            //[195,245]    1:1호기_흡입                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)245, max, avg, min, 0);
            }
            index++;
            //[196,246]    1:1호기_전류                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)246, max, avg, min, 0);
            }
            index++;
            //[197,247]    2:2호기_저압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 8 maps to 247, the first address of the second unit.
                logItems.AddTrendItem((ushort)247, max, avg, min, 0);
            }
            index++;
            //[198,248]    2:2호기_고압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)248, max, avg, min, 0);
            }
            index++;
            //[199,249]    2:2호기_유압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)249, max, avg, min, 0);
            }
            index++;
            //[200,250]    2:2호기_토출                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)250, max, avg, min, 0);
            }
            index++;
            //[201,251]    2:2호기_제어                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 12 maps to 251.
                logItems.AddTrendItem((ushort)251, max, avg, min, 0);
            }
            index++;
            //[202,252]    2:2호기_오일                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)252, max, avg, min, 0);
            }
            index++;
            //[203,253]    2:2호기_흡입                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)253, max, avg, min, 0);
            }
            index++;
            //[204,254]    2:2호기_전류                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)254, max, avg, min, 0);
            }
            index++;
            //[205,255]    3:3호기_저압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 16 maps to 255, the first address of the third unit.
                logItems.AddTrendItem((ushort)255, max, avg, min, 0);
            }
            index++;
            //[206,256]    3:3호기_고압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)256, max, avg, min, 0);
            }
            index++;
            //[207,257]    3:3호기_유압                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)257, max, avg, min, 0);
            }
            index++;
            //[208,258]    3:3호기_토출                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)258, max, avg, min, 0);
            }
            index++;
            //[209,259]    3:3호기_제어                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 20 maps to 259.
                logItems.AddTrendItem((ushort)259, max, avg, min, 0);
            }
            index++;
            //[210,260]    3:3호기_오일                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)260, max, avg, min, 0);
            }
            index++;
            //[211,261]    3:3호기_흡입                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                logItems.AddTrendItem((ushort)261, max, avg, min, 0);
            }
            index++;
            //[212,262]    3:3호기_전류                                  
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Slot 23 maps to 262, the last of the 24 addresses.
                logItems.AddTrendItem((ushort)262, max, avg, min, 0);
            }
            index++;

            // Clearing comes only after every slot has been copied into logItems; moving it
            // earlier would summarise an emptied buffer.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period with the local clock time.
            controller.first_data_logging_time = DateTime.Now;

            // The returned items hold only slots that had at least one sample.
            return logItems;
        }

        /// <summary>
        /// 엑셀 한 sheet에 출력할 로깅 데이터를 출력함. (한 Sheet: 하나의 제어기 제어항목의 지정 날짜 목록 10여개 씩)
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the header layout and then the values for one controller block that starts at
            // column datum. Any exception from either step is caught and reported as false.
            try
            {
                // The layout is drawn before the values for the same block; both use the same
                // datum.
                ExcelBaseLayout_Daily(worksheet, datum, controller.Name);
                ExcelPrintData_Daily(worksheet, datum, log);

                // Advances the caller's base position for the next controller block by 24.
                datum += 24;
            }
            catch
            {
                // On failure datum is left unchanged, because the += 24 comes after both calls.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 엑셀 파일로 표현할 때의 그룹 아이템들의 이름 및 포함되는 분석 대상 아이템들을 반환한다. 
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // The 24 entries pair a label with an address in the same order as SummaryTrendData
            // and GetTrendDataItems, 239 through 262, eight per unit.
            ExcelTrendGroup groups = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems("1호기-저압", (ushort)239), new ExcelTrenditems("1호기-고압", (ushort)240), new ExcelTrenditems("1호기-유압", (ushort)241), new ExcelTrenditems("1호기-토출", (ushort)242),
                new ExcelTrenditems("1호기-제어", (ushort)243), new ExcelTrenditems("1호기-오일", (ushort)244), new ExcelTrenditems("1호기-흡입", (ushort)245), new ExcelTrenditems("1호기-전류", (ushort)246),
                new ExcelTrenditems("2호기-저압", (ushort)247), new ExcelTrenditems("2호기-고압", (ushort)248), new ExcelTrenditems("2호기-유압", (ushort)249), new ExcelTrenditems("2호기-토출", (ushort)250),
                new ExcelTrenditems("2호기-제어", (ushort)251), new ExcelTrenditems("2호기-오일", (ushort)252), new ExcelTrenditems("2호기-흡입", (ushort)253), new ExcelTrenditems("2호기-전류", (ushort)254),
                new ExcelTrenditems("3호기-저압", (ushort)255), new ExcelTrenditems("3호기-고압", (ushort)256), new ExcelTrenditems("3호기-유압", (ushort)257), new ExcelTrenditems("3호기-토출", (ushort)258),
                new ExcelTrenditems("3호기-제어", (ushort)259), new ExcelTrenditems("3호기-오일", (ushort)260), new ExcelTrenditems("3호기-흡입", (ushort)261), new ExcelTrenditems("3호기-전류", (ushort)262)
                );
            return groups;
        }

        /// <summary>
        /// 1440개의 데이터를 엑셀에 출력할 때, 오늘 데이터의 기본 형식을 출력함.
        /// </summary>
        private void ExcelBaseLayout_Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // With a null sheet nothing is drawn and no exception is raised.
            if (ws == null) return;

            string address = string.Empty;
            // ExcelCellBase.GetAddress takes (fromRow, fromColumn, toRow, toColumn), so although
            // this variable is named row it carries a column number. datum is the block's first
            // column, and the block spans datum to datum + 23, one column per trend item.
            int row = 0;

            //첫번째 행은 제어기 이름으로 채움
            row = datum + 23;
            // Row 4, columns datum to datum + 23, merged into one cell holding the controller
            // name; with datum 8 this is H4:AE4.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            // The header cells in rows 4 and 5 pass true where the row 6 label cells pass false;
            // all of them use size 10 with centred alignment.
            SetExcelText(ws, address, (float)10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            //두번째 행은 호기 구분
            row = datum + 7;
            // Row 5 splits the same 24 columns into three merged unit headers of eight. This one
            // covers datum to datum + 7, and row++ leaves row at datum + 8.
            address = ExcelCellBase.GetAddress(5, datum, 5, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "1호기");

            // row becomes datum + 15, so the second header spans datum + 8 to datum + 15, which is
            // P5:W5 for datum 8.
            row = row + 7;
            address = ExcelCellBase.GetAddress(5, datum + 8, 5, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "2호기");

            // The third header spans datum + 16 to datum + 23, X5:AE5 for datum 8.
            row = row + 7;
            address = ExcelCellBase.GetAddress(5, datum + 16, 5, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", true, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "3호기");

            //세번째 행은 단위 구분, 열에 따라서 계산하여 적절한 값으로 채움
            row = datum;
            // Row 6 gets one single-cell label per column. GetAddress(6, row, 6, row++) passes the
            // pre-increment value in both places, so each merge covers one cell and row then moves
            // one column right.
            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            // The fill colours excelCellColor3, 4 and 7 to 12 repeat in the same order for each
            // unit, so a given measurement has the same colour in all three groups.
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제어");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

            // The second unit's labels start at column datum + 8, under its merged header.
            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제어");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

            // The third unit's labels start at datum + 16.
            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "저압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "고압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor7, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "유압");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor8, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor9, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "제어");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor10, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "오일");

            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor11, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "흡입");

            // The last label lands on datum + 23; row is then datum + 24 but is reassigned before
            // it is read again.
            address = ExcelCellBase.GetAddress(6, row, 6, row++);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, (float)10, "", false, ref BaseProcessProtocolData.excelFontColor, ref BaseProcessProtocolData.excelCellColor12, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "전류");

            row = datum + 23;
            // The corners passed here run from rows 4 and 5 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT at columns datum and datum + 23; SetBorderAround
            // decides how they are joined.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(5, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            row = datum + 23;
            // The second call starts its corners at row 6, the label row, with the same columns
            // and bottom row.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(6, datum),
                ExcelCellBase.GetAddress(6, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            //제어기이름 아래 구분선 추가
            row = datum + 23;
            // Row 7 across the whole block gets thin top and bottom borders, separating it from
            // the label rows above and the dotted rows from 8 down.
            address = ExcelCellBase.GetAddress(7, datum, 7, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //제어기 단위(1호기/호기) 사이 구분선 추가
            row = datum;
            // row becomes datum + 8, so this bottom border on row 7 covers columns datum to datum
            // + 8.
            row += 8;
            address = ExcelCellBase.GetAddress(7, datum, 7, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Each call from here gives one column a thin right border, from row 5 down to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT. The sequence steps row, a column number, from datum
            // to datum + 22.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row++;

            // The last column, datum + 23, starts at row 4 instead of 5, so its right edge also
            // closes the merged name cell.
            address = ExcelCellBase.GetAddress(4, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //세번째 행의 모든 칸에 밑줄을 그음
            row = Convert.ToChar(datum + 23);
            // Draws dotted bottom borders on rows 8 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the block's 24 columns: i runs up to DAILY_REPORT_TOTAL_RECORD_COUNT - 2, and the
            // row is i + 8.
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 8, datum, i + 8, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 1440개의 로깅 데이터를 특정 파일에 출력하는 경우에 대하여, 이 프로토콜의 제어기의 특정 위치에만 이를 출력한다.
        /// </summary>
        private void ExcelPrintData_Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Both the sheet and the log map are needed; if either is null, the block keeps its
            // layout but gets no values.
            if (ws == null) return;
            if (logValues == null) return;

            string address = string.Empty;
            int col = 0;

            //세번째 행에 배치되는 데이터들은 각각의 issue로 파악되기 때문에, 특정 아이템에 대하여 명확하게 배치를 지정해 주어야 한다.
            //매번 이 부분이 변경될 수 있기 때문에, 다른 제어기의 프로토콜의 출력 셀 위치를 지정하지 못하도록 하드코딩해 버리는 편이 낫다.
            col = datum;
            // Column datum gets address 239 and each call moves one column right, so address 239 +
            // k lands in column datum + k, under the row 6 label written for that column. The
            // final false argument is the same for all 24 items.
            ExcelPrintLogValues(ws, logValues, (ushort)239, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)240, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)241, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)242, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)243, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)244, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)245, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)246, col++, false);
            // Address 247, the first value of unit 2, goes to column datum + 8, the first column
            // under the second merged header.
            ExcelPrintLogValues(ws, logValues, (ushort)247, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)248, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)249, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)250, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)251, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)252, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)253, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)254, col++, false);
            // Address 255 goes to column datum + 16, under the third header.
            ExcelPrintLogValues(ws, logValues, (ushort)255, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)256, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)257, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)258, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)259, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)260, col++, false);
            ExcelPrintLogValues(ws, logValues, (ushort)261, col++, false);
            // The last item, 262, goes in column datum + 23; col is not read afterwards.
            ExcelPrintLogValues(ws, logValues, (ushort)262, col++, false);
        }
        #endregion

        #region Trend GroupBox Node List

        /// <summary>
        /// Trend 그래프 소스 TreeView Node 가 로딩될 때, 그 String 소스 리스트를 반환함.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            // Returns -1 for a null list; otherwise it refills the list and returns its new count.
            if (items == null)
                return -1;

            // Clearing before adding means repeated calls replace the contents instead of
            // appending, so a non-null list always ends with 24 entries.
            items.Clear();

            // A position in this list is the index later passed to GetTrendDataItemAddress, so
            // entry k must stay paired with address 239 + k.
            items.Add("1호기-저압");
            items.Add("1호기-고압");
            items.Add("1호기-유압");
            items.Add("1호기-토출");
            items.Add("1호기-제어");
            items.Add("1호기-오일");
            items.Add("1호기-흡입");
            items.Add("1호기-전류");
            items.Add("2호기-저압");
            items.Add("2호기-고압");
            items.Add("2호기-유압");
            items.Add("2호기-토출");
            items.Add("2호기-제어");
            items.Add("2호기-오일");
            items.Add("2호기-흡입");
            items.Add("2호기-전류");
            items.Add("3호기-저압");
            items.Add("3호기-고압");
            items.Add("3호기-유압");
            items.Add("3호기-토출");
            items.Add("3호기-제어");
            items.Add("3호기-오일");
            items.Add("3호기-흡입");
            items.Add("3호기-전류");

            // This is always 24 when items is not null.
            return items.Count();
        }

        /// <summary>
        /// Trend 그래프 소스 TreeView Node 가 로딩될 때, 미리 index로 확인한 item 에 대응하는 제어데이터 주소를 반환함.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 23, negative values included.
            ushort address = 0xFFFF;

            // Each branch maps index k to 239 + k; index 10, for example, gives 249, the third
            // value of unit 2.
            if (index == 0)
                address = (ushort)239;
            else if (index == 1)
                address = (ushort)240;
            else if (index == 2)
                address = (ushort)241;
            else if (index == 3)
                address = (ushort)242;
            else if (index == 4)
                address = (ushort)243;
            else if (index == 5)
                address = (ushort)244;
            else if (index == 6)
                address = (ushort)245;
            else if (index == 7)
                address = (ushort)246;
            else if (index == 8)
                address = (ushort)247;
            else if (index == 9)
                address = (ushort)248;
            else if (index == 10)
                address = (ushort)249;
            else if (index == 11)
                address = (ushort)250;
            else if (index == 12)
                address = (ushort)251;
            else if (index == 13)
                address = (ushort)252;
            else if (index == 14)
                address = (ushort)253;
            else if (index == 15)
                address = (ushort)254;
            else if (index == 16)
                address = (ushort)255;
            else if (index == 17)
                address = (ushort)256;
            else if (index == 18)
                address = (ushort)257;
            else if (index == 19)
                address = (ushort)258;
            else if (index == 20)
                address = (ushort)259;
            else if (index == 21)
                address = (ushort)260;
            else if (index == 22)
                address = (ushort)261;
            else if (index == 23)
                address = (ushort)262;

            return address;
        }
        #endregion

        #region 통신 읽기 및 FloorPlanPanel 과 데이터 연동

        /// <summary>
        /// 제어기 데이터 폴링을 위해 등록하고 관리할 대상 데이터의 총 count 반환
        /// </summary>
        public int GetPollingDataCount()
        {
            // Returns 3 for the table the constructor builds.
            return _polling.Count;
        }

        /// <summary>
        /// 폴링을 위한 데이터 생성 (function 03)
        /// </summary>
        /// <param name="id">Slave ID</param>
        /// <param name="index">GetPollingDataCount 반환 값의 범위 내 index</param>
        /// <returns>Function으로 만들어진 패킷. 범위에서 벗어난 경우 null 반환</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Only the upper bound is checked. An index at or past the count returns null, while a
            // negative index reaches the List indexer and throws ArgumentOutOfRangeException. For
            // example, index 1 builds a function 0x03 request for 100 registers starting at 299.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// 수신받은 packet을 검토한 후 buffering 하는 과정
        /// </summary>
        /// <param name="packet">제어기로부터 수신받은 데이터</param>
        /// <param name="length">읽은 바이트 수</param>
        /// <returns>true: 제어기 구성에 필요한 모든 데이터를 받았을 경우 (false: 받을 데이터가 더 남았을 경우)</returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            int _tempValue = 0;
            // The expected reply size is the data bytes plus five: two bytes per register, three
            // leading bytes (slave id, function code and byte count) and a two-byte CRC, as in a
            // Modbus RTU read reply. That gives 203, 205 and 159 bytes for the three requests.
            // DataBufferingCount selects the entry, so it must be 0 to 2 here; a larger value
            // makes the indexer throw.
            _tempValue = _polling[controller.DataBufferingCount].Quantity * 2 + 5;

            // 모니터링 데이터
            if (controller.DataBufferingCount == 0)
            {
                // First reply: the buffer receives the packet from offset 0 with length - 2 bytes,
                // for example 201 of 203. This leaves out the last two bytes but keeps the three
                // leading ones.
                if (length == _tempValue)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else if (controller.DataBufferingCount == 1)
            {
                // Middle reply: offset 3 with length - 5, for example 200 of 205, so only its
                // register bytes are passed on.
                if (length == _tempValue)
                    controller.BufferingData(packet, 3, length - 5);
                else
                    controller.ClearDataBuffer();
            }
            // 설정/상태 데이터
            else
            {
                // Last reply: offset 3 with length - 3, for example 156 of 159. Only this branch
                // returns true, and only when the length matches.
                if (length == _tempValue)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // A length mismatch at any stage clears the buffer and returns false; a successful
            // first or second stage also returns false.
            return false;
        }
        #endregion

        #region LogDataView를 위한 LogData
        /// <summary>
        /// LogDataView를 Printing 또는 Image로 저장할 때 이 컨트롤러 한 대에 해당하는 영역의 너비를 지정함.
        /// </summary>
        public int GetPrintPageWidth()
        {
            // 1080 equals the 24 columns of 45 pixels that PrintLogData draws, so changing the
            // column width or the column count requires changing this value too.
            return 1080;
        }

        /// <summary>
        /// LogDataView를 Printing 또는 Image로 저장할 때 이 컨트롤러 한 대에 해당하는 영역에 데이터만을 출력함.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout from the top: the controller name at 70 with height 30, the item labels at
            // 100, the 'measure' row at 120 and the data from 140. Horizontal positions all start
            // at leftOffset.
            int top = 70;

            int pageWidth = GetPrintPageWidth();
            // The name spans the full 1080-pixel width in one centred cell.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;
            // 24 header cells of 45 by 20 pixels at leftOffset + 45 × k for k = 0 to 23, in the
            // shared item order; the last starts at +1035 and ends at +1080.
            DrawTextWithRect("1호기    저압", g, mNormalFont, leftOffset, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    고압", g, mNormalFont, leftOffset + 45, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    유압", g, mNormalFont, leftOffset + 90, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    토출", g, mNormalFont, leftOffset + 135, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    제어", g, mNormalFont, leftOffset + 180, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    오일", g, mNormalFont, leftOffset + 225, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    흡입", g, mNormalFont, leftOffset + 270, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("1호기    전류", g, mNormalFont, leftOffset + 315, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    저압", g, mNormalFont, leftOffset + 360, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    고압", g, mNormalFont, leftOffset + 405, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    유압", g, mNormalFont, leftOffset + 450, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    토출", g, mNormalFont, leftOffset + 495, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    제어", g, mNormalFont, leftOffset + 540, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    오일", g, mNormalFont, leftOffset + 585, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    흡입", g, mNormalFont, leftOffset + 630, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("2호기    전류", g, mNormalFont, leftOffset + 675, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    저압", g, mNormalFont, leftOffset + 720, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    고압", g, mNormalFont, leftOffset + 765, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    유압", g, mNormalFont, leftOffset + 810, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    토출", g, mNormalFont, leftOffset + 855, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    제어", g, mNormalFont, leftOffset + 900, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    오일", g, mNormalFont, leftOffset + 945, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    흡입", g, mNormalFont, leftOffset + 990, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect("3호기    전류", g, mNormalFont, leftOffset + 1035, top, 45, 20, mSFAlignmentCenter);
            top += 20;
            // A second header row repeats the localized 'measure' text under every item column, in
            // the smaller time font.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 45, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 90, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 135, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 180, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 225, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 270, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 315, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 360, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 405, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 495, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 540, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 585, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 630, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 675, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 720, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 765, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 810, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 855, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 900, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 945, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 990, top, 45, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 1035, top, 45, 20, mSFAlignmentCenter);
            top += 20;

            int topOrigin = top;
            // Each data column is drawn for one address at the current leftOffset, which then
            // moves 45 pixels right. leftOffset is a value parameter, so the caller's offset is
            // unchanged, and address 239 + k ends up at the original leftOffset + 45 × k, under
            // its label. PageNo is passed through unchanged to every column.
            PrintLogManyDataItem(g, 239, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 240, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 241, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 242, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 243, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 244, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 245, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 246, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            // Address 247 is drawn at the original leftOffset + 360, under the first label of unit
            // 2.
            PrintLogManyDataItem(g, 247, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 248, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 249, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 250, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 251, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 252, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 253, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 254, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            // Address 255 is drawn at the original leftOffset + 720, under the first label of unit
            // 3.
            PrintLogManyDataItem(g, 255, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 256, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 257, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 258, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 259, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 260, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            PrintLogManyDataItem(g, 261, logValues, leftOffset, top, false, PageNo);
            leftOffset += 45;
            // The last column, 262, at the original leftOffset + 1035.
            PrintLogManyDataItem(g, 262, logValues, leftOffset, top, false, PageNo);
        }
        #endregion

        #region DetailView 를 생성 및 반환
        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new view is created on every call, bound to this controller and its name.
            BaseDetailView view = new DV_SCCoolerBitzer34cyclesMultiCyvitixV103(controller, controller.Name);
            // InitializeUI is called before returning, so callers do not have to call it
            // themselves.
            view.InitializeUI();

            return view;
        }
        #endregion

        #region ControllerItem UI 기본 구성

        /// <summary>
        /// ControllerItem에 표출되어야 하는 사항들을 처리함 (이 함수의 처리 과정은 여기에 담도록 한다.)
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The item starts with empty text fields, 0 and three false flags;
            // UpdateUIForControllerItem later sets IsRunning, IsWarning and IsConnected.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "", 0, false, false, false);
        }

        /// <summary>
        /// ControllerItem에 표출된 데이터가 NoReply를 받아 갱신될 때, 이 함수가 호출됨에 따라 관련 데이터를 초기화함.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The reset is left to the item itself; the controller argument is not used.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// ControllerItem에 표출된 데이터를 갱신함.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            #region Declaration
            byte[] bSentValue = new byte[2];
            short shortData;
            string buf = string.Empty;
            #endregion

            #region Check Warning
            // Copies the flags the controller already holds instead of decoding the packet; the
            // packet bytes are not read in this method.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            #endregion

            #region Data Setting
            // Any call with data marks the item connected; NoReplyForControllerItem is the path
            // that reinitialises it.
            item.IsConnected = true;
            #endregion
        }
        #endregion

        #region FloorPlanPanel UI 구성
        /// <summary>
        /// FloorPlanPanel에 표출되어야 하는 사항들을 처리함 (이 함수의 처리 과정은 여기에 담도록 한다.)
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Drawing is handed to the shared FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330 instance
            // with the same panel, controller and packet.
            FPP_SCCoolerBitzer1cyclesPremiumCyvitixV330.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region Control
        public void RunControl(Controller controller, bool bRun)
        {
            // Targets register 310, the same register number CheckControllerIsRunning uses. bRun
            // selects between the 'Run' and 'Stop' texts passed along with the argument 1, and the
            // label comes from the 'run_handling' resource.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)310, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 버전별 준비된 사항 외에 나머지 Packet 처리는 base에서 진행
        /// </summary>
        public void SetClock(Controller controller)
        {
            // The clock is read once, so all six fields come from the same instant.
            DateTime now = DateTime.Now;

            // Writes six registers starting at 200 with a function 16 packet: hour, minute,
            // second, day, month and year - 2000, so the year goes as two digits for years 2000 to
            // 2099. For example, 14:05:09 on day 3 of month 7 sends 14, 5, 9, 3, 7 and then the
            // two-digit year.
            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // If no packet could be built, nothing is sent.
            if (packet == null)
                return;

            // The packet and its full length are handed to the shared XProtocolManager for this
            // controller.
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion
    }
}
