namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV400 names it, nothing held it):
    /// the output bits of data[42] (and the remote-stop bits of data[52]/data[58]), as the sibling
    /// view DV_UCDWDDC201NTCV460 reads the same lamps.
    /// </summary>
    public enum CH_System_Out
    {
        DEFROST = 0x02,
        FAN = 0x04,
        SOL = 0x08,
        COMP1 = 0x10,
        COMP2 = 0x20,
        DH = 0x40,
        WP_DEFROST = 0x80,
        DO5 = 0x20,
        SI5 = 0x20,
    }
}
