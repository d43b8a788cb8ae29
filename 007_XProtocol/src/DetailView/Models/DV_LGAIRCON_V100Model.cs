using Common;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Detail-view model for the third-party air conditioner V100: room (VA), supply (SA) and
    /// outdoor (OA) air temperature and humidity, the six values the realtime graph plots. No file
    /// gives a register for them (the handler decodes nothing), so Update leaves them at their
    /// defaults; the view plots a value only when it is not 0.
    /// </summary>
    public class DV_LGAIRCON_V100Model : DetailViewModelBase
    {
        public double dVATemp { get; set; }
        public double dVAHumi { get; set; }
        public double dSATemp { get; set; }
        public double dSAHumi { get; set; }
        public double dOATemp { get; set; }
        public double dOAHumi { get; set; }

        public void Update(byte[] data, Controller controller)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            OnPropertyChanged("");
        }

        public void Init()
        {
            dVATemp = 0;
            dVAHumi = 0;
            dSATemp = 0;
            dSAHumi = 0;
            dOATemp = 0;
            dOAHumi = 0;

            OnPropertyChanged("");
        }
    }
}
