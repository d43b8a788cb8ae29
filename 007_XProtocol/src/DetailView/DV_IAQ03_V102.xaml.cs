/*
 * Shows live particulate readings from one controller in a detail view and opens setup dialogs for
 * its sensor, alarm and analog-output settings. UpdateUI passes raw data to the model taken from
 * the XAML resources. It then queues UpdateRealtimeGraph on the plotter's dispatcher. That method
 * trims each of three time series to a sliding window and appends the model's newest values. The
 * button handlers each build a localized range hint and pass limits and an item number to
 * base-class setup helpers. Init must run after InitializeComponent, because it reads the "model"
 * resource and the realtimePlotter and dateAxis elements.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Markup;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;
using Facilities;

using XControls;
using XProtocol.SetupWindows;

using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_IAQ03_V102 : BaseDetailView
    {
        /// <summary>
        /// View model read from the "model" resource in Init; UpdateUI feeds it raw bytes and
        /// UpdateRealtimeGraph reads its PM10, PM25 and PM100 values.
        /// </summary>
        private DV_IAQ03_V102Model model;
        private Color[] rt_colors = null;


        #region 차트 데이터 컬럼 정의
        /// <summary>
        /// Three series are appended together with one shared timestamp, so all three hold the same
        /// dates in ascending order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        #endregion
        #region 컨트롤러 초기화

        public DV_IAQ03_V102()
        {
            InitializeComponent();
            Init();
        }

        public DV_IAQ03_V102(Common.Controller ctrl)
        {
            InitializeComponent();

            // controller must be set before UpdateTextBlock reads its Name, and UpdateUI returns
            // early while it is null.
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);

            Init();
        }
        #endregion

        #region 차트 초기화
        private void Init()
        {
            // The as-cast yields null if the resource is missing or of another type, and
            // model.Update in UpdateUI would then throw outside any try block.
            model = this.Resources["model"] as DV_IAQ03_V102Model;

            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);

            // These same instances are bound to the plotter below and later trimmed and appended
            // to in UpdateRealtimeGraph, so they must not be replaced after this point.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, "PM10");
        }

        /// <summary>
        /// Each item is plotted with X set to its Date converted through dateAxis and Y set to its
        /// Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        #endregion
        #region UI 업데이트
        /// <summary>
        /// model.Update runs on the caller's thread. The chart work is queued asynchronously with
        /// BeginInvoke, so this method returns before the point is added, and the trimming and
        /// appending run on the plotter's dispatcher thread.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            model.Update(data);

            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph), null);

        }

        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Drops expired points from the front of each series, then appends one point per series
        /// stamped with the same dt. With RealtimeGraphWidth 5 the window is 300 seconds: a point
        /// 301 s old is removed, and the loop stops at the first point that is newer. Stopping
        /// there works only because dates ascend.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime dt = DateTime.Now;

            // Any exception during trimming or appending is caught and discarded, which ends this
            // update quietly; the next UpdateUI call queues another.
            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem first_rtgraph_col = rtgraph_col1[0];

                    if ((DateTime.Now - first_rtgraph_col.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem first_rtgraph_col = rtgraph_col2[0];

                    if ((DateTime.Now - first_rtgraph_col.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem first_rtgraph_col = rtgraph_col3[0];

                    if ((DateTime.Now - first_rtgraph_col.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }


                // Only col1 is checked, since the three series are appended together and its last
                // date stands for all three. If the clock reads the same or an earlier time than
                // that last point, nothing is appended, so dates stay strictly ascending.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last_rtgraph_col = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= last_rtgraph_col.Date) return;
                }

                // col1 takes model.PM10, col2 takes model.PM25 and col3 takes model.PM100.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = model.PM10 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = model.PM25 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = model.PM100 });
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets only the model through model.Init; the graph collections keep their points.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        #endregion

        #region 버튼 Click
        /// <summary>
        /// Each handler passes its own number, consecutive from 238 to 256 across this region, with
        /// a step of 1 and the allowed minimum and maximum; here the range is 2 to 32 counts.
        /// </summary>
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue(sender, Res2Str("count"), 238, 1, str, 2, 32);
        }
        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 239, 1, str, -500, 500);
        }

        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 240, 1, str, -500, 500);
        }

        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 241, 1, str, -500, 500);
        }

        /// <summary>
        /// The -S handlers use the overload that takes a title and the current model value instead
        /// of sender. They pass 100 in the slot where the whole-number items pass 1, with limits
        /// 0.01 to 3.
        /// </summary>
        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM10_S, Res2Str("x_"), 242, 100, str, 0.01, 3);
        }

        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM25_S, Res2Str("x_"), 243, 100, str, 0.01, 3);
        }

        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm100_cal") + "-S",model.SensorCal_PM100_S, Res2Str("x_"), 244, 100, str, 0.01, 3);
        }

        /// <summary>
        /// Alarm limits use the single-matched-value helper and pass 0 together with the localized
        /// "unused" text. The last flag is true when byte 56 of controller.recent_data is zero; the
        /// PM2.5 and PM10 handlers read bytes 57 and 58 the same way.
        /// </summary>
        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 245, 1, str, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[56] == 0);

        }

        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 246, 1, str, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 247, 1, str, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Offers four choices, 0 for the localized "unused" text and 1 to 3 for the PM series,
        /// with byte 48 of controller.recent_data as the current selection.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, "PM1.0");
            items.Add(2, "PM2.5");
            items.Add(3, "PM10");

            SetupControllerListValue(sender, controller.recent_data[48], 248, false, items);
        }

        /// <summary>
        /// The analog-output span items take 0 to 10 V, while the PM range items below each take 0
        /// to 1000 ㎍/㎥.
        /// </summary>
        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 249, 1, str, 0, 10);
        }

        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            SetupControllerValue(sender, "V", 250, 1, str, 0, 10);
        }

        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 251, 1, str, 0, 1000);
        }

        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 252, 1, str, 0, 1000);
        }

        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 253, 1, str, 0, 1000);
        }

        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 254, 1, str, 0, 1000);
        }

        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 255, 1, str, 0, 1000);
        }

        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 256, 1, str, 0, 1000);
        }
        #endregion
    }
}
