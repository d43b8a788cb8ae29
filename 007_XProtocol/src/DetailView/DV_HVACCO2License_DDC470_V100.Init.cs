/*
 * Sets up a detail view's real-time chart, a status blinker and a contact-point helper. Init
 * builds ten colored line series, each fed by its own observable collection through an enumerable
 * data source that maps item Date to X via dateAxis and Rate to Y. It also reads the HVAC on/off
 * styles from resources, starts a one-second timer that blinks two stop labels while their flags
 * are set, and sets four item-usage flags to false. Because the collections are created in Init,
 * code that adds chart points has to run after it.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;


using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XLanguage;
#endregion

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2License_DDC470_V100.xaml에 대한 상호 작용 논리
    /// 통신프로토콜명 DV_HVACCO2License_DDC470_V100
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V100 : BaseDetailView
    {
        /// <summary>
        /// Series i is drawn with color rt_colors[i-1] and line thickness 2, so the color array and
        /// the collection list must stay in the same order.
        /// </summary>
        private void Init()
        {
            // 실시간 그래프 범례 배열
            rt_colors = new Color[10];

            // 실내온도 - 빨간색
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            // 실내습도 - 연두색
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            // CO₂농도 - 파란색
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            // 외기온도 - 보라색
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            // 외기습도 - 어두운 초록색
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            // 배기온도 - 초록색
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            // 배기습도 - 노란색
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            // 혼합온도 - 어두운 노란색
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            // 혼합습도 - 어두운 보라색
            rt_colors[8] = Color.FromRgb(88, 0, 120);
            // 제상온도 - 회색
            rt_colors[9] = Color.FromRgb(88, 88, 120);

            // Each data source wraps the collection instance it is given, so items added later to
            // rtgraph_colN show on the matching line. Assigning a new collection to the field
            // after this point would not reach the chart.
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

            // 실시간 그래프에 라인 추가
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // The CO₂ label is a literal rather than a Res2Str lookup, so it is the same text in
            // every language.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("mix_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("defrost_temper"));

            // Moves the chart's legend to the right-hand side.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The "as" cast gives null if the resource is missing or is not a Style.
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;

            // Started here and runs while the view is loaded.
            stopFlickerTimer = new DispatcherTimer();
            // The timer is started here and again on every Loaded event, and stopped on Unloaded,
            // so it ticks only while the view is on screen.
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // 장비 내에서 사용 하지 않는 아이템 처리
            bUseDefrost = false;
            bUseOA = false;
            bUseEA = false;
            bUseMA = false;
        }

        /// <summary>
        /// Each tick flips a label between Visible and Hidden. With a one-second interval, a set
        /// flag shows the label for one second and hides it for the next. Hidden rather than
        /// Collapsed keeps the label's layout space, so nearby content does not move.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop == true)
            {
                if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                    txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
                else
                    txtHaronStop.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // When the flag is cleared, the label is hidden on the next tick, so it can stay
                // visible for up to one second afterwards.
                txtHaronStop.Visibility = System.Windows.Visibility.Hidden;
            }

            if (bRemoteStop == true)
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

        }

        /// <summary>
        /// Converting Date through dateAxis puts the points on the same numeric scale as the date
        /// axis.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// A nonzero masked bit gives "N.C.", otherwise "N.O.". For example, with src[index] =
        /// 0x05, mask 0x04 gives 0x04 and "N.C.", while mask 0x02 gives 0 and "N.O.". A mask with
        /// several bits yields "N.C." if any of them is set, and index must lie within src.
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
