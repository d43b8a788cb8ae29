/*
 * Acts as the protocol handler for one controller model, shared process-wide through a lazily
 * created singleton. GetPollingData builds two Modbus RTU read requests, CheckRecvData accepts the
 * matching replies in that order and buffers them on the Controller, and the status, warning and
 * list-view methods decode run flags, alarm bits and temperatures from the received bytes.
 * TrendDataLogging accumulates per-slot temperature statistics on the Controller. SummaryTrendData
 * turns those statistics into rounded trend items and then clears that buffer, so both methods
 * must walk the same slot order. Trend values are keyed by addresses 218 to 225, which the item
 * list, Excel template, daily worksheet and printed log each place in their own column order. The
 * remaining members build change-log text and handle the detail view, floor plan and run/stop
 * writes, mostly by delegating to other classes.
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
using Facilities;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XControls;

using static XProtocol.ProcessProtocol.BaseProcessProtocolData;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller fields of its own. Every running value it reads or writes lives on
    /// the Controller, packet or ControllerItem passed in, so the single instance can serve all
    /// controllers of this model.
    /// </summary>
    public class PT_RHRendarix_DDC470_V130 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region Singleton
        /// <summary>
        /// Marked volatile so that a thread reading _instance outside the lock sees the fully
        /// constructed object published inside it.
        /// </summary>
        private static volatile PT_RHRendarix_DDC470_V130 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the one shared instance, creating it on the first call.
        /// </summary>
        public static PT_RHRendarix_DDC470_V130 Instance()
        {
            if (_instance == null)
            {
                // The second null check inside the lock stops two threads that both passed the
                // outer test from each constructing an instance. The outer test lets later calls
                // skip the lock entirely.
                lock (syncRoot) if (_instance == null) _instance = new PT_RHRendarix_DDC470_V130();
            }

            return _instance;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Builds the change-log text for a value written to the register at address, using
        /// itemName and itemUnit as given; controller is not read. Any unlisted address, and every
        /// address in the trailing empty cases, returns string.Empty, so a caller gets no text for
        /// those writes.
        /// </summary>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string retStr = string.Empty;
            switch (address)
            {
                case 248:    // 온도설정
                case 249:   // 전자팽창밸브 Mode
                case 250:   // 전자팽창밸브제어â (4방â?)
                case 251:   // 전자팽창밸브제어? (FM5)
                case 258:   // 토출가스 상한온도
                case 321:   // 급수1온도 상한 비교값
                case 322:   // 급수1온도 하한 비교값
                case 323:   // 급수2온도 상한 비교값
                case 324:   // 급수2온도 하한 비교값
                case 325:   // 폐수1온도 상한 비교값
                case 326:   // 폐수1온도 하한 비교값
                case 327:   // 폐수2온도 상한 비교값
                case 328:   // 폐수2온도 하한 비교값
                case 337:   // 펌프Run지연
                case 338:   // 팬Run지연
                case 339:   // 전압부족감지지연
                case 340:   // 콤프1 Run지연
                case 341:   // 콤프2 Run지연
                case 342:   // 콤프3 Run지연
                case 343:   // 콤프4 Run지연
                case 344:   // 유량스윗치감지지연
                case 345:   // 인버터감지지연
                case 346:   // 토출가스센서상한한계
                case 347:   // 냉각탱크비교 상한값
                case 348:   // 냉각탱크비교 하한값
                    // Plain numeric settings: itemName "A", unit "s" and value 7 give "A <changed
                    // text> : 7s". The value is printed with the default double formatting of the
                    // current culture.
                    retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:   // Hot gas bypass
                case 257:   // 폐수센서선택â
                case 259:   // 자동운전 시작온도
                case 349:   // 폐수2비교 상한값
                case 350:   // 폐수2비교 하한값
                case 361:   // 압축기 갯수 선택
                    // For these addresses zero is shown as the unused text with no unit. Value 0
                    // gives "A <changed text> : <unused text>", while value 3 gives "A <changed
                    // text> : 3s".
                    if (value == 0)
                        retStr = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retStr = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 260:   // 펌프요청
                case 261:   // 팬요청
                case 262:   // 콤프1요청
                case 263:   // 콤프2요청
                case 264:   // 콤프3요청
                    // On/off requests: zero shows the stop text, and any other value, negatives
                    // included, shows the run text. No unit is appended, and the changed word is a
                    // literal here rather than a resource.
                    retStr = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 313:   // 급수센서1
                case 314:   // 급수센서2
                case 315:   // 폐수센서1
                case 316:   // 냉동수센서
                case 317:   // 토출가스센서
                case 318:   // 탱크센서
                case 320:   // 왕복동 PSW 감지
                    // Sensor enable switches: zero shows the literal label and any non-zero value
                    // shows the used text.
                    retStr = string.Format("{0} 변경 : {1}", itemName, value == 0 ? "사용안함" : Res2Str("used"));
                    break;
                case 319:   // 냉각온도 연결위치
                    // Three-way selector: 1 and 2 map to fixed labels, and anything else, 0
                    // included, maps to the unused text. PrintLogData and ExcelBaseLayoutForDaily
                    // read recent_data[119] with the same 1/2 codes to choose a column heading.
                    retStr = string.Format("{0} 변경 : {1}", itemName, value == 1 ? "냉각탱크온도" : (value == 2 ? "폐수2온도" : Res2Str("unused")));
                    break;
                // From here on each case only breaks, leaving retStr empty, so these addresses
                // produce no log text, exactly as an unlisted address does.
                case 252:   // TEMP 초기의 Heating 주기	
                    break;
                case 253:   // TEMP 유지 Heating 주기	
                    break;
                case 254:   // TEMP MIN On 주기
                    break;
                case 255:   // TEMP MIN OFF 주기
                    break;
                case 329:   // 제상지연
                    break;
                case 330:   // 펌프오프지연
                    break;
                case 331:   // Low Temp Hold
                    break;
                case 332:   // 기본제어시 O/S
                    break;
                case 333:   // 펌프 온도시 제어ON
                    break;
                case 334:   // 펌프 온도시 제어OFF
                    break;
                case 335:   // 냉매압력 보정 O/S
                    break;
                case 336:   // 자동운전 OFF지연
                    break;
                case 351:   // 냉각센서2값
                    break;
                case 352:   // 필터수압스위치
                    break;
                case 353:   // 냉각수비교값
                    break;
                case 354:   // 펌프과부하
                    break;
                case 355:   // 펌프분리
                    break;
                case 356:   // 팬과부하
                    break;
                case 357:   // 팬의 온도 감시시간
                    break;
                case 358:   // 팬 감시온도 On
                    break;
                case 359:   // 팬 감시온도 Off
                    break;
                case 360:   // 전압부족 감지온도
                    break;
            }
            return retStr;
        }
        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0 to 20, and returns how many were
        /// added. The bytes are read at fixed offsets, so data must be at least 97 bytes long;
        /// controller is not read.
        /// </summary>
        public int CheckWarningData(Common.Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1 before data is touched, which callers can tell apart from 0
            // active alarms.
            if (items == null)
                return -1;

            // Clearing first keeps keys unique, since Dictionary.Add throws on a key that is
            // already present.
            items.Clear();

            // Byte 94 maps all eight bits to keys 0 to 7. For example, data[94] = 0x05 sets bits 0
            // and 2 and adds keys 0 and 2.
            ushort index = 94;
            if ((data[index] & 1) > 0) items.Add(0, Res2Str("air_blower_alarm"));
            if ((data[index] & 2) > 0) items.Add(1, "순환펌프 점검");
            if ((data[index] & 4) > 0) items.Add(2, Res2Str("comp1_alarm"));
            if ((data[index] & 8) > 0) items.Add(3, Res2Str("comp2_alarm"));
            if ((data[index] & 16) > 0) items.Add(4, Res2Str("comp3_alarm"));
            if ((data[index] & 32) > 0) items.Add(5, "콤프4 점검");
            if ((data[index] & 64) > 0) items.Add(6, "물흐름 점검");
            if ((data[index] & 128) > 0) items.Add(7, "인버터 점검");

            // Only the low four bits of byte 93 are mapped, to keys 8 to 11.
            index = 93;
            if ((data[index] & 1) > 0) items.Add(8, "저압 점검");
            if ((data[index] & 2) > 0) items.Add(9, "저압불안정 점검");
            if ((data[index] & 4) > 0) items.Add(10, "고압 점검");
            if ((data[index] & 8) > 0) items.Add(11, "냉각순환펌프 점검");

            // Byte 96 maps all eight bits to keys 12 to 19.
            index = 96;
            if ((data[index] & 1) > 0) items.Add(12, "역상 점검");
            if ((data[index] & 2) > 0) items.Add(13, "급수1센서 점검");
            if ((data[index] & 4) > 0) items.Add(14, "출수센서 점검");
            if ((data[index] & 8) > 0) items.Add(15, "폐수1센서 점검");
            if ((data[index] & 16) > 0) items.Add(16, "급수2센서 점검");
            if ((data[index] & 32) > 0) items.Add(17, "토출가스센서 점검");
            if ((data[index] & 64) > 0) items.Add(18, "탱크센서 점검");
            if ((data[index] & 128) > 0) items.Add(19, "폐수2센서 점검");

            // Only bit 0 of byte 95 is mapped, to key 20, so at most 21 entries can be returned.
            index = 95;
            if ((data[index] & 1) > 0) items.Add(20, "냉각탱크센서 점검");
            // This is the count of mapped bits that were set, and 0 when none is set.
            return items.Count();
        }
        /// <summary>
        /// Running depends on bit 0 of byte 92 alone; the byte's other bits are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Common.Controller controller, byte[] data)
        {
            if ((data[92] & 1) > 0) return true; else return false;
        }
        /// <summary>
        /// True when any of bytes 93 to 96 is non-zero. Bits that CheckWarningData maps to no key,
        /// such as the upper half of byte 93 or bits 1 to 7 of byte 95, still count here.
        /// </summary>
        public bool CheckControllerIsWarning(Common.Controller controller, byte[] data)
        {
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0) return true; else return false;
        }
        /// <summary>
        /// Called once per sample to update eight running statistics on the controller. For n from
        /// 0 to 7, slot n reads recent_data[113 + n] as its enable value and recent_data[18 + n] as
        /// its reading. Each enabled reading is scaled by 0.1 and folded into max, min, sum and
        /// count, while a disabled slot has its count set to 0, dropping what it had gathered.
        /// </summary>
        public void TrendDataLogging(Common.Controller controller)
        {
            int idx = 0;
            double val = 0;
            // Only an enable value above 0 samples the slot; anything else takes the else path. A
            // raw reading of 253 becomes 25.3, and -15 becomes -1.5.
            if (controller.recent_data[113] > 0)
            {
                // 급수1온도
                val = (double)((double)controller.recent_data[18] * 0.1);
                // With count 0 the first reading seeds max, min and sum, so values left over from
                // an earlier reset are overwritten rather than compared against.
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                // count is the number of samples since the last seed; SummaryTrendData divides sum
                // by it.
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;

            // Each idx++ moves to the next slot. SummaryTrendData reads the slots in the same
            // order and reports slot idx under address 218 + idx, so inserting or reordering a
            // block here shifts every later slot.
            idx++;  //급수2온도
            // Same update as slot 0, with the enable value at recent_data[114] and the reading at
            // recent_data[19].
            if (controller.recent_data[114] > 0)
            {
                val = (double)((double)controller.recent_data[19] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;

            idx++;  //폐수1온도
            if (controller.recent_data[115] > 0)
            {
                val = (double)((double)controller.recent_data[20] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;

            idx++;  //폐수2온도
            if (controller.recent_data[116] > 0)
            {
                val = (double)((double)controller.recent_data[21] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;

            // Slot 4 is the one that SummaryTrendData later reports under address 222 without a
            // setpoint value.
            idx++;  //토출가스온도
            if (controller.recent_data[117] > 0)
            {
                val = (double)((double)controller.recent_data[22] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;

            idx++;  //탱크온도
            if (controller.recent_data[118] > 0)
            {
                val = (double)((double)controller.recent_data[23] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;


            idx++;  //냉각탱크온도
            if (controller.recent_data[119] > 0)
            {
                val = (double)((double)controller.recent_data[24] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;

            // The last slot, index 7, reads recent_data[120] and recent_data[25], so
            // loggingDataForStatus must hold at least eight entries.
            idx++;  //냉수출수온도
            if (controller.recent_data[120] > 0)
            {
                val = (double)((double)controller.recent_data[25] * 0.1);
                if (controller.loggingDataForStatus[idx].count == 0)
                {
                    controller.loggingDataForStatus[idx].max = val;
                    controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[idx].max) controller.loggingDataForStatus[idx].max = val;
                    if (val < controller.loggingDataForStatus[idx].min) controller.loggingDataForStatus[idx].min = val;
                    controller.loggingDataForStatus[idx].sum += val;
                }
                controller.loggingDataForStatus[idx].count++;
            }
            else
                controller.loggingDataForStatus[idx].count = 0;
        }
        /// <summary>
        /// Turns each slot with at least one sample into a trend item holding rounded max, average
        /// and min plus a scaled setpoint from recent_data, then clears the controller's logging
        /// buffer. Slots with count 0 are skipped, so the result may hold fewer than eight items.
        /// </summary>
        public TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            double maxVal = 0;
            double minVal = 0;
            double avgVal = 0;

            // maxVal, minVal and avgVal are reused across slots, but every branch assigns all
            // three before using them.
            TrendLogItems ret = new TrendLogItems(controller);
            int idx = 0;
            // 급수1온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                // The average is sum divided by count: samples 25.0, 25.5 and 26.0 give sum 76.5,
                // count 3 and average 25.5. The count > 0 guard above prevents division by zero.
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                // Math.Round with one digit and no mode rounds a midpoint to the even neighbour,
                // applied to the stored double value.
                avgVal = Math.Round(avgVal, 1);
                // Slot 0 becomes address 218 with setpoint recent_data[48] × 0.1, so a raw 250
                // gives 25.0. It is passed with true, whereas slot 4 passes false.
                ret.AddTrendItem(218, maxVal, avgVal, minVal, (double)(controller.recent_data[48]) * 0.1, true);
            }

            idx++;      // 급수2온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                // Slot 1 is reported under address 219, with setpoint recent_data[147] × 0.1.
                ret.AddTrendItem(219, maxVal, avgVal, minVal, (double)(controller.recent_data[147]) * 0.1, true);
            }

            idx++;      // 폐수1온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                ret.AddTrendItem(220, maxVal, avgVal, minVal, (double)(controller.recent_data[49]) * 0.1, true);
            }

            idx++;      // 폐수2온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                ret.AddTrendItem(221, maxVal, avgVal, minVal, (double)(controller.recent_data[137]) * 0.1, true);
            }

            idx++;      // 토출가스온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                // Slot 4, address 222, passes a setpoint of 0 and false instead of a value from
                // recent_data.
                ret.AddTrendItem(222, maxVal, avgVal, minVal, 0, false);
            }

            idx++;      // 탱크온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                ret.AddTrendItem(223, maxVal, avgVal, minVal, (double)(controller.recent_data[139]) * 0.1, true);
            }

            idx++;      // 냉각탱크온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                ret.AddTrendItem(224, maxVal, avgVal, minVal, (double)(controller.recent_data[141]) * 0.1, true);
            }

            idx++;      // 냉수출수온도
            if (controller.loggingDataForStatus[idx].count > 0)
            {
                maxVal = controller.loggingDataForStatus[idx].max;
                maxVal = Math.Round(maxVal, 1);
                minVal = controller.loggingDataForStatus[idx].min;
                minVal = Math.Round(minVal, 1);
                avgVal = ((double)controller.loggingDataForStatus[idx].sum) / controller.loggingDataForStatus[idx].count;
                avgVal = Math.Round(avgVal, 1);
                ret.AddTrendItem(225, maxVal, avgVal, minVal, (double)(controller.recent_data[145]) * 0.1, true);
            }

            // clear log buffer
            controller.ClearLoggingBuffer();
            // clear log buffer time
            controller.first_data_logging_time = DateTime.Now;

            // Every slot is read before ClearLoggingBuffer runs and first_data_logging_time is
            // restarted, so the returned values come from the samples gathered before the clear.
            return ret;
        }
        /// <summary>
        /// Writes one controller's daily block starting at column datum, headers first and then
        /// values. On success, datum moves past the block so the next controller's block starts
        /// beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // The step of 15 matches columns datum to datum + 14, the range both helpers use.
                datum += 15;
            }
            catch
            {
                // Any exception is swallowed and reported as false. datum is then left unchanged,
                // but any cells written before the failure stay on the sheet.
                return false;
            }
            return true;
        }
        /// <summary>
        /// Describes the Excel trend layout as eight named groups, each tied to one trend address.
        /// The first seven each hold a setting entry passed true and a measure entry passed false
        /// on the same address; the last uses a single address with horizontalWidth 13.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup ret;
            // The group order 218, 221, 220, 224, 223, 225, 219, 222 matches GetTrendDataItems and
            // GetTrendDataItemAddress, so index i names the same item in all three.
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[8];
            // 급수1온도
            items[0] = new Common.ExcelDraw.ExcelTrenditems("급수1온도",
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 218, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 218, false) });
            // 급수2온도
            items[1] = new Common.ExcelDraw.ExcelTrenditems("급수2온도",
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 221, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 221, false) });
            // 폐수1온도
            items[2] = new Common.ExcelDraw.ExcelTrenditems("폐수1온도",
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 220, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 220, false) });
            // 폐수2온도
            items[3] = new Common.ExcelDraw.ExcelTrenditems("폐수2온도",
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 224, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 224, false) });
            // 탱크온도
            items[4] = new Common.ExcelDraw.ExcelTrenditems("탱크온도",
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 223, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 223, false) });
            // 냉각탱크온도
            items[5] = new Common.ExcelDraw.ExcelTrenditems("냉각탱크온도",
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 225, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 225, false) });
            // 냉수출수온도(목표출수온도)
            items[6] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("water_outlet_temper"),
                new Common.ExcelDraw.ExcelTrenditem[2] { new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 219, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 219, false) });
            // 토출가스온도
            items[7] = new Common.ExcelDraw.ExcelTrenditems("토출가스온도", 222) { horizontalWidth = 13 };

            ret = new Common.ExcelDraw.ExcelTrendGroup(controllerName, items);
            return ret;
        }
        /// <summary>
        /// Replaces any previous contents of items with the eight display names, in the order
        /// GetTrendDataItemAddress uses, and returns 8; returns -1 if items is null.
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // 급수1온도    218
            items.Add("급수1온도");
            // 급수2온도    221
            items.Add("급수2온도");
            // 폐수1온도    220
            items.Add("폐수1온도");
            // 폐수2온도    224
            items.Add("폐수2온도");
            // 탱크온도     223
            items.Add("탱크온도");
            // 냉각탱크온도 225
            items.Add("냉각탱크온도");
            // 냉수출수온도(목표출수온도) 219
            items.Add(Res2Str("water_outlet_temper"));
            // 토출가스온도 222
            items.Add("토출가스온도");

            return items.Count();
        }
        /// <summary>
        /// Maps a list index from GetTrendDataItems to its trend address: 0 gives 218, 6 gives 219
        /// and 7 gives 222.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 7, negatives included.
            ushort ret = 0xFFFF;

            if (index == 0) ret = 218;
            else if (index == 1) ret = 221;
            else if (index == 2) ret = 220;
            else if (index == 3) ret = 224;
            else if (index == 4) ret = 223;
            else if (index == 5) ret = 225;
            else if (index == 6) ret = 219;
            else if (index == 7) ret = 222;

            return ret;
        }
        /// <summary>
        /// GetPollingData answers only indices 0 and 1, so a poll cycle sends two requests.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }
        /// <summary>
        /// Builds an 8-byte Modbus RTU read-holding-registers request (function 0x03) for slave id.
        /// The start address and register count are written high byte first, followed by two CRC
        /// bytes computed over the first six.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort addr;
            byte[] abyTmp = null;
            // Request 0 reads 100 registers starting at 200, covering 200 to 299.
            if (index == 0)
            {
                byte[] req = new byte[8];
                req[0] = id;
                req[1] = 0x3;
                // 시작주소
                addr = 200;
                // On a little-endian host BitConverter puts the low byte at [0], so writing [1]
                // then [0] produces big-endian order: 200 = 0x00C8 gives 0x00, 0xC8.
                abyTmp = BitConverter.GetBytes(addr);
                req[2] = abyTmp[1];
                req[3] = abyTmp[0];
                // 읽을 갯수
                addr = 100;
                // 100 = 0x0064, sent as 0x00, 0x64.
                abyTmp = BitConverter.GetBytes(addr);
                req[4] = abyTmp[1];
                req[5] = abyTmp[0];
                // The CRC covers bytes 0 to 5 and is written with the high byte of the returned
                // value first, the same way as the preceding fields.
                addr = CRC.GetCRC16(req, 6);
                abyTmp = BitConverter.GetBytes(addr);
                req[6] = abyTmp[1];
                req[7] = abyTmp[0];
                return req;
            }
            else if (index == 1)
            {
                // Request 1 reads 62 registers starting at 300 (0x012C, sent as 0x01, 0x2C),
                // covering 300 to 361, the highest address GetControllingString handles.
                byte[] req = new byte[8];
                req[0] = id;
                req[1] = 0x3;
                // 시작주소
                addr = 300;
                abyTmp = BitConverter.GetBytes(addr);
                req[2] = abyTmp[1];
                req[3] = abyTmp[0];
                // 읽을 갯수
                addr = 62;
                abyTmp = BitConverter.GetBytes(addr);
                req[4] = abyTmp[1];
                req[5] = abyTmp[0];
                addr = CRC.GetCRC16(req, 6);
                abyTmp = BitConverter.GetBytes(addr);
                req[6] = abyTmp[1];
                req[7] = abyTmp[0];
                return req;
            }
            // Any other index returns null.
            return null;
        }
        /// <summary>
        /// Assembles the two poll replies on the controller and returns true only once the second
        /// one is accepted. Each reply is recognised by its length alone, and the replies are
        /// expected in the order GetPollingData sends the requests.
        /// </summary>
        public bool CheckRecvData(Common.Controller controller, byte[] packet, int length)
        {
            // When DataBufferingCount is 0, the packet is checked against the length of the reply
            // to request 0.
            if (controller.DataBufferingCount == 0)
            {
                // 100 registers × 2 bytes, plus the address, function and byte-count bytes and two
                // CRC bytes, make 205. This reply is buffered from offset 0 with length − 2 = 203
                // passed, so its header is included.
                if (length == (100 * 2 + 5))
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply is 62 × 2 + 5 = 129 bytes. It is passed from offset 3 with
                // length − 3 = 126, so its address, function and byte-count bytes are not
                // buffered.
                if (length == (62 * 2 + 5))
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // A wrong length at either stage clears the buffer, so the next accepted packet must
            // again be a 205-byte first reply. The first stage returns false even when it has
            // buffered the reply.
            return false;
        }
        /// <summary>
        /// 750 is the sum of the printed column widths: seven 100-wide groups plus the 50-wide
        /// column for address 222.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 750;
        }
        /// <summary>
        /// Draws one controller's page: a 30-high name row at y 70, a 20-high group-label row, a
        /// 20-high setting/measure row, then each trend address's values from y 140 via
        /// PrintLogDataItem. leftOffset is a value parameter, so advancing it per column does not
        /// affect the caller.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int posY = 70;
            int tableWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, posY, tableWidth, 30, mSFAlignmentCenter);
            posY += 30;
            DrawTextWithRect("급수1", g, mNormalFont, leftOffset, posY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("급수2", g, mNormalFont, leftOffset + 100, posY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("폐수1", g, mNormalFont, leftOffset + 200, posY, 100, 20, mSFAlignmentCenter);
            // The fourth group's heading depends on recent_data[119]: 1 and 2 give fixed labels,
            // and any other value gives the literal shown here. ExcelBaseLayoutForDaily chooses
            // its label the same way.
            string conv = controller.recent_data[119] == 1 ? "냉각탱크" : (controller.recent_data[119] == 2 ? "폐수2" : "AI7");
            DrawTextWithRect(conv, g, mNormalFont, leftOffset + 300, posY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("water_outlet"), g, mNormalFont, leftOffset + 400, posY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출가스", g, mNormalFont, leftOffset + 500, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("탱크", g, mNormalFont, leftOffset + 550, posY, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("남여냉각", g, mNormalFont, leftOffset + 650, posY, 100, 20, mSFAlignmentCenter);
            posY += 20;
            // Each 100-wide group splits into a 50-wide setting cell and a 50-wide measure cell.
            // The 50-wide column at 500 has only a measure cell.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 300, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 400, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 550, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 650, posY, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 700, posY, 50, 20, mSFAlignmentCenter);
            posY += 20;
            int savedY = posY;
            // 급수1
            PrintLogDataItem(g, 218, logValues, leftOffset, posY, true, PageNo);
            // 급수2
            leftOffset += 100;
            // These column offsets must track the headers above: 218 at 0, 221 at 100, 220 at 200,
            // 224 at 300 and 219 at 400.
            PrintLogDataItem(g, 221, logValues, leftOffset, posY, true, PageNo);
            // 폐수1
            leftOffset += 100;
            PrintLogDataItem(g, 220, logValues, leftOffset, posY, true, PageNo);
            // 냉각온도 연결위치
            leftOffset += 100;
            PrintLogDataItem(g, 224, logValues, leftOffset, posY, true, PageNo);
            // 출수
            leftOffset += 100;
            PrintLogDataItem(g, 219, logValues, leftOffset, posY, true, PageNo);
            // 토출가스
            leftOffset += 100;
            // 222 goes under the single measure column at 500 and is the only item called with
            // false.
            PrintLogDataItem(g, 222, logValues, leftOffset, posY, false, PageNo);
            // 탱크
            leftOffset += 50;
            // The step after 222 is 50 because its column is half width, which puts 223 at 550 and
            // 225 at 650.
            PrintLogDataItem(g, 223, logValues, leftOffset, posY, true, PageNo);
            // 남여냉각
            leftOffset += 100;
            PrintLogDataItem(g, 225, logValues, leftOffset, posY, true, PageNo);
        }
        /// <summary>
        /// Builds this model's detail view for the controller; InitializeUI runs before the view is
        /// returned.
        /// </summary>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            BaseDetailView dv = new DV_RHRendarix_DDC470_V130(controller, controller.Name);
            dv.InitializeUI();
            return dv;
        }
        /// <summary>
        /// Creates the list-view row with four label/value pairs. The values start as "-0℃" until
        /// UpdateUIForControllerItem fills them from a reply.
        /// </summary>
        public ControllerItem GetControllerItem(Common.Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, "급수1", "-0℃",
                                        Res2Str("water_outlet"), "-0℃", "폐수1", "-0℃", "급수2", "-0℃",
                                        4, false, false, false);
        }
        /// <summary>
        /// With no reply, the item resets its own displayed data; controller is not read.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            item.InitDataForNoReply();
        }
        /// <summary>
        /// Fills the four displayed values from a raw reply, checking an enable register before
        /// each value: 313 for 218, 314 for 219, 315 for 220 and 316 for 221. Packet positions come
        /// from CalAddress.mGetConverterAddressPos.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Common.Controller controller, byte[] packet)
        {
            byte[] abyTmp = new byte[2];
            short val;
            // Only packet[index + 1], the second byte of the big-endian register, is tested, so a
            // register with only its first byte set counts as disabled.
            int index = Util.CalAddress.mGetConverterAddressPos(313);
            if (packet[index + 1] > 0)
            {
                index = Util.CalAddress.mGetConverterAddressPos(218);
                // The two register bytes are swapped into abyTmp so that BitConverter, on a
                // little-endian host, reads them as a signed big-endian value.
                abyTmp[0] = packet[index + 1];
                abyTmp[1] = packet[index];
                val = BitConverter.ToInt16(abyTmp, 0);
                // Raw 0xFF9C is −100 and shows "-10.0℃"; raw 253 shows "25.3℃". A disabled value
                // shows "-" instead.
                item.Value1Current = string.Format("{0:F1}℃", (double)val * 0.1);
            }
            else
            {
                item.Value1Current = "-";
            }
            
            index = Util.CalAddress.mGetConverterAddressPos(314);
            if (packet[index + 1] > 0)
            {
                index = Util.CalAddress.mGetConverterAddressPos(219);
                abyTmp[0] = packet[index + 1];
                abyTmp[1] = packet[index];
                val = BitConverter.ToInt16(abyTmp, 0);
                item.Value2Current = string.Format("{0:F1}℃", (double)val * 0.1);
            }
            else
            {
                item.Value2Current = "-";
            }
            
            index = Util.CalAddress.mGetConverterAddressPos(315);
            if (packet[index + 1] > 0)
            {
                index = Util.CalAddress.mGetConverterAddressPos(220);
                abyTmp[0] = packet[index + 1];
                abyTmp[1] = packet[index];
                val = BitConverter.ToInt16(abyTmp, 0);
                item.Value3Current = string.Format("{0:F1}℃", (double)val * 0.1);
            }
            else
            {
                item.Value3Current = "-";
            }
            
            index = Util.CalAddress.mGetConverterAddressPos(316);
            if (packet[index + 1] > 0)
            {
                index = Util.CalAddress.mGetConverterAddressPos(221);
                abyTmp[0] = packet[index + 1];
                abyTmp[1] = packet[index];
                val = BitConverter.ToInt16(abyTmp, 0);
                item.Value4Current = string.Format("{0:F1}℃", (double)val * 0.1);
            }
            else
            {
                item.Value4Current = "-";
            }
            
            // The running and warning flags are copied from the controller rather than decoded
            // from packet, and every call here marks the item connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }
        /// <summary>
        /// Floor-plan drawing is delegated to a separate singleton, which receives the same
        /// controller and packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            FPP_HRDDC470JAEWOOV130001.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// Run and stop are written through XProtocolManager as a bit change on register 244, with
        /// 1 as the bit argument and "Run" and "Stop" as the two state labels.
        /// </summary>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// The body is empty, so no clock is written for this model.
        /// </summary>
        public void SetClock(Common.Controller controller)
        {
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Draws the static part of a 15-column daily block starting at column datum. Row 4 holds
        /// the controller name, row 5 the group labels and row 6 the setting/measure labels, with
        /// borders down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT. Does nothing when ws is null.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, Common.Controller controller)
        {
            if (ws == null)
                return;

            int col;
            string addr = string.Empty;

            // 컨트롤러 이름
            col = datum + 14;
            // Row 4 is merged across columns datum to datum + 14 to hold the name.
            addr = ExcelCellBase.GetAddress(4, datum, 4, col);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controller.Name);

            // 급수1
            col = datum;
            // Each group header merges two columns of row 5, and the fill alternates between
            // excelCellColor3 and excelCellColor4.
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "급수1");
            // 급수2
            col += 2;
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "급수2");
            // 폐수1
            col += 2;
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "폐수1");
            ws.Column(col + 1).Width = 10;
            // 냉각온도 연결위치
            col += 2;
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            // Same selector as in PrintLogData: a recent_data[119] of 1 or 2 picks a fixed label,
            // and any other value the literal shown.
            string conv = controller.recent_data[119] == 1 ? "냉각탱크" : (controller.recent_data[119] == 2 ? "폐수2" : "AI7");
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, conv);
            ws.Column(col + 1).Width = 10;
            // 출수
            col += 2;
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("water_outlet"));
            // 토출가스
            col += 2;
            // The 222 group covers only column datum + 10, so the next group starts one column on
            // instead of two.
            addr = ExcelCellBase.GetAddress(5, col, 5, col);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "토출가스");
            // 탱크
            col++;
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "탱크");
            // 남여냉각
            col += 2;
            addr = ExcelCellBase.GetAddress(5, col, 5, col + 1);
            ws.Cells[addr].Merge = true;
            SetExcelText(ws, addr, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "남여냉각");

            // 설정 / 측정
            for (int i = 0; i < 15; i++)
            {
                col = datum + i;
                addr = ExcelCellBase.GetAddress(6, col);
                // Setting columns are at offsets 0, 2, 4, 6, 8, 11 and 13. The rest, including
                // offset 10 under the 222 group, are measure columns, matching the cells
                // ExcelPrintDataForDaily fills.
                bool isSetting = (i < 10 && i % 2 == 0) || i == 11 || i == 13;
                if (isSetting)
                    SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                else
                    SetExcelText(ws, addr, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                // Column offset 10 is given width 10 and every other column 6.63, set here for all
                // 15 columns.
                ws.Column(col).Width = (i == 10) ? 10 : 6.63;
            }

            // 테두리
            col = datum + 14;
            // A thin border surrounds rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across the
            // whole block.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, col),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, col), ExcelBorderStyle.Thin);

            addr = ExcelCellBase.GetAddress(5, datum, 5, col);
            ws.Cells[addr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            addr = ExcelCellBase.GetAddress(6, datum, 6, col);
            ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Right borders are set on the first 14 columns only; the 15th column's right edge
            // comes from the outer border.
            for (int i = 0; i < 14; i++)
            {
                addr = ExcelCellBase.GetAddress(5, datum + i, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + i);
                ws.Cells[addr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }

            // Dotted lines go under every data row except the last, whose bottom edge is the outer
            // border; data rows start at row 7.
            for (int row = 0; row < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; row++)
            {
                addr = ExcelCellBase.GetAddress(row + 7, datum, row + 7, col);
                ws.Cells[addr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }
        /// <summary>
        /// Writes each trend address's daily values into rows 7 onward of the block at datum, one
        /// row per record index. An address that is absent from logValues, or mapped to null,
        /// leaves its columns empty. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int col;
            string addr = string.Empty;
            LogValue[] values;

            col = datum;
            // col starts at datum + 1, so the first group writes guide at datum and avg at datum +
            // 1, while later groups use col and col + 1.
            col++;
            // 급수1
            if (logValues.TryGetValue(218, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    // Records with bSet false are skipped and leave both of their cells blank.
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, datum);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            // From here col steps by two per group, giving 221 at offsets 2–3, 220 at 4–5, 224 at
            // 6–7 and 219 at 8–9.
            col++;
            // 급수2
            if (logValues.TryGetValue(221, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col + 1);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            col += 2;
            // 폐수1
            if (logValues.TryGetValue(220, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col + 1);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            col += 2;
            // 냉각온도 연결위치
            if (logValues.TryGetValue(224, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col + 1);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            col += 2;
            // 출수
            if (logValues.TryGetValue(219, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col + 1);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            col += 2;
            // 토출가스
            if (logValues.TryGetValue(222, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    // Only avg is written for 222, into its single column at offset 10.
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            // One step past the single 222 column puts 223 at offsets 11–12, and the following col
            // += 2 puts 225 at 13–14.
            col++;
            // 탱크
            if (logValues.TryGetValue(223, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col + 1);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }

            col += 2;
            // 남여냉각
            if (logValues.TryGetValue(225, out values) && values != null)
            {
                for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                {
                    if (!values[i].bSet) continue;
                    addr = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].guide);
                    addr = ExcelCellBase.GetAddress(i + 7, col + 1);
                    SetExcelText(ws, addr, 8f, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, values[i].avg);
                }
            }
        }
        #endregion
    }
}
