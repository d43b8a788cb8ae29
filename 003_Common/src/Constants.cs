namespace Common
{
    /// <summary>
    /// Build-time settings shared by the protocol handlers.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Layout of the daily Excel report; 0 is the layout the handlers write.
        /// </summary>
        public const int USE_EXCEL_LAYOUT_TYPE = 0;
    }
}
