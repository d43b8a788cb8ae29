/*
 * Shows one controller's radon and formaldehyde readings and lets the user edit its settings.
 * UpdateUI hands each raw byte array to the model, which decodes it. It then queues
 * UpdateRealtimeGraph on the plotter's dispatcher, which adds one timestamped point per gas to two
 * collections feeding a two-line plot and drops points older than the configured window. The click
 * handlers each pass a fixed number (235–256), a unit, a multiplier and bounds to the inherited
 * setup helpers. Init must run after InitializeComponent, because it reads the XAML resources and
 * the plotter.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using XLanguage;

using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ST_RF_01_V101.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ST_RF_01_V101 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource named "model", so the view's bindings and this code share
        /// one instance.
        /// </summary>
        DV_ST_RF_01_V101Model model;
        /// <summary>
        /// Radon points for the first plot line; filled together with rtgraph_col2 so both hold the
        /// same timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Seven slots are allocated; only entries 0 and 1 are set, as the radon and formaldehyde
        /// line colours.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Leaves controller unset, so Init skips the controller name and UpdateUI ignores every
        /// packet.
        /// </summary>
        public DV_ST_RF_01_V101()
        {
            InitializeComponent();
            Init();
        }

        public DV_ST_RF_01_V101(Common.Controller ctrl)
        {
            InitializeComponent();

            // Assigned before Init so the model can take the controller's name.
            controller = ctrl;
            Init();
        }

        void Init()
        {
            model = (DV_ST_RF_01_V101Model)Resources["model"];
            if (controller != null)
                model.ControllerName = controller.Name;
            
            rt_colors = new System.Windows.Media.Color[7];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 95, 95);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line reads its points from its own collection through the data source built
            // below; the legend text comes from Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("radon"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("formaldehyde"));
        }

        Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is converted through dateAxis so point times line up with the date axis; Y is the
            // stored Rate.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // Null data, empty data or a missing controller end the call without touching the
            // model or the graph.
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (controller == null)
                return;

            model.Update(data);

            // BeginInvoke queues the graph update on the plotter's UI thread and returns without
            // waiting, so the collections are only changed on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private delegate void UpdateRealtimGraphDelegate();

        /// <summary>
        /// Points are appended in time order, so the oldest sits at index 0. Each trim loop can
        /// stop at the first point still inside the window. The window is RealtimeGraphWidth
        /// minutes; a width of 10 drops points older than 600 seconds. Any exception ends the
        /// update without adding a point.
        /// </summary>
        void UpdateRealtimeGraph()
        {
            DateTime cur_time = DateTime.Now;
            try
            {
                while(rtgraph_col1.Count > 0)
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

                // Only col1 is checked because both series always receive their points together.
                // If the clock has not moved past the last point, nothing is added, which keeps X
                // values strictly increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur_time <= item.Date) return;
                }
                // The values are read from the model as already decoded by the latest
                // model.Update.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = cur_time, Rate = model.Radon });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = cur_time, Rate = model.Formaldehyde });
            }
            catch (Exception) { }
        }

        public override void InitializeUI()
        {
            // Resets the view by resetting the shared model.
            model.Init();
        }

        /// <summary>
        /// Expects the button's content to be a StackPanel whose first child is a TextBlock. Any
        /// other shape throws inside the try and yields null.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                return (((btn as Button).Content as StackPanel).Children[0] as TextBlock).Text;
            }
            catch (Exception)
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
                return (((btn as Button).Content as StackPanel).Children[1] as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void Sampling_Click(object sender, RoutedEventArgs e)
        {
            // Sample count is limited to 2–32 and uses multiplier 1; the range text is built with
            // the localized "count" unit.
            SetupControllerValue(sender, Res2Str("count"), 235, 1, Range2Str("2~32", Res2Str("count")), 2, 32);
        }

        private void RadonUnit_Click(object sender, RoutedEventArgs e)
        {
            // In this handler and the other list handlers, the current selection comes from
            // recent_data at the setting number minus 200 (236 → 36).
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "pCi/L");
            items.Add(1, "Bq/㎥");
            SetupControllerListValue(sender, controller.recent_data[36], 236, false, items);
        }

        private void FormaldehydeUnit_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "㎍/㎥");
            items.Add(1, "㎎/㎥");
            items.Add(2, "ppb");
            SetupControllerListValue(sender, controller.recent_data[37], 237, false, items);
        }

        private void AO1_ControlType_Click(object sender, RoutedEventArgs e)
        {
            // AO1 and AO2 offer the same three choices and differ only in setting number and
            // source byte (251/51, 252/52).
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("radon"));
            items.Add(2, Res2Str("formaldehyde"));
            SetupControllerListValue(sender, controller.recent_data[51], 251, false, items);
        }
        private void AO2_ControlType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("radon"));
            items.Add(2, Res2Str("formaldehyde"));
            SetupControllerListValue(sender, controller.recent_data[52], 252, false, items);
        }
        private void RadonCal_Click(object sender, RoutedEventArgs e)
        {
            // The calibration offset is ±500 scaled by the unit multiplier; with RadonMultiply 2
            // the range is -1000~1000, and that text is also used as the label.
            double max_range = 500 * model.RadonMultiply;
            double min_range = -500 * model.RadonMultiply;

            string unit_name = model.RadonUnit;
            SetupControllerValue(sender, unit_name, 238, model.RadonSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void FormaldehydeCal_Click(object sender, RoutedEventArgs e)
        {
            // Same ±500 rule as radon, scaled by FormaldehydeMultiply and shown in
            // FormaldehydeUnit.
            double max_range = 500 * model.FormaldehydeMultiply;
            double min_range = -500 * model.FormaldehydeMultiply;

            string unit_name = model.FormaldehydeUnit;
            SetupControllerValue(sender, unit_name, 239, model.FormaldehydeSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void RadonGradientCal_Click(object sender, RoutedEventArgs e)
        {
            // The gradient is limited to 0.01–3.00 % and passes a fixed multiplier of 100 rather
            // than a model value.
            double max_range = 3.00;
            double min_range = 0.01;

            string unit_name = "%";
            SetupControllerValue(sender, unit_name, 240, 100, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void FormaldehydeGradientCal_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 3.00;
            double min_range = 0.01;

            string unit_name = "%";
            SetupControllerValue(sender, unit_name, 241, 100, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void RadonLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Radon alarm bounds are 0 to 3700 times RadonMultiply; the lower bound stays 0 for
            // any multiplier.
            double max_range = 3700 * model.RadonMultiply;
            double min_range = 0 * model.RadonMultiply;

            string unit_name = model.RadonUnit;

            // Also passes false, the value 0 with the localized "unused" text, and a flag that is
            // true only when recent_data[42] is zero.
            SetupControllerValue_SingleMatchedValue(sender, unit_name, 242, model.RadonSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range, false, 0, Res2Str("unused"), (controller.recent_data[42] == 0) ? true : false);
            return;
        }
        private void RadonHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 3700 * model.RadonMultiply;
            double min_range = 0 * model.RadonMultiply;

            string unit_name = model.RadonUnit;

            // Same as the low alarm, but with number 243 and its flag read from recent_data[43].
            SetupControllerValue_SingleMatchedValue(sender, unit_name, 243, model.RadonSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range, false, 0, Res2Str("unused"), (controller.recent_data[43] == 0) ? true : false);
            return;
        }
        private void FormaldehydeLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Formaldehyde alarm and record bounds use 12200 instead of radon's 3700.
            double max_range = 12200 * model.FormaldehydeMultiply;
            double min_range = 0 * model.FormaldehydeMultiply;

            string unit_name = model.FormaldehydeUnit;

            SetupControllerValue_SingleMatchedValue(sender, unit_name, 244, model.FormaldehydeSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range, false, 0, Res2Str("unused"), (controller.recent_data[44] == 0) ? true : false);
            return;
        }
        private void FormaldehydeHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 12200 * model.FormaldehydeMultiply;
            double min_range = 0 * model.FormaldehydeMultiply;

            string unit_name = model.FormaldehydeUnit;

            // Flag taken from recent_data[45], following the same number-minus-200 pairing as the
            // other alarm handlers.
            SetupControllerValue_SingleMatchedValue(sender, unit_name, 245, model.FormaldehydeSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range, false, 0, Res2Str("unused"), (controller.recent_data[45] == 0) ? true : false);
            return;
        }

        private void RadonRecordLow_Click(object sender, RoutedEventArgs e)
        {
            // Record thresholds share the alarm ranges but use the plain setup helper, so they
            // have no "unused" value.
            double max_range = 3700 * model.RadonMultiply;
            double min_range = 0 * model.RadonMultiply;

            string unit_name = model.RadonUnit;
            SetupControllerValue(sender, unit_name, 247, model.RadonSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void RadonRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 3700 * model.RadonMultiply;
            double min_range = 0 * model.RadonMultiply;

            string unit_name = model.RadonUnit;
            SetupControllerValue(sender, unit_name, 248, model.RadonSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void FormaldehydeRecordLow_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 12200 * model.FormaldehydeMultiply;
            double min_range = 0 * model.FormaldehydeMultiply;

            string unit_name = model.FormaldehydeUnit;
            // Numbers 249 and 250 carry the formaldehyde record low and high settings.
            SetupControllerValue(sender, unit_name, 249, model.FormaldehydeSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void FormaldehydeRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 12200 * model.FormaldehydeMultiply;
            double min_range = 0 * model.FormaldehydeMultiply;

            string unit_name = model.FormaldehydeUnit;
            SetupControllerValue(sender, unit_name, 250, model.FormaldehydeSetMultiply, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void AO1_LowVoltage_Click(object sender, RoutedEventArgs e)
        {
            // The four analog-output voltage settings (253–256) share the range 0–10 V and a fixed
            // multiplier of 10.
            double max_range = 10.00;
            double min_range = 0;

            string unit_name = "V";
            SetupControllerValue(sender, unit_name, 253, 10, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void AO2_LowVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 10.00;
            double min_range = 0;

            string unit_name = "V";
            // AO2's low voltage uses 254; the high-voltage handlers below use 255 for AO1 and 256
            // for AO2.
            SetupControllerValue(sender, unit_name, 254, 10, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void AO1_HighVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 10.00;
            double min_range = 0;

            string unit_name = "V";
            SetupControllerValue(sender, unit_name, 255, 10, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
        private void AO2_HighVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max_range = 10.00;
            double min_range = 0;

            string unit_name = "V";
            SetupControllerValue(sender, unit_name, 256, 10, Range2Str($"{min_range}~{max_range}", unit_name), min_range, max_range);
            return;
        }
    }
}
