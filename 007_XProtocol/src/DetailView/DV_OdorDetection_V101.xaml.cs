/*
 * Code-behind for a detail view of an odor-detection controller: it plots twelve time-stamped
 * series on a realtime plotter, refreshes a XAML-bound model from raw controller bytes, and sends
 * settings back when buttons are clicked. UpdateUI is the refresh entry point. It hands the byte
 * array to the model, shows or collapses three groups of grid rows depending on each gas sensor's
 * status text, then queues UpdateRealtimeGraph on the plotter's dispatcher. That graph step drops
 * points older than the configured window and appends one point per active series from the model's
 * current values. Init must follow InitializeComponent, because it reads the model resource and
 * the plotter that the loaded XAML provides.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.DetailView.Models;
using Common;
using HVACControlLibrary;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_OdorDetection_V101.xaml 에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_OdorDetection_V101 : BaseDetailView
    {
        /// <summary>
        /// Line colors indexed in the same order as the rtgraph collections, so Init pairs
        /// rt_colors[0] with rtgraph_col1, rt_colors[1] with rtgraph_col2, and so on. Thirteen
        /// entries exist but Init reads indexes 0 to 11.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Taken from the view's XAML resources in Init. UpdateUI, UpdateRealtimeGraph and
        /// InitializeUI all dereference it, so Init must have found it first.
        /// </summary>
        DV_OdorDetection_V101Model model;

        /// <summary>
        /// One point buffer per plotted line, in the order of the AddLineGraph calls. Columns 1 to
        /// 3 are the first gas group, 4 to 6 the external readings, 7 to 9 the current readings,
        /// then 10 is TVOC, 11 temperature and 12 humidity. Points are appended at the tail and
        /// trimmed from the head, so index 0 always holds the oldest point.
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
        private ObservableCollection<RealtimeGraphItem> rtgraph_col10;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col11;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col12;

        /// <summary>
        /// Leaves controller unset. UpdateUI then returns at once, and the power quick button shows
        /// an error instead of sending anything.
        /// </summary>
        public DV_OdorDetection_V101()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs, and its name is written into the header text
        /// block.
        /// </summary>
        public DV_OdorDetection_V101(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init()
        {
            // The as cast yields null if the resource is missing or has another type; the later
            // calls on model would then throw.
            model = this.Resources["model"] as DV_OdorDetection_V101Model;

            rt_colors = new Color[13];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(75, 95, 95);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            rt_colors[8] = Color.FromRgb(88, 0, 120);
            rt_colors[9] = Color.FromRgb(88, 88, 120);
            rt_colors[10] = Color.FromRgb(0, 255, 88);
            rt_colors[11] = Color.FromRgb(0, 0, 255);
            rt_colors[12] = Color.FromRgb(255, 127, 0);

            // The collections are created before the graphs are added because each data source
            // below wraps its collection object directly.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col11 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col12 = new ObservableCollection<RealtimeGraphItem>();

            // The plotter keeps the data source built over each collection. Later Add and RemoveAt
            // calls on these same collections are therefore what feed and prune the lines; the
            // graphs are never re-added.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("ammonia_in_cattle_shed"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("hydrogen_sulfide_in_axons"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("carbon_monoxide_in_axon"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("external_ammonia"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("external_hydrogen_sulfide"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("external_carbon_monoxide"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("ammonia_now"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("hydrogen_sulfide_at_present"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("carbon_monoxide_at_present"));
            // This label is a literal string, while every other series name comes from the
            // resource lookup.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, "TVOC");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col11), rt_colors[10], 2, Res2Str("current_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col12), rt_colors[11], 2, Res2Str("current_humi"));
        }

        /// <summary>
        /// Builds a data source that the plotter reads item by item. X is the item's Date converted
        /// through dateAxis, so all twelve series share the one time axis. Y is the item's Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Does nothing without a controller. The model is updated first so that the sensor status
        /// strings compared below reflect the new data. The row changes and the graph update may
        /// both run later on the UI thread, so the graph reads model values at the moment the
        /// dispatcher executes it, not the moment this method returns.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;

            model.Update(data);

            // Each gas controls three rows: rdf1, rdf4 and rdf7 for the first gas, rdf2, rdf5 and
            // rdf8 for the second, rdf3, rdf6 and rdf9 for the third. Rows are hidden only when
            // the status equals the localized "unused" text. Any other text shows them, but
            // UpdateRealtimeGraph plots that gas only when the status equals "used".
            if (model.AmmoniaSensor == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(rdf1, false);
                ShowTHCurrentInCurValuesPanel(rdf4, false);
                ShowTHCurrentInCurValuesPanel(rdf7, false);
            }
            else
            {
                ShowTHCurrentInCurValuesPanel(rdf1, true);
                ShowTHCurrentInCurValuesPanel(rdf4, true);
                ShowTHCurrentInCurValuesPanel(rdf7, true);
            }

            if (model.Hydrogen_sulfide_Sensor == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(rdf2, false);
                ShowTHCurrentInCurValuesPanel(rdf5, false);
                ShowTHCurrentInCurValuesPanel(rdf8, false);
            }
            else
            {
                ShowTHCurrentInCurValuesPanel(rdf2, true);
                ShowTHCurrentInCurValuesPanel(rdf5, true);
                ShowTHCurrentInCurValuesPanel(rdf8, true);
            }

            if (model.Carbon_monoxide_Sensor == Res2Str("unused"))
            {
                ShowTHCurrentInCurValuesPanel(rdf3, false);
                ShowTHCurrentInCurValuesPanel(rdf6, false);
                ShowTHCurrentInCurValuesPanel(rdf9, false);
            }
            else
            {
                ShowTHCurrentInCurValuesPanel(rdf3, true);
                ShowTHCurrentInCurValuesPanel(rdf6, true);
                ShowTHCurrentInCurValuesPanel(rdf9, true);
            }

            // The graph collections feed the plotter, so they are changed on the plotter's
            // dispatcher thread. BeginInvoke queues the work and returns without waiting for it.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private delegate void ShowControlDelegate(FrameworkElement element, bool bShow);
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Runs the change immediately when called on the row's owning thread; otherwise it queues
        /// it on that thread's dispatcher, where it takes effect after the caller has moved on.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new Object[] { rdef, bShow });
        }

        /// <summary>
        /// A shown row gets a fixed 45-pixel height. A hidden row gets zero height, which collapses
        /// it while leaving its content in the grid.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Takes one timestamp up front so every point appended in this pass carries the same Date
        /// across all series.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            DateTime newDate = DateTime.Now;

            // Any exception while trimming or appending is caught and discarded below. The
            // collections then stay as far as the pass got, and no message is shown.
            try
            {
                // The window is RealtimeGraphWidth minutes, converted to seconds. For example, a
                // width of 10 removes head points more than 600 seconds old. The loop stops at the
                // first point still inside the window, because every later point is newer. The
                // same pattern repeats for each of the twelve collections.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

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

                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col8[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col9.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col9[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col9.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col10.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col10[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col10.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col11.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col11[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col11.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col12.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col12[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col12.RemoveAt(0);
                    else
                        break;
                }

                // If the clock has not moved past the newest point in rtgraph_col1, for example
                // when two queued updates run within one clock tick, the whole append step is
                // skipped. Only column 1 is checked, so when that column is empty the guard does
                // not apply.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (newDate <= last.Date)
                        return;
                }

                // Each gas's three series are appended only when its status equals the localized
                // "used" text. While a gas is off, its lines get no new points and drain away as
                // the trimming above removes old ones.
                if (model.AmmoniaSensor == Res2Str("used"))
                {
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dAmmonia_in_cattle_shed });
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dExternal_ammonia });
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dAmmonia_now });
                }

                if (model.Hydrogen_sulfide_Sensor == Res2Str("used"))
                {
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dHydrogen_sulfide_in_axons });
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dExternal_hydrogen_sulfide });
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dHydrogen_sulfide_at_present });
                }

                if (model.Carbon_monoxide_Sensor == Res2Str("used"))
                {
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dCarbon_monoxide_in_axon });
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dExternal_carbon_monoxide });
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dCarbon_monoxide_at_present });
                }

                // TVOC, temperature and humidity have no status check and are appended on every
                // pass that gets this far.
                rtgraph_col10.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dCurrentTVOC });
                rtgraph_col11.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dCurrentTemp });
                rtgraph_col12.Add(new RealtimeGraphItem() { Date = newDate, Rate = model.dCurrentHumi });
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Resets the displayed values by reinitializing the model; the graph collections are not
        /// cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region Quick Buttons
        /// <summary>
        /// Refuses to act without a controller and shows a localized error instead. Otherwise it
        /// sends command 245, using the current state read from controller.recent_data[45] together
        /// with the fixed arguments 2 and 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(245, (ushort)controller.recent_data[45], 2, 1);
        }
        #endregion


        /// <summary>
        /// Each setting handler builds a localized range hint and passes it, along with a unit, a
        /// command number, a factor and the minimum and maximum, to SetupControllerValue. Here the
        /// factor 10.0 goes with a range text showing one decimal place, from 0.0 to 100.0 ppm.
        /// </summary>
        private void btnSetupAmmonia_settings_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:0.0 ~ 100.0ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 246, 10.0, strFormat, 0, 100);
        }

        /// <summary>
        /// Same pattern for command 247: factor 10.0, bounds 0.1 to 10, with one decimal in the
        /// hint.
        /// </summary>
        private void btnSetupAmmonia_deviation_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:0.1 ~ 10.0ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 247, 10.0, strFormat, 0.1, 10);
        }

        /// <summary>
        /// A factor of 100.0 goes with a two-decimal range text, 0.00 to 10.00 ppm, for command
        /// 248.
        /// </summary>
        private void btnSetupHydrogen_sulfide_setting_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:0.00 ~ 10.00ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 248, 100.0, strFormat, 0, 10);
        }

        /// <summary>
        /// Command 249 uses factor 100.0 with bounds 0 to 1, matching the 0.01 to 1.00 ppm hint
        /// text.
        /// </summary>
        private void btnSetupHydrogen_sulfide_deviation_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:0.01 ~ 1.00ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 249, 100.0, strFormat, 0, 1);
        }

        /// <summary>
        /// A factor of 1 goes with whole-number ppm, 0 to 1000, for command 250.
        /// </summary>
        private void btnSetupCarbon_monoxide_setting_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:0 ~ 1000ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 250, 1, strFormat, 0, 1000);
        }

        /// <summary>
        /// Command 251 uses whole ppm from 0 to 100, with factor 1.
        /// </summary>
        private void btnSetupCarbon_monoxide_deviation_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:0 ~ 100ppm", Res2Str("range"));

            SetupControllerValue(sender, "ppm", 251, 1, strFormat, 0, 100);
        }

        /// <summary>
        /// Command 260 is shared by six buttons, each passing a different single-bit mask: 1, 2, 4,
        /// 8, 16 and 32. This one uses bit 1. The mask is passed twice, with the localized "used"
        /// and "unused" labels.
        /// </summary>
        private void btnSetupAmmonia_control_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 260;
            ushort ctrl_value = 1;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Same command 260, here with mask 2.
        /// </summary>
        private void btnSetupHydrogen_sulfide_control_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 260;
            ushort ctrl_value = 2;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Same command 260, here with mask 4.
        /// </summary>
        private void btnSetupCarbon_monoxide_control_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 260;
            ushort ctrl_value = 4;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Commands 252, 253 and 254 each take whole minutes from 1 to 600, with factor 1 and the
        /// localized minute label used both as the unit and in the hint.
        /// </summary>
        private void btnAxial_yarn_measurement_time_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(sender, Res2Str("minute"), 252, 1, strFormat, 1, 600);
        }

        private void btnExternal_measurement_time_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(sender, Res2Str("minute"), 253, 1, strFormat, 1, 600);
        }

        private void btnsuspend_time_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue(sender, Res2Str("minute"), 254, 1, strFormat, 1, 600);
        }

        /// <summary>
        /// Uses the variant that also takes an offset of 0, the localized "unused" label and a
        /// flag. The flag is true when controller.recent_data[55] is 0. The range is 0 to 100
        /// minutes for command 255.
        /// </summary>
        private void btnInitial_measurement_exclusion_time_Click(object sender, RoutedEventArgs e)
        {
            double offset = 0;
            string strFormat = string.Format("{0} : 0~100{1}", Res2Str("range"), Res2Str("minute"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 255, 1, strFormat, 0, 100, true, offset, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        /// <summary>
        /// Command 256 takes whole seconds from 1 to 600.
        /// </summary>
        private void btnDelay_in_external_conversion_of_axons_Click(object sender, RoutedEventArgs e)
        {
            string strFormat = string.Format("{0}:1 ~ 600{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), 256, 1, strFormat, 1, 600);
        }

        /// <summary>
        /// Same variant as the exclusion-time handler, for command 258. The range is 0 to 250
        /// seconds, and the flag is true when controller.recent_data[58] is 0.
        /// </summary>
        private void btnOutagerecovery_Click(object sender, RoutedEventArgs e)
        {
            double offset = 0;
            string strFormat = string.Format("{0} : 0~250{1}", Res2Str("range"), Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 258, 1, strFormat, 0, 250, true, offset, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Bit 8 of command 260, labelled used or unused like the gas control buttons.
        /// </summary>
        private void btnAmmoniaSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 260;
            ushort ctrl_value = 8;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 16 of command 260.
        /// </summary>
        private void btnHydrogen_sulfide_Sensor_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 260;
            ushort ctrl_value = 16;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 32 of command 260.
        /// </summary>
        private void btnCarbon_monoxide_Sensor_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 260;
            ushort ctrl_value = 32;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// A separate command, 261, with mask 1. Its two states are labelled with the literal texts
        /// N.C and N.O instead of localized used and unused.
        /// </summary>
        private void btnOdor_reduction_device_Click(object sender, RoutedEventArgs e)
        {
            ushort ctrl_type = 261;
            ushort ctrl_value = 1;

            SettingBitValue3(sender, ctrl_type, ctrl_value, ctrl_value, "N.C", "N.O");
        }


    }
}
