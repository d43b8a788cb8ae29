using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Media;

using MVVMBase;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using Colors = System.Windows.Media.Colors;
using Geometry = System.Windows.Media.Geometry;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// Singleton handler for this controller model. Its only constructor is private, so callers
    /// reach it through Instance(), and every controller of this model shares the same _polling
    /// list.
    /// </summary>
    class PT_BRCOILTYPEDDC470V231 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region 인스턴스

        /// <summary>
        /// volatile so that a thread doing the unlocked null check in Instance() sees the reference
        /// that another thread published inside the lock.
        /// </summary>
        private static volatile PT_BRCOILTYPEDDC470V231 _instance = null;
        /// <summary>
        /// Lock object guarding the first creation of _instance; it is private, so Instance() is
        /// the only code that takes it.
        /// </summary>
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked lazy creation: the outer test skips the lock once the instance exists,
        /// and the inner test under the lock stops two threads that both saw null from each
        /// building a copy.
        /// </summary>
        public static PT_BRCOILTYPEDDC470V231 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Second test inside the lock: a thread that waited on the lock finds the
                    // instance already built by the thread before it and does not construct
                    // another.
                    if (_instance == null)
                        _instance = new PT_BRCOILTYPEDDC470V231();
                }
            }
            return _instance;
        }

        #endregion 인스턴스

        #region 생성자/소멸자

        /// <summary>
        /// 기본 생성자
        /// </summary>
        private PT_BRCOILTYPEDDC470V231() : base()
        {
            // Each PollingItem is one request of a polling cycle. The list order is the order
            // GetPollingData builds requests in and the order CheckRecvData expects replies in,
            // indexed there by controller.DataBufferingCount.
            _polling = new List<PollingItem>();
            // Function 3 reads holding registers 200–299 (100 words), so CheckRecvData expects a
            // reply of 100 × 2 + 5 = 205 bytes for this request.
            _polling.Add(new PollingItem { Index = 1, Function = 3, StartAddress = 200, Quantity = 100 });
            // The second request continues at 300 for 95 words, covering registers 300–394; its
            // reply is expected to be 95 × 2 + 5 = 195 bytes. Together the two requests span
            // 200–394 without a gap.
            _polling.Add(new PollingItem { Index = 2, Function = 3, StartAddress = 300, Quantity = 95 });
        }

        #endregion 생성자/소멸자

        #region public 함수

        /// <summary>
        /// 제어문자열
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetControllingString(Common.Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            // Builds the text describing a change of value at address, in the form 'itemName
            // <changed> : detail', where <changed> is the localized 'changed' resource. Addresses
            // not listed below, and choice addresses given a value none of their branches match,
            // leave result as string.Empty, which is what the method returns; no exception is
            // raised for unknown input.
            string result = string.Empty;
            // Addresses are grouped by how the value is shown: enumerated settings map codes to
            // labels, plain value addresses print the number with its unit, and the 'unused'
            // groups print a label only when the value equals that group's marker.
            switch (address)
            {
                #region On Off
                // 267 recognizes only 0 and 1; any other value, for example 2, leaves result
                // empty.
                case 267:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("defrost_after_stop"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal_op"));
                    break;
                #endregion On Off

                #region Value
                // Plain numeric settings print value as-is, without scaling, followed by itemUnit.
                // Example: itemName 'X', value 5.5 and itemUnit '℃' give 'X <changed> : 5.5℃'.
                case 241:
                case 248:
                case 249:
                case 250:
                case 257:
                case 263:
                case 264:
                case 265:
                case 266:
                case 269:
                case 270:
                case 271:
                case 272:
                case 274:
                case 276:
                case 277:
                case 286:
                case 287:
                case 288:
                case 292:
                case 293:
                case 294:
                case 295:
                case 300:
                case 301:
                case 316:
                case 317:
                case 318:
                case 319:
                case 320:
                case 321:
                case 322:
                case 323:
                case 324:
                case 325:
                case 326:
                case 327:
                case 328:
                case 329:
                case 330:
                case 331:
                case 332:
                case 333:
                case 334:
                case 335:
                case 336:
                case 337:
                case 338:
                case 339:
                case 340:
                case 341:
                case 342:
                case 343:
                case 344:
                case 345:
                case 346:
                case 356:
                case 357:
                case 358:
                case 359:
                case 361:
                case 362:
                case 363:
                case 364:
                case 368:
                case 374:
                case 375:
                case 380:
                case 381:
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion Value

                #region Value - 미사용시 데이터(unused)
                // For these addresses a value of 0 means the setting is switched off: exactly 0
                // prints the localized 'unused' label, and any other value prints the number and
                // unit.
                case 251:
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 258:
                case 259:
                case 278:   //해빙 출구온도 대기시간
                case 305:   //저단 STEP 저압 운전 강제 중지 HYS
                case 306:   //저단 STEP 고압 운전 강제 중지 HYS
                case 307:   //고단 STEP 저압 운전 강제 중지 HYS
                case 308:   //고단 STEP 고압 운전 강제 중지 HYS
                case 309:
                case 310:
                case 311:
                case 312:
                case 313:
                case 314:
                case 315:
                case 377:
                    // value is a double, so this is an exact comparison; 0.0 and -0.0 both match,
                    // while a value such as 0.01 is printed as a number.
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 302 and 303 use a different off marker: value must equal -(90.0 + 0.1) as
                // computed in double arithmetic, roughly -90.1. Every other value, including 0, is
                // printed as a number with its unit.
                case 302:
                case 303:
                    if (value == -(90.0 + 0.1))
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Same pattern with the marker -(1.0 + 0.1), roughly -1.1; here 0 is an ordinary
                // number, so value 0 prints '0' followed by itemUnit.
                case 365:
                case 366:
                case 369:
                case 370:
                case 371:
                case 372:
                    if (value == -(1.0 + 0.1))
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // 367 uses the marker -(40.0 + 0.1), roughly -40.1.
                case 367:
                    if (value == -(40.0 + 0.1))
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                #endregion Value - 미사용시 데이터(unused)

                #region Value - 기타
                // 260 is a two-way choice where only exactly 0 selects unit_cooler; every other
                // value, not just 1, selects coil_type.
                case 260:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("coil_type"));
                    break;
                // Three-way choices such as 261, 262, 273 and 275 recognize only 0, 1 and 2; a
                // value like 3 leaves result empty.
                case 261:   
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("normal"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step_2"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("general_operation_after_step"));
                    break;
                case 262:   
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mixing"));
                    break;
                case 273:   
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    break;
                case 275:  
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_cycle"));
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time_defrost"));
                    break;
                // 280–282 and 285 are on/off settings: 0 prints 'unused', 1 prints 'used', and
                // other values give no text. TrendDataLogging and UpdateUIForControllerItem read
                // registers 280–282 as enable flags, treating any nonzero word as on.
                case 280:   
                case 281:
                case 282:
                case 285:   
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    break;
                // 283 and 284 choose an input type; the 4~20mA and VOLTAGE labels are fixed
                // strings, not localized resources.
                case 283:   
                case 284:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "VOLTAGE");
                    break;
                // 296 and 297 choose between unused and two fixed names, CFM and CFM2, the same
                // strings CheckWarningData uses for bit 0x8000 of 244 and bit 0x0200 of 245.
                case 296:
                case 297:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CFM2");
                    break;
                // 298 and 299 have no 'unused' state: 0 is already the 4~20mA input, 1 is 0~5V and
                // 2 is 0~10V, all fixed strings.
                case 298:   
                case 299:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "4~20mA");
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~5V");
                    else if (value == 2)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "0~10V");
                    break;
                // 360 recognizes only 0 and 1.
                case 360:   
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("standard"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pump_down"));
                    break;
                case 373:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_pressure"));
                    else if (value == 1)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("expansion_tank"));
                    break;
                // 376 and 378 are two-way choices where any nonzero value selects the second
                // label.
                case 376:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_stop"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("low_high_step_stop"));
                    break;
                case 378:
                    if (value == 0)
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("indi_op"));
                    else
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("high_step_triggered"));
                    break;
                // 379 is another marker check, with the marker -(50.0 + 0.1), roughly -50.1; any
                // other value prints the number and unit.
                case 379:
                    if (value == -(50.0 + 0.1))
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                    #endregion Value - 기타
            }
            // Empty when no case or branch matched the address and value.
            return result;
        }

        /// <summary>
        /// 경고 데이터 체크 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int CheckWarningData(Common.Controller controller, Byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is reported as -1, which callers can tell apart from 0 active
            // warnings. Otherwise the passed dictionary is reused and cleared first, so entries
            // from an earlier call never mix with this one.
            if (items == null) return -1;
            items.Clear();

            // Word 244 holds the first warning group. Keys run 0–29 in the order the bits are
            // tested, not by bit position: bits 0x0008, 0x0010 and 0x0020 of this word are not
            // tested, so bit 0x0040 becomes key 3. Example: a word of 0x0041 yields keys 0 (PT1)
            // and 3 (low_temper), and the method returns 2.
            UInt16 value = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            if ((value & 0x0001) > 0) items.Add(0, "PT1");
            if ((value & 0x0002) > 0) items.Add(1, "PT2");
            if ((value & 0x0004) > 0) items.Add(2, "NTC");
            if ((value & 0x0040) > 0) items.Add(3, Res2Str("low_temper"));
            if ((value & 0x0080) > 0) items.Add(4, Res2Str("high_temper"));
            if ((value & 0x0100) > 0) items.Add(5, Res2Str("comp_low_step"));
            if ((value & 0x0200) > 0) items.Add(6, Res2Str("comp_high_step"));
            if ((value & 0x0400) > 0) items.Add(7, Res2Str("ops_low_step"));
            if ((value & 0x0800) > 0) items.Add(8, Res2Str("ops_high_step"));
            if ((value & 0x1000) > 0) items.Add(9, Res2Str("int_low_step"));
            if ((value & 0x2000) > 0) items.Add(10, Res2Str("int_high_step"));
            if ((value & 0x4000) > 0) items.Add(11, "FAN");
            if ((value & 0x8000) > 0) items.Add(12, "CFM");

            // Word 245 continues the numbering at key 13; bits 0x2000 to 0x8000 of this word are
            // not tested.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            if ((value & 0x0001) > 0) items.Add(13, Res2Str("low_step_pressure_sensor_comm"));
            if ((value & 0x0002) > 0) items.Add(14, Res2Str("low_step_low_pressure_sensor"));
            if ((value & 0x0004) > 0) items.Add(15, Res2Str("low_step_high_pressure_sensor"));
            if ((value & 0x0008) > 0) items.Add(16, Res2Str("high_step_pressure_sensor_comm"));
            if ((value & 0x0010) > 0) items.Add(17, Res2Str("high_step_low_pressure_sensor"));
            if ((value & 0x0020) > 0) items.Add(18, Res2Str("high_step_high_pressure_sensor"));
            if ((value & 0x0040) > 0) items.Add(19, Res2Str("op_sensor_comm"));
            if ((value & 0x0080) > 0) items.Add(20, Res2Str("low_step_op_sensor"));
            if ((value & 0x0100) > 0) items.Add(21, Res2Str("high_step_op_sensor"));
            if ((value & 0x0200) > 0) items.Add(22, "CFM2");
            if ((value & 0x0400) > 0) items.Add(23, Res2Str("cascade_over_cooling"));
            if ((value & 0x0800) > 0) items.Add(24, Res2Str("low_step_op_low_limit"));
            if ((value & 0x1000) > 0) items.Add(25, Res2Str("high_step_op_low_limit"));

            // Word 246 contributes only its low four bits, as keys 26–29. Each key is added once
            // to a freshly cleared dictionary, so Add never meets a duplicate key.
            value = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            if ((value & 0x0001) > 0) items.Add(26, Res2Str("low_step_low_press_low_limit"));
            if ((value & 0x0002) > 0) items.Add(27, Res2Str("low_step_low_press_high_limit"));
            if ((value & 0x0004) > 0) items.Add(28, Res2Str("high_step_low_press_low_limit"));
            if ((value & 0x0008) > 0) items.Add(29, Res2Str("high_step_low_press_high_limit"));

            // The number of active warnings found, from 0 up to 30 (13 + 13 + 4 tested bits).
            return items.Count();
        }

        /// <summary>
        /// 제어기 운전 상태 체크 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsRunning(Common.Controller controller, Byte[] data)
        {
            // Running is bit 0x0002 of status word 243. RunControl writes bit 0x01 of the same
            // word, and UpdateUIForControllerItem reads bit 0x0020 of it as the defrost state.
            UInt16 value = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if ((value & 0x0002) > 0) return true;

            return false;
        }

        /// <summary>
        /// 제어기 경고 발생 체크 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool CheckControllerIsWarning(Common.Controller controller, Byte[] data)
        {
            // Any set bit in words 244–246 counts as a warning, including bits CheckWarningData
            // does not turn into items, so this can return true while CheckWarningData returns 0,
            // for example when only bit 0x0008 of 244 is set.
            UInt16 warning1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            UInt16 warning2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            UInt16 warning3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (warning1 > 0 || warning2 > 0 || warning3 > 0) return true;

            return false;
        }

        /// <summary>
        /// 추이 그래프 데이터 로깅
        /// </summary>
        /// <param name="controller"></param>
        public void TrendDataLogging(Common.Controller controller)
        {
            // Register 279 holds three stage bits (0x0001, 0x0002, 0x0004); registers 280–282 are
            // whole-word flags, on when nonzero. For each slot these flags decide whether this
            // call adds a sample or resets the slot.
            bool logEnaStage1 = (Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0001) > 0;
            bool logEnaStage2 = (Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0002) > 0;
            bool logEnaStage3 = (Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 279) & 0x0004) > 0;
            bool logEnaItem1 = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 280) > 0;
            bool logEnaItem2 = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 281) > 0;
            bool logEnaItem3 = Util.CalAddress.mGetConverterAddrToUInt16(controller.byte_recent_data, 282) > 0;

            // value is a reading scaled by 0.1; size is the slot index into
            // controller.loggingDataForStatus and is advanced after every block, so slot numbers
            // stay fixed at 0–8 whether or not an item is enabled.
            double value;
            UInt16 size = 0;
            // Slot 0 takes recent_data[11] and is reported by SummaryTrendData under address 211;
            // it is enabled by register 280. The first sample after a reset (count == 0) seeds
            // max, min and sum; later samples widen max or min and add to sum. Example: raw
            // readings 100, 125 and 110 become 10.0, 12.5 and 11.0, giving max 12.5, min 10.0, sum
            // 33.5 and count 3.
            if (logEnaItem1)
            {
                // Scaling by 0.1 turns a raw -235 into -23.5 before it is compared or summed.
                value = controller.recent_data[11] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                // A disabled item has its count zeroed instead of being left alone, so
                // accumulation restarts from the next enabled sample and SummaryTrendData leaves
                // the slot out while count is 0.
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            // Slot 1 takes recent_data[12], is reported as address 212 and is enabled by register
            // 281.
            if (logEnaItem2)
            {
                value = controller.recent_data[12] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            // Slot 2 takes recent_data[13], is reported as address 213 and is enabled by register
            // 282.
            if (logEnaItem3)
            {
                value = controller.recent_data[13] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            // Slots 3 and 4 (recent_data[25] and [26], reported as 225 and 226) both test stage
            // bit 0x0001 of register 279, so they are enabled or reset together.
            if (logEnaStage1)
            {
                value = controller.recent_data[25] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            if (logEnaStage1)
            {
                value = controller.recent_data[26] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            // Slots 5 and 6 (recent_data[27] and [28], reported as 227 and 228) both test stage
            // bit 0x0002.
            if (logEnaStage2)
            {
                value = controller.recent_data[27] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            if (logEnaStage2)
            {
                value = controller.recent_data[28] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            // Slots 7 and 8 (recent_data[35] and [36], reported as 235 and 236) both test stage
            // bit 0x0004. The slot order here differs from the column order of the Excel and print
            // layouts, so the slot-to-address pairs in SummaryTrendData have to change together
            // with this method.
            if (logEnaStage3)
            {
                value = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;

            if (logEnaStage3)
            {
                value = controller.recent_data[36] * 0.1;
                if (controller.loggingDataForStatus[size].count == 0)
                {
                    controller.loggingDataForStatus[size].max = value;
                    controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[size].max)
                        controller.loggingDataForStatus[size].max = value;
                    if (value < controller.loggingDataForStatus[size].min)
                        controller.loggingDataForStatus[size].min = value;
                    controller.loggingDataForStatus[size].sum += value;
                }
                controller.loggingDataForStatus[size].count++;
            }
            else
            {
                controller.loggingDataForStatus[size].count = 0;
            }
            size++;
        }

        /// <summary>
        /// 추이 그래프 마지막 요약 데이터
        /// </summary>
        /// <param name="controller"></param>
        public Common.TrendLogItems SummaryTrendData(Common.Controller controller)
        {
            // Closes the current logging period: every slot with at least one sample becomes max,
            // average and min rounded to one decimal, then the buffer is cleared and
            // first_data_logging_time restarted, so each call covers only the samples
            // TrendDataLogging gathered since the previous call.
            double max = 0, min = 0, avg = 0;
            Common.TrendLogItems TLI = new Common.TrendLogItems(controller);

            // Slots with count 0, never enabled or reset by a disabled flag, are left out of TLI,
            // which also keeps sum from being divided by zero. Example: sum 33.5 over count 3
            // gives 11.1666…, rounded to 11.2.
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);

                // Only the control-temperature item carries a guide value, recent_data[48] scaled
                // by 0.1; it is read at summary time and not accumulated like the other figures.
                TLI.AddTrendItem(211, max, avg, min, controller.recent_data[48] * 0.1, bUseGuide: true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                // The other slots are reported without a guide. The address given to AddTrendItem
                // ties each slot to the Excel, print and trend-selection items that use the same
                // number.
                TLI.AddTrendItem(212, max, avg, min);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(213, max, avg, min);
            }

            //LP1
            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(225, max, avg, min);
            }

            //HP1
            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(226, max, avg, min);
            }

            //LP2
            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(227, max, avg, min);
            }

            //HP2
            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(228, max, avg, min);
            }

            //Brine PRESS
            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(235, max, avg, min);
            }

            //Brine PRESS
            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = (double)controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                TLI.AddTrendItem(236, max, avg, min);
            }

            // Clearing the buffer after reading it starts the next period, and the time stamp
            // marks when that period began.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return TLI;
        }

        /// <summary>
        /// PC 로그 > 일일, 월간 데이타 엑셀 Export
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> log)
        {
            // Writes one controller's block of the daily sheet: the header layout first, then the
            // logged values in the same columns.
            try
            {
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);
                // datum is the block's first column and each block spans 10 columns (datum to
                // datum + 9), so advancing by 10 puts the next controller beside this one.
                // Example: datum 2 fills columns 2–11 and leaves datum at 12.
                datum = datum + 10;
            }
            catch
            {
                // Any exception from the layout or data step returns false and leaves datum
                // unchanged.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Excel 템플릿 작성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Common.Controller controller)
        {
            string controllerName = controller.Name;

            Common.ExcelDraw.ExcelTrendGroup TG;
            // Nine groups in report order. The first groups two sub-items, setting and measure,
            // both reading address 211 with the flag true only on setting, matching the two-column
            // control-temperature layout in ExcelBaseLayoutForDaily; the other eight each take one
            // address.
            var items = new Common.ExcelDraw.ExcelTrenditems[9] {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("control_temper"),//"제어온도"
                    new Common.ExcelDraw.ExcelTrenditem[2]{
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"),211,true),//"설정값"
                        new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"),211)//"측정값"
                    }){ horizontalWidth=13.0 },
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("evaporator_temp"),212){ horizontalWidth=13.0 },//"증발온도"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("cascade_temp"),213){ horizontalWidth=13.0 },//"캐스케이드"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_low_pressure"),225){ horizontalWidth=13.0 },//"저단부 저압"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_high_pressure"),226){ horizontalWidth=13.0 },//"저단부 고압"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("low_step_op"),235){ horizontalWidth=13.0 },//"저단부 유압"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_low_pressure"),227){ horizontalWidth=13.0 },//"고단부 저압"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_high_pressure"),228){ horizontalWidth=13.0 },//"고단부 고압"
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("high_step_op"),236){ horizontalWidth=13.0 }//"고단부 유압"
                };
            TG = new Common.ExcelDraw.ExcelTrendGroup(controllerName, items);

            return TG;
        }

        /// <summary>
        /// 일일 엑셀 리포트 기본 레이아웃 작성
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            // A null sheet makes this a no-op. Rows are fixed: row 4 holds the controller name,
            // row 5 the item headers, row 6 the setting/measure labels, and data rows run from 7
            // down to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT.
            if (ws == null) return;
            int l = 0;
            string address = string.Empty;

            // merge is the column span beyond datum, so a block covers merge + 1 = 10 columns, the
            // width ExcelPrintData steps datum by.
            int merge = 9;
            //L
            l = datum + merge;
            // Row 4 from column datum to datum + 9 is merged for the controller name; GetAddress
            // takes row before column, so with datum 2 this is B4:K4.
            address = ExcelCellBase.GetAddress(4, datum, 4, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: true, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: controllerName);

            //1행
            l = datum;
            // The ++l inside the call moves l after its old value was used as the start column, so
            // control temperature spans columns datum and datum + 1 of row 5 only, leaving row 6
            // for its two sub-labels; afterwards l is datum + 1.
            address = ExcelCellBase.GetAddress(5, l, 5, ++l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("control_temper"));
            // This width of 15 on column datum + 1 is replaced by 6.63 in the row-6 section below.
            ws.Column(l).Width = 15;

            // Each remaining header merges rows 5–6 in a single column, one column further right
            // each time: datum + 2 through datum + 9 for the eight items, in the order
            // ExcelPrintDataForDaily writes them.
            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("evaporator_temp"));
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("cascade_temp"));
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("low_step_low_pressure"));//"저단 저압"
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("low_step_high_pressure"));//저단 고압
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("low_step_op"));//저단 유압
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("high_step_low_pressure"));//"고단 저압",
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("high_step_high_pressure"));//"고단 고압",
            ws.Column(l).Width = 15;

            address = ExcelCellBase.GetAddress(5, ++l, 6, l);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, fontSize: 10, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor3, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("high_step_op"));//고단 유압
            ws.Column(l).Width = 15;

            //2행
            l = datum;
            // Row 6 labels the two control-temperature columns; the 6.63 widths set here override
            // the earlier 15 on datum + 1, so only datum + 2 to datum + 9 stay 15 wide.
            address = ExcelCellBase.GetAddress(6, l);
            SetExcelText(ws, address, fontSize: 9, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor6, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("setting"));//설정
            ws.Column(l).Width = 6.63;
            address = ExcelCellBase.GetAddress(6, ++l);
            SetExcelText(ws, address, fontSize: 9, fontName: "", bBold: false, fontColor: ref PT_BRCOILTYPEDDC470V231.excelFontColor, cellColor: ref PT_BRCOILTYPEDDC470V231.excelCellColor5, horz: ExcelHorizontalAlignment.CenterContinuous, vert: ExcelVerticalAlignment.Center, value: Res2Str("measure"));//"측정";
            ws.Column(l).Width = 6.63;

            //전체 테두리 
            l = datum + merge;
            // Thin outer frame from row 4 to the last data row across all ten columns, given as
            // its four corner cells.
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, l),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, l),
                ExcelBorderStyle.Thin);

            // Thin lines above and below the header row, then below the sub-label row, separate
            // the three header rows from the data.
            l = datum + merge;
            address = ExcelCellBase.GetAddress(5, datum, 5, l);
            ws.Cells[address].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            l = datum;
            l += merge;
            address = ExcelCellBase.GetAddress(6, datum, 6, l);
            ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Column datum + 1 gets a dotted left edge, the divider between setting and measure
            // under one header, and a thin right edge.
            l = datum + 1;
            address = ExcelCellBase.GetAddress(5, l, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, l);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            // Columns datum + 3, datum + 5 and datum + 7 in turn get thin edges on both sides,
            // which also draws the shared edges of the columns between them.
            l += 2;
            address = ExcelCellBase.GetAddress(5, l, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, l);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            l += 2;
            address = ExcelCellBase.GetAddress(5, l, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, l);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            l += 2;
            address = ExcelCellBase.GetAddress(5, l, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, l);
            ws.Cells[address].Style.Border.Left.Style = ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = ExcelBorderStyle.Thin;

            l = datum + merge;
            // Dotted bottoms go under every data row except the last, whose bottom is already the
            // outer frame: with N records, rows 7 to N + 5 get one.
            for (int i = 0; i < (BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1); i++)
            {
                address = ExcelCellBase.GetAddress(i + 7, datum, i + 7, l);
                ws.Cells[address].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 일일 엑셀 리포트 데이터 출력
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="logValues"></param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<UInt16, Common.LogValue[]> logValues)
        {
            // Either null argument makes this a no-op.
            if (ws == null) return;
            if (logValues == null) return;

            int l;
            string address = string.Empty;

            // Column order must match the headers in ExcelBaseLayoutForDaily: each call writes one
            // item's column and l++ moves to the next.
            l = datum;
            ExcelPrintLogValues(ws, logValues, 211, l++, bUsedSetup: true);        //운전온도
            // This extra step skips column datum + 1 so the next item starts at datum + 2; 211 is
            // the only item printed with bUsedSetup true, and its header spans both columns.
            l++;
            // Columns datum + 2 through datum + 9 follow for 212, 213, 225, 226, 235, 227, 228 and
            // 236.
            ExcelPrintLogValues(ws, logValues, 212, l++, false);
            ExcelPrintLogValues(ws, logValues, 213, l++, false);
            ExcelPrintLogValues(ws, logValues, 225, l++, false);        //저단부 - 저압
            ExcelPrintLogValues(ws, logValues, 226, l++, false);        //저단부 - 고압
            ExcelPrintLogValues(ws, logValues, 235, l++, false);        //저단부 - Brine유압
            ExcelPrintLogValues(ws, logValues, 227, l++, false);        //고단부 - 저압
            ExcelPrintLogValues(ws, logValues, 228, l++, false);        //고단부 - 고압
            ExcelPrintLogValues(ws, logValues, 236, l++, false);        //고단부 - Brine유압
        }

        /// <summary>
        /// 추이 그래프 가능 항목
        /// </summary>
        public int GetTrendDataItems(Common.Controller controller, List<String> items)
        {
            // A null list returns -1. Otherwise the list is cleared and refilled, and each label's
            // position is the index GetTrendDataItemAddress accepts, so both methods must keep the
            // same order.
            if (items == null) return -1;
            items.Clear();
            items.Add(Res2Str("control_temper"));
            items.Add(Res2Str("evaporator_temp"));
            items.Add(Res2Str("cascade_temp"));
            items.Add(Res2Str("low_step_low_pressure"));
            items.Add(Res2Str("low_step_high_pressure"));
            items.Add(Res2Str("low_step_op"));
            items.Add(Res2Str("high_step_low_pressure"));
            items.Add(Res2Str("high_step_high_pressure"));
            items.Add(Res2Str("high_step_op"));
            // Always 9 for a non-null list.
            return items.Count();
        }

        /// <summary>
        /// 추이 그래프 선택시 Modbus 주소 가져오기 위한 주소 반환 함수
        /// </summary>
        /// <param name="index">GetTrendDataItems에서의 items 목록 index</param>
        /// <returns></returns>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            // 0xFFFF is returned for any index outside 0–8, negatives included. Example: index 5
            // is the sixth label, low_step_op, and maps to 235.
            UInt16 address = 0xFFFF;
            if (index == 0) address = 211;
            else if (index == 1) address = 212;
            else if (index == 2) address = 213;
            else if (index == 3) address = 225;
            else if (index == 4) address = 226;
            else if (index == 5) address = 235;
            else if (index == 6) address = 227;
            else if (index == 7) address = 228;
            else if (index == 8) address = 236;
            return address;
        }

        /// <summary>
        /// 제어기를 폴링하여 데이터 수집해야 하는 횟수를 반환
        /// </summary>
        /// <returns>제어기를 폴링하여 데이터 수집해야 하는 횟수</returns>
        public int GetPollingDataCount()
        {
            // Two, from the list built in the constructor.
            return _polling.Count;
        }

        /// <summary>
        /// 해당 제어기를 폴링(Polling)하기 위한 요청 데이터를 생성하여 반환하는 함수
        /// 프로토콜이 Binary 형태인 경우 CRC 까지 적용해 줘야 하며,
        /// ASCII 인 경우 CRC 외에 Header(STX) 및 Footer(ESC) 등 추가적인 Byte 가 필요할 수 있음
        /// </summary>
        /// <param name="index">제어기 폴링 횟수(index)</param>
        /// <returns>제어기를 폴링하기 위한 요청 패킷</returns>
        public byte[] GetPollingData(byte id, int index)
        {
            // The request is built from the PollingItem at index; an index at or past the end
            // returns null instead of a packet.
            if (index < _polling.Count)
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);

            return null;
        }

        /// <summary>
        /// 해당 제어기로부터 요청한 데이터가 유효한지 체크하는 함수
        /// 유효성을 체크하기 위해 CRC 체크하여 1차 검증해야 하며, 추가적으로 Process Protocol 모듈에서도 검증해야 함
        /// </summary>
        /// <param name="packet">제어기로부터 수신한 Packet</param>
        /// <param name="length">제어기로부터 수신한 Packet 의 Byte 길이</param>
        /// <returns>유효성 체크 정상여부</returns>
        public bool CheckRecvData(Common.Controller controller, Byte[] packet, int length)
        {
            // Expected reply size for the poll being buffered, in the Modbus RTU layout for
            // function 3: slave id, function and byte count (3 bytes), two bytes per register,
            // then a 2-byte CRC. Poll 0 expects 100 × 2 + 5 = 205 bytes and poll 1 expects 95 × 2
            // + 5 = 195.
            int responseLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            // The first reply is buffered from offset 0 with length - 2 (203 for a 205-byte
            // reply); this branch always returns false because the cycle still needs the second
            // reply.
            if (controller.DataBufferingCount == 0)
            {
                // Only the reply length is compared here; a mismatch at either stage clears the
                // buffer, dropping any frame already stored for this cycle, and returns false.
                if (length == responseLength)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // A later reply is buffered from offset 3 with length - 3; this is the only path
                // returning true, reached once a correctly sized reply for a poll after the first
                // has been stored.
                if (length == responseLength)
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
        /// 인쇄시 프린트 가능한 가로 픽셀
        /// </summary>
        /// <returns></returns>
        public int GetPrintPageWidth()
        {
            // 500 equals the printed table width in PrintLogData: 100 for the two-column control
            // temperature plus 8 × 50 for the other items.
            return 500;
        }

        /// <summary>
        /// 로그 인쇄 함수
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controller"></param>
        /// <param name="logValues"></param>
        /// <param name="leftOffset"></param>
        public void PrintLogData(System.Drawing.Graphics g, Common.Controller controller, Dictionary<UInt16, Common.LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Vertical layout: the table starts 70 from the top, the controller name takes 30 and
            // the header and sub-label rows 20 each, so data rows start at 140.
            int topOffset = 70;
            int PageWidth = GetPrintPageWidth();

            //컨트롤러 이름, 1행
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, PageWidth, 30, mSFAlignmentCenter);
            // The name row spans the full page width from GetPrintPageWidth, centred over all item
            // columns.
            topOffset += 30;

            //측정 온도, 1행
            DrawTextWithRect(Res2Str("control_temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);//"제어온도"
            // Header cells sit side by side: control temperature is 100 wide and every other item
            // 50, at offsets 100, 150, … 450, which adds up to the 500 from GetPrintPageWidth.
            DrawTextWithRect(Res2Str("evaporator_temp"), g, mNormalFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);//"증발온도"
            DrawTextWithRect(Res2Str("cascade_temp"), g, mNormalFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);//"캐스케이드"
            DrawTextWithRect(Res2Str("low_step_low_pressure"), g, mNormalFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);//"저단 저압"
            DrawTextWithRect(Res2Str("low_step_high_pressure"), g, mNormalFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);//"저단 고압"
            DrawTextWithRect(Res2Str("low_step_op"), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);//"저단 유압"
            DrawTextWithRect(Res2Str("high_step_low_pressure"), g, mNormalFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);//"고단 저압"
            DrawTextWithRect(Res2Str("high_step_high_pressure"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);//"고단 고압"
            DrawTextWithRect(Res2Str("high_step_op"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);//"고단 유압"
            topOffset += 20;

            //측정 온도, 2행
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            // Under the control-temperature header, setting and measure take 50 each; every other
            // column gets a single 'measure' label.
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);//"측정";
            topOffset += 20;

            int vLocation = topOffset;

            // Each item is drawn at the running leftOffset, which then moves by that item's width:
            // control temperature, drawn with bUseSetup, advances 100 and the others 50; the order
            // must match the headers above.
            PrintLogDataItem(g, 211, logValues, leftOffset, topOffset, bUseSetup: true, PageNo: PageNo);        //제어온도, 운전온도
            leftOffset += 100;
            PrintLogDataItem(g, 212, logValues, leftOffset, topOffset, false, PageNo);        //증발온도
            leftOffset += 50;
            PrintLogDataItem(g, 213, logValues, leftOffset, topOffset, false, PageNo);        //캐스케이드
            leftOffset += 50;
            PrintLogDataItem(g, 225, logValues, leftOffset, topOffset, false, PageNo);        //저단부 - 저압
            leftOffset += 50;
            PrintLogDataItem(g, 226, logValues, leftOffset, topOffset, false, PageNo);        //저단부 - 고압
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, topOffset, false, PageNo);        //저단부 - Brine유압
            leftOffset += 50;
            PrintLogDataItem(g, 227, logValues, leftOffset, topOffset, false, PageNo);        //고단부 - 저압
            leftOffset += 50;
            PrintLogDataItem(g, 228, logValues, leftOffset, topOffset, false, PageNo);        //고단부 - 고압
            leftOffset += 50;
            PrintLogDataItem(g, 236, logValues, leftOffset, topOffset, false, PageNo);        //고단부 - Brine유압
            leftOffset += 50;
        }

        /// <summary>
        /// 제어기별 상세 View 를 반환하는 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XProtocol.DetailView.BaseDetailView GetDetailView(Common.Controller controller)
        {
            // A new detail view is created on every call and initialized before it is returned, so
            // callers receive a ready view.
            DetailView.BaseDetailView ctrl = new DetailView.DV_BRCOILTYPEDDC470V231(controller, controller.Name);
            ctrl.InitializeUI();
            return ctrl;
        }

        /// <summary>
        /// 제어기 요약 View 를 반환하는 함수
        /// 제어기 정보 갱신을 위해 설계됨
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Summary tile with three value slots labelled 'control temperature / setting',
            // evaporator temperature and cascade temperature; the '-0℃' texts are what it shows
            // until UpdateUIForControllerItem writes Value1Current to Value3Current.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0} / {1}", Res2Str("control_temper"), Res2Str("setting")), "-0℃", Res2Str("evaporator_temp"), "-0℃", Res2Str("cascade_temp"), "-0℃", "", "", 3, false, false, false);
        }

        /// <summary>
        /// 제어기로부터 응답이 오지 않는 경우 UI 를 초기화 하는 함수
        /// </summary>
        /// <param name="item"></param>
        public void NoReplyForControllerItem(XControls.ControllerItem item, Common.Controller controller)
        {
            // Resets the tile through its own no-reply routine; UpdateUIForControllerItem is the
            // counterpart that sets IsConnected back to true.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// 실제 ControllerItem UI 를 갱신하는 함수
        /// </summary>
        /// <param name="item"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Common.Controller controller, Byte[] packet)
        {
            byte[] buffer = new byte[2];
            Int16 temperature, pv;

            // Registers 280–282 decide which of the three values is shown; a zero register shows
            // the localized 'unused' text instead of a number.
            bool stage1 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 280) > 0;
            bool stage2 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 281) > 0;
            bool stage3 = Util.CalAddress.mGetConverterAddrToUInt16(packet, 282) > 0;

            // 제어온도, 증발온도, Cascade 온도
            if (stage1)
            {
                // Readings are signed 16-bit words in tenths, so a raw -235 is shown as -23.5℃.
                // Value1 shows register 211 before the slash and register 223 after it, in the
                // order of the label built by GetControllerItem.
                pv = Util.CalAddress.mGetConverterAddrToInt16(packet, 223);
                temperature = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
                item.Value1Current = string.Format("{0:F1}℃ / {1:F1}℃", temperature * 0.1, pv * 0.1);
            }
            else
            {
                item.Value1Current = Res2Str("unused");
            }

            if (stage2)
            {
                // Evaporator value from register 212, formatted with one decimal.
                temperature = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
                item.Value2Current = string.Format("{0:F1}℃", temperature * 0.1);
            }
            else
            {
                item.Value2Current = Res2Str("unused");
            }

            if (stage3)
            {
                // Cascade value from register 213, formatted with one decimal.
                temperature = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                item.Value3Current = string.Format("{0:F1}℃", temperature * 0.1);
            }
            else
            {
                item.Value3Current = Res2Str("unused");
            }

            // Defrost state comes from bit 0x0020 of status word 243 in this packet; running and
            // warning are copied from the controller's stored flags rather than read from the
            // packet.
            item.ShowDefrosting = true;
            item.IsDefrosting = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 243) & 0x0020) > 0;     // 해빙운전
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Any call here means a reply was received, so the tile is marked connected again
            // after NoReplyForControllerItem.
            item.IsConnected = true;
        }

        /// <summary>
        /// 도면화면에서 제어기별 갱신을 위해 사용되는 함수
        /// </summary>
        /// <param name="panel"></param>
        /// <param name="controller"></param>
        /// <param name="packet"></param>
        public void UpdateFloorPlanPanel(XProtocol.FPContainer.FloorPlanPanel panel, Common.Controller controller, Byte[] packet)
        {
            // Floor-plan updates are passed to the shared BaseFPPProcess singleton with no
            // model-specific handling here.
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// RUN/STOP 명령 함수
        /// </summary>
        /// <param name="bRun"></param>
        public void RunControl(Common.Controller controller, bool bRun)
        {
            // Run/stop is requested by setting or clearing bit 0x01 of register 243 through
            // XProtocolManager; the localized run_handling text and the 'Run'/'Stop' strings are
            // passed along with the request.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 243, 0x01, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 제어기 시계 설정 명령 함수
        /// </summary>
        /// <param name="controller">제어기 정보</param>
        public void SetClock(Common.Controller controller)
        {
            DateTime d = DateTime.Now;
            // Function 16 writes six consecutive registers from 200: hour, minute, second, day,
            // month and Year - 2000, all taken from the PC clock at call time; 14:05:09 is sent as
            // 14, 5 and 9.
            byte[] command = GetFC16Packet(controller.ID, 200, new int[] { d.Hour, d.Minute, d.Second, d.Day, d.Month, d.Year - 2000 });

            // A null packet from GetFC16Packet means nothing is sent to the controller.
            if (command == null) return;

            XProtocolManager.Instance().SetCommandForController(controller, command, command.Length);
        }
        #endregion public 함수
    }
}
