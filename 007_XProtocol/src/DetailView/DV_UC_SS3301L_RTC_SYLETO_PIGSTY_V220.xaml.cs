/*
 * A WPF detail view for one controller. Each received frame goes into a model taken from the XAML
 * resources, and the view reads that model to drive a single-line temperature plot, the equipment
 * animations and a follow-up write of the operating mode. Click handlers open setup dialogs for
 * parameter addresses 200 to 239 through base-class helpers, and they read current values from
 * controller.recent_data at index address minus 200. Init must run after InitializeComponent
 * because it pulls the model and the plotter from the markup. bUseModeOnce links the use-mode
 * dialog to a later UpdateUI call.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;

using Common;
using XControls;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220 : BaseDetailView
    {
        /// <summary>
        /// Fetched from the "model" XAML resource in Init, so it is the instance declared in the
        /// markup; it is null until Init runs.
        /// </summary>
        private XProtocol.DetailView.Models.DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220Model model;
        /// <summary>
        /// Points of the temperature line in time order, oldest at index 0; UpdateRealtimeGraphCall
        /// prunes from the front by age and appends at the back.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// Set when the use-mode dialog is opened and consumed by the first later UpdateUI whose
        /// run mode is not air blow, which then writes the operating mode to address 200.
        /// </summary>
        bool bUseModeOnce = false;

        #region Constructor
        /// <summary>
        /// This constructor does not assign controller, so Init does not set the model's
        /// ControllerName.
        /// </summary>
        public DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220()
            : base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// ctrl.Name is read before anything else, so ctrl must not be null; controller is assigned
        /// before Init so Init can copy the name into the model.
        /// </summary>
        public DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220(Controller ctrl)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, ctrl.Name);
            this.controller = ctrl;
            Init();
        }
        #endregion Constructor

        #region Helper Methods
        private void Init()
        {
            model = this.Resources["model"] as XProtocol.DetailView.Models.DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220Model;
            if (controller != null) model.ControllerName = controller.Name;

            // A one-entry palette; index 0 colours the temperature line.
            Color[] cols = new Color[] {
                    Color.FromRgb(255, 161, 0),
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Thickness 2; the legend label comes from the "temper" resource.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), cols[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// X is each item's Date converted through dateAxis, so points line up with the time axis;
        /// Y is the Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion Helper Methods

        #region HVAC UI Virtualization
        // 데이터 - UI 매칭
        public override void UpdateUI(byte[] data)
        {
            // Null or empty frames, and views without a controller, are dropped before
            // model.Update, so the model keeps its last state.
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

            model.Update(data);

            UpdateRealtimeGraph(model.Temp);

            // 애니메이션 처리
            UpdateAnimation(ani, "Evaporator", model.Output_Airblower);
            // The compressor, pipe and solenoid valve animations all follow the compressor output.
            UpdateAnimation(ani, "Compressor", model.Output_Comp);
            UpdateAnimation(ani, "Pipe", model.Output_Comp);
            UpdateAnimation(ani, "SolenoidValve", model.Output_Comp);
            UpdateAnimation(ani, "Condensor", model.Output_CondenserFan);

            // 제어기 사용 방식 변경
            if(bUseModeOnce && model.Setting_RunMode != Res2Str("air_blow"))
            {
                // The flag is cleared before the write so that only one write is made per dialog
                // opening. While the run mode is air blow the flag stays set. An unmatched use
                // mode clears the flag without writing anything.
                bUseModeOnce = false;
                if(model.Param_UseMode == Res2Str("timer"))
                {
                    // Value 1 for timer and 2 for temperature at address 200 match the items
                    // offered in btnSetupRunType_Click.
                    XProtocolManager.Instance().SetValueForController(controller, 200, 1, Res2Str("op_mode"), "", 1, 0);
                }
                else if(model.Param_UseMode == Res2Str("temper"))
                {
                    XProtocolManager.Instance().SetValueForController(controller, 200, 2, Res2Str("op_mode"), "", 1, 0);
                }
            }
        }

        // UI - 실시간 그래프 업데이트
        delegate void UpdateRealtimGraphDelegate(double value1);
        void UpdateRealtimeGraph(double value1)
        {
            // Queues the append on the plotter's dispatcher and returns without waiting, so the
            // plotted collection is changed only on the plotter's thread.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }
        void UpdateRealtimeGraphCall(double value1)
        {
            // Captured once for the new point's timestamp; pruning reads DateTime.Now again on
            // each pass.
            DateTime now = DateTime.Now;
            try
            {
                // 소거
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    // RealtimeGraphWidth is in minutes, so a width of 10 drops points older than
                    // 600 s. Because the list is chronological, the loop stops at the first point
                    // still inside the window.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // 추가
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem ri = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Keeps X strictly increasing: a sample whose timestamp is not later than the
                    // last point, such as one from the same clock tick or after the clock went
                    // back, is discarded.
                    if (now <= ri.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
            }
            catch (Exception ex) { Logging.PrintLog("DV_UC_SS3301L_RTC_SYLETO_PIGSTY_V220::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace); }
        }
        #endregion

        #region Events
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Power is at address 224, and its current value is recent_data[24].
            SetupChangePowerValue((ushort)224, (ushort)(controller.recent_data[24]), 1);
        }

        #region controller parameter setting
        /// <summary>
        /// Air blow (0) is always offered. Only the option that matches the current use mode is
        /// added: 1 for timer or 2 for temperature. If neither matches, air blow is the only
        /// choice.
        /// </summary>
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("air_blow"));
            if (model.Param_UseMode == Res2Str("timer"))
                items.Add(1, Res2Str("timer"));
            else if (model.Param_UseMode == Res2Str("temper"))
                items.Add(2, Res2Str("temper"));

            // recent_data[0] holds the current value for address 200.
            SetupControllerListValue(sender, controller.recent_data[0], (UInt16)200, false, items);

        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Setpoint temperature at address 201, limited to 15 to 40.
            SetupControllerValue(sender, "℃", (UInt16)201, 10, string.Format("{0}:15.0~40.0℃", Res2Str("range")), 15, 40);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[3], (UInt16)203, false, items);

        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            // The button's content must be a StackPanel with at least two children whose first
            // child is the TextBlock holding the time; otherwise the click does nothing.
            Button btnSetupStartTime = sender as Button;
            if (btnSetupStartTime == null) return;

            StackPanel sp = btnSetupStartTime.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;
            TextBlock timeBlock = sp.Children[0] as TextBlock;
            if (timeBlock == null) return;

            UInt16 hourParam = 218;
            UInt16 minParam = 219;
            // Start time cannot be changed while the controller is running.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The colon is stripped, so "08:30" becomes "0830"; the current hour and minute come
            // from recent_data[18] and [19].
            XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, timeBlock.Text.Replace(":", ""), (byte)(controller.recent_data[hourParam - 200]), hourParam, (byte)(controller.recent_data[minParam - 200]), minParam);
            }

        private void btnSetupStopTime_Click(object sender, RoutedEventArgs e)
        {
            Button btnSetupStopTime = sender as Button;
            if (btnSetupStopTime == null) return;

            StackPanel sp = btnSetupStopTime.Content as StackPanel;
            if (sp == null) return;
            if (sp.Children.Count < 2) return;
            TextBlock timeBlock = sp.Children[0] as TextBlock;
            if (timeBlock == null) return;

            // The stop time uses addresses 220 and 221, read back from recent_data[20] and [21].
            UInt16 hourParam = 220;
            UInt16 minParam = 221;
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, timeBlock.Text.Replace(":", ""), (byte)(controller.recent_data[hourParam - 200]), hourParam, (byte)(controller.recent_data[minParam - 200]), minParam);
            
        }

        private void btnSetupRunCycle_Click(object sender, RoutedEventArgs e)
        {
            // Run cycle in hours at address 222.
            SetupControllerValue(sender, Res2Str("hours"), (UInt16)222, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours")), 1, 24);
        }

        private void btnSetupRunTime_Click(object sender, RoutedEventArgs e)
        {
            // The upper bound is the stored cycle from recent_data[22] times 60 minus 1. For
            // example, a 3-hour cycle allows 1 to 179 minutes, so the run time stays shorter than
            // one cycle. The bound uses the last received cycle, not a value just entered.
            SetupControllerValue(sender, Res2Str("minute"), (UInt16)223, 1, string.Format("{0}:1~{1}{2}", Res2Str("range"), (controller.recent_data[22] * 60) - 1, Res2Str("minute")), 1, (controller.recent_data[22] * 60) - 1);
            
        }

        private void btnParmOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // 0 is offered as a special value labelled "unused"; the last argument tells the
            // dialog whether the current value already equals it.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)204, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        private void btnParmAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)205, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[5] == 0));
        }

        private void btnParmCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)206, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }

        private void btnParmCondensingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)207, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[7] == 0));
        }

        private void btnParmTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Temperature calibration (208) and deviation (202) go through
            // ParameterSetupControllerValue rather than SetupControllerValue.
            ParameterSetupControllerValue(sender, "℃", (UInt16)208, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnParmTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (UInt16)202, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }


        private void btnParmUseMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("timer"));
            items.Add(1, Res2Str("temper"));

            // The use mode is at address 239 and uses 0 for timer and 1 for temperature, while the
            // run-type list uses 1 and 2.
            SetupControllerListValue(sender, controller.recent_data[39], (UInt16)239, false, items);

            // Set every time the dialog call returns, so the next qualifying frame writes the
            // operating mode from whatever use mode the model then reports.
            bUseModeOnce = true;
        }

        private void btnAlarmSettingAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)210, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[10] == 0));
        }

        private void btnAlarmSettingComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)211, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[11] == 0));
        }

        private void btnAlarmSettingCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)212, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[12] == 0));
        }

        private void btnAlarmSettingLP_Click(object sender, RoutedEventArgs e)
        {
            // Low-pressure alarm: -451 marks "unused" and lies outside the -45 to 50 range; the
            // current value is compared against it.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (UInt16)214, 10, Range2Str("-45.0~50", "℃"), -45, 50, true, -451, Res2Str("unused"), (controller.recent_data[14] == -451));
        }

        private void btnAlarmSettingFilterExchange_Click(object sender, RoutedEventArgs e)
        {
            // Filter-exchange alarm at address 213, 1 to 999, with 0 meaning unused.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("hous"), (UInt16)213, 1, Range2Str("1~999", Res2Str("hous")), 1, 999, true, 0, Res2Str("unused"), (controller.recent_data[13] == 0));
        }
        #endregion controller parameter setting
        #endregion Events

        /// <summary>
        /// Resets the model's values and stops all animations.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
            RunAnimation(ani, false);
        }
        
    }
}
