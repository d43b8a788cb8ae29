/*
 * Shows one controller's state as a detail view: eight live analog inputs are plotted over a
 * sliding time window, and one click handler exists for each writable controller setting. Incoming
 * frames reach UpdateUI, which has the model parse them and then posts the eight values to the
 * plotter's dispatcher, where old points are trimmed and new ones appended. Each setting handler
 * reads the current value from controller.recent_data at the register address minus 200. It then
 * builds a range text and unit, and hands the address, scale factor and limits to a shared setup
 * helper. Init, which only the Controller constructor calls, must run before UpdateUI or
 * InitializeUI, because it fetches the model resource and builds the series buffers. The schedule
 * handler is the one place that writes a batch of registers, and it stops before writing anything
 * while bit 0 of register 244 is set.
 */
namespace XProtocol.DetailView
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Collections.ObjectModel;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Windows;
    using global::System.Windows.Controls;
    using global::System.Windows.Data;
    using global::System.Windows.Input;
    using global::System.Windows.Media;
    using global::System.Windows.Media.Imaging;
    using global::System.Windows.Threading;

    using global::System.Diagnostics;
    using global::System.IO;
    using global::System.Runtime.InteropServices;
    using global::System.Threading;

    using global::Microsoft.Research.DynamicDataDisplay;
    using global::Microsoft.Research.DynamicDataDisplay.Charts;
    using global::Microsoft.Research.DynamicDataDisplay.Common;
    using global::Microsoft.Research.DynamicDataDisplay.DataSources;
    using global::Microsoft.Research.DynamicDataDisplay.Filters;
    using global::Microsoft.Research.DynamicDataDisplay.Navigation;

    using global::Common;
    using global::Facilities;

    using global::XProtocol.DetailView.Models;


    public partial class DV_AHHitPumpDDC470DraritoV151 : BaseDetailView
    {
        /// <summary>
        /// Signature used to queue ShowMainValueCall on the row's dispatcher through BeginInvoke;
        /// it must match ShowMainValueCall's parameters exactly or the queued call fails.
        /// </summary>
        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);

        private delegate void UpdateStateDelegate(Border bd, bool bValue);

        /// <summary>
        /// Parsed controller state, taken from the XAML resource named "model" in Init. UpdateUI
        /// feeds it raw frames, and the graph, power and schedule code read its fields afterwards.
        /// </summary>
        private DV_AHHitPumpDDC470DraritoV151Model model;

        /// <summary>
        /// One point buffer per plotted series, oldest point first: rtgraph_col1 backs gragh[0] and
        /// rt_colors[0], and so on up to rtgraph_col8 at index 7. UpdateRealtimeGraphCall relies on
        /// this time order when it trims from the front and checks the last item.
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
        /// Line colours for the eight series, filled in Init; index i colours the series stored in
        /// gragh[i].
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Line graph handles returned by AddLineGraph, sized to eight so each index pairs with one
        /// rtgraph_col collection and one colour.
        /// </summary>
        private LineGraph[] gragh = new LineGraph[8];

        /// <summary>
        /// Runs only InitializeComponent, so model, the colour table and the series collections
        /// stay null; UpdateUI and InitializeUI would then throw on the null model.
        /// </summary>
        public DV_AHHitPumpDDC470DraritoV151()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controller is assigned before Init because Init copies controller.Name into the
        /// model; every later handler also reads controller.recent_data from this field.
        /// </summary>
        public DV_AHHitPumpDDC470DraritoV151(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Prepares everything the update path needs: the model, eight colours, eight empty point
        /// collections, and eight line graphs bound to those collections. It must run once before
        /// the first UpdateUI.
        /// </summary>
        private void Init()
        {
            // The as cast yields null if the resource is missing or of another type, and the
            // following lines then fail with a null model.
            model = Resources["model"] as DV_AHHitPumpDDC470DraritoV151Model;

            // With a null controller the model keeps its own default ControllerName; nothing else
            // in Init depends on the controller.
            if (controller != null) model.ControllerName = controller.Name;

            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);
            rt_colors[2] = Color.FromRgb(146, 0, 51);
            rt_colors[3] = Color.FromRgb(47, 79, 126);
            rt_colors[4] = Color.FromRgb(37, 124, 123);
            rt_colors[5] = Color.FromRgb(76, 103, 13);
            rt_colors[6] = Color.FromRgb(42, 59, 53);
            rt_colors[7] = Color.FromRgb(130, 112, 38);

            // The collections have to exist before the AddLineGraph calls below, which wrap each
            // one in a data source.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each call binds collection i to colour i with line thickness 2 and a legend caption,
            // and keeps the returned graph at the same index. The eight captions are in the same
            // order as the analog inputs dInputAi1 to dInputAi8 that UpdateUI plots.
            this.gragh[0] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "부하입구온도");
            this.gragh[1] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "부하출구온도");
            this.gragh[2] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "외기온도");
            this.gragh[3] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "증발기온도");
            this.gragh[4] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "고압토출온도1");
            this.gragh[5] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "고압토출온도2");
            this.gragh[6] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "열원입구온도");
            this.gragh[7] = realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "열원출구온도");

            // Places the plotter's legend at the right edge of the chart.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection so the plotter can read it: X is the item's Date converted
        /// through dateAxis, so points line up with the time axis, and Y is the item's Rate
        /// unchanged. The lambdas capture this, so they use the view's dateAxis whenever the
        /// plotter evaluates them.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> datasource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            datasource.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            datasource.SetYMapping(ci => ci.Rate);

            return datasource;
        }

        /// <summary>
        /// When called on the row's own thread the height changes at once; from any other thread
        /// BeginInvoke only queues the change and returns, so the new height appears after the
        /// dispatcher runs it.
        /// </summary>
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            if(rdef.CheckAccess())
                ShowMainValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), rdef, bShow);
        }

        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            // Shows the row at a fixed 45-unit height or collapses it entirely with a height of 0;
            // no other heights are used.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Entry point for each received frame: parse first, then graph. The graph step is always
        /// posted to the plotter's dispatcher, so this method does not wait for the chart to
        /// change.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // The model must be updated before the graph call below, because the dInputAi and
            // dAIUse fields it passes are read from the model right after this parse.
            model.Update(data);

            // Argument order matters: the eight input values come first and the eight use flags
            // second, each in series order 1 to 8, matching the parameter order of
            // UpdateRealtimeGraph.
            UpdateRealtimeGraph(model.dInputAi1, model.dInputAi2, model.dInputAi3, model.dInputAi4,
                                model.dInputAi5, model.dInputAi6, model.dInputAi7, model.dInputAi8,	// Value
                                model.dAIUse1, model.dAIUse2, model.dAIUse3, model.dAIUse4,
                                model.dAIUse5, model.dAIUse6, model.dAIUse7, model.dAIUse8);			// show
        }

        /// <summary>
        /// Marshals one sample to the plotter's thread. The doubles and bools are boxed into
        /// BeginInvoke's argument array at call time, so the queued call works on this sample even
        /// if the model changes before it runs.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8,
            bool nUseSensor1, bool nUseSensor2, bool nUseSensor3, bool nUseSensor4, bool nUseSensor5, bool nUseSensor6, bool nUseSensor7, bool nUseSensor8)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6, value7, value8, nUseSensor1, nUseSensor2, nUseSensor3, nUseSensor4, nUseSensor5, nUseSensor6, nUseSensor7, nUseSensor8);
        }

        /// <summary>
        /// Must declare the same sixteen parameters, in the same order and types, as
        /// UpdateRealtimeGraphCall; BeginInvoke passes the boxed arguments positionally.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8,
            bool nUseSensor1, bool nUseSensor2, bool nUseSensor3, bool nUseSensor4, bool nUseSensor5, bool nUseSensor6, bool nUseSensor7, bool nUseSensor8);

        /// <summary>
        /// Runs on the plotter's dispatcher thread, which owns the collections the plotter reads.
        /// It first trims every series to the configured time window, then drops the sample if its
        /// time is not newer than the last point of series 1, and finally appends one point to each
        /// series whose use flag is set.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8,
            bool nUseSensor1, bool nUseSensor2, bool nUseSensor3, bool nUseSensor4, bool nUseSensor5, bool nUseSensor6, bool nUseSensor7, bool nUseSensor8)
        {
            // A single timestamp is taken so every point appended in this call shares the same
            // Date; the trim loops below compare against a fresh DateTime.Now instead.
            DateTime dt = DateTime.Now;

            // Any exception raised while trimming or appending is caught and discarded below. A
            // failing sample therefore leaves the series as far as they got, and the next UpdateUI
            // simply tries again.
            try
            {
                // Removes points older than the window from the front. Example: RealtimeGraphWidth
                // 5 gives 300 seconds, so a point 301 seconds old is removed, and the loop stops
                // at the first point 300 seconds old or newer, because later points are newer
                // still. An empty series skips the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Each series is trimmed on its own because a series whose use flag is off
                // receives no new points, so its length can differ from the others and it empties
                // once its last point leaves the window.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col4[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col5[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col6[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col7[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                // After this last trim, every series holds only points no older than
                // RealtimeGraphWidth minutes.
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col8[0];
                    if (((DateTime.Now - item.Date).TotalSeconds) > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }
                // Only series 1's newest point is checked: if its Date is equal to or later than
                // dt, the whole sample is skipped for all eight series, keeping Dates strictly
                // increasing. An empty series 1 skips this check and the sample is added.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date)
                        return; //추가안함
                }

                // The use flags come from the model's fields as they stand when this queued call
                // runs.
                bool[] visible = new bool[8];
                visible[0] = model.dAIUse1;
                visible[1] = model.dAIUse2;
                visible[2] = model.dAIUse3;
                visible[3] = model.dAIUse4;
                visible[4] = model.dAIUse5;
                visible[5] = model.dAIUse6;
                visible[6] = model.dAIUse7;
                visible[7] = model.dAIUse8;

                // A series whose flag is false gets no point this time, so its line stops growing
                // and gradually empties as the trim loops remove its old points.
                if (visible[0])
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                if (visible[1])
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
                if (visible[2])
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = dt, Rate = value3 });
                if (visible[3])
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = dt, Rate = value4 });
                if (visible[4])
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = dt, Rate = value5 });
                if (visible[5])
                    rtgraph_col6.Add(new RealtimeGraphItem { Date = dt, Rate = value6 });
                if (visible[6])
                    rtgraph_col7.Add(new RealtimeGraphItem { Date = dt, Rate = value7 });
                if (visible[7])
                    rtgraph_col8.Add(new RealtimeGraphItem { Date = dt, Rate = value8 });
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Resets the displayed state by delegating to the model's own Init; the plotted series are
        /// not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Power button handler: it needs a controller, because the current power register value is
        /// read from controller.recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                // Shows a localized stop-style error and returns before any write is attempted.
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Stop);
                return;
            }
            // Register 244 sits at recent_data index 44 (244 minus 200). Its current value is
            // passed along with the constant 1 to SetupChangePowerValue.
            SetupChangePowerValue(244, (ushort)(controller.recent_data[244 - 200]), 1);
        }

        #region 제어 탭 write값 설정관련 함수들
        /// <summary>
        /// Run mode selection on register 248 with two list entries, keys 0 and 1. It is the only
        /// list setting here that passes false as the fourth argument; every other list call passes
        /// true.
        /// </summary>
        private void btnUserRunMode_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 248;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cooling_mode"));
            items.Add(1, Res2Str("heating_mode"));
            // Every handler reads the current value at recent_data[addr - 200]; here 248 gives
            // index 48.
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, false, items);
        }

        /// <summary>
        /// Temperature settings pass a factor of 10 together with a one-decimal range text, while
        /// whole-unit settings pass 1. With minVal -20.0 and maxVal 80.0, the F1 format renders the
        /// limits as -20.0 and 80.0 after the localized range label.
        /// </summary>
        private void btnCoolingSetTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 249;
            double minVal = -20.0;
            double maxVal = 80.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 250 uses the same -20.0 to 80.0 limits and factor 10 as register 249.
        /// </summary>
        private void btnHeatSetTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 250;
            double minVal = -20.0;
            double maxVal = 80.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Registers 251 to 254 share a 0 to 20 degree range at factor 10, with no unused option.
        /// </summary>
        private void btnCoolingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;
            double minVal = 0;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnHeatingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 252;
            double minVal = 0;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCoolingStopTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 253;
            double minVal = 0;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnHeatingStopTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 254;
            double minVal = 0;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Registers 255 to 258 share a 0 to 9.9 degree range at factor 10.
        /// </summary>
        private void btnCoolingMaintenanceIncreaseDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 255;
            double minVal = 0;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnHeatingMaintenanceIncreaseDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 256;
            double minVal = 0;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCoolingMaintenanceReductionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 257;
            double minVal = 0;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnHeatingMaintenanceReductionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 258;
            double minVal = 0;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 259 has the same upper limit as 255 to 258 but a lower limit of 0.2 instead of
        /// 0.
        /// </summary>
        private void btnHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 259;
            double minVal = 0.2;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// The SingleMatchedValue variant adds four arguments: true, the value 0, the localized
        /// unused label, and whether the current register already equals 0. Here that is
        /// recent_data[60] == 0 for register 260, so 0 is the value paired with the unused label.
        /// </summary>
        private void btnElectrostaticReturn_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 260;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            // Whole-second settings format their limits without F1, so 0 and 250 print as 0 and
            // 250.
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0 );
        }

        private void btnStopdelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 261;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 262 starts at 1 and offers no unused option, unlike the neighbouring
        /// second-based settings that accept 0 as unused.
        /// </summary>
        private void btnStepdelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 262;
            double minVal = 1;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 263 allows up to 360 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnCompRerun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            double minVal = 0;
            double maxVal = 360;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 264, 0 to 250 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnFumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 264;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 265, 0 to 250 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnDeltaRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        #region 8/29일자 추가

        /// <summary>
        /// Register 266 takes one of three list keys, 0 to 2, with fixed captions rather than
        /// localized resource strings.
        /// </summary>
        private void btnFumpRunset_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 266;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "수동");
            items.Add(1, "자동");
            items.Add(2, "경제");           
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 267 takes list key 0 or 1.
        /// </summary>
        private void btnCompRunset_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 267;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "Y-D방식");
            items.Add(1, "PW방식");          
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 268 lists only keys 1 and 2, so 0 is not offered as a choice.
        /// </summary>
        private void btnCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 268;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(1, "1스텝");
            items.Add(2, "2스텝");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 269 takes list key 0 or 1.
        /// </summary>
        private void btnCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "수동 복귀");
            items.Add(1, "자동 복귀");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Registers 270 and 271 share the same two-entry list, keys 0 and 1.
        /// </summary>
        private void btnCoolingCtrtemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 270;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구온도");
            items.Add(1, "출구온도");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnHeatingCtrtemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구온도");
            items.Add(1, "출구온도");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 272 takes list key 0 or 1.
        /// </summary>
        private void btn4Way_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "냉방");
            items.Add(1, "난방");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 273, 0 to 250 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnConditioningswitchtime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 274, 0 to 250 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnStartMaintenance_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 275 is a two-state list with keys 0 and 1.
        /// </summary>
        private void btnStartReduction_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Registers 276 and 277 use the same two-entry list, keys 0 and 1.
        /// </summary>
        private void btnIncreasingElectron_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ON시OFF");
            items.Add(1, "ON시ON");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnDecreasedElectron_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 277;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ON시OFF");
            items.Add(1, "ON시ON");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Registers 278 to 281 are four 0 to 250 second settings, each with 0 paired with the
        /// unused label.
        /// </summary>
        private void btnCapacityincrease_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 278;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnCapacityincreaseCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnCapacityReduction_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnCapacityReductionCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 281;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 282, 0 to 250 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnIncreaseDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 282;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Registers 283 and 284 combine factor 10 and a one-decimal range of 0 to 150 degrees with
        /// an unused option at 0.
        /// </summary>
        private void btnCompStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 283;
            double minVal = 0;
            double maxVal = 150;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnInjectionTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 284;
            double minVal = 0;
            double maxVal = 150;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Register 285 starts at 0.1 degrees and offers no unused option.
        /// </summary>
        private void btnInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 285;
            double minVal = 0.1;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 387 lies outside the 248 to 386 block used by the other handlers; its current
        /// value is read at recent_data index 187. The range is 0 to 60, using a literal unit
        /// string.
        /// </summary>
        private void btnOpestopped_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 387;
            double minVal = 0;
            double maxVal = 60;
            string strUnit = "초";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }
        #endregion

        #region 8/29일자 추가
        /// <summary>
        /// Register 286 holds one flag per input in bits 0 to 11, and each button edits exactly one
        /// bit. The mask is passed twice, once as the mask and once as the bit value, together with
        /// captions for the two contact states. Example: bit 5 gives mask 32.
        /// </summary>
        private void btnCPHPUMP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 0);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 0), bitValue,"N.C","N.O"); 
        }

        private void btnCPCOMP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 1);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 1), bitValue, "N.C", "N.O"); 
        }

        private void btnCPLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 2);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 2), bitValue,"N.C","N.O");
        }

        private void btnCPHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 3);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 3), bitValue,"N.C","N.O"); 
        }

        private void btnCPOLS1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 4);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 4), bitValue,"N.C","N.O"); 
        }

        private void btnCPINT1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 5);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 5), bitValue,"N.C","N.O"); 
        }

        private void btnCPWFS_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 6);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 6), bitValue,"N.C","N.O");
        }

        private void btnCPReverseImage_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 7);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 7), bitValue,"N.C","N.O");
        }

        private void btnCPDefrostingPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 8);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 8), bitValue, "N.C", "N.O");
        }

        private void btnCPEvaporatorFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 9);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 9), bitValue,"N.C","N.O");
        }

        private void btnCPDefrostingSignal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 10);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 10), bitValue,"N.C","N.O");
        }

        private void btnCPCoolHeatInput_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ushort bitValue = (ushort)(1 << 11);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 11), bitValue,"N.C","N.O");
        }

        /// <summary>
        /// Register 287 uses only bit 1 here, so the mask and bit value are both 2.
        /// </summary>
        private void btnCPRM_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ushort bitValue = (ushort)(1 << 1);
            this.SettingBitValue2(sender, addr, (ushort)(1 << 1), bitValue,"N.C","N.O");
        }
        #endregion

        #region 알람 지연 설정
        /// <summary>
        /// Alarm delays sit at registers 288 to 292, 294 to 297 and 305, each 0 to 250 seconds with
        /// 0 paired with the unused label. Registers 293 and 298 to 304 have no handler here.
        /// </summary>
        private void btnAlarmPump_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 289;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 290;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 291;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmOLS_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 292;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmWFO_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 294;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmReverseimage_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 295;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmDefrostingpressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmEvaporatorfan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 297;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnAlarmRM_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 305;
            double minVal = 0;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        #region 9월 5일자 수정
        /// <summary>
        /// The unused marker -201 equals minVal -20.1 times the factor 10, so the lowest allowed
        /// value also serves as the unused value. The current value is compared with -201 at
        /// recent_data index 106.
        /// </summary>
        private void btnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 306;
            double minVal = -20.1;
            double maxVal = 80.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, -201, Res2Str("unused"),
                controller.recent_data[addr - 200] == -201);
        }

        /// <summary>
        /// Register 307 uses the same -201 unused marker as 306, i.e. -20.1 times 10.
        /// </summary>
        private void btnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 307;
            double minVal = -20.1;
            double maxVal = 80.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, -201, Res2Str("unused"),
                controller.recent_data[addr - 200] == -201);
        }
        #endregion

        /// <summary>
        /// Register 308 is a count from 0 to 20 at factor 1, with 0 paired with the unused label
        /// and a literal unit.
        /// </summary>
        private void btnUnstablecount_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 308;
            double minVal = 0;
            double maxVal = 20;
            string strUnit = "회";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }
        #endregion

        /// <summary>
        /// Register 310 takes seven list keys, 0 to 6. The schedule save in btnSchedule_Click also
        /// writes 0 to this same register.
        /// </summary>
        private void btnDayweek_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 310;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "일요일");
            items.Add(1, "월요일");
            items.Add(2, "화요일");
            items.Add(3, "수요일");
            items.Add(4, "목요일");
            items.Add(5, "금요일");
            items.Add(6, "토요일");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Fills the schedule dialog from the model, and on OK writes the enable flag, the start
        /// and end indexes, register 310 and the per-day use flags to the controller, in that
        /// order. Nothing is written if the dialog is cancelled or the controller is running.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();
            // Checkboxes are only ever set to true here; a false model flag leaves the window's
            // own initial state in place.
            if (model.bUseSchedule)
                wnd.chkUseSchedule.IsChecked = true;
            if (model.ScheduluseSun)
                wnd.chkSundayUse.IsChecked = true;
            // The model's start and finish values are used directly as combo indexes, and on save
            // the indexes are written back unchanged, so register values and list positions must
            // match one to one.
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

            // ShowDialog returns true only when the dialog was accepted; any other close skips
            // every write.
            if (wnd.ShowDialog().Value)
            {
                // Index 44 is register 244, the same power register the power button uses; bit 0
                // set means running, and the save is refused before any write.
                int power = controller.recent_data[44];
                bool running = (power & 0x1) > 0;
                if (running)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort wData = 0;
                // The schedule enable flag goes to register 309 first, as 1 when checked and 0
                // when not.
                SetValueForController(309, (ushort)(wnd.chkUseSchedule.IsChecked.Value ? 1 : 0));
                // Start indexes go to registers 318 to 324 and end indexes to 325 to 331, each run
                // in the window's Sunday-to-Saturday order.
                wData = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(318, wData);
                wData = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(319, wData);
                wData = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(320, wData);
                wData = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(321, wData);
                wData = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(322, wData);
                wData = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(323, wData);
                wData = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(324, wData);
                
                wData = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(325, wData);
                wData = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(326, wData);
                wData = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(327, wData);
                wData = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(328, wData);
                wData = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(329, wData);
                wData = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(330, wData);
                wData = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(331, wData);

                wData = 0;
                // Register 310 receives 0 with the changed-schedule message, and the applied
                // notice is shown here, before the per-day use flags below are written.
                SetValueForController(310, wData, Res2Str("changed_schedule"));
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);

                // Per-day use flags go to registers 311 to 317 in Sunday-to-Saturday order as 1 or
                // 0. Only the last write, to 317, carries the changed-schedule message.
                wData = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(311, wData);
                wData = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(312, wData);
                wData = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(313, wData);
                wData = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(314, wData);
                wData = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(315, wData);
                wData = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(316, wData);
                wData = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(317, wData, Res2Str("changed_schedule"));
            }
        }

        #region 센서 사용여부 관련
        /// <summary>
        /// Sensor use switches pass the series caption text instead of the sender. They read
        /// recent_data[132] to [139] and write registers 332 to 339, keeping the usual offset of
        /// 200 between register and index.
        /// </summary>
        private void btnUseAI1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("부하입구온도", controller.recent_data[132], 332, true, items);
        }

        private void btnUseAI2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("부하출구온도", controller.recent_data[133], 333, true, items);
        }

        private void btnUseAI3_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("외기온도", controller.recent_data[134], 334, true, items);
        }

        private void btnUseAI4_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("증발기온도", controller.recent_data[135], 335, true, items);
        }

        private void btnUseAI5_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("고압토출온도1", controller.recent_data[136], 336, true, items);
        }

        private void btnUseAI6_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("고압토출온도2", controller.recent_data[137], 337, true, items);
        }

        private void btnUseAI7_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("열원입구온도", controller.recent_data[138], 338, true, items);
        }

        private void btnUseAI8_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("열원출구온도", controller.recent_data[139], 339, true, items);
        }
        #endregion

        /// <summary>
        /// Correction offsets for the eight inputs sit at registers 340 to 347, each -20.0 to 20.0
        /// degrees at factor 10.
        /// </summary>
        private void btnCorrectionAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 340;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);
            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 341;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 342;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 343;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI5_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 344;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI6_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 345;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI7_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 346;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnCorrectionAI8_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            double minVal = -20;
            double maxVal = 20;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Registers 352 and 353 accept 0 to 60000 at factor 1 with a literal minutes unit and no
        /// unused option.
        /// </summary>
        private void btnCompIntegration1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 352;
            double minVal = 0;
            double maxVal = 60000;
            string strUnit = "분";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }

        private void btnCompIntegration2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 353;
            double minVal = 0;
            double maxVal = 60000;
            string strUnit = "분";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }
        #region OutUAO1Decide /OutUAO2Decide 관련
        /// <summary>
        /// Registers 356 and 357 each choose one of eight sources, keys 0 to 7, listed in the same
        /// order as the eight plotted series.
        /// </summary>
        private void btnOutputAo1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 356;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구");
            items.Add(1, "출구");
            items.Add(2, "외기");
            items.Add(3, "증발기");
            items.Add(4, "토출1");
            items.Add(5, "토출2");
            items.Add(6, "열원입구");
            items.Add(7, "열원출구");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        private void btnOutputAo2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 357;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "입구");
            items.Add(1, "출구");
            items.Add(2, "외기");
            items.Add(3, "증발기");
            items.Add(4, "토출1");
            items.Add(5, "토출2");
            items.Add(6, "열원입구");
            items.Add(7, "열원출구");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }
        #endregion
        #region OutUAO1Correction /OutUAO2Correction 관련
        /// <summary>
        /// Registers 358 and 359 take a whole-number percentage from -50 to 50 at factor 1.
        /// </summary>
        private void btnOutputCorrection_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 358;
            double minVal = -50;
            double maxVal = 50;
            string strUnit = "%";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }

        private void btnOutputCorrection2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 359;
            double minVal = -50;
            double maxVal = 50;
            string strUnit = "%";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }
        #endregion


        /// <summary>
        /// Registers 360 and 361 take -50.0 to 150.0 degrees at factor 10.
        /// </summary>
        private void btnRecordtemplow_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 360;
            double minVal = -50.0;
            double maxVal = 150.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        private void btnRecordtemphigh_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 361;
            double minVal = -50.0;
            double maxVal = 150.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        #region 09.05일자 보완사항
        /// <summary>
        /// Register 362 is a two-state list with keys 0 and 1.
        /// </summary>
        private void btnUnrefinedPrize_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 362;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 363 starts at 5 seconds and has no unused option.
        /// </summary>
        private void btnUnrefined4way_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 363;
            double minVal = 5;
            double maxVal = 250;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 364 takes list key 0 or 1.
        /// </summary>
        private void btnDefrostingconditions_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 364;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "전체만족");
            items.Add(1, "개별만족");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        #endregion
        /// <summary>
        /// Register 365 takes 1 to 360 seconds with no unused option.
        /// </summary>
        private void btnDefrostdetection_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 365;
            double minVal = 1;
            double maxVal = 360;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Registers 366 and 367 take 0 to 60 minutes, each with 0 paired with the unused label.
        /// </summary>
        private void btnDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 366;
            double minVal = 0;
            double maxVal = 60;
            string strUnit = Res2Str("min");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        private void btnDefrostRunMinimum_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 367;
            double minVal = 0;
            double maxVal = 60;
            string strUnit = Res2Str("min");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// The unused marker -301 equals minVal -30.1 times 10. This range text is formatted
        /// without F1, so it prints -30.1 and 70 rather than 70.0.
        /// </summary>
        private void btnEvaporationtemperature_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 368;
            double minVal = -30.1;
            double maxVal = 70.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, -301, Res2Str("unused"),
                controller.recent_data[addr - 200] == -301);
        }

        #region 09.05일자 보완사항
        /// <summary>
        /// Register 369 takes one of three list keys, 0 to 2.
        /// </summary>
        private void btnFreezingprevention_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 369;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "운전시");
            items.Add(2, "상시");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Register 370 takes -10.0 to 10.0 degrees at factor 10.
        /// </summary>
        private void btnFreezingTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 370;
            double minVal = -10.0;
            double maxVal = 10.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 371 takes 0.1 to 10.0 degrees at factor 10.
        /// </summary>
        private void btnFreezingTempDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            double minVal = 0.1;
            double maxVal = 10.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        #endregion

        /// <summary>
        /// Registers 372 and 373 take 0 to 90 minutes, each with 0 paired with the unused label.
        /// </summary>
        private void btnPumpRuntime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 372;
            double minVal = 0;
            double maxVal = 90;
            string strUnit = Res2Str("min"); ;
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr-200] == 0);
        }

        private void btnPumpStoptime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 373;
            double minVal = 0;
            double maxVal = 90;
            string strUnit = Res2Str("min"); ;
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        #region 9월 3일자 수정
        /// <summary>
        /// Register 374 takes 0 to 360 seconds, with 0 paired with the unused label.
        /// </summary>
        private void btnEvaporatorfan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 374;
            double minVal = 0;
            double maxVal = 360;
            string strUnit = Res2Str("sec");
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

       /// <summary>
       /// Register 375 takes 1 to 60 minutes; the value paired with the unused label is 0, and the
       /// match test compares recent_data[175] with 0.
       /// </summary>
       private void btnFlowwater_Click(object sender, RoutedEventArgs e)
       {
           ushort addr = 375;
           double minVal = 1;
           double maxVal = 60;
           string strUnit = Res2Str("min");
           string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
               minVal, maxVal, strUnit);

           this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
               controller.recent_data[addr - 200] == 0);
       }
        #endregion

        #region 2013/09/05일자 보완사항
        /// <summary>
        /// Register 376 uses the same -20.0 to 80.0 degree range and factor 10 as the cooling and
        /// heating set points.
        /// </summary>
        private void btnConceptualoutsidetemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 376;
            double minVal = -20.0;
            double maxVal = 80.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 377 takes 0.0 to 9.9 degrees at factor 10.
        /// </summary>
        private void btnConceptualoutsideDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 377;
            double minVal = 0.0;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue(sender, strUnit, addr, 10, strRange, minVal, maxVal);
        }

        /// <summary>
        /// Register 378 takes 0 to 9.9 degrees at factor 10, with 0 paired with the unused label.
        /// </summary>
        private void btnCompDev2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 378;
            double minVal = 0;
            double maxVal = 9.9;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr-200] == 0);
        }


        /// <summary>
        /// Register 379 is a two-state list with keys 0 and 1.
        /// </summary>
        private void btncompulsoryexpulsion_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 379;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "사용안함");
            items.Add(1, "사용함");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        #endregion
        /// <summary>
        /// Register 380 takes 0 to 24 whole units with a literal unit string, and 0 is paired with
        /// the unused label.
        /// </summary>
        private void btnDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 380;
            double minVal = 0;
            double maxVal = 24;
            string strUnit = "시간";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 0, Res2Str("unused"),
                controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Registers 381, 382 and 385 all use the -301 unused marker, i.e. minVal -30.1 times the
        /// factor 10.
        /// </summary>
        private void btnDefrostOuttemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 381;
            double minVal = -30.1;
            double maxVal = 70.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, -301, Res2Str("unused"),
               controller.recent_data[addr - 200] == -301);
        }

        private void btnDefrostevaporationtemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 382;
            double minVal = -30.1;
            double maxVal = 70.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, -301, Res2Str("unused"),
                controller.recent_data[addr - 200] == -301);
        }

        /// <summary>
        /// Register 383 takes list key 0 or 1.
        /// </summary>
        private void btnDefrostClose_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 383;
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "한개이상");
            items.Add(1, "두개이상");
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }


        /// <summary>
        /// At factor 1 the lowest allowed value 29 is itself the unused marker, and the current
        /// value is compared with 29 at recent_data index 184.
        /// </summary>
        private void btnDefrostcomp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 384;
            double minVal = 29;
            double maxVal = 360;
            string strUnit = "분";
            string strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 1, strRange, minVal, maxVal, true, 29, Res2Str("unused"),
                controller.recent_data[addr - 200] == 29);
        }

        private void btnDefrostcloseouttemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 385;
            double minVal = -30.1;
            double maxVal = 70.0;
            string strUnit = "℃";
            string strRange = String.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"),
                minVal, maxVal, strUnit);

            this.SetupControllerValue_SingleMatchedValue(sender, strUnit, addr, 10, strRange, minVal, maxVal, true, -301, Res2Str("unused"),
                controller.recent_data[addr - 200] == -301);
        }
        #region 서로간의 최소값 최대값 수정 9월 5일자
        /// <summary>
        /// Register 386 takes 15 to 89 at factor 1; the unit text passed to the setup helper
        /// depends on the branch below.
        /// </summary>
        private void btnPumpoperationdelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 386;
            double minVal = 15;
            double maxVal = 89;
            string strUnit = "초";
            string strUnit1 = "분";
            string strRange;
            if (addr >= 60)
            {
                strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), minVal, maxVal, strUnit1);
                this.SetupControllerValue(sender, strUnit1, addr, 1, strRange, minVal, maxVal);
            }
            else
            {
                if (addr < 60)
                {
                    strRange = String.Format("{0}:{1}~{2}{3}", Res2Str("range"), minVal, maxVal, strUnit);
                    this.SetupControllerValue(sender, strUnit, addr, 1, strRange, minVal, maxVal);

                }
            }
        }
        #endregion
        #endregion
    }
}
