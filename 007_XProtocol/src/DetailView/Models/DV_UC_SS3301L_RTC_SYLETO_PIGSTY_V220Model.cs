using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the UC SS3301L RTC pigsty V220 view (nothing defined it). From the controller's
    /// handler and the view: register 233 is the temperature in signed tenths, register 200 the
    /// run type (0 air blow, 1 timer, 2 temperature, the codes the view's run type list sends) and
    /// register 239 the use mode (0 timer, 1 temperature). Neither the handler nor the view names
    /// the register of the compressor, air blower and condenser fan outputs, so those stay off.
    /// </summary>
    public class DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220Model : DetailViewModelBase
    {
        public double Temp { get; set; }
        public string Setting_RunMode { get; set; }
        public string Param_UseMode { get; set; }
        public bool Output_Airblower { get; set; }
        public bool Output_Comp { get; set; }
        public bool Output_CondenserFan { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Temp = CalAddress.mGetConverterAddrToInt16(data, 233) * 0.1;

            switch (CalAddress.mGetConverterAddrToUInt16(data, 200))
            {
                case 0: Setting_RunMode = Res2Str("air_blow"); break;
                case 1: Setting_RunMode = Res2Str("timer"); break;
                case 2: Setting_RunMode = Res2Str("temper"); break;
                default: Setting_RunMode = string.Empty; break;
            }

            switch (CalAddress.mGetConverterAddrToUInt16(data, 239))
            {
                case 0: Param_UseMode = Res2Str("timer"); break;
                case 1: Param_UseMode = Res2Str("temper"); break;
                default: Param_UseMode = string.Empty; break;
            }

            OnPropertyChanged("");
        }

        public void Init()
        {
            Temp = 0;
            Setting_RunMode = string.Empty;
            Param_UseMode = string.Empty;
            Output_Airblower = false;
            Output_Comp = false;
            Output_CondenserFan = false;

            OnPropertyChanged("");
        }
    }
}
