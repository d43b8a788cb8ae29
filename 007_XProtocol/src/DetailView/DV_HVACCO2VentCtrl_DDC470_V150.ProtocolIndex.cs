// recent_data indexes this view reads (nothing defined them). recent_data holds one register per
// entry from address 200, so each value is the register address minus 200; the addresses are the
// ones the view's own setup handlers write for the same settings (alarm waits 308..315, sensor
// enables 360..363, AI ranges 375..380, CO2 fan rates 408/409, schedule 370 and 279..299, power
// 252, ...).
namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2VentCtrl_DDC470_V150
    {
        private enum PROTOCOL_INDEX
        {
            RUN_MODE = 52,
            TP_H_AL_HI = 62,
            TP_L_AL_HI = 63,
            HU_H_AL_HI = 64,
            HU_L_AL_HI = 65,
            SCD1_ON_SUN = 79,
            SCD1_ON_MON = 80,
            SCD1_ON_TUE = 81,
            SCD1_ON_WED = 82,
            SCD1_ON_THU = 83,
            SCD1_ON_FRI = 84,
            SCD1_ON_SAT = 85,
            SCD1_OFF_SUN = 86,
            SCD1_OFF_MON = 87,
            SCD1_OFF_TUE = 88,
            SCD1_OFF_WED = 89,
            SCD1_OFF_THU = 90,
            SCD1_OFF_FRI = 91,
            SCD1_OFF_SAT = 92,
            SCD_EN_SUN = 93,
            SCD_EN_MON = 94,
            SCD_EN_TUE = 95,
            SCD_EN_WED = 96,
            SCD_EN_THU = 97,
            SCD_EN_FRI = 98,
            SCD_EN_SAT = 99,
            ST_AL_WAIT = 108,
            HU_AL_WAIT = 109,
            LK_AL_WAIT = 110,
            DP_AL_WAIT = 111,
            HL_AL_WAIT = 114,
            RT_AL_WAIT = 115,
            AI4_ENABLE = 160,
            OA_ENABLE = 161,
            EA_ENABLE = 162,
            MA_ENABLE = 163,
            SCD_ON_OFF = 170,
            AI_T_LO = 175,
            AI_T_HI = 176,
            AI_H_LO = 177,
            AI_H_HI = 178,
            AI_CO2_LO = 179,
            AI_CO2_HI = 180,
            ST_CO2_MODE = 197,
            FAN_CO2_MIN = 208,
            FAN_CO2_MAX = 209
        }
    }
}
