/*
 * Shows one controller's detail view, with four realtime line graphs and click handlers that open
 * setup dialogs for its values. Each incoming packet goes to UpdateUI, which feeds the model and
 * then queues UpdateRealtimeGraph on the plotter's dispatcher. UpdateRealtimeGraph drops points
 * older than the configured window and appends one point per series. Init must run after
 * InitializeComponent, because it reads the "model" resource and the realtimePlotter. The handlers
 * pass the button, or an explicit title and value, to the base class's setup helpers or to
 * XProtocolManager.
 */
#region namespace
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Common;

using XProtocol.DetailView.Models;

using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.SetupWindows;
#endregion

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_IAQ03_V206.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_IAQ03_V206 : BaseDetailView
    {
        #region variable
        /// <summary>
        /// One color per series, in the same order as rtgraph_col1 to rtgraph_col4.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Comes from the XAML resources through an "as" cast, so it is null if the resource is
        /// missing or of another type. UpdateUI, UpdateRealtimeGraph, InitializeUI and several
        /// handlers read it.
        /// </summary>
        private DV_IAQ03_V206Model model;

        /// <summary>
        /// Each collection holds one time-ordered series, with the oldest point at index 0 and the
        /// newest at the end. The trimming and append logic in UpdateRealtimeGraph depends on that
        /// order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        #endregion

        #region constructor
        /// <summary>
        /// This constructor never assigns controller, so UpdateUI returns early unless controller
        /// is set elsewhere.
        /// </summary>
        public DV_IAQ03_V206()
        {
            InitializeComponent();
            Init();
        }

        public DV_IAQ03_V206(Common.Controller ctrl)
        {
            InitializeComponent();
            // Assigned before UpdateTextBlock, because that call reads controller.Name.
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }
        #endregion

        #region method........
        private void Init()
        {
            // Resources defined in XAML exist only after InitializeComponent, which is why both
            // constructors call it first.
            model = this.Resources["model"] as DV_IAQ03_V206Model;

            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(66, 201, 176);

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Wrapping each collection in its own data source lets the plotter redraw whenever
            // that collection changes. Every line is drawn 2 units wide.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), rt_colors[2], 2, "PM10");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col4), rt_colors[3], 2, "VOC");
        }

        /*------------------------------------------------------------------------*/
        // graph
        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through dateAxis so point positions match the plotter's date axis, and Y is
            // the raw Rate.
            graph.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));

            graph.SetYMapping(ci => ci.Rate);

            return graph;
        }

        /// <summary>
        /// The model updates on the calling thread, but the bound collections change only on the
        /// plotter's dispatcher. BeginInvoke is asynchronous, so UpdateUI returns before the graph
        /// changes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            model.Update(data);

            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            // Captured once so all four series get the same timestamp. The trim loops read
            // DateTime.Now again on each pass.
            DateTime cur = DateTime.Now;

            try
            {
                // Removes points from the front while they are older than RealtimeGraphWidth
                // minutes. For example, a width of 5 gives a 300 s window: a point 301 s old is
                // removed, and the loop stops at the first point within the window, because every
                // later point is newer.
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[0];

                    TimeSpan span = DateTime.Now - item.Date;

                    if (span.TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        this.rtgraph_col1.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Same trimming rule, applied to this series on its own.
                while (this.rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col2[0];

                    TimeSpan span = DateTime.Now - item.Date;

                    if (span.TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        this.rtgraph_col2.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Same trimming rule for the third series.
                while (this.rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col3[0];

                    TimeSpan span = DateTime.Now - item.Date;

                    if (span.TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        this.rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Same trimming rule for the fourth series.
                while (this.rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col4[0];

                    TimeSpan span = DateTime.Now - item.Date;

                    if (span.TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        this.rtgraph_col4.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Only the last point of the first series is checked. If the clock has not moved
                // past it (equal or earlier time), no series gets a point, which keeps all four in
                // step and their X values strictly increasing.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (cur <= item.Date) return;
                }

                // One point per series, all stamped with cur.
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = cur, Rate = model.PM10 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = cur, Rate = model.PM25 });
                this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = cur, Rate = model.PM100 });
                this.rtgraph_col4.Add(new RealtimeGraphItem() { Date = cur, Rate = model.VOC });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hands the reset to model.Init; the graph collections are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Expects a Button whose Content is a StackPanel whose first child is a TextBlock, and
        /// returns that text. Any other shape, such as a missing child or a null cast, throws
        /// inside the try and yields null.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                Button button = btn as Button;
                StackPanel stack = button.Content as StackPanel;
                TextBlock block = stack.Children[0] as TextBlock;

                return block.Text;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same layout rule as GetTitle, but reads the second child, which holds the value shown on
        /// the button.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                Button button = btn as Button;
                StackPanel stack = button.Content as StackPanel;
                TextBlock block = stack.Children[1] as TextBlock;

                return block.Text;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region event
        private void btnSensorSamplingCount_Click(object sender, RoutedEventArgs e)
        {
            // The message is built from resource strings, and the same limits, 2 and 32, go to the
            // helper. The two must be kept in step when either changes.
            string rangeMsg = string.Format("{0}:2 ~ 32{1}", Res2Str("range"), Res2Str("count"));
            SetupControllerValue(sender, Res2Str("count"), 244, 1, rangeMsg, 2, 32);
        }

        private void btnSensorCalPM10_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            // All four offset handlers share the -500 to 500 limits and differ only in the fixed
            // number passed.
            SetupControllerValue(sender, "㎍/㎥", 245, 1, rangeMsg, -500, 500);
        }

        private void btnSensorCalPM25_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 246, 1, rangeMsg, -500, 500);
        }

        private void btnSensorCalPM100_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-500 ~ 500㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 247, 1, rangeMsg, -500, 500);
        }

        private void btnSensorCalVOC_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-500 ~ 500{1}", Res2Str("range"), model.VOC_Unit);
            // The range text uses model.VOC_Unit, while the unit argument passed is the literal
            // "ppb".
            SetupControllerValue(sender, "ppb", 248, 1, rangeMsg, -500, 500);
        }

        private void btnSensorCalPM10_S_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            // These -S handlers pass an explicit title and the model's current value instead of
            // the sender, so they do not depend on the button's StackPanel layout.
            SetupControllerValue(Res2Str("pm10_cal") + "-S", model.SensorCal_PM10_S, Res2Str("x_"), 250, 100, rangeMsg, 0.01, 3.0);
        }

        private void btnSensorCalPM25_S_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm25_cal") + "-S", model.SensorCal_PM25_S, Res2Str("x_"), 251, 100, rangeMsg, 0.01, 3.0);
        }

        private void btnSensorCalPM100_S_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("pm100_cal") + "-S", model.SensorCal_PM100_S, Res2Str("x_"), 252, 100, rangeMsg, 0.01, 3.0);
        }

        private void btnSensorCalVOC_S_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0.01 ~ 3.00{1}", Res2Str("range"), Res2Str("x_"));
            SetupControllerValue(Res2Str("voc_cal") + "-S", model.SensorCal_VOC_S, Res2Str("x_"), 253, 100, rangeMsg, 0.01, 3.0);
        }

        private void btnAlarmSettingPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            // The last argument is true when controller.recent_data[55] is zero. It is passed
            // together with the 0 and the "unused" text to the helper.
            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 255, 1, rangeMsg, 0, 1000, false, 0, Res2Str("unused"), (controller.recent_data[55] == 0));
        }

        private void btnAlarmSettingPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 256, 1, rangeMsg, 0, 1000, false, 0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        private void btnAlarmSettingPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));

            SetupControllerValue_SingleMatchedValue(sender, "㎍/㎥", 257, 1, rangeMsg, 0, 1000, false, 0, Res2Str("unused"), (controller.recent_data[57] == 0));
        }

        private void btnAlarmSettingVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);

            // Unlike the other maximum handlers, this calls the manager's IntCDAB variant directly
            // with a 0 to 270000 range. The title and current value come from GetTitle and
            // GetCurValue, which may be null.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 258, 1, rangeMsg, 0, 270000.0, 0, Res2Str("unused"), (controller.recent_data[58] == 0));
        }

        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 to 4 are the stored values. The current selection is read from
            // controller.recent_data[61].
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, "PM1.0");
            items.Add(2, "PM2.5");
            items.Add(3, "PM10");
            items.Add(4, "VOC");

            SetupControllerListValue(sender, controller.recent_data[61], 261, false, items);
        }

        private void btnAnalogAO1Min_Click(object sender, RoutedEventArgs e)
        {
            string aomsg = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            // Only an exact match of ProtocolKey with "IAQ03V202000" gives a 10 V limit; every
            // other key gets 5 V. The message and the maximum on the call below use the same
            // comparison, so they must change together.
            if (controller.ProtocolKey != "IAQ03V202000")
            {
                aomsg = string.Format("{0}:0 ~ 5V", Res2Str("range"));
            }

            SetupControllerValue(sender, "V", 262, 1, aomsg, 0, (controller.ProtocolKey == "IAQ03V202000" ? 10 : 5));
        }

        private void btnAnalogAO1Max_Click(object sender, RoutedEventArgs e)
        {
            string aomsg = string.Format("{0}:0 ~ 10V", Res2Str("range"));
            if (controller.ProtocolKey != "IAQ03V202000")
            {
                aomsg = string.Format("{0}:0 ~ 5V", Res2Str("range"));
            }

            // Same 10 V or 5 V choice as the minimum handler above, with a different fixed number.
            SetupControllerValue(sender, "V", 263, 1, aomsg, 0, (controller.ProtocolKey == "IAQ03V202000" ? 10 : 5));
        }

        private void btnAnalogPM10Min_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            // The analog scaling handlers for the PM values all use 0 to 1000 and differ only in
            // the fixed number.
            SetupControllerValue(sender, "㎍/㎥", 264, 1, rangeMsg, 0, 1000);
        }

        private void btnAnalogPM10Max_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 265, 1, rangeMsg, 0, 1000);
        }

        private void btnAnalogPM25Min_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 266, 1, rangeMsg, 0, 1000);
        }

        private void btnAnalogPM25Max_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 267, 1, rangeMsg, 0, 1000);
        }

        private void btnAnalogPM100Min_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 268, 1, rangeMsg, 0, 1000);
        }

        private void btnAnalogPM100Max_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 269, 1, rangeMsg, 0, 1000);
        }

        private void btnAnalogVOCMin_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            // Goes straight to the manager's IntCDAB variant with the model's VOC unit as the
            // label, using the button's title and current value.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 270, 1, rangeMsg, 0, 270000.0);
        }

        private void btnAnalogVOCMax_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"), model.VOC_Unit);
            // Same as the VOC minimum, with 272 in place of 270.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.VOC_Unit, 272, 1, rangeMsg, 0, 270000.0);
        }

        private void btnSetupVOC_Unit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            // Keys 0 to 2 are the stored values and the current one is read from
            // controller.recent_data[78]. model.VOC_Unit is what the VOC range messages in this
            // view show.
            items.Add(0, "ppb");
            items.Add(1, "ppm");
            items.Add(2, "㎍/㎥");

            SetupControllerListValue(sender, controller.recent_data[78], 278, false, items);
        }
        #endregion
    }
}
