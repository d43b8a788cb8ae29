/*
 * Builds a fixed image of 16-bit values for a simulated unit and hands it out on each read. Init
 * sizes Data from the controller's tag address range and registers one key with AddKey. It then
 * writes 27 preset shorts one after another from byte 0, passing each through Util.CRC.HTONS, and
 * leaves any later bytes at zero. GetData calls RandomizeKeyValues on every read and returns the
 * Data field itself, so each caller gets the same array.
 */
using System;

namespace Common.Virtual
{
    class VC_UCDDC2011SV260001 : VirtualController
    {
        public override void Init(Controller controller)
        {
            AddKey(220, 10, 15, 10);
            // One two-byte slot per tag address, counting both ends: StartTagAddress 200 and
            // EndTagAddress 229 give 30 slots and 60 bytes. The range must hold at least the 27
            // values written below (54 bytes), otherwise Array.Copy throws ArgumentException.
            int length = ((controller.EndTagAddress - controller.StartTagAddress) + 1) * 2;
            Data = new byte[length];
            //全部清零
            Array.Clear(Data, 0, Data.Length);
            //索引
            int Index = 0;

            //主供回
            short Value = 240;
            // Every field uses the same steps. GetBytes gives the short in host byte order (240
            // becomes F0 00 on a little-endian host), and HTONS rewrites those two bytes in place.
            // The pair is then copied at Index and Index advances by 2, so field n lands at bytes
            // 2n and 2n+1.
            byte[] Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            // Slots 1 and 2 (bytes 2 to 5) both hold 20 and have no label of their own.
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;
            
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //系统数量
            Value = 6;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //回风温度
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //回风湿度
            Value = 60;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //供风温度
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //供风湿度
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //预留2 2
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //机组状态字
            Value = 0x0001;
            // Status word 0x0001 is slot 9, at bytes 18 and 19; every offset follows from the
            // field's position times two.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //逻辑运行字
            Value = 1;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //输出压缩机 以内为安培
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //主供回水
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;


            ///////////////////////////////////////////剩余为保留
            Value = 180;
            // From slot 13 (byte 26) the fields are reserved, but they still carry fixed non-zero
            // values such as 180, 10, 13, 187 and 25.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 10;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 13;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 187;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 25;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;


            //最后剩余补充
            Value = 6;
            // Slots 22 to 26 close the image. The zeros are written explicitly so that Index keeps
            // stepping and each value stays at its fixed offset.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 0;
            // Last field, slot 26 at bytes 52 and 53. Index is not advanced after it, so anything
            // from byte 54 on keeps the zero it got at allocation.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
        }
        /// <summary>
        /// RandomizeKeyValues runs before the return on each call. The Data field itself is
        /// returned rather than a copy, so the caller sees the bytes as that call left them.
        /// </summary>
        public override byte[] GetData()
        {
            //准备求变量值
            RandomizeKeyValues(
                );

            return Data;
        }

    }
}
