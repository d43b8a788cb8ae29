namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV400 names it, nothing held it):
    /// the output bit of data[41], heater 1 = 0x01 as DV_UCDWDDC201NTCV460 reads it.
    /// </summary>
    public enum CH_System_Out2
    {
        HEATER1 = 0x01,
    }
}
