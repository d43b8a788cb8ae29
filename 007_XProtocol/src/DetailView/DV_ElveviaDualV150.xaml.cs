/*
 * A WPF detail view for a two-unit controller: it shows values decoded from incoming bytes, plots
 * five live series, and opens setup dialogs that send single settings. UpdateUI hands raw bytes to
 * the model, then posts the decoded pressure, two temperatures and two currents to the chart's
 * dispatcher. On that thread, points older than the configured graph width are dropped and one new
 * point with a shared timestamp is appended to each series. Init needs the view's model resource
 * and the controller's name. The setup handlers pass a code number, a multiplier and an allowed
 * range to base-class helpers.
 */
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Facilities;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using XLanguage;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_ElveviaDualV150.xaml
    /// </summary>
    public partial class DV_ElveviaDualV150 : BaseDetailView
    {
        /// <summary>
        /// 화면을 구성하고 상태를 표현하는 데이터를 바인딩하는 Model
        /// </summary>
        protected DetailView.Models.DV_ElveviaDualV150Model model = null;
        /// <summary>
        /// One collection per plotted series. Every update appends to all five with the same
        /// timestamp, so the five collections hold matching times and trim by the same amount.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        public DV_ElveviaDualV150()
        {
            InitializeComponent();
            Init();
        }
        public DV_ElveviaDualV150(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // The controller is assigned before Init because Init reads controller.Name into the
            // model.
            controller = ctrl;
            Init();
        }
        private void Init()
        {
            // The model is looked up by the resource key "model". If that resource is missing or
            // has another type, `as` yields null and the next line throws.
            this.model = this.Resources["model"] as DetailView.Models.DV_ElveviaDualV150Model;
            model.ControllerName = this.controller.Name;

            //5개 색상
            Color[] colors = {
                Color.FromRgb(0xF7, 0xDB, 0x02),
                Color.FromRgb(0xC3, 0x00, 0x10),
                Color.FromRgb(0x92, 0x00, 0x33),
                Color.FromRgb(0x2F, 0x4F, 0x7E),
                Color.FromRgb(0x25, 0x7C, 0x7B)
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            // The series are added in a fixed order and take colors 0 to 4 in that same order,
            // each with line width 2. The legend text comes from resource keys.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), colors[0], 2, Res2Str("pressure"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), colors[1], 2, Res2Str("unita_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col3), colors[2], 2, Res2Str("unitb_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col4), colors[3], 2, Res2Str("unita_current"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col5), colors[4], 2, Res2Str("unitb_current"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a chart source. The X value is the point's Date, converted through
        /// dateAxis so it lines up with the time axis. The Y value is Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// The model decodes the bytes first, so the graph receives the values from this packet.
        /// The graph work is only queued, so this method can return before the points are added.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);
            this.UpdateRealtimeGraph(model.Pressure, model.TempA, model.TempB, model.CurrentA, model.CurrentB);
        }
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5)
        {
            // BeginInvoke queues the call on the plotter's thread without waiting, so the bound
            // collections are changed only there. The object array must list the five values in
            // the delegate's parameter order.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5 });
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5);
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5)
        {
            // The time is taken once so that all five new points share one timestamp and the
            // duplicate check below compares against that same value.
            DateTime now = DateTime.Now;

            try
            {
                //시간이 넘어간 Item 지우기
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col1[0];

                    // Points are appended in time order, so the oldest point is always at index 0,
                    // and the loop stops at the first point still inside the window.
                    // RealtimeGraphWidth is in minutes and is multiplied by 60 to get seconds.
                    // With a width of 5, the limit is 300 s: a point 301 s old is removed, and the
                    // loop stops at a point 299 s old.
                    if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                //시간이 넘어간 Item 지우기
                while (this.rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col2[0];

                    if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                //시간이 넘어간 Item 지우기
                while (this.rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col3[0];

                    if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                //시간이 넘어간 Item 지우기
                while (this.rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col4[0];

                    if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                //시간이 넘어간 Item 지우기
                while (this.rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem ci = rtgraph_col5[0];

                    if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        this.rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }

                //마지막 시간보다 더 작으면 갱신 필요 없음(너무 많이 연속으로 부른다)
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ci = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    // Only the last point of series 1 is checked, which works because all series
                    // receive the same timestamp. If `now` is equal to or earlier than that point,
                    // the clock has not advanced. Adding a point then would create a second point
                    // at the same X position, so the whole update is skipped.
                    if (now <= ci.Date)
                        return;
                }


                // All five points are appended only after the check above passes, which keeps the
                // collection counts equal.
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                this.rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                this.rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
            }
            catch (Exception ex)
            {
                // Any exception is logged and not rethrown, so the queued call ends quietly and
                // the next update tries again with fresh values.
                Util.Logging.PrintLog("DV_ElveviaDualV150::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Setup Operations

        /// <summary>
        /// The high-pressure setting may range from the model's current minimum up to the
        /// configured maximum range. For example, with PressureMinValue 6.5 and
        /// PressureMaxRangeValue 8.0, the dialog shows "6.5~8" bar and takes 6.5 to 8.0. Pressure
        /// settings pass a multiplier of 10, and whole-unit settings pass 1.
        /// </summary>
        private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 200, 10, Range2Str(string.Format("{0}~{1}", model.PressureMinValue, model.PressureMaxRangeValue), "bar"), model.PressureMinValue, model.PressureMaxRangeValue);
        }

        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
        {
            // This mirrors the high-pressure handler. The low-pressure setting may range from the
            // configured minimum range up to the model's current maximum value.
            SetupControllerValue(sender, "bar", 201, 10, Range2Str(string.Format("{0}~{1}", model.PressureMinRangeValue, model.PressureMaxValue), "bar"), model.PressureMinRangeValue, model.PressureMaxValue);
        }

        private void btnSetupNoloadPressure_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is fixed at 0.1 bar, and the upper bound is read from the model each
            // time the button is pressed.
            SetupControllerValue(sender, "bar", 240, 10, Range2Str(string.Format("0.1~{0}", model.SupplementPressureRangeValue), "bar"), 0.1, model.SupplementPressureRangeValue);
        }

        private void btnSetupSupplementaryPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "bar", 239, 10, Range2Str(string.Format("0.1~{0}", model.NoloadPressureRangeValue), "bar"), 0.1, model.NoloadPressureRangeValue);
        }

        private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "Dual");
            list.Add(1, "SIG");
            // The dialog's current selection is taken from index 37 of the controller's latest
            // data. The list maps 0 and 1 to the two displayed choices.
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[37], 237, false, list);
        }

        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "OUP");
            list.Add(1, "BUP");
            // The same pattern as the operation-mode handler, with the current selection read from
            // index 38.
            SetupControllerListValue(Res2Str("control_method"), controller.recent_data[38], 238, false, list);
        }

        private void btnSetupAutoStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 204, 1, Range2Str("0~900", Res2Str("sec")), 0, 900);
        }

        private void btnSetupSequentialOPdelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 236, 1, Range2Str("0~900", Res2Str("sec")), 0, 900);
        }

        private void btnSetupMaincompOP_Click(object sender, RoutedEventArgs e)
        {
            // This helper also receives the value 0 with the "unused" label. Its last argument is
            // true when index 35 of the latest data is 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hours"), 235, 1, Range2Str("0~999", Res2Str("hours")), 0, 999, false, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        private void btnSetupYD_Click(object sender, RoutedEventArgs e)
        {
            // The settings from here down to the temperature limits use
            // ParameterSetupControllerValue. The other settings use SetupControllerValue.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 208, 1, Range2Str("0~20", Res2Str("sec")), 0, 20);
        }

        private void btnSetupStopdelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 209, 1, Range2Str("0~120", Res2Str("sec")), 0, 120);
        }

        private void btnSetupLoadDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 210, 1, Range2Str("0~120", Res2Str("sec")), 0, 120);
        }

        private void btnSetupMaxPressureRange_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound is the current minimum range plus 0.5, so the two range settings
            // stay at least 0.5 bar apart. For example, with PressureMinRangeValue 6.0, this
            // dialog accepts 6.5 to 15.
            ParameterSetupControllerValue(sender, "bar", 211, 10, Range2Str(string.Format("{0}~15", model.PressureMinRangeValue + 0.5), "bar"), model.PressureMinRangeValue + 0.5, 15);
        }

        private void btnSetupMinPressureRange_Click(object sender, RoutedEventArgs e)
        {
            // This is the counterpart of the maximum-range handler: the upper bound is the current
            // maximum range minus 0.5. For example, with PressureMaxRangeValue 8.0, the dialog
            // accepts 0 to 7.5.
            ParameterSetupControllerValue(sender, "bar", 212, 10, Range2Str(string.Format("0~{0}", model.PressureMaxRangeValue - 0.5), "bar"), 0, model.PressureMaxRangeValue - 0.5);
        }

        private void btnSetupMxaPressure_Click(object sender, RoutedEventArgs e)
        {
            // A fixed range of 0 to 15 bar, not tied to the other pressure settings.
            ParameterSetupControllerValue(sender, "bar", 213, 10, Range2Str("0.0~15.0", "bar"), 0, 15);
        }

        private void btnSetupNoloadPressureRange_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 203, 10, Range2Str("0.0~1.0", "bar"), 0, 1);
        }

        private void btnSetupSupplementPressureRange_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "bar", 202, 10, Range2Str("0.0~1.0", "bar"), 0, 1);
        }

        private void btnSetupOverTempWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 214, 1, Range2Str("0~120", "℃"), 0, 120);
        }

        private void btnSetupOverTempStop_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 215, 1, Range2Str("0~120", "℃"), 0, 120);
        }

        private void btnSetupOileFilter_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("hours"), 216, 1, Range2Str("0~6000", Res2Str("hours")), 0, 6000);
        }

        private void btnSetupSeparator_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("hours"), 217, 1, Range2Str("0~6000", Res2Str("hours")), 0, 6000);
        }

        private void btnSetupOile_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("hours"), 218, 1, Range2Str("0~6000", Res2Str("hours")), 0, 6000);
        }

        private void btnSetupHistoryCycleTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("hours"), 219, 1, Range2Str("0~24", Res2Str("hours")), 0, 24);
        }

        private void btnSetupCurrentSensorSetting_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, "200A");
            list.Add(1, "600A");
            // The current selection comes from index 21 of the latest data. The two choices are
            // stored as 0 and 1.
            SetupControllerListValue(Res2Str("current_sensor_setting"), controller.recent_data[21], 221, false, list);
        }

        private void btnSetupPressureCalA_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets for unit A use ranges that are symmetric around zero, so
            // negative corrections are allowed. The pressure offset uses a multiplier of 10
            // because its range has one decimal place.
            SetupControllerValue(sender, "bar", 222, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupTempCalA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 223, 1, Range2Str("-10~10", "℃"), -10, 10);
        }

        private void btnSetupCurrentCalA_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "A", 224, 1, Range2Str("-50~50", "A"), -50, 50);
        }

        private void btnSetupPressureCalB_Click(object sender, RoutedEventArgs e)
        {
            // Unit B's calibration handlers use the same ranges and multipliers as unit A but
            // different codes (225 to 227).
            SetupControllerValue(sender, "bar", 225, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupTempCalB_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 226, 1, Range2Str("-10~10", "℃"), -10, 10);
        }

        private void btnSetupCurrentCalB_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "A", 227, 1, Range2Str("-50~50", "A"), -50, 50);
        }

        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            // The check is needed before the setup call because the arguments below read
            // controller.recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // All three run buttons send code 243 with the current value at index 43. Only the bit
            // pattern differs: 0x600 here is 0x200 (Run A) combined with 0x400 (Run B).
            SetupChangePowerValue(243, (ushort)controller.recent_data[43], 0x600);
        }
        private void btnRunA_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(243, (ushort)controller.recent_data[43], 0x200);
        }
        private void btnRunB_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue(243, (ushort)controller.recent_data[43], 0x400);
        }

        #endregion
        
        public override void InitializeUI()
        {
            // The model's state is reset first, then the view's animation helper is called with
            // false.
            model.Init();

            // 애니메이션 초기화
            this.RunAnimation(this.ani, false);
        }

    }
}
