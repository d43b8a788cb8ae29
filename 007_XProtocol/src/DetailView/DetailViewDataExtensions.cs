using System;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Register reads on a received frame, written as calls on the frame itself
    /// (data.mGetConverterAddrToInt16(200)); they are CalAddress's reads of the same name.
    /// </summary>
    public static class DetailViewDataExtensions
    {
        public static Int16 mGetConverterAddrToInt16(this byte[] data, int address)
        {
            return CalAddress.mGetConverterAddrToInt16(data, address);
        }

        public static UInt16 mGetConverterAddrToUInt16(this byte[] data, int address)
        {
            return CalAddress.mGetConverterAddrToUInt16(data, address);
        }
    }
}
