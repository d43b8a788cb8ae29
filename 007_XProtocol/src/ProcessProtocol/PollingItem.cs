/*
 * Describes one polling request as a value type holding an index, a one-byte function code, and a
 * 16-bit start address and quantity, each 0 to 65535; assignment copies it, so editing a copy
 * leaves the source unchanged.
 */
using System;

namespace XProtocol.ProcessProtocol
{
    public struct PollingItem
    {
        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        public byte Function
        {
            get { return this.function; }
            set { this.function = value; }
        }

        public UInt16 StartAddress
        {
            get { return this.startAddress; }
            set { this.startAddress = value; }
        }

        public UInt16 Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }
        private int index;
        private byte function;
        private UInt16 startAddress;
        private UInt16 quantity;
    }
}
