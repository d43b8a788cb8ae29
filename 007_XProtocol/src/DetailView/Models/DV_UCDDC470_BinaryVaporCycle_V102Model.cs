using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the UC DDC470 binary vapor cycle V102: Update reads the two readings
    /// the realtime graph plots, as the handler logs them (outlet temperature 220 and defrost
    /// temperature 221, signed tenths).
    /// </summary>
    public class DV_UCDDC470_BinaryVaporCycle_V102Model : DetailViewModelBase
    {
        public double D_Temp { get; set; }
        public double D_DefrostTemp { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            D_Temp = CalAddress.mGetConverterAddrToInt16(data, 220) * 0.1;
            D_DefrostTemp = CalAddress.mGetConverterAddrToInt16(data, 221) * 0.1;

            OnPropertyChanged("");
        }

        public void Init()
        {
            D_Temp = 0;
            D_DefrostTemp = 0;

            OnPropertyChanged("");
        }
    }
}
