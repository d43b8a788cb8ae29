using System;

namespace Util
{
    /// <summary>
    /// Modbus RTU CRC-16 (polynomial 0xA001, start value 0xFFFF).
    /// GetCRC16 returns the two CRC bytes in the order they go on the wire, packed high byte
    /// first: callers write BitConverter.GetBytes(crc)[1] and then [0], or GetBytes + HTONS.
    /// </summary>
    public class CRC
    {
        /// <summary>
        /// CRC over the first length bytes of data. For 01 03 00 00 00 01 the wire bytes are
        /// 84 0A, so 0x840A is returned.
        /// </summary>
        public static UInt16 GetCRC16(byte[] data, int length)
        {
            UInt16 crc = 0xFFFF;

            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x0001) != 0)
                        crc = (UInt16)((crc >> 1) ^ 0xA001);
                    else
                        crc = (UInt16)(crc >> 1);
                }
            }

            // The register holds the low wire byte in its low half; swap so the first wire byte
            // is the high byte of the result.
            return (UInt16)((crc << 8) | (crc >> 8));
        }

        /// <summary>
        /// True when the last two of the first length bytes are the CRC of the bytes before them.
        /// </summary>
        public static bool CRC16Check(byte[] data, int length)
        {
            if (data == null || length < 3 || data.Length < length)
                return false;

            UInt16 crc = GetCRC16(data, length - 2);
            return data[length - 2] == (byte)(crc >> 8) && data[length - 1] == (byte)(crc & 0xFF);
        }

        /// <summary>
        /// Swaps the two bytes of a 16-bit value in place (host to network order and back).
        /// </summary>
        public static void HTONS(byte[] data)
        {
            byte temp = data[0];
            data[0] = data[1];
            data[1] = temp;
        }
    }
}
