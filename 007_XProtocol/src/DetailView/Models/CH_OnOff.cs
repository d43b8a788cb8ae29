namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCDWDDC201NTCV400 names it, nothing held it):
    /// the power bit of run-state byte data[42] and register 219, 0x01 as DV_UCDWDDC201NTCV460 uses it.
    /// </summary>
    public enum CH_OnOff
    {
        CH_On = 0x01,
    }
}
