/*
 * Static helpers that pull typed values out of a Modbus register-read reply held in a byte array.
 * A register number becomes a byte position as (register − first register) × 2 + 3, where the 3
 * skips the reply's slave address, function code and byte count. Many overloads fix the first
 * register at 200, others take it as start_addr or startAddr, and the offset overloads add a
 * further byte shift. Registers arrive high byte first, so 16-bit readers swap the two bytes
 * before BitConverter reads them in machine order, which is little-endian on common platforms.
 * 32-bit readers rearrange four bytes according to the order named by their suffix, and
 * UInt16ToBytes writes a value high byte first.
 */
using System;

namespace Util
{
    /// <summary>
    /// MODBUS 주소 구하기.
    /// MODBUS 0x03 Read Holding Register 사용.
    /// ushort StartAddr = number;
    /// ushort NumOfPoints = register data count;
    /// StartAddr, NowAddr, LastAddr, data 시간 부분 24byte, 
    /// LastData Point 데이터 값
    /// 첫번째 Data 없음으로 NowAddr을 첫번째로 보냄
    /// byte[] 실값 = StartAddr,NowAddr,LastAddr,data,LastData
    /// pos0 =NowAddr;
    /// pos2 =LastAddr
    /// pos3=24byte(data)
    /// LastData SortingOrder 0==pos27-28, 1==pos29-30, 2==pos31-32, 3==pos33-34;
    /// 
    /// MODBUS 0x04 Read Input Register 사용.
    /// byte[] 식값 = StartAddr,NowAddr,LastAddr,data;
    /// pos0 = NowAddr - StartAddr;
    /// pos2 = LastAddr - StartAddr;
    /// pos 3 = 24byte(data)
    /// </summary>
    public class CalAddress
    {
        /// <summary>
        /// Names the four ways a 32-bit value can be laid out across two registers; the letters
        /// match the suffixes of the float and 32-bit readers below, and 0 to 3 are the values each
        /// name converts to.
        /// </summary>
        public enum FLOAT_ORDER
        {
            ABCD = 0,
            CDAB = 1,
            DCBA = 2,
            BADC = 3
        }

        /// <summary>
        /// Byte position of a register in a reply whose first register is 200. Example: register
        /// 205 gives (5 × 2) + 3 = 13, and register 200 gives 3, the first byte after the reply
        /// header.
        /// </summary>
        public static int mGetConverterAddressPos(int address)
        {
            int pos = 0;
            pos = ((address - 200) * 2) + 3;
            return pos;
        }

        /// <summary>
        /// Same position with offset bytes added, for a reply that starts offset bytes into the
        /// array; register 201 with offset 10 gives 2 + 3 + 10 = 15.
        /// </summary>
        public static int mGetConverterAddressPos(int address, int offset)
        {
            int pos = 0;
            pos = ((address - 200) * 2) + 3 + offset;
            return pos;
        }

        /// <summary>
        /// Copies the bytes at nPos and nPos + 1 into byDest in swapped order, so a high-byte-first
        /// register lands in the order BitConverter expects on a little-endian machine; byDest
        /// needs at least two elements.
        /// </summary>
        public static void mSet2ByteData(byte[] bySrc, byte[] byDest, int nPos)
        {
            byDest[0] = bySrc[nPos+1];
            byDest[1] = bySrc[nPos];
        }

        /// <summary>
        /// index is a byte position, not a register number. Bytes 0x01 0x02 at index give 0x0102 =
        /// 258, and a set high bit in the first byte makes the result negative.
        /// </summary>
        public static Int16 mGetConverterByteToInt16(byte[] src, int index)
        {
	        byte[] array = new byte[2];
	        array[0] = src[index + 1];
	        array[1] = src[index];
	        return System.BitConverter.ToInt16(array, 0);
        }

        /// <summary>
        /// Same swap as the Int16 reader, but written into the caller's dst, which must hold at
        /// least two bytes and is overwritten, so one scratch array can serve many calls.
        /// </summary>
        public static UInt16 mGetConverterByteToUInt16(byte[] src, byte[] dst, int index)
        {
            dst[0] = src[index + 1];
            dst[1] = src[index];
            return System.BitConverter.ToUInt16(dst, 0);
        }

        /// <summary>
        /// Takes a register number counted from 200 rather than a byte position, then reads it as a
        /// signed 16-bit value.
        /// </summary>
        public static Int16 mGetConverterAddrToInt16(byte[] src, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[2];
	        pos = ((address - 200) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        return System.BitConverter.ToInt16(array, 0);
        }

        /// <summary>
        /// Here the first register of the reply is startAddr. The subtraction is done in int, so an
        /// address below startAddr gives a negative position and the indexing throws.
        /// </summary>
        public static Int16 mGetConverterAddrToInt16(byte[] src, UInt16 address, UInt16 startAddr)
        {
	        int pos = 0;
	        byte[] array = new byte[2];
	        pos = ((address - startAddr) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        return System.BitConverter.ToInt16(array, 0);
        }

        /// <summary>
        /// offset is added after the register-to-byte conversion: register 202 with offset 5 gives
        /// 7 + 5 = 12, reading the high byte at 12 and the low byte at 13.
        /// </summary>
        public static Int16 mGetConverterAddrToInt16(byte[] src, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[2];
	        pos = ((address - 200) * 2) + 3;
	        array[0] = src[offset + pos + 1];
	        array[1] = src[offset + pos];
	        return System.BitConverter.ToInt16(array, 0);
        }

        /// <summary>
        /// address is used directly as a byte position, not converted from a register number; dst
        /// is overwritten and its two bytes are read as a signed value.
        /// </summary>
        public static Int16 mGetConverterByteToInt16(byte[] src, byte[] dst, int address)
        {
	        dst[0] = src[address + 1];
	        dst[1] = src[address];
	        return System.BitConverter.ToInt16(dst, 0);
        }

        /// <summary>
        /// Unsigned form of the byte-position reader; 0xFF 0xFE gives 65534 here, where the signed
        /// reader gives −2.
        /// </summary>
        public static UInt16 mGetConverterByteToUInt16(byte[] src, int index)
        {
	        byte[] array = new byte[2];
	        array[0] = src[index + 1];
	        array[1] = src[index];
	        return System.BitConverter.ToUInt16(array, 0);
        }

        /// <summary>
        /// Unsigned register reader counted from register 200; mGetDataBit builds on it.
        /// </summary>
        public static UInt16 mGetConverterAddrToUInt16(byte[] src, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[2];
	        pos = ((address - 200) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        return System.BitConverter.ToUInt16(array, 0);
        }

        /// <summary>
        /// Unsigned register reader with the first register given as startAddr; an address below
        /// startAddr gives a negative position and throws.
        /// </summary>
        public static UInt16 mGetConverterAddrToUInt16(byte[] src, UInt16 address, UInt16 startAddr)
        {
	        int pos = 0;
	        byte[] array = new byte[2];
	        pos = ((address - startAddr) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        return System.BitConverter.ToUInt16(array, 0);
        }

        /// <summary>
        /// offset shifts the byte position after conversion, as in the signed overload.
        /// </summary>
        public static UInt16 mGetConverterAddrToUInt16(byte[] src, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[2];
	        pos = ((address - 200) * 2) + 3;
	        array[0] = src[offset + pos + 1];
	        array[1] = src[offset + pos];
	        return System.BitConverter.ToUInt16(array, 0);
        }

        /// <summary>
        /// Returns only the register's second byte, its low-order half, without combining it with
        /// the high byte.
        /// </summary>
        public static byte mGetConverterAddrToLowByte(byte[] src, int address)
        {
	        int pos = 0;
	        pos = ((address - 200) * 2) + 3;
	        return src[pos + 1];
        }

        /// <summary>
        /// Returns the register's first byte, which carries its high-order half.
        /// </summary>
        public static byte mGetConverterAddrToHighByte(byte[] src, int address)
        {
	        int pos = 0;
	        pos = ((address - 200) * 2) + 3;
	        return src[pos];
        }

        /// <summary>
        /// Returns the low byte widened to UInt16, so the result is 0 to 255 whatever the high byte
        /// holds; a register of 0x12 0x34 yields 0x34 = 52.
        /// </summary>
        public static UInt16 mGetConverterAddrToUInt16IgnoreHighBit(byte[] src, int address)
        {
            int pos = 0;
            pos = ((address - 200) * 2) + 3;
            return src[pos + 1];
        }

        /// <summary>
        /// Offset form of the low-byte reader; offset is added to the byte position before the low
        /// byte is taken.
        /// </summary>
        public static UInt16 mGetConverterAddrToUInt16IgnoreHighBit(byte[] src, int address, int offset)
        {
	        int pos = 0;
	        pos = ((address - 200) * 2) + 3 + offset;
	        return src[pos + 1];
        }

        /// <summary>
        /// Reinterprets the low byte as signed, so 0xFF becomes −1 and 0x80 becomes −128; the high
        /// byte is ignored.
        /// </summary>
        public static sbyte mGetConverterAddrToSByteIgnoreHighBit(byte[] src, int address)
        {
            int pos = 0;
            pos = ((address - 200) * 2) + 3;
            return (sbyte)src[pos + 1];
        }

        /// <summary>
        /// Offset form of the signed low-byte reader.
        /// </summary>
        public static sbyte mGetConverterAddrToSByteIgnoreHighBit(byte[] src, int address, int offset)
        {
	        int pos = 0;
	        pos = ((address - 200) * 2) + 3 + offset;
	        return (sbyte)src[pos + 1];
        }

        /// <summary>
        /// Register index from 200 without the × 2 and + 3, so register 205 gives 5; it counts
        /// registers rather than bytes.
        /// </summary>
        public static int mGetRecentDataAddressPos(int address)
        {
            int pos = 0;
            pos = address - 200;
            return pos;
        }

        /// <summary>
        /// address is a register address, turned into its byte position in the reply. The result
        /// is true when any bit of mask is set in the register, and a mask of 0 always gives false.
        /// </summary>
        public static bool mGetDataBit(byte[] src, int address, UInt16 mask)
        {
            bool bMask = false;
            UInt16 nData = mGetConverterAddrToUInt16(src, address);
            // Example: a register of 0x0105 with mask 0x0004 leaves 0x0004, so true; with mask
            // 0x0002 it leaves 0, so false.
            bMask = (nData & mask) > 0;
            return bMask;
        }

        /// <summary>
        /// Four bytes spanning the register at address and the next one are read, so src must hold
        /// pos + 4 bytes.
        /// </summary>
        public static float mGetConverterAddrToFloatABCD(byte[] src, int start_addr, int address)
        {
            int pos = 0;
            byte[] array = new byte[4];
            pos = ((address - start_addr) * 2) + 3;
            System.Buffer.BlockCopy(src, pos, array, 0, 4);
            // Reversing all four bytes turns wire order A B C D into the little-endian layout, so
            // the first byte on the wire becomes the most significant.
            Array.Reverse(array, 0, array.Length);
            return System.BitConverter.ToSingle(array, 0);
        }

        /// <summary>
        /// Same ABCD read with offset added to the byte position after the register conversion.
        /// </summary>
        public static float mGetConverterAddrToFloatABCD(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
            Array.Reverse(array, 0, array.Length);
            return System.BitConverter.ToSingle(array, 0);
        }

        /// <summary>
        /// CDAB swaps bytes within each register but keeps the registers in place, giving b1 b0 b3
        /// b2; BitConverter then takes the second register as the high word.
        /// </summary>
        public static float mGetConverterAddrToFloatCDAB(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        array[2] = src[pos + 3];
	        array[3] = src[pos + 2];
	        return System.BitConverter.ToSingle(array, 0);
        }

        public static float mGetConverterAddrToFloatCDAB(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        array[2] = src[pos + 3];
	        array[3] = src[pos + 2];
	        return System.BitConverter.ToSingle(array, 0);
        }

        /// <summary>
        /// DCBA copies the bytes as they arrive, so on a little-endian machine the first byte on
        /// the wire is the least significant and the last the most significant.
        /// </summary>
        public static float mGetConverterAddrToFloatDCBA(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
	        return System.BitConverter.ToSingle(array, 0);
        }

        public static float mGetConverterAddrToFloatDCBA(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
	        return System.BitConverter.ToSingle(array, 0);
        }

        /// <summary>
        /// BADC builds b2 b3 b0 b1, so the first register supplies the high word but with its two
        /// bytes swapped, and likewise the second supplies the low word.
        /// </summary>
        public static float mGetConverterAddrToFloatBADC(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        array[0] = src[pos + 2];
	        array[1] = src[pos + 3];
	        array[2] = src[pos];
	        array[3] = src[pos + 1];
	        return System.BitConverter.ToSingle(array, 0);
        }

        public static float mGetConverterAddrToFloatBADC(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        array[0] = src[pos + 2];
	        array[1] = src[pos + 3];
	        array[2] = src[pos];
	        array[3] = src[pos + 1];
	        return System.BitConverter.ToSingle(array, 0);
        }

        /// <summary>
        /// Signed 32-bit reader in the same full-reversal ABCD order as the float reader; wire
        /// bytes 0x00 0x01 0x00 0x02 give 0x00010002 = 65538.
        /// </summary>
        public static Int32 mGetConverterAddrToInt32(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
            Array.Reverse(array, 0, array.Length);
            return System.BitConverter.ToInt32(array, 0);
        }

        public static Int32 mGetConverterAddrToInt32(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
            Array.Reverse(array, 0, array.Length);
            return System.BitConverter.ToInt32(array, 0);
        }

        /// <summary>
        /// Signed 32-bit reader using the same BADC arrangement as the float reader.
        /// </summary>
        public static Int32 mGetConverterAddrToInt32BADC(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        array[0] = src[pos + 2];
	        array[1] = src[pos + 3];
	        array[2] = src[pos];
	        array[3] = src[pos + 1];
	        return System.BitConverter.ToInt32(array, 0);
        }

        public static Int32 mGetConverterAddrToInt32BADC(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        array[0] = src[pos + 2];
	        array[1] = src[pos + 3];
	        array[2] = src[pos];
	        array[3] = src[pos + 1];
	        return System.BitConverter.ToInt32(array, 0);
        }

        /// <summary>
        /// Signed CDAB reader: wire bytes 0x00 0x02 0x00 0x01 give 65538, the value ABCD gets from
        /// 0x00 0x01 0x00 0x02.
        /// </summary>
        public static Int32 mGetConverterAddrToInt32CDAB(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        array[2] = src[pos + 3];
	        array[3] = src[pos + 2];
	        return System.BitConverter.ToInt32(array, 0);
        }

        public static Int32 mGetConverterAddrToInt32CDAB(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        array[2] = src[pos + 3];
	        array[3] = src[pos + 2];
	        return System.BitConverter.ToInt32(array, 0);
        }

        /// <summary>
        /// Unsigned ABCD reader; bytes 0xFF 0xFF 0xFF 0xFE give 4294967294, where the signed reader
        /// gives −2.
        /// </summary>
        public static UInt32 mGetConverterAddrToUInt32ABCD(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
            Array.Reverse(array, 0, array.Length);
            return System.BitConverter.ToUInt32(array, 0);
        }

        public static UInt32 mGetConverterAddrToUIntABCD(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
            Array.Reverse(array, 0, array.Length);
            return System.BitConverter.ToUInt32(array, 0);
        }

        /// <summary>
        /// The unsigned CDAB, DCBA and BADC readers below match their float or Int32 counterparts
        /// byte for byte and differ only in reading the result as UInt32.
        /// </summary>
        public static UInt32 mGetConverterAddrToUIntCDAB(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        array[2] = src[pos + 3];
	        array[3] = src[pos + 2];
	        return System.BitConverter.ToUInt32(array, 0);
        }

        public static UInt32 mGetConverterAddrToUIntCDAB(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        array[0] = src[pos + 1];
	        array[1] = src[pos];
	        array[2] = src[pos + 3];
	        array[3] = src[pos + 2];
	        return System.BitConverter.ToUInt32(array, 0);
        }

        public static UInt32 mGetConverterAddrToUIntDCBA(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
	        return System.BitConverter.ToUInt32(array, 0);
        }

        public static UInt32 mGetConverterAddrToUIntDCBA(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        System.Buffer.BlockCopy(src, pos, array, 0, 4);
	        return System.BitConverter.ToUInt32(array, 0);
        }

        public static UInt32 mGetConverterAddrToUIntBADC(byte[] src, int start_addr, int address)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3;
	        array[0] = src[pos + 2];
	        array[1] = src[pos + 3];
	        array[2] = src[pos];
	        array[3] = src[pos + 1];
	        return System.BitConverter.ToUInt32(array, 0);
        }

        public static UInt32 mGetConverterAddrToUIntBADC(byte[] src, int start_addr, int address, int offset)
        {
	        int pos = 0;
	        byte[] array = new byte[4];
	        pos = ((address - start_addr) * 2) + 3 + offset;
	        array[0] = src[pos + 2];
	        array[1] = src[pos + 3];
	        array[2] = src[pos];
	        array[3] = src[pos + 1];
	        return System.BitConverter.ToUInt32(array, 0);
        }

        /// <summary>
        /// Writes value high byte first at buffer[offset] and buffer[offset + 1], the layout the
        /// readers above undo; 0x1234 becomes 0x12 then 0x34 on a little-endian machine. buffer
        /// must have room for offset + 2.
        /// </summary>
        public static void UInt16ToBytes(UInt16 value, byte[] buffer, int offset)
        {
	        byte[] array = new byte[2];
	        array = System.BitConverter.GetBytes(value);
	        buffer[offset] = array[1];
	        buffer[offset+1] = array[0];
        }
    }
}
