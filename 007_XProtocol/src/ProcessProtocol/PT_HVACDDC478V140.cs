/*
 * Serves one controller model to the rest of the application through the IProcessProtocolData
 * members. It builds two read requests and puts their replies back together, then reads the run
 * and alarm state from the received bytes. It also turns setting changes into readable log lines.
 * Trend data takes two steps: TrendDataLogging adds one sample per call into ten running
 * statistics kept on the controller, and SummaryTrendData turns them into averaged entries under
 * ids 213, 214, 222, 223 and 230–235 and then clears them. The Excel export, the printed report
 * and the trend list all look values up by those same ids in the same order, so the id list and
 * its column layout must change together in every method.
 */
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Util;
using XControls;
using XLanguage;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// One shared handler for this controller model. It uses base-class helpers such as Res2Str,
    /// the Excel colour fields, the print fonts and DAILY_REPORT_TOTAL_RECORD_COUNT, and implements
    /// the members the application calls through IProcessProtocolData.
    /// </summary>
    public class PT_HVACDDC478V140 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Marked volatile so that a thread reading it outside the lock sees a fully built
        /// instance, not a partly constructed one.
        /// </summary>
        private static volatile PT_HVACDDC478V140 _instance = null;
        /// <summary>
        /// Lock object that guards only the creation of _instance.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the shared instance and creates it on first use. After that the outer null test
        /// returns without taking the lock.
        /// </summary>
        public static PT_HVACDDC478V140 Instance()
        {
            //Double-Checked Locking
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock: two threads that both saw null before locking
                    // still create only one instance.
                    if (_instance == null)
                        _instance = new PT_HVACDDC478V140();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Builds the log text for a setting change. The text is the item name, the localized
        /// "changed" word, then the value as the register address decides. Plain numeric settings
        /// print the value followed by itemUnit. Coded settings print a localized label in place of
        /// the number. controller is not read. Doubles are compared with ==, so a special branch is
        /// taken only when the value equals the listed constant exactly.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string result = string.Empty;

            switch (address)
            {
                // For these addresses 0 means unused and prints the localized "unused" word. Any
                // other value prints as the number followed by itemUnit, e.g. 3000 with unit "u"
                // gives "<itemName> <changed> : 3000u".
                case 252:
                case 253:
                case 254:
                case 255:
                case 256:
                case 257:
                case 262:
                case 379:
                    //0:Unused, 3000.0
                    if (value == 0.0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//결선설정 설정변경 : Unused
                    }
                    else
                    {
                        // The value goes through string.Format without a format string, so it uses
                        // the current culture's decimal separator and default double text.
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;

                // Here the unused marker is -20.1, not 0, so a 0 prints as a number. The test is
                // exact equality, so only a value equal to the double -20.1 shows "unused";
                // -20.099999 falls to the numeric branch.
                case 258:
                case 259:
                    //0:Unused, -20.1
                    if (value == -20.1)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//결선설정 설정변경 : Unused
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Same pattern with -0.1 as the unused marker. A value of exactly 0 is printed as
                // "0" plus the unit.
                case 260:
                case 261:
                    //0:Unused, -0.1
                    if (value == -0.1)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//결선설정 설정변경 : Unused
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                // Purely numeric settings with no special value, so 0 prints as "0" followed by
                // the unit. The ranges noted beside some cases are not checked here.
                case 263: //냉방 부하차단    점      0 ~ 
                case 264: //냉방 가동설정    분      1 ~ 200
                case 265: //냉방 정지설정    분      1 ~ 200
                case 266: //난방 부하차단    점      0 ~ 70
                case 267: //난방 가동설정    분      1 ~ 200
                case 268: //난방 정지설정    분      1 ~ 200
                case 298: //유닛 설정온도   
                case 299: //유닛 설정온도   
                case 300: //건타임 구동온도 
                case 302: //제습범위    
                case 303: //제습시간    분      1 ~ 600
                case 304: //충족시간    분      1 ~ 600
                case 305: //설정현열 비율 
                case 306: //설정기준 상한
                case 307: //설정기준 하한
                case 316: //설정기준   
                case 317: //원격설정온도
                case 333: //무부하 현열 상한
                case 334: //무부하 현열 하한
                case 335: //현열제어 상한온  
                case 336: //현열제어 상한습  
                case 337: //현열제어 하한온  
                case 338: //현열제어 하한습  
                case 339: //원격설정 상한온  
                case 340: //원격설정 상한습  
                case 349: //예열가동 설정습도 
                case 350: //손실초 가습량     
                case 351: //손실초 단분  
                case 352: //손실초 1극
                case 360: //외기냉방온도   
                case 361: //외기공조온도   
                case 362: //외기냉방 KG/H
                case 363: //외기공조 KG/H
                case 364: //외기엔탈피     
                case 365: //외기가습 KG/H  
                case 369: //환기냉방온도   
                case 370: //환기공조온도   
                case 371: //가습 KG/H
                case 372: //가습 온도한계  
                case 378: //운전압축 최대 대기시간 
                case 384: //외기냉방 최대제한  
                case 385: //외기냉방 최하온도   
                case 386: //외기냉방시 환기    
                case 387: //가습 KG/H    
                case 388: //환기냉방종료제어   
                case 389: //환기적용 상한한계   
                case 391: //자동순환 사용시간 
                case 392: //자동순환 공급시간 
                case 393: //가습 노즐시간     
                case 394: //난방 평가온도    
                case 395: //습도하한     
                case 396: //습도상한     
                    // Example: itemName "A", value 25.5 and itemUnit "℃" give "A <changed> :
                    // 25.5℃".
                    result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                // Code 0 shows unused, 3 shows direct_prop and 4 shows inverse_prop. Any other
                // number is printed followed by the localized "step" text in place of itemUnit,
                // e.g. 2 gives "... : 2<step>".
                case 269:
                    //0:Unused, 3:직접구동, 4:역동작구동
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//냉방 vv 설정변경 : Unused
                    }
                    else if (value == 3)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    }
                    else if (value == 4)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        // Other values of 269 reach this branch, so 1 or 5 are shown as step
                        // numbers.
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                // Only 0 and 1 are tested, so every other value, not just 2, gets the
                // heating_defrost label.
                case 270:
                    //0:Unused, 1:냉방촤내제상, 2:가열식제상
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//오토리셋 설정변경 : Unused
                    }
                    else if(value ==1)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    }
                    break;
                // Same layout as 269, but the direct and inverse codes are 6 and 7. Here 3 or 4
                // print as step numbers.
                case 271:
                    //0:Unused, 6:직접구동, 7:역동작구동
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//난방 vv 설정변경 : Unused
                    }
                    else if (value == 6)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    }
                    else if (value == 7)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                // Codes 0, 3 and 4 as for 269; everything else goes to the final branch.
                case 272:
                    //0:Unused, 3:직접구동, 4:역동작구동
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//가습 vv 설정변경 : Unused
                    }
                    else if (value == 3)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    }
                    else if (value == 4)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    }
                    break;
                // These addresses share one table of codes 0 through 11. Codes 0–4 map to
                // localized labels and codes 5–11 to fixed text. A value outside 0–11 matches no
                // branch, so result stays empty and the caller gets an empty string.
                case 329://전열가동 제어

                case 330://실내온도
                case 331://온도가열입력
                case 332://습도가습입력
                case 380://환기모터
                case 381://가습 인터구
                case 382://난방
                case 383://덕트 정지시 미가동
                    //0:냉방, 1:난방, 2:가습, 3:온도, 4:습도 5:OA, 6:EA, 7:RA, 8:SA, 9:FAN, 10:MIX, 11:FAN2
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));//냉방
                    }
                    else if (value == 1)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));//난방
                    }
                    else if (value == 2)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));//가습
                    }
                    else if (value == 3)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));//온도
                    }
                    else if (value == 4)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));//습도
                    }
                    else if (value == 5)
                    {
                        // Codes 5 to 11 use literal abbreviations, not resource strings, so they
                        // read the same in every language.
                        result = string.Format("{0} {1} : OA", itemName, Res2Str("changed"));//OA
                    }
                    else if (value == 6)
                    {
                        result = string.Format("{0} {1} : EA", itemName, Res2Str("changed"));//EA
                    }
                    else if (value == 7)
                    {
                        result = string.Format("{0} {1} : RA", itemName, Res2Str("changed"));//RA
                    }
                    else if (value == 8)
                    {
                        result = string.Format("{0} {1} : SA", itemName, Res2Str("changed"));//SA
                    }
                    else if (value == 9)
                    {
                        result = string.Format("{0} {1} : FAN", itemName, Res2Str("changed"));//FAN
                    }
                    else if (value == 10)
                    {
                        result = string.Format("{0} {1} : MIX", itemName, Res2Str("changed"));//MIX
                    }
                    else if (value == 11)
                    {
                        result = string.Format("{0} {1} : FAN2", itemName, Res2Str("changed"));//FAN2
                    }
                    break;
                // Only 0, 1 and 2 are mapped; any other value leaves result empty.
                case 390:
                    //0:Using all, 1:Using S/F, 2:Using R/F
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("using_all"));//결선설정 설정변경 : Using all
                    }
                    else if (value == 1)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "S/F");//결선설정 설정변경 : Using S/F
                    }
                    else if(value == 2)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "R/F");//결선설정 설정변경 : Using R/F
                    }
                    break;
                // Two-way reading: 0 shows the wl label and every non-zero value the dehumi label.
                case 341://제습동작
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));//WL설정 설정변경 : WL
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));//WL설정 설정변경 : 제습설정 
                    }
                    break;
                // 0 shows the seq_shift label and any non-zero value the integral_shift label.
                case 343://시프트동작 설정
                case 344://1극 VV.,
                case 345://DO보조
                    //0:순차, 1:일체
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));//시프트동작 설정설정변경 : 순차
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));//시프트동작 설정설정변경 : 일체
                    }
                    break;
                // On/off settings: 0 prints unused and any non-zero value prints used.
                case 273://냉방 vv 사용설정
                case 357://덕트압력
                case 358:
                case 359:
                case 366://외기 위내 CO2 설정
                    if (value == 0)
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));//설정변경 : 미사용
                    }
                    else
                    {
                        result = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));//설정변경 : 사용
                    }
                    break;
            }

            // Addresses not listed in the switch have no default case and return string.Empty.
            return result;
        }

        /// <summary>
        /// Fills items with one localized message per set alarm bit and returns how many it added,
        /// or -1 when items is null. Each bit has a fixed key from 0 to 27, so a caller can tell
        /// alarms apart by key in any language. data must hold at least 105 bytes because bytes 101
        /// to 104 are read by index; a shorter array throws IndexOutOfRangeException. controller is
        /// not used.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null list is reported as -1, which is different from 0 alarms.
            if (items == null) return -1;

            // Cleared first so each call starts empty. Without this, Dictionary.Add would throw on
            // the next call for any alarm that is still active.
            items.Clear();
            // Byte 102 is read first and fills keys 0–5. Its bits 0x04 and 0x08 are not tested.
            ushort addr = 102;//FLOOR_ALARME_STAT
            if ((data[addr] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));//Supply Fair Fan에러
            if ((data[addr] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));//Return Fair Fan에러
            if ((data[addr] & 0x10) > 0) items.Add(2, Res2Str("ai1_sensor"));//AI1 입력없음
            if ((data[addr] & 0x20) > 0) items.Add(3, Res2Str("ai2_sensor"));//AI2 입력없음
            if ((data[addr] & 0x40) > 0) items.Add(4, Res2Str("ai3_sensor"));//AI3 입력없음
            if ((data[addr] & 0x80) > 0) items.Add(5, Res2Str("ai4_sensor"));//AI4 입력없음

            // Byte 101 fills keys 6–11, and its bits 0x10 and 0x20 are not tested. Example:
            // data[101] = 0x05 sets bits 0x01 and 0x04, which adds keys 6 and 8.
            addr = 101;//FLOOR_ALARM_COMM
            if ((data[addr] & 0x01) > 0) items.Add(6, Res2Str("temper_sensor_alarm"));//온도센서 에러
            if ((data[addr] & 0x02) > 0) items.Add(7, Res2Str("humi_sensor_alarm"));//습도센서 에러
            if ((data[addr] & 0x04) > 0) items.Add(8, Res2Str("comp1_alarm"));//압축기 1 (V1) 에러
            if ((data[addr] & 0x08) > 0) items.Add(9, Res2Str("comp2_alarm"));//압축기 2 (V2) 에러
            if ((data[addr] & 0x40) > 0) items.Add(10, Res2Str("heater_alarm"));//전열기 에러
            if ((data[addr] & 0x80) > 0) items.Add(11, Res2Str("humidifier_alarm"));//가습기 (가습 V/V) 에러

            // Byte 104 uses all eight bits, giving keys 12–19.
            addr = 104;//FLOOR_ALARM_USN
            if ((data[addr] & 0x01) > 0) items.Add(12, Res2Str("wl"));//워터레벨
            if ((data[addr] & 0x02) > 0) items.Add(13, Res2Str("water_level_meter_check"));//수위계 점검
            if ((data[addr] & 0x04) > 0) items.Add(14, Res2Str("low_water_level"));//급수로 원수
            if ((data[addr] & 0x08) > 0) items.Add(15, Res2Str("alarm_low_temper"));//저온 고온알람
            if ((data[addr] & 0x10) > 0) items.Add(16, Res2Str("alarm_high_temper"));//고온 고온알람
            if ((data[addr] & 0x20) > 0) items.Add(17, Res2Str("low_humi_alarm"));//저습 알람
            if ((data[addr] & 0x40) > 0) items.Add(18, Res2Str("high_humi_alarm"));//과제습 에러
            if ((data[addr] & 0x80) > 0) items.Add(19, Res2Str("water_supply_alarm"));//급수경보

            // Byte 103 also uses all eight bits, giving keys 20–27. The keys therefore follow the
            // order the bytes are read in here, not the byte numbers.
            addr = 103;//FLOOR_ALARM_BOX
            if ((data[addr] & 0x01) > 0) items.Add(20, Res2Str("dp_alarm"));//DP차압 에러
            if ((data[addr] & 0x02) > 0) items.Add(21, Res2Str("comp5"));//압축기5 에러
            if ((data[addr] & 0x04) > 0) items.Add(22, Res2Str("oa_temper_sensor_alarm"));//외기온도센서 오류 경보
            if ((data[addr] & 0x08) > 0) items.Add(23, Res2Str("oa_humi_sensor_alarm"));//외기습도센서 오류 경보
            if ((data[addr] & 0x10) > 0) items.Add(24, Res2Str("ea_temper_sensor_alarm"));//배기온도센서 오류 경보
            if ((data[addr] & 0x20) > 0) items.Add(25, Res2Str("ea_humi_sensor_alarm"));//배기습도센서 오류 경보
            if ((data[addr] & 0x40) > 0) items.Add(26, Res2Str("mix_temp_sensor_alarm"));//혼합온도센서 오류 경보
            if ((data[addr] & 0x80) > 0) items.Add(27, Res2Str("mix_humi_sensor_alarm"));//혼합습도센서 오류 경보

            // With the example above and bytes 102, 103 and 104 all zero, this returns 2.
            return items.Count();
        }

        /// <summary>
        /// Reports running when the lowest bit of data[100] is set: 0x01 or 0x03 gives true, 0x02
        /// gives false. The other bits of the byte are ignored, and controller is not read.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            if ((data[100] & 0x01) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests whole bytes 101–104, so any set bit counts, including bits that CheckWarningData
        /// does not map. For example, data[102] = 0x04 makes this true while CheckWarningData adds
        /// no items.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            if (data[101] > 0 || data[102] > 0 || data[103] > 0 || data[104] > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one sample from controller.recent_data to each of ten running statistics in
        /// controller.loggingDataForStatus (max, min, sum, count), which SummaryTrendData later
        /// reads and clears. Each raw value is multiplied by 0.1. A slot whose count is 0 is seeded
        /// with the sample instead of compared against, so it needs no starting max or min. Slots 0
        /// and 1 are updated on every call. Slots 2–9 are updated only while their gating byte is
        /// non-zero; otherwise their count is set back to 0.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            double temp;

            //설정/현재 제어온도 (OA/EA)
            if (controller.recent_data[177] == 0)
            {
                // When recent_data[177] is 0, slots 0 and 1 take recent_data[13] and [14];
                // otherwise they take [20] and [21]. Both pairs feed the same two slots, so if
                // recent_data[177] changes during an interval, one average covers samples from
                // both sources. Example: raw 235 becomes 23.5.
                temp = (double)controller.recent_data[13] * 0.1;
                // First sample of an interval. Example: samples 23.5 then 24.1 leave max 24.1, min
                // 23.5, sum 47.6 and count 2, so the later average is 23.8.
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = temp;
                    controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                    if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum += temp;
                }
                controller.loggingDataForStatus[0].count++;

                temp = (double)controller.recent_data[14] * 0.1;
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = temp;
                    controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                    if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum += temp;
                }
                controller.loggingDataForStatus[1].count++;
            }
            else
            {
                // Other source for slots 0 and 1, used while recent_data[177] is non-zero.
                temp = controller.recent_data[20] * 0.1;//환기온도
                if (controller.loggingDataForStatus[0].count == 0)
                {
                    controller.loggingDataForStatus[0].max = temp;
                    controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[0].max) controller.loggingDataForStatus[0].max = temp;
                    if (temp < controller.loggingDataForStatus[0].min) controller.loggingDataForStatus[0].min = temp;
                    controller.loggingDataForStatus[0].sum += temp;
                }
                controller.loggingDataForStatus[0].count++;

                temp = controller.recent_data[21] * 0.1;//환기습도
                if (controller.loggingDataForStatus[1].count == 0)
                {
                    controller.loggingDataForStatus[1].max = temp;
                    controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[1].max) controller.loggingDataForStatus[1].max = temp;
                    if (temp < controller.loggingDataForStatus[1].min) controller.loggingDataForStatus[1].min = temp;
                    controller.loggingDataForStatus[1].sum += temp;
                }
                controller.loggingDataForStatus[1].count++;
            }

            //AI-3 입력
            if (controller.recent_data[155] > 0)//standby가 아니면
            {
                // Slot 2 collects samples only while recent_data[155] is non-zero.
                temp = controller.recent_data[22] * 0.1;//AI-3 입력
                if (controller.loggingDataForStatus[2].count == 0)
                {
                    controller.loggingDataForStatus[2].max = temp;
                    controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[2].max) controller.loggingDataForStatus[2].max = temp;
                    if (temp < controller.loggingDataForStatus[2].min) controller.loggingDataForStatus[2].min = temp;
                    controller.loggingDataForStatus[2].sum += temp;
                }
                controller.loggingDataForStatus[2].count++;
            }
            else
            {
                // Setting count to 0 drops this interval's samples for the slot. SummaryTrendData
                // skips a slot whose count is 0, and the next sample taken re-seeds max, min and
                // sum. Example: samples 20.0 and 21.0, then a zero gate, then 22.0 leave count 1
                // and average 22.0.
                controller.loggingDataForStatus[2].count = 0;
            }

            //AI-4 입력
            if (controller.recent_data[156] > 0)//standby가 아니면
            {
                temp = controller.recent_data[23] * 0.1;//AI-4 입력
                if (controller.loggingDataForStatus[3].count == 0)
                {
                    controller.loggingDataForStatus[3].max = temp;
                    controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[3].max) controller.loggingDataForStatus[3].max = temp;
                    if (temp < controller.loggingDataForStatus[3].min) controller.loggingDataForStatus[3].min = temp;
                    controller.loggingDataForStatus[3].sum += temp;
                }
                controller.loggingDataForStatus[3].count++;
            }
            else
            {
                controller.loggingDataForStatus[3].count = 0;
            }

            //OA 온도
            if (controller.recent_data[157] > 0)//standby가 아니면
            {
                // recent_data[157] gates both slot 4 and slot 5, so these two start and stop
                // together. recent_data[158] does the same for slots 6 and 7, and recent_data[159]
                // for slots 8 and 9.
                temp = controller.recent_data[30] * 0.1;
                if (controller.loggingDataForStatus[4].count == 0)
                {
                    controller.loggingDataForStatus[4].max = temp;
                    controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[4].max) controller.loggingDataForStatus[4].max = temp;
                    if (temp < controller.loggingDataForStatus[4].min) controller.loggingDataForStatus[4].min = temp;
                    controller.loggingDataForStatus[4].sum += temp;
                }
                controller.loggingDataForStatus[4].count++;
            }
            else
            {
                controller.loggingDataForStatus[4].count = 0;
            }


            //OA 습도
            if (controller.recent_data[157] > 0)//standby가 아니면
            {
                temp = controller.recent_data[31] * 0.1;
                if (controller.loggingDataForStatus[5].count == 0)
                {
                    controller.loggingDataForStatus[5].max = temp;
                    controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[5].max) controller.loggingDataForStatus[5].max = temp;
                    if (temp < controller.loggingDataForStatus[5].min) controller.loggingDataForStatus[5].min = temp;
                    controller.loggingDataForStatus[5].sum += temp;
                }
                controller.loggingDataForStatus[5].count++;
            }
            else
            {
                controller.loggingDataForStatus[5].count = 0;
            }

            //EA 온도
            if (controller.recent_data[158] > 0)//standby가 아니면
            {
                // Slot 6 takes recent_data[32] and is gated by recent_data[158].
                temp = controller.recent_data[32] * 0.1;
                if (controller.loggingDataForStatus[6].count == 0)
                {
                    controller.loggingDataForStatus[6].max = temp;
                    controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[6].max) controller.loggingDataForStatus[6].max = temp;
                    if (temp < controller.loggingDataForStatus[6].min) controller.loggingDataForStatus[6].min = temp;
                    controller.loggingDataForStatus[6].sum += temp;
                }
                controller.loggingDataForStatus[6].count++;
            }
            else
            {
                controller.loggingDataForStatus[6].count = 0;
            }
            
            //EA 습도
            if (controller.recent_data[158] > 0)//standby가 아니면
            {
                temp = controller.recent_data[33] * 0.1;
                if (controller.loggingDataForStatus[7].count == 0)
                {
                    controller.loggingDataForStatus[7].max = temp;
                    controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[7].max) controller.loggingDataForStatus[7].max = temp;
                    if (temp < controller.loggingDataForStatus[7].min) controller.loggingDataForStatus[7].min = temp;
                    controller.loggingDataForStatus[7].sum += temp;
                }
                controller.loggingDataForStatus[7].count++;
            }
            else
            {
                controller.loggingDataForStatus[7].count = 0;
            }

            //혼합온도
            if (controller.recent_data[159] > 0)//standby가 아니면
            {
                // Slot 8 takes recent_data[34] and is gated by recent_data[159].
                temp = controller.recent_data[34] * 0.1;
                if (controller.loggingDataForStatus[8].count == 0)
                {
                    controller.loggingDataForStatus[8].max = temp;
                    controller.loggingDataForStatus[8].min = temp;
                    controller.loggingDataForStatus[8].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[8].max) controller.loggingDataForStatus[8].max = temp;
                    if (temp < controller.loggingDataForStatus[8].min) controller.loggingDataForStatus[8].min = temp;
                    controller.loggingDataForStatus[8].sum += temp;
                }
                controller.loggingDataForStatus[8].count++;
            }
            else
            {
                controller.loggingDataForStatus[8].count = 0;
            }
            

            //혼합습도
            if (controller.recent_data[159] > 0)//standby가 아니면
            {
                temp = controller.recent_data[35] * 0.1;
                if (controller.loggingDataForStatus[9].count == 0)
                {
                    controller.loggingDataForStatus[9].max = temp;
                    controller.loggingDataForStatus[9].min = temp;
                    controller.loggingDataForStatus[9].sum = temp;
                }
                else
                {
                    if (temp > controller.loggingDataForStatus[9].max) controller.loggingDataForStatus[9].max = temp;
                    if (temp < controller.loggingDataForStatus[9].min) controller.loggingDataForStatus[9].min = temp;
                    controller.loggingDataForStatus[9].sum += temp;
                }
                controller.loggingDataForStatus[9].count++;
            }
            else
            {
                controller.loggingDataForStatus[9].count = 0;
            }
        }

        /// <summary>
        /// Turns the statistics gathered by TrendDataLogging into a TrendLogItems record, adds one
        /// entry per slot that has at least one sample, then empties the buffer for the next
        /// interval. Slots 0 to 9 map in order to ids 213, 214, 222, 223, 230, 231, 232, 233, 234
        /// and 235. These ids are the keys the Excel and print code look up later. A slot with
        /// count 0 is left out, not written as zero, so the division below never runs with count 0.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0.0;
            double min = 0.0;
            double avg = 0.0;
            double setValue = 0.0;

            TrendLogItems items = new TrendLogItems(controller);

            //설정/현재 제어온도 (OA/EA)
            if (controller.loggingDataForStatus[0].count > 0)
            {
                max = controller.loggingDataForStatus[0].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[0].min;
                min = Math.Round(min, 1);
                // The average uses the unrounded sum and is rounded to one decimal afterwards: sum
                // 47.6 over count 2 gives 23.8. Math.Round(value, 1) rounds midpoints to even by
                // default, and max and min are rounded the same way.
                avg = (double)controller.loggingDataForStatus[0].sum / controller.loggingDataForStatus[0].count;
                avg = Math.Round(avg, 1);
                // Only ids 213 and 214 carry a set value. It is read from the current
                // recent_data[63] and [64] at summary time and scaled by 0.1, not averaged over
                // the interval, and is passed with true.
                setValue = controller.recent_data[63] * 0.1;
                items.AddTrendItem(213, max, avg, min, setValue, true);
            }

            if (controller.loggingDataForStatus[1].count > 0)
            {
                max = controller.loggingDataForStatus[1].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[1].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[1].sum / controller.loggingDataForStatus[1].count;
                avg = Math.Round(avg, 1);
                setValue = controller.recent_data[64] * 0.1;
                items.AddTrendItem(214, max, avg, min, setValue, true);
            }

            if (controller.loggingDataForStatus[2].count > 0)
            {
                max = controller.loggingDataForStatus[2].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[2].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[2].sum / controller.loggingDataForStatus[2].count;
                avg = Math.Round(avg, 1);
                // Measurement-only ids pass 0.0 and false for the set-value arguments.
                items.AddTrendItem(222, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[3].count > 0)
            {
                max = controller.loggingDataForStatus[3].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[3].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[3].sum / controller.loggingDataForStatus[3].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(223, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[4].count > 0)
            {
                max = controller.loggingDataForStatus[4].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[4].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[4].sum / controller.loggingDataForStatus[4].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(230, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[5].count > 0)
            {
                max = controller.loggingDataForStatus[5].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[5].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[5].sum / controller.loggingDataForStatus[5].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(231, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[6].count > 0)
            {
                max = controller.loggingDataForStatus[6].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[6].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[6].sum / controller.loggingDataForStatus[6].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(232, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[7].count > 0)
            {
                max = controller.loggingDataForStatus[7].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[7].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[7].sum / controller.loggingDataForStatus[7].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(233, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[8].count > 0)
            {
                max = controller.loggingDataForStatus[8].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[8].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[8].sum / controller.loggingDataForStatus[8].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(234, max, avg, min, 0.0, false);
            }

            if (controller.loggingDataForStatus[9].count > 0)
            {
                max = controller.loggingDataForStatus[9].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[9].min;
                min = Math.Round(min, 1);
                avg = (double)controller.loggingDataForStatus[9].sum / controller.loggingDataForStatus[9].count;
                avg = Math.Round(avg, 1);
                items.AddTrendItem(235, max, avg, min, 0.0, false);
            }

            // Runs only after every slot has been read, because the buffer is cleared here.
            // first_data_logging_time is then set to now, which marks the start of the next
            // interval.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's block into worksheet: first the fixed layout, then the logged
        /// values, then it moves datum on by 12 so the next controller's block starts right after.
        /// Any exception from either step is caught and reported as false.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);

                ExcelPrintData(worksheet, datum, log);

                // The block covers twelve positions, datum to datum + 11, which is the widest
                // range the layout merges.
                datum += 12;
            }
            catch
            {
                // On failure the increment is skipped, so datum stays where it was, and any cells
                // already written remain in the worksheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend groups for chart export: ten entries in the same order and with the
        /// same ids as GetTrendDataItemAddress. The first two entries each list a setting series
        /// and a measured series for one id, flagged true and false. The other eight have a single
        /// series each.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string controllerName = controller.Name;
            Common.ExcelDraw.ExcelTrenditems[] items = new Common.ExcelDraw.ExcelTrenditems[10];
           
            items[0] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem[]
            {
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 213, true)
                , new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 213, false)
            });

            items[1] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem[]
            {
                new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 214, true)
                , new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 214, false)
            });

            // These two entries use literal labels, not resource strings. Every single-series
            // entry sets horizontalWidth to 10.
            items[2] = new Common.ExcelDraw.ExcelTrenditems("AI3 입력", 222) { horizontalWidth = 10 };
            items[3] = new Common.ExcelDraw.ExcelTrenditems("AI4 입력", 223) { horizontalWidth = 10 };
            items[4] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 230) { horizontalWidth = 10 };
            items[5] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 231) { horizontalWidth = 10 };
            items[6] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 232) { horizontalWidth = 10 };
            items[7] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 233) { horizontalWidth = 10 };
            items[8] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 234) { horizontalWidth = 10 };
            items[9] = new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 235) { horizontalWidth = 10 };

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(controllerName, items);

            return group;
        }

        /// <summary>
        /// Draws the fixed headers and borders for one controller block. EPPlus's
        /// ExcelCellBase.GetAddress takes the row before the column, so rows 4–6 hold headers and
        /// log record i goes in row i + 7. datum and the local named row choose columns, and the
        /// block spans columns datum to datum + 11. Temperature setting and measure sit at datum
        /// and datum + 1, humidity at datum + 2 and datum + 3, then one column each for the eight
        /// measure-only items.
        /// </summary>
        private void ExcelBaseLayout(OfficeOpenXml.ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null) return;

            int row;
            string address = string.Empty;

            row = datum + 11;
            // Row 4, columns datum to datum + 11, merged into one cell that holds the controller
            // name.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", true, ref excelFontColor
                , ref excelCellColor
                , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                , controllerName);

            row = datum;
            row = row + 1;
            // Row 5, columns datum and datum + 1, merged under the temperature label.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor3
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("temper"));  // 온도

            row++;
            // Arguments are evaluated left to right. With row at datum + 2, this merges row 5 from
            // datum + 2 to datum + 3 and leaves row at datum + 3.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 5, ++row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor4
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("humi"));  // 습도

            row++;
            // From here each item has a single column, merged across rows 5 and 6 because it has
            // no setting/measure split. The first is datum + 4 and the last, mix_humi, is datum +
            // 11.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor9
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , "AI3");  // AI 입력

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor10
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , "AI4");  // AI 입력

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor11
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("oa_temper"));

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor11
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("oa_humi"));

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor11
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("ea_temper"));

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor11
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("ea_humi"));

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor11
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("mix_temp"));

            row++;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6, row);
            ws.Cells[address].Merge = true;
            SetExcelText(ws, address, 10, "", false, ref excelFontColor
                , ref excelCellColor11
                , ExcelHorizontalAlignment.CenterContinuous
                , ExcelVerticalAlignment.Center
                , Res2Str("mix_humi"));

            // Row 6 labels under the two split items: setting at datum, measure at datum + 1,
            // setting at datum + 2, measure at datum + 3.
            row = datum;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            // ws.Column gets the column index held in row, so each of these four columns is set to
            // width 6.63.
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor5, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, address, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;
            
            //그룹박스 세팅
            //외곽선
            row = datum + 11;
            // Outer thin border from row 4 down to row 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, the
            // last data row, across columns datum to datum + 11.
            SetBorderAround(ws, OfficeOpenXml.ExcelCellBase.GetAddress(4, datum), OfficeOpenXml.ExcelCellBase.GetAddress(4, row), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), OfficeOpenXml.ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row), OfficeOpenXml.Style.ExcelBorderStyle.Thin);


            //내부
            //온도
            row = datum + 11;
            // Thin lines above and below row 5 across the whole block.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[address].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //온도와 설정/측정 구분하는 부분
            row = datum;
            row = row + 11;//온도 부분만큼 추가
            // Line under row 6 that separates the headers from the data rows.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            //설정/현재 온도 구분
            row = datum + 1;
            // Dotted line on the left of column datum + 1 from row 6 to the last data row,
            // splitting temperature setting from measured.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            //온도부분 이후 좌우
            row = datum + 2;
            // row moves from datum + 2 to datum + 3 inside the call, so columns datum + 2 and
            // datum + 3 get thin left and right edges from row 5 to the last data row.
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, ++row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Each += 2 steps to the next alternate column: datum + 5, + 7 and + 9. Their left and
            // right edges also serve as the edges of the columns beside them. The last, datum +
            // 11, gets only a left edge, since the outer border supplies its right one.
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[address].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            
            row += 2;
            address = OfficeOpenXml.ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[address].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum + 11;
            // Dotted bottom border on data rows 7 to 5 + DAILY_REPORT_TOTAL_RECORD_COUNT across
            // the block. The last data row is skipped because the outer border already closes it.
            // Example: with a count of 24, rows 7 to 29 get dotted lines and row 30 the outer
            // border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum, i + 7, row);
                ws.Cells[address].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills the data rows of a block from logValues, keyed by the ids that SummaryTrendData
        /// emits. As in the layout, GetAddress takes the row first, so record i goes to row i + 7
        /// and each id owns a fixed column. Records with bSet false are skipped and their cells
        /// stay blank. Each array found is indexed up to DAILY_REPORT_TOTAL_RECORD_COUNT - 1, so it
        /// must be at least that long; a missing or null id leaves its column empty.
        /// </summary>
        private void ExcelPrintData(OfficeOpenXml.ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            int row;
            string address = string.Empty;

            row = datum;
            row++;
            // Id 213 fills two columns: guide goes in column datum (setting) and avg in datum + 1
            // (measured).
            if (logValues.ContainsKey(213))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(213, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            // Only records marked bSet are written; a record with bSet false
                            // leaves both of its cells empty.
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].guide); // 설정값
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg); // 측정값
                            }
                        }
                    }
                }
            }

            // datum is a local copy, so moving it by 2 reaches the humidity pair (guide in datum +
            // 2, avg in datum + 3) without affecting the caller, which adds 12 itself.
            datum = datum + 2;
            row = datum + 1;
            if (logValues.ContainsKey(214))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(214, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].guide);
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            // From here each id writes only avg into the next single column, from the original
            // datum + 4 for 222 up to datum + 11 for 235, in the order ExcelBaseLayout laid out.
            row++;
            if (logValues.ContainsKey(222))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(222, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(223))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(223, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(230))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(230, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(231))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(231, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(232))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(232, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(233))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(233, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(234))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(234, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(235))
            {
                LogValue[] items = null;
                if (logValues.TryGetValue(235, out items))
                {
                    if (items != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (items[i].bSet)
                            {
                                address = OfficeOpenXml.ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, address, 8, "", false, ref excelFontColor
                                    , ref excelCellColor2
                                    , OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous
                                    , OfficeOpenXml.Style.ExcelVerticalAlignment.Center
                                    , items[i].avg);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills items with the ten display names in the order GetTrendDataItemAddress uses, so
        /// list index i maps to that method's id for i. Returns 10, or -1 when the list is null.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null) return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("AI3");
            items.Add("AI4");
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend list index to its id: 0 → 213, 1 → 214, 2 → 222, 3 → 223, and 4–9 →
        /// 230–235. Any other index, including a negative one, returns 0xFFFF.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            ushort address = 0xFFFF;
            if (index == 0) address = 213;//설정온도
            else if (index == 1) address = 214;//설정환기습도
            else if (index == 2) address = 222;//AI-3 입력
            else if (index == 3) address = 223;//AI-4 입력
            else if (index == 4) address = 230;//OA 온도
            else if (index == 5) address = 231;//OA 습도
            else if (index == 6) address = 232;//EA 온도
            else if (index == 7) address = 233; //EA 습도
            else if (index == 8) address = 234; //혼합 온도
            else if (index == 9) address = 235; //혼합 습도

            return address;
        }

        /// <summary>
        /// Number of request frames GetPollingData can build, matching its indexes 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds an 8-byte read request for device id. The bytes are id, function code 3, a 16-bit
        /// start value, a 16-bit count, then a CRC over the first six bytes. Index 0 asks for 100
        /// values starting at 200 and index 1 for 97 starting at 300; any other index returns null.
        /// The local named crc holds the start and the count before it holds the CRC.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            if (index == 0)
            {
                byte[] data = new byte[8];
                ushort crc;
                byte[] result;

                data[0] = id;
                data[1] = 3;
                // BitConverter.GetBytes returns bytes in machine order, little-endian on the usual
                // platforms, so result[1] is the high byte. 200 is written as 0x00 0xC8 and the
                // count 100 as 0x00 0x64.
                crc = (ushort)200;
                result = BitConverter.GetBytes(crc);
                data[2] = result[1];
                data[3] = result[0];
                crc = (ushort)100;
                result = BitConverter.GetBytes(crc);
                data[4] = result[1];
                data[5] = result[0];

                // CRC16 over bytes 0–5. Its bytes are placed the same way, result[1] into byte 6
                // and result[0] into byte 7.
                crc = Util.CRC.GetCRC16(data, 6);
                result = BitConverter.GetBytes(crc);
                data[6] = result[1];
                data[7] = result[0];
                return data;
            }
            else if (index == 1)
            {
                byte[] data = new byte[8];
                ushort crc;
                byte[] result;

                data[0] = id;
                data[1] = 3;
                // Second frame: start 300 is written as 0x01 0x2C and count 97 as 0x00 0x61.
                crc = (ushort)300;
                result = BitConverter.GetBytes(crc);
                data[2] = result[1];
                data[3] = result[0];
                crc = (ushort)97;
                result = BitConverter.GetBytes(crc);
                data[4] = result[1];
                data[5] = result[0];

                crc = Util.CRC.GetCRC16(data, 6);
                result = BitConverter.GetBytes(crc);
                data[6] = result[1];
                data[7] = result[0];
                return data;
            }

            // Any index other than 0 or 1.
            return null;
        }

        /// <summary>
        /// Puts the two replies together in the controller's buffer and returns true only when the
        /// second part has been added. The expected lengths follow from the requests. 100 two-byte
        /// values give 200 data bytes plus 3 header bytes and 2 CRC bytes, 205 in all. 97 values
        /// give 194 + 5 = 199. A packet of any other length clears the buffer, so a lost or
        /// out-of-order reply starts the pair over.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)//버퍼링되는 데이터가 없으면
            {
                // With an empty buffer, only a 205-byte packet starts it. Offset 0 and length - 2
                // = 203 keep the header and data and leave off the last two bytes.
                if (length == 205) controller.BufferingData(packet, 0, length - 2);
                else controller.ClearDataBuffer();
            }
            else
            {
                if (length == 199)
                {
                    // Second part: offset 3 skips the three header bytes, and length - 3 = 196 is
                    // passed as the length. Only this path returns true.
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
        /// Total width PrintLogData uses: two 100-wide items and eight 50-wide items, 2·100 + 8·50
        /// = 600.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 600;
        }

        /// <summary>
        /// Draws one controller's section of a printed page. It draws a 30-high title at y = 70,
        /// then a row of item headers at y = 100 and a row of setting/measure subheaders at y =
        /// 120. Each id's values are then drawn by PrintLogDataItem starting at y = 140. Values and
        /// headers are drawn separately, so the x offsets below must match the header widths.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int height = 70;
            int pageWidth = GetPrintPageWidth();
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, height, pageWidth, 30, mSFAlignmentCenter);
            height += 30;

            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, height, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, height, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI3", g, mNormalFont, leftOffset + 200, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect("AI4", g, mNormalFont, leftOffset + 250, height , 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 300, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 350, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 400, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 450, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 500, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 550, height, 50, 20, mSFAlignmentCenter);
            height += 20;

            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 200, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 300, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, height, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, height, 50, 20, mSFAlignmentCenter);
            height += 20;

            // leftOffset advances by 100 after each of the two split items and by 50 after each
            // later one, matching the headers: 213 at +0, 214 at +100, 222 at +200, and so on to
            // 235 at +550. The true flag goes with the two ids whose headers have both setting and
            // measure columns.
            PrintLogDataItem(g, 213, logValues, leftOffset, height, true, PageNo);
            leftOffset = leftOffset + 100;//위에서 100씩 그려서, 그만큼 옆으로 보낸다
            PrintLogDataItem(g, 214, logValues, leftOffset, height, true, PageNo);
            leftOffset += 100;
            PrintLogDataItem(g, 222, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 223, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 230, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 231, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 232, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 233, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 234, logValues, leftOffset, height, false, PageNo);
            leftOffset += 50;
            PrintLogDataItem(g, 235, logValues, leftOffset, height, false, PageNo);
        }

        /// <summary>
        /// Creates a new detail view on each call and runs InitializeUI on it before returning it.
        /// </summary>
        public BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView view = new DV_HVACDDC470V140_Pressure(controller, controller.Name);
            view.InitializeUI();
            return view;
        }

        /// <summary>
        /// Builds the list entry with placeholder text ("-0℃ / -0%" and "-0℃") that
        /// UpdateUIForControllerItem replaces once data arrives. The first value holds temperature
        /// and humidity together in one string.
        /// </summary>
        public ControllerItem GetControllerItem(Controller controller)
        {
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃",
                Res2Str("ea_temper"),"-0℃", Res2Str("mix_temp"), "-0℃" ,4, false, false, false);
        }

        /// <summary>
        /// On no reply the item resets its own data; controller is not read.
        /// </summary>
        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes the list entry from a received packet. Raw signed 16-bit values are scaled by
        /// 0.1 and shown with one decimal, and flag bytes in the packet decide which secondary
        /// values are visible. IsConnected is set to true because a packet has arrived.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            short data;

            // packet[358] picks the source pair for the first value: 0 uses 213 and 214, anything
            // else uses 220 and 221.
            if (packet[358] == 0)
            {
                data = CalAddress.mGetConverterAddrToInt16(packet, 213);
                // Example: raw 235 shows "23.5℃" and raw -15 shows "-1.5℃", since data is signed.
                item.Value1Current = string.Format("{0:F1}℃", data * 0.1);

                data = CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value1Current += string.Format(" / {0:F1}%", data * 0.1);
            }
            else
            {
                data = CalAddress.mGetConverterAddrToInt16(packet, 220);
                item.Value1Current = string.Format("{0:F1}℃", data * 0.1);

                data = CalAddress.mGetConverterAddrToInt16(packet, 221);
                item.Value1Current += string.Format(" / {0:F1}%", data * 0.1);
            }

            data = CalAddress.mGetConverterAddrToInt16(packet, 230);
            item.Value2Current = string.Format("{0:F1}℃", data * 0.1);
            // Each secondary value is formatted every time, but it is hidden while its flag byte
            // (318, 320 or 322) is 0.
            if (packet[318] == 0) item.IsShowValue2 = false;
            else item.IsShowValue2 = true;

            data = CalAddress.mGetConverterAddrToInt16(packet, 232);
            item.Value3Current = string.Format("{0:F1}℃", data * 0.1);
            if (packet[320] == 0) item.IsShowValue3 = false;
            else item.IsShowValue3 = true;

            data = CalAddress.mGetConverterAddrToInt16(packet, 234);
            item.Value4Current = string.Format("{0:F1}℃", data * 0.1);
            if (packet[322] == 0) item.IsShowValue4 = false;
            else item.IsShowValue4 = true;

            // Running and warning states come from the controller's own fields, not from this
            // packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        /// <summary>
        /// Floor plan drawing is handed to the shared FPP_HVDDC478V127001 instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVDDC478V127001.Instance.UpdateFPP(panel, controller, packet);
        }


        /// <summary>
        /// Run and stop use one call: bRun selects the state, and it is passed on to
        /// XProtocolManager's ChangeBit with address 248, the run_handling label, the value 1 and
        /// the "Run"/"Stop" texts.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248 /*0xF8 FLOOR_HVDDC_RUN */, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
        }
    }
}
