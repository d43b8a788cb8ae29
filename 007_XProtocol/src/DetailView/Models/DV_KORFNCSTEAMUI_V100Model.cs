using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the KORF NC steam UI V100 view (nothing defined it). The view sets the same
    /// registers as the steam V100 view (243-246, 248-254, 280-285, 288-298, 307-312), which the
    /// steam V100 model reads; the UI view also graphs the four values its handler shows and
    /// logs: air pressure 223, tank pressure 224, steam tank temperature 222 and NTC 213, all in
    /// signed tenths.
    /// </summary>
    public class DV_KORFNCSTEAMUI_V100Model : DV_KORFNCSTEAM_V100Model
    {
        public double ETCDouble_AirPressure { get; set; }
        public double ETCDouble_TankPressure { get; set; }
        public double ETCDouble_SteamTankTemp { get; set; }
        public double ETCDouble_NTC { get; set; }

        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            ETCDouble_AirPressure = CalAddress.mGetConverterAddrToInt16(data, 223) * 0.1;
            ETCDouble_TankPressure = CalAddress.mGetConverterAddrToInt16(data, 224) * 0.1;
            ETCDouble_SteamTankTemp = CalAddress.mGetConverterAddrToInt16(data, 222) * 0.1;
            ETCDouble_NTC = CalAddress.mGetConverterAddrToInt16(data, 213) * 0.1;

            base.Update(data);
        }

        public new void Init()
        {
            ETCDouble_AirPressure = 0;
            ETCDouble_TankPressure = 0;
            ETCDouble_SteamTankTemp = 0;
            ETCDouble_NTC = 0;

            base.Init();
        }
    }
}
