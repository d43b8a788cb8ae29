/*
 * Handles one controller type whose four analog values sit in _mi as registers 213, 214, 230 and
 * 231, each scaled by 0.1. GetPollingData builds two Modbus read-holding-register requests,
 * CheckRecvData joins the two replies into the controller's buffer, and the Check methods read
 * status and alarm bits from registers 248 to 250 of that buffer. TrendDataLogging adds samples
 * per slot to the controller's logging buffer, and SummaryTrendData turns them into statistics and
 * then empties that buffer. The daily Excel block, the printed report, the list item and the trend
 * lists all place the same four items in _mi order. A shared instance is offered through
 * Instance().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using DynamicDataDisplay;
using DynamicDataDisplay.Charts;
using Common;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using XControls;
using XProtocol.DetailView;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The inherited _mi list fixes each value's trend slot, Excel column and print column, so
    /// reordering it moves data in every output at once.
    /// </summary>
    class PT_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 : BaseProcessProtocolData, IProcessProtocolData
    {
        #region [싱글턴 패턴 구현 부분]

        /// <summary>
        /// volatile makes a thread that reads a non-null reference outside the lock also see the
        /// fully constructed object.
        /// </summary>
        private static volatile PT_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 _instance = null;
        private static object syncRoot = new Object();
        public static PT_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    // The second null check inside the lock stops two threads that both passed the
                    // first check from each creating an instance.
                    if (_instance == null)
                        _instance = new PT_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100();
                }
                    
            }
            return _instance;
        }

        #endregion

        /// <summary>
        /// The constructor is public, so callers can build separate instances besides the shared
        /// one; each instance fills its own _mi list.
        /// </summary>
        public PT_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100() : base()
        {
            _mi = new List<MeasurementItem>();
            // Multiply 0.1 turns a raw register value such as 235 into 23.5. List positions 0 to 3
            // are the slot numbers that TrendDataLogging and SummaryTrendData pass for these
            // items.
            _mi.Add(new MeasurementItem() { Address = 213, Name = Res2Str("ra_temp"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 214, Name = Res2Str("ra_humi2"), Unit = "%", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 230, Name = Res2Str("sa_temper"), Unit = "℃", Multiply = 0.1 });
            _mi.Add(new MeasurementItem() { Address = 231, Name = Res2Str("sa_humi"), Unit = "%", Multiply = 0.1 });
        }

        /// <summary>
        /// 변경된 주소의 입력 받은 값을 포메팅하는 함수
        /// </summary>
        /// <param name="itemName">항목이름</param>
        /// <param name="itemUnit">항목단위</param>
        /// <param name="address">주소</param>
        /// <param name="value">변경 현재값</param>
        /// <returns>완성된 비교문자열</returns>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, ushort address, double value)
        {
            string rValue = string.Empty;
            // Any address without a case falls through, and the method returns string.Empty, so
            // the caller gets no text for registers not listed here.
            switch (address)
            {
                case 252:       //	온도우선급속냉각	



            case	253:       //	온도우선냉각		
                    case 254:// 온도우선쾌적냉각 
                    case 255:// 온도우선쾌적난방 
                    case 256:       //	주PID제어		
                    case 257:       //	캐스케이드PID제어		
            case 262:       //	FreeCooling제어		
            case 298:       //	증기가습제어		
            case 299:       //	분무가습제어		
            case 300:       //	급기팬인터록		
                    case 301:       //	원심환기팬인터록
            case 302:// 기류성형댐퍼인터록
            case 303:       //	동결방지온도센서2		
            case 304:       //	동결방지습도센서2		
            case 305:       //	마크2	
            case 308:       //	나이트펌프제어		
            case 309:       //	PCI	쿨러제어	
            case 379:       //	 PCH 실내 온습도 센서 사용여부	
                                                     // For these registers zero means off. A value of 0
                                                     // prints the 'unused' text, and any other value
                                                     // prints the number followed by itemUnit: 25 with
                                                     // unit ℃ gives '<name> <changed> : 25℃'.
                                                     if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 258:       //	난방습도우선제어1		
                case 259:       //	난방습도우선제어2		
                    // Here the off marker is exactly -20.1 rather than zero. The test is exact
                    // double equality, so only that value prints 'unused', while -20.0 or 0 prints
                    // as a number.
                    if (value == -20.1)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 260:       //	버퍼존온습도우선급속냉각
                case 261:       //	버퍼존온습도우선통합PID	
                    // Same pattern with -0.1 as the off marker. 0.0 is printed as an ordinary
                    // value for these two registers.
                    if (value == -0.1)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 263:       //	외기댐퍼 Open 기준		
                case 264:       //	외기댐퍼 Close 기준		
                case 265:       //	외기댐퍼 CO2 환기량도달 기준		
                case 266:       //	외기댐퍼 CO2 제어 기준		
                case 267:       //	급기 온도 기준		
                case 268:       //	냉각 제습 Off 기준		
                case 316:       //	실내 온도 보상		
                case 317:       //	실내 습도 보상		
                case 333:       //	냉각 비례대 난방 Off 기준		
                case 334:       //	난방 비례대 냉각 Off 기준		
                case 335:       //	습도 비례대 제습 Off 기준		
                case 336:       //	습도 비례대 가습 Off 기준		
                case 337:       //	온도 비례대 냉온수밸브 20% 작동 기준		
                case 338:       //	온도 비례대 냉각운전 정지및OA 운전 기준		
                case 339:       //	습도 비례대 OA 운전 정지 기준		
                case 340:       //	습도 비례대 RA 운전 정지 기준		
                case 349:       //	가습 -dT		
                case 350:       //	가습 -dH		
                case 351:       // 외기 온도 Open 기준	
                case 352:       // 외기 온도 Close 기준	
                case 360:       //	외기냉방 On 기준 온도		
                case 361:       //	외기냉방 Off 기준 온도		
                case 367:       //	급기풍량 발생기준		
                case 368:       //	RA 팬 발생 기준		
                case 378:       //	다실내 제어온도 가산값	
                case 384:       // SAH1 PID 기준 온도
                case 385:       // SAH1 PID 기준 습도
                case 386:       // SAH2 PID 기준 온도
                case 387:       // SAH2 PID 기준 습도	
                case 388:       // SAH3 PID 기준 온도
                case 389:       // SAH3 PID 기준 습도				


                    // These thresholds and offsets have no off state, so the value is printed with
                    // its unit whatever it is, zero and negatives included.
                    rValue = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    break;
                case 269:       //	냉방 버퍼존 기준		
            case 273:       // PCF 최저한계 온도차		

                   case 357:  //  PCH 차압 FAN 상태  
                        case 358:  //  PCH 차압 FAN 동작기능 사용여부	
                    case 390:    // PCI 차압 FAN 상태
                    case 391:    // PCI 차압 FAN 동작기능 사용여부

                        // These are on/off flags. 0 prints 'unused', and every nonzero value,
                        // negative or fractional, prints 'used'. The number itself is not shown.
                        if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));


                    break;
                case 270:       //	동계 제상 방식		

                    // Three-way selector: 0 gives unused, 1 gives cooling_defrost, and any other
                    // value, 2 or 5 alike, gives heating_defrost.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    break;

                case 271:       //	스팀가습 PID-1,3단제어		
                case 272:       //	분무가습 3단제어		
                    // Codes 0 to 3 map to fixed texts. Any other value, such as 4, 7 or 1.5, falls
                    // through to inverse_prop.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                    else if (value == 1.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step1_3"));
                    else if (value == 2.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step2_3"));
                    else if (value == 3.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
                case 329:       //	예비1통신순서		
                case 330:       //	예비2통신순서		
                case 331:       //	예비3통신순서		
                case 332:       //	예비4통신순서		
                case 380:       //	예비5통신순서	
                case 381:       //	예비6통신순서	
                case 382:       //	예비7통신순서	
                case 383:       //	예비8통신순서	
                    // Maps the slot code 0 to 10 to a named output. The final else catches 11 and
                    // any value outside 0 to 10, so an unexpected 15 or 2.5 still prints ra_fan.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_prop"));
                    else if (value == 1.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_prop"));
                    else if (value == 2.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi_prop"));
                    else if (value == 3.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper_prop"));
                    else if (value == 4.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidity_prop"));
                    else if (value == 5.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                    else if (value == 6.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                    else if (value == 7.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                    else if (value == 8.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_damper"));
                    else if (value == 9.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("mix_damper"));
                    else if (value == 10.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_fan"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_fan"));
                
                    
                    break;
                case 341:       //	자동+수동운전의 우선순위		
                    // 0 gives wl, 1 gives dehumi, and any other value gives damper.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                    else if (value == 1.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("damper"));
                    break;

                case 343:       //	냉온수밸브분할OA시간
                case 344:       //	제습SEQ- 냉온수밸브개방시간
                case 345:       //	제습SEQ- 제습제어기간
                    // Only 0 maps to seq_shift. Every other value, including negatives, reads as
                    // integral_shift.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    break;

                case 377:       //	제어기준센서 측정센서 설정	
                    // Two-way choice: 0 selects the ra_sensor text and anything else selects
                    // sa_sensor.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_sensor"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("sa_sensor"));
                    break;

                case 393: // DI_MULTI 기본설정	
                    // 0 gives step, 1 gives direct_prop, and any other value gives inverse_prop.
                    if (value == 0.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    else if (value == 1.0)
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                    else
                        rValue = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    break;
            }

            return rValue;
        }

        /// <summary>
        /// 제어기의 측정값 데이터에 경보데이터가 있는지 체크후 Dictionary 형식으로 반환하는 함수
        /// </summary>
        /// <param name="data">궤어기 측정값</param>
        /// <param name="items">경발생 리스트,,데이터 확인에 사용되는 key값과 전문내 배치된 순서 참조</param>
        /// <returns>발생한 경보갯수</returns>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            // A null dictionary returns -1 instead of a count, so a negative result means no list
            // was filled.
            if (items == null)
                return -1;

            // Clearing first keeps the Add calls below from throwing on a key left over from an
            // earlier call with the same dictionary.
            items.Clear();

            // pos is the buffer offset of register 249, and data[pos] and data[pos + 1] are its
            // two bytes. The second byte supplies keys 0 to 5 below.
            int pos = Util.CalAddress.mGetConverterAddressPos(249);

            // Each bit has a fixed key whatever else is set: 0x11 in data[pos + 1] adds keys 0 and
            // 2. Bits 0x04 and 0x08 of this byte add no key.
            if ((data[pos + 1] & 0x01) > 0)
                items.Add(0, Res2Str("sa_fan"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(1, Res2Str("ra_fan"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(2, Res2Str("ai1_sensor"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(3, Res2Str("ai2_sensor"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(4, Res2Str("ai3_sensor"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(5, Res2Str("ai4_sensor"));
            // The first byte of register 249 gives keys 6 to 12. Bit 0x20 of it is not mapped.
            if ((data[pos] & 0x01) > 0)
                items.Add(6, Res2Str("ra_temp_sensor"));
            if ((data[pos] & 0x02) > 0)
                items.Add(7, Res2Str("ra_humi_sensor"));
            if ((data[pos] & 0x04) > 0)
                items.Add(8, Res2Str("comp1"));
            if ((data[pos] & 0x08) > 0)
                items.Add(9, Res2Str("comp2"));
            if ((data[pos] & 0x10) > 0)
                items.Add(10, Res2Str("comp3"));
            if ((data[pos] & 0x40) > 0)
                items.Add(11, Res2Str("heater"));
            if ((data[pos] & 0x80) > 0)
                items.Add(12, Res2Str("humidifier"));

            // Register 250 continues the numbering at 13, starting with its second byte, so keys
            // stay unique across both registers.
            pos = Util.CalAddress.mGetConverterAddressPos(250);

            if ((data[pos + 1] & 0x01) > 0)
                items.Add(13, Res2Str("wl"));
            if ((data[pos + 1] & 0x02) > 0)
                items.Add(14, Res2Str("water_level_sensor"));
            if ((data[pos + 1] & 0x04) > 0)
                items.Add(15, Res2Str("low_water_level"));
            if ((data[pos + 1] & 0x08) > 0)
                items.Add(16, Res2Str("low_temper"));
            if ((data[pos + 1] & 0x10) > 0)
                items.Add(17, Res2Str("high_temper"));
            if ((data[pos + 1] & 0x20) > 0)
                items.Add(18, Res2Str("low_humi"));
            if ((data[pos + 1] & 0x40) > 0)
                items.Add(19, Res2Str("high_humi"));
            if ((data[pos + 1] & 0x80) > 0)
                items.Add(20, Res2Str("water_supply"));

            // Only bits 0x01, 0x04 and 0x08 of the first byte of register 250 are mapped, giving
            // keys 21 to 23.
            if ((data[pos] & 0x01) > 0)
                items.Add(21, Res2Str("dp"));
            if ((data[pos] & 0x04) > 0)
                items.Add(22, Res2Str("sa_temp_sensor"));
            if ((data[pos] & 0x08) > 0)
                items.Add(23, Res2Str("sa_humi_sensor"));

            // The result is the number of set and mapped bits, from 0 up to 24 keys (0 to 23).
            return items.Count();
        }

        /// <summary>
        /// 제어기 측정값을 분석하여 제어기의 동작유무를 판단하여 반환하는 함수
        /// </summary>
        /// <param name="data">제어기 측정데이터</param>
        /// <returns>동작여부</returns>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            // The running state is bit 0x01 of the second byte of register 248, the register
            // RunControl passes to ChangeBit. Every other bit of that register is ignored.
            int pos = Util.CalAddress.mGetConverterAddressPos(248);

            if ((data[pos + 1] & 0x01) > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 제어기 측정값을 분석하여 경보의 유무를 판단하여 반환하는 함수
        /// </summary>
        /// <param name="data">제어기 측정데이터</param>
        /// <returns>경보여부</returns>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = Util.CalAddress.mGetConverterAddressPos(249);

            // Four bytes starting at register 249's position are tested at once. Any nonzero bit
            // there reports a warning, even one that CheckWarningData maps to no key, so this can
            // return true while CheckWarningData returns 0.
            if (data[pos] > 0 || data[pos + 1] > 0 || data[pos + 2] > 0 || data[pos + 3] > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 로깅관련 함수 : 1분에 1회씩 수신된 제어기의 측정항목을 로깅용 버퍼에 쌓아놓도록 처리하는 함수
        /// </summary>
        /// <param name="controller"></param>
        /// 실내온습도,급기
        public void TrendDataLogging(Controller controller)
        {
            // Indices 157 and 158 are 357 and 358 less the 200 subtracted from item addresses
            // below. These match the registers UpdateUIForControllerItem tests before showing the
            // same value pairs. A zero there skips accumulation for that pair.
            if (controller.recent_data[157] > 0)
            {
                // Address minus 200 is the offset passed to AccumTrend, so 213 becomes 13. The
                // last argument is the loggingDataForStatus slot, equal to the item's _mi index.
                AccumTrend(controller, (ushort)(_mi[0].Address - 200), _mi[0].Multiply, 0);
                AccumTrend(controller, (ushort)(_mi[1].Address - 200), _mi[1].Multiply, 1);
            }
            else
            {
                // While the pair is switched off, the sample count of slots 0 and 1 is zeroed
                // instead of being added to.
                controller.loggingDataForStatus[0].count = 0;
                controller.loggingDataForStatus[1].count = 0;
            }

            if (controller.recent_data[158] > 0)
            {
                AccumTrend(controller, (ushort)(_mi[2].Address - 200), _mi[2].Multiply, 2);
                AccumTrend(controller, (ushort)(_mi[3].Address - 200), _mi[3].Multiply, 3);
            }
            else
            {
                // Same reset for slots 2 and 3 when the second gate is zero.
                controller.loggingDataForStatus[2].count = 0;
                controller.loggingDataForStatus[3].count = 0;
            }
        }

        /// <summary>
        /// 로깅관련 함수 : 로깅용 버퍼를 5분,10분,30분,1시간 단위로 통계처리한후 XProtocolManager의 처리부분으로 반환하는 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <returns>구조체 값으로 5,10,30,60분단위 통계값 반환</returns>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            TrendLogItems trendLogItems = new TrendLogItems(controller);

            int i = 0;
            foreach (MeasurementItem item in _mi)
            {
                // Slot i lines up with the slot TrendDataLogging used because both follow _mi
                // order. The trailing 1, 0.0 and false are the same for every item.
                StatTrendData(controller, trendLogItems, item.Address, i, 1, 0.0, false);
                ++i;
            }

            // The buffer is cleared only after every item has been summarised. Resetting
            // first_data_logging_time starts the next period from now.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = DateTime.Now;

            return trendLogItems;
        }

        /// <summary>
        /// 1일 자동보고서 작성처리
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="datum"></param>
        /// <param name="controller"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                // Both helpers start at the same column datum, which keeps the values under their
                // own headers.
                ExcelBaseLayoutForDaily(worksheet, datum, controller.Name);
                ExcelPrintDataForDaily(worksheet, datum, log);

                // datum is a column index, and adding 4 starts the next controller's block four
                // columns to the right. It is only advanced when both steps finish. On an
                // exception datum stays unchanged and false is returned.
                datum += 4;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 아날로그 트랜드 통계창 항목 리스트 생성
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            Common.ExcelDraw.ExcelTrendGroup excelTrendGroup = new ExcelDraw.ExcelTrendGroup();
            excelTrendGroup.GroupTitle = controller.Name;

            ExcelDraw.ExcelTrenditems eti;
            foreach (MeasurementItem item in this._mi)
            {
                // Each item becomes its own trend entry with a single 'measure' column keyed by
                // its register address. false is passed for every column.
                eti = new ExcelDraw.ExcelTrenditems(item.Name, new ExcelDraw.ExcelTrenditem[] { new ExcelDraw.ExcelTrenditem(Res2Str("measure"), item.Address, false) });
                excelTrendGroup.list.Add(eti);
            }

            return excelTrendGroup;
        }

        #region [로깅 데이터 보고서]

        /// <summary>
        /// 제어기에 대한 각종 항목별 일보의 Layout 설정.
        /// </summary>
        /// <param name="ws"></param>
        /// <param name="datum"></param>
        /// <param name="controllerName"></param>
        private void ExcelBaseLayoutForDaily(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            //set up base line
            int endLine;
            string cell = string.Empty;
            int length = 0;
            // Counts the columns this block uses: two for an item with a setting value, one
            // otherwise.
            foreach (MeasurementItem item in this._mi)
                length += (item.UseSettingValue) ? 2 : 1;

            // length becomes the last column's distance from datum. With four one-column items it
            // is 3, so the block spans columns datum to datum + 3.
            length -= 1;
            endLine = datum + length;

            // ExcelCellBase.GetAddress takes row before column, so row 4 is fixed and datum to
            // endLine are columns. Items run across the sheet and time runs down it, which makes
            // endLine a column index throughout this method.
            cell = ExcelCellBase.GetAddress(4, datum, 4, endLine);

            ws.Cells[cell].Merge = true;

            // The controller name fills the merged row-4 header over all of the block's columns.
            SetExcelText(ws, cell, 10.0f, "", true, ref BaseProcessProtocolData.excelFontColor, ref excelCellColor, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, controllerName);

            endLine = datum;
            foreach (MeasurementItem item in this._mi)
            {
                // Row 5 gets one item name per column, starting at datum.
                cell = ExcelCellBase.GetAddress(5, endLine, 5, endLine);

                ws.Cells[cell].Merge = true;

                SetExcelText(ws, cell, 10.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref excelCellColor3, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, item.Name);

                endLine++;
            }

            //set down base line on excel worksheet
            endLine = datum;

            for (int i = 0; i < this._mi.Count; i++)
            {
                // Row 6 labels each item column 'measure', and the same loop sets that column's
                // width to 9.
                cell = ExcelCellBase.GetAddress(6, endLine);
                SetExcelText(ws, cell, 9.0f, "", false, ref BaseProcessProtocolData.excelFontColor, ref excelCellColor6, ExcelHorizontalAlignment.CenterContinuous, ExcelVerticalAlignment.Center, Res2Str("measure"));

                ws.Column(endLine).Width = 9;
                endLine++;
            }

            // The outline spans rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, that is the three
            // header rows plus one row per time record, across all block columns.
            endLine = datum + length;

            //set border on excel worksheet
            SetBorderAround(ws, ExcelCellBase.GetAddress(4, datum), ExcelCellBase.GetAddress(4, endLine), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, datum), ExcelCellBase.GetAddress(6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endLine), ExcelBorderStyle.Thin);


            
            // Vertical Line
            endLine = datum + length;
            // Because rows and columns are swapped, this 'vertical' step actually puts top and
            // bottom borders on row 5 across the block, framing the item-name row.
            cell = ExcelCellBase.GetAddress(5, datum, 5, endLine);
            ws.Cells[cell].Style.Border.Top.Style = ExcelBorderStyle.Thin;
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
            
            endLine = datum;
            endLine += length;
            // A bottom border under row 6 separates the labels from the first record row.
            cell = ExcelCellBase.GetAddress(6, datum, 6, endLine);
            ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

            // Horizontal Line
            endLine = datum + 1;
            // Dotted left edge of column datum + 1 from row 6 to the last record row, dividing the
            // first item column from the second.
            cell = ExcelCellBase.GetAddress(6, endLine, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endLine);
            ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;

            // Starting one column before datum and stepping 1 or 2 lands on each item's last
            // column: datum, datum + 1, datum + 2, datum + 3 for four one-column items.
            endLine = datum - 1;

            foreach (MeasurementItem item in this._mi)
            {
                if (item.UseSettingValue)
                    endLine += 2;
                else
                    endLine++;

                // A thin right edge closes each item's column group from row 5 down. For a
                // two-column item, the dotted left edge on its last column splits setting from
                // measure.
                cell = ExcelCellBase.GetAddress(5, endLine, 6 + BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT, endLine);
                ws.Cells[cell].Style.Border.Right.Style = ExcelBorderStyle.Thin;

                if (item.UseSettingValue)
                    ws.Cells[cell].Style.Border.Left.Style = ExcelBorderStyle.Dotted;
            }

            // Time Line 
            endLine = datum + length;
            // Dotted bottom edges go on rows 7 through 5 + DAILY_REPORT_TOTAL_RECORD_COUNT, one
            // fewer than the record count, because the last record row already has the outline's
            // border.
            for (int i = 0; i < BaseProcessProtocolData.DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                cell = ExcelCellBase.GetAddress(i + 7, datum, i + 7, endLine);
                ws.Cells[cell].Style.Border.Bottom.Style = ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// 유효성 데이터 배열에서 데이터를 찾아 엑셀 테이블로그로 출력해 주는 함수
        /// </summary>
        /// <param name="ws">엑셀 워크시트</param>
        /// <param name="datum">출력하는 시작 라인</param>
        /// <param name="logValues">시간대별 유효성 데이터 배열</param>
        private void ExcelPrintDataForDaily(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            // datum is a local copy here. It advances per item by that item's column count, so
            // each item's values start in the column the layout gave it.
            foreach (MeasurementItem item in this._mi)
            {
                ExcelPrintLogValues(ws, logValues, item.Address, datum, item.UseSettingValue);

                if (item.UseSettingValue)
                    datum += 2;
                else
                    datum++;
            }
        }
        #endregion

        #region [프로토콜 유틸리티 함수]

        /// <summary>
        /// 프로토콜에 정의된 트랜드 기능관련 자료가 몇개인지 확인하는 함수
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="items">MeasurementItem 배열</param>
        /// <returns></returns>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            // Same contract as CheckWarningData: -1 for a null list, otherwise the list is
            // refilled from _mi.
            if (items == null)
                return -1;

            items.Clear();

            foreach (MeasurementItem item in _mi)
            {
                items.Add(item.Name);
            }
            return items.Count();
        }

        /// <summary>
        /// 제어기 아날로그 트랜드데이터 항목의 주소를 반환하는 함수
        /// </summary>
        /// <returns></returns>
        public ushort GetTrendDataItemAddress(int index)
        {
            // 0xFFFF marks an index past the end of _mi. A negative index is not checked and
            // throws from the list indexer.
            if (_mi.Count <= index)
                return 0xFFFF;

            return _mi[index].Address;
        }

        /// <summary>
        /// 제어기 폴링 패킷의 갯수를 반환하는 함수
        /// </summary>
        /// <returns></returns>
        public int GetPollingDataCount()
        {
            // Must equal the number of indexes GetPollingData answers, 0 and 1, because each index
            // is one request.
            return 2;
        }

        /// <summary>
        /// 제어기 폴링 패킷을 반환하는 함수
        /// </summary>
        /// <param name="id">제어기 번호</param>
        /// <returns></returns>
        public byte[] GetPollingData(byte id, int index)
        {
            ushort address;
            byte[] data = null;

            // Index 0 reads registers 200 to 299 with Modbus function 0x03, and index 1 reads 300
            // to 396. Together they cover every register this class reads.
            if (index == 0)// proc-setting
            {
                byte[] pollingDatum = new byte[8];

                pollingDatum[0] = id; //Controller ID
                pollingDatum[1] = 0x03; //Function code

                address = 200;
                // On a little-endian host BitConverter gives the low byte first, so writing
                // data[1] then data[0] sends the value high byte first: 200 becomes 0x00, 0xC8.
                data = BitConverter.GetBytes(address);
                pollingDatum[2] = data[1]; //주소
                pollingDatum[3] = data[0];
                address = 100;
                data = BitConverter.GetBytes(address);
                pollingDatum[4] = data[1]; //길이
                pollingDatum[5] = data[0];

                // The CRC is computed over the first six bytes. The returned value is stored with
                // data[1] first, the same order as the fields above.
                address = Util.CRC.GetCRC16(pollingDatum, 6);
                data = BitConverter.GetBytes(address);

                pollingDatum[6] = data[1]; //Check Sum
                pollingDatum[7] = data[0];
                return pollingDatum;
            }
            else if (index == 1)
            {
                byte[] pollingDatum = new byte[8];

                pollingDatum[0] = id; //Controller ID
                pollingDatum[1] = 0x03; //Function code

                address = 300;
                data = BitConverter.GetBytes(address);
                pollingDatum[2] = data[1]; //주소
                pollingDatum[3] = data[0];
                address = 97;
                data = BitConverter.GetBytes(address);
                pollingDatum[4] = data[1]; //길이
                pollingDatum[5] = data[0];

                address = Util.CRC.GetCRC16(pollingDatum, 6);
                data = BitConverter.GetBytes(address);

                pollingDatum[6] = data[1]; //Check Sum
                pollingDatum[7] = data[0];
                return pollingDatum;
            }
            // Any index other than 0 or 1 yields null.
            return null;
        }

        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            // Joins the replies to the two polls. A 100-register reply is 3 header bytes + 200
            // data bytes + 2 CRC bytes = 205. It is buffered from offset 0 with length - 2, so its
            // header is kept and its last two bytes are not.
            if (controller.DataBufferingCount == 0)
            {
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                // The 97-register reply is 3 + 194 + 2 = 199 bytes. It is taken from offset 3,
                // past its header, so its data follows the first block, and only then does the
                // method return true. A length that fits neither stage clears the buffer, so the
                // replies must arrive in poll order.
                if (length == 199)
                {
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }
        #endregion

        #region [측정 보고서]

        /// <summary>
        /// 인쇄 폭의 넓이를 구하는 부분,,,각 용도에 따라 다르게 사용된다...
        /// </summary>
        /// <returns>폭</returns>
        public int GetPrintPageWidth()
        {
            int length = 0;

            // Each one-column item adds 50 and each item with a setting value adds 100. Four
            // one-column items give 200, the title width in PrintLogData.
            foreach (MeasurementItem item in this._mi)
            {
                if (item.UseSettingValue)
                    length += 100;
                else
                    length += 50;
            }

            return length;
        }

        /// <summary>
        /// 보고서 인쇄를 위한 별도 페이지를 구성,데이터 출력에 따른 그래픽 처리부분을 구성
        /// </summary>
        /// <param name="g">그래픽 객체</param>
        /// <param name="controller">제어기</param>
        /// <param name="logValues">출력에 사용할 보고서용 1분치 데이터</param>
        /// <param name="leftOffset">전체를 기준으로 왼쪽 마진</param>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<ushort, LogValue[]> logValues, int leftOffset, int PageNo)
        {
            // Rows stack down from y 70: the title is 30 high, names sit at 100, column labels at
            // 120 and values from 140, and each of the last three rows is 20 high.
            int offset = 0;
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int commonWidth = 50;
            int doubleWidth = commonWidth * 2;

            int commonHeight = 20;
            int height = 30;
            //제어기 이름을 출력
            DrawTextWithRect(controller.Name, g, this.mControllerNameFont, leftOffset, topOffset, pageWidth, height, this.mSFAlignmentCenter);

            topOffset += height;

            foreach (MeasurementItem item in _mi)
            {
                // An item with a setting value gets a double-width name cell so the name spans
                // both of its value columns.
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(item.Name, g, this.mNormalFont, leftOffset + offset, topOffset, doubleWidth, commonHeight, this.mSFAlignmentCenter);
                    offset += doubleWidth;
                }
                else
                {
                    DrawTextWithRect(item.Name, g, this.mNormalFont, leftOffset + offset, topOffset, commonWidth, commonHeight, this.mSFAlignmentCenter);
                    offset += commonWidth;
                }
                
            }

            topOffset += commonHeight;
            // offset restarts at zero so the label row lines up with the name row above it.
            offset = 0;

            //유효성 데이터 값 출력
            foreach (MeasurementItem item in _mi)
            {
                if (item.UseSettingValue)
                {
                    DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + offset, topOffset, commonWidth, commonHeight, this.mSFAlignmentCenter);
                    offset += commonWidth;

                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, topOffset, commonWidth, commonHeight, this.mSFAlignmentCenter);
                    offset += commonWidth;
                }
                else
                {
                    DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + offset, topOffset, commonWidth, commonHeight, this.mSFAlignmentCenter);
                    offset += commonWidth;
                }
            }

            topOffset += commonHeight;
            int maxY = topOffset;

            foreach (MeasurementItem item in _mi)
            {
                // Here leftOffset itself advances by the item's width, so each PrintLogDataItem
                // call starts at its own column, using the same widths as the header.
                PrintLogDataItem(g, item.Address, logValues, leftOffset, topOffset, item.UseSettingValue, PageNo);

                if (item.UseSettingValue)
                    leftOffset += doubleWidth;
                else
                    leftOffset += commonWidth;
            }
        }


        public DetailView.BaseDetailView GetDetailView(Controller controller)
        {
            BaseDetailView detailView = new DV_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100(controller);
            // InitializeUI runs before the view is returned, so callers receive a view that is
            // already built.
            detailView.InitializeUI();
            return detailView;
        }

        public ControllerItem GetControllerItem(Controller controller)
        {
            // The four labels follow _mi order, and UpdateUIForControllerItem fills them as Value1
            // to Value4.
            return new ControllerItem(controller.ConverterID, controller.ID, controller.Name, Res2Str("ra_temp"), "", Res2Str("ra_humi2"), "", Res2Str("sa_temper"), "", Res2Str("sa_humi"), "", 4, false, false, false);
        }

        public void NoReplyForControllerItem(ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();    
        }

        public void UpdateUIForControllerItem(ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] packet2 = new byte[2]; 
            Int16 data;
            // Register 357 gates the first pair. Zero hides Value1 and Value2 and leaves their
            // text unchanged.
            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 357);

            if (data == 0)
            {
                item.IsShowValue1 = false;
                item.IsShowValue2 = false;
            }
            else
            {
                data = Util.CalAddress.mGetConverterAddrToInt16(packet, 213);
                // The raw register is signed 16-bit, scaled by 0.1 and shown with one decimal: 235
                // gives '23.5℃' and -50 gives '-5.0℃'.
                item.Value1Current = string.Format("{0:F1}℃", data * 0.1);

                data = Util.CalAddress.mGetConverterAddrToInt16(packet, 214);
                item.Value2Current = string.Format("{0:F1}%", data * 0.1);
                item.IsShowValue1 = true;
                item.IsShowValue2 = true;
            }

            // Register 358 gates the second pair, read from registers 230 and 231, in the same
            // way.
            data = Util.CalAddress.mGetConverterAddrToInt16(packet, 358);
            if(data == 0)
            {
                item.IsShowValue3 = false;
                item.IsShowValue4 = false;
            }
            else
            {
                data = Util.CalAddress.mGetConverterAddrToInt16(packet, 230);
                item.Value3Current = string.Format("{0:F1}℃", data * 0.1);

                data = Util.CalAddress.mGetConverterAddrToInt16(packet, 231);
                item.Value4Current = string.Format("{0:F1}%", data * 0.1);
                item.IsShowValue3 = true;
                item.IsShowValue4 = true;
            }
            // IsConnected is set true on every call. Running and warning come from the
            // controller's own properties, not from this packet.
            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            item.IsConnected = true;
        }

        public void UpdateFloorPlanPanel(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Floor-plan drawing is handed to the shared panel helper for this controller type.
            FPP_HVACDDC478DORTALIN_Comp3Step_AI8AO8_V100.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion
        #region [CONTROL REQUEST]

        /// <summary>
        /// 폼에서 운전처리를 요청할 때 사용 : 프로토콜에 따라 Function code 가 달리 구성됨
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="bRun">true: 운전 요청, false: 정지 요청</param>
        public void RunControl(Controller controller, bool bRun)
        {
            // Passes register 248 and 1 to ChangeBit, the register whose 0x01 bit
            // CheckControllerIsRunning reads. bRun and the 'Run' and 'Stop' texts are passed
            // through unchanged.
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 248, 1, bRun, "Run", "Stop");
        }

        /// <summary>
        /// 설정된 Clock으로 제어기 시간 셋팅
        /// </summary>
        /// <param name="controller"></param>
        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
