/*
 * Shows live readings for one controller. Each incoming packet goes to the shared model resource,
 * which parses it. A callback queued on the UI thread then trims old points and appends the
 * model's CO₂, temperature and humidity graph values, as timestamped points, to three collections.
 * Each collection feeds its own line graph on a common date axis. Init reads the "model" resource
 * and the plotter and axis controls, so it must run after InitializeComponent, as both
 * constructors do.
 */
using System;
using System.Collections.ObjectModel; 
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;


using Common;
using Util;

using ComboBox = System.Windows.Controls.ComboBox;
using XProtocol.DetailView.Models;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_STHC250V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_STHC250V100 : BaseDetailView
    {
        // STHC250V100 Model
        private DV_STHC250V100Model model;

        // Realtime Graph
        private Color[] rt_colors = null;
        
        // Realtime Graph DataSource
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// With this constructor no controller is stored here, so UpdateUI returns early for every
        /// packet.
        /// </summary>
        public DV_STHC250V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is assigned before its Name is shown in the header text block, since that
        /// call reads the field.
        /// </summary>
        public DV_STHC250V100(Controller ctrl)
        {
            this.InitializeComponent();
            this.controller = ctrl;

            this.UpdateTextBlock(this.txtDetailController, controller.Name);

            Init();
        }

        void Init()
        {
            // The model is the instance declared in the XAML resources; if that resource is
            // missing or has another type, the field stays null.
            this.model = this.Resources["model"] as DV_STHC250V100Model;

            // Realtime Graph
            rt_colors = new Color[7];
            // Indices 0, 1 and 2 give red, green and blue to the CO₂, temperature and humidity
            // lines, in the order the graphs are added below.
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, "CO₂");
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, this.Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, this.Res2Str("humi"));
        }

        /// <summary>
        /// Wraps a point collection so the plotter reads it directly; points added to the
        /// collection later appear in the graph.
        /// </summary>
        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis so each point's DateTime lines up with the time axis ticks;
            // Y is the stored Rate unchanged.
            dataSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);

          

            return dataSource;
        }

        /// <summary>
        /// The model parses the packet on the caller's thread. The graph change is posted with
        /// BeginInvoke to the plotter's dispatcher, so the observed collections only change on the
        /// UI thread, and this method returns without waiting.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (this.controller == null)
            {
                return;
            }

            this.model.Update(data);

            // Realtime Graph 갱신
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraph), null);
        }

        private delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            // One timestamp is taken so all three new points share the same Date.
            DateTime time = DateTime.Now;

            try
            {
                RealtimeGraphItem item;

                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        item = this.rtgraph_col1[0];

                        // RealtimeGraphWidth is in minutes: with a width of 5, points older than
                        // 300 seconds are removed from the front. Trimming stops at the first
                        // newer point, which relies on points being appended in time order.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            this.rtgraph_col1.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                while (true)
                {
                    if (this.rtgraph_col2.Count > 0)
                    {
                        item = this.rtgraph_col2[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            this.rtgraph_col2.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                while (true)
                {
                    if (this.rtgraph_col3.Count > 0)
                    {
                        item = this.rtgraph_col3[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            this.rtgraph_col3.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // If the newest CO₂ point is not older than the current time, the whole append is
                // skipped. This happens with two callbacks in one clock tick or a clock moved
                // back, and it keeps X strictly increasing. Checking only the CO₂ collection is
                // enough because all three always receive points together.
                if (this.rtgraph_col1.Count > 0)
                {
                    item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];

                    if (time <= item.Date)
                    {
                        return;
                    }
                }


                this.rtgraph_col1.Add(new RealtimeGraphItem { Date = time, Rate = this.model.GraphCO2Value });
                this.rtgraph_col2.Add(new RealtimeGraphItem { Date = time, Rate = this.model.GraphTempValue });
                this.rtgraph_col3.Add(new RealtimeGraphItem { Date = time, Rate = this.model.GraphHumiValue });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the model is reset; points already in the graph collections remain until they age
        /// out.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }
    }
}
