/*
 * Decodes one byte block of 16-bit controller values into flags, numbers and display text for a
 * detail view, and exposes each decoded slot through a get/set property. Update is the only method
 * here that fills the arrays from data: it reads words and single bits by address through
 * CalAddress, scales many values by 0.1, swaps zero or negative sentinel values for the "unused"
 * text, and ends with one change notification. Init clears most arrays back to empty text, false
 * and -999 without notifying. Setters write their slot directly and raise nothing, and any later
 * Update with a non-empty array rewrites every slot.
 */
using System;
using System.Windows;
using Common;
using Facilities;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// State lives in fixed-size arrays grouped by screen section, and every property except
    /// UseSchedule reads one constant index of one array. Res2Str and OnPropertyChanged are called
    /// here but not declared in this class. Array lengths are fixed at construction and never
    /// resized, so each hard-coded index in a property or in Update must stay below its array's
    /// length.
    /// </summary>
    internal class DV_Compressor_Zalsato_V200Model : DetailViewModelBase
    {
        /// <summary>
        /// Slots 0 to 7 come from the eight bits of one byte at address 207, and slots 8 and 9 from
        /// the two lowest bits of the matching byte at address 208. Init sets all ten to false.
        /// </summary>
        private bool[] _output = new bool[10];      // 출력상태(10개)
        /// <summary>
        /// Holds the text form of the five live readings. _dRealtime holds the numeric form at the
        /// same index, and Init walks both arrays with _realtime.Length, so the two lengths must
        /// stay equal.
        /// </summary>
        private string[] _realtime = new string[5];  // 실시간값(5개)
        /// <summary>
        /// Numeric twin of _realtime, holding raw word × 0.1. Init writes -999 here, while Update
        /// writes double.MinValue for a slot whose sensor flag is off, so "never updated" and
        /// "sensor off" carry different numbers.
        /// </summary>
        private double[] _dRealtime = new double[5];
        /// <summary>
        /// Index 8 holds the clock text assembled from seven addresses. Indices 7 and 9 are percent
        /// texts from addresses 213 and 214, and the rest come from addresses 221 to 231.
        /// </summary>
        private string[] _op = new string[10];      // 운전옵션(10개)

        /// <summary>
        /// Filled from two bytes of the word at address 249. Five flags come from the byte at pos+1
        /// and two from the byte at pos+0.
        /// </summary>
        private bool[] _system = new bool[7];       // 시스템(7개)

        /// <summary>
        /// Indices 0 to 15 come from both bytes of the word at address 250. Indices 16 to 24 come
        /// from the word at address 251: eight bits of pos+1, then one bit of pos+0.
        /// </summary>
        private bool[] _alarm = new bool[25];       // 알람(25개)

        /// <summary>
        /// Each slot is one word from addresses 304 to 311, read unsigned and suffixed with the
        /// text Res2Str gives for "time".
        /// </summary>
        private string[] _run = new string[8];      // 운전시간(8개)

        /// <summary>
        /// The four slots are filled from switches on addresses 358, 359, 360 and 369. Any value
        /// outside 0 and 1 becomes the literal text "unknown".
        /// </summary>
        private string[] _systemSettings = new string[4];   // 시스템 설정(4개)

        /// <summary>
        /// Pressure slots 0 to 3 are tenths formatted as "barg", filled in the address order 256,
        /// 255, 366, 365. Temperature slots 4 and 5 are tenths formatted with ℃.
        /// </summary>
        private string[] _settings = new string[10];    // 설정값(10개)

        /// <summary>
        /// Every slot shows Res2Str("unused") when its word is zero. Otherwise it shows seconds,
        /// and slot 3 alone is scaled to tenths.
        /// </summary>
        private string[] _param = new string[6];    // 파라미터(6개)

        /// <summary>
        /// Mixes switch-decoded modes (0, 1, 5, 6, 9), contact types from bits (2, 3, 4), percent
        /// texts (7, 8) and unscaled ranges (10 to 13).
        /// </summary>
        private string[] _os = new string[14];  // 운전방식(14개)

        /// <summary>
        /// Every slot is filled from one word, and a zero word shows Res2Str("unused") instead of a
        /// number. The slot order here does not follow address order.
        /// </summary>
        private string[] _inverter = new string[9]; // 인버터(9개)
        
        /// <summary>
        /// Each slot is the literal "N.C" when its bit at address 279 is set and "N.O" when clear.
        /// The strings are not passed through Res2Str.
        /// </summary>
        private string[] _cp = new string[10];          // 제어입력(10개)
        /// <summary>
        /// Slots 0 to 10 come from addresses 281 to 291 in order. The remaining slots come from
        /// scattered addresses, including 268 for slot 24 and 368 for slot 23.
        /// </summary>
        private string[] _alarmSetting = new string[25];    // 알람설정(25개)
        /// <summary>
        /// Slots 0 to 4 hold sensor-type text paired with _useSensor at the same index. Slots 5 to
        /// 12 hold calibration, range and fan-control text with no flag.
        /// </summary>
        private string[] _sensor = new string[13];      // 센서(13개)
        /// <summary>
        /// Each flag is true only when its type word at addresses 346 to 350 is above zero. Update
        /// reads flags 1 to 4 to decide whether to read a live value or show "-".
        /// </summary>
        private bool[] _useSensor = new bool[5];    // 센서 사용여부
        /// <summary>
        /// Set from address 319 and true for any positive word. Init resets it to false separately
        /// from the arrays.
        /// </summary>
        private bool _bUseSchedule = false;     // 스케줄 사용여부
        /// <summary>
        /// Index 0 is Sunday and index 6 is Saturday, matching the property names and the loop in
        /// Update that reads addresses 335 to 341.
        /// </summary>
        private bool[] _useDaySchedule = new bool[7];   // 요일별 스케줄 사용여부
        /// <summary>
        /// All eight schedule arrays must keep length 7. Init clears them inside one loop bounded
        /// by _useDaySchedule.Length, and Update writes indices 0 to 6 of each in a fixed
        /// seven-pass loop.
        /// </summary>
        private string[] _schedule1_start_hour = new string[7];
        private string[] _schedule1_start_min = new string[7];
        private string[] _schedule1_finish_hour = new string[7];
        private string[] _schedule1_finish_min = new string[7];
        private string[] _schedule2_start_hour = new string[7];
        private string[] _schedule2_start_min = new string[7];
        private string[] _schedule2_finish_hour = new string[7];
        private string[] _schedule2_finish_min = new string[7];
        
        // public properties
        #region Output
        /// <summary>
        /// 출력상태
        /// </summary>
        /// <summary>
        /// 압축기 YD:C_Main
        /// </summary>
        public bool Output_YD_C_Main
        {
            // Reads bit 0x01 of the byte at pos+1 for address 207. For example, a byte of 0x05
            // makes this slot and Output_YD_C_D true and Output_YD_C_Y false.
            get
            {
                Boolean nReturn = _output[0];
                return nReturn;
            }
            set { _output[0] = value; }
        }
        /// <summary>
        /// 압축기 YD:C_Y
        /// </summary>
        public bool Output_YD_C_Y
        {
            // Reads bit 0x02 of the same byte as Output_YD_C_Main. The setter changes only the
            // array slot and raises no change notification, so a bound view sees the new value
            // only after some other notification.
            get
            {
                Boolean nReturn = _output[1];
                return nReturn;
            }
            set { _output[1] = value; }
        }
        /// <summary>
        /// 압축기 YD:C_D
        /// </summary>
        public bool Output_YD_C_D
        {
            // Reads bit 0x04 of the address-207 byte at pos+1.
            get
            {
                Boolean nReturn = _output[2];
                return nReturn;
            }
            set { _output[2] = value; }
        }
        /// <summary>
        /// B/SV
        /// </summary>
        public bool Output_B_SV
        {
            // Reads bit 0x08 of the address-207 byte at pos+1.
            get
            {
                Boolean nReturn = _output[3];
                return nReturn;
            }
            set { _output[3] = value; }
        }
        /// <summary>
        /// 냉각팬
        /// </summary>
        public bool Output_C_Fan
        {
            // Reads bit 0x10 of the address-207 byte at pos+1.
            get
            {
                Boolean nReturn = _output[4];
                return nReturn;
            }
            set { _output[4] = value; }
        }
        /// <summary>
        /// T/Fault
        /// </summary>
        public bool Output_T_Fault
        {
            // Reads bit 0x20 of the address-207 byte at pos+1.
            get
            {
                Boolean nReturn = _output[5];
                return nReturn;
            }
            set { _output[5] = value; }
        }
        /// <summary>
        /// T/Alarm
        /// </summary>
        public bool Output_T_Alarm
        {
            // Reads bit 0x40 of the address-207 byte at pos+1.
            get
            {
                Boolean nReturn = _output[6];
                return nReturn;
            }
            set { _output[6] = value; }
        }
        /// <summary>
        /// Load
        /// </summary>
        public bool Output_Load
        {
            // Reads bit 0x80, the highest bit of the address-207 byte at pos+1.
            get
            {
                Boolean nReturn = _output[7];
                return nReturn;
            }
            set { _output[7] = value; }
        }
        /// <summary>
        /// 원격
        /// </summary>
        public bool Output_Remote
        {
            // Comes from a second word: bit 0x01 of the byte at pos+1 for address 208, not from
            // address 207.
            get
            {
                Boolean nReturn = _output[8];
                return nReturn;
            }
            set { _output[8] = value; }
        }
        /// <summary>
        /// 인버터
        /// </summary>
        public bool Output_Inverter
        {
            // Reads bit 0x02 of the address-208 byte. The other bits of that word are not decoded.
            get
            {
                Boolean nReturn = _output[9];
                return nReturn;
            }
            set { _output[9] = value; }
        }
        #endregion

        #region RealTime
        /// <summary>
        /// 실시간값
        /// </summary>
        /// <summary>
        /// 토출온도
        /// </summary>
        public string DischargeTemp
        {
            // The only live reading filled regardless of sensor flags. Raw word 853 becomes 85.3
            // and is shown as "85.3℃". The decimal separator follows the current culture because
            // string.Format is called without a provider.
            get
            {
                string sReturn = _realtime[0];
                return sReturn;
            }
            set { _realtime[0] = value; }
        }

        /// <summary>
        /// 토출온도
        /// </summary>
        public double D_DischargeTemp
        {
            // Holds -999 after Init and raw × 0.1 after any Update. It never becomes
            // double.MinValue, because address 215 is read unconditionally.
            get
            {
                double dReturn = _dRealtime[0];
                return dReturn;
            }
            set { _dRealtime[0] = value; }
        }
        /// <summary>
        /// 오일온도
        /// </summary>
        public string OilTemp
        {
            // Shows "-" when _useSensor[1] is false; otherwise it shows the address-216 word in
            // tenths with ℃.
            get
            {
                string sReturn = _realtime[1];
                return sReturn;
            }
            set { _realtime[1] = value; }
        }

        /// <summary>
        /// 오일온도
        /// </summary>
        public double D_OilTemp
        {
            // Holds double.MinValue when the oil temperature sensor flag is off. Callers comparing
            // or averaging this value need to test for that first, or the result is dominated by
            // the sentinel.
            get
            {
                double dReturn = _dRealtime[1];
                return dReturn;
            }
            set { _dRealtime[1] = value; }
        }
        /// <summary>
        /// 주위온도
        /// </summary>
        public string SurroundingTemp
        {
            // Gated by _useSensor[2], which is set from address 348. When the flag is off the text
            // is "-" and address 217 is not read.
            get
            {
                string sReturn = _realtime[2];
                return sReturn;
            }
            set { _realtime[2] = value; }
        }

        /// <summary>
        /// 주위온도
        /// </summary>
        public double D_SurroundingTemp
        {
            // Holds the address-217 reading × 0.1, or double.MinValue when _useSensor[2] is false.
            get
            {
                double dReturn = _dRealtime[2];
                return dReturn;
            }
            set { _dRealtime[2] = value; }
        }
        /// <summary>
        /// 토출압력
        /// </summary>
        public string DischargePressure
        {
            // Uses the "Bar" suffix, unlike the "barg" used by the settings texts. It reads
            // address 218 only when _useSensor[3] is set.
            get
            {
                string sReturn = _realtime[3];
                return sReturn;
            }
            set { _realtime[3] = value; }
        }

        /// <summary>
        /// 토출압력
        /// </summary>
        public double D_SurroundingPressure
        {
            // Reads slot 3, the same reading that DischargePressure shows as text, filled from
            // address 218 or set to double.MinValue when _useSensor[3] is false.
            get
            {
                double dReturn = _dRealtime[3];
                return dReturn;
            }
            set { _dRealtime[3] = value; }
        }
        /// <summary>
        /// 오일압력
        /// </summary>
        public string OilPressure
        {
            // Gated by _useSensor[4] from address 350. Any positive type code, including one the
            // switch labels "unknown", enables the read of address 219.
            get
            {
                string sReturn = _realtime[4];
                return sReturn;
            }
            set { _realtime[4] = value; }
        }

        /// <summary>
        /// 오일압력
        /// </summary>
        public double D_OilPressure
        {
            // Holds the address-219 word × 0.1, double.MinValue when the oil pressure flag is off,
            // or -999 before the first Update.
            get
            {
                double dReturn = _dRealtime[4];
                return dReturn;
            }
            set { _dRealtime[4] = value; }
        }
        #endregion

        #region Operation
        /// <summary>
        /// 운전옵션
        /// </summary>
        /// <summary>
        /// 시스템운전단계
        /// </summary>
        public string OP_SystemProgress
        {
            // Shows the outage-recovery countdown when address 221 is positive, else the
            // stop-delay countdown when address 222 is positive, else empty text.
            get
            {
                string sReturn = _op[0];
                return sReturn;
            }
            set { _op[0] = value; }
        }
        /// <summary>
        /// 무부하 운전방식 시간
        /// </summary>
        public string OP_UnloadOPTime
        {
            // Formats address 223 as a number followed by Res2Str("sec"), with no zero or "unused"
            // case.
            get
            {
                string sReturn = _op[1];
                return sReturn;
            }
            set { _op[1] = value; }
        }
        /// <summary>
        /// 정지 진행상황
        /// </summary>
        public string OP_StopProgress
        {
            // Combines minutes from address 224 with seconds from address 231 padded to two
            // digits. The values 3 and 7 give "3" + minute text + " 07" + sec text.
            get
            {
                string sReturn = _op[2];
                return sReturn;
            }
            set { _op[2] = value; }
        }
        /// <summary>
        /// B/SV 송풍 진행상황
        /// </summary>
        public string OP_B_SVProgress
        {
            // Shows address 225 when it is positive and falls back to address 226. Both produce
            // the same format, so the text does not reveal which address it came from.
            get
            {
                string sReturn = _op[3];
                return sReturn;
            }
            set { _op[3] = value; }
        }
        /// <summary>
        /// 인버터 RPM
        /// </summary>
        public string OP_InverterRPM
        {
            // Formats address 227 with an "RPM" suffix, with no scaling or zero case.
            get
            {
                string sReturn = _op[4];
                return sReturn;
            }
            set { _op[4] = value; }
        }
        /// <summary>
        /// 압축기 재시동 진행상황
        /// </summary>
        public string OP_CompRestartProgress
        {
            // Formats address 228 as seconds, with no zero or "unused" case.
            get
            {
                string sReturn = _op[5];
                return sReturn;
            }
            set { _op[5] = value; }
        }
        /// <summary>
        /// 부하운전 Amount
        /// </summary>
        public string OP_LoadAmount
        {
            // Formats address 229 as a whole percent, for example 65 gives "65%".
            get
            {
                string sReturn = _op[6];
                return sReturn;
            }
            set { _op[6] = value; }
        }
        /// <summary>
        /// 인버터 운전비율
        /// </summary>
        public string OP_InverterRate
        {
            // Formats address 213 as a whole percent.
            get
            {
                string sReturn = _op[7];
                return sReturn;
            }
            set { _op[7] = value; }
        }
        /// <summary>
        /// 현재시간
        /// </summary>
        public string OP_Clock
        {
            // Built in Update from addresses 205, 204 and 203 joined by "/", then 200, 201 and 202
            // joined by ":", then the day-name text for address 206 in parentheses.
            get
            {
                string sReturn = _op[8];
                return sReturn;
            }
            set { _op[8] = value; }
        }
        /// <summary>
        /// 정지 이력 녹취율
        /// </summary>
        public string OP_RecordRate
        {
            // Formats address 214 as a whole percent.
            get
            {
                string sReturn = _op[9];
                return sReturn;
            }
            set { _op[9] = value; }
        }
        #endregion

        #region System
        /// <summary>
        /// 시스템
        /// </summary>
        /// <summary>
        /// 운전
        /// </summary>
        public bool Run
        {
            // Reads bit 0x01 of the byte at pos+1 for address 249. Bit 0x02 of that byte is not
            // decoded into any slot.
            get
            {
                Boolean nReturn = _system[0];
                return nReturn;
            }
            set { _system[0] = value; }
        }
        /// <summary>
        /// 무부하
        /// </summary>
        public bool Unload
        {
            // Reads bit 0x04 of the address-249 byte at pos+1.
            get
            {
                Boolean nReturn = _system[1];
                return nReturn;
            }
            set { _system[1] = value; }
        }
        /// <summary>
        /// 부하
        /// </summary>
        public bool Load
        {
            // Reads bit 0x08 of the address-249 byte at pos+1.
            get
            {
                Boolean nReturn = _system[2];
                return nReturn;
            }
            set { _system[2] = value; }
        }
        /// <summary>
        /// 자동정지
        /// </summary>
        public bool AutoStop
        {
            // Reads bit 0x10 of the address-249 byte at pos+1.
            get
            {
                Boolean nReturn = _system[3];
                return nReturn;
            }
            set { _system[3] = value; }
        }
        /// <summary>
        /// 수동정지
        /// </summary>
        public bool ManualStop
        {
            // Reads bit 0x20 of the address-249 byte at pos+1.
            get
            {
                Boolean nReturn = _system[4];
                return nReturn;
            }
            set { _system[4] = value; }
        }
        /// <summary>
        /// 원격정지
        /// </summary>
        public bool RemoteStop
        {
            // Reads from the other byte of the word: bit 0x08 at pos+0 for address 249.
            get
            {
                Boolean nReturn = _system[5];
                return nReturn;
            }
            set { _system[5] = value; }
        }      
        /// <summary>
        /// 비상정지
        /// </summary>
        public bool EmergencyStop
        {
            // Reads bit 0x10 of the byte at pos+0 for address 249.
            get
            {
                Boolean nReturn = _system[6];
                return nReturn;
            }
            set { _system[6] = value; }
        }
        #endregion

        #region Alarm
        /// <summary>
        /// 알람
        /// </summary>
        /// <summary>
        /// 토출온도 센서 이상
        /// </summary>
        public bool Alarm_DischargeTempSensor
        {
            // The first eight alarm flags map in order to bits 0x01 through 0x80 of the byte at
            // pos+1 for address 250.
            get
            {
                Boolean nReturn = _alarm[0];
                return nReturn;
            }
            set { _alarm[0] = value; }
        }
        /// <summary>
        /// 오일온도 센서 이상
        /// </summary>
        public bool Alarm_OilTempSensor
        {
            get
            {
                Boolean nReturn = _alarm[1];
                return nReturn;
            }
            set { _alarm[1] = value; }
        }
        /// <summary>
        /// 주위온도 센서 이상
        /// </summary>
        public bool Alarm_SurroundingTempSensor
        {
            get
            {
                Boolean nReturn = _alarm[2];
                return nReturn;
            }
            set { _alarm[2] = value; }
        }
        /// <summary>
        /// 토출압력 센서 이상
        /// </summary>
        public bool Alarm_DischargePressSensor
        {
            get
            {
                Boolean nReturn = _alarm[3];
                return nReturn;
            }
            set { _alarm[3] = value; }
        }
        /// <summary>
        /// 오일압력 센서 이상
        /// </summary>
        public bool Alarm_OilPressSensor
        {
            get
            {
                Boolean nReturn = _alarm[4];
                return nReturn;
            }
            set { _alarm[4] = value; }
        }
        /// <summary>
        /// 제어 보드 온도센서 이상
        /// </summary>
        public bool Alarm_InnerTempSensor
        {
            get
            {
                Boolean nReturn = _alarm[5];
                return nReturn;
            }
            set { _alarm[5] = value; }
        }
        /// <summary>
        /// DP 알람
        /// </summary>
        public bool Alarm_DP
        {
            get
            {
                Boolean nReturn = _alarm[6];
                return nReturn;
            }
            set { _alarm[6] = value; }
        }
        /// <summary>
        /// 외부 알람
        /// </summary>
        public bool Alarm_External
        {
            get
            {
                Boolean nReturn = _alarm[7];
                return nReturn;
            }
            set { _alarm[7] = value; }
        }
        /// <summary>
        /// 압축기 EOCR 알람
        /// </summary>
        public bool Alarm_CompEOCR
        {
            // Alarm flags 8 to 15 map in order to bits 0x01 through 0x80 of the byte at pos+0 for
            // address 250, so this flag is 0x01 of that byte.
            get
            {
                Boolean nReturn = _alarm[8];
                return nReturn;
            }
            set { _alarm[8] = value; }
        }
        /// <summary>
        /// 냉각팬 EOCR 알람
        /// </summary>
        public bool Alarm_CoolingFanEOCR
        {
            get
            {
                Boolean nReturn = _alarm[9];
                return nReturn;
            }
            set { _alarm[9] = value; }
        }
        /// <summary>
        /// 냉각수입구온도 이상
        /// </summary>
        public bool Alarm_WaterFlow
        {
            get
            {
                Boolean nReturn = _alarm[10];
                return nReturn;
            }
            set { _alarm[10] = value; }
        }
        /// <summary>
        /// 과열트립 알람
        /// </summary>
        public bool Alarm_OverheatTrip
        {
            get
            {
                Boolean nReturn = _alarm[11];
                return nReturn;
            }
            set { _alarm[11] = value; }
        }
        /// <summary>
        /// 에어필터 교환
        /// </summary>
        public bool Alarm_AirFilterExchange
        {
            get
            {
                Boolean nReturn = _alarm[12];
                return nReturn;
            }
            set { _alarm[12] = value; }
        }
        /// <summary>
        /// 분리기 교환
        /// </summary>
        public bool Alarm_SeparatorExchange
        {
            get
            {
                Boolean nReturn = _alarm[13];
                return nReturn;
            }
            set { _alarm[13] = value; }
        }
        /// <summary>
        /// 오일필터 교환
        /// </summary>
        public bool Alarm_OilFilterExchange
        {
            get
            {
                Boolean nReturn = _alarm[14];
                return nReturn;
            }
            set { _alarm[14] = value; }
        }
        /// <summary>
        /// 윤활유 교환
        /// </summary>
        public bool Alarm_LubricantExchange
        {
            get
            {
                Boolean nReturn = _alarm[15];
                return nReturn;
            }
            set { _alarm[15] = value; }
        }
        /// <summary>
        /// 토출온도 상한 알람
        /// </summary>
        public bool Alarm_DischargeUpperLimit
        {
            // Starts the second alarm word: flags 16 to 23 map to bits 0x01 through 0x80 of the
            // byte at pos+1 for address 251.
            get
            {
                Boolean nReturn = _alarm[16];
                return nReturn;
            }
            set { _alarm[16] = value; }
        }
        /// <summary>
        /// 토출온도 과온 알람
        /// </summary>
        public bool Alarm_DischargeOverheat
        {
            get
            {
                Boolean nReturn = _alarm[17];
                return nReturn;
            }
            set { _alarm[17] = value; }
        }
        /// <summary>
        /// 오일압력 하한 알람
        /// </summary>
        public bool Alarm_OilLowerLimitPress
        {
            get
            {
                Boolean nReturn = _alarm[18];
                return nReturn;
            }
            set { _alarm[18] = value; }
        }
        /// <summary>
        /// 오일압력 상한 알람
        /// </summary>
        public bool Alarm_OilUpperLimitPress
        {
            get
            {
                Boolean nReturn = _alarm[19];
                return nReturn;
            }
            set { _alarm[19] = value; }
        }
        /// <summary>
        /// 오일온도 하한 알람
        /// </summary>
        public bool Alarm_LowerLimitTempTemp
        {
            get
            {
                Boolean nReturn = _alarm[20];
                return nReturn;
            }
            set { _alarm[20] = value; }
        }
        /// <summary>
        /// 오일온도 상한 알람
        /// </summary>
        public bool Alarm_UpperLimitTempTemp
        {
            get
            {
                Boolean nReturn = _alarm[21];
                return nReturn;
            }
            set { _alarm[21] = value; }
        }
        /// <summary>
        /// 모터구리스 교환
        /// </summary>
        public bool Alarm_MotorGreaseExchange
        {
            get
            {
                Boolean nReturn = _alarm[22];
                return nReturn;
            }
            set { _alarm[22] = value; }
        }
        /// <summary>
        /// 토출 압력 상한 알람
        /// </summary>
        public bool Alarm_DischargePressureUpper
        {
            get
            {
                Boolean nReturn = _alarm[23];
                return nReturn;
            }
            set { _alarm[23] = value; }
        }
        /// <summary>
        /// 토출 압력 과압 알람
        /// </summary>
        public bool Alarm_HighDischargePressure
        {
            // The only flag taken from the byte at pos+0 of address 251, bit 0x01. The other seven
            // bits of that byte are not decoded.
            get
            {
                Boolean nReturn = _alarm[24];
                return nReturn;
            }
            set { _alarm[24] = value; }
        }
        #endregion

        #region Run
        /// <summary>
        /// 운전시간
        /// </summary>
        /// <summary>
        /// 총 운전 시간
        /// </summary>
        public string Run_Total
        {
            // Reads address 304 as unsigned. A count of 40000 therefore shows as "40000" instead
            // of the negative number a signed 16-bit read would give.
            get
            {
                string sReturn = _run[0];
                return sReturn;
            }
            set { _run[0] = value; }
        }
        /// <summary>
        /// 에어필터 교체시간
        /// </summary>
        public string Run_AirFilter
        {
            get
            {
                string sReturn = _run[1];
                return sReturn;
            }
            set { _run[1] = value; }
        }
        /// <summary>
        /// 분리기 교체시간
        /// </summary>
        public string Run_Separator
        {
            get
            {
                string sReturn = _run[2];
                return sReturn;
            }
            set { _run[2] = value; }
        }
        /// <summary>
        /// 오일필터 교체시간
        /// </summary>
        public string Run_OilFilter
        {
            get
            {
                string sReturn = _run[3];
                return sReturn;
            }
            set { _run[3] = value; }
        }
        /// <summary>
        /// 윤활유 교체시간
        /// </summary>
        public string Run_Lubricant
        {
            get
            {
                string sReturn = _run[4];
                return sReturn;
            }
            set { _run[4] = value; }
        }
        /// <summary>
        /// 냉각팬 운전시간
        /// </summary>
        public string Run_CoolingFan
        {
            get
            {
                string sReturn = _run[5];
                return sReturn;
            }
            set { _run[5] = value; }
        }
        /// <summary>
        /// 부하 운전 시간
        /// </summary>
        public string Run_Load
        {
            get
            {
                string sReturn = _run[6];
                return sReturn;
            }
            set { _run[6] = value; }
        }
        /// <summary>
        /// 모터 구리스 교체시간
        /// </summary>
        public string Run_MotorGrease
        {
            // Last of the eight unsigned counters, read from address 311.
            get
            {
                string sReturn = _run[7];
                return sReturn;
            }
            set { _run[7] = value; }
        }
        #endregion

        #region System Setting
        /// <summary>
        /// 시스템 설정
        /// </summary>
        /// <summary>
        /// 자동/수동 운전
        /// </summary>
        public string SystemSettings_AutoManual
        {
            // Address 358 maps 0 to Res2Str("auto") and 1 to Res2Str("manual").
            // Settings_InverterComp uses the opposite mapping.
            get
            {
                string sReturn = _systemSettings[0];
                return sReturn;
            }
            set { _systemSettings[0] = value; }
        }
        /// <summary>
        /// 부하/무부하 운전
        /// </summary>
        public string SystemSettings_LoadUnload
        {
            // Address 359 maps 0 to load text and 1 to unload text. Any other value gives
            // "unknown".
            get
            {
                string sReturn = _systemSettings[1];
                return sReturn;
            }
            set { _systemSettings[1] = value; }
        }
        /// <summary>
        /// 원격/로컬 운전
        /// </summary>
        public string SystemSettings_RemoteLocal
        {
            // Address 360 maps 0 to remote text and 1 to local text.
            get
            {
                string sReturn = _systemSettings[2];
                return sReturn;
            }
            set { _systemSettings[2] = value; }
        }
        /// <summary>
        /// AB 모드
        /// </summary>
        public string SystemSettings_ABMode
        {
            // Address 369 maps 0 to the mode A text and 1 to the mode B text.
            get
            {
                string sReturn = _systemSettings[3];
                return sReturn;
            }
            set { _systemSettings[3] = value; }
        }
        #endregion

        #region Setting
        /// <summary>
        /// 설정값
        /// </summary>
        /// <summary>
        /// MODE A 무부하 압력
        /// </summary>
        public string Settings_ModeA_Unload_Press
        {
            // Filled from address 256 in tenths, so raw 72 shows as "7.2barg". The neighbouring
            // load pressure comes from address 255, the lower address.
            get
            {
                string sReturn = _settings[0];
                return sReturn;
            }
            set { _settings[0] = value; }
        }
        /// <summary>
        /// MODE A 부하 압력
        /// </summary>
        public string Settings_ModeA_Load_Press
        {
            // Filled from address 255 in tenths with a "barg" suffix, with no unused case.
            get
            {
                string sReturn = _settings[1];
                return sReturn;
            }
            set { _settings[1] = value; }
        }
        /// <summary>
        /// MODE B 무부하 압력
        /// </summary>
        public string Settings_ModeB_Unload_Press
        {
            // Filled from address 366. The mode B pair reverses address order just like mode A:
            // 365 feeds the load slot.
            get
            {
                string sReturn = _settings[2];
                return sReturn;
            }
            set { _settings[2] = value; }
        }
        /// <summary>
        /// MODE B 부하 압력
        /// </summary>
        public string Settings_ModeB_Load_Press
        {
            // Filled from address 365 in tenths with a "barg" suffix.
            get
            {
                string sReturn = _settings[3];
                return sReturn;
            }
            set { _settings[3] = value; }
        }
        /// <summary>
        /// 냉각팬 운전온도
        /// </summary>
        public string Settings_CoolingFanRunTemp
        {
            // Filled from address 258 in tenths. Raw 750 gives "75.0℃".
            get
            {
                string sReturn = _settings[4];
                return sReturn;
            }
            set { _settings[4] = value; }
        }
        /// <summary>
        /// 냉각팬 정지온도
        /// </summary>
        public string Settings_CoolingFanStopTemp
        {
            // Filled from address 259 in tenths with ℃, with no unused case.
            get
            {
                string sReturn = _settings[5];
                return sReturn;
            }
            set { _settings[5] = value; }
        }
        /// <summary>
        /// 자동 정지 대기
        /// </summary>
        public string Settings_AutoStopDelay
        {
            // Address 260 in whole minutes. Zero shows Res2Str("unused"), so a configured zero
            // delay and "off" look the same.
            get
            {
                string sReturn = _settings[6];
                return sReturn;
            }
            set { _settings[6] = value; }
        }
        /// <summary>
        /// 수동 정지 대기
        /// </summary>
        public string Settings_ManualStopDelay
        {
            // Address 261 in whole seconds, with zero shown as the unused text.
            get
            {
                string sReturn = _settings[7];
                return sReturn;
            }
            set { _settings[7] = value; }
        }
        /// <summary>
        /// 부하 지연시간
        /// </summary>
        public string Settings_LoadDelay
        {
            // Address 265 in whole seconds, with zero shown as the unused text.
            get
            {
                string sReturn = _settings[8];
                return sReturn;
            }
            set { _settings[8] = value; }
        }
        /// <summary>
        /// 인버터 압축기
        /// </summary>
        public string Settings_InverterComp
        {
            // Address 370 maps 0 to manual text and 1 to auto text, the reverse of
            // SystemSettings_AutoManual.
            get
            {
                string sReturn = _settings[9];
                return sReturn;
            }
            set { _settings[9] = value; }
        }
        #endregion

        #region Parameter
        /// <summary>
        /// 파라미터
        /// </summary>
        /// <summary>
        /// 정전 복구 중지
        /// </summary>
        public string Param_OutageRecovery
        {
            // Address 253 in whole seconds, with zero shown as unused. Negative words are not
            // trapped and print as negative seconds.
            get
            {
                string sReturn = _param[0];
                return sReturn;
            }
            set { _param[0] = value; }
        }
        /// <summary>
        /// 압축기 기동지연
        /// </summary>
        public string Param_CompDelay
        {
            // Address 262 in whole seconds, with zero shown as unused.
            get
            {
                string sReturn = _param[1];
                return sReturn;
            }
            set { _param[1] = value; }
        }
        /// <summary>
        /// 냉각팬 기동지연
        /// </summary>
        public string Param_CoolingFanDelay
        {
            // Address 263 in whole seconds, with zero shown as unused.
            get
            {
                string sReturn = _param[2];
                return sReturn;
            }
            set { _param[2] = value; }
        }
        /// <summary>
        /// Y/D 절환시간
        /// </summary>
        public string Param_YDSwitchingTime
        {
            // The only parameter in tenths: address 264 raw 25 shows as "2.5" followed by the sec
            // text.
            get
            {
                string sReturn = _param[3];
                return sReturn;
            }
            set { _param[3] = value; }
        }
        /// <summary>
        /// 압축기 재시동
        /// </summary>
        public string Param_CompRestart
        {
            // Filled late in Update from address 367, in whole seconds, with zero shown as unused.
            get
            {
                string sReturn = _param[4];
                return sReturn;
            }
            set { _param[4] = value; }
        }
        /// <summary>
        /// B/SV 송풍
        /// </summary>
        public string Param_B_SVRestart
        {
            // Address 266 in whole seconds, with zero shown as unused.
            get
            {
                string sReturn = _param[5];
                return sReturn;
            }
            set { _param[5] = value; }
        }
        #endregion

        #region OS Setting
        /// <summary>
        /// 운전방식
        /// </summary>
        /// <summary>
        /// 운전 방식
        /// </summary>
        public string OS_OPMode
        {
            // Address 267 maps 0 to the yd_op text and 1 to the inverter text, and anything else
            // to "unknown".
            get
            {
                string sReturn = _os[0];
                return sReturn;
            }
            set { _os[0] = value; }
        }
        /// <summary>
        /// 원격 입력 방식
        /// </summary>
        public string OS_RemoteInputMode
        {
            // Address 362 maps 0 to self_holding text and 1 to push text.
            get
            {
                string sReturn = _os[1];
                return sReturn;
            }
            set { _os[1] = value; }
        }
        /// <summary>
        /// B/SV 송풍 출력
        /// </summary>
        public string OS_B_SV_Output
        {
            // Bit 0x08 of the byte at pos+1 for address 280 selects "N.C" when set and "N.O" when
            // clear.
            get
            {
                string sReturn = _os[2];
                return sReturn;
            }
            set { _os[2] = value; }
        }
        /// <summary>
        /// T/Fault 출력
        /// </summary>
        public string OS_T_Fault_Output
        {
            // Bit 0x20 of the same address-280 byte.
            get
            {
                string sReturn = _os[3];
                return sReturn;
            }
            set { _os[3] = value; }
        }
        /// <summary>
        /// Load 출력
        /// </summary>
        public string OS_Load_Output
        {
            // Bit 0x80 of the same address-280 byte. The other bits of that byte are not decoded.
            get
            {
                string sReturn = _os[4];
                return sReturn;
            }
            set { _os[4] = value; }
        }
        /// <summary>
        /// AO1
        /// </summary>
        public string OS_AO1
        {
            // Address 342 maps 0 to unused text and 1 to 3 to the signal ranges listed in Update.
            // Anything else gives "unknown".
            get
            {
                string sReturn = _os[5];
                return sReturn;
            }
            set { _os[5] = value; }
        }
        /// <summary>
        /// AO2
        /// </summary>
        public string OS_AO2
        {
            // Address 343 with the same four-way mapping as OS_AO1.
            get
            {
                string sReturn = _os[6];
                return sReturn;
            }
            set { _os[6] = value; }
        }
        /// <summary>
        /// AO1 보정
        /// </summary>
        public string OS_AO1Cal
        {
            // Address 344 as a whole percent, unscaled and with no unused case.
            get
            {
                string sReturn = _os[7];
                return sReturn;
            }
            set { _os[7] = value; }
        }
        /// <summary>
        /// AO2 보정
        /// </summary>
        public string OS_AO2Cal
        {
            // Address 345 as a whole percent, unscaled.
            get
            {
                string sReturn = _os[8];
                return sReturn;
            }
            set { _os[8] = value; }
        }
        /// <summary>
        /// AO2 출력대상
        /// </summary>
        public string OS_AO2Out
        {
            // Address 423 chooses among four reading names, 0 to 3; any other value gives
            // "unknown".
            get
            {
                string sReturn = _os[9];
                return sReturn;
            }
            set { _os[9] = value; }
        }
        /// <summary>
        /// AO2 온도 최소
        /// </summary>
        public string OS_AO2TempMin
        {
            // Unlike most temperatures here, address 424 is not scaled by 0.1. Raw 80 shows as
            // "80℃".
            get
            {
                string sReturn = _os[10];
                return sReturn;
            }
            set { _os[10] = value; }
        }
        /// <summary>
        /// AO2 온도 최대
        /// </summary>
        public string OS_AO2TempMax
        {
            // Address 425 unscaled with ℃.
            get
            {
                string sReturn = _os[11];
                return sReturn;
            }
            set { _os[11] = value; }
        }
        /// <summary>
        /// AO2 압력 최소
        /// </summary>
        public string OS_AO2PressMin
        {
            // Address 426 unscaled with "barg", so raw 10 shows as "10barg", not "1.0barg".
            get
            {
                string sReturn = _os[12];
                return sReturn;
            }
            set { _os[12] = value; }
        }
        /// <summary>
        /// AO2 압력 최대
        /// </summary>
        public string OS_AO2PressMax
        {
            // Address 427 unscaled with "barg".
            get
            {
                string sReturn = _os[13];
                return sReturn;
            }
            set { _os[13] = value; }
        }
        #endregion

        #region Inverter
        /// <summary>
        /// 인버터 설정
        /// </summary>
        /// <summary>
        /// 압력측정 주기
        /// </summary>
        public string Inverter_PressMeasureCycle
        {
            // Address 371 in tenths of a second, for example raw 15 shows as "1.5" plus sec text.
            // Zero shows unused.
            get
            {
                string sReturn = _inverter[0];
                return sReturn;
            }
            set { _inverter[0] = value; }
        }
        /// <summary>
        /// 변화량
        /// </summary>
        public string Inverter_ChangeAmount
        {
            // Address 372 as a whole percent, with zero shown as unused.
            get
            {
                string sReturn = _inverter[1];
                return sReturn;
            }
            set { _inverter[1] = value; }
        }
        /// <summary>
        /// 고정OP유지시간
        /// </summary>
        public string Inverter_FixOP
        {
            // Index 2 is filled from address 374, after index 3, which comes from address 373.
            get
            {
                string sReturn = _inverter[2];
                return sReturn;
            }
            set { _inverter[2] = value; }
        }
        /// <summary>
        /// 재기동유지시간
        /// </summary>
        public string Inverter_RestartMaintain
        {
            // Index 3 comes from address 373 in whole seconds, with zero shown as unused.
            get
            {
                string sReturn = _inverter[3];
                return sReturn;
            }
            set { _inverter[3] = value; }
        }
        /// <summary>
        /// B/SV 제어편차
        /// </summary>
        public string Inverter_B_SV_Dev
        {
            // Filled last among the inverter slots, from address 393, in tenths with "barg".
            get
            {
                string sReturn = _inverter[4];
                return sReturn;
            }
            set { _inverter[4] = value; }
        }
        /// <summary>
        /// OP 최대
        /// </summary>
        public string Inverter_MaxOP
        {
            // Address 375 as a whole percent, with zero shown as unused.
            get
            {
                string sReturn = _inverter[5];
                return sReturn;
            }
            set { _inverter[5] = value; }
        }
        /// <summary>
        /// OP 최소
        /// </summary>
        public string Inverter_MinOP
        {
            // Address 376 as a whole percent, with zero shown as unused.
            get
            {
                string sReturn = _inverter[6];
                return sReturn;
            }
            set { _inverter[6] = value; }
        }
        /// <summary>
        /// RPM 최대
        /// </summary>
        public string Inverter_MaxRPM
        {
            // Address 377 with an "RPM" suffix, with zero shown as unused.
            get
            {
                string sReturn = _inverter[7];
                return sReturn;
            }
            set { _inverter[7] = value; }
        }
        /// <summary>
        /// RPM 최소
        /// </summary>
        public string Inverter_MinRPM
        {
            // Address 378 with an "RPM" suffix, with zero shown as unused.
            get
            {
                string sReturn = _inverter[8];
                return sReturn;
            }
            set { _inverter[8] = value; }
        }
        #endregion

        #region CP Setting
        /// <summary>
        /// 제어입력
        /// </summary>
        /// <summary>
        /// 비상정지:N.O
        /// </summary>
        public string CP_EmergencyStop
        {
            // Bit 0x01 of the byte at pos+1 for address 279. Slots 0 to 5 use bits 0x01 to 0x20 of
            // that byte in order.
            get
            {
                string sReturn = _cp[0];
                return sReturn;
            }
            set { _cp[0] = value; }
        }
        /// <summary>
        /// 냉각수 FLOW SW:N.O
        /// </summary>
        public string CP_WaterFlowSW
        {
            get
            {
                string sReturn = _cp[1];
                return sReturn;
            }
            set { _cp[1] = value; }
        }
        /// <summary>
        /// 압축기 EOCR:N.O
        /// </summary>
        public string CP_CompEOCR
        {
            get
            {
                string sReturn = _cp[2];
                return sReturn;
            }
            set { _cp[2] = value; }
        }
        /// <summary>
        /// 냉각팬 EOCR:N.O
        /// </summary>
        public string CP_CoolingFanEOCR
        {
            get
            {
                string sReturn = _cp[3];
                return sReturn;
            }
            set { _cp[3] = value; }
        }
        /// <summary>
        /// 과열 TRIP:N.O
        /// </summary>
        public string CP_OverheatTrip
        {
            get
            {
                string sReturn = _cp[4];
                return sReturn;
            }
            set { _cp[4] = value; }
        }
        /// <summary>
        /// 원격:부하
        /// </summary>
        public string CP_Remote
        {
            get
            {
                string sReturn = _cp[5];
                return sReturn;
            }
            set { _cp[5] = value; }
        }
        /// <summary>
        /// G 부하:N.O
        /// </summary>
        public string CP_G_Load
        {
            // Taken from bit 0x80 of the pos+1 byte. Bit 0x40 of that byte feeds no slot.
            get
            {
                string sReturn = _cp[6];
                return sReturn;
            }
            set { _cp[6] = value; }
        }
        /// <summary>
        /// G SELECT:N.O
        /// </summary>
        public string CP_G_Select
        {
            // The first slot from the byte at pos+0 of address 279, bit 0x01.
            get
            {
                string sReturn = _cp[7];
                return sReturn;
            }
            set { _cp[7] = value; }
        }
        /// <summary>
        /// DP:N.O
        /// </summary>
        public string CP_DP
        {
            get
            {
                string sReturn = _cp[8];
                return sReturn;
            }
            set { _cp[8] = value; }
        }
        /// <summary>
        /// 외부 알람
        /// </summary>
        public string CP_ExternalAlarm
        {
            // Bit 0x04 of the pos+0 byte of address 279.
            get
            {
                string sReturn = _cp[9];
                return sReturn;
            }
            set { _cp[9] = value; }
        }
        #endregion

        #region Alarm Setting
        /// <summary>
        /// 알람 설정
        /// </summary>
        /// <summary>
        /// 긴급정지
        /// </summary>
        public string AS_EmergencyStop
        {
            // Address 281 in tenths of a second, with zero shown as unused. Addresses 283 to 287
            // follow the same tenths rule.
            get
            {
                string sReturn = _alarmSetting[0];
                return sReturn;
            }
            set { _alarmSetting[0] = value; }
        }
        /// <summary>
        /// 냉각수 Flow SW
        /// </summary>
        public string AS_WaterFlowSW
        {
            // Address 282 in whole seconds, not tenths, with zero shown as unused.
            get
            {
                string sReturn = _alarmSetting[1];
                return sReturn;
            }
            set { _alarmSetting[1] = value; }
        }
        /// <summary>
        /// 압축기 EOCR
        /// </summary>
        public string AS_CompEOCR
        {
            get
            {
                string sReturn = _alarmSetting[2];
                return sReturn;
            }
            set { _alarmSetting[2] = value; }
        }
        /// <summary>
        /// 냉각팬 EOCR
        /// </summary>
        public string AS_CoolingFanEOCR
        {
            get
            {
                string sReturn = _alarmSetting[3];
                return sReturn;
            }
            set { _alarmSetting[3] = value; }
        }
        /// <summary>
        /// 과열 TRIP
        /// </summary>
        public string AS_OverheatTrip
        {
            get
            {
                string sReturn = _alarmSetting[4];
                return sReturn;
            }
            set { _alarmSetting[4] = value; }
        }
        /// <summary>
        /// 원격시동
        /// </summary>
        public string AS_RemoteStart
        {
            get
            {
                string sReturn = _alarmSetting[5];
                return sReturn;
            }
            set { _alarmSetting[5] = value; }
        }
        /// <summary>
        /// G 부하
        /// </summary>
        public string AS_G_Load
        {
            // Reads index 7, which Update fills from address 288. Index 6, filled from address
            // 287, has no property.
            get
            {
                string sReturn = _alarmSetting[7];
                return sReturn;
            }
            set { _alarmSetting[7] = value; }
        }
        /// <summary>
        /// G SELET
        /// </summary>
        public string AS_G_Select
        {
            get
            {
                string sReturn = _alarmSetting[8];
                return sReturn;
            }
            set { _alarmSetting[8] = value; }
        }
        /// <summary>
        /// DP
        /// </summary>
        public string AS_DP
        {
            get
            {
                string sReturn = _alarmSetting[9];
                return sReturn;
            }
            set { _alarmSetting[9] = value; }
        }
        /// <summary>
        /// 외부 알람
        /// </summary>
        public string AS_ExternalAlarm
        {
            get
            {
                string sReturn = _alarmSetting[10];
                return sReturn;
            }
            set { _alarmSetting[10] = value; }
        }
        /// <summary>
        /// 토출온도 상한
        /// </summary>
        public string AS_DischargeTempUpperLimit
        {
            // Address 296 in tenths with ℃. It has no unused case, so zero shows "0.0℃".
            get
            {
                string sReturn = _alarmSetting[11];
                return sReturn;
            }
            set { _alarmSetting[11] = value; }
        }
        /// <summary>
        /// 토출온도 과온
        /// </summary>
        public string AS_DischargeOverheat
        {
            get
            {
                string sReturn = _alarmSetting[12];
                return sReturn;
            }
            set { _alarmSetting[12] = value; }
        }
        /// <summary>
        /// 오일압력 하한
        /// </summary>
        public string AS_OilPressureLowerLimit
        {
            // Address 298 in tenths with "barg". Only raw -11 shows unused; raw 0 shows "0.0barg"
            // and raw -10 shows "-1.0barg".
            get
            {
                string sReturn = _alarmSetting[13];
                return sReturn;
            }
            set { _alarmSetting[13] = value; }
        }
        /// <summary>
        /// 오일압력 상한
        /// </summary>
        public string AS_OilPressureUpperLimit
        {
            // Address 299 with the same -11 rule as the lower limit.
            get
            {
                string sReturn = _alarmSetting[14];
                return sReturn;
            }
            set { _alarmSetting[14] = value; }
        }
        /// <summary>
        /// 오일온도 상한
        /// </summary>
        public string AS_OilTempUpperLimit
        {
            // Address 300 in tenths with ℃, where only raw -1 shows unused; raw -2 shows "-0.2℃".
            // Indices 16 to 18 follow this rule with addresses 301 to 303.
            get
            {
                string sReturn = _alarmSetting[15];
                return sReturn;
            }
            set { _alarmSetting[15] = value; }
        }
        /// <summary>
        /// 오일온도 상한 복구
        /// </summary>
        public string AS_OilTempUpperLimitRecovery
        {
            get
            {
                string sReturn = _alarmSetting[16];
                return sReturn;
            }
            set { _alarmSetting[16] = value; }
        }
        /// <summary>
        /// 오일온도 하한
        /// </summary>
        public string AS_OilTempLowerLimit
        {
            get
            {
                string sReturn = _alarmSetting[17];
                return sReturn;
            }
            set { _alarmSetting[17] = value; }
        }
        /// <summary>
        /// 오일온도 하한 복구
        /// </summary>
        public string AS_OilTempLowerLimitRecovery
        {
            get
            {
                string sReturn = _alarmSetting[18];
                return sReturn;
            }
            set { _alarmSetting[18] = value; }
        }
        /// <summary>
        /// 에어필터 교환
        /// </summary>
        public string AS_AirFilterExchange
        {
            // Address 292 in whole units followed by Res2Str("hours"), with zero shown as unused.
            // Indices 20 to 22 follow from addresses 293 to 295.
            get
            {
                string sReturn = _alarmSetting[19];
                return sReturn;
            }
            set { _alarmSetting[19] = value; }
        }
        /// <summary>
        /// 분리기 교환
        /// </summary>
        public string AS_SeparatorExchange
        {
            get
            {
                string sReturn = _alarmSetting[20];
                return sReturn;
            }
            set { _alarmSetting[20] = value; }
        }
        /// <summary>
        /// 오일필터 교환
        /// </summary>
        public string AS_OilFilterExchange
        {
            get
            {
                string sReturn = _alarmSetting[21];
                return sReturn;
            }
            set { _alarmSetting[21] = value; }
        }
        /// <summary>
        /// 윤활유 교환
        /// </summary>
        public string AS_LubricantExchange
        {
            get
            {
                string sReturn = _alarmSetting[22];
                return sReturn;
            }
            set { _alarmSetting[22] = value; }
        }
        /// <summary>
        /// 모터구리스 교환
        /// </summary>
        public string AS_MotorGreaseExchange
        {
            // Filled from address 368, in hours, with zero shown as unused.
            get
            {
                string sReturn = _alarmSetting[23];
                return sReturn;
            }
            set { _alarmSetting[23] = value; }
        }
        /// <summary>
        /// 토출 압력 상한
        /// </summary>
        public string AS_DischargePressureUpper
        {
            // Address 268 in tenths with "barg", using the -11 unused rule.
            get
            {
                string sReturn = _alarmSetting[24];
                return sReturn;
            }
            set { _alarmSetting[24] = value; }
        }
        #endregion

        #region Sensor
        /// <summary>
        /// 센서 사용유무
        /// </summary>
        /// <summary>
        /// 오일온도 센서
        /// </summary>
        public string Sensor_OilTemp
        {
            // Shows used or unused text from address 347. Any positive word counts as used.
            get
            {
                string sReturn = _sensor[1];
                return sReturn;
            }
            set { _sensor[1] = value; }
        }
        /// <summary>
        /// Controls whether Update reads address 216 for OilTemp. Setting it here changes nothing
        /// until the next Update, which also overwrites it from address 347.
        /// </summary>
        public bool SensorUse_OilTemp
        {
            get
            {
                Boolean nReturn = _useSensor[1];
                return nReturn;
            }
            set { _useSensor[1] = value; }
        }

        /// <summary>
        /// 주위온도 센서
        /// </summary>
        public string Sensor_SurroudingTemp
        {
            // Used or unused text from address 348.
            get
            {
                string sReturn = _sensor[2];
                return sReturn;
            }
            set { _sensor[2] = value; }
        }

        /// <summary>
        /// Gates the read of address 217. Update recomputes it from address 348 before the realtime
        /// block.
        /// </summary>
        public bool SensorUse_SurroudingTemp
        {
            get
            {
                Boolean nReturn = _useSensor[2];
                return nReturn;
            }
            set { _useSensor[2] = value; }
        }

        /// <summary>
        /// 토출압력 센서
        /// </summary>
        public string Sensor_DischargePress
        {
            // Sensor type from address 349 as unused text or one of three signal ranges. Codes
            // above 3 give "unknown" yet still set the used flag.
            get
            {
                string sReturn = _sensor[3];
                return sReturn;
            }
            set { _sensor[3] = value; }
        }
        /// <summary>
        /// True for any positive code at address 349, so an "unknown" type still makes Update read
        /// address 218.
        /// </summary>
        public bool SensorUse_DischargePress
        {
            get
            {
                Boolean nReturn = _useSensor[3];
                return nReturn;
            }
            set { _useSensor[3] = value; }
        }

        /// <summary>
        /// 오일압력 센서
        /// </summary>
        public string Sensor_OilPress
        {
            // Sensor type from address 350 with the same mapping as the discharge pressure sensor.
            get
            {
                string sReturn = _sensor[4];
                return sReturn;
            }
            set { _sensor[4] = value; }
        }
        /// <summary>
        /// True for any positive code at address 350; it gates the address-219 read.
        /// </summary>
        public bool SensorUse_OilPress
        {
            get
            {
                Boolean nReturn = _useSensor[4];
                return nReturn;
            }
            set { _useSensor[4] = value; }
        }

        /// <summary>
        /// 토출온도 센서 보정
        /// </summary>
        public string Sensor_DischargeTempCal
        {
            // Address 352 in tenths with ℃. A calibration offset can be negative: raw -15 shows
            // "-1.5℃".
            get
            {
                string sReturn = _sensor[5];
                return sReturn;
            }
            set { _sensor[5] = value; }
        }
        /// <summary>
        /// 오일온도 센서 보정
        /// </summary>
        public string Sensor_OilTempCal
        {
            // Address 353 in tenths with ℃.
            get
            {
                string sReturn = _sensor[6];
                return sReturn;
            }
            set { _sensor[6] = value; }
        }
        /// <summary>
        /// 주위온도 센서 보정
        /// </summary>
        public string Sensor_SurroundingTempCal
        {
            // Address 354 in tenths with ℃.
            get
            {
                string sReturn = _sensor[7];
                return sReturn;
            }
            set { _sensor[7] = value; }
        }
        /// <summary>
        /// 토출압력 센서 보정
        /// </summary>
        public string Sensor_DischargePressCal
        {
            // Address 355 in tenths with "barg".
            get
            {
                string sReturn = _sensor[8];
                return sReturn;
            }
            set { _sensor[8] = value; }
        }
        /// <summary>
        /// 오일압력 센서 보정
        /// </summary>
        public string Sensor_OilPressCal
        {
            // Address 356 in tenths with "barg".
            get
            {
                string sReturn = _sensor[9];
                return sReturn;
            }
            set { _sensor[9] = value; }
        }
        /// <summary>
        /// 압력 센서 최대
        /// </summary>
        public string Sensor_PressSensorMax
        {
            // Address 363 unscaled with "barg", so raw 16 shows "16barg".
            get
            {
                string sReturn = _sensor[10];
                return sReturn;
            }
            set { _sensor[10] = value; }
        }
        /// <summary>
        /// 압력 센서 최소
        /// </summary>
        public string Sensor_PressSensorMin
        {
            // Address 364 unscaled with "barg".
            get
            {
                string sReturn = _sensor[11];
                return sReturn;
            }
            set { _sensor[11] = value; }
        }
        /// <summary>
        /// 냉각팬 제어
        /// </summary>
        public string Sensor_CoolingFanControl
        {
            // Address 422 maps 0, 1 and 2 to three sensor-kind texts, and anything else to
            // "unknown".
            get
            {
                string sReturn = _sensor[12];
                return sReturn;
            }
            set { _sensor[12] = value; }
        }
        #endregion

        #region Schedule
        /// <summary>
        /// 스케줄
        /// </summary>
        /// <summary>
        /// 스케줄 사용여부
        /// </summary>
        public bool UseSchedule
        {
            // True when address 319 is positive; zero or negative gives false.
            get
            {
                Boolean nReturn = _bUseSchedule;
                return nReturn;
            }
            set { _bUseSchedule = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_일요일
        /// </summary>
        public bool UseDaySchedule_Sunday
        {
            // Each day flag comes from address 335 + day index, with Sunday at index 0, so Sunday
            // reads 335 and Saturday 341.
            get
            {
                Boolean nReturn = _useDaySchedule[0];
                return nReturn;
            }
            set { _useDaySchedule[0] = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_월요일
        /// </summary>
        public bool UseDaySchedule_Monday
        {
            get
            {
                Boolean nReturn = _useDaySchedule[1];
                return nReturn;
            }
            set { _useDaySchedule[1] = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_화요일
        /// </summary>
        public bool UseDaySchedule_Tuesday
        {
            get
            {
                Boolean nReturn = _useDaySchedule[2];
                return nReturn;
            }
            set { _useDaySchedule[2] = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_수요일
        /// </summary>
        public bool UseDaySchedule_Wednesday
        {
            get
            {
                Boolean nReturn = _useDaySchedule[3];
                return nReturn;
            }
            set { _useDaySchedule[3] = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_목요일
        /// </summary>
        public bool UseDaySchedule_Thursday
        {
            get
            {
                Boolean nReturn = _useDaySchedule[4];
                return nReturn;
            }
            set { _useDaySchedule[4] = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_금요일
        /// </summary>
        public bool UseDaySchedule_Friday
        {
            get
            {
                Boolean nReturn = _useDaySchedule[5];
                return nReturn;
            }
            set { _useDaySchedule[5] = value; }
        }
        /// <summary>
        /// 요일별 스케줄 사용여부_토요일
        /// </summary>
        public bool UseDaySchedule_Saturday
        {
            get
            {
                Boolean nReturn = _useDaySchedule[6];
                return nReturn;
            }
            set { _useDaySchedule[6] = value; }
        }

        #region schedule 1
        /// <summary>
        /// 스케줄 1 Start_Hour_일요일
        /// </summary>
        public string Schedule1_Start_Hour_Sunday
        {
            // Text is the address-321 word followed by Res2Str("hour"), not a bare number, so code
            // that needs the hour must strip the suffix.
            get
            {
                string sReturn = _schedule1_start_hour[0];
                return sReturn;
            }
            set { _schedule1_start_hour[0] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Hour_월요일
        /// </summary>
        public string Schedule1_Start_Hour_Monday
        {
            get
            {
                string sReturn = _schedule1_start_hour[1];
                return sReturn;
            }
            set { _schedule1_start_hour[1] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Hour_화요일
        /// </summary>
        public string Schedule1_Start_Hour_Tuesday
        {
            get
            {
                string sReturn = _schedule1_start_hour[2];
                return sReturn;
            }
            set { _schedule1_start_hour[2] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Hour_수요일
        /// </summary>
        public string Schedule1_Start_Hour_Wednesday
        {
            get
            {
                string sReturn = _schedule1_start_hour[3];
                return sReturn;
            }
            set { _schedule1_start_hour[3] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Hour_목요일
        /// </summary>
        public string Schedule1_Start_Hour_Thursday
        {
            get
            {
                string sReturn = _schedule1_start_hour[4];
                return sReturn;
            }
            set { _schedule1_start_hour[4] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Hour_금요일
        /// </summary>
        public string Schedule1_Start_Hour_Friday
        {
            get
            {
                string sReturn = _schedule1_start_hour[5];
                return sReturn;
            }
            set { _schedule1_start_hour[5] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Hour_토요일
        /// </summary>
        public string Schedule1_Start_Hour_Saturday
        {
            get
            {
                string sReturn = _schedule1_start_hour[6];
                return sReturn;
            }
            set { _schedule1_start_hour[6] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_일요일
        /// </summary>
        public string Schedule1_Start_Min_Sunday
        {
            // Schedule 1 start minutes come from addresses 394 to 400, Sunday first, each followed
            // by the minute text.
            get
            {
                string sReturn = _schedule1_start_min[0];
                return sReturn;
            }
            set { _schedule1_start_min[0] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_월요일
        /// </summary>
        public string Schedule1_Start_Min_Monday
        {
            get
            {
                string sReturn = _schedule1_start_min[1];
                return sReturn;
            }
            set { _schedule1_start_min[1] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_화요일
        /// </summary>
        public string Schedule1_Start_Min_Tuesday
        {
            get
            {
                string sReturn = _schedule1_start_min[2];
                return sReturn;
            }
            set { _schedule1_start_min[2] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_수요일
        /// </summary>
        public string Schedule1_Start_Min_Wednesday
        {
            get
            {
                string sReturn = _schedule1_start_min[3];
                return sReturn;
            }
            set { _schedule1_start_min[3] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_목요일
        /// </summary>
        public string Schedule1_Start_Min_Thursday
        {
            get
            {
                string sReturn = _schedule1_start_min[4];
                return sReturn;
            }
            set { _schedule1_start_min[4] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_금요일
        /// </summary>
        public string Schedule1_Start_Min_Friday
        {
            get
            {
                string sReturn = _schedule1_start_min[5];
                return sReturn;
            }
            set { _schedule1_start_min[5] = value; }
        }
        /// <summary>
        /// 스케줄 1 Start_Min_토요일
        /// </summary>
        public string Schedule1_Start_Min_Saturday
        {
            get
            {
                string sReturn = _schedule1_start_min[6];
                return sReturn;
            }
            set { _schedule1_start_min[6] = value; }
        }


        /// <summary>
        /// 스케줄 1 Finish_Hour_일요일
        /// </summary>
        public string Schedule1_Finish_Hour_Sunday
        {
            // Schedule 1 finish hours come from addresses 328 to 334, Sunday first.
            get
            {
                string sReturn = _schedule1_finish_hour[0];
                return sReturn;
            }
            set { _schedule1_finish_hour[0] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Hour_월요일
        /// </summary>
        public string Schedule1_Finish_Hour_Monday
        {
            get
            {
                string sReturn = _schedule1_finish_hour[1];
                return sReturn;
            }
            set { _schedule1_finish_hour[1] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Hour_화요일
        /// </summary>
        public string Schedule1_Finish_Hour_Tuesday
        {
            get
            {
                string sReturn = _schedule1_finish_hour[2];
                return sReturn;
            }
            set { _schedule1_finish_hour[2] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Hour_수요일
        /// </summary>
        public string Schedule1_Finish_Hour_Wednesday
        {
            get
            {
                string sReturn = _schedule1_finish_hour[3];
                return sReturn;
            }
            set { _schedule1_finish_hour[3] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Hour_목요일
        /// </summary>
        public string Schedule1_Finish_Hour_Thursday
        {
            get
            {
                string sReturn = _schedule1_finish_hour[4];
                return sReturn;
            }
            set { _schedule1_finish_hour[4] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Hour_금요일
        /// </summary>
        public string Schedule1_Finish_Hour_Friday
        {
            get
            {
                string sReturn = _schedule1_finish_hour[5];
                return sReturn;
            }
            set { _schedule1_finish_hour[5] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Hour_토요일
        /// </summary>
        public string Schedule1_Finish_Hour_Saturday
        {
            get
            {
                string sReturn = _schedule1_finish_hour[6];
                return sReturn;
            }
            set { _schedule1_finish_hour[6] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_일요일
        /// </summary>
        public string Schedule1_Finish_Min_Sunday
        {
            // Schedule 1 finish minutes come from addresses 401 to 407, Sunday first.
            get
            {
                string sReturn = _schedule1_finish_min[0];
                return sReturn;
            }
            set { _schedule1_finish_min[0] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_월요일
        /// </summary>
        public string Schedule1_Finish_Min_Monday
        {
            get
            {
                string sReturn = _schedule1_finish_min[1];
                return sReturn;
            }
            set { _schedule1_finish_min[1] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_화요일
        /// </summary>
        public string Schedule1_Finish_Min_Tuesday
        {
            get
            {
                string sReturn = _schedule1_finish_min[2];
                return sReturn;
            }
            set { _schedule1_finish_min[2] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_수요일
        /// </summary>
        public string Schedule1_Finish_Min_Wednesday
        {
            get
            {
                string sReturn = _schedule1_finish_min[3];
                return sReturn;
            }
            set { _schedule1_finish_min[3] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_목요일
        /// </summary>
        public string Schedule1_Finish_Min_Thursday
        {
            get
            {
                string sReturn = _schedule1_finish_min[4];
                return sReturn;
            }
            set { _schedule1_finish_min[4] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_금요일
        /// </summary>
        public string Schedule1_Finish_Min_Friday
        {
            get
            {
                string sReturn = _schedule1_finish_min[5];
                return sReturn;
            }
            set { _schedule1_finish_min[5] = value; }
        }
        /// <summary>
        /// 스케줄 1 Finish_Min_토요일
        /// </summary>
        public string Schedule1_Finish_Min_Saturday
        {
            get
            {
                string sReturn = _schedule1_finish_min[6];
                return sReturn;
            }
            set { _schedule1_finish_min[6] = value; }
        }
        #endregion

        #region schedule 2
        /// <summary>
        /// 스케줄 2 Start_Hour_일요일
        /// </summary>
        public string Schedule2_Start_Hour_Sunday
        {
            // Schedule 2 start hours come from addresses 379 to 385, Sunday first.
            get
            {
                string sReturn = _schedule2_start_hour[0];
                return sReturn;
            }
            set { _schedule2_start_hour[0] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Hour_월요일
        /// </summary>
        public string Schedule2_Start_Hour_Monday
        {
            get
            {
                string sReturn = _schedule2_start_hour[1];
                return sReturn;
            }
            set { _schedule2_start_hour[1] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Hour_화요일
        /// </summary>
        public string Schedule2_Start_Hour_Tuesday
        {
            get
            {
                string sReturn = _schedule2_start_hour[2];
                return sReturn;
            }
            set { _schedule2_start_hour[2] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Hour_수요일
        /// </summary>
        public string Schedule2_Start_Hour_Wednesday
        {
            get
            {
                string sReturn = _schedule2_start_hour[3];
                return sReturn;
            }
            set { _schedule2_start_hour[3] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Hour_목요일
        /// </summary>
        public string Schedule2_Start_Hour_Thursday
        {
            get
            {
                string sReturn = _schedule2_start_hour[4];
                return sReturn;
            }
            set { _schedule2_start_hour[4] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Hour_금요일
        /// </summary>
        public string Schedule2_Start_Hour_Friday
        {
            get
            {
                string sReturn = _schedule2_start_hour[5];
                return sReturn;
            }
            set { _schedule2_start_hour[5] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Hour_토요일
        /// </summary>
        public string Schedule2_Start_Hour_Saturday
        {
            get
            {
                string sReturn = _schedule2_start_hour[6];
                return sReturn;
            }
            set { _schedule2_start_hour[6] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_일요일
        /// </summary>
        public string Schedule2_Start_Min_Sunday
        {
            // Schedule 2 start minutes come from addresses 408 to 414, Sunday first.
            get
            {
                string sReturn = _schedule2_start_min[0];
                return sReturn;
            }
            set { _schedule2_start_min[0] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_월요일
        /// </summary>
        public string Schedule2_Start_Min_Monday
        {
            get
            {
                string sReturn = _schedule2_start_min[1];
                return sReturn;
            }
            set { _schedule2_start_min[1] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_화요일
        /// </summary>
        public string Schedule2_Start_Min_Tuesday
        {
            get
            {
                string sReturn = _schedule2_start_min[2];
                return sReturn;
            }
            set { _schedule2_start_min[2] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_수요일
        /// </summary>
        public string Schedule2_Start_Min_Wednesday
        {
            get
            {
                string sReturn = _schedule2_start_min[3];
                return sReturn;
            }
            set { _schedule2_start_min[3] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_목요일
        /// </summary>
        public string Schedule2_Start_Min_Thursday
        {
            get
            {
                string sReturn = _schedule2_start_min[4];
                return sReturn;
            }
            set { _schedule2_start_min[4] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_금요일
        /// </summary>
        public string Schedule2_Start_Min_Friday
        {
            get
            {
                string sReturn = _schedule2_start_min[5];
                return sReturn;
            }
            set { _schedule2_start_min[5] = value; }
        }
        /// <summary>
        /// 스케줄 2 Start_Min_토요일
        /// </summary>
        public string Schedule2_Start_Min_Saturday
        {
            get
            {
                string sReturn = _schedule2_start_min[6];
                return sReturn;
            }
            set { _schedule2_start_min[6] = value; }
        }


        /// <summary>
        /// 스케줄 2 Finish_Hour_일요일
        /// </summary>
        public string Schedule2_Finish_Hour_Sunday
        {
            // Schedule 2 finish hours come from addresses 386 to 392, Sunday first.
            get
            {
                string sReturn = _schedule2_finish_hour[0];
                return sReturn;
            }
            set { _schedule2_finish_hour[0] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Hour_월요일
        /// </summary>
        public string Schedule2_Finish_Hour_Monday
        {
            get
            {
                string sReturn = _schedule2_finish_hour[1];
                return sReturn;
            }
            set { _schedule2_finish_hour[1] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Hour_화요일
        /// </summary>
        public string Schedule2_Finish_Hour_Tuesday
        {
            get
            {
                string sReturn = _schedule2_finish_hour[2];
                return sReturn;
            }
            set { _schedule2_finish_hour[2] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Hour_수요일
        /// </summary>
        public string Schedule2_Finish_Hour_Wednesday
        {
            get
            {
                string sReturn = _schedule2_finish_hour[3];
                return sReturn;
            }
            set { _schedule2_finish_hour[3] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Hour_목요일
        /// </summary>
        public string Schedule2_Finish_Hour_Thursday
        {
            get
            {
                string sReturn = _schedule2_finish_hour[4];
                return sReturn;
            }
            set { _schedule2_finish_hour[4] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Hour_금요일
        /// </summary>
        public string Schedule2_Finish_Hour_Friday
        {
            get
            {
                string sReturn = _schedule2_finish_hour[5];
                return sReturn;
            }
            set { _schedule2_finish_hour[5] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Hour_토요일
        /// </summary>
        public string Schedule2_Finish_Hour_Saturday
        {
            get
            {
                string sReturn = _schedule2_finish_hour[6];
                return sReturn;
            }
            set { _schedule2_finish_hour[6] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_일요일
        /// </summary>
        public string Schedule2_Finish_Min_Sunday
        {
            // Schedule 2 finish minutes come from addresses 415 to 421, Sunday first.
            get
            {
                string sReturn = _schedule2_finish_min[0];
                return sReturn;
            }
            set { _schedule2_finish_min[0] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_월요일
        /// </summary>
        public string Schedule2_Finish_Min_Monday
        {
            get
            {
                string sReturn = _schedule2_finish_min[1];
                return sReturn;
            }
            set { _schedule2_finish_min[1] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_화요일
        /// </summary>
        public string Schedule2_Finish_Min_Tuesday
        {
            get
            {
                string sReturn = _schedule2_finish_min[2];
                return sReturn;
            }
            set { _schedule2_finish_min[2] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_수요일
        /// </summary>
        public string Schedule2_Finish_Min_Wednesday
        {
            get
            {
                string sReturn = _schedule2_finish_min[3];
                return sReturn;
            }
            set { _schedule2_finish_min[3] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_목요일
        /// </summary>
        public string Schedule2_Finish_Min_Thursday
        {
            get
            {
                string sReturn = _schedule2_finish_min[4];
                return sReturn;
            }
            set { _schedule2_finish_min[4] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_금요일
        /// </summary>
        public string Schedule2_Finish_Min_Friday
        {
            get
            {
                string sReturn = _schedule2_finish_min[5];
                return sReturn;
            }
            set { _schedule2_finish_min[5] = value; }
        }
        /// <summary>
        /// 스케줄 2 Finish_Min_토요일
        /// </summary>
        public string Schedule2_Finish_Min_Saturday
        {
            get
            {
                string sReturn = _schedule2_finish_min[6];
                return sReturn;
            }
            set { _schedule2_finish_min[6] = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Maps a 1-based day number, 1 for Sunday through 7 for Saturday, to its Res2Str text.
        /// Zero, negatives and 8 or more return the literal "unknown", which is not localized.
        /// </summary>
        private string NumberToDayString(int number)
        {
            switch(number)
            {
                case 1:         // 일요일(1)
                    return Res2Str("sunday");
                case 2:         // 월요일(2)
                    return Res2Str("monday");
                case 3:         // 화요일(3)
                    return Res2Str("tuesday");
                case 4:         // 수요일(4)
                    return Res2Str("wednesday");
                case 5:         // 목요일(5)
                    return Res2Str("thursday");
                case 6:         // 금요일(6)
                    return Res2Str("friday");
                case 7:         // 토요일(7) 
                    return Res2Str("saturday");    
                default:
                    return "unknown";
            }
        }

        /// <summary>
        /// Decodes one full block in a fixed order and then notifies once. The sensor-type block
        /// must run before the realtime block, because the realtime reads test the _useSensor flags
        /// it sets; moving it later would gate on stale flags.
        /// </summary>
        public void Update(byte[] data)
        {
            // Null or empty input leaves every field untouched and raises no notification. No
            // other length check is made, so the array must reach every byte position read below,
            // or the direct indexing throws IndexOutOfRangeException.
            if (data == null) return;
            if (data.Length == 0) return;

            // Fields are appended in address order 205, 204, 203. The first is printed unpadded
            // and the next two are padded with D2, so 5 prints "05".
            _op[8] = string.Format("{0}/{1:D2}/{2:D2}", CalAddress.mGetConverterAddrToInt16(data, 205), CalAddress.mGetConverterAddrToInt16(data, 204), CalAddress.mGetConverterAddrToInt16(data, 203));
            // Time part in address order 200, 201, 202, each padded to two digits: 9, 3 and 0 give
            // " 09:03:00".
            _op[8] += string.Format(" {0:D2}:{1:D2}:{2:D2}", CalAddress.mGetConverterAddrToInt16(data, 200), CalAddress.mGetConverterAddrToInt16(data, 201), CalAddress.mGetConverterAddrToInt16(data, 202));
            // Day number from address 206 goes through NumberToDayString, so 1 shows the Sunday
            // text and 0 shows "(unknown)".
            _op[8] += string.Format(" ({0})", NumberToDayString(CalAddress.mGetConverterAddrToInt16(data, 206)));

            // The converter returns a byte offset for the address; each bit test below indexes
            // data at that offset plus 0 or 1.
            int pos = CalAddress.mGetConverterAddressPos( 207); // Output - 2 Word - 10개 출력상태
            _output[0] = (data[pos+1] & 0x01) > 0 ? true:false;
            _output[1] = (data[pos+1] & 0x02) > 0 ? true:false;
            _output[2] = (data[pos+1] & 0x04) > 0 ? true:false;
            _output[3] = (data[pos+1] & 0x08) > 0 ? true:false;
            _output[4] = (data[pos+1] & 0x10) > 0 ? true:false;
            _output[5] = (data[pos+1] & 0x20) > 0 ? true:false;
            _output[6] = (data[pos+1] & 0x40) > 0 ? true:false;
            _output[7] = (data[pos+1] & 0x80) > 0 ? true:false;

            // Reuses pos for address 208. Only its two lowest bits at pos+1 are used.
            pos = CalAddress.mGetConverterAddressPos(208); // Output - 2 Word - 10개 출력상태
            _output[8] = (data[pos+1] & 0x01) > 0 ? true:false;
            _output[9] = (data[pos+1] & 0x02) > 0 ? true:false;

            // The signed 16-bit word is printed as a whole number with "%", so raw 45 shows "45%".
            Int16 value = CalAddress.mGetConverterAddrToInt16(data, 213);
            _op[7] = string.Format("{0}%", value);
            value = CalAddress.mGetConverterAddrToInt16(data, 214);
            _op[9] = string.Format("{0}%", value);

            // 센서 타입
            value = CalAddress.mGetConverterAddrToInt16(data, 346);
            // Any positive type word counts as in use. Slot 0 gets used or unused text but does
            // not gate any reading below.
            _useSensor[0] = value > 0 ? true : false;
            if (_useSensor[0]) _sensor[0] = Res2Str("used"); else _sensor[0] = Res2Str("unused");

            value = CalAddress.mGetConverterAddrToInt16(data, 347);
            _useSensor[1] = value > 0 ? true : false;
            if (_useSensor[1]) _sensor[1] = Res2Str("used"); else _sensor[1] = Res2Str("unused");

            value = CalAddress.mGetConverterAddrToInt16(data, 348);
            _useSensor[2] = value > 0 ? true : false;
            if(_useSensor[2]) _sensor[2] = Res2Str("used"); else _sensor[2] = Res2Str("unused");

            value = CalAddress.mGetConverterAddrToInt16(data, 349);
            _useSensor[3] = value > 0 ? true : false;
            // Type codes 1 to 3 map to fixed range strings. The flag was set on the line above
            // from value > 0, independently of this switch.
            switch(value)
            {
                case 0:         // 미사용
                    _sensor[3] = Res2Str("unused");
                    break;
                case 1:         // 4~20mA
                    _sensor[3] = "4~20㎃";
                    break;
                case 2:         // 1~5V
                    _sensor[3] = "1~5V";
                    break;
                case 3:         // 0~10V
                    _sensor[3] = "0~10V";
                    break;
                default:
                    _sensor[3] = "unknown";
                    break;
            }
            // Same decoding as address 349, applied to the oil pressure sensor at address 350.
            value = CalAddress.mGetConverterAddrToInt16(data, 350);
            _useSensor[4] = value > 0 ? true : false;
            switch(value)
            {
                case 0:         // 미사용
                    _sensor[4] = Res2Str("unused");
                    break;
                case 1:         // 4~20mA
                    _sensor[4] = "4~20㎃";
                    break;
                case 2:         // 1~5V
                    _sensor[4] = "1~5V";
                    break;
                case 3:         // 0~10V
                    _sensor[4] = "0~10V";
                    break;
                default:
                    _sensor[4] = "unknown";
                    break;
            }

            // Discharge temperature is always read: raw 853 × 0.1 gives 85.3, stored as the double
            // and as "85.3℃".
            value = CalAddress.mGetConverterAddrToInt16(data, 215);
            _dRealtime[0] = (double)value * 0.1;
            _realtime[0] = string.Format("{0:F1}℃", _dRealtime[0]);

            // Only when the flag is set is address 216 read; otherwise the slot gets the "-" text
            // and double.MinValue.
            if(_useSensor[1])
            {
                value = CalAddress.mGetConverterAddrToInt16(data, 216);
                _dRealtime[1] = (double)value * 0.1;
                _realtime[1] = string.Format("{0:F1}℃", _dRealtime[1]);
            }
            else
            {
                // double.MinValue marks a disabled sensor in the numeric slot, so numeric
                // consumers can detect it without parsing "-".
                _dRealtime[1] = double.MinValue;
                _realtime[1] = "-";
            }

            if(_useSensor[2])
            {
                value = CalAddress.mGetConverterAddrToInt16(data, 217);
                _dRealtime[2] = (double)value * 0.1;
                _realtime[2] = string.Format("{0:F1}℃", _dRealtime[2]);
            }
            else
            {
                _dRealtime[2] = double.MinValue;
                _realtime[2] = "-";
            }

            // Pressure readings use the "Bar" suffix and the same 0.1 scaling: raw 72 gives
            // "7.2Bar".
            if(_useSensor[3])
            {
                value = CalAddress.mGetConverterAddrToInt16(data, 218);
                _dRealtime[3] = (double)value * 0.1;
                _realtime[3] = string.Format("{0:F1}Bar", _dRealtime[3]);
            }
            else
            {
                _dRealtime[3] = double.MinValue;
                _realtime[3] = "-";
            }

            if(_useSensor[4])
            {
                value = CalAddress.mGetConverterAddrToInt16(data, 219);
                _dRealtime[4] = (double)value * 0.1;
                _realtime[4] = string.Format("{0:F1}Bar", _dRealtime[4]);
            }
            else
            {
                _dRealtime[4] = double.MinValue;
                _realtime[4] = "-";
            }  

            // op
            value = CalAddress.mGetConverterAddrToInt16(data, 221);
            // Only a positive word selects outage recovery. Zero or a negative word falls through
            // to the address-222 check.
            if(value > 0)
            {
                _op[0] = string.Format("{0}: {1}{2}", Res2Str("outage_recovery"), value, Res2Str("sec"));
            }
            else
            {
                // If both addresses are zero or negative, the slot becomes empty text rather than
                // a zero countdown.
                value = CalAddress.mGetConverterAddrToInt16(data, 222);
                if(value > 0)
                {
                    _op[0] = string.Format("{0}: {1}{2}", Res2Str("stop_delay"), value, Res2Str("sec"));
                }
                else
                {
                    _op[0] = string.Empty;
                }
            }

            // Printed whatever its sign, with no unused case.
            value = CalAddress.mGetConverterAddrToInt16(data, 223);
            _op[1] = string.Format("{0}{1}", value, Res2Str("sec"));

            // Minutes unpadded and seconds padded with D2.
            _op[2] = string.Format("{0}{1} {2:D2}{3}", 
                CalAddress.mGetConverterAddrToInt16(data, 224), Res2Str("minute"),
                CalAddress.mGetConverterAddrToInt16(data, 231), Res2Str("sec"));

            // Positive address 225 wins; address 226 is consulted only when 225 is zero or
            // negative.
            value = CalAddress.mGetConverterAddrToInt16(data, 225);
            if (value > 0)
            {
                _op[3] = string.Format("{0}{1}", value, Res2Str("sec"));
            }
            else
            {
                value = CalAddress.mGetConverterAddrToInt16(data, 226);
                if(value > 0)
                {
                    _op[3] = string.Format("{0}{1}", value, Res2Str("sec"));
                }
                else
                {
                    _op[3] = string.Empty;
                }
            }

            // Raw inverter speed with an "RPM" suffix, unscaled.
            value = CalAddress.mGetConverterAddrToInt16(data, 227);
            _op[4] = string.Format("{0}RPM", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 228);
            _op[5] = string.Format("{0}{1}", value, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 229);
            _op[6] = string.Format("{0}%", value);

            // 시스템
            pos = CalAddress.mGetConverterAddressPos(249);
            // Bits 0x01, 0x04, 0x08, 0x10 and 0x20 of pos+1 go to flags 0 to 4, and bits 0x08 and
            // 0x10 of pos+0 go to flags 5 and 6.
            _system[0] = (data[pos+1] & 0x01) > 0 ?  true : false;
            _system[1] = (data[pos + 1] & 0x04) > 0 ? true : false;
            _system[2] = (data[pos + 1] & 0x08) > 0 ? true : false;
            _system[3] = (data[pos + 1] & 0x10) > 0 ? true : false;
            _system[4] = (data[pos + 1] & 0x20) > 0 ? true : false;
            _system[5] = (data[pos+0] & 0x08) > 0 ? true : false;
            _system[6] = (data[pos + 0] & 0x10) > 0 ? true : false;

            // 알람
            pos = CalAddress.mGetConverterAddressPos(250);
            // Sixteen flags are taken bit by bit, the pos+1 byte first into indices 0 to 7, then
            // the pos+0 byte into 8 to 15.
            _alarm[0] = (data[pos+1] & 0x01) > 0 ? true:false;
            _alarm[1] = (data[pos+1] & 0x02) > 0 ? true:false;
            _alarm[2] = (data[pos+1] & 0x04) > 0 ? true:false;
            _alarm[3] = (data[pos+1] & 0x08) > 0 ? true:false;
            _alarm[4] = (data[pos+1] & 0x10) > 0 ? true:false;
            _alarm[5] = (data[pos+1] & 0x20) > 0 ? true:false;
            _alarm[6] = (data[pos+1] & 0x40) > 0 ? true:false;
            _alarm[7] = (data[pos+1] & 0x80) > 0 ? true:false;
            _alarm[8] = (data[pos+0] & 0x01) > 0 ? true:false;
            _alarm[9] = (data[pos+0] & 0x02) > 0 ? true:false;
            _alarm[10] = (data[pos+0] & 0x04) > 0 ? true:false;
            _alarm[11] = (data[pos+0] & 0x08) > 0 ? true:false;
            _alarm[12] = (data[pos+0] & 0x10) > 0 ? true:false;
            _alarm[13] = (data[pos+0] & 0x20) > 0 ? true:false;
            _alarm[14] = (data[pos+0] & 0x40) > 0 ? true:false;
            _alarm[15] = (data[pos+0] & 0x80) > 0 ? true:false;
            // The second alarm word supplies indices 16 to 24, reusing pos.
            pos = CalAddress.mGetConverterAddressPos(251);
            _alarm[16] = (data[pos+1] & 0x01) > 0 ? true:false;
            _alarm[17] = (data[pos+1] & 0x02) > 0 ? true:false;
            _alarm[18] = (data[pos+1] & 0x04) > 0 ? true:false;
            _alarm[19] = (data[pos+1] & 0x08) > 0 ? true:false;
            _alarm[20] = (data[pos+1] & 0x10) > 0 ? true:false;
            _alarm[21] = (data[pos+1] & 0x20) > 0 ? true:false;
            _alarm[22] = (data[pos+1] & 0x40) > 0 ? true:false;
            _alarm[23] = (data[pos+1] & 0x80) > 0 ? true:false;
            _alarm[24] = (data[pos+0] & 0x01) > 0 ? true:false;

            // param
            value = CalAddress.mGetConverterAddrToInt16(data, 253);
            // Zero means unused; any other value, negative included, is shown as whole seconds.
            if (value == 0) _param[0] = Res2Str("unused"); else _param[0] = string.Format("{0}{1}", value, Res2Str("sec"));

            // settings
            value = CalAddress.mGetConverterAddrToInt16(data, 255);
            // Address 255 feeds settings index 1 and address 256 feeds index 0, so index order and
            // address order differ here.
            _settings[1] = string.Format("{0:F1}barg", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 256);
            _settings[0] = string.Format("{0:F1}barg", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 258);
            _settings[4] = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(data, 259);
            _settings[5] = string.Format("{0:F1}℃", value * 0.1);

            // Minutes rather than seconds for this delay; zero shows unused.
            value = CalAddress.mGetConverterAddrToInt16(data, 260);
            if (value == 0) _settings[6] = Res2Str("unused"); else _settings[6] = string.Format("{0}{1}", value, Res2Str("minute"));

            value = CalAddress.mGetConverterAddrToInt16(data, 261);
            if (value == 0) _settings[7] = Res2Str("unused"); else _settings[7] = string.Format("{0}{1}", value, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 262);
            if (value == 0) _param[1] = Res2Str("unused"); else _param[1] = string.Format("{0}{1}", value, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 263);
            if (value == 0) _param[2] = Res2Str("unused"); else _param[2] = string.Format("{0}{1}", value, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 264);
            // Scaled to tenths: raw 25 shows "2.5" followed by the sec text, and zero shows
            // unused.
            if (value == 0) _param[3] = Res2Str("unused"); else _param[3] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 265);
            if (value == 0) _settings[8] = Res2Str("unused"); else _settings[8] = string.Format("{0}{1}", value, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 266);
            if (value == 0) _param[5] = Res2Str("unused"); else _param[5] = string.Format("{0}{1}", value, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 267);
            // Only 0 and 1 are recognized; any other code sets the literal "unknown".
            switch (value)
            {
                case 0:         // YD_Op
                    _os[0] = Res2Str("yd_op");
                    break;
                case 1:         // Inverter
                    _os[0] = Res2Str("inverter");
                    break;
                default:
                    _os[0] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 268);     // -11 - Unuse
            // -11 is the only sentinel for unused. Raw 85 shows "8.5barg", and raw 0 shows
            // "0.0barg".
            if (value == -11) _alarmSetting[24] = Res2Str("unused"); else _alarmSetting[24] = string.Format("{0:F1}barg", value * 0.1);

            // cp
            pos = CalAddress.mGetConverterAddressPos(279);
            // A set bit shows "N.C" and a clear bit "N.O". Bit 0x40 of pos+1 and the bits above
            // 0x04 of pos+0 are not read.
            _cp[0] = (data[pos+1] & 0x01) > 0 ? "N.C" : "N.O";
            _cp[1] = (data[pos+1] & 0x02) > 0 ? "N.C" : "N.O";
            _cp[2] = (data[pos+1] & 0x04) > 0 ? "N.C" : "N.O";
            _cp[3] = (data[pos+1] & 0x08) > 0 ? "N.C" : "N.O";
            _cp[4] = (data[pos+1] & 0x10) > 0 ? "N.C" : "N.O";
            _cp[5] = (data[pos+1] & 0x20) > 0 ? "N.C" : "N.O";
            _cp[6] = (data[pos+1] & 0x80) > 0 ? "N.C" : "N.O";
            _cp[7] = (data[pos+0] & 0x01) > 0 ? "N.C" : "N.O";
            _cp[8] = (data[pos+0] & 0x02) > 0 ? "N.C" : "N.O";
            _cp[9] = (data[pos+0] & 0x04) > 0 ? "N.C" : "N.O";

            // os
            pos = CalAddress.mGetConverterAddressPos(280);
            // Bits 0x08, 0x20 and 0x80 of the address-280 byte at pos+1 feed the three output
            // contact texts.
            _os[2] = (data[pos+1] & 0x08) > 0 ? "N.C" : "N.O";
            _os[3] = (data[pos+1] & 0x20) > 0 ? "N.C" : "N.O";
            _os[4] = (data[pos+1] & 0x80) > 0 ? "N.C" : "N.O";

            value = CalAddress.mGetConverterAddrToInt16(data, 281);
            // Addresses 281 and 283 to 287 are tenths of a second; 282 and 288 to 291 are whole
            // seconds. Raw 25 at 281 shows "2.5" plus the sec text, and zero at any of them shows
            // unused.
            if (value == 0) _alarmSetting[0] = Res2Str("unused"); else _alarmSetting[0] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 282);
            if (value == 0) _alarmSetting[1] = Res2Str("unused"); else _alarmSetting[1] = string.Format("{0}{1}", value, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 283);
            if (value == 0) _alarmSetting[2] = Res2Str("unused"); else _alarmSetting[2] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 284);
            if (value == 0) _alarmSetting[3] = Res2Str("unused"); else _alarmSetting[3] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 285);
            if (value == 0) _alarmSetting[4] = Res2Str("unused"); else _alarmSetting[4] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 286);
            if (value == 0) _alarmSetting[5] = Res2Str("unused"); else _alarmSetting[5] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 287);
            if (value == 0) _alarmSetting[6] = Res2Str("unused"); else _alarmSetting[6] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 288);
            if (value == 0) _alarmSetting[7] = Res2Str("unused"); else _alarmSetting[7] = string.Format("{0}{1}", value, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 289);
            if (value == 0) _alarmSetting[8] = Res2Str("unused"); else _alarmSetting[8] = string.Format("{0}{1}", value, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 290);
            if(value == 0) _alarmSetting[9] = Res2Str("unused"); else _alarmSetting[9] = string.Format("{0}{1}", value, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 291);
            if (value == 0) _alarmSetting[10] = Res2Str("unused"); else _alarmSetting[10] = string.Format("{0}{1}", value, Res2Str("sec"));
            value = CalAddress.mGetConverterAddrToInt16(data, 292);
            // Four maintenance intervals in whole units followed by the text for "hours", with
            // zero shown as unused.
            if (value == 0) _alarmSetting[19] = Res2Str("unused"); else _alarmSetting[19] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = CalAddress.mGetConverterAddrToInt16(data, 293);
            if (value == 0) _alarmSetting[20] = Res2Str("unused"); else _alarmSetting[20] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = CalAddress.mGetConverterAddrToInt16(data, 294);
            if (value == 0) _alarmSetting[21] = Res2Str("unused"); else _alarmSetting[21] = string.Format("{0}{1}", value, Res2Str("hours"));
            value = CalAddress.mGetConverterAddrToInt16(data, 295);
            if (value == 0) _alarmSetting[22] = Res2Str("unused"); else _alarmSetting[22] = string.Format("{0}{1}", value, Res2Str("hours"));

            value = CalAddress.mGetConverterAddrToInt16(data, 296);
            // Both discharge temperature limits are tenths with ℃ and have no unused case.
            _alarmSetting[11] = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(data, 297);
            _alarmSetting[12] = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 298);     // -11 - Unuse
            // -11 is the unused sentinel for both oil pressure limits; any other value shows in
            // tenths with "barg".
            if (value == -11) _alarmSetting[13] = Res2Str("unused"); else _alarmSetting[13] = string.Format("{0:F1}barg", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 299);     // -11 - Unuse
            if (value == -11) _alarmSetting[14] = Res2Str("unused"); else _alarmSetting[14] = string.Format("{0:F1}barg", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 300);     // -1 - Unuse
            // The four oil temperature limit slots use -1 as the sentinel, not -11. Raw -1 shows
            // unused, and raw -2 shows "-0.2℃".
            if (value == -1) _alarmSetting[15] = Res2Str("unused"); else _alarmSetting[15] = string.Format("{0:F1}℃", value*0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 301);     // -1 - Unuse
            if (value == -1) _alarmSetting[16] = Res2Str("unused"); else _alarmSetting[16] = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 302);     // -1 - Unuse
            if (value == -1) _alarmSetting[17] = Res2Str("unused"); else _alarmSetting[17] = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 303);     // -1 - Unuse
            if (value == -1) _alarmSetting[18] = Res2Str("unused"); else _alarmSetting[18] = string.Format("{0:F1}℃", value*0.1);

            // run
            ushort word = CalAddress.mGetConverterAddrToUInt16(data, 304);
            // Running counters are read unsigned, so values above 32767 stay positive.
            _run[0] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 305);
            _run[1] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 306);
            _run[2] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 307);
            _run[3] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 308);
            _run[4] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 309);
            _run[5] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 310);
            _run[6] = string.Format("{0}{1}", word, Res2Str("time"));

            word = CalAddress.mGetConverterAddrToUInt16(data, 311);
            _run[7] = string.Format("{0}{1}", word, Res2Str("time"));

            //schedule
            value = CalAddress.mGetConverterAddrToInt16(data, 319);
            // A positive word turns scheduling on; zero or negative turns it off.
            _bUseSchedule = value > 0 ? true : false;
            // One pass per day, Sunday at i = 0. Each pass reads nine words at separate base
            // addresses plus i; for example i = 2 reads 323, 330, 337, 381, 388, 396, 403, 410 and
            // 417.
            for(int i=0;i<7;i++)
            {
                // Hours and minutes are stored as separate texts, each followed by its unit text,
                // and are not range-checked.
                value = CalAddress.mGetConverterAddrToInt16(data, 321 + i);
                _schedule1_start_hour[i] = string.Format("{0}{1}", value, Res2Str("hour"));
                value = CalAddress.mGetConverterAddrToInt16(data, 328 + i);
                _schedule1_finish_hour[i] = string.Format("{0}{1}", value, Res2Str("hour"));
                value = CalAddress.mGetConverterAddrToInt16(data, 335 + i);
                // Per-day flag, set for any positive word at 335 + i.
                _useDaySchedule[i] = value > 0 ? true : false;
                value = CalAddress.mGetConverterAddrToInt16(data, 379 + i);
                _schedule2_start_hour[i] = string.Format("{0}{1}", value, Res2Str("hour"));
                value = CalAddress.mGetConverterAddrToInt16(data, 386 + i);
                _schedule2_finish_hour[i] = string.Format("{0}{1}", value, Res2Str("hour"));
                value = CalAddress.mGetConverterAddrToInt16(data, 394 + i);
                _schedule1_start_min[i] = string.Format("{0}{1}", value, Res2Str("minute"));
                value = CalAddress.mGetConverterAddrToInt16(data, 401 + i);
                _schedule1_finish_min[i] = string.Format("{0}{1}", value, Res2Str("minute"));
                value = CalAddress.mGetConverterAddrToInt16(data, 408 + i);
                _schedule2_start_min[i] = string.Format("{0}{1}", value, Res2Str("minute"));
                value = CalAddress.mGetConverterAddrToInt16(data, 415 + i);
                _schedule2_finish_min[i] = string.Format("{0}{1}", value, Res2Str("minute"));
            }

            // os
            value = CalAddress.mGetConverterAddrToInt16(data, 342);
            // Same four-way signal mapping as the sensor types: unused, 4~20㎃, 1~5V, 0~10V,
            // otherwise "unknown".
            switch(value)
            {
                case 0:     // 미사용
                    _os[5] = Res2Str("unused");
                    break;
                case 1:     // 4~20mA
                    _os[5] = "4~20㎃";
                    break;
                case 2:     // 1~5V
                    _os[5] = "1~5V";
                    break;
                case 3:     // 0~10V
                    _os[5] = "0~10V";
                    break;
                default:
                    _os[5] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 343);
            switch (value)
            {
                case 0:     // 미사용
                    _os[6] = Res2Str("unused");
                    break;
                case 1:     // 4~20mA
                    _os[6] = "4~20㎃";
                    break;
                case 2:     // 1~5V
                    _os[6] = "1~5V";
                    break;
                case 3:     // 0~10V
                    _os[6] = "0~10V";
                    break;
                default:
                    _os[6] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 344);
            // Output calibration values are printed as whole percents with no scaling.
            _os[7] = string.Format("{0}%", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 345);
            _os[8] = string.Format("{0}%", value);

            // sensor
            value = CalAddress.mGetConverterAddrToInt16(data, 352);
            // Temperature calibrations in tenths with ℃; pressure calibrations follow in tenths
            // with "barg".
            _sensor[5] = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(data, 353);
            _sensor[6] = string.Format("{0:F1}℃", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(data, 354);
            _sensor[7] = string.Format("{0:F1}℃", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 355);
            _sensor[8] = string.Format("{0:F1}barg", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(data, 356);
            _sensor[9] = string.Format("{0:F1}barg", value * 0.1);

            value = CalAddress.mGetConverterAddrToInt16(data, 358);
            // Address 358 maps 0 to auto and 1 to manual, while address 370 further down maps 0 to
            // manual and 1 to auto.
            switch(value)
            {
                case 0: // Auto
                    _systemSettings[0] = Res2Str("auto");
                    break;
                case 1: // Manual
                    _systemSettings[0] = Res2Str("manual");
                    break;
                default:
                    _systemSettings[0] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 359);
            switch(value)
            {
                case 0: // Load
                    _systemSettings[1] = Res2Str("load");
                    break;
                case 1: // Unload
                    _systemSettings[1] = Res2Str("unload");
                    break;
                default:
                    _systemSettings[1] = "unknown";
                    break;
            }
            value = CalAddress.mGetConverterAddrToInt16(data, 360);
            switch (value)
            {
                case 0: // 원격
                    _systemSettings[2] = Res2Str("remote");
                    break;
                case 1: // 로컬
                    _systemSettings[2] = Res2Str("local");
                    break;
                default:
                    _systemSettings[2] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 362);
            switch (value)
            {
                case 0: // 자기유지
                    _os[1] = Res2Str("self_holding");
                    break;
                case 1: // 푸시
                    _os[1] = Res2Str("push");
                    break;
                default:
                    _os[1] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 363);
            // The sensor range limits are unscaled whole numbers with "barg", unlike the
            // 0.1-scaled pressure settings around them.
            _sensor[10] = string.Format("{0}barg", value);
            value = CalAddress.mGetConverterAddrToInt16(data, 364);
            _sensor[11] = string.Format("{0}barg", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 365);
            // Address 365 feeds index 3 and address 366 feeds index 2, mirroring the reversed pair
            // at addresses 255 and 256.
            _settings[3] = string.Format("{0:F1}barg", value * 0.1);
            value = CalAddress.mGetConverterAddrToInt16(data, 366);
            _settings[2] = string.Format("{0:F1}barg", value * 0.1);

            // 압축기 재시동
            value = CalAddress.mGetConverterAddrToInt16(data, 367);
            // Zero shows unused; otherwise whole seconds.
            if (value == 0) _param[4] = Res2Str("unused"); else _param[4] = string.Format("{0}{1}", value, Res2Str("sec"));

            // 모터구리스 교환
            value = CalAddress.mGetConverterAddrToInt16(data, 368);
            if (value == 0) _alarmSetting[23] = Res2Str("unused"); else _alarmSetting[23] = string.Format("{0}{1}", value, Res2Str("hours"));

            // 모드
            value = CalAddress.mGetConverterAddrToInt16(data, 369);
            // 0 selects the mode A text and 1 the mode B text.
            switch (value)
            {
                case 0:     // A
                    _systemSettings[3] = Res2Str("mode_a");
                    break;
                case 1:     // B
                    _systemSettings[3] = Res2Str("mode_b");
                    break;
                default:
                    _systemSettings[3] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 370);
            // Here 0 means manual and 1 means auto.
            switch (value)
            {
                case 0:     // 수동
                    _settings[9] = Res2Str("manual");
                    break;
                case 1:     // 자동
                    _settings[9] = Res2Str("auto");
                    break;
                default:
                    _settings[9] = "unknown";
                    break;
            }

            // 인버터
            value = CalAddress.mGetConverterAddrToInt16(data, 371);
            // Only the first inverter value is scaled: raw 15 shows "1.5" plus the sec text. Zero
            // shows unused.
            if (value == 0) _inverter[0] =Res2Str("unused"); else _inverter[0] = string.Format("{0:F1}{1}", value * 0.1, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 372);
            if (value == 0) _inverter[1] = Res2Str("unused"); else _inverter[1] = string.Format("{0}%", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 373);
            if (value == 0) _inverter[3] = Res2Str("unused"); else _inverter[3] = string.Format("{0}{1}", value, Res2Str("sec"));

            value = CalAddress.mGetConverterAddrToInt16(data, 374);
            if (value == 0) _inverter[2] = Res2Str("unused"); else _inverter[2] = string.Format("{0}%", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 375);
            if (value == 0) _inverter[5] = Res2Str("unused"); else _inverter[5] = string.Format("{0}%", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 376);
            if (value == 0) _inverter[6] = Res2Str("unused"); else _inverter[6] = string.Format("{0}%", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 377);
            if (value == 0) _inverter[7] = Res2Str("unused"); else _inverter[7] = string.Format("{0}RPM", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 378);
            if (value == 0) _inverter[8] = Res2Str("unused"); else _inverter[8] = string.Format("{0}RPM", value);

            value = CalAddress.mGetConverterAddrToInt16(data, 393);
            // Read out of address order, after the schedule block's range, and stored at index 4
            // in tenths with "barg".
            if (value == 0) _inverter[4] = Res2Str("unused"); else _inverter[4] = string.Format("{0:F1}barg", value * 0.1);

            // 센서 설정
            value = CalAddress.mGetConverterAddrToInt16(data, 422);
            // Three recognized codes, 0 to 2, each mapped to a Res2Str key; others give "unknown".
            switch (value)
            {
                case 0:     // PT100
                    _sensor[12] = Res2Str("pt_sensor");
                    break;
                case 1:     // NTC10K
                    _sensor[12] = Res2Str("ntc_sensor");
                    break;
                case 2:     // Dual
                    _sensor[12] = Res2Str("dual_sensor");
                    break;
                default:
                    _sensor[12] = "unknown";
                    break;
            }

            // Codes 0 to 3 pick which reading name is shown for the second analog output target.
            value = CalAddress.mGetConverterAddrToInt16(data, 423);
            switch (value)
            {
                case 0:     // 토출압력
                    _os[9] = Res2Str("discharge_press");
                    break;
                case 1:     // 오일압력
                    _os[9] = Res2Str("oil_pressure");
                    break;
                case 2:     // 토출온도
                    _os[9] = Res2Str("discharge_temper");
                    break;
                case 3:     // 오일온도
                    _os[9] = Res2Str("oil_temper");
                    break;
                default:
                    _os[9] = "unknown";
                    break;
            }

            value = CalAddress.mGetConverterAddrToInt16(data, 424);
            // The range limits for the second output are printed unscaled: whole ℃ for 424 and
            // 425, whole "barg" for 426 and 427.
            _os[10] = string.Format("{0}℃", value);
            value = CalAddress.mGetConverterAddrToInt16(data, 425);
            _os[11] = string.Format("{0}℃", value);
            value = CalAddress.mGetConverterAddrToInt16(data, 426);
            _os[12] = string.Format("{0}barg", value);
            value = CalAddress.mGetConverterAddrToInt16(data, 427);
            _os[13] = string.Format("{0}barg", value);

            // One notification after every field has been written. The property setters never
            // notify, so this call is the only signal this class sends that values changed.
            OnPropertyChanged("");
        }

        /// <summary>
        /// Resets decoded state without reading data and without raising a change notification, so
        /// a bound view keeps showing old values until the next notification.
        /// </summary>
        public void Init()
        {
            // Each loop is bounded by the array's own length, so resizing an array here needs no
            // change to the loop.
            for(int i=0;i<_output.Length;i++)
            {
                _output[i] = false;
            }
            for (int i = 0; i < _realtime.Length; i++)
            {
                _realtime[i] = string.Empty;
                // The numeric twin is indexed with _realtime's length, so both arrays must keep
                // the same size. -999 differs from the double.MinValue that Update uses for a
                // disabled sensor.
                _dRealtime[i] = -999;
            } 
            for (int i = 0; i < _op.Length; i++)
            {
                _op[i] = string.Empty;
            }
            for (int i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }
            for (int i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }
            for (int i = 0; i < _run.Length; i++)
            {
                _run[i] = string.Empty;
            }
            for (int i = 0; i < _settings.Length; i++)
            {
                _settings[i] = string.Empty;
            }
            for (int i = 0; i < _param.Length; i++)
            {
                _param[i] = string.Empty;
            }
            for (int i = 0; i < _os.Length; i++)
            {
                _os[i] = string.Empty;
            }
            for (int i = 0; i < _inverter.Length; i++)
            {
                _inverter[i] = string.Empty;
            }
            for (int i = 0; i < _cp.Length; i++)
            {
                _cp[i] = string.Empty;
            }
            for (int i = 0; i < _alarmSetting.Length; i++)
            {
                _alarmSetting[i] = string.Empty;
            }
            for (int i = 0; i < _sensor.Length; i++)
            {
                _sensor[i] = string.Empty;
            }
            for (int i = 0; i < _useSensor.Length; i++)
            {
                _useSensor[i] = false;
            }
            // All eight schedule arrays are cleared with _useDaySchedule.Length as the bound,
            // which holds only while every one of them has seven slots.
            for (int i = 0; i < _useDaySchedule.Length; i++)
            {
                _useDaySchedule[i] = false;
                _schedule1_start_hour[i] = string.Empty;
                _schedule1_start_min[i] = string.Empty;
                _schedule1_finish_hour[i] = string.Empty;
                _schedule1_finish_min[i] = string.Empty;
                _schedule2_start_hour[i] = string.Empty;
                _schedule2_start_min[i] = string.Empty;
                _schedule2_finish_hour[i] = string.Empty;
                _schedule2_finish_min[i] = string.Empty;
            }
            // The master schedule flag is a plain field, not an array, so it is reset separately
            // after the loops.
            _bUseSchedule = false;
        }
    }
}
