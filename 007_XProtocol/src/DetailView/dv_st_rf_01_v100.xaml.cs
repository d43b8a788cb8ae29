/*
 * Shows a detail view for one controller that reports radon and formaldehyde. It plots both
 * readings on a rolling realtime graph and offers buttons for the controller's sampling, unit,
 * calibration, alarm, record and analog output settings. Each incoming packet updates the model
 * first, and a dispatcher-queued graph update then trims points outside the configured window and
 * appends the model's current Radon and Formaldehyde values. Handlers whose range depends on the
 * selected unit scale fixed limits by the model's multiplier and pass the model's set multiplier
 * and unit text. List and alarm handlers also read the controller's latest raw value from
 * recent_data.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.DetailView.Models;

using Common;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ST_RF_01_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ST_RF_01_V100 : BaseDetailView
    {
        /// <summary>
        /// Lets UpdateUI queue UpdateRealtimeGraph on the plotter's dispatcher thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Taken from the XAML resource "model" in Init, and read both for the graph values and for
        /// the unit-dependent ranges and multipliers.
        /// </summary>
        DV_ST_RF_01_V100Model model;
        Color[] rt_colors = null;
        /// <summary>
        /// Radon points kept oldest first, because trimming works from index 0 and new points go at
        /// the end.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Formaldehyde points appended together with rtgraph_col1, so both series share
        /// timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Leaves controller null, so UpdateUI drops every packet and any handler that reads
        /// controller.recent_data would throw.
        /// </summary>
        public DV_ST_RF_01_V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// controller is assigned before Init so Init can copy its name into the model.
        /// </summary>
        public DV_ST_RF_01_V100(Controller ctrl)
        {

            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds two line graphs of width 2: red for radon and grey for formaldehyde, each named
        /// through Res2Str.
        /// </summary>
        void Init()
        {
            model = this.Resources["model"] as DV_ST_RF_01_V100Model;
            
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[7];
            rt_colors[0] = Color.FromRgb(0xFF, 0x00, 0x00);//red
            rt_colors[1] = Color.FromRgb(75, 95, 95);//회색

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("radon"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("formaldehyde"));
        }

        /// <summary>
        /// X is the item's date converted through dateAxis, and Y is its Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> q = new EnumerableDataSource<RealtimeGraphItem>(rates);
            q.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            q.SetYMapping((ci) => ci.Rate);
            return q;
        }

        /// <summary>
        /// A null or empty packet, or a missing controller, is ignored. Otherwise the model is
        /// updated at once and the graph refresh is only queued.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;
            model.Update(data);
            // The queued refresh reads the model when it runs, not the values from this exact
            // packet.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private void UpdateRealtimeGraph()
        {
            DateTime now = System.DateTime.Now;

            try
            {
                RealtimeGraphItem item = default;

                // Drops leading radon points older than RealtimeGraphWidth minutes; with a width
                // of 5, points older than 300 seconds are removed. The loop stops at the first
                // point still inside the window.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];

                        //xxx분전 데이터일 경우
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);//data 삭제
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Trims the formaldehyde series separately with the same rule.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];

                        //xxx분전 데이터일 경우
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);//data 삭제
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Skips the append when the last radon point is not older than now, so timestamps
                // keep rising strictly. The check covers both series because they are appended
                // together.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];

                    //마지막 데이터보다 과거의 데이터일 경우
                    if (now <= item.Date)
                        return;
                }

                // Both readings are taken from the model at the same moment and stamped with one
                // shared time.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.Radon });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.Formaldehyde });
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Resets the model's displayed values.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Needs a Button whose content StackPanel holds a TextBlock at child 0. Any other layout
        /// returns null.
        /// </summary>
        public string GetTitle(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same as GetTitle, reading the TextBlock at child 1.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[1]) as TextBlock).Text;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
         

        /// <summary>
        /// Sampling count limited to 2 through 32, with the unit text and the range both localized
        /// through Res2Str.
        /// </summary>
        private void Sampling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("count"), 235, 1, Range2Str("2~32", Res2Str("count")), 2, 32);
        }

        /// <summary>
        /// Offers a choice between two unit options, shown with the current raw value from
        /// recent_data[36]. In this file, every list and alarm handler reads recent_data at its
        /// code minus 200.
        /// </summary>
        private void RadonUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "pCi/L");
            list.Add(1, "Bq/㎥");
            SetupControllerListValue(sender, controller.recent_data[36], 236, false, list);
        }

        /// <summary>
        /// Three unit options; the current selection comes from recent_data[37].
        /// </summary>
        private void FormaldehydeUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, "㎍/㎥");
            list.Add(1, "㎎/㎥");
            list.Add(2, "ppb");
            SetupControllerListValue(sender, controller.recent_data[37], 237, false, list);
        }

        /// <summary>
        /// AO1 source choice: unused, radon or formaldehyde, with the current raw value from
        /// recent_data[51].
        /// </summary>
        private void AO1_ControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("radon"));
            list.Add(2, Res2Str("formaldehyde"));
            SetupControllerListValue(sender, controller.recent_data[51], 251, false, list);
        }

        /// <summary>
        /// Same options as AO1_ControlType_Click, using recent_data[52] and code 252.
        /// </summary>
        private void AO2_ControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("radon"));
            list.Add(2, Res2Str("formaldehyde"));
            SetupControllerListValue(sender, controller.recent_data[52], 252, false, list);
        }

        /// <summary>
        /// Fixed limits of ±500 scaled by RadonMultiply, so a multiplier of 2 gives the range
        /// -1000~1000. The unit text and RadonSetMultiply come from the model, so they follow the
        /// currently selected radon unit.
        /// </summary>
        private void RadonCal_Click(object sender, RoutedEventArgs e)
        {
            double max = 500 * model.RadonMultiply;
            double min = -500 * model.RadonMultiply;
            string unit = model.RadonUnit;
            SetupControllerValue(sender, unit, 238, model.RadonSetMultiply, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same scaling as RadonCal_Click, using the formaldehyde multiplier, unit and set
        /// multiplier.
        /// </summary>
        private void FormaldehydeCal_Click(object sender, RoutedEventArgs e)
        {
            double max = 500 * model.FormaldehydeMultiply;
            double min = -500 * model.FormaldehydeMultiply;
            string unit = model.FormaldehydeUnit;
            SetupControllerValue(sender, unit, 239, model.FormaldehydeSetMultiply, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Limits of 0.01 to 3 percent, with a fixed multiplier argument of 100 instead of a model
        /// value.
        /// </summary>
        private void RadonGradientCal_Click(object sender, RoutedEventArgs e)
        {
            double max = 3;
            double min = 0.01;
            string unit = "%";
            SetupControllerValue(sender, unit, 240, 100, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same limits and multiplier as RadonGradientCal_Click, with its own code.
        /// </summary>
        private void FormaldehydeGradientCal_Click(object sender, RoutedEventArgs e)
        {
            double max = 3;
            double min = 0.01;
            string unit = "%";
            SetupControllerValue(sender, unit, 241, 100, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Range of 0 to 3700 scaled by RadonMultiply. It also passes 0 with the localized "unused"
        /// text, plus a flag that is true when recent_data[42] is currently 0.
        /// </summary>
        private void RadonLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            double max = 3700 * model.RadonMultiply;
            double min = 0 * model.RadonMultiply;
            string unit = model.RadonUnit;
            SetupControllerValue_SingleMatchedValue(sender, unit, 242, model.RadonSetMultiply,
                        Range2Str(string.Format("{0}~{1}", min, max), unit), min, max,
                        false, 0,
                        Res2Str("unused"),
                        controller.recent_data[42] == 0);
        }

        /// <summary>
        /// Same as RadonLowAlarm_Click, except the flag comes from recent_data[43].
        /// </summary>
        private void RadonHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            double max = 3700 * model.RadonMultiply;
            double min = 0 * model.RadonMultiply;
            string unit = model.RadonUnit;
            SetupControllerValue_SingleMatchedValue(sender, unit, 243, model.RadonSetMultiply,
                        Range2Str(string.Format("{0}~{1}", min, max), unit), min, max,
                        false, 0,
                        Res2Str("unused"),
                        controller.recent_data[43] == 0);
        }

        /// <summary>
        /// Formaldehyde alarm with a base range of 0 to 12200 scaled by FormaldehydeMultiply; the
        /// flag comes from recent_data[44].
        /// </summary>
        private void FormaldehydeLowAlarm_Click(object sender, RoutedEventArgs e)
        {
            double max = 12200 * model.FormaldehydeMultiply;
            double min = 0 * model.FormaldehydeMultiply;
            string unit = model.FormaldehydeUnit;
            SetupControllerValue_SingleMatchedValue(sender, unit, 244, model.FormaldehydeSetMultiply,
                        Range2Str(string.Format("{0}~{1}", min, max), unit), min, max,
                        false, 0,
                        Res2Str("unused"),
                        controller.recent_data[44] == 0);
        }

        /// <summary>
        /// Same as FormaldehydeLowAlarm_Click, except the flag comes from recent_data[45].
        /// </summary>
        private void FormaldehydeHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            double max = 12200 * model.FormaldehydeMultiply;
            double min = 0 * model.FormaldehydeMultiply;
            string unit = model.FormaldehydeUnit;
            SetupControllerValue_SingleMatchedValue(sender, unit, 245, model.FormaldehydeSetMultiply,
                        Range2Str(string.Format("{0}~{1}", min, max), unit), min, max,
                        false, 0,
                        Res2Str("unused"),
                        controller.recent_data[45] == 0);
        }

        /// <summary>
        /// Uses the same 0 to 3700 radon range as the alarms, but through SetupControllerValue, so
        /// no "unused" value is offered.
        /// </summary>
        private void RadonRecordLow_Click(object sender, RoutedEventArgs e)
        {
            double max = 3700 * model.RadonMultiply;
            double min = 0 * model.RadonMultiply;
            string unit = model.RadonUnit;
            SetupControllerValue(sender, unit, 247, model.RadonSetMultiply, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same range and scaling as RadonRecordLow_Click, with its own code.
        /// </summary>
        private void RadonRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            double max = 3700 * model.RadonMultiply;
            double min = 0 * model.RadonMultiply;
            string unit = model.RadonUnit;
            SetupControllerValue(sender, unit, 248, model.RadonSetMultiply, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Uses the formaldehyde range of 0 to 12200 times FormaldehydeMultiply, with no "unused"
        /// value.
        /// </summary>
        private void FormaldehydeRecordLow_Click(object sender, RoutedEventArgs e)
        {
            double max = 12200 * model.FormaldehydeMultiply;
            double min = 0 * model.FormaldehydeMultiply;
            string unit = model.FormaldehydeUnit;
            SetupControllerValue(sender, unit, 249, model.FormaldehydeSetMultiply, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same as FormaldehydeRecordLow_Click, with its own code.
        /// </summary>
        private void FormaldehydeRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            double max = 12200 * model.FormaldehydeMultiply;
            double min = 0 * model.FormaldehydeMultiply;
            string unit = model.FormaldehydeUnit;
            SetupControllerValue(sender, unit, 250, model.FormaldehydeSetMultiply, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Limits of 0 to 10 V with a fixed multiplier argument of 10; the other three voltage
        /// handlers differ only in their code.
        /// </summary>
        private void AO1_LowVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max = 10;
            double min = 0;
            string unit = "V";
            SetupControllerValue(sender, unit, 253, 10, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same limits as AO1_LowVoltage_Click, for AO2.
        /// </summary>
        private void AO2_LowVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max = 10;
            double min = 0;
            string unit = "V";
            SetupControllerValue(sender, unit, 254, 10, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same 0 to 10 V limits and multiplier of 10, for the AO1 high setting.
        /// </summary>
        private void AO1_HighVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max = 10;
            double min = 0;
            string unit = "V";
            SetupControllerValue(sender, unit, 255, 10, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

        /// <summary>
        /// Same 0 to 10 V limits and multiplier of 10, for the AO2 high setting.
        /// </summary>
        private void AO2_HighVoltage_Click(object sender, RoutedEventArgs e)
        {
            double max = 10;
            double min = 0;
            string unit = "V";
            SetupControllerValue(sender, unit, 256, 10, Range2Str(string.Format("{0}~{1}", min, max), unit), min, max);
        }

    }
}
