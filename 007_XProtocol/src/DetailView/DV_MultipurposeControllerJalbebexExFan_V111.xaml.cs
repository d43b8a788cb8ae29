/*
 * Shows a detail view for one controller. Incoming data bytes go to a model taken from the XAML
 * resources, and the model's temperature and fan output are plotted against time in a sliding
 * window. UpdateUI feeds the model first, then posts the two values to the plotter's dispatcher,
 * where expired points are trimmed and one new point is appended to each of two collections
 * together. The remaining handlers read current values from controller.recent_data or the model,
 * show prompts or setup dialogs, and send new values by a numeric index. Init must run after
 * InitializeComponent, because it reads the XAML resource and the plotter and axis elements.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using XProtocol.SetupWindows;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MultipurposeControllerJalbebexExFan_V111.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V111 : BaseDetailView
    {
        /// <summary>
        /// Points of the temperature series, oldest first; they are appended and trimmed only
        /// inside UpdateRealtimeGraphCall, and kept in step with rtgraph_col2.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Points of the fan output series, each added with the same timestamp as the matching
        /// temperature point.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Taken from the XAML resource keyed "model" in Init; UpdateUI refreshes it, and the setup
        /// handlers read current values from it.
        /// </summary>
        Models.DV_MultipurposeControllerJalbebexExFan_V111Model model = null;

        /// <summary>
        /// With this constructor the controller stays unset, so Init leaves ControllerName alone
        /// and the power handler reports an invalid controller.
        /// </summary>
        public DV_MultipurposeControllerJalbebexExFan_V111()
        {
            InitializeComponent();
            Init();
        }

        public DV_MultipurposeControllerJalbebexExFan_V111(Controller ctrl)
        {
            InitializeComponent();

            // Set before Init so that Init can copy the controller's name into the model.
            this.controller = ctrl;

            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as Models.DV_MultipurposeControllerJalbebexExFan_V111Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            // 실시간 그래프 데이터 리스트
            rt_colors = new System.Windows.Media.Color[2];
            // Index 0 colours the temperature line and index 1 the fan output line, matching the
            // order of the two AddLineGraph calls below.
            rt_colors[0] = Color.FromRgb((byte)247, (byte)219, (byte)2);
            rt_colors[1] = Color.FromRgb((byte)195, (byte)0, (byte)16);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection is wrapped in its own data source, so points added to rtgraph_col1
            // or rtgraph_col2 belong to the matching line; the legend text comes from resource
            // strings.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan_out"));
        }

        /// <summary>
        /// Maps each point to plot coordinates: X is the point's Date converted by the date axis,
        /// and Y is its Rate, so both series share one time axis.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;

        }

        /// <summary>
        /// UI 업데이트
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // The model must be refreshed first, because the numeric temperature and fan output
            // passed to the graph are read back from it.
            model.Update(data);

            UpdateRealtimeGraph(model.Temperature_Numeric, model.FanRateOut_Numeric);
        }

        // delegate
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // Posts the work asynchronously to the plotter's dispatcher, so the graph collections
            // are changed only on that thread and UpdateUI returns without waiting for the graph.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        /// <summary>
        /// 그래프에서 만료된 데이터를 원형 배열의 첫 항목(0번지)부터 제거합니다.
        /// </summary>
        /// <param name="col"></param>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            // Points are appended in time order, so the loop removes from index 0 until it meets
            // the first point still inside the window, or until the list is empty. Example: with
            // RealtimeGraphWidth 5 the window is 300 seconds; a point 301 seconds old is dropped,
            // and one 299 seconds old stops the loop.
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        col.RemoveAt(0);
                    else
                        break;
                }
                else
                    break;
            }
        }

        /// <summary>
        /// 실시간 그래프 업데이트 (sync)
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp is taken for both series, so each pair of points lines up on the X
            // axis.
            DateTime now = DateTime.Now;

            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);

                // A new point is skipped when its time is not later than the last one, which keeps
                // dates strictly increasing; only rtgraph_col1 is checked because both lists
                // receive their points together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (now <= lastItem.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
            }
            catch (Exception ex)
            {
                // The method runs on the dispatcher, where a thrown exception would not reach
                // UpdateUI, so errors are logged here instead.
                Util.Logging.PrintLog("DV_MultipurposeControllerJalbebexExFan_V110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        // ---------------------------------------------------------------------------------------

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read and nothing to write to, so the
            // user gets an error and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The write index is 200 above the recent_data slot read just below, the same offset
            // the other handlers use (for example 230 with recent_data[30]).
            ushort idx = 218; // 동작 상태

            // Bit 0 of this slot is the run flag; for example 0x0003 has bit 0 set and counts as
            // running, while 0x0002 counts as stopped.
            ushort cur_val = (ushort)controller.recent_data[18];
            ushort mask = 0x0001;
            bool isRun = ((cur_val & mask) > 0);

            MessageBoxResult result;
            if (isRun)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Answering No leaves the state untouched; only Yes goes on to the write.
            if (result == MessageBoxResult.No)
                return;

            // The written value is the opposite of the current state: mask (1) to start, 0 to
            // stop; the other bits of the slot are not carried into chg_val.
            isRun = !isRun;
            ushort chg_val = 0;
            if (isRun)
                chg_val = mask;

            string headerMsg = string.Format("{0} : {1}", Res2Str("operation"), isRun ? Res2Str("run") : Res2Str("stop"));
            // A false result means the write did not apply, and the manager's DisplayErrMsg
            // supplies the text shown.
            if (SetValueForController(idx, chg_val, headerMsg, 1, isRun ? 1 : 0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        // ---------------------------------------------------------------------------------------

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each setup handler passes a title, the current value, a unit, the write index, the
            // range text and the numeric bounds to ChangeControllerSetup; here the set temperature
            // may be -20 to 80.
            string range = Range2Str("-20~80", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("set_temp"), model.SettingTemp, "℃", 224, 1, range, -20, 80);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("cooling_dev"), model.SettingCoolingDeviation, "℃", 226, 1, range, 1, 40);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("heating_dev"), model.SettingHeatingDeviation, "℃", 227, 1, range, 1, 40);
        }

        // ---------------------------------------------------------------------------------------

        private void btnSetupFan_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("0~100", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_setting"), model.SettingFan, "%", 228, 1, range, 0, 100);
        }

        private void btnSetupFanMin_Click(object sender, RoutedEventArgs e)
        {
            // The minimum must stay below the current maximum held in recent_data[30]; with a
            // maximum of 80 the allowed range becomes 0~79.
            int fanMax = controller.recent_data[30] - 1;
            string range = Range2Str($"0~{fanMax}", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_min"), model.SettingFanMin, "%", 231, 1, range, 0, fanMax);
        }

        private void btnSetupFanMax_Click(object sender, RoutedEventArgs e)
        {
            // The maximum must stay above the current minimum in recent_data[31]; with a minimum
            // of 20 the range becomes 21~100. The current value shown is built from
            // recent_data[30] rather than from the model.
            int fanMin = controller.recent_data[31] + 1;
            string range = Range2Str($"{fanMin}~100", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_max"), controller.recent_data[30] + "%", "%", 230, 1, range, fanMin, 100);
        }

        private void btnSetupFanDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_dev"), model.SettingFanDeviation, "℃", 225, 1, range, 1, 40);
        }

        // ---------------------------------------------------------------------------------------

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            // The value 0 lies just below the 1~250 range and is offered as the unused choice; the
            // last argument reports whether recent_data[22] currently holds 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamOutageRecovery, Res2Str("sec"), 222, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~250", Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamStopDelay, Res2Str("sec"), 223, 1, range, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("1~360", Res2Str("sec"));
            // Same pattern with a 1~360 range; this pair uses write index 253 and recent_data[53].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), model.ParamCoolingDelay, Res2Str("sec"), 253, 1, range, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupDeviationUnit_Click(object sender, RoutedEventArgs e)
        {
            // List entries pair a stored value with its label: 0 shows 1℃ and 1 shows 10℃;
            // recent_data[52] gives the current choice.
            ListValueItems items = new ListValueItems();
            items.Add(0, "1℃");
            items.Add(1, "10℃");
            SetupControllerListValue(Res2Str("deviation_unit"), controller.recent_data[52], 252, true, items);
        }

        // ---------------------------------------------------------------------------------------

        private void btnOSSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            // 0 selects manual and 1 selects auto; the current selection is read from
            // recent_data[29] and written back at index 229.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[29], 229, true, items);
        }

        private void btnOSSetupFanOPType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("deviation"));
            items.Add(1, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("fan_op_type"), controller.recent_data[32], 232, true, items);
        }

        // ---------------------------------------------------------------------------------------

        private void btnSensorSetupTempCal_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-9.9~9.9", "℃");
            // Unlike the other numeric setups, this call passes 10 instead of 1, alongside
            // fractional bounds of -9.9 and 9.9.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SensorSetupTempCal, "℃", 236, 10, range, -9.9, 9.9);
        }

        // ---------------------------------------------------------------------------------------

        private void btnAlarmSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20~80", "℃");
            // -21 sits one below the -20 lower bound, so it can stand for the unused setting
            // without clashing with a real alarm temperature; recent_data[55] == -21 reports
            // whether the alarm is currently unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetupTempLower, "℃", 255, 1, range, -20, 80, true, -21, Res2Str("unused"), controller.recent_data[55] == -21);
        }

        private void btnAlarmSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            string range = Range2Str("-20~80", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetupTempUpper, "℃", 254, 1, range, -20, 80, true, -21, Res2Str("unused"), controller.recent_data[54] == -21);
        }

        // ---------------------------------------------------------------------------------------

        public override void InitializeUI()
        {
            // Resetting is left to model.Init; the two graph collections are not cleared here.
            model.Init();
        }

        // ---------------------------------------------------------------------------------------

        Color[] rt_colors = null;

        private void btnSetupHeatingMode_Click(object sender, RoutedEventArgs e)
        {
            // Heating mode is a two-entry list, 0 unused and 1 used; this overload takes the
            // clicked sender instead of a title string and passes false where the other list
            // setups pass true.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[57], 257, false, items);
        }

        private void btnSetupCoolingMode_Click(object sender, RoutedEventArgs e)
        {
            // Same as heating mode, but it reads recent_data[56] and writes index 256.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[56], 256, false, items);
        }
    }
}
