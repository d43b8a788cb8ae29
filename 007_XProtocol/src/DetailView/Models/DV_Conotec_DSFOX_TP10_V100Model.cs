using System;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of DV_Conotec_DSFOX_TP10_V100. Registers 0..11 are polled in one step (image byte
    /// 3 + 2 * register, high byte first): 2 set temperature (tenths in ℃ mode), 5/6 output delay
    /// minutes/seconds. No register is known for the measured temperature or the ℃/℉ unit, so
    /// dCurTemp and TempUnit stay at their defaults.
    /// </summary>
    public class DV_Conotec_DSFOX_TP10_V100Model : DetailViewModelBase
    {
        public double dCurTemp { get; set; }
        public double dSetTemp { get; set; }
        /// <summary>true: ℉, false: ℃</summary>
        public bool TempUnit { get; set; }
        public string OutpuDelayMin { get; set; }
        public string OutpuDelaySec { get; set; }

        private static short Reg(byte[] data, int address)
        {
            return BitConverter.ToInt16(new byte[] { data[4 + 2 * address], data[3 + 2 * address] }, 0);
        }

        public void Update(byte[] data)
        {
            dSetTemp = TempUnit ? Reg(data, 2) : Reg(data, 2) * 0.1;
            OutpuDelayMin = Reg(data, 5).ToString();
            OutpuDelaySec = Reg(data, 6).ToString();
            OnPropertyChanged("");
        }

        public void Init()
        {
            dCurTemp = 0;
            dSetTemp = 0;
            OutpuDelayMin = string.Empty;
            OutpuDelaySec = string.Empty;
            OnPropertyChanged("");
        }
    }
}
