/*
 * Shows one temperature controller's data on a WPF detail view and sends setting changes back to
 * it. Each incoming byte packet refreshes the model, then a graph update runs on the plotter's
 * dispatcher and adds the current and set temperatures to two time-windowed series. The setup
 * buttons pass a register address, a value factor and limits to base-class setup helpers, and most
 * limits depend on whether the model reports Fahrenheit. The power image flips bit 0 of register
 * 0x0b after checking authority and asking the user to confirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XLanguage;
using Common;
using XProtocol.SetupWindows;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView {
    /// <summary>
    /// Interaction logic for DV_Conotec_DSFOX_TP10_V100.xaml
    /// </summary>
    public partial class DV_Conotec_DSFOX_TP10_V100 : BaseDetailView {
        /// <summary>
        /// Line colours for the two series, indexed the same as rtgraph_col1 and rtgraph_col2.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Leaves controller null, so UpdateUI returns without doing anything.
        /// </summary>
        public DV_Conotec_DSFOX_TP10_V100() {
            InitializeComponent();
            Init();
        }

        public DV_Conotec_DSFOX_TP10_V100(Controller ctrl) {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        DV_Conotec_DSFOX_TP10_V100Model model;
        private void Init() {
            // The model is the instance declared in the XAML resources, so bindings and this code
            // share one object.
            model = Resources["model"] as DV_Conotec_DSFOX_TP10_V100Model;

            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(0xff, 0x00, 0x00);
            rt_colors[1] = Color.FromRgb(0x00, 0xff, 0x36);
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0], 2,
                Res2Str("current_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1], 2,
                Res2Str("set_temp"));
        }
        /// <summary>
        /// Parallel series: col1 holds the current temperature and col2 the set temperature, and
        /// each sample adds one item with the same timestamp to both.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2;
        /// <summary>
        /// The graph reads the same collection object that UpdateRealtimeGraph trims and appends
        /// to; X is the item date converted by dateAxis and Y is Rate.
        /// </summary>
        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates) {
            EnumerableDataSource<RealtimeGraphItem> eds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            eds.SetYMapping(ci => ci.Rate);
            return eds;
        }


        #region Update UI
        public override void UpdateUI(byte[] data) {
            if(controller == null)
                return;
            // The model is updated before the graph update is queued, so the queued call reads the
            // new dCurTemp and dSetTemp.
            model.Update(data);
            // BeginInvoke queues the graph update on the plotter's UI thread and returns at once,
            // so collections bound to the plotter are only changed on that thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        
        #region Realtimegraph UI보여주기
        delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Trims samples that have left the window, then appends one sample to each series unless
        /// the newest sample is not older than this call's start time.
        /// </summary>
        void UpdateRealtimeGraph() {
            DateTime now = DateTime.Now;
            try {
                // Removes the oldest items older than RealtimeGraphWidth minutes, for example 10
                // gives 600 seconds, so an item 601 seconds old is removed. The loop stops as soon
                // as either series is empty or its oldest item is still inside the window.
                while(true) {
                    if (rtgraph_col1.Count > 0) {
                        RealtimeGraphItem tmp = rtgraph_col1[0];
                        if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                    if (rtgraph_col2.Count > 0) {
                        RealtimeGraphItem tmp = rtgraph_col2[0];
                        if ((DateTime.Now - tmp.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // If the last stored timestamp is equal to or later than now, nothing is added, so
                // timestamps only increase.
                if(rtgraph_col1.Count > 0) {
                    RealtimeGraphItem tmp = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= tmp.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.dCurTemp });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.dSetTemp });
            } catch(Exception) {
            }
        }
        #endregion
        #endregion //Update UI

        #region Initialize UI
        public override void InitializeUI() {
            model.Init(); // 값 업데이트...
        }
        #endregion //Initialize UI


        #region Setup

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e) {
            // Celsius uses one decimal place and a factor of 10, and Fahrenheit uses whole numbers
            // and a factor of 1. Both are written to register 0x02.
            string msg = string.Format(model.TempUnit ? "{0}:-328 ~ 752{1}" : "{0}:-200.0 ~ 400.0{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            SetupControllerValue(sender, model.TempUnit ? "℉" : "℃", 0x00_02, model.TempUnit ? 1 : 10, msg, model.TempUnit ? -328 : -200, model.TempUnit ? 752 : 400);
        }

        private void btnSetupUnit_Click(object sender, RoutedEventArgs e) {
            ListValueItems lvi = new ListValueItems(); lvi.Add(0, "℃"); lvi.Add(1, "℉");

            // The current list index is taken from the raw cached value of register 0x01: 0 means
            // ℃ and 1 means ℉.
            SetupControllerListValue(sender, controller.recent_data[0x01], 0x00_01, false, lvi);
        }

        private void btnSetupOutput_Click(object sender, RoutedEventArgs e) {
            ListValueItems lvi = new ListValueItems(); lvi.Add(0, "COOL"); lvi.Add(1, "HEAT");

            SetupControllerListValue(sender, controller.recent_data[0x03], 0x00_03, false, lvi);
        }

        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e) {
            string msg = string.Format(model.TempUnit ? "{0}:1 ~ 100{1}" : "{0}:0.1 ~ 25.0{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            SetupControllerValue(sender, model.TempUnit ? "℉" : "℃", 0x00_04, model.TempUnit ? 1 : 10, msg, model.TempUnit ? 1 : 0.1, model.TempUnit ? 100 : 25);
        }

        private void btnSetupDelayMin_Click(object sender, RoutedEventArgs e) {
            string msg = string.Format("{0} : 0~60{1}", Res2Str("range"), "분");
            // Unlike the other setup buttons, this one passes a fixed label and the model's
            // current value instead of the sender. Range is 0–60 with factor 1 at register 0x05.
            SetupControllerValue("출력 지연 시간(분)", model.OutpuDelayMin, "분", 0x00_05, 1, msg, 0, 60);
        }

        private void btnSetupDelaySec_Click(object sender, RoutedEventArgs e) {
            string msg = string.Format("{0} : 0~59{1}", Res2Str("range"), "초");
            // Same pattern for register 0x06, range 0–59.
            SetupControllerValue("출력 지연 시간(초)", model.OutpuDelaySec, "초", 0x00_06, 1, msg, 0, 59);
        }

        private void btnSetupTempCal_Click(object sender, RoutedEventArgs e) {
            string msg = string.Format(model.TempUnit ? "{0}:-20 ~ 20{1}" : "{0}:-10.0 ~ 10.0{1}", Res2Str("range"), model.TempUnit ? "℉" : "℃");
            SetupControllerValue(sender, model.TempUnit ? "℉" : "℃", 0x00_07, model.TempUnit ? 1 : 10, msg, model.TempUnit ? -20 : -10, model.TempUnit ? 20 : 10);
        }

        #endregion

        #region Control

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e) {
            if (controller == null) {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Bit 0 of the cached register 0x0b is the run flag toggled by SetupChangePowerValue.
            SetupChangePowerValue(0x00_0b, (ushort)controller.recent_data[0x0b], 1);
        }

        /// <summary>
        /// Returns false when the user lacks authority or answers No. Otherwise it returns the new
        /// run state whether or not the write succeeded.
        /// </summary>
        bool SetupChangePowerValue(ushort address, ushort value, ushort mask) {
            if (OwnerAuthority == UserAuthority.NORMAL) {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            // run reflects the bit as it is now, and it chooses which confirmation prompt is
            // shown.
            bool run = (value & mask) > 0;
            MessageBoxResult ret;
            if (run)
                ret = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                ret = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (ret == MessageBoxResult.No)
                return false;

            run = !run;
            // Clears only the masked bit and then sets it if the new state is run. For example,
            // value 0x0005 with mask 1 is currently set, so value_new becomes 0x0004.
            ushort value_new = (ushort)(value & ~mask);
            if (run) value_new |= mask;

            string msg = string.Format("{0} : {1}", Res2Str("operation"), run ? Res2Str("stop") : Res2Str("run"));

            if (SetValueForController(address, value_new, msg, 1, run ? 1 : 0)) {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return run;
        }


        #endregion
    }
}
