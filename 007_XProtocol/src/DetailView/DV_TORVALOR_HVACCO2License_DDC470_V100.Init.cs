/*
 * Builds this detail view's real-time chart and status blinking. Ten line series are each fed from
 * their own observable collection, with the item's date on X and its rate on Y. A one-second
 * DispatcherTimer reads boolean flags to blink two stop indicators and to show or hide the
 * schedule button. Init must run before the collections receive data, because each series wraps
 * its collection. SetContactPoint turns one bit of a received byte into N.C. or N.O. text.
 */
using MVVMBase.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Markup;

namespace XProtocol.DetailView
{
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        #region 실시간 데이타

        private void Init()
        {
            // Color i is used for series i+1, so a new series needs both a new entry here and a
            // larger array.
            rt_colors = new Color[10];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(88, 0, 120);
            rt_colors[9] = Color.FromRgb(88, 88, 120);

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


            // Each series has line width 2 and a legend label looked up by resource key through
            // Res2Str; the CO₂ label is the only literal string.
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

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // `as Style` gives null when the resource is missing or is not a Style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Each tick flips visibility once, so an active indicator is shown for one second and
            // hidden for the next.
            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Unloaded stops the timer, so the blinking pauses while the view is out of the visual
            // tree, and Loaded resumes it.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All four optional-feature flags start false until other code sets them.
            bUseDefrost = false; bUseOA = false; bUseEA = false; bUseMA = false;
        }
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // While the flag is set, each tick toggles between Visible and Hidden. When it is
            // cleared, the text is forced to Hidden so it cannot stay on screen. Hidden keeps the
            // text's layout space.
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                else txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }

            // The button's visibility is rechecked on every tick, so a change to the flag shows
            // within about a second.
            if (bSchedudleEnable)
            {
                btnScheduleSetup.Visibility = System.Windows.Visibility.Visible;

            }
            else
            {
                btnScheduleSetup.Visibility = System.Windows.Visibility.Hidden;

            }
        }

        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis.ConvertToDouble so the points line up with the date axis's
            // own scale.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            // Any set bit under the mask counts. For example, with src[index] = 0x05 and mask 0x04
            // the result is 0x04, which gives N.C.; with mask 0x02 the result is 0, which gives
            // N.O.
            if ((src[index] & mask) > 0) UpdateTextBlock(txt, "N.C.");
            else UpdateTextBlock(txt, "N.O.");
        }
        #endregion

    }
}
