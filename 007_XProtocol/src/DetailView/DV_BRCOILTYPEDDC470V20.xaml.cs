/*
 * Code-behind for a controller detail view that keeps a live three-line temperature chart and
 * opens edit dialogs that write single controller registers. UpdateUI hands each received byte
 * block to the model declared as a XAML resource, then queues that model's three temperatures onto
 * the plotter's dispatcher; there, points older than the configured window are trimmed and the new
 * sample is appended. Each button handler fixes a register address, range, unit and scale, reads
 * the current value from controller.recent_data at index address minus 200, and passes everything
 * to a base-class setup helper. The 15-step dialog instead calls btnSetup15step_Click back with an
 * address, which picks the matching title, model value and limits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Common;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_BRCOILTYPEDDC470V20.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_BRCOILTYPEDDC470V20 : BaseDetailView
    {
        /// <summary>
        /// Three parallel point series, one per chart line, in the order Init adds them: control
        /// temperature, evaporator temperature and cascade temperature. Trimming removes index 0
        /// from all three together, keyed only on the oldest point of rtgraph_col1.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;

        /// <summary>
        /// Holds the 15-step dialog only while it is open. btnSetupWnd15StepOperationShow_Click
        /// creates it, blocks in ShowDialog, then sets it back to null.
        /// </summary>
        XProtocol.SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20 Setup15step = null;
        /// <summary>
        /// View model taken from the XAML resource "model". The `as` cast leaves it null if that
        /// resource is missing or of another type, and UpdateUI and InitializeUI would then fail on
        /// it.
        /// </summary>
        DV_BRCOILTYPEDDC470V20Model model = null;
        /// <summary>
        /// Line colors, indexed like the three series; filled in Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Parameterless constructor. It runs Init before fetching the model, which is harmless
        /// because Init never touches model. It does not assign controller, so in this case the
        /// power handler's null check is what reports the missing controller.
        /// </summary>
        public DV_BRCOILTYPEDDC470V20()
        {
            InitializeComponent();

            Init();

            model = this.Resources["model"] as DV_BRCOILTYPEDDC470V20Model;
        }

        /// <summary>
        /// Runtime constructor. It shows the controller name, keeps the controller whose
        /// recent_data every handler reads, then fetches the model and builds the chart.
        /// </summary>
        public DV_BRCOILTYPEDDC470V20(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;

            model = this.Resources["model"] as DV_BRCOILTYPEDDC470V20Model;

            Init();
        }

        /// <summary>
        /// Builds the chart: three empty collections, each wrapped in a data source and added as a
        /// 2-pixel line with a localized legend label. It must run after InitializeComponent,
        /// because realtimePlotter and dateAxis come from the XAML.
        /// </summary>
        private void Init()
        {
            rt_colors = new System.Windows.Media.Color[3];

            // Entries 0 to 2 go to rtgraph_col1 to rtgraph_col3 in the AddLineGraph calls below.
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 95, 95);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);

            // The collections are created here rather than at declaration, so both constructors
            // get fresh, empty series before any sample arrives.
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // The order of these three calls sets the legend order. It must match the value order
            // UpdateRealtimeGraphCall uses when it appends: value1, value2, then value3.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("current_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("evaporator_temp"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("cascade_temp"));

            // Moves the chart legend to the right edge.
            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

        }

        /// <summary>
        /// Wraps a live collection as a chart source. X is the item's Date converted through
        /// dateAxis, so the axis that draws the time labels also places the points; Y is Rate,
        /// unchanged. The source holds the collection itself, so later Add and RemoveAt calls are
        /// what the chart plots.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Entry point for each received data block. Null and zero-length blocks are dropped before
        /// the model sees them.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // The model must be updated first, so that the three temperatures and the evaporator
            // flag read on the next line come from this block.
            model.Update(data);

            // SensorUseEvaporator decides whether the third (cascade) series gets a point for this
            // sample.
            UpdateRealtimeGraph(model.CurControlTemp, model.CurEvaporatorTemp, model.CurCascadeTemp, model.SensorUseEvaporator);
        }

        /// <summary>
        /// Signature that matches UpdateRealtimeGraphCall, so it can be passed to
        /// Dispatcher.BeginInvoke with the four values as arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, bool bEvaporator);

        /// <summary>
        /// Queues the chart update on the plotter's dispatcher and returns at once, so UpdateUI can
        /// finish before the point is plotted. The arguments are three doubles and a bool, so they
        /// are copied when queued, and a later model update cannot change a point that is already
        /// waiting.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, bool bEvaporator)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, bEvaporator);
        }

        /// <summary>
        /// Runs on the plotter's dispatcher thread. It first drops stale points, then appends one
        /// point per series with the current time. The append is skipped if the time has not moved
        /// past the newest point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, bool bEvaporator)
        {
            // One timestamp is taken up front, so all series get the same Date for this sample.
            DateTime curDt = DateTime.Now;

            try
            {
                // Trim loop. Each pass looks at the oldest point of rtgraph_col1 and, if it is
                // older than the window, removes the first item of all three collections. It stops
                // at the first point inside the window, or when col1 is empty. Example:
                // RealtimeGraphWidth 10 gives 10 * 60 = 600 seconds, so a point 601 seconds old is
                // removed and one 599 seconds old ends the loop.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem data = rtgraph_col1[0];

                        // Age is measured against a fresh DateTime.Now, not curDt.
                        // RealtimeGraphWidth is multiplied by 60, so it is read as minutes and
                        // compared with TotalSeconds.
                        if (((DateTime.Now) - data.Date).TotalSeconds > (XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            // Each collection is checked on its own, because rtgraph_col3 only
                            // grows when the evaporator flag is set, so the three counts can
                            // differ.
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // A sample is appended only if the clock has moved past the newest point in
                // rtgraph_col1. An equal or earlier time, such as two samples within the clock's
                // resolution or a clock set back, drops the whole sample, which keeps X values
                // strictly increasing in that series.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem data = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (curDt <= data.Date)
                        return;
                }

                // The first two series get a point for every sample that passes the time check.
                rtgraph_col1.Add(new RealtimeGraphItem(){Date = curDt, Rate = value1});
                rtgraph_col2.Add(new RealtimeGraphItem(){Date = curDt, Rate = value2});

                // The cascade series gets a point only when the model reports the evaporator
                // sensor in use. Otherwise that line skips this time and holds fewer points than
                // the other two.
                if(bEvaporator)
                    rtgraph_col3.Add(new RealtimeGraphItem(){Date = curDt, Rate = value3});

            }
            catch (Exception excep)
            {
                // Any exception is logged with the class and method name, message and stack trace,
                // then swallowed, so a failing sample does not reach the dispatcher.
                Util.Logging.PrintLog("DV_BRCOILTYPEDDC470V20::UpdateRealtimeGraphCall() : " + excep.Message + "\n" + excep.StackTrace);
            }
        }

        /// <summary>
        /// Resets the view by resetting the model only. The chart collections keep the points they
        /// already hold.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Power toggle. With no controller it shows a localized error box and returns before
        /// reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Address 243 follows the same offset as the other handlers. Its current value is
            // recent_data[243 - 200], which is index 43, cast to ushort and passed with 1.
            SetupChangePowerValue(243, (ushort)controller.recent_data[43], 1);
        }

        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // Set temperature at address 248, using the helper overload that takes a range string
            // built by Range2Str. In this file, ranges written with one decimal, like -90.0~50.0
            // here, pass 10.0 as the scale argument, and whole-number ranges pass 1.0.
            SetupControllerValue(sender, "℃", 248, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);
        }

        private void btnSetupSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            // Cooling step at address 249, from 0.2 to 20.0 ℃; the one-decimal range goes with
            // scale 10.0.
            SetupControllerValue(sender, "℃", 249, 10.0, Range2Str("0.2~20.0", "℃"), 0.2, 20.0);
        }

        /// <summary>
        /// Time parameter at address 251, from 1 to 250 seconds. The range text has the form
        /// "{label}:{min}~{max}{unit}", and default double formatting prints 1.0 as "1", so it
        /// reads as the localized range word, ":1~250", then the localized second unit.
        /// </summary>
        private void btnParamReturnPower_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 251;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            // The single-matched variant also offers 0.0, outside the 1-to-250 range, as a choice
            // labelled "unused". The last argument is true when the register now holds exactly 0.
            // The register index is 251 - 200 = 51.
            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Same shape as 251, at address 252 (index 52): 1 to 250 seconds, with 0 shown as unused.
        /// </summary>
        private void btnParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 252;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 253 has a wider maximum of 600 seconds; 0 still maps to the unused label.
        /// </summary>
        private void btnParamPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 253;
            double min = 1.0;
            double max = 600.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 254 (index 54): 1 to 250 seconds with 0 as unused.
        /// </summary>
        private void btnParamCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 254;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 255 (index 55): same 1-to-250-second pattern.
        /// </summary>
        private void btnParamLowStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 255;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 256 (index 56): same 1-to-250-second pattern.
        /// </summary>
        private void btnParamHighStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 256;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 257 is in minutes, from 1 to 60. It uses the plain
        /// ParameterSetupControllerValue, so there is no "unused" choice and 0 is outside the
        /// accepted range.
        /// </summary>
        private void btnParamReStartDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 257;
            double min = 1.0;
            double max = 60.0;
            string unit = Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Address 258 is in hours, from 1 to 24, with 0 offered as unused.
        /// </summary>
        private void btnParamCompAlramAccum_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 258;
            double min = 1.0;
            double max = 24.0;
            string unit = Res2Str("hours");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Address 259 runs from 1 to 360 seconds, with 0 offered as unused.
        /// </summary>
        private void btnParamBYPASSVV_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 259;
            double min = 1.0;
            double max = 360.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Pressure at address 356, from 0.0 to 50.0 kgf/㎠. The {1:F1} and {2:F1} formats print one
        /// decimal, "0.0~50.0", and go with scale 10.0; the decimal separator follows the current
        /// culture.
        /// </summary>
        private void btnParamLowStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 356;
            double min = 0.0;
            double max = 50.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Same as 356, at address 357.
        /// </summary>
        private void btnParamHighStepPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 357;
            double min = 0.0;
            double max = 50.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Code list at address 360, with codes 0 and 1. The current code comes from
        /// recent_data[160], and the list helper gets true for the flag that the 15-step callback
        /// passes as false.
        /// </summary>
        private void btnParamRemoteStopType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 360;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("standard"));
            items.Add(1, Res2Str("pump_down"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Pressure at address 363, from 0.0 to 15.0 kgf/㎠.
        /// </summary>
        private void btnParamWaitPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 363;
            double min = 0.0;
            double max = 15.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure at address 364. Its minimum is 0.1, so 0 is not accepted.
        /// </summary>
        private void btnParamWaitPumpDownDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 364;
            double min = 0.1;
            double max = 10.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Code list at address 260 (index 60), with two codes.
        /// </summary>
        private void btnOSIndoorUnit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 260;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("coil_type"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Code list at address 261 with three codes. The same list is built again in case 261 of
        /// btnSetup15step_Click, so the two must be changed together.
        /// </summary>
        private void btnOSRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 261;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("normal"));
            items.Add(1, Res2Str("step_2"));
            items.Add(2, Res2Str("general_operation_after_step"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Code list at address 262, with three codes.
        /// </summary>
        private void btnOSAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 262;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 263 is in minutes, from 0 to 60. Zero lies inside the range here, so no separate
        /// unused choice is needed.
        /// </summary>
        private void btnOSAirBlowMixingStart_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            double min = 0.0;
            double max = 60.0;
            string unit = Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Address 264 has the same 0-to-60-minute range as 263.
        /// </summary>
        private void btnOSAirBlowMixingStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 264;
            double min = 0.0;
            double max = 60.0;
            string unit = Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure set value at address 265, from 0.0 to 35.0 kgf/㎠.
        /// </summary>
        private void btnOSCPTimeCPCSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            double min = 0.0;
            double max = 35.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Address 266, from 1.0 to 5.0 kgf/㎠, with scale 10.0.
        /// </summary>
        private void btnOSCPTimeCPCDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 266;
            double min = 1.0;
            double max = 5.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Address 271 has the same shape as 265: 0.0 to 35.0 kgf/㎠.
        /// </summary>
        private void btnOSCFMSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;
            double min = 0.0;
            double max = 35.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Address 272 has the same shape as 266: 1.0 to 5.0 kgf/㎠.
        /// </summary>
        private void btnOSCFMDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;
            double min = 1.0;
            double max = 5.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Address 361 repeats the 0.0-to-35.0 pressure range.
        /// </summary>
        private void btnOSCFM2Set_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 361;
            double min = 0.0;
            double max = 35.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Address 362 repeats the 1.0-to-5.0 pressure range.
        /// </summary>
        private void btnOSCFM2Dev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 362;
            double min = 1.0;
            double max = 5.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Temperature at address 269, with the same -90.0 to 50.0 ℃ limits as the set temperature
        /// at 248, but built with the F1 format and passed to ParameterSetupControllerValue.
        /// </summary>
        private void btnOSCascadeSet_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            double min = -90.0;
            double max = 50.0;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Address 270, from 0.2 to 20.0 ℃, matching the limits of the cooling step at 249.
        /// </summary>
        private void btnOSCascadeDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 270;
            double min = 0.2;
            double max = 20.0;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Code list at address 273. Here code 0 carries the "unused" label as an ordinary list
        /// entry.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 274 is in minutes, from 1 to 60.
        /// </summary>
        private void btnDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;
            double min = 1.0;
            double max = 60.0;
            string unit = Res2Str("minute");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Code list at address 275, with two codes.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("comp_cycle"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Address 276 is in hours, from 1 to 24, with no unused choice.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;
            double min = 1.0;
            double max = 24.0;
            string unit = Res2Str("hours");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Address 277 has the same 1-to-24-hour range.
        /// </summary>
        private void btnDefrostStartCompCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 277;
            double min = 1.0;
            double max = 24.0;
            string unit = Res2Str("hours");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Address 278 runs from 1 to 250 seconds, with 0 offered as unused.
        /// </summary>
        private void btnDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 278;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        // 숫자형 0 / 1 값 설정 
        private void btnSensorUseLowStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            // Register 279 holds several flags as bits. This button works on mask 1, and the next
            // two use masks 2 and 4 of the same register. The mask is passed twice, followed by
            // the localized used and unused labels.
            ushort addr = 279;
            ushort bitValue = 1;

            SettingBitValue2(sender, addr, bitValue, bitValue, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseHighStepPressureStr_Click(object sender, RoutedEventArgs e)
        {
            // Mask 2 of register 279.
            ushort addr = 279;
            ushort bitValue = 2;

            SettingBitValue2(sender, addr, bitValue, bitValue, Res2Str("used"), Res2Str("unused"));
        }

        private void btnSensorUseOPStr_Click(object sender, RoutedEventArgs e)
        {
            // Mask 4 of register 279.
            ushort addr = 279;
            ushort bitValue = 4;

            SettingBitValue2(sender, addr, bitValue, bitValue, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Address 281 is a whole-register code list (0 or 1) rather than a bit in 279. Its current
        /// code is read from recent_data[81].
        /// </summary>
        private void btnSensorUseEvaporatorStr_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 281;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Calibration offset at address 286, from -9.9 to 9.9 ℃, with one-decimal formatting and
        /// scale 10.0. The range is symmetric around zero, so negative input is valid.
        /// </summary>
        private void btnSensorControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Calibration offset at address 288, with the same ±9.9 ℃ range.
        /// </summary>
        private void btnSensorCascadeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure calibration at address 292, from -9.9 to 9.9 kgf/㎠.
        /// </summary>
        private void btnSensorLowStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 292;
            double min = -9.9;
            double max = 9.9;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure calibration at address 293, with the same range.
        /// </summary>
        private void btnSensorLowStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 293;
            double min = -9.9;
            double max = 9.9;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure calibration at address 294, with the same range.
        /// </summary>
        private void btnSensorHighStepLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 294;
            double min = -9.9;
            double max = 9.9;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure calibration at address 295, with the same range.
        /// </summary>
        private void btnSensorHighStepHighPressureCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 295;
            double min = -9.9;
            double max = 9.9;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure calibration at address 358, with the same ±9.9 range.
        /// </summary>
        private void btnSensorLowStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 358;
            double min = -9.9;
            double max = 9.9;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Pressure calibration at address 359, with the same ±9.9 range.
        /// </summary>
        private void btnSensorHighStepOPCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 359;
            double min = -9.9;
            double max = 9.9;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Temperature calibration at address 287, between the offsets at 286 and 288, with the
        /// same ±9.9 ℃ range.
        /// </summary>
        private void btnSensorEvaporatorTempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            double min = -9.9;
            double max = 9.9;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        /// <summary>
        /// Code list at address 296. Code 0 is localized, while codes 1 and 2 show fixed text that
        /// is not passed through Res2Str.
        /// </summary>
        private void btnSetupAO01Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 296;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Same three-entry list as 296, at address 297.
        /// </summary>
        private void btnSetupAO02Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 297;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, "CFM");
            items.Add(2, "CFM2");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Percentage offset at address 300, from -20 to 20. It uses whole-number formatting with
        /// scale 1.0, unlike the one-decimal calibration offsets above.
        /// </summary>
        private void btnSetupAO01Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 300;
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Address 301 has the same -20-to-20 percent range.
        /// </summary>
        private void btnSetupAO02Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 301;
            double min = -20.0;
            double max = 20.0;
            string unit = "%";
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 1.0, strRange, min, max);
        }

        /// <summary>
        /// Code list at address 298. All three labels are literal text, so they are the same in
        /// every language.
        /// </summary>
        private void btnSetupAO01OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 298;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Same output-type list as 298, at address 299.
        /// </summary>
        private void btnSetupAO02OutPutType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 299;
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "4~20mA");
            items.Add(1, "0~5V");
            items.Add(2, "0~10V");

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, items);
        }

        /// <summary>
        /// Temperature limit at address 302, from -90.0 to 80.0 ℃. The matched "unused" value
        /// -901.0 lies below the range minimum, and the current-state test compares the raw
        /// register with the integer -901.
        /// </summary>
        private void btnSetupWarningLowTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 302;
            double min = -90.0;
            double max = 80.0;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10.0, strRange, min, max, true, (double)-901.0, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
        }

        /// <summary>
        /// Same as 302, at address 303, with the same -901 unused value.
        /// </summary>
        private void btnSetupWarningHighTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 303;
            double min = -90.0;
            double max = 80.0;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10.0, strRange, min, max, true, (double)-901.0, Res2Str("unused"), controller.recent_data[addr - 200] == -901);
        }

        /// <summary>
        /// Pressure limit at address 365, from -1.0 to 35.0 kgf/㎠. The matched unused value -11.0
        /// lies below the minimum, and the raw register is compared with -11.
        /// </summary>
        private void btnSetupWarningLowStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 365;
            double min = -1.0;
            double max = 35.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10.0, strRange, min, max, true, (double)-11.0, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Same as 365, at address 366.
        /// </summary>
        private void btnSetupWarningHighStepOPLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 366;
            double min = -1.0;
            double max = 35.0;
            string unit = "kgf/㎠";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10.0, strRange, min, max, true, (double)-11.0, Res2Str("unused"), controller.recent_data[addr - 200] == -11);
        }

        /// <summary>
        /// Temperature at address 367, from -40.0 to 40.0 ℃, with -401.0 as the unused value; the
        /// raw register is compared with -401.
        /// </summary>
        private void btnSetupWarningCascadeOvercooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 367;
            double min = -40.0;
            double max = 40.0;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 10.0, strRange, min, max, true, (double)-401.0, Res2Str("unused"), controller.recent_data[addr - 200] == -401);
        }

        /// <summary>
        /// Address 368, from 1.0 to 10.0 ℃, uses the plain helper, so it has no unused choice.
        /// </summary>
        private void btnSetupWarningCascadeOvercoolingDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 368;
            double min = 1.0;
            double max = 10.0;
            string unit = "℃";
            string strRange = string.Format("{0}:{1:F1}~{2:F1}{3}", Res2Str("range"), min, max, unit);

            ParameterSetupControllerValue(sender, unit, addr, 10.0, strRange, min, max);
        }

        // 숫자형 0 / 1 값 설정 
        private void btnCPCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            // Register 304 packs contact types as bits. The masks double in the handlers that
            // follow (1, 2, 4 up to 256), and remote stop uses 1024. The labels "N.C" and "N.O"
            // are literal and not localized.
            ushort addr = 304;
            ushort bitValue = 1;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            // Mask 2 of register 304.
            ushort addr = 304;
            ushort bitValue = 2;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            // Mask 4 of register 304.
            ushort addr = 304;
            ushort bitValue = 4;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            // Mask 8 of register 304.
            ushort addr = 304;
            ushort bitValue = 8;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            // Mask 16 of register 304.
            ushort addr = 304;
            ushort bitValue = 16;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            // Mask 32 of register 304.
            ushort addr = 304;
            ushort bitValue = 32;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            // Mask 64 of register 304.
            ushort addr = 304;
            ushort bitValue = 64;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // Mask 128 of register 304.
            ushort addr = 304;
            ushort bitValue = 128;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // Mask 256 of register 304.
            ushort addr = 304;
            ushort bitValue = 256;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        private void btnCPRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            // Mask 1024 of register 304.
            ushort addr = 304;
            ushort bitValue = 1024;

            SettingBitValue2(sender, addr, bitValue, bitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Time at address 305, from 1 to 250 seconds, with 0 as unused. The handlers for 306
        /// through 313 and for 315 repeat this shape with their own address.
        /// </summary>
        private void btnCPTimeCompLowStep_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 305;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeCompHighStep_Click(object sender, RoutedEventArgs e)
        {
            // Address 306 (index 106).
            ushort addr = 306;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeOPSLowStep_Click(object sender, RoutedEventArgs e)
        {
            // Address 307 (index 107).
            ushort addr = 307;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeOPSHighStep_Click(object sender, RoutedEventArgs e)
        {
            // Address 308 (index 108).
            ushort addr = 308;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeINTSLowStep_Click(object sender, RoutedEventArgs e)
        {
            // Address 309 (index 109).
            ushort addr = 309;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeINTSHighStep_Click(object sender, RoutedEventArgs e)
        {
            // Address 310 (index 110).
            ushort addr = 310;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeAirBlowOverCurrnet_Click(object sender, RoutedEventArgs e)
        {
            // Address 311 (index 111).
            ushort addr = 311;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeCondenseFanOverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // Address 312 (index 112).
            ushort addr = 312;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeCondenseFan2OverCurrnt_Click(object sender, RoutedEventArgs e)
        {
            // Address 313 (index 113).
            ushort addr = 313;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnCPTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            // Address 315 (index 115).
            ushort addr = 315;
            double min = 1.0;
            double max = 250.0;
            string unit = Res2Str("sec");
            string strRange = string.Format("{0}:{1}~{2}{3}", Res2Str("range"), min, max, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, addr, 1.0, strRange, min, max, true, (double)0.0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        /// <summary>
        /// Opens the 15-step dialog modally. A dialog is built only when none is held, and it
        /// receives the model and an owner window before it is shown.
        /// </summary>
        private void btnSetupWnd15StepOperationShow_Click(object sender, RoutedEventArgs e)
        {
            if (Setup15step == null)
            {
                Setup15step = new XProtocol.SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20(model);
                Setup15step.Owner = XProtocol.XProtocolManager.Instance().Owner;

                // Fills the dialog's address tables. Step temperatures sit at odd addresses
                // starting at 317, and each step's run time at the even address right after it, so
                // both counters advance by 2 per entry. With 15 entries the last pair is 345 and
                // 346, the highest cases in btnSetup15step_Click.
                ushort addr = 317;
                ushort addr2 = 318;

                for (int iLoop = 0; iLoop < Setup15step.setTempAddr.Length; iLoop++)
                {
                    Setup15step.setTempAddr[iLoop] = addr;
                    Setup15step.setRunTimeAddr[iLoop] = addr2;

                    addr += 2;
                    addr2 += 2;
                }

                // The operation-type address 261 and run-step address 316 are the two non-step
                // cases that the callback switch also handles.
                Setup15step.setTypeAddr = 261;
                Setup15step.setStepAddr = 316;

                // The dialog reports a pressed button by calling btnSetup15step_Click with that
                // button's register address.
                Setup15step.SetBtnHandler += new XProtocol.SetupWindows.SetupWnd15StepForDV_BRCOILTYPEDDC470V20.SetBtnClickDelegate(btnSetup15step_Click);

                // ShowDialog blocks until the dialog closes.
                Setup15step.ShowDialog();

                // Clearing the field lets the next click build a fresh dialog around the current
                // model.
                Setup15step = null;
            }
        }

        /// <summary>
        /// Callback from the 15-step dialog. It maps each address to a title, current value, unit
        /// and limits for the base helper. The current value comes from model properties, except in
        /// case 261, which reads recent_data[61]. An address with no case does nothing.
        /// </summary>
        private void btnSetup15step_Click(ushort addr)
        {
            switch (addr)
            {
                case 261:
                    {
                        XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

                        items.Add(0, Res2Str("normal"));
                        items.Add(1, Res2Str("step_2"));
                        items.Add(2, Res2Str("general_operation_after_step"));

                        // Takes a localized title in place of sender, and passes false for the
                        // flag that the main-page list handlers pass as true.
                        SetupControllerListValue(Res2Str("operation_type"), controller.recent_data[addr - 200], addr, false, items);

                        break;
                    }
                case 316:
                    {
                        // Run step, from 1 to 15 with scale 1.0; the current value is
                        // model.SetRunStep.
                        SetupControllerValue(Res2Str("run_step"), model.SetRunStep, Res2Str("step_2"), addr, 1.0, Range2Str("1~15", Res2Str("step_2")), 1.0, 15.0);

                        break;
                    }

                case 317:
                    {
                        // Step temperatures at odd addresses 317 to 345 all use -90.0 to 50.0 ℃
                        // with scale 10.0, like the set temperature at 248. Step n is at 315 + 2n;
                        // for example, step 3 is 321.
                        SetupControllerValue(Res2Str("step1_2"), model.StepSet01Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }
                case 319:
                    {
                        // Step 2 temperature at address 319.
                        SetupControllerValue(Res2Str("step2_2"), model.StepSet02Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 321:
                    {
                        // Step 3 temperature at address 321.
                        SetupControllerValue(Res2Str("step3_2"), model.StepSet03Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 323:
                    {
                        // Step 4 temperature at address 323.
                        SetupControllerValue(Res2Str("step4_2"), model.StepSet04Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 325:
                    {
                        // Step 5 temperature at address 325.
                        SetupControllerValue(Res2Str("step5_2"), model.StepSet05Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 327:
                    {
                        // Step 6 temperature at address 327.
                        SetupControllerValue(Res2Str("step6_2"), model.StepSet06Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 329:
                    {
                        // Step 7 temperature at address 329.
                        SetupControllerValue(Res2Str("step7_2"), model.StepSet07Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 331:
                    {
                        // Step 8 temperature at address 331.
                        SetupControllerValue(Res2Str("step8_2"), model.StepSet08Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }
                case 333:
                    {
                        // Step 9 temperature at address 333.
                        SetupControllerValue(Res2Str("step9_2"), model.StepSet09Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }
                case 335:
                    {
                        // Step 10 temperature at address 335.
                        SetupControllerValue(Res2Str("step10_2"), model.StepSet10Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 337:
                    {
                        // Step 11 temperature at address 337.
                        SetupControllerValue(Res2Str("step11_2"), model.StepSet11Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }
                case 339:
                    {
                        // Step 12 temperature at address 339.
                        SetupControllerValue(Res2Str("step12_2"), model.StepSet12Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 341:
                    {
                        // Step 13 temperature at address 341.
                        SetupControllerValue(Res2Str("step13_2"), model.StepSet13Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 343:
                    {
                        // Step 14 temperature at address 343.
                        SetupControllerValue(Res2Str("step14_2"), model.StepSet14Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 345:
                    {
                        // Step 15 temperature at address 345, the last temperature address the
                        // dialog's table holds.
                        SetupControllerValue(Res2Str("step15_2"), model.StepSet15Temp, "℃", addr, 10.0, Range2Str("-90.0~50.0", "℃"), -90.0, 50.0);

                        break;
                    }

                case 318:
                    {
                        // Step run times at even addresses 318 to 346 all use 0 to 999 hours with
                        // scale 1.0. Step n is at 316 + 2n; for example, step 1 is 318 and step 15
                        // is 346.
                        SetupControllerValue(Res2Str("step1_2"), model.StepSet01RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }
                case 320:
                    {
                        // Step 2 run time at address 320.
                        SetupControllerValue(Res2Str("step2_2"), model.StepSet02RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 322:
                    {
                        // Step 3 run time at address 322.
                        SetupControllerValue(Res2Str("step3_2"), model.StepSet03RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 324:
                    {
                        // Step 4 run time at address 324.
                        SetupControllerValue(Res2Str("step4_2"), model.StepSet04RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 326:
                    {
                        // Step 5 run time at address 326.
                        SetupControllerValue(Res2Str("step5_2"), model.StepSet05RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 328:
                    {
                        // Step 6 run time at address 328.
                        SetupControllerValue(Res2Str("step6_2"), model.StepSet06RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 330:
                    {
                        // Step 7 run time at address 330.
                        SetupControllerValue(Res2Str("step7_2"), model.StepSet07RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 332:
                    {
                        // Step 8 run time at address 332.
                        SetupControllerValue(Res2Str("step8_2"), model.StepSet08RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }
                case 334:
                    {
                        // Step 9 run time at address 334.
                        SetupControllerValue(Res2Str("step9_2"), model.StepSet09RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }
                case 336:
                    {
                        // Step 10 run time at address 336.
                        SetupControllerValue(Res2Str("step10_2"), model.StepSet10RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 338:
                    {
                        // Step 11 run time at address 338.
                        SetupControllerValue(Res2Str("step11_2"), model.StepSet11RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }
                case 340:
                    {
                        // Step 12 run time at address 340.
                        SetupControllerValue(Res2Str("step12_2"), model.StepSet12RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 342:
                    {
                        // Step 13 run time at address 342.
                        SetupControllerValue(Res2Str("step13_2"), model.StepSet13RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 344:
                    {
                        // Step 14 run time at address 344.
                        SetupControllerValue(Res2Str("step14_2"), model.StepSet14RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }

                case 346:
                    {
                        // Step 15 run time at address 346, the highest address this switch
                        // handles.
                        SetupControllerValue(Res2Str("step15_2"), model.StepSet15RunTime, Res2Str("hours"), addr, 1.0, Range2Str("0~999", Res2Str("hours")), 0.0, 999.0);

                        break;
                    }
            }
        }
    }
}
