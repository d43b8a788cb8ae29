namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCTHControlV221 names it, nothing held it):
    /// the output bits of its first status byte (data[72]), as the sibling view DV_UCTHControlV100NS
    /// reads the same lamps (defrost 0x02, solenoid 0x04, compressor 0x08, humidifier 0x10, fan 0x40,
    /// defrost heater 0x80).
    /// </summary>
    public enum SystemStatus1
    {
        DEFROST_OUT = 0x02,
        W_OUT = 0x04,
        COMP_OUT = 0x08,
        HUMI_OUT = 0x10,
        FAN_OUT = 0x40,
        DEFROST_HEATER_OUT = 0x80,
    }
}
