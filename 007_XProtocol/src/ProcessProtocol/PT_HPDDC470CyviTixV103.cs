/*
 * Acts as the process protocol for one controller type, shared by every controller of that type.
 * It builds two Modbus read requests and splices their replies into the controller's buffer. It
 * then decodes the run state, the alarm bits and the temperatures from fixed byte offsets.
 * TrendDataLogging folds each polled sample into nine running max/min/sum slots, and
 * SummaryTrendData turns those slots into a TrendLogItems keyed by register address and then
 * clears them. The same nine addresses, in the same order, key the daily log that ExcelPrintData
 * and PrintLogData lay out, so the item order in every method must stay aligned. Writes go out as
 * a run bit on one register and a six-register clock block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Util;
using System.Drawing;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own, and all per-controller state lives in the Controller
    /// argument of each method, so the one shared instance can serve any number of controllers of
    /// this type.
    /// </summary>
    public class PT_HPDDC470CyviTixV103 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Registers of this controller, as its detail view reads them: the logged values
        /// (recent_data index + 200), the clock block written from 200 and the run bit in 244
        /// (as the later versions of this controller write them).
        /// </summary>
        private static class Protocol_C470Dorlario
        {
            /// <summary>
            /// Each value is both the key handed to AddTrendItem and the key looked up in the
            /// daily-log dictionary by ExcelPrintData and PrintLogData. If a number changes, logs
            /// stored under the old number are no longer found.
            /// </summary>
            public enum LogItemStartAddress : ushort
            {
                /// <summary>
                /// These six registers come from recent_data[18] to recent_data[23], in this order,
                /// in TrendDataLogging; CS, ROOM and DEFROST_OUT come from 31, 32 and 33.
                /// </summary>
                HIGH_TEMP_HP = 218, HIGH_TEMP_LP = 219, LOW_TEMP_HP = 220, LOW_TEMP_LP = 221,
                HIGH_TEMP_DISCHARGE = 222, LOW_TEMP_DISCHARGE = 223, CS = 231, ROOM = 232, DEFROST_OUT = 233,
            }

            /// <summary>
            /// CLOCK is where SetClock starts its six-register write; MCU_OPERATION is the register
            /// whose bit RunControl changes and whose low byte CheckControllerIsRunning tests.
            /// </summary>
            public enum DataWriteStartAddress : ushort
            {
                CLOCK = 200, MCU_OPERATION = 244,
            }
        }

        /// <summary>
        /// Volatile makes a thread that sees a non-null value on the unlocked first check also see
        /// a fully built instance.
        /// </summary>
        private static volatile PT_HPDDC470CyviTixV103 _instance = null;
        /// <summary>
        /// Only guards creation of the instance; no other member of this class locks on it.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Uses double-checked locking. The outer null test skips the lock once the instance
        /// exists. The inner test stops two threads that both saw null from each building their own
        /// instance.
        /// </summary>
        public static PT_HPDDC470CyviTixV103 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null) _instance = new PT_HPDDC470CyviTixV103();
                }
            }
            return _instance;
        }

        #region "IProcessProtocolData Method"

        /// <summary>
        /// Builds the one-line text logged when a setting at address is written with value.
        /// Addresses fall into groups that print the number with its unit, treat 0 or a fixed
        /// sentinel as unused, or map small codes to named modes. Any address not listed returns an
        /// empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string strResult = string.Empty;
            switch (address)
            {
                case 248:		/* 0x00F8 : 고온고압 PID Kp Gain */
                case 249:		/* 0x00F9 : 고온고압 PID Ki Gain */
                case 250:		/* 0x00FA : 고온고압 PID Kd Gain */
                case 251:		/* 0x00FB : 저온고압 PID Kp Gain */
                case 252:		/* 0x00FC : 저온고압 PID Ki Gain */
                case 253:		/* 0x00FD : 저온고압 PID Kd Gain */
                case 254:		/* 0x00FE : 저온저압 PID Kp Gain */
                case 255:		/* 0x00FF : 저온저압 PID Ki Gain */
                case 256:		/* 0x0100 : 저온저압 PID Kd Gain */
                case 257:		/* 0x0101 : PID 제어 주기 */
                case 263:		/* 0x0107 : 고온재기동제어 풍량 */
                case 264:		/* 0x0108 : 고온재기동제어 시간 */
                case 266:		/* 0x010A : 장시간운전제어 기준시간 */
                case 267:		/* 0x010B : 장시간운전제어 기준압력 */
                case 269:		/* 0x010D : 저온 제상 보정 주기 시간 */
                case 270:		/* 0x010E : 공기제상 시간(단위 : 분) */
                case 271:		/* 0x010F : 핫가스제상 시간(단위 : 분) */
                case 274:		/* 0x0112 : 강제제상 시간 */
                case 275:		/* 0x0113 : Refrigerant Shortage Level (Precharge Speed) */
                case 276:		/* 0x0114 : Refrigerant Shortage Level (Recovery Speed) */
                case 279:		/* 0x0117 : 멤브레인히터 사용온도 설정 */
                case 280:		/* 0x0118 : 유동  배관 설비 광학 필터 센서(LPS) 퍼지 온도 설정 */
                case 318:		/* 0x013E : 유동  배관 온조 설정(에어) */
                case 319:		/* 0x013F : 유동  배관 온조 설정(물) */
                case 320:		/* 0x0140 : 유동  고온고압 Slave ( Sheet ) */
                case 321:		/* 0x0141 : 유동  저온고압 Slave ( Sheet ) */
                case 322:		/* 0x0142 : 유동  저온저압 Slave ( Sheet ) */
                case 323:		/* 0x0143 : 유동  고온고압 온도 보상 */
                case 324:		/* 0x0144 : 유동  저온고압 온도 보상 */
                case 325:		/* 0x0145 : 유동  저온저압 온도 보상 */
                case 349:		/* 0x015D : 응축압력예측제어 상승 기울기 */
                case 350:		/* 0x015E : 응축압력예측제어 하강 기울기 */
                case 363:		/* 0x016B : 냉수 배관설비  에어 퍼지 온도 */
                case 364:		/* 0x016C : 냉수 배관설비  에어 고온 저온 자동 퍼지 기준 선택 */
                case 365:		/* 0x016D : 냉수 배관설비 물 퍼지 온도 */
                    // Always prints the raw number followed by the unit. For example, item "A",
                    // unit "℃" and value 2.5 give "A <changed text> : 2.5℃", where the middle word
                    // is whatever Res2Str returns for "changed".
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 258:		/* 0x0102 : 고온고압 풍량 조정 모드 */
                case 259:		/* 0x0103 : 저온고압 풍량 조정모드 */
                case 260:		/* 0x0104 : 저온저압 풍량 조정모드 */
                case 261:		/* 0x0105 : 비례밸브 운전 모드 설정 : 0:사용안함, 1:MMT, 2:RFT */
                case 265:		/* 0x0109 : 장시간운전제어 횟수 */
                case 272:		/* 0x0110 : 저온 제상 자동 보정 사용 설정 */
                case 281:		/* 0x0119 : 유동  배관 설비 퍼지 운전 - 수동 (유량계) */
                case 282:		/* 0x011A : 유동  배관 설비 퍼지 운전 - 수동 (응축 압력) */
                case 283:		/* 0x011B : 유동  배관 설비 퍼지 운전 - 수동 (토출압력) */
                case 286:		/* 0x011E : 유동  냉각 Sump 퍼지 운전 - 수동 */
                case 287:		/* 0x011F : 유동  유동 배관(물) 퍼지 운전 - 수동 */
                case 288:		/* 0x0120 : 유동  Condenser1 퍼지 운전 - 수동 */
                case 289:		/* 0x0121 : 유동  Condenser2 퍼지 운전 - 수동 */
                case 290:		/* 0x0122 : 유동  Condenser3 퍼지 운전 - 수동 */
                case 291:		/* 0x0123 : 유동  Condenser4 퍼지 운전 - 수동 */
                case 292:		/* 0x0124 : 유동  고온 Sump 퍼지 운전 - 수동 */
                case 293:		/* 0x0125 : 유동  저온 Sump 퍼지 운전 - 수동 */
                case 294:		/* 0x0126 : 유동  고온고압 퍼지 운전 - 수동 */
                case 295:		/* 0x0127 : 유동  저온고압 퍼지 운전 - 수동 */
                case 296:		/* 0x0128 : 유동  저온저압 퍼지 운전 - 수동 */
                case 297:		/* 0x0129 : 유동  주 유분리기 퍼지 운전 - 수동 */
                case 298:		/* 0x012A : 유동  Stand-by 유분리기 퍼지 운전 - 수동 */
                case 299:		/* 0x012B : 유동  에코노마이저 퍼지 운전 - 수동 */
                case 303:		/* 0x012F : 상태 표시 설비 퍼지 운전 - 수동 */
                case 366:		/* 0x016E : 냉수 배관설비 에어 퍼지 O/P1 ON/OFF */
                case 367:		/* 0x016F : 냉수 배관설비 에어 퍼지 O/P2 ON/OFF */
                case 368:		/* 0x0170 : 냉수 배관설비 물 퍼지 O/P1 ON/OFF */
                    // A zero value prints the "unused" text with no unit. Any other value prints
                    // the number and unit, so 3 with unit "" gives "... : 3".
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 262:		/* 0x0106 : 배관설비 수류센서 설정 : 0:미운전,	1:OP1,2:OP2,3:OP3,4:OP4,5:OP5,6:OP6,	245:OP11,246:OP12,	247:OP14,248:OP15,system OP16,	250:고온과온(,251:LP센서 */
                    // Only 0 and 251 get words here. Every other code, including the other listed
                    // outputs, is printed as its number with the unit.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
				    else if (value == 251) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_sensor"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 268:		/* 0x010C : 장시간운전제어 PRE-PUMP DOWN 설정 : 0:수동 1:자동 */
                    // Only 0 and 1 produce text. Any other value leaves strResult empty, and the
                    // same holds for the 273, 277 and 278 cases, which accept only their listed
                    // codes.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;
                case 273:		/* 0x0111 : 전자팽창밸브 운전 방식 : 0 : StepControl, 1: StepControl-PropControl, 2:PropControl */
                    // Codes 0, 1 and 2 map to three valve modes. A value of 3 or more, or a
                    // fraction, returns an empty string.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_prop"));
                    else if (value == 2) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;
                case 277:		/* 0x0115 : 고온 압축기 운전 모드 : 0:순차제어, 1:RunTime */
                    // Code 0 and code 1 select the two compressor modes; nothing else is rendered.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    break;
                case 278:		/* 0x0116 : 장시간 저온 운전 : 0:자연해동 1:히터 */
                    // Code 0 and code 1 select the two long low-temperature modes; nothing else is
                    // rendered.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 304:		/* 0x0130 : 상태 표시 설비 SC-W In Temp 유량지연시간 */
                case 305:		/* 0x0131 : 상태 표시 설비 SC-W Out Temp 유량지연시간 */
                    // The sentinel is matched by exact double equality, so only a value equal to
                    // -80.1 as a double prints "unused". A nearby value such as -80.0 prints as a
                    // number.
                    if (value == -80.1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 306:       /* 0x0132 : 상태 표시 설비 COND 1~4 In Temp 유량지연시간 */
				case 307:
				case 308:
				case 309:
                    // The four COND delay registers share one rule: the exact value -0.1 means
                    // unused, and everything else is printed with its unit.
                    if (value == -0.1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 310:		/* 0x0136 : 냉수 배관설비 에어 퍼지 설정 : 0:미운전, 1: OP1_USE, 2: OP2_USE */
                case 311:		/* 0x0137 : 냉수 배관설비 물 퍼지 설정	: 0:미운전, 1: OP1_USE */
                case 312:		/* 0x0138 : 냉수 배관설비 SC 유량 사용/미사용 설정 */
                case 313:		/* 0x0139 : 냉수 배관설비 COND Out 유량 사용/미사용 */
                case 314:		/* 0x013A : 냉수 배관설비 고온고압 온도 사용/미사용 */
                case 315:		/* 0x013B : 냉수 배관설비 저온고압 온도 사용/미사용 */
                case 316:		/* 0x013C : 냉수 배관설비 저온저압 온도 사용/미사용 */
                case 317:		/* 0x013D : 냉수 배관설비 수온 퍼지 운전 사용/미사용 */
                case 326:		/* 0x0146 : 유동  고온고압 Slave 압력 자동 보상 */
                    // These flags accept only 0 (unused) and 1 (used). A 2 or any other value
                    // returns the empty string, so callers cannot tell it from an unknown address.
                    if (value == 0) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Unlisted addresses, including gaps such as 284, 285 and 300 to 302, fall through
                // to the empty result.
                default:
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Clears items and refills it with one numbered label per set alarm bit, then returns how
        /// many were added. A null items returns -1 before data is read. Keys run 0 to 30 across
        /// four status bytes, and each key is added at most once per call, so Add never meets a
        /// duplicate after the Clear.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null) return -1;
            items.Clear();

            // In the first reply's layout (three header bytes, then two bytes per register from
            // 200), byte 0x5d = 93 = 3 + 2*45 is the high byte of register 245. That makes 0x5e
            // its low byte, so keys 0 to 7 follow bits 0 to 7 of register 245.
            ushort offset = 0x5e;
            if ((data[offset] & 0x01) > 0) items.Add(0, "COMP 고온 경보");
            if ((data[offset] & 0x02) > 0) items.Add(1, "INT 고온 경보");
            if ((data[offset] & 0x04) > 0) items.Add(2, "OP 고온 경보");
            if ((data[offset] & 0x08) > 0) items.Add(3, "COPM 저온 경보");
            if ((data[offset] & 0x10) > 0) items.Add(4, "INT 저온 경보");
            if ((data[offset] & 0x20) > 0) items.Add(5, "OP 저온 경보");
            if ((data[offset] & 0x40) > 0) items.Add(6, "제상 경보");
            if ((data[offset] & 0x80) > 0) items.Add(7, "쿨러팬1 점검");

            // The high byte of register 245, read second so that keys 8 to 15 continue the
            // register's bit order from bit 8 to bit 15.
            offset = 0x5d;
            if ((data[offset] & 0x01) > 0) items.Add(8, "쿨러팬2 점검");
            if ((data[offset] & 0x02) > 0) items.Add(9, "쿨러팬3 점검");
            if ((data[offset] & 0x04) > 0) items.Add(10, "쿨러팬4 점검");
            if ((data[offset] & 0x08) > 0) items.Add(11, "응축팬1 점검");
            if ((data[offset] & 0x10) > 0) items.Add(12, "응축팬2 점검");
            if ((data[offset] & 0x20) > 0) items.Add(13, "응축팬3 점검");
            if ((data[offset] & 0x40) > 0) items.Add(14, "고온HP센서 경보");
            if ((data[offset] & 0x80) > 0) items.Add(15, "고온LP센서 경보");

            // Byte 0x60 = 96 is the low byte of register 246 (3 + 2*46 + 1), giving keys 16 to 23
            // for its bits 0 to 7.
            offset = 0x60;
            if ((data[offset] & 0x01) > 0) items.Add(16, "저온HP센서 경보");
            if ((data[offset] & 0x02) > 0) items.Add(17, "저온LP센서 경보");
            if ((data[offset] & 0x04) > 0) items.Add(18, "고온토출센서 경보");
            if ((data[offset] & 0x08) > 0) items.Add(19, "저온토출센서 경보");
            if ((data[offset] & 0x10) > 0) items.Add(20, "흡입2센서 경보");
            if ((data[offset] & 0x20) > 0) items.Add(21, "증발2센서 경보");
            if ((data[offset] & 0x40) > 0) items.Add(22, "고온 경보");
            if ((data[offset] & 0x80) > 0) items.Add(23, "저온 경보");

            // Byte 0x5f is the high byte of register 246. Mask 0x20 is not tested, so key 29
            // belongs to 0x40 and key 30 to 0x80; in this byte the keys do not equal bit
            // positions.
            offset = 0x5f;
            if ((data[offset] & 0x01) > 0) items.Add(24, "고온HP 경보");
            if ((data[offset] & 0x02) > 0) items.Add(25, "고온LP 경보");
            if ((data[offset] & 0x04) > 0) items.Add(26, "저온HP 경보");
            if ((data[offset] & 0x08) > 0) items.Add(27, "저온LP 경보");
            if ((data[offset] & 0x10) > 0) items.Add(28, "MC8PT 센서 경보");
            if ((data[offset] & 0x40) > 0) items.Add(29, "고온토출과온 경보");
            if ((data[offset] & 0x80) > 0) items.Add(30, "저온토출과온 경보");
            // The result is between 0 and 31, one per tested bit that is set.
            return items.Count();
        }

        /// <summary>
        /// Byte 0x5c = 92 = 3 + 2*44 + 1 is the low byte of register 244, the MCU_OPERATION
        /// register. Bit 0 set means running, and every other bit of that byte is ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            ushort offset = 0x5c;
            if ((data[offset] & 0x01) > 0) return true;
            return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero bit in the four alarm bytes counts, including mask 0x20 of byte 0x5f,
            // which CheckWarningData does not label. This call can therefore return true while
            // CheckWarningData adds no items.
            if ((data[0x5d] > 0) || (data[0x5e] > 0) || (data[0x5f] > 0) || (data[0x60] > 0)) return true;
            return false;
        }

        /// <summary>
        /// Folds the current sample into nine accumulators in controller.loggingDataForStatus,
        /// slots 0 to 8, in the same order SummaryTrendData reads them and GetTrendDataItems names
        /// them. The collection must hold at least nine slots. Each raw register value is scaled by
        /// 0.1, so a raw -215 is stored as -21.5.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double value;
            int index = 0;

            // Slot 0 takes recent_data[31], the CS register 231.
            value = controller.recent_data[31] * 0.1; /* CS */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                // The first sample seeds max, min and sum instead of comparing against whatever
                // the slot held. A first reading of -21.5 thus becomes both the minimum and the
                // maximum even if the slot still held 0.
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                // Later samples only widen the range and add to the sum. For samples 25.0, 27.0
                // and 26.0 this leaves max 27.0, min 25.0 and sum 78.0.
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            // Incremented after the update so the count-equals-zero test above sees the slot's
            // state before this sample; SummaryTrendData divides the sum by this count.
            controller.loggingDataForStatus[index].count++;
            // Moving to the next slot must match the next address in SummaryTrendData; inserting a
            // sample here without doing the same there shifts every later item.
            index++;

            // Slot 1 takes recent_data[32], the ROOM register 232, which is also the value shown
            // on the controller item.
            value = controller.recent_data[32] * 0.1; /* ROOM */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            // Slot 2 takes recent_data[33], register 233 (DEFROST_OUT).
            value = controller.recent_data[33] * 0.1; /* 제상 온도 */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            // Indexes 3 to 8 hold registers 218 to 223 in trend-item order, HIGH_TEMP_HP to
            // LOW_TEMP_DISCHARGE, as SummaryTrendData files them.
            value = controller.recent_data[18] * 0.1; /* 고온 HP */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;


            // Slot 4 holds register 219 (HIGH_TEMP_LP), following slot 3 for register 218.
            value = controller.recent_data[19] * 0.1; /* 고온 LP */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            // Slot 5 holds register 220 (LOW_TEMP_HP).
            value = controller.recent_data[20] * 0.1; /* 저온 HP */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            // Slot 6 holds register 221 (LOW_TEMP_LP).
            value = controller.recent_data[21] * 0.1; /* 저온 LP */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            // Slot 7 holds register 222 (HIGH_TEMP_DISCHARGE).
            value = controller.recent_data[22] * 0.1; /* 고온 토출 */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
            index++;

            // Slot 8 holds register 223 (LOW_TEMP_DISCHARGE), the last slot; no index increment
            // follows it because nothing else is logged.
            value = controller.recent_data[23] * 0.1; /* 저온 토출 */

            // Render Data
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max) controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min) controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// Turns the nine accumulators into one TrendLogItems entry per slot that has samples,
        /// keyed by the register address. It then empties the accumulators, so each call covers
        /// only the samples logged since the previous call.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double strMax = 0;
            double strMin = 0;
            double strAvg = 0;
            TrendLogItems log = new TrendLogItems(controller);

            int index = 0;
            // A slot with no samples is skipped entirely. No item is added for its address and no
            // division by a zero count happens.
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                // For sum 78.0 over count 3 the average is 26.0. The rounding below uses
                // Math.Round's default midpoint-to-even rule, so an exact 26.25 becomes 26.2.
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                // Items are passed as max, average, min, in that order.
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.CS, strMax, strAvg, strMin); /* CS */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM, strMax, strAvg, strMin); /* ROOM */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT, strMax, strAvg, strMin); /* 제상 온도 */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP, strMax, strAvg, strMin); /* 고온 HP */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP, strMax, strAvg, strMin); /* 고온 LP */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP, strMax, strAvg, strMin); /* 저온 HP */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP, strMax, strAvg, strMin); /* 저온 LP */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE, strMax, strAvg, strMin); /* 고온 토출 */
            }
            index++;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                strMax = controller.loggingDataForStatus[index].max;
                strMax = Math.Round(strMax, 1);
                strMin = controller.loggingDataForStatus[index].min;
                strMin = Math.Round(strMin, 1);
                strAvg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                strAvg = Math.Round(strAvg, 1);
                log.AddTrendItem((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE, strMax, strAvg, strMin); /* 저온 토출 */
            }

            // Must come after every slot has been read. Clearing earlier would make every count
            // zero and return an empty log.
            controller.ClearLoggingBuffer();
            // Marks the start of the next logging period at the time of this summary.
            controller.first_data_logging_time = DateTime.Now;
            return log;
        }

        /// <summary>
        /// Draws one controller's block into the report sheet and advances datum past it. On any
        /// exception it returns false with datum unchanged, so the caller's next block reuses the
        /// same position.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                /* 기본 레이아웃 처리 */
                ExcelBaseLayout(worksheet, datum, controller.Name);

                // The three-argument call resolves to the private overload below, which fills in
                // the values; the layout call before it draws the labels and borders.
                ExcelPrintData(worksheet, datum, log);

                // Each block is nine item columns wide (datum to datum + 8), so adding 9 puts the
                // next controller's block directly to the right.
                datum += 9;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists the nine report columns in the same order and with the same addresses as
        /// GetTrendDataItemAddress, each 10 units wide.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup group = new ExcelDraw.ExcelTrendGroup(controller.Name, new ExcelDraw.ExcelTrenditems[] {
                new ExcelDraw.ExcelTrenditems("캐쉬케이드", (ushort)Protocol_C470Dorlario.LogItemStartAddress.CS){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("룸 온도", (ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("제상 온도", (ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("고온 HP", (ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("고온 LP", (ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("저온 HP", (ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("저온 LP", (ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("고온 토출", (ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE){ horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("저온 토출", (ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE){ horizontalWidth = 10 }
            });
            return group;
        }

        #endregion

        #region "Excel Operation"

        /// <summary>
        /// EPPlus's ExcelCellBase.GetAddress takes the row first and then the column, so in this
        /// method datum and the variable named row are column numbers, and the numbers 4 to 7 are
        /// sheet rows. Row 4 holds the controller name, rows 5 and 6 hold one item label per
        /// column, and values start at row 7.
        /// </summary>
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;
            int column;
            int row;
            string address = string.Empty;

            /////////////////////////////////////////////////////////////////////////////////////////////////////
            // 추가 레이아웃
            /////////////////////////////////////////////////////////////////////////////////////////////////////
            row = datum + 8;
            // Merges row 4 across columns datum to datum + 8 for the controller name, spanning all
            // nine item columns.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            /// 캐쉬케이드
            row = datum;
            // Merges rows 5 and 6 in column datum for the first label. The variable row was just
            // set to datum, so it names that column.
            address = ExcelCellBase.GetAddress(5, datum, 6, row);
            ws.Cells[address].Merge = true;
            // ws.Column takes a column number, so each item column is set to width 6.63.
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, "캐쉬케이드");

            /// 룸 온도
            column = 5; row += 1;
            // Each later label moves one column right while keeping rows 5 and 6, ending at column
            // datum + 8 for the ninth item.
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("room_temper"));
            /// 제상 온도
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("defrost_temper"));
            /// 고온 HP
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_temper_hp"));
            /// 고온 LP
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_temper_lp"));
            /// 저온 HP
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_temper_hp"));
            /// 저온 LP
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_temper_lp"));
            /// 고온 토출
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("high_temper_discharge"));
            /// 저온 토출
            column = 5; row += 1;
            address = ExcelCellBase.GetAddress(column, row, 6, row);
            ws.Cells[address].Merge = true;
            ws.Column(row).Width = 6.63;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4,
               ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("low_temper_discharge"));

            /// Row에 Border를 전체적으로 그어준다.
            row = datum + 8;
            // Passes the corner cells of rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // columns datum to datum + 8. The box therefore encloses the name, the labels and
            // every value row from 7 to 6 + that count.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row)
                                , ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum)
                                , ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row), ExcelBorderStyle.Thin);

            row = datum + 8;
            // Puts thin lines above and below label row 5 across the block.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += 8;
            // Closes the label area with a thin line under row 6.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum + 8;
            // Draws dotted lines under value rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT. The
            // last value row is left for the outer border drawn above.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills each item's column with its record averages. Record i goes to row i + 7, so record
        /// 0 lands in row 7, directly under the labels. A null sheet or null dictionary returns
        /// without writing.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;
            int row;
            string address = string.Empty;

            row = datum;
            // A missing address leaves that column blank. Each array is read for indexes 0 to
            // DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so it needs at least that many entries.
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.CS))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.CS, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records marked bSet are written, so hours without data stay as
                            // empty cells inside the dotted grid.
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 1 holds ROOM, matching the second label written in ExcelBaseLayout.
            row = datum + 1;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 2 holds DEFROST_OUT.
            row = datum + 2;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 3 holds HIGH_TEMP_HP.
            row = datum + 3;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 4 holds HIGH_TEMP_LP.
            row = datum + 4;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 5 holds LOW_TEMP_HP.
            row = datum + 5;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 6 holds LOW_TEMP_LP.
            row = datum + 6;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 7 holds HIGH_TEMP_DISCHARGE.
            row = datum + 7;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum + 8, the last column of the block, holds LOW_TEMP_DISCHARGE.
            row = datum + 8;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (logs[i].bSet)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8f, "", false, ref excelFontColor, ref excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, logs[i].avg);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region "Trend, BackupData"

        /// <summary>
        /// Fills the display names for the trend view. Position k in this list is the same item
        /// that GetTrendDataItemAddress(k) and slot k of the logging buffer refer to. A null list
        /// returns -1; otherwise the result is 9.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;
            items.Clear();

            items.Add("캐쉬케이드");
            items.Add("룸 온도");
            items.Add("제상 온도");
            items.Add("고온 HP");
            items.Add("고온 LP");
            items.Add("저온 HP");
            items.Add("저온 LP");
            items.Add("고온 토출");
            items.Add("저온 토출");
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index outside 0 to 8, negative ones included, returns ushort.MaxValue (65535),
            // which matches no log address.
            ushort address = ushort.MaxValue;

            if (index == 0) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.CS;
            else if (index == 1) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM;
            else if (index == 2) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT;
            else if (index == 3) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP;
            else if (index == 4) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP;
            else if (index == 5) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP;
            else if (index == 6) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP;
            else if (index == 7) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE;
            else if (index == 8) address = (ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE;

            return address;
        }

        #endregion

        #region "Packet Process"

        /// <summary>
        /// The poll cycle is two requests, index 0 and index 1 in GetPollingData. CheckRecvData
        /// expects their replies in that order.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte Modbus read frame: slave id, function 3, big-endian start register,
        /// big-endian register count, then two CRC bytes. Only index 0 and index 1 produce a frame.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            byte[] packet = null;
            ushort address = 0, value = 0;
            if (index == 0)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 3;

                address = 200;
                // On a little-endian host, packet[1] of BitConverter.GetBytes is the high byte, so
                // writing it first sends the address big-endian: 200 goes out as 0x00, 0xC8.
                packet = BitConverter.GetBytes(address);
                data[2] = packet[1];
                data[3] = packet[0];

                // Reading 100 registers gives a reply of 3 header bytes + 200 data bytes + 2 CRC
                // bytes = 205, the length CheckRecvData accepts first.
                value = 100;
                packet = BitConverter.GetBytes(value);
                data[4] = packet[1];
                data[5] = packet[0];

                // The CRC covers the six bytes before it and is written in the order packet[1],
                // then packet[0].
                value = CRC.GetCRC16(data, 6);
                packet = BitConverter.GetBytes(value);
                data[6] = packet[1];
                data[7] = packet[0];

                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                data[0] = id;
                data[1] = 3;

                // The second block starts at register 1490. Its 85 registers give a reply of 3 +
                // 170 + 2 = 175 bytes, the length CheckRecvData accepts second.
                address = 1490;
                packet = BitConverter.GetBytes(address);
                data[2] = packet[1];
                data[3] = packet[0];

                value = 85;
                packet = BitConverter.GetBytes(value);
                data[4] = packet[1];
                data[5] = packet[0];

                value = CRC.GetCRC16(data, 6);
                packet = BitConverter.GetBytes(value);
                data[6] = packet[1];
                data[7] = packet[0];

                return data;
            }
            // Any index other than 0 or 1 returns null.
            return null;
        }

        /// <summary>
        /// Splices the two poll replies into one controller buffer and returns true only when the
        /// second reply completes it. A reply of the wrong length for its place in the pair
        /// discards what has been buffered.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // With an empty buffer, only a 205-byte reply starts the set. It is kept from byte
                // 0 with length - 2 = 203 passed as the length, so the three header bytes stay in
                // front and offsets such as 0x5c line up with the register layout used above.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 175)
                {
                    // The 175-byte second reply is passed with 3 and length - 3 = 172, leaving its
                    // own three header bytes out so its data follows the first block.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                {
                    // A reply of any other length after the first resets the buffer, so the next
                    // cycle must begin again with a 205-byte reply.
                    controller.ClearDataBuffer();
                }
            }

            return false;
        }

        #endregion

        #region "Print Log Data"
        /// <summary>
        /// Nine item columns, each 50 wide, give 450.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 450;
        }

        /// <summary>
        /// Draws one page of the daily report for this controller: a name row, a label row, a
        /// "measure" row, and then one 50-wide column per item with a 20-high box per record. The
        /// caller passes PageNo starting at 1.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = this.GetPrintPageWidth();
            int recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE;

            // Compared before the decrement below, so the final page is identified by its 1-based
            // number and gets its own record count.
            if(PageNo == BaseProcessProtocolData.DAILY_REPORT_PAGE_COUNT)
                recordCount = BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;

            // Converts to a 0-based page. A PageNo of 0 is left at 0, so it prints the same
            // records as page 1.
            if (PageNo != 0)
                PageNo--;
            /******************************************************
             * Header 처리
             ******************************************************/
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;


            // Header cells run left to right in the same item order as the data columns drawn
            // below.
            DrawTextWithRect("캐쉬케이드", g, mNormalFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("room_temper"), g, mNormalFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_temper_hp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_temper_lp"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_temper_hp"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_temper_lp"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("high_temper_discharge"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("low_temper_discharge"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            topOffset += 20;

            // One "measure" caption under each of the nine item labels.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);


            topOffset += 20;
            // Remembered so that each item column restarts at the first record row after the
            // previous column has moved topOffset down.
            int logTop = topOffset;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.CS))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.CS, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            // Record index is i plus the page offset. Page 2, for example, becomes
                            // PageNo 1 and reads entries DAILY_REPORT_RECORD_COUNT_PER_PAGE
                            // onward, so each array must reach the last record of the last page.
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // Unset records still get an empty box so the column grid stays
                                // complete.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // An item with no log at all is drawn as a column of empty boxes. A present key
                // whose array is null draws nothing for that column.
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            // Each of the remaining eight columns repeats the same pattern, 50 units further
            // right.
            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.ROOM, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.DEFROST_OUT, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_HP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_LP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_HP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_LP, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.HIGH_TEMP_DISCHARGE, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 350, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

            topOffset = logTop;
            if (logValues.ContainsKey((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE))
            {
                LogValue[] logs = null;
                if (logValues.TryGetValue((ushort)Protocol_C470Dorlario.LogItemStartAddress.LOW_TEMP_DISCHARGE, out logs))
                {
                    if (logs != null)
                    {
                        for (int i = 0; i < recordCount; i++)
                        {
                            if (logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].bSet)
                            {
                                DrawTextWithRect(logs[i + (PageNo * BaseProcessProtocolData.DAILY_REPORT_RECORD_COUNT_PER_PAGE)].avg.ToString(), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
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
                for (int i = 0; i < recordCount; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
        }

        #endregion

        #region "User Interface"

        /// <summary>
        /// Creates the detail view for this controller and runs InitializeUI before handing it
        /// back, so callers get a view that is ready to show.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HPDDC470DorlarioV103(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Creates the summary tile with the room-temperature caption and "-0℃" as its first
            // text. That text stays until UpdateUIForControllerItem replaces it.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                                "룸 온도", "-0℃", "", "", "", "", "", "", 1, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // Resets the tile through InitDataForNoReply when the controller does not answer.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the tile from the buffered packet. The run and warning flags come from the
        /// Controller's properties, not from the packet.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // 룸 온도
            short chw_out = BitConverter.ToInt16(new byte[] { packet[68], packet[67] }, 0);
            // Bytes 67 and 68 are register 232 (ROOM), since 3 + 2*32 = 67. Swapping them before
            // BitConverter.ToInt16 reads the value big-endian and signed: 0x00, 0xFA gives 250 and
            // shows "25.0℃", while 0xFF, 0x9C gives -100 and shows "-10.0℃".
            item.Value1Current = String.Format("{0:F1}℃", (chw_out * 0.1));

            // 전원 상태
            item.IsRunning = controller.IsRunning;

            // warning check
            item.IsWarning = controller.IsWarning;

            // receive check
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Passes floor-plan updates to the shared BaseFPPProcess instance unchanged.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        #endregion

        #region "Control Message"

        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 244 (MCU_OPERATION) together with 1 and bRun to ChangeBit, with
            // "Run" and "Stop" as the two labels.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), (ushort)Protocol_C470Dorlario.DataWriteStartAddress.MCU_OPERATION, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime today = System.DateTime.Now;

            // Writes six values from register 200 onward: hour, minute, second, day, month, then
            // the year minus 2000. At 14:05:09 the first three are 14, 5 and 9, and a year in the
            // 2000s goes out as its last two digits.
            byte[] packet = GetFC16Packet(controller.ID, (ushort)Protocol_C470Dorlario.DataWriteStartAddress.CLOCK, new int[] { today.Hour, today.Minute,
                                today.Second, today.Day, today.Month, today.Year - 2000});
            // When GetFC16Packet returns null, nothing is queued and the clock is left as it was.
            if (packet == null) return;
            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
        #endregion
    }
}
