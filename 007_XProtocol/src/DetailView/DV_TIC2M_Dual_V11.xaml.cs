/*
 * Shows and edits a dual-channel temperature controller in a WPF view. UpdateUI hands each raw
 * byte frame to the model found in the view's resources, then queues a dispatcher call that
 * appends both control temperatures to two rolling collections drawn by the realtime plotter. The
 * click handlers open setup dialogs through base-class helpers, passing a numeric address, the
 * current value (from the model or from controller.recent_data), range text and limits. Init must
 * run after InitializeComponent, because it reads the resource dictionary and the plotter that the
 * markup creates.
 */
using XProtocol.DetailView.Models;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Facilities;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC2M_Dual_V11.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC2M_Dual_V11 : BaseDetailView
    {
        /// <summary>
        /// Points for the first and second temperature series; the data sources created in Init
        /// read from these collections, so the graph changes by editing them.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        /// <summary>
        /// Line colours indexed by series: 0 (red) for the first temperature, 1 (green) for the
        /// second.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;
        Brush grayBGColor = null;
        Brush redBGColor = null;
        /// <summary>
        /// The same object the XAML resource dictionary holds under the key "model"; it decodes
        /// frames and exposes the values the handlers read.
        /// </summary>
        DV_TIC2M_Dual_V11Model model = null;

        /// <summary>
        /// Leaves controller null, so UpdateUI returns at once and the power handler only shows an
        /// error.
        /// </summary>
        public DV_TIC2M_Dual_V11()
        {
            InitializeComponent();
            Init();
        }

        public DV_TIC2M_Dual_V11(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;
            controller = ctrl;
            Init();
            // Needs Init to have run first, since model is only assigned there.
            model.ControllerName = ctrl.Name;
        }

        private void Init()
        {
            // An `as` cast, so model is null if the resource is missing or is of another type.
            model = this.Resources["model"] as DV_TIC2M_Dual_V11Model;

            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0x00, 0xff, 0x00);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn with thickness 2, and its legend label comes from the localized
            // resource strings.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0],
                2,
                Res2Str("temper1"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1],
                2,
                Res2Str("temper2"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(237, 61, 86));
        }

        /// <summary>
        /// Maps each item to a point: X is its Date converted by dateAxis, so it lines up with the
        /// time axis, and Y is its Rate.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds1.SetYMapping(ci => ci.Rate);
            return ds1;
        }

        /// <summary>
        /// Parses the frame into the model first, so the graph step that follows samples the new
        /// temperatures.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (this.controller == null) return;

            model.Update(data);
            UpdateRealtimeGraph();
        }

        #region ..Realtime Graph.

        /// <summary>
        /// BeginInvoke queues the work on the plotter's dispatcher and returns without waiting, so
        /// the collections are only touched on that dispatcher's thread.
        /// </summary>
        void UpdateRealtimeGraph()
        {
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall)
            );
        }

        /// <summary>
        /// Trims old points from both series, then appends one sample per series, all stamped with
        /// the same now_dt. Any exception is swallowed, so trimming already done stays and the
        /// sample is skipped.
        /// </summary>
        void UpdateRealtimeGraphCall()
        {
            DateTime now_dt = DateTime.Now;
            try
            {
                // Drops the oldest points while they are older than RealtimeGraphWidth minutes.
                // With a width of 10, the limit is 600 seconds, so a point 601 seconds old is
                // removed. Points are appended in time order, so the loop stops at the first point
                // that is recent enough.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem firstpItem = rtgraph_col1[0];
                        if ((DateTime.Now - firstpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem firstpItem = rtgraph_col2[0];
                        if ((DateTime.Now - firstpItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // If the clock has not moved past the last point, no sample is added to either
                // series. This keeps both series the same length and strictly increasing in time.
                if (rtgraph_col1.Count > 0)
                {
                    var lastItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now_dt <= lastItem.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem
                {
                    Date = now_dt,
                    Rate = model.ControlTemper1_Numeric
                });
                // Appended together with the first series under the same guard, so both series
                // hold matching timestamps.
                rtgraph_col2.Add(new RealtimeGraphItem
                {
                    Date = now_dt,
                    Rate = model.ControlTemper2_Numeric
                });
            }
            catch (Exception)
            {

            }
        }

        #endregion
        #region .....Controller Control

        /// <summary>
        /// Sends a power change for address 224, using byte 24 of the last received data as the
        /// current value.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.SetupChangePowerValue(224, (ushort)controller.recent_data[24], 1);
        }
        #endregion

        #region .....Controller Setting

        private delegate void SetStatusBorderColorDelegate(Border bd, bool bOn);

        /// <summary>
        /// A delegate type is needed because Dispatcher.BeginInvoke takes a Delegate, which a bare
        /// method group cannot convert to.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// 온도 설정을 변경합니다
        /// </summary>
        private void btnSetupTemp1_Click(object sender, RoutedEventArgs e)
        {
            // The limits appear twice: as display text here and as the numbers -40 and 160.0 in
            // the call. Changing the range needs both edited.
            string strRange = string.Format("{0}:-40.0 ~ 160.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("set_temp1"), this.model.SettingTemp1, "℃", 228, 10, strRange, -40, 160.0);
        }

        private void btnSetupTemp2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-40.0 ~ 160.0℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("set_temp2"), this.model.SettingTemp2, "℃", 229, 10, strRange, -40, 160.0);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // In this handler and the next three, the address is 200 more than the index of the
            // recent_data byte checked (231 and 31). The extra arguments pair the value 0 with the
            // "unused" label, and the final flag is true when that byte is currently 0.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.model.ParamOutageRecovery, Res2Str("sec"),
                 231, 1, strRange, 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[31] == 0);
        }

        private void btnSetupOutput1Delay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("output1_delay"), this.model.ParamOutput1Delay, Res2Str("sec"),
                 233, 1, strRange, 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        private void btnSetupOutput2Delay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("output2_delay"), this.model.ParamOutput2Delay, Res2Str("sec"),
                 234, 1, strRange, 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[34] == 0);
        }

        private void btnSetupAlarmDetectTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}: 1~250{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_detect_time"), this.model.ParamAlarmDetectTime, Res2Str("sec"),
                 235, 1, strRange, 1, 250,
                 true, 0, Res2Str("unused"), controller.recent_data[35] == 0);
        }

        /// <summary>
        /// Offers a choice of 0 (OFF) or 1 (ON), preselecting byte 36 of the last data and writing
        /// to address 236.
        /// </summary>
        private void btnSetupAlarmReaction_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lstItems = new SetupWindows.ListValueItems();
            lstItems.Add(0, "OFF");
            lstItems.Add(1, "ON");
            SetupControllerListValue(Res2Str("alarm_reaction"), controller.recent_data[36], 236, true, lstItems);
        }

        private void btnSetupCoolingDev1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("cooling_dev1"), this.model.SettingCoolingDev1, "℃", 239, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupCoolingDev2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("cooling_dev2"), this.model.SettingCoolingDev2, "℃", 240, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupHeatingDev1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("heating_dev1"), this.model.SettingHeatingDev1, "℃", 241, 10, strRange, 0.1, 9.9);
        }

        private void btnSetupHeatingDev2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1 ~ 9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("heating_dev2"), this.model.SettingHeatingDev2, "℃", 242, 10, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// Output mode choice, 0 for cooling and 1 for heating, read from byte 43 and written to
        /// address 243. The output 2 handler uses byte 44 and address 244.
        /// </summary>
        private void btnSetupOutput1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lstItems = new SetupWindows.ListValueItems();
            lstItems.Add(0, Res2Str("cooling"));
            lstItems.Add(1, Res2Str("heating"));
            SetupControllerListValue(Res2Str("output1"), controller.recent_data[43], 243, true, lstItems);
        }

        private void btnSetupOutput2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems lstItems = new SetupWindows.ListValueItems();
            lstItems.Add(0, Res2Str("cooling"));
            lstItems.Add(1, Res2Str("heating"));
            SetupControllerListValue(Res2Str("output2"), controller.recent_data[44], 244, true, lstItems);
        }

        /// <summary>
        /// Sensor calibration offsets span -9.9 to 9.9 ℃. As with the setpoints, the range text and
        /// the numeric limits must agree.
        /// </summary>
        private void btnSetupControlSensor1Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("control_sensor1_cal"), this.model.ParamControlSensor1Cal, "℃", 255, 10, strRange, -9.9, 9.9);
        }

        private void btnSetupControlSensor2Cal_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("control_sensor2_cal"), this.model.ParamControlSensor2Cal, "℃", 256, 10, strRange, -9.9, 9.9);
        }
        #endregion

        /// <summary>
        /// Resets the model, and with it the values the view shows. The graph collections are left
        /// as they are.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }
    }
}
