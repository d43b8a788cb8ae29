/*
 * Shows one controller's live state and lets the user change its settings. Each data packet goes
 * through UpdateUI into the XAML-declared model, and the model's temperature and fan-output values
 * are then posted to the plotter's dispatcher. There they are added as time-stamped points to two
 * series, and points older than the configured graph width are trimmed. Click handlers read
 * current register values from controller.recent_data to build ranges and current selections, then
 * open setup dialogs or write the power register directly. Init must run after InitializeComponent
 * because it reads the "model" resource and the plotter.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts.Shapes;
using Util;

using HVACControlLibrary;

using Common;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MultipurposeControllerJalbebexExFan_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V110 : BaseDetailView
    {
        /// <summary>
        /// Has the same signature as UpdateRealtimeGraphCall so the two values can be queued on the
        /// plotter's dispatcher through BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Temperature series; each point in the fan-output series below is added in the same call
        /// with the same timestamp, so both series are trimmed alike.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Index 0 colours the temperature line and index 1 the fan-output line.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Taken from the view's XAML resources rather than created here, so XAML bindings and this
        /// code share the same instance.
        /// </summary>
        private DV_MultipurposeControllerJalbebexExFan_V110Model model;

        /// <summary>
        /// Leaves controller null, so no name is copied to the model and the power click reports an
        /// invalid controller.
        /// </summary>
        public DV_MultipurposeControllerJalbebexExFan_V110()
        {
            InitializeComponent();
            Init();
        }

        public DV_MultipurposeControllerJalbebexExFan_V110(Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init because Init copies the controller's name into the model.
            controller = ctrl;

            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_MultipurposeControllerJalbebexExFan_V110Model;

            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(247, 219, 2);
            rt_colors[1] = Color.FromRgb(195, 0, 16);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Both lines are drawn 2 units wide; the plotter reads each collection through its
            // data source, so later Add and RemoveAt calls on the collections change what is
            // plotted.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan_out"));
        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X converts the point's date through dateAxis so points sit on the time axis; Y is
            // the stored rate.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// The model is updated on the caller's thread, while the graph points are added later on
        /// the plotter's dispatcher.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateRealtimeGraph(model.Temperature_Numeric, model.FanRateOut_Numeric);
        }

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke only queues the call, so the timestamp is taken when it runs on the
            // dispatcher, not when the packet arrived.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        /// <summary>
        /// Removes from the front only, which works because UpdateRealtimeGraphCall adds points in
        /// strictly increasing time order; the loop stops at the first point still inside the
        /// window or when the collection is empty.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    // 기록된지 n분이 지난 데이터는 차트에서 제거
                    RealtimeGraphItem item = col[0];

                    // The width is in minutes: with RealtimeGraphWidth 5 the limit is 300 seconds,
                    // so a point 301 seconds old is removed and one 299 seconds old stops the
                    // loop.
                    if (((DateTime.Now - item.Date)).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0);
                    else
                        break;
                }
                else
                    break;
            }
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime timestamp = DateTime.Now;
            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);

                // Drops the sample from both series when the clock has not moved past the newest
                // point, e.g. two updates in the same clock tick, keeping timestamps unique and
                // increasing.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (timestamp <= tmp.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = timestamp,
                    Rate = value1
                });

                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = timestamp,
                    Rate = value2
                });
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed chart update ends only this
                // queued call.
                Logging.PrintLog("DV_MultipurposeControllerJalbebexExFan_V110::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // Event Handlers
        //////////////////////////////////////////////////////////////////////////

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The power state is written to address 218 but read from recent_data[18]; bit 0 set
            // means running. Example: recent_data[18] = 3 gives 3 & 1 = 1, so the user is asked to
            // stop, and 0 is written.
            ushort OFFSET_POWER = 218;
            ushort status_stop = (ushort)controller.recent_data[18];
            byte isStop = 0x01;
            bool bPower = (status_stop & isStop) > 0;

            MessageBoxResult res;

            if (bPower)
                res = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                res = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (res == MessageBoxResult.No)
                return;

            // After confirmation the state is flipped: turning on writes 1 and turning off writes
            // 0.
            bPower = !bPower;

            ushort value = 0;
            if (bPower)
                value = isStop;

            string name = string.Format("{0} : {1}", Res2Str("operation"), bPower ? Res2Str("run") : Res2Str("stop"));

            // Passes scale 1 and the new state as 1 or 0; on failure the manager's DisplayErrMsg
            // is shown instead.
            if (SetValueForController(OFFSET_POWER, value, name, 1, bPower ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range text is only for display; the numeric bounds -20 and 80 are passed
            // separately, with address 224 and scale 1.
            string range = Range2Str("-20~80", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(controller,
                    Res2Str("set_temp"),
                    model.SettingTemp, "℃", 
                    224, 1, range, -20, 80);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(controller,
                    Res2Str("cooling_dev"),
                    model.SettingCoolingDeviation, "℃",
                    226, 1, range, 1, 40);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(controller,
                Res2Str("heating_dev"),
                model.SettingHeatingDeviation, "℃",
                227, 1, range, 1, 40);
        }

        private void btnSetupFan_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");

            XProtocolManager.Instance().ChangeControllerSetup(controller,
                    Res2Str("fan_setting"),
                    model.SettingFan, "%",
                    228, 1, range, 0, 100);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            // The minimum is capped one below the current maximum read from recent_data[30]; with
            // a maximum of 80 the allowed range is 0~79.
            int max = controller.recent_data[30] - 1;
            string range = Range2Str(string.Format("0~{0}", max), "%");

            string unit = "%";
            ushort address = 231;

            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_min"), model.SettingFanMin, unit, address, 1, range, 0, max);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            // The maximum must stay above the current minimum read from recent_data[31]; with a
            // minimum of 20 the range is 21~100.
            int min = controller.recent_data[31] + 1;
            string range = Range2Str(string.Format("{0}~100", min), "%");

            string unit = "%";
            ushort address = 230;

            // The current value shown comes straight from recent_data[30] with "%" appended rather
            // than from a model property.
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_max"), controller.recent_data[30] + unit, unit, address, 1, range, min, 100);
        }

        private void btnSetupFanDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~40", "℃");

            XProtocolManager.Instance().ChangeControllerSetup(controller,
                    Res2Str("fan_dev"),
                    model.SettingFanDeviation, "℃",
                    225, 1, range, 1, 40);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            // Besides the 1~250 range, 0 is passed as a special value labelled "unused", together
            // with whether recent_data[22] currently holds 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamOutageRecovery, Res2Str("sec"), 
                222, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));

            // Same pattern as outage recovery: address 223, with the "unused" check on
            // recent_data[23].
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamStopDelay, Res2Str("sec"), 
                223, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~360", Res2Str("sec"));

            // Allows up to 360 seconds; address 253, with the "unused" check on recent_data[53].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), model.ParamCoolingDelay, Res2Str("sec"), 
                253, 1, range, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetupDeviationUnit_Click(object sender, RoutedEventArgs e)
        {
            // Stored value 0 means a 1℃ unit and 1 means 10℃; the current selection comes from
            // recent_data[52] and is written to 252.
            ListValueItems values = new ListValueItems();
            values.Add(0, "1℃");
            values.Add(1, "10℃");

            SetupControllerListValue(Res2Str("deviation_unit"), controller.recent_data[52], 252, true, values);
        }

        private void btnOSSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // 0 is manual and 1 is auto; read from index 29 and written to address 229.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("manual"));
            values.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[29], 229, true, values);
        }

        private void btnOSSetupFanOPType_Click(object sender, RoutedEventArgs e)
        {
            // 0 selects deviation and 1 selects proportion; read from index 32 and written to
            // address 232.
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("deviation"));
            values.Add(1, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("fan_op_type"), controller.recent_data[32], 232, true, values);
        }
        
        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "℃");

            // Uses scale 10 with decimal bounds -9.9 to 9.9 through ParameterSetupControllerValue,
            // unlike the whole-number setups that pass scale 1.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SensorSetupTempCal, "℃", 
                236, 10, range, -9.9, 9.9);
        }

        private void btnAlarmSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20~80", "℃");

            // -21, one below the lower bound, is the special value labelled "unused", matched
            // against recent_data[55].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetupTempLower, "℃", 
                255, 1, range, -20, 80, true, -21, Res2Str("unused"), (controller.recent_data[55] == -21));
        }

        private void btnAlarmSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20~80", "℃");

            // Same -21 "unused" value as the lower alarm, written to address 254 and matched
            // against recent_data[54].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetupTempUpper, "℃", 
                254, 1, range, -20, 80, true, -21, Res2Str("unused"), (controller.recent_data[54] == -21));
        }

        public override void InitializeUI()
        {
            // Resets the bound model through its Init method.
            model.Init();
        }

        private void btnSetupHeatingMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            // Passes the clicked element instead of a title, and false where the other list setups
            // pass true; reads index 57 and writes address 257.
            SetupControllerListValue(sender, controller.recent_data[57], 257, false, values);
        }

        private void btnSetupCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems values = new ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));

            // Same two choices as the heating mode, reading index 56 and writing address 256.
            SetupControllerListValue(sender, controller.recent_data[56], 256, false, values);
        }
    }
}
