namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCTHControlV221 names it, nothing held it):
    /// the output bits of its second status byte (data[71]), as DV_UCTHControlV100NS reads the same
    /// lamps (heater 0x01, dehumidifier 0x20).
    /// </summary>
    public enum SystemStatus2
    {
        THERMAL_HEATER_OUT = 0x01,
        DEHUMI_OUT = 0x20,
    }
}
