using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the Rack110 CDU V361 view (nothing defined it; the V364 view uses it too).
    /// From the controller's handler: LP is register 228 and HP register 229 in signed values,
    /// HP in tenths and LP in hundredths while the pressure selection (register 246, written by
    /// the view's list: 0 is -1~9 bar, 1 is -1~50 bar) is 0, tenths otherwise. Register 243 is
    /// the condenser control the view's list writes (0 fan, 1 fan and AO, 2 AO). The outputs are
    /// the bits of data[54] as the V14 view of the same controller lights its output lamps:
    /// compressors 1 to 4 in 0x01 to 0x08, injection 0x10, fans 1 to 3 in 0x20 to 0x80.
    /// </summary>
    public class DV_RackControllerRack110CDUV361Model : DetailViewModelBase
    {
        public enum PRESSURE_TYPE
        {
            ONE_9 = 0,
            ONE_50 = 1
        }

        public double LP { get; set; }
        public double HP { get; set; }

        public bool Output_Comp1 { get; set; }
        public bool Output_Comp2 { get; set; }
        public bool Output_Comp3 { get; set; }
        public bool Output_Comp4 { get; set; }
        public bool Output_Injection { get; set; }
        public bool Output_Fan1 { get; set; }
        public bool Output_Fan2 { get; set; }
        public bool Output_Fan3 { get; set; }

        public PRESSURE_TYPE Param_Pressure { get; set; }
        public string Param_CondensorControl { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length <= 96) return;

            Param_Pressure = CalAddress.mGetConverterAddrToUInt16(data, 246) == 0 ? PRESSURE_TYPE.ONE_9 : PRESSURE_TYPE.ONE_50;

            short lp = CalAddress.mGetConverterAddrToInt16(data, 228);
            LP = (Param_Pressure == PRESSURE_TYPE.ONE_9) ? lp * 0.01 : lp * 0.1;
            HP = CalAddress.mGetConverterAddrToInt16(data, 229) * 0.1;

            Output_Comp1 = (data[54] & 0x01) > 0;
            Output_Comp2 = (data[54] & 0x02) > 0;
            Output_Comp3 = (data[54] & 0x04) > 0;
            Output_Comp4 = (data[54] & 0x08) > 0;
            Output_Injection = (data[54] & 0x10) > 0;
            Output_Fan1 = (data[54] & 0x20) > 0;
            Output_Fan2 = (data[54] & 0x40) > 0;
            Output_Fan3 = (data[54] & 0x80) > 0;

            switch (CalAddress.mGetConverterAddrToUInt16(data, 243))
            {
                case 0: Param_CondensorControl = Res2Str("fan"); break;
                case 1: Param_CondensorControl = Res2Str("fan_n_ao"); break;
                case 2: Param_CondensorControl = "AO"; break;
                default: Param_CondensorControl = string.Empty; break;
            }

            OnPropertyChanged("");
        }

        public void Init()
        {
            LP = 0;
            HP = 0;

            Output_Comp1 = false;
            Output_Comp2 = false;
            Output_Comp3 = false;
            Output_Comp4 = false;
            Output_Injection = false;
            Output_Fan1 = false;
            Output_Fan2 = false;
            Output_Fan3 = false;

            Param_Pressure = PRESSURE_TYPE.ONE_9;
            Param_CondensorControl = string.Empty;

            OnPropertyChanged("");
        }
    }
}
