/*
 * Adapts one refrigeration controller model to the protocol framework. GetPollingData builds two
 * 8-byte Modbus-style read requests, and CheckRecvData stitches the two replies into the
 * controller's buffer. The status checks, UI updates and control-history text are then taken from
 * that data. TrendDataLogging is called repeatedly to add scaled temperatures into
 * controller.loggingDataForStatus. SummaryTrendData then turns that buffer into trend items and
 * clears it, so it closes each logging window. The six trend ids 0x0161–0x0166 tie together
 * logging, summaries, Excel export and printing, always in the same order, with the first two
 * channels also carrying a setpoint.
 */
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using System.Linq;
using Util;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Holds no per-controller state of its own: everything it reads or accumulates lives on the
    /// Controller passed in, so the one shared instance can serve every controller of this type.
    /// Colours, fonts, Res2Str and the drawing and Excel helpers come from BaseProcessProtocolData.
    /// </summary>
    public class PT_SCCoolerBitzer2cyclesIntergratedV102 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Lazily created shared instance; volatile so the unlocked null check in Instance sees an
        /// instance published by another thread.
        /// </summary>
        private static volatile PT_SCCoolerBitzer2cyclesIntergratedV102 _instance = null;
        /// <summary>
        /// Lock object used only while creating the shared instance.
        /// </summary>
        private static object syncRoot = new object();

        public PT_SCCoolerBitzer2cyclesIntergratedV102()
        {
        }

        /// <summary>
        /// 싱글톤
        /// </summary>
        /// <returns></returns>
        public static PT_SCCoolerBitzer2cyclesIntergratedV102 Instance()
        {
            // The first check skips the lock once the instance exists, so later calls cost a
            // single read.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because two threads can both pass the outer
                    // check; only the first to take the lock creates the object.
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer2cyclesIntergratedV102();
                }
            }

            return _instance;
        }

        /// <summary>
        /// 제어 이력을 위한 정보 가공
        /// </summary>
        /// <param name="controller">장비정보</param>
        /// <param name="itemName">항목명</param>
        /// <param name="itemUnit">항목의 계측단위</param>
        /// <param name="address">항목의 주소</param>
        /// <param name="value">변경된 값</param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Stays empty for any address not listed below, and for a listed enumerated address
            // whose value matches no branch (for example 0x00fc with value 0), so callers get an
            // empty string rather than an exception.
            string strControlling = string.Empty;
            switch (address)
            {
                // Plain numeric settings: item name, the "changed" resource text, then the value
                // followed directly by the unit, e.g. value 12.5 with unit ℃ gives "name changed :
                // 12.5℃".
                case 0x00d5:
                case 0x00d6:
                case 0x00e6:
                case 0x00e7:
                case 0x00e8:
                case 0x00e9:
                case 0x00ef:
                case 0x00f0:
                case 0x0101:
                case 0x0102:
                case 0x0103:
                case 0x0104:
                case 0x0105:
                case 0x0106:
                case 0x0112:
                case 0x0113:
                case 0x0114:
                case 0x0115:
                case 0x0116:
                case 0x0117:
                case 0x0118:
                case 0x011f:
                case 0x0120:
                case 0x0121:
                case 0x0122:
                case 0x0123:
                case 0x0148:
                case 0x0149:
                case 0x014a:
                case 0x014b:
                case 0x014c:
                case 0x014d:
                case 0x015a:
                case 0x015b:
                case 0x0164:
                case 0x0165:
                case 0x0169:
                case 0x016a:
                case 0x016b:
                case 0x016c:
                case 0x0170:
                case 0x0171:
                case 0x0175:
                case 0x0176:
                case 0x0177:
                case 0x0178:
                    strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // For these settings 0 means switched off and prints the "unused" resource text
                // with no unit; any other value prints as a number with its unit.
                case 0x0109:
                case 0x010a:
                case 0x010b:
                case 0x010c:
                case 0x010d:
                case 0x0126:
                case 0x016d:
                case 0x016e:
                case 0x0172:
                case 0x0173:
                    if (value == 0)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Codes 0 to 4 map to fixed labels for both addresses; a value of 5 or more leaves
                // the string empty.
                case 0x00ea:
                case 0x00eb:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 대기중", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 스타트운전", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 50%", itemName);
                    else if (value == 3)
                        strControlling = string.Format("{0} 변경 : 75%", itemName);
                    else if (value == 4)
                        strControlling = string.Format("{0} 변경 : 100%", itemName);
                    break;
                // Three fixed labels for codes 0 to 2; other values produce no text.
                case 0x00f8:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 히트펌프", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 칠러", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 유니트쿨러", itemName);
                    break;
                // Three fixed type labels for codes 0 to 2; other values produce no text.
                case 0x0107:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : CSH타입", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : HSN64타입", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : HSN74타입", itemName);
                    break;
                // The off value is matched by exact double equality: 0.9 prints "unused", while
                // 0.95 prints "0.95" plus the unit.
                case 0x010f:
                case 0x0110:
                    if (value == 0.9)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern with -50.1 as the off value, also compared exactly.
                case 0x0124:
                case 0x0125:
                    if (value == -50.1)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Code 0 uses the "temper" resource text and code 1 uses fixed text, so only code
                // 0 follows the resource language.
                case 0x00f9:
                    if (value == 0)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 압력", itemName);
                    break;
                case 0x00fa:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 자동", itemName);
                    break;
                case 0x00fb:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : Y-D", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : Part wine", itemName);
                    break;
                // No branch for 0 here: only codes 1 and 2 produce text.
                case 0x00fc:
                    if (value == 1)
                        strControlling = string.Format("{0} 변경 : 1단계", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 2단계", itemName);
                    break;
                case 0x00fe:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 입구온도", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 출구온도", itemName);
                    break;
                // Both addresses use 0 for the "cooling" text and 1 for "heating".
                // SummaryTrendData also reads 0x0174 to choose between setpoint registers 0x0175
                // and 0x0176.
                case 0x00ff:
                case 0x0174:
                    if (value == 0)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Code 0 maps to the three-step label and 1 to the one-step label, in that order.
                case 0x0108:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 3단계", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 1단계", itemName);
                    break;
                // These six addresses, 0x0140 to 0x0145, are the same per-channel flags that
                // TrendDataLogging checks before sampling; here 0 prints "unused" and 1 prints
                // "used".
                case 0x0140:
                case 0x0141:
                case 0x0142:
                case 0x0143:
                case 0x0144:
                case 0x0145:
                    if (value == 0)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Codes 0 to 5 name the six recorded temperatures in the same order as the trend
                // channels 0x0161 to 0x0166.
                case 0x0158:
                case 0x0159:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 입구온도레코드", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 출구온도레코드", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 토출1온도레코드", itemName);
                    else if (value == 3)
                        strControlling = string.Format("{0} 변경 : 토출2온도레코드", itemName);
                    else if (value == 4)
                        strControlling = string.Format("{0} 변경 : 외기온도레코드", itemName);
                    else if (value == 5)
                        strControlling = string.Format("{0} 변경 : 제상온도레코드", itemName);
                    break;
                // Code 0 uses the "unused" resource text and codes 1 to 3 use fixed labels.
                case 0x0166:
                    if (value == 0)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 송풍", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 3)
                        strControlling = string.Format("{0} 변경 : 역사이클", itemName);
                    break;
                // Four modes, 0 to 3; only code 1 uses a resource string.
                case 0x0167:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 주기/온도", itemName);
                    else if (value == 3)
                        strControlling = string.Format("{0} 변경 : 제상입력", itemName);
                    break;
                // Three modes, 0 to 2; only code 1 uses a resource string.
                case 0x0168:
                    if (value == 0)
                        strControlling = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 시간/온도", itemName);
                    break;
                // Code 0 prints "unused" and codes 1 and 2 print fixed labels.
                case 0x016f:
                    if (value == 0)
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        strControlling = string.Format("{0} 변경 : 상시", itemName);
                    else if (value == 2)
                        strControlling = string.Format("{0} 변경 : 운전시", itemName);
                    break;
            }
            // Returns string.Empty when nothing above matched.
            return strControlling;
        }
        /// <summary>
        /// 현재 장비에서 발생하고 있는 경보를 읽어서 알려줌
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">통신 상태 배열</param>
        /// <param name="items">검출된 경보</param>
        /// <returns>경보 수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list returns -1, so callers can tell "no list given" apart from "no alarms"
            // (0); data is not checked and must hold at least 97 bytes.
            if (items == null) return -1;

            // Cleared first so each key below is added at most once; Dictionary.Add would throw on
            // a repeated key.
            items.Clear();

            // Byte 94 supplies keys 0–7, one per bit from 0x01 up.
            ushort usAlarmReg = 94; // 0x005e
            if ((data[usAlarmReg] & 0x01) > 0)
                items.Add(0, "펌프/FAN");
            if ((data[usAlarmReg] & 0x02) > 0)
                items.Add(1, "콤프1");
            if ((data[usAlarmReg] & 0x04) > 0)
                items.Add(2, "콤프2");
            if ((data[usAlarmReg] & 0x08) > 0)
                items.Add(3, "LP1");
            if ((data[usAlarmReg] & 0x10) > 0)
                items.Add(4, "LP2");
            if ((data[usAlarmReg] & 0x20) > 0)
                items.Add(5, "HP1");
            if ((data[usAlarmReg] & 0x40) > 0)
                items.Add(6, "HP2");
            if ((data[usAlarmReg] & 0x80) > 0)
                items.Add(7, "OFS1");
            // Byte 93 supplies keys 8–15, so each byte pair is read second byte first: 94 then 93
            // here, and 96 then 95 below.
            usAlarmReg = 93; // 0x005d
            if ((data[usAlarmReg] & 0x01) > 0)
                items.Add(8, "OFS2");
            if ((data[usAlarmReg] & 0x02) > 0)
                items.Add(9, "OLS1");
            if ((data[usAlarmReg] & 0x04) > 0)
                items.Add(10, "OLS2");
            if ((data[usAlarmReg] & 0x08) > 0)
                items.Add(11, "INT1");
            if ((data[usAlarmReg] & 0x10) > 0)
                items.Add(12, "INT2");
            if ((data[usAlarmReg] & 0x20) > 0)
                items.Add(13, "물흐름");
            if ((data[usAlarmReg] & 0x40) > 0)
                items.Add(14, Res2Str("rp"));
            if ((data[usAlarmReg] & 0x80) > 0)
                items.Add(15, "하론");
            // Byte 96 supplies keys 16–23.
            usAlarmReg = 96; // 0x0060
            if ((data[usAlarmReg] & 0x01) > 0)
                items.Add(16, "저온");
            if ((data[usAlarmReg] & 0x02) > 0)
                items.Add(17, "고온");
            if ((data[usAlarmReg] & 0x04) > 0)
                items.Add(18, "센서1");
            if ((data[usAlarmReg] & 0x08) > 0)
                items.Add(19, "센서2");
            if ((data[usAlarmReg] & 0x10) > 0)
                items.Add(20, "센서3");
            if ((data[usAlarmReg] & 0x20) > 0)
                items.Add(21, "센서4");
            if ((data[usAlarmReg] & 0x40) > 0)
                items.Add(22, "센서5");
            if ((data[usAlarmReg] & 0x80) > 0)
                items.Add(23, "센서6");
            // Only bits 0x01 to 0x20 of byte 95 are mapped, so keys stop at 29 and bits 0x40 and
            // 0x80 add no entry.
            usAlarmReg = 95; // 0x005f
            if ((data[usAlarmReg] & 0x01) > 0)
                items.Add(24, "센서7");
            if ((data[usAlarmReg] & 0x02) > 0)
                items.Add(25, "센서8");
            if ((data[usAlarmReg] & 0x04) > 0)
                items.Add(26, "LP1불안정");
            if ((data[usAlarmReg] & 0x08) > 0)
                items.Add(27, Res2Str("lp2_unstable"));
            if ((data[usAlarmReg] & 0x10) > 0)
                items.Add(28, "토출과온경보1");
            if ((data[usAlarmReg] & 0x20) > 0)
                items.Add(29, "토출과온경보2");

            // Count is the number of mapped bits set; e.g. byte 94 = 0x21 with the other three
            // bytes 0 adds keys 0 and 5 and returns 2.
            return items.Count();
        }
        /// <summary>
        /// 냉동기가 정지중인지 확인해서 알려줌
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">통신 상태 배열</param>
        /// <returns>정지인 경우 false, 운전중인 경우 true</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 92 counts: 0x01 or 0x03 means running, and 0x02 means stopped.
            if ((data[92] & 0x01) > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 냉동기에 경보가 표시되는지 알려줌
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="data">통신 상태 배열</param>
        /// <returns>경보 발생시 true, 미 발생시 fase</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in bytes 93–96 counts, including bits 0x40 and 0x80 of byte 95 that
            // CheckWarningData does not name, so this can return true while CheckWarningData
            // reports 0 items.
            if (data[93] > 0 || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 트렌드 로깅을 진행함
        /// </summary>
        /// <param name="controller">제어기 정보</param>
        public void TrendDataLogging(Controller controller)
        {
            // Six channels share one pattern: a flag at 0x0140+n, a value at 0x00da+n scaled by
            // 0.1, and statistics in loggingDataForStatus[n] for n = 0..5. Positions in
            // recent_data come from CalAddress.mGetRecentDataAddressPos.
            double val = 0;

            // A channel whose flag reads 0 is skipped completely for this call, so its count does
            // not grow and it may vanish from the next summary.
            int index = CalAddress.mGetRecentDataAddressPos(0x0140);

            // 입구온도
            if (controller.recent_data[index] > 0)
            {
                index = CalAddress.mGetRecentDataAddressPos(0x00da);
                // Raw values are tenths: a raw 235 becomes 23.5.
                val = controller.recent_data[index] * 0.1;
                // The first sample after a clear seeds max, min and sum, so leftover values cannot
                // win the comparisons: with samples 23.5 then 21.0, min ends at 21.0, not 0.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = val;
                    controller.loggingDataForStatus[0].min = val;
                    controller.loggingDataForStatus[0].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = val;
                    if (val < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = val;
                    controller.loggingDataForStatus[0].sum += val;
                }
                // Counted on both paths; SummaryTrendData divides sum by this count to get the
                // average.
                controller.loggingDataForStatus[0].count += 1;
            }

            // 출구온도
            index = CalAddress.mGetRecentDataAddressPos(0x0141);
            if (controller.recent_data[index] > 0)
            {
                index = CalAddress.mGetRecentDataAddressPos(0x00db);
                val = controller.recent_data[index] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = val;
                    controller.loggingDataForStatus[1].min = val;
                    controller.loggingDataForStatus[1].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = val;
                    if (val < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = val;
                    controller.loggingDataForStatus[1].sum += val;
                }
                controller.loggingDataForStatus[1].count += 1;
            }

            //토출1온도
            index = CalAddress.mGetRecentDataAddressPos(0x0142);
            if (controller.recent_data[index] > 0)
            {
                index = CalAddress.mGetRecentDataAddressPos(0x00dc);
                val = controller.recent_data[index] * 0.1;
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = val;
                    controller.loggingDataForStatus[2].min = val;
                    controller.loggingDataForStatus[2].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = val;
                    if (val < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = val;
                    controller.loggingDataForStatus[2].sum += val;
                }
                controller.loggingDataForStatus[2].count += 1;
            }

            //토출2온도
            index = CalAddress.mGetRecentDataAddressPos(0x0143);
            if (controller.recent_data[index] > 0)
            {
                index = CalAddress.mGetRecentDataAddressPos(0x00dd);
                val = controller.recent_data[index] * 0.1;
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = val;
                    controller.loggingDataForStatus[3].min = val;
                    controller.loggingDataForStatus[3].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = val;
                    if (val < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = val;
                    controller.loggingDataForStatus[3].sum += val;
                }
                controller.loggingDataForStatus[3].count += 1;
            }

            // 외기온도
            index = CalAddress.mGetRecentDataAddressPos(0x0144);
            if (controller.recent_data[index] > 0)
            {
                index = CalAddress.mGetRecentDataAddressPos(0x00de);
                val = controller.recent_data[index] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = val;
                    controller.loggingDataForStatus[4].min = val;
                    controller.loggingDataForStatus[4].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = val;
                    if (val < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = val;
                    controller.loggingDataForStatus[4].sum += val;
                }
                controller.loggingDataForStatus[4].count += 1;
            }

            // 제상온도
            index = CalAddress.mGetRecentDataAddressPos(0x0145);
            if (controller.recent_data[index] > 0)
            {
                index = CalAddress.mGetRecentDataAddressPos(0x00df);
                val = controller.recent_data[index] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = val;
                    controller.loggingDataForStatus[5].min = val;
                    controller.loggingDataForStatus[5].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = val;
                    if (val < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = val;
                    controller.loggingDataForStatus[5].sum += val;
                }
                controller.loggingDataForStatus[5].count += 1;
            }
        }

        /// <summary>
        /// 데이터로깅버퍼의 내용을 트렌드 로그 정보로 보냄
        /// </summary>
        /// <param name="controller">제어기정보</param>
        /// <returns></returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // max, min and avg are shared across channels; each guarded block sets all three
            // before use.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems tli = new TrendLogItems(controller);

            // Only the first two channels read a setpoint into soll; the others pass 0.
            int index;
            double soll;
            // 입구온도
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // count > 0 rules out division by zero; e.g. sum 70.5 over 3 samples gives 23.5
                // before rounding to one decimal.
                avg = controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // 설정온도에 해당되는 내용을 가져옴
                index = CalAddress.mGetRecentDataAddressPos(0x0174);
                if (controller.recent_data[index] == 0)
                {
                    index = CalAddress.mGetRecentDataAddressPos(0x0175);
                    soll = controller.recent_data[index] * 0.1;
                }
                else
                {
                    index = CalAddress.mGetRecentDataAddressPos(0x0176);
                    soll = controller.recent_data[index] * 0.1;
                }
                // Trend id 0x0161 with the setpoint and true; channels 2–5 pass 0 and false
                // because they have no setpoint.
                tli.AddTrendItem(0x0161, max, avg, min, soll, true);
            }
            // 출구온도
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Same setpoint choice as channel 0, so both channels share one setpoint.
                index = CalAddress.mGetRecentDataAddressPos(0x0174);
                if (controller.recent_data[index] == 0)
                {
                    index = CalAddress.mGetRecentDataAddressPos(0x0175);
                    soll = controller.recent_data[index] * 0.1;
                }
                else
                {
                    index = CalAddress.mGetRecentDataAddressPos(0x0176);
                    soll = controller.recent_data[index] * 0.1;
                }
                tli.AddTrendItem(0x0162, max, avg, min, soll, true);
            }
            // 토출온도1
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(0x0163, max, avg, min, 0, false);
            }
            // 토출온도2
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(0x0164, max, avg, min, 0, false);
            }
            // 외기온도
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(0x0165, max, avg, min, 0, false);
            }
            // 제상온도
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                tli.AddTrendItem(0x0166, max, avg, min, 0, false);
            }
            // Ends the logging window: the statistics buffer is cleared and the window start time
            // is reset to now, so later TrendDataLogging samples go into the next summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return tli;
        }
        /// <summary>
        /// 엑셀로 export
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The header layout is drawn first and returns the next free column; the data is
                // then written starting at the original datum, so both use the same columns.
                int newDatum = ExcelBaseLayoutForScrewBitzer2CyclesIntegratedV102Daily(worksheet, datum, controller.Name);
                this.ExcelPrintDataForScrewBitzer2CyclesIntegratedV102Daily(worksheet, datum, log);
                // The layout returns -1 for a null worksheet; the positive check leaves the
                // caller's datum unchanged in that case.
                if (newDatum > 0)
                    datum = newDatum;
            }
            catch
            {
                // Any exception during layout or writing becomes false, and datum is not advanced
                // if the throw happens before the assignment.
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string ctrlName = controller.Name;
            // Ids 353–358 are the decimal form of trend ids 0x0161–0x0166 (0x0161 = 353). The
            // first two groups get a setting and a measure sub-column, with true marking the
            // setting one; the rest are single columns of width 10.
            ExcelTrendGroup templates = new ExcelTrendGroup(ctrlName, new ExcelTrenditems[]
            {
                new ExcelTrenditems(Res2Str("inlet_temper"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), 353, true), new ExcelTrenditem(Res2Str("measure"), 353, false),  }),
                new ExcelTrenditems(Res2Str("outlet_temper"), new ExcelTrenditem[]{ new ExcelTrenditem(Res2Str("setting"), 354, true), new ExcelTrenditem(Res2Str("measure"), 354, false), }), 
                new ExcelTrenditems("토출온도1", 355){horizontalWidth =10},
                new ExcelTrenditems("토출온도2", 356){horizontalWidth =10},
                new ExcelTrenditems(Res2Str("oa_temper"), 357){horizontalWidth =10},
                new ExcelTrenditems(Res2Str("defrost_temper"), 358){horizontalWidth =10},

            });
            return templates;
        }

        /// <summary>
        /// Returns the column after the last one used, or -1 for a null sheet. Row 4 holds the
        /// controller name, row 5 the item names, row 6 the setting/measure labels, and rows from 7
        /// the records. Two-column items plus single ones give 2+2+1+1+1+1 = 8 columns, so datum 3
        /// returns 11.
        /// </summary>
        private int ExcelBaseLayoutForScrewBitzer2CyclesIntegratedV102Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return -1;
            int startCol = 0;
            string adr = string.Empty;

            // items and guide line up by index; a true entry gives that item an extra setting
            // column. This must match guide in the data writer and bGuide in
            // WriteExcellSheetValue.
            string[] items = new string[] { "입구온도", "출구온도", "토출1온도", "토출2온도", Res2Str("oa_temper"), "제상온도" };
            bool[] guide = new bool[] { true, true, false, false, false, false };

            int cnt = 6;
            int spanSize = 1;

            startCol = datum;
            for (int i = 0; i < cnt; i++)
            {
                // spanSize 1 merges the row-5 name across two columns; 0 leaves a single cell.
                if (guide[i]) spanSize = 1;
                else spanSize = 0;

                adr = ExcelCellBase.GetAddress(5, startCol, 5, startCol + spanSize);
                ws.Cells[adr].Merge = true;

                this.SetExcelText(ws, adr,
                    10,
                    string.Empty,
                    false,
                    ref excelFontColor,
                    ref excelCellColor3,
                    ExcelHorizontalAlignment.CenterContinuous,
                    ExcelVerticalAlignment.Center, items[i]);

                if (guide[i])
                {
                    // With spanSize 1 this loop runs once, with j = 0, so startCol + j leaves the
                    // column where it is.
                    for (int j = 0; j < spanSize; j++)
                    {
                        if (j == 0)
                        {
                            startCol = startCol + j;
                            adr = ExcelCellBase.GetAddress(6, startCol);
                            this.SetExcelText(ws, adr,
                                9,
                                string.Empty,
                                false,
                                ref excelFontColor,
                                ref excelCellColor5,
                                ExcelHorizontalAlignment.CenterContinuous,
                                ExcelVerticalAlignment.Center, Res2Str("setting"));
                            // Paired setting/measure columns are 6.63 wide, while single measure
                            // columns get 9.
                            ws.Column(startCol).Width = 6.63;
                            startCol++;

                            // A dotted left border from row 6 to the last record row divides the
                            // measure column from its setting column.
                            adr = ExcelCellBase.GetAddress(6, startCol, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startCol);
                            ws.Cells[adr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                        }
                    }
                    adr = ExcelCellBase.GetAddress(6, startCol);
                    this.SetExcelText(ws, adr,
                        9,
                        string.Empty,
                        false,
                        ref excelFontColor,
                        ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center, Res2Str("measure"));
                    ws.Column(startCol).Width = 6.63;
                    // A thin right border from row 5 down to the last record row closes each
                    // item's group.
                    adr = ExcelCellBase.GetAddress(5, startCol, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startCol);
                    ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                    startCol++;
                }
                else
                {
                    adr = ExcelCellBase.GetAddress(6, startCol);
                    this.SetExcelText(ws, adr,
                        9,
                        string.Empty,
                        false,
                        ref excelFontColor,
                        ref excelCellColor6,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center, Res2Str("measure"));
                    ws.Column(startCol).Width = 9;

                    adr = ExcelCellBase.GetAddress(5, startCol, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startCol);
                    ws.Cells[adr].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                    startCol++;
                }
            }

            // startCol - 1 is the last column used, so row 4 spans the whole block for this
            // controller.
            adr = ExcelCellBase.GetAddress(4, datum, 4, startCol - 1);
            ws.Cells[adr].Merge = true;
            this.SetExcelText(ws, adr,
                10,
                string.Empty,
                true,
                ref excelFontColor,
                ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center, controllerName);

            // Thin outline around the block from row 4 to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT,
            // the last record row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, startCol - 1), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, startCol - 1), ExcelBorderStyle.Thin);

            adr = ExcelCellBase.GetAddress(5, datum, 5, startCol - 1);
            ws.Cells[adr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            adr = ExcelCellBase.GetAddress(6, datum, 6, startCol - 1);
            ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Dotted lines go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last record
            // row is left to the outline drawn above.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                adr = ExcelCellBase.GetAddress(i + 7, datum, i + 7, startCol - 1);
                ws.Cells[adr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }

            return startCol;
        }

        /// <summary>
        /// Walks ids 0x0161 to 0x0166 in the same column order as the layout; the two setpoint
        /// channels are written as guide and average pairs.
        /// </summary>
        private void ExcelPrintDataForScrewBitzer2CyclesIntegratedV102Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int startCol = datum;
            ushort curAdress = (ushort)0x0000;
            ushort startAdress = (ushort)0x0161;
            string adr = string.Empty;

            startCol = datum;
            // write sheets items

            bool[] guide = new bool[] { true, true, false, false, false, false };

            int spanSize = 1;
            LogValue[] values;

            // i is also the index into guide, so guide must keep the same order as the ids.
            for (ushort i = 0; i < 6; i++)
            {
                curAdress = (ushort)(startAdress + i);
                // A missing id still moves startCol on by 2 or 1 columns, so later items stay
                // under their headers: if 0x0162 is absent, 0x0163 still lands at datum + 4.
                if (logValues.ContainsKey(curAdress))
                {
                    values = null;
                    if (logValues.TryGetValue(curAdress, out values))
                    {
                        if (values != null)
                        {
                            if (guide[i]) spanSize = 1;
                            else spanSize = 0;

                            // For these two ids spanSize is 1, so startCol moves by 2 to pass both
                            // the setting and the measure column.
                            if (curAdress == 0x0161 || curAdress == 0x0162)
                            {
                                WriteExcellSheetValue(ws, startCol, values, true);
                                startCol += (spanSize + 1);
                            }
                            else
                            {
                                WriteExcellSheetValue(ws, startCol, values, false);
                                startCol++;
                            }
                        }
                    }
                }
                else
                    startCol += guide[i] ? 2 : 1;
            }
        }

        /// <summary>
        /// 구분없이 일/주/월보고서에 쓴다
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="start_Col"></param>
        /// <param name="values"></param>
        /// <param name="bGuide">Guide 기록여부</param>
        private void WriteExcellSheetValue(ExcelWorksheet ws, int start_Col, LogValue[] values, bool bGuide)
        {
            string adr = string.Empty;

            // With a guide, the guide text goes in start_Col and the average in the next column;
            // without one, the average goes in start_Col.
            int curCol = start_Col;

            if (bGuide) curCol++;

            // values must have at least DAILY_REPORT_TOTAL_RECORD_COUNT entries. Record r goes to
            // sheet row r + 7, just under the header rows 4–6.
            for (int row = 0; row < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; row++)
            {
                // Records with bSet false leave their cells blank.
                if (values[row].bSet)
                {
                    if (bGuide)
                    {
                        adr = ExcelCellBase.GetAddress(row + 7, start_Col);
                        this.SetExcelText(ws, adr,
                        8,
                        string.Empty,
                        false,
                        ref excelFontColor,
                        ref excelCellColor2,
                        ExcelHorizontalAlignment.CenterContinuous,
                        ExcelVerticalAlignment.Center, values[row].guide);
                    }
                    adr = ExcelCellBase.GetAddress(row + 7, curCol);
                    this.SetExcelText(ws, adr,
                    8,
                    string.Empty,
                    false,
                    ref excelFontColor,
                    ref excelCellColor2,
                    ExcelHorizontalAlignment.CenterContinuous,
                    ExcelVerticalAlignment.Center, values[row].avg);
                }
            }
        }

        /// <summary>
        /// 트렌드 표시를 위한 정보 전달
        /// </summary>
        /// <param name="controller">장비 정보</param>
        /// <param name="items">항목의 리스트</param>
        /// <returns>장비 항목 수</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is rebuilt from empty.
            if (items == null) return -1;

            items.Clear();

            // The order must match the indices in GetTrendDataItemAddress: position n here is id
            // 0x0161 + n.
            items.Add(Res2Str("inlet_temper"));
            items.Add(Res2Str("outlet_temper"));
            items.Add("토출온도1");
            items.Add("토출온도2");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("defrost_temper"));

            return items.Count();
        }

        /// <summary>
        /// 트렌드 표시를 위한 정보에 대해서 장비의 정보를 가져옴
        /// </summary>
        /// <param name="index">항목 index(0부터 시작)</param>
        /// <returns>항목의 주소</returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is returned for any index outside 0–5, including negative ones.
            ushort retVal = 0xffff;

            if (index == 0)
                retVal = 0x0161;
            else if (index == 1)
                retVal = 0x0162;
            else if (index == 2)
                retVal = 0x0163;
            else if (index == 3)
                retVal = 0x0164;
            else if (index == 4)
                retVal = 0x0165;
            else if (index == 5)
                retVal = 0x0166;

            return retVal;
        }

        /// <summary>
        /// 폴링 명령어 개수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Matches the two indices, 0 and 1, that GetPollingData answers.
            return 2;
        }

        /// <summary>
        /// 폴링 명령어 얻기
        /// </summary>
        /// <param name="id"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] word = null;
            // Each request is 8 bytes: id, function 3 (Modbus read holding registers), start
            // address, register count, and CRC. Each 16-bit field is written as byte [1] then [0]
            // of the BitConverter output, which is high byte first on a little-endian host.
            if (index == 0)
            {
                byte[] transmit_data = new byte[8];
                transmit_data[0] = id;
                transmit_data[1] = 3;
                // Request 0 reads 100 registers starting at 0x00c8 (200), i.e. 200 through 299.
                address = 0xc8;
                word = BitConverter.GetBytes(address);
                transmit_data[2] = word[1];
                transmit_data[3] = word[0];
                address = 100;
                word = BitConverter.GetBytes(address);
                transmit_data[4] = word[1];
                transmit_data[5] = word[0];
                // The CRC covers the first six bytes only.
                address = CRC.GetCRC16(transmit_data, 6);
                word = BitConverter.GetBytes(address);
                transmit_data[6] = word[1];
                transmit_data[7] = word[0];
                return transmit_data;
            }
            else if (index == 1)
            {
                byte[] transmit_data = new byte[8];
                transmit_data[0] = id;
                transmit_data[1] = 3;
                // Request 1 reads 96 registers starting at 0x012c (300), i.e. 300 through 395.
                address = 0x012c;
                word = BitConverter.GetBytes(address);
                transmit_data[2] = word[1];
                transmit_data[3] = word[0];
                address = 96;
                word = BitConverter.GetBytes(address);
                transmit_data[4] = word[1];
                transmit_data[5] = word[0];
                address = CRC.GetCRC16(transmit_data, 6);
                word = BitConverter.GetBytes(address);
                transmit_data[6] = word[1];
                transmit_data[7] = word[0];
                return transmit_data;
            }
            else
                return null;
        }

        /// <summary>
        /// 받은 데이터를 검사하기
        /// </summary>
        /// <param name="controller">제어기</param>
        /// <param name="packet"> 읽어들인 데이터 </param>
        /// <param name="length"> 읽어들인 데이터의 길이</param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // A two-step rebuild keyed on DataBufferingCount: zero means the reply to request 0 is
            // expected. Expected lengths follow the register counts: 3 header bytes + 2 per
            // register + 2 CRC bytes, so 100 registers give 205 and 96 give 197.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is stored from offset 0 with its 3-byte header kept and the two
                // CRC bytes dropped: 203 bytes.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply is appended without its 3-byte header, which is length - 3 =
                // 194 bytes.
                if (length == 197)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    // true only once the second reply has been appended; the first reply alone
                    // returns false. Any unexpected length clears the buffer, so the next cycle
                    // starts again from request 0.
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// 출력용지의 폭 설정
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 400 equals the widths PrintLogData lays out: 100 + 100 + 4 × 50.
            return 400;
        }

        /// <summary>
        /// 측정 이력을 출력함
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: name row 30 high, item row 20, setting/measure row 20, so values
            // start at 70 + 30 + 20 + 20 = 140.
            int top = 70;
            int middle = 100;
            int width = this.GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, width, 30, mSFAlignmentCenter);
            top += 30;

            // The first two items are 100 wide so their setting and measure labels fit 50 each;
            // the other four are 50 wide with a single measure label.
            DrawTextWithRect("입구온도", g, mNormalFont, leftOffset, top, middle, 20, mSFAlignmentCenter);
            DrawTextWithRect("출구온도", g, mNormalFont, leftOffset + middle, top, middle, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출온도1", g, mNormalFont, leftOffset + middle * 2, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출온도2", g, mNormalFont, leftOffset + middle * 2 + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + middle * 2 + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + middle * 2 + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + middle, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + middle + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + middle * 2, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + middle * 2 + 50, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + middle * 2 + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + middle * 2 + 150, top, 50, 20, mSFAlignmentCenter);
            top += 20;

            // leftOffset moves by the same widths as the headers, so each item's values print
            // under its own header; true marks the two items that print a guide column.
            PrintLogDataItem(g, 0x0161, logValues, leftOffset, top, true, PageNo);
            leftOffset += middle;
            PrintLogDataItem(g, 0x0162, logValues, leftOffset, top, true, PageNo);
            leftOffset += middle;
            PrintLogDataItem(g, 0x0163, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x0164, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x0165, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 0x0166, logValues, leftOffset, top, false, PageNo);
        }
        /// <summary>
        /// 상세 제어 화면 객체를 가져옴
        /// </summary>
        /// <param name="controller">장비정보</param>
        /// <returns></returns>
        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new view is built on every call, and InitializeUI runs before it is returned.
            BaseDetailView detailView = new DV_SCCoolerBitzer2cyclesIntergratedV102(controller, controller.Name);
            detailView.InitializeUI();

            return detailView;
        }
        /// <summary>
        /// 맵에 표시되는 장비 정보 UI 생성
        /// </summary>
        /// <param name="controller">장비 정보</param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // "-0℃" is placeholder text until UpdateUIForControllerItem fills in the values; the
            // four labels match the four values that method writes.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                "입구온도", "-0℃", "출구온도", "-0℃", "토출온도1", "-0℃", "토출온도2", "-0℃", 4, false, false, false);
        }
        /// <summary>
        /// 응답이 없는 경우 리스트의 정보를 표시
        /// </summary>
        /// <param name="item">리스트뷰항목</param>
        /// <param name="controller">제어기</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resetting the item is left to ControllerItem itself; nothing here reads the
            // controller.
            item.InitDataForNoReply();
        }
        /// <summary>
        /// 장비 리스트UI에 대한 갱신
        /// </summary>
        /// <param name="item">UI항목</param>
        /// <param name="controller">제어기</param>
        /// <param name="packet">전송된 내용</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // The bytes are swapped because the register arrives high byte first, while
            // BitConverter.ToInt16 reads host order (low byte first on little-endian hosts). The
            // result is signed, so bytes 0xFF,0xCC give -52, shown as "-5.2℃".
            byte[] temp_word = new byte[2];
            temp_word[0] = packet[40];
            temp_word[1] = packet[39];
            Int16 value16 = BitConverter.ToInt16(temp_word, 0);

            // With the buffering CheckRecvData does (first reply from byte 0 with its header,
            // second appended at 203), bytes 39/40 are register 0x00da and byte 244 is the low
            // byte of register 0x0140 (203 + 2 × 20 + 1). These are the same value and flag that
            // TrendDataLogging uses for channel 0.
            if (packet[244] > 0)
            {
                item.Value1Current = string.Format("{0:F1}℃", value16 * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                // When the flag is 0 only visibility changes; Value1Current keeps its previous
                // text.
                item.IsShowValue1 = false;
            }


            // The same pattern for registers 0x00db/0x0141, 0x00dc/0x0142 and 0x00dd/0x0143 below:
            // each value moves 2 bytes and each flag moves 2 bytes.
            temp_word[0] = packet[42];
            temp_word[1] = packet[41];
            value16 = BitConverter.ToInt16(temp_word, 0);

            if (packet[246] > 0)
            {
                item.Value2Current = string.Format("{0:F1}℃", value16 * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            temp_word[0] = packet[44];
            temp_word[1] = packet[43];
            value16 = BitConverter.ToInt16(temp_word, 0);

            if (packet[248] > 0)
            {
                item.Value3Current = string.Format("{0:F1}℃", value16 * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            temp_word[0] = packet[46];
            temp_word[1] = packet[45];
            value16 = BitConverter.ToInt16(temp_word, 0);

            if (packet[250] > 0)
            {
                item.Value4Current = string.Format("{0:F1}℃", value16 * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // Run and warning state are copied from the controller's properties, not read from
            // this packet; IsConnected is set because a reply was handled.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 화면배치도에 항목 출력
        /// </summary>
        /// <param name="panel">배치된 UI</param>
        /// <param name="controller">장비 정보</param>
        /// <param name="packet">전송정보</param>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // All floor-plan drawing is handed to the shared
            // FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001 instance.
            FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001.Instance.UpdateFPP(panel, controller, packet);
        }
        /// <summary>
        /// 냉동기 구동 요청
        /// </summary>
        /// <param name="controller">냉동기제어기</param>
        /// <param name="bRun">냉동기의 구동상태</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes bRun to register 0x00f4 through the protocol manager, with "Run" and "Stop"
            // as the labels for the two states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0x00f4, 1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// 장비와 클럭을 일치 시킴
        /// </summary>
        /// <param name="controller">장비 정보</param>
        public void SetClock(Controller controller)
        {
        }
    }
}
