/*
 * Decodes one value, DP, from a device data block: Update reads the short for address 200 and
 * scales it by 0.1, and Init resets DP to -999.0.
 */
namespace XProtocol.DetailView.Models
{
    public class DV_SCS_DPModel : DetailViewModelBase
    {
        private double _dp;
        public double DP
        {
            get { return _dp; }
            set { _dp = value; }
        }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            short shortData = 0;

            shortData = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Raw 253 gives 25.3 and raw -50 gives -5.0.
            _dp = (double)shortData * 0.1;
            
            OnPropertyChanged("");
        }

        public void Init()
        {
            _dp = -999.0;
            OnPropertyChanged("");
        }

    }
}
