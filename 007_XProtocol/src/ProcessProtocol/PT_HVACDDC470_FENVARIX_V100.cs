/*
 * Handles one HVAC controller type. It builds two Modbus read requests, one for registers 200–299
 * and one for 300–380, and joins their replies into one buffer. From the buffered registers it
 * derives run state, warnings and change-log text. It also feeds ten temperature and humidity
 * channels to trend logging, Excel daily sheets, printed pages and list-map items. One shared
 * instance serves every controller, while per-device data lives on the Controller argument.
 * Replies must come in polling order, and the ten channels keep one fixed order in every method
 * here, so a change to one channel list means changing them all.
 */
namespace XProtocol.ProcessProtocol
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Util;
    using Microsoft.Win32;
    using OfficeOpenXml;
    using OfficeOpenXml.Drawing.Chart;
    using System.Drawing;
    using OfficeOpenXml.Style;
    using XProtocol.DetailView;
    using XControls;
    using Common;

    /// <summary>
    /// Has no fields of its own besides the singleton pair below; per-device data is always read
    /// from or written to the Controller passed in.
    /// </summary>
    class PT_HVACDDC470_FENVARIX_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes a fully constructed instance visible to threads that test _instance
        /// outside the lock in Instance().
        /// </summary>
        private static volatile PT_HVACDDC470_FENVARIX_V100 _instance = null;
        private static object syncRoot = new Object();
        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// building one.
        /// </summary>
        static public PT_HVACDDC470_FENVARIX_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new PT_HVACDDC470_FENVARIX_V100();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the text logged when a setting register changes: the item name, the "changed"
        /// resource text, a colon, then either the value with its unit or a word for a coded value.
        /// The case for the address picks the wording, and an address with no case, or a code with
        /// no branch, yields an empty string. Example: address 300, name "X", value 22.5, unit "℃"
        /// gives "X &lt;changed&gt; : 22.5℃", with no space between value and unit.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string reservedString = string.Empty;

            switch (address)
	        {
                case 248:
                case 249:
                case 250:
                case 251:
                case 252:
                case 253:
                case 258:
                case 375:
                    // For these addresses 0 means the setting is off, so the unused word replaces
                    // the number; any other value, such as 3, prints as "3" plus the unit.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else reservedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 254:
                case 255:
                    // These two use -20.1 instead of 0 as the off marker, so a value of 0 still
                    // prints as a number with its unit.
                    if (value == -20.1) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else reservedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 256:
                case 257:
                    // Here -0.1 is the off marker; 0 and every other value print as numbers with
                    // the unit.
                    if (value == -0.1) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else reservedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 259:
                case 260:
                case 261:
                case 262:
                case 263:
                case 264:
                case 294:
                case 295:
                case 296:
                case 297:
                case 298:
                case 299:
                case 300:
                case 301:
                case 302:
                case 303:
                case 306:
                case 307:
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
                case 378:
                    // Plain numeric settings: no value is special, so even 0 prints as "0"
                    // followed by the unit.
                    reservedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 265:
                    // Coded selector: 0 is unused, 5 and 6 name the two proportional modes, and
                    // any other value prints the number followed by the step word in place of the
                    // unit, so 2 becomes "2" plus the step word.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 5) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 6) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else reservedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 266:
                    // Only 0 and 1 are matched exactly; every other value, including 2 or 7, is
                    // reported as heating.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    break;
                case 267:
                    // Same pattern as 265, but the proportional codes move up by one to 6 and 7,
                    // so 5 here prints as "5" plus the step word.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 6) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 7) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else reservedString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    break;
                case 268:
                    // Proportional codes are 3 and 4; unlike 265 and 267, any other nonzero value
                    // prints only the step word, without its number.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 3) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else if (value == 4) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    else  reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    break;
                case 325:
                case 326:
                case 327:
                case 328:
                    // Maps codes 0 to 11 onto a label: 0 to 4 use resource text, while 5 to 11 are
                    // written as fixed abbreviations. A value above 11, or a fraction, matches no
                    // branch and leaves the result empty.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                    else if (value == 1) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                    else if (value == 2) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                    else if(value == 3) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    else if(value == 4) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                    else if(value == 5) reservedString = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));
                    else if(value == 6) reservedString = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));
                    else if(value == 7) reservedString = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));
                    else if(value == 8) reservedString = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));
                    else if(value == 9) reservedString = string.Format("{0} {1} : Mix", itemName, Res2Str("changed"));
                    else if(value == 10) reservedString = string.Format("{0} {1} : S/Fan", itemName, Res2Str("changed"));
                    else if(value == 11) reservedString = string.Format("{0} {1} : R/Fan", itemName, Res2Str("changed"));
                    break;
                case 337:
                    // Two-way choice: 0 gives one resource label and any nonzero value gives the
                    // dehumidification label.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else  reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    break;
                case 339:
                case 340:
                case 341:
                    // 0 selects sequential switching; every other value is shown as integral
                    // shift.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial_switching"));
                    else  reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;
                case 269:
                case 351:
                case 352:
                case 353:
                case 354:
                case 355:
                case 362:
                    // On/off flags: only 0 and 1 have labels, and any other value leaves the
                    // result empty.
                    if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                case 373:
                    // 0 prints a fixed model text and any other value prints AI.
                    // UpdateUIForControllerItem reads this same register to choose which
                    // temperature and humidity registers it shows.
                    if (value == 0) reservedString = string.Format("{0} {1} : STH-CR5N", itemName, Res2Str("changed"));
                    else  reservedString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                    break;
                case 376:
                    // The meaning of this register depends on recent_data[66]. In mode 1, codes 1
                    // to 4 are steps and 5 and 6 are proportional; in mode 2, codes 1 to 5 are
                    // steps and 6 and 7 are proportional. Any other mode, or an unlisted code,
                    // gives an empty string, and the step lines use literal text where the other
                    // lines use resource keys.
                    if (controller.recent_data[66] == 1)
                    {
                        if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) reservedString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) reservedString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) reservedString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) reservedString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else if (controller.recent_data[66] == 2)
                    {
                        if (value == 0) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1) reservedString = string.Format("{0} 변경 : 1스텝", itemName);
                        else if (value == 2) reservedString = string.Format("{0} 변경 : 2스텝", itemName);
                        else if (value == 3) reservedString = string.Format("{0} 변경 : 3스텝", itemName);
                        else if (value == 4) reservedString = string.Format("{0} 변경 : 4스텝", itemName);
                        else if (value == 5) reservedString = string.Format("{0} 변경 : 5스텝", itemName);
                        else if (value == 6) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 7) reservedString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
            }

            // Callers get an empty string, never null, when no wording applies.
            return reservedString;
        }

        // 경고 데이터를 Dict 형태로 반환하고 경고 전체 개수 반환
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // Fills items with one entry per set alarm bit in registers 245 and 246 and returns
            // how many entries there are; a null dictionary returns -1 without reading data.
            if (items == null)
                return -1;

            // Cleared first so alarms from an earlier call do not linger, and so Add cannot throw
            // on a key left over from that call.
            items.Clear();

            // CalAddress turns the register number into a byte offset in data. The byte at
            // offset+1 is examined first for keys 0 to 5.
            int address = CalAddress.mGetConverterAddressPos(245);
            if ((data[address + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[address + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[address + 1] & 0x10) > 0) items.Add(2, Res2Str("control_temper_sensor"));
            if ((data[address + 1] & 0x20) > 0) items.Add(3, Res2Str("control_humi_sensor"));
            if ((data[address + 1] & 0x40) > 0) items.Add(4, Res2Str("monitoring_temper"));
            if ((data[address + 1] & 0x80) > 0) items.Add(5, Res2Str("monitoring_humi"));
            // Keys 6 to 13 come from the byte at the register's own offset.
            if ((data[address] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));
            if ((data[address] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));
            if ((data[address] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));
            if ((data[address] & 0x10) > 0) items.Add(10, Res2Str("comp3_alarm"));
            if ((data[address] & 0x20) > 0) items.Add(11, Res2Str("comp4_alarm"));
            if ((data[address] & 0x40) > 0) items.Add(12, Res2Str("heater_alarm"));
            if ((data[address] & 0x80) > 0) items.Add(13, Res2Str("humidifier_alarm"));

            // Register 246 continues the key numbering from 14 to 28, again reading the byte at
            // offset+1 before the byte at offset.
            address = CalAddress.mGetConverterAddressPos(246);
            if ((data[address + 1] & 0x01) > 0) items.Add(14, Res2Str("wl"));
            if ((data[address + 1] & 0x02) > 0) items.Add(15, Res2Str("water_level_meter_check"));
            if ((data[address + 1] & 0x04) > 0) items.Add(16, Res2Str("low_water_level"));
            if ((data[address + 1] & 0x08) > 0) items.Add(17, Res2Str("alarm_low_temper"));
            if ((data[address + 1] & 0x10) > 0) items.Add(18, Res2Str("alarm_high_temper"));
            if ((data[address + 1] & 0x20) > 0) items.Add(19, Res2Str("low_humi_alarm"));
            if ((data[address + 1] & 0x40) > 0) items.Add(20, Res2Str("high_humi_alarm"));
            if ((data[address + 1] & 0x80) > 0) items.Add(21, Res2Str("water_supply_alarm"));
            if ((data[address] & 0x01) > 0) items.Add(22, Res2Str("dp_alarm"));
            if ((data[address] & 0x04) > 0) items.Add(23, Res2Str("oa_temper_sensor"));
            if ((data[address] & 0x08) > 0) items.Add(24, Res2Str("oa_humi_sensor"));
            if ((data[address] & 0x10) > 0) items.Add(25, Res2Str("sa_temper_sensor"));
            if ((data[address] & 0x20) > 0) items.Add(26, Res2Str("sa_en_humi_sensor"));
            if ((data[address] & 0x40) > 0) items.Add(27, Res2Str("mix_temp_sensor"));
            if ((data[address] & 0x80) > 0) items.Add(28, Res2Str("mix_humi_sensor"));
            
            // Example: if the byte at register 245's offset+1 is 0x03 and every other examined bit
            // is clear, keys 0 and 1 are added and 2 is returned.
            return items.Count();
        }

        // 장비 가동 상태 정보 추출
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // Running is bit 0x01 of the byte at register 244's offset+1; the other bits of that
            // register do not affect the result.
            int address = CalAddress.mGetConverterAddressPos(244);
            if ((data[address + 1] & 0x01) > 0) return true;
            return false;
        }

        // 장비 경고 정보 추출
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int address = CalAddress.mGetConverterAddressPos(245);
            // Any nonzero byte among the four consecutive bytes from register 245's offset counts.
            // A set bit that CheckWarningData gives no key, such as 0x04 in the byte at offset+1,
            // still reports a warning even when that method returns 0.
            if (data[address] > 0 || data[address+1] > 0 || data[address+2] > 0 || data[address+3] > 0) return true;
            return false;
        }

        public void TrendDataLogging(Controller controller)
        {
            // recent_data[173] chooses which pair of recent_data entries feed trend channels 0 and
            // 1: entries 20 and 21 when it is nonzero, 13 and 14 when it is zero. Each AccumTrend
            // call passes a recent_data index, a factor of 0.1 and the channel number.
            bool bTrendSettingNMeasure = ((controller.recent_data[173] > 0) ? true : false);    // false N, true M
            if (bTrendSettingNMeasure)
            {
                AccumTrend(controller, 20, 0.1, 0);
                AccumTrend(controller, 21, 0.1, 1);
            }
            else
            {
                AccumTrend(controller, 13, 0.1, 0);    
                AccumTrend(controller, 14, 0.1, 1);    
            }
            
            // Channels 2 and 3 get a sample only while recent_data[153] is nonzero; otherwise they
            // are passed to InitTrend on each call.
            if(controller.recent_data[153] > 0)     // OA 센서 사용
            {
                AccumTrend(controller, 30, 0.1, 2);
                AccumTrend(controller, 31, 0.1, 3);
            }
            else
            {
                InitTrend(controller, 2);
                InitTrend(controller, 3);
            }
            
            // Channels 4 and 5 follow the same rule, switched by recent_data[154].
            if (controller.recent_data[154] > 0)    // EA 센서 사용
            {
                AccumTrend(controller, 32, 0.1, 4);
                AccumTrend(controller, 33, 0.1, 5);
            }
            else
            {
                InitTrend(controller, 4);
                InitTrend(controller, 5);
            }

            // Channels 6 and 7 follow the same rule, switched by recent_data[155].
            if (controller.recent_data[155] > 0)    // Mix 센서 사용
            {
                AccumTrend(controller, 34, 0.1, 6);
                AccumTrend(controller, 35, 0.1, 7);
            }
            else
            {
                InitTrend(controller, 6);
                InitTrend(controller, 7);
            }


            // Channels 8 and 9 take recent_data entries 22 and 23 and are switched by
            // recent_data[151]. Channel numbers 0 to 9 line up with the indexes used by
            // GetTrendDataItems.
            if (controller.recent_data[151] > 0)
            {
                AccumTrend(controller, 22, 0.1, 8);
                AccumTrend(controller, 23, 0.1, 9);
            }
            else
            {
                InitTrend(controller, 8);
                InitTrend(controller, 9);
            }
        }

        /// <summary>
        /// Turns the samples gathered by TrendDataLogging into a TrendLogItems, with one
        /// StatTrendData call per channel giving its register, channel number and setpoint. Only
        /// the first two channels pass a setpoint with true; for example, recent_data[59] = 235
        /// gives 23.5. The other eight pass 0 and false.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logItems = new TrendLogItems(controller);

            StatTrendData(controller, logItems, 213, 0, 1, controller.recent_data[59] * 0.1, true);
            StatTrendData(controller, logItems, 214, 1, 1, controller.recent_data[60] * 0.1, true);
            StatTrendData(controller, logItems, 230, 2, 1, 0d, false);
            StatTrendData(controller, logItems, 231, 3, 1, 0d, false);
            StatTrendData(controller, logItems, 232, 4, 1, 0d, false);
            StatTrendData(controller, logItems, 233, 5, 1, 0d, false);
            StatTrendData(controller, logItems, 234, 6, 1, 0d, false);
            StatTrendData(controller, logItems, 235, 7, 1, 0d, false);
            StatTrendData(controller, logItems, 222, 8, 1, 0d, false);
            StatTrendData(controller, logItems, 223, 9, 1, 0d, false);

            // The reset comes after all ten StatTrendData calls, so the next summary starts from
            // this moment.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return logItems;
        }
        

        // 기본레이아웃을 선택한 문서에 출력
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            // Draws the labels and borders, then fills the values, for one controller block that
            // starts at column datum; it returns false if either step throws.
            try
            {
                // 로우 참조 위치 설정 : 제어목록의 row 참조
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                // 기본 데이터 설정
                ExcelPrintDataForDaily(worksheet, datum, log);

                // The block spans columns datum to datum+11, so adding 12 places the next
                // controller in the column right after it. When an exception occurs, this line is
                // never reached and datum is left unchanged.
                datum += 12;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the same ten channels in the same order for trend export. The first two groups
        /// pair a setting item, flagged true, with a measure item on the same register; the other
        /// eight hold one register each with horizontalWidth 10.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupname = controller.Name;
             Common.ExcelDraw.ExcelTrendGroup templateList;
            ExcelDraw.ExcelTrenditems[] dataGroup = new ExcelDraw.ExcelTrenditems[10]
            { 
                new ExcelDraw.ExcelTrenditems(Res2Str("temper"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213))
                , new ExcelDraw.ExcelTrenditems(Res2Str("humi"), new ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true), new ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214))
                , new ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper"), 222){ horizontalWidth = 10 }
                , new ExcelDraw.ExcelTrenditems(Res2Str("monitoring_humi"), 223){ horizontalWidth = 10 }
            };

            templateList = new ExcelDraw.ExcelTrendGroup(groupname, dataGroup);
            return templateList;
        }


        #region 엑셀 출력 설정
        //
        // 엑셀 출력 설정
        //

        /// <summary>
        /// 일간리포트 -  기본 레이아웃 출력
        /// </summary>
        /// <param name="ws">워크시트</param>
        /// <param name="datum">시작 row</param>
        /// <param name="controllerName">장비명</param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // ExcelCellBase.GetAddress takes the row before the column, so datum here is a column.
            // Row 4 holds the controller name, row 5 the item names and row 6 the setting and
            // measure headers. Rows 7 to 6 plus DAILY_REPORT_TOTAL_RECORD_COUNT hold the data
            // written by ExcelPrintDataForDaily.
            if (ws == null) return;

            int i;
            string cellAddress = string.Empty;

            // 장비명, 제목 셀 병합 및 설정
            i = datum + 11;

            // Merges row 4 over columns datum to datum+11 so the name spans the whole block.
            cellAddress = ExcelCellBase.GetAddress(4, datum, 4, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, true, ref excelFontColor, ref excelCellColor,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);
            // Temperature takes two columns in row 5, datum and datum+1, because it has both a
            // setting and a measure column below it.
            i = datum; i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("temper"));

            i += 1;
            // Arguments are evaluated left to right, so the start column is datum+2 and i is then
            // raised to datum+3 for the end. Humidity therefore spans datum+2 to datum+3, and i is
            // left at datum+3.
            cellAddress = ExcelCellBase.GetAddress(5, i, 5, i += 1);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("humi"));

            i += 1;
            // From here each item is a single column merged down over rows 5 and 6, since it has
            // no setting and measure split. OA temperature lands in column datum+4 and monitoring
            // humidity in datum+11, with the fill alternating between two colours item by item.
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor3,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_temper"));

            i += 1;
            cellAddress = ExcelCellBase.GetAddress(5, i, 6, i);
            ws.Cells[cellAddress].Merge = true;
            SetExcelText(ws, cellAddress, 10, string.Empty, false, ref excelFontColor, ref excelCellColor4,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("monitoring_humi"));


            // The setting and measure headers in row 6 cover only the first four columns, and i is
            // the column, so the 6.63 width is applied to columns datum to datum+3.
            i = datum;
            cellAddress = ExcelCellBase.GetAddress(6, i);
            SetExcelText(ws, cellAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(i).Width = 6.63;

            // The prefix increment moves to the next column before the address is built, so
            // GetAddress receives datum+1.
            cellAddress = ExcelCellBase.GetAddress(6, i += 1);
            SetExcelText(ws, cellAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(i).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, i += 1);
            SetExcelText(ws, cellAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor5,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(i).Width = 6.63;

            cellAddress = ExcelCellBase.GetAddress(6, i += 1);
            SetExcelText(ws, cellAddress, 9, string.Empty, false, ref excelFontColor, ref excelCellColor6,
                ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(i).Width = 6.63;


            // 외각선 그리기
            i = datum + 11;
            // The outline runs from row 4 to row 6 plus the record count and across the twelve
            // columns, enclosing the headers and every data row.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, i),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), datum),
                ExcelCellBase.GetAddress((6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i)
                , ExcelBorderStyle.Thin);

            i = datum; i += 11;
            cellAddress = ExcelCellBase.GetAddress(5, datum, 5, i);
            ws.Cells[cellAddress].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            i = datum; i += 11;
            cellAddress = ExcelCellBase.GetAddress(6, datum, 6, i);
            ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // A dotted left edge on column datum+1, from row 6 down, separates the temperature
            // setting column from its measure column.
            i = datum; i += 1;
            cellAddress = ExcelCellBase.GetAddress(6, i, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            i = datum; i += 2;
            // Same evaluation order as above: the range covers columns datum+2 to datum+3 and
            // leaves i at datum+3, so the next step of two reaches datum+5.
            cellAddress = ExcelCellBase.GetAddress(5, i, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i += 1);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Columns datum+5, datum+7 and datum+9 get thin left and right edges in turn. Column
            // datum+11 gets only a left edge, since its right side lies on the outline.
            i += 2;
            cellAddress = ExcelCellBase.GetAddress(5, i, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            i += 2;
            cellAddress = ExcelCellBase.GetAddress(5, i, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            i += 2;
            cellAddress = ExcelCellBase.GetAddress(5, i, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[cellAddress].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            i += 2;
            cellAddress = ExcelCellBase.GetAddress(5, i, (6 + DAILY_REPORT_TOTAL_RECORD_COUNT), i);
            ws.Cells[cellAddress].Style.Border.Left.Style = ExcelBorderStyle.Thin;

            i = datum + 11;
            // Dotted bottom edges go on rows 7 through 5 plus the record count, and the last data
            // row takes the outline's bottom edge. Example: with a count of 24, rows 7 to 29 get
            // dotted lines and row 30 is closed by the outline.
            for (int k = 0; k < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; k++)
            {
                cellAddress = ExcelCellBase.GetAddress((k + 7), datum, (k + 7), i);
                ws.Cells[cellAddress].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 일간리포트 - 기본데이터 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            // Writes each channel's logged values into the column its label occupies in
            // ExcelBaseLayoutForDaily; a null sheet or a null log writes nothing.
            if (ws == null) return;
            if (logValues == null) return;

            int i;
            string cellAddress = string.Empty;

            i = datum;
            // The two items passed true start two columns apart, matching their setting and
            // measure pairs. The remaining eight advance one column each and end at datum+11.
            ExcelPrintLogValues(ws, logValues, 213, i, true);

            i += 2;
            ExcelPrintLogValues(ws, logValues, 214, i, true);    

            i += 2;
            ExcelPrintLogValues(ws, logValues, 230, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 231, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 232, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 233, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 234, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 235, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 222, i, false);

            i++;
            ExcelPrintLogValues(ws, logValues, 223, i, false);
        }
        #endregion

        /// <summary>
        /// 목록 출력할 트렌드 아이템 항목 구성, 반환으로 개수를 보냄 
        /// </summary>
        /// <param name="controller">제어요청할 컨트롤러 객체</param>
        /// <param name="items">트렌드 아이템 목록</param>
        /// <returns>아이템 개수 반환</returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Returns -1 for a null list; otherwise it replaces the contents with the ten channel
            // names and returns 10. The order must match GetTrendDataItemAddress, so that index n
            // names the register returned for n.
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


        /// <summary>
        /// Maps a channel index from GetTrendDataItems to its register; for example, index 8 gives
        /// 222. Any index outside 0 to 9, including a negative one, returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 65535;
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

        /// <summary>
        /// 폴링 데이터 개수를 반환
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Matches the two requests GetPollingData can build and the two-frame sequence
            // CheckRecvData expects.
            return 2;
        }

        /// <summary>
        /// index 에 해당하는 폴링 데이터 반환
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // Builds an 8-byte Modbus read-holding-registers request: device id, function 3, start
            // register, register count, then a CRC over the first six bytes. Indexes other than 0
            // and 1 return null.
            ushort address;
            byte[] writeData = null;

            if (index == 0)
            {
                byte[] packet = new byte[8];
                packet[0] = id;	                    // 장비 아이디
                packet[1] = 3;		                // Function Code 3( Read )
                address = 200;	                    // 시작 Address
                // BitConverter uses the host byte order, which is little-endian on common
                // platforms, so writeData[1] is the high byte. Writing it first gives the
                // big-endian field Modbus uses, so start 200 becomes 0x00 0xC8.
                writeData = BitConverter.GetBytes(address);
                packet[2] = writeData[1];
                packet[3] = writeData[0];
                // A request for 100 registers yields a reply of 3 header bytes, 200 data bytes and
                // 2 CRC bytes, which is the 205 that CheckRecvData looks for first.
                address = 100;                      // 개수
                writeData = BitConverter.GetBytes(address);
                packet[4] = writeData[1];
                packet[5] = writeData[0];
                // The value from CRC.GetCRC16 over bytes 0 to 5 is stored with its high byte at
                // index 6 and its low byte at index 7.
                address = CRC.GetCRC16(packet, 6);
                writeData = BitConverter.GetBytes(address);
                packet[6] = writeData[1];
                packet[7] = writeData[0];
                return packet;
            }
            else if (index == 1)
            {
                byte[] packet = new byte[8];
                packet[0] = id;	                // 장비 아이디
                packet[1] = 3;		            // Function Code 3( Read )
                // The second block starts at register 300, written as 0x01 0x2C.
                address = 300;	                // 시작 Address
                writeData = BitConverter.GetBytes(address);
                packet[2] = writeData[1];
                packet[3] = writeData[0];
                // 81 registers give a reply of 3 + 162 + 2 = 167 bytes, the length CheckRecvData
                // accepts for the second frame.
                address = 81;                   // 개수
                writeData = BitConverter.GetBytes(address);
                packet[4] = writeData[1];
                packet[5] = writeData[0];
                address = CRC.GetCRC16(packet, 6);
                writeData = BitConverter.GetBytes(address);
                packet[6] = writeData[1];
                packet[7] = writeData[0];
                return packet;
            }

            return null;
        }

        /// <summary>
        /// 수신 데이터 처리 : 정합성 오류시 false
        /// </summary>
        /// <param name="packet"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Joins the two poll replies in the controller's data buffer and returns true only
            // once the second frame is added. An empty buffer accepts only a 205-byte frame and a
            // non-empty one only a 167-byte frame. Any other length clears the buffer, so the next
            // reply must again be a first frame.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)	                    // 확보된 데이터 205(개정통신표)
                {
                    // Keeps the three header bytes and leaves out the two trailing CRC bytes. The
                    // method still returns false here, because the second frame is outstanding.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // A first frame of the wrong length is discarded instead of buffered.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == 167)	                    // 확보된 데이터 167
                {
                    // Starts at offset 3, skipping this frame's three-byte header.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                // A wrong length while a first frame is held discards that frame, so a first half
                // is never joined with an unrelated later reply.
                controller.ClearDataBuffer();
            }
            return false;
        }

        #region 출력 관련 함수
        //
        // 출력 관련 함수
        //

        /// <summary>
        /// 프린트 출력용 페이지 폭을 반환, 한줄 출력
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 600 is the sum of the printed column widths in PrintLogData: 100 each for
            // temperature and humidity, plus 50 for each of the other eight.
            return 600;
        }

        /// <summary>
        /// 로그 데이터를 출력, 프린트 컨트롤에서 그림, 1페이지 출력
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Draws one page from the top: a 30-high title row with the controller name at 70, a
            // 20-high row of item names at 100, and a 20-high row of setting and measure headers
            // at 120. The logged values start at topOffset 140.
            int topOffset = 70;

            int w, h;
            w = GetPrintPageWidth();
            h = 30;
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, w, h, mSFAlignmentCenter);
            topOffset += h;

            h = 20;
            // The first two labels are 100 wide so they cover their setting and measure columns;
            // the other eight are 50 wide.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 200, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 250, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 300, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 350, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 400, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, h, mSFAlignmentCenter);
            topOffset += h;

            h = 20;
            // Temperature and humidity each split their 100 into a 50-wide setting and a 50-wide
            // measure; the other eight have only a measure heading.
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, h, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, h, mSFAlignmentCenter);
            topOffset += h;

            int datum = topOffset;

            PrintLogDataItem(g, (ushort)213, logValues, leftOffset, topOffset, true, PageNo);

            // leftOffset is a copy of the argument, so shifting it here does not affect the
            // caller. The shifts of 100, 100, then 50 retrace the header widths, so each item
            // prints under its label, and true marks the two items that have a setting column.
            leftOffset += 100;
            PrintLogDataItem(g, (ushort)214, logValues, leftOffset, topOffset, true, PageNo);

            leftOffset += 100;
            PrintLogDataItem(g, (ushort)230 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)231 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)232 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)233 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)234 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)235 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)222 , logValues, leftOffset, topOffset, false, PageNo);

            leftOffset += 50;
            PrintLogDataItem(g, (ushort)223 , logValues, leftOffset, topOffset, false, PageNo);
        }
        #endregion
        /// 개별 컨트롤러 상세 페이지 : 이 부분은 컨트롤러 그래픽 및 전용 출력 현황을 위해 작업합니다.
        /// 상세 페이지 View Model을 상속하여 별도의 DataContext를 구성하고 자유롭게 구현합니다.
        /// 상세 페이지 폭 650 픽셀
        /// 상세 페이지 이하 크기는 문의 요함
        public BaseDetailView GetDetailView(Controller controller)
        {
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // ready to show.
            BaseDetailView dv = null;
            dv = new DV_HVACDDC470_FENVARIX_V100(controller);
            dv.InitializeUI();
            return dv;
        }

        #region 리스트 맵 뷰 및 플로어플랜 관련 함수
        //
        // 리스트 맵 뷰 및 플로어플랜 관련 함수
        //

        /// <summary>
        /// 리스트 맵 뷰의 제어 목록 별 출력 내용을 구성
        /// </summary>
        /// <param name="controller">제어요청할 컨트롤러 객체</param>
        /// <returns>CBProcess 반환</returns>
        public ControllerItem GetControllerItem(Controller controller)
        {
            // Placeholder entry shown until the first reply. It sets the labels of value slots 1
            // to 4 and placeholder texts that UpdateUIForControllerItem later overwrites from
            // register data.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"),
                "-0℃ / -0%",
                Res2Str("oa_temper"),
                "-0℃",
                Res2Str("sa_en_temper"),
                "-0℃",
                Res2Str("mix_temp"),
                "-0℃",
                (int)4,
                false, false, false);
        }

        /// <summary>
        /// 응답이 없는 경우 처리 내용
        /// </summary>
        /// <param name="item">제어목록 뷰의 아이템</param>
        /// <param name="controller">컨트롤러 인스턴스 참조</param>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // 기본 구조체가 가지고 있는 메소드
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 리스트 맵 뷰의 제어 항목 업데이트
        /// </summary>
        /// <param name="item">제어목록 뷰의 아이템</param>
        /// <param name="controller">컨트롤러 인스턴스 참조</param>
        /// <param name="packet">수신데이터</param>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            // Fills the four value slots from a received packet. Each reading is a signed 16-bit
            // register times 0.1 shown with one decimal, so raw 235 becomes "23.5℃" and raw -15
            // becomes "-1.5℃".
            byte[] data = new byte[2];
            short sdata;
            // A nonzero register 373 switches the first slot from registers 213 and 214 to
            // registers 220 and 221; GetControllingString labels that nonzero setting AI.
            if (CalAddress.mGetConverterAddrToInt16(packet, 373) > 0)    // 제어온습도 AI 설정 여부
            {
                sdata = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", (sdata * 0.1));
                sdata = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", (sdata * 0.1));
            }
            else
            {
                sdata = CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value1Current = string.Format("{0:F1}℃", (sdata * 0.1));
                sdata = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", (sdata * 0.1));
            }

            // 외기온도
            sdata = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", (sdata * 0.1));
            // The slot is hidden when register 353 reads zero with its high bit ignored, so a
            // value with only that bit set also hides it. Slots 3 and 4 follow registers 354 and
            // 355 in the same way.
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 353) == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            // 급기온도
            sdata = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", (sdata * 0.1));
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 354) == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            // Mix온도
            sdata = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", (sdata * 0.1));
            if (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, 355) == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            // Run and warning flags are copied from the controller, not decoded from packet here;
            // IsConnected is set to true because a packet was received.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// 플로어 플랜 UI 나 Value 업데이트, FPP 사용 시
        /// </summary>
        /// <param name="panel">플로어플랜 팝업 컨트롤</param>
        /// <param name="controller">컨트롤러 인스턴스 참조</param>
        /// <param name="packet">수신데이터</param>
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan updates are handed to the shared FPP_HVACDDC470_V146 handler with the
            // same arguments; no decoding happens in this class.
            FPPProcess.FPP_HVACDDC470_V146.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        /// <summary>
        /// 공조기를 구동 및 정지시킨다.
        /// </summary>
        /// <param name="controller">제어요청할 컨트롤러 객체</param>
        /// <param name="bRun">요청실행 정보</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // 데이터 형태 RF11 : 실행 정지 설정(자동)
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, (int)1, bRun, "Run", "Stop");
        }
        /// <summary>
        /// 공조기의 시간을 현재 컴퓨터 시각으로 설정
        /// </summary>
        /// <param name="controller">제어요청할 컨트롤러 객체</param>
        public void SetClock(Controller controller)
        {
            // All six fields come from one DateTime.Now snapshot, so they cannot straddle a second
            // or midnight rollover between reads. They go out as one function-16 write starting at
            // register 200, in the order hour, minute, second, day, month, year minus 2000. If
            // GetFC16Packet returns null, nothing is sent.
            DateTime now = DateTime.Now;
            byte[] packet = GetFC16Packet(controller.ID, 200,
                    new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, (now.Year - 2000) });

            if (packet == null)
                return;

            XProtocolManager.Instance().SetCommandForController(controller, packet, packet.Length);
        }
    }
}
