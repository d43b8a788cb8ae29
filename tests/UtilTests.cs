/*
 * Unit tests for small helpers, each checked on known data: Modbus CRC and register reads from a
 * reply, CircularQueue order across its wrap-around, the XCompression round trip, and
 * JsonToConverterClass picking a converter type from NameOf.
 */
using System.Text;
using Common;
using Util;
using Xunit;

namespace Tests
{
    public class UtilTests
    {
        [Fact]
        public void CrcAndCalAddressOnAKnownModbusFrame()
        {
            // "read 10 holding registers from 0" with its CRC C5 CD, as on the wire
            byte[] request = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD };
            // The CRC of the first six bytes returns as 0xC5CD: its high byte is the one sent
            // first on the wire.
            Assert.Equal(0xC5CD, CRC.GetCRC16(request, 6));
            Assert.True(CRC.CRC16Check(request, request.Length));

            // reply with registers 200 = 0x00F0 (240) and 201 = 0xFF38 (-200), CRC BA 22
            byte[] reply = { 0x01, 0x03, 0x04, 0x00, 0xF0, 0xFF, 0x38, 0xBA, 0x22 };
            Assert.True(CRC.CRC16Check(reply, reply.Length));
            // Register 200 is read from bytes 3 and 4 (00 F0 = 240). Register 201 is read from
            // bytes 5 and 6: FF 38 is -200 as signed and 0xFF38 as unsigned.
            Assert.Equal(240, CalAddress.mGetConverterAddrToInt16(reply, 200));
            Assert.Equal(-200, CalAddress.mGetConverterAddrToInt16(reply, 201));
            Assert.Equal(0xFF38, CalAddress.mGetConverterAddrToUInt16(reply, 201));
            // 0x00F0 has bit 0x0010 set and bit 0x0001 clear, and 0xFF38 has its top bit 0x8000
            // set.
            Assert.True(CalAddress.mGetDataBit(reply, 200, 0x0010));
            Assert.False(CalAddress.mGetDataBit(reply, 200, 0x0001));
            Assert.True(CalAddress.mGetDataBit(reply, 201, 0x8000));

            // A single flipped bit in the CRC is enough to fail the check.
            reply[7] ^= 0x01;
            Assert.False(CRC.CRC16Check(reply, reply.Length));
        }

        [Fact]
        public void CircularQueueKeepsOrderAcrossTheWrapAround()
        {
            // Capacity 10. After the first push and pop, 6 and 7 remain at positions 5 and 6.
            CircularQueue queue = new CircularQueue(10);
            Assert.True(queue.Push(new byte[] { 1, 2, 3, 4, 5, 6, 7 }, 0, 7));
            byte[] out5 = new byte[5];
            Assert.True(queue.Pop(out5, 0, 5));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, out5);

            // rear is at 7: three bytes fit before the end, the other three wrap to the start
            Assert.True(queue.Push(new byte[] { 8, 9, 10, 11, 12, 13 }, 0, 6));
            Assert.Equal(8, queue.DataSize());
            // Adding 3 to the 8 bytes held would make 11, more than the capacity of 10, so the
            // whole push is refused.
            Assert.False(queue.Push(new byte[] { 0, 0, 0 }, 0, 3));

            byte[] all = new byte[8];
            Assert.True(queue.Pop(all, 0, 8));
            Assert.Equal(new byte[] { 6, 7, 8, 9, 10, 11, 12, 13 }, all);
            Assert.True(queue.IsEmpty());
        }

        [Fact]
        public void XCompressionRoundTrip()
        {
            StringBuilder sb = new StringBuilder();
            // The same non-ASCII phrase repeated 50 times: it takes several UTF-8 bytes per
            // character and repeats enough to compress.
            for (int i = 0; i < 50; i++) sb.Append("냉동기 온도 -12.5℃ / ");
            string text = sb.ToString();

            string packed = XCompression.Compression(text);
            // The packed string's length in characters must come out below the text's size in
            // UTF-8 bytes.
            Assert.True(packed.Length < Encoding.UTF8.GetByteCount(text));
            Assert.Equal(text, XCompression.DeCompression(packed));
        }

        [Fact]
        public void JsonToConverterClassOnGoodUnknownAndBlankJson()
        {
            Assert.IsType<TCPClientConverter>(JsonToConverterClass.Convert("{\"NameOf\":\"TCPClientConverter\",\"IP\":\"127.0.0.1\"}"));
            Assert.IsType<TCPServerConverter>(JsonToConverterClass.Convert("{\"NameOf\":\"TCPServerConverter\"}"));
            Assert.IsType<Converter>(JsonToConverterClass.Convert("{\"NameOf\":\"Converter\"}"));

            // An unknown NameOf, a missing NameOf, malformed JSON, an empty string, whitespace and
            // null each give null rather than an exception.
            Assert.Null(JsonToConverterClass.Convert("{\"NameOf\":\"ModemConverter\"}"));
            Assert.Null(JsonToConverterClass.Convert("{\"Port\":502}"));
            Assert.Null(JsonToConverterClass.Convert("{not json"));
            Assert.Null(JsonToConverterClass.Convert(""));
            Assert.Null(JsonToConverterClass.Convert("   "));
            Assert.Null(JsonToConverterClass.Convert(null));
        }
    }
}
