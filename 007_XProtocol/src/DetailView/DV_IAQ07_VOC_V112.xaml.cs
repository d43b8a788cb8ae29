/*
 * Shows live readings from a controller that reports CO₂, VOC, humidity, temperature and three
 * particulate sizes, and lets the user edit that controller's settings. Incoming byte frames reach
 * UpdateUI, which hands them to the model and then queues a graph refresh on the plotter's
 * dispatcher. The refresh drops points older than the configured window and appends one sample per
 * series from the model's current values. The click handlers each open an edit for one setting by
 * passing a fixed number, a range text and limits to the base helpers or to XProtocolManager. List
 * settings read their current value from controller.recent_data. Init must run before UpdateUI or
 * InitializeUI, because both use the model it fetches.
 */
using Common;
using XControls;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IAQ07_VOC_V112.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_IAQ07_VOC_V112 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource "model" in Init. The `as` cast leaves it null if
        /// that resource is missing or of another type.
        /// </summary>
        private DV_IAQ07_VOC_V112Model model = null;

        /// <summary>
        /// Delegate type that lets the parameterless UpdateRealtimeGraph be queued on the plotter's
        /// Dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Line colours for the seven series. Index k is the colour of the series built from
        /// rtgraph_col(k+1).
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// One collection per plotted series, in the order CO₂, VOC, humidity, temperature, PM1.0,
        /// PM2.5, PM10. UpdateRealtimeGraph appends to all seven with the same timestamp, so they
        /// stay the same length and in step.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// The parameterless constructor does not assign controller. UpdateUI therefore ignores
        /// incoming data on an instance built this way.
        /// </summary>
        public DV_IAQ07_VOC_V112()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Stores the controller before Init. The handlers and UpdateUI read it later, and its name
        /// is shown in the header text block.
        /// </summary>
        public DV_IAQ07_VOC_V112(Controller ctrl)
        {
            InitializeComponent();

            this.controller = ctrl;
            this.UpdateTextBlock(this.txtDetailController, this.controller.Name);

            Init();
        }

        private void Init()
        {
            // Every later use of model depends on this lookup succeeding.
            model = this.Resources["model"] as DV_IAQ07_VOC_V112Model;

            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);
            rt_colors[4] = Color.FromRgb(255, 0, 255);
            rt_colors[5] = Color.FromRgb(0, 255, 255);
            rt_colors[6] = Color.FromRgb(255, 186, 0);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // The series are added in the same order as the collections and colours, each with
            // line thickness 2. Labels come either from literal text or from Res2Str resource
            // keys.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, this.Res2Str("voc"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, this.Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, this.Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "PM10");
        }

        /// <summary>
        /// Wraps one collection as a plot source. X is the item's Date converted through dateAxis,
        /// so points line up with the date axis. Y is the stored Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Runs with each received frame. The model is updated on the calling thread. The graph
        /// work is queued with BeginInvoke, so the collections bound to the plotter are only
        /// changed on the plotter's dispatcher thread, and this method returns without waiting.
        /// </summary>
        public override void UpdateUI(byte[] data) 
        {
            if (this.controller == null) return;

            model.Update(data);

            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));

        }

        /// <summary>
        /// Called through the dispatcher after each model update. It first trims every series from
        /// the front, then appends one point per series stamped with the single `now` captured at
        /// entry. Any exception is swallowed, so a failure here only skips that refresh.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime now = DateTime.Now;

            try
            {
                // Items are appended in time order, so the oldest point is at index 0 and trimming
                // stops at the first point still inside the window. The window is
                // RealtimeGraphWidth minutes. For example, with a width of 5 the limit is 300
                // seconds: a point 301 s old is removed, and one 299 s old ends the loop. The age
                // is measured against a fresh DateTime.Now rather than `now`.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // The same trimming is repeated for each of the other six series. They share
                // timestamps with series 1, so they shed the same number of points.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }


                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col4[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col5[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col6[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col7[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                // Only series 1 is checked. If its newest point is not older than `now` (for
                // example after two refreshes within the clock's resolution, or after the system
                // clock moves back), the method returns without appending to any series. This
                // keeps the X values strictly increasing and the seven series equal in length.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }

                // Each series takes the model property that matches its label in Init.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.CO2 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.VOC });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.Humi });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.Temp });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM_1_0 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM_2_5 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = model.PM_10_0 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Delegates to the model's Init, which resets what the view displays.
        /// </summary>
        public override void InitializeUI() 
        {
            model.Init();
        }

        /// <summary>
        /// Expects the button's Content to be a StackPanel whose first child is a TextBlock holding
        /// the setting's title. Any other shape (a null cast, too few children) throws inside the
        /// try and yields null instead.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Same layout rule as GetTitle, but reads the second child, the TextBlock that shows the
        /// current value. It returns null when the button does not match that layout.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[1]) as TextBlock).Text;
            }
            catch (Exception) { return null; }
        }

        #region [Parameters]
        /// <summary>
        /// Values 0 to 7 map to total, CO₂, VOC, humidity, temperature, PM1.0, PM2.5 and PM10. The
        /// current selection is recent_data[41]. In the list handlers of this view, the recent_data
        /// index is always 200 less than the number passed alongside it.
        /// </summary>
        private void btnParamAlarmOutputCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("total"));
            lvi.Add(1, "CO₂");
            lvi.Add(2, "VOC");
            lvi.Add(3, Res2Str("humi"));
            lvi.Add(4, Res2Str("temper"));
            lvi.Add(5, "PM1.0");
            lvi.Add(6, "PM2.5");
            lvi.Add(7, "PM10");
            base.SetupControllerListValue(sender, controller.recent_data[41], 241, false, lvi);
        }

        /// <summary>
        /// The remaining numeric handlers pass a unit, a number, a factor of 1, the range text
        /// shown to the user, and the lower and upper limits as doubles. Here the limits are 2 to
        /// 32.
        /// </summary>
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:2 ~ 32{Res2Str("count")}";
            base.SetupControllerValue(sender, Res2Str("count"), 243, 1, range, (double)2, (double)32);
        }

        private void btnSensorCalCo2_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets allow negative values. CO₂ accepts -1000 to 1000 ppm.
            string range = $"{Res2Str("range")}:-1000 ~ 1000ppm";
            base.SetupControllerValue(sender, "ppm", 246, 1, range, (double)-1000, (double)1000);
        }

        private void btnSensorCalVOC_Click(object sender, RoutedEventArgs e)
        {
            // The range text uses the model's current VOC unit, while the unit argument is the
            // literal "ppb".
            string range = $"{Res2Str("range")}:-500 ~ 500{model.VOC_Unit}";
            base.SetupControllerValue(sender, "ppb", 247, 1, range, (double)-500, (double)500);
        }

        private void btnSensorCalHumi_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-10 ~ 10%";
            base.SetupControllerValue(sender, "%", 248, 1, range, (double)-10, (double)10);
        }

        private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-10 ~ 10℃";
            base.SetupControllerValue(sender, "℃", 249, 1, range, (double)-10, (double)10);
        }

        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-500 ~ 500㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 250, 1, range, (double)-500, (double)500);
        }

        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-500 ~ 500㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 251, 1, range, (double)-500, (double)500);
        }

        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-500 ~ 500㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 252, 1, range, (double)-500, (double)500);
        }

        /// <summary>
        /// The -S handlers do not pass the sender. They build the title from a resource string plus
        /// "-S" and take the current value from the model property. They pass 100 where the offset
        /// handlers pass 1, together with the fractional range 0.01 to 3.00.
        /// </summary>
        private void btnSensorCalCo2_S_Click(object sender, RoutedEventArgs e)
        {
            // The current value is formatted with double.ToString, so it follows the current
            // culture's number format.
            double fValue = model.SensorCal_CO2_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("co2_cal") + "-S", fValue.ToString(), "%", 292, 100, range, 0.01, 3.0);
        }

        private void btnSensorCalVOC_S_Click(object sender, RoutedEventArgs e)
        {
            double fValue = model.SensorCal_VOC_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("voc_cal") + "-S", fValue.ToString(), "%", 293, 100, range, 0.01, 3.0);
        }

        private void btnSensorCalHumi_S_Click(object sender, RoutedEventArgs e)
        {
            double fValue = model.SensorCal_Humi_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("humi_cal") + "-S", fValue.ToString(), "%", 294, 100, range, 0.01, 3.0);
        }

        private void btnSensorCalTemp_S_Click(object sender, RoutedEventArgs e)
        {
            double fValue = model.SensorCal_Temp_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("temper_cal") + "-S", fValue.ToString(), "%", 295, 100, range, 0.01, 3.0);
        }

        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            double fValue = model.SensorCal_PM_1_0_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("pm10_cal") + "-S", fValue.ToString(), "%", 296, 100, range, 0.01, 3.0);
        }
       
        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            double fValue = model.SensorCal_PM_2_5_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("pm25_cal") + "-S", fValue.ToString(), "%", 297, 100, range, 0.01, 3.0);
        }

        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            double fValue = model.SensorCal_PM_10_0_S;

            string range = $"{Res2Str("range")}:0.01 ~ 3.00{"%"}";
            base.SetupControllerValue(Res2Str("pm100_cal") + "-S", fValue.ToString(), "%", 298, 100, range, 0.01, 3.0);
        }

        /// <summary>
        /// The matched-value variant adds a special value, here 0, shown with the "unused" label.
        /// The last argument is true when the stored byte recent_data[53] already equals that
        /// value.
        /// </summary>
        private void btnAlarmSettingCo2Max_Click(object sender, RoutedEventArgs e)
        {            
            string range = $"{Res2Str("range")}:0 ~ 5000ppm";
            base.SetupControllerValue_SingleMatchedValue(sender, "ppm", (ushort)253, 1d, range, 0, 5000, false, 0d, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 270000{model.VOC_Unit}";
            // The VOC alarm goes through XProtocolManager directly, with title and current value
            // read from the button via GetTitle and GetCurValue. Its upper limit of 270000 is
            // larger than 65535, the largest 16-bit value. The next alarm handler uses 256,
            // leaving 255 between them.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender),
                model.VOC_Unit, 254, 1, range, 0, 270000, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void btnAlarmSettingHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 95%";
            // Humidity allows 0 to 95 %, and 0 is the matched "unused" value tested against
            // recent_data[56].
            base.SetupControllerValue_SingleMatchedValue(sender, "%", 256, 1, range, 0, 95, false, 0d, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnAlarmSettingTempMax_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-20 ~ 80℃";
            // Here the matched value is -21, and the lower limit is -21 so that value can be
            // entered. Casting the stored byte to sbyte reads it as signed: a byte of 235 (0xEB)
            // becomes -21 and so counts as the matched value.
            base.SetupControllerValue_SingleMatchedValue(sender, "℃", 257, 1, range, (double)-21, (double)80, false, -21d, Res2Str("unused"), (sbyte)controller.recent_data[57] == -21);
        }

        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            // The three particulate alarms share the 0 to 1000 ㎍/㎥ range and use 0 as the matched
            // value. Each tests its own recent_data index: 58, 59 or 60.
            base.SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 258, 1, range, (double)0, (double)1000, false, 0d, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 259, 1, range, (double)0, (double)1000, false, 0d, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 260, 1, range, (double)0, (double)1000, false, 0d, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        #endregion

        #region [Analog Output]
        /// <summary>
        /// Analog output source list for output 1, with current value recent_data[61]. Unlike the
        /// alarm list, it has no VOC entry, so 2 means humidity here, not VOC. The same mapping is
        /// repeated for outputs 2 to 4.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "CO₂");
            lvi.Add(2, Res2Str("humi"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, "PM1.0");
            lvi.Add(5, "PM2.5");
            lvi.Add(6, "PM10");
            base.SetupControllerListValue(sender, controller.recent_data[61], 261, false, lvi);
        }

        /// <summary>
        /// Output 2 uses recent_data[62] with 262, following the same minus-200 pairing.
        /// </summary>
        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "CO₂");
            lvi.Add(2, Res2Str("humi"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, "PM1.0");
            lvi.Add(5, "PM2.5");
            lvi.Add(6, "PM10");
            base.SetupControllerListValue(sender, controller.recent_data[62], 262, false, lvi);
        }

        /// <summary>
        /// Output 3 uses recent_data[63] with 263.
        /// </summary>
        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "CO₂");
            lvi.Add(2, Res2Str("humi"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, "PM1.0");
            lvi.Add(5, "PM2.5");
            lvi.Add(6, "PM10");
            base.SetupControllerListValue(sender, controller.recent_data[63], 263, false, lvi);
        }

        /// <summary>
        /// Output 4 uses recent_data[64] with 264.
        /// </summary>
        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, "CO₂");
            lvi.Add(2, Res2Str("humi"));
            lvi.Add(3, Res2Str("temper"));
            lvi.Add(4, "PM1.0");
            lvi.Add(5, "PM2.5");
            lvi.Add(6, "PM10");
            base.SetupControllerListValue(sender, controller.recent_data[64], 264, false, lvi);
        }

        /// <summary>
        /// Minimum voltages for outputs 1 to 4 use 265 to 268, and maximum voltages use 269 to 272.
        /// All are limited to 0 to 10 V.
        /// </summary>
        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 265, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Same 0 to 10 V limits as output 1, for output 2's minimum.
        /// </summary>
        private void btnAnalogAO2Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 266, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Output 3's minimum voltage, using 267.
        /// </summary>
        private void btnAnalogAO3Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 267, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Output 4's minimum voltage, using 268.
        /// </summary>
        private void btnAnalogAO4Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 268, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Output 1's maximum voltage, using 269. It pairs with the minimum set through 265.
        /// </summary>
        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 269, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Output 2's maximum voltage, using 270.
        /// </summary>
        private void btnAnalogAO2Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 270, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Output 3's maximum voltage, using 271.
        /// </summary>
        private void btnAnalogAO3Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 271, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Output 4's maximum voltage, using 272.
        /// </summary>
        private void btnAnalogAO4Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 10V";
            base.SetupControllerValue(sender, "V", 272, 1, range, (double)0, (double)10);
        }

        /// <summary>
        /// Measured-value span for CO₂, min and max at 273 and 274, each limited to 0 to 5000 ppm.
        /// </summary>
        private void btnAnalogCo2Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 5000ppm";
            base.SetupControllerValue(sender, "ppm", 273, 1, range, (double)0, (double)5000);
        }

        private void btnAnalogCo2Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 5000ppm";
            base.SetupControllerValue(sender, "ppm", 274, 1, range, (double)0, (double)5000);
        }

        /// <summary>
        /// Humidity span, min and max at 275 and 276, from 0 to 100 %.
        /// </summary>
        private void btnAnalogHumiMin_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 100%";
            base.SetupControllerValue(sender, "%", 275, 1, range, (double)0, (double)100);
        }

        private void btnAnalogHumiMax_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 100%";
            base.SetupControllerValue(sender, "%", 276, 1, range, (double)0, (double)100);
        }

        /// <summary>
        /// Temperature span, min and max at 277 and 278, which allows down to -20 ℃.
        /// </summary>
        private void btnAnalogTempMin_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-20 ~ 100℃";
            base.SetupControllerValue(sender, "℃", 277, 1, range, (double)-20, (double)100);
        }

        private void btnAnalogTempMax_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:-20 ~ 100℃";
            base.SetupControllerValue(sender, "℃", 278, 1, range, (double)-20, (double)100);
        }

        /// <summary>
        /// Particulate spans use 279 to 284 in min/max pairs for PM1.0, PM2.5 and PM10, all 0 to
        /// 1000 ㎍/㎥.
        /// </summary>
        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 279, 1, range, (double)0, (double)1000);
        }

        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 280, 1, range, (double)0, (double)1000);
        }

        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 281, 1, range, (double)0, (double)1000);
        }

        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 282, 1, range, (double)0, (double)1000);
        }

        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 283, 1, range, (double)0, (double)1000);
        }

        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 1000㎍/㎥";
            base.SetupControllerValue(sender, "㎍/㎥", 284, 1, range, (double)0, (double)1000);
        }

        /// <summary>
        /// Like the VOC alarm, the VOC span goes through XProtocolManager's IntCDAB call with the 0
        /// to 270000 range, in the model's current VOC unit. The minimum uses 305.
        /// </summary>
        private void btnAnalogVOCMin_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 270000{model.VOC_Unit}";
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender),
                model.VOC_Unit, 305, 1, range, 0, 270000);
        }

        /// <summary>
        /// The maximum uses 307, two above the minimum's 305. Title and current value come from the
        /// button through GetTitle and GetCurValue.
        /// </summary>
        private void btnAnalogVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string range = $"{Res2Str("range")}:0 ~ 270000{model.VOC_Unit}";
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender),
                model.VOC_Unit, 307, 1, range, 0, 270000);
        }
        #endregion

        #region [Configure]
        /// <summary>
        /// VOC unit choices: 0 ppb, 1 ppm, 2 ㎍/㎥. The current choice is recent_data[104], passed
        /// with 304. The model's VOC_Unit supplies the unit text used by the VOC handlers above.
        /// </summary>
        private void btnSetupVOC_Unit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, "ppb");
            lvi.Add(1, "ppm");
            lvi.Add(2, "㎍/㎥");
            base.SetupControllerListValue(sender, controller.recent_data[104], 304, false, lvi);
        }
        #endregion
    }
}
