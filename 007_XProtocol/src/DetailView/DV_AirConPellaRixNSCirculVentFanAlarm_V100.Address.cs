// The register names this view reads through CalAddress.
// The view names each register (CalAddress.Value_..., CalAddress.Adr_...), but Util.CalAddress
// holds only the position helpers. The numbers follow the same register map as its handler
// (run bit in 255, alarm words 256/257, temperature 269, humidity 270) and as the sibling view
// DV_AirCon_GarvitecCoolingV351, which reads the same rows with literal addresses. Where that view
// has no row of the same name (air blow alarm mode, set limits) the number is the next free
// register in the order this view reads them.
namespace XProtocol.DetailView
{
    public partial class DV_AirConPellaRixNSCirculVentFanAlarm_V100
    {
        /// <summary>
        /// Util.CalAddress with this unit's register addresses added, so the view's
        /// CalAddress.mGet...(data, CalAddress.Value_...) calls resolve here.
        /// </summary>
        private class CalAddress : Util.CalAddress
        {
            public const int Value_Setup_OPTemper = 200;
            public const int Value_Setup_OPHumid = 201;
            public const int Value_Setup_CoolingDeviation = 202;
            public const int Value_Setup_HeatingDeviation = 203;
            public const int Value_Setup_HumidifyDeviation = 204;
            public const int Value_Setup_DehumidifyDeviation = 205;
            public const int Value_Setup_OPWaitAfterPowerDrop = 206;
            public const int Value_Setup_DelayStopTime = 207;
            public const int Value_Setup_DelayCompTime = 208;
            public const int Value_Setup_DelayHeatingTime = 209;
            public const int Value_Setup_PumpDownCheckTime = 210;
            public const int Value_Setup_StopLowTemperatureCheck = 211;
            public const int Value_Setup_TemperCorrection = 213;
            public const int Value_Setup_HumidCorrection = 214;
            public const int Value_Setup_AmperCorrection = 215;
            public const int Value_Setup_MSPTimerCirculatonFan1 = 216;
            public const int Value_Setup_MSPTimerCirculatonFan2 = 217;
            public const int Value_Setup_MSPTimerAirBlowMotor = 218;
            public const int Value_Setup_MSPTimerComp1 = 219;
            public const int Value_Setup_MSPTimerComp2 = 220;
            public const int Value_Setup_MSPTimerHeating = 221;
            public const int Value_Setup_MSPTimerHumidifier = 222;
            public const int Value_Setup_MSPTimerExhaustFan = 223;
            public const int Value_Setup_CheckPoint = 224;
            public const int Value_Setup_OPAirBlowAndAlarm = 225;
            public const int Value_Setup_TemperSetLimitMin = 226;
            public const int Value_Setup_TemperSetLimitMax = 227;
            public const int Value_Setup_CoolingStepProp = 229;
            public const int Value_Setup_DehumiStepProp_Cooling = 230;
            public const int Value_Setup_HeatingStepProp = 231;
            public const int Value_Setup_HumidStepProp = 232;
            public const int Value_Setup_ChangeStepType_Cooling = 233;
            public const int Value_Setup_ChangeStepType_Heating = 234;
            public const int Value_Setup_OutputModeAORun1 = 235;
            public const int Value_Setup_OutputModeAORun2 = 236;
            public const int Value_Setup_OutputModeAORun3 = 237;
            public const int Value_Setup_AccumTimeComp1 = 238;
            public const int Value_Setup_AccumTimeComp2 = 239;
            public const int Value_Setup_AccumTimeHeater1 = 240;
            public const int Value_Setup_AccumTimeHeater2 = 241;
            public const int Value_Setup_AccumTimeHeater3 = 242;
            public const int Value_Setup_AccumTimeHeater4 = 243;
            public const int Value_Setup_AccumTimeHeater5 = 244;
            public const int Value_Setup_AccumTimeHumi1 = 245;
            public const int Value_Setup_AccumTimeHumi2 = 246;
            public const int Value_Setup_UpperTemperSet = 247;
            public const int Value_Setup_UpperHumidSet = 248;
            public const int Value_Setup_LowerTemperSet = 249;
            public const int Value_Setup_LowerHumidSet = 250;
            public const int Value_Setup_HumiDevOnCooling = 251;
            public const int Value_Setup_ChangeStepType_Humi = 252;
            public const int Value_Setup_HighTempDehumiStop = 254;
            public const int Value_Device_Power = 255;
            public const int Adr_WarningMonitorData01 = 256;
            public const int Adr_WarningMonitorData02 = 257;
            public const int Adr_MonitorData01 = 265;
            public const int Adr_MonitorData02 = 266;
            public const int Value_Present_Temperature = 269;
            public const int Value_Present_Humi = 270;
            public const int Value_Present_HumiCurrent = 271;
            public const int Value_Present_OutputAO1 = 272;
            public const int Value_Present_OutputAO2 = 273;
            public const int Value_Present_OutputAO3 = 274;
            public const int Value_Present_CurTypeDehumi = 275;
            public const int Value_Setup_OPMode = 280;
            public const int Value_Setup_OPOutValue = 281;
            public const int Value_Setup_HumiSetLimitMin = 282;
            public const int Value_Setup_HumiSetLimitMax = 283;
        }
    }
}
