namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_SCCoolerBitzer1cyclesPremiumV201 names it, nothing held it): the
    /// output and run-state bits it tests, each within its own byte (outputs at data[18], [20] and
    /// [22]; power 0x01, forced defrost 0x02 and cooling 0x04 of register 244), as the next version
    /// DV_SCCoolerBitzer1cyclesPremiumV210 reads the same lamps.
    /// </summary>
    public enum SysLEDFlag
    {
        OUTPUT_FAN = 0x01,
        OUTPUT_SV = 0x02,
        OUTPUT_COMP_MAIN = 0x04,
        OUTPUT_COMP_Y = 0x08,
        OUTPUT_COMP_D = 0x10,
        OUTPUT_1CAPA = 0x20,
        OUTPUT_2CAPA = 0x40,
        OUTPUT_3CAPA = 0x80,
        OUTPUT_4CAPA = 0x01,
        OUTPUT_ECO = 0x02,
        OUTPUT_INJECTION = 0x04,
        OUTPUT_BYPASS = 0x08,
        OUTPUT_OIL_FAN = 0x10,
        OUTPUT_OBCT = 0x20,
        OUTPUT_DEFROST = 0x40,
        OUTPUT_COND_1FAN = 0x01,
        OUTPUT_COND_2FAN = 0x02,
        OUTPUT_COND_3FAN = 0x04,
        OUTPUT_COND_4FAN = 0x08,
        DEFROST = 0x02,
        COOLING = 0x04,
        POWER = 0x01,
    }
}
