/*
 * Implements the process protocol for one controller model. It builds two Modbus "read holding
 * registers" requests, for registers 200–299 and 300–377, and joins their replies in the
 * Controller's buffer. From that data it derives the run and warning flags, a keyed warning list,
 * the list-view values and the change-log text. The eight trend addresses 228, 229, 213, 214, 226,
 * 227, 220 and 221 appear in the same order in trend sampling, daily summaries, the Excel
 * template, Excel output, printing and the trend item list, so adding or moving an item means
 * editing all of them together. TrendDataLogging accumulates min/max/sum per slot on the
 * Controller; SummaryTrendData reads those slots and then clears them. ExcelPrintData draws one
 * 10-column block per controller and moves the caller's column on by 10.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Common;
using Common.ExcelDraw;
using Util;
using OfficeOpenXml;
using OfficeOpenXml.Style;

using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Declares no instance fields of its own: every per-controller value it reads or updates lives
    /// on the Controller passed to each method, so the one shared instance can serve many
    /// controllers.
    /// </summary>
    public class PT_WDDDC470CyviTixV101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Bit masks of the low byte of a register (bit_0 = 0x01 .. bit_7 = 0x80), and of a whole
        /// 16-bit register.
        /// </summary>
        private static class Bit8
        {
            public const byte bit_0 = 0x01, bit_1 = 0x02, bit_2 = 0x04, bit_3 = 0x08, bit_4 = 0x10, bit_5 = 0x20, bit_6 = 0x40, bit_7 = 0x80;
        }
        private static class Bit16
        {
            public const ushort bit_0 = 0x0001;
        }

        private static volatile PT_WDDDC470CyviTixV101 _instance = null;//volatile -> 컴파일러 최적화 대상에서 제외 
        /// <summary>
        /// Private lock object for creating _instance; because it is private, no outside code can
        /// take the same lock and block or deadlock the creation path.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the shared instance, creating it on the first call with double-checked locking:
        /// the outer null test lets every call after creation skip the lock, and the inner test
        /// runs while the lock is held.
        /// </summary>
        public static PT_WDDDC470CyviTixV101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock because a second thread that waited at the lock
                    // would otherwise build another instance after the first thread had already
                    // stored one.
                    if (_instance == null)
                        _instance = new PT_WDDDC470CyviTixV101();
                }
            }

            return _instance;
        }

        #region PROCESS PROTOCOL INTERFACE
        /// <summary>
        /// (Log)외부에서 요청된 Input 값의 변경 문자열을 돌려준다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Stays empty when the address has no case below, or when an enumerated setting holds
            // a value with no branch (for example 3 for address 318). The caller then receives an
            // empty string, not an exception.
            string strResult = string.Empty;

            // Addresses are grouped by how their value is shown: a plain number with unit, a
            // number where a sentinel means "unused", or a small enumeration turned into text. The
            // Res2Str text for "changed" sits between the item name and the value.
            switch (address)
            {
                case 258:       //  258		온도센서1 온도치(Sensor Setting)
                case 259:       //  259		습도센서1 온도치(Sensor Setting)
                case 260:
                case 305:       //  305		온도센서1 수정값(System Control)
                case 306:       //  306		습도센서1 수정값(System Control)
                case 322:       //  322		압력센서 수정값(System Control)
                case 323:       //  323		온도센서2 수정값(System Control)
                case 324:       //  324		습도센서2 수정값(System Control)
                case 325:       //  325		외기온도센서 수정값(System Control) 
                case 326:
                case 327:
                case 328:
                case 329:       //  329		외부LP센서 수정값
                case 334:       //  334		배출온도 수정값 1
                case 335:       //  335		배출온도 수정값 2
                case 336:       //  336		흡입온도 수정값 1
                case 337:       //  337		흡입온도 수정값 2
                case 342:       //  342		배출압력 수정값 1
                case 343:       //  343		배출압력 수정값 2
                case 355:       //  355		차압제어 목표치
                case 358:       //  358		운전지시치1
                case 359:       //  359		운전지시치2
                case 360:       //	360		속도지시치 1
                case 361:       //	361		속도지시치 2
                    // Example: itemName "Set", value 23.5 and unit "℃" give "Set <changed text> :
                    // 23.5℃". The double uses the current culture's default formatting, so some
                    // cultures write the decimal separator as a comma.
                    strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 248:       //  248		응축기 설정온도
                case 249:       //  249		응축기 해제온도
                case 250:       //  250		냉매량부족 설정온도
                case 251:       //  251		냉매량부족 해제온도
                case 253:       //  253		LP 입력 선택
                case 261:       //  261		알람지연시간
                case 262:       //  262		알람홀드지연시간
                case 287:       //  287		외기저온 개방온도
                case 288:       //  288		외기냉방 개방온도
                case 289:       //  289		저온시 저습 운전금지 온도
                case 290:       //  290		실내고온 설정
                case 291:       //  291		실내고온 해제
                case 292:       //  292		실내저온 설정
                case 293:       //  293		실내저온 해제
                case 294:       //  294		실내고습도 설정
                case 295:       //  295		실내고습도 해제
                case 296:       //  296		실내저습도 설정
                case 297:       //  297		실내저습도 해제
                case 298:       //  298		실외고온 설정
                case 299:       //  299		실외고온 해제
                case 300:       //  300		실외저온 설정
                case 301:       //  301		실외저온 해제
                case 302:       //  302		실외고습도 설정
                case 303:       //  303		실외고습도 해제
                case 304:       //  304		실외저습도 설정
				case 351:       //	351		배출과열 설정온도
				case 353:       //	353		배출과열 복귀온도
				case 354:       //  354      배출압력고 설정
                case 356:       //  356      배출압력고 복귀
                case 357:       //  357      흡입압력저 설정
                    // For these settings a value of exactly 0.0 is shown as the Res2Str "unused"
                    // text with no unit; any other value, such as 5, becomes "5" followed by the
                    // unit. The comparison is exact equality on a double.
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 254:       //	254        온도센서1 상한치
                case 255:       //	255        온도센서1 하한치
                    // For these two addresses the value -201.0, not zero, is the one shown as
                    // "unused". A real reading of 0 therefore still prints as a number with its
                    // unit.
                    if (value == -201.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:       //	256        습도센서1 상한치                    
                case 257:       //	257        습도센서1 하한치
                    // For these two addresses -1.0 is the value shown as "unused". Zero and all
                    // other values print as numbers with the unit.
                    if (value == -1.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        strResult = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 318:       //	318        알람표시 설정
                case 319:       //	319        알람홀드 설정
                case 320:       //	320		압축기용 센서알람
                case 321:       //	321		송풍기용 센서알람
                    // Enumeration: 0 gives "unused", 1 the "temper" text and 2 the "humi" text.
                    // Any other value leaves strResult empty.
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    break;

                case 344:       //344   	MANUAL/AUTO 설정

                    // 0 maps to the "manual" text and 1 to "auto". No unit is appended for either.
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    break;

                case 345:       //345		회수온도센서 선택
                case 346:       //346		공급온도센서 선택
                    // The sensor number is a literal digit placed straight after the "sensor" text
                    // with no space: value 0 gives "<sensor>1" and value 1 gives "<sensor>2".
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("sensor"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("sensor"));
                    break;

                case 347:       //347		온습도 담당지정
                    // Value 0 gives the "indivisual" text followed by the digit 1; value 1 gives
                    // the "temper_humi" text followed by the digit 2.
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : {2}1", itemName, Res2Str("changed"), Res2Str("indivisual"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}2", itemName, Res2Str("changed"), Res2Str("temper_humi"));
                    break;

                case 350:       //  350		배풍기 형태 (ON/OFF, 비례)
                    // "ON/OFF" is a fixed literal, not a Res2Str key, so it reads the same in
                    // every language; value 1 uses the "proportion" text.
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : ON/OFF", itemName, Res2Str("changed"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("proportion"));
                    break;

                case 352:       //  352		외기저온 폐쇄옵션
                    // Three-way choice: 0 "unused", 1 "time", 2 "temper". Other values produce an
                    // empty string.
                    if (value == 0.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    else if (value == 2.0)
                        strResult = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    break;
            }

            // Returns an empty string, never null, for anything unmatched, so callers can test the
            // result with a plain length check.
            return strResult;
        }

        /// <summary>
        /// (CheckWarningData)warning 내용을 구성하여 돌려준다. 반환값: warning 항목수
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1, which callers can tell apart from 0, meaning no active
            // warnings. The data array itself is not checked and must reach past register 246's
            // position.
            if (items == null)
                return -1;

            // Clearing first matters because Dictionary.Add throws on a key that already exists.
            // Reusing the same dictionary across polls without this would fail on the second call
            // that sees the same warning.
            items.Clear();

            // Reads the byte just after the position mGetConverterAddressPos reports for register
            // 245. Modbus sends each register high byte first, so this is the low byte if that
            // position is the register's first byte. Bits 0–7 of this byte become keys 0–7.
            int index = CalAddress.mGetConverterAddressPos(245) + 1;

            if ((data[index] & Bit8.bit_0) > 0)
                items.Add(0, Res2Str("air_blower"));
            
            if ((data[index] & Bit8.bit_1) > 0)
                items.Add(1, Res2Str("comp"));

            if ((data[index] & Bit8.bit_2) > 0)
                items.Add(2, Res2Str("lp"));

            if ((data[index] & Bit8.bit_3) > 0)
                items.Add(3, Res2Str("hp"));

            if ((data[index] & Bit8.bit_4) > 0)
                items.Add(4, Res2Str("comp_overheat"));

            if ((data[index] & Bit8.bit_5) > 0)
                items.Add(5, Res2Str("temper_damper"));

            if ((data[index] & Bit8.bit_6) > 0)
                items.Add(6, Res2Str("humi_damper"));

            if ((data[index] & Bit8.bit_7) > 0)
                items.Add(7, Res2Str("humidify"));
            
            // Steps back one byte to the other byte of register 245. Its bits 0–7 become keys
            // 8–15, so the key is 8 plus the bit number.
            index--;

            if ((data[index] & Bit8.bit_0) > 0)
                items.Add(8, Res2Str("dehumi"));

			if ((data[index] & Bit8.bit_1) > 0)
				items.Add(9, Res2Str("lp_unstable"));

			if ((data[index] & Bit8.bit_2) > 0)
                items.Add(10, Res2Str("low_temper"));

			if ((data[index] & Bit8.bit_3) > 0)
				items.Add(11, Res2Str("high_temper"));

			if ((data[index] & Bit8.bit_4) > 0)
				items.Add(12, Res2Str("low_humi"));

			if ((data[index] & Bit8.bit_5) > 0)
				items.Add(13, Res2Str("high_humi"));

			if ((data[index] & Bit8.bit_6) > 0)
				items.Add(14, Res2Str("sensor1_temper"));

			if ((data[index] & Bit8.bit_7) > 0)
				items.Add(15, Res2Str("sensor1_humi"));

			// Moves to the byte after register 246's reported position. Only bits 0–5 are tested,
			// giving keys 16–21; bits 6–7 of this byte and the other byte of 246 never add an
			// entry.
			index = CalAddress.mGetConverterAddressPos(246) + 1;


			if ((data[index] & Bit8.bit_0) > 0)
                items.Add(16, Res2Str("sensor2_temper"));

			if ((data[index] & Bit8.bit_1) > 0)
				items.Add(17, Res2Str("sensor2_humi"));

			if ((data[index] & Bit8.bit_2) > 0)
				items.Add(18, Res2Str("discharge1_sensor"));

			if ((data[index] & Bit8.bit_3) > 0)
				items.Add(19, Res2Str("discharge2_sensor"));

			if ((data[index] & Bit8.bit_4) > 0)
				items.Add(20, Res2Str("discharge1_overheat"));

			if ((data[index] & Bit8.bit_5) > 0)
                items.Add(21, Res2Str("discharge2_overheat"));

            // Returns the number of set bits found. Example: a first byte of 0x05 with the other
            // two bytes zero adds keys 0 ("air_blower") and 2 ("lp") and returns 2.
            return items.Count();
        }

        /// <summary>
        /// (Status)Controller의 현재 가동 상태를 확인하여 가동중(true), 비가동(false)을 돌려준다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0 of the fixed byte 92. If data has the layout traced in
            // CheckRecvData, that is the second byte of register 244, whose bit 0 RunControl
            // writes.
            if ((data[92] & Bit8.bit_0) > 0)
				return true;

            return false;
        }

        /// <summary>
        /// (Status)Controller의 에러 유무를 확인하여 돌려준다.
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
                // Any nonzero byte among 93–96 counts as a warning, whichever bit it is. Under the
                // CheckRecvData layout these are the two bytes of register 245 and the two of
                // register 246, the registers CheckWarningData decodes bit by bit.
                if (data[93] > 0 ||
					 data[94] > 0 ||
					 data[95] > 0 ||
					 data[96] > 0 ) 
                {
                    return true;
                }                

            return false;
        }

        /// <summary>
        /// (TrendLog)수신된 recent data를 해석하여 Controller의 TrrendLog 정보를 설정한다.
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Controller controller)
        {
            // Adds one sample to each of eight accumulator slots in
            // controller.loggingDataForStatus. Slot order 0–7 must match the order
            // SummaryTrendData reads, because it turns each slot into a fixed address. Slots are
            // updated in place and reset only by ClearLoggingBuffer.
            Double dTmp;
            //제어온도
            int index = 0;
            // Slot 0 samples recent_data[28] as a tenth of a unit, so a raw 235 becomes 23.5.
            // Throughout, recent_data[n] is reported under trend address 200+n, and this slot
            // appears as 228.
            dTmp = controller.recent_data[28] * 0.1;
            // The first sample after a clear seeds max, min and sum directly, so leftover or zero
            // values from an earlier window cannot pull min down or max up. Example: samples 23.5
            // then 24.0 leave max 24.0, min 23.5, sum 47.5 and count 2.
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            // count is raised last and for every sample, and SummaryTrendData divides sum by it to
            // get the average.
            controller.loggingDataForStatus[index].count++;

            //제어습도
            index = 1;
            // Slot 1: recent_data[29], summarized under address 229.
            dTmp = controller.recent_data[29] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;

            //온도1
            index = 2;
            // Slot 2: recent_data[13], summarized under address 213.
            dTmp = controller.recent_data[13] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;

            //습도1
            index = 3;
            // Slot 3: recent_data[14], summarized under address 214.
            dTmp = controller.recent_data[14] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;


            //온도2
            index = 4;
            // Slot 4: recent_data[26], summarized under address 226.
            dTmp = controller.recent_data[26] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;


            //습도2
            index = 5;
            // Slot 5: recent_data[27], summarized under address 227.
            dTmp = controller.recent_data[27] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;

            //배출온도1
            index = 6;
            // Slot 6: recent_data[20], summarized under address 220.
            dTmp = controller.recent_data[20] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;

            //배출온도2
            index = 7;
            // Slot 7: recent_data[21], summarized under address 221, the last of the eight slots.
            dTmp = controller.recent_data[21] * 0.1;
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = dTmp;
                controller.loggingDataForStatus[index].min = dTmp;
                controller.loggingDataForStatus[index].sum = dTmp;
            }
            else
            {
                if (dTmp > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = dTmp;

                if (dTmp < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = dTmp;

                controller.loggingDataForStatus[index].sum += dTmp;
            }
            controller.loggingDataForStatus[index].count++;
        }

        /// <summary>
        /// (TrendLog)DailyReport 출력을 위한 TrendLog 정보를 구성하여 돌려준다.(모니터링 목록)
        /// </summary>
        /// <param name="controller"></param>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns the eight accumulator slots into trend items and then starts a new logging
            // window. A slot with count 0 is skipped entirely, so an empty window returns a
            // TrendLogItems with no entries for those addresses rather than zeros.
            double max = 0;
            double min = 0;
            double avg = 0;

            TrendLogItems trendItems = new TrendLogItems(controller);

            //제어온도
            int index = 0;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                // Math.Round defaults to banker's rounding, so an exact midpoint goes to the even
                // digit. Example: sum 47.5 over count 2 gives an average of 23.75, which rounds to
                // 23.8, while an average of 23.25 rounds to 23.2.
                max = controller.loggingDataForStatus[index].max;                
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // Only the two control items pass a fifth value, recent_data[58] or [59] times
                // 0.1, together with true. The six single-value items pass 0 and false, matching
                // the setting/measure pairs in ExcelExportTemplate.
                trendItems.AddTrendItem(228, max, avg, min, controller.recent_data[58] * 0.1, true);
            }

            //제어습도
            index = 1;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;                
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(229, max, avg, min, controller.recent_data[59] * 0.1, true);
            }

            //온도1
            index = 2;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                // No second value for this item: 0 and false are passed, as for slots 3–7.
                trendItems.AddTrendItem(213, max, avg, min, 0, false);
            }

            //습도1
            index = 3;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(214, max, avg, min, 0, false);
            }


            //온도2
            index = 4;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(226, max, avg, min, 0, false);
            }


            //습도2
            index = 5;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(227, max, avg, min, 0, false);
            }

            //배출온도1
            index = 6;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(220, max, avg, min, 0, false);
            }

            //배출온도2
            index = 7;
            if (controller.loggingDataForStatus[index].count > 0)
            {
                max = controller.loggingDataForStatus[index].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[index].min;
                min = Math.Round(min, 1);
                avg = controller.loggingDataForStatus[index].sum / controller.loggingDataForStatus[index].count;
                avg = Math.Round(avg, 1);
                trendItems.AddTrendItem(221, max, avg, min, 0, false);
            }

            // The buffer is cleared only after all eight slots have been read. Moving this line
            // earlier would make every count 0 and produce an empty summary.
            controller.ClearLoggingBuffer();
            // Marks the start of the next window, so the following TrendDataLogging samples belong
            // to the new period.
            controller.first_data_logging_time = DateTime.Now;

            return trendItems;
        }

        /// <summary>
        /// (Excel)excel 출력시 base layout을 구성한다.
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Any exception from the layout or the data pass returns false. In that case datum is
            // not advanced, so the caller's column position still points at this block.
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);

                // Moves the caller's column on by the block width: columns datum to datum+9 hold
                // this controller's ten item columns, so the next controller starts right after.
                datum += 10;
            }
            catch
            {
                return false;
            }

            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            // Describes the same eight items as the Excel block and the trend list, in the same
            // order and with the same addresses.
            string strName = controller.Name;
            // The array length must equal the number of entries filled below; an unfilled slot
            // would stay null inside the group.
            ExcelTrenditems[] exInfo = new ExcelTrenditems[8];

            // The two control items have two sub-columns on one address: "setting" (flag true) and
            // "measure" (flag false), matching the guide and average columns in the Excel output.
            exInfo[0] = new ExcelTrenditems(Res2Str("control_temper"), new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"),    (ushort)228, true), new ExcelTrenditem(Res2Str("measure"), (ushort)228, false) });
            exInfo[1] = new ExcelTrenditems(Res2Str("control_humi"),   new ExcelTrenditem[] { new ExcelTrenditem(Res2Str("setting"),    (ushort)229, true),   new ExcelTrenditem(Res2Str("measure"), (ushort)229, false) });

            // The other six items are single columns keyed only by address: 213, 214, 226, 227,
            // 220 and 221.
            exInfo[2] = new ExcelTrenditems(Res2Str("temper1"), (ushort)213);
            exInfo[3] = new ExcelTrenditems(Res2Str("humi1"), (ushort)214);

            exInfo[4] = new ExcelTrenditems(Res2Str("temper2"), (ushort)226);
            exInfo[5] = new ExcelTrenditems(Res2Str("humi2"), (ushort)227);
            exInfo[6] = new ExcelTrenditems(Res2Str("discharge1"), (ushort)220);
            exInfo[7] = new ExcelTrenditems(Res2Str("discharge2"), (ushort)221);

            ExcelTrendGroup exTemplate = new ExcelTrendGroup(strName, exInfo);

            return exTemplate;
        }
        #endregion

        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null worksheet skips the layout quietly, and the public ExcelPrintData still moves
            // datum on by 10.
            if (ws == null)
                return;

            int idx;
            string rangeAddress = string.Empty;
            int column, row;

            // EPPlus's GetAddress takes the row first, then the column. The block is turned
            // sideways: each item is a column starting at datum and each record is a row. Here row
            // 4 is merged across columns datum to datum+9 for the controller name.
            idx = datum + 9;
            rangeAddress = ExcelCellBase.GetAddress(4, datum, 4, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: true,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: controllerName);

            // Control temperature header: row 5, columns datum and datum+1, one column each for
            // setting and measure.
            idx = datum;
            ++idx;

            rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor3,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("control_temper"));


            // From here the local "column" holds the row (5) and "row" holds a column, because
            // GetAddress takes the row first. This range is row 5 over columns datum+2 and
            // datum+3, for control humidity.
            column = 5;
            row = 1 + idx;
            idx = row;
            rangeAddress = ExcelCellBase.GetAddress(column, row, column, ++idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor4,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("control_humi"));

            column = 5;
            row = 1 + idx;
            idx = row;
            // Single-value items merge rows 5–6 in one column, since they have no setting/measure
            // sub-header. The first, temper1, takes column datum+4.
            rangeAddress = ExcelCellBase.GetAddress(column, row, column + 1, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor3,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("temper1"));

            column = 5;
            row = 1 + idx;
            idx = row;
            // humi1 takes column datum+5, again merged over rows 5–6.
            rangeAddress = ExcelCellBase.GetAddress(column, row, column + 1, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor4,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("humi1"));


            // temper2 takes column datum+6.
            column = 5;
            row = 1 + idx;
            idx = row;
            rangeAddress = ExcelCellBase.GetAddress(column, row, column + 1, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor3,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("temper2"));

            // humi2 takes column datum+7.
            column = 5;
            row = 1 + idx;
            idx = row;
            rangeAddress = ExcelCellBase.GetAddress(column, row, column + 1, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor4,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("humi2"));

            // discharge1 takes column datum+8.
            column = 5;
            row = 1 + idx;
            idx = row;
            rangeAddress = ExcelCellBase.GetAddress(column, row, column + 1, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor3,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("discharge1"));

            // discharge2 takes column datum+9, the last column of the 10-wide block and the one
            // that datum += 10 steps past.
            column = 5;
            row = 1 + idx;
            idx = row;
            rangeAddress = ExcelCellBase.GetAddress(column, row, column + 1, idx);
            ws.Cells[rangeAddress].Merge = true;
            SetExcelText(ws, rangeAddress, 10f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor4,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("discharge2"));

            /////////////////////////////

            idx = datum;

            // Row 6 sub-headers under the two control items: "setting" at column datum, "measure"
            // at datum+1, "setting" at datum+2, "measure" at datum+3. These line up with the guide
            // and avg columns written by the private ExcelPrintData.
            column = 6;
            rangeAddress = ExcelCellBase.GetAddress(column, idx++);
            SetExcelText(ws, rangeAddress, 9f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor6,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("setting"));
            ws.Column(idx).Width = 6.63;
            rangeAddress = ExcelCellBase.GetAddress(column, idx++);
            SetExcelText(ws, rangeAddress, 9f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor5,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("measure"));
            ws.Column(idx).Width = 6.63;

            rangeAddress = ExcelCellBase.GetAddress(column, idx++);
            SetExcelText(ws, rangeAddress, 9f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor6,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("setting"));
            ws.Column(idx).Width = 6.63;
            rangeAddress = ExcelCellBase.GetAddress(column, idx);
            SetExcelText(ws, rangeAddress, 9f, "",
                bBold: false,
                fontColor: ref excelFontColor,
                cellColor: ref excelCellColor5,
                horz: ExcelHorizontalAlignment.CenterContinuous,
                vert: ExcelVerticalAlignment.Center,
                value: Res2Str("measure"));
            ws.Column(idx).Width = 6.63;
            //////////////////////////////////
            idx = datum + 9;

            // Thin outer frame from row 4 to row 6+DAILY_REPORT_TOTAL_RECORD_COUNT across columns
            // datum to datum+9. That covers the three header rows plus one row per record,
            // starting at row 7.
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, idx),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx),
                ExcelBorderStyle.Thin);

            idx = datum + 9;


            // Thin top and bottom borders on the item-header row 5 across the whole block.
            rangeAddress = ExcelCellBase.GetAddress(5, datum, 5, idx);
            ws.Cells[rangeAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            idx = datum;
            idx += 9;
            // Thin bottom border under the sub-header row 6 separates headers from the first
            // record row.
            rangeAddress = ExcelCellBase.GetAddress(6, datum, 6, idx);
            ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            idx = datum;
            // Dotted right edge on columns datum and datum+2 from row 6 to the last record row,
            // splitting setting from measure inside each control pair.
            rangeAddress = ExcelCellBase.GetAddress(6, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            {
                idx = datum + 2;
                rangeAddress = ExcelCellBase.GetAddress(6, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            }

            // Thin vertical lines from row 5 down: the left of datum+2, both sides of datum+4,
            // datum+6 and datum+8, and the left of datum+10. datum+10 is the first column of the
            // next block.
            idx = datum + 2;
            rangeAddress = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
            ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            {
                idx += 2;
                rangeAddress = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }
            {
                idx += 2;
                rangeAddress = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }
            {
                idx += 2;
                rangeAddress = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[rangeAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            }
            {
                idx += 2;
                rangeAddress = ExcelCellBase.GetAddress(5, idx, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, idx);
                ws.Cells[rangeAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            }

            idx = datum + 9;

            column = 7;
            // Dotted bottom border under each record row except the last, from row 7 to row
            // 5+DAILY_REPORT_TOTAL_RECORD_COUNT; the last row's bottom edge comes from the outer
            // frame.
            for (int i = 0; i < (DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                rangeAddress = ExcelCellBase.GetAddress(column + i, datum, column + i, idx);
                ws.Cells[rangeAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // A null worksheet or log dictionary writes nothing, and no exception is raised.
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            int col;
            string rangeAddress = string.Empty;

            //control_Temper
            row = datum;
            // "row" and "col" are swapped against GetAddress's row-first order: "row" here is
            // column datum+1, where control temperature's measured averages go.
            ++row;
            LogValue[] mTE;

            // A missing key, or a null array for it, leaves that item's column blank, not zero.
            if (logValues.ContainsKey((ushort)228))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)228, out mTE))
                {
                    if (mTE != null)
                    {
                        // Expects mTE to hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries; a
                        // shorter array throws, and the public wrapper then returns false.
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records flagged bSet are written; unflagged records leave their
                            // cells empty so gaps stay visible.
                            if (mTE[i].bSet)
                            {
                                // Record i goes to sheet row i+7, the first row below the
                                // sub-headers; record 0 lands on row 7.
                                col = i + 7;
                                // The guide value goes into the "setting" column datum.
                                rangeAddress = ExcelCellBase.GetAddress(col, datum);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].guide);

                                col = i + 7;
                                // The average goes into the "measure" column datum+1.
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Control humidity uses column datum+2 for guide and datum+3 for avg, the pair under
            // its merged header.
            row = datum + 2;
            if (logValues.ContainsKey((ushort)229))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)229, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].guide);

                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row + 1);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Single-value items write only avg, one column each, starting at datum+4 for address
            // 213. Each following "row++" moves one column right, so 214, 226, 227, 220 and 221
            // land on datum+5 to datum+9, under the headers from ExcelBaseLayout.
            row += 2;
            if (logValues.ContainsKey((ushort)213))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)213, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum+5, address 214.
            row++;
            if (logValues.ContainsKey((ushort)214))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)214, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum+6, address 226.
            row++;
            if (logValues.ContainsKey((ushort)226))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)226, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum+7, address 227.
            row++;
            if (logValues.ContainsKey((ushort)227))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)227, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum+8, address 220.
            row++;
            if (logValues.ContainsKey((ushort)220))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)220, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }

            // Column datum+9, address 221, the last column of the block.
            row++;
            if (logValues.ContainsKey((ushort)221))
            {
                mTE = null;
                if (logValues.TryGetValue((ushort)221, out mTE))
                {
                    if (mTE != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (mTE[i].bSet)
                            {
                                col = i + 7;
                                rangeAddress = ExcelCellBase.GetAddress(col, row);
                                SetExcelText(ws, rangeAddress, 8f, "",
                                    bBold: false,
                                    fontColor: ref excelFontColor,
                                    cellColor: ref excelCellColor2,
                                    horz: ExcelHorizontalAlignment.CenterContinuous,
                                    vert: ExcelVerticalAlignment.Center,
                                    value: mTE[i].avg);
                            }
                        }
                    }
                }
            }
        }

        #region Trend
        /// <summary>
        /// (Trend)Trend 데이터 편집시 가용한 항목 목록
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items"></param>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1; otherwise the list is cleared and refilled, so earlier
            // contents are dropped.
            if (items == null)
                return -1;

            items.Clear();

            // The list position is the index GetTrendDataItemAddress expects: position 0 maps to
            // 228, and so on up to 7 for 221. Both must change together.
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("control_humi"));
            items.Add(Res2Str("temper1"));
            items.Add(Res2Str("humi1"));
            items.Add(Res2Str("temper2"));
            items.Add(Res2Str("humi2"));
            items.Add(Res2Str("discharge1"));
            items.Add(Res2Str("discharge2"));

            // Always returns 8 for a non-null list.
            return items.Count();
        }

        /// <summary>
        /// (Trend)Trend 항목의 Address
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff is the "no such item" result for any index outside 0–7, including negative
            // ones.
            ushort val = 0xffff;

            // Same order as GetTrendDataItems and the trend slots in TrendDataLogging: 0→228,
            // 1→229, 2→213, 3→214, 4→226, 5→227, 6→220, 7→221.
            if (index == 0)     val = 228;
            else if (index == 1) val = 229;
            else if (index == 2) val = 213;
            else if (index == 3) val = 214;
            else if (index == 4) val = 226;
            else if (index == 5) val = 227;
            else if (index == 6) val = 220;
            else if (index == 7) val = 221;
            else val = 0xffff;
            return (ushort)val;
        }
        #endregion

        #region Polling
        /// <summary>
        /// (Polling)수신 대상 폴링 데이터 개수 (PK, RK가 무리없이 운영되도록 적절한 수가 요청되어야 한다!!!!)
        /// </summary>
        public int GetPollingDataCount()
        {
            // Two requests per cycle, so GetPollingData is called with index 0 and 1.
            return 2;
        }

        /// <summary>
        /// (Polling)index에 해당하는 Polling 명령 전문 구성 및 돌려준다.[S/W COMPATIBILITY : 프로토콜 통신 문제로 인한 추가기능 Revision ]
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            // Returns null for any index other than 0 or 1.
            byte[] data = null;
            byte[] crc;
            UInt16 usTmp;

            if (index == 0)
            {
                // An 8-byte Modbus RTU read request: slave id, function 0x03, start address in 2
                // bytes, register count in 2 bytes, then 2 CRC bytes.
                data = new byte[8];
                data[0] = id;
                data[1] = 0x03;//MODBUS FUNC. NO?,

                //Starting address
                usTmp = 200;
                // On a little-endian machine BitConverter puts the low byte at [0], so writing [1]
                // then [0] gives high byte first. Start 200 = 0x00C8 becomes data[2]=0x00 and
                // data[3]=0xC8.
                crc = BitConverter.GetBytes(usTmp);
                data[2] = crc[1];
                data[3] = crc[0];


                // Reads 100 registers (0x0064), covering addresses 200–299; the 205-byte reply
                // expected in CheckRecvData follows from this count.
                usTmp = 100;
                crc = BitConverter.GetBytes(usTmp);
                data[4] = crc[1];
                data[5] = crc[0];

                // CRC over the first 6 bytes. The result is split in the same [1]-then-[0] order
                // as the other fields.
                usTmp = CRC.GetCRC16(data, 6);
                crc = BitConverter.GetBytes(usTmp);
                data[6] = crc[1];
                data[7] = crc[0];
            }
            else if (index == 1)
            {
                // Second request: same frame shape, for the block from register 300.
                data = new byte[8];
                data[0] = id;
                data[1] = 0x03;//MODBUS FUNC. NO?,

                //Starting address
                usTmp = 300;
                // Start 300 = 0x012C, so data[2]=0x01 and data[3]=0x2C.
                crc = BitConverter.GetBytes(usTmp);
                data[2] = crc[1];
                data[3] = crc[0];

                // 78 registers (0x004E), covering 300–377; the 161-byte reply checked in
                // CheckRecvData follows from this count.
                usTmp = 78;
                crc = BitConverter.GetBytes(usTmp);
                data[4] = crc[1];
                data[5] = crc[0];

                usTmp = CRC.GetCRC16(data, 6);
                crc = BitConverter.GetBytes(usTmp);
                data[6] = crc[1];
                data[7] = crc[0];
            }
            else
                data = null;

            return data;
        }
        #endregion

        #region DataReceive
        /// <summary>
        /// (Polling)수신받은 Polling 응답 전문을 Check하여 다음 처리를 위한 준비를 한다.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means this should be the reply to request 0. A 100-register reply is
            // 3 header bytes (id, function, byte count), 200 data bytes and a 2-byte CRC, which
            // makes 205.
            if (controller.DataBufferingCount == 0)
            {
                // Passes offset 0 and length-2 (203 bytes), which drops the CRC but keeps the
                // header. If the buffer begins with these bytes, register r in 200–299 sits at
                // bytes 3+2(r−200) and 4+2(r−200); register 244, for example, is at 91–92.
                if (length == 205)
                    controller.BufferingData(packet, 0, (length - 2));
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The reply to request 1 is 3 + 156 + 2 = 161 bytes. Any other length clears the
                // buffer, so a half-built pair is never completed with the wrong frame.
                if (length == 161)
                {
                    // Offset 3 skips the second reply's header so its register bytes follow the
                    // first block. true is returned only here, when both replies have been
                    // accepted.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // false covers both "first block stored, waiting for the second" and "wrong length,
            // buffer cleared".
            return false;
        }
        #endregion

        #region Print
        public int GetPrintPageWidth()
        {
            // Equals the sum of the column widths PrintLogData uses: two control items of 100 each
            // plus six single items of 50 each gives 500.
            return 500;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Layout, top to bottom: 30-pixel name row, 20-pixel item-header row, 20-pixel
            // setting/measure row, then the data from PrintLogDataItem.
            int topOffset = 70;

            // The controller name spans the full page width returned by GetPrintPageWidth.
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, GetPrintPageWidth(), 30, mSFAlignmentCenter);

            topOffset += 30;
            // The two control items are 100 wide, at x offsets 0 and 100; the six single items are
            // 50 wide, at 200 to 450.
            DrawTextWithRect(Res2Str("control_temper"),  g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("control_humi"),    g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("temper1"),         g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi1"),           g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("temper2"),         g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi2"),           g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge1"),      g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("discharge2"),      g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;

            // Sub-headers are 50 wide: setting/measure pairs under each control item, and a lone
            // "measure" under each single item.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);


            topOffset += 20;
            int temper_top_saver = topOffset;
            bool temper_or_humi = true;
            // Each item is drawn at the current leftOffset. The temper_or_humi flag passed
            // alongside it is true for the two control items, which is what the following advance
            // keys on.
            PrintLogDataItem(g, (ushort)228, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            // Advances 100 after a flagged item and 50 otherwise, so items land at +0, +100, +200,
            // +250 and so on up to +450, in line with the headers above. Changing a flag without
            // changing its header width would shift every later column.
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = true;
            PrintLogDataItem(g, (ushort)229, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = false;
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = false;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = false;
            PrintLogDataItem(g, (ushort)226, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = false;
            PrintLogDataItem(g, (ushort)227, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = false;
            PrintLogDataItem(g, (ushort)220, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            leftOffset += temper_or_humi ? 100 : 50;
            temper_or_humi = false;
            PrintLogDataItem(g, (ushort)221, logValues, leftOffset, topOffset, temper_or_humi, PageNo);
            
        }
        #endregion

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The UI is initialized here, before the view is returned, so the caller receives a
            // view ready for display.
            BaseDetailView detailView = new DV_WDDDC470CyvitixV101(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }

        #region Convert

        /// <summary>
        /// (Basic)client ui에 수신된 데이터를 반영하기 위한 UI Control(XControls.ControllerItem) 반환하기
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The four label/value slots are control temperature, control humidity, discharge1 and
            // discharge2, in that order. UpdateUIForControllerItem fills Value1–Value4 in the same
            // order; the "-0" strings are what shows before the first reply.
            return new ControllerItem(
                    controller.ConverterID,
                    controller.ID,
                    controller.Name,
                    Res2Str("control_temper"), "-0℃",
                    Res2Str("control_humi"), "-0%",
                    Res2Str("discharge1"), "-0℃",
                    Res2Str("discharge2"), "-0℃",
					4,
                    false,
                    false,
                    false
                    );
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // On a missed reply the item resets itself; this protocol adds no model-specific
            // handling.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Each value is the register read as a 16-bit integer and multiplied by 0.1, shown
            // with one decimal: a raw 235 becomes "23.5℃". The addresses 228, 229, 220 and 221
            // match the label order in GetControllerItem.
            var val = CalAddress.mGetConverterAddrToInt16(packet, 228);
            item.Value1Current = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(packet, 229);
            item.Value2Current = string.Format("{0:F1}%", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(packet, 220);
            item.Value3Current = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(packet, 221);
            item.Value4Current = string.Format("{0:F1}℃", val * 0.1);

            // Running and warning flags come from the Controller, not from this packet, so they
            // reflect whatever the Controller last set.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Set to true because a packet arrived; NoReplyForControllerItem is the path for a
            // missing reply.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan panels are updated by the shared BaseFPPProcess instance, with no
            // model-specific handling here.
            BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        /// <summary>
        /// (Basic)제어명령 - 가동상태 설정
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun"></param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Switching run/stop means changing bit 0 of register 244, the bit
            // CheckControllerIsRunning reads back. The manager receives the Res2Str "run_handling"
            // item name, the bit's new state bRun, and the "Run"/"Stop" labels for the two states.
            XProtocolManager.Instance().ChangeBit(
				             controller,
                             Res2Str("run_handling"),
                             (UInt16)244, 
                             Bit16.bit_0, 
                             bRun,
                             "Run", "Stop");


        }

        public void SetClock(Controller controller)
        {

        }
    }
}
