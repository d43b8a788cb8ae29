using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the ESS heat pump DDC478 heat tank V104 (also used by the V110 view).
    /// Its register map is that of DV_ESSHPDDC478V100Model (the V104 view writes the same
    /// settings at the same addresses), plus the settings only these views edit, at the address,
    /// scale and unused value their setup handlers use (equipment number 305, compressor 2 input
    /// 362, heat pump control/stop delay 452/453, second injection temperature/deviation
    /// 471/472), and the five schedule steps (start 461, 463, ... 469 and end 462, 464, ... 470,
    /// hour in the high byte and minute in the low byte).
    /// </summary>
    public class DV_ESSHPDDC478HEATTANKV104Model : DV_ESSHPDDC478V100Model
    {
        private static readonly SettingItem[] _extraItems = new SettingItem[]
        {
            new SettingItem(305, 1, true, 0, null),
            new SettingItem(362, 1, true, 0, null),
            new SettingItem(452, 1, true, 0, null),
            new SettingItem(453, 1, true, 0, null),
            new SettingItem(471, 10, true, 0, null),
            new SettingItem(472, 10, false, 0, null),
        };

        private const int STEP_COUNT = 5;

        private string[] _extraValues = new string[_extraItems.Length];
        private byte[] _startHour = new byte[STEP_COUNT];
        private byte[] _startMin = new byte[STEP_COUNT];
        private byte[] _endHour = new byte[STEP_COUNT];
        private byte[] _endMin = new byte[STEP_COUNT];

        public string IS_Equipmentnumber { get { return _extraValues[0]; } }
        public string IS_Comp2 { get { return _extraValues[1]; } }
        public string Delay_HeatPumpControl { get { return _extraValues[2]; } }
        public string Delay_HeatPumpStop { get { return _extraValues[3]; } }
        public string Param_INJ2Temp { get { return _extraValues[4]; } }
        public string Param_INJ2Dev { get { return _extraValues[5]; } }

        public byte step1_StartHours { get { return _startHour[0]; } }
        public byte step1_StartMin { get { return _startMin[0]; } }
        public byte step1_EndHours { get { return _endHour[0]; } }
        public byte step1_EndMin { get { return _endMin[0]; } }
        public byte step2_StartHours { get { return _startHour[1]; } }
        public byte step2_StartMin { get { return _startMin[1]; } }
        public byte step2_EndHours { get { return _endHour[1]; } }
        public byte step2_EndMin { get { return _endMin[1]; } }
        public byte step3_StartHours { get { return _startHour[2]; } }
        public byte step3_StartMin { get { return _startMin[2]; } }
        public byte step3_EndHours { get { return _endHour[2]; } }
        public byte step3_EndMin { get { return _endMin[2]; } }
        public byte step4_StartHours { get { return _startHour[3]; } }
        public byte step4_StartMin { get { return _startMin[3]; } }
        public byte step4_EndHours { get { return _endHour[3]; } }
        public byte step4_EndMin { get { return _endMin[3]; } }
        public byte step5_StartHours { get { return _startHour[4]; } }
        public byte step5_StartMin { get { return _startMin[4]; } }
        public byte step5_EndHours { get { return _endHour[4]; } }
        public byte step5_EndMin { get { return _endMin[4]; } }

        public override void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            ReadSettings(data, _extraItems, _extraValues);
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _startHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 461 + i * 2);
                _startMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 461 + i * 2);
                _endHour[i] = CalAddress.mGetConverterAddrToHighByte(data, 462 + i * 2);
                _endMin[i] = CalAddress.mGetConverterAddrToLowByte(data, 462 + i * 2);
            }

            base.Update(data);
        }

        public override void Init()
        {
            for (int i = 0; i < _extraValues.Length; i++)
                _extraValues[i] = string.Empty;
            for (int i = 0; i < STEP_COUNT; i++)
            {
                _startHour[i] = 0;
                _startMin[i] = 0;
                _endHour[i] = 0;
                _endMin[i] = 0;
            }

            base.Init();
        }
    }
}
