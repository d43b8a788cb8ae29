/*
 * Turns the register and packet data of one controller model into change messages, alarm lists,
 * trend statistics, Excel and printed reports, list-row values and a run command. A single shared
 * instance is built lazily under a lock and serves every controller, so all state for a controller
 * lives on its Controller object, chiefly recent_data and loggingDataForStatus slots 0 to 2.
 * TrendDataLogging adds each sample to a slot's max, min, sum and count while the related run flag
 * is 1. SummaryTrendData then turns these into rounded figures tagged 296, 297 and 298 and clears
 * the buffer, so it must run after the samples it should cover. The same three tags key the log
 * dictionaries read by the Excel and print writers, and GetTrendDataItemAddress returns them for
 * list indices 0 to 2. Excel output gives each controller a six-column block starting at column
 * datum, and ExcelPrintData moves datum six columns on after a successful write.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows;
using Common;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using Common.ExcelDraw;
using Util;
using System.Drawing.Printing;

// RCU-DDC201V-247
// 0x0C
// 4
// 0x0100
// LED ; PS1, PS2 
namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Inherits BaseProcessProtocolData, whose static colour fields and
    /// DAILY_REPORT_TOTAL_RECORD_COUNT set the look and height of the Excel block drawn below.
    /// </summary>
    public class PT_RCUDDC201V247 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Volatile, so a thread that finds a non-null reference outside the lock sees a fully
        /// built object; the field is set once and never cleared.
        /// </summary>
        private static volatile PT_RCUDDC201V247 _instance = null;
        /// <summary>
        /// Lock object used only to guard the first creation of the instance.
        /// </summary>
        private static object syncRoot = new object();
        //Singleton
        public static PT_RCUDDC201V247 Instance()
        {
            // Double-checked creation: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from building two instances.
            if (_instance == null)
                lock (syncRoot)
                    if (_instance == null)
                        _instance = new PT_RCUDDC201V247();

            // Every caller gets the same object, so nothing controller-specific may be stored on
            // it.
            return _instance;
        }

        // ІсУЗЗЗ
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // Builds the log text for a setting change at a register address, mostly in the form
            // "name changed-text : shown value". An address with no matching case returns the
            // empty string.
            string message = string.Empty;
            switch (address)
            {
                case 201:      //ЭмЧАЗчЗЄ`
                    // Codes 0, 1 and 2 map to speed names; any other value leaves message empty,
                    // so the result ends with ": " and no value after it.
                    if (value == 0)               ////'0' = ЕЭ, '1' = жа, '2' = ИT, '3' = ФX
                        message = Res2Str("low_speed");
                    else if (value == 1)
                        message = Res2Str("mid_speed");
                    else if (value == 2)
                        message = Res2Str("high_speed");
                    // Wraps the chosen word, e.g. value 2 gives "name changed-text : " followed by
                    // the high_speed text.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), message);                 
                    break;
                case 202:       // НЛ`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 204:       // НE`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 207:       // дi1` EЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 208:       // уi1` EЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 214:       // дi2` EЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 215:       // уi2` EЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 219:       // јcжY`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 220:       // вv`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 221:       // вТК1`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 222:       // вТК2`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 226:       // BFU1 ФЉO`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 227:       // BFU2 ФЉO`Я_ЧўpЧхЦНqЯ_НyÈрп_х{дЈx
                case 266:       // НЛЯp`aЛУx_ДХgI
                case 267:       // НЛ`aЛУx_ДХgI
                case 268:       // НEЯp`aЛУx_ДХgI
                case 269:       // НE`aЛУx_ДХgI
                case 282:       // PDФЉOaЛУx
                case 283:       // PDФЉO`aЛУx
                    // The number is followed by the unit with no space, e.g. value 30 and unit "%"
                    // give "name changed-text : 30%".
                    message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 203:     // ЭmЮВx
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 205:       // НЛNЏЌЩx_agÃвЧўp_h0 ЭЧўp(Lp`V)
                case 206:       // НЛNЏКЩx_agÃвЧўp_h0 ЭЧўp(Lp`V)
                case 209:       // дi1`NЏЌЩx_agÃвЧўp_h0 ЭЧўp(Lp`V)
                case 210:       // уi1`NЏКЩx_agÃвЧўp_h0 ЭЧўp(Lp`V)
                case 211:       // дi2`NЏЌЩx_agÃвЧўp_h0 ЭЧўp(Lp`V)
                case 212:       // уi2`NЏКЩx_agÃвЧўp_h0 ЭЧўp(Lp`V)
                case 229:       // BFU1 ФЉOxЯ_ЧўpЧхЦНqрф_needИх_h0 ЭЧўp(Lp`V)
                case 230:       // BFU2 ФЉOxЯ_ЧўpЧхЦНqрф_needИх_h0 ЭЧўp(Lp`V)
                case 231:       // BFU1 ФЉOxЯ_ЧўpЧхЦНqpC_needМх_h0 ЭЧўp(Lp`V)
                case 232:       // BFU2 ФЉOxЯ_ЧўpЧхЦНqpC_needМх_h0 ЭЧўp(Lp`V)
                case 233:       // BFU1 ФЉOxЯ_ЧўpЧхЦНqрф_echМх_h0 ЭЧўp(Lp`V)
                case 234:       // BFU2 ФЉOxЯ_ЧўpЧхЦНqрф_echМх_h0 ЭЧўp(Lp`V)
                case 235:       // BFU1 ФЉOxЯ_ЧўpЧхЦНqpC_echИх_h0 ЭЧўp(Lp`V)
                case 236:       // BFU2 ФЉOxЯ_ЧўpЧхЦНqpC_echИх_h0 ЭЧўp(Lp`V)
                case 237:       // BFU1 ФЉOxЯ_ЧўpЧхЦНq_x1Oи_h0 ЭЧўp(Lp`V)
                case 238:       // BFU2 ФЉOxЯ_ЧўpЧхЦНq_x1Oи_h0 ЭЧўp(Lp`V)
                    // For this group 0 is shown as the unused text rather than "0" with a unit;
                    // any other value prints as a number.
                    if (value == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 213:       // Нй_ЧўpЩЧxNЏaгP
                    // 251 is shown as always_on; every other value, e.g. 250, prints as the number
                    // with its unit.
                    if (value == 251)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_on"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 216:       // TОЧОЎЧxqЯ
                case 217:       // П_жйАnzБqЯ
                case 281:       // PDФЉOaqЯ
                    // Only 0 reads as unused; any nonzero value reads as used.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("unused") : Res2Str("used"));
                    break;
                case 218:       // уТК_ЧўpЧхЦНqпtЮhdl_0жНx{lз ш, 1гРЛВФ 
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("step") : Res2Str("proportion"));
                    break;
                case 223:      // н1_lПЗЛЧўpрфl[O_ажвЧўp
                case 224:      // н2_lПЗЛЧўpрфl[O_ажвЧўp
                    // Codes 0 to 6 each get a word, 1 and 2 prefixed with "BFU " and 4 as the
                    // literal "VAV"; a code above 6 leaves message empty.
                    if (value == 0)
                        message = Res2Str("unused");
                    else if (value == 1)
                        message = string.Format("BFU {0}", Res2Str("auto"));
                    else if (value == 2)
                         message = string.Format("BFU {0}", Res2Str("manual"));
                    else if (value == 3)
                        message = Res2Str("damper");
                    else if (value == 4)
                        message = "VAV";
                    else if (value == 5)
                        message = Res2Str("cooling");
                    else if (value == 6)
                        message = Res2Str("heating");
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), message);
                    break;
                case 225:      // СОv_ФЉOxЯaLBvВzБа-lPCТpл0:V~x1РаВ1:V~0т
                    // 0 gives direct_prop and any other value gives inverse_prop.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("direct_prop") : Res2Str("inverse_prop"));
                    break;
                case 228:       // c{ЫёПфФЉOxЯ'0'=CAVR, '1'=М1_l ,'2'=nzн1_lBFU
                    // Codes 0 to 2 map to "CAVR", exhaust_damper and exhaust_fan; other codes
                    // leave the value part empty.
                    if (value == 0)
                        message = "CAVR";
                    else if (value == 1)
                        message = Res2Str("exhaust_damper");
                    else if (value == 2)
                        message = Res2Str("exhaust_fan");
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), message);
                    break;
                case 260:        // EЧўpаs_-1ЧӯhИ(2)НЧўpр(т90)СЧўpЯа:1
                case 261:        // EЧўpаs_-1ЧӯhИ(2)НЧўpр(ф261)СЧўpЯа:1
                    // Exactly -25.1 is shown as unused; any other value prints as a number with
                    // its unit.
                    if (value == -25.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 262:        // EpC-1ЧӯhИ(2)НЧўpр(т96)СЧўpЯа:(ф263)-0.1VРвsЧв_
                case 263:        // EpC-1ЧӯhИ(2)НЧўpр(ф263)СЧўpЯа:(ф263)-0.1VРвsЧв_
                    // Exactly -0.1 is shown as unused; any other value prints with its unit.
                    if (value == -0.1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 264:        // EФX-5.1ЧӯhИ(2)НЧўpр(т98)СЧўpЯа:510(ф265)ФX-51.0VРвsЧв_
                case 265:        // EФX-5.1ЧӯhИ(2)НЧўpр(ф265)СЧўpЯа:510(ф265)ФX-51.0VРвsЧв_
                    // The unused value depends on recent_data[79], the flag that also picks whole
                    // or hundredths scaling in TrendDataLogging: -51 when it is 0 and -510 when it
                    // is 1. Any other pairing, e.g. -51 with flag 1, prints the number.
                    if (value == -51 && controller.recent_data[79] == 0)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == -510 && controller.recent_data[79] == 1)
                        message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        message = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 270:       // Д`ЭпвЭ'0' = П, '1' = р2
                    // 0 gives warning and any other value gives lamp2.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("warning") : Res2Str("lamp2"));
                    break;
                case 271:       // nzpн2Яп_'0' = ёК= зј, '1' = ФќР
                    // 0 gives manual and any other value gives auto.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("manual") : Res2Str("auto"));
                    break;
                case 273:       // р2sила '0' = ЭpЙ, '1' = ЭpГ
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("stop") : Res2Str("run"));
                    break;
                case 278:       //СреСё 0=ли, 1=lИ, 2=ФX, 3 = dp
                    // Four codes map to manual, temper, auto and dp; a code above 3 leaves the
                    // value part empty.
                    if (value == 0)
                        message = Res2Str("manual");
                    else if (value == 1)
                        message=  Res2Str("temper");
                    else if (value == 2)
                        message = Res2Str("auto");
                    else if (value == 3)
                        message = Res2Str("dp");
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), message);
                    break;
                case 279:       // anз '0' =  mmAq, '1' = Pa
                    // The unit names are literal strings, not resource lookups.
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? "mmAq" : "Pa");
                    break;
                case 280:       // 0 = иj _рЗп(А), '1' = иj рЗп_РЭ
                    message = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), (value == 0) ? Res2Str("interlock") : Res2Str("released"));
                    break;
            }
            return message;
        }

        /// <summary>
        /// A null items returns -1 without reading data. Otherwise the dictionary is cleared and
        /// refilled, so it holds only this packet's alarms, and no key is added twice.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            // Keys 0 to 7 follow bits 0 to 7 of byte 174, 8 to 15 bits of byte 173, and 16 to 18
            // bits 0 to 2 of byte 176. E.g. data[174]=0x05, data[173]=0x80 and data[176]=0 give
            // keys 0, 2 and 15 and a return of 3.
            items.Clear();
            ushort address = 174;
            if ((data[address] & 0x01) > 0)
                items.Add(0, Res2Str("fan_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(1, Res2Str("cooling1_alarm"));
            if ((data[address] & 0x04) > 0)
                items.Add(2, Res2Str("heating1_alarm"));
            if ((data[address] & 0x08) > 0)
                items.Add(3, Res2Str("filter_dp"));
            if ((data[address] & 0x10) > 0)
                items.Add(4, Res2Str("wl2_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(5, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(6, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(7, Res2Str("alarm_low_temper"));
            // Byte 173 is read after 174 and continues the key numbering at 8.
            address = 173;
            if ((data[address] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_high_temper"));
            if ((data[address] & 0x02) > 0)
                items.Add(9, Res2Str("low_humi_alarm"));
            if ((data[address] & 0x04) > 0)
                items.Add(10, Res2Str("high_humi_alarm"));
            if ((data[address] & 0x08) > 0)
                items.Add(11, Res2Str("low_dp_alarm"));
            if ((data[address] & 0x10) > 0)
                items.Add(12, Res2Str("high_dp_alarm"));
            if ((data[address] & 0x20) > 0)
                items.Add(13, Res2Str("bfu1_alarm"));
            if ((data[address] & 0x40) > 0)
                items.Add(14, Res2Str("bfu2_alarm"));
            if ((data[address] & 0x80) > 0)
                items.Add(15, Res2Str("dp_sensor_alarm"));
            // Only the three lowest bits of byte 176 become alarms.
            address = 176;
            if ((data[address] & 0x01) > 0)
                items.Add(16, Res2Str("cooling2_alarm"));
            if ((data[address] & 0x02) > 0)
                items.Add(17, Res2Str("heating2_alarm"));
            if ((data[address] & 0x04) > 0)
                items.Add(18, Res2Str("exhaust_fan_alarm"));
            // Returns the number of alarms found, 0 when no listed bit is set.
            return items.Count();
        }

        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Only bit 0 of byte 172 counts, e.g. 0x02 gives false and 0x03 gives true.
            if ((data[172] & 0x01) > 0)
                return true;
            else
                return false;
        }

        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            // Any nonzero byte among 174, 173, 176 and 175 counts. Byte 175 and bits 3 to 7 of
            // byte 176 have no entry in CheckWarningData, so this can be true while that method
            // returns 0.
            if (data[174] > 0 || data[173] > 0 || data[176] > 0 || data[175] > 0)
                return true;
            else
                return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // Adds one sample per call to slots 0 and 1 while recent_data[16] is 1, and to slot 2
            // while recent_data[17] is 1; each slot keeps max, min, sum and count.
            double val;
            // t_n7ahdm0
            if (controller.recent_data[16] == 1)  // '0' = HVAC OFF, '1' = HVAC ON
            {
                // No.3 96		ACT1_1 _
                val = (double)(controller.recent_data[96] * 0.1);
                // The first sample of a period seeds max, min and sum, so values left from an
                // earlier period are overwritten instead of compared.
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
                // Count drives both the average in SummaryTrendData and the seeding test above.
                controller.loggingDataForStatus[0].count++;

                // No.8 97		RH_1 ДXЙЯ
                val = (double)(controller.recent_data[97] * 0.1);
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
            }
            else
            {
                // While the flag is off, counts go to zero, so a later summary skips these slots
                // and the next sample starts a new period.
                controller.loggingDataForStatus[0].count = 0;
                controller.loggingDataForStatus[1].count = 0;
            }

            // No.9, No.16 17		DA DP ДXЙЯSР PND_21 НPFП И1Г_Л

            if (controller.recent_data[17] == 1)  // '0' = HVAC OFF, '1' = HVAC ON
            {
                // Flag value 1 keeps the raw whole number; anything else scales by 0.01, e.g. 150
                // gives 1.50.
                if (controller.recent_data[79] == 1)                // DP е
                    val = (double)(controller.recent_data[98]);
                else                                                        // DP РИ
                    val = (double)(controller.recent_data[98] * 0.01);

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
                // Slot 2 is reset on its own flag, independent of slots 0 and 1.
                controller.loggingDataForStatus[2].count = 0;
            }
       }

        public TrendLogItems SummaryTrendData(Controller controller)
        {
            // Turns each slot with samples into a trend item of rounded max, average, min and the
            // current setpoint. Slots with count 0 are left out, so the result can hold zero to
            // three items.
            double max = 0;
            double min = 0;
            double avg = 0;
            TrendLogItems items = new TrendLogItems(controller);
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // E.g. sum 70.5 over count 3 gives 23.5; Math.Round uses its default to-even rule
                // at midpoints.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Tag 296 is the temperature tag also used by ExcelExportTemplate, the Excel
                // writer and PrintLogData; its setpoint is recent_data[4] in tenths.
                items.AddTrendItem(296, max, avg, min, (double)controller.recent_data[4] * 0.1, true);
            }
            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // Tag 297 is paired with the setpoint in recent_data[82], also in tenths.
                items.AddTrendItem(297, max, avg, min, (double)controller.recent_data[82] * 0.1, true);
            }
            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);

                double setval = 0;
                // The setpoint uses the same recent_data[79] scaling as the samples in
                // TrendDataLogging, so both come out in the same unit.
                if (controller.recent_data[79] == 1)                // DP е
                    setval = controller.recent_data[7];
                else                                                        // DP РИ
                    setval = controller.recent_data[7] * 0.01;

                items.AddTrendItem(298, max, avg, min, setval, true);
            }
            // The buffer is cleared only after all three slots have been read, and the period
            // start time is reset for the next summary.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;
            return items;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the frame, then the values, into the block at column datum. An exception in
            // either step returns false and leaves datum unchanged.
            try
            {
                ExcelBaseLayoutForRCUV247Daily(worksheet, datum, controller.Name);
                ExcelPrintDataForRCUV247Daily(worksheet, datum, log);
                // Moves datum past this block's six columns so the next controller starts beside
                // it.
                datum += 6;
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string name = controller.Name;
            ExcelTrendGroup group;
            // Three groups in the same order as GetTrendDataItems; each pairs a setting entry
            // (flag true) and a measure entry (flag false) that share one tag.
            ExcelTrenditems[] items = new ExcelTrenditems[3]
            {
                new ExcelTrenditems(
                    Res2Str("temper"), 
                    new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), 296, true), 
                        new ExcelTrenditem(Res2Str("measure"), 296, false)
                    }
                ),
                new ExcelTrenditems(
                    Res2Str("humi"),
                    new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), 297, true), 
                        new ExcelTrenditem(Res2Str("measure"), 297, false)
                    }
                ),
                new ExcelTrenditems(
                    Res2Str("dp"),
                    new ExcelTrenditem[]
                    {
                        new ExcelTrenditem(Res2Str("setting"), 298, true), 
                        new ExcelTrenditem(Res2Str("measure"), 298, false)
                    }
                ),
            };
            group = new ExcelTrendGroup(name, items);
            return group;
        }

        private void ExcelBaseLayoutForRCUV247Daily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // Draws the fixed frame for one controller. ExcelCellBase.GetAddress takes row first,
            // then column, so datum is a column and the fixed numbers are rows: row 4 name, row 5
            // group labels, row 6 setting/measure labels, rows 7 on data. The local row mostly
            // holds column numbers here.
            if (ws == null)
                return;

            int row;
            string address = string.Empty;
            // datum + 5 is the last column of the six-column block.
            row = datum + 5;

            // The name cell spans row 4 from column datum to datum + 5.
            address = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                controllerName);

            
            // Temperature label spans columns datum and datum + 1 on row 5.
            row = datum;  row++;
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("temper"));

            row = row + 1;
            // Arguments are evaluated left to right, so with row at datum + 2 the range is datum +
            // 2 to datum + 3 and row ends at datum + 3.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("humi"));

            row = row + 1;
            // Same step again, giving columns datum + 4 to datum + 5 for the dp label.
            address = ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor7,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("dp"));

            // Нйvh7k B
            row = datum;
            // Row 6 alternates setting and measure labels across the six columns, starting with
            // setting at column datum.
            address = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            // Column widths are set by the column index held in row.
            ws.Column(row).Width = 6.63;        //47 pixel
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;        //47 pixel
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63;        //47 pixel
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;        //47 pixel
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("setting"));
            ws.Column(row).Width = 6.63;        //47 pixel
            address = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 10, "", false,
                ref BaseProcessProtocolData.excelFontColor,
                ref BaseProcessProtocolData.excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous,
                ExcelVerticalAlignment.Center,
                Res2Str("measure"));
            ws.Column(row).Width = 6.63;        //47 pixel

            // йз хы

            row = datum + 5;
            // ХЉ
            SetBorderAround(ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                ExcelBorderStyle.Thin);

            // СхСз ХЉ
            row = datum + 5;
            // The outer thin border drawn above runs from row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, the last record row; here row 5 gets lines above
            // and below across the block.
            address = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // П
            row = datum;
            row += 5;
            // Row 6 gets a line under the setting/measure labels.
            address = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // п ХЉ
            address = ExcelCellBase.GetAddress(6, datum, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            // Every column from row 6 to the last record row gets a dotted right edge.
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Dotted;

            // Ка
            row = datum + 1;
            // Thin right edges on columns datum + 1, datum + 3 and datum + 5 from row 5 down
            // replace the dotted ones and separate the three setting/measure pairs.
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;
            row += 2;
            address = ExcelCellBase.GetAddress(5, row, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Бл Ка (сИСИтБг)
            row = Convert.ToChar(datum + 5);
            // Dotted lines go under rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT; the last record
            // row is left out because the outer thin border already closes it.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        private void ExcelPrintDataForRCUV247Daily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Fills the frame drawn by ExcelBaseLayoutForRCUV247Daily. A null sheet or log writes
            // nothing, and a tag missing from the log leaves its two columns blank.
            if (ws == null)
                return;
            if (logValues == null)
                return;

            int row;
            string address = string.Empty;

            // row becomes datum + 1, the measured column of the temperature pair.
            row = datum;
            row++;

            if (logValues.ContainsKey(296))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(296, out values) == true)
                {
                    if (values != null)
                    {
                        // Record i goes to row i + 7. Each array needs at least
                        // DAILY_REPORT_TOTAL_RECORD_COUNT entries, or the index throws and
                        // ExcelPrintData returns false.
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Records whose bSet is false leave their cells empty.
                            if (values[i].bSet == true)
                            {
                                // guide fills the setting column and avg the measured column,
                                // matching the row 6 labels.
                                address = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }

            }

            // Humidity uses columns datum + 2 (setting) and datum + 3 (measured).
            row = row + 1;


            if (logValues.ContainsKey(297))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(297, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, address, 8, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }

            }

            // dp uses columns datum + 4 (setting) and datum + 5 (measured).
            row = row + 2;

            if (logValues.ContainsKey(298))
            {
                LogValue[] values = null;
                if (logValues.TryGetValue(298, out values) == true)
                {
                    if (values != null)
                    {
                        for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (values[i].bSet == true)
                            {
                                address = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[i].guide);

                                address = ExcelCellBase.GetAddress(i + 7, row + 1);
                                SetExcelText(ws, address, 8, "", false,
                                    ref BaseProcessProtocolData.excelFontColor,
                                    ref BaseProcessProtocolData.excelCellColor2,
                                    ExcelHorizontalAlignment.CenterContinuous,
                                    ExcelVerticalAlignment.Center,
                                    values[i].avg);
                            }
                        }
                    }
                }

            }
        }

        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // A null list returns -1. The names are added in the order that
            // GetTrendDataItemAddress maps to tags 296, 297 and 298.
            if (items == null)
                return -1;
            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add(Res2Str("dp"));
            return items.Count();
        }

        public ushort GetTrendDataItemAddress(int index)
        {
            // Any index other than 0, 1 or 2 yields 65535.
            ushort address = 65535;
            if (index == 0)
                address = 296;
            else if (index == 1)
                address = 297;
            else if (index == 2)
                address = 298;
            return address;
        }

        public int GetPollingDataCount()
        {
            return -1;
        }

        public byte[] GetPollingData(byte id, int index)
        {
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            return false;
        }

        public int GetPrintPageWidth()
        {
            // Matches the three 100-unit columns that PrintLogData draws side by side.
            return 300;
        }

        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws the name band at top 70 (30 high), the group labels at 100, the
            // setting/measure labels at 120 (each 50 wide) and the values from 140, all in the
            // units of g.
            int top = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, top, pageWidth, 30, mSFAlignmentCenter);
            top += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset + 0, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, top, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("dp"), g, mNormalFont, leftOffset + 200, top, 100, 20, mSFAlignmentCenter);

            top += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 0, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, top, 50, 20, mSFAlignmentCenter);

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, top, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, top, 50, 20, mSFAlignmentCenter);

            top += 20;
            // Each tag is handed the same top and page number, and leftOffset moves 100 after each
            // one so its values sit under its own two labels.
            PrintLogDataItem(g, 296, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 297, logValues, leftOffset, top, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 298, logValues, leftOffset, top, true, PageNo);

        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers get a built view.
            BaseDetailView view = new DV_RCUDDC201V247(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // Units are ℃, % and ㎜Aq; UpdateUIForControllerItem may still show the third value in
            // Pa.
            return new ControllerItem(
                controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper"), "℃", 
                Res2Str("humi"), "%", 
                Res2Str("dp"), "㎜Aq", 
                "", "", 
                3, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply, the item's own routine resets its shown data; controller is not used.
            item.InitDataForNoReply();
        }

        // Ъ1 ptO7kО7
        // БA v дi1_л_lИ_zl БШrtO7k0
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // дi1_л_lИ (temp_sensor)
            byte[] sData = new byte[2];
            // Each value is a signed 16-bit number with the high byte at the lower index; on a
            // little-endian machine packet[195]=0x00 and packet[196]=0xEB give 235, shown as
            // "23.5℃", and 0xFF, 0xF6 give -10, shown as "-1.0℃".
            sData[0] = packet[196];
            sData[1] = packet[195];
            short target = BitConverter.ToInt16(sData, 0);
            item.Value1Current = String.Format("{0:F1}", target * 0.1) + "℃";

            // уi1_л_lИ (rh_sensor)
            sData = new byte[2];
            sData[0] = packet[198];
            sData[1] = packet[197];
            target = BitConverter.ToInt16(sData, 0);
            // Humidity is decoded the same way in tenths, e.g. 455 gives "45.5%".
            item.Value2Current = String.Format("{0:F1}", target * 0.1) + "%";

            // PND_21 (pnd_1)
            sData = new byte[2];
            sData[0] = packet[200];
            sData[1] = packet[199];
            target = BitConverter.ToInt16(sData, 0);
            // When packet[162] is 0 the value is hundredths shown as mmAq (150 gives "1.50㎜Aq");
            // otherwise it is a whole number in Pa (150 gives "150Pa").
            if (packet[162] == 0)       //No.27 anз
                item.Value3Current = String.Format("{0:F2}" + "㎜Aq", target * 0.01);
            else
                item.Value3Current = target + "Pa";

            // Temperature and humidity are shown only when packet[36] is 1; any other value hides
            // both.
            if (packet[36] == 1)
            {
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
            }
            else
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
            }

            // The third value is shown only when packet[38] is 1.
            if (packet[38] == 1)
            {
                item.IsShowValue3 = true;
            }
            else
            {
                item.IsShowValue3 = false;
            }

            // Running and warning state are copied from the controller, not re-read from this
            // packet; IsConnected is set because a packet arrived.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        // Ъ1 БШГ <FP>
        // БA v -262rtO7Б
        // Ы1 РА GPrAц др. rАx 1cq ПА Й Б vЮЛ.
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared FPP_RPCDDC201V247001 instance with the
            // same panel, controller and packet.
            FPP_RPCDDC201V247001.Instance.UpdateFPP(panel,controller, packet);
        }

        // Ъ1 ptO7kО7
        // БA v зlH _рЭ
        public void RunControl(Controller controller, bool bRun)
        {
            // Writes through XProtocolManager at address 284, passing run_handling as the label
            // and "Run"/"Stop" as texts picked by bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 284, 1, bRun, "Run", "Stop");
        }

        // Clock2
        public void SetClock(Controller controller)
        {
        }
    }
}
