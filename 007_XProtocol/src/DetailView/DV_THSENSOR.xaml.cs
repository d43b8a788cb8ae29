/*
 * Shows live readings from a temperature/humidity sensor. UpdateUI decodes a received frame into
 * two scaled values, sends them to the THSensor gauge and appends them to two timestamped series
 * that realtimePlotter draws. Gauge updates run at once when already on the gauge's dispatcher
 * thread and are queued otherwise. Graph updates are always queued to the plotter's dispatcher, so
 * the series change only on that thread. Each graph update first drops points older than the
 * configured window, then appends a pair sharing one timestamp. Init must follow
 * InitializeComponent because it uses the plotter and axis that XAML creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Common;
using Util;
using HVACControlLibrary;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_THSensor.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_THSensor : BaseDetailView
    {
        /// <summary>
        /// Temperature series for the first line graph; rtgraph_col2 holds humidity, and points are
        /// appended to both together with one timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        public DV_THSensor()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets the controller name text, then runs the same Init as the default constructor.
        /// </summary>
        public DV_THSensor(string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        private void Init()
        {
            InitializeUI();
            // colors[0] goes to the temperature line and colors[1] to humidity, matching the order
            // of the AddLineGraph calls.
            Color[] colors = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250,6) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }      

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values come from dateAxis converting each point's Date, so the horizontal axis is
            // time; Y is the stored reading.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }



        /// <summary>
        /// Needs at least 7 bytes, since it reads indexes 3 to 6; null or empty input is ignored.
        /// Each value is two bytes, high byte first, scaled by 0.1. The pair is copied reversed
        /// into b so that BitConverter, on a little-endian machine, reads data[3] as the high byte:
        /// data[3]=0x00 and data[4]=0xFA give 250, shown as 25℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] b = new byte[2];
            b[0] = data[4];
            b[1] = data[3];
            Int16 iv = BitConverter.ToInt16(b, 0);
            UInt16 uv;
            double v = (double)iv * 0.1;

            double curTemperature = v;
            UpdateGaugeCall("Temperature", v);


            // Humidity is read unsigned, so it cannot go below zero.
            b[0] = data[6];
            b[1] = data[5];
            uv = BitConverter.ToUInt16(b, 0);
            v = (double)uv * 0.1;

            double curHumid = v;

            UpdateGaugeCall("Humidity", v);
            UpdateRealtimeGraph(curTemperature, curHumid);
        }

        /// <summary>
        /// UI쓰레드로 TH값을 업데이트 하도록 한다.
        /// </summary>
        /// <param name="prop">Speed, Temperature, Humidity</param>
        /// <param name="value">업데이트할 값</param>
        private void UpdateGaugeCall(string prop, double value)
        {
            // Runs UpdateGauge at once on the gauge's thread; from other threads it is queued and
            // this call returns without waiting.
            if (THSensor.Dispatcher.CheckAccess())
                UpdateGauge(prop, value);
            else
                THSensor.Dispatcher.BeginInvoke(new UpdateGaugeDelegate(UpdateGauge), new object[] { prop, value });

        }
        private delegate void UpdateGaugeDelegate(string prop, double value);
        private void UpdateGauge(string prop, double value)
        {
            THSensor.SetValue(prop, value);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // Always queued, even from the UI thread, so the graph collections are changed only on
            // the plotter's dispatcher thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // Removes points older than RealtimeGraphWidth minutes, because elapsed seconds
                // are compared with width × 60: a width of 5 gives 300 s, so a point 301 s old
                // goes. The loop stops at the first newer point because points are appended in
                // time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem gi = rtgraph_col1[0];
                        if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem gi = rtgraph_col2[0];
                        if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the clock has not passed the last stored point, both new points are skipped,
                // so timestamps keep increasing and the two series stay paired.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // 값이 들어온 시간이 밀리세컨도 같다면 저장을 하지 않는 코드
                    if (dt <= gi.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_THSensor::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Refreswh 버튼을 누르면 접근할 수 있는 함수
        /// </summary>
        public override void InitializeUI()
        {
            // Resets the gauge to temperature -100 and humidity 0; the graph collections are not
            // cleared.
            SetGauge(THSensor, "Temperature", -100);
            SetGauge(THSensor, "Humidity", 0);
        }
    }
}
