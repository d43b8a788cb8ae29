/*
 * Implements the device-specific side of one controller type: it builds two fixed read requests
 * (120 registers from address 200, then 115 from 320), joins the two replies in the controller's
 * data buffer, and decodes register bits and values for running state, warnings, list items,
 * floor-plan updates and control-change messages. A periodic logging call folds selected readings
 * into controller.loggingDataForStatus, and SummaryTrendData turns those running max/min/sum/count
 * slots into trend items before clearing them. Daily reports go to an Excel sheet or a printed
 * page using the same thirteen trend addresses: 213–216, 229–235, 239 and 240. Each of these
 * methods works by position, so their slot orders must stay aligned.
 */
using Common;
using Facilities;
using Util;
using Newtonsoft.Json;
using OfficeOpenXml;
using static OfficeOpenXml.ExcelCellBase;
using OfficeOpenXml.Table;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Singleton handler reached through Instance(). It holds no per-device state of its own, so
    /// everything about a particular controller lives in the Controller passed to each method. The
    /// helpers, fonts, colours and report constants it uses (Res2Str, SetExcelText,
    /// DrawTextWithRect, DAILY_REPORT_* and so on) are not declared in this class and come from
    /// BaseProcessProtocolData.
    /// </summary>
    class PT_ESSHP10 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Instance

        /// <summary>
        /// The one shared instance. volatile means that once the locked code in Instance()
        /// publishes the reference, other threads see the fully constructed object.
        /// </summary>
        private static volatile PT_ESSHP10 _instance = null;
        /// <summary>
        /// Lock object used only while _instance is being created, so calls made after creation
        /// never take the lock.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Function to check if _instance has null
        /// </summary>
        /// <returns>Cache of _instance</returns>
        public static PT_ESSHP10 Instance()
        {
            // Fast path: once _instance is set, callers return it without locking.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second check inside the lock. Two threads can both pass the outer test, and
                    // this check stops the second one from building another instance.
                    if (_instance == null)
                        _instance = new PT_ESSHP10();
                }
            }

            return _instance;
        }


        #endregion

        /// <summary>
        /// 제어 신호 변경시 변경 된 신호가 어떤 내용인지 알려주는 텍스트 정보를 제공
        /// </summary>
        /// <param name="itemName">항목 명</param>
        /// <param name="itemUnit">단위 (있을 경우)</param>
        /// <param name="address">신호 주소</param>
        /// <param name="value">변경된 값</param>
        /// <returns>텍스트 정보</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty when the address or value matches no case below, so callers get an empty
            // string rather than null for an unknown signal.
            string sRet = String.Empty;

            // address is the register that was written. The cases group registers by how the new
            // value is shown: as fixed words, as a plain number with its unit, as a number where 0
            // or -1.1 means the 'unused' text, or as one of three choices.
            switch (address)
            {
                // Register 302 is shown as a mode word: 0, 1 and 2 pick the 'cooling', 'heating'
                // and 'cooling_heating' texts. Any other value leaves sRet empty.
                case 302:
                    // Every message has the form 'item changed : text', with 'changed' and the
                    // choice words looked up by key through Res2Str.
                    if (value == 0) sRet = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) sRet = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) sRet = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_heating"));
                        break;
                case 303:
                case 304:
                case 310:
                case 311:
                case 312:
                case 313:
                case 316:
                case 318:
                case 320:
                case 323:
                case 327:
                case 328:
                case 329:
                case 331:
                case 332:
                case 333:
                case 335:
                case 336:
                case 337:
                case 338:
                case 343:
                case 344:
                case 345:
                case 346:
                case 347:
                case 348:
                case 349:
                case 394:
                case 395:
                case 396:
                case 400:
                case 401:
                case 405:
                case 406:
                case 407:
                case 411:
                case 412:
                case 416:
                case 417:
                case 418:
                case 422:
                case 423:
                case 427:
                case 428:
                case 429:
                case 433:
                case 434:
                    // Plain numeric registers. The double is printed with default formatting and
                    // the unit is appended with no space, e.g. value 45 with unit '℃' gives 'name
                    // changed : 45℃'.
                    sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these registers, zero is given a word instead of a number.
                case 306:
                case 307:
                case 308:
                case 309:
                case 315:
                case 317:
                case 319:
                case 321:
                case 322:
                case 324:
                case 353:
                case 354:
                case 355:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 364:
                case 371:
                case 372:
                case 373:
                case 374:
                case 375:
                case 376:
                case 377:
                case 378:
                case 391:
                case 392:
                case 393:
                case 397:
                case 398:
                case 399:
                case 402:
                case 403:
                case 404:
                case 408:
                case 409:
                case 410:
                case 413:
                case 414:
                case 415:
                case 419:
                case 420:
                case 421:
                case 424:
                case 425:
                case 426:
                case 430:
                case 431:
                case 432:
                    // Zero is shown as the 'unused' text instead of '0'. Any other value,
                    // including a negative one, prints as a number with its unit, e.g. 3 with unit
                    // 'min' gives ': 3min'.
                    if (value == 0) sRet = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Register 314 is a three-state setting: 0 gives 'unused', 1 gives 'always2' and 2
                // gives 'run'. Any other value returns an empty string.
                case 314:
                    if (value == 0) sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always2"));
                    else if (value == 2) sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("run"));
                    break;
                case 325:
                case 326:
                case 330:
                    // For 325, 326 and 330 the marker for 'unused' is -1.1 rather than zero. The
                    // test is an exact double comparison, so only a value equal to the literal
                    // -1.1 matches, and -1.0 or -1.2 print as numbers.
                    if (value == -1.1) sRet = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else sRet = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
            }
            
            return sRet;
        }

        /// <summary>
        /// 모든 경고 정보의 개수를 반환하고 items에 각각의 경고 정보를 포함하여 전달 하며 data의 값을 사용하여 판단.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which callers can tell apart from 0, meaning no active
            // warnings.
            if (items == null) return -1;

            // Clearing first means each call reports only the bits set in this data. It also keeps
            // Add from throwing on keys left over from an earlier call.
            items.Clear();

            // Register 298 holds the first sixteen warning flags. The byte at pos+1 is tested for
            // keys 0–7 and the byte at pos for keys 8–15, so pos+1 carries the register's low
            // bits. For example, pos+1 = 0x05 adds key 0 'pump' and key 2 'fan2'.
            int pos = CalAddress.mGetConverterAddressPos(298);
            // Keys are fixed warning numbers from 0 to 38, so a given flag always has the same key
            // whatever else is set. The values are display text.
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("pump"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("fan1"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("fan2"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("comp"));
            // WFS1 and WFS2 are fixed labels added as literal text, not looked up through Res2Str.
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, "WFS1");
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, "WFS2");
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, Res2Str("rp"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, Res2Str("water_outlet_low_temp"));

            // The byte at pos continues register 298's flags with keys 8–15, one bit per key from
            // 0x01 upward.
            if ((data[pos] & 0x01) > 0) items.Add(8, Res2Str("water_outlet_high_temp"));
            if ((data[pos] & 0x02) > 0) items.Add(9, Res2Str("water_inlet_low_temp"));
            if ((data[pos] & 0x04) > 0) items.Add(10, Res2Str("water_inlet_high_temp"));
            if ((data[pos] & 0x08) > 0) items.Add(11, Res2Str("defrost_unstable"));
            if ((data[pos] & 0x10) > 0) items.Add(12, Res2Str("lp_unstable"));
            if ((data[pos] & 0x20) > 0) items.Add(13, Res2Str("oa_inhale_temp_diff"));
            if ((data[pos] & 0x40) > 0) items.Add(14, Res2Str("discharge_temper"));
            if ((data[pos] & 0x80) > 0) items.Add(15, Res2Str("hp"));

            // Register 299 contributes only its two lowest bits, keys 16 and 17. Its other bits
            // are not turned into items here.
            pos = CalAddress.mGetConverterAddressPos(299);
            if ((data[pos + 1] & 0x01) > 0) items.Add(16, Res2Str("lp"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(17, Res2Str("emergency_hp"));

            // Register 300 uses all sixteen bits: the byte at pos+1 gives keys 18–25 and the byte
            // at pos gives keys 26–33.
            pos = CalAddress.mGetConverterAddressPos(300);
            if ((data[pos + 1] & 0x01) > 0) items.Add(18, Res2Str("indoor_unit_ai1"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(19, Res2Str("indoor_unit_ai2"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(20, Res2Str("indoor_unit_ai3"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(21, Res2Str("indoor_unit_ai4"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(22, Res2Str("indoor_unit_ai5"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(23, Res2Str("indoor_unit_ai6"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(24, Res2Str("indoor_unit_ai7"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(25, Res2Str("indoor_unit_ai8"));
            if ((data[pos] & 0x01) > 0) items.Add(26, Res2Str("outdoor_unit_ai1"));
            if ((data[pos] & 0x02) > 0) items.Add(27, Res2Str("outdoor_unit_ai2"));
            if ((data[pos] & 0x04) > 0) items.Add(28, Res2Str("outdoor_unit_ai3"));
            if ((data[pos] & 0x08) > 0) items.Add(29, Res2Str("outdoor_unit_ai4"));
            if ((data[pos] & 0x10) > 0) items.Add(30, Res2Str("outdoor_unit_ai5"));
            if ((data[pos] & 0x20) > 0) items.Add(31, Res2Str("outdoor_unit_ai6"));
            if ((data[pos] & 0x40) > 0) items.Add(32, Res2Str("outdoor_unit_ai7"));
            if ((data[pos] & 0x80) > 0) items.Add(33, Res2Str("outdoor_unit_ai8"));

            // Register 301 contributes its five lowest bits, keys 34–38, all from the byte at
            // pos+1.
            pos = CalAddress.mGetConverterAddressPos(301);
            if ((data[pos + 1] & 0x01) > 0) items.Add(34, Res2Str("hp_sensor"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(35, Res2Str("lp_sensor"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(36, Res2Str("pressure_sensor_comm"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(37, Res2Str("outdoor_unit_comm"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(38, Res2Str("pressure_sensor_comm_unstable"));

            // The return is the number of active warnings, between 0 and 39, and equals
            // items.Count after this call.
            return items.Count();
        }

        /// <summary>
        /// 냉난방기의 가동 상태. 전개도의 그림에 사용 됨.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running state is bit 0 of register 297, read from the byte at pos+1. Register 297 is
            // also the one RunControl writes.
            int pos = CalAddress.mGetConverterAddressPos(297);
            if ((data[pos + 1] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// 냉난방기에 발생하는 경고 체크
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Warning state checks the eight bytes from register 298's position. When each
            // register takes two consecutive bytes, this covers registers 298–301, the range
            // CheckWarningData decodes.
            int pos = CalAddress.mGetConverterAddressPos(298);
            // Any non-zero byte counts, including bits that CheckWarningData never turns into
            // items, so this can return true while CheckWarningData returns 0.
            if (data[pos] > 0 ||
                data[pos + 1] > 0 ||
                data[pos + 2] > 0 ||
                data[pos + 3] > 0 ||
                data[pos + 4] > 0 ||
                data[pos + 5] > 0 ||
                data[pos + 6] > 0 ||
                data[pos + 7] > 0) return true;
            return false;
        }

        /// <summary>
        /// 트랜드 자료 저장. DeviceService에서 Timer 형태로 주기적으로 호출됨.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            // i is the slot index into controller.loggingDataForStatus and goes up after each
            // block. The thirteen blocks therefore fill slots 0–12 in the order SummaryTrendData
            // reads them.
            int i = 0;

            // recent_data indexes line up with register address minus 200, the start of the first
            // polled block. [134] is register 334, whose flags UpdateUIForControllerItem also
            // tests, and [13] is trend address 213. Bit 0x0001 gates slot 0.
            if ((controller.recent_data[134] & 0x0001) > 0)
            {
                // Raw readings are tenths, so a raw 235 is logged as 23.5.
                value = (double)(controller.recent_data[13] * 0.1);
                // A slot with count 0 has nothing accumulated, so the first reading seeds max, min
                // and sum rather than being compared with whatever the slot held.
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    // Later readings widen the range and add to sum. SummaryTrendData divides sum
                    // by count to get the average.
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                // count goes up once per call on either branch.
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                // When the flag bit is clear, count still goes up but nothing is added to sum. For
                // example, a reading of 20.0 followed by one cleared tick leaves sum 20.0 and
                // count 2, which summarise as an average of 10.0.
                controller.loggingDataForStatus[i].count++;
            }
            // Each block repeats the same pattern with the next flag bit, raw index and slot.
            i++;

            // Bit 0x0002 with raw [14], address 214, feeds slot 1.
            if ((controller.recent_data[134] & 0x0002) > 0)
            {
                value = (double)(controller.recent_data[14] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            // Bit 0x0004 with raw [15], address 215, feeds slot 2.
            if ((controller.recent_data[134] & 0x0004) > 0)
            {
                value = (double)(controller.recent_data[15] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            // Bit 0x0008 with raw [16], address 216, feeds slot 3.
            if ((controller.recent_data[134] & 0x0008) > 0)
            {
                value = (double)(controller.recent_data[16] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            // The flag bits move to the high byte here: 0x0100 with raw [29], address 229, feeds
            // slot 4. Bits 0x0010–0x0080 are not tested by this method.
            if ((controller.recent_data[134] & 0x0100) > 0)
            {
                value = (double)(controller.recent_data[29] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            // Bits 0x0200 through 0x4000 follow in order for raw [30] to [35], addresses 230–235,
            // slots 5–10.
            if ((controller.recent_data[134] & 0x0200) > 0)
            {
                value = (double)(controller.recent_data[30] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            if ((controller.recent_data[134] & 0x0400) > 0)
            {
                value = (double)(controller.recent_data[31] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            if ((controller.recent_data[134] & 0x0800) > 0)
            {
                value = (double)(controller.recent_data[32] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            if ((controller.recent_data[134] & 0x1000) > 0)
            {
                value = (double)(controller.recent_data[33] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            if ((controller.recent_data[134] & 0x2000) > 0)
            {
                value = (double)(controller.recent_data[34] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            // Slot 10, with bit 0x4000 and raw [35] (address 235), is the last slot gated by a
            // flag.
            if ((controller.recent_data[134] & 0x4000) > 0)
            {
                value = (double)(controller.recent_data[35] * 0.1);
                if (controller.loggingDataForStatus[i].count == 0)
                {
                    controller.loggingDataForStatus[i].max = value;
                    controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                    if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                    controller.loggingDataForStatus[i].sum += value;
                }
                controller.loggingDataForStatus[i].count++;
            }
            else
            {
                controller.loggingDataForStatus[i].count++;
            }
            i++;

            // Slots 11 and 12, raw [39] and [40] (addresses 239 and 240), have no flag and are
            // sampled on every call.
            value = (double)(controller.recent_data[39] * 0.1);
            if (controller.loggingDataForStatus[i].count == 0)
            {
                controller.loggingDataForStatus[i].max = value;
                controller.loggingDataForStatus[i].min = value;
                controller.loggingDataForStatus[i].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                controller.loggingDataForStatus[i].sum += value;
            }
            controller.loggingDataForStatus[i].count++;
            i++;

            value = (double)(controller.recent_data[40] * 0.1);
            if (controller.loggingDataForStatus[i].count == 0)
            {
                controller.loggingDataForStatus[i].max = value;
                controller.loggingDataForStatus[i].min = value;
                controller.loggingDataForStatus[i].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[i].max) controller.loggingDataForStatus[i].max = value;
                if (value < controller.loggingDataForStatus[i].min) controller.loggingDataForStatus[i].min = value;
                controller.loggingDataForStatus[i].sum += value;
            }
            controller.loggingDataForStatus[i].count++;
            // The final i++ leaves i at 13, the number of slots used. loggingDataForStatus must
            // have at least that many entries or the indexing throws.
            i++;
        }

        /// <summary>
        /// 트랜드 자료 생성. 마지막으로 저장한 로그자료를 30초 단위로 요약하여 자료를 생성. GraphController 또는 ModelController 에서 호출됨.
        /// GraphController의 경우 1초마다 자료 요청, ModelController의 경우 30초마다 자료 요청.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These locals are reused for every slot and overwritten before use, so a slot with no
            // readings never carries the previous slot's numbers into an item.
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;

            // The result gets an entry only for slots that had at least one tick since the last
            // clear.
            TrendLogItems items = new TrendLogItems(controller);

            int i = 0;
            // Slot 0 maps to address 213. The address passed to AddTrendItem is the key that
            // GetTrendDataItemAddress and the report methods use later.
            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                // Each figure is rounded to one decimal on its own, e.g. max 23.46 becomes 23.5.
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                // The average is sum over count, and count includes ticks where the flag was
                // clear. For example, sum 70.5 over count 3 gives 23.5. The count > 0 test above
                // keeps this from dividing by zero.
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                // The arguments are passed in the order max, avg, min, then 0.
                items.AddTrendItem(213, max, avg, min, 0);
            }
            // The addresses continue as 214, 215, 216, 229–235, 239 and 240 for slots 1–12,
            // matching TrendDataLogging's raw indexes plus 200.
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(214, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(215, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(216, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(229, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(230, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(231, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(232, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(233, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(234, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(235, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(239, max, avg, min, 0);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(240, max, avg, min, 0);
            }
            i++;

            // Called only after every slot has been read, so the summary comes from data gathered
            // before the clear.
            controller.ClearLoggingBuffer();

            // Marks now as the start of the next logging interval.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's block on the daily sheet and moves datum past it. datum is the
        /// first column of the block (see ExcelBaseLayoutForDaily), and the caller keeps it between
        /// controllers.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            try
            {
                // Layout comes first so the labels, merges and borders are in place before the
                // values are written.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // The block is thirteen columns wide, one per trend item, so datum 1 becomes 14
                // and the next controller starts in column N.
                datum += 13;
            }
            catch
            {  
                // An exception from either step returns false. datum stays unchanged because the
                // increment comes after both calls, but any cells already written remain on the
                // sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Excel에 Daily 리포트를 출력할때 항목 정보.
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Thirteen entries with the same labels and addresses as the trend slots, in slot
            // order. Only the first ten set horizontalWidth to 10, so DRH, HP and LP keep whatever
            // ExcelTrenditems uses by default.
            ExcelDraw.ExcelTrendGroup xl_elements = new ExcelDraw.ExcelTrendGroup(controller.Name
                , new ExcelDraw.ExcelTrenditems(Res2Str("inlet_water_temper"), 213) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("water_outlet_temper"), 214) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems("PHE/In", 215) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems("PHE/Out", 216) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 229) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("discharge_temper"), 230) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("inhale_temp"), 231) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("condense_temp"), 232) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems("Coil In", 233) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems("Coil Out", 234) { horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems("DRH", 235)
                , new ExcelDraw.ExcelTrenditems("HP", 239)
                , new ExcelDraw.ExcelTrenditems("LP", 240));

            return xl_elements;
        }

        /// <summary>
        /// Draws the fixed part of one controller block. EPPlus GetAddress takes the row first and
        /// the column second, so the fixed numbers 4 to 6 here are rows, while datum and the local
        /// named row hold column numbers. The block spans columns datum to datum+12, with the name
        /// in row 4, labels in rows 5–6 and records from row 7 down.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet is skipped. ExcelPrintDataForDaily also returns at once, and
            // ExcelPrintData still adds 13 to datum and returns true.
            if (ws == null) return;

            #region Write Cell

            int row;
            string address = String.Empty;

            //프리셋 이름
            row = datum + 12;
            // Row 4 across the block's thirteen columns is merged for the controller name; with
            // datum 1 this is A4:M4.
            address = GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Each label merges rows 5 and 6 of one column, starting at column datum, e.g. A5:A6
            // when datum is 1. The labels below follow slot order.
            address = GetAddress(5, datum, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inlet_water_temper"));
            // row moves one column to the right for each label.
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("water_outlet_temper"));
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "PHE/In");
            // Widths are set here only for the PHE/In and PHE/Out columns; the other columns keep
            // their current width.
            ws.Column(row).Width = 10;
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "PHE/Out");
            ws.Column(row).Width = 10;
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("discharge_temper"));
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("inhale_temp"));
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("condense_temp"));
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "Coil In");
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "Coil Out");
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "DRH");
            row++;

            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP");
            row++;

            // There is no increment after the last label, so row ends at datum+12, the block's
            // last column.
            address = GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP");

            #endregion

            #region Draw Border

            row = datum + 12;
            // Draws a thin outline around the whole block, given by its four corner cells: rows 4
            // to 6+DAILY_REPORT_TOTAL_RECORD_COUNT, which is one row per record below the labels,
            // across columns datum to datum+12.
            SetBorderAround(ws, GetAddress(4, datum), GetAddress(4, row), GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 12;

            // Top and bottom lines on row 5, plus a bottom line on row 6, separate the name row
            // from the labels and the labels from the data.
            address = GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                
            row = datum;
            row += 12;
            address = GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //Data Y 구분선
            row = datum;
            // The loop starts one column in and steps by two, putting left and right borders on
            // columns datum+1, +3, +5, +7, +9 and +11. This gives every column of the block a
            // vertical line from row 5 down to the last record row.
            row++;

            address = GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //Data X 구분선
            row = (char)(datum + 12);
            // For record rows 7 up to 5+DAILY_REPORT_TOTAL_RECORD_COUNT, a dotted bottom line runs
            // across the block's columns. The last record row is left to the thin outline.
            for (int i = 0 ; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            }

            #endregion
        }

        /// <summary>
        /// Fills the record cells of one block. Column datum+k holds slot k's averages for k from 0
        /// to 12, one per row from row 7. Only avg is written; each LogValue's other figures do not
        /// reach the sheet.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null log leaves the block with only its labels and borders.
            if (logValues == null) return;
            int row;
            string address = String.Empty;

            // row again holds a column number. It moves on once per address whether or not that
            // address has data, so a missing key leaves its column blank without shifting later
            // columns.
            row = datum;

            if (logValues.ContainsKey(213))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(213, out sub_list))
                {
                    if (sub_list != null)
                    {
                        // sub_list is read at indexes 0 to DAILY_REPORT_TOTAL_RECORD_COUNT-1, so
                        // each array needs at least that many entries.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Entries whose bSet is false are skipped, leaving that record's cell
                            // empty.
                            if (sub_list[i].bSet)
                            {
                                // Record i goes in row i+7, below the name and label rows. With
                                // datum 1, record 0 of address 213 lands in A7.
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(214))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(214, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(215))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(215, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(216))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(216, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(229))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(229, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(230))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(230, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(231))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(231, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(232))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(232, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(233))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(233, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(234))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(234, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(235))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(235, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(239))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(239, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
            row++;

            if (logValues.ContainsKey(240))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(240, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (sub_list[i].bSet)
                            {
                                address = GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, sub_list[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get Trend Items
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. Otherwise the list is replaced with the thirteen display
            // names.
            if (items == null) return -1;

            items.Clear();

            // Each name's position in this list is the trend index that GetTrendDataItemAddress
            // turns back into an address, so the two methods must keep the same order.
            items.Add(Res2Str("inlet_water_temper"));
            items.Add(Res2Str("water_outlet_temper"));
            items.Add("PHE/In");
            items.Add("PHE/Out");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("discharge_temper"));
            items.Add(Res2Str("inhale_temp"));
            items.Add(Res2Str("condense_temp"));
            items.Add("Coil In");
            items.Add("Coil Out");
            items.Add("DRH");
            items.Add("HP");
            items.Add("LP");

            // Always 13 when items is not null.
            return items.Count();
        }

        /// <summary>
        /// Get Address by Trend Index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // UInt16.MaxValue (65535) is returned for any index outside 0–12, including negative
            // ones, as a marker for no address.
            UInt16 address = UInt16.MaxValue;

            // Index 4 jumps from 216 to 229 and index 11 from 235 to 239, following the trend
            // slots rather than consecutive registers.
            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 215;
            else if (index == 3) address = 216;
            else if (index == 4) address = 229;
            else if (index == 5) address = 230;
            else if (index == 6) address = 231;
            else if (index == 7) address = 232;
            else if (index == 8) address = 233;
            else if (index == 9) address = 234;
            else if (index == 10) address = 235;
            else if (index == 11) address = 239;
            else if (index == 12) address = 240;

            return address;
        }

        /// <summary>
        /// Get Polling Data
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // A full poll is two requests. GetPollingData builds requests only for index 0 and
            // index 1.
            return 2;
        }

        /// <summary>
        /// Builds one 8-byte read request for station id: the id, function byte 0x03, start
        /// address, register count, then a 16-bit CRC over the first six bytes. Index 0 reads 120
        /// registers from 200 (200–319) and index 1 reads 115 from 320 (320–434), so together the
        /// two replies cover 200–434 with no gap.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 start_address;
            byte[] conv = null;

            if (index == 0)
            {
                byte[] sendData = new byte[8];
                sendData[0] = id;
                sendData[1] = 0x03;

                // start_address is reused for the address, the count and the CRC. Values go out
                // high byte first: BitConverter gives the low byte first on little-endian
                // machines, so conv[1] is sent before conv[0]. For example, 200 = 0x00C8 is sent
                // as 0x00 then 0xC8.
                start_address = 200;
                conv = BitConverter.GetBytes(start_address);
                sendData[2] = conv[1];
                sendData[3] = conv[0];

                // The register count of 120 = 0x0078 is also sent high byte first.
                start_address = 120;
                conv = BitConverter.GetBytes(start_address);
                sendData[4] = conv[1];
                sendData[5] = conv[0];

                // The CRC covers bytes 0–5 only and is written with its high byte at [6] and its
                // low byte at [7].
                start_address = CRC.GetCRC16(sendData, 6);
                conv = BitConverter.GetBytes(start_address);
                sendData[6] = conv[1];
                sendData[7] = conv[0];

                return sendData;
            }
            else if (index == 1)
            {
                byte[] sendData = new byte[8];
                sendData[0] = id;
                sendData[1] = 0x03;

                // The second block starts at 320, straight after 200 + 120.
                start_address = 320;
                conv = BitConverter.GetBytes(start_address);
                sendData[2] = conv[1];
                sendData[3] = conv[0];

                // 115 registers, so the last one read is 434, the highest address
                // GetControllingString handles.
                start_address = 115;
                conv = BitConverter.GetBytes(start_address);
                sendData[4] = conv[1];
                sendData[5] = conv[0];

                start_address = CRC.GetCRC16(sendData, 6);
                conv = BitConverter.GetBytes(start_address);
                sendData[6] = conv[1];
                sendData[7] = conv[0];

                return sendData;
            }

            // Any other index gives null, which callers must check before sending.
            return null;
        }

        /// <summary>
        /// Collects the two replies in the controller's buffer and returns true only when the
        /// second reply completes the set. Which reply is expected depends on whether anything is
        /// buffered yet.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first reply, for the block at 200, is expected.
            if (controller.DataBufferingCount == 0)
            {
                // The expected length is 120 registers × 2 bytes + 5 = 245.
                if (length == 120 * 2 + 5)
                {
                    // The first reply is passed to BufferingData with offset 0 and length - 2,
                    // which is 243 for a valid reply.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else controller.ClearDataBuffer();
            }
            else
            {
                // The second reply should be 115 × 2 + 5 = 235 bytes.
                if (length == 115 * 2 + 5)
                {
                    // Passed with offset 3 and length - 3. The true return tells the caller the
                    // full set is now buffered.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else controller.ClearDataBuffer();
            }

            // A reply of the wrong length clears the buffer, so a bad or out-of-order frame
            // restarts collection from the first reply. false also covers a good first reply still
            // waiting for its partner.
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Thirteen columns of 50 pixels each in PrintLogData.
            return 650;
        }

        /// <summary>
        /// Draws one printed page of the daily log: the controller name, a header row of thirteen
        /// labels, then a grid of averages with one 50×20 cell per record and column. PageNo
        /// arrives 1-based and chooses which slice of each LogValue array is printed.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            // Every page except the last prints DAILY_REPORT_RECORD_COUNT_PER_PAGE rows. The page
            // numbered DAILY_REPORT_PAGE_COUNT prints DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE
            // rows.
            int reportCount = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if (PageNo == DAILY_REPORT_PAGE_COUNT) reportCount = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // The last-page test uses the 1-based number, so it must stay before this step, which
            // turns PageNo into a 0-based index. A PageNo of 0 stays 0 and prints the same slice
            // as page 1.
            if (PageNo != 0) PageNo--;

            // The title band is 30 pixels high across the full 650-pixel width and starts 70
            // pixels down.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);

            topOffset += 30;

            // Header cells are 50 wide and 40 high at leftOffset + 50 × column, in slot order.
            DrawTextWithRect(Res2Str("inlet_water_temper"), g, mNormalFont, leftOffset, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("water_outlet_temper"), g, mNormalFont, leftOffset + 50, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE In", g, mNormalFont, leftOffset + 100, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("PHE Out", g, mNormalFont, leftOffset + 150, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge_temper"), g, mNormalFont, leftOffset + 250, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("inhale_temp"), g, mNormalFont, leftOffset + 300, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("condense_temp"), g, mNormalFont, leftOffset + 350, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil In", g, mNormalFont, leftOffset + 400, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("Coil Out", g, mNormalFont, leftOffset + 450, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("DRH", g, mNormalFont, leftOffset + 500, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("HP", g, mNormalFont, leftOffset + 550, topOffset, 50, 40, mSFAlignmentCenter);
            DrawTextWithRect("LP", g, mNormalFont, leftOffset + 600, topOffset, 50, 40, mSFAlignmentCenter);

            // Data starts at 70 + 30 + 40 = 140 pixels from the top. originalTopOffset lets each
            // column restart at that height.
            topOffset += 40;
            int originalTopOffset = topOffset;
            // The first column holds address 213.
            if (logValues.ContainsKey(213))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(213, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            // The record index is i + PageNo × DAILY_REPORT_RECORD_COUNT_PER_PAGE,
                            // so page 2 (PageNo 1 after the decrement) starts at record
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. Each array must reach the last
                            // index the final page asks for.
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                // A set entry prints its avg with default ToString formatting in
                                // the cell.
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset entry still gets an empty rectangle, so the grid has no
                                // gaps.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // A missing address draws reportCount empty rectangles. A key that is present with
                // a null array draws nothing at all for that column.
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Each following column resets to the first data row and moves 50 pixels right: 214 at
            // +50, 215 at +100, and so on up to 240 at +600.
            topOffset = originalTopOffset;
            if (logValues.ContainsKey(214))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(214, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(215))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(215, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(216))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(216, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(229))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(229, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(230))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(230, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(231))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(231, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(232))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(232, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(233))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(233, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(234))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(234, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(235))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(235, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 500, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(239))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(239, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = originalTopOffset;
            if (logValues.ContainsKey(240))
            {
                LogValue[] sub_list = null;
                if (logValues.TryGetValue(240, out sub_list))
                {
                    if (sub_list != null)
                    {
                        for (int i = 0; i < reportCount; i++)
                        {
                            if (sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(sub_list[i + (PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 600, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < reportCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 600, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // Detail view for this controller type, built from the controller and its name.
            BaseDetailView view = new DV_ESSHP10(controller, controller.Name);
            // InitializeUI runs before the view is returned, so callers receive it already
            // initialised.
            view.InitializeUI();

            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // List entry with four label/value pairs, inlet, outlet, PHE In and PHE Out, each
            // showing '-℃' until UpdateUIForControllerItem fills them from addresses 213–216. The
            // number 4 is passed along with them.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID
                , controller.Name
                , Res2Str("inlet_water_temper"), "-℃"
                , Res2Str("water_outlet_temper"), "-℃"
                , "PHE In", "-℃"
                , "PHE Out", "-℃"
                , 4);

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // When the controller does not reply, the item is reset through InitDataForNoReply;
            // nothing else is changed here.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the four list values from a received packet. Each value shows only when its
        /// flag in register 334 is set; otherwise it is hidden rather than left showing an old
        /// number.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] arrData = new byte[2];
            Int16 iTemp;

            // The flags are in register 334's byte at pos+1: 0x01 for 213, 0x02 for 214, 0x04 for
            // 215 and 0x08 for 216. These are the same bits TrendDataLogging tests in
            // recent_data[134].
            int pos = CalAddress.mGetConverterAddressPos(334);
            if ((packet[pos + 1] & 0x01) > 0)
            {
                // Readings are signed 16-bit tenths formatted to one decimal: raw 235 shows
                // '23.5℃' and raw -53 shows '-5.3℃'.
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", (double)(iTemp * 0.1));
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            if ((packet[pos + 1] & 0x02) > 0)
            {
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value2Current = string.Format("{0:F1}℃", (double)(iTemp * 0.1));
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            if ((packet[pos + 1] & 0x04) > 0)
            {
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 215);
                item.Value3Current = string.Format("{0:F1}℃", (double)(iTemp * 0.1));
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            if ((packet[pos + 1] & 0x08) > 0)
            {
                iTemp = CalAddress.mGetConverterAddrToInt16(packet, 216);
                item.Value4Current = string.Format("{0:F1}℃", (double)(iTemp * 0.1));
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Running and warning states are copied from the controller's own fields rather than
            // decoded from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // This method runs only when a packet has arrived, so the item is marked connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_ESSHP10 instance with the same
            // controller and packet.
            FPP_ESSHP10.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Run Control
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // 제어 버튼을 클릭 하여 제어 명령을 냉난방기에게 보낸다.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 297, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// Set current Datatime
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
            //not implementation
        }

    }
}
