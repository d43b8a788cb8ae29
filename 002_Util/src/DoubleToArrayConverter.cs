using System;

namespace Util
{
    /// <summary>
    /// Turns a value already scaled to register units (e.g. tenths of a degree) into the two
    /// bytes of a 16-bit register, in BitConverter (little-endian) order: callers put [1] first
    /// on the wire.
    /// </summary>
    public class DoubleToArrayConverter
    {
        /// <summary>
        /// 18.5 °C sent as 185 gives { 0xB9, 0x00 }; -5.0 °C sent as -50 gives { 0xCE, 0xFF }.
        /// </summary>
        public static byte[] DoubleTo2BytesArray(double value)
        {
            return BitConverter.GetBytes((short)Math.Round(value));
        }
    }
}
