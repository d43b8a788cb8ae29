/*
 * Caches one virtual controller per controller ID and answers read requests from its image.
 * ReqData creates the entry through the factory on first use, reads the start address and count
 * from the request, and copies that window out of GetData's buffer. It frames the result with ID,
 * function code 3, byte count and a trailing CRC16. SetCommand only reaches entries that already
 * exist, and RemoveController lets the next request build a fresh one.
 */
using System;
using System.Collections.Generic;

namespace Common.Virtual
{
    class VirtualControllerDataCreator
    {
        /// <summary>
        /// The key is a one-byte ID, so two controllers with the same ID share one instance.
        /// </summary>
        Dictionary<byte,VirtualController> VCList;
        public VirtualControllerDataCreator()
        {
            VCList = new Dictionary<byte, VirtualController>();
        }

        public void RemoveController(byte id)
        {
            if (VCList.ContainsKey(id))
            {
                VCList.Remove(id);
            }
        }

        public byte[] ReqData(Controller controller,byte[] req)
        {
            // A null from the factory is not cached. For an unknown ProtocolKey the indexer below
            // then throws KeyNotFoundException.
            if (VCList.ContainsKey(controller.ID) == false)
            {
                VirtualController vc = VirtualContollerFactory.Create(controller);
                if (vc != null)
                     VCList.Add(controller.ID, vc);
            }
            
            byte[] Data = VCList[controller.ID].GetData();

            // Start address comes from request bytes 2 and 3, and the register count from bytes 4
            // and 5. Each pair goes through HTONS before conversion.
            byte[] bytes = new byte[2];
            Array.Copy(req, 2, bytes, 0, 2);
            Util.CRC.HTONS(bytes);
            UInt16 start = BitConverter.ToUInt16(bytes, 0);

            Array.Copy(req, 4, bytes, 0, 2);
            Util.CRC.HTONS(bytes);
            UInt16 length = BitConverter.ToUInt16(bytes, 0);

            // Address 200 maps to byte 0 of Data: start 203 with length 2 gives Index 6,
            // DataLength 4 and a 9-byte reply. A start below 200 or a window past the end of Data
            // makes Array.Copy throw.
            int Index = (start - 200) * 2; 
            int DataLength = length * 2;
            // Five extra bytes: ID, function code and byte count in front, two CRC bytes at the
            // end.
            byte[] RecvData = new byte[DataLength + 5];
            //清零返回值
            Array.Clear(RecvData, 0, RecvData.Length);

            Array.Copy(Data, Index, RecvData, 3, DataLength);

            RecvData[0] = controller.ID;
            RecvData[1] = 3;
            // The byte count field is a single byte, so 130 registers (260 bytes) are reported as
            // 4.
            RecvData[2] = (byte)(DataLength % 256);

            // The CRC covers every byte except its own two slots, and it is stored there after
            // HTONS.
            UInt16 crc = Util.CRC.GetCRC16(RecvData, RecvData.Length - 2);
            byte[] x = BitConverter.GetBytes(crc);
            Util.CRC.HTONS(x);
            Array.Copy(x, 0, RecvData, RecvData.Length - 2, x.Length);

            return RecvData;
        }

        public byte[] SetCommand(Controller controller, byte[] command)
        {
            // Returns null until the first ReqData for this ID has created the instance.
            if (VCList.ContainsKey(controller.ID))
                return VCList[controller.ID].SetValue(command);
            else return null;
        }
    }
}
