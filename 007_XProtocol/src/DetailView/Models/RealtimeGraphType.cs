namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCTHControlV221 names it, nothing held it):
    /// one bit per realtime graph series, in the order of its series (1 product temperature,
    /// 2 humidity, 3 material temperature, 4 discharge temperature); the view ORs the bits of the
    /// series in use into bShowGraph.
    /// </summary>
    public enum RealtimeGraphType
    {
        PRODUCT_TEMP = 0x01,
        HUMID = 0x02,
        MATERIAL_TEMP = 0x04,
        DISCHARGE_TEMP = 0x08,
    }
}
