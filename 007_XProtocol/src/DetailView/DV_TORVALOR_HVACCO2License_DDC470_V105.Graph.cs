/*
 * Drives the real-time chart and status indicators of a detail view for an HVAC unit. Init builds
 * ten colors and ten observable collections, wraps each collection through
 * CreateRealtimeGraphDataSource into a date-to-x, rate-to-y source, and adds it to the plotter as
 * a named line. It also fetches two state styles and starts a one-second dispatcher timer whose
 * tick blinks the stop labels and shows or hides the schedule button from boolean fields of the
 * class. SetContactPoint turns one bit of a byte buffer into an N.C. or N.O. label.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol;
using XProtocol.DetailView;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V105.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V105 : BaseDetailView
    {
        void Init()
        {
            // Color i draws series i+1 below, so the two lists must stay in the same order.
            rt_colors = new Color[10];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 00);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(88, 0, 120);
            rt_colors[9] = Color.FromRgb(88, 88, 120);

            // Each collection backs exactly one line, and items put in it are the points of that
            // line.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();

            // Every line is two units thick; legend names come from Res2Str keys, except CO₂,
            // which is a literal.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], (double)2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], (double)2, Res2Str("humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], (double)2, "CO₂");
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], (double)2, Res2Str("oa_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], (double)2, Res2Str("oa_humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], (double)2, Res2Str("ea_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], (double)2, Res2Str("ea_humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], (double)2, Res2Str("mix_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], (double)2, Res2Str("mix_humi"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], (double)2, Res2Str("defrost_temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // With `as`, each style is null if the resource is missing or is not a Style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0,0,1);
            // The timer starts right away and again on every Loaded, and Unloaded stops it, so
            // ticks only touch the labels while the view is loaded.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // The four optional-section flags start off.
            this.bUseDefrost = false;
            this.bUseOA = false;
            this.bUseEA = false;
            this.bUseMA = false;
        }

        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Flipping visibility on every one-second tick makes the label blink one second on,
            // one second off. When the flag clears, the label hides on the next tick, up to a
            // second later.
            if (bHaronStop)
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

            // The button follows the flag only on ticks, so a change shows up within a second
            // rather than at once.
            if(bSchedudleEnable)
            {
                btnScheduleSetup.Visibility = Visibility.Visible;
            }
            else
            {
                btnScheduleSetup.Visibility = Visibility.Hidden;
            }
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis.ConvertToDouble, so points sit on the same scale as the date
            // axis labels.
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));          
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// index must be inside src. Example: mask 0x04 with src[index] = 0x05 gives 0x04 &gt; 0
        /// and shows "N.C."; with 0x01 it gives 0 and shows "N.O.". The &amp; is done as int, so
        /// mask 0x80 also tests positive.
        /// </summary>
        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            if ((src[index] & mask) > 0)
                UpdateTextBlock(txt, "N.C.");
            else
                UpdateTextBlock(txt, "N.O.");
        }

    }
}
