// The register addresses this view names. The numbers follow
// its handler PT_Chiller3304LV450 (run bit in 214, alarms in 215, temperature 216, the setting
// groups 200 to 212 in GetControllingString), the recent_data indexes this view reads for each
// setting, and the sibling view DV_Chiller3304LV500 (external devices 208, inputs 217).
namespace XProtocol.DetailView
{
    public partial class DV_Chiller3304LV450
    {
        private enum eDataAddr : ushort
        {
            RW_SETUP_TEMPER = 200,
            RW_SETUP_TEMPER_DEV = 201,
            RW_SETUP_COMP_DELAY = 202,
            RW_SETUP_PUMP_DOWN_TIME = 203,
            RW_SETUP_SENSOR_DEV = 204,
            RW_SETUP_OUTAGE_RECOVERY = 205,
            RW_SETUP_STOP_DELAY = 206,
            RW_SETUP_COOLING_FAN_DELAY = 207,
            RW_SETUP_EXTERNAL_DEVICE = 208,
            RW_SETUP_FREEZE_MODE = 209,
            RW_SETUP_FREEZE_PREVENTION = 210,
            RW_SETUP_FREEZE_RUN_TEMPER = 211,
            RW_SETUP_FREEZE_STOP_TEMPER = 212,
            DW_CURRENT_POWER = 214,
            DW_CURRENT_WARNNING = 215,
            DW_CURRENT_TEMPER = 216,
            DW_CURRENT_INPUT = 217,
        }
    }
}
