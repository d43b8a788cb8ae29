/*
 * Sets up the detail view's realtime chart and status indicators. Init builds nine colored line
 * series on realtimePlotter, each bound to its own observable collection through
 * CreateRealtimeGraphDataSource, so items appended to a collection become points of the matching
 * line. Init also starts a one-second timer whose tick makes txtHaronStop, txtRemoteStop and
 * txtRunDelay blink while bHalonStop, bRemoteStop and bRunDelay are set. It shows tabSetupDP for a
 * single protocol key. SetHVACState queues a border's style change onto that border's dispatcher,
 * picking the ON or OFF style that Init loads.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using HVACControlLibrary;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCSteplessTHV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCSteplessTHV100 : BaseDetailView
    {
        private void Init()
        {
            // Index i of rt_colors colors the i-th series added below, so adding a series also
            // needs a new color entry.
            rt_colors = new Color[9];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(120, 88, 255);

            // Collection order matches the AddLineGraph order: rtgraph_col1 feeds the first legend
            // entry, rtgraph_col9 the last. Code that appends readings must keep that pairing.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();

            // 실시간 그래프 DataSouce 설정
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col3),
                rt_colors[2], 2, "감시1 온도");
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col4),
                rt_colors[3], 2, "감시1 습도");
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col5),
                rt_colors[4], 2, "감시2 온도");
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col6),
                rt_colors[5], 2, "감시2 습도");
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col7),
                rt_colors[6], 2, Res2Str("discharge_temper"));
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col8),
                rt_colors[7], 2, "차압1");
            realtimePlotter.AddLineGraph(
                CreateRealtimeGraphDataSource(rtgraph_col9),
                rt_colors[8], 2, Res2Str("dp2"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The "as" cast yields null if a resource is missing or is not a Style, and
            // SetHVACStateCall would then assign that null.
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;

            // The timer starts here and again on every Loaded. Unloaded stops it, so the labels
            // stop blinking while the view is off screen.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // Only this exact key shows tabSetupDP. Any other key, including a differently cased
            // one, hides it.
            if (controller.ProtocolKey == "SCDDC470SLTH101001") //스템플리스 항온항습기 
            {
                ShowControl(tabSetupDP, true);
            }
            else
                ShowControl(tabSetupDP, false);
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(
            ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> d = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's date converted by dateAxis, so points line up with the date axis
            // ticks. Y is the raw Rate.
            Func<RealtimeGraphItem, double> xMapping = (ci => dateAxis.ConvertToDouble(ci.Date));
            d.SetXMapping(xMapping);
            Func<RealtimeGraphItem, double> yMapping = (ci => ci.Rate);
            d.SetYMapping(yMapping);
            return d;
        }

        /// <summary>
        /// Each label toggles once per one-second tick, giving a two-second cycle: visible for a
        /// second, hidden for the next. When its flag is false, the label is forced to Hidden so it
        /// cannot stay visible after the flag clears.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHalonStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
            if (bRunDelay)
            {
                if (txtRunDelay.Visibility == Visibility.Visible)
                    txtRunDelay.Visibility = Visibility.Hidden;
                else
                    txtRunDelay.Visibility = Visibility.Visible;
            }
            else
            {
                txtRunDelay.Visibility = Visibility.Hidden;
            }
        }

        void SetHVACState(Border bd, bool bHVACState)
        {
            // BeginInvoke queues the call without waiting, so the caller can run on any thread.
            // The style is applied later on the border's UI thread by SetHVACStateCall.
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            // True selects the ON style, and false selects the OFF style.
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
    }
}
