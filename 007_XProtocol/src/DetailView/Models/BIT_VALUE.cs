namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_TIC4MCOOLMAX_V110 names it, nothing held it): the bits of one
    /// status byte, BIT_1 the lowest (0x01) to BIT_8 the highest (0x80), as that view's comments
    /// give them (outputs 0x1 fan, 0x2 compressor, 0x4 heating, 0x8 defrost; alarms 0x01 to 0x80).
    /// </summary>
    public enum BIT_VALUE
    {
        BIT_1 = 0x01,
        BIT_2 = 0x02,
        BIT_3 = 0x04,
        BIT_4 = 0x08,
        BIT_5 = 0x10,
        BIT_6 = 0x20,
        BIT_7 = 0x40,
        BIT_8 = 0x80,
    }
}
