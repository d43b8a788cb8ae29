/*
 * Shows one controller's eight sensors as a live line chart and sends the user's setting changes
 * back to that controller. Incoming data goes through UpdateUI into the model, then onto the UI
 * thread, where each sensor's series drops points older than the graph width and gains a point for
 * the current time. Each settings handler reads the current value from controller.recent_data,
 * builds a localized title and range text, and hands off to an inherited setup routine with a
 * controller address. The sensor display names from the controller's "MC8NT" dictionary label the
 * chart legend, the model and every dialog title.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay.Filters;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MC8NT_V200.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MC8NT_V200 : BaseDetailView
    {
        /// <summary>
        /// One line color per sensor series, indexed 0 to 7 for sensors S1 to S8 and assigned in
        /// Init.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Point lists for sensors S1 to S8, one per plotted line; adding or removing items here is
        /// how the chart gets its data.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        /// <summary>
        /// Background brushes for warning borders: red when the warning bit or flag is on, gray
        /// when it is off.
        /// </summary>
        private Brush grayBGColor = null;
        private Brush redBGColor = null;
        /// <summary>
        /// Sensor display names keyed "S1" to "S8"; Init, UpdateUI and every dialog title index
        /// into it by those keys.
        /// </summary>
        private Dictionary<string, string> names = null;
        /// <summary>
        /// Bound view model taken from the XAML resource "model"; it turns raw data into display
        /// values, limits, units and UseSensor flags.
        /// </summary>
        private DV_MC8NT_V200Model model = null;
       
        /// <summary>
        /// Slide animations for the settings panel, loaded from XAML resources in Init and played
        /// by btnShowSettingPanel_Click.
        /// </summary>
        private Storyboard sbShowSettingPanel;
        private Storyboard sbHideSettingPanel;
        /// <summary>
        /// Tracks whether the settings panel is currently shown, so each click plays the opposite
        /// animation.
        /// </summary>
        private Boolean bShowSettingPanel = false;

        public DV_MC8NT_V200()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Main constructor: binds the view to a controller and loads its sensor names before Init
        /// runs.
        /// </summary>
        public DV_MC8NT_V200(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            // names has to be set before Init, because Init reads names["S1"] to names["S8"] for
            // the legend labels.
            names = (Dictionary<string, string>)controller.additional_List["MC8NT"];
            Init();
        }

        /// <summary>
        /// Resolves the XAML resources, then builds the eight line graphs and the warning brushes;
        /// XAML components must already exist, so it runs after InitializeComponent.
        /// </summary>
        private void Init()
        {
            // 그래프 초기화
            model = this.Resources["model"] as DV_MC8NT_V200Model;
            sbShowSettingPanel = this.Resources["sbShowSettingPanel"] as Storyboard;
            sbHideSettingPanel = this.Resources["sbHideSettingPanel"] as Storyboard;
            
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);
            rt_colors[4] = Color.FromRgb(255, 0, 255);
            rt_colors[5] = Color.FromRgb(0, 255, 255);
            rt_colors[6] = Color.FromRgb(51, 51, 0);
            rt_colors[7] = Color.FromRgb(153, 102, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            // Each line graph is bound to its own collection, so later Add and RemoveAt calls in
            // UpdateRealtimeGraphCall redraw that sensor's line; the legend text is the sensor's
            // display name.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, this.names["S1"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, this.names["S2"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, this.names["S3"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, this.names["S4"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, this.names["S5"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, this.names["S6"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, this.names["S7"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, this.names["S8"]);
            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));
        }

        /// <summary>
        /// Wraps a point list as a chart data source: X comes from each item's Date on the date
        /// axis and Y from its Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var dataSource0 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Dates go through dateAxis.ConvertToDouble, so the horizontal scale is the plotter's
            // date axis, not raw ticks.
            dataSource0.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            dataSource0.SetYMapping(ci => ci.Rate);
            return dataSource0;
        }

        /// <summary>
        /// Called with each new data frame; returns early when no controller is bound.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            // MC8NT 모델 정보 업데이트
            model.Sensor1Name = this.names["S1"];
            model.Sensor2Name = this.names["S2"];
            model.Sensor3Name = this.names["S3"];
            model.Sensor4Name = this.names["S4"];
            model.Sensor5Name = this.names["S5"];
            model.Sensor6Name = this.names["S6"];
            model.Sensor7Name = this.names["S7"];
            model.Sensor8Name = this.names["S8"];
            // The model is updated before the graph update is queued, so the queued call reads
            // this frame's temperatures and UseSensor flags when it runs.
            model.Update(data);
            UpdateRealtimeGraph();
        }

        /// <summary>
        /// Delegate type used to queue UpdateRealtimeGraphCall on the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            // BeginInvoke queues the work on the plotter's UI thread and returns at once, so
            // UpdateUI does not wait for the chart.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }

        /// <summary>
        /// Runs on the UI thread: trims old points from every series, then appends one point per
        /// enabled sensor stamped with a single shared time.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // Captured once, so every series added in this pass gets exactly the same timestamp.
            DateTime now = DateTime.Now;
            // Any exception in this block is caught and discarded, so that frame's graph update is
            // simply skipped.
            try
            {
                RealtimeGraphItem ci;
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        ci = rtgraph_col1[0];
                        // Points stay sorted by time, so trimming from the front stops at the
                        // first point young enough; with RealtimeGraphWidth 10, points older than
                        // 600 seconds are removed.
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        ci = rtgraph_col2[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        ci = rtgraph_col3[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        ci = rtgraph_col4[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        ci = rtgraph_col5[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col5.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        ci = rtgraph_col6[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col6.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        ci = rtgraph_col7[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col7.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        ci = rtgraph_col8[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col8.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Only series 1 is checked for ordering; if its newest point is not older than
                // now, the whole pass adds nothing to any series, and if series 1 is empty no
                // check is made.
                if (rtgraph_col1.Count > 0)
                {
                    ci = rtgraph_col1[rtgraph_col1.Count - 1];
                    // 최신 데이터보다 과거 데이터는 추가하지 않는다.
                    if (now <= ci.Date) return;
                }

                // Graph에 사용하는 Sensor 인경우만 출력
                if (model.UseSensor1) rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp1 });
                // Only sensors whose UseSensor flag is set get a point, so a switched-off sensor's
                // line stops growing and empties as old points age out.
                if (model.UseSensor2) rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp2 });
                if (model.UseSensor3) rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp3 });
                if (model.UseSensor4) rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp4 });
                if (model.UseSensor5) rtgraph_col5.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp5 });
                if (model.UseSensor6) rtgraph_col6.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp6 });
                if (model.UseSensor7) rtgraph_col7.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp7 });
                if (model.UseSensor8) rtgraph_col8.Add(new RealtimeGraphItem { Date = now, Rate = model.NumericTemp8 });
            }
            catch (Exception) { }
        }

        // Alarm 상태레지스터인 경우
        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);
        /// <summary>
        /// Turns on a border when the masked bit is set in a status byte; data 0x12 with mask 0x02
        /// gives 0x02, which is greater than 0, so the border turns red.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            Boolean bOn = false;
            if ((data & mask) > 0) bOn = true;
            // CheckAccess decides between setting the background directly and queuing the change
            // on the border's own dispatcher thread.
            if (bd.CheckAccess()) SetWarningBorderColorCall(bd, bOn);
            else bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), bd, bOn);
        }

        // ON/OFF 형태의 경고레지스터 인경우
        private void SetWarningBorderColor(bool bON, Border bd)
        {
            // Same as the bitmask overload but takes the on/off state directly, for flag-style
            // warning values.
            if (bd.CheckAccess()) SetWarningBorderColorCall(bd, bON);
            else bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), bd, bON);
        }

        /// <summary>
        /// Must run on the border's UI thread; the two callers above make sure of that.
        /// </summary>
        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = redBGColor;
            else bd.Background = grayBGColor;
        }
        #region 전원 설정
        /// <summary>
        /// Power toggle: needs a bound controller, then passes the current value from
        /// recent_data[37] with address 237.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return ;
            }
            SetupChangePowerValue(237, (ushort)controller.recent_data[37], 1);
        }
        #endregion

        #region 온도 설정

        #region 상한
        /// <summary>
        /// Upper-limit handlers for sensors 1 to 8 use addresses 200 to 207 and check
        /// recent_data[0] to [7]; in every handler here that reads recent_data, the slot index
        /// equals the address minus 200.
        /// </summary>
        private void btnSensor1HighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Range text uses one decimal place, so a Sensor1Min of -50 and Sensor1Max of 150
            // appear as -50.0 ~ 150.0 followed by the unit.
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor1Min, model.Sensor1Max, model.Sensor1Unit);
            string title = string.Format("{0} {1}", names["S1"], Res2Str("upper_limit"));
            // -2000 goes in together with the "unused" label, and the last argument is true when
            // the controller's current value is exactly -2000.
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor1, model.Sensor1Unit, 200, 10, range, model.Sensor1Min, model.Sensor1Max, true, -2000, Res2Str("unused"), (controller.recent_data[0] == -2000));
        }

        private void btnSensor2HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor2Min, model.Sensor2Max, model.Sensor2Unit);
            string title = string.Format("{0} {1}", names["S2"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor2, model.Sensor2Unit, 201, 10, range, model.Sensor2Min, model.Sensor2Max, true, -2000, Res2Str("unused"), (controller.recent_data[1] == -2000));
        }

        private void btnSensor3HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor3Min, model.Sensor3Max, model.Sensor3Unit);
            string title = string.Format("{0} {1}", names["S3"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor3, model.Sensor3Unit, 202, 10, range, model.Sensor3Min, model.Sensor3Max, true, -2000, Res2Str("unused"), (controller.recent_data[2] == -2000));
        }

        private void btnSensor4HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor4Min, model.Sensor4Max, model.Sensor4Unit);
            string title = string.Format("{0} {1}", names["S4"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor4, model.Sensor4Unit, 203, 10, range, model.Sensor4Min, model.Sensor4Max, true, -2000, Res2Str("unused"), (controller.recent_data[3] == -2000));
        }

        private void btnSensor5HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor5Min, model.Sensor5Max, model.Sensor5Unit);
            string title = string.Format("{0} {1}", names["S5"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor5, model.Sensor5Unit, 204, 10, range, model.Sensor5Min, model.Sensor5Max, true, -2000, Res2Str("unused"), (controller.recent_data[4] == -2000));
        }

        private void btnSensor6HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor6Min, model.Sensor6Max, model.Sensor6Unit);
            string title = string.Format("{0} {1}", names["S6"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor6, model.Sensor6Unit, 205, 10, range, model.Sensor6Min, model.Sensor6Max, true, -2000, Res2Str("unused"), (controller.recent_data[5] == -2000));
        }

        private void btnSensor7HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor7Min, model.Sensor7Max, model.Sensor7Unit);
            string title = string.Format("{0} {1}", names["S7"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor7, model.Sensor7Unit, 206, 10, range, model.Sensor7Min, model.Sensor7Max, true, -2000, Res2Str("unused"), (controller.recent_data[6] == -2000));
        }

        private void btnSensor8HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor8Min, model.Sensor8Max, model.Sensor8Unit);
            string title = string.Format("{0} {1}", names["S8"], Res2Str("upper_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.UpperLimitSensor8, model.Sensor8Unit, 207, 10, range, model.Sensor8Min, model.Sensor8Max, true, -2000, Res2Str("unused"), (controller.recent_data[7] == -2000));
        }
        #endregion

        #region 하한
        /// <summary>
        /// Lower-limit handlers for sensors 1 to 8 use addresses 208 to 215 and check
        /// recent_data[8] to [15], with the same -2000 "unused" pairing as the upper limits.
        /// </summary>
        private void btnSensor1LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor1Min, model.Sensor1Max, model.Sensor1Unit);
            string title = string.Format("{0} {1}", names["S1"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor1, model.Sensor1Unit, 208, 10, range, model.Sensor1Min, model.Sensor1Max, true, -2000, Res2Str("unused"), (controller.recent_data[8] == -2000));
        }

        private void btnSensor2LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor2Min, model.Sensor2Max, model.Sensor2Unit);
            string title = string.Format("{0} {1}", names["S2"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor2, model.Sensor2Unit, 209, 10, range, model.Sensor2Min, model.Sensor2Max, true, -2000, Res2Str("unused"), (controller.recent_data[9] == -2000));
        }

        private void btnSensor3LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor3Min, model.Sensor3Max, model.Sensor3Unit);
            string title = string.Format("{0} {1}", names["S3"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor3, model.Sensor3Unit, 210, 10, range, model.Sensor3Min, model.Sensor3Max, true, -2000, Res2Str("unused"), (controller.recent_data[10] == -2000));
        }

        private void btnSensor4LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor4Min, model.Sensor4Max, model.Sensor4Unit);
            string title = string.Format("{0} {1}", names["S4"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor4, model.Sensor4Unit, 211, 10, range, model.Sensor4Min, model.Sensor4Max, true, -2000, Res2Str("unused"), (controller.recent_data[11] == -2000));
        }

        private void btnSensor5LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor5Min, model.Sensor5Max, model.Sensor5Unit);
            string title = string.Format("{0} {1}", names["S5"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor5, model.Sensor5Unit, 212, 10, range, model.Sensor5Min, model.Sensor5Max, true, -2000, Res2Str("unused"), (controller.recent_data[12] == -2000));
        }

        private void btnSensor6LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor6Min, model.Sensor6Max, model.Sensor6Unit);
            string title = string.Format("{0} {1}", names["S6"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor6, model.Sensor6Unit, 213, 10, range, model.Sensor6Min, model.Sensor6Max, true, -2000, Res2Str("unused"), (controller.recent_data[13] == -2000));
        }

        private void btnSensor7LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor7Min, model.Sensor7Max, model.Sensor7Unit);
            string title = string.Format("{0} {1}", names["S7"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor7, model.Sensor7Unit, 214, 10, range, model.Sensor7Min, model.Sensor7Max, true, -2000, Res2Str("unused"), (controller.recent_data[14] == -2000));
        }

        private void btnSensor8LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor8Min, model.Sensor8Max, model.Sensor8Unit);
            string title = string.Format("{0} {1}", names["S8"], Res2Str("lower_limit"));
            SetupControllerValue_SingleMatchedValue(title, model.LowerLimitSensor8, model.Sensor8Unit, 215, 10, range, model.Sensor8Min, model.Sensor8Max, true, -2000, Res2Str("unused"), (controller.recent_data[15] == -2000));
        }
        #endregion

        #region 보정
        /// <summary>
        /// Calibration handlers use addresses 216 to 222 for sensors 1 to 7 and 223 for sensor 8,
        /// with a fixed range of -9.9 to 9.9 for every sensor and no "unused" choice.
        /// </summary>
        private void btnSensor1CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor1Unit);
            string title = string.Format("{0} {1}", names["S1"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor1, model.Sensor1Unit, 216, 10, range, -9.9, 9.9);
        }

        private void btnSensor2CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor2Unit);
            string title = string.Format("{0} {1}", names["S2"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor2, model.Sensor2Unit, 217, 10, range, -9.9, 9.9);
        }

        private void btnSensor3CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor3Unit);
            string title = string.Format("{0} {1}", names["S3"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor3, model.Sensor3Unit, 218, 10, range, -9.9, 9.9);
        }

        private void btnSensor4CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor4Unit);
            string title = string.Format("{0} {1}", names["S4"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor4, model.Sensor4Unit, 219, 10, range, -9.9, 9.9);
        }

        private void btnSensor5CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor5Unit);
            string title = string.Format("{0} {1}", names["S5"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor5, model.Sensor5Unit, 220, 10, range, -9.9, 9.9);
        }

        private void btnSensor6CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor6Unit);
            string title = string.Format("{0} {1}", names["S6"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor6, model.Sensor6Unit, 221, 10, range, -9.9, 9.9);
        }

        private void btnSensor7CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor7Unit);
            string title = string.Format("{0} {1}", names["S7"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor7, model.Sensor7Unit, 222, 10, range, -9.9, 9.9);
        }

        private void btnSensor8CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor8Unit);
            string title = string.Format("{0} {1}", names["S8"], Res2Str("calibration"));
            SetupControllerValue(title, model.CalSensor8, model.Sensor8Unit, 223, 10, range, -9.9, 9.9);
        }
        #endregion

        #region 센서 사용설정
        /// <summary>
        /// Each sensor owns one bit of a shared enable byte: S1 is 0x01, and each later sensor
        /// doubles it up to S8 at 0x80.
        /// </summary>
        private void btnSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S1"], 0x01);
        }

        private void btnSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S2"], 0x02);
        }

        private void btnSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S3"], 0x04);
        }

        private void btnSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S4"], 0x08);
        }

        private void btnSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S5"], 0x10);
        }

        private void btnSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S6"], 0x20);
        }

        private void btnSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S7"], 0x40);
        }

        private void btnSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S8"], 0x80);
        }

        /// <summary>
        /// Flips one sensor's enable bit after confirmation; the controller parameter shadows the
        /// field, and every caller passes the field.
        /// </summary>
        private void UseSensor(Controller controller, string sensor_name, byte maskValue)
        {
            // Changes are refused while the controller is running, before any dialog is shown.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The enable byte is read from recent_data[26]; a set bit means the sensor is in use,
            // so the question offers to switch it off, and the other way round.
            bool bShow = ((controller.recent_data[26] & maskValue) > 0);
            MessageBoxResult result;
            if (bShow) result = MessageBox.Show(string.Format("{0} {1} : {2}?", sensor_name, Res2Str("changed"), Res2Str("unused")), Res2Str("sensor_using"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else result = MessageBox.Show(string.Format("{0} {1} : {2}?", sensor_name, Res2Str("changed"), Res2Str("used")), Res2Str("sensor_using"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No) return;

            // From here on bShow holds the requested new state, not the current one.
            bShow = !bShow;

            // 사용안함 0x00
            // 사용 = mask value
            byte invertSerialMask = (byte)(~maskValue);
            // Clears only this sensor's bit and keeps the other seven; with recent_data[26] = 0x05
            // and mask 0x04, switching off gives 0x05 & 0xFB = 0x01.
            ushort value = (ushort)(controller.recent_data[26] & invertSerialMask);
            if (bShow) value |= maskValue;
            string practiceName = string.Format("{0} {1} : {2}", sensor_name, Res2Str("changed"), bShow ? Res2Str("used") : Res2Str("unused"));
            // Writes the whole byte to address 226, with the text describing the change; on
            // failure the manager's DisplayErrMsg is shown.
            if (SetValueForController(226, value, practiceName) == true)
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region 경보/알람시간 설정
        /// <summary>
        /// Alarm sensing times accept 1 to 500 seconds; here 0 is the value paired with "unused",
        /// and the flag is true when the current slot holds 0.
        /// </summary>
        private void btnHighTemperWarningSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("alarm_high_temper"), Res2Str("sensing_time"));
            // The high-temperature alarm uses address 224 and slot 24, and the low-temperature
            // handler below uses 225 and slot 25.
            SetupControllerValue_SingleMatchedValue(title, model.HighTempAlarmDelayTime, Res2Str("sec"), 224, 1, range, 1, 500, true, 0, Res2Str("unused"), (controller.recent_data[24] == 0));
        }

        private void btnLowTemperWarningSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string title = string.Format("{0} {1}", Res2Str("alarm_low_temper"), Res2Str("sensing_time"));
            SetupControllerValue_SingleMatchedValue(title, model.LowTempAlarmDelayTime, Res2Str("sec"), 225, 1, range, 1, 500, true, 0, Res2Str("unused"), (controller.recent_data[25] == 0));
        }

        /// <summary>
        /// The DI1 and DI2 sensing times use addresses 228 and 229, with the same 1 to 500 second
        /// range and 0 as "unused".
        /// </summary>
        private void btnDI1SensingTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string title = string.Format("DI1 {0}", Res2Str("sensing_time"));
            SetupControllerValue_SingleMatchedValue(title, model.ISTDI1, Res2Str("sec"), 228, 1, range, 1, 500, true, 0, Res2Str("unused"), (controller.recent_data[28] == 0));
        }

        private void btnDI2SensingTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string title = string.Format("DI2 {0}", Res2Str("sensing_time"));
            SetupControllerValue_SingleMatchedValue(title, model.ISTDI2, Res2Str("sec"), 229, 1, range, 1, 500, true, 0, Res2Str("unused"), (controller.recent_data[29] == 0));
        }
        #endregion

        #region 전원정지
        /// <summary>
        /// Outage recovery time uses address 234, accepts 1 to 250 seconds, and treats 0 as
        /// "unused".
        /// </summary>
        private void btnPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.model.ParamOutageRecovery, Res2Str("sec"), 234, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[34] == 0));
        }
        #endregion

        #region Sensor Unit 설정
        /// <summary>
        /// Unit handlers: sensors 1 to 4 share the word at slot 30 and address 230, sensors 5 to 8
        /// share slot 31 and address 231, and index picks the 4-bit field within that word.
        /// </summary>
        private void btnSensorUnit1_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 230, 0);
        }

        private void btnSensorUnit2_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 230, 1);
        }

        private void btnSensorUnit3_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 230, 2);
        }

        private void btnSensorUnit4_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 230, 3);
        }

        private void btnSensorUnit5_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 231, 0);
        }

        private void btnSensorUnit6_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 231, 1);
        }

        private void btnSensorUnit7_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 231, 2);
        }

        private void btnSensorUnit8_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 231, 3);
        }

        /// <summary>
        /// Builds the unit choice list for one sensor's 4-bit field and passes the whole word's
        /// current value, so the other three sensors' fields are left as they are.
        /// </summary>
        private void SettingSensorUnit(int curValue, ushort address, int index)
        {
            string title;
            // Recovers the sensor key from address and index; address 231 with index 2 gives (1 *
            // 4) + 2 + 1 = 7, so "S7".
            string sName = string.Format("S{0}", (address - 230) * 4 + index + 1);

            title = string.Format("{0} {1}", names[sName], Res2Str("unit"));
            // Stored codes 0 to 3 map to the two temperature ranges, pressure and voltage; the
            // list keys are the values written into the field.
            SetupWindows.ListValueItems list = new SetupWindows.ListValueItems();
            list.Add(0, "150℃");
            list.Add(1, "50℃");
            list.Add(2, Res2Str("pressure"));
            list.Add(3, Res2Str("voltage"));
            int startbits = index*4;
            // Index 2 gives startbits 8 and mask 0x0f << 8 = 0x0F00; the 4 passed with startbits
            // matches that field width.
            int mask = 0x0f << startbits;
            ChangeControllerListValueSetupForMultiBits(title, curValue, address, true, list, mask, 4, startbits);
        }

        #endregion

        /// <summary>
        /// Resets the view by resetting the bound model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Each click flips bShowSettingPanel and plays the matching storyboard, so the panel opens
        /// and closes on alternate clicks.
        /// </summary>
        private void btnShowSettingPanel_Click(object sender, RoutedEventArgs e)
        {
            bShowSettingPanel = !bShowSettingPanel;
            if (bShowSettingPanel) sbShowSettingPanel.Begin();
            else sbHideSettingPanel.Begin();
        }
        #endregion
    }
}
