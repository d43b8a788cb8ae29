using Util;

namespace XProtocol.DetailView.Models
{
    /// <summary>
    /// Model of the BraraNiaV110 view (nothing defined it). The view graphs the four numbered sensor
    /// temperatures; the controller's protocol handler logs them from registers 233, 235, 237 and
    /// 239 in tenths of a degree, and they are read the same way here.
    /// </summary>
    public class DV_BraraNiaV110Model : DetailViewModelBase
    {
        private double[] _sensorTemp = new double[4];

        public double Num1Sensortemp { get { return _sensorTemp[0]; } set { _sensorTemp[0] = value; } }
        public double Num2Sensortemp { get { return _sensorTemp[1]; } set { _sensorTemp[1] = value; } }
        public double Num3Sensortemp { get { return _sensorTemp[2]; } set { _sensorTemp[2] = value; } }
        public double Num4Sensortemp { get { return _sensorTemp[3]; } set { _sensorTemp[3] = value; } }

        public void Update(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            for (int i = 0; i < _sensorTemp.Length; i++)
            {
                _sensorTemp[i] = CalAddress.mGetConverterAddrToInt16(data, 233 + i * 2) * 0.1;
            }

            OnPropertyChanged(string.Empty);
        }

        public void Init()
        {
            for (int i = 0; i < _sensorTemp.Length; i++)
            {
                _sensorTemp[i] = 0;
            }

            OnPropertyChanged(string.Empty);
        }
    }
}
