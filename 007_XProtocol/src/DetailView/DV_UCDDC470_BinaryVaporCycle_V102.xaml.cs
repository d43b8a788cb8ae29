/*
 * Shows a detail view for one controller. Each incoming data block goes to a view model taken from
 * the XAML resources. A two-line realtime chart of control and defrost temperature is then updated
 * from that model on the UI dispatcher. UpdateUI is the entry point: it updates the model first
 * and then queues a chart step, so each chart point reads the values just stored. The chart keeps
 * two parallel collections that gain one point each per step and are trimmed to a sliding time
 * window. The remaining handlers open setup dialogs or send commands for controller parameters,
 * passing an address, limits and often a value or flag read from controller.recent_data at index
 * address minus 200.
 */
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Input;
using System.Windows;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_UCDDC470_BinaryVaporCycle_V102 : BaseDetailView
    {
        //시험 그라프
        // 그라프는 모델에 종속되면 안된다.
        private Color[] rt_colors = null;   //그라프 색갈들
        /// <summary>
        /// Control-temperature points, oldest first. Items are only appended at the end with a
        /// newer time and only removed from the front, so dates stay ascending, which the trimming
        /// loop relies on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Defrost-temperature points, appended in the same step as rtgraph_col1 with the same
        /// timestamp, so the two lines share their time values.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Instance declared in the XAML resources under the key model, not created here. It is
        /// null until Init runs, and only the controller constructor calls Init.
        /// </summary>
        private DV_UCDDC470_BinaryVaporCycle_V102Model model;

        /// <summary>
        /// Signature used to hand UpdateRealtimeGraphCall to the plotter's dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        public DV_UCDDC470_BinaryVaporCycle_V102()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the controller and runs Init after InitializeComponent. That order is needed
        /// because Init reads the XAML resource and the realtimePlotter element that
        /// InitializeComponent creates.
        /// </summary>
        public DV_UCDDC470_BinaryVaporCycle_V102(Common.Controller ctrl) : this()
        {
            controller = ctrl;
            Init();
        }
        private void Init()
        {
            model = this.Resources["model"] as DV_UCDDC470_BinaryVaporCycle_V102Model;
            // With no controller the name is left unset on the model; the power and defrost
            // handlers check for this case too.
            if (controller != null)
                model.ControllerName = controller.Name;

            // Index 0 (red) goes with the control-temperature line and index 1 (green) with the
            // defrost-temperature line, so this order must match the AddLineGraph calls below.
            rt_colors = new Color[2] { Color.FromRgb(255,0,0), Color.FromRgb(0, 255, 54) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            // Each line is added once, with thickness 2 and a localized legend text; after this
            // only the collections change and the chart lines are not rebuilt.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("defrost_temper"));
        }
        /// <summary>
        /// 실시간 그라프 자료원 생성
        /// </summary>
        /// <returns></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the given collection itself, not a copy, so points later added to or removed
            // from it are what this source enumerates.
            EnumerableDataSource<RealtimeGraphItem> _rateGraphDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the point time converted by dateAxis, so it must use the same axis the plotter
            // shows; Y is the stored Rate value unchanged.
            _rateGraphDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            _rateGraphDataSource.SetYMapping(ci => ci.Rate);
            return _rateGraphDataSource;
        }

        /// <summary>
        /// Entry point for each new data block: the model is updated first and only then a chart
        /// step is queued, so the queued step reads the values this block produced. The model field
        /// must already have been set by Init.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            UpdateRealtimeGraph();
        }
        /// <summary>
        /// 실시간 그라프 시작
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // BeginInvoke queues the step and returns at once; the step then runs on the plotter's
            // dispatcher thread, where the collections behind the chart are changed. Several quick
            // UpdateUI calls each queue their own step.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }
        /// <summary>
        /// 실시간 그라프 갱신위해 호출
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // Captured once so both new points share one timestamp; the trimming loops below
            // compare with a fresh DateTime.Now instead.
            DateTime date = DateTime.Now;
            // Any exception inside the step is swallowed, so a failed step leaves the collections
            // as they were at that moment and the next queued step runs normally.
            try
            {
                // Drops points from the front while they are older than the window of
                // RealtimeGraphWidth times 60 seconds. With a width of 5 the window is 300
                // seconds: a first point 301 seconds old is removed and the next one is checked,
                // while a point 299 seconds old ends the loop. Stopping at the first young point
                // is correct only because dates are ascending.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col1[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // Same trimming for the defrost line, so both lines cover the same time span.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem ri = rtgraph_col2[0];
                        if ((DateTime.Now - ri.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Skips the step when the newest point is not older than now, as happens when two
                // queued steps read the same clock value. Only rtgraph_col1 is checked because
                // both lists get their points in the same step.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (date <= ri.Date)
                        return;
                }
                // The new points take the model's current D_Temp and D_DefrostTemp, as set by the
                // latest model.Update that ran before this step.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = date, Rate = model.D_Temp });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = date, Rate = model.D_DefrostTemp });
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Delegates to model.Init; the chart collections are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
        /// <summary>
        /// Sends a power command for address 244, passing the current value read at recent_data[44]
        /// and 1 as the last argument. Nothing is sent when no controller is set.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Works like the power handler on the same address 244 and current value, but passes 32 as
        /// the last argument.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue((ushort)244, (ushort)controller.recent_data[44], (byte)32);
        }

        /// <summary>
        /// Set temperature at address 313, with factor 10 and bounds -75 to 80. In this view,
        /// factor 10 appears with every range written with one decimal, and factor 1 with
        /// whole-number ranges.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 313, 10, Range2Str("-75.0~80.0", "℃"), -75, 80);
        }

        /// <summary>
        /// Cooling and heating deviations at 315 and 316 share one range text and one pair of
        /// bounds.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 315, 10, Range2Str("0.2~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 316, 10, Range2Str("0.2~20.0", "℃"), 0.1, 20);
        }

        /// <summary>
        /// Fan rate at 319 in percent, factor 1, bounds 0 to 100. Like the three handlers above, it
        /// passes no current value from recent_data.
        /// </summary>
        private void btnSetupFanRate_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 319, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The SingleMatchedValue form adds a special value, here 0 labeled with the unused text.
        /// It also passes a flag that is true when the stored value at recent_data[121] equals that
        /// same 0; for address 321 the index is 321 minus 200.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 321, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 322, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        /// <summary>
        /// Pump-down allows up to 600 seconds, unlike the 250-second handlers around it; its flag
        /// reads recent_data[126].
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 326, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 327, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 328, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[128] == 0);
        }

        /// <summary>
        /// Mixing duration and standby (324, 325) are in minutes, 1 to 60, with the same 0 special
        /// value.
        /// </summary>
        private void btnSetupMixingDuration_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 324, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        private void btnSetupMixingStandby_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 325, 1, Range2Str("1~60", Res2Str("minute")), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        /// <summary>
        /// Builds a code-to-label list, here 0 manual, 1 auto and 2 mixing. It passes the list with
        /// the current code at recent_data[123] and address 323; each code is the number paired
        /// with its label.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));
            lvi.Add(2, Res2Str("mixing"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[123], 323, true, lvi);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 329, 1, Range2Str("1~20", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }

        /// <summary>
        /// High-step delay at 314 reads its flag from recent_data[114] and allows 1 to 600 seconds.
        /// </summary>
        private void btnSetupHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 314, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// Compressor 1 and 2 selections (317, 318) use a two-item unused/used list, with the
        /// current code taken from recent_data[117] and recent_data[118].
        /// </summary>
        private void btnSetupOSComp1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("comp1"), controller.recent_data[117], 317, true, lvi);
        }

        private void btnSetupOSComp2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("comp2"), controller.recent_data[118], 318, true, lvi);
        }

        /// <summary>
        /// Heating step offers four codes, 0 to 3; the current code comes from recent_data[132].
        /// </summary>
        private void btnSetupOSHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("step1"));
            lvi.Add(2, Res2Str("step2"));
            lvi.Add(3, Res2Str("heating_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[132], 332, true, lvi);
        }

        /// <summary>
        /// Cooling and heating switch modes share their first two labels; only the cooling list
        /// adds code 2 for simultaneous.
        /// </summary>
        private void btnSetupOSCoolingSwitch_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));
            lvi.Add(2, Res2Str("simultaneous"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[133], 333, true, lvi);
        }

        private void btnSetupOSHeatingSwitch_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("sequencial_switching"));
            lvi.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[134], 334, true, lvi);
        }

        /// <summary>
        /// Defrost mode at 343 offers unused, cycle and compressor run time. The handlers below for
        /// 338 and 344 set hour values from 1 to 24.
        /// </summary>
        private void btnSetupDefrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("cycle"));
            lvi.Add(2, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("set_defrost"), controller.recent_data[143], 343, true, lvi);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[137], 337, true, lvi);
        }

        /// <summary>
        /// ParameterSetupControllerValue is called with the same argument pattern as
        /// SetupControllerValue: unit, address, factor, range text and bounds, with no current or
        /// special value.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 338, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostCompRuntime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("hours"), 344, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        /// <summary>
        /// Defrost operation time at 339 in minutes, 1 to 60.
        /// </summary>
        private void btnSetupDefrostOPTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("minute"), 339, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupDefrostFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 340, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
        }

        private void btnSetupDefrostCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 341, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
        }

        /// <summary>
        /// Defrost finish temperature uses factor 10 and -451 as its special value instead of 0.
        /// Its flag is true when recent_data[142] holds -451.
        /// </summary>
        private void btnSetupDefrostFinishTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 342, 10, Range2Str("-45.0~80.0", "℃"), -45, 80, true, -451, Res2Str("unused"), controller.recent_data[142] == -451);
        }

        /// <summary>
        /// Control temperature sensor selection at 279, with the current code from recent_data[79].
        /// The defrost sensor handler below uses 280 and index 80 the same way.
        /// </summary>
        private void btnSetupSensorAI1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("control_temper_sensor"), controller.recent_data[79], 279, true, lvi);
        }

        /// <summary>
        /// Calibration offset of the control sensor at 283, factor 10, -20 to 20; the defrost
        /// sensor uses 284 with the same limits.
        /// </summary>
        private void btnSetupSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 283, 10, Range2Str("-20.0~20.0", "℃"), -20,20);
        }

        /// <summary>
        /// Lower and upper limits for the first analog input, at 335 and 336, both allow -100 to
        /// 100 with factor 10.
        /// </summary>
        private void btnSetupSensorAI1LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 335, 10, Range2Str("-100.0~100.0", "℃"), -100,100);
        }
        
        private void btnSetupSensorAI1UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 336, 10, Range2Str("-100.0~100.0", "℃"), -100,100);
        }

        private void btnSetupSensorAI2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("defrost_temper_sensor"), controller.recent_data[80], 280, true, lvi);
        }

        private void btnSetupSensorDefrostTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 284, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// Each of the four analog outputs, at addresses 287 to 290, chooses air blow or heating.
        /// The current code comes from recent_data[87] to recent_data[90], and the title is the
        /// fixed text AO1 to AO4 rather than a resource string.
        /// </summary>
        private void btnSetupAnalogAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("air_blow"));
            lvi.Add(1, Res2Str("heating"));
            SetupControllerListValue("AO1", controller.recent_data[87], 287, true, lvi);
        }

        private void btnSetupAnalogAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("air_blow"));
            lvi.Add(1, Res2Str("heating"));
            SetupControllerListValue("AO2", controller.recent_data[88], 288, true, lvi);
        }

        private void btnSetupAnalogAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("air_blow"));
            lvi.Add(1, Res2Str("heating"));
            SetupControllerListValue("AO3", controller.recent_data[89], 289, true, lvi);
        }

        private void btnSetupAnalogAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("air_blow"));
            lvi.Add(1, Res2Str("heating"));
            SetupControllerListValue("AO4", controller.recent_data[90], 290, true, lvi);
        }
        
        /// <summary>
        /// Output calibrations 291 to 294 use factor 1 and whole-number bounds -20 to 20.
        /// </summary>
        private void btnSetupAnalogAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 291, 1, Range2Str("-20~20", "%"), -20,20);
        }

        private void btnSetupAnalogAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 292, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAnalogAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 293, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        private void btnSetupAnalogAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 294, 1, Range2Str("-20~20", "%"), -20, 20);
        }

        /// <summary>
        /// The IST group covers addresses 250 to 266, each 1 to 250 seconds with 0 as the unused
        /// value. Each flag is read at address minus 200: 250 reads recent_data[50] and 266 reads
        /// recent_data[66].
        /// </summary>
        private void btnSetupISTFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupISTComp1L_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        
        private void btnSetupISTLP1L_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupISTHP1L_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupISTComp1H_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnSetupISTLP1H_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupISTHP1H_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// The second compressor's entries at 257 to 262 mirror the first compressor's at 251 to
        /// 256.
        /// </summary>
        private void btnSetupISTComp2L_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void btnSetupISTLP2L_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 258, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnSetupISTHP2L_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 259, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnSetupISTCOMP2H_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 260, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        private void btnSetupISTLP2H_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 261, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[61] == 0);
        }

        private void btnSetupISTHP2H_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 262, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void btnSetupISTOverHeatTC_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Remote, RP and door entries continue the same sequence at 264, 265 and 266.
        /// </summary>
        private void btnSetupISTRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupISTRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSetupISTDoor_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        /// <summary>
        /// Alarm temperature upper limit at 348 and lower limit at 347 accept -45 to 90 with factor
        /// 10 and -451 as the unused value, checked at recent_data[148] and recent_data[147].
        /// </summary>
        private void btnSetupAlarmSettingTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 348, 10,  Range2Str("-45.0~90.0", "℃"), -45, 90, true, -451, Res2Str("unused"), controller.recent_data[148] == -451);
        }

        private void btnSetupAlarmSettingTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 347, 10,  Range2Str("-45.0~90.0", "℃"), -45, 90, true, -451, Res2Str("unused"), controller.recent_data[147] == -451);
        }

        /// <summary>
        /// Count setting at 351, 1 to 10, with 0 as the unused value checked at recent_data[151].
        /// </summary>
        private void btnSetupAlarmSettingLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("count"), 351, 1, Range2Str("1~10", Res2Str("count")), 1, 10, true, 0, Res2Str("unused"), controller.recent_data[151] == 0);
        }
    }
}
