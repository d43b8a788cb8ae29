/*
 * Simulates a device's register block. KeyValues maps register addresses to random generators, and
 * RandomizeKeyValues writes a fresh value for each one into Data. SetValue accepts a
 * write-register frame (function 0x06) and copies its value into Data, answering a bad frame with
 * an exception reply. Register 200 maps to byte 0 of Data, and each register takes two bytes.
 * Subclasses supply Init and GetData, and Data is assigned only through its protected setter.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Util;
using System.Collections.Concurrent;
using Common.Virtual;

namespace Common.Virtual
{
    abstract class VirtualController
    {
        /// <summary>
        /// Keyed by register address. Dictionary.Add throws ArgumentException on a duplicate
        /// address.
        /// </summary>
        protected Dictionary<ushort, KeyData> KeyValues;

        public VirtualController()
        {
            KeyValues = new Dictionary<ushort, KeyData>();
        }
        public void AddKey(ushort addr, double max, double min, double multiply)
        {
            KeyData data = new KeyData(max, min, multiply);
            KeyValues.Add(addr, data);
        }
        public abstract void Init(Controller controller);
        protected void RandomizeKeyValues()
        {
            short value = 0;
            foreach (var item in KeyValues)
            {                
                value = item.Value.GetRandomValue();
                AcceptValue(item.Key, value);
            }
        }

        private void AcceptValue(ushort addr, short value)
        {
            Byte[] v = BitConverter.GetBytes(value);
            CRC.HTONS(v);

            // For register 203 the offset is (203 − 200) × 2 = 6, so bytes 6 and 7 are written. An
            // address below 200 gives a negative offset, and BlockCopy throws.
            int index = (addr - 200) * 2;
            Buffer.BlockCopy(v, 0, Data, index, v.Length);
        }

        private byte[] data;

        protected byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public byte[] SetValue(byte[] command)
        {
            try
            {
                if (command == null) throw new System.Exception("e1");
                // The shortest accepted frame is 8 bytes: id, function, two address bytes, two
                // value bytes and two CRC bytes.
                if (command.Length < 8) throw new System.Exception("e2");

                if (false == CRC.CRC16Check(command, command.Length))
                    throw new System.Exception("e3");

                // Only function 0x06 is handled, and the unchanged command is returned as the
                // reply.
                if (command[1] == 0x06)
                {
                    Byte[] v = new byte[2];
                    Buffer.BlockCopy(command, 2, v, 0, 2);
                    CRC.HTONS(v);

                    ushort addr = BitConverter.ToUInt16(v, 0);

                    int index = (addr - 200) * 2;
                    // The two value bytes are copied as received, without the byte swap applied to
                    // the address.
                    Buffer.BlockCopy(command, 4, Data, index, 2);

                    return command;
                }
                else
                    throw new System.Exception("e4");

            }
            catch (System.Exception e)
            {
                byte[] retdata = null;

                // e1 and e2 give exception code 0x01, and e3 and e4 give 0x03. Any other
                // exception, such as a BlockCopy failure for an address below 200, falls through
                // to return null.
                switch (e.Message)
                {
                    case "e1":
                    case "e2":
                        retdata = GetErrorData(command[0], command[1], 0x01);
                        return retdata;
                    case "e3":
                    case "e4":
                        retdata = GetErrorData(command[0], command[1], 0x03);
                        return retdata;
                }
            }

            return null;
        }

        private byte[] GetErrorData(byte id, byte function_code, byte exception_code)
        {
            // A 5-byte exception reply: id, function code with its high bit set, exception code,
            // then two CRC bytes. For id 1, function 0x06 and code 0x03, the first bytes are 01 86
            // 03.
            Byte[] sbyBuffer = new byte[5];
            sbyBuffer[0] = id;
            sbyBuffer[1] = (byte)(0x80 | function_code);
            sbyBuffer[2] = exception_code;

            // 마지막 두바이트 (CRC 값을 대입함
            ushort crc = CRC.GetCRC16(sbyBuffer, sbyBuffer.Length - 2);
            // The CRC covers only the first three bytes (length minus 2).
            byte[] crcbuf = BitConverter.GetBytes(crc);
            CRC.HTONS(crcbuf);
            Buffer.BlockCopy(crcbuf, 0, sbyBuffer, 3, 2);

            return sbyBuffer;
        }

        public abstract byte[] GetData();

    }
}
