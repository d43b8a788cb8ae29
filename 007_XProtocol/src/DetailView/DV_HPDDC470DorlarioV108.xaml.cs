/*
 * Shows one refrigeration controller's live readings, plots nine temperature and pressure series
 * over time, and sends setting changes back to it. UpdateUI feeds each received packet to the
 * XAML-bound model, then queues the model's nine values onto the plotter's dispatcher, where
 * UpdateRealtimeGraphCall trims old points and appends new ones. Each button handler fixes a
 * register address, a divisor, a range and the options for one setting, and passes them to a
 * shared setup helper. The run switch and forced defrost both change word 244, whose current value
 * is read from recent_data[44].
 */
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Util;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HPDDC470DorlarioV108.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HPDDC470DorlarioV108 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources in Init rather than created here, so the XAML bindings and
        /// the code below update one shared instance.
        /// </summary>
        private DV_HPDDC470DorlarioV108Model model;

        // 실시간 그래프 관련
        private System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// One point list per plotted series, in the order the nine values arrive in
        /// UpdateRealtimeGraphCall. Points are appended in time order and dropped from the front,
        /// so index 0 is always the oldest point still in the list.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9;

        /// <summary>
        /// Runs Init without assigning a controller; Init reads controller.Name.
        /// </summary>
        public DV_HPDDC470DorlarioV108()
        {
            InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// Assigns the controller before Init, because Init reads its Name.
        /// </summary>
        public DV_HPDDC470DorlarioV108(Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;

            this.Init();
        }

        // 초기화 작업
        private void Init()
        {
            // Fails with a NullReferenceException on the next line if the resource is missing or
            // of another type, because "as" yields null.
            this.model = this.Resources["model"] as DV_HPDDC470DorlarioV108Model;

            this.model.ControllerName = this.controller.Name;

            // Nine colours for the nine series added below; AddLineGraph reads rt_colors[0] to
            // rt_colors[8].
            this.rt_colors = new System.Windows.Media.Color[9];
            this.rt_colors[0] = Color.FromRgb(255, 0, 0); // 캐스캐이드
            this.rt_colors[1] = Color.FromRgb(0, 255, 54); // 실내
            this.rt_colors[2] = Color.FromRgb(42, 0, 255); // 탈상
            this.rt_colors[3] = Color.FromRgb(167, 150, 255);
            this.rt_colors[4] = Color.FromRgb(251, 95, 255);
            this.rt_colors[5] = Color.FromRgb(90, 170, 107);
            this.rt_colors[6] = Color.FromRgb(255, 186, 0);
            this.rt_colors[7] = Color.FromRgb(120, 88, 0);
            this.rt_colors[8] = Color.FromRgb(0, 88, 120);
            // 실시간 그래프 초기화
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>(); // 캐스캐이드
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>(); // 실내
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>(); // 탈상
            this.rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            // Series are added in the same order as the collections and colours, which sets their
            // order in the legend; each line is drawn 2 pixels wide.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], 2, Res2Str("cascade_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), this.rt_colors[1], 2, Res2Str("room_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), this.rt_colors[2], 2, Res2Str("defrost_temper"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col4), this.rt_colors[3], 2, Res2Str("high_temper_hp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col5), this.rt_colors[4], 2, Res2Str("high_temper_lp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col6), this.rt_colors[5], 2, Res2Str("low_temper_hp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col7), this.rt_colors[6], 2, Res2Str("low_temper_lp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col8), this.rt_colors[7], 2, Res2Str("high_temper_discharge"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col9), this.rt_colors[8], 2, Res2Str("low_temper_discharge"));
            // Only the legend's horizontal placement is changed here.
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        
        // 그래프 데이터셋 생성
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the live collection without copying it, so items added to or removed from it
            // later are the points the graph draws.
            EnumerableDataSource<RealtimeGraphItem> dateRateDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date is turned into the axis's own double scale, so X values agree with the date
            // axis ticks; without this mapping the data source would have no X value for a point.
            dateRateDataSource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored reading as is; any scaling happens before a RealtimeGraphItem is
            // built.
            dateRateDataSource.SetYMapping(ci => ci.Rate);
            return dateRateDataSource;
        }

        // UI 갱신 부분
        public override void UpdateUI(byte[] data)
        {
            // The model is updated on the calling thread; only the graph work is moved to the UI
            // thread.
            this.model.Update(data);
            
            // BeginInvoke returns at once. The nine values are read from the model now and passed
            // as arguments, so a later packet cannot change the values of this queued call. The
            // argument order must match rtgraph_col1 to rtgraph_col9.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), 
                this.model.CashcadeTemp, this.model.RoomTemp, this.model.DefrostTemp, 
                this.model.HighTempHP, this.model.HighTempLP, this.model.LowTempHP, this.model.LowTempLP, 
                this.model.HighTempDischarge, this.model.LowTempDischarge);
        }

        /// <summary>
        /// 실시간 온도그래프 갱신 메서드
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9);
        /// <summary>
        /// Runs on the plotter's dispatcher thread, where the bound collections may be changed. One
        /// timestamp is taken and shared by all nine new points, so points from one packet line up
        /// on the X axis.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9)
        {
            DateTime now = DateTime.Now;

            try
            {
                // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it is read
                // as minutes. With a width of 10, points more than 600 seconds old are removed
                // from the front until the oldest is within the window or the list is empty.
                while (this.rtgraph_col1.Count > 0 && (DateTime.Now - this.rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col1.RemoveAt(0);
                while (this.rtgraph_col2.Count > 0 && (DateTime.Now - this.rtgraph_col2[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col2.RemoveAt(0);
                while (this.rtgraph_col3.Count > 0 && (DateTime.Now - this.rtgraph_col3[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col3.RemoveAt(0);
                while (this.rtgraph_col4.Count > 0 && (DateTime.Now - this.rtgraph_col4[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col4.RemoveAt(0);
                while (this.rtgraph_col5.Count > 0 && (DateTime.Now - this.rtgraph_col5[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col5.RemoveAt(0);
                while (this.rtgraph_col6.Count > 0 && (DateTime.Now - this.rtgraph_col6[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col6.RemoveAt(0);
                while (this.rtgraph_col7.Count > 0 && (DateTime.Now - this.rtgraph_col7[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col7.RemoveAt(0);
                while (this.rtgraph_col8.Count > 0 && (DateTime.Now - this.rtgraph_col8[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col8.RemoveAt(0);
                while (this.rtgraph_col9.Count > 0 && (DateTime.Now - this.rtgraph_col9[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    this.rtgraph_col9.RemoveAt(0);

                // Only the first series decides whether this call adds anything. If its newest
                // point is not older than now, as when two calls fall on the same clock reading,
                // all nine values are dropped so no series gets two points at one time.
                if (this.rtgraph_col1.Count > 0)
                {
                    if (now <= this.rtgraph_col1[this.rtgraph_col1.Count - 1].Date)
                        return;
                }
                
                // NaN readings are skipped per series, leaving a gap in that line only. If value1
                // is NaN, rtgraph_col1 does not grow, so the check above keeps comparing against
                // its older last point.
                if (!Double.IsNaN(value1)) 
                    this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                if (!Double.IsNaN(value2))
                    this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                if (!Double.IsNaN(value3))
                    this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                if (!Double.IsNaN(value4))
                    this.rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                if (!Double.IsNaN(value5))
                    this.rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                if (!Double.IsNaN(value6))
                    this.rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                if (!Double.IsNaN(value7))
                    this.rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                if (!Double.IsNaN(value8))
                    this.rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                if (!Double.IsNaN(value9))
                    this.rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
            }
            catch (Exception e)
            {
                // Any exception in trimming or adding is logged with its stack trace and not
                // rethrown, because this runs on the dispatcher queue.
                Util.Logging.PrintLog("DV_HPDDC470DorlarioV108::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        
        /// <summary>
        /// Handlers below pass the sender, a unit label, the register address, a divisor, a range
        /// text for the dialog and the numeric minimum and maximum. The divisor is 10 for ranges
        /// shown with one decimal, such as -70.0~50.0, and 1 for whole-number ranges.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 248, 10, Range2Str("-70.0~50.0", "℃"), -70, 50);
        }

        /// <summary>
        /// Deviation settings start at 0.1, so a zero deviation cannot be entered.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 249, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        /// <summary>
        /// Pressure-side settings are set in K with the same 0~35.0 range and divisor 10 as the
        /// other pressure settings below.
        /// </summary>
        private void btnSetupHighTemperLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "K", 250, 10, Range2Str("0~35.0", "K"), 0, 35);
        }

        private void btnSetupHighTemperLPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "K", 251, 10, Range2Str("0.1~5.0", "K"), 0.1, 5);
        }

        private void btnSetupLowTemperLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "K", 252, 10, Range2Str("0~35.0", "K"), 0, 35);
        }

        private void btnSetupLowTemperLPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "K", 253, 10, Range2Str("0.1~5.0", "K"), 0.1, 5);
        }

        /// <summary>
        /// Same range and divisor as the room temperature setting at 248, on its own address 254.
        /// </summary>
        private void btnSetupCASTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 254, 10, Range2Str("-70.0~50.0", "℃"), -70, 50);
        }

        private void btnSetupCASTemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 255, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupLSV2Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 256, 10, Range2Str("-70.0~50.0", "℃"), -70, 50);
        }

        private void btnSetupLSV2TemperDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 257, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec"); // "초"
            // Adds to the numeric entry one special value: the last two arguments pair 0 with the
            // "unused" text as an extra choice next to the 1~250 second range.
            SetupControllerValue_SingleMatchedValue(sender, unit, 258, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 259, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 260, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 261, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Two named choices besides the numeric range: 0 as unused and 251, one past the 1~250
            // maximum, as the LP sensor.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(251, Res2Str("lp_sensor"));
            string unit = Res2Str("sec");
            SetupControllerValue_MultiMatchedValue(sender, unit, 262, 1, Range2Str("1~250", unit), 1, 250,
                true, items, this.controller.recent_data[62]);
        }

        private void btnSetupExpansionSVPressure_Click(object sender, RoutedEventArgs e)
        {
            // Uses the ParameterSetupControllerValue helper rather than SetupControllerValue, with
            // the same argument layout.
            ParameterSetupControllerValue(sender, "K", 263, 10, Range2Str("0~35.0", "K"), 0, 35);
        }

        private void btnSetupExpansionSVPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 264, 10, Range2Str("0.1~5.0", "K"), 0.1, 5);
        }

        private void btnSetupBypassValve_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            // The only timer here with a 1~360 second range; the others stop at 250.
            SetupControllerValue_SingleMatchedValue(sender, unit, 265, 1, Range2Str("1~360", unit), 1, 360, true, 0, Res2Str("unused"));
        }

        private void btnSetupCPCPressure_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 266, 10, Range2Str("0~35.0", "K"), 0, 35);
        }

        private void btnSetupCPCPressureDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 267, 10, Range2Str("0.1~5.0", "K"), 0.1, 5);
        }

        private void btnSetupCoolerFanRunType_Click(object sender, RoutedEventArgs e)
        {
            // A pick list in place of a number: the keys 0 and 1 are the values written to address
            // 268, and recent_data[68] gives the current choice.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, this.controller.recent_data[68], 268, true, items);
        }

        private void btnSetupCoolerFanRunStep_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("step");
            // Whole steps, 1 to 4, with divisor 1.
            ParameterSetupControllerValue(sender, unit, 269, 1, Range2Str("1~4", unit), 1, 4);
        }

        private void btnSetupCoolerFanTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 270, 10, Range2Str("-70.0~50.0", "℃"), -70, 50);
        }

        private void btnSetupCoolerFanTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 271, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupCoolerFanStepDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, 272, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupCondenserFanOutput_Click(object sender, RoutedEventArgs e)
        {
            // Three output modes keyed 0 to 2 for address 273; the current mode is read from
            // recent_data[73].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step"));
            items.Add(1, Res2Str("step_prop"));
            items.Add(2, Res2Str("proportion"));
            SetupControllerListValue(sender, this.controller.recent_data[73], 273, true, items);
        }

        private void btnSetupCondenserFanStep_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("step");
            // The condenser fan allows 1 to 3 steps, against 1 to 4 for the cooler fan at 269.
            ParameterSetupControllerValue(sender, unit, 274, 1, Range2Str("1~3", unit), 1, 3);
        }

        private void btnSetupCondenserFanHighTemperHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 275, 10, Range2Str("0~35.0", "K"), 0, 35);
        }

        private void btnSetupCondenserFanHighTemperHPDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 276, 10, Range2Str("0.1~5.0", "K"), 0.1, 5);
        }

        private void btnSetupCondenserFanShift_Click(object sender, RoutedEventArgs e)
        {
            // Two shift orders keyed 0 and 1 for address 277, current value from recent_data[77].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial"));
            items.Add(1, Res2Str("runtime"));
            SetupControllerListValue(sender, this.controller.recent_data[77], 277, true, items);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Two defrost types keyed 0 and 1 for address 278, current value from recent_data[78].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));
            SetupControllerListValue(sender, this.controller.recent_data[78], 278, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("hours");
            // Whole hours, 1 to 24.
            ParameterSetupControllerValue(sender, unit, 279, 1, Range2Str("1~24", unit), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute");
            ParameterSetupControllerValue(sender, unit, 280, 1, Range2Str("1~60", unit), 1, 60);
        }

        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            // Stored at address 366, outside the 248–283 run of the other defrost settings, with a
            // minimum of -70.1 and 0 as the "unused" choice.
            SetupControllerValue_SingleMatchedValue(sender, unit, 366, 10, Range2Str("-70.1~50.0", unit), -70.1, 50, true, 0, Res2Str("unused"));
        }

        private void btnSetupDefrostAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 281, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 282, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupDefrostHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute");
            SetupControllerValue_SingleMatchedValue(sender, unit, 283, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            // Takes an array of addresses in place of one, so one entry in the dialog covers
            // registers 286 and 289.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 286, 289 }, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 287, 290 }, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmOP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 288, 291 }, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 292, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmCoolerFan_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            // One entry covers four registers, 293 to 296.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 293, 294, 295, 296 }, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            // One entry covers three registers, 297 to 299.
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 297, 298, 299 }, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            SetupControllerValue_SingleMatchedValue(sender, unit, 303, 1, Range2Str("1~250", unit), 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The "unused" choice here is the raw value -801 rather than 0, and the range is the
            // wider -80.0~100.0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 304, 10, Range2Str("-80.0~100.0", "℃"), -80, 100, true, -801, Res2Str("unused"));
        }

        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 305, 10, Range2Str("-80.0~100.0", "℃"), -80, 100, true, -801, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemperHP_Click(object sender, RoutedEventArgs e)
        {
            // Pressure alarms use -1 as the raw value of the "unused" choice.
            SetupControllerValue_SingleMatchedValue(sender, "K", 306, 10, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemperLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "K", 307, 10, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused"));
        }

        private void btnSetupAlarmLowTemperHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "K", 308, 10, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused"));
        }

        private void btnSetupAlarmLowTemperLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "K", 309, 10, Range2Str("0~35.0", "K"), 0, 35, true, -1, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemperDischargeOverTemper_Click(object sender, RoutedEventArgs e)
        {
            // Discharge over-temperature alarms sit at 367 and 368 and start at 0.1, with 0 as
            // "unused".
            SetupControllerValue_SingleMatchedValue(sender, "℃", 367, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmLowTemperDischargeOverTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 368, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150, true, 0, Res2Str("unused"));
        }

        private void btnSetupCashcadeCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for the three temperature sensors use addresses 363 to 365 with
            // a range of ±9.9.
            ParameterSetupControllerValue(sender, "℃", 363, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 364, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 365, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHighTemperHPCal_Click(object sender, RoutedEventArgs e)
        {
            // Pressure calibration offsets use addresses 318 to 321, with a range of ±10.0 and
            // divisor 10.
            ParameterSetupControllerValue(sender, "K", 318, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        private void btnSetupHighTemperLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 319, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        private void btnSetupLowTemperHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 320, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        private void btnSetupLowTemperLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "K", 321, 10, Range2Str("-10.0~10.0", "℃"), -10, 10);
        }

        private void btnSetupHighTemperDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            // Discharge temperature offsets use addresses 322 and 323 with a range of ±9.9.
            ParameterSetupControllerValue(sender, "℃", 322, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupLowTemperDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Analog output offsets are whole percent, -50 to 50, with divisor 1.
            ParameterSetupControllerValue(sender, "%", 349, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 350, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Checked before anything else because the next lines read controller.recent_data.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort addr = 244;
            // The current word 244, read from recent_data[44]; it is the base for the new value,
            // so bits other than the run bit are written back unchanged.
            ushort orgData = (ushort)this.controller.recent_data[44];
            // Mask for bit 0 of word 244; forced defrost below uses mask 2 in the same word.
            byte set_bit = 1; // RUN

            // 권한 체크
            if (OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Any set run bit counts as running; the confirmation text depends on this state.
            bool is_on = (orgData & set_bit) > 0;

            MessageBoxResult msgResult;
            if(is_on)
                msgResult = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                msgResult = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only an explicit No cancels; the dialog offers just Yes and No.
            if (msgResult == MessageBoxResult.No)
                return;

            is_on = !is_on; // 반대 값으로 토글

            // Only the run bit changes; the other bits of word 244, such as forced defrost, are
            // kept.
            ushort newAllData = (ushort)(orgData & ~set_bit);

            if (is_on)
                newAllData |= set_bit;

            // The log text records the new state, not the old one.
            string logText = string.Format("{0} : {1}", Res2Str("operation"), (is_on) ? Res2Str("run") : Res2Str("stop"));
            // Sends the whole word to address 244. On failure the message shown comes from
            // XProtocolManager's DisplayErrMsg.
            if (SetValueForController(addr, newAllData, logText, 1, (is_on)?1:0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Passes address 244, the current word from recent_data[44] and mask 2, the bit next
            // to the run bit; SetupChangeDefrostValue does the work for this word.
            SetupChangeDefrostValue(244, (ushort)this.controller.recent_data[44], 2);
        }

        public override void InitializeUI()
        {
            // Resets the model only; points already in the nine graph collections are kept until
            // they age out of the time window.
            model.Init();
        }
    }
}
