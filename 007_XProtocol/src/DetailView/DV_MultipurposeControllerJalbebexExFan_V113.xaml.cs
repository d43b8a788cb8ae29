/*
 * Shows one controller's live state and settings in WPF. It decodes each incoming data packet
 * through a model taken from the view's resources and plots temperature and fan output as two
 * time-based line series. It also turns button clicks into setup requests for that controller.
 * UpdateUI feeds the model and then queues the latest numeric values onto the plotter's
 * dispatcher, where expired points are trimmed and a new pair is appended. Setup handlers read
 * current values from the model, or straight from controller.recent_data at fixed indices, and
 * pass a command code, scale, range text and bounds to base-class or manager helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Common;
using XProtocol.DetailView.Models;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MultipurposeControllerJalbebexExFan_V113.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V113 : BaseDetailView
    {
        /// <summary>
        /// Temperature points, appended in step with rtgraph_col2 under the same timestamp so both
        /// series always hold matching times.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Index 0 colours the temperature line and index 1 the fan-output line, matching the two
        /// AddLineGraph calls in Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Decodes each packet in UpdateUI and supplies the formatted setting values that the setup
        /// handlers show as current values.
        /// </summary>
        DV_MultipurposeControllerJalbebexExFan_V111Model model;

        /// <summary>
        /// Leaves controller null, so Init sets no model name and the power handler reports an
        /// invalid controller.
        /// </summary>
        public DV_MultipurposeControllerJalbebexExFan_V113()
        {
            InitializeComponent();
            Init();
        }

        public DV_MultipurposeControllerJalbebexExFan_V113(Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init so that Init can copy the controller's name into the model.
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The `as` cast yields null if the "model" resource is missing or of another type, and
            // every later use of model would then throw.
            model = this.Resources["model"] as DV_MultipurposeControllerJalbebexExFan_V111Model;
            if (this.controller != null)
                model.ControllerName = this.controller.Name;

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line graph gets its own collection-backed data source, so changes to
            // rtgraph_col1 and rtgraph_col2 are what the plotter draws from.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan_out"));
        }

        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            // X comes from each point's timestamp converted through dateAxis, so points line up on
            // the time axis; Y is the stored value as is.
            ds.SetXMapping((RealtimeGraphItem ci) => { return dateAxis.ConvertToDouble(ci.Date); });
            ds.SetYMapping((RealtimeGraphItem ci) => { return ci.Rate; });

            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model must be updated first so that Temperature_Numeric and FanRateOut_Numeric
            // reflect this packet and not the previous one.
            model.Update(data);
            UpdateRealtimeGraph(model.Temperature_Numeric, model.FanRateOut_Numeric);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the work on the plotter's dispatcher without waiting, so the
            // collections are only touched on that thread whatever thread calls UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            // Drops points from the front while the oldest is older than the window, and relies on
            // the collection being in ascending time order. For example, with RealtimeGraphWidth 5
            // the limit is 300 seconds: a point 301 seconds old is removed, and a point 299
            // seconds old stops the loop.
            while (true)
            {
                // remove the expired data in chart item
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];
                    TimeSpan ts = DateTime.Now - item.Date;
                    if (ts.TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        col.RemoveAt(0);
                    }
                    else
                        break;
                }
                else
                    break;
            }
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp is shared by both series so their points stay paired.
            DateTime cd = DateTime.Now;

            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);

                // Skips the sample when the clock has not moved past the last point, for example
                // two calls within the same clock tick. This keeps times strictly increasing,
                // which the front-only trimming depends on. Only col1 is checked because both
                // collections grow together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cd <= last.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = cd, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = cd, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Any exception while trimming or appending is logged and the sample is dropped,
                // rather than letting it escape the dispatcher callback.
                Util.Logging.PrintLog("DV_MultipurposeControllerJalbebexExFan_V110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Command code sent to the controller for the run/stop setting.
            ushort command = 0xDA;     // 0xDAH

            // Byte 18 of the last received data carries the run state in bit 0. For example, a
            // value of 3 has bit 0 set and counts as running.
            ushort value = (ushort)controller.recent_data[18];
            byte power_mask = 1;

            bool onoff = (value & power_mask) > 0;
            MessageBoxResult decided;
            if (onoff)
            {
                decided = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                decided = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }

            if (decided == MessageBoxResult.No)
                return;

            // The target state is the opposite of the current one: a running controller gets
            // valueToBeSet 0 (stop), and a stopped one gets power_mask (run).
            onoff = !onoff;
            ushort valueToBeSet = 0;
            if (onoff)
                valueToBeSet = power_mask;
            string title = string.Format("{0} : {1}", Res2Str("operation"), onoff ? Res2Str("run") : Res2Str("stop"));

            // The boolean result picks the message. On failure, the text shown comes from the
            // manager's DisplayErrMsg.
            if (SetValueForController(command, valueToBeSet, title, 1, onoff ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is only for display; the numeric bounds -20 and 80 are passed
            // separately, along with command 0xe0 and a scale of 1.
            string rangeString = Range2Str("-20~80", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("set_temp"),
                this.model.SettingTemp,
                "℃",
                0xe0,
                1,
                rangeString,
                -20,
                80);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Cooling and heating deviation share the 1~40 ℃ bounds and differ only in label,
            // current value and command code (0xe2 vs 0xe3).
            string rangeString = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("cooling_dev"),
                this.model.SettingCoolingDeviation,
                "℃",
                0xe2,
                1,
                rangeString,
                1,
                40);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("heating_dev"),
                this.model.SettingHeatingDeviation,
                "℃",
                0xe3,
                1,
                rangeString,
                1,
                40);
        }

        private void btnSetupFan_Click(object sender, RoutedEventArgs e)
        {
            // Fan setting is a percentage from 0 to 100, sent with command 0xe4.
            string rangeString = Range2Str("0~100", "%");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_setting"),
                this.model.SettingFan,
                "%",
                0xe4,
                1,
                rangeString,
                0,
                100);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound for fan minimum is one below byte 30, the value the fan-maximum
            // handler shows as its current setting, so the minimum stays below the maximum. For
            // example, byte 30 = 90 gives a range of 0~89.
            int minRange = controller.recent_data[30] - 1;
            string rangeString = Range2Str(string.Format("0~{0}", minRange), "%");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_min"),
                this.model.SettingFanMin,
                "%",
                0xe7,
                1,
                rangeString,
                0,
                minRange);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound for fan maximum is one above byte 31, so the maximum stays above the
            // stored minimum. For example, byte 31 = 20 gives 21~100. The current value is shown
            // from byte 30 rather than from the model.
            int minRange = controller.recent_data[31] + 1;
            string rangeString = Range2Str(string.Format("{0}~100", minRange), "%");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_max"),
                controller.recent_data[30] + "%",
                "%",
                0xe6,
                1,
                rangeString,
                minRange,
                100);
        }

        private void btnSetupFanDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Fan deviation uses the same 1~40 ℃ bounds as the other deviations, with command
            // 0xe1.
            string rangeString = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_dev"),
                this.model.SettingFanDeviation,
                "℃",
                0xe1,
                1,
                rangeString,
                1,
                40);
        }


        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("1~250", Res2Str("sec"));

            // The 0 passed with the "unused" label is the matched value outside the 1~250 range.
            // The last argument is true when byte 22 currently holds that value.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"),
                this.model.ParamOutageRecovery,
                Res2Str("sec"),
                0xde,
                1,
                rangeString,
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[22] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("1~250", Res2Str("sec"));

            // Same pattern as outage recovery, with command 0xdf and byte 23 checked against the
            // matched value 0.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"),
                this.model.ParamStopDelay,
                Res2Str("sec"),
                0xdf,
                1,
                rangeString,
                1,
                250,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[23] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("1~360", Res2Str("sec"));

            // Same pattern with a wider 1~360 second range. Byte 53 is compared with 0 to decide
            // the last argument.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"),
                this.model.ParamCoolingDelay,
                Res2Str("sec"),
                0xFD,
                1,
                rangeString,
                1,
                360,
                true,
                0,
                Res2Str("unused"),
                controller.recent_data[53] == 0);
        }

        private void btnSetupDeviationUnit_Click(object sender, RoutedEventArgs e)
        {
            // The list maps raw values 0 and 1 to their labels, and the current selection is read
            // from byte 52.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "1℃");
            items.Add(1, "10℃");

            SetupControllerListValue(
                Res2Str("deviation_unit"),
                controller.recent_data[52],
                0xFC,
                true,
                items);
        }

        private void btnOSSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // Operation mode: raw 0 is manual and 1 is auto, with the current value taken from
            // byte 29.
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(
                Res2Str("op_mode"),
                controller.recent_data[29],
                0xe5,
                true,
                items);
        }

        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("-9.9~9.9", "℃");

            // Passes a scale of 10 where the other handlers pass 1, matching a range given with
            // one decimal place.
            ParameterSetupControllerValue(
                Res2Str("temper_cal"),
                this.model.SensorSetupTempCal,
                "℃",
                0xEC,
                10,
                rangeString,
                -9.9,
                9.9);
        }

        private void btnAlarmSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("-20~80", "℃");

            // -21 sits one below the -20 minimum and is paired with the "unused" label. The last
            // argument is true when byte 55 holds -21.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_low_temper"),
                this.model.AlarmSetupTempLower,
                "℃",
                0xFF,
                1,
                rangeString,
                -20,
                80,
                true,
                -21,
                Res2Str("unused"),
                controller.recent_data[55] == -21);
        }

        private void btnAlarmSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            string rangeString = Range2Str("-20~80", "℃");

            // Same as the lower alarm, but with command 0xFE and byte 54.
            SetupControllerValue_SingleMatchedValue(
                Res2Str("alarm_high_temper"),
                this.model.AlarmSetupTempUpper,
                "℃",
                0xFE,
                1,
                rangeString,
                -20,
                80,
                true,
                -21,
                Res2Str("unused"),
                controller.recent_data[54] == -21);
        }

        public override void InitializeUI()
        {
            // Resets the model's state through its own Init.
            model.Init();
        }

        void btnSetupHeatingMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Unlike the other list handlers, passes the clicked sender instead of a title string
            // and false instead of true. Heating mode is read from byte 57 and sent with command
            // 0x101.
            SetupControllerListValue(
                sender,
                controller.recent_data[57],
                0x101,
                false,
                items
                );
        }

        void btnSetupCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Cooling mode counterpart of the heating handler, reading byte 56 and sending command
            // 0x100.
            SetupControllerListValue(
                sender,
                controller.recent_data[56],
                0x100,
                false,
                items
                );
        }
    }
}
