using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the Dorratra heater-alarm controller: Update reads the indoor
    /// temperature the realtime graph plots (register 258, signed tenths, as the handler's
    /// controller item shows it).
    /// </summary>
    public class DV_TCDorratraENGHeaterAlarmIndividualV100Model : DetailViewModelBase
    {
        public double IndoorTemp_RealData { get; set; }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            IndoorTemp_RealData = CalAddress.mGetConverterAddrToInt16(data, 258) * 0.1;

            OnPropertyChanged("");
        }
    }
}
