/*
 * Adapts one heat pump controller model to the shared process-protocol interface by reading fixed
 * byte offsets and register addresses. It builds log text for control writes, reads run and alarm
 * bits from a polled packet, and feeds list and floor-plan views. It also keeps a rolling
 * max/min/sum for eight scaled readings between trend summaries. Those eight readings map to
 * addresses 213 through 220 in every consumer, including the summaries, trend address lookup,
 * Excel layout, export template and printed pages. TrendDataLogging must run once per poll before
 * SummaryTrendData, which reads the accumulators, then clears the buffer and restarts the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using System.IO.Ports;
using System.Net.Sockets;
using XControls;
using System.Windows.Controls;
using OfficeOpenXml;
using System.Windows.Input;
using OfficeOpenXml.Style;
using Common.ExcelDraw;
using System.Drawing.Imaging;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Drawing;
using System.Drawing.Text;
using Formatting = Newtonsoft.Json.Formatting;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Used as one shared instance obtained through Instance(). Res2Str, the Excel drawing helpers,
    /// fonts, colours and report-size constants used below are inherited from
    /// BaseProcessProtocolData, because none of them is declared in this class.
    /// </summary>
    public class PT_AirSourceHeatPump_DDC470_V320 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// 프로토콜/UI Flow 매니저 싱글톤 구현
        /// </summary>
        /// <returns></returns>
        private static volatile PT_AirSourceHeatPump_DDC470_V320 _instance = null;
        /// <summary>
        /// Lock object that serializes first-time creation of _instance. The volatile field lets
        /// readers outside the lock see a fully published instance.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked lazy creation. The fast path skips the lock once the instance exists, and
        /// the lock is taken only during the first concurrent calls.
        /// </summary>
        public static PT_AirSourceHeatPump_DDC470_V320 Instance()
        {
            if (_instance == null)
            {
                // Several threads can pass the outer null check together, so creation is
                // serialized here.
                lock (syncRoot)
                {
                    // Rechecked inside the lock so a thread that waited does not replace an
                    // instance another thread has just created.
                    if (_instance == null)
                        _instance = new PT_AirSourceHeatPump_DDC470_V320();
                }
            }
            return _instance;
        }

        //컨트롤러의 제어 값을 변경할 때 로그에 남길 문자열 생성
        //controller = 대상 컨트롤러
        //itemName = 설정하는 동작명(자동 모드, 냉각, 가열... 등)
        //itemUnit = 설정하는 값의 단위(℃, % 등)
        //address = 설정하는 항목의 주소
        //value = 설정할 값
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address the switch does not list, so callers get an empty string
            // rather than null for unknown registers.
            string strMessage = string.Empty;

            // The switch is keyed only on the register address. controller is not read. value
            // arrives as an already scaled double, so each case compares and prints it as-is.
            switch (address)
            {
                // Calibration offsets print the number and unit unconditionally, with no unused
                // sentinel. For example, itemName "OA" with value -1.5 and unit "℃" gives "OA
                // <changed text> : -1.5℃", where the middle word is whatever Res2Str returns for
                // "changed".
                case 245:   //외기 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 246:   //배수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 247:   //냉각기 공급수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 248:   //냉각기 환수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 249:   //가열기 공급수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 250:   //가열기 바황수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 251:   //저온 1계 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 252:   //고온 1계 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 259:   //고온 2계 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 260:   //저온 2계 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 261:   //저급 열원기 열원수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 262:   //저급 열원기 제상수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 263:   //소화수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 264:   //난방 가스 배출구 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 265:   //난방 보일러 공급수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                case 266:   //난방 보일러 환수 보정치 (-4.5 ~ 4.5 ℃, 0.5도씩)
                    strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Install/enable style settings. 267 to 272 share this branch although they carry
                // no label of their own.
                case 239:   //7Day 안티프리즈 사용 유무
                case 240:   //저온 1계 설치 유무
                case 242:   //저급 열원기 설치 유무
                case 255:   //냉각, 가열 자동 변경 사용 유무
                case 257:   //응축 고온수기 설치 유무
                case 258:   //저온 2계 설치 유무
                case 267:
                case 268:
                case 269:
                case 270:
                case 271:
                case 272:
                case 273:   //제상 동작 유무
                case 279:   //난방 IBC 유무
                case 280:   //Stoker 유무
                case 281:   //Mixing 18계 펌프
                case 282:   //Mixing 15계 펌프
                case 294:   //난방 재가열 운전
                case 295:   //냉방 제습 운전
                case 296:   //난방 복합 운전
                case 304:   //고급 상태 사용 유무 FALSE : USER, TRUE : ADVANCED
                case 305:   //제어우선계통 설정
                    // An exact 0 prints the translated "unused" word without the unit. Any other
                    // value, such as 1 or 2, prints the number followed by itemUnit.
                    if (value == 0)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 selects the outlet sensor label, and every nonzero value selects the inlet
                // sensor label. Unlike the other cases, the word between item name and colon is
                // written directly here instead of coming from Res2Str.
                case 241:   //7Day 안티프리즈 센서 등록
                    strMessage = string.Format("{0} 변경 : {1}", itemName, value == 0 ? Res2Str("water_outlet_sensor") : Res2Str("water_inlet_sensor"));
                    break;
                // Delay and duration settings. Only a value exactly equal to the double literal
                // -1.1 prints as unused; 0 and every other value print with the unit. A caller
                // must pass that exact literal for the unused text, since a computed value that
                // differs in the last bit falls to the numeric branch.
                case 243:   //냉각, 가열 Full On 딜레이 시간(Sec) (냉각 OFF 온도 도달 < 난방 ON 조건 -> 가열 Ramp 구동 딜레이 시간) (0 ~ 600초, 10초씩)
                case 253:   //난방 최소 가동 시간 (0 ~ 15분, 1분씩)
                case 283:   //DI1 동작 시간 (0 ~ 6.0 Sec, 0.1씩)
                case 284:   //DI2 동작 시간 (0 ~ 6.0 Sec, 0.1씩)
                case 285:   //DI3 동작 시간 (0 ~ 6.0 Sec, 0.1씩)
                case 286:   //DI4 동작 시간 (0 ~ 6.0 Sec, 0.1씩)
                    if (value == -1.1)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 0 means cooling, and any nonzero value, not just 1, is reported as heating.
                case 244:   //냉방/난방 전환 설정
                    strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("cooling_mode") : Res2Str("heating_mode"));
                    break;
                // Same pattern as the delay group above, but the unused sentinel here is an exact
                // 0.9, so 0.0 and 0.5 still print as numbers with the unit.
                case 254:   //재가열/제습 전환 delay 시간 설정 (0 ~ 15분, 0.5분씩)
                    if (value == 0.9)
                        strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strMessage = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Plain used/unused flags. 0 is unused and every nonzero value is used. The unit
                // is never appended.
                case 256:
                case 306:
                    strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("unused") : Res2Str("used"));
                    break;
                // 0 is manual and any nonzero value is auto, matching the AUTO 1 / MANUAL 0 note.
                case 303:   //AUTO : 1, MANUAL : 0
                    strMessage = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), value == 0 ? Res2Str("manual") : Res2Str("auto"));
                    break;
                // Returns the still-empty message. The final return below is reached only from the
                // cases that broke out of the switch.
                default:
                    return strMessage;
            } //switch (address)

            // Holds the message built by whichever case matched.
            return strMessage;
        } //public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)

        //컨트롤러의 경고 정보를 확인 하고, 현재 경고 정보를 dictionary로 반환(픽스된 경고 번호는 참고해서 이벤트 설계를 참고 할 수 있도록)
        //controller = 대상 컨트롤러
        //data = 수집된 컨트롤러 데이터
        //items = 현재 경고 정보(픽스된 경고 번호(Key), 경고 문자열(Value))
        //return 값은 경고 정보 개수
        //return 값이 0이상이면 items 를 반드시 맹글어줘야 됨, return 값이 -1 이면 items == null임 == 파라미터 잘못된거 혹은 연결 끊김
        //프로그램의 동작 무결성이나 예외처리를 위해서는 데이터 길이의 변동이나, 비트 위치에 따른 데이터의 변화에 대한 확인 대응이 필요한 부분임
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 before data is touched. data itself is not checked, so
            // a null array or one shorter than 79 bytes throws at the first index.
            if (items == null) return -1;
            // Cleared first so alarms from the previous poll never linger. Clearing also
            // guarantees that the fixed keys added below never collide on Add.
            items.Clear();
            // Byte 76 maps bit n to key n for keys 0 to 7. Each set bit adds one entry. For
            // example, 0x09 adds keys 0 and 3.
            ushort offset = 76; //High
            if ((data[offset] & 0x01) > 0) items.Add(0, Res2Str("lp1_sensor"));
            if ((data[offset] & 0x02) > 0) items.Add(1, Res2Str("hp1_sensor"));
            if ((data[offset] & 0x04) > 0) items.Add(2, Res2Str("defrost_sensor"));
            if ((data[offset] & 0x08) > 0) items.Add(3, Res2Str("water_outlet_sensor"));
            if ((data[offset] & 0x10) > 0) items.Add(4, Res2Str("oa_sensor"));
            if ((data[offset] & 0x20) > 0) items.Add(5, Res2Str("lp2_sensor"));
            if ((data[offset] & 0x40) > 0) items.Add(6, Res2Str("hp2_sensor"));
            if ((data[offset] & 0x80) > 0) items.Add(7, Res2Str("water_inlet_sensor"));

            // Byte 75 maps bits 0 to 6 to keys 8 to 14. Its top bit (0x80) is not mapped to any
            // key.
            offset = 75; //Low
            if ((data[offset] & 0x01) > 0) items.Add(8, Res2Str("fan_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(9, Res2Str("comp1_alarm"));
            if ((data[offset] & 0x04) > 0) items.Add(10, Res2Str("circulation_pump_alarm"));
            if ((data[offset] & 0x08) > 0) items.Add(11, Res2Str("boiler_working_fluid_pump_alarm"));
            if ((data[offset] & 0x10) > 0) items.Add(12, Res2Str("discharge_alarm"));
            if ((data[offset] & 0x20) > 0) items.Add(13, Res2Str("water_flow_alarm"));
            if ((data[offset] & 0x40) > 0) items.Add(14, Res2Str("lp1_alarm"));

            // Byte 78 maps all eight bits to keys 15 to 22. Bytes are read in the order 76, 75,
            // 78, 77, so key numbers follow that order rather than the byte index.
            offset = 78; //High
            if ((data[offset] & 0x01) > 0) items.Add(15, Res2Str("lp2_alarm"));
            if ((data[offset] & 0x02) > 0) items.Add(16, Res2Str("hp1_alarm"));
            if ((data[offset] & 0x04) > 0) items.Add(17, Res2Str("hp2_alarm"));
            if ((data[offset] & 0x08) > 0) items.Add(18, Res2Str("lp1_unstable"));
            if ((data[offset] & 0x10) > 0) items.Add(19, Res2Str("lp2_unstable"));
            if ((data[offset] & 0x20) > 0) items.Add(20, Res2Str("hp1_unstable"));
            if ((data[offset] & 0x40) > 0) items.Add(21, Res2Str("hp2_unstable"));
            if ((data[offset] & 0x80) > 0) items.Add(22, Res2Str("alarm_comp"));

            // From byte 77 only bit 0 is mapped, to key 23, so at most 24 entries can be produced.
            offset = 77; //Low
            if ((data[offset] & 0x01) > 0) items.Add(23, Res2Str("water_outlet_overheating"));

            // The count equals the number of mapped bits set across the four bytes, 0 to 24. Zero
            // means no mapped alarm bit is set, not that the call failed.
            return items.Count();
        } //public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)

        //컨트롤러가 현재 동작 중인지를 지정된 바이열을 통해서 확인
        //controller = 대상 컨트롤러
        //data = 수집된 컨트롤러 데이터
        //return 동작 중이면 true, 정지 중이면 false
        //프로그램의 동작 무결성이나 예외처리를 위해서는 데이터 길이의 변동이나, 비트 위치에 따른 데이터의 변화에 대한 확인 대응이 필요한 부분임
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 74 decides. 0x03 returns true, while 0x02 returns false because
            // the other bits are ignored.
            if ((data[74] & 0x01) > 0) return true;
            return false;
        } //public bool CheckControllerIsRunning(Controller controller, byte[] data)

        //컨트롤러에 경고가 있는지 여부속 생성된 수집데이터를 기반으로 생성
        //controller = 대상 컨트롤러
        //data = 수집된 컨트롤러 데이터
        //return 경고 있으면 true, 없으면 false
        //프로그램의 동작 무결성이나 예외처리를 위해서는 데이터 길이의 변동이나, 비트 위치에 따른 데이터의 변화에 대한 확인 대응이 필요한 부분임
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            //경고 정보 확인이 필요한 위치만 확인하면 됨(24비트 미만  데이터 영역만 필요하므로)
            if (data[75] > 0 || data[76] > 0 || data[77] > 0 || data[78] > 0)
                return true;
            // Reached only when bytes 75 through 78 are all zero. This test looks at whole bytes
            // rather than the individual bits that CheckWarningData maps to keys.
            return false;
        } //public bool CheckControllerIsWarning(Controller controller, byte[] data)

        #region Trend Log

        //Polling 된 데이터를 Trend Log에 추가
        //controller = 대상 컨트롤러
        public void TrendDataLogging(Controller controller)
        {
            // recent_data[13] scaled by 0.1 goes into accumulator slot 0. recent_data[13..20] feed
            // slots 0 to 7 in the same order, and a raw 253 becomes 25.3.
            double value = controller.recent_data[13] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
            if (controller.loggingDataForStatus[0].count == 0)
            {
                // The first sample of a window seeds max, min and sum. Comparing against leftover
                // or default values would otherwise pin min at 0 for positive readings or keep an
                // old window's extremes.
                controller.loggingDataForStatus[0].max = value;
                controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum = value;
            }
            else
            {
                // Later samples only widen the range and add to the sum. Max and min are kept
                // unrounded; rounding happens only in SummaryTrendData.
                if (value > controller.loggingDataForStatus[0].max)
                    controller.loggingDataForStatus[0].max = value;
                if (value < controller.loggingDataForStatus[0].min)
                    controller.loggingDataForStatus[0].min = value;
                controller.loggingDataForStatus[0].sum += value;
            }
            // The count is bumped after the update, so the next call for this slot takes the else
            // branch. The count is also the divisor for the average in SummaryTrendData.
            controller.loggingDataForStatus[0].count += 1;

            // Slot 1 from recent_data[14] with the identical seed-or-accumulate pattern.
            value = controller.recent_data[14] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            controller.loggingDataForStatus[1].count += 1;

            // Slot 2 from recent_data[15].
            value = controller.recent_data[15] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            controller.loggingDataForStatus[2].count += 1;

            // Slot 3 from recent_data[16].
            value = controller.recent_data[16] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            controller.loggingDataForStatus[3].count += 1;

            // Slot 4 from recent_data[17].
            value = controller.recent_data[17] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            controller.loggingDataForStatus[4].count += 1;

            // Slot 5 from recent_data[18].
            value = controller.recent_data[18] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            controller.loggingDataForStatus[5].count += 1;

            // Slot 6 from recent_data[19].
            value = controller.recent_data[19] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            controller.loggingDataForStatus[6].count += 1;

            // Slot 7 from recent_data[20]. This is the last of the eight slots that
            // GetTrendDataItems labels.
            value = controller.recent_data[20] * 0.1;
            //HACP의 평균, 최대/최소 계산을 위한 처리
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
            // All eight slots advance together on every call, so their counts stay equal within
            // one logging window.
            controller.loggingDataForStatus[7].count += 1;
        }

        //지정된 주기의 Trend Log에 적재된 데이터를 기반으로 Summary 데이터 생성
        //Max/Min/Avg는 소수점 첫째 자리로 반올림
        //controller = 대상 컨트롤러
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Reused for every slot. Each block overwrites all three before use, so no value leaks
            // from one slot into the next.
            double Max = 0;
            double Min = 0;
            double Avg = 0;

            // An empty TrendLogItems is returned when no slot has samples, because every block
            // below is skipped on a zero count.
            TrendLogItems trendItems = new TrendLogItems(controller);

            // A slot with no samples adds no item, which also avoids dividing by a zero count.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                Max = controller.loggingDataForStatus[0].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[0].min;
                Min = Math.Round(Min, 1);
                // The average is sum divided by count, rounded to one decimal with Math.Round's
                // default midpoint-to-even rule. For example, samples 25.3, 25.4 and 25.6 sum to
                // 76.3, and 76.3 / 3 = 25.433 becomes 25.4.
                Avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                Avg = Math.Round(Avg, 1);
                // Slot 0 is stored under address 213, matching GetTrendDataItemAddress(0). It also
                // passes the current recent_data[184] scaled by 0.1 and a true flag, an extra pair
                // only slots 0, 1 and 7 supply.
                trendItems.AddTrendItem(213, Max, Avg, Min, controller.recent_data[184] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                Max = controller.loggingDataForStatus[1].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[1].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                Avg = Math.Round(Avg, 1);
                // Slot 1 goes to address 214, with the extra value taken from recent_data[185].
                trendItems.AddTrendItem(214, Max, Avg, Min, controller.recent_data[185] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                Max = controller.loggingDataForStatus[2].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[2].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                Avg = Math.Round(Avg, 1);
                // Slots 2 to 6 go to addresses 215 to 219 through the four-argument AddTrendItem,
                // without the extra current value.
                trendItems.AddTrendItem(215, Max, Avg, Min);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                Max = controller.loggingDataForStatus[3].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[3].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                Avg = Math.Round(Avg, 1);
                trendItems.AddTrendItem(216, Max, Avg, Min);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                Max = controller.loggingDataForStatus[4].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[4].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                Avg = Math.Round(Avg, 1);
                trendItems.AddTrendItem(217, Max, Avg, Min);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                Max = controller.loggingDataForStatus[5].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[5].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                Avg = Math.Round(Avg, 1);
                trendItems.AddTrendItem(218, Max, Avg, Min);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                Max = controller.loggingDataForStatus[6].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[6].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                Avg = Math.Round(Avg, 1);
                trendItems.AddTrendItem(219, Max, Avg, Min);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                Max = controller.loggingDataForStatus[7].max;
                Max = Math.Round(Max, 1);
                Min = controller.loggingDataForStatus[7].min;
                Min = Math.Round(Min, 1);
                Avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                Avg = Math.Round(Avg, 1);
                // Slot 7 goes to address 220, with the extra value taken from recent_data[189].
                trendItems.AddTrendItem(220, Max, Avg, Min, controller.recent_data[189] * 0.1, true);
            }

            // Called only after every slot has been read into trendItems, so the summary is
            // complete before the controller's logging buffer is cleared.
            controller.ClearLoggingBuffer();
            // Restarts the logging window at local time. The next summary then describes only
            // samples gathered after this call.
            controller.first_data_logging_time = DateTime.Now;
            return trendItems;
        } //public TrendLogItems SummaryTrendData(Controller controller)
        #endregion

        #region Excel

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from layout or data writing is swallowed and reported as false, and
            // datum is then left unchanged.
            try
            {
                //Layout은 하나임, Report_Daily는 현재 사용되지 않음
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                // Values are written after the layout so they land in cells that already carry
                // headers and borders.
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Each controller block spans eight columns, datum to datum+7, one per channel.
                // The next controller starts right after, so datum 5 covers columns 5 to 12 and
                // becomes 13.
                datum += 8;
            }
            catch
            {
                // False tells the caller this block may be partly written and datum was not
                // advanced.
                return false;
            }
            return true;
        }

        //엑셀의 기본 레이아웃 생성
        //ws = 엑셀워크시트
        //datum = 데이터 위치(로우 번호)
        //controllerName = 컨트롤러 이름(제목)
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet leaves the layout untouched without error.
            if (ws == null) return;
            int row;
            string address = string.Empty;

            // Despite its name, row holds a column number throughout this method.
            // ExcelCellBase.GetAddress takes row first, so this address is row 4 across columns
            // datum to datum+7, merged for the controller name.
            row = datum + 7;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            // Channel headers fill one column each and merge rows 5 and 6. This first one is
            // column datum; every later header moves one column right.
            address = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("water_outlet"));
            // Moves to the next channel column, datum+1.
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("water_inlet"));
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            // Colour fills alternate between excelCellColor3 and excelCellColor4 from one column
            // to the next.
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP1");
            // Widens the sheet column this header sits in, datum+2, to 10. The next header widens
            // datum+3 the same way.
            ws.Column(row).Width = 10;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP1");
            ws.Column(row).Width = 10;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "LP2");
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "HP2");
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost"));
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa"));

            // Now the block's last column, datum+7.
            row = datum + 7;
            // SetBorderAround receives the four corner cells of the block: rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+7. That last row is where
            // the final hourly value is written.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin
                );

            row = datum + 7;

            // Row 5 across all eight columns gets thin top and bottom borders.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            row += 7;

            // Row 6 across the block gets a thin bottom border, separating the two-row headers
            // from the values.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            row = datum;
            // Each of these eight ranges is one column from row 5 to the last data row. A thin
            // right border is drawn on each, so every channel is boxed off from the next.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 1;

            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Holds datum+7 as a char. It converts back to that number when passed to GetAddress,
            // so it acts as the block's last column.
            char lastRow = Convert.ToChar(datum + 7);
            // Dotted separators run under each data row except the last, which the outer border
            // closes. If the constant were 24, rows 7 to 29 would be dotted, and row 30 would get
            // the outline.
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                // Row i+7 across columns datum to datum+7, giving one dotted line per record.
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, lastRow);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        //행정보 표출
        //ws = 엑셀워크시트
        //datum = 데이터를 표출할 Row 번호
        //logValues = 데이터
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null sheet or a null log dictionary writes nothing.
            if (ws == null) return;
            if (logValues == null) return;
            int row;
            string address = string.Empty;

            // As in the layout, row is the channel's column, starting at datum.
            row = datum;
            // Shared by all eight channel blocks. Each block resets it to null before the lookup.
            LogValue[] logValue = null;

            // The column order 216, 220, 213, 214, 218, 219, 215, 217 matches the header order:
            // outlet, inlet, LP1, HP1, LP2, HP2, defrost, OA.
            if (logValues.ContainsKey(216))
            {
                logValue = null;
                if (logValues.TryGetValue(216, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Hours without a recorded value stay blank. The array must hold at
                            // least DAILY_REPORT_TOTAL_RECORD_COUNT entries, or indexing throws
                            // and ExcelPrintData returns false.
                            if (logValue[i].bSet == true)
                            {
                                // Record i lands on sheet row i+7, just below the two header rows,
                                // so record 0 goes to row 7.
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            // The column advances whether or not the key exists, so a missing channel leaves its
            // column empty instead of shifting later channels left.
            row += 1;

            // Water inlet (220) fills column datum+1.
            if (logValues.ContainsKey(220))
            {
                logValue = null;
                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            row += 1;

            // LP1 (213) fills column datum+2.
            if (logValues.ContainsKey(213))
            {
                logValue = null;
                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            row += 1;

            // HP1 (214) fills column datum+3.
            if (logValues.ContainsKey(214))
            {
                logValue = null;
                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            row += 1;

            // LP2 (218) fills column datum+4.
            if (logValues.ContainsKey(218))
            {
                logValue = null;
                if (logValues.TryGetValue(218, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            row += 1;

            // HP2 (219) fills column datum+5.
            if (logValues.ContainsKey(219))
            {
                logValue = null;
                if (logValues.TryGetValue(219, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            row += 1;

            // Defrost (215) fills column datum+6.
            if (logValues.ContainsKey(215))
            {
                logValue = null;
                if (logValues.TryGetValue(215, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
            row += 1;

            // OA (217) fills the last column, datum+7, so no advance follows.
            if (logValues.ContainsKey(217))
            {
                logValue = null;
                if (logValues.TryGetValue(217, out logValue))
                {
                    if (logValue != null)
                    {
                        //일간 데이터 고정 24시본 데이터 출력
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logValue[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor, ref excelCellColor2, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logValue[i].avg);
                            }
                        }
                    }
                }
            }
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Pairs each label with its trend address in the same order as the daily sheet's
            // columns and the printed page's columns.
            ExcelTrendGroup xlsTrendGroup = new ExcelTrendGroup(controller.Name,
                new ExcelTrenditems(Res2Str("water_outlet"), 216),
                new ExcelTrenditems(Res2Str("water_inlet"), 220),
                new ExcelTrenditems("LP1", 213),
                new ExcelTrenditems("HP1", 214),
                new ExcelTrenditems("LP2", 218),
                new ExcelTrenditems("HP2", 219),
                new ExcelTrenditems(Res2Str("defrost"), 215),
                new ExcelTrenditems(Res2Str("oa"), 217)
                );

            return xlsTrendGroup;
        }
        #endregion

        #region Trend Log 요약 수집 관련 구현

        //DAQ 및 Trend Log에서 Summary Data를 생성하는데 필요한 항목의 개수
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1 without touching anything else.
            if (items == null) return -1;

            // Cleared so repeated calls never append duplicates.
            items.Clear();

            // Eight labels in slot order. Label i belongs to accumulator slot i and to address
            // 213+i from GetTrendDataItemAddress, so reordering here breaks that pairing.
            items.Add(Res2Str("lp1_sensor"));
            items.Add(Res2Str("hp1_sensor"));
            items.Add(Res2Str("defrost_sensor"));
            items.Add(Res2Str("water_outlet_sensor"));
            items.Add(Res2Str("oa_sensor"));
            items.Add(Res2Str("lp2_sensor"));
            items.Add(Res2Str("hp2_sensor"));
            items.Add(Res2Str("water_inlet_sensor"));

            // Always eight after the adds above.
            return items.Count();
        } //public int GetTrendDataItems(Controller controller, List<string> items)

        //Trend Log로 데이터를 저장할 때 Offset에 해당하는 각 Item의 주소를 반환
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0 to 7, including negative ones. Valid
            // indexes map linearly, so index 3 gives 216.
            ushort retAddress = 0xFFFF;
            if (index == 0) retAddress = 213; //가변
            else if (index == 1) retAddress = 214; //가변
            else if (index == 2) retAddress = 215; //0.1
            else if (index == 3) retAddress = 216; //0.1
            else if (index == 4) retAddress = 217; //0.1
            else if (index == 5) retAddress = 218; //0.1
            else if (index == 6) retAddress = 219; //0.1
            else if (index == 7) retAddress = 220; //가변
            return retAddress;
        } //public ushort GetTrendDataItemAddress(int index)
        #endregion

        #region Polling Protocol 설정

        //컨트롤러 Polling을 위한 Request Command Stack에 추가되는 Consecutive를 제외한 개별 Command에 구성된 Item 개수를 반환
        public int GetPollingDataCount()
        {
            return -1;
        } //public int GetPollingDataCount()

        //컨트롤러 Polling을 위한 Request Command Stack에 추가된 Command에서 Self Contained Inverting Item에 해당하는 Address를 반환
        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        } //public byte[] GetPollingData(byte id, int index)

        //컨트롤러의 수집 데이터의 유효성(길이)을 체크
        //controller = 대상 컨트롤러
        //packet = 수집된 데이터
        //length = 수집된 데이터의 길이
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        } //public bool CheckRecvData(Controller controller, byte[] packet, int length)
        #endregion

        #region Log Data 인쇄
        public int GetPrintPageWidth()
        {
            // Eight printed columns of 50 units each give 400. PrintLogData also uses this value
            // as the width of the title box.
            return 400;
        } //public int GetPrintPageWidth()

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Drawing starts 70 units from the top. Below that come a 30-high title, two 20-high
            // header rows, and then 20-high rows per record.
            int Top = 70;
            int PageWidth = this.GetPrintPageWidth();

            // Pages other than the last print the regular per-page count. The page whose number
            // equals DAILY_REPORT_PAGE_COUNT uses the final-page count.
            int recordcount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            if (PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                recordcount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts a 1-based page number to 0-based for indexing. Page 0 is left as 0, so
            // pages 0 and 1 both print the first slice.
            if (PageNo != 0)
                PageNo -= 1;

            // The title box spans the full page width computed above.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, Top, PageWidth, 30, mSFAlignmentCenter);
            Top += 30;

            // Header columns sit at leftOffset plus 0, 50, … 350, in the same channel order as the
            // Excel layout.
            DrawTextWithRect(Res2Str("water_outlet"), g, mNormalFont, leftOffset, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("water_inlet"), g, mNormalFont, leftOffset + 50, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("LP1", g, mNormalFont, leftOffset + 100, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("HP1", g, mNormalFont, leftOffset + 150, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("LP2", g, mNormalFont, leftOffset + 200, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("HP2", g, mNormalFont, leftOffset + 250, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost"), g, mNormalFont, leftOffset + 300, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa"), g, mNormalFont, leftOffset + 350, Top, 50, 20, mSFAlignmentCenter);
            Top += 20;

            // The second header row repeats the "measure" label under every column.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, Top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, Top, 50, 20, mSFAlignmentCenter);
            Top += 20;

            // Saved so every channel column starts drawing at the same vertical position.
            int backupTopPosition = Top;
            LogValue[] logValue = null;
            int i;

            if (logValues.ContainsKey(216))
            {
                logValue = null;
                if (logValues.TryGetValue(216, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            // The record index is i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE.
                            // With a per-page count of 12, page 2 reads records 12 to 23, and the
                            // final page uses the same stride even though its row count may
                            // differ.
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // An unset record still gets an empty outlined cell, so the grid
                                // stays complete.
                                g.DrawRectangle(Pens.Black, leftOffset, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                // With no log for this address, empty boxes are drawn for every row. A key present
                // but mapped to null draws nothing in that column.
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, Top, 50, 20);
                    Top += 20;
                }
            }

            // Resets to the saved top so the next column lines up with this one.
            Top = backupTopPosition;

            // Water inlet (220) is printed at leftOffset + 50.
            if (logValues.ContainsKey(220))
            {
                logValue = null;
                if (logValues.TryGetValue(220, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 50, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 50, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, Top, 50, 20);
                    Top += 20;
                }
            }

            Top = backupTopPosition;

            // LP1 (213) is printed at leftOffset + 100.
            if (logValues.ContainsKey(213))
            {
                logValue = null;
                if (logValues.TryGetValue(213, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 100, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, Top, 50, 20);
                    Top += 20;
                }
            }

            Top = backupTopPosition;

            // HP1 (214) is printed at leftOffset + 150.
            if (logValues.ContainsKey(214))
            {
                logValue = null;
                if (logValues.TryGetValue(214, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 150, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 150, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, Top, 50, 20);
                    Top += 20;
                }
            }

            Top = backupTopPosition;

            // LP2 (218) is printed at leftOffset + 200.
            if (logValues.ContainsKey(218))
            {
                logValue = null;
                if (logValues.TryGetValue(218, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 200, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, Top, 50, 20);
                    Top += 20;
                }
            }

            Top = backupTopPosition;

            // HP2 (219) is printed at leftOffset + 250.
            if (logValues.ContainsKey(219))
            {
                logValue = null;
                if (logValues.TryGetValue(219, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 250, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 250, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, Top, 50, 20);
                    Top += 20;
                }
            }

            Top = backupTopPosition;

            // Defrost (215) is printed at leftOffset + 300.
            if (logValues.ContainsKey(215))
            {
                logValue = null;
                if (logValues.TryGetValue(215, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 300, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, Top, 50, 20);
                    Top += 20;
                }
            }

            Top = backupTopPosition;

            // OA (217) is printed at leftOffset + 350, the last 50-wide column within the 400 page
            // width.
            if (logValues.ContainsKey(217))
            {
                logValue = null;
                if (logValues.TryGetValue(217, out logValue))
                {
                    if (logValue != null)
                    {
                        for (i = 0; i < recordcount; i++)
                        {
                            if (logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet == true)
                            {
                                DrawTextWithRect(logValue[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString()
                                    , g, mTimeFont, leftOffset + 350, Top, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 350, Top, 50, 20);
                            }
                            Top += 20;
                        }
                    }
                }
            }
            else
            {
                for (i = 0; i < recordcount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, Top, 50, 20);
                    Top += 20;
                }
            }
        }

        #endregion

        #region UI 구현

        //컨트롤러 정보뷰 반환
        //controller = 대상 컨트롤러
        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new view is built on every call, and InitializeUI runs before it is handed back.
            BaseDetailView detailView = new DV_AirSourceHeatPump_DDC470_V320(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        //컨트롤러 리스트에 표시될 정보 반환하며 구현 시점에는 얼마든지 변경될 수 있음
        //controller = 대상 컨트롤러
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Both values start as the fixed text "-0℃" until UpdateUIForControllerItem overwrites
            // them from a received packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("water_outlet_temper"), "-0℃", Res2Str("set_temp"), "-0℃", "", "", "", "", 2, false, false, false);
        } //public ControllerItem GetControllerItem(Controller controller)

        //컨트롤러의 응답이 없을 때 컨트롤러 아이템을 갱신하고자 할 때 호출하므로 Clear 혹은 DISCONNECT로 표시되도록 값 설정
        //item = 컨트롤러 정보 UI
        //controller = 대상 컨트롤러
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // The item resets itself for the no-reply state. controller is not used here.
            item.InitDataForNoReply();
        } //public void NoReplyForControllerItem(ControllerItem item, Controller controller)

        //Polling 중 View 화면 오픈 시 View 정보 갱신을 위해서 필수로 구현해야 되는 메서드
        //item = 컨트롤러 정보 UI
        //controller = 대상 컨트롤러
        //packet = 수집 데이터
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The packet stores 16-bit values high byte first. The two bytes are swapped into this
            // buffer for BitConverter, which reads low byte first on little-endian machines. For
            // example, packet[35]=0x00 and packet[36]=0xFA give 250 and "25.0℃", while 0xFF, 0xEC
            // give -20 and "-2.0℃".
            byte[] buffer = new byte[2];
            // Signed, so readings below zero display as negative temperatures.
            short temp = 0;

            // packet[86] chooses which temperature and label show as the first value: 0 selects
            // bytes 35–36 with the outlet label, and 1 selects bytes 43–44 with the inlet label.
            // Any other value leaves the item's first value unchanged.
            if (packet[86] == 0)
            {
                buffer[0] = packet[36];
                buffer[1] = packet[35];

                temp = BitConverter.ToInt16(buffer, 0);
                item.Value1Current = String.Format("{0:F1}℃", temp * 0.1);
                item.Value1Name = Res2Str("water_outlet_temper");
            }
            else if (packet[86] == 1)
            {
                //값 1
                buffer[0] = packet[44];
                buffer[1] = packet[43];

                temp = BitConverter.ToInt16(buffer, 0);
                item.Value1Current = String.Format("{0:F1}℃", temp * 0.1);
                item.Value1Name = Res2Str("inlet_water_temper");
            }

            // packet[92] chooses the second value: 0 uses bytes 93–94 and 1 uses bytes 95–96. The
            // second value's name is not changed here.
            if (packet[92] == 0)
            {
                buffer[0] = packet[94];
                buffer[1] = packet[93];

                temp = BitConverter.ToInt16(buffer, 0);
                // {0:F1} formats with one decimal using the current culture's decimal separator.
                item.Value2Current = String.Format("{0:F1}℃", temp * 0.1);
            }
            else if (packet[92] == 1)
            {
                //값 2
                buffer[0] = packet[96];
                buffer[1] = packet[95];

                temp = BitConverter.ToInt16(buffer, 0);
                item.Value2Current = String.Format("{0:F1}℃", temp * 0.1);
            }

            // Copies flags the controller already holds, rather than re-reading bits from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true because this method runs with a freshly received packet. The no-reply
            // path goes through NoReplyForControllerItem instead.
            item.IsConnected = true;
        }

        //Floor Plan 화면을 갱신하고자 할 때 필수로 구현해야 되는 메서드
        //panel = FloorPlan ContextPanel
        //controller = 대상 컨트롤러
        //packet = 수집 데이터
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handed entirely to that class's shared instance.
            XProtocol.FPPProcess.FPP_AHDDC470V320001.Instance.UpdateFPP(panel, controller, packet);
        } //public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)

        #endregion

        #region 컨트롤러 제어

        public void RunControl(Controller controller, bool bRun)
        {
            // Delegates the write to the protocol manager's ChangeBit for address 235 with
            // argument 1. The label and the "Run"/"Stop" texts are passed along, and bRun picks
            // the state.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 235, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {

        }

        #endregion
    }
}
