/*
 * Decodes a controller data buffer into the text and numbers a screw cooler detail view binds to.
 * Update reads signed 16-bit registers through CalAddress and passes most of them through the
 * private Text helper. Text scales a value by a power of ten and, for the group at 248-252, shows
 * a zero as the unused resource text. The step setpoints go into doubles, and two coded registers
 * are mapped through switches onto enums whose zero means none. Init clears strings to empty,
 * numbers to zero, flags to false and both enums to NONE. Both methods end with one notification
 * covering all properties.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330. Update reads each setting the view hands to its setup dialogs at the
    /// register the view writes it to, scaled by the view's multiplier (shown as "unused" where the
    /// view's dialog treats 0 as unused). No file gives a register for the other members (outputs,
    /// states, names), so those keep their defaults.
    /// </summary>
    public class DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model : DetailViewModelBase
    {
        /// <summary>
        /// String members have no initializer, so they hold null until Init or Update assigns them.
        /// Update fills only some of them; Init sets all of them to empty.
        /// </summary>
        public string AbnormalSetting_Comp { get; set; }
        public string AbnormalSetting_Injection { get; set; }
        public string AbnormalSetting_InjectionDelay { get; set; }
        public string AbnormalSetting_InjectionDev { get; set; }
        public string AlarmAOSetting_PressureLower { get; set; }
        public string AlarmAOSetting_PressureUpper { get; set; }
        public string AlarmAOSetting_TempLower { get; set; }
        public string AlarmAOSetting_TempUpper { get; set; }
        /// <summary>
        /// Alarm and setting texts from Text are bare numbers, without the unit suffix the lock
        /// V100 model appends.
        /// </summary>
        public string AlarmSetting_AirblowPump { get; set; }
        public string AlarmSetting_CF1 { get; set; }
        public string AlarmSetting_CF2 { get; set; }
        public string AlarmSetting_CF3 { get; set; }
        public string AlarmSetting_CF4 { get; set; }
        public string AlarmSetting_Comp { get; set; }
        public string AlarmSetting_DP { get; set; }
        public string AlarmSetting_DPSet { get; set; }
        public string AlarmSetting_Defrost { get; set; }
        public string AlarmSetting_HP { get; set; }
        public string AlarmSetting_HPIn { get; set; }
        public string AlarmSetting_HighTemp { get; set; }
        public string AlarmSetting_INT { get; set; }
        public string AlarmSetting_LPIn { get; set; }
        public string AlarmSetting_LPUnstable { get; set; }
        public string AlarmSetting_LowTemp { get; set; }
        public string AlarmSetting_MP { get; set; }
        public string AlarmSetting_MPSet { get; set; }
        public string AlarmSetting_ODS { get; set; }
        public string AlarmSetting_OFSMPV { get; set; }
        public string AlarmSetting_OLS { get; set; }
        public string AlarmSetting_OilFan { get; set; }
        public string AlarmSetting_OilHighTemper { get; set; }
        public string AlarmSetting_OilHighTemperDev { get; set; }
        public string AlarmSetting_Overcooling { get; set; }
        public string AlarmSetting_RP { get; set; }
        public string AlarmSetting_Remote { get; set; }
        public string AlarmSetting_SupercoolingTemp { get; set; }
        public string AlarmSetting_WaterFlow { get; set; }
        public string CompControl_50Run { get; set; }
        public string CompControl_StartTime { get; set; }
        public string CompControl_Step1Delay { get; set; }
        public string CompControl_Step2Delay { get; set; }
        public string CompControl_Step3Delay { get; set; }
        public string CompControl_Step4Delay { get; set; }
        public string CompControl_StopAndStartOut { get; set; }
        public string CompControl_YDSwitch { get; set; }
        /// <summary>
        /// This is decoded by the switch in Update rather than by a cast, because the enum numbers
        /// sit one above the register codes.
        /// </summary>
        public CONTROL_TYPE ControlType { get; set; }
        public bool DO_CD { get; set; }
        public bool DO_CF1 { get; set; }
        public bool DO_CF2 { get; set; }
        public bool DO_CF3 { get; set; }
        public bool DO_CF4 { get; set; }
        public bool DO_CMain { get; set; }
        public bool DO_CY { get; set; }
        public bool DO_Defrost { get; set; }
        public bool DO_Fan { get; set; }
        public bool DO_SV { get; set; }
        public int DefrostCount_Step10Hour { get; set; }
        public int DefrostCount_Step10Min { get; set; }
        public int DefrostCount_Step1Hour { get; set; }
        public int DefrostCount_Step1Min { get; set; }
        public int DefrostCount_Step2Hour { get; set; }
        public int DefrostCount_Step2Min { get; set; }
        public int DefrostCount_Step3Hour { get; set; }
        public int DefrostCount_Step3Min { get; set; }
        public int DefrostCount_Step4Hour { get; set; }
        public int DefrostCount_Step4Min { get; set; }
        public int DefrostCount_Step5Hour { get; set; }
        public int DefrostCount_Step5Min { get; set; }
        public int DefrostCount_Step6Hour { get; set; }
        public int DefrostCount_Step6Min { get; set; }
        public int DefrostCount_Step7Hour { get; set; }
        public int DefrostCount_Step7Min { get; set; }
        public int DefrostCount_Step8Hour { get; set; }
        public int DefrostCount_Step8Min { get; set; }
        public int DefrostCount_Step9Hour { get; set; }
        public int DefrostCount_Step9Min { get; set; }
        public string DefrostDelay_Airblow { get; set; }
        public string DefrostDelay_Cooling { get; set; }
        public string DefrostDelay_HighTemp { get; set; }
        public string DefrostSetting_DefrostCycle { get; set; }
        public string DefrostSetting_DefrostTime { get; set; }
        public string DefrostSetting_RunCount { get; set; }
        public string ETC_DI1_Name { get; set; }
        public string InjectionControl_OnTemp { get; set; }
        public string InjectionControl_TempDev { get; set; }
        public string OS_CFHP { get; set; }
        public string OS_CFHPDev { get; set; }
        public string OilFanControl_OnTemp { get; set; }
        public string OilFanControl_TempDev { get; set; }
        public string ParamSetting_CFDelay { get; set; }
        public string ParamSetting_CompDelay { get; set; }
        public string ParamSetting_CompRestart { get; set; }
        public string ParamSetting_ECO { get; set; }
        public string ParamSetting_OutageRecovery { get; set; }
        public string ParamSetting_StopDelay { get; set; }
        /// <summary>
        /// The screw model comes from register 272 and is mapped through a switch in the same way
        /// as ControlType.
        /// </summary>
        public SCREW_MODEL Screw { get; set; }
        public string SensorCal_ControlTemp { get; set; }
        public string SensorCal_DischargeTemp { get; set; }
        public string SensorCal_HP { get; set; }
        public string SensorCal_LP { get; set; }
        public string SensorCal_MP { get; set; }
        public string SensorCal_OP { get; set; }
        public string SensorCal_OilTemp { get; set; }
        public string SensorCal_SupercoolingTemp { get; set; }
        /// <summary>
        /// The setpoint doubles hold the raw register times 0.1, so 125 becomes 12.5, and any
        /// binary rounding stays in the double.
        /// </summary>
        public double Setting_100_Run { get; set; }
        public double Setting_100_Stop { get; set; }
        public double Setting_50_10_Run { get; set; }
        public double Setting_75_50_Run { get; set; }
        public double Setting_75_50_Stop { get; set; }
        public double Setting_LP { get; set; }
        public double Setting_Temp { get; set; }
        public double Setting_TempDev { get; set; }

        /// <summary>Register 263 (the view writes the control method there): 0 pressure, 1 temperature, 2 both.</summary>
        public enum CONTROL_TYPE : byte
        {
            /// <summary>
            /// NONE takes 0 so that a fresh or reset model and any unmatched register code both
            /// decode to no control type. Register code 0 therefore maps to PRESSURE, whose numeric
            /// value is 1.
            /// </summary>
            NONE = 0,
            PRESSURE,
            TEMPERATURE,
            TEMP_PRESS,
        }

        /// <summary>Register 272 (the view writes the screw model there): 0 CSH, 1 HS64, 2 HS74, 3 Hanbell.</summary>
        public enum SCREW_MODEL : byte
        {
            /// <summary>
            /// With NONE at 0, the models sit one above the codes in register 272: code 0 gives CSH
            /// (1) and code 3 gives HANBELL (4).
            /// </summary>
            NONE = 0,
            CSH,
            HS64,
            HS74,
            HANBELL
        }

        /// <summary>Forced-defrost bit of register 244, as the sibling SC cooler views write it (0x02).</summary>
        public enum ENUM_FORCED_DEFROSTING_TYPE : byte
        {
            IN = 0x02
        }

        /// <summary>
        /// For the shared settings this reads the same registers as the lock V100 and V103 models.
        /// It shows them through Text as bare numbers rather than value-and-unit strings.
        /// </summary>
        public void Update(byte[] data)
        {
            // Null or empty input returns before any assignment and without a notification, so a
            // reset model keeps its Init values.
            if (data == null) return;
            if (data.Length == 0) return;

            // Times and counts use no decimals and no unused mapping, so a raw 0 shows as 0. For
            // example, register 289 holding 45 gives "45".
            AlarmSetting_AirblowPump = Text(CalAddress.mGetConverterAddrToInt16(data, 289), 0, false);
            AlarmSetting_CF1 = Text(CalAddress.mGetConverterAddrToInt16(data, 301), 0, false);
            AlarmSetting_CF2 = Text(CalAddress.mGetConverterAddrToInt16(data, 302), 0, false);
            AlarmSetting_CF3 = Text(CalAddress.mGetConverterAddrToInt16(data, 303), 0, false);
            AlarmSetting_CF4 = Text(CalAddress.mGetConverterAddrToInt16(data, 304), 0, false);
            AlarmSetting_Comp = Text(CalAddress.mGetConverterAddrToInt16(data, 290), 0, false);
            AlarmSetting_DP = Text(CalAddress.mGetConverterAddrToInt16(data, 309), 0, false);
            // The DP set point is one-decimal tenths, so a raw 15 gives "1.5", while the DP time
            // beside it at 309 stays an integer.
            AlarmSetting_DPSet = Text(CalAddress.mGetConverterAddrToInt16(data, 308), 1, false);
            AlarmSetting_Defrost = Text(CalAddress.mGetConverterAddrToInt16(data, 299), 0, false);
            AlarmSetting_HP = Text(CalAddress.mGetConverterAddrToInt16(data, 390), 1, false);
            AlarmSetting_HPIn = Text(CalAddress.mGetConverterAddrToInt16(data, 292), 0, false);
            AlarmSetting_HighTemp = Text(CalAddress.mGetConverterAddrToInt16(data, 310), 1, false);
            AlarmSetting_INT = Text(CalAddress.mGetConverterAddrToInt16(data, 293), 0, false);
            AlarmSetting_LPIn = Text(CalAddress.mGetConverterAddrToInt16(data, 291), 0, false);
            AlarmSetting_LPUnstable = Text(CalAddress.mGetConverterAddrToInt16(data, 307), 0, false);
            AlarmSetting_LowTemp = Text(CalAddress.mGetConverterAddrToInt16(data, 311), 1, false);
            // For the MP pair, 395 is the alarm time as an integer and 394 is the set point in
            // tenths with one decimal, matching the V103 model's reading.
            AlarmSetting_MP = Text(CalAddress.mGetConverterAddrToInt16(data, 395), 0, false);
            AlarmSetting_MPSet = Text(CalAddress.mGetConverterAddrToInt16(data, 394), 1, false);
            AlarmSetting_ODS = Text(CalAddress.mGetConverterAddrToInt16(data, 296), 0, false);
            AlarmSetting_OFSMPV = Text(CalAddress.mGetConverterAddrToInt16(data, 294), 0, false);
            AlarmSetting_OLS = Text(CalAddress.mGetConverterAddrToInt16(data, 295), 0, false);
            AlarmSetting_OilFan = Text(CalAddress.mGetConverterAddrToInt16(data, 297), 0, false);
            AlarmSetting_Overcooling = Text(CalAddress.mGetConverterAddrToInt16(data, 306), 0, false);
            AlarmSetting_RP = Text(CalAddress.mGetConverterAddrToInt16(data, 298), 0, false);
            AlarmSetting_Remote = Text(CalAddress.mGetConverterAddrToInt16(data, 300), 0, false);
            AlarmSetting_WaterFlow = Text(CalAddress.mGetConverterAddrToInt16(data, 305), 0, false);
            // Register 276 and the start time and step delays at 277-281 are plain integers here.
            // The lock V100 model shows 276 in minutes and the rest in seconds.
            CompControl_50Run = Text(CalAddress.mGetConverterAddrToInt16(data, 276), 0, false);
            CompControl_StartTime = Text(CalAddress.mGetConverterAddrToInt16(data, 277), 0, false);
            CompControl_Step1Delay = Text(CalAddress.mGetConverterAddrToInt16(data, 278), 0, false);
            CompControl_Step2Delay = Text(CalAddress.mGetConverterAddrToInt16(data, 279), 0, false);
            CompControl_Step3Delay = Text(CalAddress.mGetConverterAddrToInt16(data, 280), 0, false);
            CompControl_Step4Delay = Text(CalAddress.mGetConverterAddrToInt16(data, 281), 0, false);
            CompControl_StopAndStartOut = Text(CalAddress.mGetConverterAddrToInt16(data, 391), 0, false);
            // The Y-D switching time at 274 is in tenths of a second, so a raw 35 gives "3.5".
            CompControl_YDSwitch = Text(CalAddress.mGetConverterAddrToInt16(data, 274), 1, false);
            DefrostDelay_Airblow = Text(CalAddress.mGetConverterAddrToInt16(data, 353), 0, false);
            // OS_CFHP and OS_CFHPDev at 267-268 are one-decimal values, so a raw 180 gives "18.0".
            OS_CFHP = Text(CalAddress.mGetConverterAddrToInt16(data, 267), 1, false);
            OS_CFHPDev = Text(CalAddress.mGetConverterAddrToInt16(data, 268), 1, false);
            // Only these five settings, 248-252, pass true, so a zero here shows the unused
            // resource text rather than 0.
            ParamSetting_CFDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 252), 0, true);
            ParamSetting_CompDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 250), 0, true);
            ParamSetting_CompRestart = Text(CalAddress.mGetConverterAddrToInt16(data, 251), 0, true);
            ParamSetting_OutageRecovery = Text(CalAddress.mGetConverterAddrToInt16(data, 248), 0, true);
            ParamSetting_StopDelay = Text(CalAddress.mGetConverterAddrToInt16(data, 249), 0, true);
            // Calibrations are signed, so a raw -3 gives "-0.3". The MP calibration sits at 326,
            // apart from 320-322.
            SensorCal_HP = Text(CalAddress.mGetConverterAddrToInt16(data, 321), 1, false);
            SensorCal_LP = Text(CalAddress.mGetConverterAddrToInt16(data, 320), 1, false);
            SensorCal_MP = Text(CalAddress.mGetConverterAddrToInt16(data, 326), 1, false);
            SensorCal_OP = Text(CalAddress.mGetConverterAddrToInt16(data, 322), 1, false);
            // Step setpoints at the registers the view writes them to (tenths).
            Setting_Temp = CalAddress.mGetConverterAddrToInt16(data, 255) * 0.1;
            Setting_TempDev = CalAddress.mGetConverterAddrToInt16(data, 256) * 0.1;
            Setting_LP = CalAddress.mGetConverterAddrToInt16(data, 257) * 0.1;
            Setting_50_10_Run = CalAddress.mGetConverterAddrToInt16(data, 258) * 0.1;
            Setting_75_50_Stop = CalAddress.mGetConverterAddrToInt16(data, 259) * 0.1;
            Setting_75_50_Run = CalAddress.mGetConverterAddrToInt16(data, 260) * 0.1;
            Setting_100_Stop = CalAddress.mGetConverterAddrToInt16(data, 261) * 0.1;
            Setting_100_Run = CalAddress.mGetConverterAddrToInt16(data, 262) * 0.1;
            // Register 263 is read through a different CalAddress helper from the rest. The code
            // 0, 1 or 2 becomes PRESSURE, TEMPERATURE or TEMP_PRESS, and any other code becomes
            // NONE; for example, 1 gives TEMPERATURE, whose number is 2.
            switch (CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 263))
            {
                case 0: ControlType = CONTROL_TYPE.PRESSURE; break;
                case 1: ControlType = CONTROL_TYPE.TEMPERATURE; break;
                case 2: ControlType = CONTROL_TYPE.TEMP_PRESS; break;
                default: ControlType = CONTROL_TYPE.NONE; break;
            }
            // Any code other than 0-3, including a negative one, sets Screw to NONE rather than
            // leaving the previous value.
            switch (CalAddress.mGetConverterAddrToInt16(data, 272))
            {
                case 0: Screw = SCREW_MODEL.CSH; break;
                case 1: Screw = SCREW_MODEL.HS64; break;
                case 2: Screw = SCREW_MODEL.HS74; break;
                case 3: Screw = SCREW_MODEL.HANBELL; break;
                default: Screw = SCREW_MODEL.NONE; break;
            }
            // An empty property name is the INotifyPropertyChanged convention for all properties,
            // so one call refreshes every binding once all assignments are done.
            OnPropertyChanged("");
        }

        /// <summary>value scaled down by 10^decimals; 0 gives "unused" where the view treats it so.</summary>
        private string Text(short value, int decimals, bool zeroUnused)
        {
            // The zero test runs before any scaling, so it takes precedence whatever the decimals.
            // With zeroUnused false, a 0 falls through and shows as 0 or 0.0.
            if (zeroUnused && value == 0) return Res2Str("unused");
            // Integer values print in the current culture with no padding, so -12 gives "-12".
            if (decimals == 0) return string.Format("{0}", value);
            // Math.Pow returns a double, so the division is floating point: 275 with one decimal
            // becomes 27.5 and prints "27.5". The F format rounds away binary error and uses the
            // current culture's decimal separator.
            return (value / Math.Pow(10, decimals)).ToString("F" + decimals);
        }

        /// <summary>
        /// Init also resets the members Update never writes, so after it the strings that started
        /// as null are empty. ControlType and Screw go back to NONE.
        /// </summary>
        public void Init()
        {
            AbnormalSetting_Comp = string.Empty;
            AbnormalSetting_Injection = string.Empty;
            AbnormalSetting_InjectionDelay = string.Empty;
            AbnormalSetting_InjectionDev = string.Empty;
            AlarmAOSetting_PressureLower = string.Empty;
            AlarmAOSetting_PressureUpper = string.Empty;
            AlarmAOSetting_TempLower = string.Empty;
            AlarmAOSetting_TempUpper = string.Empty;
            AlarmSetting_AirblowPump = string.Empty;
            AlarmSetting_CF1 = string.Empty;
            AlarmSetting_CF2 = string.Empty;
            AlarmSetting_CF3 = string.Empty;
            AlarmSetting_CF4 = string.Empty;
            AlarmSetting_Comp = string.Empty;
            AlarmSetting_DP = string.Empty;
            AlarmSetting_DPSet = string.Empty;
            AlarmSetting_Defrost = string.Empty;
            AlarmSetting_HP = string.Empty;
            AlarmSetting_HPIn = string.Empty;
            AlarmSetting_HighTemp = string.Empty;
            AlarmSetting_INT = string.Empty;
            AlarmSetting_LPIn = string.Empty;
            AlarmSetting_LPUnstable = string.Empty;
            AlarmSetting_LowTemp = string.Empty;
            AlarmSetting_MP = string.Empty;
            AlarmSetting_MPSet = string.Empty;
            AlarmSetting_ODS = string.Empty;
            AlarmSetting_OFSMPV = string.Empty;
            AlarmSetting_OLS = string.Empty;
            AlarmSetting_OilFan = string.Empty;
            AlarmSetting_OilHighTemper = string.Empty;
            AlarmSetting_OilHighTemperDev = string.Empty;
            AlarmSetting_Overcooling = string.Empty;
            AlarmSetting_RP = string.Empty;
            AlarmSetting_Remote = string.Empty;
            AlarmSetting_SupercoolingTemp = string.Empty;
            AlarmSetting_WaterFlow = string.Empty;
            CompControl_50Run = string.Empty;
            CompControl_StartTime = string.Empty;
            CompControl_Step1Delay = string.Empty;
            CompControl_Step2Delay = string.Empty;
            CompControl_Step3Delay = string.Empty;
            CompControl_Step4Delay = string.Empty;
            CompControl_StopAndStartOut = string.Empty;
            CompControl_YDSwitch = string.Empty;
            // NONE matches what Update gives for an unknown code, so a reset model and an
            // unrecognized code show the same control type.
            ControlType = CONTROL_TYPE.NONE;
            DO_CD = false;
            DO_CF1 = false;
            DO_CF2 = false;
            DO_CF3 = false;
            DO_CF4 = false;
            DO_CMain = false;
            DO_CY = false;
            DO_Defrost = false;
            DO_Fan = false;
            DO_SV = false;
            DefrostCount_Step10Hour = 0;
            DefrostCount_Step10Min = 0;
            DefrostCount_Step1Hour = 0;
            DefrostCount_Step1Min = 0;
            DefrostCount_Step2Hour = 0;
            DefrostCount_Step2Min = 0;
            DefrostCount_Step3Hour = 0;
            DefrostCount_Step3Min = 0;
            DefrostCount_Step4Hour = 0;
            DefrostCount_Step4Min = 0;
            DefrostCount_Step5Hour = 0;
            DefrostCount_Step5Min = 0;
            DefrostCount_Step6Hour = 0;
            DefrostCount_Step6Min = 0;
            DefrostCount_Step7Hour = 0;
            DefrostCount_Step7Min = 0;
            DefrostCount_Step8Hour = 0;
            DefrostCount_Step8Min = 0;
            DefrostCount_Step9Hour = 0;
            DefrostCount_Step9Min = 0;
            DefrostDelay_Airblow = string.Empty;
            DefrostDelay_Cooling = string.Empty;
            DefrostDelay_HighTemp = string.Empty;
            DefrostSetting_DefrostCycle = string.Empty;
            DefrostSetting_DefrostTime = string.Empty;
            DefrostSetting_RunCount = string.Empty;
            ETC_DI1_Name = string.Empty;
            InjectionControl_OnTemp = string.Empty;
            InjectionControl_TempDev = string.Empty;
            OS_CFHP = string.Empty;
            OS_CFHPDev = string.Empty;
            OilFanControl_OnTemp = string.Empty;
            OilFanControl_TempDev = string.Empty;
            ParamSetting_CFDelay = string.Empty;
            ParamSetting_CompDelay = string.Empty;
            ParamSetting_CompRestart = string.Empty;
            ParamSetting_ECO = string.Empty;
            ParamSetting_OutageRecovery = string.Empty;
            ParamSetting_StopDelay = string.Empty;
            Screw = SCREW_MODEL.NONE;
            SensorCal_ControlTemp = string.Empty;
            SensorCal_DischargeTemp = string.Empty;
            SensorCal_HP = string.Empty;
            SensorCal_LP = string.Empty;
            SensorCal_MP = string.Empty;
            SensorCal_OP = string.Empty;
            SensorCal_OilTemp = string.Empty;
            SensorCal_SupercoolingTemp = string.Empty;
            Setting_100_Run = 0;
            Setting_100_Stop = 0;
            Setting_50_10_Run = 0;
            Setting_75_50_Run = 0;
            Setting_75_50_Stop = 0;
            Setting_LP = 0;
            Setting_Temp = 0;
            Setting_TempDev = 0;
            OnPropertyChanged("");
        }
    }
}
