/*
 * Shows one controller's live readings and lets the user change its settings. Incoming byte frames
 * go to UpdateUI, which hands them to the XAML-declared model and then queues UpdateRealtimeGraph
 * on the plotter's dispatcher. That method ages out old samples and appends one point per series
 * from the model's values. The click handlers read the raw register cache controller.recent_data
 * to show or test the current value, then pass a write address, a scale, range text and limits to
 * shared helpers on the base view or XProtocolManager. In every handler here, the write address is
 * 200 plus the recent_data index that holds the same setting, so 248 pairs with recent_data[48].
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.DetailView.Models;
using Common;
using XControls;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_KORFNCSTEAMUI_V100.xaml
    /// </summary>
    public partial class DV_KORFNCSTEAMUI_V100 : BaseDetailView
    {
        /// <summary>
        /// Created by the XAML resource dictionary, not here; Init looks it up under the key
        /// "model", so every use assumes Init has already run after InitializeComponent.
        /// </summary>
        private DV_KORFNCSTEAMUI_V100Model model;

        //! 1. realtime graph
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4;
        /// <summary>
        /// One color per series, indexed in the order Init adds the series: air pressure, tank
        /// pressure, tank temperature, NTC.
        /// </summary>
        private Color[] rt_colors = null;

        bool bCheckUserAuth = false;

        /// <summary>
        /// Builds the view without assigning controller itself, so Init skips setting the model's
        /// controller name.
        /// </summary>
        public DV_KORFNCSTEAMUI_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_KORFNCSTEAMUI_V100(Common.Controller ctrl)
        {
            InitializeComponent();
            // controller must be assigned before Init, because Init copies its Name into the
            // model.
            controller = ctrl;
            Init();
        }


        /// <summary>
        /// Must run after InitializeComponent, since it reads the model from the resources and adds
        /// the series to realtimePlotter, both of which the XAML creates.
        /// </summary>
        private void Init()
        {
            //! init basic info
            model = this.Resources["model"] as DV_KORFNCSTEAMUI_V100Model;
            if( controller != null ) model.ControllerName = controller.Name;

            //! initialize other objects
            rt_colors = new Color[4];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(0xFF, 0x00, 0x00);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0xF5, 0x9E, 0x2F);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(0x2A, 0x00, 0xFF);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(0xAD, 0x6C, 0x07);

            //! 1. realtime grpah
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is backed by its own collection, and the chart reads the same collection
            // objects that UpdateRealtimeGraph later edits. The line thickness is 2 and the last
            // argument is the legend text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                                         rt_colors[0], 2, "에어 압력");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                                         rt_colors[1], 2, "탱크 압력");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3),
                                         rt_colors[2], 2, "탱크 온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4),
                                         rt_colors[3], 2, "NTC");

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

        }

        /// <summary>
        /// Wraps a sample collection as a plot source. X is the sample's Date converted to a double
        /// by dateAxis so it lines up with the time axis, and Y is the sample's Rate, taken
        /// unchanged.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds
                = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }


        /// <summary>
        /// Ignores null or empty frames. The model is updated on the caller's thread, while the
        /// graph update is only queued on the plotter's dispatcher and runs later, so it reads
        /// whatever values the model holds by then.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            model.Update(data);
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private delegate void ShowControlDelegate(FrameworkElement element, bool bShow);

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// Parameterless signature matching UpdateRealtimeGraph, so that method can be passed to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Runs on the plotter's dispatcher. First drops samples from the front of each series
        /// while they are older than the window, then appends one sample with the same timestamp to
        /// each of the four series. Any exception is swallowed, so a failure only skips this tick.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime now = DateTime.Now;
            try
            {
                // The window is RealtimeGraphWidth minutes. With a width of 10 the limit is 600
                // seconds: an item stamped 601 seconds ago is removed, and one stamped 599 seconds
                // ago stops the loop. Items are appended in time order, so stopping at the first
                // young item leaves only younger items after it.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem oldestItem = rtgraph_col1[0];
                    if ((DateTime.Now - oldestItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem oldestItem = rtgraph_col2[0];
                    if ((DateTime.Now - oldestItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem oldestItem = rtgraph_col3[0];
                    if ((DateTime.Now - oldestItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col3.RemoveAt(0);
                    else break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem oldestItem = rtgraph_col4[0];
                    if ((DateTime.Now - oldestItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col4.RemoveAt(0);
                    else break;
                }

                // Only the first series is checked because all four are appended together with the
                // same time. If the clock has not moved past the last sample, or has gone back,
                // nothing is added, so no two points share an X value and X never decreases.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem prevItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= prevItem.Date) return;
                }

                // The Rate values are read from the model's ETCDouble properties at the moment
                // this runs.
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = model.ETCDouble_AirPressure
                });

                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = model.ETCDouble_TankPressure
                });

                rtgraph_col3.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = model.ETCDouble_SteamTankTemp
                });

                rtgraph_col4.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = model.ETCDouble_NTC
                });


            }
            catch (Exception) { }
        }


        /// <summary>
        /// Delegates to the model's Init; the graph collections are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }


        /// <summary>
        /// Toggles bit 0x2000 of the word cached at recent_data[40] and sends the whole word for
        /// address 240. The question shown depends on the bit's current state, and answering No
        /// returns before anything is sent.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }


            ushort wr_addr = 240;
            // Read before asking, so the bit state used here is the one cached at click time.
            ushort currValue = (ushort)controller.recent_data[40];
            ushort mask = 0x2000; //0010 0000 0000 0000

            //! check bit
            bool bRunning = (currValue & mask) > 0;
            MessageBoxResult res;
            if (bRunning) res = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else res = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("notify"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (res == MessageBoxResult.No) return;

            // From here on bRunning holds the requested state, not the current one.
            bRunning = !bRunning;

            //! determine value
            ushort dest_value = (ushort)(currValue & ~mask);
            // dest_value already has the bit cleared and keeps the other 15 bits; the bit is set
            // again only when the requested state is running. Example: 0x2005 has the bit set, so
            // it is running, and confirming stop gives 0x2005 & ~0x2000 = 0x0005; confirming start
            // on 0x0005 gives 0x2005.
            if (bRunning) dest_value |= mask;
            Console.WriteLine(currValue);
            //! set value
            string item = string.Format("{0} : {1}", Res2Str("defrost"), bRunning ? Res2Str("run") : Res2Str("stop"));
            // The item text and the trailing 1 or 0 both follow the requested state. On failure
            // the error text comes from XProtocolManager instead of a resource string.
            if (SetValueForController(wr_addr, dest_value, item, 2, bRunning ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Passes the same address 240 and cached word recent_data[40] as the defrost toggle, so
        /// both controls work on one register word; what is changed in it is decided inside
        /// SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(240, (ushort)controller.recent_data[40],1);

        }

        private void btnSetupAirPressure_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-1.0~50.0", "bar");
            // Scale 10 is passed for these one-decimal bar values. The range text shown to the
            // user is built separately from the numeric limits -1 and 50 passed last, so the two
            // must be kept in step by hand.
            XProtocolManager.Instance().ChangeControllerSetup(controller, "에어압력설정", model.Setting_AirPressure, "bar", 243, 10, ulimit, -1, 50);

        }

        private void btnSetupAirPressureDev_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("0.1~10.0", "bar");
            XProtocolManager.Instance().ChangeControllerSetup(controller, "에어압력편차", model.Setting_AirPressureDev, "bar", 244, 10, ulimit, 0.1, 10);

        }

        private void btnSetupTankPressure_Click(object sender, RoutedEventArgs e)
        {
            
            string ulimit = Range2Str("-1.0~50.0", "bar");
            XProtocolManager.Instance().ChangeControllerSetup(controller, "탱크압력설정", model.Setting_Tankpressure, "bar", 245, 10, ulimit, -1, 50);

        }

        private void btnSetupTankPressureDev_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("0.1~10.0", "bar");
            // Address 246 follows 245 for the tank pressure setting, in the same pattern as 243
            // and 244 for air pressure.
            XProtocolManager.Instance().ChangeControllerSetup(controller, "탱크압력편차", model.Setting_HeaterPressureDev, "bar", 246, 10, ulimit, 0.1, 10);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~250", Res2Str("sec"));
            // The trailing arguments give a value of 0 labelled with the unused text. The last
            // flag tells the helper whether the cached raw value recent_data[48] already equals
            // that 0.
            SetupControllerValue_SingleMatchedValue("정전복귀", model.Param_OutageRecovery, Res2Str("sec"), 248, 1, ulimit, 1, 250, true, 0, Res2Str("unused")
                , controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~250", Res2Str("sec"));
            // Same pattern with address 249 and cache index 49; every
            // SetupControllerValue_SingleMatchedValue call below pairs its address and cache index
            // the same way.
            SetupControllerValue_SingleMatchedValue("정지지연", model.Param_StopDelay, Res2Str("sec"), 249, 1, ulimit, 1, 250, true, 0, Res2Str("unused"),
                 controller.recent_data[49] == 0);

        }

        private void btnSetupDefrost_DefTime_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~60", "분");
            // This helper gets sender instead of a label and a current value, and takes the unit,
            // address 250, scale 1, range text and limits 1 to 60.
            ParameterSetupControllerValue(sender, "분", 250, 1, ulimit, 1, 60);
        }

        private void btnSetupDefrost_AirSOLOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("제상 후 에어 SOL 지연시간", model.Defrost_AirSOLDelay, Res2Str("sec"), 251, 1, ulimit, 1, 600, true, 0, Res2Str("unused"),
                 controller.recent_data[51] == 0);
        }

        private void btnSetupDefrost_Airsole_OutputTime_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어SOL 출력시간", model.Defrost_AirSOLOutput, Res2Str("sec"), 252, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[52] == 0);
        }

        private void btnSetupDefrost_ReMonitoring_DelayTime_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~250", "분");
            SetupControllerValue_SingleMatchedValue("제상후재감시지연", model.Defrost_ReMonitoring_DelayTime, Res2Str("sec"), 253, 1, ulimit, 1, 250, true, 0, Res2Str("unused")
                , controller.recent_data[53] == 0);
        }

        private void btnSetupDefrost_PurgeSol_MonitoringTime_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~72", "시간");
            // Counts in hours rather than seconds, with limits 1 to 72, still at scale 1, using
            // address 254 paired with recent_data[54].
            SetupControllerValue_SingleMatchedValue("Purge 운전지연", model.Defrost_PurgeSol_MonitoringTime, "시간", 254, 1, ulimit, 1, 72, true, 0, Res2Str("unused")
                , controller.recent_data[54] == 0);
        }

        private void btnSetupDefrost_PurgeSol_RunTime_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", "초");
            ParameterSetupControllerValue(sender, "초", 255, 1, ulimit, 1, 600);
        }

        private void btnSetupHeater_Step_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~3", "스텝");
            // Allows only steps 1 to 3 at address 256.
            ParameterSetupControllerValue(sender, "스텝", 256, 1, ulimit, 1, 3);
        }

        private void btnSetupHeater_Output_Click(object sender, RoutedEventArgs e)
        {
            // Maps raw values 0 and 1 to two labels; the current raw value recent_data[57] and
            // address 257 are passed with the list.
            ListValueItems items = new ListValueItems();
            items.Add(0, "동시");
            items.Add(1, "스텝");

            SetupControllerListValue(sender, controller.recent_data[57], 257, true, items);
        }

        private void btnSetupHeater_Delay_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            // The current-value text is built straight from recent_data[58] plus the seconds unit
            // instead of from a model property, so a raw 30 gives "30" followed by the unit text.
            SetupControllerValue_SingleMatchedValue("히터지연", controller.recent_data[58] + Res2Str("sec"), Res2Str("sec"), 258, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[58] == 0);
        }

        private void btnSetupHeater_StepByStep_Delay_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("스텝간지연", controller.recent_data[59] + Res2Str("sec"), Res2Str("sec"), 259, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[59] == 0);
        }

        private void btnSetupSensor_SteamTank_HighTemp_Warn_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("0~170.0", Res2Str("℃"));
            // Temperature warnings use scale 10 and -1 as their unused raw value, so the flag
            // compares recent_data[80] with -1 rather than 0.
            SetupControllerValue_SingleMatchedValue("스팀탱크 고온경보", model.Sensor_SteamTank_HighTemp_Warn, Res2Str("℃"), 280, 10, ulimit, 1, 170, true, -1, Res2Str("unused"),
                 controller.recent_data[80] == -1);
        }

        private void btnSetupSensor_SteamTank_LowTemp_Warn_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("0~170.0", Res2Str("℃"));
            // The display string is formatted here from raw tenths: a raw 855 times 0.1 gives
            // "85.5℃".
            SetupControllerValue_SingleMatchedValue("스팀탱크 저온경보", string.Format("{0:F1}℃", controller.recent_data[81] * 0.1), Res2Str("℃"), 281, 10, ulimit, 1, 170, true, -1, Res2Str("unused")
                , controller.recent_data[81] == -1);
        }

        private void btnSetupSensor_Air_HighPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-1.0~50.0", Res2Str("bar"));
            // Pressure warnings use -11 as their unused raw value, and the flag compares it with
            // recent_data[84].
            SetupControllerValue_SingleMatchedValue("에어 고압경보", model.Sensor_Air_HighPressure_Warn, Res2Str("bar"), 284, 10, ulimit, -1, 50, true, -11, Res2Str("unused")
                , controller.recent_data[84] == -11);
        }

        private void btnSetupSensor_Air_LowPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-1.0~50.0", Res2Str("bar"));
            SetupControllerValue_SingleMatchedValue("에어 저압경보", model.Sensor_Air_LowPressure_Warn, Res2Str("bar"), 285, 10, ulimit, -1, 50, true, -11, Res2Str("unused")
                , controller.recent_data[85] == -11);
        }

        private void btnSetupSensor_Tank_HighPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-1.0~50.0", Res2Str("bar"));
            // Tank warnings sit at 282 and 283, ahead of the air pair at 284 and 285, so the
            // addresses do not follow the order of these handlers.
            SetupControllerValue_SingleMatchedValue("탱크 고압경보", model.Sensor_Tank_HighPressure_Warn, Res2Str("bar"), 282, 10, ulimit, -1, 50, true, -11, Res2Str("unused")
                , controller.recent_data[82] == -11);
        }

        private void btnSetupSensor_Tank_LowPressure_Warn_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-1.0~50.0", Res2Str("bar"));
            // Formatted from raw tenths like the low temperature warning: a raw -5 gives
            // "-0.5bar".
            SetupControllerValue_SingleMatchedValue("탱크 저압경보", string.Format("{0:F1}bar", controller.recent_data[83] * 0.1), Res2Str("bar"), 283, 10, ulimit, -1, 50, true, -11, Res2Str("unused")
                , controller.recent_data[83] == -11);
        }

        private void btnSetupSensor_SteamTank_TempDev_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-10.0~10.0", "℃");
            // Deviation offsets allow negatives from -10 to 10 at scale 10. Their addresses 268,
            // 272 and 273 are not contiguous.
            ParameterSetupControllerValue(sender, "℃", 268, 10, ulimit, -10, 10);
        }

        private void btnSetupSensor_Air_PressureDev_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-10.0~10.0", "bar");
            ParameterSetupControllerValue(sender, "bar", 272, 10, ulimit, -10, 10);
        }

        private void btnSetupSensor_Tank_PressureDev_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("-10.0~10.0", "bar");
            ParameterSetupControllerValue(sender, "bar", 273, 10, ulimit, -10, 10);
        }

        private void btnSetupSensor_SteamTank_TempWarn_Click(object sender, RoutedEventArgs e)
        {
            // The three warning handlers share word 286 and differ only in the mask: 0x0001 here,
            // 0x0002 for air pressure and 0x0004 for tank pressure, so each handles its own bit.
            // The mask is passed twice, followed by the two labels.
            ushort wr_addr = 286;
            ushort mask = 0x0001;
            SettingBitValue3(sender, wr_addr, mask, mask, "부져, 알람", "부져");
        }

        private void btnSetupSensor_Air_PressureWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort wr_addr = 286;
            ushort mask = 0x0002;
            SettingBitValue3(sender, wr_addr, mask, mask, "부져, 알람", "부져");
        }

        private void btnSetupSensor_Tank_PressureWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort wr_addr = 286;
            ushort mask = 0x0004;
            SettingBitValue3(sender, wr_addr, mask, mask, "부져, 알람", "부져");

        }

        private void btnSetupDI1Time_DefrostInput_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            // Input delay times run in seconds from 1 to 600 at scale 1, one handler per input,
            // from address 288 paired with recent_data[88] up to 298 with recent_data[98].
            SetupControllerValue_SingleMatchedValue("제상입력", model.DI1Time_DefrostInput, Res2Str("sec"), 288, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[88] == 0);

        }

        private void btnSetupDI2Time_AirComp_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어콤프", model.DI2Time_AirComp, Res2Str("sec"), 289, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[89] == 0);
        }

        private void btnSetupDI3Time_SupplyPump_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("공급펌프", model.DI3Time_SupplyPump, Res2Str("sec"), 290, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[90] == 0);
        }

        private void btnSetupDI4Time_HEAT1_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터1", model.DI4Time_HEAT1, Res2Str("sec"), 291, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[91] == 0);
        }

        private void btnSetupDI5Time_HEAT2_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터2", model.DI5Time_HEAT2, Res2Str("sec"), 292, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[92] == 0);
        }

        private void btnSetupDI6Time_HEAT3_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터3", model.DI6Time_HEAT3, Res2Str("sec"), 293, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[93] == 0);
        }

        private void btnSetupDI7Time_Lowest_WaterLevel_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("최저수위", model.DI7Time_Lowest_WaterLevel, Res2Str("sec"), 294, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[94] == 0);
        }

        private void btnSetupDI8Time_Low_WaterLevel_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("저수위", model.DI8Time_Low_WaterLevel, Res2Str("sec"), 295, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[95] == 0);
        }

        private void btnSetupDI9Time_HeaterEmergencyInput_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("히터비상", model.DI9Time_HeaterEmergencyInput, Res2Str("sec"), 296, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[96] == 0);
        }

        private void btnSetupDI10Time_HEATInput_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("난방입력", model.DI10Time_HEATInput, Res2Str("sec"), 297, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[97] == 0);
        }

        private void btnSetupDI11Time_RemoteStop_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("리모트정지", model.DI11Time_RemoteStop, Res2Str("sec"), 298, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[98] == 0);
        }

        private void btnSetupDITime_AirHighPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            // Alarm delay handlers keep the same limits, jumping from address 298 to 307, paired
            // with recent_data[107].
            SetupControllerValue_SingleMatchedValue("에어고압경보지연", model.DITime_AirHighPressureAlarm, Res2Str("sec"), 307, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[107] == 0);
        }

        private void btnSetupDITime_AirLowPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("에어저압경보지연", model.DITime_AirLowPressureAlarm, Res2Str("sec"), 308, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[108] == 0);
        }

        private void btnSetupDITime_TankHighPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("탱크고압경보지연", model.DITime_TankHighPressureAlarm, Res2Str("sec"), 309, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[109] == 0);
        }

        private void btnSetupDITime_TankLowPressureAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("탱크저압경보지연", model.DITime_TankLowPressureAlarm, Res2Str("sec"), 310, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[110] == 0);
        }

        private void btnSetupDITime_SteamTankHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("스팀고온경보지연", model.DITime_SteamTankHighTempAlarm, Res2Str("sec"), 311, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[111] == 0);
        }

        private void btnSetupDITime_SteamTankLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string ulimit = Range2Str("1~600", Res2Str("sec"));
            // The last alarm delay uses address 312 with recent_data[112]; a value of 0 is again
            // the unused value.
            SetupControllerValue_SingleMatchedValue("스팀저온경보지연", model.DITime_SteamTankLowTempAlarm, Res2Str("sec"), 312, 1, ulimit, 1, 600, true, 0, Res2Str("unused")
                , controller.recent_data[112] == 0);
        }
    }
}
