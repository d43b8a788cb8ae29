/*
 * Shows live state for one controller and writes its settings. UpdateUI hands each raw data packet
 * to the model, switches named animation parts on or off from the model's flags, and queues the
 * temperature for the real-time chart. The chart's collection is trimmed and extended only on the
 * plotter's dispatcher thread. Each setup handler writes to one address from 200 to 215 and reads
 * that setting's current value from controller.recent_data at the address minus 200, for example
 * 208 with recent_data[8].
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XControls;
using XProtocol;
using XProtocol.DetailView;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Facilities;

namespace XProtocol.DetailView
{
    public partial class DV_GARTEVEX3301_DefrostIn_V301 : BaseDetailView
    {
        /// <summary>
        /// With no controller, the power and forced-defrost handlers only show the
        /// invalid-controller message.
        /// </summary>
        public DV_GARTEVEX3301_DefrostIn_V301()
        {
            InitializeComponent();
            // Init has to run after InitializeComponent because it reads the XAML resource "model"
            // and the realtimePlotter element.
            Init();
        }

        public DV_GARTEVEX3301_DefrostIn_V301(Common.Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();

            // This runs after Init because model is only assigned there.
            model.ControllerName = ctrl.Name;
        }

        /// <summary>
        /// This is the model instance declared in the view's resources, so the XAML and this code
        /// share the same object.
        /// </summary>
        DV_GARTEVEX3301_DefrostIn_V301Model model;
        /// <summary>
        /// Holds the chart points in time order, oldest first. The plotter reads them through the
        /// data source built in Init.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        private void Init()
        {
            this.model = this.Resources["model"] as DV_GARTEVEX3301_DefrostIn_V301Model;
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            Color[] c = {
                Color.FromRgb(255,161,0)
             };
            // This draws a single line of width 2 in the one listed color, labelled with the
            // "temper" resource text.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), c[0], 2, Res2Str("temper"));

            ((FrameworkElement)realtimePlotter.NewLegend).HorizontalAlignment = HorizontalAlignment.Right;
        }


        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the point's Date converted through dateAxis, so points are placed on the time
            // axis; Y is the raw Rate.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model parses the packet first, so every flag checked below reflects this packet.
            this.model.Update(data);
            // The Defrost part animates when any of the three defrost or heater flags is set.
            if (model.System_Defrost || model.System_DefrostHeater || model.System_RoomHeater) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);

            if (model.System_SV) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            if (model.System_Comp) { UpdateAnimation(ani, "Compressor", true); UpdateAnimation(ani, "Condensor", true); }// 압축기 + 응축기 같이 센싱
            else { UpdateAnimation(ani, "Compressor", false); UpdateAnimation(ani, "Condensor", false); }

            if (model.System_Fan) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            // Pipe animates when either the solenoid valve or the compressor flag is on.
            if (model.System_SV|| model.System_Comp) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);

            UpdateRealtimeGraph(model.Temp);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the call and returns at once, so the point is added later on the
            // plotter's thread, not on the caller's.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // The time is read once so the duplicate check and the new point use the same value.
            DateTime today = DateTime.Now;
            try
            {
                // This removes points from the front while they are older than RealtimeGraphWidth
                // minutes. With a width of 10, anything older than 600 seconds goes. It stops at
                // the first newer point because points are appended in time order.
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = this.rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A point is skipped unless it is newer than the last one, which keeps dates
                    // strictly increasing if two calls share a timestamp or the clock moves back.
                    if (today <= item.Date) return;
                }

                RealtimeGraphItem item2 = new RealtimeGraphItem();
                {
                    item2.Date = today;
                    item2.Rate = value1;
                }
                this.rtgraph_col1.Add(item2);
            }
            catch (Exception exception)
            {
                Logging.PrintLog("DV_GARTEVEX3301LV24::UpdateRealtimeGraphCall() : " + exception.Message + "\n" + exception.StackTrace);
            }
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string str = Range2Str("1~300", Res2Str("sec"));
            // Address 212 with scale 1 and limits of 1 to 300 seconds. The last argument is true
            // when the current value recent_data[12] is 0, the value given here with the "LP"
            // label.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, str, 1, 300, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Power writes address 215 with the current recent_data[15] and the code 1. Forced
            // defrost writes the same address with 2.
            this.SetupChangePowerValue(215, (ushort)controller.recent_data[15], ((ushort)1));
        }
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this.SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
        }
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-45.0~45.0", "℃");
            // A scale of 10 goes with one-decimal limits. The range text and the numeric bounds
            // repeat the same limits, so they have to change together.
            SetupControllerValue(sender, "℃", 200, 10, range, -45.0, 45.0);
        }

        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.2~50.0", "℃");
            SetupControllerValue(sender, "℃", 201, 10, range, (double)0.2, (double)50.0);
        }

        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.0~9.9", "℃");
            SetupControllerValue(sender, "℃", 204, 10, range, -9.0, (double)9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~24", Res2Str("hours"));
            // The defrost cycle uses scale 1 with whole hours from 0 to 24.
            SetupControllerValue(sender, Res2Str("hours"), 202, (double)1, range, (double)0, (double)24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~59", Res2Str("minute"));
            SetupControllerValue(sender, Res2Str("minute"), 203, 1, range, (double)1, (double)59);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.5~30.0", "℃");
            // The last argument is true when recent_data[5] equals 4, the value passed with the
            // "unused" label. The high-temperature and heating handlers below follow this pattern
            // with addresses 206 and 207.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 205, 10, range, 0.5, 30, false, 4, Res2Str("unused"), (controller.recent_data[5] == 4));
        }

        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~240", Res2Str("sec"));
            // Here the matched value is 0, tested against recent_data[10].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 210, 1, range, 1, 240, false, 0, Res2Str("unused"), (controller.recent_data[10] == 0));
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.5~30.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 206, 10, range, 0.5, 30, true, 4, Res2Str("unused"), (controller.recent_data[6] == 4));
        }

        private void btnSetupHeating_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0.5~25.0", "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 207, 10, range, 0.5, 25, true, 4, Res2Str("unused"), (controller.recent_data[7] == 4));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The list pairs stored values 0 and 1 with labels. The current selection comes from
            // recent_data[8], and the choice is written to 208.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("natural"));
            item.Add(1, Res2Str("heater"));

            SetupControllerListValue(sender, controller.recent_data[8], 208, true, item);
        }

        private void btnSetupAirBlowControl_Defrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, "OFF");
            item.Add(1, "ON");

            // This handler works the same way with address 209 and recent_data[9].
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, item);
        }

        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("continued"));
            item.Add(1, Res2Str("interlock2"));

            // This handler works the same way with address 211 and recent_data[11].
            SetupControllerListValue(sender, controller.recent_data[11], 211, true, item);
        }

        public override void InitializeUI()
        {
            // Resetting stops the animation and returns the model to its initial state, ready for
            // the next packet.
            RunAnimation(this.ani, false);
            model.Init();
        }

        /// <summary>
        /// This is the signature BeginInvoke uses to carry the temperature value to
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

    }
}
