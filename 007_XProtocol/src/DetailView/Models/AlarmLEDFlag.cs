namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_SCCoolerBitzer1cyclesPremiumV201 names it, nothing held it): the
    /// alarm bits it tests, each within its own byte of the alarm registers, as the next version
    /// DV_SCCoolerBitzer1cyclesPremiumV210 reads the same lamps.
    /// </summary>
    public enum AlarmLEDFlag
    {
        ALARM_REMOTE = 0x01,
        ALARM_AIRBLOW = 0x01,
        ALARM_COMP = 0x02,
        ALARM_LP_INPUT = 0x04,
        ALARM_HP_INPUT = 0x08,
        ALARM_INT = 0x10,
        ALARM_OIL_FLOW = 0x20,
        ALARM_OIL_LEVEL = 0x40,
        ALARM_OIL_DP = 0x80,
        ALARM_COMP_REVERSE = 0x01,
        ALARM_COND_1FAN = 0x02,
        ALARM_COND_2FAN = 0x04,
        ALARM_COND_3FAN = 0x08,
        ALARM_COND_4FAN = 0x10,
        ALARM_LP_UNSTABLE = 0x20,
        ALARM_HP = 0x40,
        ALARM_DP = 0x80,
        ALARM_LP_SENSOR = 0x01,
        ALARM_HP_SENSOR = 0x02,
        ALARM_OP_SENSOR = 0x04,
        ALARM_DISCHARGE_SENSOR = 0x08,
        ALARM_CONTROL_SENSOR = 0x10,
        ALARM_OIL_SENSOR = 0x20,
        ALARM_LP_MP_SENSOR = 0x40,
        ALARM_HP_OUTDOOR_SENSOR = 0x80,
        ALARM_DISCHARGE_HIGH_TEMPER = 0x01,
        ALARM_OIL_FAN = 0x02,
        ALARM_LOW_TEMPER = 0x04,
        ALARM_HIGH_TEMPER = 0x08,
        ALARM_MP = 0x10,
        ALARM_WATER_FLOW = 0x20,
        ALARM_SUPERCOOLING = 0x40,
        ALARM_WARNING_MVP = 0x80,
    }
}
