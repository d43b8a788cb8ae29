/*
 * Shows and edits the state of one controller with eight sensors: it refreshes a XAML-bound model
 * from each received data block, plots the eight sensor readings as a rolling time graph, and lets
 * the user change controller settings through click handlers. UpdateUI copies the sensor display
 * names into the model, passes the raw bytes to the model's Update, then queues a graph refresh on
 * the plotter's dispatcher. That refresh trims old points and appends a new point for each enabled
 * sensor. Each click handler builds a localized label and range text and passes a setting address
 * and the current value from controller.recent_data to a setup helper of the base view. The names
 * dictionary, the model and the eight point lists are shared state set up in the constructor and
 * Init, and Init relies on names already being filled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_MC8NT_V202.xaml
    /// </summary>
    public partial class DV_MC8NT_V202 : BaseDetailView
    {
        /// <summary>
        /// One point list per sensor, S1 to S8 in order. Init wraps each list in a plot data
        /// source, and UpdateRealtimeGraphCall trims and appends to the same objects, so these
        /// lists must not be replaced after Init. Points are appended in time order, so index 0
        /// holds the oldest point, which the trimming relies on.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;


        /// <summary>
        /// Line colors for the eight series; Init colors sensor i+1's line with index i.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Backgrounds used by SetWarningBorderColorCall: gray for an inactive warning border, red
        /// for an active one.
        /// </summary>
        Brush grayBGColor = null;
        Brush redBGColor = null;

        /// <summary>
        /// Display names keyed "S1" to "S8", taken from the controller's additional_List entry
        /// "MC8NT". They are used for graph legends, model labels and setup dialog titles.
        /// </summary>
        Dictionary<string, string> names;
        /// <summary>
        /// View model declared as the XAML resource "model". Init fetches it, UpdateUI feeds it
        /// received data, and the graph and setup handlers read its values.
        /// </summary>
        DV_MC8NT_V200Model model;
        /// <summary>
        /// Storyboards from the XAML resources that show and hide the settings panel;
        /// btnShowSettingPanel_Click picks one based on bShowSettingPanel.
        /// </summary>
        System.Windows.Media.Animation.Storyboard sbShowSettingPanel;
        System.Windows.Media.Animation.Storyboard sbHideSettingPanel;

        /// <summary>
        /// Whether the settings panel is shown. It starts false, so the first click plays the show
        /// storyboard.
        /// </summary>
        bool bShowSettingPanel = false;

        /// <summary>
        /// Loads the XAML and runs Init without assigning a controller or names.
        /// </summary>
        public DV_MC8NT_V202()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Binds the view to a controller: shows its name, loads the sensor names, then runs Init.
        /// Init needs names to label the graph lines, so this order must be kept.
        /// </summary>
        public DV_MC8NT_V202(Common.Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            // The cast fails unless the entry is a Dictionary<string, string>. Init and the
            // handlers later look up keys S1 to S8 in it, and a missing key throws.
            names = (Dictionary<string, string>)(controller.additional_List)["MC8NT"];

            Init();
        }

        /// <summary>
        /// Sets up the model, storyboards, graph lines and brushes. It runs after
        /// InitializeComponent because the resources, realtimePlotter and dateAxis come from the
        /// XAML.
        /// </summary>
        void Init()
        {
            // The as casts yield null when a resource is missing or of another type, and later
            // uses of model and the storyboards assume they are present.
            model = this.Resources["model"] as DV_MC8NT_V200Model;
            sbShowSettingPanel = this.Resources["sbShowSettingPanel"] as System.Windows.Media.Animation.Storyboard;
            sbHideSettingPanel = this.Resources["sbHideSettingPanel"] as System.Windows.Media.Animation.Storyboard;

            rt_colors = new Color[8];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 0);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(0, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(255, 127, 0);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(255, 0, 255);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(0, 255, 255);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(51, 51, 0);
            rt_colors[7] = System.Windows.Media.Color.FromRgb(153, 102, 255); 

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each line is drawn 2 units thick and named from names, so the legend lists S1 to S8
            // in this order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, names["S1"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, names["S2"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, names["S3"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, names["S4"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, names["S5"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, names["S6"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, names["S7"]);
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, names["S8"]);

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            grayBGColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(System.Windows.Media.Color.FromRgb(237, 61, 86));
        }

        /// <summary>
        /// Wraps a point list for the plotter. The x value is the point's Date converted through
        /// dateAxis, so it lines up with the date axis, and the y value is Rate. The mappings are
        /// applied per point of the wrapped collection.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> graphDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates); // the main source of the data
            graphDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            graphDataSource.SetYMapping(ci => ci.Rate);
            return graphDataSource;
        }


        /// <summary>
        /// Handles each received data block. Without a controller it returns at once; otherwise it
        /// refreshes the model and queues a graph update. The update is posted to the dispatcher,
        /// so it runs after this method returns and may read model values set by a later call.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            // The names are copied on every call, so the model's labels follow the current
            // contents of the names dictionary.
            model.Sensor1Name   = names["S1"];
            model.Sensor2Name   = names["S2"];
            model.Sensor3Name   = names["S3"];
            model.Sensor4Name   = names["S4"];
            model.Sensor5Name   = names["S5"];
            model.Sensor6Name   = names["S6"];
            model.Sensor7Name   = names["S7"];
            model.Sensor8Name   = names["S8"];

            // Update must run before the graph refresh is queued, because the refresh reads
            // UseSensorN and NumericTempN from the model.
            model.Update(data);
            UpdateRealtimeGraph();
        }

        /// <summary>
        /// Signature for posting UpdateRealtimeGraphCall to the dispatcher.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Queues the graph update on the plotter's dispatcher without waiting, so the point lists
        /// are changed only on the thread that owns the plot.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }
        /// <summary>
        /// First drops points older than the graph width from the front of each list. Then it
        /// appends one point per enabled sensor, all stamped with the same time, so the series
        /// share one x value for each update.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // Captured once so that every point appended below gets the same timestamp. The
            // trimming loops read DateTime.Now again on each test.
            DateTime now = DateTime.Now;
            // Any exception during trimming or appending ends this update without a message.
            // Points already removed or added stay changed.
            try
            {
                // Removes points from the front while the oldest point is older than
                // RealtimeGraphWidth minutes, and stops at the first newer point or an empty list.
                // With a width of 10 the limit is 600 seconds: a point 601 seconds old is removed,
                // while one 599 seconds old ends the loop. The same loop repeats for each of the
                // eight lists.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col5[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col5.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col6[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col6.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col7[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col7.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col8[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col8.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                //맨마지막 데이터와 시간이 같으면 넘어가기
                if (rtgraph_col1.Count > 0)
                {
                    // Compares only against the newest point of the first list. If this update's
                    // time is not later than that point, nothing is appended, so that list never
                    // gets two points with the same timestamp. When the first list is empty, this
                    // check is skipped.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date) return;
                }



                // A sensor that is not in use gets no point. Its line stops growing and empties as
                // old points are trimmed, but its list keeps its place in the plot.
                if (model.UseSensor1)   rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp1 });
                if (model.UseSensor2)   rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp2 });
                if (model.UseSensor3)   rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp3 });
                if (model.UseSensor4)   rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp4 });
                if (model.UseSensor5)   rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp5 });
                if (model.UseSensor6)   rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp6 });
                if (model.UseSensor7)   rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp7 });
                if (model.UseSensor8)   rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = model.NumericTemp8 }); 

            }
            catch (Exception)
            {     
            }
        }

        /// <summary>
        /// Signature for posting SetWarningBorderColorCall to a border's dispatcher.
        /// </summary>
        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);
        /// <summary>
        /// Turns the border red when any bit of mask is set in data, and gray otherwise. For data
        /// 0x05 and mask 0x04, 0x05 &amp; 0x04 = 0x04 &gt; 0, so it turns red; with mask 0x02 the
        /// result is 0 and it turns gray. On the border's own thread the color is set at once;
        /// otherwise the change is queued to its dispatcher.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bOn = false;
            if ((data & mask) > 0) bOn = true;

            if (bd.CheckAccess()) SetWarningBorderColorCall(bd, bOn);
            else
            {
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), bd, bOn);
            }
        }

        /// <summary>
        /// Works like the byte overload, except the caller has already decided the on/off state.
        /// </summary>
        private void SetWarningBorderColor(bool bON, Border bd)
        {
            if (bd.CheckAccess()) SetWarningBorderColorCall(bd, bON);
            else
            {
                bd.Dispatcher.BeginInvoke(new SetStatusBorderColorDelegate(SetWarningBorderColorCall), bd, bON);
            }
        }

        /// <summary>
        /// Must run on the border's thread, which both overloads above ensure. It reuses the two
        /// shared brushes instead of creating new ones.
        /// </summary>
        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = redBGColor;
            else bd.Background = grayBGColor;
        }

        #region Button Clicks
        /// <summary>
        /// Without a controller this shows an error box. Otherwise it passes address 237, the
        /// current value from recent_data[37] and 1 to the base view's power setup helper.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue(237, (ushort)controller.recent_data[37], 1);
        }

        /// <summary>
        /// Edits sensor 1's upper limit at address 0xc8, using the current value in recent_data[0].
        /// Sensors 2 to 8 follow the same pattern at 0xc9 to 0xcf with recent_data[1] to [7]. The
        /// value -2000 is offered as the unused choice and counts as selected when recent_data
        /// holds exactly -2000.
        /// </summary>
        private void btnSensor1HighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text uses one decimal place. With Sensor1Min -50, Sensor1Max 150 and unit
            // ℃, it shows the localized range word followed by ":-50.0 ~ 150.0℃".
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor1Min, model.Sensor1Max, model.Sensor1Unit);
            string name = string.Format("{0} {1}", names["S1"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor1, model.Sensor1Unit, 0xc8, 10, rangeMsg, model.Sensor1Min, model.Sensor1Max, true, -2000, Res2Str("unused"), controller.recent_data[0] == -2000);
        }

        private void btnSensor2HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor2Min, model.Sensor2Max, model.Sensor2Unit);
            string name = string.Format("{0} {1}", names["S2"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor2, model.Sensor2Unit, 0xc9, 10, rangeMsg, model.Sensor2Min, model.Sensor2Max, true, -2000, Res2Str("unused"), controller.recent_data[1] == -2000);
        }

        private void btnSensor3HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor3Min, model.Sensor3Max, model.Sensor3Unit);
            string name = string.Format("{0} {1}", names["S3"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor3, model.Sensor3Unit, 0xca, 10, rangeMsg, model.Sensor3Min, model.Sensor3Max, true, -2000, Res2Str("unused"), controller.recent_data[2] == -2000);
        }

        private void btnSensor4HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor4Min, model.Sensor4Max, model.Sensor4Unit);
            string name = string.Format("{0} {1}", names["S4"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor4, model.Sensor4Unit, 0xcb, 10, rangeMsg, model.Sensor4Min, model.Sensor4Max, true, -2000, Res2Str("unused"), controller.recent_data[3] == -2000);
        }


        private void btnSensor5HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor5Min, model.Sensor5Max, model.Sensor5Unit);
            string name = string.Format("{0} {1}", names["S5"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor5, model.Sensor5Unit, 0xcc, 10, rangeMsg, model.Sensor5Min, model.Sensor5Max, true, -2000, Res2Str("unused"), controller.recent_data[4] == -2000);
        }

        private void btnSensor6HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor6Min, model.Sensor6Max, model.Sensor6Unit);
            string name = string.Format("{0} {1}", names["S6"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor6, model.Sensor6Unit, 0xcd, 10, rangeMsg, model.Sensor6Min, model.Sensor6Max, true, -2000, Res2Str("unused"), controller.recent_data[5] == -2000);
        }

        private void btnSensor7HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor7Min, model.Sensor7Max, model.Sensor7Unit);
            string name = string.Format("{0} {1}", names["S7"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor7, model.Sensor7Unit, 0xce, 10, rangeMsg, model.Sensor7Min, model.Sensor7Max, true, -2000, Res2Str("unused"), controller.recent_data[6] == -2000);
        }

        private void btnSensor8HighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor8Min, model.Sensor8Max, model.Sensor8Unit);
            string name = string.Format("{0} {1}", names["S8"], Res2Str("upper_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.UpperLimitSensor8, model.Sensor8Unit, 0xcf, 10, rangeMsg, model.Sensor8Min, model.Sensor8Max, true, -2000, Res2Str("unused"), controller.recent_data[7] == -2000);
        }

        /// <summary>
        /// Edits sensor 1's lower limit at address 0xd0, using the current value in recent_data[8].
        /// Sensors 2 to 8 use 0xd1 to 0xd7 and recent_data[9] to [15]. So sensor n's lower limit
        /// sits 8 places after its upper limit in both the address and the data index.
        /// </summary>
        private void btnSensor1LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor1Min, model.Sensor1Max, model.Sensor1Unit);
            string name = string.Format("{0} {1}", names["S1"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor1, model.Sensor1Unit, 0xd0, 10, rangeMsg, model.Sensor1Min, model.Sensor1Max, true, -2000, Res2Str("unused"), controller.recent_data[8] == -2000);
        }

        private void btnSensor2LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor2Min, model.Sensor2Max, model.Sensor2Unit);
            string name = string.Format("{0} {1}", names["S2"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor2, model.Sensor2Unit, 0xd1, 10, rangeMsg, model.Sensor2Min, model.Sensor2Max, true, -2000, Res2Str("unused"), controller.recent_data[9] == -2000);
        }

        private void btnSensor3LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor3Min, model.Sensor3Max, model.Sensor3Unit);
            string name = string.Format("{0} {1}", names["S3"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor3, model.Sensor3Unit, 0xd2, 10, rangeMsg, model.Sensor3Min, model.Sensor3Max, true, -2000, Res2Str("unused"), controller.recent_data[10] == -2000);
        }

        private void btnSensor4LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor4Min, model.Sensor4Max, model.Sensor4Unit);
            string name = string.Format("{0} {1}", names["S4"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor4, model.Sensor4Unit, 0xd3, 10, rangeMsg, model.Sensor4Min, model.Sensor4Max, true, -2000, Res2Str("unused"), controller.recent_data[11] == -2000);
        }

        private void btnSensor5LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor5Min, model.Sensor5Max, model.Sensor5Unit);
            string name = string.Format("{0} {1}", names["S5"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor5, model.Sensor5Unit, 0xd4, 10, rangeMsg, model.Sensor5Min, model.Sensor5Max, true, -2000, Res2Str("unused"), controller.recent_data[12] == -2000);
        }

        private void btnSensor6LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor6Min, model.Sensor6Max, model.Sensor6Unit);
            string name = string.Format("{0} {1}", names["S6"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor6, model.Sensor6Unit, 0xd5, 10, rangeMsg, model.Sensor6Min, model.Sensor6Max, true, -2000, Res2Str("unused"), controller.recent_data[13] == -2000);
        }

        private void btnSensor7LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor7Min, model.Sensor7Max, model.Sensor7Unit);
            string name = string.Format("{0} {1}", names["S7"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor7, model.Sensor7Unit, 0xd6, 10, rangeMsg, model.Sensor7Min, model.Sensor7Max, true, -2000, Res2Str("unused"), controller.recent_data[14] == -2000);
        }

        private void btnSensor8LowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:{1:F1} ~ {2:F1}{3}", Res2Str("range"), model.Sensor8Min, model.Sensor8Max, model.Sensor8Unit);
            string name = string.Format("{0} {1}", names["S8"], Res2Str("lower_limit"));

            SetupControllerValue_SingleMatchedValue(name, model.LowerLimitSensor8, model.Sensor8Unit, 0xd7, 10, rangeMsg, model.Sensor8Min, model.Sensor8Max, true, -2000, Res2Str("unused"), controller.recent_data[15] == -2000);
        }

        /// <summary>
        /// Edits sensor 1's calibration at 0xd8; sensors 2 to 8 use 0xd9 to 0xdf. The range is
        /// fixed at -9.9 to 9.9 in the sensor's unit instead of the sensor's min and max. There is
        /// no unused choice, so these handlers call SetupControllerValue rather than the
        /// single-matched-value helper.
        /// </summary>
        private void btnSensor1CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor1Unit);
            string name = string.Format("{0} {1}", names["S1"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor1, model.Sensor1Unit, 0xd8, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor2CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor2Unit);
            string name = string.Format("{0} {1}", names["S2"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor2, model.Sensor2Unit, 0xd9, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor3CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor3Unit);
            string name = string.Format("{0} {1}", names["S3"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor3, model.Sensor3Unit, 0xda, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor4CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor4Unit);
            string name = string.Format("{0} {1}", names["S4"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor4, model.Sensor4Unit, 0xdb, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor5CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor5Unit);
            string name = string.Format("{0} {1}", names["S5"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor5, model.Sensor5Unit, 0xdc, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor6CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor6Unit);
            string name = string.Format("{0} {1}", names["S6"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor6, model.Sensor6Unit, 0xdd, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor7CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor7Unit);
            string name = string.Format("{0} {1}", names["S7"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor7, model.Sensor7Unit, 0xde, 10, rangeMsg, -9.9, 9.9);
        }

        private void btnSensor8CalTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}:-9.9 ~ 9.9{1}", Res2Str("range"), model.Sensor8Unit);
            string name = string.Format("{0} {1}", names["S8"], Res2Str("calibration"));

            SetupControllerValue(name, model.CalSensor8, model.Sensor8Unit, 0xdf, 10, rangeMsg, -9.9, 9.9);
        }

        /// <summary>
        /// Each use button passes its sensor's bit in the shared enable byte, doubling from 0x01
        /// for S1 up to 0x80 for S8.
        /// </summary>
        private void btnSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S1"], 0x01);
        }

        private void btnSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S2"], 0x02);
        }

        private void btnSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S3"], 0x04);
        }

        private void btnSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S4"], 0x08);
        }

        private void btnSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S5"], 0x10);
        }

        private void btnSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S6"], 0x20);
        }

        private void btnSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S7"], 0x40);
        }

        private void btnSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            UseSensor(controller, names["S8"], 0x80);
        }

        /// <summary>
        /// Toggles one sensor's enable bit after the user confirms. The change is refused while the
        /// controller is running. Otherwise the current state is read from recent_data[26], the
        /// user is asked about the opposite state, and the whole byte, with only that bit changed,
        /// is written to address 0xe2.
        /// </summary>
        private void UseSensor(Common.Controller controller, string sensor_name, byte maskValue)
        {
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }


            // Any nonzero result of the bit test means the sensor is in use, so the question
            // offers the opposite state.
            bool bUsed = (controller.recent_data[26] & maskValue) > 0;
            MessageBoxResult ret;
            if (bUsed) ret = MessageBox.Show(string.Format("{0} {1} : {2}?", sensor_name, Res2Str("changed"), Res2Str("unused")), Res2Str("sensor_using"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else ret = MessageBox.Show(string.Format("{0} {1} : {2}?", sensor_name, Res2Str("changed"), Res2Str("used")), Res2Str("sensor_using"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the controller unchanged.
            if (ret == MessageBoxResult.No) return;

            bUsed = !bUsed;

            // Clears this sensor's bit, keeps the other seven, and sets the bit again only if the
            // sensor is being enabled. With recent_data[26] = 0x05 and mask 0x02: 0x05 & 0xFD =
            // 0x05, plus 0x02 gives 0x07. To turn off mask 0x01: 0x05 & 0xFE = 0x04, which is
            // written as is.
            byte notMask = (byte)~maskValue;
            double newVal = (ushort)(controller.recent_data[26] & notMask);

            if (bUsed) newVal += (ushort)maskValue;

            string msg = string.Format("{0} {1} : {2}", sensor_name, Res2Str("changed"), bUsed ? Res2Str("used") : Res2Str("unused"));

            if (SetValueForController(0xe2, newVal, msg))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Edits the high-temperature alarm delay at 0xe0, accepting 1 to 500 seconds. Here 0, not
        /// -2000, is the unused choice, and it counts as selected when recent_data[24] is 0.
        /// </summary>
        private void btnHighTemperWarningSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("alarm_high_temper"), Res2Str("sensing_time"));

            SetupControllerValue_SingleMatchedValue(name, model.HighTempAlarmDelayTime, Res2Str("sec"), 0xe0, 1, rangeMsg, 1, 500, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        /// <summary>
        /// The low-temperature counterpart, at 0xe1 and read from recent_data[25].
        /// </summary>
        private void btnLowTemperWarningSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string name = string.Format("{0} {1}", Res2Str("alarm_low_temper"), Res2Str("sensing_time"));

            SetupControllerValue_SingleMatchedValue(name, model.LowTempAlarmDelayTime, Res2Str("sec"), 0xe1, 1, rangeMsg, 1, 500, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        /// <summary>
        /// Edits the DI1 sensing time at 0xe4 from recent_data[28]; DI2 below uses 0xe5 and
        /// recent_data[29]. Both accept 1 to 500 seconds, with 0 as unused.
        /// </summary>
        private void btnDI1SensingTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string name = string.Format("DI1 {0}", Res2Str("sensing_time"));

            SetupControllerValue_SingleMatchedValue(name, model.ISTDI1, Res2Str("sec"), 0xe4, 1, rangeMsg, 1, 500, true, 0, Res2Str("unused"), controller.recent_data[28] == 0);
        }

        private void btnDI2SensingTime_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}: 1~500{1}", Res2Str("range"), Res2Str("sec"));
            string name = string.Format("DI2 {0}", Res2Str("sensing_time"));

            SetupControllerValue_SingleMatchedValue(name, model.ISTDI2, Res2Str("sec"), 0xe5, 1, rangeMsg, 1, 500, true, 0, Res2Str("unused"), controller.recent_data[29] == 0);
        }

        /// <summary>
        /// Edits the outage recovery time at 0xea from recent_data[34]. Its range is 1 to 250
        /// seconds rather than 500, and 0 means unused.
        /// </summary>
        private void btnPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string rangeMsg = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamOutageRecovery, Res2Str("sec"), 0xea, 1, rangeMsg, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        /// <summary>
        /// Offers three choices stored as 0, 1 and 2, labeled with the localized x_1, x_10 and
        /// x_100 texts. The current choice comes from recent_data[32], and the new one goes to
        /// 0xe8.
        /// </summary>
        private void btnVoltageMagnification_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("x_1"));
            items.Add(1, Res2Str("x_10"));
            items.Add(2, Res2Str("x_100"));
            SetupControllerListValue(Res2Str("voltage_magnification"), controller.recent_data[32], 0xe8, true, items);
        }

        /// <summary>
        /// Sensors 1 to 4 share the unit word recent_data[30], written at 0xe6, and sensors 5 to 8
        /// share recent_data[31] at 0xe7. The last argument picks the 4-bit slot within that word.
        /// </summary>
        private void btnSensorUnit1_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 0xe6, 0);
        }

        private void btnSensorUnit2_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 0xe6, 1);
        }

        private void btnSensorUnit3_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 0xe6, 2);
        }

        private void btnSensorUnit4_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[30], 0xe6, 3);
        }

        private void btnSensorUnit5_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 0xe7, 0);
        }

        private void btnSensorUnit6_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 0xe7, 1);
        }

        private void btnSensorUnit7_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 0xe7, 2);
        }

        private void btnSensorUnit8_Click(object sender, RoutedEventArgs e)
        {
            SettingSensorUnit(controller.recent_data[31], 0xe7, 3);
        }

        /// <summary>
        /// Edits one 4-bit unit field inside a word shared by four sensors. The shift is index × 4,
        /// and the mask covers those four bits. For example, index 2 gives shift 8 and mask 0x0F00,
        /// so for curValue 0x0312 the field holds 3. The mask, width 4 and shift go to the
        /// multi-bit list helper together with the full current word.
        /// </summary>
        private void SettingSensorUnit(int curValue, ushort address, int index)
        {
            string sname = string.Format("S{0}", index + 1);

            int shift = index * 4;
            int mulValue = 0xf << shift;

            string name = string.Format("{0} {1}", names[sname], Res2Str("unit"));

            // The four choices are stored as field values 0 to 3, labeled 150℃, 50℃ and the
            // localized pressure and voltage words.
            ListValueItems items = new ListValueItems();
            items.Add(0, "150℃");
            items.Add(1, "50℃");
            items.Add(2, Res2Str("pressure"));
            items.Add(3, Res2Str("voltage"));

            ChangeControllerListValueSetupForMultiBits(name, curValue, address, true, items, mulValue, 4, shift);
        }
        #endregion Button Clicks

        /// <summary>
        /// Resets the model through its Init. The graph point lists are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Flips the flag first, then plays the storyboard for the new state, so clicks alternate
        /// between show and hide, starting with show.
        /// </summary>
        private void btnShowSettingPanel_Click(object sender, RoutedEventArgs e)
        {
            bShowSettingPanel = !bShowSettingPanel;
            if (bShowSettingPanel) sbShowSettingPanel.Begin();
            else sbHideSettingPanel.Begin();
        }
    }
}
