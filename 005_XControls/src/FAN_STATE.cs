namespace XControls
{
    /// <summary>
    /// State of one fan group as FanState shows it.
    /// </summary>
    public enum FAN_STATE
    {
        UNKNOWN = 0,
        OFF = 1,
        LOW = 2,
        MEDIUM = 3,
        HIGH = 4,
        ALARM = 5,
        ERROR = 6
    }
}
