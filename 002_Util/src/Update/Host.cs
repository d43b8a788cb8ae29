namespace Util.Update
{
    /// <summary>
    /// One update server from the update list: address (with scheme), port and the name of the
    /// updater utility it serves.
    /// </summary>
    internal class Host
    {
        public string Addr { get; set; }
        public int Port { get; set; }
        public string Utility { get; set; }
    }
}
