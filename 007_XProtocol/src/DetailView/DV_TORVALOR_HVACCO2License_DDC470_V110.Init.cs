/*
 * Builds the real-time chart, the state styles and a one-second UI timer for this detail view, and
 * provides a helper that shows a contact bit as N.C. or N.O. Init fills ten colours and ten item
 * collections, then binds each collection to its own line graph through
 * CreateRealtimeGraphDataSource, so adding items to a collection later plots points. The timer's
 * tick handler polls the bHaronStop, bRemoteStop and bSchedudleEnable flags and updates the
 * matching controls. As a result, flag changes show on screen only at the next tick.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.DataSources;

#endregion

namespace XProtocol.DetailView{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V110 : BaseDetailView{
        /// <summary>
        /// The colour and collection arrays must be filled before the AddLineGraph calls, because
        /// each call reads them by index.
        /// </summary>
        private void Init(){
            rt_colors    = new Color [10];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00); // R
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36); // G
            rt_colors[2] = Color.FromRgb(0x2a, 0x00, 0xff); // B
            rt_colors[3] = Color.FromRgb(0xa7, 0x96, 0xff); // LB
            rt_colors[4] = Color.FromRgb(0x4b, 0x5f, 0x5f); // Dg  
            rt_colors[5] = Color.FromRgb(0x5a, 0xaa, 0x6b); // Lg
            rt_colors[6] = Color.FromRgb(0xff, 0xba, 0x00); // Yellow
            rt_colors[7] = Color.FromRgb(0x78, 0x58, 0x00); // Or
            rt_colors[8] = Color.FromRgb(0x58, 0x00, 0x78); // Pu
            rt_colors[9] = Color.FromRgb(0x58, 0x58, 0x78); // Ba

            // Each collection feeds one series in order, so collection N is drawn with
            // rt_colors[N-1]. For example, rtgraph_col3 is drawn in rt_colors[2].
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

            //label & color setup
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // Only this series has a literal label; the other nine are looked up through Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("monitoring1_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("monitoring1_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("monitoring2_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("monitoring2_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("monitoring3_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("monitoring3_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("defrost_temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // With the as cast, either field is null if the key is missing or the resource is not
            // a Style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Started here and again on Loaded, and stopped on Unloaded, so it ticks while the view
            // is loaded, whatever the flags.
            stopFlickerTimer                          =  new DispatcherTimer();
            stopFlickerTimer.Tick                     += stopFlickerTimer_Tick;
            // With a one-second interval, a blinking label toggles once per second, so a full
            // visible and hidden cycle takes two seconds.
            stopFlickerTimer.Interval                 =  new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All four option flags start off here.
            bUseDefrost     = false;
            bMonitoring1Use = false;
            bMonitoring2Use = false;
            bMonitoring3Use = false;
        }

        /// <summary>
        /// Runs on the dispatcher thread, so it can set control visibility directly.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e){
            if(bHaronStop){
                if(txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else{
                // Hiding whenever the flag is off means a label that was mid-blink ends hidden,
                // not stuck visible.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            if(bRemoteStop){
                if(txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else{
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
            
            // The schedule button is not toggled; it just mirrors the flag, so it updates within
            // one second of a change.
            if(bSchedudleEnable){
                btnScheduleSetup.Visibility = Visibility.Visible;
            }
            else{
                btnScheduleSetup.Visibility = Visibility.Hidden;
            }
        }
        
        /// <summary>
        /// X is the item's Date converted to a double through dateAxis, and Y is its Rate, so the
        /// series follows whatever the given collection holds.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates) =>
            new EnumerableDataSource<RealtimeGraphItem>(rates){
                XMapping = new Func<RealtimeGraphItem, double>((ci) => dateAxis.ConvertToDouble(ci.Date)),
                YMapping = new Func<RealtimeGraphItem, double>((ci) => ci.Rate)
            };

        /// <summary>
        /// Tests one bit of a status byte. For src[index] = 0x05 and mask 0x04, the AND gives 0x04,
        /// which is greater than 0, so the text shows N.C.; with mask 0x02 the AND gives 0, so it
        /// shows N.O. A mask of 0 always gives N.O., and an index outside src throws
        /// IndexOutOfRangeException.
        /// </summary>
        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt){
            if((src[index] & mask) > 0)
                UpdateTextBlock(txt, "N.C.");
            else
                UpdateTextBlock(txt, "N.O.");
        }
    }
}
