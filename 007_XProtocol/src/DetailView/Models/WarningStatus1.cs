namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCTHControlV221 names it, nothing held it):
    /// the alarm bits of data[74], as DV_UCTHControlV100NS reads the same lamps.
    /// </summary>
    public enum WarningStatus1
    {
        FAN_OVERLOAD = 0x02,
        COMP_OVERLOAD = 0x04,
        LP_WARNING_1 = 0x10,
        HIGH_TEMP_WARNING = 0x40,
        LOW_TEMP_WARNING = 0x80,
    }
}
