using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Drawing;

using OfficeOpenXml;

using Common;
using Util;
using XProtocol.DetailView;
using XProtocol.FPPProcess;

namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// HVAC-CO₂전용, Issue 20200522 v1.00 버전 (2020.08.26)
    /// HVAC CO2 ventilation controller with licence (DDC470), TORVALOR build V110. Its detail view reads
    /// the register map of the CO2 licence controller V103 (run register 0xFC = 252, the same settings
    /// and states up to register 381), so the decoding, reports and polling are those of V103.
    /// </summary>
    class PT_TORVALOR_HVACCO2License_DDC470_V110 : BaseProcessProtocolData, IProcessProtocolData
    {
        private static volatile PT_TORVALOR_HVACCO2License_DDC470_V110 _instance = null;
        private static object syncRoot = new object();

        /// <summary>
        /// Lazily creates the single shared instance. The second null check inside the lock stops
        /// two threads from both creating one. volatile makes the finished instance visible to
        /// threads that skip the lock.
        /// </summary>
        public static PT_TORVALOR_HVACCO2License_DDC470_V110 Instance()
        {
            if (_instance == null)
            {
                lock (syncRoot)
                {
                    if (_instance == null)
                        _instance = new PT_TORVALOR_HVACCO2License_DDC470_V110();
                }
            }

            return _instance;
        }

        #region IProcessProtocolData 멤버

        /// <summary>
        /// Builds the change-log text for a written setting. Addresses or values not handled below
        /// return an empty string. Comparisons are exact on double, so a sentinel value such as
        /// -20.1 matches only when the caller passes that same double.
        /// </summary>
        public string GetControllingString(Controller controller, string itemName, string itemUnit, UInt16 address, double value)
        {
            string strString = string.Empty;
 
            switch (address)
            {
                case 0x100: // ODD_TEMP_HI_LIMIT 홀수팬 고온정지 상한온도
                case 0x101: // ODD_TEMP_LO_LIMIT 홀수팬 저온정지 하한온도
                case 0x102: // EVEN_TEMP_HI_LIMIT 짝수팬 고온정지 상한온도
                case 0x103: // EVEN_TEMP_LO_LIMIT 짝수팬 저온정지 하한온도
                case 0x104: // FLUX_VALV_OPEN_TEMP 정바이동밸브 개도조정 실외측온도
                case 0x105: // FLUX_VALV_CLOSE_TEMP 정바이동밸브 개도조정 온수온도
                case 0x10A:
                case 0x12E: // ODD_MIX_HI_LIMIT 홀수팬 고온정지 상한혼합
                case 0x12F: // ODD_MIX_LO_LIMIT 홀수팬 저온정지 하한혼합
                case 0x130: // ODD_AI_HI_LIMIT 홀수팬 고온정지 상한AI
                case 0x131: // ODD_AI_LO_LIMIT 홀수팬 저온정지 하한AI
                case 0x132: // ODD_EI_HI_LIMIT 홀수팬 고온정지 상한EI
                case 0x133: // ODD_EI_LO_LIMIT 홀수팬 저온정지 하한EI
                case 0x134: // EVEN_MIX_HI_LIMIT 짝수팬 고온정지 상한혼합
                case 0x135: // EVEN_MIX_LO_LIMIT 짝수팬 저온정지 하한혼합
                case 0x136: // EVEN_AI_HI_LIMIT 짝수팬 고온정지 상한AI
                case 0x137: // EVEN_AI_LO_LIMIT 짝수팬 저온정지 하한AI
                case 0x138: // EVEN_EI_HI_LIMIT 짝수팬 고온정지 상한EI
                case 0x139: // EVEN_EI_LO_LIMIT 짝수팬 저온정지 하한EI
                case 0x13A:
                case 0x13B:
                    {
                        // For these limits 0 reads as "unused"; any other value is shown with its
                        // unit.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0x106:
                case 0x107:
                    {
                        // -20.1 is the "unused" value for these two addresses, one step below what
                        // the display scale otherwise shows.
                        if (value == -20.1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0x108: // SURF_TEMP_DIFF 온수-설정 온도 차
                case 0x109: // RA_TEMP_DIFF 실내측온도-설정 온도 차
                    {
                        // -0.1 is the "unused" value for these temperature differences.
                        if (value == -0.1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0x10B:
                case 0x10C: // OA_DAMPER_HI_POS_LIMIT 외기댐퍼열림범위상한
                case 0x10D: // OA_DAMPER_LO_POS_LIMIT 외기댐퍼열림범위하한
                case 0x10E: // EA_DAMPER_HI_POS_LIMIT 배기댐퍼열림범위상한
                case 0x10F: // EA_DAMPER_LO_POS_LIMIT 배기댐퍼열림범위하한
                case 0x110: // RA_DAMPER_HI_POS_LIMIT RA댐퍼열림범위상한
                case 0x140:
                case 0x141:
                case 0x151: // CHAMBER_DEV_UP 챔버 리셋이벤트상한
                case 0x152: // CHAMBER_DEV_DOWN 챔버 리셋이벤트하한
                case 0x153: // CO2REC_DEV_UP CO2유량 리셋이벤트상한
                case 0x154: // CO2REC_DEV_DOWN CO2유량 리셋이벤트하한
                case 0x155: // COMP_DEFROST_DELAY 제상쿨링재가동시간
                case 0x156: // HCOMP_DEFROST_DELAY 제상히팅재가동시간
                case 0x157: // ODD_HFAN_DEFROST_DELAY 홀수팬 제상히팅팬재가동시간
                case 0x158: // ODD_HFAN_DIFF_TEMP 홀수팬 히팅팬가동온도차
                case 0x161:
                case 0x162:
                case 0x163:
                case 0x164:
                case 0x16C:
                case 0x16D:
                case 0x16E:
                case 0x16F:
                case 0x170:
                case 0x171:
                case 0x175:
                case 0x176:
                case 0x177:
                case 0x17B:
                case 0x17C:
                case 0x17D:
                case 0x17E:
                case 0x17F:
                case 0x180:
                case 0x181:
                case 0x182:
                case 0x185:
                case 0x186:
                case 0x187:
                case 0x188:
                case 0x18F:
                case 0x190:
                case 0x195: // EVEN_VALV1 짝수정고장설정바이패스
                case 0x196: // EVEN_VALV2 짝수정고장설정AI
                case 0x197: // EVEN_VALV3 짝수정고장설정EI
                case 0x198: // DADID 제습면 설정번지
                case 0x199: // FIRE_MODE_TYPE 화재시작동모드
                case 0x19C: // OA_SENSOR_STATE 외기측센서상태
                case 0x19D: // EA_SENSOR_STATE 배기측센서상태
                case 0x19E: // RA_SENSOR_STATE 실내측센서상태
                case 0x19F: // MIX_SENSOR_STATE 혼합측센서상태
                case 0x1A0:
                case 0x1A1:
                    {
                        // Plain numeric settings: always shown as the value followed by its unit,
                        // with no "unused" case.
                        strString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, itemUnit);
                    }
                    break;
                case 0x111:
                    {
                        // 0 means unused, 4 and 5 select proportional modes, and any other value
                        // is shown as a step count.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 4)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 5)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            strString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                case 0x112: //DEFROST_MODE 제상모드
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_defrost"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_defrost"));
                    }
                    break;
                case 0x113: //CHAMBER_OP_MODE 챔버출력방식
                    {
                        // Same idea as 0x111, but here the proportional modes are 5 and 6.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 5)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 6)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                        else
                            strString = string.Format("{0} {1} : {2}{3}", itemName, Res2Str("changed"), value, Res2Str("step"));
                    }
                    break;
                case 0x114: //COMP1_OP_MODE 압축기1가용
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("step"));
                    }
                    break;
                case 0x115: //COMP2_OP_MODE 압축기2가용
                case 0x165:
                case 0x166:
                case 0x167:
                case 0x168:
                case 0x169:
                case 0x16A:
                case 0x16B:
                case 0x184:
                case 0x194:
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("used"));
                    }
                    break;
                case 0x14D: //LCD_COLOR LCD색상
                case 0x14E:
                case 0x14F:
                case 0x150:
                    {
                        // Output function codes 0 to 13. Values 5 and 8 produce the same text. A
                        // value above 13 leaves the string empty.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling"));
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating"));
                        else if (value == 2)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humidify"));
                        else if (value == 3)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                        else if (value == 4)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("humi"));
                        else if (value == 5)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                        else if (value == 6)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ea_damper"));
                        else if (value == 7)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("ra_damper"));
                        else if (value == 8)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("oa_damper"));
                        else if (value == 9)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_direct_prop"));
                        else if (value == 10)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_inverse_prop"));
                        else if (value == 11)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "CO₂REC");
                        else if (value == 12)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("co2_damper"));
                        else if (value == 13)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_rate"));
                    }
                    break;
                case 0x159:  //WL_MODE WL모드
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("wl"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("dehumi"));
                    }
                    break;
                case 0x15B: //COMP1_SEQ 1번 압축기 가동순서
                case 0x15C: //COMP2_SEQ 2번 압축기 가동순서
                case 0x15D: //COMP3_SEQ 3번 압축기 가동순서
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("seq_shift"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("integral_shift"));
                    }
                    break;
                case 0x18A: // MANUAL 수동모드
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("manual"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("interlock2"));
                    }
                    break;
                case 0x18B: //FAN_TEST 송풍기시험
                    {
                        // Only 0 to 2 are described; other values give an empty string.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan"));
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heater"));
                        else if (value == 2)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("fan_heater"));
                    }
                    break;
                case 0x18D: //DUCT_COOL_MAIN 덕트쿨링 메인판
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : AI", itemName, Res2Str("changed"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comm"));
                    }
                    break;
                case 0x18E: //COOL_HEAT_MODE 냉난방 모드
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cooling_mode"));
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heating_mode"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("constant_temp_mode"));
                    }
                    break;
                case 0x191: //OP_CTRL 가동제어
                    {
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("cycle"));
                        else if (value == 2)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("comp_run_time"));
                        else
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("temper"));
                    }
                    break;
                case 0x19A:
                    {
                        // Only 0 to 4 are described; other values give an empty string.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("unused"));
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("electrode"));
                        else if (value == 2)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("heat_type"));
                        else if (value == 3)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("direct_prop"));
                        else if (value == 4)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), Res2Str("inverse_prop"));
                    }
                    break;
                case 0x19B: //POWER_SET 입력전원
                    {
                        // Supply voltage codes 0 to 4. Other codes give an empty string.
                        if (value == 0)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "220V");
                        else if (value == 1)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "380V");
                        else if (value == 2)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "440V");
                        else if (value == 3)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "460V");
                        else if (value == 4)
                            strString = string.Format("{0} {1} : {2}", itemName, Res2Str("changed"), "480V");
                    }
                    break;
            }

            return strString;
        }

        /// <summary>
        /// Decodes the two alarm registers into keyed messages, keys 0 to 31 as alarm bit numbers.
        /// Returns the number found, or -1 when items is null. Clearing first keeps the keys
        /// unique, so Add cannot throw on a repeat call.
        /// </summary>
        public int CheckWarningData(Controller controller, byte[] data, Dictionary<int, string> items)
        {
            if (items == null)
                return -1;

            items.Clear();

            // Registers arrive high byte first. pos + 1 is the low byte and carries bits 0 to 7;
            // pos carries bits 8 to 15.
            int pos = CalAddress.mGetConverterAddressPos(0xfd);
            if ((data[pos + 1] & 0x01) > 0) items.Add(0, Res2Str("sa_fan"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(1, Res2Str("ra_fan"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(2, Res2Str("co2_sensor"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(3, Res2Str("water_shortage"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(4, "AI1");
            if ((data[pos + 1] & 0x20) > 0) items.Add(5, "AI2");
            if ((data[pos + 1] & 0x40) > 0) items.Add(6, "AI3");
            if ((data[pos + 1] & 0x80) > 0) items.Add(7, "AI4");
            if ((data[pos] & 0x01) > 0) items.Add(8, "AI5");
            if ((data[pos] & 0x02) > 0) items.Add(9, "AI6");
            if ((data[pos] & 0x04) > 0) items.Add(10, Res2Str("comp1_alarm"));
            if ((data[pos] & 0x08) > 0) items.Add(11, Res2Str("comp2_alarm"));
            if ((data[pos] & 0x10) > 0) items.Add(12, Res2Str("comp3_alarm"));
            if ((data[pos] & 0x20) > 0) items.Add(13, Res2Str("lamp2_alarm"));
            if ((data[pos] & 0x40) > 0) items.Add(14, Res2Str("heating_alarm"));
            if ((data[pos] & 0x80) > 0) items.Add(15, Res2Str("humidify_alarm"));

            // Second alarm register. Its bits continue the numbering at 16.
            pos = CalAddress.mGetConverterAddressPos(0xfe);
            if ((data[pos + 1] & 0x01) > 0) items.Add(16, Res2Str("wl"));
            if ((data[pos + 1] & 0x02) > 0) items.Add(17, Res2Str("water_level_sensor_alarm"));
            if ((data[pos + 1] & 0x04) > 0) items.Add(18, Res2Str("drain"));
            if ((data[pos + 1] & 0x08) > 0) items.Add(19, Res2Str("alarm_low_temper"));
            if ((data[pos + 1] & 0x10) > 0) items.Add(20, Res2Str("alarm_high_temper"));
            if ((data[pos + 1] & 0x20) > 0) items.Add(21, Res2Str("low_humi_alarm"));
            if ((data[pos + 1] & 0x40) > 0) items.Add(22, Res2Str("high_humi_alarm"));
            if ((data[pos + 1] & 0x80) > 0) items.Add(23, Res2Str("water_supply_alarm"));
            if ((data[pos] & 0x01) > 0) items.Add(24, Res2Str("dp_alarm"));
            if ((data[pos] & 0x02) > 0) items.Add(25, Res2Str("overcurrent"));
            if ((data[pos] & 0x04) > 0) items.Add(26, Res2Str("oa_temper_sensor_alarm"));
            if ((data[pos] & 0x08) > 0) items.Add(27, Res2Str("oa_humi_sensor_alarm"));
            if ((data[pos] & 0x10) > 0) items.Add(28, Res2Str("ea_temper_sensor_alarm"));
            if ((data[pos] & 0x20) > 0) items.Add(29, Res2Str("ea_humi_sensor_alarm"));
            if ((data[pos] & 0x40) > 0) items.Add(30, Res2Str("mix_temp_sensor_alarm"));
            if ((data[pos] & 0x80) > 0) items.Add(31, Res2Str("mix_humi_sensor_alarm"));

            return items.Count; ;
        }


        /// <summary>
        /// Only bit 0 of the low byte of register 0xfc decides running; the other bits of that
        /// register are ignored here.
        /// </summary>
        public bool CheckControllerIsRunning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0xfc);
            // 작동신호
            if ((data[pos + 1] & 0x01) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Any set bit in the four bytes of registers 0xfd and 0xfe counts as a warning, which is
        /// the same bit range CheckWarningData lists.
        /// </summary>
        public bool CheckControllerIsWarning(Controller controller, byte[] data)
        {
            int pos = CalAddress.mGetConverterAddressPos(0xfd);
            if (data[pos] > 0
                || data[pos + 1] > 0
                || data[pos + 2] > 0
                || data[pos + 3] > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Adds one sample per trend slot to the running max/min/sum/count. The slot order here
        /// must match the order read back in SummaryTrendData. Register values are tenths, so raw
        /// 235 becomes 23.5, except slot 2 (CO₂), which is taken unscaled.
        /// </summary>
        public void TrendDataLogging(Controller controller)
        {
            int index = 0;
            double value = (double)(controller.recent_data[13] * 0.1);

            // Log 추가
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;

            index++;
            value = (double)(controller.recent_data[14] * 0.1);

            // Log 추가
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;

            index++;
            value = (double)(controller.recent_data[0x2e]);

            // Log 추가
            if (controller.loggingDataForStatus[index].count == 0)
            {
                controller.loggingDataForStatus[index].max = value;
                controller.loggingDataForStatus[index].min = value;
                controller.loggingDataForStatus[index].sum = value;
            }
            else
            {
                if (value > controller.loggingDataForStatus[index].max)
                    controller.loggingDataForStatus[index].max = value;
                if (value < controller.loggingDataForStatus[index].min)
                    controller.loggingDataForStatus[index].min = value;

                controller.loggingDataForStatus[index].sum += value;
            }
            controller.loggingDataForStatus[index].count++;

            // Slots 3 onward are taken only while their presence flag register is non-zero.
            // Otherwise count is forced to 0, so SummaryTrendData leaves that item out of this
            // period.
            index++;

            // 제상온도 1 
            if (controller.recent_data[0xa0] > 0)
            {
                value = (double)(controller.recent_data[0x17] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index++;

            // 실외온도 1 
            if (controller.recent_data[0xa1] > 0)
            {
                value = (double)(controller.recent_data[0x1d] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            // Humidity uses the same presence flag (0xa1) as the outside temperature above. Both
            // slots are logged or both are reset together.
            index++;

            // 실외습도 1 
            if (controller.recent_data[0xa1] > 0)
            {
                value = (double)(controller.recent_data[0x1e] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index++;

            // 실내온도 1 
            if (controller.recent_data[0xa2] > 0)
            {
                value = (double)(controller.recent_data[0x1f] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            // Same flag (0xa2) as the indoor temperature slot before it.
            index++;

            // 실내습도 1 
            if (controller.recent_data[0xa2] > 0)
            {
                value = (double)(controller.recent_data[0x20] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index++;

            // 혼합온도1 
            if (controller.recent_data[0xa3] > 0)
            {
                value = (double)(controller.recent_data[0x21] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            // Same flag (0xa3) as the mixed temperature slot before it.
            index++;

            // 혼합습도1 
            if (controller.recent_data[0xa3] > 0)
            {
                value = (double)(controller.recent_data[0x22] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index++;

            // 모니터온도1   
            if (controller.recent_data[157] > 0)
            {
                value = (double)(controller.recent_data[20] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index++;

            // 모니터온도2 
            if (controller.recent_data[158] > 0)
            {
                value = (double)(controller.recent_data[21] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }

            index++;

            // 모니터온도3 
            if (controller.recent_data[159] > 0)
            {
                value = (double)(controller.recent_data[22] * 0.1);

                // Log 추가
                if (controller.loggingDataForStatus[index].count == 0)
                {
                    controller.loggingDataForStatus[index].max = value;
                    controller.loggingDataForStatus[index].min = value;
                    controller.loggingDataForStatus[index].sum = value;
                }
                else
                {
                    if (value > controller.loggingDataForStatus[index].max)
                        controller.loggingDataForStatus[index].max = value;
                    if (value < controller.loggingDataForStatus[index].min)
                        controller.loggingDataForStatus[index].min = value;

                    controller.loggingDataForStatus[index].sum += value;
                }
                controller.loggingDataForStatus[index].count++;
            }
            else
            {
                controller.loggingDataForStatus[index].count = 0;
            }
        }

        /// <summary>
        /// Turns the collected slots into one TrendLogItems entry per address. Slots with count 0
        /// are skipped. The buffer is then cleared and the period start reset, so every call closes
        /// the current period; calling it twice gives an empty second result.
        /// </summary>
        public TrendLogItems SummaryTrendData(Controller controller)
        {
            double max = 0, min = 0, avg = 0;
            TrendLogItems timeData = new TrendLogItems(controller);
            int i = 0;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                // Mean over the period, rounded to one decimal. For example, sum 70.5 over count 3
                // gives 23.5. count is checked above, so this never divides by zero.
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                // The first three items carry their current set point (tenths for temperature and
                // humidity, unscaled for CO₂) and pass true. The later items pass a 0 set point
                // and false.
                timeData.AddTrendItem(0x00D5, max, avg, min, (double)(controller.recent_data[0x043] * 0.1), true);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0x00D6, max, avg, min, (double)(controller.recent_data[0x044] * 0.1), true);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0x00F6, max, avg, min, (double)(controller.recent_data[0x00ad]), true);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xdf, max, avg, min, (double)(controller.recent_data[0xcf] * 0.1), true);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xe5, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xe6, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xe7, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xe8, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xe9, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xea, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xdc, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xdd, max, avg, min, (double)(0), false);
            }
            i++;

            if (controller.loggingDataForStatus[i].count > 0)
            {
                // Log 추가
                max = controller.loggingDataForStatus[i].max;
                max = Math.Round(max, 1);
                min = controller.loggingDataForStatus[i].min;
                min = Math.Round(min, 1);
                avg = (double)(controller.loggingDataForStatus[i].sum / controller.loggingDataForStatus[i].count); ;
                avg = Math.Round(avg, 1);
                timeData.AddTrendItem(0xde, max, avg, min, (double)(0), false);
            }

            // Clearing must come after all slots are read. Moving it earlier would make every item
            // look empty.
            controller.ClearLoggingBuffer();
            controller.first_data_logging_time = System.DateTime.Now;

            return timeData;
        }

        public bool ExcelPrintData(ExcelWorksheet worksheet, ref int datum, Controller controller, Dictionary<ushort, LogValue[]> log)
        {
            try
            {
                ExcelBaseLayout(worksheet, datum, controller.Name);
                ExcelPrintData(worksheet, datum, log);
                // Each controller block is 17 columns wide (datum to datum + 16): four
                // setting/measure pairs, then nine single measure columns. The caller's next block
                // therefore starts 17 columns to the right.
                datum += 17;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Excel chart groups: the first three items have a setting line and a measured line at the
        /// same address, distinguished by the bool. The rest are single series at width 10. The
        /// addresses match GetTrendDataItemAddress.
        /// </summary>
        public Common.ExcelDraw.ExcelTrendGroup ExcelExportTemplate(Controller controller)
        {
            string groupName = controller.Name;
            Common.ExcelDraw.ExcelTrenditems[] itemGroup =
            {
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("temper"), new Common.ExcelDraw.ExcelTrenditem [2]  {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00D5, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00D5, false)}),

                new Common.ExcelDraw.ExcelTrenditems(Res2Str("humi"), new Common.ExcelDraw.ExcelTrenditem [2]  {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00D6, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00D6, false)}),

                new Common.ExcelDraw.ExcelTrenditems("CO₂", new Common.ExcelDraw.ExcelTrenditem [2]  {
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("setting"), 0x00F6, true),
                    new Common.ExcelDraw.ExcelTrenditem(Res2Str("measure"), 0x00F6, false)}),

                new Common.ExcelDraw.ExcelTrenditems(Res2Str("defrost_temper"), 0x00df) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_temper"), 0x00E5) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("oa_humi"), 0x00E6) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_temper"), 0x00E7) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("ea_humi"), 0x00E8) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_temp"), 0x00E9) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("mix_humi"), 0x00EA) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper1"), 0x00DC) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper2"), 0x00DD) { horizontalWidth = 10},
                new Common.ExcelDraw.ExcelTrenditems(Res2Str("monitoring_temper3"), 0x00DE) { horizontalWidth = 10}
            };

            Common.ExcelDraw.ExcelTrendGroup group = new Common.ExcelDraw.ExcelTrendGroup(groupName, itemGroup);

            return group;
        }

        #region Private
        private void ExcelBaseLayout(ExcelWorksheet ws, int datum, string controllerName)
        {
            if (ws == null)
                return;

            int row;
            string sAddress = string.Empty;

            row = datum + 16;
            // EPPlus GetAddress takes (row, column), so datum is a column number here and the
            // report runs sideways. Headers sit on rows 4 to 6, records start on row 7, and this
            // controller owns columns datum to datum + 16. The merged name cell spans row 4 across
            // all 17 columns.
            sAddress = ExcelCellBase.GetAddress(4, datum, 4, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", true, ref excelFontColor, ref excelCellColor, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, controllerName);

            // Here row holds a column index. The paired headers each merge two columns on row 5.
            // Temperature takes datum..datum+1, humidity datum+2..+3, CO₂ datum+4..+5, and the
            // defrost temperature datum+6..+7.
            row = datum;
            row++;
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("temper"));

            // row + 1 is the first column of the next pair and row += 2 is its last, so after this
            // call row points at that last column. For example, with datum = 7 the humidity header
            // merges columns 9..10 and row ends at 10.
            sAddress = ExcelCellBase.GetAddress(5, row + 1, 5, row += 2);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("humi"));

            sAddress = ExcelCellBase.GetAddress(5, row + 1, 5, row += 2);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "CO₂");

            sAddress = ExcelCellBase.GetAddress(5, row + 1, 5, row += 2);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor3, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, "제상온도");

            // Single-value items merge rows 5 to 6 in one column. ++row steps one column each
            // time, so the nine items fill datum + 8 to datum + 16.
            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_temper"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("oa_humi"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_temper"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("ea_humi"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_temp"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("mix_humi"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_temper1"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_temper2"));

            sAddress = ExcelCellBase.GetAddress(5, ++row, 6, row);
            ws.Cells[sAddress].Merge = true;
            SetExcelText(ws, sAddress, 10, "", false, ref excelFontColor, ref excelCellColor11, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("monitoring_temper3"));

            // Writes the setting/measure sub-headers on row 6 for the four paired items,
            // alternating colours. Only these eight columns get the fixed width of 6.63; ws.Column
            // receives a column index even though the variable is named row.
            row = datum;
            sAddress = ExcelCellBase.GetAddress(6, row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor5, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("setting"));
            ws.Column(row).Width = 6.63;

            sAddress = ExcelCellBase.GetAddress(6, ++row);
            SetExcelText(ws, sAddress, 9, "", false, ref excelFontColor, ref excelCellColor6, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, Res2Str("measure"));
            ws.Column(row).Width = 6.63;

            // Thin outline around rows 4 to 6 + DAILY_REPORT_TOTAL_RECORD_COUNT over the block's
            // 17 columns.
            row = datum + 16;
            SetBorderAround(
                ws,
                ExcelCellBase.GetAddress(4, datum),
                ExcelCellBase.GetAddress(4, row),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, datum),
                ExcelCellBase.GetAddress(6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row),
                OfficeOpenXml.Style.ExcelBorderStyle.Thin);

            row = datum + 16;
            sAddress = ExcelCellBase.GetAddress(5, datum, 5, row);
            ws.Cells[sAddress].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            row = datum;
            row += 16;
            sAddress = ExcelCellBase.GetAddress(6, datum, 6, row);
            ws.Cells[sAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // Dotted left borders start at datum + 1, then step by 2. They mark the split between
            // setting and measure inside each of the four pairs.
            row = datum + 1;
            sAddress = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(6, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;

            // Thin left borders at datum + 2, then every second column, separate one item from the
            // next. The loop walks in steps of 2 through the single-value columns as well.
            row = datum + 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            row += 2;
            sAddress = ExcelCellBase.GetAddress(5, row, 6 + DAILY_REPORT_TOTAL_RECORD_COUNT, row);
            ws.Cells[sAddress].Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
            ws.Cells[sAddress].Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;

            // @{ 세로 줄
            row = datum + 16;
            // Dotted bottom borders on the record rows 7 onward, across the block's columns, give
            // each record its own line. There is one fewer line than records, so the last record
            // rests on the outer thin border.
            for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT - 1; i++)
            {
                sAddress = ExcelCellBase.GetAddress(7 + i, datum, 7 + i, row);
                ws.Cells[sAddress].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Dotted;
            }
        }

        /// <summary>
        /// Fills record rows 7 + i for each item, in the same column order ExcelBaseLayout lays
        /// out. Items missing from logValues, or with bSet false in a slot, leave their cells
        /// blank. Each array must hold at least DAILY_REPORT_TOTAL_RECORD_COUNT entries.
        /// </summary>
        private void ExcelPrintData(ExcelWorksheet ws, int datum, Dictionary<ushort, LogValue[]> logValues)
        {
            if (ws == null)
                return;

            if (logValues == null)
                return;

            int row;
            string sAddress = string.Empty;

            // For the paired items, datum is the setting column and row = datum + 1 is the measure
            // column. guide goes to the first and avg to the second.
            row = datum;
            row++;

            LogValue[] val;

            if (logValues.ContainsKey(0x00D5))
            {
                val = null;
                if (logValues.TryGetValue(0x00D5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].guide);
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }

            // Moves to the next pair, two columns to the right.
            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(0x00D6))
            {
                val = null;
                if (logValues.TryGetValue(0x00D6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].guide);
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }

            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(0x00F6))
            {
                val = null;
                if (logValues.TryGetValue(0x00F6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].guide);
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }

            datum += 2;
            row = datum + 1;

            if (logValues.ContainsKey(0x00df))
            {
                val = null;
                if (logValues.TryGetValue(0x00df, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, datum);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].guide);
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }
            // After the four pairs, datum + 1 is the defrost measure column. Each row++ below
            // moves one column right for a single-value item, where only avg is written.
            row++;
            if (logValues.ContainsKey(0x00E5))
            {
                val = null;
                if (logValues.TryGetValue(0x00E5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }

            row++;
            if (logValues.ContainsKey(0x00E6))
            {
                val = null;
                if (logValues.TryGetValue(0x00E6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00E7))
            {
                val = null;
                if (logValues.TryGetValue(0x00E7, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00E8))
            {
                val = null;
                if (logValues.TryGetValue(0x00E8, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00E9))
            {
                val = null;
                if (logValues.TryGetValue(0x00E9, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00EA))
            {
                val = null;
                if (logValues.TryGetValue(0x00EA, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00DC))
            {
                val = null;
                if (logValues.TryGetValue(0x00DC, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00DD))
            {
                val = null;
                if (logValues.TryGetValue(0x00DD, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);

                            }
                        }
                    }
                }
            }
            row++;
            if (logValues.ContainsKey(0x00DE))
            {
                val = null;
                if (logValues.TryGetValue(0x00DE, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < DAILY_REPORT_TOTAL_RECORD_COUNT; i++)
                        {
                            if (val[i].bSet)
                            {
                                sAddress = ExcelCellBase.GetAddress(i + 7, row);
                                SetExcelText(ws, sAddress, 8, "", false, ref excelFontColor, ref excelCellColor2, OfficeOpenXml.Style.ExcelHorizontalAlignment.CenterContinuous, OfficeOpenXml.Style.ExcelVerticalAlignment.Center, val[i].avg);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the 13 trend item names in report order, or -1 when items is null. Any previous
        /// contents are discarded.
        /// </summary>
        public int GetTrendDataItems(Controller controller, List<string> items)
        {
            if (items == null)
                return -1;

            items.Clear();
            items.Add(Res2Str("temper"));
            items.Add(Res2Str("humi"));
            items.Add("CO₂");
            items.Add(Res2Str("defrost_temper"));
            items.Add(Res2Str("oa_temper"));
            items.Add(Res2Str("oa_humi"));
            items.Add(Res2Str("ea_temper"));
            items.Add(Res2Str("ea_humi"));
            items.Add(Res2Str("mix_temp"));
            items.Add(Res2Str("mix_humi"));
            items.Add(Res2Str("monitoring_temper1"));
            items.Add(Res2Str("monitoring_temper2"));
            items.Add(Res2Str("monitoring_temper3"));

            return items.Count;
        }

        /// <summary>
        /// Maps a list position from GetTrendDataItems to its register address. The order here, in
        /// GetTrendDataItems, ExcelExportTemplate and the print columns must stay the same. An
        /// index outside 0 to 12 returns 0xffff.
        /// </summary>
        public UInt16 GetTrendDataItemAddress(int index)
        {
            UInt16 address = 0xffff;

            if (index == 0x00) address = 0x00D5;
            else if (index == 0x01) address = 0x00D6;
            else if (index == 0x02) address = 0x00F6;
            else if (index == 0x03) address = 0x00df;
            else if (index == 0x04) address = 0x00E5;
            else if (index == 0x05) address = 0x00E6;
            else if (index == 0x06) address = 0x00E7;
            else if (index == 0x07) address = 0x00E8;
            else if (index == 0x08) address = 0x00E9;
            else if (index == 0x09) address = 0x00EA;
            else if (index == 0x0a) address = 0x00DC;
            else if (index == 0x0b) address = 0x00DD;
            else if (index == 0x0c) address = 0x00DE;


            return address;
        }

        /// <summary>
        /// Must equal the number of indexes GetPollingData answers.
        /// </summary>
        public int GetPollingDataCount()
        {
            return 2;
        }

        /// <summary>
        /// Builds one request frame for each poll index: id, function 0x03, start register (2
        /// bytes, high byte first), register count (2 bytes, high byte first), and a 2-byte CRC
        /// over the first 6 bytes. Index 0 reads 100 registers from 200. Index 1 reads 120
        /// registers from 300. Any other index returns null, which matches GetPollingDataCount
        /// returning 2.
        /// </summary>
        public byte[] GetPollingData(byte id, int index)
        {
            UInt16 address;
            byte[] tempBytes;

            if (index == 0x00)
            {
                // The initial bytes 0x00, 0xc8, 0x00, 100 already equal start 200 and count 100.
                // They are overwritten from address below, so the two must stay in agreement.
                byte[] data = { id, 0x03, 0x00, 0xc8, 0x00, 100, 0x00, 0x00 };

                address = 200;
                // BitConverter gives bytes in machine order, which is little-endian on the
                // platform's usual hardware. So tempBytes[1] is the high byte, and it goes first.
                // For example, 200 = 0x00C8 becomes data[2] = 0x00, data[3] = 0xC8.
                tempBytes = System.BitConverter.GetBytes(address);
                data[2] = (byte)tempBytes[1];
                data[3] = (byte)tempBytes[0];
                address = 100;
                tempBytes = System.BitConverter.GetBytes(address);
                data[4] = (byte)tempBytes[1];
                data[5] = (byte)tempBytes[0];

                // The CRC covers only bytes 0 to 5. It must be computed after the address and
                // count bytes are written, or it would cover the initial array contents instead.
                address = Util.CRC.GetCRC16(data, 6);

                tempBytes = System.BitConverter.GetBytes(address);
                // The CRC is stored as tempBytes[1] then tempBytes[0]. Its byte order on the wire
                // follows what Util.CRC.GetCRC16 returns, so change both together.
                data[6] = (byte)tempBytes[1];
                data[7] = (byte)tempBytes[0];

                return data;
            }
            else if (index == 1)
            {
                // 0x01, 0x2c is 300, matching the start address written below. 120 registers × 2 =
                // 240 data bytes, which is why CheckRecvData expects 245 bytes.
                byte[] data = { id, 0x03, 0x01, 0x2c, 0x00, 120, 0x00, 0x00 };

                address = 300;
                tempBytes = System.BitConverter.GetBytes(address);
                data[2] = (byte)tempBytes[1];
                data[3] = (byte)tempBytes[0];
                address = 120;
                tempBytes = System.BitConverter.GetBytes(address);
                data[4] = (byte)tempBytes[1];
                data[5] = (byte)tempBytes[0];

                address = Util.CRC.GetCRC16(data, 6);

                tempBytes = System.BitConverter.GetBytes(address);
                data[6] = (byte)tempBytes[1];
                data[7] = (byte)tempBytes[0];

                return data;
            }

            return null;
        }

        /// <summary>
        /// Reassembles the two poll replies into one buffer. The first reply must be exactly 205
        /// bytes: 3 header bytes, 100 registers × 2 = 200 data bytes, and a 2-byte CRC. The second
        /// reply must be exactly 245 bytes: 3 + 120 × 2 + 2. A reply of any other length drops the
        /// whole buffer, so a half-filled buffer is never decoded. Only a second reply of the right
        /// length returns true.
        /// </summary>
        public bool CheckRecvData(Controller controller, byte[] packet, int length)
        {
            if (controller.DataBufferingCount == 0)
            {
                // On the first reply, length - 2 = 203 bytes are kept from offset 0. This drops
                // the CRC but keeps the 3-byte header, so later register offsets count from the
                // start of the frame.
                if (length == 205)
                    controller.BufferingData(packet, 0, length - 2);
                else
                    controller.ClearDataBuffer();
            }
            else
            {
                if (length == 245)
                {
                    // On the second reply, the 3-byte header is skipped and length - 3 = 242 bytes
                    // are appended straight after the first reply's data. This keeps registers 300
                    // onward contiguous with registers 200 to 299 in the buffer.
                    controller.BufferingData(packet, 3, length - 3);
                    return true;
                }
                else
                    controller.ClearDataBuffer();
            }

            return false;
        }

        /// <summary>
        /// 17 columns × 50 px.
        /// </summary>
        public int GetPrintPageWidth()
        {
            return 850;
        }

        /// <summary>
        /// Draws one page of the daily report. The page is 17 columns of 50 px = 850 px, matching
        /// GetPrintPageWidth. Each record is a 20 px row below a 30 px name line and two 20 px
        /// header lines.
        /// </summary>
        public void PrintLogData(Graphics g, Controller controller, Dictionary<UInt16, LogValue[]> logValues
            , int leftOffset, int PageNo)
        {
            int topOffset = 70;
            int pageWidth = GetPrintPageWidth();
            int requestRecordCountForPage = DAILY_REPORT_RECORD_COUNT_PER_PAGE;
            // PageNo arrives counted from 1. The page equal to DAILY_REPORT_PAGE_COUNT is the last
            // one and draws DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE rows.
            if (PageNo == DAILY_REPORT_PAGE_COUNT)
                requestRecordCountForPage = DAILY_REPORT_RECORD_COUNT_PER_FINALPAGE;   // 마지막 페이지

            // Converted to a zero-based page here so that i + PageNo *
            // DAILY_REPORT_RECORD_COUNT_PER_PAGE indexes the whole-day array. For example, page 2
            // with 24 rows per page starts at slot 24. PageNo 0 stays 0.
            if (PageNo != 0)
                PageNo--;

            DrawTextWithRect(controller.Name, g, mControllerNameFont, leftOffset, topOffset, pageWidth, 30, mSFAlignmentCenter);
            topOffset += 30;

            // Paired items take 100 px headers (setting + measure) at x 0 to 399. The nine single
            // items take 50 px headers from x 400 to 849. The header positions must match the data
            // columns drawn below.
            DrawTextWithRect(Res2Str("temper"), g, mNormalFont, leftOffset, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("humi"), g, mNormalFont, leftOffset + 100, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect("CO₂", g, mNormalFont, leftOffset + 200, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("defrost_temper"), g, mNormalFont, leftOffset + 300, topOffset, 100, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_temper"), g, mNormalFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("oa_humi"), g, mNormalFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_temper"), g, mNormalFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("ea_humi"), g, mNormalFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_temp"), g, mNormalFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("mix_humi"), g, mNormalFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper1"), g, mNormalFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper2"), g, mNormalFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("monitoring_temper3"), g, mNormalFont, leftOffset + 800, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("setting"), g, mTimeFont, leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
            DrawTextWithRect(Res2Str("measure"), g, mTimeFont, leftOffset + 800, topOffset, 50, 20, mSFAlignmentCenter);

            topOffset += 20;
            // Every item column starts from the same top row. topOffset is reset to startOffset
            // after each column is drawn.
            int startOffset = topOffset;
            if (logValues.ContainsKey(0x00D5))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00D5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 50, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                // A slot without a value still gets empty boxes, so the grid stays
                                // complete.
                                g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                // An item missing from logValues draws an empty column for the whole page instead
                // of leaving a gap.
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 50, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00D6))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00D6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont, leftOffset + 100, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont, leftOffset + 150, topOffset, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 100, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 150, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00F6))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00F6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont,
                                    leftOffset + 200, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 250, topOffset, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 200, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 250, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00df))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00df, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].guide.ToString(), g, mTimeFont,
                                    leftOffset + 300, topOffset, 50, 20, mSFAlignmentCenter);
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 350, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 300, topOffset, 50, 20);
                                g.DrawRectangle(Pens.Black, leftOffset + 350, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 300, topOffset, 50, 20);
                    g.DrawRectangle(Pens.Black, leftOffset + 350, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00E5))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00E5, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 400, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 400, topOffset, 50, 20);

                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 400, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00E6))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00E6, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 450, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 450, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 450, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00E7))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00E7, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 500, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 500, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 500, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00E8))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00E8, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 550, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 550, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 550, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00E9))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00E9, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 600, topOffset, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 600, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 600, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00EA))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00EA, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 650, topOffset, 50, 20, mSFAlignmentCenter);

                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 650, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 650, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00DC))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00DC, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 700, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 700, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 700, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00DD))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00DD, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 750, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 750, topOffset, 50, 20);
                            }
                            topOffset += 20;
                        }
                    }
                }

            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 750, topOffset, 50, 20);
                    topOffset += 20;
                }
            }
            topOffset = startOffset;

            if (logValues.ContainsKey(0x00DE))
            {
                LogValue[] val = null;
                if (logValues.TryGetValue(0x00DE, out val))
                {
                    if (val != null)
                    {
                        for (int i = 0; i < requestRecordCountForPage; i++)
                        {
                            if (val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].bSet)
                            {
                                DrawTextWithRect(val[i + PageNo * DAILY_REPORT_RECORD_COUNT_PER_PAGE].avg.ToString(), g, mTimeFont,
                                    leftOffset + 800, topOffset, 50, 20, mSFAlignmentCenter);
                            }
                            else
                            {
                                g.DrawRectangle(Pens.Black, leftOffset + 800, topOffset, 50, 20);
                            }

                            topOffset += 20;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < requestRecordCountForPage; i++)
                {
                    g.DrawRectangle(Pens.Black, leftOffset + 800, topOffset, 50, 20);
                    topOffset += 20;
                }
            }

        }


        #endregion

        #region Controller Gui
        public BaseDetailView GetDetailView(Controller controller)
        {
            // A new detail view is built on each call; InitializeUI must run before it is
            // returned.
            BaseDetailView detailView = new DV_TORVALOR_HVACCO2License_DDC470_V110(controller, controller.Name);
            detailView.InitializeUI();
            return detailView;
        }
        #endregion

        #region Controller List Gui
        public XControls.ControllerItem GetControllerItem(Common.Controller controller)
        {
            // Placeholder texts are shown until the first reply arrives. 4 is the number of value
            // fields the item displays.
            return new XControls.ControllerItem(controller.ConverterID, controller.ID, controller.Name,
                Res2Str("temper_humi2"), "-0℃ / -0%", Res2Str("oa_temper"), "-0℃", Res2Str("ea_temper"), "-0℃",
                Res2Str("mix_temp"), "-0℃", 4, false, false, false);
        }

        public void NoReplyForControllerItem(XControls.ControllerItem item, Controller controller)
        {
            item.InitDataForNoReply();
        }

        /// <summary>
        /// Fills the list item from the combined buffer. Numbers passed to the CalAddress helpers
        /// are register addresses, such as 213 = 0x00D5 for the temperature. Values are tenths,
        /// shown with one decimal, so raw 235 gives "23.5℃".
        /// </summary>
        public void UpdateUIForControllerItem(XControls.ControllerItem item, Controller controller, byte[] packet)
        {
            byte[] temp = new byte[2];
            short tempVal;

            //Address = 0x00D5, 현재 설정온도*10 
            tempVal = CalAddress.mGetConverterAddrToInt16(packet, 213);
            item.Value1Current = string.Format("{0:F1}℃", tempVal * 0.1);


            tempVal = CalAddress.mGetConverterAddrToInt16(packet, (ushort)214);
            item.Value1Current += string.Format(" / {0:F1}%", tempVal * 0.1);

            tempVal = CalAddress.mGetConverterAddrToInt16(packet, (ushort)229);
            item.Value2Current = string.Format("{0:F1}℃", tempVal * 0.1);

            // Registers 361 to 363 are the sensor presence flags. A zero hides the matching value
            // on the list item, so an absent sensor shows no reading.
            int tempUInt = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (ushort)(361));
            if (tempUInt == 0)
                item.IsShowValue2 = false;
            else
                item.IsShowValue2 = true;

            tempVal = CalAddress.mGetConverterAddrToInt16(packet, (ushort)231);
            item.Value3Current = string.Format("{0:F1}℃", tempVal * 0.1);

            tempUInt = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (ushort)(362));
            if (tempUInt == 0)
                item.IsShowValue3 = false;
            else
                item.IsShowValue3 = true;

            tempVal = CalAddress.mGetConverterAddrToInt16(packet, (ushort)233);
            item.Value4Current = string.Format("{0:F1}℃", tempVal * 0.1);

            tempUInt = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(packet, (ushort)(363));
            if (tempUInt == 0)
                item.IsShowValue4 = false;
            else
                item.IsShowValue4 = true;

            item.IsRunning = controller.IsRunning;
            item.IsWarning = controller.IsWarning;
            // Reaching this update means a reply was decoded, so the item is marked connected.
            // NoReplyForControllerItem handles the opposite case.
            item.IsConnected = true;
        }

        #endregion

        #region Control FloorPlan
        public void UpdateFloorPlanPanel(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            FPP_HVACCO2VentCtrl_DDC470_V150.Instance.UpdateFPP(panel, controller, packet);
        }
        #endregion

        #region RUN/STOP
        /// <summary>
        /// Writes register 0xFC, the same register CheckControllerIsRunning reads its running bit
        /// from.
        /// </summary>
        public void RunControl(Controller controller, bool bRun)
        {
            XProtocolManager.Instance().ChangeBit(controller, Res2Str("run_handling"), 0xFC, 1, bRun, "Run", "Stop");
        }
        #endregion


        public void SetClock(Controller controller)
        {
        }
        #endregion
    }
}
