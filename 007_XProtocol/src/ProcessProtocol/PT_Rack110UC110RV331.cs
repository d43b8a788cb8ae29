/*
 * Acts as the protocol handler for one rack controller model, turning its register addresses and
 * raw status bytes into user-facing text, alarm lists, trend summaries, daily reports and
 * commands. Setting changes are described per register address; alarm, running and warning state
 * come from status bytes 104 to 106; three measured channels are tracked under trend addresses 255
 * (temperature), 256 (hp) and 257 (lp). The same three addresses tie together TrendDataLogging,
 * SummaryTrendData, the Excel template, the trend item list and the daily report columns, so they
 * must stay in step. TrendDataLogging is meant to be called repeatedly to build up samples, and
 * SummaryTrendData then reads and clears them. Callers share one instance obtained through
 * Instance().
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Common;

using XControls;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.DetailView;

namespace XProtocol.ProcessProtocol
{
    class PT_Rack110UC110RV331 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region singleton
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference outside the lock also sees a
        /// fully built object.
        /// </summary>
        private static volatile PT_Rack110UC110RV331 _instance = null;
        private static object syncRoot = new object();    // lock object

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, so
        /// later calls cost only one read.
        /// </summary>
        public static PT_Rack110UC110RV331 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Tested again inside the lock because a second thread may have passed the
                    // outer test and created the instance while this one waited.
                    if (_instance == null) _instance = new PT_Rack110UC110RV331();
                }
            }
            return _instance;
        }
        #endregion


        /// <summary>
        /// 컨트롤러에게 전달해야하는 데이터를 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds the text for a log or confirmation message after a setting at the given
            // register address changes, as "name changed : value". Each address group chooses
            // between printing the number with its unit and printing a localized word. Any address
            // not listed in the switch leaves the result as an empty string, which callers receive
            // unchanged.
            string retString = string.Empty;
            switch (address)
            {
                // Plain numeric settings: the value always appears followed by the unit string
                // that was passed in.
                case 200:           // 제상종료온도
                case 201:           // 녹음온도
                case 203:           // 펌프다운압력
                case 204:           // 재개압력
                case 207:           // 검상차
                case 209:           // 보조차
                case 210:           // 냉장실 온도 설정값
                case 211:           // 냉장실 온차 설정값
                case 212:           // 냉동실 온도 설정값
                case 213:           // 냉동실 온차 설정값
                case 217:           // 타이머 제상주기
                case 222:           // 강제제상 최대시간
                case 238:           // 냉장실 최저온도
                case 249:           // 설비장담당자 호출
                case 262:           // UV타이머
                    // For example, itemName "A", value 5.5 and unit "℃" give "A" + localized
                    // "changed" + " : 5.5℃".
                    retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 202:           // 제어강제제상시간
                case 205:           // 제어강제제상시간(응급)
                case 216:           // 제상시간
                case 218:           // 펌프다운시간
                    // Values of -1.1 or lower show the localized "unused" word; -1.0 or anything
                    // above it is printed as a number with its unit.
                    if (value <= -1.1)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 208:           // 제어방식
                    // Exact double comparisons; 0, 1 and 2 pick a named method, and every other
                    // value, such as 3 or 1.5, falls through to the "comp_run_time" text.
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural")); //자연
                    else if (value == 1d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater")); // 전열
                    else if (value == 2d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("hotgas")); // 핫가스
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time")); // 컴운전
                    break;
                case 206:           // 제상대수
                case 214:           // 냉장실 압축기 대수
                case 215:           // 냉장실 팬 대수
                case 219:           // 펌프다운 대수
                case 223:           // 냉동실 압축기 대수
                case 230:           // 미사용
                case 231:           // 미사용
                case 232:           // 미사용
                case 233:           // 미사용
                case 234:           // 미사용
                case 235:           // 미사용
                case 240:           // 냉장실 압축기 대수
                case 241:           // 냉장실 팬 대수
                case 243:           // 냉동실 압축기 대수
                case 244:           // 냉동실 팬 대수
                case 246:           // 설비장담당자 압력초과 대수
                case 247:           // 설비장담당자 배관온도초과 대수
                case 284:           // 컨트롤러 내부 팬
                case 285:           // 컨트롤러 내부 팬
                    // For these count-style settings, a value of exactly 0 is shown as "unused"
                    // and any other value is printed with its unit.
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 220:           // 제어방법
                    // Values up to and including 1 print the number followed by the "step" word
                    // instead of itemUnit; values above 1 show only the "proportion" word.
                    if (value <= 1d)
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 221:           // 운전상태
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                case 224:           // 제상방식
                    // Zero prints the literal "RM" rather than a resource string; any nonzero
                    // value prints the "defrost" text.
                    if (value == 0d)
                        retString = string.Format("{0} {1} : RM", itemName, Res2Str("changed")); // 자연
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost")); // 열
                    break;
                case 226:           // 펌프다운 시간(장시간)
                case 227:           // 펌프다운 시간(장시간/일부)
                    // The cut-off here is -41.1: for example -41.1 shows "unused", while -41.0
                    // prints as -41 with its unit.
                    if (value <= -41.1)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 236:           // 운전모드선택
                    if (value == 0d)
                        retString = string.Format("{0} {1} : OP", itemName, Res2Str("changed")); // 운전
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("rp")); // RP
                    break;
                case 237:           // 과냉각밸브 초기동작 선택
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("supercooling")); // 과냉각
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("door")); // 도어
                    break;
                case 239:           // 복구운전 제어
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching")); // 순차전환
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift")); // 일체변환
                    break;
                case 248:           // 제상 누적시간 초기화
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle")); // 주기
                    else if (value == 1d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_times")); // 제상횟수
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time")); // 압축기운전시간
                    break;
                case 242:           // 냉장실 열가스 대수
                case 245:           // 냉동실 열가스 대수
                case 263:           // FAN INVERTOR
                case 264:           // HOT GAS CIRCULATION
                    // Only on/off is reported for these addresses: 0 means "unused" and any other
                    // value means "used", with no number printed.
                    if (value == 0d)
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        retString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
            }
            // Empty when the address matched no case.
            return retString;
        }

        /// <summary>
        /// Decodes the two alarm bytes into the caller's dictionary, keyed 0 to 13 by bit position.
        /// Returns -1 when the dictionary is null; otherwise the dictionary is cleared first and
        /// the number of active alarms is returned, so 0 means no alarm.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // The null check covers only the dictionary; data must hold at least 107 bytes, or the
            // indexing below throws.
            if (items == null) return -1;

            // Clearing first means keys from an earlier call never linger, and Add cannot meet a
            // duplicate key.
            items.Clear();

            // Byte 106 is read first, and its bits 0 to 7 map to keys 0 to 7.
            UInt16 target = 106;
            // + 0 * 8 (경고2)
            if ((data[target] & 0x01) > 0) items.Add(0, Res2Str("alarm_comp"));       // 압축기 이상
            if ((data[target] & 0x02) > 0) items.Add(1, Res2Str("air_blow_alarm"));     //  송풍이상
            if ((data[target] & 0x04) > 0) items.Add(2, Res2Str("op_alarm"));         // OP이상
            if ((data[target] & 0x08) > 0) items.Add(3, Res2Str("int_alarm"));          // I/N 이상
            if ((data[target] & 0x10) > 0) items.Add(4, Res2Str("supercooling_alarm")); // 과냉각밸브 이상
            if ((data[target] & 0x20) > 0) items.Add(5, Res2Str("lp_alarm"));     // 설비장담당 LP 설정값 초과
            if ((data[target] & 0x40) > 0) items.Add(6, Res2Str("lp_sensor_alarm"));     // 설비장담당 LP 설정값 초과
            if ((data[target] & 0x80) > 0) items.Add(7, Res2Str("hp_alarm"));     // 설비장담당 HP 설정값 초과
            // + 1 * 8 (경고1)
            target = 105;
            // Byte 105 continues the numbering: bits 0 to 5 map to keys 8 to 13, and bits 6 and 7
            // produce no entry.
            if ((data[target] & 0x01) > 0) items.Add(8, Res2Str("hp_sensor_alarm"));  // 설비장담당 HP설정값 초과
            if ((data[target] & 0x02) > 0) items.Add(9, Res2Str("temper_sensor_alarm")); // 설비장담당temp 설정값 초과
            if ((data[target] & 0x04) > 0) items.Add(10, Res2Str("alarm_high_temper")); // 고온이상
            if ((data[target] & 0x08) > 0) items.Add(11, Res2Str("alarm_low_temper")); // 저온이상
            if ((data[target] & 0x10) > 0) items.Add(12, Res2Str("alarm_rp"));   // RP이상
            if ((data[target] & 0x20) > 0) items.Add(13, Res2Str("lp_unstable")); // LP설정초과

            // For example, data[106] = 0x05 and data[105] = 0x04 add keys 0, 2 and 10 and return
            // 3.
            return items.Count;
        }

        /// <summary>
        /// 컨트롤러의 운전 여부를 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of status byte 104 is tested; every other bit in that byte is ignored.
            if ((data[104] & 0x01) > 0) return true;
            return false;
        }

        /// <summary>
        /// 컨트롤러의 경고 여부를 확인
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in either byte counts, including bits 6 and 7 of byte 105, which
            // CheckWarningData does not turn into items, so this can return true while that method
            // returns 0.
            if ((data[105] > 0) || (data[106] > 0))
                return true;
            return false;
        }


        /// <summary>
        /// Adds one sample per channel to the controller's loggingDataForStatus running max, min,
        /// sum and count. These totals are later read and cleared by SummaryTrendData. Slot 0 is
        /// always sampled; slots 1 and 2 are sampled only while their presence flags in recent_data
        /// are nonzero.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            // Raw readings are in tenths, so a raw 235 becomes 23.5.
            double value = controller.recent_data[55] * 0.1d; // 냉장실 센서 - E1
            // The first sample after a reset seeds max, min and sum directly, so leftover values
            // from an earlier window are never compared against.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count is raised after the branch, so it also counts the seeding sample.
            controller.loggingDataForStatus[0].count++;

            // When the presence flag is zero, only the count is reset to 0. Stale max, min and sum
            // remain but are overwritten by the seeding branch at the next sample taken while the
            // flag is set.
            if (controller.recent_data[63] > 0) // 센서유무 - E1
            {
                value = controller.recent_data[56] * 0.1d; // 냉동실 센서 - E2
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = value;
                    controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = value;
                    if (value < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = value;
                    controller.loggingDataForStatus[1].sum += value;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
                controller.loggingDataForStatus[1].count = 0;

            // Slot 2 follows the same pattern as slot 1, using presence flag recent_data[64] and
            // raw reading recent_data[57].
            if (controller.recent_data[64] > 0) // 센서유무 - E3
            {
                value = controller.recent_data[57] * 0.1d; // 응축기 센서 - E3
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = value;
                    controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = value;
                    if (value < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = value;
                    controller.loggingDataForStatus[2].sum += value;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
                controller.loggingDataForStatus[2].count = 0;
        }

        /// <summary>
        /// Turns the accumulated samples into a TrendLogItems entry for each slot that has at least
        /// one sample, then clears the buffer and starts a new logging window. A slot with a count
        /// of 0 is left out instead of being reported as zeros.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // These values are only used inside the count checks, so the zero starting values are
            // never sent.
            double max = 0;
            double min = 0;
            double avg = 0;

            // 저장된 로그 데이터를 전송용으로 가공
            TrendLogItems send_value = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)	// 온도
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 2);
                // The count check above rules out division by zero. For example, samples 23.5,
                // 24.0 and 24.1 give a sum of 71.6 and an average of 23.8666…, which rounds to
                // 23.87.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 2);
                // Trend address 255 carries a setpoint taken from recent_data[0] in tenths, and
                // the true flag goes with that setpoint.
                send_value.AddTrendItem(255, max, avg, min, controller.recent_data[0] * 0.1, true);        // 온도설정값
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 2);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 2);
                // Address 256 also carries a setpoint, taken from recent_data[3] and scaled by
                // 0.1.
                send_value.AddTrendItem(256, max, avg, min, controller.recent_data[3] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 2);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 2);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 2);
                // Address 257 has no setpoint: 0.0 is passed with the flag false, matching the
                // single-item lp group in ExcelExportTemplate.
                send_value.AddTrendItem(257, max, avg, min, 0.0, false);
            }

            // The buffer is cleared and the window start time is reset only after the summary is
            // built, so the next TrendDataLogging call starts a new window with fresh seeding.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return send_value;
        }

        #region Summary DailyReport Data
        /// <summary>
        /// Writes this controller's daily report block to the worksheet. The block starts at column
        /// datum, and on success datum is advanced so the next controller's block begins to its
        /// right.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<UInt16, LogValue[]> log)
        {
            bool ret = true;

            try
            {
                ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(worksheet, datum, controller.Name);

                ExcelPrintDataForRackController_Rack110_UC110R_13Daily(worksheet, datum, log);

                // The block is five columns wide (temperature setting and measurement, hp setting
                // and measurement, lp measurement), which is why datum moves by 5.
                datum += 5;
            }
            catch
            {
                // Any exception during layout or printing returns false and leaves datum
                // unchanged. Cells already written before the failure stay in the worksheet.
                return false;
            }

            return ret;
        }
        #endregion


        #region ExcelExportTemplate
        /// <summary>
        /// Describes how trend history for this controller is grouped for Excel export, using the
        /// same addresses as SummaryTrendData. Temperature and hp each get a setting item (true)
        /// and a measured item (false) under one address.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;

            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[3];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 255, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 255, false));
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("hp"),
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 256, true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 256, false));
            // The lp group is built with only its address, with no separate setting and
            // measurement items, since no setpoint is logged for 257.
            items[2] = new ExcelDraw.ExcelTrenditems(Res2Str("lp"), 257);

            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controllerName, items);

            return group;
        }

        // 출력
        void ExcelBaseLayoutForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws the header and grid for one controller block. EPPlus GetAddress takes the row
            // first and the column second, so rows 4 to 6 form the header, columns datum to datum
            // + 4 form the block, and rows 7 onward hold one record each.
            if (ws == null)
                return;

            int y = 0;
            string helper = String.Empty;

            // Row 4 across all five columns, datum to datum + 4, is merged into one cell holding
            // the controller name.
            y = datum + 4;
            helper = ExcelCellBase.GetAddress(4, datum, 4, y);
            ws.Cells[helper].Merge = true;
            SetExcelText(ws, helper, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, controllerName);

            //설정값
            y = datum;
            y++;
            // Row 5, columns datum and datum + 1, holds the temperature heading above its two
            // sub-columns.
            helper = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[helper].Merge = true;
            SetExcelText(ws, helper, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("temper"));

            int x = 5;
            y += 1;
            // Arguments are evaluated left to right, so the start column is datum + 2 and ++y then
            // makes the end column datum + 3, leaving y at datum + 3 for the next step.
            helper = ExcelCellBase.GetAddress(x, y, 5, ++y);
            ws.Cells[helper].Merge = true;
            SetExcelText(ws, helper, 10f, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("hp"));

            x = 5;
            y += 1;
            // The lp heading spans rows 5 and 6 in column datum + 4, because lp has no
            // setting/measurement split on row 6.
            helper = ExcelCellBase.GetAddress(x, y, 6, y);
            ws.Cells[helper].Merge = true;
            SetExcelText(ws, helper, 10f, "", false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("lp"));

            y = datum;
            // Row 6 labels alternate setting and measurement in columns datum to datum + 3. Here y
            // is used as a column index, so each width call sets the column just labelled.
            helper = ExcelCellBase.GetAddress(6, y);
            SetExcelText(ws, helper, 9f, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            helper = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, helper, 9f, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            helper = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, helper, 9f, "", false, ref excelFontColor,
                ref excelCellColor5, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(y).Width = 6.63;

            helper = ExcelCellBase.GetAddress(6, ++y);
            SetExcelText(ws, helper, 9f, "", false, ref excelFontColor,
                ref excelCellColor6, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(y).Width = 6.63;

            // The lp column, datum + 4, gets the same width even though it has no row 6 label.
            ws.Column(++y).Width = 6.63;

            //외곽테두리
            y = datum + 4;
            // The outer frame covers rows 4 through 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, which is
            // the last record row, across all five columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, y),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y), ExcelBorderStyle.Thin);

            y = datum + 4;
            helper = ExcelCellBase.GetAddress(5, datum, 5, y);
            ws.Cells[helper].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[helper].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            y += 4;
            helper = ExcelCellBase.GetAddress(6, datum, 6, y);
            ws.Cells[helper].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            y = datum;
            // Dotted right edges on columns datum and datum + 2 split each setting column from the
            // measurement column beside it, from row 6 to the last record row.
            helper = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[helper].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            y += 2;
            helper = ExcelCellBase.GetAddress(6, y, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, y);
            ws.Cells[helper].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Solid left and right edges on columns datum + 2 and datum + 3 mark off the hp pair
            // from its neighbours for the full height.
            helper = ExcelCellBase.GetAddress(5, datum + 2, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum + 3);
            ws.Cells[helper].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[helper].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            //시간기록선
            y = datum + 4;
            // Dotted lines go under record rows 7 up to 5 + the record count; the loop stops one
            // row short, so the last record row at 6 + the count gets no dotted bottom line here.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                helper = ExcelCellBase.GetAddress(i + 7, datum, i + 7, y);
                ws.Cells[helper].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the record rows of the block drawn by the layout method, one row per record index,
        /// for trend addresses 255, 256 and 257. A missing key, a null array or a record whose bSet
        /// is false leaves the matching cells blank.
        /// </summary>
        void ExcelPrintDataForRackController_Rack110_UC110R_13Daily(ExcelWorksheet ws, int datum, Dictionary<UInt16, LogValue[]> logValues)
        {
            if (ws == null) return;
            // A null dictionary writes nothing; only the header and grid from the layout step
            // remain.
            if (logValues == null) return;

            int y = 0;
            string helper = string.Empty;

            // H(설정) H(측정), Min, 10분, 20분, 30분 ... Avg
            // col0 : 설정, 측정
            // col1 : Min
            // col2: 10 분
            // col3: 20 분
            // col4: 30 분
            // col5: 40 분
            // col6: 50 분
            // col7: 60 분
            // col8: Avg
            y = datum;
            // y becomes the measurement column, one to the right of the setting column held in
            // datum.
            y += 1;

            LogValue[] logs = null;
            if (logValues.ContainsKey(255))
            {
                logs = null;
                if (logValues.TryGetValue(255, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records flagged bSet are written, and the array must hold at
                            // least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
                            if (logs[i].bSet)
                            {
                                // The setting value (guide) goes in column datum and the measured
                                // average goes in the next column, both on row i + 7.
                                helper = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, helper, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logs[i].guide);

                                helper = ExcelCellBase.GetAddress(i + 7, y);
                                SetExcelText(ws, helper, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logs[i].avg);
                            }
                        }
                    }
                }
            }

            // datum is a by-value copy, so moving it here only shifts to the hp column pair and
            // does not affect the caller's datum.
            datum += 2;
            y = datum;
            y += 1;

            if (logValues.ContainsKey(256))
            {
                logs = null;
                if (logValues.TryGetValue(256, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                helper = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, helper, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logs[i].guide);

                                helper = ExcelCellBase.GetAddress(i + 7, y);
                                SetExcelText(ws, helper, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Moves on to column datum + 4 for lp; no separate measurement column is needed.
            datum += 2;

            if (logValues.ContainsKey(257))
            {
                logs = null;
                if (logValues.TryGetValue(257, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                // Only the average is written for lp, matching its single column
                                // in the layout.
                                helper = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, helper, 8f, "", false, ref excelFontColor,
                                    ref excelCellColor2, ExcelHorizontalAlignment.Center, ExcelVerticalAlignment.Center,
                                    logs[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        #region TrendData

        /// <summary>
        /// 트랜드 히스토리와 Excel로 내보낼 때 사용
        /// </summary>
        /// <param name="items"></param>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Lists the trend item names in index order 0 to 2. That order must match
            // GetTrendDataItemAddress, where index 0 is 255, 1 is 256 and 2 is 257. Returns -1 for
            // a null list, otherwise the item count, which is 3.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("hp"));
            items.Add(Res2Str("lp"));
            return items.Count;
        }

        /// <summary>
        /// 트랜드 히스토리와 Excel로 내보낼 때 주소가 사용됨
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0 to 2.
            UInt16 address = 0xFFFF;

            if (index == 0) address = 255;
            else if (index == 1) address = 256;	// 압력
            else if (index == 2) address = 257;	// 압력
            return address;
        }

        #endregion

        #region PollingData 
        /// <summary>
        /// 폴링 데이터 개수
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Returns -1 instead of a count, and GetPollingData below returns null for every id
            // and index.
            return -1;
        }

        /// <summary>
        /// 폴링 데이터 가져오기
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // No packet is built here, whatever id and index are passed.
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Every received packet is reported as not accepted, regardless of its contents or
            // length.
            return false;
        }
        #endregion


        #region Print
        /// <summary>
        /// 인쇄 용지의 폭을 가져온다 
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 250 is the sum of the five 50-unit columns drawn by PrintLogData (0, 50, 100, 150
            // and 200 from leftOffset), and it is also the header width.
            return 250;
        }

        /// <summary>
        /// 일 보고서 인쇄
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        /// <param name="PageNo"></param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one printed page of the daily report: a name header, column headings, and then
            // one 20-unit row per record for each of the three trend addresses. Each column is
            // drawn from the same starting top, so the three columns line up row by row.
            int top = 70;
            int line_width = GetPrintPageWidth();
            int Judgment_Rack_Pb = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // The last page, DAILY_REPORT_PAGE_COUNT, may hold a different number of rows
            // (DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE) from the other pages.
            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
            {
                Judgment_Rack_Pb = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            }

            // Page numbers are treated as 1-based: page 1 becomes offset 0, page 2 becomes offset
            // 1, and page 0 is also treated as offset 0.
            if (PageNo != 0)
                PageNo -= 1;

            // The name spans the full 250-unit width; the headings below use 100-unit spans for
            // temperature and hp and a 50-unit span for lp.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, line_width, 30, mSFAlignmentCenter);
            top += 30; ;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("hp"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("lp"), g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // Each column section restarts from this top, so the three columns print side by side.
            int lHeightStarttop = top;

            if (logValues.ContainsKey(255))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(255, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < Judgment_Rack_Pb; i++)
                        {
                            // Records are read at i + offset × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            // For example, on page 2 with 24 records per page, row 0 reads record
                            // 24.
                            if (logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect((logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide).ToString(), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect((logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg).ToString(), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Records without bSet still get empty boxes, so the grid keeps
                                // its shape.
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
                // A missing key draws a column of empty boxes. A key with a null array, by
                // contrast, draws nothing for that column.
                for (int i = 0; i < Judgment_Rack_Pb; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, top, 50, 20);
                    top += 20;
                }
            }

            // top is reset before each column, since the previous loop moved it down by the number
            // of rows times 20.
            top = lHeightStarttop;

            if (logValues.ContainsKey(256))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(256, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < Judgment_Rack_Pb; i++)
                        {
                            if (logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect((logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide).ToString(), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect((logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg).ToString(), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < Judgment_Rack_Pb; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, top, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, top, 50, 20);
                    top += 20;
                }
            }

            top = lHeightStarttop;

            if (logValues.ContainsKey(257))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue(257, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < Judgment_Rack_Pb; i++)
                        {
                            if (logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect((logs[i + PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg).ToString(), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                            }
                            top += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < Judgment_Rack_Pb; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, top, 50, 20);
                    top += 20;
                }
            }

        }

        #endregion


        #region DetailView
        /// <summary>
        /// 해당 컨트롤러와 연결될 디테일 뷰
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI is called before the view is returned, so callers receive a view that
            // is ready to show.
            BaseDetailView view = new DV_Rack110UC110_V331(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        #endregion

        #region ControllerItem
        /// <summary>
        /// 해당 컨트롤러와 연결될 컨트롤러 아이템
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The three value fields start with placeholder text ("-0℃", "-0bar", "-0bar") until
            // UpdateUIForControllerItem fills them from a packet.
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                                                        Res2Str("temper"), "-0℃", 
                                                        Res2Str("hp"), "-0bar",
                                                        Res2Str("lp"), "-0bar");

            return item;
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
        	// The controller argument is not used; resetting the item is left entirely to
        	// InitDataForNoReply.
        	item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each reading is a signed 16-bit value with its high byte first in the packet. The
            // bytes are swapped into tempBytes so that BitConverter on a little-endian host reads
            // them correctly. For example, packet[113] = 0xFF and packet[114] = 0x9C give -100,
            // shown as "-10.0℃".
            byte[] tempBytes = new byte[2];
            tempBytes[0] = packet[114];
            tempBytes[1] = packet[113];
            Int16 iTemper = BitConverter.ToInt16(tempBytes, 0);
            item.Value1Current = string.Format("{0:F1}℃", iTemper * 0.1);

            // Value2 is shown only while the presence flag at packet[130] is nonzero; otherwise it
            // is hidden and its last text is left as it was.
            if (packet[130] > 0) // sensor 1
            {
                tempBytes[0] = packet[116];
                tempBytes[1] = packet[115];
                iTemper = BitConverter.ToInt16(tempBytes, 0);
                item.Value2Current = string.Format("{0:F1}bar", iTemper * 0.1);
                item.IsShowValue2 = true;
            }
            else
                item.IsShowValue2 = false;

            // Value3 follows the same rule, using the flag at packet[132] and the reading at bytes
            // 117–118.
            if (packet[132] > 0) // sensor 3
            {
                tempBytes[0] = packet[118];
                tempBytes[1] = packet[117];
                iTemper = BitConverter.ToInt16(tempBytes, 0);
                item.Value3Current = string.Format("{0:F1}bar", iTemper * 0.1);
                item.IsShowValue3 = true;
            }
            else
                item.IsShowValue3 = false;

            // Running and warning states come from the controller object, not from this packet,
            // and receiving a packet at all marks the item as connected.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        #endregion


        #region FloorPlanPanel
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are passed to the shared FPP_RKUC110RV330001 instance along with
            // the raw packet.
            FPP_RKUC110RV330001.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion



        #region Control
        /// <summary>
        /// Control panel 에서 Run/Stop 명령 전송 시 
        /// 이 메소드의 내용으로 XProtocol 로 Command 가 넘어가고 
        /// XProtocol 에서 Controller 로 Command 가 넘어감
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes the run/stop change for register 250 to XProtocolManager.ChangeBit along with
            // bRun, using "Run" and "Stop" as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 250, 1, bRun,
                    "Run", "Stop");
        }

        /// <summary>
        /// 컨트롤러의 현재 시간을 FC 16으로 설정
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
            // The local clock is read once, so the seven values sent together all describe the
            // same moment. They are written starting at register 286 as hour, minute, second, day,
            // month, year minus 2000 (a year in the 2000s becomes its last two digits) and
            // weekday.
            DateTime dt = DateTime.Now;
            // 설정 값 순서 : 시, 분, 초, 일, 월, 년, 요일
            byte[] commandBytes = GetFC16Packet(controller.ID, 286, new int[] { dt.Hour, dt.Minute, dt.Second, dt.Day, dt.Month, dt.Year - 2000, DayOfWeekToInt(dt.DayOfWeek) });
            // If GetFC16Packet returns null, the method returns without sending anything.
            if (commandBytes == null) return;

            // The packet length is passed on together with the bytes to XProtocolManager.
            XProtocolManager.Instance().SetCommandForController(controller, commandBytes, commandBytes.Length);    // command argument 길이 전달
        }

        /// <summary>
        /// Maps Sunday through Saturday to 0 through 6.
        /// </summary>
        private int DayOfWeekToInt(DayOfWeek dow)
        {
            switch (dow)
            {
                // The default label shares the Sunday case, so any value outside the enum's named
                // days also yields 0.
                default: case DayOfWeek.Sunday: return 0;
                case DayOfWeek.Monday: return 1;
                case DayOfWeek.Tuesday: return 2;
                case DayOfWeek.Wednesday: return 3;
                case DayOfWeek.Thursday: return 4;
                case DayOfWeek.Friday: return 5;
                case DayOfWeek.Saturday: return 6;
            }
        }
        #endregion
    }
}
