/*
 * Decodes a raw byte frame into three line voltages, three currents, their averages, power, power
 * factor, energy and one further reading, and pushes each onto the ani gauge by property name.
 * UpdateUI reads big-endian fields at fixed offsets, scales them, and sends every value through
 * UpdateGaugeCall so the updates reach the UI thread even when frames arrive on another thread.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_KDYA.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_KDYA : BaseDetailView
    {
        public DV_KDYA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the controller in the inherited controller field and shows controllerName in
        /// txtDetailController.
        /// </summary>
        public DV_KDYA(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
        }

        delegate void UpdateGaugeDelegate(string prop, double value);
        private void UpdateGaugeCall(string prop, double value)
        {
            bool _isOnGpCrtTmp = ani.Dispatcher.CheckAccess(); // 1 Check if current thread has access to this object.
            if (_isOnGpCrtTmp) UpdateGauge(prop, value);// 2 if yes, update the UI directly. e.g. UpdateState();
            else ani.Dispatcher.BeginInvoke(new UpdateGaugeDelegate(UpdateGauge), prop, value); // 3 If not, propagate a delegate to the UI thread.
        }

        /// <summary>
        /// Sets the named property on ani, so it must run on ani's dispatcher thread, which
        /// UpdateGaugeCall ensures.
        /// </summary>
        private void UpdateGauge(string prop, double value)
        {
            ani.SetValue(prop, value);
        }

        /// <summary>
        /// 상세보기 화면 UI 값 갱신하기
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(Byte[] data)
        {
            // Only null and empty arrays are rejected; any array shorter than 35 bytes throws
            // IndexOutOfRangeException, since the highest index read is 34.
            if (data == null) return;
            if (data.Length == 0) return;

            // temp is reused for every field, and bytes are copied high-to-low so BitConverter on
            // a little-endian host reads the big-endian pair from data, e.g. data[3]=0x08 and
            // data[4]=0x98 give 0x0898 = 2200, shown as 220.0.
            var temp = new byte[4];
            temp[0] = data[4];
            temp[1] = data[3];
            var intValue = System.BitConverter.ToInt16(temp, 0);
            var RSTVal = intValue * 0.1;
            UpdateGaugeCall("LineVoltageV12", RSTVal);

            temp[0] = data[6];
            temp[1] = data[5];
            intValue = System.BitConverter.ToInt16(temp, 0);
            var STTVal = intValue * 0.1;
            UpdateGaugeCall("LineVoltageV23", STTVal);

            temp[0] = data[8];
            temp[1] = data[7];
            intValue = System.BitConverter.ToInt16(temp, 0);
            var TRSVal = intValue * 0.1;
            UpdateGaugeCall("LineVoltageV31", TRSVal);

            // The average of the three voltages is rounded to one decimal place.
            UpdateGaugeCall("LineVoltageAverage", Math.Round((RSTVal + STTVal + TRSVal) / 3, 1));

            temp[0] = data[10];
            temp[1] = data[9];
            intValue = System.BitConverter.ToInt16(temp, 0);
            // Currents use a 0.01 scale, so a raw 1234 becomes 12.34.
            RSTVal = intValue * 0.01;
            UpdateGaugeCall("CurrentA1", RSTVal);

            temp[0] = data[12];
            temp[1] = data[11];
            intValue = System.BitConverter.ToInt16(temp, 0);
            STTVal = intValue * 0.01;
            UpdateGaugeCall("CurrentA2", STTVal);

            temp[0] = data[14];
            temp[1] = data[13];
            intValue = System.BitConverter.ToInt16(temp, 0);
            TRSVal = intValue * 0.01;
            UpdateGaugeCall("CurrentA3", TRSVal);

            UpdateGaugeCall("CurrentAverage", Math.Round((RSTVal + STTVal + TRSVal) / 3, 1));

            temp[0] = data[16];
            temp[1] = data[15];
            int value = System.BitConverter.ToInt16(temp, 0);
            // value * 10 is integer arithmetic, so a raw 150 is sent as 1500.
            UpdateGaugeCall("W", value * 10);

            temp[0] = data[18];
            temp[1] = data[17];
            value = System.BitConverter.ToInt16(temp, 0);
            UpdateGaugeCall("pf", Math.Round(value * 0.01, 2));

            // Energy is a four-byte big-endian field at data[23..26], reversed into all of temp
            // before ToInt32.
            temp[0] = data[26];
            temp[1] = data[25];
            temp[2] = data[24];
            temp[3] = data[23];
            value = System.BitConverter.ToInt32(temp, 0);

            UpdateGaugeCall("Wh", value * 10);

            temp[0] = data[34];
            temp[1] = data[33];
            // Only temp[0..1] are read here, so the bytes left in temp[2..3] by the energy field
            // do not affect this 16-bit result.
            value = System.BitConverter.ToInt16(temp, 0);

            UpdateGaugeCall("v", value);
        }

        /// <summary>
        /// Maps an index to a decimal multiplier: 1 gives 0.1, 2 gives 0.01, 3 gives 0.001, and any
        /// other value gives 1.
        /// </summary>
        public double IndexToMultiply(int index)
        {
            switch (index)
            {
                case 1:
                    return 0.1;
                case 2:
                    return 0.01;
                case 3:
                    return 0.001;
                default:
                    return 1;
            }
        }

        public override void InitializeUI()
        {

        }
    }
}
