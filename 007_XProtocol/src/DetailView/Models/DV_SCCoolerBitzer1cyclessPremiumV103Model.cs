using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the screw cooler 1-cycle premium V103 view (nothing defined it). The view sets the
    /// same registers as the premium temp/pressure lock V100 view, which that model reads, apart
    /// from these: the Y-D switching time 274 (tenths of a second), the step 1-4 delays 278-281 and
    /// the water flow alarm time 305 (seconds), the MP setting 394 (tenths of a bar) and the MP
    /// alarm time 395 (seconds), where the lock model reads 394 as the MP alarm.
    /// </summary>
    public class DV_SCCoolerBitzer1cyclessPremiumV103Model : DV_SCCoolerBitzer1cyclesPremiumTempPressLockV100Model
    {
        public string CompControl_YDSwitch { get; set; } = string.Empty;
        public string CompControl_Step1Delay { get; set; } = string.Empty;
        public string CompControl_Step2Delay { get; set; } = string.Empty;
        public string CompControl_Step3Delay { get; set; } = string.Empty;
        public string CompControl_Step4Delay { get; set; } = string.Empty;
        public string AlarmSetting_WaterFlow { get; set; } = string.Empty;
        public string AlarmSetting_MPSet { get; set; } = string.Empty;

        public new void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            base.Update(data);

            CompControl_YDSwitch = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 274) * 0.1, Res2Str("sec"));
            CompControl_Step1Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 278), Res2Str("sec"));
            CompControl_Step2Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 279), Res2Str("sec"));
            CompControl_Step3Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 280), Res2Str("sec"));
            CompControl_Step4Delay = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 281), Res2Str("sec"));
            AlarmSetting_WaterFlow = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 305), Res2Str("sec"));
            AlarmSetting_MPSet = string.Format("{0:F1}{1}", CalAddress.mGetConverterAddrToInt16(data, 394) * 0.1, "bar");
            AlarmSetting_MP = string.Format("{0}{1}", CalAddress.mGetConverterAddrToInt16(data, 395), Res2Str("sec"));

            OnPropertyChanged("");
        }

        public new void Init()
        {
            base.Init();

            CompControl_YDSwitch = string.Empty;
            CompControl_Step1Delay = string.Empty;
            CompControl_Step2Delay = string.Empty;
            CompControl_Step3Delay = string.Empty;
            CompControl_Step4Delay = string.Empty;
            AlarmSetting_WaterFlow = string.Empty;
            AlarmSetting_MPSet = string.Empty;

            OnPropertyChanged("");
        }
    }
}
