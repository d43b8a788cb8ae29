/*
 * Shows one controller's live readings and lets the user change its settings. Each incoming data
 * block goes to the model declared in the XAML resources. A dispatcher callback then adds the
 * model's temperature, and the defrost temperature while it is enabled, to two time-stamped series
 * on a rolling realtime chart. The button handlers open setup dialogs through base-class helpers.
 * Each gets a register address from 200 upward, a scale factor and a valid range, and most also
 * get the current raw value from controller.recent_data at index address minus 200. Init fetches
 * the model and creates the graph collections, and only the controller constructor calls it.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using XLanguage;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AHDDC201V150.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AHDDC201V150 : BaseDetailView
    {
        /// <summary>
        /// Fetched from the view's resources in Init; its Temp, DefrostTemp, ShowDefrostTemp and
        /// Setting_Mode values are read by the graph callback and the mode-dependent handlers.
        /// </summary>
        private DV_AHDDC201V150Model model;
        /// <summary>
        /// Line graphs in the order Init adds them: index 0 is the temperature series, index 1 the
        /// defrost temperature series.
        /// </summary>
        private Microsoft.Research.DynamicDataDisplay.LineGraph[] gragh = new Microsoft.Research.DynamicDataDisplay.LineGraph[2];

        /// <summary>
        /// Series colours in the same index order as gragh, filled in Init.
        /// </summary>
        private Color[] rt_colors = null;
        public DV_AHDDC201V150()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only this constructor runs Init, so a view built with the parameterless constructor has
        /// neither a model reference nor graph collections.
        /// </summary>
        public DV_AHDDC201V150(Controller ctrl) : this()
        {
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The as-cast expects a resource keyed "model" of type DV_AHDDC201V150Model in the
            // XAML.
            model = this.Resources["model"] as DV_AHDDC201V150Model;

            // Without a controller, ControllerName is left unchanged.
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);

            // Both collections must exist before they are wrapped into data sources on the next
            // lines.
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, Res2Str("defrost_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Maps each item to a chart point. X is the item's Date converted through dateAxis, so
        /// points line up with the chart's time axis, and Y is its Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// The model decodes the block synchronously, but the graph point is only queued. It is
        /// added after this method returns, using the model values current when the dispatcher runs
        /// it.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            UpdateRealtimeGraph();
        }

        #region Realtime Graph Methods
        delegate void UpdateRealtimGraphDelegate();

        private void UpdateRealtimeGraph()
        {
            // BeginInvoke queues the call without waiting, so the collections are changed only on
            // the plotter's dispatcher thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), null);
        }

        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Trims both series from the front, then appends one point. RealtimeGraphWidth is
        /// multiplied by 60 to get seconds, so a width of 10 drops points older than 600 s. Points
        /// are appended in time order, so each loop stops at the first point still inside the
        /// window.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // now is taken once, so both new points share one timestamp. The trimming below reads
            // the clock afresh for each comparison.
            DateTime now = DateTime.Now;

            // Any exception during trimming or adding is caught and discarded, so that tick adds
            // no point.
            try
            {
                RealtimeGraphItem item;
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        item = this.rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the defrost series. It can hold fewer points, because points
                // go into it only while ShowDefrostTemp is true.
                while (true)
                {
                    if ( this.rtgraph_col2.Count > 0)
                    {
                        item = this.rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Skips the tick when the newest temperature point is not older than now, for
                // example two callbacks within one clock tick, so timestamps stay strictly
                // increasing. Only the first series is checked; the defrost series never gets a
                // newer time, because both use the same now.
                if ( this.rtgraph_col1.Count > 0)
                {
                    item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        return;
                }

                this.rtgraph_col1.Add(new RealtimeGraphItem {  Date = now, Rate = model.Temp });
                // Defrost points are added only while the model says to show them, so that series
                // has no points for the periods when it is off.
                if (model.ShowDefrostTemp)
                    this.rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = model.DefrostTemp });
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Resets the model through model.Init; the graph collections are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region Control Methods
        /// <summary>
        /// Writes the operating mode to address 200 with keys 0 to 2. The labels here are the same
        /// strings that the temperature handlers compare Setting_Mode against.
        /// </summary>
        private void btnSettingMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("constant_temp_dehumi"));
            items.Add(1, Res2Str("heating_mode"));
            items.Add(2, Res2Str("cooling_mode"));

            SetupControllerListValue(sender, controller.recent_data[0], (ushort)200, false, items);
        }

        private void btnSettingTemp_Click(object sender, RoutedEventArgs e)
        {
            // The setpoint address follows the displayed mode: 201 by default, 202 when
            // Setting_Mode equals the heating label, 203 for cooling. The test compares localized
            // text, so any other mode string falls back to 201.
            ushort addr = 201;
            if (model.Setting_Mode.Equals(Res2Str("heating_mode")))
                addr = 202;
            else if (model.Setting_Mode.Equals(Res2Str("cooling_mode")))
                addr = 203;

            // Throughout the handlers, factor 10 goes with the one-decimal ℃ ranges and factor 1
            // with whole-unit ranges.
            SetupControllerValue(sender, "℃", addr, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnSettingTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Same mode-based choice for the deviation: 204, 205 or 206.
            ushort addr = 204;
            if (model.Setting_Mode.Equals(Res2Str("heating_mode")))
                addr = 205;
            else if (model.Setting_Mode.Equals(Res2Str("cooling_mode")))
                addr = 206;

            SetupControllerValue(sender, "℃", addr, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSettingHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            // Single-matched setups pass a special raw value (here 0), the label shown for it, and
            // whether the current raw value equals it. For address 207 that is recent_data[7],
            // following the address-minus-200 pattern.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)207, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }

        private void btnParameterPowerRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)208, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnParameterStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)209, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnParameterAirblowingType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[10], (ushort)210, true, items);
        }

        private void btnParameterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)211, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnParameterPumpdown_Click(object sender, RoutedEventArgs e)
        {
            // Same as the other second-based delays, except that raw 0 is labelled "LP" rather
            // than unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)212, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnParameter4way_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[13], (ushort)213, true, items);
        }

        private void btnParameterSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            // Values 1 to 59 are seconds, and 0 is unused. List keys 60 to 89 are labelled 1 to 30
            // minutes: i = 0 gives key 60 as 1 minute, and i = 29 gives key 89 as 30 minutes.
            for (int i = 0; i < 30; i++)
            {
                items.Add(60 + i, string.Format("{0}{1}", i + 1, Res2Str("minute2")));
            }

            SetupControllerValue_MultiMatchedValue(sender, Res2Str("sec"), (ushort)214, 1, Range2Str("1~59", Res2Str("sec")), 1, 59, true, items, controller.recent_data[14]);
        }

        private void btnParameterWarmupRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Warm-up run and second heater are on/off lists at 261 and 262, read from
            // recent_data[61] and [62].
            SetupControllerListValue(sender, controller.recent_data[61], (ushort)261, true, items);
        }

        private void btnParameter2ndHeater_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[62], (ushort)262, true, items);
        }

        private void btnParameterEnableComp1_Click(object sender, RoutedEventArgs e)
        {
            // Compressor 1 and 2 enables share address 263 as separate bits. Compressor 1 uses 1
            // with 254 (255 minus 1), and compressor 2 below uses 2 with 253 (255 minus 2). Each
            // second number is the byte with that bit cleared.
            SettingParameterBitValue(sender, (ushort)263, 1, 254, Res2Str("used"), Res2Str("unused"));
        }

        private void btnParameterEnableComp2_Click(object sender, RoutedEventArgs e)
        {
            SettingParameterBitValue(sender, (ushort)263, 2, 253, Res2Str("used"), Res2Str("unused"));
        }

        private void btnParameterDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OP");
            items.Add(1, "OHTC");

            // Address 264 chooses between the OP and OHTC labels, with fixed text rather than
            // localized resources.
            SetupControllerListValue(sender, controller.recent_data[64], (ushort)264, true, items);
        }

        private void btnDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("hotgas"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("reverse_cycle"));

            // Defrost type at 225 has four choices, 0 to 3, read from recent_data[25].
            SetupControllerListValue(sender, controller.recent_data[25], (ushort)225, true, items);
        }

        private void btnDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("input"));
            items.Add(3, Res2Str("temp_input"));
            items.Add(4, Res2Str("cycle_temp"));

            // Defrost start condition at 226 has five choices, 0 to 4, read from recent_data[26].
            SetupControllerListValue(sender, controller.recent_data[26], (ushort)226, true, items);
        }

        private void btnDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle, defrost time and defrost start temperature use
            // ParameterSetupControllerValue and pass no current value or special raw value.
            ParameterSetupControllerValue(sender, Res2Str("hours"), (ushort)227, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), (ushort)228, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnDefrostStartTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)229, 10, Range2Str("-50.0~150.0", "℃"), -50, 150);
        }

        private void btnDefrostHeatingStartDefrost_Click(object sender, RoutedEventArgs e)
        {
            // Address 265 reads recent_data[65]; its range runs to 999 seconds instead of the 250
            // used by the other second delays.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)265, 1, Range2Str("1~999", Res2Str("sec")), 1, 999, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSensingTimeAirblowing_Click(object sender, RoutedEventArgs e)
        {
            // Sensing times 217 to 224 share one pattern: 1 to 250 s, raw 0 shown as unused,
            // checked against recent_data[17] to [24].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)217, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[17] == 0);
        }

        private void btnSensingTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)218, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[18] == 0);
        }

        private void btnSensingTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)219, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[19] == 0);
        }

        private void btnSensingTimeLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)220, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[20] == 0);
        }

        private void btnSensingTimeHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)221, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSensingTimeOP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)222, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSensingTimeDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)223, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSensingTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)224, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void btnAlarmLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Here the special raw value is -501 rather than 0. It is one below -50.0 × 10 = -500,
            // the low end of the range at factor 10. The same applies to the high-temperature
            // alarm at 231.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)230, 10, Range2Str("-50.0~150.0", "℃"), -50, 150, true, -501, Res2Str("unused"), controller.recent_data[30] == -501);
        }

        private void btnAlarmHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)231, 10, Range2Str("-50.0~150.0", "℃"), -50, 150, true, -501, Res2Str("unused"), controller.recent_data[31] == -501);
        }

        private void btnAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // LP instability is a count from 1 to 20, with raw 0 shown as unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), (ushort)232, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
        {
            // Sensor offsets 233 and 234 take -9.9 to 9.9 ℃ at factor 10.
            ParameterSetupControllerValue(sender, "℃", (ushort)233, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSensorCalDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)234, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // Only this handler checks for a missing controller; it shows an error and stops.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes register 239, its current raw value recent_data[39] cast to ushort, and the
            // value 0x01.
            SetupChangePowerValue((ushort)239, (ushort)controller.recent_data[39], 0x01);
        }
        #endregion
    }
}
