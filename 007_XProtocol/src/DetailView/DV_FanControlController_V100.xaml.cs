/*
 * Shows a fan controller's live readings and lets the user edit its settings. Each incoming byte
 * frame goes through UpdateUI into the model. The control temperature and the two fan outputs are
 * then queued onto the plotter's dispatcher and appended to three time-stamped collections that
 * back line graphs, and points older than the configured graph width are trimmed from the front.
 * Each click handler passes a setting code, unit, scale, range text and limits to a setup helper,
 * reading the current value from controller.recent_data where needed. In every pairing shown, the
 * setting code is 200 plus that recent_data index, for example 222 with index 22.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XProtocol.DetailView.Models;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_FanControlController_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_FanControlController_V100 : BaseDetailView
    {
        /// <summary>
        /// Series colours, indexed in the same order as the three line graphs added in Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Backing store for the temperature series; the series for fan 1 and fan 2 follow in the
        /// next two fields. Each data source wraps its collection instance, so the graphs are fed
        /// by adding to and removing from these fields.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Taken from the XAML resources in Init rather than created here, so it is the instance
        /// the view's bindings use.
        /// </summary>
        DV_FanControlController_V100Model model;

        /// <summary>
        /// Leaves controller null, so Init skips copying the name, and the power click shows an
        /// error instead of sending.
        /// </summary>
        public DV_FanControlController_V100()
        {
            InitializeComponent();
            Init();
        }

        public DV_FanControlController_V100(Controller ctrl)
        {
            InitializeComponent();
            // Assigned before Init because Init copies controller.Name into the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_FanControlController_V100Model;
            if (controller != null)
                model.ControllerName = controller.Name;

            rt_colors = new System.Windows.Media.Color[3];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);

            // The collections must exist before AddLineGraph, because each data source is built
            // around the collection object itself.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn with a line thickness of 2, and its legend text is looked up
            // from resources.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("fan1_out"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("fan2_out"));

        }

        /// <summary>
        /// X is the item's timestamp converted through dateAxis, so points line up with the date
        /// axis; Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        public override void UpdateUI(byte[] data)
        {
            // The model parses the frame first, so the three values read on the next line come
            // from this frame.
            model.Update(data);
            UpdateRealtimeGraph(model.ControlTemperature, model.AO01, model.AO02);
        }

        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke queues the append on the plotter's UI thread and returns at once. The
            // three doubles are captured at call time, so later frames cannot change a queued
            // sample.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Drops items from the front only while they are older than RealtimeGraphWidth minutes,
        /// and stops at the first item young enough to keep. This relies on the collection being in
        /// ascending time order, which the appends in UpdateRealtimeGraphCall keep. Example: with a
        /// width of 5, the cutoff is 300 s; an item 301 s old is removed, and the loop stops at one
        /// 299 s old. An empty collection ends the loop at once.
        /// </summary>
        private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
        {
            while (true)
            {
                if (col.Count > 0)
                {
                    RealtimeGraphItem item = col[0];
                    // The width is read from the manager on every pass, so a change takes effect
                    // at the next trim.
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

        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // One timestamp is shared by all three appends, so the three series get points at the
            // same X.
            DateTime now = DateTime.Now;
            try
            {
                RemoveExpiredDataInChart(rtgraph_col1);
                RemoveExpiredDataInChart(rtgraph_col2);
                RemoveExpiredDataInChart(rtgraph_col3);

                // Only the temperature series is checked. If now is not later than its last point,
                // for example because two callbacks ran in the same clock tick or the clock moved
                // back, the whole sample is dropped for all three series.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                    {
                        return;
                    }
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });

                // The fan series grow only while their channel is in use. Existing points still
                // expire in the trim above, so an unused channel's line empties after one graph
                // width.
                if (model.Ch1used)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });

                if (model.Ch2used)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failed sample does not escape the
                // dispatcher callback.
                Util.Logging.PrintLog("DV_FanControlController_V100::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Needed for the parameterless constructor, where controller is null and recent_data
            // cannot be read.
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Sends setting code 219 with the current value from recent_data[19], cast to ushort.
            // The arguments 2 and 1 are passed through to the base helper unchanged.
            SetupChangePowerValue(219, (ushort)controller.recent_data[19], 2, 1);
        }

        public override void InitializeUI()
        {
            model.Init();
        }

        /// <summary>
        /// Shows a notice and returns true when the controller is running, so a caller can abort
        /// the change; it returns false otherwise. It requires controller to be non-null.
        /// </summary>
        public bool ControllerOnCantChangeValue()
        {
            if (controller.IsRunning)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }
            return false;
        }

        private void btnbtnSetupControlstatus_Click(object sender, RoutedEventArgs e)
        {
            // A two-choice list, 0 or 1, with the current choice taken from recent_data[22] and
            // written back under code 222.
            SetupWindows.ListValueItems lvitem = new SetupWindows.ListValueItems();
            lvitem.Add(0, Res2Str("unused"));
            lvitem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[22], 222, true, lvitem);
        }
        private void btnSetTempsetting_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20~80℃", Res2Str("range"));
            // A scale of 1 with limits of -20 and 80 degrees. The range text is built separately
            // and is only shown to the user.
            ParameterSetupControllerValue(sender, "℃", 223, 1, range, -20, 80);
        }
        private void btnSetTempDev_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~10℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 224, 1, range, 0, 10);
        }
        private void btnSetLowwind_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 225, 1, range, 0, 100);
        }
        private void btnSetHighwind_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 226, 1, range, 0, 100);
        }
        private void btnSetStagewind_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~10" + Res2Str("step_2"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("step_2"), 227, 1, range, 0, 10);
        }
        private void btnSetLowtempalarm_Click(object sender, RoutedEventArgs e)
        {
            // -21 sits one below the lower limit and stands for "unused". The last argument
            // reports whether the stored value recent_data[28] already equals -21, for example a
            // stored -21 gives true. Codes 229 and 230 below use the same scheme with indices 29
            // and 30.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 228, 1, string.Format("{0} :-20~80℃", Res2Str("range")), -20, 80, true, -21, Res2Str("unused"), controller.recent_data[28] == -21);
        }
        private void btnSetHightempalarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 229, 1, string.Format("{0} :-20~80℃", Res2Str("range")), -20, 80, true, -21, Res2Str("unused"), controller.recent_data[29] == -21);
        }
        private void btnSetTempOff_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 230, 1, string.Format("{0} :-20~80℃", Res2Str("range")), -20, 80, true, -21, Res2Str("unused"), controller.recent_data[30] == -21);
        }
        private void btnSetReStert_Click(object sender, RoutedEventArgs e)
        {
            // Here 0 is the "unused" value, and it lies inside the 0 to 600 minute range, so
            // choosing 0 and choosing "unused" store the same number.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 231, 1, string.Format("{0} :0~600" + Res2Str("minute"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }





        /// <summary>
        /// The second channel's block repeats the first with every index and code 14 higher, for
        /// example 22 to 36 and 222 to 236.
        /// </summary>
        private void btnbtnSetupControlstatus2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvitem = new SetupWindows.ListValueItems();
            lvitem.Add(0, Res2Str("unused"));
            lvitem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[36], 236, true, lvitem);
        }
        private void btnSetTempsetting2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -20~80℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 237, 1, range, -20, 80);
        }
        private void btnSetTempDev2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~10℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 238, 1, range, 0, 10);
        }
        private void btnSetLowwind2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 239, 1, range, 0, 100);
        }
        private void btnSetHighwind2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 240, 1, range, 0, 100);
        }
        private void btnSetStagewind2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 1~10" + Res2Str("step_2"), Res2Str("range"));
            ParameterSetupControllerValue(sender, Res2Str("step_2"), 241, 1, range, 0, 10);
        }
        private void btnSetLowtempalarm2_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same -21 "unused" value as the first channel, read from recent_data[42]
            // under code 242.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 242, 1, string.Format("{0} :-20~80℃", Res2Str("range")), -20, 80, true, -21, Res2Str("unused"), controller.recent_data[42] == -21);
        }
        private void btnSetHightempalarm2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 243, 1, string.Format("{0} :-20~80℃", Res2Str("range")), -20, 80, true, -21, Res2Str("unused"), controller.recent_data[43] == -21);
        }
        private void btnSetTempOff2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 244, 1, string.Format("{0} :-20~80℃", Res2Str("range")), -20, 80, true, -21, Res2Str("unused"), controller.recent_data[44] == -21);
        }
        private void btnSetReStert2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 245, 1, string.Format("{0} :0~600" + Res2Str("minute"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[45] == 0);
        }








        /// <summary>
        /// The constant-speed settings use codes 232 to 235 for the first block and 246 to 249 for
        /// the second.
        /// </summary>
        private void btnConstantUsestatus_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvitem = new SetupWindows.ListValueItems();
            lvitem.Add(0, Res2Str("unused"));
            lvitem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[32], 232, true, lvitem);
        }
        private void btnConstantVelocity_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 233, 1, range, 0, 100);
        }
        private void btnConstantOn_Click(object sender, RoutedEventArgs e)
        {
            ushort day = 0;
            // day is 0, so type is 234; the day * 10 term adds nothing here.
            ushort type = (ushort)(234 + day * 10); 
            // The start time comes from the model's DefrostStepStartHour1 and
            // DefrostStepStartMin1, and the 24 variant of the time helper is used.
            SetupControllerTwoBytesTimeValue24(string.Format("{0} {1}", Res2Str("unit1"), Res2Str("step1_2")), model.DefrostStepStartHour1, model.DefrostStepStartMin1, type);
        }
        private void btnConstantOff_Click(object sender, RoutedEventArgs e)
        {
            ushort day = 0;
            ushort type = (ushort)(235 + day * 10);
            // The off time uses the 25 variant of the time helper and the model's
            // DefrostStepStartHour3 and DefrostStepStartMin3 under type 235.
            SetupControllerTwoBytesTimeValue25(string.Format("{0} {1}", Res2Str("unit1"), Res2Str("step1_2")), model.DefrostStepStartHour3, model.DefrostStepStartMin3, type);
        }

        private void btnConstantUsestatus2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvitem = new SetupWindows.ListValueItems();
            lvitem.Add(0, Res2Str("unused"));
            lvitem.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[46], 246, true, lvitem);
        }
        private void btnConstantVelocity2_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : 0~100%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 247, 1, range, 0, 100);
        }
        private void btnConstantOn2_Click(object sender, RoutedEventArgs e)
        {
            ushort day = 0;
            ushort type = (ushort)(248 + day * 10);
            // Same as the first block's on time, using DefrostStepStartHour2 and
            // DefrostStepStartMin2 with type 248.
            SetupControllerTwoBytesTimeValue24(string.Format("{0} {1}", Res2Str("unit1"), Res2Str("step1_2")), model.DefrostStepStartHour2, model.DefrostStepStartMin2, type);
        }
        private void btnConstantOff2_Click(object sender, RoutedEventArgs e)
        {
            ushort day = 0;
            ushort type = (ushort)(249 + day * 10);
            // Uses DefrostStepStartHour4 and DefrostStepStartMin4 with type 249.
            SetupControllerTwoBytesTimeValue25(string.Format("{0} {1}", Res2Str("unit1"), Res2Str("step1_2")), model.DefrostStepStartHour4, model.DefrostStepStartMin4, type);
        }

        private void btnReturnPower_Click(object sender, RoutedEventArgs e)
        {
            // Seconds in the range 0 to 600, where 0 means "unused". The current value is
            // recent_data[51], and the stop delay below uses recent_data[52].
            SetupControllerValue_SingleMatchedValue(sender,  Res2Str("sec"), 251, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        private void btnStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        private void btnAlarmOutput_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems lvitem = new SetupWindows.ListValueItems();
            lvitem.Add(0, Res2Str("a_cp"));
            lvitem.Add(1, Res2Str("b_cp"));
            // Two output choices, stored as 0 or 1 under code 254 and read back from
            // recent_data[54].
            SetupControllerListValue(sender, controller.recent_data[54], 254, true, lvitem);
        }
        private void btnAI1Correction_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // The only handler that passes a scale of 10, paired with fractional limits of -9.9
            // and 9.9 degrees.
            ParameterSetupControllerValue(sender, "℃", 256, 10, range, -9.9, 9.9);
        }
    }
}
