/*
 * Handles one cleanroom controller type over a register protocol. It builds two read requests
 * (function 0x03, start register and count high byte first, then a CRC16) and accepts the two
 * replies only at their exact lengths, handing them to the Controller's buffer. From that register
 * data it decodes alarm bits, the running flag, log text for setting changes, and the values and
 * visibility flags shown on the list item. TrendDataLogging must be called once per sample to fold
 * values into each controller's max, min, sum and count; SummaryTrendData turns these into
 * averages and clears them, so each summary covers only the samples since the previous one. The
 * same five series drive the trend lists, the Excel daily block and the printed page: temperature,
 * humidity and three pressure values at addresses 209 to 213. Per-controller data lives in the
 * Controller; this object holds only the shared singleton and its unit fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using XProtocol;
using OfficeOpenXml;
using System.Data;
using Util;
using System.Threading;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using XProtocol.FPPProcess;
using XProtocol.DetailView;
using XLanguage;


namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Every protocol method takes the Controller it works on. recent_data[n] is read here as
    /// register 200 + n: recent_data[9] is scaled like register 209, and recent_data[104] is tested
    /// with the same bits as register 304.
    /// </summary>
    public class PT_RPCDDC530CLEANROOMV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        // Singleton 패턴을 적용한다.
        private static volatile PT_RPCDDC530CLEANROOMV101 _instance = null;
        /// <summary>
        /// Lock object for the first creation. The static initializer creates it, so it exists
        /// before any thread calls Instance.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the unlocked test keeps later calls from taking the lock, and
        /// the volatile field lets a thread that skips the lock see the finished object.
        /// </summary>
        public static PT_RPCDDC530CLEANROOMV101 Instance()
        {
            if (_instance == null)
            {
                // The second test inside the lock stops two threads that both saw null from each
                // creating an instance; the thread that enters second finds the field already set.
                lock (syncRoot) if (_instance == null) _instance = new PT_RPCDDC530CLEANROOMV101();
            }
            return PT_RPCDDC530CLEANROOMV101._instance;
        }

        /// <summary>
        /// Builds the log line for a write of value to a setting register. Each case turns the raw
        /// number into text (a speed, a mode name, 'unused', or the number with itemUnit), and
        /// every case ends as 'itemName changed : text' using localized words from Res2Str. A code
        /// that a case does not match leaves the text empty. controller is read only for the DP3
        /// limits.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            String buf = String.Empty;
            switch (address)
            {
                // Air volume: 0, 1 and 2 pick low, mid and high speed, so value 2.0 gives
                // 'itemName changed : ' followed by the high-speed text. Any other value leaves
                // buf empty, and the line then ends after the colon.
                case 201: // 풍량
                    {
                        if (value == 0.0) buf = Res2Str("low_speed");
                        else if (value == 1.0) buf = Res2Str("mid_speed");
                        else if (value == 2.0) buf = Res2Str("high_speed");
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), buf);
                        break;
                    }
                // Plain numeric settings: the double is printed with default formatting and the
                // unit appended directly, so value 24 with unit '%' gives 'itemName changed :
                // 24%'.
                case 202: //온도설정
                case 204: //온도미달차이
                case 207: //Timer
                case 208: //2차풀리비율
                case 214: //BFU1 전원투입
                case 215: //BFU2 전원투입
                case 219: //BFU1 시작속도
                case 220: //BFU2 시작속도
                case 221: //BFU1 최대속도
                case 222: //BFU2 최대속도
                case 226: //BFU1 DVR Adj
                case 227: //BFU2 DVR Adj
                case 266:
                case 267:
                case 268:
                case 269:
                case 282:
                case 283:
                    {
                        buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 203:
                    {   // DDC Start
                        // Only 0 means stop; every other value, not just 1, reads as run.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0 ? Res2Str("stop") : Res2Str("run")));
                        break;
                    }
                // For these settings 0 marks 'unused'. Any non-zero value is shown as the number
                // with its unit.
                case 229:
                case 230:
                case 231:
                case 232:
                case 233:
                case 234:
                case 235:
                case 236:
                case 237:
                case 238:
                case 205: //앞풀리점검운전
                case 206: //뒷풀리점검운전
                case 209: //풍량점검운전
                case 210: //온도점검운전
                case 211: //습도점검운전
                case 212: //차압점검운전
                    {
                        if (value == 0.0) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 213: //운전ON내부처리
                    {
                        // 251 marks 'always on'; every other value prints as a number with its
                        // unit.
                        if (value == 251.0) buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_on"));
                        else buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        break;
                    }
                case 216: //BFU Alarm 감지
                case 217: //후필터사용
                case 281: //배기팬 사용
                    {
                        // 0 shows unused and any other value used.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("unused") : Res2Str("used")));
                        break;
                    }
                case 218: //후풀리제어방식
                    {
                        // 0 shows step control and any other value proportional.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("step") : Res2Str("proportion")));
                        break;
                    }
                case 223:
                case 224: //BFU1, 2 운전모드 
                    {
                        // Operating mode codes 0 to 6. Codes 1 and 2 are prefixed with 'BFU', and
                        // 4 is the literal 'VAV'. A code above 6 leaves the word empty.
                        if (value == 0.0) buf = Res2Str("unused");
                        else if (value == 1.0) buf = string.Format("BFU {0}", Res2Str("auto"));
                        else if (value == 2.0) buf = string.Format("BFU {0}", Res2Str("manual"));
                        else if (value == 3.0) buf = Res2Str("damper");
                        else if (value == 4.0) buf = "VAV";
                        else if (value == 5.0) buf = Res2Str("cooling");
                        else if (value == 6.0) buf = Res2Str("heating");
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), buf);
                        break;
                    }
                case 225: //Bypass DVR
                    {
                        // 0 is direct proportional and any other value inverse proportional.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("direct_prop") : Res2Str("inverse_prop")));
                        break;
                    }
                case 228://후풀리 Fan 제어 
                    {
                        // 0 is the literal 'CAVR', and 1 and 2 are the localized exhaust damper
                        // and exhaust fan. Other codes give an empty word.
                        if (value == 0.0) buf = "CAVR";
                        else if (value == 1.0) buf = Res2Str("exhaust_damper");
                        else if (value == 2.0) buf = Res2Str("exhaust_fan");
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), buf);
                        break;
                    }
                case 260://DP1 MAX Setting
                case 261://DP1 MIN Setting
                    {
                        // For the DP1 limits, exactly -25.1 shows 'unused'; any other value prints
                        // with its unit.
                        if (value == -25.1)
                        {
                            buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        break;
                    }
                case 262://DP2 MAX Setting
                case 263://DP2 MIN Setting
                    {
                        // For the DP2 limits, exactly -0.1 shows 'unused'.
                        if (value == -0.1)
                        {
                            buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        break;
                    }
                case 264://DP3 MAX Setting
                case 265://DP3 MIN Setting
                    {
                        // For DP3 the 'unused' marker depends on the unit in recent_data[79],
                        // which is register 279 (case 279 below shows 0 as mmAq and anything else
                        // as Pa). The marker is -51.0 when the unit is 0 and -510.0 when it is 1.
                        // So -51.0 under unit 1 prints as '-51' plus the unit, and any other unit
                        // code never shows 'unused'.
                        if ((value == -51.0) && (controller.recent_data[79] == 0))
                        {
                            buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else if ((value == -510.0) && (controller.recent_data[79] == 1))
                        {
                            buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        }
                        else
                        {
                            buf = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                        }
                        break;
                    }
                case 270: //경보 출력 방식(부저/램프2)
                    {
                        // 0 shows the warning text and any other value lamp 2.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("warning") : Res2Str("lamp2")));
                        break;
                    }
                case 271: //Fan Start Mode
                    {
                        // 0 is manual start and any other value auto.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("manual") : Res2Str("auto")));
                        break;
                    }
                case 273: //집진기
                    {
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("stop") : Res2Str("run")));
                        break;
                    }
                case 278: //차압조절방식
                    {
                        // Pressure control method codes 0 to 3 give manual, temperature, auto and
                        // differential pressure. Other codes leave the word empty.
                        if (value == 0.0) buf = Res2Str("manual");
                        else if (value == 1.0) buf = Res2Str("temper");
                        else if (value == 2.0) buf = Res2Str("auto");
                        else if (value == 3.0) buf = Res2Str("dp");
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), buf);
                        break;
                    }
                case 279: //차압단위
                    {
                        // Unit setting: 0 prints the literal 'mmAq' and any other value 'Pa'. The
                        // DP3 case above reads this same setting from recent_data[79].
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? "mmAq" : "Pa"));
                        break;
                    }
                case 280: //연동구분
                    {
                        // 0 shows interlocked and any other value released.
                        buf = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0.0 ? Res2Str("interlock") : Res2Str("released")));
                        break;
                    }
            }
            // Empty when the address matches no case.
            return buf;
        }

        /// <summary>
        /// Turns the two alarm words, registers 237 and 238, into numbered localized entries and
        /// returns how many were added, or -1 when items is null. items is cleared first, so no
        /// entries from an earlier call remain. Keys are fixed per bit rather than numbered in
        /// sequence (0 to 9 from the first word, 10 to 20 from the second), so an alarm always has
        /// the same key. For example, a first word of 0x4001 adds keys 0 and 8.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();
            UInt16 alarms;
            alarms = CalAddress.mGetConverterAddrToUInt16(data, 237);
            if ((alarms & 0x0001) > 0) items.Add(0, Res2Str("bfu1_alarm"));
            if ((alarms & 0x0002) > 0) items.Add(1, Res2Str("bfu2_alarm"));
            if ((alarms & 0x0004) > 0) items.Add(2, Res2Str("cooling_alarm"));
            if ((alarms & 0x0008) > 0) items.Add(3, Res2Str("heating_alarm"));
            if ((alarms & 0x0010) > 0) items.Add(4, Res2Str("filter_alarm"));
            if ((alarms & 0x0020) > 0) items.Add(5, Res2Str("wl2_alarm"));
            if ((alarms & 0x0040) > 0) items.Add(6, Res2Str("exhaust_fan_alarm"));
            if ((alarms & 0x2000) > 0) items.Add(7, Res2Str("alarm_low_temper"));
            if ((alarms & 0x4000) > 0) items.Add(8, Res2Str("alarm_high_temper"));
            if ((alarms & 0x8000) > 0) items.Add(9, Res2Str("low_dp1"));

            // In the second word only bits 0x0001 to 0x0400 are mapped, with keys continuing from
            // 10.
            alarms = CalAddress.mGetConverterAddrToUInt16(data, 238);
            if ((alarms & 0x0001) > 0) items.Add(10, Res2Str("low_dp2"));
            if ((alarms & 0x0002) > 0) items.Add(11, Res2Str("low_dp3"));
            if ((alarms & 0x0004) > 0) items.Add(12, Res2Str("high_dp1"));
            if ((alarms & 0x0008) > 0) items.Add(13, Res2Str("high_dp2"));
            if ((alarms & 0x0010) > 0) items.Add(14, Res2Str("high_dp3"));
            if ((alarms & 0x0020) > 0) items.Add(15, Res2Str("temper_humi_sensor_alarm"));
            if ((alarms & 0x0040) > 0) items.Add(16, Res2Str("dp1_sensor"));
            if ((alarms & 0x0080) > 0) items.Add(17, Res2Str("dp2_sensor"));
            if ((alarms & 0x0100) > 0) items.Add(18, Res2Str("dp3_sensor"));
            if ((alarms & 0x0200) > 0) items.Add(19, Res2Str("low_humi"));
            if ((alarms & 0x0400) > 0) items.Add(20, Res2Str("high_humi"));

            // Count of active alarms that have an entry; 0 when none is set.
            return items.Count();
        }

        /// <summary>
        /// Running means bit 0x0001 of the second byte at register 239's position, the register
        /// RunControl changes.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int addressPos;
            addressPos = CalAddress.mGetConverterAddressPos(239);
            if ((data[addressPos + 1] & 0x0001) > 0) return true;
            return false;
        }

        /// <summary>
        /// True when any of the four bytes from register 237's position is non-zero, which covers
        /// every bit of both alarm words 237 and 238. That includes bits that CheckWarningData does
        /// not list, so this can be true while that method returns 0.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int addressPos;
            addressPos = CalAddress.mGetConverterAddressPos(237);
            if ((data[addressPos] > 0) || (data[addressPos + 1] > 0) || (data[addressPos + 2] > 0) || (data[addressPos + 3] > 0)) return true;
            return false;
        }

        /// <summary>
        /// Adds one sample per call to the controller's five loggingDataForStatus slots. Slots 0
        /// and 1 hold temperature and humidity (recent_data[9] and [10] times 0.1), and slots 2 to
        /// 4 hold the pressures (recent_data[11] to [13] times multi). A slot is sampled only while
        /// its enable bit in recent_data[104] is set. When the bit is clear, the count is reset to
        /// 0, so samples taken after re-enabling start fresh rather than mixing with older ones.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int addressPos;
            double buf;
            // Pressure scale from this controller's own unit register (address 311).
            double multi = controller.recent_data[111] == 0 ? 0.01 : 0.1;
            // PV_1
            if ((controller.recent_data[104] & 0x0010) > 0)
            {
                // Raw 235 gives 23.5. A slot with count 0 is seeded with this sample for max, min
                // and sum, so values left from an earlier period are overwritten rather than
                // compared.
                buf = controller.recent_data[9] * 0.1;
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = buf;
                    controller.loggingDataForStatus[0].min = buf;
                    controller.loggingDataForStatus[0].sum = buf;
                }
                else
                {
                    if (buf > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = buf;
                    if (buf < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = buf;
                    controller.loggingDataForStatus[0].sum += buf;
                }
                // count is raised after the update, so it always equals the number of samples
                // added into sum.
                controller.loggingDataForStatus[0].count++;

                buf = controller.recent_data[10] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = buf;
                    controller.loggingDataForStatus[1].min = buf;
                    controller.loggingDataForStatus[1].sum = buf;
                }
                else
                {
                    if (buf > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = buf;
                    if (buf < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = buf;
                    controller.loggingDataForStatus[1].sum += buf;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // Resetting only the counts is enough, because the seeding branch overwrites max,
                // min and sum on the next sample.
                controller.loggingDataForStatus[0].count = 0;
                controller.loggingDataForStatus[1].count = 0;
            }

            //Pressure1
            if ((controller.recent_data[104] & 0x0001) > 0)
            {
                // The pressure scale follows this controller's unit, read from recent_data[111].
                buf = (double)controller.recent_data[11] * multi;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = buf;
                    controller.loggingDataForStatus[2].min = buf;
                    controller.loggingDataForStatus[2].sum = buf;
                }
                else
                {
                    if (buf > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = buf;
                    if (buf < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = buf;
                    controller.loggingDataForStatus[2].sum += buf;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                controller.loggingDataForStatus[2].count = 0;
            }
            //Pressure2
            if ((controller.recent_data[104] & 0x0002) > 0)
            {
                // Raw 125 logs 1.25 when the unit is 0 (multi 0.01) and 12.5 otherwise (multi
                // 0.1).
                buf = (double)controller.recent_data[12] * multi;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = buf;
                    controller.loggingDataForStatus[3].min = buf;
                    controller.loggingDataForStatus[3].sum = buf;
                }
                else
                {
                    if (buf > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = buf;
                    if (buf < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = buf;
                    controller.loggingDataForStatus[3].sum += buf;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }
            //Pressure3
            addressPos = CalAddress.mGetConverterAddressPos(304);
            // Bit 0x0004 enables DP3. Above, 0x0001 and 0x0002 enable DP1 and DP2 and 0x0010
            // enables temperature and humidity; UpdateUIForControllerItem tests the same masks on
            // register 304.
            if ((controller.recent_data[104] & 0x0004) > 0)
            {
                buf = (double)controller.recent_data[13] * multi;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = buf;
                    controller.loggingDataForStatus[4].min = buf;
                    controller.loggingDataForStatus[4].sum = buf;
                }
                else
                {
                    if (buf > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = buf;
                    if (buf < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = buf;
                    controller.loggingDataForStatus[4].sum += buf;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }
        }

        /// <summary>
        /// Turns each slot that has at least one sample into a trend item keyed by address 209 to
        /// 213, then clears the buffers and restarts the logging time. Slots with count 0 are left
        /// out, so there is no division by zero. Temperature and humidity also carry their
        /// setpoints, recent_data[45] and [48] times 0.1, with the flag true; the pressure items
        /// pass 0.0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            // This controller's unit (recent_data[111]): Pa (scale 0.1) gives one decimal; mmAq
            // (scale 0.01) gives two, so 1.255 stays 1.26 instead of 1.3.
            int decimals = controller.recent_data[111] == 0 ? 2 : 1;
            TrendLogItems items = new TrendLogItems(controller);

            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average is sum divided by count; a sum of 70.5 over 3 samples gives 23.5,
                // which is then rounded to one decimal.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(209, max, avg, min, (double)controller.recent_data[45] * 0.1, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(210, max, avg, min, (double)controller.recent_data[48] * 0.1, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(211, max, avg, min, 0.0, false);
            }
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, decimals);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, decimals);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, decimals);
                items.AddTrendItem(212, max, avg, min, 0.0, false);
            }
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, decimals);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, decimals);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, decimals);
                items.AddTrendItem(213, max, avg, min, 0.0, false);
            }
            // Must run after every slot has been read; clearing earlier would drop this period's
            // data and leave the next summary starting from the wrong time.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;
            return items;
        }

        /// <summary>
        /// Writes one controller's daily block with its first column at datum. Only if both the
        /// layout and the values succeed does it advance datum by 7, the block's width, so the next
        /// controller's block starts beside it. Any exception is swallowed and returns false with
        /// datum unchanged.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayoutForRCUV247Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRCUV247Daily(worksheet, datum, log);
                datum += 7;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the five Excel trend columns. Temperature and humidity each pair a setting
        /// entry (296 or 297, flagged true) with the measured address 209 or 210. The three
        /// pressure entries have only their measured address, 211 to 213, and their labels are the
        /// localized pressure word with 1 to 3 appended.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            String name = controller.Name;
            ExcelDraw.ExcelTrendGroup group;
            ExcelDraw.ExcelTrenditems[] items = new ExcelDraw.ExcelTrenditems[5];
            items[0] = new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem[2]{
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"),296,true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"),209,false)});
            items[1] = new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem[2]{
                new ExcelDraw.ExcelTrenditem(Res2Str("setting"),297,true),
                new ExcelDraw.ExcelTrenditem(Res2Str("measure"),210,false)});
            items[2] = new ExcelDraw.ExcelTrenditems(Res2Str("dp") + 1, 211);
            items[3] = new ExcelDraw.ExcelTrenditems(Res2Str("dp") + 2, 212);
            items[4] = new ExcelDraw.ExcelTrenditems(Res2Str("dp") + 3, 213);

            group = new ExcelDraw.ExcelTrendGroup(name, items);
            return group;
        }

        /// <summary>
        /// Draws the fixed frame of a block. EPPlus GetAddress takes row then column, so datum and
        /// the variable named row here are column numbers. The block spans columns datum to datum +
        /// 6. Row 4 holds the merged controller name, row 5 the group labels, and row 6 the
        /// setting/measure labels. Data rows start at 7.
        /// </summary>
        private void ExcelBaseLayoutForRCUV247Daily(ExcelWorksheet ws, int datum, String controllerName)
        {
            if (ws == null) return;

            int row;
            String strCell = String.Empty;

            row = datum + 6;
            strCell = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;

            // Temperature merges columns datum and datum + 1.
            strCell = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));
            // Both increments run left to right, so humidity merges columns datum + 2 and datum +
            // 3. The three pressure labels that follow land on datum + 4 to datum + 6.
            strCell = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor4, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));
            strCell = ExcelCellBase.GetAddress(5, ++row, 5, row);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("dp") + 1);
            strCell = ExcelCellBase.GetAddress(5, ++row, 5, row);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("dp") + 2);
            strCell = ExcelCellBase.GetAddress(5, ++row, 5, row);
            ws.Cells[strCell].Merge = true;
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor7, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("dp") + 3);

            row = datum;

            strCell = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column receives the column number held in row, so each of the seven columns gets
            // width 6.63.
            ws.Column(row).Width = 6.63;
            strCell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            strCell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            strCell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            strCell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            strCell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            strCell = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, strCell, 10, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            row = datum + 6;

            // Thin outline from row 4 to the last data row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // across all seven columns.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);
            row = datum + 6;
            strCell = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[strCell].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[strCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row = datum;
            row = row + 6;
            strCell = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[strCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // Dotted right edges on every cell from row 6 down draw the inner column lines; the
            // thin edges set next replace them where a group ends.
            strCell = ExcelCellBase.GetAddress(6, datum, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // A thin right edge after column datum + 1 closes the temperature pair. row + 2 then
            // closes humidity at datum + 3, and each pressure column after it gets its own thin
            // edge.
            row = datum + 1;
            strCell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = row + 2;
            strCell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            strCell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            strCell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row++;
            strCell = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[strCell].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;


            // The char conversion gives back the same number, so row is datum + 6 again, the
            // block's last column.
            row = Convert.ToChar(datum + 6);

            // Dotted bottom lines for data rows 7 to 5 + the record count; the last data row keeps
            // the thin outline.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                strCell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[strCell].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows under the layout. Record i goes to row i + 7, and only records with
        /// bSet are written, so gaps stay blank. A missing key or a null array skips that whole
        /// series. Each array is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so a shorter
        /// array throws, which ExcelPrintData reports as false.
        /// </summary>
        private void ExcelPrintDataForRCUV247Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            String strCell = String.Empty;
            // row holds a column number, starting at datum + 1.
            row = datum;
            row++;
            LogValue[] dataSet;

            if (logValues.ContainsKey(209) == true)
            {
                dataSet = null;
                if (logValues.TryGetValue(209, out dataSet) == true)
                {
                    if (dataSet != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (dataSet[i].bSet == true)
                            {
                                // Temperature puts its guide value in the setting column datum and
                                // its average in the measure column datum + 1.
                                strCell = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].guide);
                                strCell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].avg);
                            }
                        }
                    }
                }
            }

            // Humidity uses columns datum + 2 for the guide and datum + 3 for the average, hence
            // row and row + 1 below.
            row++;
            if (logValues.ContainsKey(210) == true)
            {
                dataSet = null;
                if (logValues.TryGetValue(210, out dataSet) == true)
                {
                    if (dataSet != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (dataSet[i].bSet == true)
                            {
                                strCell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].guide);
                                strCell = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].avg);
                            }
                        }
                    }
                }
            }

            // Skips both humidity columns; the three pressure series then take one column each,
            // datum + 4 to datum + 6, with the average only.
            row += 2;
            if (logValues.ContainsKey(211) == true)
            {
                dataSet = null;
                if (logValues.TryGetValue(211, out dataSet) == true)
                {
                    if (dataSet != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (dataSet[i].bSet == true)
                            {
                                strCell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(212) == true)
            {
                dataSet = null;
                if (logValues.TryGetValue(212, out dataSet) == true)
                {
                    if (dataSet != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (dataSet[i].bSet == true)
                            {
                                strCell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].avg);
                            }
                        }
                    }
                }
            }
            
            row++;
            if (logValues.ContainsKey(213) == true)
            {
                dataSet = null;
                if (logValues.TryGetValue(213, out dataSet) == true)
                {
                    if (dataSet != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (dataSet[i].bSet == true)
                            {
                                strCell = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, strCell, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, dataSet[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills items with the five trend labels in the order GetTrendDataItemAddress maps to 209
        /// to 213, clearing the list first. Returns 5, or -1 for a null list.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<String> items)
        {
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("dp") + 1);
            items.Add(Res2Str("dp") + 2);
            items.Add(Res2Str("dp") + 3);
            return items.Count();
        }

        /// <summary>
        /// Index 0 to 4 maps to 209 to 213. Any other index returns 65535, the largest UInt16, to
        /// mean no address.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 65535;

            if (index == 0) address = 209;
            else if (index == 1) address = 210;
            else if (index == 2) address = 211;
            else if (index == 3) address = 212;
            else if (index == 4) address = 213;

            return address;
        }

        /// <summary>
        /// Two requests per poll cycle, matching the indexes that GetPollingData accepts.
        /// </summary>
        public int GetPollingDataCount() { return 2; }

        /// <summary>
        /// Builds an 8-byte read request: id, function 0x03, start register and register count each
        /// high byte first, then the CRC16 of the first six bytes, high byte of the returned value
        /// first. Index 0 reads 81 registers from 200 (200 to 280) and index 1 reads 90 from 281
        /// (281 to 370), so the two replies cover one unbroken range. Any other index returns null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] baData = null;

            if (index == 0) // Read System Status
            {
                byte[] arData = new byte[8];
                arData[0] = id;
                arData[1] = 0x03;
                address = 200;
                // BitConverter returns bytes in machine order; on a little-endian machine [1] is
                // the high byte, so taking [1] then [0] sends it first.
                baData = BitConverter.GetBytes(address);
                arData[2] = baData[1];
                arData[3] = baData[0];
                address = 81;
                baData = BitConverter.GetBytes(address);
                arData[4] = baData[1];
                arData[5] = baData[0];
                // The CRC covers bytes 0 to 5 only and is appended last.
                address = Util.CRC.GetCRC16(arData, 6);
                baData = BitConverter.GetBytes(address);
                arData[6] = baData[1];
                arData[7] = baData[0];
                return arData;
            }
            else if (index == 1) // Read System Status
            {
                byte[] arData = new byte[8];
                arData[0] = id;
                arData[1] = 0x03;
                address = 281;
                baData = BitConverter.GetBytes(address);
                arData[2] = baData[1];
                arData[3] = baData[0];
                address = 90;
                baData = BitConverter.GetBytes(address);
                arData[4] = baData[1];
                arData[5] = baData[0];
                address = Util.CRC.GetCRC16(arData, 6);
                baData = BitConverter.GetBytes(address);
                arData[6] = baData[1];
                arData[7] = baData[0];
                return arData;
            }
            return null;
        }

        /// <summary>
        /// Collects the two polling replies in order. With an empty buffer, only a 167-byte reply
        /// is kept (3 header bytes + 81 registers × 2 + 2 CRC), buffered from offset 0 with length
        /// - 2. Once data is buffered, only a 185-byte reply (3 + 90 × 2 + 2) is accepted, buffered
        /// from offset 3 with length - 3 so its header is skipped, and true is returned because
        /// both parts are now held. A wrong length at either step clears the buffer and returns
        /// false, so the next cycle starts over from the first reply.
        /// </summary>
        public bool CheckRecvData(Controller controller, Byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                if (length == 167)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 185)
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

        /// <summary>
        /// 350: two 100-wide pairs for temperature and humidity plus three 50-wide pressure
        /// columns, matching the offsets PrintLogData uses.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return (100 + (50 * 5));
        }

        /// <summary>
        /// Draws one page for this controller. The title is 30 high across the page width at y 70,
        /// followed by a 20-high row of group labels, a 20-high row of setting/measure labels, and
        /// then each series' values from y 140 through PrintLogDataItem. leftOffset advances after
        /// each series by that series' width, 100 for the pairs and 50 for each pressure column, so
        /// the values line up with the headers.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int _top = 70;
            int _pageWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, _top, _pageWidth, 30, mSFAlignmentCenter);
            _top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, _top, 100, 20, mSFAlignmentCenter);
            // Humidity's header starts at x + 100 and the pressure headers at x + 200, 250 and
            // 300, the same offsets the value columns reach below.
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + (50 * 2), _top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp") + 1, g, mNormalFont, leftOffset + (100 * 2), _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp") + 2, g, mNormalFont, leftOffset + (100 * 2) + 50, _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp") + 3, g, mNormalFont, leftOffset + (100 * 2) + 100, _top, 50, 20, mSFAlignmentCenter);

            _top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 1), _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + (50 * 2), _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (50 * 3), _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2), _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2) + 50, _top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + (100 * 2) + 100, _top, 50, 20, mSFAlignmentCenter);

            _top += 20;
            int xPos = _top;
            // start temper
            PrintLogDataItem(g, 209, logValues, leftOffset, _top, true, PageNo);
            leftOffset += (50 * 2);
            PrintLogDataItem(g, 210, logValues, leftOffset, _top, true, PageNo);
            leftOffset += (50 * 2);
            PrintLogDataItem(g, 211, logValues, leftOffset, _top, false, PageNo);
            leftOffset += (50 * 1);
            PrintLogDataItem(g, 212, logValues, leftOffset, _top, false, PageNo);
            leftOffset += (50 * 1);
            PrintLogDataItem(g, 213, logValues, leftOffset, _top, false, PageNo);
            leftOffset += (50 * 1);
        }

        /// <summary>
        /// InitializeUI runs before the view is returned, so the caller receives a view whose UI is
        /// already built.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView baseView = new DV_RPCCLEANROOMV101(controller, controller.Name);
            baseView.InitializeUI();
            return baseView;
        }

        /// <summary>
        /// Builds the list item with one combined temperature/humidity value and three pressure
        /// values. The pressure labels use the shared unit field, which is 'mmAq' until the first
        /// UpdateUIForControllerItem call.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("th"), "℃/%"
                , Res2Str("dp") + 1, unit
                , Res2Str("dp") + 2, unit
                , Res2Str("dp") + 3, unit, 4, false, false, false);
        }

        /// <summary>
        /// Only the item's display data is reset; the controller is left as it is.
        /// </summary>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// These fields live on the singleton, so they are shared by every controller using this
        /// protocol. Each call to UpdateUIForControllerItem overwrites them from that controller's
        /// packet. GetControllerItem then uses whatever the last packet set; TrendDataLogging and
        /// SummaryTrendData read each controller's own unit.
        /// </summary>
        string unit = "mmAq";
        double multi = 0.1;
        /// <summary>
        /// Refreshes the list item from a full packet. Register 311 picks the unit and scale (0
        /// gives mmAq and ×0.01, anything else Pa and ×0.1), and these are stored in the shared
        /// fields before the three pressure values use them. Temperature and humidity are signed
        /// 16-bit values times 0.1, so raw 235 and 455 show as '23.5℃ / 45.5%', and a negative raw
        /// temperature shows a negative reading.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            Int16 data;
            int addressPos;

            UInt16 unitFlag = CalAddress.mGetConverterAddrToUInt16(packet, 311);
            if (unitFlag == 0) //mmAq
            {
                unit = "mmAq";
                multi = 0.01;
            }
            else
            {
                unit = "Pa";
                multi = 0.1;
            }

            // temper
            data = CalAddress.mGetConverterAddrToInt16(packet, 209);
            String temper = String.Format("{0:F1}℃", data * 0.1);

            // humi
            data = CalAddress.mGetConverterAddrToInt16(packet, 210);
            item.Value1Current = string.Format("{0} / {1:F1}%", temper, data * 0.1);

            data = CalAddress.mGetConverterAddrToInt16(packet, 211);
            // Default number formatting is used here rather than F1, so the decimals follow the
            // scaled value; raw 125 in mmAq shows as '1.25mmAq'.
            item.Value2Current = string.Format("{0}{1}", (data * multi), unit);
            data = CalAddress.mGetConverterAddrToInt16(packet, 212);
            item.Value3Current = string.Format("{0}{1}", (data * multi), unit);
            data = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value4Current = string.Format("{0}{1}", (data * multi), unit);

            addressPos = CalAddress.mGetConverterAddressPos(304);
            // Visibility comes from the second byte at register 304: 0x0001 to 0x0004 for DP1 to
            // DP3 and 0x0010 for temperature/humidity.
            if ((packet[addressPos + 1] & 0x0001) > 0) item.IsShowValue2 = true;
            else item.IsShowValue2 = false;
            if ((packet[addressPos + 1] & 0x0002) > 0) item.IsShowValue3 = true;
            else item.IsShowValue3 = false;
            if ((packet[addressPos + 1] & 0x0004) > 0) item.IsShowValue4 = true;
            else item.IsShowValue4 = false;

            if ((packet[addressPos + 1] & 0x0010) > 0) item.IsShowValue1 = true;
            else item.IsShowValue1 = false;

            // Running and warning are copied from the controller rather than decoded from this
            // packet. IsConnected is set because a packet has arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan drawing is handed to a separate singleton along with the same packet.
        /// </summary>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_RPCDDC530CRV101001.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Asks the protocol manager to change a bit of register 239 (passing 1) to bRun, naming
        /// the two states 'Run' and 'Stop'. CheckControllerIsRunning reads its state back from this
        /// same register.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 239, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
