using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the third-party inverter chiller V100. Its registers start at 0, so
    /// Update reads them with start address 0: the settings the view shows and sends, at the
    /// addresses its setup handlers write (set temperature 1 in tenths, deviation 4, defrost return
    /// temperature 9, defrost cycle 10, defrost time 11, drain time 12, compressor delays 16 and
    /// 17). No file gives a register for the live temperature and pressures (dTemp, dLP, dHP), the
    /// temperature unit or the decimal-point flag, so those keep their defaults.
    /// </summary>
    public class DV_Carrier_Invert_Chiller_V100Model : DetailViewModelBase
    {
        public double dTemp { get; set; }
        public double dLP { get; set; }
        public double dHP { get; set; }

        /// <summary>True when the temperature unit is ℉, false for ℃.</summary>
        public bool TempUnit { get; set; }
        /// <summary>True when the set temperature is shown with one decimal.</summary>
        public bool Point { get; set; }

        public string SetTemp { get; set; }
        public string SetTempDev { get; set; }
        public string SetDefrostReturnTemp { get; set; }
        public string SetDefrostCycle { get; set; }
        public string SetDefrostTiem { get; set; }
        public string SetDrainTime { get; set; }
        public string SetFirstCompDelayTime { get; set; }
        public string SetCompDelayTime { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            SetTemp = string.Format("{0:F1}", CalAddress.mGetConverterAddrToInt16(data, 1, 0) * 0.1);
            SetTempDev = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 4, 0));
            SetDefrostReturnTemp = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 9, 0));
            SetDefrostCycle = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 10, 0));
            SetDefrostTiem = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 11, 0));
            SetDrainTime = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 12, 0));
            SetFirstCompDelayTime = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 16, 0));
            SetCompDelayTime = string.Format("{0}", CalAddress.mGetConverterAddrToInt16(data, 17, 0));

            OnPropertyChanged("");
        }

        public void Init()
        {
            dTemp = 0;
            dLP = 0;
            dHP = 0;
            SetTemp = string.Empty;
            SetTempDev = string.Empty;
            SetDefrostReturnTemp = string.Empty;
            SetDefrostCycle = string.Empty;
            SetDefrostTiem = string.Empty;
            SetDrainTime = string.Empty;
            SetFirstCompDelayTime = string.Empty;
            SetCompDelayTime = string.Empty;

            OnPropertyChanged("");
        }
    }
}
