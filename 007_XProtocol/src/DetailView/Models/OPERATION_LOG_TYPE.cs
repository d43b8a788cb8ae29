namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCIndividualControlV10 names it, nothing held it): the set type
    /// a defrost start/stop is written and logged with. BaseDetailView's SetupChangeDefrostValue
    /// passes 2 for the same write.
    /// </summary>
    public enum OPERATION_LOG_TYPE
    {
        DEFROST = 2,
    }
}
