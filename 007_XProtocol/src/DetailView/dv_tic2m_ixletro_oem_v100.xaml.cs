/*
 * Shows one temperature controller's live data and lets the user change its settings. Init takes
 * the view model from the XAML resources and binds one line graph to an in-memory collection of
 * time-stamped points. UpdateUI hands each raw frame to the model, then queues the model's Temp
 * onto that graph. The click handlers read current values from controller.recent_data and pass an
 * address, a scale, a range and a display format to the setup helpers inherited from
 * BaseDetailView.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_TIC2M_IXLETRO_OEM_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_TIC2M_IXLETRO_OEM_V100 : BaseDetailView
    {
        /// <summary>
        /// Comes from the "model" resource in Init, so every constructor must call Init before it
        /// touches the model.
        /// </summary>
        DV_TIC2M_IXLETRO_OEM_V100Model model;
        public DV_TIC2M_IXLETRO_OEM_V100()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The controller is assigned before Init. ControllerName is set only when a controller was
        /// given, so a null ctrl leaves the model unnamed.
        /// </summary>
        public DV_TIC2M_IXLETRO_OEM_V100(Controller ctrl)
        {
            InitializeComponent();
            controller = ctrl;

            Init();

            // 모델에 컨트롤러 이름 지정
            if (controller != null)
                model.ControllerName = controller.Name;
        }
        /// <summary>
        /// The "as" cast leaves model null if the resource is missing or has another type, and
        /// later calls on it would then throw.
        /// </summary>
        void Init()
        {
            // 뷰모델 <- 데이터모델
            model = this.Resources["model"] as DV_TIC2M_IXLETRO_OEM_V100Model;

            // 실시간 그래프 컬러 세팅
            Color[] graph_colors = new Color[] { Color.FromRgb(0xff, 0xa1, 0x00), };
            // The series uses only the first of the colours. Its legend label is the localized
            // "temper" string.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), graph_colors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// The only backing store for the live graph, and it is changed only in
        /// UpdateRealtimeGraphCall. Points are added in increasing time order, so the oldest is
        /// always at index 0.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the timestamp converted by the date axis, so points line up with that axis. Y
            // is the raw Rate value.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        #region UpdateUI, InitializeUI
        /// <summary>
        /// The model must be updated first, because the graph point is read from model.Temp right
        /// after.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            UpdateRealtimeGraph(model.Temp);
        }
        public override void InitializeUI()
        {
            model.Init();
        }
        #endregion

        #region 실시간그래프 그리기
        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the append on the plotter's dispatcher and returns at once. The
            // collection therefore changes on that thread, whichever thread called UpdateUI.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1);

        private void UpdateRealtimeGraphCall(double value1)
        {
            var curtime = DateTime.Now;

            try
            {
                // Drops points from the front while they are older than the window. For example, a
                // RealtimeGraphWidth of 5 gives 300 seconds, and a point 301 seconds old is
                // removed. The loop stops at the first point that is young enough.
                while (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // 마지막 시간보다 지금이 더 이른 시간이라면 그냥 리턴.
                //    타이머 시간을 변경한다거나 해서 실시간 그래프가 꼬이는 경우를 방지하기 위해.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curtime <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = curtime,
                    Rate = value1,
                });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed update loses only that one point.
                Logging.PrintLog("DV_TIC2M_IXLETRO_OEM_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion


        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Writes to address 224, using the value at recent_data[24] as the current value. Most
            // settings follow this rule: the address is 200 plus the recent_data index that holds
            // its current value.
            SetupChangePowerValue(224, (ushort)controller.recent_data[24], 1);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The limits come from the device. Index 57 is the lower limit and index 56 the upper
            // one, both in tenths. A raw value of -200 at index 57 gives -20.0.
            string rangestr = string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), controller.recent_data[57] * 0.1, controller.recent_data[56] * 0.1);
            SetupControllerValue(sender, "℃", 228, 10.0, rangestr, controller.recent_data[57] * 0.1, controller.recent_data[56] * 0.1);   // 온도설정, M22
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The fixed range is 0 to 20.0. The factor 10.0 matches values stored in tenths, the
            // same as the 0.1 used for the limits above.
            SetupControllerValue(sender, "℃", 229, 10.0, Range2Str("0~20.0", "℃"), 0.0, 20.0);   // 냉각편차, M23 = 0 ~ 20.0
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The last argument is true when the raw value equals the matched value 0.0, which is
            // shown as "unused". This handler passes false where the delay handlers pass true.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 230, 10.0, Range2Str("0.1~20.0", "℃"), 0.1, 20.0, false, 0.0, Res2Str("unused"), controller.recent_data[30] == 0);   // 가열편차, M24
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Whole seconds use a factor of 1.0. The range is 1 to 250, and raw 0 counts as
            // "unused".
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 231, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[31] == 0);   // 정전회복, M25
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 232, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[32] == 0);   // 냉각지연, M26
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 233, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[33] == 0);   // 가열지연, M27
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Same as the other delays, but the upper limit is 600 seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 234, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), controller.recent_data[34] == 0);   // 압축기재시동, M28
        }

        private void btnSetupCompAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 235, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[35] == 0);   // 압축기알람지연, M29
        }

        private void btnSetupHeaterAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 236, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[36] == 0);   // 히터알람지연, M30
        }

        private void btnSetupRemoteAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 237, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[37] == 0);   // 리모트알람지연, M31
        }

        private void btnSetupHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            // The matched raw value -401 is -40.1 at a factor of 10. That is just below the -40.0
            // lower limit, so it cannot clash with a real setting.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 238, 10.0, Range2Str("-40.0~150.0", "℃"), -40.0, 150.0, true, -401.0, Res2Str("unused"), controller.recent_data[38] == -401);   // 고온알람, M32
        }

        private void btnSetupLowTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 239, 10.0, Range2Str("-40.0~150.0", "℃"), -40.0, 150.0, true, -401.0, Res2Str("unused"), controller.recent_data[39] == -401);   // 저온알람, M33
        }

        private void btnSetupLowTempAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 255 with index 55, in minutes rather than seconds.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 255, 1.0, Range2Str("1~250", Res2Str("minute")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[55] == 0);   // 저온알람지연 MA0
        }

        private void btnSetupHighTempAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            // Address 254 with index 54. Same limits and unused value as the low-temperature
            // delay.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 254, 1.0, Range2Str("1~250", Res2Str("minute")), 1.0, 250.0, true, 0.0, Res2Str("unused"), controller.recent_data[54] == 0);   // 고온알람지연 M9F
        }

        private void btnSettingSystem_Output1_Click(object sender, RoutedEventArgs e)
        {
            // The index and address keep the 200 offset: 43 and 243.
            SettingOutput(sender, 43, 243);
        }

        private void btnSettingSystem_Output2_Click(object sender, RoutedEventArgs e)
        {
            SettingOutput(sender, 44, 244);
        }

        private void btnSettingSystem_Input1_Click(object sender, RoutedEventArgs e)
        {
            SettingInput(sender, 46, 246);
        }

        private void btnSettingSystem_Input2_Click(object sender, RoutedEventArgs e)
        {
            SettingInput(sender, 47, 247);
        }

        private void btnSettingAlarmRecovery_CP1_Click(object sender, RoutedEventArgs e)
        {
            // A choice between two labels, automatic and manual recovery, for address 250.
            SettingBitValue(sender, 250, 1, 254, Res2Str("auto_recovery"), Res2Str("manual_recovery"));
        }

        private void btnSettingDisplay_TempCal_Click(object sender, RoutedEventArgs e)
        {
            // A calibration offset of -20 to 20, stored in tenths.
            ParameterSetupControllerValue(sender, "℃", 253, 10.0, Range2Str("-20~20", "℃"), -20.0, 20.0);
        }

        /// <summary>
        /// Offers choices 0 to 2 and preselects the current raw value at idx_recent_data.
        /// SettingInput differs only in its third choice.
        /// </summary>
        private void SettingOutput(object sender, int idx_recent_data, ushort address)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("comp"));
            listitems.Add(1, Res2Str("heater"));
            listitems.Add(2, Res2Str("warning"));

            SetupControllerListValue(sender, controller.recent_data[idx_recent_data], address, true, listitems);
        }
        /// <summary>
        /// Same as SettingOutput, except that choice 2 is remote stop instead of warning.
        /// </summary>
        private void SettingInput(object sender, int idx_recent_data, ushort address)
        {
            ListValueItems listitems = new ListValueItems();
            listitems.Add(0, Res2Str("comp"));
            listitems.Add(1, Res2Str("heater"));
            listitems.Add(2, Res2Str("remote_stop"));

            SetupControllerListValue(sender, controller.recent_data[idx_recent_data], address, true, listitems);
        }

        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Uses the same address and current value as the power toggle, but passes 8 plus an
            // extra argument.
            SetupChangePowerValue(224, (ushort)controller.recent_data[24], 8, 1); // M09 = 8 : 운전대기 모드
        }
    }
}
