using System;
using System.Collections.Generic;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Written for this build (its callers name it, nothing held it): a Modbus function 0x10
    /// (write multiple registers) frame for one controller. Values are added in register order
    /// starting at Address; GetPacket lays them out as SetContinuousValueForController does:
    /// id, 0x10, address and count high byte first, byte count, 16-bit values high byte first
    /// (negative values as two's complement), CRC16 high byte first.
    /// </summary>
    public class ModbusPacket16
    {
        private readonly List<ushort> values = new List<ushort>();

        public ushort Address { get; set; }

        public byte UnitID { get; set; }

        public void AddValue(int value)
        {
            values.Add(unchecked((ushort)value));
        }

        /// <summary>
        /// The whole frame, or null when no value was added.
        /// </summary>
        public byte[] GetPacket()
        {
            if (values.Count == 0)
                return null;

            int packet_length = values.Count * 2 + 9;
            byte[] packet = new byte[packet_length];
            packet[0] = UnitID;
            packet[1] = 0x10;
            packet[2] = (byte)(Address >> 8);
            packet[3] = (byte)Address;
            packet[4] = (byte)(values.Count >> 8);
            packet[5] = (byte)values.Count;
            packet[6] = (byte)(values.Count * 2);
            int p = 7;
            foreach (ushort v in values)
            {
                packet[p] = (byte)(v >> 8);
                packet[p + 1] = (byte)v;
                p += 2;
            }

            ushort crc = Util.CRC.GetCRC16(packet, packet_length - 2);
            packet[p] = (byte)(crc >> 8);
            packet[p + 1] = (byte)crc;
            return packet;
        }
    }
}
