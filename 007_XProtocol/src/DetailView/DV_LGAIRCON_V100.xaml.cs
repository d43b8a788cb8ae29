/*
 * Shows live readings for one controller and plots six of them as time-series lines. UpdateUI
 * passes each raw data frame to the resource-defined model, then queues UpdateRealtimeGraph on the
 * plotter's dispatcher. That method drops points older than RealtimeGraphWidth minutes and appends
 * the model's current values, one point per series. Each of the six collections feeds one line
 * graph through a data source, so changing a collection redraws its line. Init must run after
 * InitializeComponent, because it reads the "model" resource and the plotter from the loaded XAML.
 */
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using XControls;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_LGAIRCON_V100 : BaseDetailView
    {
        DV_LGAIRCON_V100Model model = null;
        /// <summary>
        /// Init allocates eight slots but fills only indices 0 to 5, one color per series.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Each collection holds one series in time order, oldest first, because points are
        /// appended at the end and trimmed from index 0.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6 = null;

        /// <summary>
        /// With no controller assigned, UpdateUI returns at once and nothing is plotted.
        /// </summary>
        public DV_LGAIRCON_V100()
        {
            InitializeComponent();

            Init();
        }

        public DV_LGAIRCON_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);

            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_LGAIRCON_V100Model;
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // Series order is fixed: collections 1 to 6 take colors 0 to 5 and, in
            // UpdateRealtimeGraph, the values dVATemp, dVAHumi, dSATemp, dSAHumi, dOATemp and
            // dOAHumi. The string is the legend label.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "환기온도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "환기습도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "급기온도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "급기습도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "외기온도");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "외기습도");
        }

        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values go through the date axis conversion, so DateTime stamps land where that
            // axis expects them. Y is the stored value.
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // Without a controller, neither the model nor the graph is updated.
            if(controller == null) return;

            // The model is updated on the calling thread. The graph work is only queued, so it
            // reads whatever model values are current when the dispatcher runs it.
            model.Update(data, controller);
            // BeginInvoke returns without waiting, and the collections are then changed on the
            // plotter's own thread.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);
        }

        private void UpdateRealtimeGraph()
        {
            // One timestamp is taken for all six new points so they line up on the X axis. The age
            // checks below read the clock again each time.
            DateTime dtNow = DateTime.Now;
            try
            {
                RealtimeGraphItem rgi;
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rgi = rtgraph_col1[0];
                        // The width is in minutes. For example, a width of 5 gives 300 seconds, so
                        // a point 301 seconds old is removed and the next one is checked. Because
                        // points are oldest first, the loop stops at the first point still inside
                        // the window.
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rgi = rtgraph_col2[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        rgi = rtgraph_col3[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        rgi = rtgraph_col4[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        rgi = rtgraph_col5[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        rgi = rtgraph_col6[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else break;
                }

                // Only series 1 is checked. If its newest point is not older than dtNow, the
                // method returns without adding to any series, which blocks repeated or back-dated
                // timestamps. If series 1 is empty, this check is skipped.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (dtNow <= ci.Date) return;
                }

                // A value of exactly 0.0 is not plotted. As a result, series can have gaps and
                // different point counts, and a series that skips a point does not move the
                // series-1 guard above.
                if (model.dVATemp != 0.0d)
                {
                    rtgraph_col1.Add(new RealtimeGraphItem()
                    {
                        Date = dtNow,
                        Rate = model.dVATemp
                    });
                }
                if (model.dVAHumi != 0.0d)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem()
                    {
                        Date = dtNow,
                        Rate = model.dVAHumi
                    });
                }
                if (model.dSATemp != 0.0d)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem()
                    {
                        Date = dtNow,
                        Rate = model.dSATemp
                    });
                }
                if (model.dSAHumi != 0.0d)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem()
                    {
                        Date = dtNow,
                        Rate = model.dSAHumi
                    });
                }
                if (model.dOATemp != 0.0d)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem()
                    {
                        Date = dtNow,
                        Rate = model.dOATemp
                    });
                }
                if (model.dOAHumi != 0.0d)
                {
                    rtgraph_col6.Add(new RealtimeGraphItem()
                    {
                        Date = dtNow,
                        Rate = model.dOAHumi
                    });
                }
            }
            catch (Exception)
            {
            }
        }

        public override void InitializeUI()
        {
            // Resetting the view is handed to the model. The graph collections are not cleared
            // here.
            model.Init();
        }

        /// <summary>
        /// This delegate wraps UpdateRealtimeGraph so it can be passed to Dispatcher.BeginInvoke.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate();
    }
}
