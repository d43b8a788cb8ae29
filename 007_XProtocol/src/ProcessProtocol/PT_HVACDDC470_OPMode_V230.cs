/*
 * Adapts one controller model's register protocol to the host application's monitoring, logging,
 * reporting and control framework, as a singleton reached through Instance(). Polling runs in a
 * fixed order: GetPollingData builds two Modbus-style function 0x03 read requests, and
 * CheckRecvData joins their two replies in the controller's buffer, returning true only once both
 * have arrived. Later calls read that data by recent_data index or by register address through
 * CalAddress. They use it to decode run and alarm bits, sample and summarize ten trend channels,
 * and fill Excel sheets, printed pages, list items and detail views, always in the same channel
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Drawing;
using Util;
using Common;
using XProtocol.DetailView;
using XControls;
using MVVMBase;
using XLanguage;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Res2Str, AccumTrend, InitTrend, StatTrendData, SetExcelText, DrawTextWithRect and the excel
    /// colour and font fields are not declared here, so they are inherited from
    /// BaseProcessProtocolData. This class supplies only the addresses, scaling and layout for this
    /// model.
    /// </summary>
    class PT_HVACDDC470_OPMode_V230 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Double-checked lazy creation. The outer null test skips the lock once the instance
        /// exists. The inner test under syncRoot stops two threads that both saw null from each
        /// constructing an instance. Because _instance is volatile, a thread outside the lock sees
        /// the fully assigned reference.
        /// </summary>
        public static PT_HVACDDC470_OPMode_V230 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_HVACDDC470_OPMode_V230();
                }
            }

            return _instance;
        }

        //--------------------------------------------------
        // variations of each protocol
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Turns a written setting into a log line of the form "<itemName> <changed> : <value
            // text>". The value text depends on which register address was written: a plain number
            // plus unit, a localized word for a coded value, or "unused" for a per-address marker.
            // Addresses not listed, and coded values with no branch, leave the result as an empty
            // string, so callers must expect "".
            string messageContent = string.Empty;

            switch (address)
            {
                //운전신호, D.I/O 출력
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 294:
                case 295:
                case 296:
                case 300:
                case 301:
                case 302:
                case 303:
                case 306:
                case 307:
                case 375:
                    // For these addresses 0 means unused. Any other value prints with the unit
                    // appended without a space, e.g. value 30 with unit "%" gives "<itemName>
                    // <changed> : 30%", with the number formatted by the current culture.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else messageContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // For 254 and 255 the unused marker is -20.1 rather than 0, so 0 here prints
                    // as an ordinary value. The test is exact double equality, so the caller has
                    // to pass exactly -20.1 to get the unused text.
                    if (value == -20.1) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else messageContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Same pattern as above, with -0.1 as the unused marker for 256 and 257.
                    if (value == -0.1) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else messageContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 312:
                case 313:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 345:
                case 346:
                case 347:
                case 348:
                case 356:
                case 357:
                case 358:
                case 359:
                case 360:
                case 361:
                case 365:
                case 366:
                case 367:
                case 368:
                case 371:
                case 372:
                case 374:
                case 377:
                    // These addresses never get a coded meaning; every value, including 0 and
                    // negatives, prints as number plus unit.
                    messageContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;

                case 265:
                    // Codes 5 and 6 name the direct and inverse proportional modes, and other
                    // non-zero values print as a count followed by the localized step word, e.g. 3
                    // gives "3<step>". Address 267 below uses 6/7 for the same two modes and 268
                    // uses 3/4, so each address needs its own code table.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else messageContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Anything other than 0 or 1 is reported as heating, not left empty.
                    if(value==0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else messageContent = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Unlike 265 and 267, the fallback here prints only the step word, without the
                    // numeric value.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 380:
                    // Only 0 and 1 produce text; any other value leaves messageContent empty.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Codes 0 to 10 map to a function name. Codes 0–4 go through Res2Str, while
                    // 5–10 are fixed abbreviations (OA, EA, RA, SA, Fan, Mix) that are not
                    // localized. Values above 10 give an empty string.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if (value == 3) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if (value == 4) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if (value == 5) messageContent = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if (value == 6) messageContent = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if (value == 7) messageContent = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if (value == 8) messageContent = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if (value == 9) messageContent = string.Format("{0} {1} : Fan", itemName, Res2Str("changed"));
                    else if (value == 10) messageContent = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    break;
                case 337:
                    // Binary choice: 0 gives the wl label and every other value the dehumi label.
                    if(value==0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:
                case 340:
                case 341:
                    // 0 selects sequencial_switching and any non-zero value selects
                    // integral_shift.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 373:
                    // 0 reports the STH-CR5N name verbatim and any other value reports AI.
                    // UpdateUIForControllerItem reads address 373 to choose between its two
                    // temperature/humidity sources.
                    if (value == 0) messageContent = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else messageContent = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376:
                    // The meaning of a code depends on the live value at recent_data[66]. When it
                    // is 1, steps run 1–4 and codes 5/6 mean direct/inverse proportional.
                    // Otherwise steps run 1–5 and codes 6/7 mean direct/inverse, so a written 5
                    // logs as direct_prop in one case and as five steps in the other. The step
                    // texts are fixed Korean strings not passed through Res2Str, and codes beyond
                    // each table give an empty string.
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) messageContent = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) messageContent = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) messageContent = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) messageContent = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) messageContent = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) messageContent = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) messageContent = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) messageContent = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) messageContent = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                case 378:
                    // Operating mode codes 0–4 map to the air blow, cooling, heating, constant
                    // temperature and user mode labels; other values give an empty string.
                    if (value == 0) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("air_blow_mode"));
                    else if (value == 1) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                    else if (value == 2) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                    else if (value == 3) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    else if (value == 4) messageContent = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("user_mode"));
                    break;
                // Unlisted addresses produce no message.
                default:
                    break;
            }
            return messageContent;
        }

        /// <summary>
        /// Fills items with one localized label per active alarm bit and returns how many were
        /// found. The two alarm words are located by address (245, then 246) through CalAddress. In
        /// each word the second byte is tested before the first, giving keys 0–13 for the first
        /// word and 14–28 for the second, in a fixed order.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary yields -1, which stays distinct from 0 for "no alarms".
            if (items == null) 
                return -1;

            // The caller's dictionary is reused, so it is cleared first. Each key is added at most
            // once per call, so Add never meets a duplicate key.
            items.Clear();
            // mGetConverterAddressPos maps a register address to a byte position in data; the byte
            // at that position and the one after it are tested separately below.
            int warning = CalAddress.mGetConverterAddressPos(245);

            // Bits 0x04 and 0x08 of this byte have no label and are not reported, so the keys stay
            // consecutive across them. For example, a byte value of 0x13 adds keys 0 (sa_fan), 1
            // (ra_fan) and 2 (control_temper_sensor).
            if ((data[warning + 1] & 1) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[warning + 1] & 2) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[warning + 1] & 16) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[warning + 1] & 32) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[warning + 1] & 64) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[warning + 1] & 128) > 0) items.Add(5, Res2Str("monitoring_humi"));
            // The first byte of the word gives keys 6–13, one per bit from 0x01 up to 0x80.
            if ((data[warning] & 1) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[warning] & 2) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[warning] & 4) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[warning] & 8) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[warning] & 16) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[warning] & 32) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[warning] & 64) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[warning] & 128) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // The position is looked up again for address 246 instead of being derived from the
            // previous one, so CalAddress alone governs where the second word sits.
            warning = CalAddress.mGetConverterAddressPos(246);
            if ((data[warning + 1] & 1) > 0) items.Add(14, Res2Str("wl"));
            if ((data[warning + 1] & 2) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[warning + 1] & 4) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[warning + 1] & 8) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[warning + 1] & 16) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[warning + 1] & 32) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[warning + 1] & 64) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[warning + 1] & 128) > 0) items.Add(21, Res2Str("water_supply_alarm"));
            if ((data[warning] & 1) > 0) items.Add(22, Res2Str("dp_alarm"));
            // Bit 0x02 of this byte is skipped, so key 23 follows key 22 at bit 0x04.
            if ((data[warning] & 4) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[warning] & 8) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[warning] & 16) > 0) items.Add(25, Res2Str("ea_temper_sensor"));
            if ((data[warning] & 32) > 0) items.Add(26, Res2Str("ea_humi_sensor"));
            if ((data[warning] & 64) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[warning] & 128) > 0) items.Add(28, Res2Str("mix_humi_sensor"));

            // The count equals the number of set bits that carry a label, from 0 up to 29.
            return items.Count();
        }

        /// <summary>
        /// Running is bit 0x01 of the byte after the position CalAddress gives for address 244, the
        /// same address RunControl writes through ChangeBit.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int iAddress= CalAddress.mGetConverterAddressPos(244);
            if ((data[iAddress+1] & 0x01) > 0) return true;
            else return false;
        }

        /// <summary>
        /// Any non-zero bit in the four bytes starting at address 245's position counts as a
        /// warning, including bits CheckWarningData has no label for. This can therefore return
        /// true while CheckWarningData returns 0, e.g. when only bit 0x04 of the second byte is
        /// set.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int iAddress = CalAddress.mGetConverterAddressPos(245);
            if (data[iAddress] > 0 || data[iAddress + 1] > 0 || data[iAddress + 2] > 0 || data[iAddress + 3] > 0)
                return true;
            else
                return false;
        }
        //--------------------------------------------------
        // datalogging 처리부분
        // event driven 방식의 로그는 log record를 이용하고
        // polling value sampling 방식의 로그는 trend 기능을 이용할 것.
        public void TrendDataLogging(Controller controller)
        {
            // Samples the current readings into ten trend slots (0–9) with a 0.1 scale, reading
            // raw values from controller.recent_data by index. The flag at index 173 chooses which
            // pair of readings feeds slots 0 and 1. UpdateUIForControllerItem makes the same
            // choice from address 373 and reads addresses 220/221 or 213/214, which are these
            // indices plus 200.
            bool bUseSTH_CR5N = (controller.recent_data[173] > 0) ? true : false;

            if (bUseSTH_CR5N)
            {
                // With the flag set, slots 0 and 1 take indices 20 and 21; otherwise they take 13
                // and 14. The 0.1 scale turns a raw 235 into 23.5.
                AccumTrend(controller, 20, 0.1, 0);//temper
                AccumTrend(controller, 21, 0.1, 1);//humi
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);//temper
                AccumTrend(controller, 14, 0.1, 1);//humi
            }

            // Each optional sensor pair is sampled only when its enable flag is non-zero;
            // otherwise InitTrend is called on both of its slots instead. The flags at indices
            // 153, 154 and 155 line up with addresses 353–355, which UpdateUIForControllerItem
            // uses to show or hide the OA, EA and mix values.
            if (controller.recent_data[153] > 0)
            {
                AccumTrend(controller, 30, 0.1, 2);//oa_temper
                AccumTrend(controller, 31, 0.1, 3);//oa_humi
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            if (controller.recent_data[154] > 0)
            {
                AccumTrend(controller, 32, 0.1, 4);//ea_temper
                AccumTrend(controller, 33, 0.1, 5);//ea_humi
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }
            if (controller.recent_data[155] > 0)
            {
                AccumTrend(controller, 34, 0.1, 6);//mix_temper
                AccumTrend(controller, 35, 0.1, 7);//mix_humi
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }
            // The monitoring pair in slots 8 and 9 uses index 151 as its enable flag.
            if (controller.recent_data[151] > 0)
            {
                AccumTrend(controller, 22, 0.1, 8);//inner_temper
                AccumTrend(controller, 23, 0.1, 9);//inner_humi
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into one TrendLogItems record, storing
        /// each slot under a register address (slot 0 → 213, 1 → 214, 2–7 → 230–235, 8 → 222, 9 →
        /// 223) whichever source fed it. It then clears the controller's logging buffer and
        /// restarts first_data_logging_time, so each call closes one logging period.
        /// </summary>
        public Common.TrendLogItems SummaryTrendData(Controller controller)
        {
            Common.TrendLogItems log = new Common.TrendLogItems(controller);

            // Only the first two channels carry a setpoint, taken from recent_data[59] and [60]
            // scaled by 0.1 (a raw 235 becomes 23.5) and flagged true. The other channels pass 0
            // and false.
            StatTrendData(controller, log, 213, 0, 1, controller.recent_data[59] * 0.1, true);//temper
            StatTrendData(controller, log, 214, 1, 1, controller.recent_data[60] * 0.1, true);//humi

            StatTrendData(controller, log, 230, 2, 1, 0, false);//oa_temper
            StatTrendData(controller, log, 231, 3, 1, 0, false);//oa_humi

            StatTrendData(controller, log, 232, 4, 1, 0, false);//ea_temper
            StatTrendData(controller, log, 233, 5, 1, 0, false);//ea_humi

            StatTrendData(controller, log, 234, 6, 1, 0, false);//mix_temper
            StatTrendData(controller, log, 235, 7, 1, 0, false);//mix_humi

            StatTrendData(controller, log, 222, 8, 1, 0, false);//inner_temper
            StatTrendData(controller, log, 223, 9, 1, 0, false);//inner_humi

            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return log;
        }

        //--------------------------------------------------
        // export 처리부분
        // excel 출력의 경우 base에 processing 되어 있는 내용으로 output
        // customizing 이 필요할 경우, overwrite
        // graph 의 경우  trend의 ExportToImage 메서드를 이용
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {

            // Draws one controller's daily block starting at column datum, then advances datum by
            // 12, the block's width in columns (datum to datum+11), so the caller can place the
            // next controller to the right. On any exception it returns false and leaves datum
            // unchanged.
            try
            {
                //merge 처리, 타이틀 폰트 변경등 주요 그림을 다르게 처리할 경우
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                // 기본 데이터를 출력할때
                ExcelPrintDataForDaily(worksheet, datum, log);

                // Reached only when both drawing steps finish without throwing.
                datum += 12;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Describes the same ten channels for chart export. Temperature and humidity are
        /// setting/measure pairs under addresses 213 and 214, and the remaining eight are single
        /// series at width 10. The order is the one used by GetTrendDataItems and
        /// GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string title = controller.Name;
            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(title,
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true),
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)),
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222) { horizontalWidth = 10 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223) { horizontalWidth = 10 });
            
            return group;
        }

        /// <summary>
        /// Draws the fixed frame of one controller's block. EPPlus GetAddress takes the row first,
        /// so the variable named row holds a column index throughout this method. Row 4 holds the
        /// controller name, rows 5 and 6 hold the channel headings, and data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string address = string.Empty;

            // The name cell is merged across columns datum to datum+11 on row 4.
            row = datum + 11;
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            row = datum;
            row++;
            // The temperature heading spans columns datum and datum+1 on row 5. The two
            // pre-increments in the next call move to datum+2 and datum+3 for humidity, so these
            // two channels get a setting column and a measure column each.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            address = ExcelCellBase.GetAddress(5, ++row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            // The eight single channels take one column each, datum+4 to datum+11, merged over
            // rows 5 and 6 because they have no setting/measure sub-heading.
            row = datum + 4;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));
            row = datum + 5;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            row = datum + 6;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));
            row = datum + 7;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            row = datum + 8;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));
            row = datum + 9;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));
            row = datum + 10;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));
            row = datum + 11;
            address = ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10f, "", false, ref excelFontColor, ref excelCellColor4, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));

            // Row 6 gets setting/measure labels under the two paired channels, in columns datum to
            // datum+3, and each of those columns is set to width 6.63.
            row = datum;
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9f, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // A thin outline goes around the whole block, rows 4 to 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT and columns datum to datum+11.
            row = datum + 11;
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, row)
                , ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row)
                , ExcelBorderStyle.Thin);

            // Thin lines above and below heading row 5, and below row 6, separate the headings
            // from the data.
            row = datum + 11;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            row = datum;
            row += 11;
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted left edge on column datum+1, from row 6 to the last data row, marks the
            // split between the temperature setting and measure columns.
            row = datum + 1;
            address = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Thin side borders are set on the column ranges datum+2..datum+3, then datum+5,
            // datum+7 and datum+9 (each via row += 2), and a left border on datum+11.
            row = datum + 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            // Every data row except the last gets a dotted bottom line, and the last keeps the
            // thin outline from SetBorderAround. With DAILY_REPORT_TOTAL_RECORD_COUNT equal to N,
            // the loop covers rows 7 to N + 5.
            row = datum + 11;
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;

            }
        }

        /// <summary>
        /// Writes the logged values into the frame drawn above, one channel per column starting at
        /// datum; as in the layout method, row is a column index. Channels 213 and 214 pass true
        /// and advance by 2 to fill setting and measure columns. The others pass false and advance
        /// by 1, so channel 223 lands in column datum+11.
        /// </summary>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;

            row = datum;
            ExcelPrintLogValues(ws, logValues, 213, row, true);// temper
            row += 2;
            ExcelPrintLogValues(ws, logValues, 214, row, true);// humi
            row += 2;
            ExcelPrintLogValues(ws, logValues, 230, row, false);// oa_temper
            row++;
            ExcelPrintLogValues(ws, logValues, 231, row, false);// oa_humi
            row++;
            ExcelPrintLogValues(ws, logValues, 232, row, false);// ea_temper
            row++;
            ExcelPrintLogValues(ws, logValues, 233, row, false);// ea_humi
            row++;
            ExcelPrintLogValues(ws, logValues, 234, row, false);// mix_temper
            row++;
            ExcelPrintLogValues(ws, logValues, 235, row, false);// mix_humi
            row++;
            ExcelPrintLogValues(ws, logValues, 222, row, false);// monitoring_temper
            row++;
            ExcelPrintLogValues(ws, logValues, 223, row, false);// monitoring_humi
        }
        // Prepare to export trend data for Monitoring
        // 기본적인 처리로 다른 loggingType name 처리가 필요할 경우, overwrite
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Lists the ten channel labels in slot order, matching GetTrendDataItemAddress index
            // for index. Returns 10, or -1 when items is null.
            if (items == null) 
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper"));
            items.Add(Res2Str("monitoring_humi"));
            
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xffff marks an index outside 0–9; for example, index 10 or -1 returns 0xffff rather
            // than an address.
            ushort address = 0xffff;
            if (index == 0) address = 213;
            else if (index == 1) address = 214;
            else if (index == 2) address = 230;
            else if (index == 3) address = 231;
            else if (index == 4) address = 232;
            else if (index == 5) address = 233;
            else if (index == 6) address = 234;
            else if (index == 7) address = 235;
            else if (index == 8) address = 222;
            else if (index == 9) address = 223;
            return address;
        }

        //--------------------------------------------------
        // polling data processing
        // 다수의 polling 데이터가 요청될 경우, GetPollingDataCount의 값을 늘려주고
        // GetPollingData에서 id와 index에 따른 미리 정의된 polling data를 반환해 줌
        public int GetPollingDataCount()
        {
            // This count must match the indices GetPollingData answers (0 and 1); any other index
            // there yields null.
            return 2;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            // Each request is an 8-byte read frame: unit id and function 0x03, then the start
            // address and register count as big-endian 16-bit values, then the two bytes of
            // CRC.GetCRC16 over the first six bytes. BitConverter.GetBytes puts the low byte first
            // on little-endian machines, so tmp[1] is written before tmp[0]; for example, start
            // 200 (0x00C8) is sent as 0x00, 0xC8.
            ushort address;
            byte[] tmp = null;
            if (index == 0)
            {
                byte[] req_req = new byte[8];
                req_req[0] = id; req_req[1] = 0x03;

                // Reads 100 registers from address 200. The reply is 3 header bytes + 200 data
                // bytes + 2 CRC bytes = 205, the length CheckRecvData expects first.
                address = 200;
                tmp = BitConverter.GetBytes(address);
                req_req[2] = tmp[1]; req_req[3] = tmp[0];

                address = 100;
                tmp = BitConverter.GetBytes(address);
                req_req[4] = tmp[1]; req_req[5] = tmp[0];

                address = CRC.GetCRC16(req_req, 6);
                tmp = BitConverter.GetBytes(address);

                req_req[6] = tmp[1]; req_req[7] = tmp[0];
                return req_req;
            }
            else if (index == 1)
            {
                byte[] req_req = new byte[8];
                req_req[0] = id; req_req[1] = 0x03;

                // Reads 81 registers from address 300. The reply is 3 + 162 + 2 = 167 bytes, the
                // length CheckRecvData expects second.
                address = 300;
                tmp = BitConverter.GetBytes(address);
                req_req[2] = tmp[1]; req_req[3] = tmp[0];

                address = 81;
                tmp = BitConverter.GetBytes(address);
                req_req[4] = tmp[1]; req_req[5] = tmp[0];

                address = CRC.GetCRC16(req_req, 6);
                tmp = BitConverter.GetBytes(address);

                req_req[6] = tmp[1]; req_req[7] = tmp[0];
                return req_req;
            }
            // An index other than 0 or 1 returns null.
            return null;
        }

        // 조금더 processing이 필요할 경우, overwrite
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // 수신패킷에 대한 처리
            // response : id, fn, size, value, crc_H, crc_L
            if (controller.DataBufferingCount == 0)
            {
                // An empty buffer means the first reply is due. A 205-byte packet is passed to
                // BufferingData with start 0 and count 203, leaving out its last two bytes. Any
                // other length clears the buffer. Either way the method returns false, because the
                // data set is not complete yet.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // With the first part buffered, a 167-byte packet is passed with start 3 and count
                // 164, and only then does the method return true to signal a full set. A reply of
                // any other length, including a repeated 205-byte first reply, discards the
                // buffered part, so buffering begins again from the first reply.
                if (length == 167)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }
            // False covers both a stored first part and a rejected packet.
            return false;
        }

        //---------------------------------------------
        // print processing
        public int GetPrintPageWidth()
        {
            // This is the width PrintLogData fills: 100 each for temperature and humidity plus 8 ×
            // 50 for the single channels makes 600.
            return 600;
        }

        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // The layout runs down from y = 70: a controller name 30 high, then a 20-high channel
            // heading row at 100, a 20-high setting/measure row at 120, and data from 140.
            int topOffset = 70;
            int width = GetPrintPageWidth();

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, width, 30, mSFAlignmentCenter);

            topOffset += 30;
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            // Under the two paired channels the second row splits each 100-wide heading into
            // setting and measure halves; the single channels show only measure.
            topOffset += 20;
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
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);

            // leftOffset advances per channel by that channel's heading width (100 for the paired
            // ones, 50 for the rest), so each column of values sits under its heading. Changing a
            // heading width means changing the matching step here.
            topOffset += 20;
            int groupStart = topOffset;
            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, true, PageNo);//temper
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, true, PageNo);//humi
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)230, logValues, leftOffset, topOffset, false, PageNo);//oa_temper
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)231, logValues, leftOffset, topOffset, false, PageNo);//oa_humi
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)232, logValues, leftOffset, topOffset, false, PageNo);//ea_temper
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)233, logValues, leftOffset, topOffset, false, PageNo);//ea_humi
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234, logValues, leftOffset, topOffset, false, PageNo);//mix_temper
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)235, logValues, leftOffset, topOffset, false, PageNo);//mix_humi
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222, logValues, leftOffset, topOffset, false, PageNo);//monitoring_temper
            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223, logValues, leftOffset, topOffset, false, PageNo);//monitoring_humi
        }

        /// <summary>
        /// The view is initialised before it is returned, so callers receive it ready to show.
        /// </summary>
        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_HVACDDC470_OPMode_V230(controller);
            detailView.InitializeUI();
            return detailView;
        }

        //---------------------------------------------
        // controller 운영 및 모니터링 처리 부분
        public ControllerItem GetControllerItem(Controller controller)
        {
            // The value arguments are placeholder texts. UpdateUIForControllerItem later writes
            // Value1Current to Value4Current from each received packet.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%",
                Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃", Res2Str("mix_temp"), "-0℃",
                4, false, false, false);
        }

        /// <summary>
        /// When the controller does not answer, the item is reset through InitDataForNoReply
        /// instead of being updated from data.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // 통신 이상시 처리항목을 기술하면 됨.
            item.InitDataForNoReply();
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] buf = new byte[2];
            short tmp;
            // Address 373 chooses the source for the combined temperature/humidity text: 220/221
            // when it is non-zero, else 213/214. Values are signed 16-bit tenths, so raw 235 shows
            // "23.5℃" and raw -15 shows "-1.5℃".
            bool bUseSTH_CR5N = CalAddress.mGetConverterAddrToInt16(packet, 373) > 0;
            if (bUseSTH_CR5N)
            {
                tmp = CalAddress.mGetConverterAddrToInt16(packet, 220);//제어 대표 온도
                item.Value1Current = string.Format("{0:F1}℃", tmp * 0.1);
                tmp = CalAddress.mGetConverterAddrToInt16(packet, 221);//제어 대표 습도
                item.Value1Current += string.Format(" / {0:F1}%", tmp * 0.1);
            }
            else
            {
                tmp = CalAddress.mGetConverterAddrToInt16(packet, 213);//제어 대표 온도
                item.Value1Current = string.Format("{0:F1}℃", tmp * 0.1);
                tmp = CalAddress.mGetConverterAddrToInt16(packet, 214);//제어 대표 습도
                item.Value1Current += string.Format(" / {0:F1}%", tmp * 0.1);
            }

            tmp = CalAddress.mGetConverterAddrToInt16(packet, 230);//oa temper
            item.Value2Current = string.Format("{0:F1}℃", tmp * 0.1);
            // Each optional reading is always formatted, but it is shown only when its enable word
            // is non-zero, read through the helper that ignores the high bit. The words are 353
            // for OA, 354 for EA and 355 for mix.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            tmp = CalAddress.mGetConverterAddrToInt16(packet, 232);//ea temper
            item.Value3Current = string.Format("{0:F1}℃", tmp * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            tmp = CalAddress.mGetConverterAddrToInt16(packet, 234);//mix temper
            item.Value4Current = string.Format("{0:F1}℃", tmp * 0.1);
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // The run and warning flags are copied from the controller rather than decoded from
            // this packet. The item is marked connected on every call, while the no-answer case
            // goes through NoReplyForControllerItem.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        //-------------------------------------------
        // floor plan 처리 
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan drawing is delegated to the matching FPP singleton, which receives the
            // same packet.
            FPP_HVACDDC470_OPMode_V230.Instance.UpdateFPP(panel, controller, packet);
        }

        //-------------------------------------------
        // detail view 처리
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes the run state through XProtocolManager at address 244, the same word
            // CheckControllerIsRunning reads. "Run" and "Stop" are the texts passed for the two
            // states.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }

        /// <summary>
        /// Holds the lazily created instance. It is volatile so the unlocked null test in
        /// Instance() sees a completed assignment.
        /// </summary>
        private static volatile PT_HVACDDC470_OPMode_V230 _instance = null;
        /// <summary>
        /// The lock object, taken only while Instance() creates the first instance.
        /// </summary>
        private static object syncRoot = new object();
    }
}
