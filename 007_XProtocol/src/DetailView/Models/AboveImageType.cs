namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_UCTHControlV221 names it, nothing held it): the masks of the power
    /// and forced-defrost buttons within run register 234 (power 0x01, forced defrost 0x02, as the
    /// sibling view DV_UCTHControlV100NS sets the same buttons); NONE clears a button. Constants, not
    /// an enum, because the view passes them straight to the byte mask parameters.
    /// </summary>
    public static class AboveImageType
    {
        public const byte NONE = 0x00;
        public const byte POWER = 0x01;
        public const byte FORCED_DEFROSTING = 0x02;
    }
}
