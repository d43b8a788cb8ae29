namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_SCCoolerBitzerIntegratedV431 names it, nothing held it): the remote
    /// on/off register and its bits, as the sibling view DV_SCCoolerBitzerIntegratedV456 uses them
    /// (register 251, power bit 0x01, forced-defrost bit 0x20).
    /// </summary>
    public enum WindowCommandTypes
    {
        RemotePower = 0x01,
        ForcedDefrosting = 0x20,
        SetupUseRemoutConOnOff = 251,
    }
}
