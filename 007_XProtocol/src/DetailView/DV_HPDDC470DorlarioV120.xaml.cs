/*
 * Code-behind for a detail view of one controller: it decodes incoming data into a model taken
 * from the XAML resources, plots nine measured values as rolling time-series lines, and turns
 * button and image clicks into writes of controller settings. Each UpdateUI call first feeds the
 * raw bytes to the model. It then refreshes the defrost schedule window if one is open, and queues
 * a graph update on the plotter's dispatcher, where old points are trimmed and new ones appended.
 * The parameter handlers only choose an address, unit, scale, range and any special values, and
 * pass them to base-class setup helpers; current raw values come from controller.recent_data,
 * whose index is the address minus 200 in every case here. Run/stop and forced defrost act on
 * separate bits of the word at address 244.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HPDDC470DorlarioV120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HPDDC470DorlarioV120 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource dictionary in Init and refilled from raw bytes on every
        /// UpdateUI; the graph and schedule window read their values from it.
        /// </summary>
        DetailView.Models.DV_HPDDC470DorlarioV120Model model;
        /// <summary>
        /// One collection per plotted line, in the order Init adds them to the plotter;
        /// UpdateRealtimeGraphCall trims and appends to each, and the plotter reads them through
        /// the data sources built in CreateRealtimeGraphDataSource.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        ObservableCollection<RealtimeGraphItem> rtgraph_col9;

        /// <summary>
        /// Nine line colors; index i colors the line for collection i+1.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Non-null only while the schedule dialog opened by imgSetupDefrostSchedule_MouseUp is
        /// showing; UpdateUI checks it to decide whether to push times into the chart.
        /// </summary>
        SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        public DV_HPDDC470DorlarioV120()
        {
            InitializeComponent();
            // Init reads controller.Name, so controller must already be set by the time it runs.
            Init();
        }

        public DV_HPDDC470DorlarioV120(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init because Init reads controller.Name right away.
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Binds the model, sets up the colors and the nine empty series, and registers one line
        /// per series with the plotter. Everything UpdateUI and UpdateRealtimeGraphCall touch is
        /// created here, so it must run before the first update.
        /// </summary>
        private void Init()
        {
            // The "as" cast yields null if the resource is missing or of another type, and the
            // next line would then throw.
            model = Resources["model"] as DetailView.Models.DV_HPDDC470DorlarioV120Model;
            model.ControllerName = controller.Name;

            rt_colors = new Color[9];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(0, 88, 120);

            // Each collection is paired below with the color of the same index and a localized
            // label. That pairing order must match the argument order UpdateUI passes to
            // UpdateRealtimeGraphCall, or values land on the wrong line.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();

            //차트를 만든다.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("cascade_temp"));
            // Every line is drawn with thickness 2; the label comes from the resource string key.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("room_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("defrost_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("high_temper_hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("high_temper_lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("low_temper_hp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("low_temper_lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("high_temper_discharge"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("low_temper_discharge"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a series collection in a data source for the plotter. Each item's Date becomes the
        /// x value through dateAxis, so the time axis of the chart decides the x position, and Rate
        /// becomes the y value.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> ds
                = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);

            //데이터가 binding되는 기준을 날짜로 결정한다.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));

            //데이터가 표시될 때 어떤 값이 표시될것인지 결정한다. 
            ds.SetYMapping(ci => ci.Rate);

            // The same collection instance stays referenced by the source, so later Add and
            // RemoveAt calls on it are what the chart reflects.
            return ds;
        }

        /// <summary>
        /// Called with each received data block: the model parses it, the open schedule window (if
        /// any) gets current time and slot times, and a graph update is queued with the nine
        /// freshly parsed values.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            //수신받은 데이터로써 UI를 갱신한다.
            model.Update(data);

            if (defrostScheduleWnd != null)
            {
                // The (byte) casts keep only the low eight bits of each model value. All nine
                // slots below share the same Setting_DefrostTime length and differ only in their
                // start hour and minute.
                defrostScheduleWnd.scheduleChart.SetCurrentTime((byte)model.Hour, (byte)model.Minute);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostScheduleStartHour1, (byte)model.DefrostScheduleStartMin1, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostScheduleStartHour2, (byte)model.DefrostScheduleStartMin2, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostScheduleStartHour3, (byte)model.DefrostScheduleStartMin3, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostScheduleStartHour4, (byte)model.DefrostScheduleStartMin4, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostScheduleStartHour5, (byte)model.DefrostScheduleStartMin5, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostScheduleStartHour6, (byte)model.DefrostScheduleStartMin6, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostScheduleStartHour7, (byte)model.DefrostScheduleStartMin7, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostScheduleStartHour8, (byte)model.DefrostScheduleStartMin8, (byte)model.Setting_DefrostTime);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostScheduleStartHour9, (byte)model.DefrostScheduleStartMin9, (byte)model.Setting_DefrostTime);
            }

            // BeginInvoke queues the call on the plotter's dispatcher and returns at once. The
            // model values are read now and passed as arguments, so a later model update does not
            // change what this call plots. The argument order must match the series order set up
            // in Init.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), model.CashcadeTemp, model.RoomTemp, model.DefrostTemp, model.HighTempHP, model.HighTempLP, 
                                                                                                            model.LowTempHP, model.LowTempLP, model.HighTempDischarge, model.LowTempDischarge);
        }
        /// <summary>
        /// Signature matching UpdateRealtimeGraphCall so it can be passed to Dispatcher.BeginInvoke
        /// with nine boxed doubles.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9);
        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops points older than the configured window
        /// from the front of every series. It then appends one point per non-NaN value, all stamped
        /// with the same time. Any exception is logged and swallowed.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9)
        {
            // Captured once so all nine new points share one timestamp, even though the trimming
            // below reads DateTime.Now again on each pass.
            DateTime newTime = DateTime.Now;

            try
            {
                RealtimeGraphItem item;

                // Items are appended in time order, so the oldest is at index 0 and the loop can
                // stop at the first point still inside the window. The window is
                // RealtimeGraphWidth minutes: with a width of 5, a point 301 seconds old is
                // removed, while one exactly 300 seconds old is kept because the test is strictly
                // greater. An empty series ends the loop at once.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same front trimming as above, for series 2; the eight loops differ only in the
                // collection they use.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        item = rtgraph_col3[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        item = rtgraph_col4[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        item = rtgraph_col5[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        item = rtgraph_col6[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        item = rtgraph_col7[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        item = rtgraph_col8[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        item = rtgraph_col9[0];

                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only series 1's newest point is checked. If it is at or after newTime, for
                // example when the clock has not advanced or has moved back, nothing is added to
                // any series in this call. If series 1 is empty, no check is made.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (newTime <= item.Date)
                        return;
                }

                // NaN values are skipped for their own series only, so series can end up with
                // different lengths and time gaps while the others still get a point.
                if (!double.IsNaN(value1))            rtgraph_col1.Add(new RealtimeGraphItem() { Date = newTime, Rate = value1, });
                if (!double.IsNaN(value2))            rtgraph_col2.Add(new RealtimeGraphItem() { Date = newTime, Rate = value2, });
                if (!double.IsNaN(value3))            rtgraph_col3.Add(new RealtimeGraphItem() { Date = newTime, Rate = value3, });
                if (!double.IsNaN(value4))            rtgraph_col4.Add(new RealtimeGraphItem() { Date = newTime, Rate = value4, });
                if (!double.IsNaN(value5))            rtgraph_col5.Add(new RealtimeGraphItem() { Date = newTime, Rate = value5, });
                if (!double.IsNaN(value6))            rtgraph_col6.Add(new RealtimeGraphItem() { Date = newTime, Rate = value6, });
                if (!double.IsNaN(value7))            rtgraph_col7.Add(new RealtimeGraphItem() { Date = newTime, Rate = value7, });
                if (!double.IsNaN(value8))            rtgraph_col8.Add(new RealtimeGraphItem() { Date = newTime, Rate = value8, });
                if (!double.IsNaN(value9))            rtgraph_col9.Add(new RealtimeGraphItem() { Date = newTime, Rate = value9, });
            }
            catch (Exception ex)
            {
                // Logged and not rethrown; a failure part way through can leave some series
                // trimmed or appended and others not.
                Util.Logging.PrintLog("DV_HPDDC470DorlarioV120::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Parameter
        /// <summary>
        /// Each handler gives unit, address, scale, range label, minimum and maximum. The scale is
        /// 10.0 where the range has one decimal place and 1.0 where it uses whole numbers; minimum
        /// and maximum are in the same units as the label.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)		{ SetupControllerValue(sender, "℃", 248, 10.0, Range2Str("-70.0~50.0", "℃"), -70, 50); }
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)		{ SetupControllerValue(sender, "℃", 249, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20); }
        private void btnSetupHighTemperLP_Click(object sender, RoutedEventArgs e)	{ SetupControllerValue(sender, "K", 250, 10.0, Range2Str("0~35.0", "K"), 0, 35); }
        private void btnSetupHighTemperLPDev_Click(object sender, RoutedEventArgs e)	{ SetupControllerValue(sender, "K", 251, 10.0, Range2Str("0.1~5.0", "K"), 0.1, 5); }
        private void btnSetupLowTemperLP_Click(object sender, RoutedEventArgs e)	{ SetupControllerValue(sender, "K", 252, 10.0, Range2Str("0~35.0", "K"), 0, 35); }
        private void btnSetupLowTemperLPDev_Click(object sender, RoutedEventArgs e)	{ SetupControllerValue(sender, "K", 253, 10.0, Range2Str("0.1~5.0", "K"), 0.1, 5); }
        private void btnSetupCASTemper_Click(object sender, RoutedEventArgs e)		{ SetupControllerValue(sender, "℃", 254, 10.0, Range2Str("-70.0~50.0", "℃"), -70, 50); }
        private void btnSetupCASTemperDev_Click(object sender, RoutedEventArgs e)	{ SetupControllerValue(sender, "℃", 255, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10); }
        private void btnSetupLSV2Temper_Click(object sender, RoutedEventArgs e)		{ SetupControllerValue(sender, "℃", 256, 10.0, Range2Str("-70.0~50.0", "℃"), -70, 50); }
        private void btnSetupLSV2TemperDev_Click(object sender, RoutedEventArgs e)	{ SetupControllerValue(sender, "℃", 257, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10); }

        /// <summary>
        /// Single-matched-value form: besides the 1~250 range it passes true, the raw value 0 and
        /// the localized "unused" text as one extra choice; 0 lies outside the range.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 258, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 259, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 260, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 261, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Two extra choices, 0 and 251, both just outside the 1~250 range, are offered as a list.
        /// The current raw value from recent_data[62] (address 262) is passed in as well.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(251, Res2Str("lp_sensor"));

            String unit = Res2Str("sec");
            SetupControllerValue_MultiMatchedValue(sender, unit, 262, 1.0, Range2Str("1~250", unit), 1, 250, true, values, controller.recent_data[62]);
        }
        /// <summary>
        /// Uses ParameterSetupControllerValue, a different base helper from SetupControllerValue,
        /// with the same argument shape.
        /// </summary>
        private void btnSetupExpansionSVPressure_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "K", 263, 10.0, Range2Str("0~35.0", "K"), 0, 35); }
        private void btnSetupExpansionSVPressureDev_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "K", 264, 10.0, Range2Str("0.1~5.0", "K"), 0.1, 5); }
        private void btnSetupBypassValve_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 265, 1.0, Range2Str("1~360", unit), 1, 360, true, 0, Res2Str("unused"));
        }
        private void btnSetupCPCPressure_Click(object sender, RoutedEventArgs e)				{ ParameterSetupControllerValue(sender, "K", 266, 10.0, Range2Str("0~35.0", "K"), 0, 35); }
        private void btnSetupCPCPressureDev_Click(object sender, RoutedEventArgs e)				{ ParameterSetupControllerValue(sender, "K", 267, 10.0, Range2Str("0.1~5.0", "K"), 0.1, 5); }
        /// <summary>
        /// List-valued settings pass the current raw value and a code-to-label list instead of a
        /// range; here address 268 is read back from recent_data[68].
        /// </summary>
        private void btnSetupCoolerFanRunType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[68], 268, true, values);
        }
        private void btnSetupCoolerFanRunStep_Click(object sender, RoutedEventArgs e)
        {
            String unit =Res2Str("step");
            ParameterSetupControllerValue(sender, unit, 269, 1.0, Range2Str("1~4", unit), 1, 4);
        }
        private void btnSetupCoolerFanTemper_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "℃", 270, 10.0, Range2Str("-70.0~50.0", "℃"), -70, 50); }
        private void btnSetupCoolerFanTemperDev_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "℃", 271, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10); }
        private void btnSetupCoolerFanStepDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, 272, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Three codes, 0 to 2, for address 273; the current value comes from recent_data[73].
        /// </summary>
        private void btnSetupCondenserFanOutput_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("step"));
            values.Add(1, Res2Str("step_prop"));
            values.Add(2, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[73], 273, true, values);
        }
        private void btnSetupCondenserFanStep_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("step");
            ParameterSetupControllerValue(sender, unit, 274, 1.0, Range2Str("1~3", unit), 1, 3);
        }
        private void btnSetupCondenserFanHighTemperHP_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "K", 275, 10.0, Range2Str("0~35.0", "K"), 0, 35); }
        private void btnSetupCondenserFanHighTemperHPDev_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "K", 276, 10.0, Range2Str("0.1~5.0", "K"), 0.1, 5); }
        private void btnSetupCondenserFanShift_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("sequencial"));
            values.Add(1, Res2Str("runtime"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, true, values);
        }
        /// <summary>
        /// Same list form for address 278; the current value comes from recent_data[78].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("natural"));
            values.Add(1, Res2Str("heater"));

            SetupControllerListValue(sender, controller.recent_data[78], 278, true, values);
        }
        /// <summary>
        /// This setting lives at address 379, read back from recent_data[179], apart from the
        /// 27x/28x addresses of the neighbouring defrost handlers.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("cycle"));
            values.Add(2, Res2Str("schedule"));

            SetupControllerListValue(sender, controller.recent_data[179], 379, true, values);
        }
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("hours");
            ParameterSetupControllerValue(sender, unit, 279, 1.0, Range2Str("1~24", unit), 1, 24);
        }
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("minute");
            ParameterSetupControllerValue(sender, unit, 280, 1.0, Range2Str("1~60", unit), 1, 60);
        }
        /// <summary>
        /// Unlike the other -70.0~50.0 temperatures, the minimum here is -70.1. It has a single
        /// matched value of 0 labeled "unused", at scale 10.0.
        /// </summary>
        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            String unit = "℃";
            SetupControllerValue_SingleMatchedValue(sender, unit, 366, 10.0, Range2Str("-70.1~50.0", unit), -70.1, 50, true, 0, Res2Str("unused"));
        }
        private void btnSetupDefrostAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 281, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 282, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupDefrostHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, 283, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Multi-address form: one entered value goes to every address in the array, here 286 and
        /// 289.
        /// </summary>
        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new UInt16[] { 286, 289 }, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new UInt16[] { 287, 290 }, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupAlarmOP_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new UInt16[] { 288, 291 }, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 292, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Four addresses, 293 to 296, receive the same entered value.
        /// </summary>
        private void btnSetupAlarmCoolerFan_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new UInt16[] { 293, 294, 295, 296 }, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        /// <summary>
        /// Three addresses, 297 to 299, receive the same entered value.
        /// </summary>
        private void btnSetupAlarmCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new UInt16[] { 297, 298, 299 }, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            String unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 303, 1.0, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }
        /// <summary>
        /// The matched "unused" raw value differs by handler: -801 for these two ℃ alarms, -1 for
        /// the four K alarms below, and 0 for the discharge alarms.
        /// </summary>
        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "℃", 304, 10.0, Range2Str("-80.0~100.0", "℃"), -80, 100, true, -801, Res2Str("unused")); }
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "℃", 305, 10.0, Range2Str("-80.0~100.0", "℃"), -80, 100, true, -801, Res2Str("unused")); }
        private void btnSetupAlarmHighTemperHP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "K", 306, 10.0, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused")); }
        private void btnSetupAlarmHighTemperLP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "K", 307, 10.0, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused")); }
        private void btnSetupAlarmLowTemperHP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "K", 308, 10.0, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused")); }
        private void btnSetupAlarmLowTemperLP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "K", 309, 10.0, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused")); }
        private void btnSetupAlarmHighTemperDischargeOverTemper_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "℃", 367, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused")); }
        private void btnSetupAlarmLowTemperDischargeOverTemper_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "℃", 368, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused")); }
        /// <summary>
        /// Calibration offsets use symmetric ranges: ±9.9 for the ℃ sensors and ±10.0 for the K
        /// sensors below, all at scale 10.0.
        /// </summary>
        private void btnSetupCashcadeCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "℃", 363, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "℃", 364, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btnSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "℃", 365, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btnSetupHighTemperHPCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "K", 318, 10.0, Range2Str("-10.0~10.0", "℃"), -10, 10); }
        private void btnSetupHighTemperLPCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "K", 319, 10.0, Range2Str("-10.0~10.0", "℃"), -10, 10); }
        private void btnSetupLowTemperHPCal_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "K", 320, 10.0, Range2Str("-10.0~10.0", "℃"), -10, 10); }
        private void btnSetupLowTemperLPCal_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "K", 321, 10.0, Range2Str("-10.0~10.0", "℃"), -10, 10); }
        private void btnSetupHighTemperDischargeCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "℃", 322, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btnSetupLowTemperDischargeCal_Click(object sender, RoutedEventArgs e)	{ ParameterSetupControllerValue(sender, "℃", 323, 10.0, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        /// <summary>
        /// Output calibrations are whole percentages, hence scale 1.0.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "%", 349, 1.0, Range2Str("-50~50", "%"), -50, 50); }
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)		{ ParameterSetupControllerValue(sender, "%", 350, 1.0, Range2Str("-50~50", "%"), -50, 50); }
        #endregion

        #region Control
        /// <summary>
        /// Toggles run/stop, which is bit 0x1 of the word at address 244. It shows the current
        /// state, asks for confirmation, and writes the new bit through SetValueForController, then
        /// reports success or the manager's error text.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 0x1(True:운전, False:정지) 값 사용
            UInt16 daddr = 244;
            // recent_data[44] holds the last received value of address 244.
            UInt16 value = (UInt16)controller.recent_data[44];
            byte on_bit = 0x1;

            // Users with NORMAL authority are turned away here; every other authority level goes
            // on.
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // At this point newBit is the current state: set means running, so the prompt offers
            // to stop, otherwise to start.
            bool newBit = ((value & on_bit) > 0);
            MessageBoxResult result;
            if (newBit)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the controller untouched.
            if (result == MessageBoxResult.No)
                return;

            newBit = !newBit;

            // newValue holds only the toggled bit (0x1 or 0), not the other bits of the word. The
            // mask 0x1 and the new state are passed along with it, and a log message names the
            // action.
            UInt16 newValue = 0;
            if (newBit)
                newValue = on_bit;

            string msg = string.Format("{0} : {1}", Res2Str("operation"), newBit ? Res2Str("run") : Res2Str("stop"));

            if (SetValueForController(daddr, newValue, msg, 0x1, newBit ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Forced defrost is bit 0x2 of the same word at address 244. Confirmation and writing are
        /// left to SetupChangeDefrostValue, which gets the address, the word's current value and
        /// the bit.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 0x2(True:강제제상) 값 사용
            UInt16 daddr = 244;
            UInt16 value = (UInt16)controller.recent_data[44];
            byte on_bit = 0x2;

            SetupChangeDefrostValue(daddr, value, on_bit);
        }

        /// <summary>
        /// Builds a new schedule window on each click, fills in the controller's converter ID, ID
        /// and name, sets eqpNo to 0, and hooks ChangeDefrostTime for edits. ShowDialog blocks
        /// until the window closes; while it is open the field is non-null, so UpdateUI keeps its
        /// current time and slots fresh.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            // Cleared after the modal dialog returns so UpdateUI stops writing to a closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Handles slot edits from the schedule chart. It decodes a buffer of at least seven bytes:
        /// bytes 0-1 are a UInt16 read by BitConverter in the machine's byte order, followed by
        /// single bytes at offsets 2 to 6. A shorter buffer throws here, since nothing in this
        /// method catches it.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort ID = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            byte lever = 0;

            ID = BitConverter.ToUInt16(buffer, 0);
            eqpNo = buffer[2];
            count = buffer[3];
            hour = buffer[4];
            minute = buffer[5];
            lever = buffer[6];

            SetDefrostTimeForDWController(ID, eqpNo, count, hour, minute, lever);
        }

        /// <summary>
        /// Writes one defrost slot's start time to the controller. The slot number picks the
        /// address, and the hour and minute are packed into one value. Nothing is written when
        /// controller is null, and exceptions are logged rather than rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;
                    // Slots 1 to 9 map to addresses 370 to 378 (369 plus the slot number); for any
                    // other count addr stays 0.
                    switch (count)
                    {
                        case 1:
                            addr = 370;
                            break;
                        case 2:
                            addr = 371;
                            break;
                        case 3:
                            addr = 372;
                            break;
                        case 4:
                            addr = 373;
                            break;
                        case 5:
                            addr = 374;
                            break;
                        case 6:
                            addr = 375;
                            break;
                        case 7:
                            addr = 376;
                            break;
                        case 8:
                            addr = 377;
                            break;
                        case 9:
                            addr = 378;
                            break;
                    }
                    // Hour goes in the high byte and minute in the low byte: hour 13, minute 30
                    // gives 13 × 256 + 30 = 3358.
                    int value = hour << 8 | minute;

                    string log_msg = string.Format(Res2Str("defrost_time_range_format"), count, hour, minute);
                    // The localized log text is formatted with the slot number, hour and minute.
                    SetValueForController(addr, value, log_msg);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_HPDDC470DorlarioV120::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion


        #region UnUsed
        /// <summary>
        /// Resets the bound model through its Init method.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #endregion

    }
}
