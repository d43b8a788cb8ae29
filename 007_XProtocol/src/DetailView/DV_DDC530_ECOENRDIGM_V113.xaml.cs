/*
 * Shows one controller's live readings and lets the user change its settings. Raw data goes into a
 * view model taken from the XAML resources, then a queued dispatcher call adds one timestamped
 * sample to each plotted series and drops samples older than the configured graph width. The eight
 * series are parallel collections created in Init and attached to the plotter, each with its own
 * color and legend text. Each button handler requests a change at one numeric address, passing the
 * value range, the unit and, where needed, the current value read from recent_data at index
 * address minus 200. Bit-type settings are refused while the controller runs, and manual switches
 * are refused in automatic control mode.
 */
using System;
using System.Collections.ObjectModel;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Common;
using XLanguage;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_DDC530_ECOENRDIGM_V113.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_DDC530_ECOENRDIGM_V113 : BaseDetailView
    {
        /// <summary>
        /// View model read from the XAML resources in Init. UpdateUI feeds it raw data,
        /// UpdateRealtimeGraph reads its current values for the samples, and the manual-control
        /// handlers at the end read its flags and control modes.
        /// </summary>
        DV_DDC530_ECOENRDIGM_V113Model model;

        //time chart
        private Color[] rt_colors = null;
        //===여기에 item을 추가로 넣으면 됨.====
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Together with rtgraph_col1 above, these eight collections each back one plotted line.
        /// rtgraph_col1 to rtgraph_col8 line up with rt_colors[0] to rt_colors[7] and with the
        /// legend names added in Init. UpdateRealtimeGraph trims and appends to all of them in the
        /// same pass.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;

        /// <summary>
        /// Delegate type used only to queue UpdateRealtimeGraph onto the plotter's dispatcher from
        /// UpdateUI.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        #region public members
        /// <summary>
        /// This constructor does not assign controller. While controller is null, UpdateUI does
        /// nothing and the graph stays empty.
        /// </summary>
        public DV_DDC530_ECOENRDIGM_V113()
        {
            InitializeComponent();

            // Init must run after InitializeComponent, because it reads the "model" resource and
            // adds graphs to realtimePlotter, and both come from the XAML.
            Init();
        }

        /// <summary>
        /// Binds the view to one controller and shows that controller's name in the header text
        /// block.
        /// </summary>
        public DV_DDC530_ECOENRDIGM_V113(Common.Controller ctrl)    //detailview to display controller info
        {
            InitializeComponent();

            // controller must be set before the next line, which reads its Name.
            controller = ctrl;

            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        void Init()
        {
            // The as-cast gives null if the resource is missing or has another type. The XAML must
            // therefore declare a resource with this key and type, because UpdateUI, InitializeUI
            // and the manual handlers all use model without a check.
            model = Resources["model"] as DV_DDC530_ECOENRDIGM_V113Model;

            // One color per series. Index i is used for rtgraph_col(i+1) below, so adding a series
            // means growing this array and adding a collection field as well.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);

            // Fresh empty collections. The data sources built below hold these exact instances, so
            // replacing a field later would leave its plotted line following the old collection.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            //===추가적인 산점도 그래프의 색깔과 이름 변수들은 여기서 설정.===
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("supply_water_temperature"));
            // The remaining lines are CO₂, humidity, temperature, PM1.0, PM2.5, PM10 and VOC, in
            // the same order UpdateRealtimeGraph fills them from the model's dCurrent values. Only
            // the names that have a resource key go through Res2Str, and every line is drawn with
            // width 2.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "PM10");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "VOC");
        }

        /// <summary>
        /// Wraps one sample collection as a plot data source. The source keeps the collection
        /// itself, so the Add and RemoveAt calls in UpdateRealtimeGraph are what change the drawn
        /// line.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> e = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the sample's Date converted by dateAxis, so points sit on the same scale as the
            // plotter's date axis.
            e.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored value as it is, with no scaling.
            e.SetYMapping(ci => ci.Rate);
            return e;
        }

        /// <summary>
        /// Entry point for each batch of controller data. It returns without touching model when no
        /// controller is attached.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;
            // The model is updated on the caller's thread before the graph update is queued, so
            // the queued call reads the values from this batch or from a later one.
            model.Update(data);

            // BeginInvoke only queues the work. The plotted ObservableCollections are therefore
            // changed on the plotter's UI thread, and UpdateUI returns before the new samples
            // exist.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It first trims every series to the configured time
        /// window, then adds one sample to each series, all stamped with the same time_now, so one
        /// update's points share a single X value across all lines.
        /// </summary>
        void UpdateRealtimeGraph()
        {
            // Taken once, so all eight new samples carry the same timestamp and the duplicate
            // check below compares against one instant.
            DateTime time_now = DateTime.Now;

            // Any exception while trimming or appending is caught and dropped. Changes made before
            // the exception stay in place, and the next queued update starts again from that
            // state.
            try
            {
                //remove outofdate items
                while (true)
                {
                    // Samples are added in time order, so the oldest is at index 0. Removal works
                    // from the front and stops at the first sample still inside the window, or
                    // when the collection is empty.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        // The window is RealtimeGraphWidth times 60 seconds. With a width of 10 it
                        // is 600 s: a sample 601 s old is removed, and one 599 s old ends the
                        // loop.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same front trimming for the CO₂ series. Each series is trimmed on its own
                // because their lengths can differ: rtgraph_col1 only grows while AI1 is used.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the temperature series.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the PM1.0 series.
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the PM2.5 series.
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the PM10 series.
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the VOC series.
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Duplicate guard. If the newest AI1 sample is already at or after time_now, for
                // example when two queued updates run within one clock tick, the method returns
                // and no series gets a sample. When rtgraph_col1 is empty, as it is while AI1 has
                // not been used, this check does not apply.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // The comparison uses <=, so an equal timestamp also counts as already
                    // recorded and is never added a second time.
                    if (time_now <= item.Date)
                        return;
                }

                // The AI1 line gets samples only while model.AI1Used is true. The other seven
                // lines get one on every pass that reaches this point.
                if (model.AI1Used) rtgraph_col1.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentAI1 });
                // Each value is the model's current reading as left by the latest model.Update.
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentCO2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentHumi });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentTemp });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentPM1_0 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentPM2_5 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentPM10 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = time_now, Rate = model.dCurrentVOC });
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Resets the displayed values through model.Init. The graph collections are not cleared
        /// here, so old samples stay until they fall out of the time window.
        /// </summary>
        public override void InitializeUI()
        {
            //===여기에 UI 초기화 코드 구현. 디바이스와 연결되어 있을 때를 제외함.===
            model.Init();
        }
        #endregion

        /// <summary>
        /// Power toggle on image click. Without a controller it shows an error and stops.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Requests a change at address 251 and passes the current state from recent_data[51],
            // using the same index = address − 200 mapping as the other handlers (251 − 200 = 51).
            // The last two arguments are passed to SetupChangePowerValue unchanged.
            SetupChangePowerValue(251, (ushort)controller.recent_data[51], 2, 1);     //운전상태
        }

        //temperature control
        private void btnSetTemp_Click(object sender, RoutedEventArgs e)
        {
            // The value handlers below share one shape: range text for the prompt, then
            // SetupControllerValue with the unit, the target address, the argument 1 (10 appears
            // where ranges show one decimal place), and the numeric minimum and maximum. Those
            // limits must be kept in step with the range text by hand. Here address 253 accepts
            // −40 to 80 ℃.
            string range = string.Format("{0}:-40 ~ 80℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 253, 1, range, -40, 80);
        }

        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            // The cooling deviation at 254 and the heating deviation at 255 both take 1 to 10 ℃.
            string range = string.Format("{0}:1 ~ 10℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 254, 1, range, 1, 10);
        }

        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 10℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 255, 1, range, 1, 10);
        }

        //humidity control
        private void btnSetHumi_Click(object sender, RoutedEventArgs e)
        {
            // Humidity setpoint at 256 takes 0 to 100 %. The dehumidifying deviation that follows,
            // at 257, is limited to 1 to 10 %.
            string range = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 256, 1, range, 0, 100);
        }

        private void btnDeHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 10%", Res2Str("range"));
            SetupControllerValue(sender, "%", 257, 1, range, 1, 10);
        }

        //PM control
        private void btnSetPM_Click(object sender, RoutedEventArgs e)
        {
            // PM setpoint at 258 takes 0 to 1000 ㎍/㎥. Its deviation at 259 is limited to 1 to 200.
            string range = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 258, 1, range, 0, 1000);
        }

        private void btnPMDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 200㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 259, 1, range, 1, 200);
        }

        //CO2 control
        private void btnSetCO2_Click(object sender, RoutedEventArgs e)
        {
            // CO₂ setpoint at 260 takes 0 to 5000 ppm. Its deviation at 261 runs from 1 to 500
            // ppm.
            string range = string.Format("{0}:0 ~ 5000ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", 260, 1, range, 0, 5000);
        }

        private void btnCO2Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 500ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", 261, 1, range, 1, 500);
        }

        //fcu control
        private void btnFCUProportional_Output_Click(object sender, RoutedEventArgs e)
        {
            // FCU proportional output at address 341 takes 0 to 100 %. Unlike the neighbouring
            // settings, it sits in the 34x address block.
            string range = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 341, 1, range, 0, 100);
        }

        private void btnTempControlType_Click(object sender, RoutedEventArgs e)
        {
            // List-type setting. Each option's number is the stored value and its text is what the
            // user sees.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            // The current value comes from recent_data[65] for address 265 (265 − 200 = 65). The
            // boolean argument is false for this list and the three control-mode lists, and true
            // for the lists further down.
            SetupControllerListValue(sender, controller.recent_data[65], 265, false, items);
        }

        private void btnTempControl_Click(object sender, RoutedEventArgs e)
        {
            // Value 2 here is labelled auto. It is the same number the manual-control handlers at
            // the end treat as automatic mode before they refuse a manual switch.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("manual"));
            items.Add(2, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[62], 262, false, items);
        }

        private void btnHumiControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("manual"));
            items.Add(2, Res2Str("auto"));
            // Humidity control mode at 263, read back from recent_data[63], with the same three
            // options.
            SetupControllerListValue(sender, controller.recent_data[63], 263, false, items);
        }

        private void btnVentilationControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("manual"));
            items.Add(2, Res2Str("auto"));
            // Ventilation control mode at 264, read back from recent_data[64], with the same three
            // options.
            SetupControllerListValue(sender, controller.recent_data[64], 264, false, items);
        }

        private void btnOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("sec"));
            // SetupControllerValue_SingleMatchedValue adds four arguments after the 1 to 600 s
            // limits: true, the matched value 0, the "unused" label, and whether recent_data[67]
            // currently equals 0. Here 0 lies below the minimum of 1, so it never overlaps a
            // regular delay.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, range, 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[67] == 0));
        }

        private void btnStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("sec"));
            // Stop delay at 268, checked against recent_data[68], with the same 0 = unused
            // pairing.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 268, 1, range, 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[68] == 0));
        }

        private void btnPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("sec"));
            // Pump delay at 269, checked against recent_data[69], with the same 0 = unused
            // pairing.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 269, 1, range, 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[69] == 0));
        }

        private void btnCondensation_Detection_Operation_time_Click(object sender, RoutedEventArgs e)
        {
            // Condensation detection time at 270, in minutes from 1 to 600.
            // ParameterSetupControllerValue gets its range text from Range2Str rather than
            // string.Format.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 270, 1, Range2Str("1~600", Res2Str("minute")), 1, 600);
        }

        private void btnTempControlMode_Click(object sender, RoutedEventArgs e)
        {
            // Temperature control mode at 271 has three options and is read back from
            // recent_data[71]. Unlike the control-mode lists above, its boolean argument is true.
            ListValueItems items = new ListValueItems();
            items.Add(0, "ECO");
            items.Add(1, "FCU");
            items.Add(2, Res2Str("complexity"));
            SetupControllerListValue(sender, controller.recent_data[71], 271, true, items);
        }

        private void btnDeHumiStopTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 40{1}", Res2Str("range"), "℃");
            // Dehumidifying stop temperature at 344 reads recent_data[144], keeping the same
            // offset (344 − 200 = 144). 0 is paired with "unused" and falls below the 1 to 40 ℃
            // range.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 344, 1, range, 1, 40, true, 0, Res2Str("unused"), (controller.recent_data[144] == 0));
        }

        private void btnDeHumiONDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 6000{1}", Res2Str("range"), Res2Str("sec"));
            // Dehumidifying ON delay at 342 allows up to 6000 s, ten times the 600 s of the
            // earlier delays. It is read back from recent_data[142].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 342, 1, range, 1, 6000, true, 0, Res2Str("unused"), (controller.recent_data[142] == 0));
        }

        private void btnVentilationOFFDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 6000{1}", Res2Str("range"), Res2Str("sec"));
            // Ventilation OFF delay at 343, read back from recent_data[143], with the same 1 to
            // 6000 s range and 0 = unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 343, 1, range, 1, 6000, true, 0, Res2Str("unused"), (controller.recent_data[143] == 0));
        }

        private void btnDrainONTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 6000{1}", Res2Str("range"), Res2Str("sec"));
            // Drain ON time at 345, checked against recent_data[145].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 345, 1, range, 1, 6000, true, 0, Res2Str("unused"), (controller.recent_data[145] == 0));
        }

        private void btnDrainOFFTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 6000{1}", Res2Str("range"), Res2Str("sec"));
            // Drain OFF time at 346, checked against recent_data[146].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 346, 1, range, 1, 6000, true, 0, Res2Str("unused"), (controller.recent_data[146] == 0));
        }

        private void btnTempControlVentilationRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Two-option list at 272, read back from recent_data[72], with its boolean argument
            // set to true.
            SetupControllerListValue(sender, controller.recent_data[72], 272, true, items);
        }

        //AI
        private void btnAI1Used_Click(object sender, RoutedEventArgs e)
        {
            // Bit-type settings are refused while the controller is running, and the message box
            // uses the "ok" text as its caption. Only the bit handlers check IsRunning; the value
            // and list setters above do not.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Address 273 with start and length both 1 is the AI1 use setting. The two texts label
            // its two states.
            ushort address = 273;
            ushort start = 1;
            ushort length = 1;
            SettingBitValue3(sender, address, start, length, Res2Str("used"), Res2Str("unused"));
        }

        private void btnAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            // AI1 calibration at 274. The argument 10 goes with a range shown to one decimal place
            // (−20.0 to 20.0 ℃), while the limits passed are the whole numbers −20 and 20.
            ParameterSetupControllerValue(sender, "℃", 274, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        //AO type
        private void btnAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // The four AO type lists build the same four options. Only the address (314 to 317)
            // and the recent_data index (114 to 117) change.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_record"));
            items.Add(2, Res2Str("humi_record"));
            items.Add(3, "FCU");
            // AO1 type at 314, read back from recent_data[114].
            SetupControllerListValue(sender, controller.recent_data[114], 314, true, items);
        }

        private void btnAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_record"));
            items.Add(2, Res2Str("humi_record"));
            items.Add(3, "FCU");
            // AO2 type at 315, read back from recent_data[115].
            SetupControllerListValue(sender, controller.recent_data[115], 315, true, items);
        }

        private void btnAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_record"));
            items.Add(2, Res2Str("humi_record"));
            items.Add(3, "FCU");
            // AO3 type at 316, read back from recent_data[116].
            SetupControllerListValue(sender, controller.recent_data[116], 316, true, items);
        }

        private void btnAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper_record"));
            items.Add(2, Res2Str("humi_record"));
            items.Add(3, "FCU");
            // AO4 type at 317, read back from recent_data[117].
            SetupControllerListValue(sender, controller.recent_data[117], 317, true, items);
        }

        //AO Cal
        private void btnAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // AO calibrations at 318 to 321 allow −10 to 10 %. The matched value 0, paired with
            // "unused", falls inside that range, so the same number is both an allowed calibration
            // and the one given the unused label.
            string range = string.Format("{0}:-10 ~ 10{1}", Res2Str("range"), "%");
            SetupControllerValue_SingleMatchedValue(sender, "%", 318, 1, range, -10, 10, true, 0, Res2Str("unused"), (controller.recent_data[118] == 0));
        }

        private void btnAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10 ~ 10{1}", Res2Str("range"), "%");
            SetupControllerValue_SingleMatchedValue(sender, "%", 319, 1, range, -10, 10, true, 0, Res2Str("unused"), (controller.recent_data[119] == 0));
        }

        private void btnAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10 ~ 10{1}", Res2Str("range"), "%");
            SetupControllerValue_SingleMatchedValue(sender, "%", 320, 1, range, -10, 10, true, 0, Res2Str("unused"), (controller.recent_data[120] == 0));
        }

        private void btnAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10 ~ 10{1}", Res2Str("range"), "%");
            SetupControllerValue_SingleMatchedValue(sender, "%", 321, 1, range, -10, 10, true, 0, Res2Str("unused"), (controller.recent_data[121] == 0));
        }

        //AO control
        private void btnReCordTempLow_Click(object sender, RoutedEventArgs e)
        {
            // Recording range for temperature: the low end is at 310 and the high end (next
            // handler) at 311, both −20 to 100 ℃.
            ParameterSetupControllerValue(sender, "℃", 310, 1, Range2Str("-20~100", "℃"), -20, 100);
        }

        private void btnReCordTempHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 311, 1, Range2Str("-20~100", "℃"), -20, 100);
        }

        private void btnReCordHumiLow_Click(object sender, RoutedEventArgs e)
        {
            // Recording range for humidity: low at 312 and high at 313, both 0 to 100 %.
            ParameterSetupControllerValue(sender, "%", 312, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnReCordHumiHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO1Low_Click(object sender, RoutedEventArgs e)
        {
            // AO low limits run from 322 to 325 and AO high limits from 326 to 329, in AO1 to AO4
            // order, all 0 to 100 %.
            ParameterSetupControllerValue(sender, "%", 322, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO2Low_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 323, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO3Low_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 324, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO4Low_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 325, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO1High_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 326, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO2High_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 327, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO3High_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 328, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO4High_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 329, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnAO1Used_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The four AO use settings share address 330. AO1 to AO4 pass 1, 2, 4 and 8 as both
            // start and length, a different power of two for each output.
            ushort addr = 330;
            ushort bgn = 1;
            ushort len = 1;
            SettingBitValue3(sender, addr, bgn, len, Res2Str("used"), Res2Str("unused"));
        }

        private void btnAO2Used_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // AO2 uses 2 at the shared address 330.
            ushort addr = 330;
            ushort bgn = 2;
            ushort len = 2;
            SettingBitValue3(sender, addr, bgn, len, Res2Str("used"), Res2Str("unused"));
        }

        private void btnAO3Used_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // AO3 uses 4 at the shared address 330.
            ushort addr = 330;
            ushort bgn = 4;
            ushort len = 4;
            SettingBitValue3(sender, addr, bgn, len, Res2Str("used"), Res2Str("unused"));
        }

        private void btnAO4Used_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // AO4 uses 8 at the shared address 330.
            ushort addr = 330;
            ushort bgn = 8;
            ushort len = 8;
            SettingBitValue3(sender, addr, bgn, len, Res2Str("used"), Res2Str("unused"));
        }

        //DI
        private void btnDIDewCondensation_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The nine DI contact settings all share address 278. They pass 1, 2, 4 and so on up
            // to 256 as both start and length, doubling for each input, and label the two states
            // N.C and N.O.
            ushort address = 278;
            ushort bgn = 1;
            ushort len = 1;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIPump_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Pump input uses 2 at address 278.
            ushort address = 278;
            ushort bgn = 2;
            ushort len = 2;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDICool_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Cooling input uses 4 at address 278.
            ushort address = 278;
            ushort bgn = 4;
            ushort len = 4;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIHeat_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Heating input uses 8 at address 278.
            ushort address = 278;
            ushort bgn = 8;
            ushort len = 8;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIFCU_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // FCU input uses 16 at address 278.
            ushort address = 278;
            ushort bgn = 16;
            ushort len = 16;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIDeHumi_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Dehumidifying input uses 32 at address 278.
            ushort address = 278;
            ushort bgn = 32;
            ushort len = 32;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIHalon_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Halon input uses 64 at address 278.
            ushort address = 278;
            ushort bgn = 64;
            ushort len = 64;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Remote stop input uses 128 at address 278.
            ushort address = 278;
            ushort bgn = 128;
            ushort len = 128;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDIVentilation_Click(object sender, RoutedEventArgs e)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Ventilation input uses 256, the highest value passed at address 278.
            ushort address = 278;
            ushort bgn = 256;
            ushort len = 256;
            SettingBitValue3(sender, address, bgn, len, "N.C", "N.O");
        }

        private void btnDI1Time_Click(object sender, RoutedEventArgs e)
        {
            // DI times at 279 to 287 map to recent_data[79] to recent_data[87]. The argument 10
            // goes with the 0.1 to 600.0 s range, and 0, below the 0.1 minimum, is the value
            // paired with "unused".
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 279, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[79] == 0));
        }

        private void btnDI2Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 280, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[80] == 0));
        }

        private void btnDI3Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 281, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[81] == 0));
        }

        private void btnDI4Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 282, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[82] == 0));
        }

        private void btnDI5Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 283, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[83] == 0));
        }

        private void btnDI6Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 284, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[84] == 0));
        }

        private void btnDI7Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 285, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[85] == 0));
        }

        private void btnDI8Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 286, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[86] == 0));
        }

        private void btnDI9Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1 ~ 600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 287, 10, range, 0.1, 600, true, 0, Res2Str("unused"), (controller.recent_data[87] == 0));
        }

        //alarm
        private void btnLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Temperature alarms use −21 as the matched unused value, one below the −20 minimum,
            // because 0 ℃ lies inside the −20 to 80 ℃ range. The current value is compared against
            // −21 as well.
            string range = string.Format("{0}:-20 ~ 80{1}", Res2Str("range"), "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 292, 1, range, -20, 80, true, -21, Res2Str("unused"), (controller.recent_data[92] == -21));
        }

        private void btnHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20 ~ 80{1}", Res2Str("range"), "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 293, 1, range, -20, 80, true, -21, Res2Str("unused"), (controller.recent_data[93] == -21));
        }

        private void btnLowHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 100{1}", Res2Str("range"), "%");
            // Humidity alarms go back to 0 as the matched value, below the 1 % minimum. Low is at
            // 294 and high at 295.
            SetupControllerValue_SingleMatchedValue(sender, "%", 294, 1, range, 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[94] == 0));
        }

        private void btnHighHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 100{1}", Res2Str("range"), "%");
            SetupControllerValue_SingleMatchedValue(sender, "%", 295, 1, range, 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[95] == 0));
        }

        private void btnVOCLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 9000{1}", Res2Str("range"), "ppb");
            // VOC alarms at 331 (low) and 332 (high) take 1 to 9000 ppb.
            SetupControllerValue_SingleMatchedValue(sender, "ppb", 331, 1, range, 1, 9000, true, 0, Res2Str("unused"), (controller.recent_data[131] == 0));
        }

        private void btnVOCHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 9000{1}", Res2Str("range"), "ppb");
            SetupControllerValue_SingleMatchedValue(sender, "ppb", 332, 1, range, 1, 9000, true, 0, Res2Str("unused"), (controller.recent_data[132] == 0));
        }

        private void btnCO2LowAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 5000{1}", Res2Str("range"), "ppm");
            // CO₂ alarms at 333 (low) and 334 (high) take 1 to 5000 ppm.
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 333, 1, range, 1, 5000, true, 0, Res2Str("unused"), (controller.recent_data[133] == 0));
        }

        private void btnCO2HighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 5000{1}", Res2Str("range"), "ppm");
            SetupControllerValue_SingleMatchedValue(sender, "ppm", 334, 1, range, 1, 5000, true, 0, Res2Str("unused"), (controller.recent_data[134] == 0));
        }

        private void btnPM1_0LowAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            // The PM alarm pairs follow in order: PM1.0 at 335/336, PM2.5 at 337/338, PM10 at
            // 339/340. All take 1 to 1000 ㎍/㎥, with 0 as the unused value.
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 335, 1, range, 1, 1000, true, 0, Res2Str("unused"), (controller.recent_data[135] == 0));
        }

        private void btnPM1_0HighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 336, 1, range, 1, 1000, true, 0, Res2Str("unused"), (controller.recent_data[136] == 0));
        }

        private void btnPM2_5LowAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 337, 1, range, 1, 1000, true, 0, Res2Str("unused"), (controller.recent_data[137] == 0));
        }

        private void btnPM2_5HighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 338, 1, range, 1, 1000, true, 0, Res2Str("unused"), (controller.recent_data[138] == 0));
        }

        private void btnPM10LowAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 339, 1, range, 1, 1000, true, 0, Res2Str("unused"), (controller.recent_data[139] == 0));
        }

        private void btnPM10HighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 340, 1, range, 1, 1000, true, 0, Res2Str("unused"), (controller.recent_data[140] == 0));
        }

        //controll
        private void btnManualTemp_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing, and shows no message, when model.bManualTemp is already true.
            if (model.bManualTemp) return;

            // 2 is the number the temperature control list offers as auto. In that mode the manual
            // switch is refused with a message.
            if (model.iTempControl == 2)   //auto
            {
                MessageBox.Show(Res2Str("automatic_control_mode"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The manual outputs share address 252: temperature uses 1, dehumidifying 2 and
            // ventilation 4, each as both start and length.
            ushort addr = 252;
            ushort bgn = 1;
            ushort len = 1;

            SettingBitValue3(sender, addr, bgn, len, "ON", "OFF");
        }

        private void btnManualDeHumi_Click(object sender, RoutedEventArgs e)
        {
            // Same two checks for dehumidifying, against model.bManualDeHumi and
            // model.iHumiControl, then value 2 at address 252.
            if (model.bManualDeHumi) return;

            if (model.iHumiControl == 2)   //auto
            {
                MessageBox.Show(Res2Str("automatic_control_mode"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort addr = 252;
            ushort bgn = 2;
            ushort len = 2;

            SettingBitValue3(sender, addr, bgn, len, "ON", "OFF");
        }

        private void btnManualVentilation_Click(object sender, RoutedEventArgs e)
        {
            // Ventilation uses model.bManualVentilation and model.iVentilationControl for the same
            // checks, then value 4 at address 252.
            if (model.bManualVentilation) return;

            if (model.iVentilationControl == 2)   //auto
            {
                MessageBox.Show(Res2Str("automatic_control_mode"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort addr = 252;
            ushort bgn = 4;
            ushort len = 4;

            SettingBitValue3(sender, addr, bgn, len, "ON", "OFF");
        }
    }
}
