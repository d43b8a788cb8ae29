/*
 * Shows a live detail view for one controller. Each incoming data packet goes to the model, and
 * the model's current outdoor-air temperature, control temperature and control humidity become
 * timestamped points in three index-aligned collections that are drawn as line graphs. Graph
 * updates run on the plotter's dispatcher, and points older than the configured window are dropped
 * before new ones are added. The click handlers open setup dialogs through base-class helpers,
 * passing a register address from the model's ADDR enum with a unit, factor and range. Init must
 * run after InitializeComponent, because it reads the XAML resource and plotter declared there.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100 : BaseDetailView
    {
        /// <summary>
        /// Fetched from the XAML resources in Init. It is refilled by UpdateUI through model.Update
        /// and reset by InitializeUI.
        /// </summary>
        DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model model;

        /// <summary>
        /// Line colours for the three series. Each index matches the slot in gragh and the
        /// collection it is plotted with: 0 is outdoor-air temperature, 1 is control temperature, 2
        /// is control humidity.
        /// </summary>
        Color[] rt_colors = null;

        /// <summary>
        /// Points for the outdoor-air temperature line. This collection also sets the pace for
        /// trimming, because only its oldest and newest points are inspected in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points for the control temperature line. It is kept the same length as rtgraph_col1
        /// because points are always added to, and removed from, all three collections together.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Points for the control humidity line. It follows the same add and remove order as
        /// rtgraph_col1 and rtgraph_col2.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Holds the LineGraph objects returned by the plotter. Init fills only the first three of
        /// its five slots.
        /// </summary>
        Microsoft.Research.DynamicDataDisplay.LineGraph[] gragh = 
            new Microsoft.Research.DynamicDataDisplay.LineGraph[5];

        /// <summary>
        /// Parameterless constructor for the designer or XAML. The controller is not set here, so
        /// Init leaves ControllerName unset and the controller-dependent handlers have no
        /// controller to read.
        /// </summary>
        public DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Assigns the controller before calling Init, so that Init's null check sees it and can
        /// copy its name into the model.
        /// </summary>
        public DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// Builds the chart from fresh, empty collections. The "model" resource must exist and be
        /// of the model type, because the cast gives null otherwise and every later model call
        /// would fail. Each series is created by wrapping a collection in a data source and adding
        /// it to realtimePlotter with a colour, a line width of 2 and a legend title.
        /// </summary>
        private void Init()
        {
            model = this.Resources["model"] as DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[3];
            rt_colors[0] = Color.FromRgb(247, 219, 2);      //노랑-외기온도   
            rt_colors[1] = Color.FromRgb(195, 0, 16);       //빨강-제어온도
            rt_colors[2] = Color.FromRgb(146, 0, 51);       //주홍-제어습도

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1)
                , rt_colors[0], 2, "외기온도");
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2)
                , rt_colors[1], 2, "제어온도");
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3)
                , rt_colors[2], 2, "제어습도");

            // Moves the legend to the right edge of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection in a data source. The source reads straight from the collection
        /// it is given, so adding or removing items in that collection later is how the plotted
        /// line changes.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is each point's timestamp, converted through dateAxis so the points line up with
            // the date axis ticks. Y is the stored reading.
            graph.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graph.SetYMapping(ci => ci.Rate);

            return graph;
        }

        /// <summary>
        /// Entry point for each received packet. The model parses the bytes first, and only then
        /// are its current readings sampled, so the graph always shows values from the packet just
        /// passed in.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            double dvalue = 0;
            double dvalue2 = 0;
            double dvalue3 = 0;

            // Must come before the three reads below. Otherwise the graph would plot the previous
            // packet's values.
            model.Update(data);

            dvalue = this.model.dCur_OATemp;
            dvalue2 = this.model.dCur_ControlTemp;
            dvalue3 = this.model.dCur_ControlHumi;

            UpdateRealtimeGraph(dvalue, dvalue2, dvalue3);
        }

        /// <summary>
        /// Delegate whose signature matches UpdateRealtimeGraphCall, so the call can be passed to
        /// Dispatcher.BeginInvoke with an object array of arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// UpdateUI may be called off the UI thread, so the collection edits are queued on the
        /// plotter's dispatcher. BeginInvoke returns without waiting, so the points appear later on
        /// the UI thread and not before this method returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall)
                , new object[] { value1, value2, value3 });
        }

        /// <summary>
        /// Runs on the UI thread. It trims old points, then appends one point per series stamped
        /// with the same time. Any exception is logged with its message and stack trace and then
        /// swallowed, so a failed update skips that sample and the view keeps running.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // One timestamp is shared by all three new points, so the series stay aligned point
            // for point.
            DateTime now = DateTime.Now;

            try
            {
                // Drops points from the front while the oldest one is older than the window. The
                // window is RealtimeGraphWidth minutes converted to seconds: for example, a width
                // of 10 gives 600 seconds, so a head point 601 seconds old is removed and a
                // 599-second-old one stops the loop. The age is measured against a fresh
                // DateTime.Now, not against the now captured above.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rt = rtgraph_col1[0];
                    if ((DateTime.Now - rt.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        // The head is removed from all three collections at once so they keep the
                        // same length and index i still means the same moment in each. The Count
                        // checks keep an empty collection from throwing.
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                            rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                            rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                            rtgraph_col3.RemoveAt(0);
                    } else
                        break;
                }

                // Skips the sample when its time is not later than the newest stored point. This
                // happens when two updates land on the same clock reading or the clock moves
                // backward, and skipping it keeps timestamps strictly increasing along the X axis.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rt2 = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= rt2.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
            } catch (Exception ex)
            {
                Util.Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Controller Setting
        /// <summary>
        /// Lower temperature setpoint, written to the WINTER_BASIS_TEMP address with a range of 5.0
        /// to 50.0 ℃. The factor 10 is passed with this one-decimal range, while whole-number
        /// ranges elsewhere use 1. Unlike the parameter handlers further down, this one has no
        /// running check.
        /// </summary>
        private void btnSetupSet_LowerTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.WINTER_BASIS_TEMP,
                10, Range2Str("5.0~50.0", "℃"), 5, 50);
        }

        /// <summary>
        /// Upper temperature setpoint, written to SUMMER_BASIS_TEMP. It uses the same unit, factor
        /// and 5.0 to 50.0 range as the lower setpoint.
        /// </summary>
        private void btnSetupSet_UpperTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SUMMER_BASIS_TEMP,
                10, Range2Str("5.0~50.0", "℃"), 5, 50);
        }

        /// <summary>
        /// Lower outside-air volume, written to WINTER_BASIS_OUTSIDE_VOLUME as a whole percentage
        /// from 0 to 100, with factor 1.
        /// </summary>
        private void btnSetupSet_LowerRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.WINTER_BASIS_OUTSIDE_VOLUME,
                1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Upper outside-air volume, written to SUMMER_BASIS_OUTSIDE_VOLUME with the same 0 to 100
        /// percent limits as the lower one.
        /// </summary>
        private void btnSetupSet_UpperRun_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SUMMER_BASIS_OUTSIDE_VOLUME,
                1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// Chooses manual (0) or automatic (1) control mode. The list is preselected from
        /// recent_data[50], and the choice is written to AC_FACILITY_CTRL_MODE. This handler is
        /// allowed while the controller is running.
        /// </summary>
        private void btnSetupSet_FanControl_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();

            lv.Add(0, "수동");
            lv.Add(1, "자동");

            SetupControllerListValue(sender, controller.recent_data[50],
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.AC_FACILITY_CTRL_MODE, true,
                lv);
        }

        /// <summary>
        /// Requested power for manual control, written to AC_FACILITY_WANT_POWER as 0 to 100
        /// percent. It is also allowed while running.
        /// </summary>
        private void btnSetupSet_ManualControl_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.AC_FACILITY_WANT_POWER,
                1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// This handler and the other timer parameters below are blocked while the controller runs.
        /// Otherwise they accept 1 to 250 seconds, plus the single extra value 0 shown as the
        /// "unused" label. The last argument tells the dialog whether the current stored value,
        /// recent_data[53] here, already equals that extra value.
        /// </summary>
        private void btnSetupParam_ReturnPower_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.RETURN_OFF_TEMP, 1,
                    Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Compressor off time. It follows the same 1 to 250 second rule with 0 as "unused", and
        /// the current state is read from recent_data[54].
        /// </summary>
        private void btnSetupParam_StopDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.COMPRESSOR_OFF_TIME,
                    1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        /// <summary>
        /// Damper open time. It uses the same pattern, with the current value checked at
        /// recent_data[55].
        /// </summary>
        private void btnSetupParam_DamperDelay_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.DAMPER_OPEN_TIME,
                    1, Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        /// <summary>
        /// Outdoor-air lower limit. The range label is built from min and max with one decimal
        /// place, so it reads -20.0~50.0, and it goes through the parameter variant of the setup
        /// helper with factor 10.
        /// </summary>
        private void btnSetupParam_OALowerTemp_Click(object sender, RoutedEventArgs e)
        {
            double min = -20.0, max = 50.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                ParameterSetupControllerValue(sender, unit,
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.OUTSIDE_MIN_TEMP,
                    10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// Outdoor-air upper limit. It shares the -20.0 to 50.0 ℃ range and factor with the lower
        /// limit but writes OUTSIDE_MAX_TEMP.
        /// </summary>
        private void btnSetupParam_OAUpperTemp_Click(object sender, RoutedEventArgs e)
        {
            double min = -20.0, max = 50.0;
            string unit = "℃";
            string range = string.Format("{0:F1}~{1:F1}", min, max);

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                ParameterSetupControllerValue(sender, unit,
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.OUTSIDE_MAX_TEMP,
                    10, Range2Str(range, unit), min, max);
        }

        /// <summary>
        /// The four contact handlers each toggle one bit of the DO_OUTPUT_STATUS word, choosing
        /// between the N.C and N.O labels. The bit is given as a mask, 2 to the power 0 = 1 here,
        /// and the mask is passed twice.
        /// </summary>
        private void btnSetupCP_Fan1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.DO_OUTPUT_STATUS;
            ushort bp = (ushort)Math.Pow(2, 0);

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SettingBitValue3(sender, addr, bp, bp, "N.C", "N.O");
        }

        private void btnSetupCP_Fan2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.DO_OUTPUT_STATUS;
            // Mask 2 to the power 1 = 2, the second bit of the same output word.
            ushort bp = (ushort)Math.Pow(2, 1);

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SettingBitValue3(sender, addr, bp, bp, "N.C", "N.O");
        }

        private void btnSetupCP_Haron_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.DO_OUTPUT_STATUS;
            // Mask 2 to the power 6 = 64, the seventh bit. Casting Math.Pow's double to ushort is
            // exact for these small powers of two.
            ushort bp = (ushort)Math.Pow(2, 6);

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SettingBitValue3(sender, addr, bp, bp, "N.C", "N.O");
        }

        private void btnSetupCP_Remote_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.DO_OUTPUT_STATUS;
            // Mask 2 to the power 7 = 128, the eighth bit of DO_OUTPUT_STATUS.
            ushort bp = (ushort)Math.Pow(2, 7);

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SettingBitValue3(sender, addr, bp, bp, "N.C", "N.O");
        }

        /// <summary>
        /// Fan 1 detection time, 1 to 250 seconds with 0 meaning "unused". Whether it is currently
        /// unused is read from recent_data[69].
        /// </summary>
        private void btnSetupSetAlarm_Fan1_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.FAN1_DETECT_TIME, 1,
                    Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        /// <summary>
        /// Fan 2 detection time. It follows the same rule as fan 1, with the current value at
        /// recent_data[70].
        /// </summary>
        private void btnSetupSetAlarm_Fan2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.FAN2_DETECT_TIME, 1,
                    Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        /// <summary>
        /// Detection time for the Haron input. It uses the same 1 to 250 second or "unused" rule,
        /// checked against recent_data[75].
        /// </summary>
        private void btnSetupSetAlarm_Haron_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.HARON_DETECT_TIME, 1,
                    Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[75] == 0);
        }

        /// <summary>
        /// Remote stop detection time. It follows the same rule, with the current state taken from
        /// recent_data[76].
        /// </summary>
        private void btnSetupSetAlarm_RemoteStop_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.REMO_DETECT_TIME, 1,
                    Range2Str("1~250", Res2Str("sec")), 1, 250, true,
                    0, Res2Str("unused"), controller.recent_data[76] == 0);
        }

        /// <summary>
        /// Low-temperature alarm, from -20.0 to 80.0 ℃ with factor 10. The extra value -201 stands
        /// for "unused". It lies below the minimum whether or not the factor is applied, since -201
        /// &lt; -200 and -201 &lt; -20, so it can never clash with a valid entry. The current state
        /// is checked at recent_data[87].
        /// </summary>
        private void btnSetupSetAlarm_LowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, "℃",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.MIN_TEMP, 10,
                    Range2Str("-20.0~80.0", "℃"), -20.0, 80.0, true,
                    -201, Res2Str("unused"), controller.recent_data[87] == -201);
        }

        /// <summary>
        /// High-temperature alarm. It uses the same range and the -201 "unused" value, checked
        /// against recent_data[88].
        /// </summary>
        private void btnSetupSetAlarm_HighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, "℃",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.MAX_TEMP, 10,
                    Range2Str("-20.0~80.0", "℃"), -20.0, 80.0, true,
                    -201, Res2Str("unused"), controller.recent_data[88] == -201);

        }

        /// <summary>
        /// Low-humidity alarm, from 0.0 to 100.0 percent with factor 10. Here -1 marks "unused",
        /// just under the smallest valid value, and it is compared with recent_data[89].
        /// </summary>
        private void btnSetupSetAlarm_LowHumi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.MIN_HUMIDITY, 10,
                    Range2Str("0.0~100.0", "%"), 0, 100, true,
                    -1, Res2Str("unused"), controller.recent_data[89] == -1);
        }

        /// <summary>
        /// High-humidity alarm. It uses the same range and the -1 "unused" value as the low alarm,
        /// read from recent_data[90].
        /// </summary>
        private void btnSetupSetAlarm_HighHumi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue_SingleMatchedValue(sender, "%",
                (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.MAX_HUMIDITY, 10,
                    Range2Str("0.0~100.0", "%"), 0, 100, true,
                    -1, Res2Str("unused"), controller.recent_data[90] == -1);
        }

        /// <summary>
        /// Turns temperature/humidity sensor 1 off (0) or on (1). The list is preselected from
        /// recent_data[96] and written to SENSOR_SETUP1 only when the controller is not running.
        /// </summary>
        private void btnSetupUse_TempHumiSensor1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();

            lv.Add(0, Res2Str("unused"));
            lv.Add(1, Res2Str("used"));

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerListValue(sender, controller.recent_data[96],
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SENSOR_SETUP1, true,
                    lv);
        }

        /// <summary>
        /// Sensor 2 enable flag. It uses the same two-item list, with the current value at
        /// recent_data[97].
        /// </summary>
        private void btnSetupUse_TempHumiSensor2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();

            lv.Add(0, Res2Str("unused"));
            lv.Add(1, Res2Str("used"));

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerListValue(sender, controller.recent_data[97],
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SENSOR_SETUP2, true,
                    lv);
        }

        /// <summary>
        /// Sensor 3 enable flag, preselected from recent_data[98].
        /// </summary>
        private void btnSetupUse_TempHumiSensor3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();

            lv.Add(0, Res2Str("unused"));
            lv.Add(1, Res2Str("used"));

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerListValue(sender, controller.recent_data[98],
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SENSOR_SETUP3, true,
                    lv);
        }

        /// <summary>
        /// Sensor 4 enable flag, preselected from recent_data[99].
        /// </summary>
        private void btnSetupUse_TempHumiSensor4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();

            lv.Add(0, Res2Str("unused"));
            lv.Add(1, Res2Str("used"));

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerListValue(sender, controller.recent_data[99],
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SENSOR_SETUP4, true,
                    lv);
        }

        /// <summary>
        /// Outdoor-air sensor enable flag. Its current value is read from recent_data[91], not from
        /// the run of indices used by sensors 1 to 4.
        /// </summary>
        private void btnSetupUse_OASensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lv = new SetupWindows.ListValueItems();

            lv.Add(0, Res2Str("unused"));
            lv.Add(1, Res2Str("used"));

            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerListValue(sender, controller.recent_data[91],
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.SENSOR_SETUP_OA, true,
                    lv);
        }

        /// <summary>
        /// The calibration handlers let an offset of -10.0 to 10.0 be entered with factor 10, in ℃
        /// for temperature and percent for humidity, and are blocked while running.
        /// </summary>
        private void btnSetupCal_TempSensor1_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "℃",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.TEMP_SENSOR_CAL1,
                    10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        /// <summary>
        /// Humidity offset for sensor 1, with the same -10.0 to 10.0 limits as the temperature
        /// offsets.
        /// </summary>
        private void btnSetupCal_HumiSensor1_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.HUMI_SENSOR_CAL1,
                    10, Range2Str("-10.0~10.0", "%"), -10, 10);
        }

        /// <summary>
        /// Temperature offset for sensor 2, written to TEMP_SENSOR_CAL2.
        /// </summary>
        private void btnSetupCal_TempSensor2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "℃",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.TEMP_SENSOR_CAL2,
                    10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        /// <summary>
        /// Humidity offset for sensor 2, written to HUMI_SENSOR_CAL2.
        /// </summary>
        private void btnSetupCal_HumiSensor2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.HUMI_SENSOR_CAL2,
                    10, Range2Str("-10.0~10.0", "%"), -10, 10);
        }

        /// <summary>
        /// Temperature offset for sensor 3.
        /// </summary>
        private void btnSetupCal_TempSensor3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "℃",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.TEMP_SENSOR_CAL3,
                    10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        /// <summary>
        /// Humidity offset for sensor 3.
        /// </summary>
        private void btnSetupCal_HumiSensor3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.HUMI_SENSOR_CAL3,
                    10, Range2Str("-10.0~10.0", "%"), -10, 10);
        }

        /// <summary>
        /// Temperature offset for sensor 4.
        /// </summary>
        private void btnSetupCal_TempSensor4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "℃",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.TEMP_SENSOR_CAL4,
                    10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        /// <summary>
        /// Humidity offset for sensor 4.
        /// </summary>
        private void btnSetupCal_HumiSensor4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.HUMI_SENSOR_CAL4,
                    10, Range2Str("-10.0~10.0", "%"), -10, 10);
        }

        /// <summary>
        /// Offset for the outdoor-air temperature sensor, in ℃ from -10.0 to 10.0.
        /// </summary>
        private void btnSetupCal_OASensor_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "℃",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.OA_SENSOR_CAL,
                    10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        /// <summary>
        /// The four analog output corrections take whole percentages from -10 to 10 with factor 1.
        /// This keeps them separate from the one-decimal sensor offsets above, which use factor 10.
        /// </summary>
        private void btnSetupAOCal_1_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.AO_VALUE_MODIFY1,
                    1, Range2Str("-10~10", "%"), -10, 10);
        }

        /// <summary>
        /// Correction for analog output 2, written to AO_VALUE_MODIFY2.
        /// </summary>
        private void btnSetupAOCal_2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.AO_VALUE_MODIFY2,
                    1, Range2Str("-10~10", "%"), -10, 10);
        }

        /// <summary>
        /// Correction for analog output 3, written to AO_VALUE_MODIFY3.
        /// </summary>
        private void btnSetupAOCal_3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.AO_VALUE_MODIFY3,
                    1, Range2Str("-10~10", "%"), -10, 10);
        }

        /// <summary>
        /// Correction for analog output 4, written to AO_VALUE_MODIFY4.
        /// </summary>
        private void btnSetupAOCal_4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning == true)
                MessageBox.Show(Res2Str("cant_change_on_running"),
                    Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
                SetupControllerValue(sender, "%",
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.AO_VALUE_MODIFY4,
                    1, Range2Str("-10~10", "%"), -10, 10);
        }
        #endregion

        /// <summary>
        /// Changes run/stop state through the CONTROL_STATUS address. It passes the current status
        /// word from recent_data[45] and the value 1 to the base-class power helper.
        /// </summary>
        private void btnPower_Click(object sender, RoutedEventArgs e)
        {
            // This check comes first because the other branch reads controller.recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            } else
                SetupChangePowerValue(
                    (ushort)DV_HVAC_DDC470_BRINEBEX_OA_COOLING_V100Model.ADDR.CONTROL_STATUS,
                    (ushort)controller.recent_data[45],
                    (ushort)1);
        }

        /// <summary>
        /// Resets the model's state through model.Init. The point collections are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
