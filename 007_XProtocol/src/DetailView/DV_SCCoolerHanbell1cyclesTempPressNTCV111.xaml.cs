/*
 * Shows one cooler controller's live state and sends setup changes to numbered controller
 * addresses. UpdateUI feeds each received frame to the model resource, switches equipment
 * animations from the model's output flags and, while the defrost schedule dialog is open, pushes
 * the clock and ten step times into its chart. Each click handler that reads
 * controller.recent_data uses the index equal to its address minus 200, for example address 266
 * with recent_data[66], as the current value or to test for the unused value. Step times edited in
 * the schedule chart come back through ChangeDefrostTime, which writes an hour address and a
 * minute address for that step.
 */
using Common;
using Facilities;
using Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_SCCoolerHanbell1cyclesTempPressNTCV111.xaml
    /// </summary>
    public partial class DV_SCCoolerHanbell1cyclesTempPressNTCV111 : BaseDetailView
    {
        /// <summary>
        /// Taken from the XAML resource named "model" in Init, so the page's bindings and every
        /// read in this class share one instance; it stays null until Init has run.
        /// </summary>
        DV_SCCoolerHanbell1cyclesTempPressNTCV111Model model;
        /// <summary>
        /// Signature used to re-post ShowUI onto the element's dispatcher when the call comes from
        /// another thread.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        /// <summary>
        /// Shows or collapses an element from any thread. On the element's own thread it sets
        /// Visibility directly; otherwise it queues the same call with BeginInvoke and returns at
        /// once, so the change happens later and the caller does not wait. Collapsed, unlike
        /// Hidden, also removes the element from layout.
        /// </summary>
        public void ShowUI(UIElement el, bool b)
        {
            if (el.CheckAccess())
            {
                if (b) el.Visibility = Visibility.Visible;
                else el.Visibility = Visibility.Collapsed;
            }
            else el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
        }
        /// <summary>
        /// The parameterless form leaves the inherited controller unset, so Init skips
        /// ControllerName and the power and forced-defrost images show the invalid-controller error
        /// when clicked.
        /// </summary>
        public DV_SCCoolerHanbell1cyclesTempPressNTCV111()
        {
            // Resources declared in the XAML exist only after InitializeComponent, so this call
            // has to come before Init's lookup of "model".
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The controller is stored before Init runs so that Init can copy its Name into the model.
        /// </summary>
        public DV_SCCoolerHanbell1cyclesTempPressNTCV111(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The as-cast yields null rather than throwing when the resource is missing or of
            // another type.
            model = this.Resources["model"] as DV_SCCoolerHanbell1cyclesTempPressNTCV111Model;

            // Only the constructor that receives a controller gets past this check.
            if (controller != null)
                model.ControllerName = controller.Name;
        }

        /// <summary>
        /// Called with each received frame. The model is updated first because every animation flag
        /// below is read from it after the update; the schedule chart part reads raw bytes 4, 6 and
        /// 266 of the same frame directly.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            model.Update(data);

            // Each UpdateAnimation call pairs a key in ani with one on/off condition taken from
            // the freshly updated model; for example DO_Fan drives the "Evaporator" key.
            UpdateAnimation(ani, "Defrost", model.DO_Defrost);
            UpdateAnimation(ani, "Evaporator", model.DO_Fan);
            UpdateAnimation(ani, "SolenoidValve", model.DO_SV);
            // Compressor and Pipe share one condition: either is on when any of DO_CMain, DO_CY or
            // DO_CD is set, so with only DO_CY true both still animate.
            UpdateAnimation(ani, "Compressor", model.DO_CMain || model.DO_CY || model.DO_CD);
            UpdateAnimation(ani, "Pipe", model.DO_CMain || model.DO_CY || model.DO_CD);
            // The condenser is on when at least one of the four DO_CF flags is set and off only
            // when all four are clear.
            UpdateAnimation(ani, "Condensor", model.DO_CF1 || model.DO_CF2 || model.DO_CF3 || model.DO_CF4);

            // defrostScheduleWnd is non-null only between its creation and the return of
            // ShowDialog in btnSetupDefrostSchedule_Click, so the chart is fed only while that
            // dialog is open.
            if (defrostScheduleWnd != null)
            {
                // Frame bytes 4 and 6 are passed as the hour and minute of the chart's
                // current-time position.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4/*hour*/], data[6/*min*/]);

                /* 화면 예약제어 도표에 제상 시간 표시 */
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)model.DefrostCount_Step1Hour, (byte)model.DefrostCount_Step1Min, data[266/*제상시간*/]);
                // Steps 2 to 10 repeat step 1: the model's hour and minute for that step are cast
                // to byte, and every step gets the same frame byte at index 266 as its last
                // argument.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)model.DefrostCount_Step2Hour, (byte)model.DefrostCount_Step2Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)model.DefrostCount_Step3Hour, (byte)model.DefrostCount_Step3Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)model.DefrostCount_Step4Hour, (byte)model.DefrostCount_Step4Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)model.DefrostCount_Step5Hour, (byte)model.DefrostCount_Step5Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)model.DefrostCount_Step6Hour, (byte)model.DefrostCount_Step6Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)model.DefrostCount_Step7Hour, (byte)model.DefrostCount_Step7Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)model.DefrostCount_Step8Hour, (byte)model.DefrostCount_Step8Min, data[266/*제상시간*/]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)model.DefrostCount_Step9Hour, (byte)model.DefrostCount_Step9Min, data[266/*제상시간*/]);
                // The ten calls cover step numbers 1 to 10, the same range that
                // SetDefrostTimeForDWController maps to addresses.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)model.DefrostCount_Step10Hour, (byte)model.DefrostCount_Step10Min, data[266/*제상시간*/]);
            }
        }

        /// <summary>
        /// Mouse-up on the power image. Without a controller it shows an error box built from
        /// Res2Str text and stops; otherwise it asks for a change at address 260, with
        /// recent_data[60] cast to ushort as the current value.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(260, (ushort)controller.recent_data[60], 1);
        }
        /// <summary>
        /// Forced defrost goes through the same null check, address 260 and recent_data[60] as the
        /// power image, but calls SetupChangeDefrostValue with the byte 4.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangeDefrostValue(260, (ushort)controller.recent_data[60], (byte)4);
        }

        /// <summary>
        /// Shape shared by most numeric handlers: title, current model value, unit, address, a
        /// factor (1 where the range text is whole numbers, 10 where it has one decimal), range
        /// text, min, max, then the unused option. Here value 0 is offered with the "unused" label,
        /// and isMatched is true when recent_data[66], the entry for address 266, is currently 0.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery")/*"정전복귀"*/, model.ParamSetting_OutageRecovery, Res2Str("sec"), 266, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[66] == 0/*isMatched*/);
        }

        /// <summary>
        /// Same shape as outage recovery at address 267, checked against recent_data[67]; only the
        /// title and model property differ.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay")/*"정지지연"*/, model.ParamSetting_StopDelay, Res2Str("sec"), 267, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[67] == 0/*isMatched*/);
        }

        /// <summary>
        /// Compressor delay at 268, 1–250 s, with raw 0 matched as unused.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay")/*"압축기지연"*/, model.ParamSetting_CompDelay, Res2Str("sec"), 268, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[68] == 0/*isMatched*/);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Compressor restart allows up to 600 s where the neighbouring delays stop at 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart")/*"압축기재시작"*/, model.ParamSetting_CompRestart, Res2Str("sec"), 269, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[69] == 0/*isMatched*/);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Upper limit 252 rather than 250, used in both the range text and the max argument.
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay")/*"응축팬지연"*/, model.ParamSetting_CFDelay, Res2Str("sec"), 270, 1, Range2Str("1~252", Res2Str("sec")), 1, 252, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[70] == 0/*isMatched*/);
        }

        /// <summary>
        /// Set temperature uses plain SetupControllerValue with no unused option; the current value
        /// is preformatted with one decimal and ℃, so a model value of 12 shows as "12.0℃".
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp")/*"설정온도"*/, string.Format("{0:F1}℃", model.Setting_Temp), "℃", 271, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation from 0.1 to 9.9 ℃ with factor 10, the same tenths scheme as the set
            // temperature.
            SetupControllerValue(Res2Str("temper_dev")/*"온도편차"*/, string.Format("{0:F1}℃", model.Setting_TempDev), "℃", 272, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // LP setting is the floor of the capacity-step chain: the 50% run handler's lower
            // limit starts 0.1 bar above it.
            SetupControllerValue(Res2Str("lp_set")/*"LP설정"*/, string.Format("{0:F1}bar", model.Setting_LP), "bar", 273, 10, Range2Str("-1.0~15.0", "bar"), -1, 15);
        }

        /// <summary>
        /// The five handlers from here to btnSetup100Run_Click bound each value by its neighbours,
        /// giving LP &lt; 50_10_Run ≤ 75_50_Stop &lt; 75_50_Run ≤ 100_Stop &lt; 100_Run ≤ 15.
        /// Example: LP 2.0 and 75_50_Stop 3.0 give a 50% run range of 2.1~3.0 bar.
        /// </summary>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            /* 50% 정지 설정값 보다 역전되지 않도록 범위 제한 */
            string rangeMsg = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_LP + 0.1, model.Setting_75_50_Stop), "bar");
            // The bounds computed above feed both the range text and the min and max arguments, so
            // the shown range and the limits match.
            SetupControllerValue(Res2Str("fifty_percent_run")/*"50%운전"*/, string.Format("{0:F1}bar", model.Setting_50_10_Run), "bar", 276, 10, rangeMsg, model.Setting_LP + 0.1, model.Setting_75_50_Stop);
        }

        /// <summary>
        /// Lower bound is Setting_50_10_Run itself and the upper bound sits 0.1 below
        /// Setting_75_50_Run; with 2.5 and 4.0 the range reads 2.5~3.9 bar.
        /// </summary>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            /* 50% 정지 설정값 보다 역전되지 않도록 범위 제한 */
            string rangeMsg = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1), "bar");
            SetupControllerValue(Res2Str("seventy_five_percent_stop")/*"75%정지"*/, string.Format("{0:F1}bar", model.Setting_75_50_Stop), "bar", 277, 10, rangeMsg, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
        }

        /// <summary>
        /// Starts 0.1 above Setting_75_50_Stop and may reach Setting_100_Stop; with 3.9 and 5.0 the
        /// range reads 4.0~5.0 bar.
        /// </summary>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            /* 100% 정지 설정값 보다 역전되지 않도록 범위 제한 */
            string rangeMsg = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop), "bar");
            SetupControllerValue(Res2Str("seventy_five_percent_run")/*"75%운전"*/, string.Format("{0:F1}bar", model.Setting_75_50_Run), "bar", 278, 10, rangeMsg, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
        }

        /// <summary>
        /// Mirrors the 75% stop rule one level up: from Setting_75_50_Run up to 0.1 below
        /// Setting_100_Run, so with 5.0 and 6.0 the range is 5.0~5.9 bar.
        /// </summary>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            /* 100% 운전 설정값 보다 역전되지 않도록 범위 제한 */
            string rangeMsg = Range2Str(string.Format("{0:F1}~{1:F1}", model.Setting_75_50_Run, model.Setting_100_Run - 0.1), "bar");
            SetupControllerValue(Res2Str("one_hundred_percent_stop")/*"100%정지"*/, string.Format("{0:F1}bar", model.Setting_100_Stop), "bar", 279, 10, rangeMsg, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
        }

        /// <summary>
        /// Top of the chain: only the lower bound moves with Setting_100_Stop + 0.1, while the
        /// upper bound is fixed at 15.0 bar in the text and 15 in the max argument.
        /// </summary>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            /* 100% 정지 설정값 보다 역전되지 않도록 범위 제한 */
            string rangeMsg = Range2Str(string.Format("{0:F1}~15.0", model.Setting_100_Stop + 0.1), "bar");
            SetupControllerValue(Res2Str("one_hundred_percent_run")/*"100%운전"*/, string.Format("{0:F1}bar", model.Setting_100_Run), "bar", 280, 10, rangeMsg, model.Setting_100_Stop + 0.1, 15);
        }

        /// <summary>
        /// List handlers build a code-to-label table and pass the raw current code from
        /// recent_data, here index 81 for address 281. Codes: 0 manual, 1 auto. The title is
        /// literal text rather than a Res2Str lookup.
        /// </summary>
        private void btnOS_AirblowPump_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue("송풍운전설정", controller.recent_data[81], 281, true, items);
        }

        /// <summary>
        /// Codes 0 unused and 1 used, address 282 with recent_data[82] as the current code.
        /// </summary>
        private void btnStartLSV_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("스타트시LSV운전", controller.recent_data[82], 282, true, items);
        }

        /// <summary>
        /// Pressure sensor source: 0 AI, 1 SPG-FC; both labels are fixed text rather than Res2Str
        /// lookups.
        /// </summary>
        private void btnPressSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "AI");
            items.Add(1, "SPG-FC");
            SetupControllerListValue("압력 센서", controller.recent_data[83], 283, true, items);
        }

        /// <summary>
        /// Four codes, 0 for unused and 1 to 3 for step1 to step3, at address 284.
        /// </summary>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            SetupControllerListValue(Res2Str("condenser_fan_step")/*"응축팬스텝"*/, controller.recent_data[84], 284, true, items);
        }

        /// <summary>
        /// Two codes for condenser fan switching, sequential or integral shift, at address 285.
        /// </summary>
        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift")/*"응축팬쉬프트"*/, controller.recent_data[85], 285, true, items);
        }

        /// <summary>
        /// Passes model.OS_CFHP directly rather than a string.Format result as the set-temperature
        /// handler does; −1.0 to 50.0 bar in tenths.
        /// </summary>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp")/*"응축팬HP"*/, model.OS_CFHP, "bar", 286, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /// <summary>
        /// Deviation for the condenser fan HP point, 0.1 to 5.0 bar in tenths at address 287.
        /// </summary>
        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("condenser_fan_hp_dev")/*"응축팬HP편차"*/, model.OS_CFHPDev, "bar", 287, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        /// <summary>
        /// The one timer with factor 10, so it is set in 0.1 s steps from 0.1 to 30.0; raw 0 still
        /// stands for unused, checked through recent_data[88].
        /// </summary>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time")/*"YD 전환시간"*/, model.CompControl_YDSwitch, Res2Str("sec"), 288, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[88] == 0/*isMatched*/);
        }

        /// <summary>
        /// Two step-run modes, codes 0 and 1, at address 289.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1_2"));
            items.Add(1, Res2Str("step3_2"));
            SetupControllerListValue(Res2Str("step_run")/*"스텝운전"*/, controller.recent_data[89], 289, true, items);
        }

        /// <summary>
        /// Start time up to 999 s; 0 is the matched unused value checked against recent_data[90].
        /// </summary>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time")/*"스타트시간"*/, model.CompControl_StartTime, Res2Str("sec"), 290, 1, Range2Str("1~999", Res2Str("sec")), 0, 999, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[90] == 0/*isMatched*/);
        }

        /// <summary>
        /// Start-up time at address 291, up to 600 s, unused when recent_data[91] is 0.
        /// </summary>
        private void btnstartuptime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("기동시간", model.CompControl_Startuptime, Res2Str("sec"), 291, 1, Range2Str("1~600", Res2Str("sec")), 0, 600, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[91] == 0/*isMatched*/);
        }

        /// <summary>
        /// The first of four step delays: this one allows up to 250 s, while the three at 294–296
        /// allow up to 600 s.
        /// </summary>
        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("10%운전지연시간", model.CompControl_Step1Delay, Res2Str("sec"), 292, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[92] == 0/*isMatched*/);
        }

        /// <summary>
        /// Second step delay at 294, checked against recent_data[94].
        /// </summary>
        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("50%스텝지연시간", model.CompControl_Step2Delay, Res2Str("sec"), 294, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[94] == 0/*isMatched*/);
        }

        /// <summary>
        /// Third step delay at 295, checked against recent_data[95].
        /// </summary>
        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("75%스텝지연시간", model.CompControl_Step3Delay, Res2Str("sec"), 295, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[95] == 0/*isMatched*/);
        }

        /// <summary>
        /// Fourth step delay at 296, checked against recent_data[96].
        /// </summary>
        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("100%스텝지연시간", model.CompControl_Step4Delay, Res2Str("sec"), 296, 1, Range2Str("1~600", Res2Str("sec")), 1, 600, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[96] == 0/*isMatched*/);
        }

        /// <summary>
        /// Output after stop, 1–360 s, with raw 0 as unused.
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output")/*"정지후 기동출력"*/, model.CompControl_StopAndStartOut, Res2Str("sec"), 297, 1, Range2Str("1~360", Res2Str("sec")), 1, 360, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[97] == 0/*isMatched*/);
        }

        /// <summary>
        /// Stop type codes: 0 time, 1 pressure, 2 time and pressure.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("pressure"));
            items.Add(2, Res2Str("time_press"));
            SetupControllerListValue(Res2Str("stop_type")/*"정지형태"*/, controller.recent_data[98], 298, true, items);
        }

        /// <summary>
        /// Alarm timers from address 301 to 319 share one shape: whole seconds, 0 meaning unused,
        /// and isMatched read from recent_data at the address minus 200; all but 319 run 1–250 s.
        /// </summary>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("팬 경보", model.AlarmSetting_AirblowPump, Res2Str("sec"), 301, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[101] == 0/*isMatched*/);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            // Compressor alarm at 302, recent_data[102].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp")/*"압축기경보"*/, model.AlarmSetting_Comp, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[102] == 0/*isMatched*/);
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm")/*"LP입력경보"*/, model.AlarmSetting_LPIn, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[103] == 0/*isMatched*/);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            // HP input alarm at 304, recent_data[104].
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm")/*"HP입력경보"*/, model.AlarmSetting_HPIn, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[104] == 0/*isMatched*/);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm")/*"INT 경보"*/, model.AlarmSetting_INT, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[105] == 0/*isMatched*/);
        }

        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            // Oil flow alarm at 306, recent_data[106].
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm")/*"오일유량 경보"*/, model.AlarmSetting_OFSMPV, Res2Str("sec"), 306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[106] == 0/*isMatched*/);
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm")/*"오일레벨 경보"*/, model.AlarmSetting_OLS, Res2Str("sec"), 307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[107] == 0/*isMatched*/);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            // Oil differential alarm at 308, recent_data[108].
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm")/*"오일차압 경보"*/, model.AlarmSetting_ODS, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[108] == 0/*isMatched*/);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm")/*"오일팬경보"*/, model.AlarmSetting_OilFan, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[109] == 0/*isMatched*/);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            // Reverse phase alarm at 310, recent_data[110].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp")/*"역상경보"*/, model.AlarmSetting_RP, Res2Str("sec"), 310, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[110] == 0/*isMatched*/);
        }

        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time")/*"제상감지시간"*/, model.AlarmSetting_Defrost, Res2Str("sec"), 311, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[111] == 0/*isMatched*/);
        }

        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            // Remote interface alarm at 312, recent_data[112].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote")/*"원격 인터페이스경보"*/, model.AlarmSetting_Remote, Res2Str("sec"), 312, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[112] == 0/*isMatched*/);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm")/*"응축팬1경보"*/, model.AlarmSetting_CF1, Res2Str("sec"), 313, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[113] == 0/*isMatched*/);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm")/*"응축팬2경보"*/, model.AlarmSetting_CF2, Res2Str("sec"), 314, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[114] == 0/*isMatched*/);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm")/*"응축팬3경보"*/, model.AlarmSetting_CF3, Res2Str("sec"), 315, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[115] == 0/*isMatched*/);
        }

        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Water flow alarm at 317, checked against recent_data[117].
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm")/*"수량감지경보"*/, model.AlarmSetting_WaterFlow, Res2Str("sec"), 317, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[117] == 0/*isMatched*/);
        }

        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm")/*"과냉경보"*/, model.AlarmSetting_Overcooling, Res2Str("sec"), 318, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[118] == 0/*isMatched*/);
        }

        /// <summary>
        /// LP instability is counted rather than timed, so the unit is the count label and the
        /// range is 1–20.
        /// </summary>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm")/*"LP불안정경보"*/, model.AlarmSetting_LPUnstable, Res2Str("count"), 319, 1, Range2Str("1~20", Res2Str("count")), 1, 20, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[119] == 0/*isMatched*/);
        }

        /// <summary>
        /// Temperature alarms use −451 as the unused value. At factor 10 that is −45.1, one step
        /// below the −45.0 floor shown in the text, and min is −45.1 rather than −45 so that value
        /// lies within the limits.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper")/*"고온경보"*/, model.AlarmSetting_HighTemp, "℃", 320, 10, Range2Str("-45.0~100.0", "℃"), -45.1, 100, true/*isUsedMatchedValue*/, -451/*matched_value*/, Res2Str("unused"), controller.recent_data[120] == -451/*isMatched*/);
        }
        /// <summary>
        /// Same −451 value for the low-temperature alarm; recent_data[121] is compared with it
        /// directly, so that entry holds the raw tenths value.
        /// </summary>
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper")/*"저온경보"*/, model.AlarmSetting_LowTemp, "℃", 321, 10, Range2Str("-45.0~100.0", "℃"), -45.1, 100, true/*isUsedMatchedValue*/, -451/*matched_value*/, Res2Str("unused"), controller.recent_data[121] == -451/*isMatched*/);
        }

        private void btnOilHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Oil high temperature: 0.0–150.0 ℃ in tenths, raw 0 doubling as unused.
            SetupControllerValue_SingleMatchedValue("오일 고온", model.AlarmSetting_OilHighTemp, "℃", 322, 10, Range2Str("0.0~150.0", "℃"), 0, 150, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[122] == 0/*isMatched*/);
        }

        private void btnOilHighTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation settings go through ParameterSetupControllerValue, which takes no unused
            // option.
            ParameterSetupControllerValue("오일고온편차", model.AlarmSetting_OilHighTempDev, "℃", 323, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnDPSet_Click(object sender, RoutedEventArgs e)
        {
            // High-pressure to oil-pressure difference at 324, 0.0–20.0 bar, raw 0 as unused.
            SetupControllerValue_SingleMatchedValue("고압유압차압", model.AlarmSetting_DPSet, "Bar", 324, 10, Range2Str("0.0~20.0", "Bar"), 0, 20, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[124] == 0/*isMatched*/);
        }
        private void btnAlarmSetting_DP_Click(object sender, RoutedEventArgs e)
        {
            // Detection time in whole seconds up to 600 at address 325; the unit label is literal
            // text.
            ParameterSetupControllerValue("고압유압차압감지"/*"고압 / 유압차압 감지"*/, model.AlarmSetting_DP, "초", 325, 1, Range2Str("0~600", "초"), 0, 600);
        }

        private void btnHighPress_Click(object sender, RoutedEventArgs e)
        {
            // Pressure alarms use −11 as unused: −1.1 bar at factor 10, one step below the −1.0
            // floor, and min is −1.1 so that value is inside the limits.
            SetupControllerValue_SingleMatchedValue("고압", model.AlarmSetting_HighPress, "Bar", 326, 10, Range2Str("-1.0~50.0", "Bar"), -1.1, 50, true/*isUsedMatchedValue*/, -11/*matched_value*/, Res2Str("unused"), controller.recent_data[126] == -11/*isMatched*/);
        }
        private void btnLowPress_Click(object sender, RoutedEventArgs e)
        {
            // Low pressure shares the −11 value but its ceiling is 10.0 bar.
            SetupControllerValue_SingleMatchedValue("저압", model.AlarmSetting_LowPress, "Bar", 327, 10, Range2Str("-1.0~10.0", "Bar"), -1.1, 10, true/*isUsedMatchedValue*/, -11/*matched_value*/, Res2Str("unused"), controller.recent_data[127] == -11/*isMatched*/);
        }
        private void btnLowPressdetime_Click(object sender, RoutedEventArgs e)
        {
            // Low-pressure detection time, 1–600 s, address 328.
            ParameterSetupControllerValue("저압감지시간", model.AlarmSetting_LowPressdetime, "초", 328, 1, Range2Str("1~600", "초"), 1, 600);
        }

        private void btnLowPressDev_Click(object sender, RoutedEventArgs e)
        {
            // Low-pressure deviation, 0.1–5.0 bar in tenths, address 329.
            ParameterSetupControllerValue("저압편차", model.AlarmSetting_LowPressDev, "Bar", 329, 10, Range2Str("0.1~5.0", "Bar"), 0.1, 5);
        }

        private void btnOilpressdet_Click(object sender, RoutedEventArgs e)
        {
            // Oil pressure difference detection in whole seconds, 0–250, at 330, with 0 matched as
            // unused.
            SetupControllerValue_SingleMatchedValue("오일압력차감지", model.AlarmSetting_Oilpressdet, "초", 330, 1, Range2Str("0~250", "초"), 0, 250, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[130] == 0/*isMatched*/);
        }
        private void btnHLSPRess_Click(object sender, RoutedEventArgs e)
        {
            // High-to-low pressure difference at 331, 0.0–20.0 bar, raw 0 as unused.
            SetupControllerValue_SingleMatchedValue("고압저압차압", model.AlarmSetting_HLSPRess, "Bar", 331, 10, Range2Str("0.0~20.0", "Bar"), 0, 20, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[131] == 0/*isMatched*/);
        }
        private void btnHLSPRessdet_Click(object sender, RoutedEventArgs e)
        {
            // Its detection time, 1–250 s, at 332.
            ParameterSetupControllerValue("고압저압차압감지", model.AlarmSetting_HLSPRessdet, "초", 332, 1, Range2Str("1~250", "초"), 1, 250);
        }

        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            // Middle pressure at 333, 0.0–10.0 bar, unused when recent_data[133] is 0.
            SetupControllerValue_SingleMatchedValue("중압", model.AlarmSetting_MP, "Bar", 333, 10, Range2Str("0.0~10.0", "Bar"), 0, 10, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[133] == 0/*isMatched*/);
        }

        private void btnMPdet_Click(object sender, RoutedEventArgs e)
        {
            // Middle pressure detection time, 1–250 s, at 334.
            ParameterSetupControllerValue("중압감지", model.AlarmSetting_MPdet, "초", 334, 1, Range2Str("1~250", "초"), 1, 250);
        }

        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // From here several handlers pass sender, the clicked control, in the title position
            // where others pass a string. Codes 0 unused and 1 used at address 337.
            SetupControllerListValue(sender/*"OP센서사용선택"*/, controller.recent_data[137], 337, true, items);
        }

        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Same two codes at 339 with recent_data[139].
            SetupControllerListValue(sender/*"토출온도센서사용선택"*/, controller.recent_data[139], 339, true, items);
        }

        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Same two codes at 340 with recent_data[140].
            SetupControllerListValue(sender/*"오일온도센서사용선택"*/, controller.recent_data[140], 340, true, items);
        }

        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Same two codes at 341 with recent_data[141].
            SetupControllerListValue(sender/*"MP 센서 선택"*/, controller.recent_data[141], 341, true, items);
        }

        private void btnSetupMotorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Same two codes at 342 with recent_data[142].
            SetupControllerListValue(sender/*"모터온도센서사용선택"*/, controller.recent_data[142], 342, true, items);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets run ±9.9 in tenths with no unused option; LP at address 343.
            ParameterSetupControllerValue(Res2Str("lp_cal")/*"LP보정"*/, model.SensorCal_LP, "bar", 343, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            // HP offset at 344.
            ParameterSetupControllerValue(Res2Str("hp_cal")/*"HP보정"*/, model.SensorCal_HP, "bar", 344, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            // OP offset at 345.
            ParameterSetupControllerValue(Res2Str("op_cal")/*"OP보정"*/, model.SensorCal_OP, "bar", 345, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Control temperature sensor offset at 346, in ℃.
            ParameterSetupControllerValue("제어센서보정", model.SensorCal_ControlTemp, "℃", 346, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Discharge temperature sensor offset at 347.
            ParameterSetupControllerValue("토출센서보정", model.SensorCal_DischargeTemp, "℃", 347, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Oil temperature sensor offset at 348.
            ParameterSetupControllerValue("오일센서보정", model.SensorCal_OilTemp, "℃", 348, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            // MP sensor offset at 349, in bar.
            ParameterSetupControllerValue("MP센서보정", model.SensorCal_MP, "bar", 349, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        private void btnSetupMotorCal_Click(object sender, RoutedEventArgs e)
        {
            // Motor sensor offset at 350, in ℃.
            ParameterSetupControllerValue("모터센서보정", model.SensorCal_Motor, "℃", 350, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }


        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            // This overload takes sender and omits the current-value argument the model-based
            // calls pass; address 351, 0.1–150.0 ℃.
            ParameterSetupControllerValue(sender/*"압축기 정지 온도"*/, "℃", 351, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Injection output on or off at 352, current code from recent_data[152].
            SetupControllerListValue(Res2Str("injection_output")/*"인젝션출력사용선택"*/, controller.recent_data[152], 352, true, items);
        }
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // Injection stop temperature at 353, 0.1–150.0 ℃ in tenths.
            ParameterSetupControllerValue(sender/*"인젝션출력 정지온도"*/, "℃", 353, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }
        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            // Injection stop deviation at 354, 0.1–10.0 ℃.
            ParameterSetupControllerValue(sender/*"인젝션출력정지편차"*/, "℃", 354, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }
        private void btnMOTORProtectiontemp_Click(object sender, RoutedEventArgs e)
        {
            // Motor protection temperature at 358, 0.1–150.0 ℃.
            ParameterSetupControllerValue(sender/*"모터보호온도"*/, "℃", 358, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }
        private void btnMOTOR_75Dev_Click(object sender, RoutedEventArgs e)
        {
            // Motor protection deviations at 359–361 share the range 0.1–30.0 ℃.
            ParameterSetupControllerValue(sender/*"모터보호_75%이하편차"*/, "℃", 359, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
        }
        private void btnMOTOR_50Dev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender/*"모터보호_50%이하편차"*/, "℃", 360, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
        }
        private void btnMOTOR_StopDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender/*"모터보호_정지온도편차"*/, "℃", 361, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
        }

        /// <summary>
        /// AO1 source codes: 0 control temperature, 1 LP, 2 HP; AO2 below offers the same list at
        /// address 370.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");
            SetupControllerListValue("AO1", controller.recent_data[169], 369, true, items);
        }
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");
            SetupControllerListValue("AO2", controller.recent_data[170], 370, true, items);
        }
        private void btnAO1Outputcorr_Click(object sender, RoutedEventArgs e)
        {
            // Output correction uses factor 1.0 and whole-number limits −10 to 10 at address 373;
            // AO2 uses 374.
            ParameterSetupControllerValue(sender/*"AO1 출력보정"*/, "℃", 373, 1.0, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btnAO2Outputcorr_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender/*"AO2 출력보정"*/, "℃", 374, 1.0, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Temperature upper and lower limits at 377 and 378 share the range −50.0 to 100.0 ℃.
            ParameterSetupControllerValue(sender/*"온도 상한 설정"*/, "℃", 377, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender/*"온도 하한 설정"*/, "℃", 378, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Pressure upper and lower limits at 379 and 380 share −1.0 to 50.0 bar.
            ParameterSetupControllerValue(sender/*"압력 상한 설정"*/, "bar", 379, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender/*"압력 하한 설정"*/, "bar", 380, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        /* 제상 */
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // Defrost type codes 0–3: unused, heater, natural, hot gas; address 381.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            SetupControllerListValue(Res2Str("defrost_type")/*"제상형태"*/, controller.recent_data[181], 381, true, items);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            // Defrost start mode codes 0–3: cycle, input, cycle count, compressor run time;
            // address 382.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            items.Add(2, Res2Str("cycle_count"));
            items.Add(3, Res2Str("comp_run_time"));
            SetupControllerListValue(Res2Str("defrosting")/*"제상운전"*/, controller.recent_data[182], 382, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle in whole hours 1–24 at address 383.
            ParameterSetupControllerValue(sender/*"제상주기"*/, Res2Str("hours")/*"hour"*/, 383, 1, Range2Str("1~24", Res2Str("hours")), 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost duration in minutes 1–60 at address 384.
            ParameterSetupControllerValue(sender/*"제상시간"*/, Res2Str("minute")/*"min"*/, 384, 1, Range2Str("1~60", Res2Str("minute")), 1, 60);
        }

        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            // Number of defrosts 1–10 at 385, the same count range as the ten schedule steps.
            ParameterSetupControllerValue(sender/*"제상횟수"*/, Res2Str("count"), 385, 1, Range2Str("1~10", Res2Str("count")), 1, 10);
        }

        /// <summary>
        /// 제상 스케쥴 창 띄우기
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Opens the schedule dialog modally. The field is set before ShowDialog so UpdateUI can
        /// feed the chart while the dialog is open, and reset to null afterwards so later frames
        /// skip the closed window. Each call builds a new window and subscribes ChangeDefrostTime
        /// to its chart, so step edits made there arrive in this class.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            // Chart settings are applied before ShowDialog, since ShowDialog does not return until
            // the window closes.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            // Owner makes the dialog a child of the window from XProtocolManager, which keeps it
            // above that window.
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 제상 시간 변경
        /// </summary>
        /// <param name="buffer"></param>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // Receives step edits from the chart. While the controller reports IsRunning the
            // change is refused with an error box and nothing is written.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Buffer layout read below: bytes 0–1 a UInt16 converter ID in machine byte order
            // (little-endian on usual Windows hardware, so 0x05,0x00 gives 5), byte 2 controller
            // ID, 3 equipment number, 4 step count, 5 hour, 6 minute; at least seven bytes are
            // needed.
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// 제상시간 변경 요청
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Any exception from the lookup or the writes is logged with the class and method name
            // and the stack trace and not rethrown, so the caller sees no failure.
            try
            {
                // With no controller nothing is written and no message is shown.
                if (controller != null)
                {
                    UInt16 address_defrost_hour = 0;
                    UInt16 address_defrost_minute = 0;

                    // Maps step number to a pair of addresses: hour at 385 + count and minute at
                    // 395 + count, for count 1 to 10. Example: count 3 gives 388 and 398.
                    switch (count)
                    {
                        case 1:
                            address_defrost_hour = 386/*제상시간Step1_H*/;
                            address_defrost_minute = 396/*제상시간Step1_M*/;
                            break;
                        case 2:
                            address_defrost_hour = 387/*제상시간Step2_H*/;
                            address_defrost_minute = 397/*제상시간Step2_M*/;
                            break;
                        case 3:
                            address_defrost_hour = 388/*제상시간Step3_H*/;
                            address_defrost_minute = 398/*제상시간Step3_M*/;
                            break;
                        case 4:
                            address_defrost_hour = 389/*제상시간Step4_H*/;
                            address_defrost_minute = 399/*제상시간Step4_M*/;
                            break;
                        case 5:
                            address_defrost_hour = 390/*제상시간Step5_H*/;
                            address_defrost_minute = 400/*제상시간Step5_M*/;
                            break;
                        case 6:
                            address_defrost_hour = 391/*제상시간Step6_H*/;
                            address_defrost_minute = 401/*제상시간Step6_M*/;
                            break;
                        case 7:
                            address_defrost_hour = 392/*제상시간Step7_H*/;
                            address_defrost_minute = 402/*제상시간Step7_M*/;
                            break;
                        case 8:
                            address_defrost_hour = 393/*제상시간Step8_H*/;
                            address_defrost_minute = 403/*제상시간Step8_M*/;
                            break;
                        case 9:
                            address_defrost_hour = 394/*제상시간Step9_H*/;
                            address_defrost_minute = 404/*제상시간Step9_M*/;
                            break;
                        case 10:
                            address_defrost_hour = 395/*제상시간Step10_H*/;
                            address_defrost_minute = 405/*제상시간Step10_M*/;
                            break;
                    }

                    // Format arguments 0, 1 and 2 are count, hour and minute, in that order.
                    string msg = string.Format(Res2Str("change_defrost_time")/*"{0}번 제상시간 {1}{2}에서 변경"*/, count, hour, minute);
                    // Hour is written first without a message, then minute with the message, so
                    // the message goes with the second write only.
                    SetValueForController(address_defrost_hour, hour);
                    SetValueForController(address_defrost_minute, minute, msg);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_SCCoolerHanbell1cyclesTempPressNTCV111::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Delay after air blow in minutes 1–360 at 406, unused when recent_data[206] is 0.
            SetupControllerValue_SingleMatchedValue(sender/*"송풍후지연"*/, Res2Str("minute")/*"min"*/, 406, 1, Range2Str("1~360", Res2Str("minute")), 1, 360, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[206] == 0/*isMatched*/);
        }

        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Delay after cooling at 407, same range, checked against recent_data[207].
            SetupControllerValue_SingleMatchedValue(sender/*"냉각후지연"*/, Res2Str("minute")/*"min"*/, 407, 1, Range2Str("1~360", Res2Str("minute")), 1, 360, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[207] == 0/*isMatched*/);
        }

        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Up to 240 minutes at 408, unused checked at recent_data[208].
            SetupControllerValue_SingleMatchedValue(sender/*"고압력시송풍지연"*/, Res2Str("minute")/*"min"*/, 408, 1, Range2Str("1~240", Res2Str("minute")), 1, 240, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[208] == 0/*isMatched*/);
        }

        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            // Oil fan temperature in tenths, −45.0 to 100.0 ℃, at 409; its deviation follows at
            // 410.
            ParameterSetupControllerValue(sender/*"오일팬온도설정"*/, "℃", 409, 10, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Oil fan deviation 0.1–9.9 ℃ at 410.
            ParameterSetupControllerValue(sender/*"오일팬온도편차설정"*/, "℃", 410, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        //저압보호 사용선택

        private void btnLowPressProtect_Click(object sender, RoutedEventArgs e)
        {
            // LP protection threshold 0.1–10.0 bar in tenths at 411, raw 0 meaning unused via
            // recent_data[211].
            SetupControllerValue_SingleMatchedValue(sender/*"LP보호사용선택"*/, "Bar", 411, 10, Range2Str("0.1~10.0", "Bar"), 0.1, 10, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[211] == 0/*isMatched*/);
        }
        private void btnLowPressProtectdev_Click(object sender, RoutedEventArgs e)
        {
            // LP protection deviation 0.1–5.0 bar at 412.
            ParameterSetupControllerValue(sender/*"LP보호온도"*/, "Bar", 412, 10, Range2Str("0.1~5.0", "Bar"), 0.1, 5);
        }
        //P용 HMS압력 설정
        private void btnPress_HMSPress_Click(object sender, RoutedEventArgs e)
        {
            // HMS pressure 0.1–20.0 bar at 413, raw 0 as unused via recent_data[213].
            SetupControllerValue_SingleMatchedValue(sender/*"HMS압력설정"*/, "Bar", 413, 10, Range2Str("0.1~20.0", "Bar"), 0.1, 20, true/*isUsedMatchedValue*/, 0/*matched_value*/, Res2Str("unused"), controller.recent_data[213] == 0/*isMatched*/);
        }
        private void btnPress_HMSPressdev_Click(object sender, RoutedEventArgs e)
        {
            // HMS pressure deviation 0.1–10.0 bar at 414.
            ParameterSetupControllerValue(sender/*"HMS압력편차"*/, "Bar", 414, 10, Range2Str("0.1~10.0", "Bar"), 0.1, 10);
        }
        //P용 BYPASS압력 설정

        private void btnBypasspress_Click(object sender, RoutedEventArgs e)
        {
            // Bypass pressure 0.1–10.0 bar at 415, with no unused option.
            ParameterSetupControllerValue(sender/*"BYPASS압력설정"*/, "Bar", 415, 10, Range2Str("0.1~10.0", "Bar"), 0.1, 10);
        }
        private void btnBypasspressdev_Click(object sender, RoutedEventArgs e)
        {
            // Bypass pressure deviation 0.1–5.0 bar at 416.
            ParameterSetupControllerValue(sender/*"BYPASS압편차력설정"*/, "Bar", 416, 10, Range2Str("0.1~5.0", "Bar"), 0.1, 5);
        }
        //모터보호 냉각온도
        private void btnMOTORCoolTemp_Click(object sender, RoutedEventArgs e)
        {
            // Motor cooling temperature 0–150.0 ℃ in tenths at address 423.
            ParameterSetupControllerValue(sender/*"모터보호 냉각온도"*/, "℃", 423, 10, Range2Str("0.~150.0", "℃"), 0, 150);
        }

        //모터보호냉각편차
        private void btnMOTORCoolDev_Click(object sender, RoutedEventArgs e)
        {
            // Motor cooling deviation 0.1–20.0 ℃ at 424.
            ParameterSetupControllerValue(sender/*"모터보호 냉각편차"*/, "℃", 424, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20);
        }

        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            // Product type: 0 unit cooler, 1 chiller, at address 425 with the current code from
            // recent_data[225].
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("chiller"));
            SetupControllerListValue(Res2Str("product_select")/*"제품선택"*/, controller.recent_data[225], 425, true, items);
        }

        public override void InitializeUI()
        {
            // Hands initialization to the same model instance the XAML binds to and UpdateUI
            // writes into.
            model.Init();
        }
    }
}
