namespace Common.ModbusRTU
{
    /// <summary>
    /// Registers of the pigsty cooler controller (GARTEVEX3301L EVRETRO) its detail view reads and
    /// sets. The values follow the registers the V10 view reads by number and the recent_data
    /// indexes (register - 200) the V101 view reads; the three timers after the pipe temperature
    /// take the next registers in read order.
    /// </summary>
    public enum Address
    {
        RECENT_OUTPUT_STATE = 207,
        RECENT_CONTOROLLER_SET_TEMPER = 212,
        RECENT_CONTOROLLER_SET_PIPE_TEMPER = 213,
        RECENT_CONTOROLLER_INDOOR_FAN_ACCUM_TIME = 214,
        RECENT_CONTOROLLER_RETURN_POWER_TIMER = 215,
        RECENT_CONTOROLLER_STOP_DELAY_TIME = 216,
        RECENT_SYSTEM_STATE = 234,
        RECENT_WARNING_STATE = 235,
        RECENT_SET_MAIN_TEMPER = 239,
        RECENT_OP_SETUP_CONTROL2 = 240,
        RECENT_OP_SETUP_FIN_EXCHANGE_TIME = 241,
        RECENT_OP_SETUP_HEATER_RUN = 242,
        RECENT_OP_SETUP_STOP_MODE = 243,
        RECENT_OP_SETUP_STOP_TEMPER = 244,
        RECENT_OP_SETUP_AUTO_RUN = 247,
        RECENT_OP_SETUP_AUTO_RUN_START_TIME = 248,
        RECENT_OP_SETUP_AUTO_RUN_STOP_TIME = 249,
        RECENT_OP_SETUP_USE_INDOOR_FAN_ACCUM = 250,
        RECENT_OP_SETUP_USE_PIPE_TEMP = 251
    }
}
