using System;

namespace Common.Virtual
{
    /// <summary>
    /// Simulated two-cycle chiller (DDC2012S, V3.0). Register 200 is the water temperature
    /// setting and 225 the air temperature setting (tenths); bit 0 of 224 selects air temperature
    /// control. 233 and 234 are the measured water and air temperatures, which change on every
    /// read.
    /// </summary>
    class VC_CHDDC2012SV300001 : VirtualController
    {
        public override void Init(Controller controller)
        {
            // Measured water temperature 6.0 to 9.0 and air temperature 10.0 to 30.0, in tenths.
            AddKey(233, 6, 9, 10);
            AddKey(234, 10, 30, 10);

            // Two bytes per register; the tag range must reach register 234 (35 registers from
            // 200) or the keyed values above do not fit and reading throws.
            int length = ((controller.EndTagAddress - controller.StartTagAddress) + 1) * 2;
            Data = new byte[length];
            Array.Clear(Data, 0, Data.Length);
            int Index = 0;

            //수온 설정 7.0
            short Value = 70;
            byte[] Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //수온 편차 2.0
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            // Registers 202 to 223 stay zero: register 224 is byte offset 48.
            Index = (224 - 200) * 2;

            //설정 선택: 수온 제어 (bit 0 off)
            Value = 0;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //공기 온도 설정 20.0
            Value = 200;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            // The last write does not advance Index. A value added after it must first add two.
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
        }

        /// <summary>
        /// RandomizeKeyValues runs on every read. The Data field itself is returned, not a copy.
        /// </summary>
        public override byte[] GetData()
        {
            RandomizeKeyValues();

            return Data;
        }
    }
}
