/*
 * A WPF detail view for one controller: it hands each raw byte frame to a model, plots three model
 * values on a rolling time graph, and opens setup dialogs that write single controller registers.
 * Data flows UpdateUI → model.Update → UpdateRealtimeGraph → the plotter's dispatcher →
 * UpdateRealtimeGraphCall, which drops old points and appends new ones. Init must run after
 * InitializeComponent, because it reads the XAML resource and controls. Where both appear, the
 * recent_data index is the register number minus 200, e.g. 234 and 34, 248 and 48.
 */
using System;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_ElveviaSingleV800.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_ElveviaSingleV800 : BaseDetailView
    {
        /// <summary>
        /// Instance taken from the XAML resource keyed "model", so the bindings and this code share
        /// one object.
        /// </summary>
        private DV_ElveviaSingleV800Model model;

        /// <summary>
        /// One collection per plotted series; all three get points with the same timestamp in one
        /// call and are changed only inside UpdateRealtimeGraphCall, which runs on the plotter's
        /// dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// InitializeComponent comes first because Init reads Resources and realtimePlotter, which
        /// only exist once the XAML is loaded.
        /// </summary>
        public DV_ElveviaSingleV800()
        {
            InitializeComponent();
            Init();
        }

        public DV_ElveviaSingleV800(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // Assigned before Init, because Init reads controller.Name into the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The "as" cast gives null if the resource has another type, and the next line would
            // then throw.
            model = (this.Resources["model"] as DV_ElveviaSingleV800Model);
            model.ControllerName = controller.Name;

            // The order matches the three AddLineGraph calls below: index 0 colours the first
            // series, 1 the second, 2 the third.
            Color[] colors = 
            {
                Color.FromRgb(247, 219, 2),
                Color.FromRgb(37, 124, 123),
                Color.FromRgb(146, 0, 51)
            };
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn two units wide, and its legend text is looked up by resource
            // key through Res2Str.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("pressure"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, Res2Str("current"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a series collection for the chart: X is the point's Date, converted through
        /// dateAxis so it lines up with the time axis, and Y is Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }

        /// <summary>
        /// The model must parse the frame first, because the three values passed on are the fields
        /// that Update has just set.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            UpdateRealtimeGraph(model.dPressur, model.dTemp, model.dCurrent);
        }

        /// <summary>
        /// Signature matches the three doubles that BeginInvoke forwards to
        /// UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke queues the call and returns at once. The values are captured now but
            // added later on the UI thread, so the caller never waits on the chart.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // Taken once so all three series share one timestamp. The trimming loops read
            // DateTime.Now again on each pass.
            DateTime now = DateTime.Now;
            try
            {
                // Drops points from the front while the oldest is older than RealtimeGraphWidth
                // minutes. Points are appended in time order, so the loop can stop at the first
                // young one. With a width of 5, the limit is 300 s: a point 301 s old is removed,
                // and one 299 s old ends the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col1[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // The same trimming for the second series, done on its own count.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col2[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                // The same trimming for the third series.
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col3[0];
                    if ((DateTime.Now - temp.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // If the newest point of the first series is not older than now, because of two
                // calls in one clock tick or a clock set back, no series gets a point. All three
                // therefore stay in step, and times keep rising.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem temp = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= temp.Date)
                        return;
                }

                // All three series get a point with the same Date, so index i matches across them.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
            }
            catch (Exception ex) 
	        {
                // Any exception is logged with its message and stack trace and not rethrown, so
                // later updates still run.
                Util.Logging.PrintLog("DV_ElveviaDualV150::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
	        }
        }

        /// <summary>
        /// Sends a run request through SetupChangePowerValue on register 228.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // Without a controller there is nothing to send to, so a localized error is shown and
            // nothing is written.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the current word 28, whose bit 0 marks the unit as running (see the schedule
            // check below), together with register 228.
            SetupChangePowerValue(228, (ushort)controller.recent_data[28], 1);
        }

        /// <summary>
        /// Resetting is left to the model.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Register 238 with factor 10.0. The lower bound is the current low-pressure minimum and
        /// the upper is 15.0, so this limit cannot go below the other. With iSetLowPressurMin at
        /// 5.5, the shown range is "5.5~15.0".
        /// </summary>
        private void btnSetHighPressurMax_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "bar"
                , 238
                , 10.0
                , Range2Str(String.Format("{0:F1}~{1}", model.iSetLowPressurMin, "15.0"), "bar")
                , model.iSetLowPressurMin
                , 15.0
                );
        }

        /// <summary>
        /// Register 239, the counterpart of the one above: range 0.0 up to the current
        /// high-pressure maximum, so the two limits bound each other.
        /// </summary>
        private void btnSetLowPressurMin_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "bar"
                , 239
                , 10.0
                , Range2Str(String.Format("{0}~{1:F1}", "0.0", model.iSetHighPressurMax), "bar")
                , 0.0
                , model.iSetHighPressurMax
                );
        }

        /// <summary>
        /// Register 233, factor 1, 0 to 900 seconds.
        /// </summary>
        private void btnSetAutoStopTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(
                sender
                , Res2Str("sec")
                , 233
                , 1
                , Range2Str("0~900", Res2Str("sec"))
                , 0
                , 900);
        }

        /// <summary>
        /// A list choice for register 234: 0 is labelled "normal" and 1 "remote2". The current
        /// selection comes from word 34.
        /// </summary>
        private void btnSetRemoteMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("normal"));
            listValues.Add(1, Res2Str("remote2"));

            SetupControllerListValue(
                sender
                , controller.recent_data[34]
                , 234
                , false
                , listValues
                );
        }

        /// <summary>
        /// Register 235, 0 to 20 seconds. The value 0 gets the "unused" label, and the last
        /// argument is true when word 35 holds that 0.
        /// </summary>
        private void btnSetYDChangeTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , 235
                , 1
                , Range2Str("0~20", Res2Str("sec"))
                , 0
                , 20
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[35] == 0);
        }

        /// <summary>
        /// Register 236, 0 to 120 seconds. 0 is shown as "unused", matched against word 36.
        /// </summary>
        private void btnSetStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , 236
                , 1
                , Range2Str("0~120", Res2Str("sec"))
                , 0
                , 120
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[36] == 0);
        }

        /// <summary>
        /// Register 237, 0 to 120 seconds. 0 is shown as "unused", matched against word 37.
        /// </summary>
        private void btnSetLoadDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(
                sender
                , Res2Str("sec")
                , 237
                , 1
                , Range2Str("0~120", Res2Str("sec"))
                , 0
                , 120
                , false
                , 0
                , Res2Str("unused")
                , controller.recent_data[37] == 0);
        }

        /// <summary>
        /// Register 231, bounded by the current low setpoint below and the high-pressure maximum
        /// above. With 6.0 and 9.5, the shown range is "6.0~9.5".
        /// </summary>
        private void btnSetHighPressur_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender
                , "bar"
                , 231
                , 10.0
                , Range2Str(String.Format("{0:F1}~{1:F1}", model.iSetLowPressur, model.iSetHighPressurMax), "bar")
                , model.iSetLowPressur
                , model.iSetHighPressurMax
                );
        }

        /// <summary>
        /// Register 232, bounded by the low-pressure minimum and the high-pressure maximum, so it
        /// moves within the limits set by 238 and 239.
        /// </summary>
        private void btnSetLowPressur_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender
                , "bar"
                , 232
                , 10.0
                , Range2Str(String.Format("{0:F1}~{1:F1}", model.iSetLowPressurMin, model.iSetHighPressurMax), "bar")
                , model.iSetLowPressurMin
                , model.iSetHighPressurMax
                );
        }

        /// <summary>
        /// Register 240 with fixed bounds of 0.0 to 15.0 and factor 10.0. These bounds do not
        /// depend on the model.
        /// </summary>
        private void btnSetMaxPressur_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "bar"
                , 240
                , 10.0
                , "0.0~15.0bar"
                , 0.0
                , 15.0
                );
        }

        /// <summary>
        /// Register 241, whole degrees from 0 to 120.
        /// </summary>
        private void btnSetOverTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "℃"
                , 241
                , 1.0
                , "0~120℃"
                , 0.0
                , 120.0
                );
        }

        /// <summary>
        /// Register 242, with the same 0 to 120 degree range as 241.
        /// </summary>
        private void btnSetOverTempStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "℃"
                , 242
                , 1.0
                , "0~120℃"
                , 0.0
                , 120.0
                );
        }

        /// <summary>
        /// Register 243, 0 to 6000 hours, factor 1.
        /// </summary>
        private void btnSetOilFilterCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("hours")
                , 243
                , 1.0
                , "0~6000" + Res2Str("hours")
                , 0.0
                , 6000.0
                );
        }

        /// <summary>
        /// Register 244, 0 to 6000 hours.
        /// </summary>
        private void btnSetSeparterCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("hours")
                , 244
                , 1.0
                , "0~6000" + Res2Str("hours")
                , 0.0
                , 6000.0
                );
        }

        /// <summary>
        /// Register 245, 0 to 6000 hours.
        /// </summary>
        private void btnSetOilCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("hours")
                , 245
                , 1.0
                , "0~6000" + Res2Str("hours")
                , 0.0
                , 6000.0
                );
        }

        /// <summary>
        /// Register 288 takes the same 0 to 6000 hour range, though its number lies outside the
        /// 243–246 run.
        /// </summary>
        private void btnSetAirCleanerCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("hours")
                , 288
                , 1.0
                , "0~6000" + Res2Str("hours")
                , 0.0
                , 6000.0
                );
        }

        /// <summary>
        /// Register 246, 0 to 23 hours.
        /// </summary>
        private void btnSetHistoryCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("hours")
                , 246
                , 1.0
                , "0~23" + Res2Str("hours")
                , 0.0
                , 23.0
                );
        }

        /// <summary>
        /// Register 252 allows negative values, from -9.9 to 9.9, with factor 10.0, like the other
        /// one-decimal pressure entries.
        /// </summary>
        private void btnSetPressurCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "Bar"
                , 252
                , 10.0
                , "-9.9~9.9Bar"
                , -9.9
                , 9.9
                );
        }

        /// <summary>
        /// Register 253, from -99 to 99 degrees, factor 1.
        /// </summary>
        private void btnSetTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "℃"
                , 253
                , 1.0
                , "-99~99℃"
                , -99.0
                , 99.0
                );
        }

        /// <summary>
        /// Register 254, from -99 to 99 A, factor 1.
        /// </summary>
        private void btnSetCurrentCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "A"
                , 254
                , 1.0
                , "-99~99A"
                , -99.0
                , 99.0
                );
        }

        /// <summary>
        /// A list choice for register 248 with items 0 and 1. The current selection comes from word
        /// 48, and the flag passed is true here but false for register 234.
        /// </summary>
        private void btnSetProductMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new SetupWindows.ListValueItems();
            listValues.Add(0, "NCC");
            listValues.Add(1, "NCV");

            SetupControllerListValue(
                sender
                , controller.recent_data[48]
                , 248
                , true
                , listValues
                );
        }

        /// <summary>
        /// Register 249, 0 to 15 with factor 1, unlike the other pressure entries, which use 10.0.
        /// </summary>
        private void btnSetProductPressur_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "Bar"
                , 249
                , 1
                , "0~15Bar"
                , 0
                , 15
                );
        }

        /// <summary>
        /// Register 250 uses factor 0.01 with a range of 100 to 1000 A.
        /// </summary>
        private void btnSetCurrentSensor_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , "A"
                , 250
                , 0.01
                , "100~1000A"
                , 100
                , 1000
                );
        }

        /// <summary>
        /// Registers 291 to 299 each back one of these nine buttons, all with factor 10 and 0.0 to
        /// 25.0 seconds. Only the register number differs between them.
        /// </summary>
        private void btnSetInputTime1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 291
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 292, same range as the first input time.
        /// </summary>
        private void btnSetInputTime2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 292
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 293, same range.
        /// </summary>
        private void btnSetInputTime3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
               , Res2Str("sec")
               , 293
               , 10
               , "0.0~25.0" + Res2Str("sec")
               , 0
               , 25
               );
        }

        /// <summary>
        /// Register 294, same range.
        /// </summary>
        private void btnSetInputTime4_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 294
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 295, same range.
        /// </summary>
        private void btnSetInputTime5_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 295
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 296, same range.
        /// </summary>
        private void btnSetInputTime6_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 296
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 297, same range.
        /// </summary>
        private void btnSetInputTime7_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 297
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 298, same range.
        /// </summary>
        private void btnSetInputTime8_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 298
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Register 299, the last of the nine input times.
        /// </summary>
        private void btnSetInputTime9_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender
                , Res2Str("sec")
                , 299
                , 10
                , "0.0~25.0" + Res2Str("sec")
                , 0
                , 25
                );
        }

        /// <summary>
        /// Fills the schedule dialog from the model and writes all its fields back to the
        /// controller once it is accepted.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC scheduleWnd = new SetupWindows.ScheduleWndForHVAC();

            // Checkboxes are only set when the flag is on. Otherwise they keep the dialog's own
            // default.
            if (model.ScheduleUse) scheduleWnd.chkUseSchedule.IsChecked = true;

            if (model.SunDayUse) scheduleWnd.chkSundayUse.IsChecked = true;
            // A combo box's selected index is the stored time value itself, both when it is loaded
            // here and when it is written back below.
            scheduleWnd.cmbSundayStartTime.SelectedIndex = model.SunDayStartTime;
            scheduleWnd.cmbSundayEndTime.SelectedIndex = model.SunDayEndTime;

            if (model.MonDayUse) scheduleWnd.chkMondayUse.IsChecked = true;
            scheduleWnd.cmbMondayStartTime.SelectedIndex = model.MonDayStartTime;
            scheduleWnd.cmbMondayEndTime.SelectedIndex = model.MonDayEndTime;

            if (model.TuesDayUse) scheduleWnd.chkTuesdayUse.IsChecked = true;
            scheduleWnd.cmbTuesdayStartTime.SelectedIndex = model.TuesDayStartTime;
            scheduleWnd.cmbTuesdayEndTime.SelectedIndex = model.TuesDayEndTime;

            if (model.WndnesDayUse) scheduleWnd.chkWednsdayUse.IsChecked = true;
            scheduleWnd.cmbWednsdayStartTime.SelectedIndex = model.WndnesDayStartTime;
            scheduleWnd.cmbWednsdayEndTime.SelectedIndex = model.WndnesDayEndTime;

            if (model.ThursDayUse) scheduleWnd.chkThursdayUse.IsChecked = true;
            scheduleWnd.cmbThursdayStartTime.SelectedIndex = model.ThursDayStartTime;
            scheduleWnd.cmbThursdayEndTime.SelectedIndex = model.ThursDayEndTime;

            if (model.FriDayUse) scheduleWnd.chkFridayUse.IsChecked = true;
            scheduleWnd.cmbFridayStartTime.SelectedIndex = model.FriDayStartTime;
            scheduleWnd.cmbFridayEndTime.SelectedIndex = model.FriDayEndTime;

            if (model.SaturDayUse) scheduleWnd.chkSaturdayUse.IsChecked = true;
            scheduleWnd.cmbSaturdayStartTime.SelectedIndex = model.SaturDayStartTime;
            scheduleWnd.cmbSaturdayEndTime.SelectedIndex = model.SaturDayEndTime;

            // ShowDialog returns a nullable bool; .Value is true only when the dialog is accepted,
            // and any other result writes nothing.
            if (scheduleWnd.ShowDialog().Value)
            {
                // Re-reads word 28 after the dialog closes, so the check reflects the latest data
                // received.
                int pw = controller.recent_data[28];
                // Bit 0 set means the unit is running. For example, 0x03 counts as running and
                // 0x02 does not. While it runs, the schedule is refused and no register is
                // written.
                bool isOn = (pw & 0x01) > 0;
                if (isOn)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort push_reg = 0;

                // Register 264 holds the overall on/off flag. Register 265 is not written here.
                SetValueForController(264
                    , scheduleWnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                // Registers 266 to 272 take the start times in order from Sunday to Saturday.
                push_reg = (ushort)scheduleWnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(266, push_reg);
                push_reg = (ushort)scheduleWnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(267, push_reg);
                push_reg = (ushort)scheduleWnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(268, push_reg);
                push_reg = (ushort)scheduleWnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(269, push_reg);
                push_reg = (ushort)scheduleWnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(270, push_reg);
                push_reg = (ushort)scheduleWnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(271, push_reg);
                push_reg = (ushort)scheduleWnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(272, push_reg);

                // Registers 273 to 279 take the end times in the same Sunday-to-Saturday order.
                push_reg = (ushort)scheduleWnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(273, push_reg);
                push_reg = (ushort)scheduleWnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(274, push_reg);
                push_reg = (ushort)scheduleWnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(275, push_reg);
                push_reg = (ushort)scheduleWnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(276, push_reg);
                push_reg = (ushort)scheduleWnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(277, push_reg);
                push_reg = (ushort)scheduleWnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(278, push_reg);
                push_reg = (ushort)scheduleWnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(279, push_reg);

                // Registers 280 to 286 take the per-day flags as 1 or 0, Sunday first.
                push_reg = (ushort)(scheduleWnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(280, push_reg);
                push_reg = (ushort)(scheduleWnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(281, push_reg);
                push_reg = (ushort)(scheduleWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(282, push_reg);
                push_reg = (ushort)(scheduleWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(283, push_reg);
                push_reg = (ushort)(scheduleWnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(284, push_reg);
                push_reg = (ushort)(scheduleWnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, push_reg);
                push_reg = (ushort)(scheduleWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the "changed_schedule" message, so it is reported
                // once, after all 22 registers are sent.
                SetValueForController(286, push_reg, Res2Str("changed_schedule"));
            }
        }
    }
}
