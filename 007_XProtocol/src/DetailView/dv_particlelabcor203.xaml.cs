/*
 * Shows a particle-counter detail view: raw byte frames are handed to a model, and the model's
 * latest readings are plotted as six time-stamped line series on two real-time charts. UpdateUI
 * passes each frame to the model's Update, then queues UpdateRealtimeGraph on each chart's
 * dispatcher. That method drops points older than the configured graph width and appends one point
 * per series, all carrying the same timestamp. The graph collections are created once in Init and
 * live as long as the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using System.Windows.Threading;

using System.Collections.ObjectModel;
using XProtocol.DetailView.Models;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Net.Sockets;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_PARTICLELABCOR203.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_PARTICLELABCOR203 : BaseDetailView
    {
        /// <summary>
        /// Taken from the view's XAML resources under the key "model"; UpdateUI writes frames into
        /// it and UpdateRealtimeGraph reads its dData_ fields.
        /// </summary>
        private DV_PARTICLELABCOR203_Model model = null;
        /// <summary>
        /// Six line colors, indexed in the same order as the six series added in Init.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;
        private bool bCheckUserAuth = false;

        /// <summary>
        /// One point list per series: collections 1 and 2 feed realtimePlotter, and 3 to 6 feed
        /// realtimePlotter1; the charts read their points from these lists.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6 = null;
        /// <summary>
        /// This constructor leaves controller null, so Init skips setting the model's
        /// ControllerName.
        /// </summary>
        public DV_PARTICLELABCOR203()
        {
            InitializeComponent();
            Init();
        }

        public DV_PARTICLELABCOR203(Controller ctrl)
        {
            InitializeComponent();
            // The controller must be assigned before Init runs, because Init reads
            // controller.Name.
            controller = ctrl;
            Init();
        }

        void Init()
        {
            // The `as` cast yields null if the resource is missing or has another type, and the
            // next line would then throw.
            model = this.Resources["model"] as DV_PARTICLELABCOR203_Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new System.Windows.Media.Color[6];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(245, 158, 47);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(173, 108, 7);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(0, 209, 41);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(125, 0, 255);


            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // The first chart holds the two particle-count series and the second holds the four
            // sensor series; each line is drawn with thickness 2.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "입자수(0.3㎛)");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "입자수(0.5㎛)");

            realtimePlotter1.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "온도(sensor1)");
            realtimePlotter1.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "습도(sensor2)");
            realtimePlotter1.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "데이터(sensor3)");
            realtimePlotter1.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "데이터(sensor4)");

            // 범례를 우측으로 이동시킴
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            realtimePlotter1.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

        }

        /// <summary>
        /// Wraps a point list for the chart. X comes from each item's Date, converted to a double
        /// through dateAxis; Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// A null or empty frame is ignored. Otherwise the model is updated on the caller's thread,
        /// and the graph update is queued on each chart's dispatcher.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            this.model.Update(data);
            // BeginInvoke is called once for each chart, so UpdateRealtimeGraph is queued twice
            // per frame.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
            realtimePlotter1.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }

        private delegate void ShowControlDelegate(FrameworkElement element, bool bShow);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Matches UpdateRealtimeGraph, the only target it is used with here.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Runs on a chart's dispatcher. It trims each series to the time window, then appends the
        /// model's current values to all six series.
        /// </summary>
        private void UpdateRealtimeGraph()
        {

            // Taken once, so all six new points share one timestamp.
            DateTime currTime = System.DateTime.Now;

            try
            {

                // Items are in time order, so trimming stops at the first item still inside the
                // window. RealtimeGraphWidth is multiplied by 60 before it is compared with
                // seconds. With a width of 10, for example, a point 601 s old is removed and one
                // 599 s old stays. The age is measured from a fresh DateTime.Now, not from
                // currTime.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        var rgi = rtgraph_col1[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        var rgi = rtgraph_col2[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        var rgi = rtgraph_col3[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        var rgi = rtgraph_col4[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        var rgi = rtgraph_col5[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        var rgi = rtgraph_col6[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only series 1's newest point is checked. If its time is not earlier than
                // currTime, nothing is added to any series, so all six series keep the same point
                // count and timestamps.
                if (rtgraph_col1.Count > 0)
                {
                    var rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (currTime <= rgi.Date)
                        return;
                }

                // The six adds run in order. An exception partway through leaves the earlier
                // series with the new point and the later ones without it.
                rtgraph_col1.Add(
                    new RealtimeGraphItem()
                    {
                        Date = currTime,
                        Rate = model.dData_ParticleCount03
                    }
                );

                rtgraph_col2.Add(
                    new RealtimeGraphItem()
                    {
                        Date = currTime,
                        Rate = model.dData_ParticleCount05
                    }
                );

                rtgraph_col3.Add(
                    new RealtimeGraphItem()
                    {
                        Date = currTime,
                        Rate = model.dData_TempSensor1
                    }
                );

                rtgraph_col4.Add(
                    new RealtimeGraphItem()
                    {
                        Date = currTime,
                        Rate = model.dData_HumiSensor2
                    }
                );

                rtgraph_col5.Add(
                    new RealtimeGraphItem()
                    {
                        Date = currTime,
                        Rate = model.dData_DataSensor3
                    }
                );

                rtgraph_col6.Add(
                    new RealtimeGraphItem()
                    {
                        Date = currTime,
                        Rate = model.dData_DataSensor4
                    }
                );

            }

            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Only calls the model's Init; the six graph collections keep their points.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
