/*
 * Shows one controller's live readings and settings: UpdateUI hands the received bytes to a model
 * taken from the XAML resources, then queues a graph update on the plotter's dispatcher. That
 * update drops points older than the configured window and appends the model's temperature,
 * defrost temperature and humidity under one shared timestamp. A one-second DispatcherTimer
 * toggles a message panel while the view is loaded. Each button handler passes a controller
 * address and, where it reads one, the current value at recent_data[address - 200] to base-class
 * setup helpers. Init must run after InitializeComponent, because it reads Resources and
 * realtimePlotter.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AHDDC201THSensorDehumiV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AHDDC201THSensorDehumiV100 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource "model" in Init with an as-cast, so it is null if that
        /// resource is missing or of another type; the parameterless constructor never sets it.
        /// </summary>
        DV_AHDDC201THSensorDehumiV100Model model;

        /// <summary>
        /// Each collection backs one line graph and stays in ascending Date order: points are
        /// appended with the current time and trimmed only from the front.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;       // 온도
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;       // 제상온도
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;       // 습도

        /// <summary>
        /// Toggles stkFlickerMessage once per second; it is created only by the controller
        /// constructor.
        /// </summary>
        DispatcherTimer flickerTimer = null;
        System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Index order matches rt_colors and rtgraph_col1..3: 0 temperature, 1 defrost temperature,
        /// 2 humidity.
        /// </summary>
        LineGraph[] gragh = new LineGraph[3];

        /// <summary>
        /// Lets UpdateRealtimeGraph queue UpdateRealtimeGraphCall through Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Skips Init, so model, the timer and the graphs stay unset, and UpdateUI or InitializeUI
        /// would throw a NullReferenceException on this instance.
        /// </summary>
        public DV_AHDDC201THSensorDehumiV100()
        {
            InitializeComponent();
        }

        public DV_AHDDC201THSensorDehumiV100(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init because Init reads controller.Name; a null ctrl is tolerated
            // there but not by most click handlers.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            model = Resources["model"] as DV_AHDDC201THSensorDehumiV100Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            // The timer starts here and again on each Loaded, and stops on Unloaded, so the panel
            // only flickers while the view is in the visual tree.
            flickerTimer = new DispatcherTimer();
            flickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            flickerTimer.Interval = new TimeSpan(0, 0, 1);
            flickerTimer.Start();
            Loaded += (s, e) => flickerTimer.Start();
            Unloaded += (s, e) => flickerTimer.Stop();

            // Colours are paired by index with the three series added below.
            rt_colors = new System.Windows.Media.Color[3];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(247, 219, 2);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(195, 0, 16);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(146, 0, 51);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets line thickness 2 and a localized legend name. The data source wraps
            // the live collection, so later adds and removals in UpdateRealtimeGraphCall are what
            // the plot draws.
            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("defrost_temper"));
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

        }

        /// <summary>
        /// X goes through dateAxis.ConvertToDouble so points line up with the date axis; Y is the
        /// item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            // Alternates Visible and Hidden. Hidden keeps the panel's layout space so nearby
            // elements do not shift, and a Collapsed panel becomes Visible on the next tick.
            if (stkFlickerMessage.Visibility == Visibility.Visible)
                stkFlickerMessage.Visibility = System.Windows.Visibility.Hidden;
            else
                stkFlickerMessage.Visibility = System.Windows.Visibility.Visible;
        }


        public override void UpdateUI(byte[] data)
        {
            // The model is updated first, but the graph step only queues work, so the plotted
            // values are whatever the model holds when the dispatcher runs it.
            model.Update(data);
            UpdateRealtimeGraph();
        }

        private void UpdateRealtimeGraph()
        {
            // BeginInvoke returns at once. It keeps every touch of the collections on the
            // plotter's UI thread even when UpdateUI is called from elsewhere.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }

        private void UpdateRealtimeGraphCall()
        {
            // One timestamp for all three series, so their points share the same X value.
            DateTime thisTime = System.DateTime.Now;

            try
            {
                // Removes points from the front while the oldest is older than RealtimeGraphWidth
                // minutes. With a width of 5 the limit is 300 s: a point 301 s old is removed, and
                // one 299 s old stops the loop, because every later point is newer.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the defrost series, which can hold fewer points because it
                // only grows while ShowDefrostTemp is true.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the humidity series.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // 같은 초의 데이터가 존재한다는 것은 FW의 DAQ 오류이므로 GRAPH에 그리기 생략
                if (rtgraph_col1.Count > 0)
                {
                    // Only the temperature series is checked. If thisTime is not later than its
                    // last Date, none of the three series gets a point on this call. The
                    // comparison uses the full DateTime, not whole seconds.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (thisTime <= item.Date)
                        return;
                }

                // Temperature and humidity always get a point; the defrost line stops growing
                // while ShowDefrostTemp is false, then drops its old points.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = thisTime, Rate = model.Temp });
                if (model.ShowDefrostTemp)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = thisTime, Rate = model.DefrostTemp });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = thisTime, Rate = model.Humi });
            }
            catch(Exception)
            { }
        }

        /// <summary>
        /// Resets only the model through model.Init; points already in the graph collections stay
        /// until they age out.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region Setting
        private void btnSettingMode_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 2 are the values at address 200; this is the only list setting here passed
            // false instead of true.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("constant_temp_dehumi"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("cooling_mode"));
            SetupControllerListValue(sender, controller.recent_data[0] , 200, false, items);
        }

        private void btnSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            // Picks the target address from the model's displayed mode text: 201 by default, 202
            // for heating, 203 for cooling. This works only if Setting_Mode holds exactly the same
            // Res2Str strings.
            ushort Addr = 201;
            if (model.Setting_Mode.Equals(Res2Str("heating_mode")))
                Addr = 202;
            else if (model.Setting_Mode.Equals(Res2Str("cooling_mode")))
                Addr = 203;

            // Across these handlers the factor is 10 wherever the range has one decimal place and
            // 1 wherever it is whole numbers.
            SetupControllerValue(sender, "℃", Addr, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Same mode-based choice as the temperature handler: 204, 205 for heating, 206 for
            // cooling.
            ushort Addr = 204;
            if (model.Setting_Mode.Equals(Res2Str("heating_mode")))
                Addr = 205;
            else if (model.Setting_Mode.Equals(Res2Str("cooling_mode")))
                Addr = 206;
            SetupControllerValue(sender, "℃", Addr, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSettingHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            // Value 0 is labelled "unused", and the last argument is true when the stored value
            // recent_data[7] already equals 0. Unlike most handlers this one passes false for the
            // preceding flag.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnSettingHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint at address 267. Unlike the neighbouring handlers, no current value
            // from recent_data is passed.
            SetupControllerValue(sender, "%", 267, 10, Range2Str("5.0~90.0", "%"), 5, 90);
        }

        private void btnSettingDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 268, 10, Range2Str("0.1~50.0", "%"), 0.1, 50, true, 0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        #endregion

        #region Parameter
        private void btnParameterPowerRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The pattern repeated below: address 2xx, seconds 1~250 with factor 1, 0 shown as
            // "unused", and a flag telling whether recent_data[address - 200] is 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnParameterStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 209, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnParameterAirblowingType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[10], 210, true, items);
        }

        private void btnParameterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 211, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnParameterPumpdown_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern, but the value 0 is labelled "LP" instead of "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnParameter4way_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[13], 213, true, items);
        }

        private void btnParameterSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            // Key 0 is "unused", then the loop adds keys 60 to 89 labelled 1 to 30 minutes. For
            // example, i = 0 gives key 60 and label "1", and i = 29 gives key 89 and label "30".
            // Plain values stay within the 1~59 seconds range.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            for (int i = 0; i < 30; i++)
            {
                items.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute2")));
            }

            SetupControllerValue_MultiMatchedValue(sender, Res2Str("sec"), 214, 1, Range2Str("1~59", Res2Str("sec")), 1, 59, true, items, controller.recent_data[14]);
        }

        private void btnParameterWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[61], 261, true, items);
        }

        private void btnParameter2ndHeater_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[62], 262, true, items);
        }

        private void btnParameterEnableComp1_Click(object sender, RoutedEventArgs e)
        {
            // Both enable handlers share address 263. Bit value 1 is paired with 254, and 2 with
            // 253, the 8-bit complements of 1 and 2.
            SettingParameterBitValue(sender, 263, 1, 254, Res2Str("used"), Res2Str("unused"));
        }

        private void btnParameterEnableComp2_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, 263, 2, 253, Res2Str("used"), Res2Str("unused"));
        }

        private void btnParameterDI6_Click(object sender, RoutedEventArgs e)
        {
            // The labels "OP" and "OHTC" stand for keys 0 and 1 of address 264.
            ListValueItems items = new ListValueItems();
            items.Add(0, "OP");
            items.Add(1, "OHTC");
            SetupControllerListValue(sender, controller.recent_data[64], 264, true, items);
        }

        private void btnParameterDehumiStopTempDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 269, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20.0, true, 0, Res2Str("unused"), controller.recent_data[69] == 0);
        }
        #endregion

        #region Defrost
        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 3 for address 225, read back from recent_data[25].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("hotgas"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("reverse_cycle"));
            SetupControllerListValue(sender, controller.recent_data[25], 225, true, items);
        }

        private void btnDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 4 for address 226, read back from recent_data[26].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("input"));
            items.Add(3, Res2Str("temp_input"));
            items.Add(4, Res2Str("cycle_temp"));
            SetupControllerListValue(sender, controller.recent_data[26], 226, true, items);
        }

        private void btnDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle, time and start temperature go through ParameterSetupControllerValue
            // with no current value and no "unused" option.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 227, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 228, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnDefrostStartTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 229, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnDefrostHeatingStartDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Wider range than the other second settings, 1~999, with 0 shown as "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }
        #endregion

        #region Sensing Time
        private void btnSensingTimeAirblowing_Click(object sender, RoutedEventArgs e)
        {
            // Sensing-time settings at addresses 217 to 224 all follow the seconds pattern, each
            // reading recent_data[address - 200].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 217, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSensingTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 218, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSensingTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 219, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSensingTimeLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 220, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSensingTimeHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 221, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSensingTimeOP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 222, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSensingTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSensingTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        #endregion

        #region Alarm
        private void btnAlarmLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // The "unused" value here is -501 instead of 0. With factor 10, -501 reads as -50.1,
            // just below the -50.0 minimum, so it cannot clash with a valid setting.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 230, 10, Range2Str("-50.0~150.0", "℃"), -50, 150, true, -501, Res2Str("unused"), controller.recent_data[30] == -501);
        }

        private void btnAlarmHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 231, 10, Range2Str("-50.0~150.0", "℃"), -50, 150, true, -501, Res2Str("unused"), controller.recent_data[31] == -501);
        }

        private void btnAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // An alarm count of 1~20; 0 is shown as "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 232, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }
        #endregion

        #region Sensor Cal
        private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets of ±9.9 with factor 10 at addresses 233 and 234, with no
            // "unused" option.
            ParameterSetupControllerValue(sender, "℃", 233, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSensorCalDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 234, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        #endregion

        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // The only handler that checks for a missing controller; the others read
            // controller.recent_data directly.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Address 239 with the current value from recent_data[39]. The ushort cast wraps
            // negative values, for example -1 becomes 65535.
            SetupChangePowerValue(239, (ushort)controller.recent_data[39], 1);
        }
    }
}
