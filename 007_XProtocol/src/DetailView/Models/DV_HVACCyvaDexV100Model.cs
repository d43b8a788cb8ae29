using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the CyvaDex HVAC V1.0.0: the user cooling/heating/humidify/
    /// dehumidify flags (register 379, masks 1, 2, 4 and 8, the bits the view's toggles write) and
    /// the dehumidify type (register 266: 0 unused, 1 cooling, 2 heating, as the view's list
    /// offers it), shown as the text the view compares with.
    /// </summary>
    public class DV_HVACCyvaDexV100Model : DetailViewModelBase
    {
        public bool Setting_UserCooling { get; set; }
        public bool Setting_UserHeating { get; set; }
        public bool Setting_UserHumi { get; set; }
        public bool Setting_UserDehumi { get; set; }

        public string OS_DehumiType { get; set; } = string.Empty;

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            int value = CalAddress.mGetConverterAddrToUInt16(data, 379);
            Setting_UserCooling = (value & 0x0001) > 0;
            Setting_UserHeating = (value & 0x0002) > 0;
            Setting_UserHumi = (value & 0x0004) > 0;
            Setting_UserDehumi = (value & 0x0008) > 0;

            value = CalAddress.mGetConverterAddrToInt16(data, 266);
            switch (value)
            {
                case 0: OS_DehumiType = Res2Str("unused"); break;
                case 1: OS_DehumiType = Res2Str("cooling"); break;
                case 2: OS_DehumiType = Res2Str("heating"); break;
                default: OS_DehumiType = "unknown"; break;
            }

            OnPropertyChanged("");
        }

        public void Init()
        {
            Setting_UserCooling = false;
            Setting_UserHeating = false;
            Setting_UserHumi = false;
            Setting_UserDehumi = false;
            OS_DehumiType = string.Empty;

            OnPropertyChanged("");
        }
    }
}
