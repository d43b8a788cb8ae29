namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (the view names them, nothing held them): the setting registers
    /// this view writes. Every address is the one its sibling views DV_UC2013T_BHV120/BHV121 (and
    /// DV_UC2013T_BH) write for the same button.
    /// </summary>
    public partial class DV_UC2013T_BHV110
    {
        private enum ECompresserParameters
        {
            SETUP_TEMPER = 200,
            SETUP_HUMI = 201,
            COOLING_DEV = 202,
            HEATING_DEV = 203,
            HUMIDIFI_DEV = 204,
            DEFROST_CYCLE = 205,
            DEFROST_TIME = 206,
            SETUP_BRINE_TEMPER = 207,
            BRINE_TEMPER_DEV = 208,
            AB_DELAY_AFTER_DEF = 209,
            P_DELAY_AFTER_DEF = 210,
            SETUP_LOW_TEMPER = 211,
            SETUP_HIGH_TEMPER = 212,
            DEFROST_TYPE = 213,
            AIRBLOW_TYPE = 214,
            PUMPDOWN = 215,
            SETUP_CAL_TEMPER = 216,
            SETUP_HUMI_CAL = 217,
            BRINE_TEMPER_CAL = 218,
            PRERUN_TIME = 219,
            P_DELAY_STOP = 220,
            COMP_DELAY = 222,
            WARNING_FAN = 231,
            WARNING_COMP = 232,
            WARNING_LP = 233,
            WARNING_HP = 234,
            WARNING_WF = 235,
            WARNING_BRINE_PUMP = 236,
            WARNING_CIRCULATION_PUMP = 237,
            WARNING_REMOTE_STOP = 238,
            MATERIAL_TEMPER_SENSOR = 240,
            DISCHARGE_TEMPER_SENSOR = 241,
            MATERIAL_TEMPER_CAL = 242,
            DISCHARGE_TEMPER_CAL = 243,
        }

        private enum ECommonParameters
        {
            IN_COMMAND = 246,               // run (bit 0) / forced defrost word, recent_data[46]
        }
    }
}
