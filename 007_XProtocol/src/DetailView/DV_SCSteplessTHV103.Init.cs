/*
 * Sets up the detail view's realtime chart, its HVAC on/off border styles and a one-second timer
 * that blinks three stop/delay warning texts. Init builds nine colored line series, each backed by
 * its own observable collection that CreateRealtimeGraphDataSource maps onto the date axis. The
 * timer tick reads the shared flags bHalonStop, bRemoteStop and bRunDelay and flips the matching
 * text's visibility. SetHVACState marshals a style change onto the border's dispatcher, and
 * SetHVACStateCall then applies one of the two styles loaded in Init, so Init must run before any
 * state is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV103 : BaseDetailView
    {
        private void Init()
        {
            // Color at index i is used for the series built from rtgraph_col(i+1) below, so the
            // two lists must stay in the same order and length.
            rt_colors = new Color[9];
            rt_colors[0] = Color.FromRgb(255, 0, 0);//빨강.
            rt_colors[1] = Color.FromRgb(0, 255, 54);//연녹색.
            rt_colors[2] = Color.FromRgb(42, 00, 255);//google 청색.
            rt_colors[3] = Color.FromRgb(167, 150, 255);//연보라
            rt_colors[4] = Color.FromRgb(75, 95, 95);//회색
            rt_colors[5] = Color.FromRgb(90, 170, 107);//연록
            rt_colors[6] = Color.FromRgb(255, 186, 0);//주황
            rt_colors[7] = Color.FromRgb(120, 88, 00);//다갈색
            rt_colors[8] = Color.FromRgb(120, 88, 255);

            // Each collection is wrapped by CreateRealtimeGraphDataSource, so the plotter draws
            // whatever RealtimeGraphItem entries the collection holds.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();

            // Every line is drawn 2 wide; its legend label comes from a Res2Str resource key or a
            // fixed Korean string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "감시1 온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "감시1 습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "감시2 온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "감시2 습도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("discharge_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "차압1");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("dp2"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The as cast yields null if the resource key is missing or not a Style, and
            // SetHVACStateCall would then assign that null style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Ticking every second and toggling on each tick makes a flagged text show for one
            // second and hide for the next, a two-second blink cycle.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Unloaded stops ticks while the view is off the visual tree; Loaded restarts them
            // when it is shown again.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X goes through dateAxis.ConvertToDouble so point positions match the date axis
            // scale; Y is the raw Rate.
            graph.SetXMapping((RealtimeGraphItem ci) => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping((RealtimeGraphItem ci) => ci.Rate);
            return graph;
        }

        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // While a flag is set, each tick inverts the text's visibility: Visible becomes Hidden
            // and Hidden becomes Visible.
            if (bHalonStop)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Forcing Hidden when the flag is cleared keeps the text from staying stuck on if
                // it was mid-blink.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }

            if (bRunDelay)
            {
                if (txtRunDelay.Visibility == System.Windows.Visibility.Visible)
                    txtRunDelay.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRunDelay.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRunDelay.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        private void SetHVACState(Border bd, bool bHVACState)
        {
            // BeginInvoke queues the call on the border's own dispatcher and returns without
            // waiting, so this can be called from a non-UI thread and the style changes
            // afterwards.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall),
                                    new object[] { bd, bHVACState });
        }

        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // Runs on the dispatcher thread; true selects the HVACStateON style and false the
            // HVACStateOFF one.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
    }
}
