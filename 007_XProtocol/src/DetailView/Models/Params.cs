namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (DV_RackControllerRack110CDUV12 names it, nothing held it): the bits of
    /// one status byte, BIT0 the lowest (0x01) to BIT7 the highest (0x80).
    /// </summary>
    public static class Params
    {
        public const byte BIT0 = 0x01;
        public const byte BIT1 = 0x02;
        public const byte BIT2 = 0x04;
        public const byte BIT3 = 0x08;
        public const byte BIT4 = 0x10;
        public const byte BIT5 = 0x20;
        public const byte BIT6 = 0x40;
        public const byte BIT7 = 0x80;
    }
}
