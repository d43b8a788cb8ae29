/*
 * Shows one controller's live state and settings. Init wires seven real-time temperature series
 * into realtimePlotter. UpdateUI has the model decode each received byte packet, then queues a
 * graph tick on the plotter's dispatcher; the tick appends one timestamped point per sensor in
 * use, drops points older than the configured window, and re-attaches only the series whose sensor
 * is in use. The click handlers each choose an address, plus either a permitted range and unit, a
 * list of numbered options, or a single bit, and pass them to the base view's setup helpers; the
 * current value comes from controller.recent_data at index address minus 200. The schedule dialog
 * writes a block of addresses in sequence, and the power and forced-defrost images act on the word
 * at address 340.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Util;
using XProtocol.SetupWindows;
using Common;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AHHitPumpDDC470SSTECHV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AHHitPumpDDC470SSTECHV110 : BaseDetailView
    {
        /// <summary>
        /// The view model, taken from the XAML resource keyed "model" in Init. UpdateUI,
        /// InitializeUI, the schedule dialog and every graph tick read it, so it must be set before
        /// any of them runs. It is also where the graph tick reads the sensor-use flags.
        /// </summary>
        private Models.DV_AHHitPumpDDC470SSTECHV110Model model;

        /// <summary>
        /// One line colour per series, indexed 0 to 6 in the same order as gragh and rtgraph_col1
        /// to rtgraph_col7. Init fills it and nothing reads it afterwards except the AddLineGraph
        /// calls there.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// The seven line graphs returned by AddLineGraph, so that graph i draws rtgraph_col(i+1).
        /// They are kept so UpdateRealtimeGraphCall can look each one up in
        /// realtimePlotter.Children and detach or re-attach it by index when sensors are switched
        /// on or off.
        /// </summary>
        private LineGraph[] gragh = new LineGraph[7];
        /// <summary>
        /// Point buffers for the seven series, in index order as named in Init's legend calls:
        /// tank, tank inlet, tank outlet, inlet 1, outlet 1, inlet 2, outlet 2. Points are only
        /// ever appended at the end with the current time, so each buffer stays in ascending Date
        /// order, and the expiry loops depend on that.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;

        /// <summary>
        /// Only loads the XAML. Init is not run here, so on this path model, the colours, the
        /// collections and the graphs all stay unset.
        /// </summary>
        public DV_AHHitPumpDDC470SSTECHV110()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so InitializeComponent has already
        /// created the resources and the plotter before Init looks them up. The controller must be
        /// stored before Init because Init copies its name into the model.
        /// </summary>
        public DV_AHHitPumpDDC470SSTECHV110(Common.Controller ctrl)
            : this()
        {
            this.controller = ctrl;

            Init();
        }

        private void Init()
        {
            // The as-cast yields null when the resource is missing or of another type, and the
            // very next use of model would then throw. The XAML must therefore declare a resource
            // keyed "model" of exactly this model type.
            model = this.Resources["model"] as Models.DV_AHHitPumpDDC470SSTECHV110Model;

            // With no controller the model keeps whatever name it had; every later handler in this
            // class still reads controller directly.
            if (controller != null)
                model.ControllerName = controller.Name;

            //그래프 초기화
            rt_colors = new Color[7];
            // Fixed RGB values, one per series. Changing an entry changes only that series' line
            // colour, because the array is read only by the AddLineGraph calls below.
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(47, 79, 126);
            rt_colors[4] = Color.FromRgb(37, 124, 123);
            rt_colors[5] = Color.FromRgb(76, 103, 13);
            rt_colors[6] = Color.FromRgb(42, 59, 53);

            // Each series gets its own empty collection, so the series never share points and each
            // can be trimmed or left empty on its own.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // Each call builds a separate data source over one collection and adds a line of
            // thickness 2 with a legend name. All seven graphs are added here, so all seven start
            // on the plot; the first graph tick detaches the ones whose sensor is off.
            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "탱크온도");
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "탱크 입수 온도");
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "탱크 출수 온도");
            gragh[3] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "입구1 온도");
            gragh[4] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "출구1 온도");
            gragh[5] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "입구2 온도");
            gragh[6] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "출구2 온도");
            
            // Places the legend on the right side of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

        }


        /// <summary>
        /// Wraps the given collection in a data source. X comes from the item's Date passed through
        /// dateAxis.ConvertToDouble, so points line up with the plot's date axis; Y is Rate
        /// unchanged. UpdateRealtimeGraphCall changes what is plotted only by adding to and
        /// removing from these collections.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Sets a grid row to 45 to show it or to 0 to hide it. When called off the row's own
        /// dispatcher thread, it queues the change with BeginInvoke instead. In that case the
        /// height changes some time after this method returns, not before.
        /// </summary>
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowMainValueCall(rdef, bShow);

            else
                rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), rdef, bShow);
        }

        /// <summary>
        /// Runs on the row's dispatcher thread. GridLength(45) is a fixed size of 45
        /// device-independent pixels, and 0 collapses the row entirely.
        /// </summary>
        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);

            else
                rdef.Height = new GridLength(0);
        }

        private delegate void UpdateStateDelegate(Border bd, bool bValue);

        /// <summary>
        /// Called with each raw packet. The model decodes the packet first, so the temperatures
        /// handed on belong to this packet. The graph work is only queued here, so this method
        /// returns before any point is added.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Decoding must happen before the reads below; swapping these two steps would plot the
            // previous packet's values.
            model.Update(data);

            // Hands over seven temperatures and four sensor-use flags. The queued call ignores
            // these four flags and reads the flags from the model again when it actually runs.
            UpdateRealtimeGraph(
                model.dCurValTankTemp,
                model.dCurValTankInTemp,
                model.dCurValTankOutTemp,
                model.dCurValEntrance1Temp,
                model.dCurValExit1Temp,
                model.dCurValEntrance2Temp,
                model.dCurValExit2Temp,
                model.bSensorUseMC8NT,
                model.bSensorUseTankTemp,
                model.bSensorUseTankInTemp,
                model.bSensorUseTankOutTemp);
        }

        //실시간 데이터 그래프에 표시
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
                                double value5, double value6, double value7, bool nUseSensor1,
                                bool nUseSensor2, bool nUseSensor3, bool nUseSensor4);
        /// <summary>
        /// Always queues the work onto the plotter's dispatcher with BeginInvoke, even when already
        /// on that thread. As a result, the collections behind the plot are changed only on that
        /// thread and only after this method has returned.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4,
            double value5, double value6, double value7, bool nUseSensor1, 
            bool nUseSensor2, bool nUseSensor3, bool nUseSensor4)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                    value1, value2, value3, value4, value5, value6, value7, nUseSensor1, 
                    nUseSensor2, nUseSensor3, nUseSensor4);
        }
        /// <summary>
        /// One graph tick on the plotter thread. It drops expired points from the front of every
        /// buffer, then skips the rest if now is not later than the newest tank point. Otherwise it
        /// appends a point for each sensor in use and, if the attached graphs no longer match the
        /// sensors in use, rebuilds the set of attached graphs. Any exception ends the tick
        /// silently, keeping whatever changes were already made.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4,
            double value5, double value6, double value7, bool nUseSensor1, 
            bool nUseSensor2, bool nUseSensor3, bool nUseSensor4)
        {
            // One timestamp shared by all seven points of this tick, so points taken together line
            // up at the same X. The expiry checks below read DateTime.Now separately for each
            // comparison.
            DateTime now = DateTime.Now;

             try
            {
                // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it is in
                // minutes. For example, with a width of 5, points older than 300 s are removed.
                // The loop only ever looks at index 0 and stops at the first point that is young
                // enough, which removes everything expired only because buffers are in time order.
                // An empty buffer ends the loop at once.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col1[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col2[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col3[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col4[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col5[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col6[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                // All seven trimming loops are identical apart from the collection they work on,
                // so any change to the window rule has to be repeated in each one.
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem ggi = rtgraph_col7[0];
                    if ((DateTime.Now - ggi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }

                // Skips the tick when now is not later than the newest tank point, for example two
                // packets within one DateTime.Now step or a clock set back. The skip includes the
                // graph attach check below. Only the tank buffer is consulted; when the tank
                // sensor is off that buffer stops growing and trims to empty, and from then on
                // this guard never applies.
                if (rtgraph_col1.Count > 0)
                {
                    var lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= lastItem.Date)
                        return;
                }

                // The flags are read from the model when this queued call runs, not when the
                // packet arrived. The first three series follow their own tank sensors. Indexes 3
                // to 6 (inlet and outlet 1 and 2) all follow the single MC8NT flag, so those four
                // series appear and disappear together.
                bool[] bUses =
                {
                        model.bSensorUseTankTemp,
                        model.bSensorUseTankInTemp,
                        model.bSensorUseTankOutTemp,
                        model.bSensorUseMC8NT,
                        model.bSensorUseMC8NT,
                        model.bSensorUseMC8NT,
                        model.bSensorUseMC8NT
                    };

                // A series whose flag is off gets no new point, so it stops growing and empties as
                // its old points pass the window. All appended points share the same now.
                if (bUses[0]) rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                if (bUses[1]) rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                if (bUses[2]) rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                if (bUses[3]) rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                if (bUses[4]) rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                if (bUses[5]) rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                if (bUses[6]) rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });

                // First pass only detects whether any series' attached state disagrees with its
                // flag: in use but missing from realtimePlotter.Children, or not in use but still
                // present. It stops at the first disagreement found.
                bool bChange = false;
                int index = -1;
                for (int i = 0; i < 7; i++)
                {
                    if (bUses[i] == true)
                    {
                        if (realtimePlotter.Children.IndexOf(gragh[i]) != -1)
                            continue;
                        else
                        {
                            bChange = true;
                            break;
                        }
                    }
                    else if (bUses[i] == false)
                    {
                        if (realtimePlotter.Children.IndexOf(gragh[i]) != -1)
                        {
                            bChange = true;
                            break;
                        }
                    }
                }

                // On any disagreement, every attached graph is detached first, and then the graphs
                // in use are re-attached in index order 0 to 6. Example: MC8NT is switched off
                // while the three tank sensors stay on. Index 3 is found attached but unused, so
                // all present graphs are detached and then graphs 0, 1 and 2 are added back.
                if (bChange)
                {
                    for (int i = 0; i < 7; i++)
                    {
                        index = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (index != -1)
                            gragh[i].RemoveFromPlotter();
                    }

                    // After the loop above no graph is attached, so the index test passes for
                    // every graph in use and each one is added exactly once.
                    for (int i = 0; i < 7; i++)
                    {
                        index = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (bUses[i] == true && index == -1)
                            gragh[i].AddToPlotter(realtimePlotter);
                    }
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Delegates to the model's own Init. The seven graph buffers and the attached graphs are
        /// left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #region 일반 설정
        #region 운전
        /// <summary>
        /// List settings offer numbered options; each key is the value chosen for the address. The
        /// current value is read from controller.recent_data at index address minus 200, so here
        /// address 341 reads index 141. Run mode uses 0 for cooling and 1 for heating.
        /// </summary>
        private void btnRunMode_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 341;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("cooling"));
            liList.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Numeric settings pass the address, the unit, a factor (10 here, 1 for whole-number
        /// settings), a range text, and the bounds. The text uses one decimal, so -20 and 80 appear
        /// as -20.0~80.0℃ after the localized range label and a colon.
        /// </summary>
        private void btnCoolingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 342;
            double nMin = -20, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        /// <summary>
        /// The heating set temperature shares the cooling range. The addresses interleave: cooling
        /// set and deviation are 342 and 343, heating set and deviation are 344 and 345.
        /// </summary>
        private void btnHeatingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 344;
            double nMin = -20, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The deviation minimum of 0.1 keeps zero out of range; with one decimal the text reads
        /// 0.1~10.0℃.
        /// </summary>
        private void btnCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 343;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 345;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        
        /// <summary>
        /// Pre-fills the schedule dialog from the model. On OK it writes the use flag, fourteen
        /// start and end times and a day mask. Writing is refused while bit 0x0001 of
        /// recent_data[140] (address 340, the word the power image acts on) is set. That check
        /// happens only after the dialog closes, so in that case the user's edits are dropped and
        /// nothing is written.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC wnd = new ScheduleWndForHVAC();

            //현재 스케쥴 값 설정
            if (model.bUseSchedule)
                wnd.chkUseSchedule.IsChecked = true;

            if (model.ScheduleUseSun)
                wnd.chkSundayUse.IsChecked = true;

            // The model's stored value is used directly as the combo index, and below the selected
            // index is written back directly as the value, so index and stored value are the same
            // number.
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.ScheduleUseMon)
                wnd.chkMondayUse.IsChecked = true;

            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;
            

            if (model.ScheduleUseTue)
                wnd.chkTuesdayUse.IsChecked = true;

            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;
            

            if (model.ScheduleUseWed)
                wnd.chkWednsdayUse.IsChecked = true;

            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;
            

            if (model.ScheduleUseThu)
                wnd.chkThursdayUse.IsChecked = true;

            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;
            

            if (model.ScheduleUseFri)
                wnd.chkFridayUse.IsChecked = true;

            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;


            if (model.ScheduleUseSat)
                wnd.chkSaturdayUse.IsChecked = true;

            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;
            

            // ShowDialog returns a nullable bool and .Value is read directly. Only a true result
            // leads to any write.
            if (wnd.ShowDialog().Value)
            {
                // Index 140 is address 340 minus 200, the same word passed to the power and
                // defrost helpers at the end of the class.
                int nRunMode = controller.recent_data[140];
                bool bOn = ((nRunMode & 0x0001) > 0);

                if (bOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                // Write order: use flag at 424, start times at 426–432 for Sunday to Saturday, end
                // times at 433–439 in the same day order, and the day mask at 425 last. Only that
                // final call passes a change message.
                ushort nSelection = 0;

                SetValueForController(424, (double)(wnd.chkUseSchedule.IsChecked.Value ? 1 : 0));

                // The cast turns a SelectedIndex of -1 (nothing selected) into 65535 before it is
                // written.
                nSelection = (ushort)(wnd.cmbSundayStartTime.SelectedIndex);
                SetValueForController(426, (double)nSelection);
                nSelection = (ushort)(wnd.cmbMondayStartTime.SelectedIndex); 
                SetValueForController(427, (double)nSelection);
                nSelection = (ushort)(wnd.cmbTuesdayStartTime.SelectedIndex); 
                SetValueForController(428, (double)nSelection);
                nSelection = (ushort)(wnd.cmbWednsdayStartTime.SelectedIndex); 
                SetValueForController(429, (double)nSelection);
                nSelection = (ushort)(wnd.cmbThursdayStartTime.SelectedIndex); 
                SetValueForController(430, (double)nSelection);
                nSelection = (ushort)(wnd.cmbFridayStartTime.SelectedIndex); 
                SetValueForController(431, (double)nSelection);
                nSelection = (ushort)(wnd.cmbSaturdayStartTime.SelectedIndex); 
                SetValueForController(432, (double)nSelection);

                nSelection = (ushort)(wnd.cmbSundayEndTime.SelectedIndex); 
                SetValueForController(433, (double)nSelection);
                nSelection = (ushort)(wnd.cmbMondayEndTime.SelectedIndex); 
                SetValueForController(434, (double)nSelection);
                nSelection = (ushort)(wnd.cmbTuesdayEndTime.SelectedIndex); 
                SetValueForController(435, (double)nSelection);
                nSelection = (ushort)(wnd.cmbWednsdayEndTime.SelectedIndex); 
                SetValueForController(436, (double)nSelection);
                nSelection = (ushort)(wnd.cmbThursdayEndTime.SelectedIndex); 
                SetValueForController(437, (double)nSelection);
                nSelection = (ushort)(wnd.cmbFridayEndTime.SelectedIndex); 
                SetValueForController(438, (double)nSelection);
                nSelection = (ushort)(wnd.cmbSaturdayEndTime.SelectedIndex); 
                SetValueForController(439, (double)nSelection);

                // The day mask runs from Sunday at 0x01 to Saturday at 0x40. For example, with
                // Sunday and Wednesday checked, 0x01 | 0x08 = 0x09, which is sent as 9.
                nSelection = 0;
                if (wnd.chkSundayUse.IsChecked.Value) nSelection |= 0x01;
                if (wnd.chkMondayUse.IsChecked.Value) nSelection |= 0x02;
                if (wnd.chkTuesdayUse.IsChecked.Value) nSelection |= 0x04;
                if (wnd.chkWednsdayUse.IsChecked.Value) nSelection |= 0x08;
                if (wnd.chkThursdayUse.IsChecked.Value) nSelection |= 0x10;
                if (wnd.chkFridayUse.IsChecked.Value) nSelection |= 0x20;
                if (wnd.chkSaturdayUse.IsChecked.Value) nSelection |= 0x40;
                SetValueForController(425, (double)nSelection, Res2Str("changed_schedule"));

                // Shown after all fifteen writes have been issued; it does not depend on their
                // outcome.
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);

            }
        }
        #endregion

        #region 3웨이밸브
        /// <summary>
        /// Three options, 0 to 2, for the valve control source at 483. Options 0 and 1 come from
        /// resources while option 2 has a fixed label. Unlike the other list handlers, this one
        /// passes true as the fourth argument.
        /// </summary>
        private void btnControlWay3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 483;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("temper"));
            liList.Add(1, Res2Str("pressure"));
            liList.Add(2, "압력2");

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, true, liList);
        }

        /// <summary>
        /// The valve settings are not contiguous: set and deviation at 386/387, corrections at
        /// 446/447, and the limits and pressures at 481–489.
        /// </summary>
        private void btnSet3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 386;
            double nMin = -20, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnDev3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 387;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        /// <summary>
        /// The pressure set point offers 0 as a single matched choice labelled unused. The last
        /// argument is true exactly when the stored value at index 284 currently equals that 0.
        /// </summary>
        private void btnHP3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 484;
            double nMin = 0, nMax = 50;
            string strUnit = "kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnHPDev3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 485;
            double nMin = 0.1, nMax = 10;
            string strUnit = "kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        /// <summary>
        /// A whole-number percentage passed with factor 1. The range text has no decimals, so it
        /// reads -20~20% after the label.
        /// </summary>
        private void btnCalc3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 446;
            double nMin = -20, nMax = 20;
            string strUnit = "%";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The upper limit's minimum is the current lower limit. recent_data[282] is address 482,
        /// the lower limit handled below, so with the lower limit at 30 the upper limit range shows
        /// 30~100%. Indexes here are address minus 200 and are not the pressure addresses 282 and
        /// 281 used further down.
        /// </summary>
        private void btnValveUpper3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 481;
            double nMin = controller.recent_data[282], nMax = 100;
            string strUnit = "%";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }
        /// <summary>
        /// This mirrors the upper limit: the lower limit's maximum is the stored upper limit,
        /// recent_data[281], which is address 481. Both bounds are read when the button is clicked,
        /// so a later change to the other limit is not reflected until the next click.
        /// </summary>
        private void btnValveLower3WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 482;
            double nMin = 0, nMax = controller.recent_data[281];
            string strUnit = "%";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The second valve pair at 486/487 keeps the same cross-limit through indexes 287 and 286.
        /// </summary>
        private void btnValveUpper23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 486;
            double nMin = controller.recent_data[287], nMax = 100;
            string strUnit = "%";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }
        private void btnValveLower23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 487;
            double nMin = 0, nMax = controller.recent_data[286];
            string strUnit = "%";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// Same pattern as 484 for the second valve: 0 is matched as unused and tested at index
        /// 288.
        /// </summary>
        private void btnHP23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 488;
            double nMin = 0, nMax = 50;
            string strUnit = "kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax, true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnHPDev23WAY_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 489;
            double nMin = 0.1, nMax = 10;
            string strUnit = "kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        /// <summary>
        /// The second valve's correction at 447 sits next to the first one's at 446 and uses the
        /// same ±20 % whole-number range.
        /// </summary>
        private void btnCalc3WAY2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 447;
            double nMin = -20, nMax = 20;
            string strUnit = "%";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }
        #endregion

        #region DELAY 설정

        /// <summary>
        /// Delay settings at 347–351 are whole seconds with factor 1. A value of 0 is both the
        /// range minimum and the choice labelled unused; the last argument reports whether the
        /// stored value is 0.
        /// </summary>
        private void btnReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 347;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, true, 
                0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 348;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, true, 
                0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 349;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, true, 
                0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// The compressor restart delay allows up to 600 s; it is the only setting in this group
        /// above 250.
        /// </summary>
        private void btnCompRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 350;
            double nMin = 0, nMax = 600;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, true, 
                0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnModeChangeTime_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 351;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, true, 
                0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        #endregion

        #region 냉매회로
        /// <summary>
        /// Pump operation lists 0 as manual and 1 as auto, the same coding as the high-pressure
        /// alarm return lists at 241 and 273.
        /// </summary>
        private void btnPumpOP_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 353;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("manual"));
            liList.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Compressor use at 354 and 355 both code 0 as unused and 1 as used.
        /// </summary>
        private void btnComp1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 354;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        private void btnComp2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 355;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Compressor alternation: 0 sequential, 1 by run time, 2 simultaneous.
        /// </summary>
        private void btnCompAlter_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 356;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("sequencial"));
            liList.Add(1, Res2Str("runtime"));
            liList.Add(2, Res2Str("simultaneous"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }
        #endregion

        #region 4WAY밸브
        /// <summary>
        /// Four-way valve output at 357 uses the same 0 cooling / 1 heating coding as the run mode
        /// at 341.
        /// </summary>
        private void btnOutput4Way_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 357;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("cooling"));
            liList.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// The four-way valve run setting at 358 codes 0 as stop and 1 as run.
        /// </summary>
        private void btnRun4Way_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 358;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("stop2"));
            liList.Add(1, Res2Str("run"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }
        #endregion

        #region 제상운전
        /// <summary>
        /// Defrost use for the two circuits is at 470 and 471, each coded 0 unused and 1 used.
        /// </summary>
        private void btnDefrost1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 470;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        private void btnDefrost2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 471;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Defrost cycle in hours, 1 to 24. The addresses interleave: cycles at 472 (circuit 1) and
        /// 473 (circuit 2), run times at 474 and 475. The handlers do not appear in address order.
        /// </summary>
        private void btnDefrost1Cycle_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 472;
            double nMin = 1, nMax = 24;
            string strUnit = Res2Str("hours");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The run time range is 1 to 60 minutes. Because the minimum is 1, there is no unused
        /// choice here.
        /// </summary>
        private void btnDefrost1Runtime_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 474;
            double nMin = 1, nMax = 60;
            string strUnit = Res2Str("minute");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }
        private void btnDefrost2Cycle_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 473;
            double nMin = 1, nMax = 24;
            string strUnit = Res2Str("hours");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }

        private void btnDefrost2Runtime_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 475;
            double nMin = 1, nMax = 60;
            string strUnit = Res2Str("minute");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }
        #endregion

        #region 수냉식
        /// <summary>
        /// Compressor stop temperature, 0 to 150 ℃ shown to one decimal, with 0 offered as unused.
        /// Circuit 2's addresses are circuit 1's plus 4: 362→366, 363→367, 364→368 and 365→369.
        /// </summary>
        private void btnComp1StopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 362;
            double nMin = 0, nMax = 150;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// The first injection temperature for circuit 1 follows the same 0-as-unused pattern and
        /// tests index 163.
        /// </summary>
        private void btnINJ1_1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 363;
            double nMin = 0, nMax = 150;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnINJ1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 364;
            double nMin = 0, nMax = 150;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// The injection stop deviation has no unused choice; its minimum 0.1 keeps zero out of
        /// range.
        /// </summary>
        private void btnINJ1StopDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 365;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnComp2StopTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 366;
            double nMin = 0, nMax = 150;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnINJ2_1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 367;
            double nMin = 0, nMax = 150;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnINJ2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 368;
            double nMin = 0, nMax = 150;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnINJ2StopDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 369;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The injection output delay is in whole seconds, 0 to 250, with 0 offered as unused.
        /// </summary>
        private void btnINJOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 370;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, 
                true, 0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        #endregion

        #region 판형
        /// <summary>
        /// The matched value -101 is nMin, -10.1, times the factor 10. This puts the unused choice
        /// one step below -10.0, and the range text reads -10.1~20.0℃. The test compares index 171
        /// against -101.
        /// </summary>
        private void btnPlate1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 371;
            double nMin = -10.1, nMax = 20;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax, 
                true, -101, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -101 ? true : false));
        }
        /// <summary>
        /// Each plate set point is followed by its deviation: 371/372, 373/374, 375/376, 377/378.
        /// </summary>
        private void btnPlate1_2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 372;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        private void btnPlate1_3_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 373;
            double nMin = -10.1, nMax = 20;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax, 
                true, -101, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -101 ? true : false));
        }
        private void btnPlate1_3Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 374;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        private void btnPlate2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 375;
            double nMin = -10.1, nMax = 20;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, -101, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -101 ? true : false));
        }

        private void btnPlate2_2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 376;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnPlate2_3_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 377;
            double nMin = -10.1, nMax = 20;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, -101, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -101 ? true : false));
        }

        private void btnPlate2_3Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 378;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The plate output delay at 379 is whole seconds with 0 as unused, like the other delays.
        /// </summary>
        private void btnPlateOutputDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 379;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax, 
                true, 0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        #endregion

        #region 응축기팬
        /// <summary>
        /// Condenser fan step setting: 0 unused, 1 step 1, 2 step 2. The second fan uses the same
        /// list at 381.
        /// </summary>
        private void btnCondensationFan1Step_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 380;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("step1"));
            liList.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        private void btnCondensationFan2Step_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 381;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("step1"));
            liList.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Condenser fan pressures 382–385 alternate set point and deviation for fans 1 and 2. The
        /// set points run 0 to 50 and have no unused choice.
        /// </summary>
        private void btnCondensationFan1HP_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 382;
            double nMin = 0, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnCondensationFan1HPDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 383;
            double nMin = 0.1, nMax = 10;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        private void btnCondensationFan2HP_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 384;
            double nMin = 0, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnCondensationFan2HPDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 385;
            double nMin = 0.1, nMax = 10;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        #endregion

        #region 탱크부하
        /// <summary>
        /// Same pattern as the plate settings: -201 is nMin, -20.1, times 10, the step just below
        /// -20.0, shown as -20.1~80.0℃.
        /// </summary>
        private void btnTankLoadCoolingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 476;
            double nMin = -20.1, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, -201, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -201 ? true : false));
        }
        private void btnTankLoadCoolingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 477;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnTankLoadHeatingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 478;
            double nMin = -20.1, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, -201, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -201 ? true : false));
        }
        private void btnTankLoadHeatingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 479;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The tank load stop deviation at 480 is the last address before the valve limits at 481.
        /// </summary>
        private void btnTankLoadStopDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 480;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        #endregion

        #region 접점비트
        #region 우선1
        /// <summary>
        /// Each contact's setting is one bit; SettingBitValue3 receives the address, the same mask
        /// twice, and the labels N.C and N.O. Address 388 holds sixteen contacts, from the pump at
        /// 0x0001 to WFS at 0x8000; remote and cool/heat continue in 389.
        /// </summary>
        private void btnCPPump_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0001;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }

        private void btnCPComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0002;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }

        private void btnCPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0004;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0008;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0010;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPDEF1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0020;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }

        private void btnCPCFAN1_1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0040;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPCFAN1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0080;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }

        /// <summary>
        /// Circuit 2's contacts mirror circuit 1's order, shifted left by seven bits. For example,
        /// Comp1 0x0002 becomes Comp2 0x0100, and LP1 0x0004 becomes LP2 0x0200.
        /// </summary>
        private void btnCPComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0100;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0200;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0400;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x0800;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPDEF2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x1000;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPCFAN2_1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x2000;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPCFAN2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x4000;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }

        /// <summary>
        /// WFS takes the top bit of 388, so the next two contacts have to move to address 389.
        /// </summary>
        private void btnCPWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 388;
            ushort szBit = 0x8000;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        /// <summary>
        /// Remote and cool/heat use bits 0x0001 and 0x0002 of 389; the other bits of 389 are not
        /// set from this class.
        /// </summary>
        private void btnCPRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 389;
            ushort szBit = 0x0001;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        private void btnCPCoolHeat_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 389;
            ushort szBit = 0x0002;
            SettingBitValue3(sender, szAddress, szBit, szBit, "N.C", "N.O");
        }
        #endregion

        #region 우선2
        /// <summary>
        /// Input delays run from 390 to 407, eighteen addresses, one for each of the eighteen
        /// contacts above and in the same order. Each is 0 to 250 s with 0 as unused.
        /// </summary>
        private void btnIDTPump_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 390;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 391;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 392;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 393;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 394;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTDEF1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 395;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTCFAN1_1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 396;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTCFAN1_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 397;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        /// <summary>
        /// Circuit 2's delays start at 398, right after circuit 1's last fan delay at 397.
        /// </summary>
        private void btnIDTComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 398;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 399;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 400;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 401;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTDEF2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 402;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTCFAN2_1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 403;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTCFAN2_2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 404;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// The WFS, remote and cool/heat delays at 405–407 close the block, matching the last three
        /// contacts.
        /// </summary>
        private void btnIDTWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 405;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnIDTRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 406;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnIDTCoolHeat_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 407;
            double nMin = 0, nMax = 250;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        #endregion
        #endregion
        #endregion
        
        #region 옵션 설정
        #region 온도경보
        /// <summary>
        /// Temperature alarm low and high at 408 and 409. The matched value -301 is -30.1 times 10,
        /// one step below -30.0.
        /// </summary>
        private void btnTempLowWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 408;
            double nMin = -30.1, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax, 
                true, -301, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -301 ? true : false));
        }

        private void btnTempHighWarn_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 409;
            double nMin = -30.1, nMax = 80;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax,
                true, -301, Res2Str("unused"), (controller.recent_data[szAddress - 200] == -301 ? true : false));
        }
        #endregion

        #region 차압횟수
        /// <summary>
        /// A whole-number count from 0 to 20 with a fixed unit label, where 0 is offered as unused.
        /// </summary>
        private void btnIDTLPAlarmCount_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 410;
            double nMin = 0, nMax = 20;
            string strUnit = "회";

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"), (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        #endregion

        #region 경보복귀
        /// <summary>
        /// Alarm return settings are bits of 411 and 412, labelled auto first and manual second.
        /// Circuit 1 uses 0x0001–0x0010 in the order pump, Comp1, INT1, LP1, HP1, which places INT
        /// before LP, unlike the contact bits. Circuit 2 starts at 0x0800.
        /// </summary>
        private void btnAlarmReturnPump_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x0001;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x0002;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x0004;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x0008;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x0010;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x0800;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnINT2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x1000;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        private void btnAlarmReturnLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 411;
            ushort szBit = 0x2000;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        /// <summary>
        /// HP2 does not fit after LP2 in 411 and uses bit 0x0001 of 412.
        /// </summary>
        private void btnAlarmReturnHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 412;
            ushort szBit = 0x0001;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }

        /// <summary>
        /// WFS uses bit 0x0020 of 412; bits 0x0002–0x0010 of 412 are not set from this class.
        /// </summary>
        private void btnAlarmReturnWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 412;
            ushort szBit = 0x0020;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("auto"), Res2Str("manual"));
        }
        #endregion

        #region 센서사용유무
        /// <summary>
        /// Sensor use settings are bits of 415, from tank temperature at 0x0001 to the watt meter
        /// at 0x1000, thirteen bits in all. Each is labelled used first and unused second.
        /// </summary>
        private void btnSensorUseTankTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0001;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseTankInTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0002;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseTankOutTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0004;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseLP1Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0008;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseDischarge1Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0010;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseLP2Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0020;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseDischarge2Temp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0040;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseTankLoadTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0080;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// MC8NT is bit 0x0100, between the tank load sensor at 0x0080 and SPGF1 at 0x0200.
        /// </summary>
        private void btnSensorUseMC8NT_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0100;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSensorUseSPGF1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0200;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSensorUseSPGF2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0400;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSensorUseFlowMeter_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x0800;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseWattMeter_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 415;
            ushort szBit = 0x1000;
            SettingBitValue3(sender, szAddress, szBit, szBit, Res2Str("used"), Res2Str("unused"));
        }
        #endregion

        #region 동결방지 설정

        /// <summary>
        /// Freeze prevention operation: 0 unused, 1 always, 2 only while running.
        /// </summary>
        private void btnFreezePreventionOP_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 440;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("unused"));
            liList.Add(1, Res2Str("always"));
            liList.Add(2, Res2Str("run"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Selects which sensor drives freeze prevention: 0 is tank inlet and 1 is tank outlet.
        /// Both labels are fixed text rather than resources.
        /// </summary>
        private void btnFreezePreventionSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 441;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, "탱크입수온도");
            liList.Add(1, "탱크출수온도");

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }
        /// <summary>
        /// The freeze prevention set point allows -10 to 10 ℃ in one-decimal steps and offers no
        /// unused choice.
        /// </summary>
        private void btnFreezePreventionSet_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 442;
            double nMin = -10, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        private void btnFreezePreventionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 443;
            double nMin = 0.1, nMax = 10;
            string strUnit = "℃";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        /// <summary>
        /// The run time is 0 to 90 hours with 0 as unused. The stop time below has the same range
        /// but no unused choice.
        /// </summary>
        private void btnFreezePreventionRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 444;
            double nMin = 0, nMax = 90;
            string strUnit = Res2Str("hours");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }
        private void btnFreezePreventionStopTime_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 445;
            double nMin = 0, nMax = 90;
            string strUnit = Res2Str("hours");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax);
        }
        #endregion

        #region 기준 냉매회로 ( 압력 관련 )
        #region 1회로
        /// <summary>
        /// Circuit 1's pressure settings sit in 234–252, so the value read here is at index 44.
        /// Circuit 2's equivalents are at the same address plus 32: 244→276, 250→282, 234→266.
        /// </summary>
        private void btnAlarmHPS1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 244;
            double nMin = 0, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The high-pressure alarm delay is 0 to 200 s with 0 as unused, tested at index 46.
        /// </summary>
        private void btnAlarmDelayHighPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 246;
            double nMin = 0, nMax = 200;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// The low-pressure alarm is the one pressure here that allows -1 as its minimum.
        /// </summary>
        private void btnAlarmLPS1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 250;
            double nMin = -1, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The deviation range is 0 to 30 in one-decimal steps, narrower than the set points' 0 to
        /// 50.
        /// </summary>
        private void btnLowPressure1AlarmDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 251;
            double nMin = 0, nMax = 30;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnAlarmDelayLowPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 252;
            double nMin = 0, nMax = 200;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// The condenser fan pressure set point at 247 is paired with its deviation at 248.
        /// </summary>
        private void btnCondensationFan1_1Pressure_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 247;
            double nMin = 0, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnCondensationFan1_1PressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 248;
            double nMin = 0, nMax = 30;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// Alarm return for high pressure is a list setting at 241 (index 41), coded 0 manual and 1
        /// auto.
        /// </summary>
        private void btnAlarmReturnHighPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 241;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("manual"));
            liList.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        /// <summary>
        /// Calibration offsets for high and low pressure at 234 and 235 allow -10.0 to 10.0 in
        /// one-decimal steps.
        /// </summary>
        private void btnCalHighPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 234;
            double nMin = -10, nMax = 10;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnCalLowPressure1_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 235;
            double nMin = -10, nMax = 10;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        #endregion

        #region 2회로
        /// <summary>
        /// Circuit 2 reuses every circuit 1 range above, with each address raised by 32.
        /// </summary>
        private void btnAlarmHPS2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 276;
            double nMin = 0, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnAlarmDelayHighPressure2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 278;
            double nMin = 0, nMax = 200;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        /// <summary>
        /// Address 282 here is a setting of its own. The 3-way valve handlers read
        /// recent_data[282], which is address 482.
        /// </summary>
        private void btnAlarmLPS2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 282;
            double nMin = -1, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnLowPressure2AlarmDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 283;
            double nMin = 0, nMax = 30;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnAlarmDelayLowPressure2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 284;
            double nMin = 0, nMax = 200;
            string strUnit = Res2Str("sec");

            string RangeDescription = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue_SingleMatchedValue(sender, strUnit, szAddress, 1, RangeDescription, nMin, nMax,
                true, 0, Res2Str("unused"),
                (controller.recent_data[szAddress - 200] == 0 ? true : false));
        }

        private void btnCondensationFan2_1Pressure_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 279;
            double nMin = 0, nMax = 50;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        /// <summary>
        /// The deviation partner of the fan pressure at 279, in the same way that 248 pairs with
        /// 247.
        /// </summary>
        private void btnCondensationFan2_2PressureDev_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 280;
            double nMin = 0, nMax = 30;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnAlarmReturnHighPressure2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 273;

            ListValueItems liList = new ListValueItems();
            liList.Add(0, Res2Str("manual"));
            liList.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[szAddress - 200], szAddress, false, liList);
        }

        private void btnCalHighPressure2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 266;
            double nMin = -10, nMax = 10;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }

        private void btnCalLowPressure2_Click(object sender, RoutedEventArgs e)
        {
            ushort szAddress = 267;
            double nMin = -10, nMax = 10;
            string strUnit = "Kg/㎠";

            string RangeDescription = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), nMin, nMax, strUnit);
            SetupControllerValue(sender, strUnit, szAddress, 10, RangeDescription, nMin, nMax);
        }
        #endregion
        #endregion
       
        #endregion

        #region 제상운전 수동 강제 제상
        /// <summary>
        /// Checks for a controller first, because this path reads recent_data directly. It passes
        /// address 340, the current word at index 140 (340 minus 200) and mask 0x0010 for defrost
        /// 1; defrost 2 below uses 0x0020.
        /// </summary>
        private void imgForcedDefrost1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            SetupChangeDefrostValue(340, (ushort)controller.recent_data[140], 0x0010);
        }
        private void imgForcedDefrost2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            SetupChangeDefrostValue(340, (ushort)controller.recent_data[140], 0x0020);
        }
        #endregion

        #region 전원
        /// <summary>
        /// Uses the same word at 340, with bit 0x0001. This is the bit the schedule handler reads
        /// as running, and while it is set that handler refuses to write the schedule.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            SetupChangePowerValue(340, (ushort)controller.recent_data[140], 0x0001);
        }
        #endregion
    }
}
