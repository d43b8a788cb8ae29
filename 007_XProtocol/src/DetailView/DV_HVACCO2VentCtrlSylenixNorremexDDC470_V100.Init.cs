/*
 * Sets up the live view for a CO2 ventilation controller. It creates ten colored line series, each
 * backed by its own observable collection and plotted against the date axis. It also caches the
 * ON/OFF state styles and runs a one-second timer that blinks two stop indicators while their
 * flags are set. A helper turns a masked status bit into N.C./N.O. text. Init must run before
 * anything adds points to the rtgraph collections, because it is what creates them.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol;

namespace XProtocol.DetailView
{
    public partial class DV_HVACCO2VentCtrlSylenixNorremexDDC470_V100 : BaseDetailView
    {
        private void Init()
        {
            // Entry i of this palette colors the series fed by rtgraph_col(i+1), so both lists
            // must keep the same order.
            rt_colors = new Color[10];

            rt_colors[0] = Color.FromRgb(255, 0, 0);    // Supply Temper(C)
            rt_colors[1] = Color.FromRgb(0, 255, 54);   // Supply Humi(%)
            rt_colors[2] = Color.FromRgb(42, 0, 255);   // CO2
            rt_colors[3] = Color.FromRgb(167, 150, 255);   // OA Temper(C)
            rt_colors[4] = Color.FromRgb(75, 95, 95);     // OA Humi(%)
            rt_colors[5] = Color.FromRgb(90, 170, 107);   // EA Temper(C)
            rt_colors[6] = Color.FromRgb(255, 186, 0);    // EA Humi(%)
            rt_colors[7] = Color.FromRgb(120, 88, 0);    // MixTemp(C)
            rt_colors[8] = Color.FromRgb(88, 0, 120);    // MixHumi(%)
            rt_colors[9] = Color.FromRgb(88, 88, 120);    // Defrost(C)

            // Each collection is one plotted series. Adding items to one of them adds points to
            // the line that uses the matching color below.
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

            // The legend lists series in the order they are added here. The CO2 label is a
            // literal, while the other labels come from resources.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("mix_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("defrost_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // With "as", a missing resource or one that is not a Style leaves these fields null
            // instead of throwing.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // The timer is started here and started again on every Loaded, and Unloaded stops it,
            // so the blinking pauses while the view is not shown.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            bUseDefrost = false;
            bUseOA = false;
            bUseEA = false;
            bUseMA = false;
        }

        /// <summary>
        /// Each tick flips the visibility of an active indicator, so it shows for one second and
        /// hides for the next, a two-second blink. When its flag is false, the indicator is forced
        /// hidden on the next tick.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                txtHaronStop.Visibility = (txtHaronStop.Visibility == Visibility.Visible) ? Visibility.Hidden : Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if (bRemoteStop)
            {
                txtRemoteStop.Visibility = (txtRemoteStop.Visibility == Visibility.Visible) ? Visibility.Hidden : Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The X value is the item's Date converted through dateAxis, so points line up with that
        /// axis's time scale. The Y value is Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {

            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return (ds);
        }

        /// <summary>
        /// index must lie within src. For mask 0x04, a byte of 0x05 gives 0x04, so the text is
        /// "N.C.", and a byte of 0x01 gives 0, so the text is "N.O.".
        /// </summary>
        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            if ((src[index] & mask) > 0) UpdateTextBlock(txt, "N.C."); else UpdateTextBlock(txt, "N.O.");
        }
    }
}
