namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCTHControlV221 names it, nothing held it):
    /// the alarm bits of data[73], as DV_UCTHControlV100NS reads the same lamps.
    /// </summary>
    public enum WarningStatus2
    {
        TH_SENSOR_WARNING = 0x01,
        MATERIAL_TEMP_SENSOR_WARNING = 0x02,
        DISCHARGE_TEMP_SENSOR_WARNING = 0x04,
        LOW_TEMP_LIMIT = 0x08,
    }
}
