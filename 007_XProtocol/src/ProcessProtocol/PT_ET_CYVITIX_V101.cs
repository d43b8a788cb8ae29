/*
 * Implements one controller model's protocol: it builds two Modbus read requests, assembles their
 * replies into the controller's buffer, and decodes status, warning and settings-change data into
 * localized text. Per-poll samples for eight channels build up in controller.loggingDataForStatus
 * through TrendDataLogging. SummaryTrendData turns those running max, min, sum and count into a
 * TrendLogItems record and then clears the buffer, so each logging window needs its samples first
 * and its summary last. The channels are keyed by addresses 228, 229, 213, 214, 226, 227, 220 and
 * 221. That order is repeated in the Excel template and sheet, the printed log, the trend item
 * lists and the address lookup, so those methods must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Common;
using Util;
using XControls;
using Common.ExcelDraw;
using OfficeOpenXml;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using System.Linq;
using static OfficeOpenXml.ExcelErrorValue;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// 버전 1.0.1
    /// </summary>
    public class PT_ET_CYVITIX_V101 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region :: Singloton ::
        /// <summary>
        /// Marked volatile so a thread taking the unlocked fast path in Instance() reads the latest
        /// published reference rather than a cached null.
        /// </summary>
        static volatile PT_ET_CYVITIX_V101 _instance = null;
        /// <summary>
        /// Lock object used only by Instance() to make the creation step exclusive.
        /// </summary>
        static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking. The outer test skips the lock once the instance exists. The
        /// inner test stops a second thread that also saw null from creating another object after
        /// the first thread releases the lock. The class declares no constructor, so the compiler's
        /// public one still exists, and this method only guarantees that its own callers share one
        /// object.
        /// </summary>
        public static PT_ET_CYVITIX_V101 Instance()
        {
            // It's a our instance.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_ET_CYVITIX_V101();
                }
            }
            return _instance;
        }
        #endregion
        #region IProcessProtocolData Members
        /// <summary>
        /// Builds the log message for a setting written to the given address. The switch groups
        /// addresses by how the value is shown: as a plain number, with a sentinel that means
        /// "unused", or as an enumeration mapped to resource text. An address not listed here
        /// returns an empty string. So does an enumeration value outside the listed cases, for
        /// example 3 for address 344.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string ret = string.Empty;

            switch (address)
            {
                // The first group always prints the number followed by the unit, with no sentinel.
                // For example, address 305 with value 40 and unit "%" gives itemName, the
                // "changed" text, " : 40%".
                case 258:   // FAN RPM SET
                case 259:   // FAN RPM SET
                case 260:   // FAN RPM SET

                case 305:   // COOLING CAP SET
                case 306:   // COOLING CAP SET

                case 322:   // MODBUS LIMIT SET
                case 323:   // MODBUS LIMIT SET
                case 324:   // MODBUS LIMIT SET
                case 325:   // MODBUS LIMIT SET
                case 326:   // MODBUS LIMIT SET
                case 327:   // MODBUS LIMIT SET
                case 328:   // MODBUS LIMIT SET
                case 329:   // MODBUS LIMIT SET

                case 334:   // MODBUS LIMIT SET
                case 335:   // MODBUS LIMIT SET
                case 336:   // MODBUS LIMIT SET
                case 337:   // MODBUS LIMIT SET

                case 342:   // DISCHARGE LIMIT TEMPER
                case 343:   // DISCHARGE LIMIT TEMPER

                case 355:   // COOLING CAP OPEN LIMIT AFTER 3WAY VALVE OPEN

                case 358:   // CALIBRATION TEMPER
                case 359:   // CALIBRATION TEMPER
                case 360:   // CALIBRATION HUMI
                case 361:   // CALIBRATION HUMI

                    // The value and unit are joined with no space. The double is formatted with
                    // its default ToString, so 25 prints as "25" and 25.5 as "25.5", using the
                    // current culture's decimal separator.
                    ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // In the second group, zero is the sentinel for "unused" and every other value
                // prints as a number with its unit.
                case 248:   // HEATER CAPA SET
                case 249:   // HEATER CAPA SET
                case 250:   // HEATER CAPA SET
                case 251:   // HEATER CAPA SET

                case 253:   // COOLING CAP SET

                case 261:   // MODBUS ADDRESS SET
                case 262:   // MODBUS ADDRESS SET

                case 287:   // OVER HEATER ALARM SET TEMPER
                case 288:   // OVER HEATER ALARM SET TEMPER
                case 289:   // OVER HEATER ALARM SET TEMPER
                case 290:   // OVER HEATER ALARM SET TEMPER
                case 291:   // OVER HEATER ALARM SET TEMPER
                case 292:   // OVER HEATER ALARM SET TEMPER
                case 293:   // OVER HEATER ALARM SET TEMPER
                case 294:   // OVER HEATER ALARM SET TEMPER

                case 295:   // OVER HEATER ALARM SET TEMPER
                case 296:   // OVER HEATER ALARM SET TEMPER
                case 297:   // OVER HEATER ALARM SET TEMPER
                case 298:   // OVER HEATER ALARM SET TEMPER

                case 299:   // SENSOR ALARM SET
                case 300:   // SENSOR ALARM SET
                case 301:   // SENSOR ALARM SET
                case 302:   // SENSOR ALARM SET
                case 303:   // SENSOR ALARM SET
                case 304:   // SENSOR ALARM SET

                case 351:   // COMP ON TEMP
                case 353:   // COOLING CAP SET WHEN COMP ON
                case 354:   // WAIT COMP ON TIME WHEN COOLING CAP SET

                case 356:   // MODBUS ADDRESS SET
                case 357:   // MODBUS ADDRESS SET

                    // This is an exact floating-point comparison with 0. Address 287 with value 0
                    // gives the "unused" text, while value 60 with unit "℃" gives "... : 60℃".
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these two addresses, -201 is the "unused" sentinel instead of 0, so a limit
                // of 0 prints as "0" plus the unit.
                case 254:   // DISCHARGE 1 LIMIT TEMPER
                case 255:   // DISCHARGE 2 LIMIT TEMPER
                    if (value == Convert.ToDouble(-201))   // unused
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For the low-temperature addresses the sentinel is -1, so both 0 and -201 print
                // as ordinary numbers here.
                case 256:   // DISCHARGE 1 LOW TEMPER
                case 257:   // DISCHARGE 2 LOW TEMPER
                    if (value == Convert.ToDouble(-1))   // unused
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        ret = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Each sensor-defective address takes one of three codes: 0 maps to "unused", 1 to
                // "temper" and 2 to "humi". Any other code leaves ret empty.
                case 318:   // SENSOR DEFectIvE CHANGED
                case 319:   // SENSOR DEFectIvE CHANGED
                case 320:   // SENSOR DEFectIvE CHANGED
                case 321:   // SENSOR DEFectIvE CHANGED
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;
                // Control style 0 maps to "manual" and 1 to "auto". Any other value returns the
                // empty string.
                case 344:   // CONTROL STYLE CHANGED
                    //'0x0000:수동, 0x01:자동
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                // A literal digit one higher than the value is appended to the "sensor" text, so
                // value 0 shows sensor 1 and value 1 shows sensor 2.
                case 345:   //  TEMPER SENSOR CHANGED
                case 346:   //  TEMPER SENSOR CHANGED
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("sensor"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("sensor"));
                    break;
                // Value 0 gives the "indivisual" text with "1" appended, and value 1 gives the
                // "temper_humi" text with "2" appended. Other values give an empty string.
                case 347:   // USER TEMPER & HUMI SENSOR CHANGED
                    //'실내외 온습도 센서 전용(0=개별,1=평균)
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("temper_humi"));
                    break;
                // For value 0 the literal "ON/OFF" is written directly rather than looked up with
                // Res2Str, so it reads the same in every language. Value 1 uses the "proportion"
                // text.
                case 350:   // COMP CONTROL STYLE CHANGED
                    //'0x0000:온오프, 0x0001:비례제어
                    if (value == 0)
                        ret = string.Format("{0} {1} : ON/OFF", itemName, Res2Str("changed"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                // Value 0 maps to "unused", 1 to "time" and 2 to "temper". Other values leave ret
                // empty.
                case 352:	// TEMPER REBOOT STYLE CHANGED
                    if (value == 0)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2)
                        ret = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Decodes the warning words into items, keyed by flag number 0 to 21, each with its
        /// resource text. It returns how many flags are set, or -1 when items is null. The data
        /// array is indexed directly, so a null or short buffer throws here.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Clearing first matters because Dictionary.Add throws on a key that is already
            // present, so a reused dictionary would fail on the second call.
            items.Clear();

            // The byte one past the position CalAddress gives for register 245 is read first and
            // supplies flags 0 to 7. For example, a byte of 0x05 adds flag 0 ("air_blower") and
            // flag 2 ("lp").
            int pos = CalAddress.mGetConverterAddressPos(245) + 1;

            if ((data[pos] & 0x01) > 0) items.Add(0, Res2Str("air_blower"));              // 송풍기 이상을 설정 했습니다.
            if ((data[pos] & 0x02) > 0) items.Add(1, Res2Str("comp"));                    // 압축기 이상을 설정 했습니다.
            if ((data[pos] & 0x04) > 0) items.Add(2, Res2Str("lp"));                      // LP SW 주의를 설정 했습니다.
            if ((data[pos] & 0x08) > 0) items.Add(3, Res2Str("hp"));                      // HP SW 주의를 설정 했습니다.
            if ((data[pos] & 0x10) > 0) items.Add(4, Res2Str("comp_overheat"));           // 압축기 과열 주의를 설정 했습니다.
            if ((data[pos] & 0x20) > 0) items.Add(5, Res2Str("temper_damper"));           // 온도조절전자댐퍼 상태를 설정 했습니다.
            if ((data[pos] & 0x40) > 0) items.Add(6, Res2Str("humi_damper"));             // 습도조절전저댐뎌 상태를 설정 했습니다.
            if ((data[pos] & 0x80) > 0) items.Add(7, Res2Str("humidify"));                // 가습관련 부품 문제 주의를 설정 했습니다.

            // Stepping back one byte reads the other half of the same register, which supplies
            // flags 8 to 15. A byte of 0x80 here adds flag 15 ("sensor1_humi").
            pos--;
            if ((data[pos] & 0x01) > 0) items.Add(8, Res2Str("dehumi"));                  // 제습관련 부품 문제 주의
            if ((data[pos] & 0x02) > 0) items.Add(9, Res2Str("lp_unstable"));             // LP SW 불안정 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x04) > 0) items.Add(10, Res2Str("low_temper"));             // 토출냉매온도 저온 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x08) > 0) items.Add(11, Res2Str("high_temper"));            // 토출냉매온도 과온 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x10) > 0) items.Add(12, Res2Str("low_humi"));               // 실내습도 과저습도 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x20) > 0) items.Add(13, Res2Str("high_humi"));              // 실내습도 과고습도 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x40) > 0) items.Add(14, Res2Str("sensor1_temper"));         // 토출냉매온도1 센서 문제 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x80) > 0) items.Add(15, Res2Str("sensor1_humi"));           // 실내 습도1 센서 문제 주의 상태를 설정 했습니다.
            // Register 246 is read the same way, but only its byte at position+1 is tested and
            // only bits 0x01 to 0x20, giving flags 16 to 21.
            pos = CalAddress.mGetConverterAddressPos(246) + 1;
            if ((data[pos] & 0x01) > 0) items.Add(16, Res2Str("sensor2_temper"));         // 실내 온도2 센서 문제 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x02) > 0) items.Add(17, Res2Str("sensor2_humi"));           // 실내 습도2 센서 문제 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x04) > 0) items.Add(18, Res2Str("discharge1_sensor"));      // 토출냉매온도1 온도센서 상태를 설정 했습니다.
            if ((data[pos] & 0x08) > 0) items.Add(19, Res2Str("discharge2_sensor"));      // 토출냉매온도2 온도센서 상태를 설정 했습니다.
            if ((data[pos] & 0x10) > 0) items.Add(20, Res2Str("discharge1_overheat"));    // 토출냉매온도1 과열 주의 상태를 설정 했습니다.
            if ((data[pos] & 0x20) > 0) items.Add(21, Res2Str("discharge2_overheat"));    // 토출냉매온도2 과열 주의 상태를 설정 했습니다.
            // Count() here is the LINQ extension on the dictionary. Because every key is a
            // distinct bit, the result ranges from 0 to 22.
            return items.Count();
        }
        /// <summary>
        /// Reports running from a single status bit in the caller's data.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Index 92 is a fixed byte offset into the data passed in. Only bit 0x01 is tested, so
            // the other bits in that byte do not affect the result.
            if ((data[92] & 0x01) > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Reports a warning when any bit at all is set in bytes 93 through 96. Unlike
        /// CheckWarningData, it does not pick out individual flags.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            return false;
        }
        /// <summary>
        /// Adds one sample to each of eight running statistics slots. Each raw reading from
        /// controller.recent_data is scaled by 0.1, so a raw 235 becomes 23.5. Each recent_data
        /// index is the slot's summary address minus 200, the same 200 used as the start address of
        /// polling request 0. For example, index 28 pairs with address 228 and index 13 with
        /// address 213.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val;
            // Slot 0 reads recent_data[28] and is summarised under address 228.
            int index = 0;      // Current Temper
            val = controller.recent_data[28] * 0.1;
            // The first sample of a window seeds max, min and sum. Without this, the defaults
            // would take part in the comparisons: readings of 23.5 and 24.1 would keep a min of 0
            // instead of 23.5.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                // Later samples only widen the range. For samples 23.5 then 24.1, max ends at
                // 24.1, min at 23.5, sum at 47.6 and count at 2.
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            // Count is incremented on both paths and is the divisor SummaryTrendData uses for the
            // mean.
            controller.loggingDataForStatus[index].count += 1;

            // Slot 1 reads recent_data[29] and is summarised under address 229.
            index = 1;      // Current Humi
            val = controller.recent_data[29] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;

            // Slot 2 reads recent_data[13] and is summarised under address 213.
            index = 2;      // Temper 1
            val = controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;

            // Slot 3 reads recent_data[14] and is summarised under address 214.
            index = 3;      // Humi 1
            val = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;

            // Slot 4 reads recent_data[26] and is summarised under address 226.
            index = 4;      // Temper 2
            val = controller.recent_data[26] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;

            // Slot 5 reads recent_data[27] and is summarised under address 227.
            index = 5;      // Humi 2
            val = controller.recent_data[27] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;

            // Slot 6 reads recent_data[20] and is summarised under address 220.
            index = 6;      // Temper discharge 1
            val = controller.recent_data[20] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;

            // Slot 7 reads recent_data[21] and is summarised under address 221.
            index = 7;      // Temper discharge 2
            val = controller.recent_data[21] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = val;
                controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = val;
                if (val < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = val;
                controller.loggingDataForStatus[index].sum += val;
            }
            controller.loggingDataForStatus[index].count += 1;
        }
        /// <summary>
        /// Turns the current logging window into a TrendLogItems record. For each slot that
        /// received samples, it adds max, mean and min, each rounded to one decimal. A slot with a
        /// count of zero is skipped, so the record can hold fewer than eight items. The buffer is
        /// then cleared and the window's start time reset, which begins the next window.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These three locals are reused by every slot and overwritten before each AddTrendItem
            // call, so no value carries over from one slot to the next.
            double max_velue = 0;
            double min_value = 0;
            double avg_value = 0;
            TrendLogItems log = new TrendLogItems(controller);

            int index = 0;      // Current Temper
            // The count check keeps an empty slot out of the log and also guards the division
            // below against a zero divisor.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                // The mean is sum divided by count. With sum 47.6 and count 2, it is 23.8, which
                // Math.Round(…, 1) leaves unchanged. Math.Round uses banker's rounding by default,
                // so a midpoint such as 23.85 does not always round up.
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                // Only slots 0 and 1 pass two extra arguments: the value from recent_data[58] or
                // [59] scaled by 0.1, and true. The other six slots use the four-argument call.
                log.AddTrendItem(228, max_velue, avg_value, min_value, controller.recent_data[58] * 0.1, true);  // SET TEMPERING
            }

            index = 1;      // Current Humi
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                // The second extra value comes from recent_data[59], read at summary time rather
                // than averaged over the window.
                log.AddTrendItem(229, max_velue, avg_value, min_value, controller.recent_data[59] * 0.1, true);  // SET HUMINITY
            }

            index = 2;      // Temper 1
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                // Slots 2 to 7 record only max, mean and min under their address.
                log.AddTrendItem(213, max_velue, avg_value, min_value);
            }

            index = 3;      // Humi 1
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                log.AddTrendItem(214, max_velue, avg_value, min_value);
            }

            index = 4;      // Temper 2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                log.AddTrendItem(226, max_velue, avg_value, min_value);
            }

            index = 5;      // Humi 2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                log.AddTrendItem(227, max_velue, avg_value, min_value);
            }

            index = 6;      // Temper discharge 1
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                log.AddTrendItem(220, max_velue, avg_value, min_value);
            }

            index = 7;      // Temper discharge 2
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max_velue = controller.loggingDataForStatus[index].max;
                max_velue = Math.Round(max_velue, 1);
                min_value = controller.loggingDataForStatus[index].min;
                min_value = Math.Round(min_value, 1);
                avg_value = (double)controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg_value = Math.Round(avg_value, 1);
                log.AddTrendItem(221, max_velue, avg_value, min_value);
            }

            // The clear must come after every slot has been read. Clearing earlier would produce
            // an empty record and lose the window's statistics.
            controller.ClearLoggingBuffer();
            // DateTime.Now is local time and marks the start of the next window.
            controller.first_data_logging_time = DateTime.Now;
            return log;
        }
        /// <summary>
        /// Writes this controller's block into the daily sheet, starting at column datum. EPPlus's
        /// GetAddress takes a row and then a column, so datum is a column index, and the block
        /// covers columns datum to datum+9. On success datum moves on by 10, so the next
        /// controller's block starts right after this one.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // 기본 제목 표시
                ExcelBaseLayout(worksheet, datum, controller.Name);

                // 출력
                ExcelPrintData(worksheet, datum, log);

                // 다음 위치로 이동
                datum += 10;
            }
            catch
            {
                // Any exception from the layout or data writers, such as a LogValue array shorter
                // than DAILY_REPORT_TOTAL_RECORD_COUNT, is swallowed and reported as false. In
                // that case datum is not advanced, although some cells may already have been
                // written.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the eight Excel trend groups in the same order and with the same addresses as
        /// the summary. The first two groups each carry a "setting" item flagged true and a
        /// "measure" item flagged false for the same address, while the other six carry a single
        /// address.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup results;
            // The array size must equal the number of groups filled below, because a slot left
            // unassigned would stay null inside the returned group.
            ExcelTrenditems[] items = new ExcelTrenditems[8];

            items[0] = new ExcelTrenditems(Res2Str("control_temper"),
                                        // current trend
                                        new ExcelTrenditem(Res2Str("setting"), 228, true),
                                        new ExcelTrenditem(Res2Str("measure"), 228, false)
                                        );
            items[1] = new ExcelTrenditems(Res2Str("control_humi"),
                                        // current trend
                                        new ExcelTrenditem(Res2Str("setting"), 229, true),
                                        new ExcelTrenditem(Res2Str("measure"), 229, false)
                                        );
            items[2] = new ExcelTrenditems(Res2Str("temper1"), 213);
            items[3] = new ExcelTrenditems(Res2Str("humi1"), 214);
            items[4] = new ExcelTrenditems(Res2Str("temper2"), 226);
            items[5] = new ExcelTrenditems(Res2Str("humi2"), 227);
            items[6] = new ExcelTrenditems(Res2Str("discharge1"), 220);
            items[7] = new ExcelTrenditems(Res2Str("discharge2"), 221);

            // The group is labelled with the controller's name and takes the eight-item array as
            // built.
            results = new Common.ExcelDraw.ExcelTrendGroup(controllerName, items);

            return results;
        }

        /// <summary>
        /// Draws the fixed frame of one controller block. Row 4 holds the merged controller name,
        /// row 5 the channel names and row 6 the setting/measure sub-headers. Data rows run from 7
        /// to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, and the block covers columns datum to datum+9.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // With no worksheet nothing is drawn, and the data writer makes the same check.
            if (ws == null)
                return;

            string address = string.Empty;
            int y;
            // Here y is a column. datum+9 is the last of the block's ten columns.
            y = datum + 9;
            // The name cell is merged across row 4 from column datum to datum+9.
            address = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                true,
                ref excelFontColor,
                ref excelCellColor,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                controllerName
                );

            // The Control Temper label covers row 5 in columns datum and datum+1, one above each
            // of its two sub-header columns.
            y = datum;      // Control Temper
            y++;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("control_temper")
                );

            // The Control Humi label covers row 5 in columns datum+2 and datum+3.
            y++;      // Control Humi
            address = ExcelCellBase.GetAddress(5, (int)y, 5, y + 1);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("control_humi")
                );

            // Single-value channels have no sub-header, so each label merges rows 5 and 6 in one
            // column, starting at datum+4 for Temper 1.
            y += 2;      // Temper 1
            address = ExcelCellBase.GetAddress(5, (int)y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("temper1")
                );

            // Humi 1 takes column datum+5. The label fill alternates between excelCellColor3 and
            // excelCellColor4 from one channel to the next.
            y++;      // Humi 1
            address = ExcelCellBase.GetAddress(5, (int)y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("humi1")
                );

            // Temper 2 takes column datum+6.
            y++;      // Temper 2
            address = ExcelCellBase.GetAddress(5, (int)y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("temper2")
                );

            // Humi 2 takes column datum+7.
            y++;      // Humi 2
            address = ExcelCellBase.GetAddress(5, (int)y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("humi2")
                );

            // Discharge 1 takes column datum+8.
            y++;      // Temper discharge 1
            address = ExcelCellBase.GetAddress(5, (int)y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("discharge1")
                );

            // Discharge 2 takes column datum+9, the block's last column.
            y++;      // Temper discharge 2
            address = ExcelCellBase.GetAddress(5, (int)y, 6, y);
            ws.Cells[address].Merge = true;
            SetExcelText
                (
                ws,
                address,
                10f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("discharge2")
                );

            // The row 6 sub-headers go in columns datum to datum+3 in the order setting, measure,
            // setting, measure, one pair under each control label.
            y = datum;
            // The post-increment builds the address from the current column and then moves y to
            // the next one.
            address = ExcelCellBase.GetAddress(6, y++);
            SetExcelText
                (
                ws,
                address,
                9f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting")
                );
            ws.Column(y).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, y++);
            SetExcelText
                (
                ws,
                address,
                9f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure")
                );
            ws.Column(y).Width = 6.63;

            address = ExcelCellBase.GetAddress(6, y++);
            SetExcelText
                (
                ws,
                address,
                9f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("setting")
                );
            ws.Column(y).Width = 6.63;

            // No increment here, so y stays on the fourth sub-header column.
            address = ExcelCellBase.GetAddress(6, y);
            SetExcelText
                (
                ws,
                address,
                9f,
                "",
                false,
                ref excelFontColor,
                ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                Res2Str("measure")
                );
            ws.Column(y).Width = 6.63;

            // Draws a thin border given the block's four corner cells: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum to datum+9.
            y = datum + 9;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            // Thin lines above and below row 5 across the block separate the name row and the
            // label row.
            y = datum + 9;
            address = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A thin bottom edge on row 6 separates the headers from the data rows.
            y = datum;
            y += 9;
            address = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // A dotted right edge on column datum, from row 6 down, separates the setting and
            // measure columns of Control Temper.
            y = datum;                                  // Dotted Line 1 ~ 24
            address = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);            
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // The same dotted divider on column datum+2 splits Control Humi's setting and measure
            // columns.
            y = datum + 2;                              // Dotted Line 1 ~ 24
            address = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);            
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // A thin left edge on column datum+2 is the boundary between the two control groups.
            y = datum + 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Thin left and right edges are set on columns datum+4, datum+6 and datum+8. A cell's
            // left or right edge is also its neighbour's shared edge, so this draws every boundary
            // from datum+3 to datum+9 without touching the odd columns.
            y += 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            y += 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            y += 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Column datum+10, the first column of the next block, gets a thin left edge, which is
            // this block's right boundary.
            y += 2;
            address = ExcelCellBase.GetAddress(5, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Despite its name, col steps through rows. Rows 7 to 5 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT get a dotted bottom edge across the block. The last
            // data row is left out because the block's thin border already lies along its bottom.
            y = datum + 9;
            for (int col = 0; col < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; col++)
            {
                address = ExcelCellBase.GetAddress(col + 5 + 2, datum, col + 5 + 2, y);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Fills the data rows of one block from per-address arrays. Slot i goes to row i+7,
        /// directly under the row 6 sub-headers. The loops read indexes up to
        /// DAILY_REPORT_TOTAL_RECORD_COUNT−1, so each array must be at least that long.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            string address = string.Empty;
            int y;
            LogValue[] value;

            // y starts at column datum+1, the measure column of Control Temper.
            y = datum;
            y += 1;

            // If an address is missing from the dictionary, or maps to a null array, its column
            // stays blank and the remaining channels still print.
            if (logValues.ContainsKey(228))     // Control Temper (setting)
            {
                value = null;
                if (logValues.TryGetValue(228, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // A slot whose bSet is false is skipped and its cells keep only the
                            // frame's borders.
                            if (value[i].bSet)
                            {
                                // The guide value goes in column datum, under the "setting"
                                // sub-header.
                                address = ExcelCellBase.GetAddress(i + 5 + 2, datum);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].guide
                                     );

                                // The average goes in column datum+1, under "measure".
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // Control Humi uses columns datum+2 for guide and datum+3 for average, matching the
            // second setting/measure pair.
            y = datum + 2;
            if (logValues.ContainsKey(229))             // Control Humi (setting)
            {
                value = null;
                if (logValues.TryGetValue(229, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].guide
                                     );

                                address = ExcelCellBase.GetAddress(i + 5 + 2, y + 1);       // Control Humi (measure)
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // From here on each channel writes only its average, starting with Temper 1 in column
            // datum+4.
            y += 2;
            if (logValues.ContainsKey(213))             // Temper 1 (Measure)
            {
                value = null;
                if (logValues.TryGetValue(213, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // Humi 1 fills column datum+5.
            y++;
            if (logValues.ContainsKey(214))             // Humi 1 (Measure)
            {
                value = null;
                if (logValues.TryGetValue(214, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // Temper 2 fills column datum+6.
            y++;
            if (logValues.ContainsKey(226))             // Temper 2 (Measure)
            {
                value = null;
                if (logValues.TryGetValue(226, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // Humi 2 fills column datum+7.
            y++;
            if (logValues.ContainsKey(227))             // Humi 2 (Measure)
            {
                value = null;
                if (logValues.TryGetValue(227, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // Discharge 1 fills column datum+8.
            y++;
            if (logValues.ContainsKey(220))             // Temper Discharge 1 (Measure)
            {
                value = null;
                if (logValues.TryGetValue(220, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }

            // Discharge 2 fills column datum+9, the block's last column.
            y++;
            if (logValues.ContainsKey(221))             // Temper Discharge 2 (Measure)
            {
                value = null;
                if (logValues.TryGetValue(221, out value))
                {
                    if (value != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (value[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 5 + 2, y);
                                SetExcelText
                                    (
                                    ws,
                                     address,
                                     8f,
                                     "",
                                     false,
                                     ref excelFontColor,
                                     ref excelCellColor2,
                                     OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous,
                                     OfficeOpenXml.Style.ExcelVerticalAlignment.Center,
                                     value[i].avg
                                     );
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lists the eight trend names. Each name's list index is the index that
        /// GetTrendDataItemAddress turns into its address, so the two methods must keep the same
        /// order. It returns 8, or -1 when items is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("temper1"));
            items.Add(Res2Str("humi1"));
            items.Add(Res2Str("temper2"));
            items.Add(Res2Str("humi2"));
            items.Add(Res2Str("discharge1"));
            items.Add(Res2Str("discharge2"));
            return items.Count();
        }
        /// <summary>
        /// Maps a trend index to its register address, for example index 3 to 0x00D6, which is 214.
        /// Any index outside 0 to 7, including a negative one, returns 0xFFFF (65535), which is not
        /// one of the eight addresses.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;

            if (index == 0) address = 0x00E4;       // addr 228d : 현재설정온도
            else if (index == 1) address = 0x00E5;  // addr 229d : 현재설정습도
            else if (index == 2) address = 0x00D5;  // addr 213d : 온도 1
            else if (index == 3) address = 0x00D6;  // addr 214d : 습도 1
            else if (index == 4) address = 0x00E2;  // addr 226d : 온도 2
            else if (index == 5) address = 0x00E3;  // addr 227d : 습도 2
            else if (index == 6) address = 0x00DC;  // addr 220d : 토출냉매온도 1
            else if (index == 7) address = 0x00DD;  // addr 221d : 토출냉매온도 2
            return address;
        }
        // 평상시 폴링해야할 데이터(buffer에 바로 쌓임), 혹은 폴링 버퍼에 쌓이는 것을 기존 데이터에 덮어쓸 것
        public int GetPollingDataCount()
        {
            // Two requests, GetPollingData indexes 0 and 1. Any other index returns null.
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus read request with function code 0x03. The frame holds the device
        /// id, the function code, the start register and the register count (each high byte first),
        /// and then two CRC bytes. GetBytes returns the low byte first on little-endian machines,
        /// so temp[1] is written before temp[0] to put the high byte first.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort value;
            byte[] temp = null;
            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;
                // Start register 200 is 0x00C8, so data[2] is 0x00 and data[3] is 0xC8.
                value = 200;
                temp = BitConverter.GetBytes(value);
                data[2] = temp[1];  // addr high byte
                data[3] = temp[0];  // addr low bye
                // A count of 100 registers means a 205-byte reply: id, function and byte count (3
                // bytes), 200 data bytes and a 2-byte CRC. CheckRecvData accepts that length in
                // its first stage.
                value = 100;
                temp = BitConverter.GetBytes(value);
                data[4] = temp[1];  // length high byte
                data[5] = temp[0];  // length low bye
                // The CRC covers the six bytes already filled in, so it has to be computed after
                // them.
                value = CRC.GetCRC16(data, 6);
                temp = BitConverter.GetBytes(value);
                data[6] = temp[1];  // crc high byte
                data[7] = temp[0];  // crc low byte
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 0x03;
                // Start register 300 is 0x012C, so data[2] is 0x01 and data[3] is 0x2C.
                value = 300;
                temp = BitConverter.GetBytes(value);
                data[2] = temp[1];  // addr high byte
                data[3] = temp[0];  // addr low bye
                // A count of 78 registers gives a reply of 3 + 156 + 2 = 161 bytes, the length
                // CheckRecvData expects in its second stage.
                value = 78;
                temp = BitConverter.GetBytes(value);
                data[4] = temp[1];  // length high byte
                data[5] = temp[0];  // length low bye
                value = CRC.GetCRC16(data, 6);
                temp = BitConverter.GetBytes(value);
                data[6] = temp[1];  // crc high byte
                data[7] = temp[0];  // crc low byte
                return data;
            }
            else
                return null;
        }
        /// <summary>
        /// Builds one poll cycle from two replies, with controller.DataBufferingCount selecting the
        /// stage. It returns true only when a 161-byte reply is buffered after the first stage.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // With nothing buffered yet, only a 205-byte reply is kept, buffered with arguments 0
            // and 203, two less than its length. Any other length clears the buffer, so a stray
            // reply cannot be taken for the first block.
            if (controller.DataBufferingCount == 0)
            {
                // Data Buffering 처리
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // Data Buffering 처리
                if (length == 161)
                {
                    // The second reply is buffered with arguments 3 and 158, three less than its
                    // length, which skips its three header bytes.
                    controller.BufferingData(packet, 3, length - 3);      // *** 기존 데이터에 덮어 씌워야함 ***
                    // A completed cycle is the only path that returns true.
                    return true;
                }
                // A wrong-length reply in the second stage drops everything buffered, so the next
                // reply has to be a 205-byte first block again.
                controller.ClearDataBuffer();
            }

            // False also follows a successfully buffered first block, because the cycle is not yet
            // complete.
            return false;
        }
        public int GetPrintPageWidth()
        {
            // 500 is the sum of the column widths used by PrintLogData: two 100-wide control
            // groups and six 50-wide channels.
            return 500;
        }
        /// <summary>
        /// Prints one controller's log page. The name is drawn at y 70 (30 high), the channel names
        /// at y 100 and the sub-labels at y 120 (20 high each), and the data starts at y 140.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int y = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, width, 30, mSFAlignmentCenter);
            y += 30;
            // The control groups are 100 wide because each spans a setting and a measure column.
            // Each single channel is 50 wide.
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"), g, mNormalFont, leftOffset + 100, y, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper1"), g, mNormalFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi1"), g, mNormalFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper2"), g, mNormalFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi2"), g, mNormalFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1"), g, mNormalFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2"), g, mNormalFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            // The sub-label row splits each control group into two 50-wide halves.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, y, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, y, 50, 20, mSFAlignmentCenter);

            y += 20;
            int Y = y;

            // IsTwoWidth drives both the item call and the advance of leftOffset, so they have to
            // stay paired. With leftOffset 0, the items land at 0, 100, 200, 250, 300, 350, 400
            // and 450, under their headers.
            bool IsTwoWidth = true;
            PrintLogDataItem(g, 0x00E4, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 제어설정온도 (설정)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = true;
            PrintLogDataItem(g, 0x00E5, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 제어설정습도 (설정)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = false;
            PrintLogDataItem(g, 0x00D5, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 온도 1 (계측)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = false;
            PrintLogDataItem(g, 0x00D6, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 습도 1 (계측)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = false;
            PrintLogDataItem(g, 0x00E2, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 온도 2 (계측)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = false;
            PrintLogDataItem(g, 0x00E3, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 습도 2 (계측)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = false;
            PrintLogDataItem(g, 0x00DC, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 토출냉매온도 1 (계측)
            leftOffset += (IsTwoWidth) ? 100 : 50;
            IsTwoWidth = false;
            PrintLogDataItem(g, 0x00DD, logValues, leftOffset, y, IsTwoWidth, PageNo);          // 토출냉매온도 2 (계측)
        }
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is handed back, so the caller receives a view
            // with its controls already built.
            BaseDetailView dv = new DV_ET_CYVITIX_V101(controller, controller.Name);  // 컨트롤러 상세
            dv.InitializeUI();
            return dv;
        }
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            // Builds the list tile with four labelled value lines. The "-0℃" and "-0%" texts are
            // placeholders until UpdateUIForControllerItem writes the first readings.
            ControllerItemSizeUp ci = new ControllerItemSizeUp(controller.ConverterID, controller.ID, controller.Name,     // [Line-0] Title(Model Name), [Line-1] addr1
                Res2Str("control_temper"), "-0℃",	                // [Line-2] addr2
                Res2Str("control_humi"), "-0%",                     // [Line-3] addr3
                Res2Str("discharge1"), "-0℃",                   	// [Line-4] addr4
                Res2Str("discharge2"), "-0℃",                   	// [Line-5] addr5

                5, "", "", "", "",
                false, false,
				false);	// Controller Type(True:패키지 컨트롤러, False:오픈형 컨트롤러), 외부온도 사용여부, SecondLine은 수치만 (사용 안함)
			ci.IsShowValue1 = true;
			ci.IsShowValue2 = true;
			ci.IsShowValue3 = true;
			ci.IsShowValue4 = true;
			ci.IsShowValue5 = false;
			ci.IsShowValue6 = false;
			return ci;
        }
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Only a ControllerItemSizeUp is reset. Any other item type is ignored without error.
            ControllerItemSizeUp itemSZUP = item as ControllerItemSizeUp;
            if (itemSZUP != null)
                itemSZUP.InitDataForNoReply();
        }
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // A tile of another type returns before anything is decoded.
            ControllerItemSizeUp itemSZUP = item as ControllerItemSizeUp;
            if (itemSZUP == null)
                return;

            byte[] temp = new byte[2];
            Int16 value;
			
            // Each reading is a signed 16-bit value times 0.1, formatted with one decimal. A raw
            // 235 shows as "23.5℃", and a raw -15 as "-1.5℃".
            value = CalAddress.mGetConverterAddrToInt16(packet, 0x00e4);
            itemSZUP.Value1Current = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(packet, 0x00e5);
            itemSZUP.Value2Current = string.Format("{0:F1}%", value * 0.1);

			value = CalAddress.mGetConverterAddrToInt16(packet, 0x00dc);
            itemSZUP.Value3Current = string.Format("{0:F1}℃", value * 0.1);

			value = CalAddress.mGetConverterAddrToInt16(packet, 0x00dd);
            itemSZUP.Value4Current = string.Format("{0:F1}℃", value * 0.1);

            // The running and warning state is copied from the controller rather than decoded from
            // this packet. IsConnected is set because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared BaseFPPProcess instance with the same
            // panel, controller and packet.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through XProtocolManager.ChangeBit on register 244, passing 1 and bRun. "Run"
            // and "Stop" are the labels for the two states, and the "run_handling" text names the
            // action.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
