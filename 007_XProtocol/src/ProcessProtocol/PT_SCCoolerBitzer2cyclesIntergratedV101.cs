/*
 * Implements one controller type's protocol on top of BaseProcessProtocolData. It builds two
 * polling requests and checks and buffers the two replies in the same order. From the raw bytes it
 * reads the run flag and alarm bits, and it turns written settings into log text. Six temperature
 * channels are gathered into controller.loggingDataForStatus slots 0–5 by TrendDataLogging, then
 * reduced to max/avg/min and cleared by SummaryTrendData. Those six channels are reported under
 * addresses 353–358 throughout: trend items, Excel template and daily sheet, printed page and
 * trend index lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using OfficeOpenXml ;               // ExcelWorksheet

using XProtocol.DetailView;
using XProtocol.FPContainer;

using Util ;
using Common ;
using XControls;
using XProtocol.ProcessProtocol;
using XProtocol;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Single shared instance that holds no per-controller state; every method works only on the
    /// controller, buffers and sheets passed in.
    /// </summary>
    public class PT_SCCoolerBitzer2cyclesIntergratedV101 : BaseProcessProtocolData ,IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference in the unlocked check also
        /// sees a fully built object.
        /// </summary>
        private static volatile PT_SCCoolerBitzer2cyclesIntergratedV101 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Double-checked locking: the unlocked test avoids taking the lock once the instance
        /// exists, and the second test inside the lock stops two racing threads from each creating
        /// one.
        /// </summary>
        public static PT_SCCoolerBitzer2cyclesIntergratedV101 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCCoolerBitzer2cyclesIntergratedV101();
                }
            }

            return _instance;
        }
        
        /// <summary>
        /// Builds the log line for a value written to a setting register, picking the wording from
        /// the register address. An address that is not listed, or a value that matches none of a
        /// case's branches, returns the empty string.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;
            // Addresses fall into groups: plain numbers printed with their unit, on/off flags,
            // numbers with a sentinel that means unused, and multi-state selectors with fixed
            // labels.
            switch (address)
            {

                // Plain numeric settings: for example, a value of 7.5 with unit ℃ becomes "name
                // changed : 7.5℃", with the middle word taken from Res2Str("changed").
                case 213:
	            case 214:
	            case 230:
	            case 231:
	            case 232:
	            case 233:
	            case 239:
	            case 240:
	            case 257:
	            case 258:
	            case 259:
	            case 260:
                case 261:
                case 262:
	            case 274:
	            case 275:
	            case 276:
	            case 277:
	            case 278:
	            case 279:
	            case 280:
	            case 287:
	            case 288:
	            case 289:
	            case 290:
                case 291:  
                case 328:
 	            case 329:
 	            case 330:
 	            case 331:
 	            case 332:
 	            case 333:
 	            case 346:
 	            case 347:
 	            case 356:
 	            case 357:
                case 361:
                case 362:
                case 363:
                case 364:
                case 368:
                case 369:
                case 373:
                case 374:
                case 375:
    			case 376:
                     result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // On/off settings: only exactly 0 or 1 produce text; any other value leaves the
                // result empty.
                case 265:
                case 266:
                case 267:
                case 268:
                case 269:
                case 294:
                case 365:
                case 366:
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Zero means unused here; every other value, including negatives, is printed as a
                // number with its unit.
                case 370:
                case 371:
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else 
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Five-state selector: 0 to 4 each map to a fixed label; values outside 0–4 give
                // an empty string.
                case 234:
	            case 235:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 대기중", itemName);
                    else if(value == 1.0)
                        result = string.Format("{0} 변경 : 스타트운전", itemName);
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 50%", itemName);
                    else if (value == 3.0)
                        result = string.Format("{0} 변경 : 75%", itemName);
                    else if (value == 4.0)
                        result = string.Format("{0} 변경 : 100%", itemName);
                    break;
                // Three type choices indexed 0 to 2.
                case 248:
	            case 263:	
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : CSH타입", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : HSN64타입", itemName);
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : HSN74타입", itemName);
                    break;
                // Exactly 0.9 is shown as unused; any other value prints as a number. The test is
                // exact double equality.
                case 271:
	            case 272:
                    if (value == 0.9)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Exactly −50.1 is shown as unused; anything else prints as a number with its
                // unit.
                case 292:
	            case 293:
                    if (value == -50.1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 249:
                case 250:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 수동", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : 자동", itemName);
                    break;
                case 251:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : Y-D", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : Part wine", itemName);
                    break;
                // This selector starts at 1, so a value of 0 produces no text.
                case 252:

                    if (value == 1.0)
                        result = string.Format("{0} 변경 : 1단계", itemName);
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 2단계", itemName);
                    break;
                case 254:

                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 입구온도", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : 출구온도", itemName);
                    break;
                // Register 372 is also the one SummaryTrendData reads to choose between set-value
                // registers 373 and 374.
                case 255:
                case 372:
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                // Here 0 maps to the three-step label and 1 to the one-step label, the reverse of
                // the numeric order.
                case 264:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 3단계", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : 1단계", itemName);
                    break;
                // These are the same registers 320–325 that TrendDataLogging reads as per-channel
                // enable flags.
                case 320:
	            case 321:
	            case 322:
	            case 323:
	            case 324:
	            case 325:
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // Picks one of six temperature records by index 0–5.
                case 344:
                case 345:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 입구온도레코드", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : 출구온도레코드", itemName);
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 토출1온도레코드", itemName);
                    else if (value == 3.0)
                        result = string.Format("{0} 변경 : 토출2온도레코드", itemName);
                    else if (value == 4.0)
                        result = string.Format("{0} 변경 : 외기온도레코드", itemName);
                    else if (value == 5.0)
                        result = string.Format("{0} 변경 : 제상온도레코드", itemName);
                    break;
                // Zero reuses the shared unused text; 1–3 use fixed labels.
                case 358:
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : 송풍", itemName);
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 히터", itemName);
                    else if (value == 3.0)
                        result = string.Format("{0} 변경 : 역사이클", itemName);
                    break;
                case 359:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 주기", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 주기/온도", itemName);
                    else if (value == 3.0)
                        result = string.Format("{0} 변경 : 제상입력", itemName);
                    break;
                case 360:
                    if (value == 0.0)
                        result = string.Format("{0} 변경 : 시간", itemName);
                    else if (value == 1.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 시간/온도", itemName);
                    break;
                case 367:
                    if (value == 0.0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        result = string.Format("{0} 변경 : 상시", itemName);
                    else if (value == 2.0)
                        result = string.Format("{0} 변경 : 운전시", itemName);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Fills items with one entry per set alarm bit, keyed 0–29, and returns how many were
        /// added. It returns −1 when items is null. A null or too-short data array throws.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[]data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Cleared first, so the Add calls below cannot hit duplicate keys left from an earlier
            // call.
            items.Clear();
            // Bytes are taken in the order 94, 93, 96, 95. If each pair is read as one
            // high-byte-first word, the key equals the bit number in that word. For example, bit
            // 0x02 of byte 93 is bit 9 of the word formed by bytes 93 and 94, so it gives key 9.
            ushort adr = 94;

            if ((data[adr] & 0x01) > 0)
                items.Add(0, "펌프/FAN");
            if ((data[adr] & 0x02) > 0)
                items.Add(1, "콤프1");
            if ((data[adr] & 0x04) > 0)
                items.Add(2, "콤프2");
            if ((data[adr] & 0x08) > 0)
                items.Add(3, "LP1");
            if ((data[adr] & 0x10) > 0)
                items.Add(4, "LP2");
            if ((data[adr] & 0x20) > 0)
                items.Add(5, "HP1");
            if ((data[adr] & 0x40) > 0)
                items.Add(6, "HP2");
            if ((data[adr] & 0x80) > 0)
                items.Add(7, "OFS1");

            adr = 93;
            if ((data[adr] & 0x01) > 0)
                items.Add(8, "OFS2");
            if ((data[adr] & 0x02) > 0)
                items.Add(9, "OLS1");
            if ((data[adr] & 0x04) > 0)
                items.Add(10, "OLS2");
            if ((data[adr] & 0x08) > 0)
                items.Add(11, "INT1");
            if ((data[adr] & 0x10) > 0)
                items.Add(12, "INT2");
            if ((data[adr] & 0x20) > 0)
                items.Add(13, "물흐름");
            if ((data[adr] & 0x40) > 0)
                items.Add(14, Res2Str("rp"));
            if ((data[adr] & 0x80) > 0)
                items.Add(15, "하론");

            adr = 96;
            if ((data[adr] & 0x01) > 0)
                items.Add(16, "저온");
            if ((data[adr] & 0x02) > 0)
                items.Add(17, "고온");
            if ((data[adr] & 0x04) > 0)
                items.Add(18, "센서1");
            if ((data[adr] & 0x08) > 0)
                items.Add(19, "센서2");
            if ((data[adr] & 0x10) > 0)
                items.Add(20, "센서3");
            if ((data[adr] & 0x20) > 0)
                items.Add(21, "센서4");
            if ((data[adr] & 0x40) > 0)
                items.Add(22, "센서5");
            if ((data[adr] & 0x80) > 0)
                items.Add(23, "센서6");

            // Only bits 0–5 of byte 95 are mapped here, so keys stop at 29.
            // CheckControllerIsWarning still counts any nonzero value in this byte.
            adr = 95;
            if ((data[adr] & 0x01) > 0)
                items.Add(24, "센서7");
            if ((data[adr] & 0x02) > 0)
                items.Add(25, "센서8");
            if ((data[adr] & 0x04) > 0)
                items.Add(26, "LP1불안정");
            if ((data[adr] & 0x08) > 0)
                items.Add(27, Res2Str("lp2_unstable"));
            if ((data[adr] & 0x10) > 0)
                items.Add(28, "토출과온경보1");
            if ((data[adr] & 0x20) > 0)
                items.Add(29, "토출과온경보2");

            // Each key appears at most once after the Clear, so the count is the number of set
            // bits that have a label.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0 of byte 92 alone; the other bits of that byte are ignored.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[92] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Warning when any of bytes 93–96 is nonzero. These are the same four bytes
        /// CheckWarningData decodes bit by bit.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if ((data[93] > 0) || data[94] > 0 || data[95] > 0 || data[96] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample to each of six running min/max/sum/count slots. Slot n takes register
        /// 218+n, scaled by 0.1, and only when its enable register 320+n is nonzero.
        /// SummaryTrendData later reads and resets these slots.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double val;
            int pos;
            // CalAddress.mGetRecentDataAddressPos turns a register number into an index in
            // controller.recent_data. Every read below goes through it.
            int _EvapInTempPos = CalAddress.mGetRecentDataAddressPos(320);
            if (controller.recent_data[_EvapInTempPos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(218);
                // Raw values are tenths: a raw 235 gives 23.5.
                val = controller.recent_data[pos] * 0.1;

                // A slot with count 0 is empty, so its first sample seeds max, min and sum
                // directly rather than being compared with leftover values.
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
                    controller.loggingDataForStatus[0].sum += (val);
                }
                // Count rises only when a sample was taken, so a disabled channel keeps count 0
                // and SummaryTrendData skips it.
                controller.loggingDataForStatus[0].count++;
            }

            // Slots 1 to 5 repeat the same steps with registers 219/321, 220/322, 221/323, 222/324
            // and 223/325.
            int _EvapOutTempPos = CalAddress.mGetRecentDataAddressPos(321);
            if (controller.recent_data[_EvapOutTempPos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(219);
                val = controller.recent_data[pos] * 0.1;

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
                    controller.loggingDataForStatus[1].sum += (val);
                }
                controller.loggingDataForStatus[1].count++;
            }

            int _DisTempPos = CalAddress.mGetRecentDataAddressPos(322);
            if (controller.recent_data[_DisTempPos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(220);
                val = controller.recent_data[pos] * 0.1;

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
                    controller.loggingDataForStatus[2].sum += (val);
                }
                controller.loggingDataForStatus[2].count++;
            }

            int _DisTemp2Pos = CalAddress.mGetRecentDataAddressPos(323);
            if (controller.recent_data[_DisTemp2Pos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(221);
                val = controller.recent_data[pos] * 0.1;

                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = val;
                    controller.loggingDataForStatus[3].min = val;
                    controller.loggingDataForStatus[3].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[3].max)
                        controller.loggingDataForStatus[3].max = val;
                    if (val < controller.loggingDataForStatus[3].min)
                        controller.loggingDataForStatus[3].min = val;
                    controller.loggingDataForStatus[3].sum += (val);
                }
                controller.loggingDataForStatus[3].count++;
            }

            int _OATempPos = CalAddress.mGetRecentDataAddressPos(324);
            if (controller.recent_data[_OATempPos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(222);
                val = controller.recent_data[pos] * 0.1;

                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = val;
                    controller.loggingDataForStatus[4].min = val;
                    controller.loggingDataForStatus[4].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[4].max)
                        controller.loggingDataForStatus[4].max = val;
                    if (val < controller.loggingDataForStatus[4].min)
                        controller.loggingDataForStatus[4].min = val;
                    controller.loggingDataForStatus[4].sum += (val);
                }
                controller.loggingDataForStatus[4].count++;
            }

            int _DefrostTempPos = CalAddress.mGetRecentDataAddressPos(325);
            if (controller.recent_data[_DefrostTempPos] > 0)
            {
                pos = CalAddress.mGetRecentDataAddressPos(223);
                val = controller.recent_data[pos] * 0.1;

                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = val;
                    controller.loggingDataForStatus[5].min = val;
                    controller.loggingDataForStatus[5].sum = val;
                }
                else
                {
                    if (val > controller.loggingDataForStatus[5].max)
                        controller.loggingDataForStatus[5].max = val;
                    if (val < controller.loggingDataForStatus[5].min)
                        controller.loggingDataForStatus[5].min = val;
                    controller.loggingDataForStatus[5].sum += (val);
                }
                controller.loggingDataForStatus[5].count++;
            }
        }

        /// <summary>
        /// Turns the six accumulated slots into trend items 353–358 with max, average and min
        /// rounded to one decimal. It then clears the buffer and restarts the logging period, so it
        /// should be called once per reporting interval after TrendDataLogging has run.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double _max = 0.0;
            double _min = 0.0;
            double _avg = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            // Slots with no samples add no item; an empty slot never reaches the division below.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                _max = controller.loggingDataForStatus[0].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[0].min;
                _min = Math.Round(_min, 1);
                // The average is sum over count: for example, samples 23.4, 23.3 and 23.3 give
                // 70.0 / 3 = 23.333…, which rounds to 23.3.
                _avg = (double)(controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count);
                _avg = Math.Round(_avg, 1);

                int pos = 0;
                double setValue = 0.0;

                // The set value for the first two channels depends on register 372. When it is 0,
                // register 373 is used; otherwise register 374 is used. Both are scaled by 0.1,
                // and GetControllingString labels register 372's 0 as cooling and 1 as heating.
                pos = CalAddress.mGetRecentDataAddressPos(372);
                if (controller.recent_data[pos] == 0)
                {
                    pos = CalAddress.mGetRecentDataAddressPos(373);
                    setValue = (double)controller.recent_data[pos] * 0.1;
                }
                else
                {
                    pos = CalAddress.mGetRecentDataAddressPos(374);
                    setValue = (double)controller.recent_data[pos] * 0.1;
                }

                // The last argument marks whether the item carries a set value. Only 353 and 354
                // pass true; the other channels pass 0 and false.
                items.AddTrendItem(353, _max, _avg, _min, setValue, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                _max = controller.loggingDataForStatus[1].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[1].min;
                _min = Math.Round(_min, 1);
                _avg = (double)(controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count);
                _avg = Math.Round(_avg, 1);

                int pos = 0;
                double setValue = 0.0;

                pos = CalAddress.mGetRecentDataAddressPos(372);
                if (controller.recent_data[pos] == 0)
                {
                    pos = CalAddress.mGetRecentDataAddressPos(373);
                    setValue = (double)controller.recent_data[pos] * 0.1;
                }
                else
                {
                    pos = CalAddress.mGetRecentDataAddressPos(374);
                    setValue = (double)controller.recent_data[pos] * 0.1;
                }
                
                items.AddTrendItem(354, _max, _avg, _min, setValue, true);
            }

            // Channels 2 to 5 have no set value.
            if (controller.loggingDataForStatus[2].count > 0)
            {
                _max = controller.loggingDataForStatus[2].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[2].min;
                _min = Math.Round(_min, 1);
                _avg = (double)(controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count);
                _avg = Math.Round(_avg, 1);

                items.AddTrendItem(355, _max, _avg, _min, 0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                _max = controller.loggingDataForStatus[3].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[3].min;
                _min = Math.Round(_min, 1);
                _avg = (double)(controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count);
                _avg = Math.Round(_avg, 1);

                items.AddTrendItem(356, _max, _avg, _min, 0, false);
            }


            if (controller.loggingDataForStatus[4].count > 0)
            {
                _max = controller.loggingDataForStatus[4].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[4].min;
                _min = Math.Round(_min, 1);
                _avg = (double)(controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count);
                _avg = Math.Round(_avg, 1);

                items.AddTrendItem(357, _max, _avg, _min, 0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                _max = controller.loggingDataForStatus[5].max;
                _max = Math.Round(_max, 1);
                _min = controller.loggingDataForStatus[5].min;
                _min = Math.Round(_min, 1);
                _avg = (double)(controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count);
                _avg = Math.Round(_avg, 1);

                items.AddTrendItem(358, _max, _avg, _min, 0, false);
            }

            // Runs only after all items are built. The order matters because the items are read
            // from the buffer being cleared.
            controller.ClearLoggingBuffer();
            // Sets the start time of the next logging period.
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes this controller's block into the daily Excel sheet starting at column datum. On
        /// success datum moves to the first column after the block, so the next controller is laid
        /// out beside it.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout goes in first and returns the next free column. The data is then
                // written from the same starting column, so both must use the same column plan.
                int nextData = ExcelBaseLayoutForScrewBitzer2CyclesIntegratedV102Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForScrewBitzer2CyclesIntegratedV102Daily(worksheet, datum, log);
                // The layout returns −1 for a null sheet; datum is then left unchanged.
                if (nextData > 0)
                    datum = nextData;
            }
            catch
            {
                // Any exception from either step, such as a log array shorter than the report's
                // record count, turns into false instead of reaching the caller.
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Describes the Excel trend chart groups for the six channels. Addresses 353 and 354 each
        /// get a setting series and a measured series; 355–358 get one series each.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            ExcelDraw.ExcelTrendGroup trend = new ExcelDraw.ExcelTrendGroup(controllerName,
                new ExcelDraw.ExcelTrenditems(Res2Str("inlet_temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 353, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 353, false)),      //입구온도
                new ExcelDraw.ExcelTrenditems(Res2Str("outlet_temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 354, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 354, false)),      //출구온도
                new ExcelDraw.ExcelTrenditems("토출온도1", 355) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems("토출온도2", 356) { horizontalWidth = 10 },
                new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 357) { horizontalWidth = 10 },                //외기온도
                new ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 358) { horizontalWidth = 10 }
                );

            return trend;
        }
        #region 보고서 출력
        /// <summary>
        /// Draws the header rows and borders for one controller's block and returns the column just
        /// after it. Row 4 holds the controller name, row 5 the channel names, and row 6 the
        /// setting/measure labels. Data rows run from 7 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private int ExcelBaseLayoutForScrewBitzer2CyclesIntegratedV102Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return -1;

            int col = 0;
            string tempAdd = string.Empty;
            string[] arrItems = new string[] { "입구온도", "출구온도", "토출1온도", "토출2온도", Res2Str("oa_temper"), "제상온도" };

            // Must match bUsed in ExcelPrintDataForScrewBitzer2CyclesIntegratedV102Daily: true
            // gives a two-column channel (setting and measured), false a single measured column.
            bool[] bUsed = new bool[] { true, true, false, false, false, false };

            int count = 6;
            int guardCols = 1;
            // Worked example with datum = 2: inlet uses columns 2–3, outlet 4–5, and the other
            // four use 6, 7, 8 and 9. The method returns 10.
            col = datum;

            for (int i = 0; i < count; i++)
            {
                if (bUsed[i])
                    guardCols = 1;
                else
                    guardCols = 0;

                // The channel name is merged across both of its columns for a paired channel, and
                // over its single column otherwise.
                tempAdd = ExcelCellBase.GetAddress(5, col, 5, col + guardCols);                          //센서명
                ws.Cells[tempAdd].Merge = true;
                SetExcelText(ws, tempAdd, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, arrItems[i]);

                if (bUsed[i])
                {
                    //guardline
                    for (int cX = 0; cX < guardCols; cX++)                                          //가이드라인
                    {
                        // guardCols is 1 here, so this runs once. It writes the setting header in
                        // the first column, then moves to the measured column and gives it a
                        // dotted left border.
                        if (cX == 0)
                        {
                            col += cX;

                            tempAdd = ExcelCellBase.GetAddress(6, col);
                            SetExcelText(ws, tempAdd, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
                            ws.Column(col).Width = 6.63;

                            col++;

                            tempAdd = ExcelCellBase.GetAddress(6, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);
                            ws.Cells[tempAdd].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
                        }
                    }

                    // col now points at the measured column of a paired channel.
                    tempAdd = ExcelCellBase.GetAddress(6, col);                                    //항목명
                    SetExcelText(ws, tempAdd, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                    ws.Column(col).Width = 6.63;

                    // The thin right border closes each channel from row 5 down to the last data
                    // row.
                    tempAdd = ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);                  //항목
                    ws.Cells[tempAdd].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                    col++;
                }
                else
                {
                    // Single-column channels get width 9.0 instead of 6.63, since they have no
                    // setting column beside them.
                    tempAdd = ExcelCellBase.GetAddress(6, col);                                    //항목명
                    SetExcelText(ws, tempAdd, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
                    ws.Column(col).Width = 9.0;

                    tempAdd = ExcelCellBase.GetAddress(5, col, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col);                  //항목
                    ws.Cells[tempAdd].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

                    col++;
                }
            }
            // col is one past the last column, so col − 1 is the block's right edge.
            tempAdd = ExcelCellBase.GetAddress(4, datum, 4, col - 1);                                //컨트롤러명
            ws.Cells[tempAdd].Merge = true;
            SetExcelText(ws, tempAdd, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                                ExcelCellBase.GetAddress(4, col - 1),
                                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, col - 1),
                                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            tempAdd = ExcelCellBase.GetAddress(5, datum, 5, col - 1);                                //구분
            ws.Cells[tempAdd].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[tempAdd].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            tempAdd = ExcelCellBase.GetAddress(6, datum, 6, col - 1);
            ws.Cells[tempAdd].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            // Dotted lines go under data rows 7 up to the second-to-last. The last row's bottom
            // edge comes from the thin outline drawn by SetBorderAround.
            for (int row = 0; row < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; row++)
            {
                tempAdd = ExcelCellBase.GetAddress(row + 7, datum, row + 7, col - 1);
                ws.Cells[tempAdd].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
            // The returned column is where ExcelPrintData moves datum for the next block.
            return col;
        }

        /// <summary>
        /// Fills the data rows for channels 353–358 and walks the columns the same way the layout
        /// method does. Each paired channel takes two columns and each other channel one.
        /// </summary>
        private void ExcelPrintDataForScrewBitzer2CyclesIntegratedV102Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int col = datum;
            ushort[] arrPos =
            {                           
                353,
                354,
                355,
                356,
                357,
                358,
            };

            ushort adr = 353;
            string val = string.Empty;
            col = datum;

            bool[] bUsed = new bool[] { true, true, false, false, false, false };
            int guardCols = 1;

            int count = 6;
            // A channel missing from the log still moves col by its width (two for paired, one
            // otherwise), so later channels stay under their headers.
            for (int i = 0; i < count; i++)
            {
                adr = arrPos[i];
                if (logValues.ContainsKey(adr))
                {
                    LogValue[] values = null;
                    if (logValues.TryGetValue(adr, out values))
                    {
                        if (values != null)
                        {
                            if (bUsed[i])
                                guardCols = 1;
                            else
                                guardCols = 0;

                            // For 353 and 354 the guide text goes in the setting column and the
                            // average in the next one, so col moves by 2.
                            if (adr == 353 || adr == 354)
                            {
                                WriteExcellSheetValue(ws, col, values, true);
                                col = col + guardCols + 1;
                            }
                            else
                            {
                                WriteExcellSheetValue(ws, col, values, false);
                                col++;
                            }
                        }
                    }
                }
                else
                    col += bUsed[i] ? 2 : 1;
            }
        }

        /// <summary>
        /// Writes one channel's rows starting at row 7. Only entries with bSet are written, so
        /// unset periods stay blank. values must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT
        /// entries, or indexing throws.
        /// </summary>
        private void WriteExcellSheetValue(ExcelWorksheet ws, int start_Col, LogValue[] values, bool bGuide)
        {
            string tempAdd = string.Empty;
            int col = start_Col;

            // With a guide column, the average goes one column to the right and the guide text
            // goes in start_Col.
            if (bGuide)
                col++;

            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
            {
                if (values[i].bSet)
                {
                    if (bGuide)
                    {
                        tempAdd = ExcelCellBase.GetAddress(i + 7, start_Col);
                        SetExcelText(ws, tempAdd, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].guide);
                    }

                    tempAdd = ExcelCellBase.GetAddress(i + 7, col);
                    SetExcelText(ws, tempAdd, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, values[i].avg);
                }
            }
        }
        #endregion
        /// <summary>
        /// Fills the six trend channel names and returns 6, or −1 when items is null. The list
        /// position is the index GetTrendDataItemAddress expects.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("inlet_temper"));                //입구온도
            items.Add(Res2Str("outlet_temper"));                //출구온도
            items.Add("토출온도1");
            items.Add("토출온도2");
            items.Add(Res2Str("oa_temper"));                //외기온도
            items.Add(Res2Str("defrost_temper"));                //제상온도

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index 0–5 to address 353–358. Any other index returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort adr = 65535;
            if (index == 0)
                adr = 353;
            else if (index == 1)
                adr = 354;
            else if (index == 2)
                adr = 355;
            else if (index == 3)
                adr = 356;
            else if (index == 4)
                adr = 357;
            else if (index == 5)
                adr = 358;

            return adr;
        }

        /// <summary>
        /// The number of polling requests GetPollingData can build, indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request in the Modbus RTU layout. It holds the device id, function
        /// code 0x03, a start register and a register count, each high byte first, then two check
        /// bytes from CRC.GetCRC16 over the first six bytes. Any index other than 0 or 1 returns
        /// null.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort adr;
            byte[] cmd = null;
            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                adr = 200;
                // BitConverter.GetBytes gives the low byte first on a little-endian host, so
                // cmd[1] is written first to send the high byte.
                cmd = BitConverter.GetBytes(adr);
                packet[2] = cmd[1];
                packet[3] = cmd[0];

                // Index 0 asks for 100 registers from 200, so a full reply is 3 header bytes + 200
                // data bytes + 2 check bytes = 205. CheckRecvData expects this length.
                adr = 100;
                cmd = BitConverter.GetBytes(adr);
                packet[4] = cmd[1];
                packet[5] = cmd[0];

                adr = CRC.GetCRC16(packet, 6);                                     //CRC
                cmd = BitConverter.GetBytes(adr);
                packet[6] = cmd[1];
                packet[7] = cmd[0];
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;
                packet[1] = 0x03;

                // Index 1 asks for 96 registers from 300, so a full reply is 3 + 192 + 2 = 197
                // bytes, the second length CheckRecvData accepts.
                adr = 300;
                cmd = BitConverter.GetBytes(adr);
                packet[2] = cmd[1];
                packet[3] = cmd[0];

                adr = 96;
                cmd = BitConverter.GetBytes(adr);
                packet[4] = cmd[1];
                packet[5] = cmd[0];

                adr = CRC.GetCRC16(packet, 6);                                     //CRC
                cmd = BitConverter.GetBytes(adr);
                packet[6] = cmd[1];
                packet[7] = cmd[0];
                return packet;
            }

            return null;
        }

        /// <summary>
        /// Puts the two polling replies together in order. It returns true only when the second
        /// reply completes the pair; a wrong length at either stage clears the buffer so the next
        /// reply starts over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // An empty buffer means the first-block reply is expected next.
            if (controller.DataBufferingCount == 0)
            {
                // The first reply is buffered from offset 0 with length − 2. It returns false
                // because the pair is not complete yet.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The second reply is buffered from offset 3 with length − 3.
                if (length == 197)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            return false;
        }

        /// <summary>
        /// 400 is the sum of the column widths PrintLogData uses: 100 + 100 + 4 × 50.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 400;
        }

        /// <summary>
        /// Draws one controller's printed table. First comes a 30-high name row, then a row of
        /// channel names and a row of setting/measure labels, each 20 high, so data starts at top
        /// 110. Each channel then moves leftOffset by its column width.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int top = 70;
            int _maxWidth = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, _maxWidth, 30, mSFAlignmentCenter);
            top += 30;
            DrawTextWithRect("입구온도", g, mNormalFont, leftOffset, top, 100, 20, mSFAlignmentCenter);               //입구온도
            DrawTextWithRect("출구온도", g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);           //출구온도
            DrawTextWithRect("토출온도1", g, mNormalFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("토출온도2", g, mNormalFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);       //외기온도
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter); //제상온도
            
            top += 20;
            // Only the first two channels have a setting and a measured sub-column of 50 each; the
            // other four have only a measured column.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            int startTop = top;

            // true tells PrintLogDataItem to draw the two-column form with a setting, matching the
            // 100-wide header above. The later channels pass false and are 50 wide.
            PrintLogDataItem(g, 353, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 354, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 355, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 356, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 357, logValues, leftOffset, top, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 358, logValues, leftOffset, top, false, PageNo);
        }

        /// <summary>
        /// Creates the matching detail view and calls InitializeUI before returning it, so the
        /// caller gets a view that is ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_SCCoolerBitzer2cyclesIntergratedV101(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Builds the summary tile with four labelled temperature slots, each starting as "-0℃".
        /// UpdateUIForControllerItem later fills them as Value1 to Value4.
        /// </summary>
        public XControls.ControllerItem GetControllerItem(Controller controller)
        {
            ControllerItem item = new ControllerItem(controller.ConverterID, controller.ID, controller.Name, 
                                                            "입구온도", "-0℃", "출구온도", "-0℃", "토출온도1", "-0℃", "토출온도2", "-0℃", 4, false, false, false);

            return item;
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            // Called when the controller does not reply; the tile resets its own shown data.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the four tile temperatures from the buffered reply. Each temperature is shown only
        /// when its flag byte is nonzero. If register 200 sits at byte 3 with two bytes per
        /// register, bytes 39–40 are register 218, the first channel TrendDataLogging uses. Byte
        /// 244 is then the low byte of register 320, that channel's enable flag.
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            // The pair is swapped into tp because ToInt16 reads low byte first: bytes 39 = 0xFF
            // and 40 = 0xDD give −35, which is shown as "-3.5℃".
            byte[] tp = new byte[2];
            tp[0] = packet[40];
            tp[1] = packet[39];
            Int16 temp = BitConverter.ToInt16(tp, 0);
            // When the flag byte is zero, the value is hidden and Value1Current keeps its old
            // text.
            if (packet[244] > 0)                    //입구온도 (유입온도)
            {
                item.Value1Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue1 = true;
            }
            else
            {
                item.IsShowValue1 = false;
            }

            // Each of the next three channels uses the next two bytes and a flag byte two further
            // on: 41–42 with 246, 43–44 with 248, and 45–46 with 250.
            tp = new byte[2];
            tp[0] = packet[42];
            tp[1] = packet[41];
            temp = BitConverter.ToInt16(tp, 0);
            if (packet[246] > 0)                    //출구온도 (유출온도)
            {
                item.Value2Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue2 = false;
            }

            tp = new byte[2];
            tp[0] = packet[44];
            tp[1] = packet[43];
            temp = BitConverter.ToInt16(tp, 0);
            if (packet[248] > 0)                    //토출온도1
            {
                item.Value3Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            tp = new byte[2];
            tp[0] = packet[46];
            tp[1] = packet[45];
            temp = BitConverter.ToInt16(tp, 0);
            if (packet[250] > 0)                    //토출온도2
            {
                item.Value4Current = string.Format("{0:F1}℃", temp * 0.1);
                item.IsShowValue4 = true;
            }
            else
            {
                item.IsShowValue4 = false;
            }

            // The run and warning states come from the controller's stored flags, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this method means a reply was processed, so the tile is marked connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The floor-plan panel is drawn by another type's shared instance, which receives the
            // same packet.
            FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001.Instance.UpdateFPP(panel, controller, packet);
        }
        
        public void RunControl(Controller controller, bool bRun)
        {
            // Run and stop are sent through XProtocolManager.ChangeBit with register 244 and 1.
            // The log wording comes from Res2Str("run_handling") and the "Run"/"Stop" texts.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
