/*
 * Shows one controller's detail page: each byte packet given to UpdateUI refreshes the model
 * declared in XAML, and the model's indoor temperature is added to a live line graph. The graph's
 * points live in rtgraph_col1, which the plotter reads through the data source built in Init; only
 * UpdateRealtimeGraphCall changes it, and it runs on the plotter's dispatcher. Each click handler
 * opens a setup dialog for one controller setting at an address from 200 upward. The handlers that
 * show a current value read it from controller.recent_data at the address minus 200, so they
 * depend on the controller passed to the second constructor.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.SetupWindows;

using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TCDorratraENGHeaterAlarmIndividualV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TCDorratraENGHeaterAlarmIndividualV100 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource named "model" in Init; UpdateUI feeds it every packet and
        /// reads IndoorTemp_RealData from it.
        /// </summary>
        private Models.DV_TCDorratraENGHeaterAlarmIndividualV100Model model;
        /// <summary>
        /// Points of the single temperature line, oldest first; the add step keeps dates strictly
        /// increasing, so pruning only ever removes from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Leaves controller null, so UpdateUI returns at once and the model gets no controller
        /// name.
        /// </summary>
        public DV_TCDorratraENGHeaterAlarmIndividualV100()
        {
            InitializeComponent();
            Init();
        }

        public DV_TCDorratraENGHeaterAlarmIndividualV100(Controller ctrl)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, ctrl.Name);
            // Must be set before Init runs, because Init copies controller.Name into the model.
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as Models.DV_TCDorratraENGHeaterAlarmIndividualV100Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            // One orange line of width 2, labelled with the localized temperature text and bound
            // to rtgraph_col1, so points added later appear on the plot.
            Color[] rt_color = new Color[1];
            rt_color[0] = Color.FromRgb(255, 161, 000);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_color[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the collection rather than copying it; x is the date converted by dateAxis so
        /// points line up with the time axis, and y is Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> rateSrc = new EnumerableDataSource<RealtimeGraphItem>(rates);

            rateSrc.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            rateSrc.SetYMapping(ci => ci.Rate);

            return rateSrc;
        }

        /// <summary>
        /// Skips null or empty packets and views without a controller; the model is updated first
        /// because the graph then reads the freshly parsed indoor temperature.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            if (controller == null) return;

            model.Update(data);
			UpdateRealtimeGraph(model.IndoorTemp_RealData);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// May be reached off the UI thread, so the graph change is queued on the plotter's
        /// dispatcher with BeginInvoke and this returns without waiting for it.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once so the new point and the duplicate check use the same time.
            DateTime cur = DateTime.Now;
            try
            {
                // Removes points from the front while they are older than RealtimeGraphWidth
                // minutes; with a width of 10, any point over 600 seconds old goes. The loop stops
                // at the first newer point because dates increase along the list.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[0];
                    if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // A second update within the same clock tick, or after the clock moves back, is
                // dropped, since the plotter cannot take two points at the same x.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur <= tmp.Date)
                        return; // x-axis duplicated not support
                }

                rtgraph_col1.Add(
                    new RealtimeGraphItem
                    {
                        Date = cur,
                        Rate = value1,
                    }
                );
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed update loses only that point.
                Util.Logging.PrintLog("DV_TCDorratraENGHeaterAlarmIndividualV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        
        public override void InitializeUI() { }
        
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only this handler checks for a missing controller; with none it shows an error and
            // sends nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            // Passes the current value at data index 47 with address 247 and 1, the same
            // address-minus-200 pairing the other handlers use.
            SetupChangePowerValue(247, (ushort)controller.recent_data[47], 1);
        }

        private void SetTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -30.0~150.0℃", Res2Str("range"));
            // The factor is 10 where the range text has one decimal place and 1 where it has whole
            // numbers; the min and max passed match the text shown.
            SetupControllerValue(sender, "℃", 200, 10, range, -30, 150);
        }

        private void HeaterDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 202, 10, range, 0.1, 9.9);
        }

        private void PowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Offers 0 as a single "unused" choice beside the 1 to 250 second range; the last
            // argument is true when the controller's current value at index 3 is already 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 203, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void StopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 204, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        private void HeaterDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void AirBlowType_Click(object sender, RoutedEventArgs e)
        {
            // Keys are the values the setting takes: 0 manual, 1 auto, read from index 8 and
            // offered for address 208.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[8], 208, true, items);
        }

        private void FanAlarmAction_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // Plain OFF/ON labels, not localized, for the setting at address 201.
            items.Add(0, "OFF");
            items.Add(1, "ON");

            SetupControllerListValue(sender, controller.recent_data[1], 201, true, items);
        }

        private void HeaterReturn_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[10], 210, true, items);
        }

        private void SaReturn_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[12], 212, true, items);
        }

        private void AlarmTimeAirBlower_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 223, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void AlarmTimeHeater_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 224, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[24] == 0);
        }

        private void AlarmTimeSaOverHeat_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 225, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        private void AlarmTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 226, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[26] == 0);
        }

        private void AlarmLowTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-30.0~150.0℃", Res2Str("range"));
            // Here the "unused" value is -301, which lies outside -30.0 to 150.0 once scaled by 10
            // (-300 to 1500).
            SetupControllerValue_SingleMatchedValue(sender, "℃", 236, 10, range, -30, 150, true, -301, Res2Str("unused"), controller.recent_data[36] == -301);
        }

        private void AlarmHighTemp_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-30.0~150.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 237, 10, range, -30, 150, true, -301, Res2Str("unused"), controller.recent_data[37] == -301);
        }

		/// <summary>
		/// Uses ParameterSetupControllerValue and shows no current value from recent_data; the
		/// range is -9.9 to 9.9 in tenths.
		/// </summary>
		private void Sensor1Dev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 232, 10, range, -9.9, 9.9);
        }

        private void HeaterStep_Click(object sender, RoutedEventArgs e)
        {
            // Keys run 1 to 6, with 6 meaning proportional control instead of a step count.
            ListValueItems items = new ListValueItems();
            items.Add(1, string.Format("{0}{1}", 1, Res2Str("step")));
            items.Add(2, string.Format("{0}{1}", 2, Res2Str("step")));
            items.Add(3, string.Format("{0}{1}", 3, Res2Str("step")));
            items.Add(4, string.Format("{0}{1}", 4, Res2Str("step")));
            items.Add(5, string.Format("{0}{1}", 5, Res2Str("step")));
            items.Add(6, Res2Str("proportion"));

            // The stored value minus one is passed as current, so a stored 3 ("3 step") is given
            // as 2; the other list handlers pass the stored value unchanged, and their keys start
            // at 0.
            SetupControllerListValue(sender, controller.recent_data[11] - 1, 211, true, items);
        }

        private void HeaterSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // Two switching modes keyed 0 and 1, read from index 13 for address 213.
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[13], 213, true, items);
        }

        private void RecordLimitHigh_Click(object sender, RoutedEventArgs e)
        {
            // Whole degrees, so the factor is 1; the low limit below uses the same -50 to 100
            // range at address 234.
            string range = string.Format("{0} : -50~100℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 233, 1, range, -50, 100);
        }

        private void RecordLimitLow_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -50~100℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 234, 1, range, -50, 100);
        }

        private void Prop1Output_Click(object sender, RoutedEventArgs e)
        {
            // The third choice, value 2, marks the output for history recording instead of cooling
            // or heating.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("record")); //이력기록용

            SetupControllerListValue(sender, controller.recent_data[38], 238, true, items);
        }

        private void Prop2Output_Click(object sender, RoutedEventArgs e)
        {
            // Same three choices as the first proportional output, read from index 39 for address
            // 239.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("record")); //이력기록용

            SetupControllerListValue(sender, controller.recent_data[39], 239, true, items);
        }
    }
}
