using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Bitzer/Hanbell screw cooler 1-cycle premium temp/pressure SPGM
    /// (used by the V3.3.1 view): the control type (register 263: 0 pressure, 1 temperature,
    /// 2 both, as the handler reads it), the screw model (272: 0 CSH, 1 HS64, 2 HS74, 3 Hanbell,
    /// the view's list), the current values the view hands to its setup dialogs at the registers
    /// and scales that setup writes (255-262 settings in tenths) and the defrost step times (hours
    /// 333-342, minutes 343-352, where the view's schedule writes them). Nothing gives the output
    /// (DO) registers or the DI1 name, so those stay at their defaults.
    /// </summary>
    public class DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model : DetailViewModelBase
    {
        public enum CONTROL_TYPE
        {
            PRESSURE = 0,
            TEMPERATURE = 1,
            TEMP_PRESS = 2,
        }

        public CONTROL_TYPE ControlType { get; set; }

        public enum SCREW_MODEL
        {
            CSH = 0,
            HS64 = 1,
            HS74 = 2,
            HANBELL = 3,
        }

        public SCREW_MODEL Screw { get; set; }

        public string ParamSetting_OutageRecovery { get; set; } = string.Empty;
        public string ParamSetting_StopDelay { get; set; } = string.Empty;
        public string ParamSetting_CompDelay { get; set; } = string.Empty;
        public string ParamSetting_CompRestart { get; set; } = string.Empty;
        public string ParamSetting_CFDelay { get; set; } = string.Empty;
        public string ParamSetting_ECO { get; set; } = string.Empty;
        public string OS_CFHP { get; set; } = string.Empty;
        public string OS_CFHPDev { get; set; } = string.Empty;
        public string CompControl_YDSwitch { get; set; } = string.Empty;
        public string CompControl_50Run { get; set; } = string.Empty;
        public string CompControl_StartTime { get; set; } = string.Empty;
        public string CompControl_Step1Delay { get; set; } = string.Empty;
        public string CompControl_Step2Delay { get; set; } = string.Empty;
        public string CompControl_Step3Delay { get; set; } = string.Empty;
        public string CompControl_Step4Delay { get; set; } = string.Empty;
        public string AlarmSetting_AirblowPump { get; set; } = string.Empty;
        public string AlarmSetting_Comp { get; set; } = string.Empty;
        public string AlarmSetting_LPIn { get; set; } = string.Empty;
        public string AlarmSetting_HPIn { get; set; } = string.Empty;
        public string AlarmSetting_INT { get; set; } = string.Empty;
        public string AlarmSetting_OFSMPV { get; set; } = string.Empty;
        public string AlarmSetting_OLS { get; set; } = string.Empty;
        public string AlarmSetting_ODS { get; set; } = string.Empty;
        public string AlarmSetting_OilFan { get; set; } = string.Empty;
        public string AlarmSetting_RP { get; set; } = string.Empty;
        public string AlarmSetting_Defrost { get; set; } = string.Empty;
        public string AlarmSetting_Remote { get; set; } = string.Empty;
        public string AlarmSetting_CF1 { get; set; } = string.Empty;
        public string AlarmSetting_CF2 { get; set; } = string.Empty;
        public string AlarmSetting_CF3 { get; set; } = string.Empty;
        public string AlarmSetting_CF4 { get; set; } = string.Empty;
        public string AlarmSetting_WaterFlow { get; set; } = string.Empty;
        public string AlarmSetting_Overcooling { get; set; } = string.Empty;
        public string AlarmSetting_LPUnstable { get; set; } = string.Empty;
        public string AlarmSetting_DPSet { get; set; } = string.Empty;
        public string AlarmSetting_DP { get; set; } = string.Empty;
        public string AlarmSetting_HighTemp { get; set; } = string.Empty;
        public string AlarmSetting_LowTemp { get; set; } = string.Empty;
        public string SensorCal_LP { get; set; } = string.Empty;
        public string SensorCal_HP { get; set; } = string.Empty;
        public string SensorCal_OP { get; set; } = string.Empty;
        public string SensorCal_MP { get; set; } = string.Empty;
        public string DefrostDelay_Airblow { get; set; } = string.Empty;
        public string AlarmSetting_HP { get; set; } = string.Empty;
        public string CompControl_StopAndStartOut { get; set; } = string.Empty;
        public string AlarmSetting_MPSet { get; set; } = string.Empty;
        public string AlarmSetting_MP { get; set; } = string.Empty;
        public double Setting_Temp { get; set; }
        public double Setting_TempDev { get; set; }
        public double Setting_LP { get; set; }
        public double Setting_50_10_Run { get; set; }
        public double Setting_75_50_Stop { get; set; }
        public double Setting_75_50_Run { get; set; }
        public double Setting_100_Stop { get; set; }
        public double Setting_100_Run { get; set; }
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
        public int DefrostCount_Step10Hour { get; set; }
        public int DefrostCount_Step10Min { get; set; }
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
        public string ETC_DI1_Name { get; set; } = string.Empty;

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            ControlType = (CONTROL_TYPE)CalAddress.mGetConverterAddrToInt16(data, 263);
            Screw = (SCREW_MODEL)CalAddress.mGetConverterAddrToInt16(data, 272);

            ParamSetting_OutageRecovery = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 248), Res2Str("sec"));
            ParamSetting_StopDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 249), Res2Str("sec"));
            ParamSetting_CompDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 250), Res2Str("sec"));
            ParamSetting_CompRestart = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 251), Res2Str("sec"));
            ParamSetting_CFDelay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 252), Res2Str("sec"));
            ParamSetting_ECO = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 254), Res2Str("minute"));
            OS_CFHP = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 267) * 0.1, "bar");
            OS_CFHPDev = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 268) * 0.1, "bar");
            CompControl_YDSwitch = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 274) * 0.1, Res2Str("sec"));
            CompControl_50Run = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 276), Res2Str("minute"));
            CompControl_StartTime = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 277), Res2Str("sec"));
            CompControl_Step1Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 278), Res2Str("sec"));
            CompControl_Step2Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 279), Res2Str("sec"));
            CompControl_Step3Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 280), Res2Str("sec"));
            CompControl_Step4Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 281), Res2Str("sec"));
            AlarmSetting_AirblowPump = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 289), Res2Str("sec"));
            AlarmSetting_Comp = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 290), Res2Str("sec"));
            AlarmSetting_LPIn = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 291), Res2Str("sec"));
            AlarmSetting_HPIn = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 292), Res2Str("sec"));
            AlarmSetting_INT = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 293), Res2Str("sec"));
            AlarmSetting_OFSMPV = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 294), Res2Str("sec"));
            AlarmSetting_OLS = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 295), Res2Str("sec"));
            AlarmSetting_ODS = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 296), Res2Str("sec"));
            AlarmSetting_OilFan = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 297), Res2Str("sec"));
            AlarmSetting_RP = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 298), Res2Str("sec"));
            AlarmSetting_Defrost = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 299), Res2Str("sec"));
            AlarmSetting_Remote = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 300), Res2Str("sec"));
            AlarmSetting_CF1 = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 301), Res2Str("sec"));
            AlarmSetting_CF2 = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 302), Res2Str("sec"));
            AlarmSetting_CF3 = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 303), Res2Str("sec"));
            AlarmSetting_CF4 = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 304), Res2Str("sec"));
            AlarmSetting_WaterFlow = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 305), Res2Str("sec"));
            AlarmSetting_Overcooling = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 306), Res2Str("sec"));
            AlarmSetting_LPUnstable = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 307), Res2Str("count"));
            AlarmSetting_DPSet = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 308) * 0.1, "bar");
            AlarmSetting_DP = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 309), Res2Str("sec"));
            AlarmSetting_HighTemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 310) * 0.1, "℃");
            AlarmSetting_LowTemp = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 311) * 0.1, "℃");
            SensorCal_LP = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 320) * 0.1, "bar");
            SensorCal_HP = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 321) * 0.1, "bar");
            SensorCal_OP = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 322) * 0.1, "bar");
            SensorCal_MP = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 326) * 0.1, "bar");
            DefrostDelay_Airblow = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 353), Res2Str("minute"));
            AlarmSetting_HP = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 390) * 0.1, "bar");
            CompControl_StopAndStartOut = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 391), Res2Str("sec"));
            AlarmSetting_MPSet = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 394) * 0.1, "bar");
            AlarmSetting_MP = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 395), Res2Str("sec"));
            Setting_Temp = CalAddress.mGetConverterAddrToInt16(data, 255) * 0.1;
            Setting_TempDev = CalAddress.mGetConverterAddrToInt16(data, 256) * 0.1;
            Setting_LP = CalAddress.mGetConverterAddrToInt16(data, 257) * 0.1;
            Setting_50_10_Run = CalAddress.mGetConverterAddrToInt16(data, 258) * 0.1;
            Setting_75_50_Stop = CalAddress.mGetConverterAddrToInt16(data, 259) * 0.1;
            Setting_75_50_Run = CalAddress.mGetConverterAddrToInt16(data, 260) * 0.1;
            Setting_100_Stop = CalAddress.mGetConverterAddrToInt16(data, 261) * 0.1;
            Setting_100_Run = CalAddress.mGetConverterAddrToInt16(data, 262) * 0.1;
            DefrostCount_Step1Hour = CalAddress.mGetConverterAddrToInt16(data, 0x14d);
            DefrostCount_Step1Min = CalAddress.mGetConverterAddrToInt16(data, 0x157);
            DefrostCount_Step2Hour = CalAddress.mGetConverterAddrToInt16(data, 0x14e);
            DefrostCount_Step2Min = CalAddress.mGetConverterAddrToInt16(data, 0x158);
            DefrostCount_Step3Hour = CalAddress.mGetConverterAddrToInt16(data, 0x14f);
            DefrostCount_Step3Min = CalAddress.mGetConverterAddrToInt16(data, 0x159);
            DefrostCount_Step4Hour = CalAddress.mGetConverterAddrToInt16(data, 0x150);
            DefrostCount_Step4Min = CalAddress.mGetConverterAddrToInt16(data, 0x15a);
            DefrostCount_Step5Hour = CalAddress.mGetConverterAddrToInt16(data, 0x151);
            DefrostCount_Step5Min = CalAddress.mGetConverterAddrToInt16(data, 0x15b);
            DefrostCount_Step6Hour = CalAddress.mGetConverterAddrToInt16(data, 0x152);
            DefrostCount_Step6Min = CalAddress.mGetConverterAddrToInt16(data, 0x15c);
            DefrostCount_Step7Hour = CalAddress.mGetConverterAddrToInt16(data, 0x153);
            DefrostCount_Step7Min = CalAddress.mGetConverterAddrToInt16(data, 0x15d);
            DefrostCount_Step8Hour = CalAddress.mGetConverterAddrToInt16(data, 0x154);
            DefrostCount_Step8Min = CalAddress.mGetConverterAddrToInt16(data, 0x15e);
            DefrostCount_Step9Hour = CalAddress.mGetConverterAddrToInt16(data, 0x155);
            DefrostCount_Step9Min = CalAddress.mGetConverterAddrToInt16(data, 0x15f);
            DefrostCount_Step10Hour = CalAddress.mGetConverterAddrToInt16(data, 0x156);
            DefrostCount_Step10Min = CalAddress.mGetConverterAddrToInt16(data, 0x160);

            OnPropertyChanged("");
        }

        public void Init()
        {
            ParamSetting_OutageRecovery = string.Empty;
            ParamSetting_StopDelay = string.Empty;
            ParamSetting_CompDelay = string.Empty;
            ParamSetting_CompRestart = string.Empty;
            ParamSetting_CFDelay = string.Empty;
            ParamSetting_ECO = string.Empty;
            OS_CFHP = string.Empty;
            OS_CFHPDev = string.Empty;
            CompControl_YDSwitch = string.Empty;
            CompControl_50Run = string.Empty;
            CompControl_StartTime = string.Empty;
            CompControl_Step1Delay = string.Empty;
            CompControl_Step2Delay = string.Empty;
            CompControl_Step3Delay = string.Empty;
            CompControl_Step4Delay = string.Empty;
            AlarmSetting_AirblowPump = string.Empty;
            AlarmSetting_Comp = string.Empty;
            AlarmSetting_LPIn = string.Empty;
            AlarmSetting_HPIn = string.Empty;
            AlarmSetting_INT = string.Empty;
            AlarmSetting_OFSMPV = string.Empty;
            AlarmSetting_OLS = string.Empty;
            AlarmSetting_ODS = string.Empty;
            AlarmSetting_OilFan = string.Empty;
            AlarmSetting_RP = string.Empty;
            AlarmSetting_Defrost = string.Empty;
            AlarmSetting_Remote = string.Empty;
            AlarmSetting_CF1 = string.Empty;
            AlarmSetting_CF2 = string.Empty;
            AlarmSetting_CF3 = string.Empty;
            AlarmSetting_CF4 = string.Empty;
            AlarmSetting_WaterFlow = string.Empty;
            AlarmSetting_Overcooling = string.Empty;
            AlarmSetting_LPUnstable = string.Empty;
            AlarmSetting_DPSet = string.Empty;
            AlarmSetting_DP = string.Empty;
            AlarmSetting_HighTemp = string.Empty;
            AlarmSetting_LowTemp = string.Empty;
            SensorCal_LP = string.Empty;
            SensorCal_HP = string.Empty;
            SensorCal_OP = string.Empty;
            SensorCal_MP = string.Empty;
            DefrostDelay_Airblow = string.Empty;
            AlarmSetting_HP = string.Empty;
            CompControl_StopAndStartOut = string.Empty;
            AlarmSetting_MPSet = string.Empty;
            AlarmSetting_MP = string.Empty;
            Setting_Temp = 0;
            Setting_TempDev = 0;
            Setting_LP = 0;
            Setting_50_10_Run = 0;
            Setting_75_50_Stop = 0;
            Setting_75_50_Run = 0;
            Setting_100_Stop = 0;
            Setting_100_Run = 0;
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
            DefrostCount_Step10Hour = 0;
            DefrostCount_Step10Min = 0;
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

            OnPropertyChanged("");
        }
    }
}
