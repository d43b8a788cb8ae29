namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV400 names it, nothing held it):
    /// the forced-defrost bit of run-state byte data[42] and register 219, 0x02 as DV_UCDWDDC201NTCV460 uses it.
    /// </summary>
    public enum CH_Defrost
    {
        CH_DefrostStart = 0x02,
    }
}
