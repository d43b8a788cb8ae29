namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (the view names it, nothing held it): the view's output/input bit
    /// masks. _1.._10 are outputs/inputs 1..10, bit 0 upwards in the register word (outputs 9 and
    /// 10 and inputs 9 and 10 sit in the high byte, which the view reads as bits 0 and 1 of it).
    /// </summary>
    public partial class DV_StateController_V100
    {
        private enum BitMask
        {
            _1 = 0x0001,
            _2 = 0x0002,
            _3 = 0x0004,
            _4 = 0x0008,
            _5 = 0x0010,
            _6 = 0x0020,
            _7 = 0x0040,
            _8 = 0x0080,
            _9 = 0x0100,
            _10 = 0x0200,
        }
    }
}
