/*
 * Handles one controller model over a Modbus RTU style serial link. It builds three read requests
 * covering registers 200 to 472, checks and buffers the three replies in order, then decodes the
 * buffered register values into run state, alarm lists, list-item readings and readable messages
 * for written settings. TrendDataLogging puts samples from controller.recent_data into per-slot
 * buffers on the Controller, and SummaryTrendData later reduces them to max, mean and min per
 * register address and empties the buffers. Fourteen trend items, identified by register addresses
 * 213 to 220, 229 to 231 and 238 to 240, drive the trend list and the printed report; the Excel
 * template and daily sheet use the same items without 238. Shared state lives on the Controller
 * and the base class, and one handler is normally reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

using OfficeOpenXml;
using OfficeOpenXml.Style;

using Common;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Protocol handler for one controller model. It takes Res2Str localization, report drawing
    /// helpers, colors and GetFC16Packet from BaseProcessProtocolData and exposes its behavior
    /// through IProcessProtocolData.
    /// </summary>
    class PT_ESSHPDDC478HEATTANKV110 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region == Singleton ==
        /// <summary>
        /// Marked volatile so that a thread reading _instance outside the lock in Instance sees the
        /// reference only after the object has been constructed.
        /// </summary>
        private static volatile PT_ESSHPDDC478HEATTANKV110 _instance = null;
        /// <summary>
        /// Lock object used only by Instance to serialize creation.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Returns the one shared handler, creating it on first use with double-checked locking.
        /// </summary>
        public static PT_ESSHPDDC478HEATTANKV110 Instance()
        {
            // This unlocked check keeps the common path, after creation, free of locking.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // check; only the first one through creates the object.
                    if (_instance == null)
                        _instance = new PT_ESSHPDDC478HEATTANKV110();
                }
            }

            return _instance;
        }
        #endregion

        /// <summary>
        /// The constructor is public, so Instance is not the only way to get a handler.
        /// </summary>
        public PT_ESSHPDDC478HEATTANKV110()
        {
        }

        /// <summary>
        /// Builds the log text shown when a register is written. The address decides how value is
        /// rendered: as a localized state name, as the number followed by itemUnit, or as the
        /// localized unused word when value equals the register's off marker. controller is not
        /// read.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address with no case below, and for enumerated registers given a
            // value outside their listed codes, so callers receive an empty string rather than an
            // exception.
            string ret = string.Empty;

            switch (address)
            {
                // Register 302 takes codes 0, 1 and 2, mapped to the cold water, hot water and
                // Hybrid texts. For example, value 1 yields itemName, the changed text, a colon
                // and the hot water text.
                case 302:
                    if (value == 0.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cold_water"));
                    else if (value == 1.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hot_water"));
                    else if (value == 2.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("Hybrid"));
                    break;

                // Register 270 is a state code from 0 to 6, each code mapped to its own localized
                // state name.
                case 270:
                    if (value == 0.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ready"));
                    else if (value == 1.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wait"));
                    else if (value == 2.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_before_execution"));
                    else if (value == 3.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("under_equal_pressure"));
                    else if (value == 4.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rest"));
                    else if (value == 5.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("purging"));
                    else if (value == 6.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("delay_after_close"));
                    break;

                // Plain numeric registers: the value is always printed with its unit, including
                // zero and negative values.
                case 303: case 304: case 305: // 온도
                case 310: case 311: case 312: case 313: // 전류
                case 316: case 318: case 327: case 328: case 329: // 온도
                case 331: case 333: case 335:
                case 336: case 337: case 338: case 339: case 340: // 온도 
                case 343: case 344: case 345: case 346: case 347: case 348: case 349: case 350:
                case 394: case 395: case 396: case 400: case 401: // 전류
                case 405: case 406: case 407: case 411: case 412:
                case 416: case 417: case 418: case 422: case 423:
                case 427: case 428: case 429: case 433: case 434:
                case 444: case 445: case 446: case 448: case 449: case 450:
                case 451: case 452: case 453: case 454: case 457:
                case 459:
                    // Traced: itemName "X", value 45.5 and itemUnit "℃" give "X", a space, the
                    // localized changed text, " : " and "45.5℃". Value uses the default double
                    // formatting.
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Registers where zero switches the function off. Value 0 shows the unused text;
                // any other value, negatives included, is printed with its unit.
                case 306: case 307: case 308: case 309:
                case 315: case 317: case 319: case 321: case 322:
                case 324: case 330: case 353: case 354: case 355:
                case 356: case 357: case 358: case 359: case 360:
                case 361: case 362: case 364: case 371: case 373:
                case 374: case 375: case 376: case 377: case 378:
                case 391: case 392: case 393:
                case 402: case 403: case 404:
                case 413: case 414: case 415:
                case 419: case 420: case 421:
                case 424: case 425: case 426:
                case 430: case 431: case 432:
                case 439: case 455: case 456: case 458:
                case 471: case 472:
                    if (value == 0.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Three-way mode register: 0 shows unused, and 1 and 2 map to their own localized
                // words. Other values give an empty string.
                case 314: // EvaFanSpdCtrMd 실외기 팬속도제어
                    if (value == 0.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2.0) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;

                // Analog inputs whose off marker is -1.1 rather than zero. The test is exact
                // double equality, so only a value equal to the literal -1.1 selects the unused
                // text, while 0.0 is printed as a reading.
                case 326: // AI4 재열제어밸브 수위
                case 397: case 398: case 399: // AI1-AI3(PT) 압력
                case 408: case 409: case 410: // AI1-AI3(4-20mA) 전류
                case 440: case 443: // AI5-8(PT) 압력
                case 447: // AI8(4-20mA)
                    if (value == -1.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern, with -40.1 as the off marker.
                case 325: // AI3 Wind speed
                    if (value == -40.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                // Same pattern, with -50.1 as the off marker.
                case 438: // AI7의 "0~50mm CT" 
                    if (value == -50.1) ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

            }
            
            return ret;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit and returns how many are set; a null
        /// dictionary returns -1 without reading data. Each entry is keyed by a fixed alarm number
        /// and carries a localized or literal label. CalAddress.mGetConverterAddressPos turns a
        /// register address into the position of its two bytes inside data. The low-order bits of
        /// each word are read from pos + 1 and the high-order bits from pos + 0.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first so that the result reflects only the current data. All keys used below
            // are distinct, so Add cannot throw for a duplicate; any new alarm needs a key not
            // already used.
            items.Clear();
            // Word 298: the low byte gives alarms 0 to 7, and the high byte gives 8 to 12, 14 and
            // 39.
            int pos = CalAddress.mGetConverterAddressPos(298); // Error Word#3

            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("pump")); // 순환펌프 연동 불량
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("fan1"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("fan2"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp"));// 컴프레셔 연동 불량
            
            // These labels are literal strings, not passed through Res2Str, so they read the same
            // in every language.
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, "WFS1"); // 수량계 1 연동 불량
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, "WFS2"); // 수량계 2 연동 불량
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, "NPR"); // 유압회로이상
            
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("cold_water_outlet_low_temp")); // 냉수 출구 온도 과저온

            if ((data[pos + 0] & 0x01) > 0) items.Add(8, Res2Str("hot_water_outlet_high_temp")); // 온수 출구 온도 과온
            if ((data[pos + 0] & 0x02) > 0) items.Add(9, Res2Str("hot_water_outlet_low_temp")); // 온수 출구 온도 과저온
            if ((data[pos + 0] & 0x04) > 0) items.Add(10, Res2Str("cold_water_outlet_high_temp")); // 냉수 출구 온도 과온

            if ((data[pos + 0] & 0x08) > 0) items.Add(11, Res2Str("defrost_unstable"));    // 제상 불안정
            // Key 39 is placed between 11 and 12 in bit order. Keys follow alarm numbering, not
            // bit position.
            if ((data[pos + 0] & 0x10) > 0) items.Add(39, Res2Str("lp_unstable"));    // 저압 불안정

            if ((data[pos + 0] & 0x20) > 0) items.Add(12, Res2Str("oa_inhale_temp_diff"));    // 외기-흡입 온도차

            // After 0x20, only bit 0x80 is tested in this byte. CheckControllerIsWarning looks at
            // whole bytes, so it still counts any bit here as a warning.
            if ((data[pos + 0] & 0x80) > 0) items.Add(14, Res2Str("hp"));    // 고압


            // Word 237 lies in the first polled block, apart from words 298 to 301. Only its bit
            // 0x01 is read.
            pos = CalAddress.mGetConverterAddressPos(237); // Error Word#2
            if ((data[pos + 1] & 0x01) > 0) items.Add(13, Res2Str("discharge_high_temp"));    // 토출 과온

            // Word 299, low byte: alarms 15 to 17 and 38.
            pos = CalAddress.mGetConverterAddressPos(299); // Error Word#4
            if ((data[pos + 1] & 0x01) > 0) items.Add(15, Res2Str("lp"));    // 저압
            if ((data[pos + 1] & 0x02) > 0) items.Add(16, Res2Str("emergency_hp"));    // 긴급 고압
            if ((data[pos + 1] & 0x04) > 0) items.Add(17, Res2Str("freeze"));    // 동파
            if ((data[pos + 1] & 0x08) > 0) items.Add(38, "OCS");    // OCS

            // Word 300: the low byte flags AI1 to AI8 connection faults (keys 18 to 25), and the
            // high byte flags MC-8NT ports 1 to 8 (keys 26 to 33).
            pos = CalAddress.mGetConverterAddressPos(300); // Error Word#5
            if ((data[pos + 1] & 0x01) > 0) items.Add(18, "AI1"); // AI1 연결 불량
            if ((data[pos + 1] & 0x02) > 0) items.Add(19, "AI2"); // AI2 연결 불량
            if ((data[pos + 1] & 0x04) > 0) items.Add(20, "AI3"); // AI3 연결 불량
            if ((data[pos + 1] & 0x08) > 0) items.Add(21, "AI4"); // AI4 연결 불량
            if ((data[pos + 1] & 0x10) > 0) items.Add(22, "AI5"); // AI5 연결 불량
            if ((data[pos + 1] & 0x20) > 0) items.Add(23, "AI6"); // AI6 연결 불량
            if ((data[pos + 1] & 0x40) > 0) items.Add(24, "AI7"); // AI7 연결 불량
            if ((data[pos + 1] & 0x80) > 0) items.Add(25, "AI8"); // AI8 연결 불량
            if ((data[pos + 0] & 0x01) > 0) items.Add(26, "MC-8NT Port1"); // MC-8NT Port1 불량
            if ((data[pos + 0] & 0x02) > 0) items.Add(27, "MC-8NT Port2"); // MC-8NT Port2 불량
            if ((data[pos + 0] & 0x04) > 0) items.Add(28, "MC-8NT Port3"); // MC-8NT Port3 불량
            if ((data[pos + 0] & 0x08) > 0) items.Add(29, "MC-8NT Port4"); // MC-8NT Port4 불량
            if ((data[pos + 0] & 0x10) > 0) items.Add(30, "MC-8NT Port5"); // MC-8NT Port5 불량
            if ((data[pos + 0] & 0x20) > 0) items.Add(31, "MC-8NT Port6"); // MC-8NT Port6 불량
            if ((data[pos + 0] & 0x40) > 0) items.Add(32, "MC-8NT Port7"); // MC-8NT Port7 불량
            if ((data[pos + 0] & 0x80) > 0) items.Add(33, "MC-8NT Port8"); // MC-8NT Port8 불량

            // Word 301, low byte: sensor and communication faults, keys 34 to 37.
            pos = CalAddress.mGetConverterAddressPos(301); // Error Word#6
            if ((data[pos + 1] & 0x01) > 0) items.Add(34, Res2Str("hp_sensor")); // 고압센서 연결 불량
            if ((data[pos + 1] & 0x02) > 0) items.Add(35, Res2Str("lp_sensor")); // 저압센서 연결 불량
            if ((data[pos + 1] & 0x04) > 0) items.Add(36, "SPG-FC 통신"); // SPG-FC 통신 불량
            if ((data[pos + 1] & 0x08) > 0) items.Add(37, Res2Str("mc8nt_comm")); // MC-8NT 통신 불량

            // For example, data with only bit 0x01 of word 298's low byte and bit 0x02 of word
            // 300's low byte set yields keys 0 and 19 and returns 2.
            return items.Count();
        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of the low-order byte of register 297 is
        /// set. RunControl writes this same word, and UpdateUIForControllerItem reads its bit
        /// 0x0010 as defrosting.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(297);

            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning if any of the eight bytes starting at word 298's position is non-zero.
        /// Any set bit there counts, whether or not CheckWarningData gives it a label.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(298); // Error Word#3
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0 ||
                data[pos + 4] > 0 || data[pos + 5] > 0 || data[pos + 6] > 0 || data[pos + 7] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Takes one sample per trend slot from controller.recent_data into
        /// controller.loggingDataForStatus. Slot order is AI1 to AI8 (0 to 7), MC8NT1 to MC8NT3 (8
        /// to 10), superheat (11), HP (12) and LP (13). SummaryTrendData, GetTrendDataItems and
        /// GetTrendDataItemAddress use the same order, so a slot added or moved must change in all
        /// four. The recent_data indices match register address minus 200 as read elsewhere in this
        /// class: 13 for 213, 134 for 334, 235 for 435.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double loggingValue;
            // Slot index. It advances after each channel, whether that channel was sampled or
            // cleared, so later channels keep fixed slots.
            int i = 0;

            // AI1
            if ((controller.recent_data[134] & 0x01) > 0)
            {
                // Bit 0x01 of recent_data[134] enables AI1, and the following bits enable AI2 to
                // AI8 in turn. The raw value is scaled by 0.1, so a raw 253 is logged as 25.3.
                loggingValue = controller.recent_data[13] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                // A disabled channel has its buffer cleared, which drops any samples taken earlier
                // in the interval. Its count is then zero, so SummaryTrendData leaves it out.
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI2
            if ((controller.recent_data[134] & 0x02) > 0)
            {
                loggingValue = controller.recent_data[14] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI3
            if ((controller.recent_data[134] & 0x04) > 0)
            {
                loggingValue = controller.recent_data[15] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI4
            if ((controller.recent_data[134] & 0x08) > 0)
            {
                loggingValue = controller.recent_data[16] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI5
            if ((controller.recent_data[134] & 0x10) > 0)
            {
                loggingValue = controller.recent_data[17] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI6
            if ((controller.recent_data[134] & 0x20) > 0)
            {
                loggingValue = controller.recent_data[18] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI7
            if ((controller.recent_data[134] & 0x40) > 0)
            {
                loggingValue = controller.recent_data[19] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // AI8
            if ((controller.recent_data[134] & 0x80) > 0)
            {
                loggingValue = controller.recent_data[20] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // MC8NT1(Temperature)
            if ((controller.recent_data[235] & 0x01) > 0)
            {
                // The MC8NT channels are enabled by bits 0x01, 0x02 and 0x04 of recent_data[235]
                // and read from recent_data[29] to recent_data[31].
                loggingValue = controller.recent_data[29] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // MC8NT2(Temperature)
            if ((controller.recent_data[235] & 0x02) > 0)
            {
                loggingValue = controller.recent_data[30] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // MC8NT3(Temperature)
            if ((controller.recent_data[235] & 0x04) > 0)
            {
                loggingValue = controller.recent_data[31] * 0.1;
                controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            }
            else
            {
                controller.loggingDataForStatus[i].Clear();
            }
            i++;

            // 과열도
            loggingValue = Math.Round(controller.recent_data[38] * 0.1, 1);
            // Superheat, HP and LP have no enable bit and are always sampled, rounded to one
            // decimal; a raw 157 gives 15.7.
            controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            i++;

            // HP
            loggingValue = Math.Round(controller.recent_data[39] * 0.1, 1);
            controller.loggingDataForStatus[i].AddValue(loggingValue, true);
            i++;

            // LP
            loggingValue = Math.Round(controller.recent_data[40] * 0.1, 1);
            // LP is slot 13, the last of fourteen, so loggingDataForStatus must hold at least
            // fourteen buffers or this indexing throws.
            controller.loggingDataForStatus[i].AddValue(loggingValue, true);
        }

        /// <summary>
        /// Turns the samples gathered since the last call into one TrendLogItems record. Each slot
        /// with samples contributes its maximum, mean and minimum, each rounded to one decimal,
        /// under that slot's register address. Afterwards the buffers are cleared and the interval
        /// start time is reset, so each call closes one interval.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // max, min and ave are reused across slots but always assigned before use, so no value
            // carries over from one slot to the next.
            double max = 0.0;
            double min = 0.0;
            double ave = 0.0;

            TrendLogItems item = new TrendLogItems(controller);
            int i = 0;

            // AI1
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                // The mean is sum divided by count. Samples 20.0, 21.0 and 22.5 give 63.5 / 3 =
                // 21.1666..., stored as 21.2.
                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                // Arguments are address, max, average, min, then 0. A slot with no samples adds
                // nothing rather than zeros.
                item.AddTrendItem(213, max, ave, min, 0);
            }
            i++;

            // AI2
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(214, max, ave, min, 0);
            }
            i++;

            // AI3
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(215, max, ave, min, 0);
            }
            i++;

            // AI4
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(216, max, ave, min, 0);
            }
            i++;

            // AI5
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(217, max, ave, min, 0);
            }
            i++;

            // AI6
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(218, max, ave, min, 0);
            }
            i++;

            // AI7
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(219, max, ave, min, 0);
            }
            i++;

            // AI8
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);
                item.AddTrendItem(220, max, ave, min, 0);
            }
            i++;

            // MC8NT1
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(229, max, ave, min, 0);
            }
            i++;

            // MC8NT2
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(230, max, ave, min, 0);
            }
            i++;

            // MC8NT3
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(231, max, ave, min, 0);
            }
            i++;

            // 과열도
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                // Superheat is summarized under 238, although the Excel template and daily sheet
                // leave it out; the printed report does include it.
                item.AddTrendItem(238, max, ave, min, 0);
            }
            i++;

            // HP
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(239, max, ave, min, 0);
            }
            i++;

            // LP
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);

                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);

                ave = (double)controller.loggingDataForStatus[i].sum / (double)controller.loggingDataForStatus[i].count;
                ave = Math.Round(ave, 1);

                item.AddTrendItem(240, max, ave, min, 0);
            }

            // Runs only after all fourteen slots have been read, and the interval start time is
            // then set to now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return item;
        }

        /// <summary>
        /// Writes one controller's daily block into the sheet at datum and, on success, advances
        /// datum by 13 so that the next controller's block starts right after it. Any exception
        /// from the layout or the values is swallowed, and the method returns false with datum
        /// unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Thirteen matches the thirteen trend items laid out, datum through datum + 12.
                datum += 13;
            }
            catch { return false; }

            return true;
        }

        /// <summary>
        /// Describes the thirteen trend series for Excel export, each with a label and its register
        /// address. Superheat (238) is not among them. The first ten set horizontalWidth to 10,
        /// while MC8NT3, HP and LP keep the default.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup trends = new Common.ExcelDraw.ExcelTrendGroup(controller.Name, new Common.ExcelDraw.ExcelTrenditems[] {  
                new Common.ExcelDraw.ExcelTrenditems("AI1", 213) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI2", 214) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI3", 215) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI4", 216) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI5", 217) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI6", 218) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI7", 219) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("AI8", 220) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("MC8NT1", 229) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("MC8NT2", 230) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems("MC8NT3", 231),
                new Common.ExcelDraw.ExcelTrenditems("HP", 239),
                new Common.ExcelDraw.ExcelTrenditems("LP", 240),
            });

            return trends;
        }

        /// <summary>
        /// Draws the frame of one daily block. ExcelCellBase.GetAddress takes the row before the
        /// column, so in these calls datum and the variable named row are column numbers. The block
        /// spans columns datum to datum + 12; sheet row 4 carries the controller name, and rows 5
        /// to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT carry the frame.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string address = string.Empty;
            // Twelve columns past datum, giving thirteen columns in all, one per trend item.
            int increaseRow = 12;

            #region Base Text

            row = datum + increaseRow;
            // Row 4 is merged across the whole block and holds the controller name, centered.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            // ExcelDrawTrendItem receives a position that starts at datum and steps by one per
            // item. The label order must match the address order in ExcelPrintDataForDaily. Colors
            // switch mostly between excelCellColor3 and excelCellColor4.
            row = datum;
            ExcelDrawTrendItem(ws, row++, "AI1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI4", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI5", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI6", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "AI7", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "AI8", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT1", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT2", ref excelCellColor4, false);
            ExcelDrawTrendItem(ws, row++, "MC8NT3", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "HP", ref excelCellColor3, false);
            ExcelDrawTrendItem(ws, row++, "LP", ref excelCellColor4, false);
            #endregion

            // Border 라인 그리기 start
            #region Border 라인
            row = datum + increaseRow;
            // Outline around all thirteen columns, from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + increaseRow;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            // Row 5 gets top and bottom lines across the block; row 6 gets a bottom line below.
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += increaseRow;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Every second column from datum + 1 up to datum + 11 gets left and right lines from
            // row 5 to the last row, making vertical stripes. With datum 2, these are columns 3,
            // 5, 7, 9, 11 and 13.
            for (row++; row < datum + increaseRow; row += 2)
            {
                address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
                ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Converting to char and assigning back to int keeps the number, so row is datum + 12
            // again.
            row = Convert.ToChar(datum + increaseRow);
            // Dotted bottom lines go on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one
            // per record except the last, whose bottom edge is the outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
            #endregion
            // Border 라인 그리기 end
        }

        /// <summary>
        /// Fills in the values of the thirteen items in the same order as the labels drawn by
        /// ExcelBaseLayoutForDaily. Nothing is written when the sheet or the log is null.
        /// ExcelPrintLogValues receives the address to look up in logValues and a position that
        /// starts at datum and steps by one.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, 213, row++);
            ExcelPrintLogValues(ws, logValues, 214, row++);
            ExcelPrintLogValues(ws, logValues, 215, row++);
            ExcelPrintLogValues(ws, logValues, 216, row++);
            ExcelPrintLogValues(ws, logValues, 217, row++);
            ExcelPrintLogValues(ws, logValues, 218, row++);
            ExcelPrintLogValues(ws, logValues, 219, row++);
            ExcelPrintLogValues(ws, logValues, 220, row++);
            ExcelPrintLogValues(ws, logValues, 229, row++);
            ExcelPrintLogValues(ws, logValues, 230, row++);
            ExcelPrintLogValues(ws, logValues, 231, row++);
            ExcelPrintLogValues(ws, logValues, 239, row++);
            ExcelPrintLogValues(ws, logValues, 240, row++);
        }

        /// <summary>
        /// Lists the fourteen trend names in slot order, with the localized superheat name at index
        /// 11. A null list returns -1; otherwise the list is cleared and 14 is returned.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add("AI1");
            items.Add("AI2");
            items.Add("AI3");
            items.Add("AI4");
            items.Add("AI5");
            items.Add("AI6");
            items.Add("AI7");
            items.Add("AI8");
            items.Add("MC8NT1");
            items.Add("MC8NT2");
            items.Add("MC8NT3");
            items.Add(Res2Str("superheat_degree"));
            items.Add("HP");
            items.Add("LP");

            return items.Count();
        }

        /// <summary>
        /// Maps a trend slot index to its register address: 0 to 7 give 213 to 220, 8 to 10 give
        /// 229 to 231, and 11 to 13 give 238 to 240. Any other index, negative or above 13, returns
        /// ushort.MaxValue as a no-address value.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = ushort.MaxValue;
            if (index == 0)
                address = 213;
            else if (index == 1)
                address = 214;
            else if (index == 2)
                address = 215;
            else if (index == 3)
                address = 216;
            else if (index == 4)
                address = 217;
            else if (index == 5)
                address = 218;
            else if (index == 6)
                address = 219;
            else if (index == 7)
                address = 220;
            else if (index == 8)
                address = 229;
            else if (index == 9)
                address = 230;
            else if (index == 10)
                address = 231;
            else if (index == 11)
                address = 238;
            else if (index == 12)
                address = 239;
            else if (index == 13)
                address = 240;

            return address;
        }

        /// <summary>
        /// Three requests per polling cycle, built by GetPollingData with index 0, 1 and 2.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 3;
        }

        /// <summary>
        /// Builds an eight-byte Modbus read-holding-registers request (function 0x03) for slave id.
        /// Index 0 asks for 90 registers from 200, index 1 for 100 from 290 and index 2 for 83 from
        /// 390, together the unbroken range 200 to 472. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort startAddress;
            byte[] address = null;

            if (index == 0)
            {
                byte[] controller = new byte[8];

                controller[0] = id;
                controller[1] = 0x03;

                startAddress = 200;
                // On little-endian machines BitConverter.GetBytes puts the low byte first, so
                // taking address[1] then address[0] writes the field high byte first; 200 (0x00C8)
                // becomes 0x00, 0xC8.
                address = BitConverter.GetBytes(startAddress);
                controller[2] = address[1];
                controller[3] = address[0];

                startAddress = 90;
                address = BitConverter.GetBytes(startAddress);
                controller[4] = address[1];
                controller[5] = address[0];

                // The CRC covers the first six bytes. Its two bytes are placed in the same
                // address[1], address[0] order as the other fields.
                startAddress = CRC.GetCRC16(controller, 6);
                address = BitConverter.GetBytes(startAddress);
                controller[6] = address[1];
                controller[7] = address[0];

                return controller;
            }
            else if (index == 1)
            {
                byte[] controller = new byte[8];

                controller[0] = id;
                controller[1] = 0x03;

                // 290 follows directly after registers 200 to 289 of the first request.
                startAddress = 290;
                address = BitConverter.GetBytes(startAddress);
                controller[2] = address[1];
                controller[3] = address[0];

                startAddress = 100;
                address = BitConverter.GetBytes(startAddress);
                controller[4] = address[1];
                controller[5] = address[0];

                startAddress = CRC.GetCRC16(controller, 6);
                address = BitConverter.GetBytes(startAddress);
                controller[6] = address[1];
                controller[7] = address[0];

                return controller;
            }
            else if (index == 2)
            {
                byte[] controller = new byte[8];

                controller[0] = id;
                controller[1] = 0x03;

                // 390 follows registers 290 to 389. 83 registers end at 472, the highest address
                // handled in GetControllingString.
                startAddress = 390;
                address = BitConverter.GetBytes(startAddress);
                controller[2] = address[1];
                controller[3] = address[0];

                startAddress = 83;
                address = BitConverter.GetBytes(startAddress);
                controller[4] = address[1];
                controller[5] = address[0];

                startAddress = CRC.GetCRC16(controller, 6);
                address = BitConverter.GetBytes(startAddress);
                controller[6] = address[1];
                controller[7] = address[0];

                return controller;
            }

            return null;
        }

        /// <summary>
        /// Accepts the three replies of one cycle in request order, using
        /// controller.DataBufferingCount to know which reply is expected. A read reply is 5 + 2 ×
        /// register count bytes long, so 90, 100 and 83 registers give 185, 205 and 171; changing a
        /// count in GetPollingData means changing the length here. A wrong length clears the buffer
        /// and returns false, which restarts the cycle. Only an accepted third reply returns true.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 185)
                {
                    // First reply: length - 2 bytes from offset 0. The id, function and byte-count
                    // header are kept and the two CRC bytes dropped, leaving 183 bytes of a
                    // 185-byte frame.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                    return false;
                }
            }
            else if (controller.DataBufferingCount == 1)
            {
                if (length == 205)
                {
                    // Second reply: offset 3 skips the header, and length - 5 also drops the CRC,
                    // leaving the 200 data bytes of registers 290 to 389.
                    controller.BufferingData(packet, 3, length - 5);
                }
                else
                {
                    controller.ClearDataBuffer();
                    return false;
                }
            }
            else
            {
                if (length == 171)
                {
                    // Third reply: from offset 3 with length - 3, that is 168 bytes of a 171-byte
                    // frame.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    controller.ClearDataBuffer();
                    return false;
                }
            }

            // Reached after an accepted first or second reply: the data is buffered, but the cycle
            // is not complete.
            return false;
        }

        /// <summary>
        /// Fourteen columns of 50 units each, matching the header and value columns drawn in
        /// PrintLogData.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 700;
        }

        /// <summary>
        /// Draws one controller's page: the name across the page width at top 70, then a 40-high
        /// header row of fourteen 50-wide labels, then each item's logged values under its label.
        /// The labels and the addresses passed to PrintLogDataItem must stay in the same order.
        /// Unlike the Excel report, this page includes superheat (238).
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect("AI1", g, mNormalFont, leftOffset, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI2", g, mNormalFont, leftOffset + 50, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 100, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 150, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI5", g, mNormalFont, leftOffset + 200, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI6", g, mNormalFont, leftOffset + 250, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI7", g, mNormalFont, leftOffset + 300, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("AI8", g, mNormalFont, leftOffset + 350, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT1", g, mNormalFont, leftOffset + 400, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT2", g, mNormalFont, leftOffset + 450, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("MC8NT3", g, mNormalFont, leftOffset + 500, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("superheat_degree"), g, mNormalFont, leftOffset + 550, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 600, top, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 650, top, 50, 40, mSFAlignmentCenter);
            top += 40;

            int oldTop = top;
            // Every value column starts at top 140 (70 + 30 + 40) and moves right by 50 each time,
            // which matches the header offsets above.
            PrintLogDataItem(g, 213, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 214, logValues, leftOffset, top, false, PageNo); ;
            leftOffset += 50;
            PrintLogDataItem(g, 215, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 216, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 217, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 218, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 219, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 220, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 229, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, top, false, PageNo);
            
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 238, logValues, leftOffset, top, false, PageNo); ;
            leftOffset += 50;
            PrintLogDataItem(g, 239, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 240, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // 상세화면 컨트롤러 추가하여 해당 제어기에 맞는 상세화면을 만들어 낸다. 
            BaseDetailView detailView = new DV_ESSHPDDC478HEATTANKV110(controller);
            // The UI is initialized before the view is returned, so callers receive a view that is
            // ready to show.
            detailView.InitializeUI();

            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Only the converter id, controller id and name are filled in; the remaining eight
            // string arguments are empty.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "", "", "", "", "", "", "", "");
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply(); // 일정 주기 데이터가 들어오지 않으면 데이터를 표시 지운다. 
        }

        /// <summary>
        /// Refreshes a list item from a packet. Register 334 gives visibility bits for AI1 to AI8
        /// (bit 0 for AI1 up to bit 7 for AI8), register 435 bits 0 to 2 do the same for MC8NT1 to
        /// MC8NT3, and register 441 chooses which four readings are shown and how they are named.
        /// Each reading is a signed 16-bit value times 0.1, shown with one decimal and ℃, so a raw
        /// -52 shows as -5.2℃.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] data = new byte[2];
            short t;

            ushort pointView = CalAddress.mGetConverterAddrToUInt16(packet, 334);

            bool point1View = (pointView & 0x0001) > 0;
            bool point2View = ((pointView >> 1) & 0x0001) > 0;
            bool point3View = ((pointView >> 2) & 0x0001) > 0;
            bool point4View = ((pointView >> 3) & 0x0001) > 0;
            bool point5View = ((pointView >> 4) & 0x0001) > 0;
            bool point6View = ((pointView >> 5) & 0x0001) > 0;
            bool point7View = ((pointView >> 6) & 0x0001) > 0;
            bool point8View = ((pointView >> 7) & 0x0001) > 0;

            // Same bit layout as register 334, using only the low three bits.
            ushort pointCustView = CalAddress.mGetConverterAddrToUInt16(packet, 435);
            bool pointCust1View = (pointCustView & 0x0001) > 0;
            bool pointCust2View = ((pointCustView >> 1) & 0x0001) > 0;
            bool pointCust3View = ((pointCustView >> 2) & 0x0001) > 0;

            // 0 shows the oa_temper text, compressor inlet and water in/out (AI1, AI4, AI7, AI8).
            // 1 shows hot water in/out (AI7, AI8) and cold water in/out (MC8NT1, MC8NT2). Any
            // other value shows heat-source side in/out (AI2, AI3) and load side in/out (AI7,
            // AI8).
            ushort pointCustAddress = CalAddress.mGetConverterAddrToUInt16(packet, 441);
            if (pointCustAddress == 0) // AI1-4
            {
                item.IsShowValue1 = point1View;
                item.IsShowValue2 = point4View;
                item.IsShowValue3 = point7View;
                item.IsShowValue4 = point8View;

                // A hidden reading keeps whatever name and value the item held before; only its
                // IsShowValue flag changes.
                if (point1View)
                {
                    item.Value1Name = Res2Str("oa_temper");
                    t = CalAddress.mGetConverterAddrToInt16(packet, 213);
                    item.Value1Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point4View)
                {
                    item.Value2Name = "Comp In";
                    t = CalAddress.mGetConverterAddrToInt16(packet, 216);
                    item.Value2Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point7View)
                {
                    item.Value3Name = "Water In";
                    t = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point8View)
                {
                    item.Value4Name = "Water Out";
                    t = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", (t * 0.1));
                }
            }
            else if (pointCustAddress == 1)
            {
                item.IsShowValue1 = point7View;
                item.IsShowValue2 = point8View;
                item.IsShowValue3 = pointCust1View;
                item.IsShowValue4 = pointCust2View;

                if (point7View)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("hot_water"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value1Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point8View)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("hot_water"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value2Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (pointCust1View)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("cold_water"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 229);
                    item.Value3Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (pointCust2View)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("cold_water"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 230);
                    item.Value4Current = string.Format("{0:F1}℃", (t * 0.1));
                }
            }
            else
            {
                item.IsShowValue1 = point2View;
                item.IsShowValue2 = point3View;
                item.IsShowValue3 = point7View;
                item.IsShowValue4 = point8View;

                if (point2View)
                {
                    item.Value1Name = string.Format("{0} IN", Res2Str("heat_source_side"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 214);
                    item.Value1Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point3View)
                {
                    item.Value2Name = string.Format("{0} Out", Res2Str("heat_source_side"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 215);
                    item.Value2Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point7View)
                {
                    item.Value3Name = string.Format("{0} In", Res2Str("load_side"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 219);
                    item.Value3Current = string.Format("{0:F1}℃", (t * 0.1));
                }
                if (point8View)
                {
                    item.Value4Name = string.Format("{0} Out", Res2Str("load_side"));
                    t = CalAddress.mGetConverterAddrToInt16(packet, 220);
                    item.Value4Current = string.Format("{0:F1}℃", (t * 0.1));
                }
            }

            // Run, warning and connection state are copied from the controller as already
            // evaluated, not read from this packet. Only defrosting is decoded here, from bit
            // 0x0010 of register 297.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            ushort errorCode = CalAddress.mGetConverterAddrToUInt16(packet, 297);
            item.IsDefrosting = (errorCode & 0x0010) > 0;
            item.IsConnected = controller.IsConnected;
        }

        /// <summary>
        /// Does nothing for this controller; the floor-plan panel is left unchanged.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Asks the manager to change a bit of register 297, the word CheckControllerIsRunning
            // reads, passing bRun together with the "Run" and "Stop" labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Sends the PC's local time as seven values starting at register 200: hour, minute,
        /// second, day, month, year minus 2000, and day of week from 0 for Sunday. DateTime.Now is
        /// read once, so all fields come from the same instant.
        /// </summary>
        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;

            byte[] packet = GetFC16Packet(controller.ID, 200, new int[] { 
                                                            now.Hour, 
                                                            now.Minute, 
                                                            now.Second, 
                                                            now.Day, 
                                                            now.Month, 
                                                            now.Year - 2000, 
                                                            DayOfWeekToInt(now.DayOfWeek) });
            // No command is queued when GetFC16Packet returns null.
            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }

        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, the same numbers as the DayOfWeek enum. The
        /// default 0 is reached only for values outside the enum.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
                default: return 0;
            }
        }
    }
}
