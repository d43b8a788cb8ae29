/*
 * Shows one controller's live readings and its setup buttons. Four line series on a realtime
 * plotter are each backed by an observable collection of timestamped samples. UpdateUI passes the
 * raw bytes to the model, then queues UpdateRealtimeGraph on the plotter's dispatcher. That method
 * drops samples older than the configured window and appends one new sample per series from the
 * model's current values. The Setup handlers build a localized range hint, then pass a numeric
 * code, a scale factor and bounds to the shared setup helpers or to XProtocolManager. Init has to
 * run after InitializeComponent, because it reads the XAML resource "model" and the named plotter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using XProtocol.DetailView.Models;
using Common;
using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_IAQ03_V202.xaml
    /// </summary>
    public partial class DV_IAQ03_V202 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resources in Init and null until then; UpdateUI, InitializeUI and
        /// several Setup handlers dereference it without a check.
        /// </summary>
        DV_IAQ03_V206Model model = null;
        /// <summary>
        /// One collection per plotted line, in the same order as rt_colors and the AddLineGraph
        /// calls. Samples stay oldest first, because UpdateRealtimeGraph appends at the end and
        /// trims from index 0.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Line colors indexed 0 to 3, one per series, filled in Init.
        /// </summary>
        private Color[] rt_colors = null;

		/// <summary>
		/// This constructor does not assign controller; while controller is null, UpdateUI returns
		/// at once and no samples are plotted.
		/// </summary>
		public DV_IAQ03_V202()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets controller before Init and shows its Name in the header text block; later handlers
        /// read controller.recent_data and controller.ProtocolKey.
        /// </summary>
        public DV_IAQ03_V202(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init()
        {
            // The "as" cast yields null if the resource is missing or has another type, so later
            // model calls would throw.
            model = this.Resources["model"] as DV_IAQ03_V206Model;

            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(66, 201, 176);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            // Each series gets its own data source over its own collection, drawn with a 2.0 line
            // width and the given legend label.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2.0, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2.0, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2.0, "PM10");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2.0, "VOC");
        }

        /// <summary>
        /// X values go through dateAxis.ConvertToDouble so sample times line up with the plotter's
        /// date axis; Y is the sample's Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// The model is updated on the calling thread. The graph update is only queued with
        /// BeginInvoke, so it runs later on the plotter's dispatcher thread and reads whatever
        /// model values exist at that moment.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;
            model.Update(data);
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private void UpdateRealtimeGraph()
        {
            // Captured once so all four new samples share one timestamp.
            DateTime dt = DateTime.Now;
            try
            {
                // Removes samples from the front while the oldest is older than RealtimeGraphWidth
                // minutes. With a width of 10, the limit is 600 s: a sample 601 s old is removed,
                // and the loop stops at the first one 600 s old or newer. Stopping early is valid
                // because samples are kept in time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // The same trim for the second series; each loop calls DateTime.Now again, so the
                // cut-off can shift slightly between series.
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
                // If the newest sample in the first series is not older than dt, nothing is added.
                // This keeps timestamps strictly increasing, for example when two queued updates
                // run within one clock tick. The first series is checked for all four because the
                // four are always appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date) return;
                }
                // Appends one sample to each series with the same time; trimming and appending
                // both happen on the dispatcher thread, which owns the collections.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = model.PM10 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = model.PM25 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = model.PM100 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = model.VOC });
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Resets the displayed values by re-initializing the model.
        /// </summary>
        public override void InitializeUI()
        {
           model.Init();
        }

        /// <summary>
        /// Expects a Button whose Content is a StackPanel with a TextBlock as its first child. Any
        /// other shape, such as a sender that is not a Button, makes the cast chain throw, and null
        /// is returned instead.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same chain as GetTitle but reads the second child, the text shown as the current value.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[1]) as TextBlock).Text;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #region Setup
        /// <summary>
        /// Each handler builds a hint such as "range:2 ~ 32count" from localized words, then passes
        /// the unit, a per-setting numeric code (244 here), a factor of 1 and the min/max bounds to
        /// SetupControllerValue.
        /// </summary>
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue(sender, Res2Str("count"), 244, 1, range, 2, 32);
        }
        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-500 ~ 500{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 245, 1, range, -500, 500);
        }
        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-500 ~ 500{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 246, 1, range, -500, 500);
        }
        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-500 ~ 500{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 247, 1, range, -500, 500);
        }
        /// <summary>
        /// The hint uses model.VOC_Unit while the unit argument is the literal "ppb".
        /// </summary>
        private void btnSensorCalVOC_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-500 ~ 500{1}", Res2Str("range"), model.VOC_Unit);
            SetupControllerValue(sender, "ppb", 248, 1, range, -500, 500);
        }
        /// <summary>
        /// Unlike the handlers above, these pass an explicit title and the model's current value
        /// instead of the sender, with a factor of 100 and fractional bounds 0.01 to 3.
        /// </summary>
        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM10_S, Res2Str("x_"), 250, 100, range, 0.01, 3);
        }
        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM25_S, Res2Str("x_"), 251, 100, range, 0.01, 3);
        }
        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm100_cal") + "-S", model.SensorCal_PM100_S, Res2Str("x_"), 252, 100, range, 0.01, 3);
        }
        private void btnSensorCalVOC_S_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("voc_cal") + "-S", model.SensorCal_VOC_S, Res2Str("x_"), 253, 100, range, 0.01, 3);
        }
        /// <summary>
        /// The SingleMatchedValue variant takes extra arguments: false, 0, the localized "unused"
        /// label, and whether a byte of controller.recent_data is zero. The byte index follows the
        /// code, so 255 reads index 55 and 256 reads index 56.
        /// </summary>
        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 255, 1, range, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }
        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 256, 1, range, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }
        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 257, 1, range, 0, 1000, false, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }
        /// <summary>
        /// Goes straight to XProtocolManager's IntCDAB single-matched variant. The title and
        /// current value come from the button text, the unit from model.VOC_Unit, and the upper
        /// bound of 270000 is far above the 0–1000 particulate bounds.
        /// </summary>
        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 258, 1, range, 0, 270000, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }
        /// <summary>
        /// Offers choices 0 to 4, with 0 labelled "unused". The current choice comes from
        /// recent_data[61], and 261 is the setting code.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, "PM1.0");
            values.Add(2, "PM2.5");
            values.Add(3, "PM10");
            values.Add(4, "VOC");
            SetupControllerListValue(sender, controller.recent_data[61], 261, false, values);
        }
        /// <summary>
        /// Only a ProtocolKey exactly equal to "IAQ03V202000" gets a 10 V limit; any other key,
        /// including differently cased text, gets 5 V.
        /// </summary>
        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            string range;
            if (controller.ProtocolKey == "IAQ03V202000")
                range = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            else
                range = string.Format("{0}:0 ~ 5V", Res2Str("range"));
            // The upper bound repeats the same key test, so the hint text and the enforced maximum
            // agree.
            SetupControllerValue(sender, "V", 262, 1, range, 0, controller.ProtocolKey == "IAQ03V202000" ? 10 : 5);
        }
        /// <summary>
        /// Same key test as the minimum handler, with code 263.
        /// </summary>
        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string range;
            if (controller.ProtocolKey == "IAQ03V202000")
                range = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            else
                range = string.Format("{0}:0 ~ 5V", Res2Str("range"));
            SetupControllerValue(sender, "V", 263, 1, range, 0, controller.ProtocolKey == "IAQ03V202000" ? 10 : 5);
        }
        /// <summary>
        /// Particulate scaling bounds all use 0 to 1000 ㎍/㎥, with codes 264 to 269 as consecutive
        /// min/max pairs.
        /// </summary>
        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 264, 1, range, 0, 1000);
        }
        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 265, 1, range, 0, 1000);
        }
        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 266, 1, range, 0, 1000);
        }
        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 267, 1, range, 0, 1000);
        }
        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 268, 1, range, 0, 1000);
        }
        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 1000{1}", Res2Str("range"), "㎍/㎥");
            SetupControllerValue(sender, "㎍/㎥", 269, 1, range, 0, 1000);
        }
        /// <summary>
        /// The VOC min and max use codes 270 and 272, two apart unlike the particulate pairs, and
        /// go through the IntCDAB helper with bounds 0 to 270000.
        /// </summary>
        private void btnAnalogVOCMin_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 270, 1, range, 0, 270000);
        }
        private void btnAnalogVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 272, 1, range, 0, 270000);
        }
        /// <summary>
        /// Offers three units, 0 to 2, with the current choice read from recent_data[78] and
        /// setting code 278.
        /// </summary>
        private void btnSetupVOC_Unit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, "ppb");
            values.Add(1, "ppm");
            values.Add(2, "㎍/㎥");
            SetupControllerListValue(sender, controller.recent_data[78], 278, false, values);
        }
        #endregion
    }
}
