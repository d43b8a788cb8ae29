/*
 * Builds a fixed image of 16-bit values for a second simulated unit type. It follows the same
 * steps as the other virtual controller but registers its key with 217 as the first argument and
 * writes 21 preset shorts instead. Init sizes Data from the tag address range and fills it from
 * byte 0, passing each value through Util.CRC.HTONS. GetData calls RandomizeKeyValues and returns
 * the same Data array on every read.
 */
using System;

namespace Common.Virtual
{
    class VC_UCSS3301LINTV240001 : VirtualController
    {
        public override void Init(Controller controller)
        {           
            AddKey(217, 20, 25, 10);
            // Two bytes per tag address, inclusive: addresses 200 to 220 give 21 slots and exactly
            // the 42 bytes written below. A smaller range makes an Array.Copy throw
            // ArgumentException.
            int length = ((controller.EndTagAddress - controller.StartTagAddress) + 1) * 2;
            Data = new byte[length];
            //全部清零
            Array.Clear(Data, 0, Data.Length);
            //索引
            int Index = 0;

            //主供回
            short Value = 0;
            // Each field is a short turned into two host-order bytes, passed through HTONS in
            // place, and copied at Index, which then grows by 2. Slot 0 is at bytes 0 and 1.
            byte[] Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            // Slot 1 holds 20 and slot 2 holds 6, at bytes 2 to 5.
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

            //供风温度
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //回风湿度
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //制冷量
            Value = 19;
            // Slots 5, 6 and 7 (bytes 10 to 15) all hold 19.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //饱和低压P0
            Value = 19;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //饱和高压PK
            Value = 19;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //预留2 2
            Value = 1;
            // Slot 8 at bytes 16 and 17 holds 1, even though its label marks it as reserved.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //机组状态字
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //逻辑运行字
            Value = 30;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //输出压缩机PWM
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //P0冷冻水
            Value = 60;
            // Slot 12 at bytes 24 and 25 holds 60.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //偏置
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 19;
            // Slots 14 and 15 hold 19 and 61, at bytes 28 to 31.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 61;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;


            //偏置
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            Value = 200;
            // Slot 17 at bytes 34 and 35 holds 200.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            ///////////////////////////////////////////剩余为保留
            Value = 0;
            // Slots 18 to 20 are reserved. Slot 19 still holds 10 and the zeros keep later offsets
            // in place.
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
            // Last field, slot 20 at bytes 40 and 41. Index is not advanced after it.
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
        }

        /// <summary>
        /// RandomizeKeyValues runs before each return. The shared Data field is returned directly,
        /// not copied.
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
