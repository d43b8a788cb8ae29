/*
 * Reads the fan controller's temperature, two fan outputs and mode registers from one snapshot
 * into the values its detail view binds to, and clears them in Init.
 */
using System;
using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_JalbebexFanControlController_V100. Registers as PT_JalbebexFanControlController_V100
    /// reads and logs them: 212 control temperature (tenths), 210/211 fan 1/fan 2 output (%),
    /// 229 manual(0)/auto(1), 258 standard(0)/dual(1). No register is known for Select_Cooler,
    /// so it stays 0.
    /// </summary>
    public class DV_JalbebexFanControlController_V100Model : DetailViewModelBase
    {
        public double AI01 { get; set; }
        public double AO01 { get; set; }
        public double AO02 { get; set; }
        public bool IsAutoDual { get; set; }
        public bool IsAutoStandard { get; set; }
        public bool IsManualStandard { get; set; }
        public int Select_Cooler { get; set; }

        public void Update(byte[] data)
        {
            // Tenths: a register of 235 gives 23.5; both fan outputs are taken unscaled.
            AI01 = CalAddress.mGetConverterAddrToInt16(data, 212) * 0.1;
            AO01 = CalAddress.mGetConverterAddrToInt16(data, 210);
            AO02 = CalAddress.mGetConverterAddrToInt16(data, 211);
            // Only a value of exactly 1 counts: any other value at 229 means manual, and 258 is
            // then ignored.
            bool auto = CalAddress.mGetConverterAddrToUInt16(data, 229) == 1;
            bool dual = CalAddress.mGetConverterAddrToUInt16(data, 258) == 1;
            // Exactly one mode flag is true after Update; 229 = 1 with 258 = 0 selects
            // IsAutoStandard.
            IsAutoDual = auto && dual;
            IsAutoStandard = auto && !dual;
            IsManualStandard = !auto;
            OnPropertyChanged("");
        }

        public void Init()
        {
            AI01 = 0;
            AO01 = 0;
            AO02 = 0;
            IsAutoDual = false;
            IsAutoStandard = false;
            IsManualStandard = false;
            Select_Cooler = 0;
            OnPropertyChanged("");
        }
    }
}
