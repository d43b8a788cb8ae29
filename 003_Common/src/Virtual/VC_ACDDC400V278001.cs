using System;

namespace Common.Virtual
{
    /// <summary>
    /// Simulated air conditioner (DDC400, V2.78). Register 200 is the temperature setting and
    /// 201 the humidity setting (tenths); 258 and 259 are the measured temperature and humidity,
    /// which change on every read.
    /// </summary>
    class VC_ACDDC400V278001 : VirtualController
    {
        public override void Init(Controller controller)
        {
            // Measured room temperature 22.0 to 26.0 and humidity 45 to 60 %, in tenths.
            AddKey(258, 22, 26, 10);
            AddKey(259, 45, 60, 10);

            // Two bytes per register; the tag range must reach register 259 (60 registers from
            // 200) or the keyed values above do not fit and reading throws.
            int length = ((controller.EndTagAddress - controller.StartTagAddress) + 1) * 2;
            Data = new byte[length];
            Array.Clear(Data, 0, Data.Length);
            int Index = 0;

            //온도 설정 24.0
            short Value = 240;
            byte[] Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //습도 설정 50 %
            Value = 500;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //온도 편차 2.0
            Value = 20;
            Temp = BitConverter.GetBytes(Value);
            Util.CRC.HTONS(Temp);
            Array.Copy(Temp, 0, Data, Index, Temp.Length);
            Index += Temp.Length;

            //습도 편차 5 %
            Value = 50;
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
