/*
 * Turns one device snapshot, a byte array, into display-ready values for a detail view of a
 * compressor and defrost controller. Update reads fixed register numbers through the CalAddress
 * helpers and scales most values by 0.1. It formats them with unit suffixes or Res2Str text and
 * stores the results in private arrays grouped by screen section. The public properties are thin
 * index views over those arrays. Init resets every array to a blank state, Update overwrites slots
 * in place, and each ends with one change notification that carries an empty property name. Until
 * Init runs, string slots hold null and numeric slots hold zero.
 */
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Derives from DetailViewModelBase, which supplies the Res2Str and OnPropertyChanged calls
    /// used below. Each property reads or writes exactly one array slot. Setting a property changes
    /// only the stored value and raises no notification, and the next Update or Init overwrites
    /// whatever was set.
    /// </summary>
    public class DV_SCCoolerHanbell1cyclesTempPressNTCV111Model : DetailViewModelBase
    {
        #region DO
        /// <summary>
        /// The DO_* properties map in order onto _do[0..19]. Update fills indices 0-7 from bits 0-7
        /// of the byte after register 207's position, 8-15 the same way from register 208, and
        /// 16-19 from bits 0-3 of register 209.
        /// </summary>
        public bool DO_Fan { get { return _do[0]; } set { _do[0] = value; } }
        public bool DO_SV { get { return _do[1]; } set { _do[1] = value; } }
        public bool DO_CMain { get { return _do[2]; } set { _do[2] = value; } }
        public bool DO_CY { get { return _do[3]; } set { _do[3] = value; } }
        public bool DO_CD { get { return _do[4]; } set { _do[4] = value; } }
        public bool DO_CR1 { get { return _do[5]; } set { _do[5] = value; } }
        public bool DO_CR2 { get { return _do[6]; } set { _do[6] = value; } }
        /// <summary>
        /// DO_CR3 is _do[7], bit 7 of the register 207 byte. It is the last flag taken from that
        /// byte before the shift to register 208.
        /// </summary>
        public bool DO_CR3 { get { return _do[7]; } set { _do[7] = value; } }
        public bool DO_CR4 { get { return _do[8]; } set { _do[8] = value; } }
        public bool DO_Economizer { get { return _do[9]; } set { _do[9] = value; } }
        public bool DO_Injection { get { return _do[10]; } set { _do[10] = value; } }
        public bool DO_Bypass { get { return _do[11]; } set { _do[11] = value; } }
        public bool DO_OilFan { get { return _do[12]; } set { _do[12] = value; } }
        public bool DO_OBCT { get { return _do[13]; } set { _do[13] = value; } }
        public bool DO_Defrost { get { return _do[14]; } set { _do[14] = value; } }
        public bool DO_Alarm { get { return _do[15]; } set { _do[15] = value; } }
        /// <summary>
        /// DO_CF1 to DO_CF4 are the only four flags in register 209's byte. For example, a byte of
        /// 0x0A sets DO_CF2 and DO_CF4.
        /// </summary>
        public bool DO_CF1 { get { return _do[16]; } set { _do[16] = value; } }
        public bool DO_CF2 { get { return _do[17]; } set { _do[17] = value; } }
        public bool DO_CF3 { get { return _do[18]; } set { _do[18] = value; } }
        public bool DO_CF4 { get { return _do[19]; } set { _do[19] = value; } }
        #endregion

        #region AI
        /// <summary>
        /// AI1-AI8 are preformatted strings in _ai[0..7], filled from registers 222-229 in order.
        /// AI4, AI5, AI6 and AI8 carry a ℃ suffix and the rest carry bar. For example, raw 253 in
        /// register 222 gives AI1 = "25.3bar".
        /// </summary>
        public string AI1 { get { return _ai[0]; } set { _ai[0] = value; } }
        public string AI2 { get { return _ai[1]; } set { _ai[1] = value; } }
        public string AI3 { get { return _ai[2]; } set { _ai[2] = value; } }
        public string AI4 { get { return _ai[3]; } set { _ai[3] = value; } }
        public string AI5 { get { return _ai[4]; } set { _ai[4] = value; } }
        public string AI6 { get { return _ai[5]; } set { _ai[5] = value; } }
        public string AI7 { get { return _ai[6]; } set { _ai[6] = value; } }
        public string AI8 { get { return _ai[7]; } set { _ai[7] = value; } }

        /// <summary>
        /// The four sensor strings come from registers 217-220 in index order. Each is scaled by
        /// 0.1 and given a bar suffix, so raw 12 gives "1.2bar".
        /// </summary>
        public string LPsensor { get { return _sensor[0]; } set { _sensor[0] = value; } }
        public string HPsensor { get { return _sensor[1]; } set { _sensor[1] = value; } }
        public string OPsensor { get { return _sensor[2]; } set { _sensor[2] = value; } }
        public string MPsensor { get { return _sensor[3]; } set { _sensor[3] = value; } }
        /// <summary>
        /// Timeafterstop is the raw integer from register 216 with a literal 초 suffix. No scaling
        /// is applied, so 90 reads "90초".
        /// </summary>
        public string Timeafterstop { get { return _timeafterstop[0]; } set { _timeafterstop[0] = value; } }

        /// <summary>
        /// The SPG strings are registers 231-234 in order: SPG1 HP, SPG1 LP, SPG2 HP, SPG2 LP. Each
        /// is tenths of a bar shown with one decimal.
        /// </summary>
        public string SPG1_HP { get { return _spg[0]; } set { _spg[0] = value; } }
        public string SPG1_LP { get { return _spg[1]; } set { _spg[1] = value; } }
        public string SPG2_HP { get { return _spg[2]; } set { _spg[2] = value; } }
        public string SPG2_LP { get { return _spg[3]; } set { _spg[3] = value; } }
        //리모트
        public string System_Remote { get { return _Remote[0]; } set { _Remote[0] = value; } }

        #endregion

        #region AO
        /// <summary>
        /// AO1 and AO2 come unscaled from registers 213 and 214 with a percent sign, so 75 gives
        /// "75%".
        /// </summary>
        public string AO1 { get { return _ao[0]; } set { _ao[0] = value; } }
        public string AO2 { get { return _ao[1]; } set { _ao[1] = value; } }
        /// <summary>
        /// The Outputcorr pair at indices 2 and 3 is filled much later in Update, from registers
        /// 373 and 374 in the record section, using the same percent format.
        /// </summary>
        public string AO1Outputcorr { get { return _ao[2]; } set { _ao[2] = value; } }
        public string AO2Outputcorr { get { return _ao[3]; } set { _ao[3] = value; } }
        #endregion

        #region System
        /// <summary>
        /// All three system flags come from the single register 260. Run is bit 0, Defrost is bit 2
        /// and Cooling is bit 4, so the array order does not follow the bit order.
        /// </summary>
        public bool System_Run { get { return _system[0]; } set { _system[0] = value; } }
        public bool System_Cooling { get { return _system[1]; } set { _system[1] = value; } }
        public bool System_Defrost { get { return _system[2]; } set { _system[2] = value; } }
        #endregion

        #region Alarm
        /// <summary>
        /// Alarm_* read _alarm by index. Update fills the array from three words: register 261 for
        /// indices 0-15, 262 for 16-27 and 263 for 28-41. Neither a property nor Update uses index
        /// 12.
        /// </summary>
        public bool Alarm_Airblow { get { return _alarm[0]; } set { _alarm[0] = value; } }
        public bool Alarm_Comp { get { return _alarm[1]; } set { _alarm[1] = value; } }
        public bool Alarm_LPIn { get { return _alarm[2]; } set { _alarm[2] = value; } }
        public bool Alarm_HPIn { get { return _alarm[3]; } set { _alarm[3] = value; } }
        public bool Alarm_INT { get { return _alarm[4]; } set { _alarm[4] = value; } }
        public bool Alarm_OilFlow { get { return _alarm[5]; } set { _alarm[5] = value; } }
        public bool Alarm_OilLevel { get { return _alarm[6]; } set { _alarm[6] = value; } }
        public bool Alarm_OilDP { get { return _alarm[7]; } set { _alarm[7] = value; } }
        public bool Alarm_RP { get { return _alarm[8]; } set { _alarm[8] = value; } }
        public bool Alarm_CF1 { get { return _alarm[9]; } set { _alarm[9] = value; } }
        public bool Alarm_CF2 { get { return _alarm[10]; } set { _alarm[10] = value; } }
        public bool Alarm_CF3 { get { return _alarm[11]; } set { _alarm[11] = value; } }
        /// <summary>
        /// Alarm_LPUnstable is bit 13 of register 261. Together with Alarm_HP (bit 14) and
        /// Alarm_HOS (bit 15) it takes the top of that word.
        /// </summary>
        public bool Alarm_LPUnstable { get { return _alarm[13]; } set { _alarm[13] = value; } }
        public bool Alarm_HP { get { return _alarm[14]; } set { _alarm[14] = value; } }
        public bool Alarm_HOS { get { return _alarm[15]; } set { _alarm[15] = value; } }
        public bool Alarm_DischargeHighTemp { get { return _alarm[16]; } set { _alarm[16] = value; } }
        public bool Alarm_OilFan { get { return _alarm[17]; } set { _alarm[17] = value; } }
        public bool Alarm_LowTemp { get { return _alarm[18]; } set { _alarm[18] = value; } }
        public bool Alarm_HighTemp { get { return _alarm[19]; } set { _alarm[19] = value; } }
        public bool Alarm_WaterFlow { get { return _alarm[20]; } set { _alarm[20] = value; } }
        public bool Alarm_Overcooling { get { return _alarm[21]; } set { _alarm[21] = value; } }
        public bool Alarm_OilHighTemp { get { return _alarm[22]; } set { _alarm[22] = value; } }
        public bool Alarm_MP { get { return _alarm[23]; } set { _alarm[23] = value; } }
        public bool Alarm_OilPress { get { return _alarm[24]; } set { _alarm[24] = value; } }
        public bool Alarm_HLSPress { get { return _alarm[25]; } set { _alarm[25] = value; } }
        public bool Alarm_LPress { get { return _alarm[26]; } set { _alarm[26] = value; } }
        public bool Alarm_Motor { get { return _alarm[27]; } set { _alarm[27] = value; } }
        public bool Alarm_LPSensor { get { return _alarm[28]; } set { _alarm[28] = value; } }
        public bool Alarm_HPSensor { get { return _alarm[29]; } set { _alarm[29] = value; } }
        public bool Alarm_OPSensor { get { return _alarm[30]; } set { _alarm[30] = value; } }
        /// <summary>
        /// Alarm_ControlSensor is bit 3 of register 263. The sensor alarms from Alarm_LPSensor
        /// onward occupy bits 0-7 of that word in declaration order.
        /// </summary>
        public bool Alarm_ControlSensor { get { return _alarm[31]; } set { _alarm[31] = value; } }
        public bool Alarm_DischargeSensor { get { return _alarm[32]; } set { _alarm[32] = value; } }
        public bool Alarm_OilSensor { get { return _alarm[33]; } set { _alarm[33] = value; } }
        public bool Alarm_MPSensor { get { return _alarm[34]; } set { _alarm[34] = value; } }
        public bool Alarm_MotorSensor { get { return _alarm[35]; } set { _alarm[35] = value; } }
        public bool Alarm_CommuHP { get { return _alarm[36]; } set { _alarm[36] = value; } }
        public bool Alarm_CommuLP { get { return _alarm[37]; } set { _alarm[37] = value; } }
        public bool Alarm_Presssensor1Commu { get { return _alarm[38]; } set { _alarm[38] = value; } }
        public bool Alarm_CommuOP { get { return _alarm[39]; } set { _alarm[39] = value; } }
        public bool Alarm_CommuMP { get { return _alarm[40]; } set { _alarm[40] = value; } }
        public bool Alarm_Presssensor2Commu { get { return _alarm[41]; } set { _alarm[41] = value; } }

        #endregion

        #region Status

        /// <summary>
        /// DefrostTime is a composed sentence rather than a number; Update builds it from registers
        /// 236-239. It stays empty when both register pairs read zero or below.
        /// </summary>
        public string DefrostTime { get { return _status[0]; } set { _status[0] = value; } }

        /// <summary>
        /// StartTime is register 240 as whole seconds with a literal 초 suffix.
        /// </summary>
        public string StartTime { get { return _status[1]; } set { _status[1] = value; } }

        /// <summary>
        /// RestartTime is _status[3]. It is filled from register 235 while Update is still in its
        /// AI section.
        /// </summary>
        public string RestartTime { get { return _status[3]; } set { _status[3] = value; } }

        /// <summary>
        /// OutageRecoveryTime is _status[4]. It shows either the stop-delay countdown from register
        /// 246 or the recovery countdown from 247, whichever Update picks first.
        /// </summary>
        public string OutageRecoveryTime { get { return _status[4]; } set { _status[4] = value; } }

        /// <summary>
        /// CurrenStep is _status[5], a label chosen by the code in register 249. Codes outside 0-6
        /// show "unknown".
        /// </summary>
        public string CurrenStep { get { return _status[5]; } set { _status[5] = value; } }

        /// <summary>
        /// Step1 to Step4 are _status[6..9], filled from registers 242-245 in that order, each in
        /// whole seconds with 초.
        /// </summary>
        public string Step1 { get { return _status[6]; } set { _status[6] = value; } }

        public string Step2 { get { return _status[7]; } set { _status[7] = value; } }

        public string Step3 { get { return _status[8]; } set { _status[8] = value; } }

        public string Step4 { get { return _status[9]; } set { _status[9] = value; } }

        /// <summary>
        /// Runstatus is _status[10], filled from register 241 in whole seconds.
        /// </summary>
        public string Runstatus { get { return _status[10]; } set { _status[10] = value; } }

        /// <summary>
        /// CompDelay is _status[11], filled from register 250 in whole seconds.
        /// </summary>
        public string CompDelay { get { return _status[11]; } set { _status[11] = value; } }

        /// <summary>
        /// DeforestDelay is _status[12], filled from register 251 with a literal 분 suffix and no
        /// scaling.
        /// </summary>
        public string DeforestDelay { get { return _status[12]; } set { _status[12] = value; } }

        #endregion

        #region Control Parameter   
        /// <summary>
        /// Bit n of register 299 sets _cp[n] for n from 0 to 14, so 0x0003 turns on CP_FanPump and
        /// CP_Comp only.
        /// </summary>
        public bool CP_FanPump { get { return _cp[0]; } set { _cp[0] = value; } }
        public bool CP_Comp { get { return _cp[1]; } set { _cp[1] = value; } }
        public bool CP_LP { get { return _cp[2]; } set { _cp[2] = value; } }
        public bool CP_HP { get { return _cp[3]; } set { _cp[3] = value; } }
        public bool CP_INT { get { return _cp[4]; } set { _cp[4] = value; } }
        public bool CP_OFSMPV { get { return _cp[5]; } set { _cp[5] = value; } }
        public bool CP_OLS { get { return _cp[6]; } set { _cp[6] = value; } }
        public bool CP_ODS { get { return _cp[7]; } set { _cp[7] = value; } }
        public bool CP_OilFan { get { return _cp[8]; } set { _cp[8] = value; } }
        public bool CP_RP { get { return _cp[9]; } set { _cp[9] = value; } }
        public bool CP_Defrost { get { return _cp[10]; } set { _cp[10] = value; } }
        public bool CP_Remote { get { return _cp[11]; } set { _cp[11] = value; } }
        public bool CP_CF1 { get { return _cp[12]; } set { _cp[12] = value; } }
        public bool CP_CF2 { get { return _cp[13]; } set { _cp[13] = value; } }
        public bool CP_CF3 { get { return _cp[14]; } set { _cp[14] = value; } }

        /// <summary>
        /// CP_WaterFlow and CP_Overcooling come from bits 0 and 1 of register 300 and land at
        /// indices 16 and 17.
        /// </summary>
        public bool CP_WaterFlow { get { return _cp[16]; } set { _cp[16] = value; } }
        public bool CP_Overcooling { get { return _cp[17]; } set { _cp[17] = value; } }

        #endregion

        #region Runtime
        /// <summary>
        /// The runtime strings come from registers 359-364 in order. Each is an unscaled count
        /// followed by the hours text from Res2Str.
        /// </summary>
        public string Runtime_AirblowPump { get { return _runtime[0]; } set { _runtime[0] = value; } }
        public string Runtime_Comp { get { return _runtime[1]; } set { _runtime[1] = value; } }
        public string Runtime_CF1 { get { return _runtime[2]; } set { _runtime[2] = value; } }
        public string Runtime_CF2 { get { return _runtime[3]; } set { _runtime[3] = value; } }
        public string Runtime_CF3 { get { return _runtime[4]; } set { _runtime[4] = value; } }
        /// <summary>
        /// Runtime_Motor is the last runtime counter, taken from register 364.
        /// </summary>
        public string Runtime_Motor { get { return _runtime[5]; } set { _runtime[5] = value; } }
        #endregion

        #region Setting Parameter
        /// <summary>
        /// Setting_* hold doubles rather than strings, so formatting is left to the view. They are
        /// NaN after Init, and after Update they hold the raw register times 0.1; raw 65 gives
        /// about 6.5, subject to binary rounding.
        /// </summary>
        public double Setting_Temp { get { return _settings[0]; } set { _settings[0] = value; } }
        public double Setting_TempDev { get { return _settings[1]; } set { _settings[1] = value; } }
        public double Setting_LP { get { return _settings[2]; } set { _settings[2] = value; } }

        /// <summary>
        /// Setting_50_10_Run is _settings[3], taken from register 276. Registers 274 and 275 are
        /// not read, so the indices stay contiguous across that gap.
        /// </summary>
        public double Setting_50_10_Run { get { return _settings[3]; } set { _settings[3] = value; } }
        public double Setting_75_50_Stop { get { return _settings[4]; } set { _settings[4] = value; } }
        public double Setting_75_50_Run { get { return _settings[5]; } set { _settings[5] = value; } }
        public double Setting_100_Stop { get { return _settings[6]; } set { _settings[6] = value; } }
        public double Setting_100_Run { get { return _settings[7]; } set { _settings[7] = value; } }
        #endregion

        #region 제어 콘피그레이션 - 파라미터 설정
        //운전재개 지연시간
        public string ParamSetting_OutageRecovery { get { return _paramSetting[0]; } set { _paramSetting[0] = value; } }
        //정지지연
        public string ParamSetting_StopDelay { get { return _paramSetting[1]; } set { _paramSetting[1] = value; } }
        //압축기 재기동 지연시간
        public string ParamSetting_CompDelay { get { return _paramSetting[2]; } set { _paramSetting[2] = value; } }
        //압축기 재기동 횟수
        public string ParamSetting_CompRestart { get { return _paramSetting[3]; } set { _paramSetting[3] = value; } }
        //팬지연
        public string ParamSetting_CFDelay { get { return _paramSetting[4]; } set { _paramSetting[4] = value; } }
        //DI "0"정지, "1"인정지
        public string ParamSetting_DI6 { get { return _paramSetting[6]; } set { _paramSetting[6] = value; } }
        #endregion

        #region 제어 콘피그레이션 - OS 출력 제어
        //제어조건
        public string OS_ControlType { get { return _os[0]; } set { _os[0] = value; } }
        //에어블로펌프
        public string OS_AirblowPump { get { return _os[1]; } set { _os[1] = value; } }
        //E.V OUT 팬 스텝수
        public string OS_CFStep { get { return _os[2]; } set { _os[2] = value; } }
        //팬 S/W
        public string OS_CFSwitch { get { return _os[3]; } set { _os[3] = value; } }
        //팬 HP 설정
        public string OS_CFHP { get { return _os[4]; } set { _os[4] = value; } }
        //팬 HP Dev
        public string OS_CFHPDev { get { return _os[5]; } set { _os[5] = value; } }
        //LP CONTROL
        public string OS_LPControl { get { return _os[6]; } set { _os[6] = value; } }
        //HP CONTROL
        public string OS_HPControl { get { return _os[7]; } set { _os[7] = value; } }
        //AI7
        public string OS_AI7 { get { return _os[8]; } set { _os[8] = value; } }
        //제품명
        public string OS_Product { get { return _os[9]; } set { _os[9] = value; } }
        //AI8
        public string OS_AI8 { get { return _os[10]; } set { _os[10] = value; } }
        //압력센서
        public string OS_Presssensor { get { return _os[11]; } set { _os[11] = value; } }
        #endregion

        #region  제어 콘피그레이션 - 압축기 제어
        //스크류 압축기 종류
        public string CompControl_ScrewModel { get { return _comp_control[0]; } set { _comp_control[0] = value; } }
        //압축기 가변 타입
        public string CompControl_CompRunType { get { return _comp_control[1]; } set { _comp_control[1] = value; } }
        //YD절환
        public string CompControl_YDSwitch { get { return _comp_control[2]; } set { _comp_control[2] = value; } }
        //50% 용량 운전 단
        public string CompControl_CompStep { get { return _comp_control[3]; } set { _comp_control[3] = value; } }
        //용량제어 사용 = 0, 사용 1
        public string CompControl_50Run { get { return _comp_control[4]; } set { _comp_control[4] = value; } }
        //기동시 운전시간
        public string CompControl_StartTime { get { return _comp_control[5]; } set { _comp_control[5] = value; } }
        //1단 단 소요시간
        public string CompControl_Step1Delay { get { return _comp_control[6]; } set { _comp_control[6] = value; } }
        //2단 단 소요시간
        public string CompControl_Step2Delay { get { return _comp_control[7]; } set { _comp_control[7] = value; } }
        //3단 단 소요시간
        public string CompControl_Step3Delay { get { return _comp_control[8]; } set { _comp_control[8] = value; } }
        //4단 단 소요시간
        public string CompControl_Step4Delay { get { return _comp_control[9]; } set { _comp_control[9] = value; } }
        //정지(재기동)시 무부하 압력 상한
        public string CompControl_StopAndStartOut { get { return _comp_control[10]; } set { _comp_control[10] = value; } }
        //04.06.08 기동시 LSV 출력
        public string CompControl_LSVOutAtStart { get { return _comp_control[11]; } set { _comp_control[11] = value; } }
        //정지타입
        public string CompControl_StopType { get { return _comp_control[12]; } set { _comp_control[12] = value; } }
        //20.05.01 기동시간
        public string CompControl_Startuptime { get { return _comp_control[13]; } set { _comp_control[13] = value; } }
        #endregion

        #region 알람 출력 설정
        //에어블로 팬 펌프
        public string AlarmSetting_AirblowPump { get { return _alarmSetting[0]; } set { _alarmSetting[0] = value; } }
        //압축기
        public string AlarmSetting_Comp { get { return _alarmSetting[1]; } set { _alarmSetting[1] = value; } }
        //LP IN 검지
        public string AlarmSetting_LPIn { get { return _alarmSetting[2]; } set { _alarmSetting[2] = value; } }
        //HP IN 검지
        public string AlarmSetting_HPIn { get { return _alarmSetting[3]; } set { _alarmSetting[3] = value; } }
        //INT검지시간
        public string AlarmSetting_INT { get { return _alarmSetting[4]; } set { _alarmSetting[4] = value; } }
        //오일유량스위치
        public string AlarmSetting_OFSMPV { get { return _alarmSetting[5]; } set { _alarmSetting[5] = value; } }
        //오일레벨스위치
        public string AlarmSetting_OLS { get { return _alarmSetting[6]; } set { _alarmSetting[6] = value; } }
        //오일MPV유량스위치
        public string AlarmSetting_ODS { get { return _alarmSetting[7]; } set { _alarmSetting[7] = value; } }
        //오일팬
        public string AlarmSetting_OilFan { get { return _alarmSetting[8]; } set { _alarmSetting[8] = value; } }
        //리드펌프
        public string AlarmSetting_RP { get { return _alarmSetting[9]; } set { _alarmSetting[9] = value; } }
        //착상(결빙)
        public string AlarmSetting_Defrost { get { return _alarmSetting[10]; } set { _alarmSetting[10] = value; } }
        //원격정지
        public string AlarmSetting_Remote { get { return _alarmSetting[11]; } set { _alarmSetting[11] = value; } }
        //팬1
        public string AlarmSetting_CF1 { get { return _alarmSetting[12]; } set { _alarmSetting[12] = value; } }
        //팬2
        public string AlarmSetting_CF2 { get { return _alarmSetting[13]; } set { _alarmSetting[13] = value; } }
        //팬3
        public string AlarmSetting_CF3 { get { return _alarmSetting[14]; } set { _alarmSetting[14] = value; } }
        //팬4
        public string AlarmSetting_CF4 { get { return _alarmSetting[15]; } set { _alarmSetting[15] = value; } }
        //물유량
        public string AlarmSetting_WaterFlow { get { return _alarmSetting[16]; } set { _alarmSetting[16] = value; } }
        //과냉각
        public string AlarmSetting_Overcooling { get { return _alarmSetting[17]; } set { _alarmSetting[17] = value; } }
        //저압불안정동작차단
        public string AlarmSetting_LPUnstable { get { return _alarmSetting[18]; } set { _alarmSetting[18] = value; } }
        //차압설정
        public string AlarmSetting_DPSet { get { return _alarmSetting[20]; } set { _alarmSetting[20] = value; } }
        //스위치차압
        public string AlarmSetting_DP { get { return _alarmSetting[21]; } set { _alarmSetting[21] = value; } }
        //MPV유량
        public string AlarmSetting_MPSet { get { return _alarmSetting[22]; } set { _alarmSetting[22] = value; } }
        //고온경보
        public string AlarmSetting_HighTemp { get { return _alarmSetting[24]; } set { _alarmSetting[24] = value; } }
        //저온경보
        public string AlarmSetting_LowTemp { get { return _alarmSetting[25]; } set { _alarmSetting[25] = value; } }
        //오일고온경보
        public string AlarmSetting_OilHighTemp { get { return _alarmSetting[26]; } set { _alarmSetting[26] = value; } }
        //오일고온차
        public string AlarmSetting_OilHighTempDev { get { return _alarmSetting[27]; } set { _alarmSetting[27] = value; } }
        //과냉각경보
        public string AlarmSetting_OvercoolingTemp { get { return _alarmSetting[28]; } set { _alarmSetting[28] = value; } }
        //  고압경보
        public string AlarmSetting_HighPress { get { return _alarmSetting[29]; } set { _alarmSetting[29] = value; } }
        //  저압경보
        public string AlarmSetting_LowPress { get { return _alarmSetting[30]; } set { _alarmSetting[30] = value; } }
        // 저압동작시간
        public string AlarmSetting_LowPressdetime { get { return _alarmSetting[31]; } set { _alarmSetting[31] = value; } }
        // 저압차
        public string AlarmSetting_LowPressDev { get { return _alarmSetting[32]; } set { _alarmSetting[32] = value; } }
        // 유압상시간
        public string AlarmSetting_Oilpressdet { get { return _alarmSetting[33]; } set { _alarmSetting[33] = value; } }
        //   고저압차불량
        public string AlarmSetting_HLSPRess { get { return _alarmSetting[34]; } set { _alarmSetting[34] = value; } }
        // 고저압차불량시간
        public string AlarmSetting_HLSPRessdet { get { return _alarmSetting[35]; } set { _alarmSetting[35] = value; } }
        //MP압력경보
        public string AlarmSetting_MP { get { return _alarmSetting[36]; } set { _alarmSetting[36] = value; } }
        //MP압력경보시간
        public string AlarmSetting_MPdet { get { return _alarmSetting[37]; } set { _alarmSetting[37] = value; } }
        #endregion

        #region 센서보정
        //SENSOR사용 선택
        public bool SensorUse_LP { get { return _sensorUse[0]; } set { _sensorUse[0] = value; } }
        public bool SensorUse_HP { get { return _sensorUse[1]; } set { _sensorUse[1] = value; } }
        /// <summary>
        /// SensorUse_OP is true when register 337 reads above zero. The MP flag at index 3 comes
        /// from register 341, after Discharge (339) and Oil (340), so index order does not follow
        /// register order.
        /// </summary>
        public bool SensorUse_OP { get { return _sensorUse[2]; } set { _sensorUse[2] = value; } }
        public bool SensorUse_MP { get { return _sensorUse[3]; } set { _sensorUse[3] = value; } }
        public bool SensorUse_Control { get { return _sensorUse[4]; } set { _sensorUse[4] = value; } }
        public bool SensorUse_Discharge { get { return _sensorUse[5]; } set { _sensorUse[5] = value; } }
        public bool SensorUse_Oil { get { return _sensorUse[6]; } set { _sensorUse[6] = value; } }
        public bool SensorUse_Motor { get { return _sensorUse[7]; } set { _sensorUse[7] = value; } }
        // 압력 보정값 
        public string SensorCal_LP { get { return _sensor_cal[0]; } set { _sensor_cal[0] = value; } }
        /// <summary>
        /// The pressure calibrations for LP, HP and OP come from registers 343-345. The MP
        /// calibration at index 3 comes from register 349, after the temperature calibrations.
        /// </summary>
        public string SensorCal_HP { get { return _sensor_cal[1]; } set { _sensor_cal[1] = value; } }
        public string SensorCal_OP { get { return _sensor_cal[2]; } set { _sensor_cal[2] = value; } }
        /// <summary>
        /// SensorCal_MP is tenths of a bar, so a signed offset such as -3 would read "-0.3bar".
        /// </summary>
        public string SensorCal_MP { get { return _sensor_cal[3]; } set { _sensor_cal[3] = value; } }
        // 온도 보정값 
        public string SensorCal_ControlTemp { get { return _sensor_cal[4]; } set { _sensor_cal[4] = value; } }
        /// <summary>
        /// The temperature calibrations come from registers 346-348 for Control, Discharge and Oil,
        /// and from 350 for Motor. Each is in tenths of a degree, so -12 shows "-1.2℃".
        /// </summary>
        public string SensorCal_DischargeTemp { get { return _sensor_cal[5]; } set { _sensor_cal[5] = value; } }
        public string SensorCal_OilTemp { get { return _sensor_cal[6]; } set { _sensor_cal[6] = value; } }
        /// <summary>
        /// SensorCal_Motor is the last calibration read. It follows the MP pressure calibration,
        /// which is read from register 349.
        /// </summary>
        public string SensorCal_Motor { get { return _sensor_cal[7]; } set { _sensor_cal[7] = value; } }
        #endregion

        #region 토출가스바이패스
        //압축기 정지온도
        public string DischargeGas_CompStopTemp { get { return _discharge_gas[0]; } set { _discharge_gas[0] = value; } }
        /// <summary>
        /// DischargeGas_InjectionOut comes from register 352: 0 gives the unused text, 1 gives the
        /// used text, and any other code gives "unknown".
        /// </summary>
        public string DischargeGas_InjectionOut { get { return _discharge_gas[1]; } set { _discharge_gas[1] = value; } }
        //바이패스 히팅온도
        public string DischargeGas_InjectionOutTemp { get { return _discharge_gas[2]; } set { _discharge_gas[2] = value; } }
        //바이패스 정지온도차
        public string DischargeGas_InjectionStopDev { get { return _discharge_gas[3]; } set { _discharge_gas[3] = value; } }
        #endregion

        #region 레코드통신
        //레코드 통신 설정
        public string Record_AO1 { get { return _record[0]; } set { _record[0] = value; } }
        /// <summary>
        /// Record_AO2 uses the same three-way mapping as Record_AO1, on register 370 instead of
        /// 369: 0 gives the control_temper text, 1 "LP" and 2 "HP".
        /// </summary>
        public string Record_AO2 { get { return _record[1]; } set { _record[1] = value; } }
        /// <summary>
        /// The temperature limits come from registers 377 (upper) and 378 (lower) in tenths of a
        /// degree.
        /// </summary>
        public string Record_TempUpperLimit { get { return _record[2]; } set { _record[2] = value; } }
        public string Record_TempLowerLimit { get { return _record[3]; } set { _record[3] = value; } }
        /// <summary>
        /// The pressure limits are read in crossed order: register 379 fills the lower limit at
        /// index 5 and 380 fills the upper limit at index 4.
        /// </summary>
        public string Record_PressureUpperLimit { get { return _record[4]; } set { _record[4] = value; } }
        public string Record_PressureLowerLimit { get { return _record[5]; } set { _record[5] = value; } }
        #endregion

        #region 제어 콘피그레이션 - MOTOR
        /// <summary>
        /// MOTOR_ indices 0-3 come from registers 355-358 in the first motor section. Indices 4-5
        /// come from 423-424 near the end of Update.
        /// </summary>
        public string MOTOR_Protectiontemp { get { return _motor[0]; } set { _motor[0] = value; } }
        public string MOTOR_75Dev { get { return _motor[1]; } set { _motor[1] = value; } }
        public string MOTOR_50Dev { get { return _motor[2]; } set { _motor[2] = value; } }
        public string MOTOR_StopDev { get { return _motor[3]; } set { _motor[3] = value; } }
        /// <summary>
        /// MOTOR_CoolTemp and MOTOR_CoolDev are filled only in the final motor section, in tenths
        /// of a degree.
        /// </summary>
        public string MOTOR_CoolTemp { get { return _motor[4]; } set { _motor[4] = value; } }
        public string MOTOR_CoolDev { get { return _motor[5]; } set { _motor[5] = value; } }
        /// <summary>
        /// MOTOR_RunMode comes from register 425: 0 gives the unit_cooler text, 1 the chiller text,
        /// and anything else "unknown".
        /// </summary>
        public string MOTOR_RunMode { get { return _motor[6]; } set { _motor[6] = value; } }
        #endregion
        #region 착상제어
        /// <summary>
        /// Defrost_Type comes from register 381: 0 gives the unused text, 1 heater and 2 natural.
        /// Other codes show "unknown".
        /// </summary>
        public string Defrost_Type { get { return _defrost[0]; } set { _defrost[0] = value; } }
        /// <summary>
        /// Defrost_Run comes from register 382. Codes 0-3 select the cycle, input, cycle_count or
        /// comp_run_time text, and other codes show "unknown".
        /// </summary>
        public string Defrost_Run { get { return _defrost[1]; } set { _defrost[1] = value; } }
        /// <summary>
        /// Defrost_Cycle (register 383, hours text) and Defrost_Time (384, minute text) are shown
        /// unscaled.
        /// </summary>
        public string Defrost_Cycle { get { return _defrost[2]; } set { _defrost[2] = value; } }
        public string Defrost_Time { get { return _defrost[3]; } set { _defrost[3] = value; } }
        #endregion
        #region 착상시간 카운트
        /// <summary>
        /// DefrostCount_Count is the only string in this group. It is held in the separate _decount
        /// array and filled from register 385 with a literal 회 suffix.
        /// </summary>
        public string DefrostCount_Count { get { return _decount[0]; } set { _decount[0] = value; } }
        /// <summary>
        /// The step counters are ints, set to int.MinValue by Init. Step n Hour sits at index 2n-1
        /// and is filled from register 385+n. Step n Min sits at index 2n and is filled from
        /// register 395+n. For example, Step3Hour is index 5 from register 388 and Step3Min is
        /// index 6 from register 398.
        /// </summary>
        public int DefrostCount_Step1Hour { get { return _defrost_count[1]; } set { _defrost_count[1] = value; } }
        public int DefrostCount_Step1Min { get { return _defrost_count[2]; } set { _defrost_count[2] = value; } }
        public int DefrostCount_Step2Hour { get { return _defrost_count[3]; } set { _defrost_count[3] = value; } }
        public int DefrostCount_Step2Min { get { return _defrost_count[4]; } set { _defrost_count[4] = value; } }
        public int DefrostCount_Step3Hour { get { return _defrost_count[5]; } set { _defrost_count[5] = value; } }
        public int DefrostCount_Step3Min { get { return _defrost_count[6]; } set { _defrost_count[6] = value; } }
        public int DefrostCount_Step4Hour { get { return _defrost_count[7]; } set { _defrost_count[7] = value; } }
        /// <summary>
        /// Step4Min is index 8, read from register 399. Minutes are read as a second block after
        /// all ten hour values.
        /// </summary>
        public int DefrostCount_Step4Min { get { return _defrost_count[8]; } set { _defrost_count[8] = value; } }
        public int DefrostCount_Step5Hour { get { return _defrost_count[9]; } set { _defrost_count[9] = value; } }
        public int DefrostCount_Step5Min { get { return _defrost_count[10]; } set { _defrost_count[10] = value; } }
        public int DefrostCount_Step6Hour { get { return _defrost_count[11]; } set { _defrost_count[11] = value; } }
        public int DefrostCount_Step6Min { get { return _defrost_count[12]; } set { _defrost_count[12] = value; } }
        public int DefrostCount_Step7Hour { get { return _defrost_count[13]; } set { _defrost_count[13] = value; } }
        public int DefrostCount_Step7Min { get { return _defrost_count[14]; } set { _defrost_count[14] = value; } }
        public int DefrostCount_Step8Hour { get { return _defrost_count[15]; } set { _defrost_count[15] = value; } }
        public int DefrostCount_Step8Min { get { return _defrost_count[16]; } set { _defrost_count[16] = value; } }
        public int DefrostCount_Step9Hour { get { return _defrost_count[17]; } set { _defrost_count[17] = value; } }
        public int DefrostCount_Step9Min { get { return _defrost_count[18]; } set { _defrost_count[18] = value; } }
        public int DefrostCount_Step10Hour { get { return _defrost_count[19]; } set { _defrost_count[19] = value; } }
        /// <summary>
        /// Step10Min is index 20, the last slot of the 21-slot array, read from register 405.
        /// </summary>
        public int DefrostCount_Step10Min { get { return _defrost_count[20]; } set { _defrost_count[20] = value; } }
        #endregion

        #region 착상지연설정
        /// <summary>
        /// The three defrost delays come from registers 406-408 in minutes. A zero value shows the
        /// unused text.
        /// </summary>
        public string DefrostDelay_Airblow { get { return _defrost_delay[0]; } set { _defrost_delay[0] = value; } }
        public string DefrostDelay_Cooling { get { return _defrost_delay[1]; } set { _defrost_delay[1] = value; } }
        public string DefrostDelay_HighTempAlarm { get { return _defrost_delay[2]; } set { _defrost_delay[2] = value; } }
        #endregion
        #region
        /// <summary>
        /// The Press_ strings come from registers 411-414 in tenths of a bar. They have no unused
        /// marker, so zero shows "0.0bar".
        /// </summary>
        public string Press_LowPressProtect { get { return _Press[0]; } set { _Press[0] = value; } }
        public string Press_LowPressProtectdev { get { return _Press[1]; } set { _Press[1] = value; } }
        public string Press_HMSPress { get { return _Press[2]; } set { _Press[2] = value; } }
        public string Press_HMSPressdev { get { return _Press[3]; } set { _Press[3] = value; } }
        #endregion
        #region 오일팬 제어설정
        /// <summary>
        /// The OilFan setting and its differential come from registers 409 and 410, in tenths of a
        /// degree.
        /// </summary>
        public string OilFan_SettingTemp { get { return _oilfan[0]; } set { _oilfan[0] = value; } }
        public string OilFan_SettingTempDev { get { return _oilfan[1]; } set { _oilfan[1] = value; } }
        #endregion
        #region 오일히터 제어설정
        /// <summary>
        /// The OBCT setting and its differential come from registers 415 and 416, in tenths of a
        /// degree.
        /// </summary>
        public string OBCT_SettingTemp { get { return _obct[0]; } set { _obct[0] = value; } }
        public string OBCT_SettingTempDev { get { return _obct[1]; } set { _obct[1] = value; } }
        #endregion
        /// <summary>
        /// Decodes one snapshot section by section, in a fixed order, writing straight into the
        /// backing arrays. Switch-mapped codes outside their known set become the literal
        /// "unknown", while plain numbers are shown as read with no range check. A single
        /// OnPropertyChanged call at the end publishes everything at once.
        /// </summary>
        public void Update(byte[] data)
        {
            // Null input returns at once, so every field keeps its last value and no notification
            // is raised.
            if (data == null)
                return;
            // Only an empty array is rejected here. A shorter non-empty array still reaches the
            // reads below, and data[absAddress + 1] throws IndexOutOfRangeException past its end,
            // which leaves the sections before it already written and no notification raised.
            if (data.Length == 0)
                return;

            // val is reused as scratch storage for every register read. absAddress holds the
            // position returned for the current DO register.
            int val = 0;
            int absAddress = 0;

            #region DO

            // mGetConverterAddressPos returns a position into data for register 207, and the flags
            // are taken from the byte after it, with bit n giving _do[n]. For example, a byte of
            // 0x05 sets DO_Fan and DO_CMain and clears the other six.
            absAddress = CalAddress.mGetConverterAddressPos(207);
            _do[0] = (data[absAddress + 1] & (1 << 0)) > 0;
            _do[1] = (data[absAddress + 1] & (1 << 1)) > 0;
            _do[2] = (data[absAddress + 1] & (1 << 2)) > 0;
            _do[3] = (data[absAddress + 1] & (1 << 3)) > 0;
            _do[4] = (data[absAddress + 1] & (1 << 4)) > 0;
            _do[5] = (data[absAddress + 1] & (1 << 5)) > 0;
            _do[6] = (data[absAddress + 1] & (1 << 6)) > 0;
            _do[7] = (data[absAddress + 1] & (1 << 7)) > 0;

            // Register 208's byte fills _do[8..15] with the index shifted by eight. For example,
            // bit 6 gives _do[14], which is DO_Defrost.
            absAddress = CalAddress.mGetConverterAddressPos(208);
            _do[8] = (data[absAddress + 1] & (1 << 0)) > 0;
            _do[9] = (data[absAddress + 1] & (1 << 1)) > 0;
            _do[10] = (data[absAddress + 1] & (1 << 2)) > 0;
            _do[11] = (data[absAddress + 1] & (1 << 3)) > 0;
            _do[12] = (data[absAddress + 1] & (1 << 4)) > 0;
            _do[13] = (data[absAddress + 1] & (1 << 5)) > 0;
            _do[14] = (data[absAddress + 1] & (1 << 6)) > 0;
            _do[15] = (data[absAddress + 1] & (1 << 7)) > 0;

            // Register 209 contributes only four flags; bits 4-7 of its byte are not examined.
            absAddress = CalAddress.mGetConverterAddressPos(209);

            _do[16] = (data[absAddress + 1] & (1 << 0)) > 0;
            _do[17] = (data[absAddress + 1] & (1 << 1)) > 0;
            _do[18] = (data[absAddress + 1] & (1 << 2)) > 0;
            _do[19] = (data[absAddress + 1] & (1 << 3)) > 0;
            #endregion

            #region AI

            // The AO outputs are whole percent with no scaling or clamping, so a raw 120 would
            // show "120%".
            val = CalAddress.mGetConverterAddrToInt16(data, 213);
            _ao[0] = string.Format("{0}%", val);

            val = CalAddress.mGetConverterAddrToInt16(data, 214);
            _ao[1] = string.Format("{0}%", val);

            // Register 216 gets a literal 초 suffix rather than Res2Str text, like the other second
            // counts in the status block.
            val = CalAddress.mGetConverterAddrToInt16(data, 216);
            _timeafterstop[0] = string.Format("{0}초", val);

            // Registers 217-220 are tenths of a bar. Raw 35 formats with F1 as "3.5bar" and a
            // value of -5 as "-0.5bar". The decimal separator follows the current culture, because
            // no format provider is passed.
            val = CalAddress.mGetConverterAddrToInt16(data, 217);
            _sensor[0] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 218);
            _sensor[1] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 219);
            _sensor[2] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 220);
            _sensor[3] = string.Format("{0:F1}bar", val * 0.1);


            // The AI channels follow one pattern: read register, multiply by 0.1 and format with
            // one decimal. Only the unit suffix changes between channels.
            val = CalAddress.mGetConverterAddrToInt16(data, 222);
            _ai[0] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 223);
            _ai[1] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 224);
            _ai[2] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 225);
            // _ai[3], _ai[4], _ai[5] and _ai[7] are tenths of a degree, so 215 gives "21.5℃".
            // _ai[6] in between reverts to bar.
            _ai[3] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 226);
            _ai[4] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 227);
            _ai[5] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 228);
            // Register 228 feeds _ai[6] and is the only bar reading among AI4 to AI8.
            _ai[6] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 229);
            _ai[7] = string.Format("{0:F1}℃", val * 0.1);



            // Registers 231-234 fill _spg[0..3] in order, each in tenths of a bar. Register 230 is
            // not read.
            val = CalAddress.mGetConverterAddrToInt16(data, 231);
            _spg[0] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 232);
            _spg[1] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 233);
            _spg[2] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 234);
            _spg[3] = string.Format("{0:F1}bar", val * 0.1);

            // Register 235 fills RestartTime in the status array, even though it is read in this
            // section. This slot is written only here.
            val = CalAddress.mGetConverterAddrToInt16(data, 235);
            _status[3] = string.Format("{0}초", val);

            #endregion
            #region Status
            // Two countdown pairs feed DefrostTime. Registers 236/237 are read first, and 238/239
            // are read only when both of those are zero or below.
            int h = CalAddress.mGetConverterAddrToInt16(data, 236);
            int m = CalAddress.mGetConverterAddrToInt16(data, 237);
            // With h = 3 and m = 7, the first pair yields the remain_time_stop_to_defrost text,
            // then "3", the minute text, " 07" and the sec text. D2 pads m to two digits, and in
            // this pair h is labelled with the minute text and m with the sec text.
            if (h > 0 || m > 0)
                _status[0] = string.Format("{0}: {1}{2} {3:D2}{4}", Res2Str("remain_time_stop_to_defrost"), h, Res2Str("minute"), m, Res2Str("sec"));
            else
            {
                // The second pair uses the hours and minute labels. For example, h = 12 and m = 0
                // give the remain_time_to_defrost text, "12", the hours text, " 00" and the minute
                // text.
                h = CalAddress.mGetConverterAddrToInt16(data, 238);
                m = CalAddress.mGetConverterAddrToInt16(data, 239);
                // When both pairs read zero or below, DefrostTime is set empty and the view shows
                // nothing.
                if (h > 0 || m > 0)
                    _status[0] = string.Format("{0}: {1}{2} {3:D2}{4}", Res2Str("remain_time_to_defrost"), h, Res2Str("hours"), m, Res2Str("minute"));
                else
                    _status[0] = string.Empty;
            }
            // Register 240 fills StartTime in whole seconds.
            val = CalAddress.mGetConverterAddrToInt16(data, 240);
            _status[1] = string.Format("{0}초", val);

            // Register 241 fills _status[10] (Runstatus), between StartTime and the step times.
            val = CalAddress.mGetConverterAddrToInt16(data, 241);
            _status[10] = string.Format("{0}초", val);

            // Registers 242-245 fill Step1-Step4 (_status[6..9]) in order, each as whole seconds
            // with 초.
            val = CalAddress.mGetConverterAddrToInt16(data, 242);
            _status[6] = string.Format("{0}초", val);
            val = CalAddress.mGetConverterAddrToInt16(data, 243);
            _status[7] = string.Format("{0}초", val);
            val = CalAddress.mGetConverterAddrToInt16(data, 244);
            _status[8] = string.Format("{0}초", val);
            val = CalAddress.mGetConverterAddrToInt16(data, 245);
            _status[9] = string.Format("{0}초", val);

            // The stop delay takes precedence. When register 246 is positive, its remaining time
            // is shown and register 247 is not read.
            val = CalAddress.mGetConverterAddrToInt16(data, 246);
            if (val > 0)
                _status[4] = string.Format("{0}: {1}{2}", Res2Str("remain_time_stop_delay"), val, Res2Str("sec"));
            else
            {
                // The outage recovery time from register 247 is shown only when no stop delay is
                // pending. Both registers at zero or below leave OutageRecoveryTime empty.
                val = CalAddress.mGetConverterAddrToInt16(data, 247);
                if (val > 0)
                    _status[4] = string.Format("{0}: {1}{2}", Res2Str("remain_time_outage_recovery"), val, Res2Str("sec"));
                else
                    _status[4] = string.Empty;
            }

            // Register 248 selects one of two fixed Korean labels; any other value, negatives
            // included, shows "unknown".
            val = CalAddress.mGetConverterAddrToInt16(data, 248);
            switch (val)
            {
                case 0: _Remote[0] = "리모트 해제"; break;
                case 1: _Remote[0] = "리모트 정지"; break;
                default: _Remote[0] = "unknown"; break;

            }
            // Register 249 maps codes 0-6 to step labels. Codes 0, 1 and 4-6 go through Res2Str,
            // while codes 2 and 3 use fixed strings.
            val = CalAddress.mGetConverterAddrToInt16(data, 249);
            switch (val)
            {
                case 0: _status[5] = Res2Str("stop_step"); break;
                case 1: _status[5] = Res2Str("start_step"); break;
                case 2: _status[5] = "기동 단계"; break;
                case 3: _status[5] = "10%단계"; break;
                case 4: _status[5] = Res2Str("fifty_percent_step"); break;
                case 5: _status[5] = Res2Str("seventy_five_percent_step"); break;
                case 6: _status[5] = Res2Str("one_hundred_percent_step"); break;
                default: _status[5] = "unknown"; break;
            }

            // Register 250 fills CompDelay in whole seconds.
            val = CalAddress.mGetConverterAddrToInt16(data, 250);
            _status[11] = string.Format("{0}초", val);

            // Register 251 fills DeforestDelay with a literal 분 suffix.
            val = CalAddress.mGetConverterAddrToInt16(data, 251);
            _status[12] = string.Format("{0}분", val);
            #endregion

            #region System
            // Register 260 is read once and tested bit by bit. A value of 0x11 sets System_Run and
            // System_Cooling and clears System_Defrost.
            val = CalAddress.mGetConverterAddrToInt16(data, 260);
            _system[0] = (val & (1 << 0)) > 0;
            _system[2] = (val & (1 << 2)) > 0;
            _system[1] = (val & (1 << 4)) > 0;
            #endregion

            #region Alarm

            // The alarm words are read with the UInt16 helper. Bit n of register 261 sets
            // _alarm[n] for n in 0-11 and 13-15, so 0x8001 raises Alarm_Airblow and Alarm_HOS.
            val = CalAddress.mGetConverterAddrToUInt16(data, 261);
            _alarm[0] = (val & (1 << 0)) > 0;
            _alarm[1] = (val & (1 << 1)) > 0;
            _alarm[2] = (val & (1 << 2)) > 0;
            _alarm[3] = (val & (1 << 3)) > 0;
            _alarm[4] = (val & (1 << 4)) > 0;
            _alarm[5] = (val & (1 << 5)) > 0;
            _alarm[6] = (val & (1 << 6)) > 0;
            _alarm[7] = (val & (1 << 7)) > 0;
            _alarm[8] = (val & (1 << 8)) > 0;
            _alarm[9] = (val & (1 << 9)) > 0;
            _alarm[10] = (val & (1 << 10)) > 0;
            _alarm[11] = (val & (1 << 11)) > 0;
            // Bit 12 of register 261 is not examined, so the jump goes straight from index 11 to
            // index 13.
            _alarm[13] = (val & (1 << 13)) > 0;
            _alarm[14] = (val & (1 << 14)) > 0;
            _alarm[15] = (val & (1 << 15)) > 0;

            // Register 262 maps bits 0-11 to _alarm[16..27], an offset of 16. Bits 12-15 are not
            // examined.
            val = CalAddress.mGetConverterAddrToUInt16(data, 262);
            _alarm[16] = (val & (1 << 0)) > 0;
            _alarm[17] = (val & (1 << 1)) > 0;
            _alarm[18] = (val & (1 << 2)) > 0;
            _alarm[19] = (val & (1 << 3)) > 0;
            _alarm[20] = (val & (1 << 4)) > 0;
            _alarm[21] = (val & (1 << 5)) > 0;
            _alarm[22] = (val & (1 << 6)) > 0;
            _alarm[23] = (val & (1 << 7)) > 0;
            _alarm[24] = (val & (1 << 8)) > 0;
            _alarm[25] = (val & (1 << 9)) > 0;
            _alarm[26] = (val & (1 << 10)) > 0;
            _alarm[27] = (val & (1 << 11)) > 0;


            // Register 263 maps bits 0-13 to _alarm[28..41], an offset of 28. For example, bit 8
            // sets Alarm_CommuHP.
            val = CalAddress.mGetConverterAddrToUInt16(data, 263);
            _alarm[28] = (val & (1 << 0)) > 0;
            _alarm[29] = (val & (1 << 1)) > 0;
            _alarm[30] = (val & (1 << 2)) > 0;
            _alarm[31] = (val & (1 << 3)) > 0;
            _alarm[32] = (val & (1 << 4)) > 0;
            _alarm[33] = (val & (1 << 5)) > 0;
            _alarm[34] = (val & (1 << 6)) > 0;
            _alarm[35] = (val & (1 << 7)) > 0;
            _alarm[36] = (val & (1 << 8)) > 0;
            _alarm[37] = (val & (1 << 9)) > 0;
            _alarm[38] = (val & (1 << 10)) > 0;
            _alarm[39] = (val & (1 << 11)) > 0;
            _alarm[40] = (val & (1 << 12)) > 0;
            _alarm[41] = (val & (1 << 13)) > 0;
            #endregion
            #region 제어 콘피그레이션 - 파라미터 설정
            // Registers 266-270 fill _paramSetting[0..4]. Zero shows the unused text, and any
            // other value, negatives included, shows the number followed by the sec text, so 30
            // gives "30" plus the sec text.
            val = CalAddress.mGetConverterAddrToInt16(data, 266);
            _paramSetting[0] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            val = CalAddress.mGetConverterAddrToInt16(data, 267);
            _paramSetting[1] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            val = CalAddress.mGetConverterAddrToInt16(data, 268);
            _paramSetting[2] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            val = CalAddress.mGetConverterAddrToInt16(data, 269);
            _paramSetting[3] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            val = CalAddress.mGetConverterAddrToInt16(data, 270);
            _paramSetting[4] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));

            // Registers 271-273 and 276-280 are stored as doubles scaled by 0.1, not as strings.
            // Negative raw values stay negative.
            val = CalAddress.mGetConverterAddrToInt16(data, 271);
            _settings[0] = val * 0.1;
            val = CalAddress.mGetConverterAddrToInt16(data, 272);
            _settings[1] = val * 0.1;
            val = CalAddress.mGetConverterAddrToInt16(data, 273);
            _settings[2] = val * 0.1;

            // Registers 274 and 275 are not read, so register 276 fills _settings[3].
            val = CalAddress.mGetConverterAddrToInt16(data, 276);
            _settings[3] = val * 0.1;
            val = CalAddress.mGetConverterAddrToInt16(data, 277);
            _settings[4] = val * 0.1;
            val = CalAddress.mGetConverterAddrToInt16(data, 278);
            _settings[5] = val * 0.1;
            val = CalAddress.mGetConverterAddrToInt16(data, 279);
            _settings[6] = val * 0.1;
            val = CalAddress.mGetConverterAddrToInt16(data, 280);
            _settings[7] = val * 0.1;
            #endregion

            #region 제어 콘피그레이션 - OS 출력 제어
            // Register 281 sets OS_AirblowPump to the manual text (0) or the auto text (1), and
            // any other code to "unknown".
            val = CalAddress.mGetConverterAddrToInt16(data, 281);
            switch (val)
            {
                case 0: _os[1] = Res2Str("manual"); break;
                case 1: _os[1] = Res2Str("auto"); break;
                default: _os[1] = "unknown"; break;
            }

            // Register 282 is stored in the compressor-control array as CompControl_LSVOutAtStart,
            // mapped to unused or used text, with any other code giving "unknown".
            val = CalAddress.mGetConverterAddrToInt16(data, 282);
            if (val == 0) _comp_control[11] = Res2Str("unused"); else if (val == 1) _comp_control[11] = Res2Str("used"); else _comp_control[11] = "unknown";
            // Register 283 chooses the OS_Presssensor label: 0 gives "AI" and 1 gives "SPG-FC".
            val = CalAddress.mGetConverterAddrToInt16(data, 283);
            switch (val)
            {
                case 0: _os[11] = "AI"; break;
                case 1: _os[11] = "SPG-FC"; break;
                default: _os[11] = "unknown"; break;
            }

            // For register 284, zero shows the unused text and any other value, negatives
            // included, shows the number with the step text, so 3 gives "3" plus the step text.
            val = CalAddress.mGetConverterAddrToInt16(data, 284);

            switch (val)
            {
                case 0: _os[2] = Res2Str("unused"); break;
                default: _os[2] = string.Format("{0}{1}", val, Res2Str("step")); break;
            }

            // Register 285 picks one of two fan switching texts, sequencial_switching or
            // integral_shift.
            val = CalAddress.mGetConverterAddrToInt16(data, 285);
            switch (val)
            {
                case 0: _os[3] = Res2Str("sequencial_switching"); break;
                case 1: _os[3] = Res2Str("integral_shift"); break;
                default: _os[3] = "unknown"; break;
            }
            // Registers 286 and 287 fill the fan HP setting and its differential in tenths of a
            // bar.
            val = CalAddress.mGetConverterAddrToInt16(data, 286);
            _os[4] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 287);
            _os[5] = string.Format("{0:F1}bar", val * 0.1);

            // Register 288 is the only compressor timing here that is scaled by 0.1 before the sec
            // text, so 15 gives "1.5" plus the sec text. Zero means unused.
            val = CalAddress.mGetConverterAddrToInt16(data, 288);
            _comp_control[2] = val == 0 ? Res2Str("unused") : string.Format("{0:F1}{1}", val * 0.1, Res2Str("sec"));

            // Register 289 chooses between the step1_2 and step3_2 keys.
            val = CalAddress.mGetConverterAddrToInt16(data, 289);
            switch (val)
            {
                case 0: _comp_control[3] = Res2Str("step1_2"); break;
                case 1: _comp_control[3] = Res2Str("step3_2"); break;
                default: _comp_control[3] = "unknown"; break;
            }
            // Register 290 fills CompControl_StartTime in seconds, with zero shown as unused.
            val = CalAddress.mGetConverterAddrToInt16(data, 290);
            _comp_control[5] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));

            //기동시간
            val = CalAddress.mGetConverterAddrToInt16(data, 291);
            // Register 291 lands in index 13 (CompControl_Startuptime), not index 6. The step
            // times then follow from register 292 onward.
            _comp_control[13] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //1단 단 소요시간
            val = CalAddress.mGetConverterAddrToInt16(data, 292);
            // Register 292 fills the step 1 time. Register 293 is not read, and step 2 comes from
            // register 294.
            _comp_control[6] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));


            //2단 단 소요시간
            val = CalAddress.mGetConverterAddrToInt16(data, 294);
            // Registers 294-296 fill the step 2-4 times in indices 7-9 by the same zero-is-unused
            // rule.
            _comp_control[7] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //3단 단소요시간.
            val = CalAddress.mGetConverterAddrToInt16(data, 295);
            _comp_control[8] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //4단 단 소요시간
            val = CalAddress.mGetConverterAddrToInt16(data, 296);
            _comp_control[9] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //정지(재기동)시 무부하 압력 상한
            val = CalAddress.mGetConverterAddrToInt16(data, 297);
            // Register 297 is shown with the sec text like the neighbouring timings, with zero
            // meaning unused.
            _comp_control[10] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //정지타입
            val = CalAddress.mGetConverterAddrToInt16(data, 298);
            // Register 298 selects the stop type: 0 gives the time text, 1 pressure and 2
            // time_press. Other codes show "unknown".
            switch (val)
            {
                case 0: _comp_control[12] = Res2Str("time"); break;
                case 1: _comp_control[12] = Res2Str("pressure"); break;
                case 2: _comp_control[12] = Res2Str("time_press"); break;
                default: _comp_control[12] = "unknown"; break;
            }

            // Register 299 is a bit word. Bit n sets _cp[n] for n from 0 to 14, and bit 15 is not
            // examined.
            val = CalAddress.mGetConverterAddrToUInt16(data, 299);
            _cp[0] = (val & (1 << 0)) > 0;
            _cp[1] = (val & (1 << 1)) > 0;
            _cp[2] = (val & (1 << 2)) > 0;
            _cp[3] = (val & (1 << 3)) > 0;
            _cp[4] = (val & (1 << 4)) > 0;
            _cp[5] = (val & (1 << 5)) > 0;
            _cp[6] = (val & (1 << 6)) > 0;
            _cp[7] = (val & (1 << 7)) > 0;
            _cp[8] = (val & (1 << 8)) > 0;
            _cp[9] = (val & (1 << 9)) > 0;
            _cp[10] = (val & (1 << 10)) > 0;
            _cp[11] = (val & (1 << 11)) > 0;
            _cp[12] = (val & (1 << 12)) > 0;
            _cp[13] = (val & (1 << 13)) > 0;
            _cp[14] = (val & (1 << 14)) > 0;

            // Register 300 contributes only bits 0 and 1, written to _cp[16] and _cp[17].
            val = CalAddress.mGetConverterAddrToUInt16(data, 300);
            _cp[16] = (val & (1 << 0)) > 0;
            _cp[17] = (val & (1 << 1)) > 0;

            #endregion

            #region 제어 콘피그레이션 - 알람 출력 설정
            //  에어블로우 팬 펌프
            val = CalAddress.mGetConverterAddrToInt16(data, 301);
            // Registers 301-315 fill _alarmSetting[0..14] by one rule: zero shows the unused text,
            // and any other value shows the number with the sec text.
            _alarmSetting[0] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //압축기
            val = CalAddress.mGetConverterAddrToInt16(data, 302);
            _alarmSetting[1] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //LP IN 검지
            val = CalAddress.mGetConverterAddrToInt16(data, 303);
            _alarmSetting[2] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //HP IN 검지
            val = CalAddress.mGetConverterAddrToInt16(data, 304);
            _alarmSetting[3] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //INT검지시간
            val = CalAddress.mGetConverterAddrToInt16(data, 305);
            _alarmSetting[4] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //오일유량 스위치
            val = CalAddress.mGetConverterAddrToInt16(data, 306);
            _alarmSetting[5] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 오일레벨 스위치
            val = CalAddress.mGetConverterAddrToInt16(data, 307);
            _alarmSetting[6] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 오일 MPV 유량 스위치
            val = CalAddress.mGetConverterAddrToInt16(data, 308);
            _alarmSetting[7] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //오일팬
            val = CalAddress.mGetConverterAddrToInt16(data, 309);
            _alarmSetting[8] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //리드펌프
            val = CalAddress.mGetConverterAddrToInt16(data, 310);
            _alarmSetting[9] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            //착상(결빙)
            val = CalAddress.mGetConverterAddrToInt16(data, 311);
            _alarmSetting[10] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 원격정지
            val = CalAddress.mGetConverterAddrToInt16(data, 312);
            _alarmSetting[11] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 팬1
            val = CalAddress.mGetConverterAddrToInt16(data, 313);
            _alarmSetting[12] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 팬2
            val = CalAddress.mGetConverterAddrToInt16(data, 314);
            _alarmSetting[13] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 팬3
            val = CalAddress.mGetConverterAddrToInt16(data, 315);
            _alarmSetting[14] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));

            // 물 유량
            val = CalAddress.mGetConverterAddrToInt16(data, 317);
            // Register 316 is not read. Registers 317 and 318 fill indices 16 and 17 by the same
            // zero-is-unused rule.
            _alarmSetting[16] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 과냉각
            val = CalAddress.mGetConverterAddrToInt16(data, 318);
            _alarmSetting[17] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));
            // 저압 불안정 동작차단
            val = CalAddress.mGetConverterAddrToInt16(data, 319);
            // The LP-unstable value is shown even when it is zero, with the count text and no
            // unused case.
            _alarmSetting[18] = string.Format("{0}{1}", val, Res2Str("count"));
            // 고온경보
            val = CalAddress.mGetConverterAddrToInt16(data, 320);
            // The high and low temperature alarm limits treat exactly -451 as unused. Any other
            // value is tenths of a degree, so -450 shows "-45.0℃".
            _alarmSetting[24] = val == -451 ? Res2Str("unused") : string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 321);
            _alarmSetting[25] = val == -451 ? Res2Str("unused") : string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 322);
            // The oil high-temperature limit uses zero as its unused marker instead.
            _alarmSetting[26] = val == 0 ? Res2Str("unused") : string.Format("{0:F1}℃", val * 0.1);

            // The oil high-temperature differential in register 323 has no unused case, so zero
            // shows "0.0℃".
            val = CalAddress.mGetConverterAddrToInt16(data, 323);
            _alarmSetting[27] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 324);
            // Register 324 goes to index 20 (DPSet) in bar, with zero shown as unused. Register
            // 325 goes to index 21 as plain seconds.
            _alarmSetting[20] = val == 0 ? Res2Str("unused") : string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 325);
            _alarmSetting[21] = string.Format("{0}{1}", val, Res2Str("sec"));

            val = CalAddress.mGetConverterAddrToInt16(data, 326);
            // The high and low pressure alarm limits treat exactly -11 as unused, so -10 still
            // shows "-1.0bar".
            _alarmSetting[29] = val == -11 ? Res2Str("unused") : string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 327);
            _alarmSetting[30] = val == -11 ? Res2Str("unused") : string.Format("{0:F1}bar", val * 0.1);

            // Register 328 is plain seconds with no unused case, and register 329 is a bar
            // differential with no unused case.
            val = CalAddress.mGetConverterAddrToInt16(data, 328);
            _alarmSetting[31] = string.Format("{0}{1}", val, Res2Str("sec"));

            // Register 329 fills AlarmSetting_LowPressDev, so zero shows "0.0bar".
            val = CalAddress.mGetConverterAddrToInt16(data, 329);
            _alarmSetting[32] = string.Format("{0:F1}bar", val * 0.1);

            // Register 330 is seconds, with zero shown as unused.
            val = CalAddress.mGetConverterAddrToInt16(data, 330);
            _alarmSetting[33] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("sec"));

            // Registers 331 and 333 are bar values with zero shown as unused. Registers 332 and
            // 334 are always shown as seconds.
            val = CalAddress.mGetConverterAddrToInt16(data, 331);
            _alarmSetting[34] = val == 0 ? Res2Str("unused") : string.Format("{0:F1}bar", val * 0.1);

            // Register 332 follows 331 as its time setting, shown even when zero.
            val = CalAddress.mGetConverterAddrToInt16(data, 332);
            _alarmSetting[35] = string.Format("{0}{1}", val, Res2Str("sec"));
            val = CalAddress.mGetConverterAddrToInt16(data, 333);
            _alarmSetting[36] = val == 0 ? Res2Str("unused") : string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 334);
            _alarmSetting[37] = string.Format("{0}{1}", val, Res2Str("sec"));
            #endregion

            #region 제어 콘피그레이션 - 센서보정
            // The sensor use flags are positive-is-on, so 0 and any negative value both give
            // false. Registers 336 and 338 are not read here.
            val = CalAddress.mGetConverterAddrToInt16(data, 337);
            _sensorUse[2] = val > 0;
            val = CalAddress.mGetConverterAddrToInt16(data, 339);
            _sensorUse[5] = val > 0;
            val = CalAddress.mGetConverterAddrToInt16(data, 340);
            _sensorUse[6] = val > 0;
            val = CalAddress.mGetConverterAddrToInt16(data, 341);
            _sensorUse[3] = val > 0;
            val = CalAddress.mGetConverterAddrToInt16(data, 342);
            _sensorUse[7] = val > 0;


            // The pressure calibrations are read first, with register 349 feeding MP at index 3
            // after the temperature reads.
            val = CalAddress.mGetConverterAddrToInt16(data, 343);
            _sensor_cal[0] = string.Format("{0:F1}bar", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 344);
            _sensor_cal[1] = string.Format("{0:F1}bar", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 345);
            _sensor_cal[2] = string.Format("{0:F1}bar", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 346);
            _sensor_cal[4] = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 347);
            _sensor_cal[5] = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 348);
            _sensor_cal[6] = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 349);
            // Register 349 fills the MP pressure calibration, out of index order, before register
            // 350 fills the Motor temperature calibration.
            _sensor_cal[3] = string.Format("{0:F1}bar", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 350);
            _sensor_cal[7] = string.Format("{0:F1}℃", val * 0.1);
            #endregion

            #region 토출가스바이패스
            // Register 351 fills the compressor stop temperature in tenths of a degree.
            val = CalAddress.mGetConverterAddrToInt16(data, 351);

            _discharge_gas[0] = string.Format("{0:F1}℃", val * 0.1);

            // Register 352 is a 0/1 switch, shown as unused or used text, with anything else
            // giving "unknown".
            val = CalAddress.mGetConverterAddrToInt16(data, 352);
            switch (val)
            {
                case 0: _discharge_gas[1] = Res2Str("unused"); break;
                case 1: _discharge_gas[1] = Res2Str("used"); break;
                default: _discharge_gas[1] = "unknown"; break;
            }
            // Registers 353 and 354 fill the bypass heating temperature and its stop differential
            // in tenths of a degree.
            val = CalAddress.mGetConverterAddrToInt16(data, 353);
            _discharge_gas[2] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 354);
            _discharge_gas[3] = string.Format("{0:F1}℃", val * 0.1);
            #endregion

            #region 모터 보호
            // Registers 355-358 fill _motor[0..3] in tenths of a degree. Indices 4-6 are filled in
            // the final section.
            val = CalAddress.mGetConverterAddrToInt16(data, 355);
            _motor[0] = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 356);
            _motor[1] = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 357);
            _motor[2] = string.Format("{0:F1}℃", val * 0.1);
            val = CalAddress.mGetConverterAddrToInt16(data, 358);
            _motor[3] = string.Format("{0:F1}℃", val * 0.1);
            #endregion


            #region Runtime
            // The runtime counters are shown unscaled as whole numbers followed by the hours text.
            val = CalAddress.mGetConverterAddrToUInt16(data, 359);
            _runtime[0] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToUInt16(data, 360);
            _runtime[1] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToUInt16(data, 361);
            _runtime[2] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToUInt16(data, 362);
            _runtime[3] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToUInt16(data, 363);
            _runtime[4] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToUInt16(data, 364);
            _runtime[5] = string.Format("{0}{1}", val, Res2Str("hours"));
            #endregion

            #region 레코드통신

            //레코드 통신 설정
            val = CalAddress.mGetConverterAddrToInt16(data, 369);
            // Register 369 selects which value the first record output carries: the control_temper
            // text, "LP" or "HP", with other codes giving "unknown".
            switch (val)
            {
                case 0: _record[0] = Res2Str("control_temper"); break;
                case 1: _record[0] = "LP"; break;
                case 2: _record[0] = "HP"; break;
                default: _record[0] = "unknown"; break;
            }

            // Register 370 applies the same selection to the second record output.
            val = CalAddress.mGetConverterAddrToInt16(data, 370);
            switch (val)
            {
                case 0: _record[1] = Res2Str("control_temper"); break;
                case 1: _record[1] = "LP"; break;
                case 2: _record[1] = "HP"; break;
                default: _record[1] = "unknown"; break;
            }

            // Registers 373 and 374 fill the AO correction slots _ao[2] and _ao[3] as whole
            // percent.
            val = CalAddress.mGetConverterAddrToInt16(data, 373);
            _ao[2] = string.Format("{0}%", val);

            val = CalAddress.mGetConverterAddrToInt16(data, 374);
            _ao[3] = string.Format("{0}%", val);

            // Registers 377 and 378 fill the upper and lower temperature limits.
            val = CalAddress.mGetConverterAddrToInt16(data, 377);
            _record[2] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 378);
            _record[3] = string.Format("{0:F1}℃", val * 0.1);

            // Register 379 fills the lower pressure limit at index 5 and register 380 fills the
            // upper limit at index 4.
            val = CalAddress.mGetConverterAddrToInt16(data, 379);
            _record[5] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 380);
            _record[4] = string.Format("{0:F1}bar", val * 0.1);
            #endregion


            #region 착상제어
            // Register 381 selects the defrost type text.
            val = CalAddress.mGetConverterAddrToInt16(data, 381);
            switch (val)
            {
                case 0: _defrost[0] = Res2Str("unused"); break;
                case 1: _defrost[0] = Res2Str("heater"); break;
                case 2: _defrost[0] = Res2Str("natural"); break;
                default: _defrost[0] = "unknown"; break;
            }

            // Register 382 selects one of four defrost run modes.
            val = CalAddress.mGetConverterAddrToInt16(data, 382);
            switch (val)
            {
                case 0: _defrost[1] = Res2Str("cycle"); break;
                case 1: _defrost[1] = Res2Str("input"); break;
                case 2: _defrost[1] = Res2Str("cycle_count"); break;
                case 3: _defrost[1] = Res2Str("comp_run_time"); break;
                default: _defrost[1] = "unknown"; break;
            }
            // The cycle from register 383 is shown in hours and the duration from register 384 in
            // minutes, both unscaled.
            val = CalAddress.mGetConverterAddrToInt16(data, 383);
            _defrost[2] = string.Format("{0}{1}", val, Res2Str("hours"));

            val = CalAddress.mGetConverterAddrToInt16(data, 384);
            _defrost[3] = string.Format("{0}{1}", val, Res2Str("minute"));

            // The defrost count from register 385 uses a literal 회 suffix instead of Res2Str text.
            val = CalAddress.mGetConverterAddrToInt16(data, 385);
            _decount[0] = string.Format("{0}{1}", val, "회");

            #endregion
            #region 착상시간카운트
            // The hour values for steps 1-10 come from consecutive registers 386-395 and fill the
            // odd indices 1, 3, …, 19.
            _defrost_count[1] = CalAddress.mGetConverterAddrToInt16(data, 386);
            _defrost_count[3] = CalAddress.mGetConverterAddrToInt16(data, 387);
            _defrost_count[5] = CalAddress.mGetConverterAddrToInt16(data, 388);
            _defrost_count[7] = CalAddress.mGetConverterAddrToInt16(data, 389);
            _defrost_count[9] = CalAddress.mGetConverterAddrToInt16(data, 390);
            _defrost_count[11] = CalAddress.mGetConverterAddrToInt16(data, 391);
            _defrost_count[13] = CalAddress.mGetConverterAddrToInt16(data, 392);
            _defrost_count[15] = CalAddress.mGetConverterAddrToInt16(data, 393);
            _defrost_count[17] = CalAddress.mGetConverterAddrToInt16(data, 394);
            _defrost_count[19] = CalAddress.mGetConverterAddrToInt16(data, 395);

            // The minute values for steps 1-10 come from registers 396-405 and fill the even
            // indices 2, 4, …, 20, so step n's hour and minute registers are ten apart.
            _defrost_count[2] = CalAddress.mGetConverterAddrToInt16(data, 396);
            _defrost_count[4] = CalAddress.mGetConverterAddrToInt16(data, 397);
            _defrost_count[6] = CalAddress.mGetConverterAddrToInt16(data, 398);
            _defrost_count[8] = CalAddress.mGetConverterAddrToInt16(data, 399);
            _defrost_count[10] = CalAddress.mGetConverterAddrToInt16(data, 400);
            _defrost_count[12] = CalAddress.mGetConverterAddrToInt16(data, 401);
            _defrost_count[14] = CalAddress.mGetConverterAddrToInt16(data, 402);
            _defrost_count[16] = CalAddress.mGetConverterAddrToInt16(data, 403);
            _defrost_count[18] = CalAddress.mGetConverterAddrToInt16(data, 404);
            _defrost_count[20] = CalAddress.mGetConverterAddrToInt16(data, 405);
            #endregion
            #region 착상지연설정
            // Registers 406-408 fill the three defrost delays in minutes, with zero shown as
            // unused.
            val = CalAddress.mGetConverterAddrToInt16(data, 406);
            _defrost_delay[0] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("minute"));

            val = CalAddress.mGetConverterAddrToInt16(data, 407);
            _defrost_delay[1] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("minute"));

            val = CalAddress.mGetConverterAddrToInt16(data, 408);
            _defrost_delay[2] = val == 0 ? Res2Str("unused") : string.Format("{0}{1}", val, Res2Str("minute"));

            #endregion
            #region
            // Registers 411-414 are read before 409 and 410. The order has no effect because every
            // read here goes to its own slot.
            val = CalAddress.mGetConverterAddrToInt16(data, 411);
            _Press[0] = string.Format("{0:F1}bar", val*0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 412);
            _Press[1] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 413);
            _Press[2] = string.Format("{0:F1}bar", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 414);
            _Press[3] = string.Format("{0:F1}bar", val * 0.1);
            #endregion



            #region 오일팬제어
            // Registers 409 and 410 fill the oil fan setting and its differential in tenths of a
            // degree.
            val = CalAddress.mGetConverterAddrToInt16(data, 409);
            _oilfan[0] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 410);
            _oilfan[1] = string.Format("{0:F1}℃", val * 0.1);
            #endregion


            #region 오일히터제어
            // Registers 415 and 416 fill the OBCT setting and its differential in tenths of a
            // degree.
            val = CalAddress.mGetConverterAddrToInt16(data, 415);
            _obct[0] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 416);
            _obct[1] = string.Format("{0:F1}℃", val * 0.1);
            #endregion

            #region 모터보호
            // Registers 423 and 424 fill _motor[4] and _motor[5]. Registers 417-422 are not read.
            val = CalAddress.mGetConverterAddrToInt16(data, 423);
            _motor[4] = string.Format("{0:F1}℃", val * 0.1);

            val = CalAddress.mGetConverterAddrToInt16(data, 424);
            _motor[5] = string.Format("{0:F1}℃", val * 0.1);

            // Register 425 selects the motor run-mode text.
            val = CalAddress.mGetConverterAddrToInt16(data, 425);
            switch (val)
            {
                case 0: _motor[6] = Res2Str("unit_cooler"); break;
                case 1: _motor[6] = Res2Str("chiller"); break;
                default: _motor[6] = "unknown"; break;
            }
            #endregion
            // An empty property name, by the INotifyPropertyChanged convention, tells bindings
            // that all properties may have changed, so one call covers every field written above.
            OnPropertyChanged("");
        }

        #region field
        /// <summary>
        /// _do has one slot per DO_* property, 20 in all.
        /// </summary>
        private bool[] _do = new bool[20];
        private bool[] _sm = new bool[4];
        private string[] _ai = new string[10];
        private string[] _sensor = new string[4];
        public string[] _timeafterstop = new string[1];
        private string[] _spg = new string[4];
        private string[] _Remote = new string[1];
        private string[] _ao = new string[4];
        private bool[] _system = new bool[3];
        /// <summary>
        /// _alarm needs 42 slots because the highest index used, by Alarm_Presssensor2Commu, is 41.
        /// </summary>
        private bool[] _alarm = new bool[42];
        /// <summary>
        /// _status holds both the formatted second counts and composed sentences such as
        /// DefrostTime and OutageRecoveryTime.
        /// </summary>
        private string[] _status = new string[13];
        private bool[] _cp = new bool[18];
        private string[] _runtime = new string[6];
        /// <summary>
        /// _settings is the only double array. Init sets it to NaN and Update to raw × 0.1.
        /// </summary>
        private double[] _settings = new double[8];
        private string[] _paramSetting = new string[7];
        private string[] _os = new string[12];
        private string[] _comp_control = new string[14];
        /// <summary>
        /// _alarmSetting needs 38 slots because its highest index, 37, holds the MP alarm time.
        /// </summary>
        private string[] _alarmSetting = new string[38];
        private bool[] _sensorUse = new bool[8];
        private string[] _sensor_cal = new string[8];
        private string[] _discharge_gas = new string[5];
        private string[] _record = new string[6];
        private string[] _motor = new string[7];
        private string[] _defrost = new string[6];
        private string[] _decount = new string[1];
        /// <summary>
        /// _defrost_count holds raw ints with hours at odd and minutes at even indices. Index 0 has
        /// no property.
        /// </summary>
        private int[] _defrost_count = new int[21];
        private string[] _defrost_delay = new string[3];
        private string[] _Press = new string[4];
        private string[] _oilfan = new string[2];
        private string[] _obct = new string[2];
        #endregion
        /// <summary>
        /// Restores a blank state: strings become empty, flags false, settings NaN and defrost
        /// counters int.MinValue. It then raises one notification so views clear. The arrays are
        /// not reallocated, so their sizes stay fixed.
        /// </summary>
        public void Init()
        {
            int i;
            // One shared index serves every loop. Each array is cleared to its own Length, so loop
            // order has no effect.
            for (i = 0; i < _Press.Length; i++)
            {
                _Press[i] = string.Empty;
            }
            for (i = 0; i < _do.Length; i++)
            {
                _do[i] = false;
            }
            for (i = 0; i < _sm.Length; i++)
            {
                _sm[i] = false;
            }
            for (i = 0; i < _ai.Length; i++)
            {
                _ai[i] = string.Empty;
            }
            for (i = 0; i < _spg.Length; i++)
            {
                _spg[i] = string.Empty;
            }
            for (i = 0; i < _motor.Length; i++)
            {
                _motor[i] = string.Empty;
            }
            for (i = 0; i < _Remote.Length; i++)
            {
                _Remote[i] = string.Empty;
            }
            for (i = 0; i < _sensor.Length; i++)
            {
                _sensor[i] = string.Empty;
            }
            for (i = 0; i < _timeafterstop.Length; i++)
            {
                _timeafterstop[i] = string.Empty;
            }
            for (i = 0; i < _ao.Length; i++)
            {
                _ao[i] = string.Empty;
            }
            for (i = 0; i < _system.Length; i++)
            {
                _system[i] = false;
            }
            for (i = 0; i < _alarm.Length; i++)
            {
                _alarm[i] = false;
            }
            for (i = 0; i < _status.Length; i++)
            {
                _status[i] = string.Empty;
            }
            for (i = 0; i < _cp.Length; i++)
            {
                _cp[i] = false;
            }
            for (i = 0; i < _runtime.Length; i++)
            {
                _runtime[i] = string.Empty;
            }
            // NaN, unlike 0, cannot be mistaken for a decoded 0.0 setting, and it compares unequal
            // to every value, including itself.
            for (i = 0; i < _settings.Length; i++)
            {
                _settings[i] = double.NaN;
            }
            for (i = 0; i < _paramSetting.Length; i++)
            {
                _paramSetting[i] = string.Empty;
            }
            for (i = 0; i < _os.Length; i++)
            {
                _os[i] = string.Empty;
            }
            for (i = 0; i < _comp_control.Length; i++)
            {
                _comp_control[i] = string.Empty;
            }
            for (i = 0; i < _alarmSetting.Length; i++)
            {
                _alarmSetting[i] = string.Empty;
            }
            for (i = 0; i < _sensorUse.Length; i++)
            {
                _sensorUse[i] = false;
            }
            for (i = 0; i < _sensor_cal.Length; i++)
            {
                _sensor_cal[i] = string.Empty;
            }
            for (i = 0; i < _discharge_gas.Length; i++)
            {
                _discharge_gas[i] = string.Empty;
            }
            for (i = 0; i < _record.Length; i++)
            {
                _record[i] = string.Empty;
            }
            for (i = 0; i < _defrost.Length; i++)
            {
                _defrost[i] = string.Empty;
            }
            for (i = 0; i < _decount.Length; i++)
            {
                _decount[i] = string.Empty;
            }
            // int.MinValue marks a counter that Update has not filled yet. A view comparing
            // against it can tell a missing value from a real 0.
            for (i = 0; i < _defrost_count.Length; i++)
            {
                _defrost_count[i] = int.MinValue;
            }
            for (i = 0; i < _oilfan.Length; i++)
            {
                _oilfan[i] = string.Empty;
            }
            for (i = 0; i < _obct.Length; i++)
            {
                _obct[i] = string.Empty;
            }
            for (i = 0; i < _defrost_delay.Length; i++)
            {
                _defrost_delay[i] = string.Empty;
            }
            // Raising the notification with an empty name lets bound views reread every property
            // in the blank state at once.
            OnPropertyChanged("");
        }
    }
}
