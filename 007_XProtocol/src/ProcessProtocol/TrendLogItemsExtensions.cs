namespace XProtocol.ProcessProtocol
{
    /// <summary>
    /// The shorter AddTrendItem forms the handlers call on
    /// Common.TrendLogItems, whose one method takes the guide and its use flag as well. Without a
    /// guide the summary has no setting value; a guide passed on is the setting shown next to the
    /// measured value.
    /// </summary>
    public static class TrendLogItemsExtensions
    {
        public static void AddTrendItem(this Common.TrendLogItems trends, ushort tag_address, double max, double avg, double min)
        {
            trends.AddTrendItem(tag_address, max, avg, min, 0, false);
        }

        public static void AddTrendItem(this Common.TrendLogItems trends, ushort tag_address, double max, double avg, double min, double guide)
        {
            trends.AddTrendItem(tag_address, max, avg, min, guide, true);
        }
    }
}
