// Bit masks this view reads status bytes with (nothing defined them): VALUE8_n is bit n of an
// 8-bit value, VALUE8_0 = 0x01 up to VALUE8_7 = 0x80.
namespace XProtocol.DetailView
{
    public partial class DV_AirConNSC3H4HU2_BRINEBEX_V320
    {
        private const byte VALUE8_0 = 0x01;
        private const byte VALUE8_1 = 0x02;
        private const byte VALUE8_2 = 0x04;
        private const byte VALUE8_3 = 0x08;
        private const byte VALUE8_4 = 0x10;
        private const byte VALUE8_5 = 0x20;
        private const byte VALUE8_6 = 0x40;
        private const byte VALUE8_7 = 0x80;
    }
}
