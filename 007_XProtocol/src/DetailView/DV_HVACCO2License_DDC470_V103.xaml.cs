/*
 * Sets up a real-time chart of ten line series, blinks two stop indicators and labels contact
 * points from bits of a byte array. Init fills a colour table and ten observable collections, and
 * binds each collection to one line through CreateRealtimeGraphDataSource, which plots each item's
 * Date against its Rate. Init also loads the ON and OFF styles and starts a one-second timer whose
 * tick handler blinks txtHaronStop and txtRemoteStop while bHaronStop or bRemoteStop is set.
 * SetContactPoint tests one bit of a byte.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {
        private void Init()
        {
            // Colour i goes with collection rtgraph_col(i+1) in the AddLineGraph calls below, so
            // the array, the collections and the labels must keep the same order.
            rt_colors = new System.Windows.Media.Color[10];
            rt_colors[0] = System.Windows.Media.Color.FromRgb((byte)255, (byte)0, (byte)0);   // temper
            rt_colors[1] = System.Windows.Media.Color.FromRgb((byte)0, (byte)255, (byte)54);   // humi
            rt_colors[2] = System.Windows.Media.Color.FromRgb((byte)42, (byte)0, (byte)255);   // CO2
            rt_colors[3] = System.Windows.Media.Color.FromRgb((byte)167, (byte)150, (byte)255);   // oa temper
            rt_colors[4] = System.Windows.Media.Color.FromRgb((byte)75, (byte)95, (byte)95);   // oa humi
            rt_colors[5] = System.Windows.Media.Color.FromRgb((byte)90, (byte)170, (byte)107);   // ea temper
            rt_colors[6] = System.Windows.Media.Color.FromRgb((byte)255, (byte)186, (byte)0);   // ea humi
            rt_colors[7] = System.Windows.Media.Color.FromRgb((byte)120, (byte)88, (byte)0);   // mix temper
            rt_colors[8] = System.Windows.Media.Color.FromRgb((byte)88, (byte)0, (byte)120);   // mix humi
            rt_colors[9] = System.Windows.Media.Color.FromRgb((byte)88, (byte)88, (byte)120);   // defrost temper

            // These ten collections hold the points that the lines plot, so the code that fills
            // them must follow the series order used here.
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
            
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // This label is a fixed string, unlike the other nine, which come from Res2Str
            // lookups.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("mix_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("defrost_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            //** Flicker 스타일 생성
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            // The "as" cast gives null if the resource is missing or is not a Style.
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            //** Stop Flicker Timer
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // At one second per tick, each blinking indicator is visible for one second and hidden
            // for the next.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // The timer starts here and runs while the view is loaded, checking the flags even
            // when no stop is active.
            stopFlickerTimer.Start();
            // These handlers stop the timer while the view is unloaded and start it again when the
            // view is loaded again.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All four option flags start cleared.
            bUseDefrost = false;
            bUseOA = false;
            bUseEA = false;
            bUseMA = false;
        }

        /// <summary>
        /// While a flag is set, each tick swaps its text between Visible and Hidden. When the flag
        /// is clear, the text is forced to Hidden, so clearing a flag hides the text by the next
        /// tick. Hidden keeps the text's layout space.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;

            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;

        }

        /// <summary>
        /// The X mapping turns each Date into a double through dateAxis, so the points line up with
        /// the date axis. The Y mapping uses Rate unchanged.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);
            return graph;
        }

        /// <summary>
        /// If any bit of the mask is set in src[index], the text shows "N.C.", otherwise "N.O.".
        /// For example, with mask 0x04, a byte of 0x05 gives "N.C." and a byte of 0x01 gives
        /// "N.O.". The index must be within src.
        /// </summary>
        private void SetContactPoint(byte[] src, int index, byte mask, System.Windows.Controls.TextBlock txt)
        {
            if ((src[index] & mask) > 0) UpdateTextBlock(txt, "N.C.");
            else                        UpdateTextBlock(txt, "N.O.");
        }

    }
}
