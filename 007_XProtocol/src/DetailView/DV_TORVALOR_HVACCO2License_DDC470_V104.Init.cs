/*
 * Sets up the detail view's realtime chart, which has ten colored line series, each drawn from its
 * own collection. It loads the ON/OFF state styles and starts a one-second timer that blinks the
 * stop labels and shows or hides the schedule button. The timer is driven by flags held on the
 * view: bHaronStop, bRemoteStop and bSchedudleEnable. Helpers build the chart data sources and
 * label contact points as N.C. or N.O. from a status byte bit.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Common;
using HVACControlLibrary;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;
using Newtonsoft.Json;
using Util;
using XControls;
using XLanguage;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TORVALOR_HVACCO2License_DDC470_V104.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TORVALOR_HVACCO2License_DDC470_V104 : BaseDetailView
    {
        #region --- initialization related ---
        private void Init()
        {
            // Index i of this palette colors series rtgraph_col(i+1), so adding an eleventh series
            // needs this array enlarged as well.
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

            // Each series gets line width 2 and a legend label from a resource key; only the CO₂
            // label is a fixed string.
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

            // The `as` cast gives null if a key is missing or its resource is not a Style.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            stopFlickerTimer = new DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            // The one-second interval sets the blink rate: each visible or hidden phase of a
            // flashing label lasts one tick.
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            // Stopping on Unloaded keeps the tick from changing controls while the view is off
            // screen; Loaded starts it again when the view returns.
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // The four optional-section flags begin false.
            bUseDefrost = false;
            bUseOA = false;
            bUseEA = false;
            bUseMA = false;
        }

        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Flipping the visibility on each tick makes the label blink: visible on one tick,
            // hidden on the next. Hidden rather than Collapsed keeps the layout from shifting.
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Forcing Hidden when the flag clears keeps the label from staying visible if it
                // was mid-blink.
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

            // The schedule button follows its flag without blinking, but a change only shows on
            // the next tick, up to a second later.
            if (bSchedudleEnable)
            {
                btnScheduleSetup.Visibility = Visibility.Visible;
            }
            else
            {
                btnScheduleSetup.Visibility = Visibility.Hidden;
            }
        }
        #endregion

        #region --- internal function
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values go through dateAxis.ConvertToDouble, so points line up with the chart's
            // date axis; Y is the raw Rate.
            dataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);
            return dataSource;
        }

        private void SetContactPoint(byte[] src, int index, byte mask, TextBlock txt)
        {
            // This is a bit test. With src[index] = 0x05 and mask 0x04, the result is 0x04 > 0, so
            // the label reads N.C. With mask 0x02 the result is 0, so it reads N.O. A mask with
            // several bits gives N.C. if any of them is set, and an index outside src throws.
            if ((src[index] & mask) > 0) UpdateTextBlock(txt, "N.C.");
            else UpdateTextBlock(txt, "N.O.");
        }
        #endregion
    }
}
