namespace XControls
{
    /// <summary>
    /// State of one fan group as FanState shows it. The protocol code names some states twice
    /// (MEDIUM and MID, ALARM and WARNING, ...); each pair is one state, so the second name carries
    /// the same value.
    /// </summary>
    public enum FAN_STATE
    {
        UNKNOWN = 0,
        OFF = 1,
        LOW = 2,
        MEDIUM = 3,
        HIGH = 4,
        ALARM = 5,
        ERROR = 6,

        UNUSED = UNKNOWN,
        FAN_LOW = LOW,
        MID = MEDIUM,
        FAN_MID = MEDIUM,
        FAN_HIGH = HIGH,
        WARNING = ALARM
    }
}
