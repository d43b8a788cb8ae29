namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_HVACCO2License_DDC470_V100 calls "...".sFormat(a, b), nothing
    /// held it): string.Format with the receiver as the format.
    /// </summary>
    internal static class StringFormatExtensions
    {
        public static string sFormat(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
