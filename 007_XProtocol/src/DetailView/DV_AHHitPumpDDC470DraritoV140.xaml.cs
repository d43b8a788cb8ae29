/*
 * Drives a WPF detail screen for one heat-pump controller: it shows live values through a model,
 * plots eight analog inputs on a rolling time graph, and opens setup dialogs that write controller
 * registers. Each UpdateUI call hands the raw byte block to the model, then queues a graph refresh
 * on the plotter's dispatcher. That refresh drops points older than the configured window and
 * appends one point per enabled input. Setting handlers pick a register address, read its current
 * value from controller.recent_data at address minus 200, and pass limits, a unit and a range
 * label to shared dialog helpers. Only the Controller constructor runs Init, which links the model
 * and builds the eight collections and line graphs that the rest of the class relies on.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using XProtocol;
using XControls;
using Common;
using Facilities;
using System.Security.Cryptography;
using System.Windows.Controls;
using Util;
using XProtocol.DetailView.Models;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView
{
    public partial class DV_AHHitPumpDDC470DraritoV140 : BaseDetailView
    {
        /// <summary>
        /// Eight series colors. Init fills them so that color i always goes to graph i, which gives
        /// each analog input a fixed color in the legend.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// One point list per plotted input. rtgraph_col1 through rtgraph_col8 pair with the
        /// model's dInputAi1..8 values and dAIUse1..8 flags. Each list is the data behind one line
        /// graph and is kept in time order, oldest point first.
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
        /// View model taken from the XAML resources. UpdateUI feeds it raw data, the graph refresh
        /// reads its analog values and use flags, InitializeUI resets it, and the schedule dialog
        /// is prefilled from it.
        /// </summary>
        private XProtocol.DetailView.Models.DV_AHHitPumpDDC470DraritoV151Model model;

        // Initializer
        public DV_AHHitPumpDDC470DraritoV140()
        {
            // Loads the XAML only. Init is not run here, so model, the colors and the graph
            // collections stay null unless the Controller overload is used.
            this.InitializeComponent();
        }

        public DV_AHHitPumpDDC470DraritoV140(Controller ctrl)
            : this()
        {
            // controller is set before Init, because Init copies its name into the model. A null
            // ctrl is accepted and only leaves ControllerName unset, but most click handlers below
            // read controller.recent_data without checking.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The resource keyed "model" must be of this model type. The as-cast yields null
            // otherwise, and the next use of model would throw.
            model = this.Resources["model"] as DV_AHHitPumpDDC470DraritoV151Model;
            if (controller != null) model.ControllerName = controller.Name;

            // The array index is the graph index used below; for example, rt_colors[3] draws the
            // fourth series and rt_colors[7] the eighth.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(47, 79, 126);
            rt_colors[4] = Color.FromRgb(37, 124, 123);
            rt_colors[5] = Color.FromRgb(76, 103, 13);
            rt_colors[6] = Color.FromRgb(42, 59, 53);
            rt_colors[7] = Color.FromRgb(130, 112, 38);

            // The collections are created empty before CreateRealtimeGraphDataSource wraps them.
            // The data sources keep these exact instances, and the later trimming and appending
            // act on them, so they must not be replaced afterward.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets its own data source, its color, a line thickness of 2 and a Korean
            // legend title. The returned LineGraph is stored in gragh at the same index. gragh can
            // be used here because its field initializer runs before any constructor body.
            gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2d, "부하입구온도");
            gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2d, "부하출구온도");
            gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2d, "외기온도");
            gragh[3] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2d, "증발기온도");
            gragh[4] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2d, "고압토출온도1");
            gragh[5] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2d, "고압토출온도2");
            gragh[6] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2d, "열원입구온도");
            gragh[7] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2d, "열원출구온도");
            // Moves the plotter's legend to the right edge once all eight graphs are added.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps one point collection for plotting and returns the source, which Init passes
        /// straight to AddLineGraph.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the point's Date, converted to a double by dateAxis so that it lines up with
            // the time axis. The mapping is a lambda, so it is evaluated each time the plotter
            // reads a point, not when the source is built.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored Rate, which the refresh below fills from the model's dInputAi
            // values.
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        /// <summary>
        /// Called with each raw data block. The model is updated first, so the graph refresh queued
        /// afterward can read the new analog values and use flags.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // UI Update
            model.Update(data);

            // Only queues the graph work and returns; the plot may change a moment after this
            // method has finished.
            UpdateRealtimeGraph();
        }
      
        /// <summary>
        /// Posts the refresh with BeginInvoke instead of calling it directly. All changes to the
        /// plotted collections therefore run on the plotter's dispatcher thread, and the caller
        /// does not wait for them.
        /// </summary>
        private void UpdateRealtimeGraph()
        {
            // The delegate declared at the end of the class wraps UpdateRealtimeGraphCall so that
            // the dispatcher can run it.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall));
        }

        /// <summary>
        /// Line graphs for the eight series, indexed like rt_colors and the rtgraph collections.
        /// Init fills every slot.
        /// </summary>
        Microsoft.Research.DynamicDataDisplay.LineGraph[] gragh = new Microsoft.Research.DynamicDataDisplay.LineGraph[8];
        /// <summary>
        /// Keeps each series to a rolling window and appends at most one point per series per call.
        /// The window is RealtimeGraphWidth times 60 seconds; with a width of 10, a point more than
        /// 600 seconds older than DateTime.Now is dropped.
        /// </summary>
        private void UpdateRealtimeGraphCall()
        {
            // Read once, so that every series appended in this call gets the same timestamp and
            // the duplicate check below compares against that same instant.
            var now = DateTime.Now;
            try
            {
                // Points are appended at the end with the current time, so the oldest sits at
                // index 0. The loop removes from the front and stops at the first point still
                // inside the window, leaving the rest untouched. An empty collection skips the
                // loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    // The limit is read from XProtocolManager on every pass, so a changed
                    // RealtimeGraphWidth takes effect at the next refresh. With a width of 5, a
                    // point aged 301 s is removed and a point aged 299 s ends the loop.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // The same front trimming for series 2. The eight loops differ only in which
                // collection they touch, so any change to the window rule has to be repeated in
                // all of them.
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

                // 그래프 점 추가
                if (rtgraph_col1.Count > 0)
                {
                    // Only the newest point of series 1 is checked. If its Date is not earlier
                    // than now, for example when two refreshes land within the same clock tick,
                    // the whole call returns and no series gets a point. When series 1 is empty,
                    // for instance while dAIUse1 is false, this check never blocks an append.
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                        // 그래프 갱신만큼 시간이 지나지 않은 경우 추가 안함
                        return;
                }

                // Snapshot of the model's per-input use flags. g[i] decides whether series i+1
                // gets a point in this call.
                bool[] g = new bool[8];
                g[0] = model.dAIUse1;
                g[1] = model.dAIUse2;
                g[2] = model.dAIUse3;
                g[3] = model.dAIUse4;
                g[4] = model.dAIUse5;
                g[5] = model.dAIUse6;
                g[6] = model.dAIUse7;
                g[7] = model.dAIUse8;

                // A disabled input adds nothing. Its line stops growing, and its old points age
                // out through the trimming above until the collection is empty. The values are
                // read from the model when this queued call runs, not when UpdateUI was called.
                if (g[0])
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi1 });
                if (g[1])
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi2 });
                if (g[2])
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi3 });
                if (g[3])
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi4 });
                if (g[4])
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi5 });
                if (g[5])
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi6 });
                if (g[6])
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi7 });
                if (g[7])
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = model.dInputAi8 });

                // update graph
                bool showAni = false;
                int index = -1;
                if (showAni)
                {
                    for (int i = 0; i < 8; ++i)
                    {
                        index = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (index != -1)
                        {
                            gragh[i].RemoveFromPlotter();
                        }
                    }
                    for (int i = 0; i < 8; ++i)
                    {
                        index = realtimePlotter.Children.IndexOf(gragh[i]);
                        if (g[i] && index == -1)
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
        /// Hands the reset to the model's own Init. The graph collections and their points are left
        /// unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Power toggle on register 244. The current value comes from recent_data at index 44 (244
        /// - 200). Unlike most handlers here, this one shows an error and stops when no controller
        /// is attached.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The stored register is cast to ushort before it is passed along with the address and
            // the value 1.
            SetupChangePowerValue(244, (ushort)controller.recent_data[244 - 200], 1);
        }

        /// <summary>
        /// Run-mode list on register 248 (recent_data[48]). It offers 0 and 1 with localized
        /// cooling and heating labels, and passes false where every other list handler here passes
        /// true.
        /// </summary>
        private void btnUserRunMode_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 248;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            SetupControllerListValue(sender, controller.recent_data[r_addr - 200], r_addr, false, items);
        }

        /// <summary>
        /// Temperature setting on register 249, limited to -20.0 through 80.0 ℃, with a factor of
        /// 10.0. The F1 format makes the label read as the localized "range" text followed by
        /// ":-20.0~80.0℃".
        /// </summary>
        private void btnCoolingSetTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 249;
            var min = -20.0d;
            var max = 80.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }
        /// <summary>
        /// Same shape as the cooling setpoint, on register 250 with identical limits. Only the
        /// address differs.
        /// </summary>
        private void btnHeatSetTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 250;
            var min = -20.0d;
            var max = 80.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        } 

        /// <summary>
        /// Registers 251 to 254 share one shape: a band from 0.0 to 20.0 ℃, the 10.0 factor, and
        /// range text with one decimal place.
        /// </summary>
        private void btnCoolingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 251;
            var min = 0.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnHeatingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 252;
            var min = 0.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Register 253 repeats the 0.0 to 20.0 ℃ band of 251 and 252.
        /// </summary>
        private void btnCoolingStopTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 253;
            var min = 0.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnHeatingStopTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 254;
            var min = 0.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Registers 255 to 258 lower the upper limit to 9.9 ℃, so the label reads "0.0~9.9℃".
        /// </summary>
        private void btnCoolingMaintenanceIncreaseDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 255;
            var min = 0.0d;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnHeatingMaintenanceIncreaseDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 256;
            var min = 0.0d;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCoolingMaintenanceReductionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 257;
            var min = 0.0d;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnHeatingMaintenanceReductionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 258;
            var min = 0.0d;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Register 259 starts at 0.2 instead of 0.0. With F1 formatting the label reads
        /// "0.2~9.9℃".
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 259;
            var min = 0.2;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Time setting in seconds on register 260, from 0 to 250, with factor 1. The
        /// SingleMatchedValue variant also receives the value 0 with the localized "unused" label.
        /// It also gets a flag, computed here, that is true when recent_data[60] currently holds 0.
        /// </summary>
        private void btnElectrostaticReturn_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 260;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            // Second-based labels omit F1, so they read like ":0~250" followed by the localized
            // seconds unit.
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            // The final argument compares the stored register with the same 0 passed as the
            // matched value. If the special value is ever moved, both places must change together.
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 261 uses the same 0 to 250 second band, with 0 offered as "unused".
        /// </summary>
        private void btnStopdelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 261;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 262 has a minimum of 1 and uses plain SetupControllerValue, so no "unused"
        /// choice is offered for it.
        /// </summary>
        private void btnStepdelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 262;
            var min = 1.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        /// <summary>
        /// Register 263 follows the seconds pattern with a higher ceiling of 360; the stored 0 is
        /// again the "unused" case.
        /// </summary>
        private void btnCompRerun_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 263;
            var min = 0.0d;
            var max = 360.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 264 is another 0 to 250 second timer with 0 as "unused".
        /// </summary>
        private void btnFumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 264;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 265 has the same limits and matched value as 264.
        /// </summary>
        private void btnDeltaRun_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 265;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Three-choice list for register 266. The Korean labels for values 0, 1 and 2 are
        /// hard-coded here instead of looked up through Res2Str.
        /// </summary>
        private void btnFumpRunset_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 266;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "수동");
            items.Add(1, "자동");
            items.Add(2, "경제");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Two-choice list for register 267, values 0 and 1, also with hard-coded labels.
        /// </summary>
        private void btnCompRunset_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 267;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "Y-D방식");
            items.Add(1, "PW방식");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// The register 268 list starts at value 1 and has entries only for 1 and 2, so a stored 0
        /// has no matching entry.
        /// </summary>
        private void btnCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 268;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(1, "1스텝");
            items.Add(2, "2스텝");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 269 offers 0 and 1 with hard-coded labels.
        /// </summary>
        private void btnCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "수동 복귀");
            items.Add(1, "자동 복귀");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Registers 270 and 271 use the same two entries, 0 and 1, each passing its own stored
        /// value from recent_data[70] or recent_data[71].
        /// </summary>
        private void btnCoolingCtrtemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 270;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구온도");
            items.Add(1, "출구온도");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnHeatingCtrtemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 271;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구온도");
            items.Add(1, "출구온도");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 272 is a two-entry list, 0 and 1, with hard-coded labels.
        /// </summary>
        private void btn4Way_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 272;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "냉방");
            items.Add(1, "난방");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 273 is a seconds timer from 0 to 250, with 0 as "unused".
        /// </summary>
        private void btnConditioningswitchtime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 273;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 274 uses the same limits and matched value as 273.
        /// </summary>
        private void btnStartMaintenance_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 274;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 275 is a two-entry list with values 0 and 1.
        /// </summary>
        private void btnStartReduction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Registers 276 and 277 share one identical two-entry list; only the address and the
        /// stored value passed in differ.
        /// </summary>
        private void btnIncreasingElectron_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 276;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ON시OFF");
            items.Add(1, "ON시ON");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnDecreasedElectron_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 277;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ON시OFF");
            items.Add(1, "ON시ON");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Registers 278 to 282 are second-based timers, each running from 0 to 250 with 0 shown as
        /// "unused". Their handlers differ only in the address.
        /// </summary>
        private void btnCapacityincrease_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 278;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnCapacityincreaseCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 279;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnCapacityReduction_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnCapacityReductionCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 281;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnIncreaseDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 282;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Temperature setting with the "unused" option on register 283: 0.0 to 150.0 ℃, factor
        /// 10.0, and a matched value of 0 that equals the minimum.
        /// </summary>
        private void btnCompStop_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 283;
            var min = 0.0d;
            var max = 150.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 284 allows 0.0 to 1500.0 ℃ with factor 10.0, and 0 is offered as "unused".
        /// </summary>
        private void btnInjectionTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 284;
            var min = 0.0d;
            var max = 1500.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 285 accepts 0.1 to 9.9 ℃, without an "unused" choice.
        /// </summary>
        private void btnInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 285;
            var min = 0.1;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// The contact-type toggles share register 286, and each handler owns one bit: 1, 2, 4 and
        /// so on up to 2048, which are bits 0 to 11. The same v is passed twice, with the "N.C" and
        /// "N.O" labels. Handlers on one register must therefore keep distinct single-bit values,
        /// or they would edit each other's flag.
        /// </summary>
        private void btnCPHPUMP_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 1;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPCOMP1_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 2;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }

        private void btnCPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 4;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 8;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPOLS1_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 16;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 32;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 64;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPReverseImage_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 128;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }

        /// <summary>
        /// The upper bits of register 286 continue the sequence: 256, 512, 1024 and then 2048 in
        /// btnCPCoolHeatInput.
        /// </summary>
        private void btnCPDefrostingPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 256;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPEvaporatorFan_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 512;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        private void btnCPDefrostingSignal_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 1024;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }

        private void btnCPCoolHeatInput_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 286;
            ushort v = 2048;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        /// <summary>
        /// This toggle uses bit value 2 of the next register, 287, instead of register 286.
        /// </summary>
        private void btnCPRM_Click(object sender, RoutedEventArgs e)
        {
            ushort r_addr = 287;
            ushort v = 2;
            SettingBitValue2(sender, r_addr, v, v, "N.C", "N.O");
        }
        /// <summary>
        /// Alarm delay timers: registers 288 to 292, 294 to 297 and 305 each take 0 to 250 seconds,
        /// with 0 shown as "unused". Each handler differs only in its address.
        /// </summary>
        private void btnAlarmPump_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 289;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 290;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 291;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmOLS_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 292;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 294 repeats the alarm delay pattern.
        /// </summary>
        private void btnAlarmWFO_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 294;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmReverseimage_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 295;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmDefrostingpressure_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 296;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnAlarmEvaporatorfan_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 297;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 305 reads its current value from recent_data[105].
        /// </summary>
        private void btnAlarmRM_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 305;
            var min = 0.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 306 has a minimum of -20.1 and a matched value of -201. Since -20.1 × 10.0 =
        /// -201, the lowest selectable value, scaled by the factor, equals the value offered as
        /// "unused". The flag compares recent_data[106] with -201.
        /// </summary>
        private void btnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            var min = -20.1d;
            var max = 80.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, -201, Res2Str("unused"), controller.recent_data[address - 200] == -201);
        }

        /// <summary>
        /// Register 307 uses the same -20.1 to 80.0 ℃ band and the same -201 matched value as
        /// register 306.
        /// </summary>
        private void btnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 307;
            var min = -20.1d;
            var max = 80.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, -201, Res2Str("unused"), controller.recent_data[address - 200] == -201);
        }

        /// <summary>
        /// Count setting on register 308, from 0 to 20, with the hard-coded unit "회" and 0 as
        /// "unused".
        /// </summary>
        private void btnUnstablecount_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 308;
            var min = 0.0d;
            var max = 20.0d;
            var unit = "회";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 310 list with values 0 to 6, labeled Sunday through Saturday in Korean. The
        /// schedule dialog below also writes 0 to this register after it saves the times.
        /// </summary>
        private void btnDayweek_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 310;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "일요일");
            items.Add(1, "월요일");
            items.Add(2, "화요일");
            items.Add(3, "수요일");
            items.Add(4, "목요일");
            items.Add(5, "금요일");
            items.Add(6, "토요일");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Schedule editor. It prefills the dialog from the model and, on OK, writes the use flag,
        /// the start and end indexes and the per-day flags to registers 309 to 331. Nothing is
        /// written when the dialog is cancelled or when the power bit is set.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            var wnd = new SetupWindows.ScheduleWndForHVAC();

            // Checkboxes are only ever set to true here. A day that is not in use keeps whatever
            // state the dialog starts with.
            if (model.bUseSchedule)
                wnd.chkUseSchedule.IsChecked = true;
            if (model.ScheduluseSun)
                wnd.chkSundayUse.IsChecked = true;
            // Combo positions come straight from the model's stored schedule values, so a time's
            // register value is its list index in the dialog.
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_Start_Sunday;
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_Finish_Sunday;

            if (model.ScheduluseMon)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_Start_Monday;
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_Finish_Monday;
       
            if (model.ScheduluseTue)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_Start_Tuesday;
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_Finish_Tuesday;

            if (model.ScheduluseWed)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_Start_Wednesday;
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_Finish_Wednesday;

            if (model.ScheduluseThu)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_Start_Thursday;
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_Finish_Thursday;

            if (model.ScheduluseFri)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_Start_Friday;
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_Finish_Friday;

            if (model.ScheduluseSat)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_Start_Saturday;
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_Finish_Saturday;

            // ShowDialog blocks until the window closes, and .Value is true only for a confirmed
            // dialog.
            if (wnd.ShowDialog().Value)
            {
                // Bit 0 of register 244 (recent_data[44]) is treated as the running state: a value
                // of 1 or 3 blocks the change, while 0 or 2 lets it through. This is the same
                // register that imgPower_MouseUp toggles.
                int powerReadValue = controller.recent_data[244 - 200];
                bool isPowerOn = ((powerReadValue & 0x0001) > 0) ? true : false;
                if (isPowerOn == true)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
       
                // Write order: 309 for the use flag, 318 to 324 for start times Sunday to
                // Saturday, 325 to 331 for end times in the same day order, then 310, then the
                // day-use flags 311 to 317.
                ushort value = 0;

                {
                    // The use-schedule flag is written as 1 or 0. The (bool) cast requires
                    // IsChecked to be non-null.
                    SetValueForController(309, (bool)wnd.chkUseSchedule.IsChecked ? 1 : 0);

                    // A combo's SelectedIndex is cast to ushort directly, so index 5 is written as
                    // 5, while an unselected combo (-1) would become 65535.
                    value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                    SetValueForController(318, value);

                    value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                    SetValueForController(319, value);

                    value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                    SetValueForController(320, value);

                    value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                    SetValueForController(321, value);

                    value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                    SetValueForController(322, value);

                    value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                    SetValueForController(323, value);

                    value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                    SetValueForController(324, value);

                    // End times follow the start times, starting again at Sunday on 325.
                    value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                    SetValueForController(325, value);

                    value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                    SetValueForController(326, value);

                    value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                    SetValueForController(327, value);

                    value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                    SetValueForController(328, value);

                    value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                    SetValueForController(329, value);

                    value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                    SetValueForController(330, value);

                    value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                    SetValueForController(331, value);

                    // Register 310 is the one btnDayweek edits. Writing 0 sets it to the entry
                    // labeled Sunday in that list. This write and the last day flag are the only
                    // calls here that carry the "changed_schedule" text.
                    value = 0;
                    SetValueForController(310, (double)value, Res2Str("changed_schedule"));
                    // The "applied" message appears before the seven day-use flags below are
                    // written, so those writes happen only after the user dismisses it.
                    MessageBox.Show(Res2Str("applied") , Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);

                    // Each day checkbox becomes 1 when checked and 0 otherwise, from Sunday on 311
                    // through Saturday on 317. A null IsChecked would throw on the (bool) cast.
                    value = (ushort)((bool)wnd.chkSundayUse.IsChecked ? 1 : 0);
                    SetValueForController(311, value);

                    value = (ushort)((bool)wnd.chkMondayUse.IsChecked ? 1 : 0);
                    SetValueForController(312, value);

                    value = (ushort)((bool)wnd.chkTuesdayUse.IsChecked ? 1 : 0);
                    SetValueForController(313, value);

                    value = (ushort)((bool)wnd.chkWednsdayUse.IsChecked ? 1 : 0);
                    SetValueForController(314, value);

                    value = (ushort)((bool)wnd.chkThursdayUse.IsChecked ? 1 : 0);
                    SetValueForController(315, value);

                    value = (ushort)((bool)wnd.chkFridayUse.IsChecked ? 1 : 0);
                    SetValueForController(316, value);

                    value = (ushort)((bool)wnd.chkSaturdayUse.IsChecked ? 1 : 0);
                    // The last flag carries the "changed_schedule" text, like the write to 310.
                    SetValueForController(317, value, Res2Str("changed_schedule"));
                }
            }
        }

        /// <summary>
        /// Registers 332 to 339 switch the eight analog inputs, with entries 0 and 1. Input n maps
        /// to register 331 + n; for example, input 5 goes to 336.
        /// </summary>
        private void btnUseAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 332;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 333;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 334;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 335;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 336;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 337;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 338;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnUseAI8_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 339;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Offset corrections for inputs 1 to 8 sit on registers 340 to 347, which is 339 + n. Each
        /// takes -20.0 to 20.0 ℃ with the 10.0 factor and has no "unused" choice.
        /// </summary>
        private void btnCorrectionAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 340;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 341;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 342;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 343;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 344;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 345;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 346;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnCorrectionAI8_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 347;
            var min = -20.0d;
            var max = 20.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Registers 352 and 353 accept 0 to 60000 with the hard-coded "분" unit and factor 1. This
        /// format has no F1, so the label reads ":0~60000분".
        /// </summary>
        private void btnCompIntegration1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 352;
            var min = 0.0d;
            var max = 60000.0d;
            var unit = "분";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        private void btnCompIntegration2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 353;
            var min = 0.0d;
            var max = 60000.0d;
            var unit = "분";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        /// <summary>
        /// Source selector for register 356. Its eight entries, values 0 to 7, follow the same
        /// order as the eight graph series titles in Init. Register 357 repeats the list.
        /// </summary>
        private void btnOutputAo1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 356;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구");
            items.Add(1, "출구");
            items.Add(2, "외기");
            items.Add(3, "증발기");
            items.Add(4, "토출1");
            items.Add(5, "토출2");
            items.Add(6, "열원입구");
            items.Add(7, "열원출구");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        private void btnOutputAo2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 357;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구");
            items.Add(1, "출구");
            items.Add(2, "외기");
            items.Add(3, "증발기");
            items.Add(4, "토출1");
            items.Add(5, "토출2");
            items.Add(6, "열원입구");
            items.Add(7, "열원출구");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Percentage correction on registers 358 and 359, from -50 to 50 with factor 1 and no
        /// "unused" choice.
        /// </summary>
        private void btnOutputCorrection_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 358;
            var min = -50.0d;
            var max = 50.0d;
            var unit = "%";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        private void btnOutputCorrection2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;
            var min = -50.0d;
            var max = 50.0d;
            var unit = "%";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        /// <summary>
        /// Registers 360 and 361 take -50.0 to 150.0 ℃ with the 10.0 factor.
        /// </summary>
        private void btnRecordtemplow_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 360;
            var min = -50.0d;
            var max = 150.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        private void btnRecordtemphigh_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 361;
            var min = -50.0d;
            var max = 150.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Register 362 is a two-entry list, 0 and 1.
        /// </summary>
        private void btnUnrefinedPrize_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 362;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 363 is set in seconds from 5 to 250, with no "unused" choice.
        /// </summary>
        private void btnUnrefined4way_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 363;
            var min = 5.0d;
            var max = 250.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        /// <summary>
        /// Register 364 is a two-entry list, 0 and 1, with hard-coded labels.
        /// </summary>
        private void btnDefrostingconditions_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 364;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "전체만족");
            items.Add(1, "개별만족");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 365 is set in seconds from 1 to 360.
        /// </summary>
        private void btnDefrostdetection_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 365;
            var min = 1.0d;
            var max = 360.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 1f, range, min, max);
        }

        /// <summary>
        /// Registers 366 and 367 use the localized minutes unit, from 0 to 60, with 0 as "unused".
        /// </summary>
        private void btnDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 366;
            var min = 0.0d;
            var max = 60.0d;
            var unit = Res2Str("min");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnDefrostRunMinimum_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 367;
            var min = 0.0d;
            var max = 60.0d;
            var unit = Res2Str("min");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// For register 368, -30.1 × 10.0 = -301, which is the matched value. Its range label uses
        /// {1}~{2} without F1, so the text reads "-30.1~70℃" instead of "-30.1~70.0℃".
        /// </summary>
        private void btnEvaporationtemperature_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 368;
            var min = -30.1d;
            var max = 70.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, -301, Res2Str("unused"), controller.recent_data[address - 200] == -301);
        }

        /// <summary>
        /// Register 369 is a three-entry list with values 0 to 2.
        /// </summary>
        private void btnFreezingprevention_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 369;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "운전시");
            items.Add(2, "상시");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 370 takes -10.0 to 10.0 ℃ with the 10.0 factor.
        /// </summary>
        private void btnFreezingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 370;
            var min = -10.0d;
            var max = 10.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Register 371 takes 0.1 to 10.0 ℃ and has no "unused" choice.
        /// </summary>
        private void btnFreezingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 371;
            var min = 0.1;
            var max = 10.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Registers 372 and 373 are set in minutes, from 0 to 90, with 0 as "unused".
        /// </summary>
        private void btnPumpRuntime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 372;
            var min = 0.0d;
            var max = 90.0d;
            var unit = Res2Str("min");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        private void btnPumpStoptime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 373;
            var min = 0.0d;
            var max = 90.0d;
            var unit = Res2Str("min");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 374 is set in seconds from 0 to 360, with 0 as "unused".
        /// </summary>
        private void btnEvaporatorfan_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 374;
            var min = 0.0d;
            var max = 360.0d;
            var unit = Res2Str("sec");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 375 is set in minutes from 1 to 60. It passes 0 as the matched value and
        /// compares recent_data[175] with 0.
        /// </summary>
        private void btnFlowwater_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 375;
            var min = 1.0d;
            var max = 60.0d;
            var unit = Res2Str("min");
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 376 takes -20.0 to 80.0 ℃ with the 10.0 factor.
        /// </summary>
        private void btnConceptualoutsidetemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 376;
            var min = -20.0d;
            var max = 80.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Register 377 takes 0.0 to 9.9 ℃, without an "unused" choice.
        /// </summary>
        private void btnConceptualoutsideDev_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 377;
            var min = 0.0d;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue(sender, unit, address, 10.0f, range, min, max);
        }

        /// <summary>
        /// Register 378 uses the same band as 377 but offers 0 as "unused".
        /// </summary>
        private void btnCompDev2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 378;
            var min = 0.0d;
            var max = 9.9d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Register 379 is a two-entry list, 0 and 1.
        /// </summary>
        private void btncompulsoryexpulsion_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 379;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// Register 380 runs from 0 to 24 with the hard-coded "시간" unit, and 0 is "unused".
        /// </summary>
        private void btnDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 380;
            var min = 0.0d;
            var max = 24.0d;
            var unit = "시간";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Registers 381, 382 and 385 share the -30.1 to 70.0 ℃ band and the -301 matched value
        /// used by 368, but their labels are formatted with F1.
        /// </summary>
        private void btnDefrostOuttemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 381;
            var min = -30.1d;
            var max = 70.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, -301, Res2Str("unused"), controller.recent_data[address - 200] == -301);
        }

        private void btnDefrostevaporationtemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 382;
            var min = -30.1d;
            var max = 70.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, -301, Res2Str("unused"), controller.recent_data[address - 200] == -301);
        }

        /// <summary>
        /// Register 383 is a two-entry list, 0 and 1.
        /// </summary>
        private void btnDefrostClose_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 383;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "한개이상");
            items.Add(1, "두개이상");
            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, items);
        }

        /// <summary>
        /// For register 384, the minimum and the matched value are both 29 with factor 1, so the
        /// lowest allowed setting is the one shown as "unused". Values run from 29 to 360 with the
        /// hard-coded "분" unit.
        /// </summary>
        private void btnDefrostcomp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 384;
            var min = 29.0d;
            var max = 360.0d;
            var unit = "분";
            string range = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 1f, range, min, max, true, 29, Res2Str("unused"), controller.recent_data[address - 200] == 29);
        }

        private void btnDefrostcloseouttemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 385;
            var min = -30.1d;
            var max = 70.0d;
            var unit = "℃";
            string range = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, address, 10.0f, range, min, max, true, -301, Res2Str("unused"), controller.recent_data[address - 200] == -301);
        }

        /// <summary>
        /// Register 386 runs from 15 to 89 with factor 1. The unit label depends on the value
        /// currently stored: a stored 75 gives "분", and a stored 30 gives "초".
        /// </summary>
        private void btnPumpoperationdelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 386;
            var min = 15.0d;
            var max = 89.0d;
            var unit = "초";
            var unit2 = "분";
            string range;
            // Both branches use the same fixed Korean range text instead of building it from min
            // and max. The else-if covers every value below 60, so exactly one branch runs.
            if (controller.recent_data[address - 200] >= 60)
            {
                range = string.Format("범위:15~59초,60~89:1~29분");
                SetupControllerValue(sender, unit2, address, 1f, range, min, max);
            }
            else if (controller.recent_data[address - 200] < 60)
            {
                range = string.Format("범위:15~59초,60~89:1~29분");
                SetupControllerValue(sender, unit, address, 1f, range, min, max);
            }
        }

        /// <summary>
        /// Parameterless void delegate used to hand UpdateRealtimeGraphCall to
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
    }
}
