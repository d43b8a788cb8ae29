namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_SCCoolerMulti2cyclesPressureV100 names it, nothing held it): the bit
    /// masks of its run-state register 244. Power is bit 0x01, as the sibling view
    /// DV_SCCoolerMulti2cyclesPressureV110 reads and toggles it.
    /// </summary>
    public enum ControllerMask
    {
        CONTROLLER_POWER = 0x01,
    }
}
