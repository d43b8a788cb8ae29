/*
 * Drives a detail view for one controller: it plots eight temperature channels over a sliding time
 * window, and it turns each settings button into a setup dialog that writes one controller
 * address, one bit inside an address, or a whole weekly schedule. Each received frame goes through
 * UpdateUI. There the model parses the bytes, and the current values are then posted to the
 * plotter's dispatcher, where old points are trimmed, new points appended and the set of attached
 * line graphs brought in line with the sensor-use flags. The handlers read the controller's
 * current value for address N from recent_data at index N - 200, so address 341 is read at index
 * 141 and address 340 at index 140. Init must have run before UpdateUI, because it fetches the
 * model and creates the collections and graphs that every later tick uses.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AHHitPumpDDC470SSTECHV120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AHHitPumpDDC470SSTECHV120 : BaseDetailView
    {
        /// <summary>
        /// View model taken from the XAML resource named "model" in Init. It parses each frame in
        /// UpdateUI and supplies both the current channel values and the sensor-use flags that the
        /// graph tick reads.
        /// </summary>
        Models.DV_AHHitPumpDDC470SSTECHV120Model model;
        /// <summary>
        /// One point list per plotted channel, index-aligned with rt_colors and gragh: rtgraph_col1
        /// feeds gragh[0] and rtgraph_col8 feeds gragh[7]. After Init they are changed only inside
        /// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        /// <summary>
        /// Line colours filled in Init; entry i colours gragh[i].
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// The eight line graphs created in Init. The references stay here even while a graph is
        /// detached from the plotter, so the tick can take graphs off and put them back without
        /// creating new data sources.
        /// </summary>
        LineGraph[] gragh = new LineGraph[8];

        /// <summary>
        /// Builds the visual tree only. Init does not run on this path, so the model, the colours,
        /// the collections and the gragh entries stay null.
        /// </summary>
        public DV_AHHitPumpDDC470SSTECHV120()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The controller is stored before Init so that Init can copy its name into the model. The
        /// button handlers later read controller.recent_data through this field.
        /// </summary>
        public DV_AHHitPumpDDC470SSTECHV120(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }
        private void Init()
        {
            // The model is the instance declared in the XAML resources, so markup bindings and
            // this code share one object. The as-cast gives null if the resource has a different
            // type.
            model = (this.Resources["model"] as Models.DV_AHHitPumpDDC470SSTECHV120Model);
            // Without a controller, the model keeps whatever name it already had.
            if (controller != null) model.ControllerName = controller.Name;

            // Eight RGB colours, one per graph index. Each 0x00000000 + n term equals n.
            rt_colors = new Color[8];

            rt_colors[0] = Color.FromRgb(0x00000000 + 247, 0x00000000 + 219, 0x00000000 + 2);
            rt_colors[1] = Color.FromRgb(0x00000000 + 195, 0x00000000 + 0, 0x00000000 + 16);
            rt_colors[2] = Color.FromRgb(0x00000000 + 146, 0x00000000 + 0, 0x00000000 + 51);
            rt_colors[3] = Color.FromRgb(0x00000000 + 47, 0x00000000 + 79, 0x00000000 + 126);
            rt_colors[4] = Color.FromRgb(0x00000000 + 37, 0x00000000 + 124, 0x00000000 + 123);
            rt_colors[5] = Color.FromRgb(0x00000000 + 76, 0x00000000 + 103, 0x00000000 + 13);
            rt_colors[6] = Color.FromRgb(0x00000000 + 42, 0x00000000 + 59, 0x00000000 + 53);
            rt_colors[7] = Color.FromRgb(0x00000000 + 130, 0x00000000 + 112, 0x00000000 + 38);

            // Each collection starts empty and is handed to its data source below. Later ticks
            // append to and trim these same instances instead of replacing them, which is how the
            // graphs see new data.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each AddLineGraph call attaches a graph to the plotter with thickness 2.0 and a
            // legend caption, and returns the LineGraph kept in gragh. This order sets the initial
            // child order, and the rebuild in UpdateRealtimeGraphCall reproduces it by re-adding
            // graphs by index.
            gragh[0] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2.0, "탱크온도");
            gragh[1] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2.0, "탱크 입수 온도");
            gragh[2] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2.0, "탱크 출수 온도");
            gragh[3] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2.0, "탱크 부하 온도");
            gragh[4] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2.0, "입구1 온도");
            gragh[5] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2.0, "출구1 온도");
            gragh[6] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2.0, "입구2 온도");
            gragh[7] = this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2.0, "출구2 온도");

            // Moves the plotter's legend to the right edge.
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Builds a plotter data source over a point collection. X is the item's Date converted to
        /// a double through dateAxis, and Y is Rate. Init passes the same collection instances that
        /// UpdateRealtimeGraphCall later appends to and trims.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> _source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            _source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            _source.SetYMapping(ci => ci.Rate);
            return _source;
        }

        /// <summary>
        /// Sets a grid row's height from any thread. If the calling thread owns the row's
        /// dispatcher, the change is applied at once. Otherwise it is queued with BeginInvoke, so
        /// the call returns before the height changes.
        /// </summary>
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowMainValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), new object[] { rdef, bShow });
        }
        /// <summary>
        /// Delegate types used to marshal calls onto a dispatcher with BeginInvoke.
        /// </summary>
        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        /// <summary>
        /// Height 0 collapses the row while keeping it in the grid, and 45 is the shown height.
        /// </summary>
        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Entry point for each received frame. The model parses the bytes first, so the values
        /// read right after come from this frame. The eight values go to the graph in channel
        /// order, tank temperature first and exit 2 last, matching rtgraph_col1 to rtgraph_col8.
        /// The five flags follow, with bSensorUseMC8NT first.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            UpdateRealtimeGraph(
                model.dCurValTankTemp,
                model.dCurValTankInTemp,
                model.dCurValTankOutTemp,
                model.dCurValTankLoadTemp,
                model.dCurValEntrance1Temp,
                model.dCurValExit1Temp,
                model.dCurValEntrance2Temp, 
                model.dCurValExit2Temp,model.bSensorUseMC8NT, model.bSensorUseTankTemp, model.bSensorUseTankInTemp, model.bSensorUseTankOutTemp, model.bSensorUseTankLoadTemp);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, bool nUseSensor1, bool nUseSensor2, bool nUseSensor3, bool nUseSensor4, bool nUseSensor5);
        /// <summary>
        /// Queues the graph tick on the plotter's dispatcher and returns at once, so UpdateUI may
        /// be called from a non-UI thread. The arguments are boxed into an object array, and its
        /// order must match the delegate's parameter list exactly or the invoke fails.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, bool nUseSensor1, bool nUseSensor2, bool nUseSensor3, bool nUseSensor4, bool nUseSensor5)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, nUseSensor1, nUseSensor2, nUseSensor3, nUseSensor4, nUseSensor5 });
        }
        /// <summary>
        /// Runs on the UI thread. First it drops points older than the window. It then stops if the
        /// clock has not moved past the newest point of the first channel. Otherwise it appends one
        /// point per enabled channel and makes the plotter's attached graphs match the enable
        /// flags. The enable flags are read from the model at this moment, not from the nUseSensor
        /// parameters. Any exception ends the tick silently, leaving the collections as far as they
        /// got.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, bool nUseSensor1, bool nUseSensor2, bool nUseSensor3, bool nUseSensor4, bool nUseSensor5)
        {
            // One timestamp is shared by every point appended in this tick, so all channels line
            // up on the same X value.
            DateTime dtNow = DateTime.Now;
            try
            {
                // Points are appended at the end with the tick's time, so the oldest point is at
                // index 0, and removal stops at the first point still inside the window. Example:
                // with RealtimeGraphWidth 5 the window is 300 s, so a point 301 s old is removed
                // and a point 299 s old ends the loop. Age is measured against a fresh
                // DateTime.Now, not dtNow.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col1[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Each collection is trimmed on its own. A channel that was disabled for a while
                // has no recent points, so after enough time it can be empty while the others are
                // not.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col2[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col3[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col4[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col5[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col6[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col7[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                // The window width is read from XProtocolManager on every iteration, so a changed
                // width takes effect on the next tick for all eight channels.
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem rgtg = rtgraph_col8[0];
                    if ((DateTime.Now - rgtg.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                // Skips a tick whose time is not later than the newest point, for example two
                // queued ticks that read the same clock value. Only the first collection is
                // checked. If it is empty, for instance because its sensor is off and its old
                // points have aged out, nothing is skipped.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtNow <= lastitem.Date) return;
                }

                // Enable flag per graph index. Graphs 0 to 3 follow their own tank sensor flags.
                // Graphs 4 to 7, the two inlet/outlet pairs, all follow bSensorUseMC8NT, so those
                // four appear and disappear together.
                bool[] g_Use = new bool[8] { model.bSensorUseTankTemp, model.bSensorUseTankInTemp, model.bSensorUseTankOutTemp, model.bSensorUseTankLoadTemp, model.bSensorUseMC8NT, model.bSensorUseMC8NT, model.bSensorUseMC8NT, model.bSensorUseMC8NT };
                // A disabled channel gets no point this tick. The graph therefore shows a gap
                // rather than a zero, while its existing points keep ageing out above.
                if (g_Use[0]) rtgraph_col1.Add(new RealtimeGraphItem { Date = dtNow, Rate = value1 });
                if (g_Use[1]) rtgraph_col2.Add(new RealtimeGraphItem { Date = dtNow, Rate = value2 });
                if (g_Use[2]) rtgraph_col3.Add(new RealtimeGraphItem { Date = dtNow, Rate = value3 });
                if (g_Use[3]) rtgraph_col4.Add(new RealtimeGraphItem { Date = dtNow, Rate = value4 });
                if (g_Use[4]) rtgraph_col5.Add(new RealtimeGraphItem { Date = dtNow, Rate = value5 });
                if (g_Use[5]) rtgraph_col6.Add(new RealtimeGraphItem { Date = dtNow, Rate = value6 });
                if (g_Use[6]) rtgraph_col7.Add(new RealtimeGraphItem { Date = dtNow, Rate = value7 });
                if (g_Use[7]) rtgraph_col8.Add(new RealtimeGraphItem { Date = dtNow, Rate = value8 });

                // The first pass only detects whether any graph's attached state differs from its
                // flag. A graph counts as attached when the plotter's Children list contains it.
                bool bChangeGraph = false;
                int nSubIdx = -1;
                for (int i = 0; i < 8; i++)
                {
                    // The two empty branches are the consistent cases: enabled and attached, or
                    // disabled and detached. Any other case marks a rebuild as needed and ends the
                    // scan.
                    if (g_Use[i] && realtimePlotter.Children.IndexOf(gragh[i]) != -1)
                    {
                    }
                    else
                        if (!g_Use[i] && realtimePlotter.Children.IndexOf(gragh[i]) == -1)
                    {
                    }
                    else
                    {
                        bChangeGraph = true;
                        break;
                    }
                }
                // Rebuild: detach every attached graph, then attach the enabled ones in index
                // order, so the plotter's child order follows index order. Re-adding only the
                // changed graph would put it after all the others. Example: with flags
                // 1,1,0,0,0,0,0,0 and only gragh[0] attached, the rebuild ends with gragh[0] then
                // gragh[1].
                if (bChangeGraph)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        nSubIdx = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (nSubIdx != -1)
                        {
                            gragh[i].RemoveFromPlotter();
                        }
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        // After the removal loop no graph should still be attached. This IndexOf
                        // check keeps a graph from being added twice.
                        nSubIdx = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (g_Use[i] && nSubIdx == -1)
                        {
                            gragh[i].AddToPlotter(realtimePlotter);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Reset hook from the base class. It resets only the model, so points already in the
        /// collections stay plotted.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region IMPLEMENT BUTTON CLICK

        /// <summary>
        /// Run mode at address 341, current value from recent_data[141]. List value 0 is cooling
        /// and 1 is heating.
        /// </summary>
        private void btnRunMode_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 341;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("cooling"));
            _listItems.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Cooling set temperature at address 342, -20.0 to 80.0 ℃ with factor 10. The F1 formats
        /// print one decimal, giving text such as &lt;range caption&gt;:-20.0~80.0℃, even though
        /// the upper bound is passed as the integer 80.
        /// </summary>
        private void btnCoolingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 342;
            double min = -20.0, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Heating set temperature at address 344, with the same limits and factor as the cooling
        /// setting at 342. Address 343, between them, is the cooling deviation.
        /// </summary>
        private void btnHeatingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 344;
            double min = -20.0, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Cooling deviation at address 343, 0.1 to 10.0 ℃. The 0.1 minimum keeps zero out of
        /// range, unlike the delays that allow 0 as an "unused" value.
        /// </summary>
        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 343;
            double min = 0.1, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Heating deviation at address 345, with the same limits as the cooling deviation at 343.
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 345;
            double min = 0.1, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Weekly schedule editor. The dialog is pre-filled from the model. On OK, the settings are
        /// written to the controller unless bit 0 of the cached status word at recent_data[140]
        /// (address 340) is set; in that case a message is shown and nothing is written.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC schwnd = new SetupWindows.ScheduleWndForHVAC();
            // Checkboxes are only ever set to checked here. A false model flag leaves the checkbox
            // in whatever state the dialog's markup gives it.
            if (model.bUseSchedule) schwnd.chkUseSchedule.IsChecked = true;
            if (model.ScheduleUseSun) schwnd.chkSundayUse.IsChecked = true;
            // Start and end times travel as combo-box indices, not clock values, and the same
            // index is written back unchanged.
            schwnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            schwnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;
            if (model.ScheduleUseMon) schwnd.chkMondayUse.IsChecked = true;
            schwnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            schwnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;
            if (model.ScheduleUseTue) schwnd.chkTuesdayUse.IsChecked = true;
            schwnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            schwnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;
            if (model.ScheduleUseWed) schwnd.chkWednsdayUse.IsChecked = true;
            schwnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday ;
            schwnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday ;
            if (model.ScheduleUseThu) schwnd.chkThursdayUse.IsChecked = true;
            schwnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            schwnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;
            if (model.ScheduleUseFri) schwnd.chkFridayUse.IsChecked = true;
            schwnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            schwnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;
            if (model.ScheduleUseSat) schwnd.chkSaturdayUse.IsChecked = true;
            schwnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            schwnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;
            // ShowDialog returns a nullable bool, and .Value is true only when the dialog was
            // closed with OK.
            if (schwnd.ShowDialog().Value)
            {
                // The running check happens after the dialog closes, so the user can edit freely
                // and learns only on OK that changes are refused. It uses the cached status value,
                // not a fresh read.
                Int32 nStateSystem = controller.recent_data[140];
                bool bOnAir = ((nStateSystem & 1) > 0);
                if (bOnAir)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort values = 0;
                // Write order: the use flag at 424, start indices Sunday to Saturday at 426 to
                // 432, end indices Sunday to Saturday at 433 to 439, and finally the day mask at
                // 425. Only that last write carries a change message. An unselected combo box has
                // index -1, which the ushort cast turns into 65535.
                SetValueForController(424, (byte)(schwnd.chkUseSchedule.IsChecked.Value == true ? 1 : 0));
                values = (ushort)(schwnd.cmbSundayStartTime.SelectedIndex);
                SetValueForController(426, values);
                values = (ushort)(schwnd.cmbMondayStartTime.SelectedIndex);
                SetValueForController(427, values);
                values = (ushort)(schwnd.cmbTuesdayStartTime.SelectedIndex);
                SetValueForController(428, values);
                values = (ushort)(schwnd.cmbWednsdayStartTime.SelectedIndex);
                SetValueForController(429, values);
                values = (ushort)(schwnd.cmbThursdayStartTime.SelectedIndex);
                SetValueForController(430, values);
                values = (ushort)(schwnd.cmbFridayStartTime.SelectedIndex);
                SetValueForController(431, values);
                values = (ushort)(schwnd.cmbSaturdayStartTime.SelectedIndex);
                SetValueForController(432, values);
                values = (ushort)(schwnd.cmbSundayEndTime.SelectedIndex);
                SetValueForController(433, values);
                values = (ushort)(schwnd.cmbMondayEndTime.SelectedIndex);
                SetValueForController(434, values);
                values = (ushort)(schwnd.cmbTuesdayEndTime.SelectedIndex);
                SetValueForController(435, values);
                values = (ushort)(schwnd.cmbWednsdayEndTime.SelectedIndex);
                SetValueForController(436, values);
                values = (ushort)(schwnd.cmbThursdayEndTime.SelectedIndex);
                SetValueForController(437, values);
                values = (ushort)(schwnd.cmbFridayEndTime.SelectedIndex);
                SetValueForController(438, values);
                values = (ushort)(schwnd.cmbSaturdayEndTime.SelectedIndex);
                SetValueForController(439, values);
                // Day mask with bit 0 for Sunday up to bit 6 for Saturday. Example: Monday and
                // Friday checked give 2 + 32 = 34. All seven days give 127, which fits the byte
                // cast below.
                values = 0;
                if (schwnd.chkSundayUse.IsChecked.Value) values += (1 << 0);
                if (schwnd.chkMondayUse.IsChecked.Value) values += (1 << 1);
                if (schwnd.chkTuesdayUse.IsChecked.Value) values += (1 << 2);
                if (schwnd.chkWednsdayUse.IsChecked.Value) values += (1 << 3);
                if (schwnd.chkThursdayUse.IsChecked.Value) values += (1 << 4);
                if (schwnd.chkFridayUse.IsChecked.Value) values += (1 << 5);
                if (schwnd.chkSaturdayUse.IsChecked.Value) values += (1 << 6);
                SetValueForController(425, (byte)values, Res2Str("changed_schedule"));
                // Confirmation shown once all sixteen writes have been issued.
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Control method at address 483 with three list values: temperature, pressure, and a third
        /// entry whose caption is a literal string rather than a resource key. This is the one list
        /// handler here that passes true as the fourth argument.
        /// </summary>
        private void btnControlWay3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 483;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("temper"));
            _listItems.Add(1, Res2Str("pressure"));
            _listItems.Add(2, "압력2");
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, true, _listItems);
        }

        /// <summary>
        /// 3-way valve set temperature at address 386, -20.0 to 80.0 ℃ with factor 10.
        /// </summary>
        private void btnSet3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 386;
            double min = -20.0, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Deviation for the 3-way valve set point, at address 387, 0.1 to 10.0 ℃.
        /// </summary>
        private void btnDev3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 387;
            double min = 0.1, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// 3-way valve pressure at address 484, 0 to 50 kg/㎠ with factor 10. Raw 0 is offered as
        /// the special "unused" value, and the last argument tells the dialog whether
        /// recent_data[284] currently holds it.
        /// </summary>
        private void btnHP3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 484;
            double min = 0, max = 50;
            string _unit = "kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Pressure deviation for 484, stored at 485, 0.1 to 10.0 kg/㎠ with factor 10.
        /// </summary>
        private void btnHPDev3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 485;
            double min = 0.1, max = 10.0;
            string _unit = "kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Calibration percentage at address 446, whole numbers -20 to 20 with factor 1. This range
        /// text has no fixed decimals, so it reads like &lt;range caption&gt;:-20~20%.
        /// </summary>
        private void btnCalc3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 446;
            double min = -20.0, max = 20.0;
            string _unit = "%";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Upper valve limit at 481. Its minimum is the current lower limit read from
        /// recent_data[282], which is address 482, so the upper limit cannot be set below the lower
        /// one. Example: a lower limit of 15 gives a range of 15 to 100%. Index 282 here is not
        /// address 282; the 200 offset applies.
        /// </summary>
        private void btnValveUpper3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 481;
            double min = controller.recent_data[282], max = 100.0;
            string _unit = "%";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Lower valve limit at 482. Its maximum is the current upper limit at recent_data[281]
        /// (address 481). Together with the handler above, this keeps lower ≤ upper as long as the
        /// cached values are current.
        /// </summary>
        private void btnValveLower3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 482;
            double min = 0.0, max = controller.recent_data[281];
            string _unit = "%";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Second valve's upper limit at 486. Its minimum is taken from the second lower limit at
        /// recent_data[287] (address 487).
        /// </summary>
        private void btnValveUpper23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 486;
            double min = controller.recent_data[287], max = 100.0;
            string _unit = "%";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Second valve's lower limit at 487. Its maximum is taken from recent_data[286] (address
        /// 486).
        /// </summary>
        private void btnValveLower23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 487;
            double min = 0.0, max = controller.recent_data[286];
            string _unit = "%";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Second valve pressure at 488, with the same rules as 484: 0 to 50 kg/㎠, factor 10, and
        /// raw 0 shown as unused.
        /// </summary>
        private void btnHP23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 488;
            double min = 0, max = 50;
            string _unit = "kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr-200] == 0);
        }
        /// <summary>
        /// Pressure deviation for 488, stored at 489, 0.1 to 10.0 kg/㎠.
        /// </summary>
        private void btnHPDev23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 489;
            double min = 0.1, max = 10.0;
            string _unit = "kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Second calibration at 447, next to 446, with the same whole-number range of -20 to 20%.
        /// </summary>
        private void btnCalc3WAY2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 447;
            double min = -20.0, max = 20.0;
            string _unit = "%";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Return-to-power delay at address 347, 0 to 250 s with factor 1. The special "unused"
        /// value 0 is also the range minimum, so 0 s and unused are one stored value.
        /// </summary>
        private void btnReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 347;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Stop delay at 348, same 0 to 250 s range with 0 as unused.
        /// </summary>
        private void btnStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 348;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Step delay at 349, same 0 to 250 s range with 0 as unused.
        /// </summary>
        private void btnStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 349;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Compressor restart delay at 350. Its ceiling is 600 s rather than 250, still with 0 as
        /// unused.
        /// </summary>
        private void btnCompRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 350;
            double min = 0, max = 600.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Mode change time at 351, 0 to 250 s with 0 as unused.
        /// </summary>
        private void btnModeChangeTime_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 351;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Pump operation at 353, current value from recent_data[153]: 0 manual, 1 auto.
        /// </summary>
        private void btnPumpOP_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 353;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("manual"));
            _listItems.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }
        /// <summary>
        /// Compressor 1 use flag at 354 (index 154): 0 unused, 1 used.
        /// </summary>
        private void btnComp1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 354;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Compressor 2 use flag at 355, same two list values as 354.
        /// </summary>
        private void btnComp2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 355;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Compressor alternation rule at 356, with three list values 0, 1 and 2.
        /// </summary>
        private void btnCompAlter_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 356;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("sequencial"));
            _listItems.Add(1, Res2Str("runtime"));
            _listItems.Add(2, Res2Str("simultaneous"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// 4-way output at 357: 0 cooling, 1 heating, the same captions as the run mode at 341.
        /// </summary>
        private void btnOutput4Way_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 357;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("cooling"));
            _listItems.Add(1, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// 4-way run state at 358: 0 stop, 1 run.
        /// </summary>
        private void btnRun4Way_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 358;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("stop2"));
            _listItems.Add(1, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Defrost use flags: 470 for system 1, 471 for system 2.
        /// </summary>
        private void btnDefrost1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 470;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Same list as 470, for address 471.
        /// </summary>
        private void btnDefrost2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 471;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Defrost cycles and run times are interleaved by address: cycle 1 at 472, cycle 2 at 473,
        /// run time 1 at 474, run time 2 at 475. The handlers here do not follow address order.
        /// Cycle range is 1 to 24 hours.
        /// </summary>
        private void btnDefrost1Cycle_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 472;
            double min = 1, max = 24;
            string _unit = Res2Str("hours");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Defrost 1 run time at 474, 1 to 60 minutes. Neither cycles nor run times accept 0.
        /// </summary>
        private void btnDefrost1Runtime_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 474;
            double min = 1, max = 60;
            string _unit = Res2Str("minute");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Defrost 2 cycle at 473, 1 to 24 hours.
        /// </summary>
        private void btnDefrost2Cycle_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 473;
            double min = 1, max = 24;
            string _unit = Res2Str("hours");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }
        /// <summary>
        /// Defrost 2 run time at 475, 1 to 60 minutes.
        /// </summary>
        private void btnDefrost2Runtime_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 475;
            double min = 1, max = 60;
            string _unit = Res2Str("minute");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }

        /// <summary>
        /// Compressor 1 stop temperature at 362, 0 to 150.0 ℃ with factor 10 and raw 0 as unused.
        /// Addresses 362 to 365 form the system 1 group, and 366 to 369 repeat it for system 2,
        /// four addresses higher.
        /// </summary>
        private void btnComp1StopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 362;
            double min = 0, max = 150.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 150, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);

        }
        /// <summary>
        /// First injection temperature for system 1, at 363, with the same limits as 362.
        /// </summary>
        private void btnINJ1_1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 363;
            double min = 0, max = 150.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 150, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);

        }
        /// <summary>
        /// Second injection temperature for system 1, at 364.
        /// </summary>
        private void btnINJ1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 364;
            double min = 0, max = 150.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 150, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Injection stop deviation for system 1 at 365, 0.1 to 10.0 ℃, with no unused value.
        /// </summary>
        private void btnINJ1StopDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 365;
            double min = 0.1, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// System 2 counterpart of 362, at 366.
        /// </summary>
        private void btnComp2StopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 366;
            double min = 0, max = 150.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 150, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// System 2 counterpart of 363, at 367.
        /// </summary>
        private void btnINJ2_1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 367;
            double min = 0, max = 150.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 150, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// System 2 counterpart of 364, at 368.
        /// </summary>
        private void btnINJ2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 368;
            double min = 0, max = 150.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 150, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// System 2 counterpart of 365, at 369.
        /// </summary>
        private void btnINJ2StopDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 369;
            double min = 0.1, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Injection output delay at 370, 0 to 250 s with 0 as unused.
        /// </summary>
        private void btnINJOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 370;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Plate setting at 371, with range text -10.1 to 20.0 ℃ and factor 10. The special
        /// "unused" raw value -101 is the minimum -10.1 times the 10 passed as the factor, which
        /// shows how shown and stored values relate: shown × 10 = raw. Choosing the minimum
        /// therefore means unused, one step below -10.0.
        /// </summary>
        private void btnPlate1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 371;
            double min = -10.1, max = 20.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 20, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -101, Res2Str("unused"), controller.recent_data[adr - 200] == -101);
        }
        /// <summary>
        /// Deviation for 371, stored at 372, 0.1 to 10 ℃.
        /// </summary>
        private void btnPlate1_2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 372;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Plate setting at 373, with the same -10.1 (raw -101) unused minimum as 371. Set points
        /// sit at odd addresses 371 to 377 and each deviation at the next even address.
        /// </summary>
        private void btnPlate1_3_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 373;
            double min = -10.1, max = 20.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 20, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -101, Res2Str("unused"), controller.recent_data[adr - 200] == -101);
        }
        /// <summary>
        /// Deviation for 373, stored at 374.
        /// </summary>
        private void btnPlate1_3Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 374;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Plate setting at 375, same rules as 371.
        /// </summary>
        private void btnPlate2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 375;
            double min = -10.1, max = 20.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 20, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -101, Res2Str("unused"), controller.recent_data[adr - 200] == -101);
        }
        /// <summary>
        /// Deviation for 375, stored at 376.
        /// </summary>
        private void btnPlate2_2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 376;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Plate setting at 377, same rules as 371.
        /// </summary>
        private void btnPlate2_3_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 377;
            double min = -10.1, max = 20.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 20, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -101, Res2Str("unused"), controller.recent_data[adr - 200] == -101);
        }
        /// <summary>
        /// Deviation for 377, stored at 378.
        /// </summary>
        private void btnPlate2_3Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 378;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Plate output delay at 379, 0 to 250 s with 0 as unused.
        /// </summary>
        private void btnPlateOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 379;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Condenser fan 1 step count at 380: 0 unused, 1 step1, 2 step2.
        /// </summary>
        private void btnCondensationFan1Step_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 380;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("step1"));
            _listItems.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Condenser fan 2 step count at 381, same three list values as 380.
        /// </summary>
        private void btnCondensationFan2Step_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 381;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("step1"));
            _listItems.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// Fan 1 pressure at 382, 0 to 50 Kg/㎠ with factor 10. Here 0 is an ordinary value with no
        /// unused meaning, unlike the valve pressures at 484 and 488.
        /// </summary>
        private void btnCondensationFan1HP_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 382;
            double min = 0, max = 50;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Fan 1 pressure deviation at 383, 0.1 to 10 Kg/㎠.
        /// </summary>
        private void btnCondensationFan1HPDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 383;
            double min = 0.1, max = 10;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Fan 2 pressure at 384, same limits as 382.
        /// </summary>
        private void btnCondensationFan2HP_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 384;
            double min = 0, max = 50;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Fan 2 pressure deviation at 385, same limits as 383.
        /// </summary>
        private void btnCondensationFan2HPDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 385;
            double min = 0.1, max = 10;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Tank load cooling temperature at 476, range text -20.1 to 80.0 ℃. Raw -201 (shown -20.1)
        /// is the unused value, following the same one-step-below-minimum pattern as the plate
        /// settings.
        /// </summary>
        private void btnTankLoadCoolingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 476;
            double min = -20.1, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -201, Res2Str("unused"), controller.recent_data[adr - 200] == -201);
        }
        /// <summary>
        /// Deviation for 476, stored at 477, 0.1 to 10 ℃.
        /// </summary>
        private void btnTankLoadCoolingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 477;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Tank load heating temperature at 478, same limits and unused value -201 as 476.
        /// </summary>
        private void btnTankLoadHeatingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 478;
            double min = -20.1, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -201, Res2Str("unused"), controller.recent_data[adr - 200] == -201);
        }
        /// <summary>
        /// Deviation for 478, stored at 479.
        /// </summary>
        private void btnTankLoadHeatingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 479;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Tank load stop deviation at 480, 0.1 to 10.0 ℃ with factor 10.
        /// </summary>
        private void btnTankLoadStopDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 480;
            double min = 0.1, max = 10;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Contact type per input, one bit each in the 16-bit word at 388. Pump is bit 0,
        /// compressor 1 bit 1, LP1 bit 2, HP1 bit 3, INT1 bit 4, DEF1 bit 5, and fans 1-1 and 1-2
        /// bits 6 and 7. The system 2 inputs use bits 8 to 14 and WFS bit 15. Word 389 continues
        /// with remote at bit 0 and cool/heat at bit 1. The same mask is passed twice to
        /// SettingBitValue3, with captions N.C and N.O.
        /// </summary>
        private void btnCPPump_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 0;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 1 of 388, mask 2.
        /// </summary>
        private void btnCPComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 1;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 2 of 388, mask 4.
        /// </summary>
        private void btnCPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 2;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 3 of 388, mask 8.
        /// </summary>
        private void btnCPHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 3;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 4 of 388, mask 16.
        /// </summary>
        private void btnCPINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 4;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 5 of 388, mask 32.
        /// </summary>
        private void btnCPDEF1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 5;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 6 of 388, mask 64.
        /// </summary>
        private void btnCPCFAN1_1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 6;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 7 of 388, mask 128, the last system 1 input.
        /// </summary>
        private void btnCPCFAN1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 7;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Bit 8 of 388, mask 256. Each system 2 bit is its system 1 bit plus 7, so compressor 1 at
        /// bit 1 maps to bit 8 and fan 1-2 at bit 7 maps to bit 14.
        /// </summary>
        private void btnCPComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 8;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 9 of 388, mask 512.
        /// </summary>
        private void btnCPLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 9;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 10 of 388, mask 1024.
        /// </summary>
        private void btnCPHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 10;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 11 of 388, mask 2048.
        /// </summary>
        private void btnCPINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 11;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 12 of 388, mask 4096.
        /// </summary>
        private void btnCPDEF2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 12;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 13 of 388, mask 8192.
        /// </summary>
        private void btnCPCFAN2_1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 13;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 14 of 388, mask 16384.
        /// </summary>
        private void btnCPCFAN2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 14;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 15, mask 32768, the top bit of the ushort. The constant 1 &lt;&lt; 15 still fits in
        /// ushort, so it converts without a cast.
        /// </summary>
        private void btnCPWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 388;
            ushort bit = 1 << 15;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Inputs beyond the sixteenth continue in the next word, 389, starting again at bit 0.
        /// </summary>
        private void btnCPRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 389;
            ushort bit = 1 << 0;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }
        /// <summary>
        /// Bit 1 of 389, mask 2.
        /// </summary>
        private void btnCPCoolHeat_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 389;
            ushort bit = 1 << 1;
            SettingBitValue3(sender, adr, bit, bit, "N.C", "N.O");
        }

        /// <summary>
        /// Input delay times, one address per input in the same order as the contact-type bits:
        /// address = 390 + the input's position, counting bits 0 to 15 of 388 and then bits 0 and 1
        /// of 389. Pump (bit 0) is 390, WFS (bit 15) is 405 and cool/heat (389 bit 1) is 407. Each
        /// delay is 0 to 250 s with 0 as unused.
        /// </summary>
        private void btnIDTPump_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 390;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);

        }
        /// <summary>
        /// Compressor 1 delay at 391, position 1.
        /// </summary>
        private void btnIDTComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 391;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);

        }
        /// <summary>
        /// LP1 delay at 392, position 2.
        /// </summary>
        private void btnIDTLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 392;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// HP1 delay at 393, position 3.
        /// </summary>
        private void btnIDTHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 393;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// INT1 delay at 394, position 4.
        /// </summary>
        private void btnIDTINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 394;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// DEF1 delay at 395, position 5.
        /// </summary>
        private void btnIDTDEF1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 395;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Fan 1-1 delay at 396, position 6.
        /// </summary>
        private void btnIDTCFAN1_1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 396;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// Fan 1-2 delay at 397, position 7.
        /// </summary>
        private void btnIDTCFAN1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 397;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Compressor 2 delay at 398, position 8.
        /// </summary>
        private void btnIDTComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 398;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// LP2 delay at 399, position 9.
        /// </summary>
        private void btnIDTLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 399;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// HP2 delay at 400, position 10.
        /// </summary>
        private void btnIDTHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 400;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// INT2 delay at 401, position 11.
        /// </summary>
        private void btnIDTINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 401;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }
        /// <summary>
        /// DEF2 delay at 402, position 12.
        /// </summary>
        private void btnIDTDEF2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 402;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Fan 2-1 delay at 403, position 13.
        /// </summary>
        private void btnIDTCFAN2_1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 403;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Fan 2-2 delay at 404, position 14.
        /// </summary>
        private void btnIDTCFAN2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 404;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// WFS delay at 405, position 15, the last bit of 388.
        /// </summary>
        private void btnIDTWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 405;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Remote delay at 406, position 16, matching bit 0 of 389.
        /// </summary>
        private void btnIDTRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 406;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Cool/heat delay at 407, position 17, matching bit 1 of 389.
        /// </summary>
        private void btnIDTCoolHeat_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 407;
            double min = 0, max = 250.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Low temperature warning at 408, range text -30.1 to 80.0 ℃ with factor 10. Raw -301
        /// (shown -30.1) is the unused value.
        /// </summary>
        private void btnTempLowWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 408;
            double min = -30.1, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -301, Res2Str("unused"), controller.recent_data[adr - 200] == -301);
        }
        /// <summary>
        /// High temperature warning at 409, with the same limits and unused value as 408.
        /// </summary>
        private void btnTempHighWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 409;
            double min = -30.1, max = 80.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 80, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 10, _range, min, max, true, -301, Res2Str("unused"), controller.recent_data[adr - 200] == -301);
        }

        /// <summary>
        /// LP alarm count at 410, 0 to 20 with factor 1 and 0 as unused. The unit caption is a
        /// literal string rather than a resource key.
        /// </summary>
        private void btnIDTLPAlarmCount_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 410;
            double min = 0, max = 20;
            string _unit = "회";
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Alarm return mode per input, as bits of 411 and 412 captioned auto and manual. In 411,
        /// bits 0 to 4 are pump, compressor 1, INT1, LP1 and HP1, and bits 11 to 13 are compressor
        /// 2, INT2 and LP2. Word 412 holds HP2 at bit 0 and WFS at bit 5. Within a system the order
        /// differs from the contact word at 388, where LP comes before INT.
        /// </summary>
        private void btnAlarmReturnPump_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 0;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 1 of 411, mask 2.
        /// </summary>
        private void btnAlarmReturnComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 1;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 2 of 411, mask 4.
        /// </summary>
        private void btnAlarmReturnINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 2;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 3 of 411, mask 8.
        /// </summary>
        private void btnAlarmReturnLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 3;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 4 of 411, mask 16.
        /// </summary>
        private void btnAlarmReturnHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 4;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 11 of 411, mask 2048. Bits 5 to 10 of 411 are set by no handler here.
        /// </summary>
        private void btnAlarmReturnComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 11;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 12 of 411, mask 4096.
        /// </summary>
        private void btnAlarmReturnINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 12;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 13 of 411, mask 8192.
        /// </summary>
        private void btnAlarmReturnLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 411;
            ushort bit = 1 << 13;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// HP2 moves to the next word, 412, at bit 0, mask 1.
        /// </summary>
        private void btnAlarmReturnHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 412;
            ushort bit = 1 << 0;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Bit 5 of 412, mask 32.
        /// </summary>
        private void btnAlarmReturnWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 412;
            ushort bit = 1 << 5;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("auto"), Res2Str("manual"));
        }

        /// <summary>
        /// Sensor use bits in the word at 415, captioned used and unused, from bit 0 for tank
        /// temperature up to bit 12.
        /// </summary>
        private void btnSensorUseTankTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 0;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 1 of 415, mask 2.
        /// </summary>
        private void btnSensorUseTankInTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 1;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 2 of 415, mask 4.
        /// </summary>
        private void btnSensorUseTankOutTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 2;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 3 of 415, mask 8.
        /// </summary>
        private void btnSensorUseLP1Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 3;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Bit 4 of 415, mask 16.
        /// </summary>
        private void btnSensorUseDischarge1Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 4;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 5 of 415, mask 32.
        /// </summary>
        private void btnSensorUseLP2Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 5;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 6 of 415, mask 64.
        /// </summary>
        private void btnSensorUseDischarge2Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 6;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 7 of 415, mask 128.
        /// </summary>
        private void btnSensorUseTankLoadTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 7;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 8 of 415, mask 256. In the graph tick, the model flag bSensorUseMC8NT alone decides
        /// whether the four inlet/outlet graphs are shown.
        /// </summary>
        private void btnSensorUseMC8NT_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 8;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 9 of 415, mask 512.
        /// </summary>
        private void btnSensorUseSPGF1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 9;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 10 of 415, mask 1024.
        /// </summary>
        private void btnSensorUseSPGF2_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 10;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 11 of 415, mask 2048.
        /// </summary>
        private void btnSensorUseFlowMeter_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 11;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Bit 12 of 415, mask 4096, the highest sensor bit set here.
        /// </summary>
        private void btnSensorUseWattMeter_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 415;
            ushort bit = 1 << 12;
            SettingBitValue3(sender, adr, bit, bit, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Freeze prevention operation at 440: 0 unused, 1 always, 2 run.
        /// </summary>
        private void btnFreezePreventionOP_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 440;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("unused"));
            _listItems.Add(1, Res2Str("always"));
            _listItems.Add(2, Res2Str("run"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }
        /// <summary>
        /// Freeze prevention sensor at 441, a two-entry list whose captions are literal strings
        /// rather than resource keys.
        /// </summary>
        private void btnFreezePreventionSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 441;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, "탱크입수온도");
            _listItems.Add(1, "탱크출수온도");
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }
        /// <summary>
        /// Freeze prevention set point at 442, -10.0 to 10.0 ℃ with factor 10 and no unused value.
        /// </summary>
        private void btnFreezePreventionSet_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 442;
            double min = -10.0, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Freeze prevention deviation at 443, 0.1 to 10.0 ℃.
        /// </summary>
        private void btnFreezePreventionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 443;
            double min = 0.1, max = 10.0;
            string _unit = "℃";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Freeze prevention run time at 444, 0 to 90 hours with 0 as unused.
        /// </summary>
        private void btnFreezePreventionRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 444;
            double min = 0, max = 90.0;
            string _unit = Res2Str("hours");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);

        }
        /// <summary>
        /// Stop time at 445 has the same 0 to 90 hour range but no unused caption, so 0 is an
        /// ordinary value here.
        /// </summary>
        private void btnFreezePreventionStopTime_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 445;
            double min = 0, max = 90.0;
            string _unit = Res2Str("hours");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue(sender, _unit, adr, 1, _range, min, max);
        }
        

        /// <summary>
        /// System 1 pressure alarm settings lie between 234 and 252, and the system 2 handlers
        /// below use the same items 32 addresses higher (244 → 276, 250 → 282, 234 → 266).
        /// High-pressure alarm at 244: 0 to 50.0 Kg/㎠ with factor 10.
        /// </summary>
        private void btnAlarmHPS1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 244;
            double min = 0, max = 50.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }


        /// <summary>
        /// High-pressure alarm delay at 246, 0 to 200 s with 0 as unused, a lower ceiling than the
        /// 250 s delays above.
        /// </summary>
        private void btnAlarmDelayHighPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 246;
            double min = 0, max = 200.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Low-pressure alarm at 250, -1.0 to 50.0 Kg/㎠ with factor 10.
        /// </summary>
        private void btnAlarmLPS1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 250;
            double min = -1.0, max = 50.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Low-pressure alarm deviation at 251, 0 to 30.0 Kg/㎠.
        /// </summary>
        private void btnLowPressure1AlarmDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 251;
            double min = 0.0, max = 30.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 30, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Low-pressure alarm delay at 252, 0 to 200 s with 0 as unused.
        /// </summary>
        private void btnAlarmDelayLowPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 252;
            double min = 0, max = 200.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        /// <summary>
        /// Fan 1-1 pressure at 247, 0 to 50.0 Kg/㎠.
        /// </summary>
        private void btnCondensationFan1_1Pressure_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 247;
            double min = 0, max = 50.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Fan 1-1 pressure deviation at 248, 0 to 30.0 Kg/㎠.
        /// </summary>
        private void btnCondensationFan1_1PressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 248;
            double min = 0, max = 30.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 30, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// High-pressure alarm return at 241, current value from recent_data[41], as a whole-word
        /// list value (0 manual, 1 auto) rather than a bit in 411.
        /// </summary>
        private void btnAlarmReturnHighPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 241;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("manual"));
            _listItems.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        /// <summary>
        /// High-pressure calibration offset at 234, -10.0 to 10.0 Kg/㎠ with factor 10.
        /// </summary>
        private void btnCalHighPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 234;
            double min = -10.0, max = 10.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        /// <summary>
        /// Low-pressure calibration offset at 235, same limits as 234.
        /// </summary>
        private void btnCalLowPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort adr = 235;
            double min = -10.0, max = 10.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        // SYS2
        private void btnAlarmHPS2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 high-pressure alarm at 276, the 244 setting plus 32.
            ushort adr = 276;
            double min = 0, max = 50.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        private void btnAlarmDelayHighPressure2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 high-pressure alarm delay at 278, counterpart of 246.
            ushort adr = 278;
            double min = 0, max = 200.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        private void btnAlarmLPS2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 low-pressure alarm at 282, counterpart of 250. This is address 282, not
            // recent_data[282], which the valve handlers read as address 482.
            ushort adr = 282;
            double min = -1.0, max = 50.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        private void btnLowPressure2AlarmDev_Click(object sender, RoutedEventArgs e)
        {
            // System 2 low-pressure deviation at 283, counterpart of 251.
            ushort adr = 283;
            double min = 0.0, max = 30.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 30, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        private void btnAlarmDelayLowPressure2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 low-pressure delay at 284, counterpart of 252.
            ushort adr = 284;
            double min = 0, max = 200.0;
            string _unit = Res2Str("sec");
            string _range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, _unit);
            SetupControllerValue_SingleMatchedValue(sender, _unit, adr, 1, _range, min, max, true, 0, Res2Str("unused"), controller.recent_data[adr - 200] == 0);
        }

        private void btnCondensationFan2_1Pressure_Click(object sender, RoutedEventArgs e)
        {
            // System 2 fan pressure at 279, counterpart of 247.
            ushort adr = 279;
            double min = 0, max = 50.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 50, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }
        private void btnCondensationFan2_2PressureDev_Click(object sender, RoutedEventArgs e)
        {
            // System 2 fan pressure deviation at 280, counterpart of 248, 0 to 30.0 Kg/㎠.
            ushort adr = 280;
            double min = 0, max = 30.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 30, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        private void btnAlarmReturnHighPressure2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 high-pressure alarm return at 273, counterpart of 241, read from
            // recent_data[73].
            ushort adr = 273;
            SetupWindows.ListValueItems _listItems = new SetupWindows.ListValueItems();
            _listItems.Add(0, Res2Str("manual"));
            _listItems.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[adr - 200], adr, false, _listItems);
        }

        private void btnCalHighPressure2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 high-pressure calibration at 266, counterpart of 234.
            ushort adr = 266;
            double min = -10.0, max = 10.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        private void btnCalLowPressure2_Click(object sender, RoutedEventArgs e)
        {
            // System 2 low-pressure calibration at 267, counterpart of 235.
            ushort adr = 267;
            double min = -10.0, max = 10.0;
            string _unit = "Kg/㎠";
            string _range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, 10, _unit);
            SetupControllerValue(sender, _unit, adr, 10, _range, min, max);
        }

        /// <summary>
        /// Forced defrost for system 1. It passes address 340 (300 + 40), that word's cached value
        /// from recent_data[140], and mask 16 (bit 4) to SetupChangeDefrostValue.
        /// </summary>
        private void imgForcedDefrost1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A view built without a controller shows an error here instead of reading
            // recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(300 + 40, (ushort)controller.recent_data[140], 1 << 4);
        }

        /// <summary>
        /// Forced defrost for system 2: same word 340, mask 32 (bit 5).
        /// </summary>
        private void imgForcedDefrost2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(300 + 40, (ushort)controller.recent_data[140], 1 << 5);
        }

        /// <summary>
        /// Power: mask 1 is bit 0 of word 340, the same bit that btnSchedule_Click reads as the
        /// running flag before it allows schedule changes.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(300 + 40, (ushort)controller.recent_data[140], (ushort)1);
        }
        #endregion
    }
}
