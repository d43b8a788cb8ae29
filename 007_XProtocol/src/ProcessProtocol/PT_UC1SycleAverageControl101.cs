/*
 * Presents one controller model to the rest of the program as a process-protocol singleton. It
 * builds the two Modbus read requests, reassembles their two replies, decodes run and warning
 * bits, and turns register writes into readable log text. TrendDataLogging accumulates min, max,
 * sum and count per trend slot on the Controller. SummaryTrendData later folds those into averages
 * under trend addresses 236 to 239 and clears the buffer. The same four addresses key the log
 * dictionaries that the Excel and printed daily reports read, and the Excel layout and data
 * writers share one seven-column block per controller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using Common.ExcelDraw;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPPProcess;
using XProtocol.FPContainer;
using Util;
using System;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// This class declares no instance fields, so everything per controller is read from or written
    /// to the Controller argument each method receives; one instance can serve every controller of
    /// this model.
    /// </summary>
    class PT_UC1SycleAverageControl101 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// volatile makes the assignment in Instance visible to other threads before they skip the
        /// lock on the outer null test.
        /// </summary>
        private static volatile PT_UC1SycleAverageControl101 _instance = null;
        private static object syncRoot = new Object();

        /// <summary>
        /// Double-checked locking: the outer test avoids taking the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each creating one.
        /// </summary>
        public static PT_UC1SycleAverageControl101 Instance()
        {
            if ( _instance == null )
            {
                lock ( syncRoot )
                {
                    if ( _instance == null )
                        _instance = new PT_UC1SycleAverageControl101();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Returns a localized description of a written value: item name, the "changed" text, then
        /// either the value with its unit or a label chosen by the value. value arrives as the
        /// number to show; this method does no scaling. An address not listed here, or a choice
        /// value outside the options of its case, yields an empty string. Example: item "X", unit
        /// "℃", address 211, value 23.5 gives "X &lt;changed&gt; : 23.5℃".
        /// </summary>
        public string GetControllingString( Controller controller, string itemName, string itemUnit, ushort address, double value )
        {
            string strControlDesc = string.Empty;

            switch ( address )
            {
            case 211 : // DI모드 냉방설정온도
            case 212 : // DI모드 난방설정온도
            case 213 : // DI모드 냉방설정습도
            case 214 : // DI모드 난방설정습도
            case 215 : // DI모드 냉방설정 CO2
            case 219 : // RP모드 냉방설정온도
            case 220 : // RP모드 난방설정온도
            case 221 : // RP모드 냉방설정습도
            case 222 : // RP모드 난방설정습도
            case 223 : // RP모드 냉방설정 CO2
            case 224 : // INT모드 냉방설정온도
            case 225 : // INT모드 난방설정온도
            case 226 : // INT모드 냉방설정습도
            case 261 : // INT모드 난방설정습도
            case 262 : // INT모드 냉방설정 CO2
            case 263 : // INT모드 난방설정온도
            case 264 : // INT모드 냉방설정습도
            case 265 : // INT모드 난방설정 CO2
            case 266 : // cycle 설정온도
            case 267 : // cycle 냉방설정습도
            case 268 : // cycle 냉방설정 CO2
            case 282 : // 저송풍기 출력설정치
            case 283 : // 고송풍기 출력설정치
            case 284 : // 센서적용온도
            case 285 : // 센서적용습도
            case 291 : // 냉동기 출력설정치
            case 301 : // 재료온도설정치
            case 310 : // 토출온도고설정값1
            case 311 : // 토출온도저설정값1
            case 312 : // 재료온도고설정값1
            case 313 : // 재료온도저설정값1
            case 314 : // 재료온도고설정값2
            case 315 : // 재료온도저설정값2
            case 316 : // 재료온도고설정값3
            case 317 : // 재료온도저설정값3
            case 319 : // 재료온도고설정값4
            case 320 : // 재료온도저설정값4
            case 321 : // 고압고설정값
            case 322 : // 고압차설정값
            case 323 : // 저압고설정값
            case 324 : // 저압차설정값
            case 325 : // 저압ON-OFF딜레이
            case 326 : // 서모ON-OFF딜레이
            case 327 : // 효과측정딜레이1
            case 328 : // 효과측정딜레이2
            case 329 : // 인버터강제운전설정주파수
            case 348 : // 냉방기설정온도차
            case 349 : // 냉방기설정습도차
            case 350 : // 난방기설정온도차
            case 351 : // 난방기설정습도차
            case 352 : // 고송풍값
            case 353 : // 저송풍값
            case 354 : // 재료온도편차
            case 355 : // 목표재료온도
            case 356 : // Timer가 설정횟수가 0
            case 357 : // PUMP분배냉방온도편차 
            case 363 : // 냉동분배기 토출 편차 
            case 364 : // 제습분배기 토출 편차
            case 365 : // 냉동분배기 토출 편차2
            case 366 : // 제습분배기 토출 편차2
            case 367 : // 냉동분배기 토출 편차3
            case 368 : // 제습분배기 토출 편차3
                    // Plain numeric settings: the value and its unit are joined with no space
                    // between them.
                    strControlDesc = string.Format("{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                break;
            case 271 : // 환기CO21기준값
            case 272 : // 환기CO21기준값1
            case 273 : // 환기CO21기준값2
            case 274 : // 환기CO21기준값3
            case 275 : // 환기CO22기준값
            case 276 : // 환기CO22기준값1
            case 277 : // 환기CO22기준값2
            case 278 : // 환기CO22기준값3
            case 331 : // 가열제습SHC250것빼기1
            case 332 : // 가열제습SHC250것빼기2
            case 333 : // 가열제습SHC250것빼기3
            case 334 : // 가열제습SHC250것빼기4
            case 335 : // 가열제습SHC250것더하기1
            case 336 : // 가열제습SHC250것더하기1
            case 337 : // 가열제습SHC250것더하기3
            case 338 : // 가열제습SHC250것더하기4
            case 339 : // 가열재료온도 인버터 1 운전시
            case 340 : // 가열순환풍량 인버터 1 운전시
            case 341 : // 가열재료온도 인버터 2 운전시
            case 342 : // 가열순환풍량 인버터 2 운전시
            case 345 : // SHC250
            case 346 : // 제습2SHC250것 빼기
            case 347 : // 제습2SHC250것 더하기
                    // For these addresses zero means switched off, so the unit-less "unused" text
                    // replaces the number; any other value, including a negative one, prints as a
                    // number with its unit.
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                    else
                        strControlDesc = string.Format( "{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                break;
            case 343 : // 제습2SHC250것 빼기
            case 344 : // 제습2SHC250것 더하기
            case 369 : // 제습분배기 토출 온도치2
            case 370 : // 제습분배기 토출 온도치3
                    // Here raw -201 rather than zero marks the setting as unused; the comparison
                    // is exact on a double, so only exactly -201 matches.
                    if ( value == -201 ) // -20.1℃
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                    else
                        strControlDesc = string.Format( "{0} {1} : {2}{3}", itemName, Res2Str( "changed" ), value, itemUnit );
                break;
            // Choice settings from here on map small integer codes to labels; "STHC-250" and "INT"
            // are literal text rather than resource keys, so they are not translated.
            case 279 : // 제습CASE선택
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), "STHC-250" );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "material" ) );
                break;
            case 280 : // 재료온도조절센서
            case 281 : // 재료온도기준센서
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "manual" ) );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "auto" ) );
                break;
            case 286 : // 온도습도제어
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), "INT" );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "rp" ) );
                break;
            case 287 : // 제습출력제어
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "cooling" ) );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "dehumi_output" ) );
                break;
            case 289 : // 난방기제어
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "natural" ) );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "heater" ) );
                    else if ( value == 2 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "hotgas" ) );
                break;
            case 290 : // 제습기가열제어
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "cycle" ) );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "input" ) );
                break;
            case 302 : // TIMER1 모드설정
            case 303 : // TIMER2 모드설정
            case 304 : // TIMER3 모드설정
            case 305 : // TIMER4 모드설정
            case 306 : // TIMER5 모드설정
            case 307 : // TIMER6 모드설정
            case 308 : // TIMER7 모드설정
            case 309 : // TIMER8 모드설정
                    // Timer modes 0 to 8 each map to their own resource key; 9 or higher, or a
                    // fractional value, leaves the description empty.
                    if ( value == 0 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                    else if ( value == 1 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "heating_defrost1" ) );
                    else if ( value == 2 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "temper_record" ) );
                    else if ( value == 3 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "humi_record" ) );
                    else if ( value == 4 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "co2_record" ) );
                    else if ( value == 5 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "heating" ) );
                    else if ( value == 6 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "defrost" ) );
                    else if ( value == 7 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "ventilation" ) );
                    else if ( value == 8 )
                        strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "humidify" ) );
                break;
            case 360 : // 외부기 운전 해제 강제운전 설정
                if ( value == 0 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "unused" ) );
                else if ( value == 1 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "used" ) );
                break;
            case 361 : // 냉방온도선택
                if ( value == 0 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "avg" ) );
                else if ( value == 1 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "material_temper1" ) );
                else if ( value == 2 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "material_temper2" ) );
                else if ( value == 3 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "material_temper3" ) );
                else if ( value == 4 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "material_temper4" ) );
                break;
            case 362 : // 제습기운전출력보호
                if ( value == 0 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "always" ) );
                else if ( value == 1 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "interlock2" ) );
                break;
            case 371 : // 설정후 운전설정
                if ( value == 0 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "stop_operation" ) );
                else if ( value == 1 )
                    strControlDesc = string.Format( "{0} {1} : {2}", itemName, Res2Str( "changed" ), Res2Str( "normal_op" ) );
                break;
            }

            // Empty when no case or branch matched.
            return strControlDesc;
        }

        /// <summary>
        /// Decodes warning registers 257, 258 and 259 bit by bit into items, keyed 0 to 30 in a
        /// fixed order, and returns how many bits were set. Returns -1 without reading data when
        /// items is null; data must cover the converter positions of these registers. Example: if
        /// the first byte of 257 is 0x30 and no other bit is set, keys 9 (comp) and 10 (lp) are
        /// added and the result is 2.
        /// </summary>
        public int CheckWarningData( Controller controller, byte[] data, Dictionary<int, string> items )
        {
            if ( items == null )
                return -1;

            // Clearing first lets the caller reuse one dictionary and keeps Add from throwing on
            // keys left from an earlier call.
            items.Clear();

            // The second byte of each register is read first, so keys 0 to 4 come from its low
            // five bits and keys 5 to 12 from all eight bits of the first byte.
            int address = Util.CalAddress.mGetConverterAddressPos( 257 );
            if ( ( data[ address + 1 ] & 0x01 ) > 0 ) items.Add( 0, Res2Str( "discharge_temper" ) );
            if ( ( data[ address + 1 ] & 0x02 ) > 0 ) items.Add( 1, Res2Str( "material_temper1" ) );
            if ( ( data[ address + 1 ] & 0x04 ) > 0 ) items.Add( 2, Res2Str( "material_temper2" ) );
            if ( ( data[ address + 1 ] & 0x08 ) > 0 ) items.Add( 3, Res2Str( "material_temper3" ) );
            if ( ( data[ address + 1 ] & 0x10 ) > 0 ) items.Add( 4, Res2Str( "material_temper4" ) );

            if ( ( data[ address ] & 0x01 ) > 0 ) items.Add( 5, Res2Str( "sthc_250_sensor" ) );
            if ( ( data[ address ] & 0x02 ) > 0 ) items.Add( 6, Res2Str( "sthc_250_comm" ) );
            if ( ( data[ address ] & 0x04 ) > 0 ) items.Add( 7, Res2Str( "cooler_fan" ) );
            if ( ( data[ address ] & 0x08 ) > 0 ) items.Add( 8, Res2Str( "circulation_fan" ) );
            if ( ( data[ address ] & 0x10 ) > 0 ) items.Add( 9, Res2Str( "comp" ) );
            if ( ( data[ address ] & 0x20 ) > 0 ) items.Add( 10, Res2Str( "lp" ) );
            if ( ( data[ address ] & 0x40 ) > 0 ) items.Add( 11, Res2Str( "hp" ) );
            if ( ( data[ address ] & 0x80 ) > 0 ) items.Add( 12, Res2Str( "oil_level" ) );

            // Register 258 uses both bytes fully: keys 13 to 20 from the second byte, 21 to 28
            // from the first.
            address = Util.CalAddress.mGetConverterAddressPos( 258 );
            if ( ( data[ address + 1 ] & 0x01 ) > 0 ) items.Add( 13, Res2Str( "heater" ) );
            if ( ( data[ address + 1 ] & 0x02 ) > 0 ) items.Add( 14, Res2Str( "supercooling" ) );
            if ( ( data[ address + 1 ] & 0x04 ) > 0 ) items.Add( 15, "INT" );
            if ( ( data[ address + 1 ] & 0x08 ) > 0 ) items.Add( 16, Res2Str( "rp" ) );
            if ( ( data[ address + 1 ] & 0x10 ) > 0 ) items.Add( 17, Res2Str( "low_temper" ) );
            if ( ( data[ address + 1 ] & 0x20 ) > 0 ) items.Add( 18, Res2Str( "high_temper" ) );
            if ( ( data[ address + 1 ] & 0x40 ) > 0 ) items.Add( 19, Res2Str( "low_humi" ) );
            if ( ( data[ address + 1 ] & 0x80 ) > 0 ) items.Add( 20, Res2Str( "high_humi" ) );

            if ( ( data[ address ] & 0x01 ) > 0 ) items.Add( 21, Res2Str( "lp_unstable" ) );
            if ( ( data[ address ] & 0x02 ) > 0 ) items.Add( 22, Res2Str( "material_control_sensor" ) );
            if ( ( data[ address ] & 0x04 ) > 0 ) items.Add( 23, Res2Str( "material_temper_high1" ) );
            if ( ( data[ address ] & 0x08 ) > 0 ) items.Add( 24, Res2Str( "material_temper_low1" ) );
            if ( ( data[ address ] & 0x10 ) > 0 ) items.Add( 25, Res2Str( "material_temper_high2" ) );
            if ( ( data[ address ] & 0x20 ) > 0 ) items.Add( 26, Res2Str( "material_temper_low2" ) );
            if ( ( data[ address ] & 0x40 ) > 0 ) items.Add( 27, Res2Str( "material_temper_high3" ) );
            if ( ( data[ address ] & 0x80 ) > 0 ) items.Add( 28, Res2Str( "material_temper_low3" ) );

            // Only the two lowest bits of the second byte of 259 are decoded; its other bits and
            // its first byte add no items.
            address = Util.CalAddress.mGetConverterAddressPos( 259 );
            if ( ( data[ address + 1 ] & 0x01 ) > 0 ) items.Add( 29, Res2Str( "material_temper_high4" ) );
            if ( ( data[ address + 1 ] & 0x02 ) > 0 ) items.Add( 30, Res2Str( "material_temper_low4" ) );

            // The count equals the number of set bits found, since every key added is distinct.
            return items.Count();
        }

        /// <summary>
        /// Running state is bit 0x01 of the second byte of register 256, the same register
        /// RunControl writes.
        /// </summary>
        public bool CheckControllerIsRunning( Controller controller, byte[] data )
        {
            int address = Util.CalAddress.mGetConverterAddressPos( 256 );
            if ( ( data[ address + 1 ] & 0x01 ) > 0 ) return true;

            return false;
        }

        /// <summary>
        /// Reports a warning when any byte of registers 257 to 260 is nonzero, testing whole bytes
        /// in register order and returning at the first hit.
        /// </summary>
        public bool CheckControllerIsWarning( Controller controller, byte[] data )
        {
            int address = Util.CalAddress.mGetConverterAddressPos( 257 );
            if ( data[ address ] > 0 || data[ address + 1 ] > 0 )
                return true;

            address = Util.CalAddress.mGetConverterAddressPos( 258 );
            if ( data[ address ] > 0 || data[ address + 1 ] > 0 )
                return true;
            
            address = Util.CalAddress.mGetConverterAddressPos( 259 );
            if ( data[ address ] > 0 || data[ address + 1 ] > 0 )
                return true;

            address = Util.CalAddress.mGetConverterAddressPos( 260 );
            if ( data[ address ] > 0 || data[ address + 1 ] > 0 )
                return true;

            return false;
        }

        /// <summary>
        /// Adds one sample from recent_data to each of four running statistics in
        /// loggingDataForStatus, slots 0 to 3 matching trend addresses 236 to 239. A slot whose
        /// count is zero is seeded with the sample as max, min and sum; otherwise max and min are
        /// widened and the sample is added to sum. Example for slot 0: raw 235 then 241 become 23.5
        /// and 24.1, giving max 24.1, min 23.5, sum 47.6, count 2.
        /// </summary>
        public void TrendDataLogging( Controller controller )
        {
            // Raw values at indices 36, 37 and 39 are tenths and are scaled by 0.1; index 38 is
            // stored as read.
            double value = controller.recent_data[ 36 ] * 0.1;
            // Seeding on count zero means the first sample after a clear sets max and min,
            // whatever values the slot held before.
            if ( controller.loggingDataForStatus[ 0 ].count == 0 )
            {
                controller.loggingDataForStatus[ 0 ].max = value;
                controller.loggingDataForStatus[ 0 ].min = value;
                controller.loggingDataForStatus[ 0 ].sum = value;
            }
            else
            {
                if ( value > controller.loggingDataForStatus[ 0 ].max ) controller.loggingDataForStatus[ 0 ].max = value;
                if ( value < controller.loggingDataForStatus[ 0 ].min ) controller.loggingDataForStatus[ 0 ].min = value;
                controller.loggingDataForStatus[ 0 ].sum += value;
            }
            // count grows after the update in both branches, so it matches the number of samples
            // added to this slot since it was last cleared.
            controller.loggingDataForStatus[ 0 ].count++;

            value = controller.recent_data[ 37 ] * 0.1;
            if ( controller.loggingDataForStatus[ 1 ].count == 0 )
            {
                controller.loggingDataForStatus[ 1 ].max = value;
                controller.loggingDataForStatus[ 1 ].min = value;
                controller.loggingDataForStatus[ 1 ].sum = value;
            }
            else
            {
                if ( value > controller.loggingDataForStatus[ 1 ].max ) controller.loggingDataForStatus[ 1 ].max = value;
                if ( value < controller.loggingDataForStatus[ 1 ].min ) controller.loggingDataForStatus[ 1 ].min = value;
                controller.loggingDataForStatus[ 1 ].sum += value;
            }
            controller.loggingDataForStatus[ 1 ].count++;

            // No scaling here, so slot 2 holds whole raw units while the other slots hold tenths
            // converted to units.
            value = controller.recent_data[ 38 ];
            if ( controller.loggingDataForStatus[ 2 ].count == 0 )
            {
                controller.loggingDataForStatus[ 2 ].max = value;
                controller.loggingDataForStatus[ 2 ].min = value;
                controller.loggingDataForStatus[ 2 ].sum = value;
            }
            else
            {
                if ( value > controller.loggingDataForStatus[ 2 ].max ) controller.loggingDataForStatus[ 2 ].max = value;
                if ( value < controller.loggingDataForStatus[ 2 ].min ) controller.loggingDataForStatus[ 2 ].min = value;
                controller.loggingDataForStatus[ 2 ].sum += value;
            }
            controller.loggingDataForStatus[ 2 ].count++;

            value = controller.recent_data[ 39 ] * 0.1;
            if ( controller.loggingDataForStatus[ 3 ].count == 0 )
            {
                controller.loggingDataForStatus[ 3 ].max = value;
                controller.loggingDataForStatus[ 3 ].min = value;
                controller.loggingDataForStatus[ 3 ].sum = value;
            }
            else
            {
                if ( value > controller.loggingDataForStatus[ 3 ].max ) controller.loggingDataForStatus[ 3 ].max = value;
                if ( value < controller.loggingDataForStatus[ 3 ].min ) controller.loggingDataForStatus[ 3 ].min = value;
                controller.loggingDataForStatus[ 3 ].sum += value;
            }
            controller.loggingDataForStatus[ 3 ].count++;
        }

        /// <summary>
        /// Turns the accumulated statistics into one trend record per slot that has at least one
        /// sample, then resets the buffer for the next period. Max, min and average are each
        /// rounded to one decimal; the average is sum over count, e.g. sum 47.6 over count 2 gives
        /// 23.8. A slot with count zero adds no item, so the result can hold fewer than four
        /// entries.
        /// </summary>
        public TrendLogItems SummaryTrendData( Controller controller )
        {
            double vMax = 0, vMin = 0, vAverage = 0;

            TrendLogItems items = new TrendLogItems( controller );
            
            // 설정온도
            if ( controller.loggingDataForStatus[ 0 ].count > 0 )
            {
                // Rounding happens only here, after accumulation, so the stored sum keeps full
                // precision.
                vMax = controller.loggingDataForStatus[ 0 ].max;
                vMax = Math.Round( vMax, 1 );
                vMin = controller.loggingDataForStatus[ 0 ].min;
                vMin = Math.Round( vMin, 1 );
                vAverage = controller.loggingDataForStatus[ 0 ].sum / controller.loggingDataForStatus[ 0 ].count;
                vAverage = Math.Round( vAverage, 1 );
                // The fifth argument is the current setting from recent_data index 61, scaled by
                // 0.1 like the samples; true marks that a setting accompanies this trend.
                items.AddTrendItem( 236, vMax, vAverage, vMin, controller.recent_data[ 61 ] * 0.1, true );
            }

            // 설정습도
            if ( controller.loggingDataForStatus[ 1 ].count > 0 )
            {
                vMax = controller.loggingDataForStatus[ 1 ].max;
                vMax = Math.Round( vMax, 1 );
                vMin = controller.loggingDataForStatus[ 1 ].min;
                vMin = Math.Round( vMin, 1 );
                vAverage = controller.loggingDataForStatus[ 1 ].sum / controller.loggingDataForStatus[ 1 ].count;
                vAverage = Math.Round( vAverage, 1 );
                items.AddTrendItem( 237, vMax, vAverage, vMin, controller.recent_data[ 64 ] * 0.1, true );
            }

            // CO2
            if ( controller.loggingDataForStatus[ 2 ].count > 0 )
            {
                vMax = controller.loggingDataForStatus[ 2 ].max;
                vMax = Math.Round( vMax, 1 );
                vMin = controller.loggingDataForStatus[ 2 ].min;
                vMin = Math.Round( vMin, 1 );
                vAverage = controller.loggingDataForStatus[ 2 ].sum / controller.loggingDataForStatus[ 2 ].count;
                vAverage = Math.Round( vAverage, 1 );
                // The CO₂ setting from index 67 is passed unscaled, matching the unscaled samples
                // in slot 2.
                items.AddTrendItem( 238, vMax, vAverage, vMin, (double)controller.recent_data[ 67 ], true );
            }

            // 재료온도
            if ( controller.loggingDataForStatus[ 3 ].count > 0 )
            {
                vMax = controller.loggingDataForStatus[ 3 ].max;
                vMax = Math.Round( vMax, 1 );
                vMin = controller.loggingDataForStatus[ 3 ].min;
                vMin = Math.Round( vMin, 1 );
                vAverage = controller.loggingDataForStatus[ 3 ].sum / controller.loggingDataForStatus[ 3 ].count;
                vAverage = Math.Round( vAverage, 1 );
                // Material temperature has no setting value, so 0 is passed together with false.
                items.AddTrendItem( 239, vMax, vAverage, vMin, 0, false );
            }

            // Runs only after all four slots are read, since the buffer holds the values just
            // summarised; first_data_logging_time then marks the start of the next period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return items;
        }

        /// <summary>
        /// Writes one controller's daily block into the worksheet starting at column datum, then
        /// advances datum by the block's seven columns so the next controller is placed to its
        /// right.
        /// </summary>
        public bool ExcelPrintData( ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log )
        {
            try
            {
                ExcelBaseLayoutForUC1CycleSepV25Daily( worksheet, datum, controller.Name );
                ExcelPrintDataForUC1CycleSepV30Daily( worksheet, datum, log );
                // Seven columns: setting and measure for temperature, humidity and CO₂, plus one
                // for material temperature.
                datum += 7;
            }
            catch
            {
                // Any exception from either step returns false and leaves datum unchanged, though
                // cells already written stay in the sheet.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Describes the trend export columns: temperature, humidity and CO₂ each split into a
        /// setting (true) and a measured (false) column on the same trend address, and material
        /// temperature as a single column on 239. The addresses match those SummaryTrendData
        /// writes.
        /// </summary>
        public ExcelTrendGroup ExcelExportTemplate( Controller controller )
        {
            string deviceName = controller.Name;
            ExcelTrendGroup tGroup;

            ExcelTrenditems[] items = new ExcelTrenditems[4];
            items[ 0 ] = new ExcelTrenditems( Res2Str( "temper" ),
                new ExcelTrenditem( Res2Str( "setting" ), 236, true ),
                new ExcelTrenditem( Res2Str( "measure" ), 236, false ) );
            items[ 1 ] = new ExcelTrenditems( Res2Str( "humi" ),
                new ExcelTrenditem( Res2Str( "setting" ), 237, true ),
                new ExcelTrenditem( Res2Str( "measure" ), 237, false ) );
            items[ 2 ] = new ExcelTrenditems( "CO₂",
                new ExcelTrenditem( Res2Str( "setting" ), 238, true ),
                new ExcelTrenditem( Res2Str( "measure" ), 238, false ) );
            items[ 3 ] = new ExcelTrenditems( Res2Str( "material_temper" ), (ushort)239 );

            tGroup = new ExcelTrendGroup( deviceName, items );
            return tGroup;
        }

        /// <summary>
        /// Draws the fixed frame of one controller's block. datum is the first column, and the rows
        /// are fixed: controller name on row 4, group titles on row 5, setting and measure labels
        /// on row 6, and one row per record from row 7 on. Nothing is drawn when the worksheet is
        /// null. The local row holds column numbers throughout, because EPPlus GetAddress takes the
        /// row first and the column second.
        /// </summary>
        void ExcelBaseLayoutForUC1CycleSepV25Daily( ExcelWorksheet ws, int datum, string controllerName )
        {
            if ( ws == null )
                return;
            int row = 0;
            string address = string.Empty;

			// 테이블 타이틀 병합 
			row = datum + 6;
			// Row 4, columns datum to datum+6, merged for the controller name.
			address = ExcelCellBase.GetAddress( 4, datum, 4, row );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", true,
				ref excelFontColor, ref excelCellColor,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				controllerName );
			// 테이블 타이틀
			row = datum;
			++row;
			// The temperature title merges row 5, columns datum and datum+1.
			address = ExcelCellBase.GetAddress( 5, datum, 5, row );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false,
				ref excelFontColor, ref excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "temper" ) );
			// Arguments are evaluated left to right, so row + 1 uses the old value before the
			// assignment moves row forward by two. With row at datum+1 this merges columns datum+2
			// to datum+3 and leaves row at datum+3; the next call does the same for CO₂ on datum+4
			// to datum+5.
			address = ExcelCellBase.GetAddress( 5, row + 1, 5, row = row + 1 + 1 );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false,
				ref excelFontColor, ref excelCellColor4,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "humi" ) );
			address = ExcelCellBase.GetAddress( 5, row + 1, 5, row = row + 1 + 1 );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false,
				ref excelFontColor, ref excelCellColor3,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				"CO₂" );
			// Material temperature spans rows 5 and 6 in the single column datum+6, since it has
			// no setting and measure split; row ends at datum+6.
			address = ExcelCellBase.GetAddress( 5, row + 1, 6, row = row + 1 );
			ws.Cells[ address ].Merge = true;
			SetExcelText( ws, address, 10, "", false,
				ref excelFontColor, ref excelCellColor4,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "material_temper" ) );
			// 테이블 subTitle
			row = datum;
			// Labels alternate setting and measure across columns datum to datum+5 on row 6.
			address = ExcelCellBase.GetAddress( 6, row );
			SetExcelText( ws, address, 9, "", false,
				ref excelFontColor, ref excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "setting" ) );
			// Column(row) sets the width of the column just labelled, because row holds a column
			// number here.
			ws.Column( row ).Width = 6.63;
			address = ExcelCellBase.GetAddress( 6, ++row );
			SetExcelText( ws, address, 9, "", false,
				ref excelFontColor, ref excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "measure" ) );
			ws.Column( row ).Width = 6.63;
			address = ExcelCellBase.GetAddress( 6, ++row );
			SetExcelText( ws, address, 9, "", false,
				ref excelFontColor, ref excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "setting" ) );
			ws.Column( row ).Width = 6.63;
			address = ExcelCellBase.GetAddress( 6, ++row );
			SetExcelText( ws, address, 9, "", false,
				ref excelFontColor, ref excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "measure" ) );
			ws.Column( row ).Width = 6.63;
			address = ExcelCellBase.GetAddress( 6, ++row );
			SetExcelText( ws, address, 9, "", false,
				ref excelFontColor, ref excelCellColor5,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "setting" ) );
			ws.Column( row ).Width = 6.63;
			address = ExcelCellBase.GetAddress( 6, ++row );
			SetExcelText( ws, address, 9, "", false,
				ref excelFontColor, ref excelCellColor6,
				ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
				Res2Str( "measure" ) );
			ws.Column( row ).Width = 6.63;
			// Area 테두리
			row = datum + 6;
			// Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, columns datum to
			// datum+6.
			SetBorderAround( ws,
				ExcelCellBase.GetAddress( 4, datum ),
				ExcelCellBase.GetAddress( 4, row ),
				ExcelCellBase.GetAddress( 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum ),
				ExcelCellBase.GetAddress( 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row ),
				ExcelBorderStyle.Thin );
			// 중첩 셀 테두리 Top, Bottom
			row = datum + 6;
			address = ExcelCellBase.GetAddress( 5, datum, 5, row );
			ws.Cells[ address ].Style.Border.Top.Style = ExcelBorderStyle.Thin;
			ws.Cells[ address ].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			row = datum;
			row += 6;
			address = ExcelCellBase.GetAddress( 6, datum, 6, row );
			ws.Cells[ address ].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
			// 측정&설정 테이블 Split 선
			row = datum + 1;
			// Dotted left borders on columns datum+1, datum+3 and datum+5 split each setting
			// column from its measure column, from row 6 to the last record row.
			address = ExcelCellBase.GetAddress( 6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			row += 2;
			address = ExcelCellBase.GetAddress( 6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			row += 2;
			address = ExcelCellBase.GetAddress( 6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
			// Thin left borders on columns datum+2, datum+4 and datum+6 separate the groups from
			// row 5 down; the last one, on datum+7, closes the block's right edge.
			row = datum + 2;
			address = ExcelCellBase.GetAddress( 5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			row += 2;
			address = ExcelCellBase.GetAddress( 5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			row += 2;
			address = ExcelCellBase.GetAddress( 5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			row++;
			address = ExcelCellBase.GetAddress( 5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row );
			ws.Cells[ address ].Style.Border.Left.Style = ExcelBorderStyle.Thin;
			// 날짜 넘버링 셀 Split 선 추가
			row = Convert.ToChar( datum + 6 );
			// Dotted bottom borders between record rows, starting at row 7 and spanning the
			// block's seven columns.
			for ( int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; ++i )// 첫 칸 빈칸 및 Footer 제외
			{
				address = ExcelCellBase.GetAddress( i + 7, datum, i + 7, row );
				ws.Cells[ address ].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
			}
		}

		/// <summary>
		/// Fills one controller's record cells from the log dictionary, with record index i on row
		/// i+7. For addresses 236, 237 and 238 the setting (guide) goes in the group's first column
		/// and the average in the second; 239 writes only its average in the last column. A missing
		/// key, a null array or a record with bSet false leaves the cell empty. Each array must
		/// hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
		/// </summary>
		void ExcelPrintDataForUC1CycleSepV30Daily( ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues )
		{
			if ( ws == null )
				return;

			if ( logValues == null )
				return;

			int row;
			string address = string.Empty;

			// row is the measure column, one to the right of datum; datum here is a copy, so
			// moving it does not change the caller's value.
			row = datum;
			++row;// 타이틀 칸 넘기기

			LogValue[] val;
			if ( logValues.ContainsKey( 236 ) ) // 설정온도
			{
				val = null;
				if ( logValues.TryGetValue( 236, out val ) ) //설정온도
				{
					if ( val != null )
					{
						for ( int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( val[ i ].bSet )
							{
								// Record i goes on row i+7, below the labels on row 6; guide fills
								// the setting column of the pair.
								address = ExcelCellBase.GetAddress( i + 7, datum );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].guide );

								address = ExcelCellBase.GetAddress( i + 7, row );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].avg );
							}
						}
					}
				}
			}
			// Each two-column group moves datum by 2: 237 uses original columns datum+2 and
			// datum+3, and 238 uses datum+4 and datum+5.
			datum += 2;// 항목간 
			row = datum + 1;// 2개의 측정 값 ( 측정, 설정 )
			if ( logValues.ContainsKey( 237 ) ) // 설정습도
			{
				val = null;
				if ( logValues.TryGetValue( 237, out val ) ) //설정습도
				{
					if ( val != null )
					{
						for ( int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( val[ i ].bSet )
							{
								address = ExcelCellBase.GetAddress( i + 7, datum );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].guide );

								address = ExcelCellBase.GetAddress( i + 7, row );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].avg );
							}
						}
					}
				}
			}
			datum += 2;// 항목간 
			row = datum + 1;// 2개의 측정 값 ( 측정, 설정 )
			if ( logValues.ContainsKey( 238 ) ) // CO2
			{
				val = null;
				if ( logValues.TryGetValue( 238, out val ) ) //CO2
				{
					if ( val != null )
					{
						for ( int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( val[ i ].bSet )
							{
								address = ExcelCellBase.GetAddress( i + 7, datum );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].guide );

								address = ExcelCellBase.GetAddress( i + 7, row );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].avg );
							}
						}
					}
				}
			}
			datum += 2;// 항목간 

			// After three groups datum has moved by 6, so material temperature lands in the
			// seventh column, matching the layout.
			row = datum;
			if ( logValues.ContainsKey( 239 ) ) // 재료온도
			{
				val = null;
				if ( logValues.TryGetValue( 239, out val ) ) //재료온도
				{
					if ( val != null )
					{
						for ( int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; ++i )
						{
							if ( val[ i ].bSet )
							{
								address = ExcelCellBase.GetAddress( i + 7, row );
								SetExcelText( ws, address, 8, "", false,
									ref excelFontColor, ref excelCellColor2,
									ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center,
									val[ i ].avg );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills items with the four trend names in the order of GetTrendDataItemAddress indices 0
		/// to 3; returns -1 when items is null, otherwise 4.
		/// </summary>
		public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");
            items.Add(Res2Str("material_temper"));

            return items.Count();
        }

        /// <summary>
        /// Maps a trend index from GetTrendDataItems to its trend address; any index outside 0 to 3
        /// returns 65535.
        /// </summary>
        public ushort GetTrendDataItemAddress( int index )
        {
            ushort address = 65535;

            switch ( index )
            {
                case 0 : address = 236; break;
                case 1 : address = 237; break;
                case 2 : address = 238; break;
                case 3 : address = 239; break;
            }

            return address;
        }

        /// <summary>
        /// Number of request frames GetPollingData builds per cycle: indices 0 and 1.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds a Modbus RTU read-holding-registers frame for slave id: index 0 reads 100
        /// registers from 200, index 1 reads 72 from 300, and any other index returns null.
        /// Example: index 0 gives id, 0x03, 0x00, 0xC8, 0x00, 0x64, then two CRC bytes.
        /// </summary>
        public byte[] GetPollingData( byte id, int index )
        {
            ushort addr;
            byte[] buffer = null;

            if ( index == 0 )
            {
                byte[] data = new byte[ 8 ];

                // 0x03 is the Modbus read-holding-registers function code.
                data[ 0 ] = id;
                data[ 1 ] = 0x03;

                // BitConverter puts the low byte at index 0 on a little-endian host, so writing
                // buffer[1] first stores the number big-endian, as Modbus expects.
                addr = 200;
                buffer = BitConverter.GetBytes( addr );
                data[ 2 ] = buffer[ 1 ];
                data[ 3 ] = buffer[ 0 ];

                addr = 100;
                buffer = BitConverter.GetBytes( addr );
                data[ 4 ] = buffer[ 1 ];
                data[ 5 ] = buffer[ 0 ];

                // The CRC covers the first six bytes; its two bytes are placed in the same
                // buffer[1], buffer[0] order.
                addr = CRC.GetCRC16( data, 6 );
                buffer = BitConverter.GetBytes( addr );
                data[ 6 ] = buffer[ 1 ];
                data[ 7 ] = buffer[ 0 ];

                return data;
            }
            else if ( index == 1 )
            {
                byte[] data = new byte[ 8 ];

                data[ 0 ] = id;
                data[ 1 ] = 0x03;

                addr = 300;
                buffer = BitConverter.GetBytes( addr );
                data[ 2 ] = buffer[ 1 ];
                data[ 3 ] = buffer[ 0 ];

                addr = 72;
                buffer = BitConverter.GetBytes( addr );
                data[ 4 ] = buffer[ 1 ];
                data[ 5 ] = buffer[ 0 ];

                addr = CRC.GetCRC16( data, 6 );
                buffer = BitConverter.GetBytes( addr );
                data[ 6 ] = buffer[ 1 ];
                data[ 7 ] = buffer[ 0 ];

                return data;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the replies to GetPollingData's two frames and returns true only when both
        /// have arrived in sequence. A first reply must be 205 bytes (3-byte header, 100 registers
        /// × 2, 2-byte CRC) and a second 149 bytes (3 + 72 × 2 + 2); any other length clears the
        /// buffer so the next pair starts over. Example: a 205-byte reply is buffered, then a
        /// 149-byte reply completes the set and the method returns true.
        /// </summary>
        public bool CheckRecvData( Controller controller, byte[] packet, int length )
        {
            if ( controller.DataBufferingCount == 0 )
            {
                // From the first reply the header is kept and the trailing two CRC bytes are
                // dropped by passing length - 2.
                if ( length == 205 )
                    controller.BufferingData( packet, 0, length - 2 );
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if ( length == 149 )
                {
                    // The second reply passes offset 3, skipping its slave id, function code and
                    // byte count.
                    controller.BufferingData( packet, 3, length - 3 );
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            // false means either waiting for the second reply or the sequence was reset.
            return false;
        }

        public int GetPrintPageWidth()
        {
            return 350;
        }

        /// <summary>
        /// Draws one page of the printed daily report for this controller, 350 wide from
        /// leftOffset: a name row, a group title row, a setting and measure label row, then one
        /// 20-high row per record. Each group's column is drawn top to bottom from the same
        /// tempOffset, so the four groups sit side by side. A record with bSet false, or a group
        /// whose key is absent from logValues, gets empty boxes instead of text.
        /// </summary>
        public void PrintLogData(System.Drawing.Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int iWidth = GetPrintPageWidth();
            // The last page, where PageNo equals DAILY_REPORT_PAGE_COUNT, uses its own record
            // count.
            int iRecordCounts = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            if ( PageNo == DAILY_REPORT_PAGE_COUNT )
                iRecordCounts = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;
            // PageNo becomes zero-based for indexing, so record i on page p reads index i + (p-1)
            // × DAILY_REPORT_RECORD_COUNT_PER_PAGE; pages 0 and 1 both start at index 0. Example:
            // on page 3 the first record read is index 2 × DAILY_REPORT_RECORD_COUNT_PER_PAGE.
            if ( PageNo != 0 )
                PageNo -= 1;

            DrawTextWithRect( controller.Name, g, mControllerNameFont, leftOffset, topOffset, iWidth, 30, mSFAlignmentCenter );
            topOffset += 30; // height : 30	
            DrawTextWithRect( Res2Str( "temper" ), g, mNormalFont, leftOffset	    , topOffset, 100, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "humi" ), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter );
            DrawTextWithRect( "CO₂", g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "material_temper" ), g, mNormalFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter );
            topOffset += 20; // height : 20	
            DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset	    , topOffset, 50, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 50	, topOffset, 50, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset + 100	, topOffset, 50, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 150	, topOffset, 50, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "setting" ), g, mTimeFont, leftOffset + 200	, topOffset, 50, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 250	, topOffset, 50, 20, mSFAlignmentCenter );
            DrawTextWithRect( Res2Str( "measure" ), g, mTimeFont, leftOffset + 300	, topOffset, 50, 20, mSFAlignmentCenter );
            topOffset += 20; // height : 20	
            // Saved so each group's column restarts at the first record row.
            int tempOffset = topOffset;
			LogValue[] val;
			if ( logValues.ContainsKey( 236 ) ) // 설정온도
            {
				val = null;
				if ( logValues.TryGetValue( 236, out val ) ) //설정온도
				{
					if ( val != null )
					{
						for ( int i = 0; i < iRecordCounts; ++i )
						{
							// The array must reach the last index used on this page, or indexing
							// throws here.
							if ( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].bSet )
							{
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter );
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter );
							}
							else
							{
								// Empty bordered boxes keep the grid complete where a record has
								// no data.
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20 );
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20 );
							}
							topOffset += 20; // height : 20
						}
					}
				}
			}
			else
			{
				// Without the key, the whole column is drawn as empty boxes for the page's record
				// count.
				for ( int i = 0; i < iRecordCounts; ++i )
				{
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset, topOffset, 50, 20 );
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 50, topOffset, 50, 20 );
					topOffset += 20; // height : 20
				}
			}

            // Back to the first record row for the humidity columns at leftOffset + 100 and + 150.
            topOffset = tempOffset;			
			if ( logValues.ContainsKey( 237 ) ) // 설정습도
			{
				val = null;
				if ( logValues.TryGetValue( 237, out val ) ) //설정습도
				{
					if ( val != null )
					{
						for ( int i = 0; i < iRecordCounts; ++i )
						{
							if ( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].bSet )
							{
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter );
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter );
							}
							else
							{
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20 );
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20 );
							}
							topOffset += 20; // height : 20
						}
					}
				}
			}
			else
			{
				for ( int i = 0; i < iRecordCounts; ++i )
				{
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 100, topOffset, 50, 20 );
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 150, topOffset, 50, 20 );
					topOffset += 20; // height : 20
				}
			}
            
            topOffset = tempOffset;			
			if ( logValues.ContainsKey( 238 ) ) // CO2
			{
				val = null;
				if ( logValues.TryGetValue( 238, out val ) ) //CO2
				{
					if ( val != null )
					{
						for ( int i = 0; i < iRecordCounts; ++i )
						{
							if ( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].bSet )
							{
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].guide.ToString(), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter );
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].avg.ToString(), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter );
							}
							else
							{
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 200, topOffset, 50, 20 );
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 250, topOffset, 50, 20 );
							}
							topOffset += 20; // height : 20
						}
					}
				}
			}
			else
			{
				for ( int i = 0; i < iRecordCounts; ++i )
				{
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 200, topOffset, 50, 20 );
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 250, topOffset, 50, 20 );
					topOffset += 20; // height : 20
				}
			}
            
            topOffset = tempOffset;
			if ( logValues.ContainsKey( 239 ) ) // 재료온도
			{
				val = null;
				if ( logValues.TryGetValue( 239, out val ) ) //재료온도
				{
					if ( val != null )
					{
						for ( int i = 0; i < iRecordCounts; ++i )
						{
							if ( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].bSet )
							{
								// Material temperature prints only its average, in the single
								// 50-wide column at leftOffset + 300.
								DrawTextWithRect( val[ i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE ].avg.ToString(), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter );
							}
							else
							{
								g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 300, topOffset, 50, 20 );
							}
							topOffset += 20; // height : 20
						}
					}
				}
			}
			else
			{
				for ( int i = 0; i < iRecordCounts; ++i )
				{
					g.DrawRectangle( System.Drawing.Pens.Black, leftOffset + 300, topOffset, 50, 20 );
					topOffset += 20; // height : 20
				}
			}
        }

        /// <summary>
        /// Creates this model's detail view for the controller and initializes its UI before
        /// returning it.
        /// </summary>
        public BaseDetailView GetDetailView( Controller controller )
        {
            BaseDetailView baseDV = new DV_UC1SycleAverageControl101( controller, controller.Name );
            baseDV.InitializeUI();
            return baseDV;
        }

        /// <summary>
        /// Builds the list item with four labelled values and placeholder texts, which
        /// UpdateUIForControllerItem later replaces with readings.
        /// </summary>
        public ControllerItem GetControllerItem( Controller controller )
        {
            return new ControllerItem( controller.ConverterID, controller.ID, controller.Name
                                       , string.Format( "{0}", Res2Str( "temper" ) ), "-0℃"
                                       , string.Format( "{0}/{1}", Res2Str( "humi" ), Res2Str( "setting" ) ), "-0%/-0%"
                                       , string.Format( "CO₂/ {0}", Res2Str( "setting" ) ), "-0ppm/-0ppm"
                                       , string.Format( "{0} / {1}", Res2Str( "material_temper" ), Res2Str( "setting" ) ), "-0℃/-0℃", 4
                                       , false, false, false, false );
        }

        /// <summary>
        /// On no reply, the item resets itself through InitDataForNoReply.
        /// </summary>
        public void NoReplyForControllerItem( ControllerItem item, Controller controller )
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Updates the list item from a packet read through the converter address helpers. Register
        /// 360 decides whether the first three values show; when it is zero they are hidden and
        /// their text is left as it was. Temperatures and humidity are tenths shown with one
        /// decimal, and CO₂ is whole ppm. Example: 236 holding 235 shows "23.5℃"; 237 = 550 and 264
        /// = 600 show "55.0%  /60.0%".
        /// </summary>
        public void UpdateUIForControllerItem( ControllerItem item, Controller controller, byte[] packet )
        {
            byte[] buffer = new byte[2];
            short tempVal, tempVal2;
            ushort usVal;

            string tempString = string.Empty;
            
            usVal = Util.CalAddress.mGetConverterAddrToUInt16( packet, 360 ); // 외부기 운전 해제 강제운전 설정
            if ( usVal > 0 )
            {
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
                item.IsShowValue3 = true;

                // Signed reads let negative temperatures display with their sign.
                tempVal = Util.CalAddress.mGetConverterAddrToInt16( packet, 236 );
                item.Value1Current = string.Format("{0:F1}℃", tempVal * 0.1 );

                tempVal = Util.CalAddress.mGetConverterAddrToInt16( packet, 237 );
                tempVal2 = Util.CalAddress.mGetConverterAddrToInt16( packet, 264 );
                item.Value2Current = string.Format("{0:F1}%  /{1:F1}%", tempVal * 0.1, tempVal2 * 0.1 );

                tempVal = Util.CalAddress.mGetConverterAddrToInt16( packet, 238 );
                tempVal2 = Util.CalAddress.mGetConverterAddrToInt16( packet, 267 );
                item.Value3Current = string.Format("{0}ppm / {1}ppm", tempVal, tempVal2 );
            }
            else
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
                item.IsShowValue3 = false;
            }

            // Material temperature updates whatever register 360 holds: 239 is shown first, then
            // 261, e.g. 182 and 200 show "18.2℃ / 20.0℃".
            tempVal2 = Util.CalAddress.mGetConverterAddrToInt16( packet, 261 );
            tempVal = Util.CalAddress.mGetConverterAddrToInt16( packet, 239 );
            item.Value4Current = string.Format("{0:F1}℃ / {1:F1}℃", tempVal * 0.1, tempVal2 * 0.1 );

			// Reads packet byte 116 directly rather than through the address helper, so it depends
			// on the packet's fixed layout.
			item.IsDefrosting = ( packet[ 116 ] & 0x40 ) > 0;		// 제상

			// Running and warning come from the controller's flags, not from this packet;
			// IsConnected is set because a packet arrived.
			item.IsRunning = controller.IsRunning;
			item.IsWarning = controller.IsWarning;
			item.IsConnected = true;
        }

        /// <summary>
        /// Delegates floor-plan drawing to the shared BaseFPPProcess instance.
        /// </summary>
        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            XProtocol.FPPProcess.BaseFPPProcess.Instance.UpdateFPP(panel, controller, packet);
        }

        /// <summary>
        /// Writes register 256 through the protocol manager, passing bRun with a localized log
        /// label and the texts "Run" and "Stop"; CheckControllerIsRunning reads the same register.
        /// </summary>
        public void RunControl( Controller controller, bool bRun )
        {
            XProtocolManager.Instance().ChangeBit( controller, Res2Str( "run_handling" ), 256, 1, bRun, "Run", "Stop" );
        }

        public void SetClock( Controller controller )
        {
        }
    }
}
