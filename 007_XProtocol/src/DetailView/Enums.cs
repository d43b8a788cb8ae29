// Parameter addresses of the one-cycle chiller (nothing defined them; the V24 view names them
// through Enums.eParameterCategory). The values are the register addresses its neighbours
// (DV_Chiller1CycleV26, DV_Chiller1CycleV41) write for the same settings, and they match the
// recent_data indexes the V24 view reads for each (index = address - 200).
namespace XProtocol.GLOBAL
{
    public static class Enums
    {
        public enum eParameterCategory : ushort
        {
            PC_CHL_TEMP = 200,
            PC_DERIVATED_COOL_TEMP = 201,
            PC_CHL_LP_PROTECT = 202,
            PC_COMP_DELAY = 203,
            PC_CHL_PUMPDOWN_PROTECTION = 204,
            PC_SNS_DEVIATION = 205,
            PC_POWER_RETURN_DELAY_TIME = 206,
            PC_PUMP_STOP_DELAY_TIME = 207,
            PC_EMG_LOW_SET_TEMP = 208,
            PC_FREEZE_PROTECT_SET_TEMP = 209,
            PC_FREEZE_PROTECT_USABLE = 210,
            PC_POWER = 211,
            PC_WATER_LACK_COMP_DELAY = 214,
            PC_WATER_LACK_DELAY = 215
        }
    }
}
