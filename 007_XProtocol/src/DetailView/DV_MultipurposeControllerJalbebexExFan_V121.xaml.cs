/*
 * Shows a detail window for one controller: live readings, a two-line realtime chart, and buttons
 * that change the controller's settings or switch its operation. Init takes the shared model out
 * of the XAML resources and wires two timestamped collections into the plotter as line sources.
 * Each UpdateUI call first refreshes the model from the raw bytes, then queues a chart update on
 * the plotter's dispatcher. That update trims old points and appends one new point to both
 * collections with the same timestamp. The click handlers read current values from the model or
 * from controller.recent_data and pass bounds and register addresses to the setup helpers.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_MultipurposeControllerJalbebexExFan_V121.xaml에 대한 상호 작용 논리
    ///  - EX-FAN 상세창모델
    /// </summary>
    public partial class DV_MultipurposeControllerJalbebexExFan_V121 : BaseDetailView
    {
        /// <summary>
        /// Line colours for the two chart series, indexed in the same order the graphs are added in
        /// Init.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Points for the first chart line. It is kept in step with rtgraph_col2, so both hold
        /// points with matching timestamps in ascending order.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2; // 팬출풍

        // UI에 사용하는 프로퍼티 모델
        Models.DV_MultipurposeControllerJalbebexExFan_V111Model model;

        /// <summary>
        /// Signature used to marshal the two chart values onto the plotter's dispatcher thread.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        public DV_MultipurposeControllerJalbebexExFan_V121()
        {
            // The parameterless form leaves controller null, so Init skips the name and the power
            // handler shows an error instead of writing.
            InitializeComponent();
            Init();
        }

        public DV_MultipurposeControllerJalbebexExFan_V121(Common.Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        void Init()
        {
            // The model instance is the one declared in this view's XAML resources, so updating it
            // also updates whatever the XAML binds to it.
            model = this.Resources["model"] as Models.DV_MultipurposeControllerJalbebexExFan_V111Model;
            if (controller != null) model.ControllerName = controller.Name;

            // Realtime Graph
            rt_colors = new Color[] { Color.FromRgb(247, 219, 2), Color.FromRgb(195, 00, 16) };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            // Each ObservableCollection is wrapped in a data source, so later adds and removes on
            // the collection are what the plotter draws.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan_out"));
        }
        /// <summary>
        /// Builds a plotter source that maps each item's Date through dateAxis to an x value, and
        /// its Rate to the y value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> d = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values must come from the same dateAxis the plotter displays, or the points would
            // not line up with the time labels.
            d.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            d.SetYMapping(ci => ci.Rate);

            return d;
        }

        /// <summary>
        /// 화면 업데이트
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // The model must parse the bytes before the numeric properties below are read,
            // otherwise the chart would receive the previous values.
            model.Update(data);
            UpdateRealtimeGraph(model.Temperature_Numeric, model.FanRateOut_Numeric);
        }

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the call and returns at once. The two values are captured now,
            // and the collections are only changed on the plotter's dispatcher thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Drops points from the front of the collection while they are older than the configured
        /// window. This relies on the items being in ascending time order, so the loop can stop at
        /// the first point that is still recent.
        /// </summary>
        void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];
                    // RealtimeGraphWidth is multiplied by 60, so it is compared in minutes. With a
                    // width of 10, any point more than 600 seconds old is removed.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
            DateTime curTime = DateTime.Now;
            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);

                // Only the first collection's last point is checked. Both collections always
                // receive the same curTime together, so the check covers both.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last_one = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A point with a timestamp equal to or earlier than the last one is skipped,
                    // so the x values stay strictly increasing.
                    if (curTime <= last_one.Date)
                    {
                        return;
                    }
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = curTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = curTime, Rate = value2 });
            }
            catch (Exception e)
            {
                // A failure here is only logged, so a bad update never ends the dispatcher
                // callback with an exception.
                Util.Logging.PrintLog("DV_MultipurposeControllerJalbebexExFan_V121::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        //---------------------------------------------------------------------
        #region event handlers
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }

            // The RUN flag is read from the operation word in recent_data, but the command is
            // written to the MODBUS_DIRECT register.
            ushort regAddr = (ushort)RegisterAddress.MODBUS_DIRECT;
            ushort curValue = (ushort)controller.recent_data[(ushort)DataItemAddressInfo.FIRST_OPERATION];
            ushort checkBit = (ushort)OperationBIT.RUN;
            // The controller counts as running when the RUN bit is set, whatever the other bits in
            // the word are.
            bool bCurStatus_IsRun = (curValue & checkBit) > 0;
            System.Windows.MessageBoxResult result;
            if (bCurStatus_IsRun)
                result = System.Windows.MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else
                result = System.Windows.MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            if (result == System.Windows.MessageBoxResult.No)
                return;

            // The new state is the inverse of the state read above. The value sent is either
            // exactly the RUN bit or zero, not the old word with one bit changed.
            bCurStatus_IsRun = !bCurStatus_IsRun;
            ushort setValue = 0;
            if (bCurStatus_IsRun)
                setValue = (ushort)OperationBIT.RUN;
            string logMessage = string.Format("{0} : {1}", Res2Str("operation"), bCurStatus_IsRun ? Res2Str("run") : Res2Str("stop"));

            // The last argument repeats the new state as 1 for run or 0 for stop, next to the
            // single-byte length selector.
            bool bRet = this.SetValueForController(regAddr, setValue, logMessage, (byte)ControlCmdByteLength.ONE_BYTE, bCurStatus_IsRun ? 1 : 0);
            if (bRet)
            {
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
            else
            {
                // When the write fails, the text shown comes from the manager's DisplayErrMsg and
                // not from a resource string.
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("-20~80", "℃");
            // The temperature setpoint is limited to -20 to 80, and the guide text shows the same
            // range.
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("set_temp"), model.SettingTemp, "℃", (ushort)RegisterAddress.VALUE_SETTING_TEMP, 1, guide, -20, 80);
        }

        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("cooling_dev"), model.SettingCoolingDeviation, "℃", (ushort)RegisterAddress.VALUE_COOLING_DEVIATION, 1, guide, 1, 40);
        }

        private void btnSetupFan_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("0~100", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_setting"), model.SettingFan, "%", (ushort)RegisterAddress.VALUE_FAN_OUT, 1, guide, 0, 100);
        }
        private void btnSetupFanMin_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The upper bound for the minimum comes from recent_data[30] minus one. If that slot
            // holds 80, the range offered is 0 to 79.
            int maxVal = controller.recent_data[30] - 1;
            string guide = Range2Str(string.Format("0~{0}", maxVal), "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_min"), model.SettingFanMin, "%", (ushort)RegisterAddress.VALUE_FAN_MIN, 1, guide, 0, maxVal);
        }
        private void btnSetupFanMax_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The lower bound for the maximum comes from recent_data[31] plus one. If that slot
            // holds 20, the range offered is 21 to 100.
            int minVal = controller.recent_data[31] + 1;
            string guide = Range2Str(string.Format("{0}~100", minVal), "%");
            // Unlike the other handlers, the current value shown is built from recent_data[30] and
            // not from a model property.
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_max"), controller.recent_data[30] + "%", "%", (ushort)RegisterAddress.VALUE_FAN_MAX, 1, guide, minVal, 100);
        }
        private void btnSetupFanDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("1~40", "℃");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_dev"), model.SettingFanDeviation, "℃", (ushort)RegisterAddress.VALUE_FAN_DEVIATION, 1, guide, 1, 40);
        }
        private void btnSetupFanAirVolume_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("10~100", "%");
            XProtocolManager.Instance().ChangeControllerSetup(controller, Res2Str("fan_air_volume"), model.Fan_Air_Volume, "%", (ushort)RegisterAddress.VALUE_FAN_AIR_VOLUME, 1, guide, 10, 100);
        }
        
        private void btnSetupOutageRecovery_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("1~250", Res2Str("sec"));
            // Besides the 1 to 250 second range, this passes the Unused value as a special choice
            // with its own label. The final flag tells the dialog whether recent_data[22]
            // currently holds that value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamOutageRecovery, Res2Str("sec"), (ushort)RegisterAddress.VALUE_OUTAGE_RECOVERY,
                                                    1, guide, 1, 250,
                                                    true, (double)Setup_V121_OutageRecovery_FuncBit.Unused, Res2Str("unused"), controller.recent_data[22] == (int)Setup_V121_OutageRecovery_FuncBit.Unused);
        }
        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("1~250", Res2Str("sec"));
            // Same pattern as outage recovery, with recent_data[23] deciding whether the Unused
            // choice starts selected.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamStopDelay, Res2Str("sec"), (ushort)RegisterAddress.VALUE_STOP_DELAY,
                                                    1, guide, 1, 250,
                                                    true, (double)Setup_V121_StopDelay_FuncBit.Unused, Res2Str("unused"), controller.recent_data[23] == (int)Setup_V121_StopDelay_FuncBit.Unused);
        }
        private void btnSetupCoolingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("1~360", Res2Str("sec"));
            // This delay allows up to 360 seconds. Its Unused state is read from recent_data[53].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), model.ParamCoolingDelay, Res2Str("sec"), (ushort)RegisterAddress.VALUE_COOLING_DELAY,
                                                    1, guide, 1, 360,
                                                    true, (double)Setup_V121_CoolingDelay_FuncBit.Unused, Res2Str("unused"), controller.recent_data[53] == (int)Setup_V121_CoolingDelay_FuncBit.Unused);
        }
        private void btnSetupDeviationUnit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The list dialog receives the raw enum values as keys. The current selection is taken
            // from recent_data[52].
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add((int)Setup_V121_DeviationUnit.Tenth, "1℃");
            items.Add((int)Setup_V121_DeviationUnit.One, "10℃");
            SetupControllerListValue(Res2Str("deviation_unit"), controller.recent_data[52], (ushort)RegisterAddress.VALUE_DEVIATION_UNIT, true, items);
        }
        private void btnOSSetupOPMode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add((int)Setup_V121_OPMode.Manual, Res2Str("manual"));
            items.Add((int)Setup_V121_OPMode.Auto, Res2Str("auto"));
            // The operating mode choice is taken from recent_data[29] and offers the manual and
            // auto entries only.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[29], (ushort)RegisterAddress.VALUE_OPMODE, true, items);
        }
        private void btnSensorSetupTempCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("-9.9~9.9", "℃");
            // This setting passes 10 where the whole-number settings pass 1, together with a range
            // that has one decimal place.
            ParameterSetupControllerValue(Res2Str("temper_cal"), model.SensorSetupTempCal, "℃", (ushort)RegisterAddress.VALUE_SENSOR_TEMP_CAL, 10, guide, -9.9, 9.9);
        }
        private void btnAlarmSetupTempLower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("-20~80", "℃");
            // The low alarm uses recent_data[55] to detect its Unused state, while the high alarm
            // below uses recent_data[54].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetupTempLower, "℃", (ushort)RegisterAddress.VALUE_ALARM_MIN, 1, guide, -20, 80, true, (double)Setup_V121_AlarmMinTemper.Unused, Res2Str("unused"), controller.recent_data[55] == (int)Setup_V121_AlarmMinTemper.Unused);
        }
        private void btnAlarmSetupTempUpper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string guide = Range2Str("-20~80", "℃");
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetupTempUpper, "℃", (ushort)RegisterAddress.VALUE_ALARM_MAX, 1, guide, -20, 80, true, (double)Setup_V121_AlarmMaxTemper.Unused, Res2Str("unused"), controller.recent_data[54] == (int)Setup_V121_AlarmMaxTemper.Unused);
        }
        #endregion event handlers

        /// <summary>
        /// Resets the display model only. The chart collections are left as they are and are
        /// trimmed on later updates.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
