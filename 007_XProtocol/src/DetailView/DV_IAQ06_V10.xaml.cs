/*
 * Shows the detail screen for a six-value indoor air sensor. Each data block is parsed by the
 * model declared in the XAML resources, then six line series (CO₂, VOC, humidity, temperature,
 * PM2.5, PM10) each get one point on the plotter's dispatcher. Points older than the configured
 * window are trimmed from the front of every series, and a sample is added to all six together
 * only when time has moved past series 1's last point, so the series share timestamps. Each setup
 * button opens the base view's value dialog for one upper limit, with its own number (204 to 209),
 * range text and numeric bounds.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Util;
using Common;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IAQ06_V10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_IAQ06_V10 : BaseDetailView
    {
        private DV_IAQ06_V10Model model = null;
        private Color[] rt_colors = null;
        /// <summary>
        /// Series 1 to 6 hold CO₂, VOC, humidity, temperature, PM2.5 and PM10 in that order,
        /// matching rt_colors indices 0 to 5.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4, rtgraph_col5, rtgraph_col6;
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Leaves controller null, so UpdateUI ignores all data.
        /// </summary>
        public DV_IAQ06_V10()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller name is shown before Init; the model is only available after Init reads
        /// it from the resources.
        /// </summary>
        public DV_IAQ06_V10(Controller ctrl) {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init() {
            model = (this.Resources["model"] as DV_IAQ06_V10Model);

            // One colour per series; the index order here sets each line's colour in the
            // AddLineGraph calls below.
            rt_colors = new Color[6];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);
            rt_colors[4] = Color.FromRgb(255, 0, 255);
            rt_colors[5] = Color.FromRgb(0, 255, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("voc"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("fine_particle_pm25"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("fine_dust_pm10"));
        }

        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is each point's Date converted through the date axis; Y is the raw Rate.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// The model parses the bytes first, so the queued graph update reads the new values; the
        /// collections are changed only on the plotter's dispatcher.
        /// </summary>
        public override void UpdateUI(byte[] data) {
            if (controller == null) return;

            model.Update(data);
            this.realtimePlotter.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);

        }

        /// <summary>
        /// With a RealtimeGraphWidth of 5, every point more than 300 seconds old is removed from
        /// the front of each series. Each loop stops at the first recent point, which relies on
        /// dates being increasing.
        /// </summary>
        private void UpdateRealtimeGraph() { 
            DateTime date = DateTime.Now;
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col1[0];
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col2[0];
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col3[0];
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col3.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col4[0];
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col4.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col5[0];
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col5.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem rg_item = rtgraph_col6[0];
                    if ((DateTime.Now - rg_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col6.RemoveAt(0);
                    else break;
                }

                // Only series 1 is checked because all six series always receive points with the
                // same date together, so its last date stands for all.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rg_last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= rg_last.Date) return;
                }

                // One shared timestamp for all six points keeps the series aligned for the
                // trimming and the duplicate check above.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = model.CO2 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = model.VOC });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = date, Rate = model.Humidity });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = date, Rate = model.Temperature });
                rtgraph_col5.Add(new RealtimeGraphItem { Date = date, Rate = model.FineParticle });
                rtgraph_col6.Add(new RealtimeGraphItem { Date = date, Rate = model.FineDust });
            }
            catch (Exception e) {
            }
        }

        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Each setup handler passes a title, the model's current limit, a unit, its own number
        /// (here 204) and the number 1, then range text whose numbers must match the bounds that
        /// follow.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            string setRange = string.Format("{0}:0 ~ 2000ppm", Res2Str("range"));

            SetupControllerValue(
                    string.Format("CO₂ {0}", Res2Str("upper_limit")), model.Settings_CO2_UpperLimit, "ppm", 204, 1,
                    setRange, 0, 2000);
        }

        private void btnSetupVOC_Click(object sender, RoutedEventArgs e)
        {
            string setRange = string.Format("{0}:0 ~ 3ppm", Res2Str("range"));

            SetupControllerValue(
                    string.Format("VOC {0}", Res2Str("upper_limit")), model.Settings_VOC_UpperLimit, "ppm", 205, 1,
                    setRange, 0, 3);
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string setRange = string.Format("{0}:0 ~ 99%", Res2Str("range"));

            SetupControllerValue(
                    string.Format("{0} {1}", Res2Str("humi"), Res2Str("upper_limit")), model.Settings_Humidity_UpperLimit, "%", 206, 1,
                    setRange, 0, 99);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Temperature is the only limit here with a negative lower bound, -20.
            string setRange = string.Format("{0}:-20 ~ 70℃", Res2Str("range"));

            SetupControllerValue(
                    string.Format("{0} {1}", Res2Str("temper"), Res2Str("upper_limit")), model.Settings_Temperature_UpperLimit, "℃", 207, 1,
                    setRange, -20, 70);
        }

        private void btnSetupFineParticle_Click(object sender, RoutedEventArgs e)
        {
            // PM2.5 and PM10 share the same 0 to 500 bounds and unit and differ only in title,
            // current value and number (208 and 209).
            string setRange = string.Format("{0}:0 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                    string.Format("PM2.5 {0}", Res2Str("upper_limit")), model.Settings_FineParticulate_UpperLimit, "㎍/㎥", 208, 1,
                    setRange, 0, 500);
        }

        private void btnSetupFineDust_Click(object sender, RoutedEventArgs e)
        {
            string setRange = string.Format("{0}:0 ~ 500㎍/㎥", Res2Str("range"));

            SetupControllerValue(
                    string.Format("PM10 {0}", Res2Str("upper_limit")), model.Settings_FineDust_UpperLimit, "㎍/㎥", 209, 1,
                    setRange, 0, 500);
        }
    }
}
