/*
 * Shows one controller's live temperature and fan output on a two-line realtime chart, and lets
 * the user change its settings. Init takes the model from the XAML resources and binds two
 * observable collections to the plotter. UpdateUI hands each received byte packet to the model,
 * then posts the model's two numeric values to the plotter's dispatcher, where points past the
 * graph width are trimmed and the new pair is appended. Each button handler reads current state
 * from controller.recent_data at a fixed offset and passes a title, current value, unit, write
 * address, range text and bounds to a setup helper, which performs the write.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

using Common;
using Util;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MultipurposeControllerJalbebexExFan_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V100 : BaseDetailView
    {
        /// <summary>
        /// Temperature points; rtgraph_col2 holds fan output points. Both get one item each per
        /// accepted sample, with the same timestamp, so they stay the same length and are trimmed
        /// alike.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Index 0 is the temperature line colour and index 1 the fan output colour, filled in
        /// Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;
        
        /// <summary>
        /// Taken from the XAML resource named "model"; it parses raw packets and exposes the
        /// display strings and numeric values used below.
        /// </summary>
        XProtocol.DetailView.Models.DV_MultipurposeControllerJalbebexExFan_V100Model model;

        /// <summary>
        /// Does not assign controller, so Init does not set the model's ControllerName.
        /// </summary>
        public DV_MultipurposeControllerJalbebexExFan_V100()
        {
            InitializeComponent();
            
            Init();
        }

        /// <summary>
        /// The controller is stored before Init so that Init can copy its Name into the model.
        /// </summary>
        public DV_MultipurposeControllerJalbebexExFan_V100(Controller ctrl)
        {
            InitializeComponent();

            controller = ctrl;

            Init();
        }

        #region Initialization

        private void Init()
        {
            // Runs after InitializeComponent because the "model" resource is declared in the XAML,
            // which InitializeComponent loads.
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_MultipurposeControllerJalbebexExFan_V100Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(247, 219, 2);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(195, 0, 16);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each line draws from a data source built over its live collection, so later Add and
            // RemoveAt calls on these collections are what the chart plots.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan_out"));
        }

        public override void InitializeUI()
        {
            model.Init();
        }

        #endregion

        #region Realtime Graph

        /// <summary>
        /// Each item maps to one point: X is its Date converted through dateAxis, and Y is its
        /// Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(
            ObservableCollection<RealtimeGraphItem> rates)
        {
            var d1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            d1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            d1.SetYMapping(ci => ci.Rate);

            return d1;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model must parse this packet first so the numeric properties read below hold
            // this packet's values and not the previous ones.
            model.Update(data);

            UpdateRealtimeGraph(
                model.Temperature_Numeric,
                model.FanRateOut_Numeric);
        }
        
        private delegate void UpdateRealtimGraphDelegate(
            double value1,
            double value2);

        /// <summary>
        /// BeginInvoke queues the work asynchronously on the plotter's UI thread, so UpdateUI can
        /// be called from another thread while both collections are changed only on the dispatcher
        /// thread.
        /// </summary>
        private void UpdateRealtimeGraph(
            double value1,
            double value2)
        {
            // You can also use timer or thread not to disturb the main thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1,
                value2);
        }

        /// <summary>
        /// Removes points from the front while they are older than RealtimeGraphWidth minutes, and
        /// stops at the first point that is still recent. This assumes dates rise through the
        /// collection. Example: a width of 5 gives 300 seconds, so a 301-second-old point is
        /// removed and a 299-second-old one ends the loop.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col.ElementAt(0);
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0);
                    else
                        break;
                }
                else
                    break;
            }
        }

        private void UpdateRealtimeGraphCall(
            double value1,
            double value2)
        {
            // The timestamp is taken when the queued call runs on the UI thread, not when the
            // packet arrived.
            DateTime date = DateTime.Now;

            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);

                // If the clock has not moved past the last point, either in the same tick or
                // because it went backward, the sample is dropped so X values keep rising.
                // Checking rtgraph_col1 alone is enough because both collections are appended
                // together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1.ElementAt(rtgraph_col1.Count - 1);
                    if (date <= lastItem.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = date, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Failures are logged with the message and stack trace instead of propagating into
                // the dispatcher.
                Logging.PrintLog("DV_MultipurposeControllerJalbebexExFan_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #endregion       
 
        #region User Interface Events

        // Power
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller, nothing is written and the user only sees the error dialog.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                
                return;
            }

            #region Parameter Setting


            // Run state is bit 0 of recent_data byte 0x12, and a change is written to address 218.
            ushort Address = 218;
            ushort SettingValue = (ushort)controller.recent_data[0x12];
            byte uMask = 0x01;

            // Example: a byte of 0x13 gives 0x13 & 0x01 = 1, so the unit counts as running and the
            // user is asked to confirm stopping it.
            bool ValueSetting = ((SettingValue & uMask) != 0);

            MessageBoxResult result;

            if (ValueSetting == true)
            {
                result = MessageBox.Show(Res2Str("stop_run"),
                        Res2Str("operation"),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question);

                
            }
            else
            {
                result = MessageBox.Show(Res2Str("start_run"),
                        Res2Str("operation"),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question);
            }

            if (result == MessageBoxResult.No)
                return;

            // The target state is the opposite of the current one. Running leads to writing
            // 0x0000, and stopped leads to writing 0x0001.
            ValueSetting = !ValueSetting;

            ushort nSetValue = 0x0000;
            if (ValueSetting == true)
                nSetValue = uMask;

            string valueString = string.Format("{0} : {1}",
                Res2Str("operation"),
                (ValueSetting == true) ? Res2Str("run") : Res2Str("stop"));

            // valueString describes the change in readable form. On failure, the manager's
            // DisplayErrMsg is shown instead of the applied notice.
            if (base.SetValueForController(Address, nSetValue, valueString,1, ValueSetting ? 1 : 0) == true)
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("notify"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
            }

            #endregion
        }
        
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The arguments are the title, the current display value, the unit, the write address
            // 224, then 1, the range text, and the bounds -20 and 80, which match that text.
            string rangeStr = Range2Str("-20~80", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("set_temp"),
                model.SettingTemp,
                "℃",
                224,
                1,
                rangeStr,
                -20.0, 80.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("cooling_dev"),
                model.SettingCoolingDeviation,
                "℃",
                226,
                1,
                rangeStr,
                1.0, 40.0);            
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("heating_dev"),
                model.SettingHeatingDeviation,
                "℃",
                227,
                1,
                rangeStr,
                1.0, 40.0);
        }

        private void btnSetupFan_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("0~100", "%");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_setting"),
                model.SettingFan,
                "%",
                228,
                1,
                rangeStr,
                0.0, 100.0);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            // The fan minimum's upper bound is one below the current fan maximum at byte 0x1E, so
            // a maximum of 90 allows 0 to 89 and the minimum stays below the maximum.
            int max = controller.recent_data[0x1E] - 1;
            string rangeStr = Range2Str(string.Format("0~{0}", max), "%");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_min"),
                model.SettingFanMin,
                "%",
                231,
                1,
                rangeStr,
                0.0, max);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            // The mirror rule: the lower bound is one above the current minimum at byte 0x1F, so a
            // minimum of 20 allows 21 to 100. The current value shown is built from the raw byte
            // plus "%", not from the model.
            int min = controller.recent_data[0x1F] + 1;
            string rangeStr = Range2Str(string.Format("{0}~100", min), "%");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_max"),
                controller.recent_data[0x1E] + "%",
                "%",
                230,
                1,
                rangeStr,
                min, 100.0);
        }

        private void btnSetupFanDeviation_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(
                this.controller,
                Res2Str("fan_dev"),
                model.SettingFanDeviation,
                "℃",
                225,
                1,
                rangeStr,
                1.0, 40.0);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Besides the range 1 to 250 seconds, the value 0 is offered as a choice labelled
            // "unused". The last argument is true when byte 0x16 currently holds 0, that is, when
            // the setting is in that state now.
            string rangeStr = Range2Str("1~250", Res2Str("sec"));

            SetupControllerValue_SingleMatchedValue(
                Res2Str("outage_recovery"),
                model.ParamOutageRecovery, Res2Str("sec"),
                222, 1, rangeStr,
                1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[0x16] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as outage recovery, for address 223, with the current state taken from
            // byte 0x17.
            string rangeStr = Range2Str("1~250", Res2Str("sec"));
            
            SetupControllerValue_SingleMatchedValue(
                Res2Str("stop_delay"),
                model.ParamStopDelay, Res2Str("sec"),
                223, 1, rangeStr,
                1, 250,
                true, 0, Res2Str("unused"),
                (controller.recent_data[0x17] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern, for address 253 with a range of 1 to 360 seconds, and the "unused"
            // state taken from byte 0x35.
            string rangeStr = Range2Str("1~360", Res2Str("sec"));
            
            SetupControllerValue_SingleMatchedValue(
                Res2Str("cooling_delay"),
                model.ParamCoolingDelay, Res2Str("sec"),
                253, 1, rangeStr,
                1, 360,
                true, 0, Res2Str("unused"),
                (controller.recent_data[0x35] == 0));
        }

        private void btnSetupDeviationUnit_Click(object sender, RoutedEventArgs e)
        {
            // Stored code 0 means the 1℃ unit and code 1 the 10℃ unit. The current code comes from
            // byte 0x34 and the choice is written to address 252.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0x00, "1℃");
            list.Add(0x01, "10℃");

            SetupControllerListValue(Res2Str("deviation_unit"),
                controller.recent_data[0x34], 252, true, list);
        }

        private void btnOSSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // Code 0 is manual and code 1 is auto. The current code is read from byte 0x1D and
            // written to address 229.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0x00, Res2Str("manual"));
            list.Add(0x01, Res2Str("auto"));

            SetupControllerListValue(Res2Str("op_mode"),
                controller.recent_data[0x1D], 229, true, list);
        }

        private void btnOSSetupFanOPType_Click(object sender, RoutedEventArgs e)
        {
            // Code 0 is deviation and code 1 is proportion. The current code is read from byte
            // 0x20 and written to address 232.
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0x00, Res2Str("deviation"));
            list.Add(0x01, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("fan_op_type"),
                controller.recent_data[0x20], 232, true, list);
        }

        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("-9.9~9.9", "℃");

            // Unlike the other numeric setups, this one passes 10 instead of 1, together with a
            // one-decimal range of -9.9 to 9.9, for address 236.
            ParameterSetupControllerValue(Res2Str("temper_cal"),
                model.SensorSetupTempCal, "℃",
                236, 10, rangeStr,
                -9.9, 9.9);
        }

        private void btnAlarmSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("-20~80", "℃");

            // The special value -21, one below the -20 minimum, is offered as "unused". The flag
            // comparing the current value with -21 is read from byte 0x37, and the write goes to
            // address 255.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                model.AlarmSetupTempLower, "℃",
                255, 1, rangeStr,
                -20, 80.0,
                true, -21.0, Res2Str("unused"),
                (controller.recent_data[0x37] == -21));
        }

        private void btnAlarmSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            string rangeStr = Range2Str("-20~80", "℃");

            // The upper alarm uses the same -21 "unused" value but reads byte 0x36 and writes to
            // address 254, so its offset and address are one below those of the lower alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                model.AlarmSetupTempUpper, "℃",
                254, 1, rangeStr,
                -20, 80.0,
                true, -21.0, Res2Str("unused"),
                (controller.recent_data[0x36] == -21));
        }

        #endregion
    }
}
