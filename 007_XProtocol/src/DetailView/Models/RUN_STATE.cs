namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Run state of a group of fans taken together (BFU 3-step control): all running, all
    /// stopped, or neither.
    /// </summary>
    public enum RUN_STATE
    {
        UNKNOWN = 0,
        RUN = 1,
        STOP = 2,
    }
}
