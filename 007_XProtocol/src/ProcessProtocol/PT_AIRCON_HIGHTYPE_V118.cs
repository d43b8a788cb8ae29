/*
 * Handles one controller type's register protocol through a single shared instance. A poll cycle
 * sends the two Modbus read-holding-register requests built by GetPollingData. CheckRecvData joins
 * both replies in the controller's buffer, and the status, warning and floor-plan methods then
 * read bit flags and scaled values from that register data. TrendDataLogging keeps max, min and
 * sum per channel on the controller; SummaryTrendData turns them into averages and clears them.
 * Registers 222, 223 and 214 drive the trend lists, the Excel daily report and the printed daily
 * report, each laid out as one five-column block per controller.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Collections.Generic;
using System.Linq;

using Util;
using Common;
using XControls;
using Common.ExcelDraw;

using OfficeOpenXml;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Res2Str, the drawing and Excel styling helpers and the DAILY_REPORT constants are not
    /// declared in this class, which is not partial, so they are inherited from
    /// BaseProcessProtocolData.
    /// </summary>
    public class PT_AIRCON_HIGHTYPE_V118 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile, so a thread that sees a non-null _instance in the unlocked check below also
        /// sees the fully built object.
        /// </summary>
        private static volatile PT_AIRCON_HIGHTYPE_V118 _instance = null;
        /// <summary>
        /// Lock object used only by Instance.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Returns the shared handler and creates it on the first call. The outer null test skips
        /// the lock once the object exists. The inner test, run under the lock, stops two threads
        /// that both saw null from each building an instance.
        /// </summary>
        public static PT_AIRCON_HIGHTYPE_V118 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_AIRCON_HIGHTYPE_V118();
                }
            }

            return _instance;
        }

        #region "IProcessProtocols"
        /// <summary>
        /// Builds the log message for a written setting by switching on its register address.
        /// itemName and itemUnit come from the caller, and Res2Str supplies the localized changed
        /// and unused words. An address not listed returns the empty string, and controller is
        /// never read. Example: address 247, value 30 and itemUnit ℃ give itemName, the changed
        /// word, then " : 30℃".
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string str = string.Empty;

            // value is a double, so the tests below compare it with whole numbers; a value such as
            // 1.5 falls to the unknown branch of the enumerated cases.
            switch (address)
            {
                // 동작설정
                #region "동작설정"
                case 247: // 1: 제어온도상한경보 항목변경
                case 248: // 2: 제어온도상벌경보 항목변경
                case 249: // 3: 제어온도하벌경보 항목변경
                case 250: // 4: 제어온도하한경보 항목변경
                case 251: // 5: 제어습도상한경보 항목변경
                case 252: // 6: 제어습도하한경보 항목변경
                case 269: // 사용가스부족 항목변경
                case 270: // 항온항습기 전조구간 항목변경
                case 283: // 경보딜레이시간(콤프1) 항목변경
                case 284: // 경보딜레이시간(콤프2) 항목변경
                case 285: // 경보딜레이시간(저압메탈1) 항목변경
                case 286: // 경보딜레이시간(저압메탈2) 항목변경
                case 351: // 가습기 급수압 이상 시
                case 352: // 가습기 急速 시
                    // Plain numeric settings print the value as given, followed by the unit, with
                    // no unused case, so 0 prints as 0 plus the unit.
                    str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 254: // 3:부하챤넬3 항목변경
                case 255: // 4:부하챤넬4 항목변경
                case 256: // 5:부하챤넬5 항목변경
                case 257: // 6:부하챤넬6 항목변경
                case 258: // 7:부하챤넬7 항목변경
                case 259: // 8:부하챤넬8 항목변경
                case 260: // 9:부하챤넬9 항목변경
                case 273: // 습도가습기온도변동 항목변경
                case 288: // 디젤가스엔진 타이머발전 사용시간 항목변경
                case 289: // 디젤가스엔진 타이머발전 모니터링 주기 항목변경
                case 290: // 디젤가스엔진 타이머발전 모니터링 시간 항목변경
                case 291: // 디젤가스엔진 운전시간 비동기화 항목변경
                case 292: // 디젤가스엔진 타이머발전 동기화 항목변경
                case 293: // 디젤가스엔진 타이머발전 간격 항목변경
                case 294: // 디젤가스엔진 운전시간 동기화 항목변경
                case 295: // 디젤가스엔진 타이머발전 운전시간 항목변경
                case 296: // 디젤가스엔진 유류공급후 시동 항목변경
                case 297: // 디젤가스엔진 비상급수 사용시간 항목변경
                case 298: // 디젤가스엔진 비상급수 모니터링 주기 항목변경
                case 299: // 디젤가스엔진 비상급수 모니터링 시간 항목변경
                case 300: // 디젤가스엔진 비상급수 운전시간 항목변경
                case 305: // 디젤가스엔진 비상급수 불감대 항목변경
                case 306: // 디젤가스엔진 비상급수 급수펌프 교번동작 항목변경
                    // In this group 0 means the setting is off and prints the unused word with no
                    // unit; any other value prints with its unit, e.g. 15 gives ": 15" followed by
                    // itemUnit.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 261: //: 항온항습기동작 항목변경
                    // Enumerated setting: codes 0 to 4 pick a fixed label, and any other code
                    // prints unknown.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "난방");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "가습");
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "제습");
                    else if (value == 4)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "항온항습");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 262: // 제어기종류 온도 항목변경
                case 264: // 제어기종류 습도 항목변경
                case 272: // 전류밸런스 사용 항목변경
                    // Registers 262, 264 and 272 share one four-entry label table for codes 0 to
                    // 3.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "스텝");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "정비례");
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "역비례");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 266: // 제어기종류 가습기
                    // Five-entry table for codes 0 to 4; codes 3 and 4 reuse the labels that
                    // register 262 uses for codes 2 and 3.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "전극봉");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "가열식");
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "정비례");
                    else if (value == 4)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "역비례");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 268: // 적용전압 항목변경
                    // Codes 0 to 4 map to the voltage labels. Unlike the other tables, an
                    // out-of-range code returns only the unused word, without the item name or the
                    // changed word.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                    else if (value == 4)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                    else
                        str = Res2Str("unused");
                    break;

                case 271: // 운전모드 항목변경
                    // Only codes 0 and 1 have labels here.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "난방");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 274: //	시간 동작스케줄 1
                case 275: //	시간 동작스케줄 2
                case 276: //	시간 동작스케줄 3
                case 277: //	시간 동작스케줄 4
                    // The four schedule registers share an eight-entry table for codes 0 to 7;
                    // code 0 uses the same label string as code 0 of register 262.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "냉방");
                    else if (value == 2)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "난방");
                    else if (value == 3)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "가습");
                    else if (value == 4)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "제습");
                    else if (value == 5)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "송풍");
                    else if (value == 6)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "온도");
                    else if (value == 7)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "습도");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 301: // 소방병용 전환기준설정(냉방용 항온항습기) 제어 온도 항목변경
                case 302: // 소방병용 전환기준설정(냉방용 항온항습기) 제어 습도 항목변경
                    // For these two registers the off marker is −401 rather than 0, so 0 prints as
                    // an ordinary value with its unit.
                    if (value == -401)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 303: // 소방병용 전환기준설정(냉방용 항온항습기) 시간 항목변경
                case 304: // 소방병용 전환기준설정(냉방용 항온항습기) 딜레이 항목변경
                    // Here −1 marks the setting as unused; 0 prints as a real value with its unit.
                    if (value == -1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        str = String.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 350: // 가습기 급수 공급방식 항목변경
                    // Two-state table for 0 and 1; any other code prints unknown.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "수동");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "자동");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;
                #endregion

                // 설정관리
                #region "설정관리"
                case 327: // 전자변 동작
                    // Two-state table: 0 and 1 map to labels, and any other code prints unknown.
                    if (value == 0)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용안함");
                    else if (value == 1)
                        str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "사용함");
                    else
                        str = String.Format("{0} {1} : unknown", itemName, Res2Str("changed"));
                    break;

                case 347: // 운전모드
                    // This case and the next three test only for zero. Every nonzero value, e.g. 2
                    // or 0.5, takes the second label, so these cases have no unknown text.
                    str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "수동" : "자동"));
                    break;

                case 328: // 온습도 차압 수위제어기 제어상태
                    str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "정지" : "운전"));
                    break;

                case 287: // 운전접점온도설정
                    str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "N.O" : "N.C"));
                    break;

                case 282: // 센서전류형태
                    // 0 selects the 0~20mA label and any other value the 4~20mA label.
                    str = String.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? "0~20mA" : "4~20mA"));
                    break;
                #endregion
            }

            return str;
        }
        // home 선택시 item 추가
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Turns the alarm bit flags of registers 245 and 246 into a fixed numbered list of
            // labels. Returns −1 when items is null, otherwise the number of active alarms.
            if (items == null)
                return -1;

            // Clearing first means each key from 0 to 26 is added at most once per call, so Add
            // never meets a duplicate key.
            items.Clear();

            // data must cover both registers at the positions CalAddress returns, or the indexing
            // below throws.
            int address = CalAddress.mGetConverterAddressPos(245);

            // The second byte of 245 is read first: bits 0x01, 0x02 and 0x08 to 0x80 give keys 0
            // to 6, and bit 0x04 is not read. Example: a second byte of 0x03 adds keys 0 and 1.
            if ((data[address + 1] & 0x01) > 0)
                items.Add(0, "제어온도");
            if ((data[address + 1] & 0x02) > 0)
                items.Add(1, "제어습도");
            if ((data[address + 1] & 0x08) > 0)
                items.Add(2, "전류");
            if ((data[address + 1] & 0x10) > 0)
                items.Add(3, "송풍기");
            if ((data[address + 1] & 0x20) > 0)
                items.Add(4, "저압1");
            if ((data[address + 1] & 0x40) > 0)
                items.Add(5, "콤프1");
            if ((data[address + 1] & 0x80) > 0)
                items.Add(6, "저압2");
            // The first byte of 245 supplies keys 7 to 14, one for each bit from 0x01 to 0x80.
            if ((data[address] & 0x01) > 0)
                items.Add(7, "콤프2");
            if ((data[address] & 0x02) > 0)
                items.Add(8, "난방기");
            if ((data[address] & 0x04) > 0)
                items.Add(9, "가습기");
            if ((data[address] & 0x08) > 0)
                items.Add(10, "누수");
            if ((data[address] & 0x10) > 0)
                items.Add(11, "차압");
            if ((data[address] & 0x20) > 0)
                items.Add(12, "하론");
            if ((data[address] & 0x40) > 0)
                items.Add(13, "저온");
            if ((data[address] & 0x80) > 0)
                items.Add(14, "고온");

            address = CalAddress.mGetConverterAddressPos(246);

            // Register 246 follows the same order: all eight bits of its second byte give keys 15
            // to 22.
            if ((data[address + 1] & 0x01) > 0)
                items.Add(15, "저습");
            if ((data[address + 1] & 0x02) > 0)
                items.Add(16, "고습");
            if ((data[address + 1] & 0x04) > 0)
                items.Add(17, "저압1불안정");
            if ((data[address + 1] & 0x08) > 0)
                items.Add(18, "저압2불안정");
            if ((data[address + 1] & 0x10) > 0)
                items.Add(19, "필터점검");
            if ((data[address + 1] & 0x20) > 0)
                items.Add(20, "제어온도센서");
            if ((data[address + 1] & 0x40) > 0)
                items.Add(21, "제어습도센서");
            if ((data[address + 1] & 0x80) > 0)
                items.Add(22, "수위센서");

            // Only the low four bits of the first byte of 246 are read, giving keys 23 to 26; bits
            // 0x10 to 0x80 are ignored.
            if ((data[address] & 0x01) > 0)
                items.Add(23, "물부족");
            if ((data[address] & 0x02) > 0)
                items.Add(24, "급수");
            if ((data[address] & 0x04) > 0)
                items.Add(25, "배수");
            if ((data[address] & 0x08) > 0)
                items.Add(26, "과전류");

            // Number of flagged alarms, 0 when no mapped bit is set.
            return items.Count<KeyValuePair<int, string>>();
        }

        /// <summary>
        /// The controller counts as running when bit 0x01 of the second byte of register 244 is
        /// set; no other bit of 244 is examined. RunControl writes to the same register.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(244);

            if ((data[address + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any of the four bytes starting at the position of register 245 is
        /// nonzero. A set bit that CheckWarningData does not map, such as 0x04 in the second byte
        /// of 245, still counts as a warning here.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(245);

            if (data[address] > 0
                || data[address + 1] > 0
                || data[address + 2] > 0
                || data[address + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Called once per sample to fold the latest readings into running statistics on the
        /// controller: slot 0 holds temperature, slot 1 humidity and slot 2 current. Raw values are
        /// in tenths, so a raw 235 becomes 23.5. The recent_data indices 22, 23 and 14 are
        /// numerically the registers 222, 223 and 214 minus 200, the first polled address.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val = controller.recent_data[22] * 0.1; //제어온도
            // count 0 means the slot was cleared or never used, so the first sample seeds max, min
            // and sum instead of being compared with old values.
            if (controller.loggingDataForStatus[0].count == 0)
            {
                controller.loggingDataForStatus[0].max = val;
                controller.loggingDataForStatus[0].min = val;
                controller.loggingDataForStatus[0].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = val;
                if (val < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = val;

                controller.loggingDataForStatus[0].sum += val;
            }
            // count grows with every sample and is the divisor SummaryTrendData uses for the
            // average.
            controller.loggingDataForStatus[0].count++;

            val = controller.recent_data[23] * 0.1; //제어습도
            if (controller.loggingDataForStatus[1].count == 0)
            {
                controller.loggingDataForStatus[1].max = val;
                controller.loggingDataForStatus[1].min = val;
                controller.loggingDataForStatus[1].sum = val;
            }
            else
            {
                if (val > controller.loggingDataForStatus[1].max)
                    controller.loggingDataForStatus[1].max = val;
                if (val < controller.loggingDataForStatus[1].min)
                    controller.loggingDataForStatus[1].min = val;

                controller.loggingDataForStatus[1].sum += val;
            }
            controller.loggingDataForStatus[1].count++;

            val = controller.recent_data[14] * 0.1; //전류
            // Current is accumulated only when its raw value is exactly 1. Any other raw value
            // resets the slot count to 0, so the next accepted sample seeds the slot again and
            // earlier samples no longer count.
            if (controller.recent_data[14] == 1)
            {
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = val;
                    controller.loggingDataForStatus[2].min = val;
                    controller.loggingDataForStatus[2].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[2].max)
                        controller.loggingDataForStatus[2].max = val;
                    if (val < controller.loggingDataForStatus[2].min)
                        controller.loggingDataForStatus[2].min = val;

                    controller.loggingDataForStatus[2].sum += val;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Only count is reset; the old max, min and sum stay in the slot until the seeding
                // branch overwrites them.
                controller.loggingDataForStatus[2].count = 0;
            }
        }

        /// <summary>
        /// Turns the accumulated statistics into one TrendLogItems entry for each slot that has
        /// samples, then empties the buffer, so each call covers only the samples since the
        /// previous summary. Example: temperature samples 23.0, 23.5 and 24.0 give max 24.0, min
        /// 23.0 and avg 70.5 / 3 = 23.5.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);

            //제어온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                // Skipping slots with count 0 avoids dividing by zero and leaves that channel out
                // of the result.
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / (double)controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // The entry is keyed by register 222; the fifth argument is recent_data[0] scaled
                // by 0.1 and the flag is true, whereas the current entry passes 0 and false.
                items.AddTrendItem(222, max, avg, min, controller.recent_data[0] * 0.1, true);
            }
            //제어습도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / (double)controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(223, max, avg, min, controller.recent_data[1] * 0.1, true);
            }

            //전류
            if (controller.loggingDataForStatus[2].count > 0)
            {
                // For current, max and min are passed unrounded; only the average is rounded to
                // one decimal.
                max = controller.loggingDataForStatus[2].max;
                min = controller.loggingDataForStatus[2].min;
                avg = (double)controller.loggingDataForStatus[2].sum / (double)controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                items.AddTrendItem(214, max, avg, min, 0, false);
            }

            // Clearing must come after the reads above. first_data_logging_time restarts so the
            // next interval is timed from this summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        // Daily Report 데이터를 엑셀파일로 변환
        #region "Excel 관련부분"

        public bool ExcelPrintData(ExcelWorksheet ws, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Writes one controller's block of the daily report starting at column datum: the
            // layout first, then the data through the private three-argument overload, which takes
            // datum by value. On success datum moves five columns right, matching the columns
            // datum to datum+4 that the block uses, so the next controller starts beside it.
            try
            {
                // 엑셀 테이블 레이아웃 구성
                ExcelBaseLayout(ws, datum, controller.Name);
                // 엑셀 테이블에 데이터 채우기
                ExcelPrintData(ws, datum, log);

                // 다음 instance를 출력하기 위해 기준위치변경
                datum += 5;
            }
            catch
            {
                // An exception from either helper, e.g. a log array shorter than
                // DAILY_REPORT_TOTAL_RECORD_COUNT, ends here with false, and datum is left
                // unchanged.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the export columns. Temperature and humidity each get a setting column and a
        /// measure column, keyed by 222 and 223 with flags true and false. Current gets a single
        /// column keyed by 214.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            ExcelTrendGroup trendItem = new ExcelTrendGroup(title, new ExcelTrenditems[]{
                    new ExcelTrenditems(Res2Str("temper"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"), 222, true),
                        new ExcelTrenditem(Res2Str("measure"), 222, false)
                    }),
                    new ExcelTrenditems(Res2Str("humi"), new ExcelTrenditem[]{
                        new ExcelTrenditem(Res2Str("setting"), 223, true),
                        new ExcelTrenditem(Res2Str("measure"), 223, false)
                    }),
                    new ExcelTrenditems(Res2Str("current"), 214)
                });

            return trendItem;
        }

        /*
         * 엑셀 보고서의 문서 레이아웃
         *   * 보고서 명칭   * 보고서 딜리미트  * 보고서 날짜
	     *   * 지점 명칭
	     *   * Column Header 1
	     *   * Column Header 2
	     *   * Column Header 3
	     *   * Column Header 4
	     *   * Data 1
	     *   * Data 2
	     *   * ...
	     *   * Data 48
        */
        void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Rows are fixed and columns are relative to datum. Row 4 holds the merged controller
            // name, row 5 the group headers, row 6 the setting and measure sub-headers, and data
            // rows start at 7. GetAddress takes the row first, then the column. Nothing is drawn
            // when ws is null.
            if (ws == null)
                return;

            int columnNo = 0;
            string strCell = string.Empty;

            // 지점명 출력 - point name
            columnNo = datum + 4;
            // The name cell merges row 4 over columns datum to datum+4; e.g. datum 2 gives B4:F4.
            strCell = ExcelCellBase.GetAddress(4, datum, 4, columnNo);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", true, ref excelFontColor, ref excelCellColor, 
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // 컬럼 헤더 출력
            columnNo = datum;
            columnNo++;
            // The temperature header merges row 5 over columns datum and datum+1.
            strCell = ExcelCellBase.GetAddress(5, datum, 5, columnNo);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor3,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            
            // Arguments are evaluated left to right, so with columnNo at datum+1 this merges
            // datum+2 to datum+3 and leaves columnNo at datum+3.
            strCell = ExcelCellBase.GetAddress(5, ++columnNo, 5, ++columnNo);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor4,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            columnNo++;
            // Current has no sub-headers, so its header at datum+4 is merged down over rows 5 and
            // 6.
            strCell = ExcelCellBase.GetAddress(5, columnNo, 6, columnNo);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor11,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("current"));

            // 컬럼 출력
            columnNo = datum;
            // The sub-headers alternate setting and measure over columns datum to datum+3, and
            // each of these columns is set to width 9.
            strCell = ExcelCellBase.GetAddress(6, columnNo);
            SetExcelText(ws, strCell, 9, "", false, ref excelFontColor, ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(columnNo).Width = 9;
            
            strCell = ExcelCellBase.GetAddress(6, ++columnNo);
            SetExcelText(ws, strCell, 9, "", false, ref excelFontColor, ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(columnNo).Width = 9;

            strCell = ExcelCellBase.GetAddress(6, ++columnNo);
            SetExcelText(ws, strCell, 9, "", false, ref excelFontColor, ref excelCellColor5,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(columnNo).Width = 9;

            strCell = ExcelCellBase.GetAddress(6, ++columnNo);
            SetExcelText(ws, strCell, 9, "", false, ref excelFontColor, ref excelCellColor6,
                OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(columnNo).Width = 9;

            // 외곽 경계 몽땅
            columnNo = datum + 4;
            // A medium outline surrounds the whole block, from row 4 to the last data row, 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT; SetBorderAround receives the four corner addresses.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, columnNo),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnNo),
                OfficeOpenXml.Style.ExcelBorderStyle.Medium);
            // 센터 경계(top to bottom)
            columnNo = datum + 4;
            // Medium lines above and below header row 5, across all five columns.
            strCell = ExcelCellBase.GetAddress(5, datum, 5, columnNo);
            ws.Cells[strCell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            ws.Cells[strCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;
            // 센터 경계(left to right)
            columnNo = datum;
            columnNo += 4;
            // A medium line under sub-header row 6 separates the headers from the data.
            strCell = ExcelCellBase.GetAddress(6, datum, 6, columnNo);
            ws.Cells[strCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            // 타이틀 라우 조정
            columnNo = datum;
            // Thin left and right borders on columns datum+1 and datum+2, from row 6 down, draw
            // the lines between each setting column and its measure column and between the two
            // groups.
            strCell = ExcelCellBase.GetAddress(6, ++columnNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++columnNo);
            ws.Cells[strCell].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            columnNo = datum;
            columnNo++;
            // Medium right borders on columns datum+1 and datum+3, from row 5 down, mark the ends
            // of the temperature and humidity groups; the one on datum+1 is set after its thin
            // border above.
            strCell = ExcelCellBase.GetAddress(5, columnNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnNo);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            columnNo += 2;
            strCell = ExcelCellBase.GetAddress(5, columnNo, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columnNo);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Medium;

            // 용도별 출력단위 구분하기
            columnNo = datum + 4;
            // Thin lines go under rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, between
            // consecutive data rows; the last data row is left to the medium outline.
            for(int i=0;i<DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strCell = ExcelCellBase.GetAddress(i + 7 , datum, i + 7, columnNo);
                ws.Cells[strCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            }
        }

        /// <summary>
        /// Fills the data rows from row 7 for the three channels. Temperature guide and avg go in
        /// columns datum and datum+1, humidity in datum+2 and datum+3, and the current avg alone in
        /// datum+4. A record whose bSet is false leaves its row empty. Each present array is read
        /// for DAILY_REPORT_TOTAL_RECORD_COUNT entries, so a shorter array throws into the public
        /// caller's catch.
        /// </summary>
        void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int columnNo = 0;
            int rowNo = 0;
            string strCell = string.Empty;

            columnNo = datum;

            // 제어온도
            columnNo++;
            if (logValues.ContainsKey(222) == true)
            {
                LogValue[] buff = null;
                if (logValues.TryGetValue(222, out buff) == true)
                {
                    if (buff != null)
                    {
                        for (rowNo = 0; rowNo < DAILY_REPORT_TOTAL_RECORD_COUNT; rowNo++)
                        {
                            if (buff[rowNo].bSet)
                            {
                                // Row rowNo + 7 follows the header rows 4 to 6; e.g. record 0 goes
                                // to row 7.
                                strCell = ExcelCellBase.GetAddress(rowNo + 7, datum);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, buff[rowNo].guide);
                                strCell = ExcelCellBase.GetAddress(rowNo + 7, columnNo);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, buff[rowNo].avg);
                            }
                        }
                    }
                }
            }
            
            // 제어습도
            datum = datum + 2;
            // datum was moved to the humidity group, but it is a by-value copy, so the caller's
            // datum is not shifted. Humidity therefore uses datum+2 and datum+3 of the original.
            columnNo = datum + 1;
            if (logValues.ContainsKey(223) == true)
            {
                LogValue[] buff = null;
                if (logValues.TryGetValue(223, out buff) == true)
                {
                    if (buff != null)
                    {
                        for (rowNo = 0; rowNo < DAILY_REPORT_TOTAL_RECORD_COUNT; rowNo++)
                        {
                            if (buff[rowNo].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(rowNo + 7, datum);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, buff[rowNo].guide);
                                strCell = ExcelCellBase.GetAddress(rowNo + 7, columnNo);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, buff[rowNo].avg);
                            }
                        }
                    }
                }
            }

            // 전류
            columnNo++;
            // columnNo moves from datum+3 to datum+4 of the original, the current column, which
            // has no guide cell.
            if (logValues.ContainsKey(214) == true)
            {
                LogValue[] buff = null;
                if (logValues.TryGetValue(214, out buff) == true)
                {
                    if (buff != null)
                    {
                        for (rowNo = 0; rowNo < DAILY_REPORT_TOTAL_RECORD_COUNT; rowNo++)
                        {
                            if (buff[rowNo].bSet)
                            {
                                strCell = ExcelCellBase.GetAddress(rowNo + 7, columnNo);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2,
                                    OfficeOpenXml.Style.ExcelHorizontalAlignment.Center, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, buff[rowNo].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion "Excel 관련부분"

        /// <summary>
        /// Fills items with the three channel labels in the index order that
        /// GetTrendDataItemAddress maps to registers; returns −1 for a null list, otherwise 3.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("current"));

            return items.Count();
        }

        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index other than 0, 1 or 2. The order must match
            // GetTrendDataItems: 0 is temperature 222, 1 humidity 223 and 2 current 214.
            UInt16 address = 0xFFFF;

            switch (index)
            {
                case 0:
                    address = 222;
                    break;
                case 1:
                    address = 223;
                    break;
                case 2:
                    address = 214;
                    break;
            }

            return address;
        }

        /// <summary>
        /// Must equal the number of indices GetPollingData answers, 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read-holding-registers request (function 0x03) for slave id.
        /// Index 0 reads 100 registers from 200, index 1 reads 53 registers from 300, and any other
        /// index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort usVal;
            byte[] bufTmp = null;

            if (index == 0)
            {
                byte[] buff = new byte[8];

                buff[0] = id;
                buff[1] = 0x03; //op-code

                usVal = 200;
                // BitConverter uses the host byte order. On a little-endian host, element 1 is the
                // high byte, so 200 = 0x00C8 puts 0x00 in buff[2] and 0xC8 in buff[3].
                bufTmp = BitConverter.GetBytes(usVal);
                buff[2] = bufTmp[1]; //Starting Address Hi
                buff[3] = bufTmp[0]; //Starting Address Lo

                usVal = 100;
                bufTmp = BitConverter.GetBytes(usVal);
                buff[4] = bufTmp[1]; //No. of Points Hi
                buff[5] = bufTmp[0]; //No. of Points Lo

                // The CRC covers only the first six bytes, computed before its own two slots are
                // filled.
                usVal = CRC.GetCRC16(buff, 6); //CRC-16 확인
                bufTmp = BitConverter.GetBytes(usVal);
                buff[6] = bufTmp[1]; //CRC-16 Hi
                buff[7] = bufTmp[0]; //CRC-16 Lo

                return buff;
            }
            else if (index == 1)
            {
                byte[] buff = new byte[8];

                buff[0] = id;
                buff[1] = 0x03; //op-code

                // Second block: start 300 = 0x012C and 53 = 0x0035 registers, so addresses 300 to
                // 352 are read.
                usVal = 300;
                bufTmp = BitConverter.GetBytes(usVal);
                buff[2] = bufTmp[1]; //Starting Address Hi
                buff[3] = bufTmp[0]; //Starting Address Lo

                usVal = 53;
                bufTmp = BitConverter.GetBytes(usVal);
                buff[4] = bufTmp[1]; //No. of Points Hi
                buff[5] = bufTmp[0]; //No. of Points Lo

                usVal = CRC.GetCRC16(buff, 6); //CRC-16 확인
                bufTmp = BitConverter.GetBytes(usVal);
                buff[6] = bufTmp[1]; //CRC-16 Hi
                buff[7] = bufTmp[0]; //CRC-16 Lo

                return buff;
            }

            return null;
        }

        /// <summary>
        /// Joins the two poll replies in the controller buffer and returns true only once the
        /// second reply is accepted. The lengths follow from the requests: 3 header bytes + 100 × 2
        /// data bytes + 2 CRC bytes = 205, and 3 + 53 × 2 + 2 = 111. Any other length clears the
        /// buffer, so the pair starts over with a first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // With nothing buffered, only a full 205-byte first reply is accepted.
                // BufferingData gets 0 and length − 2 = 203, the bytes ahead of the CRC, and false
                // is returned to wait for the second reply.
                if (length == (205)) // index 0에 해당하는 길이만큼 한번에 받았다고 가정하고 처리
                {
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                // Once something is buffered, the next reply must be 111 bytes; it is passed with
                // 3 and length − 3 = 108, which skips its 3-byte header.
                if (length == (111))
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

        //converter의 log 프로토콜에 정해진 프로토콜값으로 로그 day report 출력
        #region "day report"

        public int GetPrintPageWidth()
        {
            // 250 matches the three column groups that PrintLogData draws: 100 + 100 + 50.
            return 250;
        }

        /// <summary>
        /// Draws one controller's block of a daily-report page at leftOffset. The name is at y 70,
        /// the group headers at 100, the setting and measure sub-headers at 120, and 20-pixel data
        /// rows start at 140. Each channel's loop starts from the same temp_top, so the three
        /// columns stand side by side.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();

            int row_count = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // The final-page test compares the one-based PageNo before it is decremented. On the
            // last page, DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows are drawn instead of the
            // per-page count.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                row_count = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // A one-based PageNo becomes a zero-based page for the record index row + PageNo ×
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE. 0 stays 0, so pages 0 and 1 both start at record
            // 0. Example: page 3 starts at record 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if(PageNo!=0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);

            topOffset += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            // Current spans both header rows (height 40) because it has no setting and measure
            // split.
            DrawTextWithRect(Res2Str("current"), g, mNormalFont, leftOffset + 200, topOffset, 50, 40, mSFAlignmentCenter);

            topOffset += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Kept so each channel's column starts at the first data row.
            int temp_top = topOffset;

            // A missing key draws an empty 20-pixel box for every row, and rows with bSet false
            // are boxed too, so the grid keeps its shape. A key whose array is null draws nothing
            // for that column.
            if (logValues.ContainsKey(222) == true)
            {
                LogValue[] buff = null;
                if (logValues.TryGetValue(222, out buff) == true)
                {
                    if (buff != null)
                    {
                        for (int row = 0; row < row_count; row++)
                        {
                            // buff must reach index row + PageNo ×
                            // DAILY_REPORT_RECORD_COUNT_PER_PAGE for every drawn row, or this
                            // throws.
                            if (buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int row = 0; row < row_count; row++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }


            // Rewind to the first data row for the humidity column at leftOffset + 100.
            topOffset = temp_top;

            if (logValues.ContainsKey(223) == true)
            {
                LogValue[] buff = null;
                if (logValues.TryGetValue(223, out buff) == true)
                {
                    if (buff != null)
                    {
                        for (int row = 0; row < row_count; row++)
                        {
                            if (buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int row = 0; row < row_count; row++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Rewind again for the current column at leftOffset + 200, which shows only avg.
            topOffset = temp_top;

            if (logValues.ContainsKey(214) == true)
            {
                LogValue[] buff = null;
                if (logValues.TryGetValue(214, out buff) == true)
                {
                    if (buff != null)
                    {
                        for (int row = 0; row < row_count; row++)
                        {
                            if (buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet == true)
                            {
                                DrawTextWithRect(buff[row + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int row = 0; row < row_count; row++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        #endregion "day report"

        /// <summary>
        /// Creates the detail view for this controller type and calls InitializeUI before returning
        /// it, so callers receive a ready view.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            DetailView.BaseDetailView detailView = new DetailView.DV_AIRCON_HIGHTYPE_V118(controller);

            detailView.InitializeUI();

            return detailView;
        }

        /// <summary>
        /// Summary item with three labeled values, each shown as "-" until
        /// UpdateUIForControllerItem fills Value1Current to Value3Current.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID,
                                            controller.Name,
                                            Res2Str("temper"),
                                            "-",
                                            Res2Str("humi"),
                                            "-",
                                            "전류",
                                            "-", "", "", 3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Common.Controller controller)
        {
            // Resetting the display after a missed reply is left to the item itself.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Reads registers 222, 223 and 214 from the packet as signed 16-bit tenths and formats
        /// each with one decimal, e.g. 235 becomes 23.5℃ and −50 becomes −5.0℃. The running and
        /// warning states are copied from the controller, and the arrival of a reply marks the item
        /// connected.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // 1: 제어온도 현재값
            short value = CalAddress.mGetConverterAddrToInt16(packet, 222);
            item.Value1Current = String.Format("{0:F1}℃", value * 0.1);

            // 2: 제어습도 현재값
            value = CalAddress.mGetConverterAddrToInt16(packet, 223);
            item.Value2Current = String.Format("{0:F1}%", value * 0.1);

            // 3: 전류 현재값
            value = CalAddress.mGetConverterAddrToInt16(packet, 214);
            item.Value3Current = String.Format("{0:F1}A", value * 0.1);

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are passed to the shared FPP process instance.
            FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through the manager's ChangeBit on register 244, whose 0x01 bit
            // CheckControllerIsRunning reads; "Run" and "Stop" are the labels passed for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }
        #endregion
    }
}
