using Util;
using Xunit;

namespace Tests
{
    public class CalAddressTests
    {
        [Fact]
        public void ReadsRegisterValuesOutOfAModbusReply()
        {
            // Reply of controller 1 to "read holding registers 200..201": 0x00C8 = 200 and 0xFFFE = -2.
            byte[] reply = { 0x01, 0x03, 0x04, 0x00, 0xC8, 0xFF, 0xFE };

            Assert.Equal(200, CalAddress.mGetConverterAddrToInt16(reply, 200));
            Assert.Equal(-2, CalAddress.mGetConverterAddrToInt16(reply, 201));
            Assert.Equal(65534, CalAddress.mGetConverterAddrToUInt16(reply, 201));
        }
    }
}
