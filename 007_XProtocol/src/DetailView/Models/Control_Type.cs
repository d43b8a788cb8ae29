namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_SRQ_ILL_TRANSMITTER_V110 names it, nothing held it): the set type
    /// passed with a write. A relay (on/off) write is set type 2, as BaseDetailView's power and
    /// defrost toggles and the sibling SRQ_ILL_TRANSMITTER views pass it.
    /// </summary>
    public enum Control_Type
    {
        RELAY_CONTROL = 2,
    }
}
