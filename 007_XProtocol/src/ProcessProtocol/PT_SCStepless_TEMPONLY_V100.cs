/*
 * Describes one controller type to the protocol layer: which Modbus holding registers to poll, how
 * to check and assemble the replies, and how to read alarms, run state and setting changes from
 * the assembled buffer. Polling goes through GetPollingData for each index, and CheckRecvData
 * gathers each reply into the controller's buffer. The decoding methods then read that buffer by
 * register address. The singleton's _polling list decides the request sequence. The _mi list feeds
 * trend logging, the Excel daily report, the printed log and the trend templates, and each of
 * these walks _mi in the same order, giving one column per item or two when UseSettingValue is
 * set. Control actions build write commands for register 244 (run/stop) and registers 200 to 205
 * (clock).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;
using Common;
using Util;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XLanguage;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// A process-wide singleton. Every IProcessProtocolData method here reads the _polling and _mi
    /// lists that the private constructor fills, so any change to those lists changes polling,
    /// reports and printouts together.
    /// </summary>
    class PT_SCStepless_TEMPONLY_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        /// <summary>
        /// Modbus function codes of the polling items (RHR: read holding registers).
        /// </summary>
        private enum FunctionCode : byte
        {
            RHR = 0x03,
        }

        #region 생성자 & singleton
        /// <summary>
        /// The field is volatile so that a thread passing the unlocked null check in Instance sees
        /// a fully constructed object once another thread has published it.
        /// </summary>
        private static volatile PT_SCStepless_TEMPONLY_V100 _instance = null;
        private static object syncRoot = new object();

        public static PT_SCStepless_TEMPONLY_V100 Instance()
        {
            // Double-checked locking. The outer test skips the lock on every call after the first.
            // The inner test, made under syncRoot, stops two threads that both saw null from
            // creating two instances.
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_SCStepless_TEMPONLY_V100();
                }
            }

            return _instance;
        }

        /// <summary>
        /// The constructor is private, so Instance() is the only way to obtain the object and the
        /// lists below are built once per process.
        /// </summary>
        private PT_SCStepless_TEMPONLY_V100()
        {
            _polling = new List<PollingItem>();
            // Block 1 covers registers 200 to 299 (100 registers) and block 2 covers 300 to 412
            // (113 registers). Every register address this class reads, from 217 up to 411, falls
            // inside one of the two blocks. The list order is also the order in which
            // CheckRecvData expects the replies.
            _polling.Add(new PollingItem() { Index = 1, Function = (byte)FunctionCode.RHR, StartAddress = 200, Quantity = 100 });
            _polling.Add(new PollingItem() { Index = 2, Function = (byte)FunctionCode.RHR, StartAddress = 300, Quantity = 113 });

            // Each item maps a register to a display name and unit. Multiply scales the raw
            // register value: a raw 125 at 217 times 0.1 gives 12.5 bar, while 223 and 225 use 1,
            // so a raw 80 stays 80 ℃. All six items have UseSettingValue false, so each takes a
            // single column in every layout below.
            _mi = new List<MeasurementItem>();
            //curLP == '217',
            _mi.Add(new MeasurementItem() { Address = 217, Name = Res2Str("lp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false});
            //curHP == '218',
            _mi.Add(new MeasurementItem() { Address = 218, Name = Res2Str("hp"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false});
            //curOP == '222',
            _mi.Add(new MeasurementItem() { Address = 222, Name = Res2Str("op"), Unit = "bar", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false});
            //curDC == '223',
            _mi.Add(new MeasurementItem() { Address = 223, Name = Res2Str("discharge"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false});
            //curCP == '224',
            _mi.Add(new MeasurementItem() { Address = 224, Name = Res2Str("control"), Unit = "℃", Multiply = 0.1, SettingAddress = 200, UseSettingValue = false});
            //curOL == '225',
            _mi.Add(new MeasurementItem() { Address = 225, Name = Res2Str("oil"), Unit = "℃", Multiply = 1, SettingAddress = 200, UseSettingValue = false});
        }
        #endregion

        /// <summary>
        /// Builds the log text for a change to the setting at address. The text has the form "item
        /// name, changed label : new value". The address picks the branch and the value picks the
        /// wording. Text labels come from Res2Str, and numeric values are printed with itemUnit
        /// appended.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            // This empty string is what comes back for any address that no case lists, and for any
            // value that a case's if-chain does not match.
            string strControlling = string.Empty;

            switch (address)
            {
                //경보타면
                case 248:
                //IC회로고압설정
                case 249:
                //축평경보차단
                case 250:
                //정지후축평시간
                case 251:
                //RP굽은경시간
                case 252:
                //공조사용시간
                case 283:
                //유온비례동작
                case 284:
                //유면적노한설
                case 288:
                //Input On시압력차
                case 289:
                //Input 배전압력
                case 290:
                //Out 배전압력
                case 291:
                //흡입과일4시체
                case 292:
                //기판설정Password
                case 293:
                //과부하글자 경보
                case 294:
                //저부하설정
                case 300:
                //고압스위치설정
                case 301:
                //일원유사고고압
                case 302:
                //최고고압
                case 303:
                //최고온도철입
                case 304:
                //최고온도조절수온
                case 305:
                //최고온도유량
                case 306:
                //전류리미팅압력
                case 307:
                //HP나이트 설정압력
                case 308:
                //수익일4시체설정
                case 309:
                //RP오픈도1
                case 310:
                //RP오픈도2
                case 311:
                //RP심야압력
                case 312:
                //PDR On력력
                case 313:
                //PDR OFF력력
                case 314:
                //HP Delta P 량
                case 315:
                //pohi 포지션
                case 316:
                //오일조절P
                case 318:
                //오일조절D
                case 319:
                //압축행정시간
                case 397:
                //인버터진동경
                case 402:
                //냉매보온설정
                case 408:
                    // Zero in this group means the feature is off, so it is shown as the unused
                    // label. Any other value is shown as the number plus unit, for example 5 with
                    // unit "bar" gives "...: 5bar".
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                //유면
                case 285:
                //냉동기고압
                case 323:
                //냉동기San
                case 324:
                //냉온다 위치
                case 325:
                //냉온기것
                case 326:
                //과부하 보호
                case 327:
                //경보 stop
                case 328:
                    // These are on/off flags. Only 0 and 1 produce text, and any other value falls
                    // through to the empty result.
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                //SBPP
                case 255:
                //POHi
                case 257:
                //운전시간
                case 262:
                //IC 회로 LP rainbar
                case 265:
                //정지쿨링
                case 268:
                //압축기쿨링
                case 271:
                //RP 시간
                case 277:
                //EU 시간
                case 278:
                //경보안색 Rush
                case 295:
                //MP 압력
                case 297:
                //응축온도
                case 320:
                //AI 최대오프
                case 331:
                //RPHi2
                case 332:
                //RP온도2
                case 333:
                //img응축
                case 334:
                //ug 응축온도
                case 335:
                //저글로프
                case 336:
                //글루릿
                case 337:
                //중보오프
                case 338:
                //RP hys
                case 341:
                //PPPi
                case 342:
                //글루릿
                case 343:
                //Dip 글루릿
                case 344:
                //Dip 글루릿
                case 345:
                //RPHi
                case 346:
                //RPHi2
                case 347:
                //RP온도3
                case 348:
                //RP 고온도
                case 349:
                //HPHi
                case 350:
                //HPHi2 보호
                case 351:
                //HP온도2    
                case 352:
                //HP 온도3
                case 353:
                //HP온도4
                case 354:
                //Dip 증프
                case 355:
                //냉동기최고고도
                case 356:
                //PD 최고고도
                case 357:
                //냉동균고고고고
                case 358:
                //PDP 목표
                case 359:
                //PD 나이트
                case 360:
                //PD 나이트 DP
                case 361:
                //RP압력하지
                case 362:
                //PO위치=1
                case 363:
                //냉동기최소유량
                case 367:
                //Inv0
                case 368:
                //inv최대값
                case 369:
                //인버터 목표값2
                case 370:
                //PDR 증프
                case 393:
                //grp.holdt
                case 394:
                //운전시간설정
                case 395:
                //운전시간설정
                case 396:
                //PWait 선택기능
                case 403:
                //Free Run OP/PO
                case 405:
                //cof 출력전입
                case 406:
                //토리열 VR시간
                case 407:
                    // Plain numeric settings. A zero is printed as a number here, with no unused
                    // wording.
                    strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                //보호알림설정
                case 273:
                    // Only value 1 is described for register 273. A zero or any other value leaves
                    // the result empty.
                    if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;
                //운전/정지설정
                case 274:
                    // Run/stop mode: 0 reads as manual and 1 as auto.
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("auto"));
                    }
                    break;
                //2단압축 연동설정
                case 275:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sequencial"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("runtime"));
                    }
                    break;
                //보호기능설정
                case 279:
                // Registers 279 and 280 share the same two wordings.
                case 280:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pressure_sensor"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("record"));
                    }
                    break;
                //보호기능설정
                case 281:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unit_cooler"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("chiller"));
                    }
                    break;
                //보호기능설정
                case 282:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("yd_type"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("pw_type"));
                    }
                    break;
                //운전/정지기능 설정
                case 286:
                //fan 제어
                case 287:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_on"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("on_off"));
                    }
                    break;
                //3방밸브제어
                case 296:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("time"));
                    }
                    else if (value == 2)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;
                //ON OFF Delta P1
                case 321:
                //ON OFF Delta P2
                case 322:
                    // -50.1 acts as the "not used" value for 321 and 322. The double comparison is
                    // exact, so only a value equal to -50.1 as a double gets the unused label.
                    // Anything else prints as number plus unit.
                    if (value == -50.1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                //ON OFF Delta P2
                case 401:
                    // Register 401 uses -1.1 instead of -50.1 as its "not used" value, with the
                    // same exact comparison.
                    if (value == -1.1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else
                    {
                        strControlling = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                //RP온도조절입력
                case 329:
                    if (value == 0)
                    {
                        // The LP(R) and MP labels are literal text, not Res2Str lookups, so they
                        // appear the same in every language.
                        strControlling = string.Format("{0} {1} : LP(R)", itemName, Res2Str("changed"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : MP", itemName, Res2Str("changed"));
                    }
                    break;
                //HP온도조절입력
                case 330:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : HP(R)", itemName, Res2Str("changed"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("lp_temp_water_outlet_temp"));
                    }
                    break;
                //열원
                case 339:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                    }
                    else if (value == 2)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("natural"));
                    }
                    break;
                //Hold시간
                case 340:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("input"));
                    }
                    else if (value == 2)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle_count"));
                    }
                    else if (value == 3)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                    }
                    break;
                //POHI제외설정 (Driving BTR제외설정)
                case 385:
                case 386:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("control_temper"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : LP", itemName, Res2Str("changed"));
                    }
                    else if (value == 2)
                    {
                        strControlling = string.Format("{0} {1} : HP", itemName, Res2Str("changed"));
                    }
                    break;
                //냉매보온조절
                case 404:
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("driving"));
                    }
                    else if (value == 2)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("always_used"));
                    }
                    break;
                //Bit1선택기능
                case 409:
                    if (value == 0)
                    {
                        // The pressure range labels are fixed literal strings for the two sensor
                        // range choices 0 and 1.
                        strControlling = string.Format("{0} {1} : -1~35Bar", itemName, Res2Str("changed"));
                    }
                    else if (value == 1)
                    {
                        strControlling = string.Format("{0} {1} : -1~50Bar", itemName, Res2Str("changed"));
                    }
                    break;
                //Bit2선택기능
                case 411:
                    // Register 411 is tested for 0 and -1, not 0 and 1, so a value of 1 returns an
                    // empty string.
                    if (value == 0)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    }
                    else if (value == -1)
                    {
                        strControlling = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("LP"));
                    }
                    break;
            };
            return strControlling;
        }

        /// <summary>
        /// Fills items with the active alarms, keyed 0 to 29, from the bits of registers 245 and
        /// 246 in data. It returns the number of entries, or -1 when items is null.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary is reported as -1 before any buffer access.
            if (items == null)
            {
                return -1;
            }

            // Clearing first keeps each key unique, because Dictionary.Add throws on a duplicate
            // key and each key below is added at most once per call.
            items.Clear();

            // i is the byte position of register 245 inside data. The byte at i+1 supplies keys 0
            // to 7 and the byte at i supplies keys 8 to 15, one key per bit from 0x01 upward.
            int i = Util.CalAddress.mGetConverterAddressPos(245); // (0xf5) - 경보 데이터

            // 경보 데이터 처리 (245)
            if ((data[i + 1] & 0x01) > 0)
                items.Add(0, Res2Str("air_blow_alarm")); //송풍 경보

            if ((data[i + 1] & 0x02) > 0)
                items.Add(1, Res2Str("alarm_comp")); //다단 압축기 경보

            if ((data[i + 1] & 0x04) > 0)
                items.Add(2, Res2Str("lp_input_alarm")); //LP Input경보

            if ((data[i + 1] & 0x08) > 0)
                items.Add(3, Res2Str("hp_input_alarm")); //HP Input경보

            if ((data[i + 1] & 0x10) > 0)
                items.Add(4, Res2Str("int_alarm")); //INT 경보

            if ((data[i + 1] & 0x20) > 0)
                items.Add(5, Res2Str("oil_flow_alarm")); //Oil Flow 경보

            if ((data[i + 1] & 0x40) > 0)
                items.Add(6, Res2Str("oil_level_alarm")); //Oil level 경보

            if ((data[i + 1] & 0x80) > 0)
                items.Add(7, Res2Str("oil_dp_alarm")); //Oil dp 경보

            // 경보 데이터 처리 (246)
            if ((data[i] & 0x01) > 0)
                items.Add(8, Res2Str("alarm_rp")); //RP 경보

            // For example, 0x41 in the byte at i sets bits 0x01 and 0x40 and adds keys 8 and 14.
            if ((data[i] & 0x02) > 0)
                items.Add(9, Res2Str("cf1_alarm")); //Cascade 1경보

            if ((data[i] & 0x04) > 0)
                items.Add(10, Res2Str("cf2_alarm")); //Cascade 2경보
                
            if ((data[i] & 0x08) > 0)
                items.Add(11, Res2Str("cf3_alarm")); //Cascade 3경보

            if ((data[i] & 0x10) > 0)
                items.Add(12, Res2Str("cf4_alarm")); //Cascade 4경보

            if ((data[i] & 0x20) > 0)
                items.Add(13, Res2Str("lp_unstable_alarm")); //LP 불안정 경보

            if ((data[i] & 0x40) > 0)
                items.Add(14, Res2Str("hp_alarm")); //HP 경보

            if ((data[i] & 0x80) > 0)
                items.Add(15, Res2Str("dp_alarm")); //Delta P 경보

            // Register 246 is mapped the same way: the byte at i+1 gives keys 16 to 23, and the
            // byte at i gives keys 24 onward.
            i = Util.CalAddress.mGetConverterAddressPos(246);

            // 경보 데이터 처리 (247)
            if ((data[i + 1] & 0x01) > 0)
                items.Add(16, Res2Str("lp_sensor_alarm")); //저압전도서 불량

            if ((data[i + 1] & 0x02) > 0)
                items.Add(17, Res2Str("hp_sensor_alarm")); //고압전도서 불량

            if ((data[i + 1] & 0x04) > 0)
                items.Add(18, Res2Str("op_sensor_alarm")); //유압전도서 불량

            if ((data[i + 1] & 0x08) > 0)
                items.Add(19, Res2Str("discharge_sensor_alarm")); //토출온전도서 불량

            if ((data[i + 1] & 0x10) > 0)
                items.Add(20, Res2Str("control_sensor_alarm")); //제억온전도서 불량

            if ((data[i + 1] & 0x20) > 0)
                items.Add(21, Res2Str("oil_sensor_alarm")); //유온전도서 불량

            // Bit 0x40 always adds key 22. Element 129 of controller.recent_data, not the data
            // argument, only decides which sensor label is attached.
            if (controller.recent_data[129] == 1)
            {
                //1단 저단
                if ((data[i + 1] & 0x40) > 0)
                    items.Add(22, Res2Str("check_mp_sensor")); //중압전도서 불량
            }
            else
            {
                //2단 저단
                if ((data[i + 1] & 0x40) > 0)
                    items.Add(22, Res2Str("check_lp_outdoor_sensor")); //저압 실외도서 불량
            }

            if ((data[i + 1] & 0x80) > 0)
                items.Add(23, Res2Str("check_hp_outdoor_sensor")); //고압 실외도서 불량
                
            // 경보 데이터 처리 (248)
            if ((data[i] & 0x01) > 0)
                items.Add(24, Res2Str("discharge_high_temp_alarm")); //토출고온 경보

            if ((data[i] & 0x02) > 0)
                items.Add(25, Res2Str("oil_fan_alarm")); //유냉기 경보

            if ((data[i] & 0x04) > 0)
                items.Add(26, Res2Str("alarm_low_temper")); //외기온도 저온 경보

            if ((data[i] & 0x08) > 0)
                items.Add(27, Res2Str("alarm_high_temper")); //외기온도 고온 경보

            if ((data[i] & 0x10) > 0)
                items.Add(28, Res2Str("mp_alarm")); //중압 불량 경보

            // This bit 0x20 is the last one tested. Bits 0x40 and 0x80 of this byte add no key, so
            // at most 30 entries can result.
            if ((data[i] & 0x20) > 0)
                items.Add(29, Res2Str("water_flow_alarm")); //수량 저하 경보

            // The count equals the number of set bits that matched a test above, from 0 up to 30.
            return items.Count();
        }

        /// <summary>
        /// Running means bit 0 of register 244 is set. For example, a register value of 0x0003
        /// gives true and 0x0002 gives false.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int i = Util.CalAddress.mGetConverterAddrToInt16(data, 244);

            return ((i & 0x01) > 0) ? true : false;
        }

        /// <summary>
        /// Any nonzero bit in register 245 or 246 counts as a warning. This test reads whole
        /// registers and does not use the per-bit list built by CheckWarningData.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int i = Util.CalAddress.mGetConverterAddrToInt16(data, 245);
            int j = Util.CalAddress.mGetConverterAddrToInt16(data, 246);

            return (i != 0 || j != 0) ? true : false;
        }



        /// <summary>
        /// Feeds the six trend slots. The first argument of each call is the measurement address
        /// minus 200 (17 stands for 217, 22 to 25 for 222 to 225). The second is a 0.1 scale, and
        /// the last is the slot index, which follows the order of _mi.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            AccumTrend(controller, 17, 0.1, 0);  // LP
            AccumTrend(controller, 18, 0.1, 1);  // HP
            AccumTrend(controller, 22, 0.1, 2);  // OP
            AccumTrend(controller, 23, 0.1, 3);  // 토출온도
            AccumTrend(controller, 24, 0.1, 4);  // 제어온도
            AccumTrend(controller, 25, 0.1, 5);  // 유온
        }

        /// <summary>
        /// Builds the period summary for the six measurement addresses. Each call pairs an address
        /// with the slot index used by TrendDataLogging.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems logs = new TrendLogItems(controller);

            StatTrendData(controller, logs, 217, 0, 1, 0.0, false); //low
            StatTrendData(controller, logs, 218, 1, 1, 0.0, false); //high
            StatTrendData(controller, logs, 222, 2, 1, 0.0, false); //op
            StatTrendData(controller, logs, 223, 3, 1, 0.0, false); //토출온도
            StatTrendData(controller, logs, 224, 4, 1, 0.0, false); //제어온도
            StatTrendData(controller, logs, 225, 5, 1, 0.0, false); //유온


            // The buffer is cleared only after all six statistics are taken. Resetting
            // first_data_logging_time then marks the start of the next logging period.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return logs;
        }

        /// <summary>
        /// Writes this controller's block of the daily Excel sheet starting at column datum. On
        /// success it moves datum past the block so the next controller starts in the following
        /// column.
        /// </summary>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // The layout and the values use the same starting column. Both walk _mi in the
                // same order, so values land under their own headers.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);

                ExcelPrintDataForDaily(worksheet, datum, log);

                // One column per item, or two with a setting value. With the six single-column
                // items here, datum advances by 6.
                foreach (MeasurementItem mi in _mi)
                {
                    if (mi.UseSettingValue)
                        datum = datum + 2;
                    else
                        datum = datum + 1;
                }

            }
            catch
            {
                // Any exception returns false. If the failure occurs in the layout or print step,
                // datum is left at its old value.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Draws the headers and borders for one controller block. datum is the first column. Rows
        /// 4 to 6 hold the title, item names and sub-headers, and data rows run from 7 to 6 +
        /// DAILY_REPORT_TOTAL_RECORD_COUNT.
        /// </summary>
        protected void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {

            if (ws == null)
            {
                return;
            }

            int iAddr = 0;
            string strAddr = string.Empty;
            // _count ends up as the width of the block minus one, so datum + _count is the last
            // column of the block.
            int _count = 0;

            MeasurementItem mi;

            foreach (MeasurementItem item in _mi)
            {
                mi = item;
                _count += (mi.UseSettingValue? 2 : 1);
            }
            // With six single-column items, _count becomes 5. A block starting at column 2 then
            // spans columns 2 to 7.
            _count--;

            iAddr = datum + _count;
            // Controller Name
            strAddr = ExcelCellBase.GetAddress(4, datum, 4, iAddr);
            // The controller name is merged across the whole width of the block on row 4.
            ws.Cells[strAddr].Merge = true;
            SetExcelText(ws, strAddr, 10, "", true, ref excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            iAddr = datum;
            foreach (MeasurementItem item2 in _mi)
            {
                mi = item2;
                // Item Name
                strAddr = ExcelCellBase.GetAddress(5, iAddr, 5, (mi.UseSettingValue) ? ++iAddr : iAddr);
                ws.Cells[strAddr].Merge = true;
                SetExcelText(ws, strAddr, 10, "", false, ref excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, mi.Name);
                iAddr++;
            }

            iAddr = datum;
            foreach (MeasurementItem item3 in _mi)
            {
                mi = item3;
                if (mi.UseSettingValue)
                {
                    // A setting column is written before its measure column, the same order used
                    // by PrintLogData.
                    strAddr = ExcelCellBase.GetAddress(6, iAddr);
                    SetExcelText(ws, strAddr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("setting"));
                    // ws.Column takes a column index, so each sub-header's column is set to width
                    // 9 as it is labelled.
                    ws.Column(iAddr).Width = 9;
                    iAddr++;

                }
                strAddr = ExcelCellBase.GetAddress(6, iAddr);
                SetExcelText(ws, strAddr, 9, "", false, ref excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));
                ws.Column(iAddr).Width = 9;
                iAddr++;
            }
            // The outline is drawn from the four corner cells: row 4 to row 6 +
            // DAILY_REPORT_TOTAL_RECORD_COUNT, across columns datum to datum + _count.
            iAddr = datum + _count;

            //Controller Name(Title) 영역 - Outline
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, iAddr), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iAddr), ExcelBorderStyle.Thin);

            //Title Middle Horizontal Line
            iAddr = datum + _count;
            // Thin lines above and below the item-name row separate it from the title and the
            // sub-headers.
            strAddr = ExcelCellBase.GetAddress(5, datum, 5, iAddr);
            ws.Cells[strAddr].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //Second Title vertical Line
            iAddr = datum;
            iAddr += _count;
            // A thin line under the sub-header row separates the headers from the data rows.
            strAddr = ExcelCellBase.GetAddress(6, datum, 6, iAddr);
            ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            //마지막 Column
            iAddr = datum;
            // The first column gets a dotted right edge from row 6 down to the last data row.
            strAddr = ExcelCellBase.GetAddress(6, iAddr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iAddr);
            ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Dotted;
            // Starting one column before datum means each step of the loop lands on the last
            // column of an item. That is where the thin separator between items is drawn, from row
            // 5 down.
            iAddr = datum - 1;
            foreach (MeasurementItem item4 in _mi)
            {
                mi = item4;
                iAddr = (mi.UseSettingValue ? iAddr + 2 : iAddr + 1);
                strAddr = ExcelCellBase.GetAddress(5, iAddr, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, iAddr);
                ws.Cells[strAddr].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                // For a two-column item, the dotted left edge on its last column divides the
                // setting column from the measure column.
                if (mi.UseSettingValue)
                {
                    ws.Cells[strAddr].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
                }
            }

            iAddr = datum;
            iAddr += _count;
            // Only the first DAILY_REPORT_TOTAL_RECORD_COUNT - 1 data rows, rows 7 onward, get a
            // dotted bottom. The last row's bottom comes from the outline.
            for (int idx = 0; idx < DAILY_REPORT_TOTAL_RECORD_COUNT-1; idx++)
            {
                strAddr = ExcelCellBase.GetAddress(idx+7, datum, idx+7, iAddr);
                ws.Cells[strAddr].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Writes the logged values column by column. It returns without writing when the worksheet
        /// or the log dictionary is null.
        /// </summary>
        protected void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null) return;
            if (logValues == null) return;

            foreach (MeasurementItem item in _mi)
            {
                // The column stepping must match ExcelBaseLayoutForDaily, otherwise values shift
                // under the wrong headers.
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);
                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }

        /// <summary>
        /// Describes the Excel trend chart group for this controller. There is one entry per
        /// measurement item, titled with the item name, in _mi order.
        /// </summary>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            ExcelDraw.ExcelTrendGroup tg = new ExcelDraw.ExcelTrendGroup();
            tg.GroupTitle = controller.Name;

            ExcelDraw.ExcelTrenditems ts = null;
            foreach (MeasurementItem mi in _mi)
            {
                if (mi.UseSettingValue)
                {
                    // Both series use the same register address. The boolean marks the second
                    // series as the setting value.
                    ts = new ExcelDraw.ExcelTrenditems(mi.Name
                                        , new ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false)
                                        , new ExcelDraw.ExcelTrenditem(Res2Str("setting"), mi.Address, true)
                                        );
                }
                else
                {
                    ts = new ExcelDraw.ExcelTrenditems(mi.Name
                                        , new ExcelDraw.ExcelTrenditem(Res2Str("measure"), mi.Address, false)
                                        );
                }
                tg.list.Add(ts);
            }

            return tg;
        }

        /// <summary>
        /// Lists the trend item names in _mi order, so list position i matches
        /// GetTrendDataItemAddress(i). It returns -1 for a null list, otherwise 6.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem mi in _mi)
            {
                items.Add(mi.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// For example, index 0 returns 217, and index 6 or higher returns ushort.MaxValue because
        /// _mi has six items.
        /// </summary>
        public ushort GetTrendDataItemAddress(int index)
        {
            if (_mi.Count > index)
            {
                return _mi[index].Address;
            }
            return ushort.MaxValue;
        }

        public int GetPollingDataCount()
        {
            // A single polling item is reported as -1. With two items here, the result is 2.
            return (_polling.Count == 1 ? -1 : _polling.Count);
        }

        public byte[] GetPollingData(byte id, int index)
        {
            if (index < _polling.Count)
            {
                // Builds the request for one polling block from its function code, start address
                // and quantity. An index past the list returns null.
                return MakePollingData(id, _polling[index].Function, _polling[index].StartAddress, _polling[index].Quantity);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Checks one polling reply and adds it to the controller's buffer. It returns true only
        /// when the reply to a block after the first arrives with the expected length, which ends
        /// the polling cycle.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // The expected length is 2 bytes per register plus 5 more (address, function and byte
            // count, then a 2-byte check). That gives 100*2+5 = 205 for block 1 and 113*2+5 = 231
            // for block 2. DataBufferingCount selects the block and must be below _polling.Count.
            int ProperLength = _polling[controller.DataBufferingCount].Quantity * 2 + 5;
            if (controller.DataBufferingCount == 0)
            {
                if (length == ProperLength)
                {
                    // The first reply is stored from offset 0, so its leading three bytes stay in
                    // the buffer, with length - 2 passed as the last argument.
                    controller.BufferingData(packet, 0, length - 2);
                }
                else
                {
                    // A reply of the wrong size discards everything gathered so far. The method
                    // returns false, so no partial buffer is treated as complete.
                    controller.ClearDataBuffer();
                }
            }
            else
            {
                if (length == ProperLength)
                {
                    // Later replies are stored from offset 3, which skips their three leading
                    // bytes so the register data follows on from the first block.
                    controller.BufferingData(packet, 3, length - 3);
                    return true; //end of polling request packet
                }
                else
                {
                    controller.ClearDataBuffer();
                }
            }
            return false;

        }

        /// <summary>
        /// Matches the column widths in PrintLogData: 50 per item, or 100 with a setting value. Six
        /// single items give 300.
        /// </summary>
        public int GetPrintPageWidth()
        {
            int width = 0;
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                    width += 100;
                else
                    width += 50;
            }

            return width;
        }

        /// <summary>
        /// Draws one printed log page. The title is at y = 70 and 30 high, item names at y = 100,
        /// sub-headers at y = 120, and data rows from y = 140, all starting at leftOffset.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            int offsetX = 0;

            int y;

            int itemWidth = 50;
            int itemWidth2 = itemWidth * 2;
            int itemHeight = 20;
            int blockHeight = 30;

            y = 70;

            // 타이틀
            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, y, GetPrintPageWidth(), blockHeight, mSFAlignmentCenter);
            y += blockHeight;

            // 아이템 명
            foreach (MeasurementItem item in _mi)
            {
                MeasurementItem mi = item;

                // A two-column item gets a name cell twice as wide so it spans its setting and
                // measure columns.
                if (mi.UseSettingValue)
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offsetX, y, itemWidth2, itemHeight, mSFAlignmentCenter);
                    offsetX += itemWidth2;
                }
                else
                {
                    DrawTextWithRect(mi.Name, g, mNormalFont, leftOffset + offsetX, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    offsetX += itemWidth;
                }
            }
            // offsetX is reset so the sub-header row starts again at the left edge.
            y += itemHeight;
            offsetX = 0;

            // 단위/실측/설정
            foreach (MeasurementItem item2 in _mi)
            {
                MeasurementItem mi = item2;
                if (mi.UseSettingValue)
                {
                    // Setting comes before measure, the same order as the Excel sub-headers.
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offsetX, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    offsetX += itemWidth;
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    offsetX += itemWidth;

                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offsetX, y, itemWidth, itemHeight, mSFAlignmentCenter);
                    offsetX += itemWidth;

                }

            }
            y += itemHeight;

            foreach (MeasurementItem item3 in _mi)
            {
                MeasurementItem mi = item3;
                // leftOffset itself is advanced here, 50 or 100 per item, so each item's values
                // print under its header.
                PrintLogDataItem(g, mi.Address, logValues, leftOffset, y, mi.UseSettingValue, PageNo);
                if (mi.UseSettingValue)
                    leftOffset += itemWidth2;
                else
                    leftOffset += itemWidth;
            }

        }

        public BaseDetailView GetDetailView(Controller controller)
        {
            // The detail view is initialised before it is returned, so callers receive a view
            // whose UI is already built.
            BaseDetailView bdv = new DV_SCStepless_TEMPONLY_V100(controller);
            bdv.InitializeUI();
            return bdv;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The list entry is created with the temperature/setting label as its first value
            // name. UpdateUIForControllerItem later fills and shows that value.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting")), "", "", "", "", "", "", "", 2, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            // With no reply from the controller, the entry's displayed data is reset through
            // InitDataForNoReply.
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Refreshes a controller list entry from a received packet. Value visibility changes only
        /// when register 273 equals 1. The running, warning and connected flags are set on every
        /// call.
        /// </summary>
        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            int addrVal;

            addrVal = CalAddress.mGetConverterAddrToInt16(packet, 273);
            // When register 273 is not 1, the show flags keep whatever values they had before.
            if (addrVal == 1)
            {
                item.IsShowValue2 = false;

                item.IsShowValue3 = false;

                item.IsShowValue4 = false;

                addrVal = CalAddress.mGetConverterAddrToInt16(packet, 327);
                // Register 327 decides whether the temperature/setting pair is shown. Any value
                // above zero shows it, and zero or below hides it.
                if (addrVal > 0)
                {
                    // 온도/설정
                    item.IsShowValue1 = true;
                    item.Value1Name = string.Format("{0}/{1}", Res2Str("temper"), Res2Str("setting"));
                    // Both registers are scaled by 0.1 and printed with one decimal place. For
                    // example, raw 235 at 224 and raw 250 at 255 give "23.5/25.0℃".
                    item.Value1Current = string.Format("{0:F1}/{1:F1}℃", (CalAddress.mGetConverterAddrToInt16(packet, 224) * 0.1), (CalAddress.mGetConverterAddrToInt16(packet, 255) * 0.1));
                }
                else
                {
                    item.IsShowValue1 = false;
                }
            }

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // A call here implies a packet arrived, so the entry is marked connected.
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor plan updates are handed to the FPP_SCDDC470Stepless_TH_V234 singleton with the
            // same panel, controller and packet.
            FPP_SCDDC470Stepless_TH_V234.Instance.UpdateFPP(panel, controller, packet);
        }

        public void RunControl(Controller controller, bool bRun)
        {
            // Run/stop is written through register 244, whose lowest bit CheckControllerIsRunning
            // reads back as the running state. The "Run" and "Stop" strings are passed for the two
            // states of bRun.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 244, 1, bRun, "Run", "Stop");
        }

        public void SetClock(Controller controller)
        {
            DateTime now = DateTime.Now;
            // Writes six registers from 200 upward: hour, minute, second, day, month, then the
            // year minus 2000 as a two-digit value.
            byte[] buffer = GetFC16Packet(controller.ID, 200, new int[] { now.Hour, now.Minute, now.Second, now.Day, now.Month, now.Year - 2000 });
            // When no packet can be built, nothing is sent to the controller.
            if (buffer == null)
                return;
            
            XProtocolManager.Instance().SetCommandForController(controller, buffer, buffer.Length);
        }
    }
}
