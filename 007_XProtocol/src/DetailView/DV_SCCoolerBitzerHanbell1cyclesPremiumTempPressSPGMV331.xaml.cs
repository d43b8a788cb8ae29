/*
 * A WPF detail view for one refrigeration controller. UpdateUI takes each received byte frame and
 * hands it to a model taken from the XAML resources. It then switches the named animations on or
 * off from the model's output flags. While the defrost schedule dialog is open, it also pushes the
 * current time and the ten defrost step times into that dialog's chart. Nearly every other method
 * is a click handler that opens a setup dialog for one controller address, giving it a title, the
 * current value, a unit, a scale, a range text and numeric bounds; the current raw value is always
 * read from controller.recent_data at the address minus 200, so address 264 reads recent_data[64].
 * Several bounds depend on the model's ControlType and Screw, and the run/stop thresholds bound
 * each other into one ordered chain.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

using XControls;

using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331 : BaseDetailView
    {
        /// <summary>
        /// View model fetched from the XAML resource keyed "model". UpdateUI and most click
        /// handlers read the decoded frame values from it, so Init must have run before either is
        /// used.
        /// </summary>
        private DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model model;
        /// <summary>
        /// Set only while the defrost schedule dialog is showing, from just before ShowDialog until
        /// it returns. UpdateUI tests it for null to decide whether to feed the chart.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        #region constructor

        /// <summary>
        /// Builds the XAML tree and then fetches the model. No controller is assigned in this
        /// constructor, so ControllerName is copied only if the base controller field already holds
        /// one.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331()
        {
            this.InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// InitializeComponent must come before Init, because Init looks up the "model" resource
        /// that the XAML markup defines.
        /// </summary>
        public DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331(Common.Controller ctrl)
        {
            this.InitializeComponent();

            this.Init();

            this.controller = ctrl; 

            // Init runs again now that controller holds ctrl. The first call ran before the
            // assignment, so this second call is the one that copies ctrl.Name into the model.
            this.Init();
        }

        #endregion
        
        /// <summary>
        /// H/W Display 여부
        /// </summary>
        /// <param name="el"></param>
        /// <param name="b"></param>
        public void ShowUI(UIElement el, bool b)
        {
            // CheckAccess is true only on the thread that owns el. A WPF element may be changed
            // only there, so calls from other threads take the else branch.
            if (el.CheckAccess() == true)
            {
                if (b == true)
                {
                    el.Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so the element also gives up the space it took
                    // in the layout.
                    el.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // From a foreign thread, the same call is queued on el's dispatcher without
                // waiting. When it runs there, CheckAccess is true and the first branch sets the
                // visibility, so the change can land after this method has already returned.
                el.Dispatcher.BeginInvoke(new ShowUIDelegate(ShowUI), el, b);
            }
        }

        /// <summary>
        /// Delegate type matching ShowUI's signature. It lets ShowUI be handed to
        /// Dispatcher.BeginInvoke together with its two arguments.
        /// </summary>
        private delegate void ShowUIDelegate(UIElement el, bool b);

        private void Init()
        {
            // The as-cast yields null if the resource is missing or of another type. In that case
            // every later model access in this class throws.
            this.model = this.Resources["model"] as DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model;

            // ControllerName is copied only when a controller is present. With none, the model
            // keeps the name it already had.
            if (this.controller != null)
            {
                this.model.ControllerName = this.controller.Name;
            }
        }

        /// <summary>
        /// Runs once per received frame. While the schedule dialog is open, it reads data[4],
        /// data[6] and data[266] directly, so the frame must then hold at least 267 bytes.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // The frame is decoded first, because the animation flags and DefrostCount step values
            // below come from the model. Reading them before Update would show the previous frame.
            this.model.Update(data);

            // Defrost, evaporator fan and solenoid valve each follow a single output flag from the
            // model.
            this.UpdateAnimation(this.ani, "Defrost", this.model.DO_Defrost);
            this.UpdateAnimation(this.ani, "Evaporator", this.model.DO_Fan);
            this.UpdateAnimation(this.ani, "SolenoidValve", this.model.DO_SV);
            // Compressor and Pipe share one condition: they animate when any of DO_CMain, DO_CY or
            // DO_CD is set. For example, DO_CY alone true with the other two false still animates
            // both.
            this.UpdateAnimation(this.ani, "Compressor", this.model.DO_CMain || this.model.DO_CY || this.model.DO_CD);
            this.UpdateAnimation(this.ani, "Pipe", this.model.DO_CMain || this.model.DO_CY || this.model.DO_CD);
            // The condenser animates when any of the four condenser fan outputs DO_CF1 to DO_CF4
            // is on, so a single running fan is enough.
            this.UpdateAnimation(this.ani, "Condensor", this.model.DO_CF1 || this.model.DO_CF2 || this.model.DO_CF3 || this.model.DO_CF4);

            // 제어기 제상 스케줄 창이 열린 상태라면
            if (this.defrostScheduleWnd != null)
            {
                // Bytes 4 and 6 of the raw frame go straight to SetCurrentTime without passing
                // through the model.
                this.defrostScheduleWnd.scheduleChart.SetCurrentTime(data[4], data[6]);

                // Steps 1 to 10 each pass the model's hour and minute, cast to byte for
                // SetDefrostTime, plus the same raw frame byte 266. Ten steps match
                // IsUsedSchedule10, which is set when the window opens.
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, (byte)this.model.DefrostCount_Step1Hour, (byte)this.model.DefrostCount_Step1Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, (byte)this.model.DefrostCount_Step2Hour, (byte)this.model.DefrostCount_Step2Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, (byte)this.model.DefrostCount_Step3Hour, (byte)this.model.DefrostCount_Step3Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, (byte)this.model.DefrostCount_Step4Hour, (byte)this.model.DefrostCount_Step4Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, (byte)this.model.DefrostCount_Step5Hour, (byte)this.model.DefrostCount_Step5Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, (byte)this.model.DefrostCount_Step6Hour, (byte)this.model.DefrostCount_Step6Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, (byte)this.model.DefrostCount_Step7Hour, (byte)this.model.DefrostCount_Step7Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, (byte)this.model.DefrostCount_Step8Hour, (byte)this.model.DefrostCount_Step8Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, (byte)this.model.DefrostCount_Step9Hour, (byte)this.model.DefrostCount_Step9Min, data[266]);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(10, (byte)this.model.DefrostCount_Step10Hour, (byte)this.model.DefrostCount_Step10Min, data[266]);
            }
        }

        #region UI 이벤트 핸들러

        /// <summary>
        /// [OFF/ON] - 강제 OFF
        /// [ON/OFF] - 강제 ON
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read and nothing to write to. The
            // user gets an error box and the click does nothing more.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            // The power toggle targets address 244 and passes its current raw value from
            // recent_data[44], with 1 as the last argument.
            this.SetupChangePowerValue(244, (ushort)this.controller.recent_data[44], 1);
        }

        /// <summary>
        /// 제 상 바로실행
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same controller guard as the power image, with the same error box.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            // Uses the same address 244 and recent_data[44] as the power toggle. The call goes to
            // SetupChangeDefrostValue instead, and its last argument is 2.
            this.SetupChangeDefrostValue(244, (ushort)this.controller.recent_data[44], 2);
        }

        /// <summary>
        /// 50% Run
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            string text;
            // PRESSURE and TEMP_PRESS share the bar ranges, and TEMPERATURE uses ℃. Any other
            // ControlType value matches neither branch, so the click has no effect.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE || model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // The 50% run threshold must lie above the low-pressure setting and may not exceed
                // the 75% stop threshold. With Setting_LP 2.0 and Setting_75_50_Stop 3.5, the
                // dialog accepts 2.1~3.5 bar. The same bounds are given once as display text and
                // once as numeric min and max.
                text = Range2Str($"{model.Setting_LP + 0.1:F1}~{model.Setting_75_50_Stop:F1}", "bar");
                // Address 258. Every one-decimal setting in this view passes 10 in this position,
                // and every whole-number setting passes 1.0.
                SetupControllerValue(Res2Str("fifty_percent_run"), $"{model.Setting_50_10_Run:F1}bar", "bar", 258, 10, text, model.Setting_LP + 0.1, model.Setting_75_50_Stop);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                // In temperature mode the lower bound follows Setting_Temp instead of Setting_LP.
                // For example, Setting_Temp -20.0 gives a minimum of -19.9 ℃.
                text = Range2Str($"{model.Setting_Temp + 0.1:F1}~{model.Setting_75_50_Stop:F1}", "℃");
                SetupControllerValue(Res2Str("fifty_percent_run"), $"{model.Setting_50_10_Run:F1}℃", "℃", 258, 10, text, model.Setting_Temp + 0.1, model.Setting_75_50_Stop);
            }
        }

        /// <summary>
        /// 75% Stop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            string text;
            // Same mode split as 50% run: bar in the pressure modes, ℃ in temperature mode, and
            // nothing for any other mode.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE || model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // 75% stop may equal 50% run but must stay 0.1 below 75% run. With 50% run at 3.0
                // and 75% run at 4.0, the allowed range is 3.0~3.9.
                text = Range2Str($"{model.Setting_50_10_Run:F1}~{(model.Setting_75_50_Run - 0.1):F1}", "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), $"{model.Setting_75_50_Stop:F1}bar", "bar", 259, 10, text, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                text = Range2Str($"{model.Setting_50_10_Run:F1}~{(model.Setting_75_50_Run - 0.1):F1}", "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), $"{model.Setting_75_50_Stop:F1}℃", "℃", 259, 10, text, model.Setting_50_10_Run, model.Setting_75_50_Run - 0.1);
            }
        }

        /// <summary>
        /// 75% RUN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            string text;
            // Address 260 follows the same mode split as its neighbours 258, 259 and 261.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE || model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // 75% run starts 0.1 above 75% stop and may reach 100% stop. For example, 75% stop
                // 3.5 and 100% stop 5.0 give 3.6~5.0.
                text = Range2Str($"{model.Setting_75_50_Stop + 0.1:F1}~{model.Setting_100_Stop:F1}", "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), $"{model.Setting_75_50_Run:F1}bar", "bar", 260, 10, text, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                text = Range2Str($"{model.Setting_75_50_Stop + 0.1:F1}~{model.Setting_100_Stop:F1}", "℃");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), $"{model.Setting_75_50_Run:F1}℃", "℃", 260, 10, text, model.Setting_75_50_Stop + 0.1, model.Setting_100_Stop);
            }
        }

        /// <summary>
        /// 100% Stop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            string text;
            // Address 261, with the usual PRESSURE/TEMP_PRESS versus TEMPERATURE split.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE || model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // 100% stop ranges from 75% run up to 0.1 below 100% run. Together the handlers
                // keep the chain LP or Temp < 50% run ≤ 75% stop < 75% run ≤ 100% stop < 100% run,
                // with each bound read from the model at click time.
                text = Range2Str($"{model.Setting_75_50_Run:F1}~{(model.Setting_100_Run - 0.1):F1}", "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), $"{model.Setting_100_Stop:F1}bar", "bar", 261, 10, text, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                text = Range2Str($"{model.Setting_75_50_Run:F1}~{(model.Setting_100_Run - 0.1):F1}", "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), $"{model.Setting_100_Stop:F1}℃", "℃", 261, 10, text, model.Setting_75_50_Run, model.Setting_100_Run - 0.1);
            }
        }

        /// <summary>
        /// 100% RUN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            string text;
            // Top of the chain at address 262, which has no higher neighbour to bound it.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE || model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // The upper bound is fixed at 15.0 bar here and at 100.0 ℃ in the temperature
                // branch. The lower bound is 0.1 above 100% stop, so 100% stop at 5.0 gives
                // 5.1~15.0 bar.
                text = Range2Str($"{model.Setting_100_Stop + 0.1:F1}~15.0", "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), $"{model.Setting_100_Run:F1}bar", "bar", 262, 10, text, model.Setting_100_Stop + 0.1, 15.0);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                text = Range2Str($"{model.Setting_100_Stop + 0.1:F1}~100.0", "℃");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), $"{model.Setting_100_Run:F1}℃", "℃", 262, 10, text, model.Setting_100_Stop + 0.1, 100.0);
            }
        }

        /// <summary>
        /// 온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // The set temperature is editable only in TEMPERATURE and TEMP_PRESS, so a click in
            // PRESSURE mode does nothing.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                // In pure temperature mode the set point must stay 0.1 below 50% run. For example,
                // 50% run at -10.0 gives -45.0~-10.1 ℃.
                string text = Range2Str($"-45.0~{(model.Setting_50_10_Run - 0.1):F1}", "℃");
                SetupControllerValue(Res2Str("set_temp"), $"{model.Setting_Temp:F1}℃", "℃", 255, 10, text, -45.0, model.Setting_50_10_Run - 0.1);
            }
            else if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // In TEMP_PRESS the run/stop chain is in bar, so the temperature is not tied to it
                // and gets the fixed -45.0~100.0 ℃ range.
                SetupControllerValue(Res2Str("set_temp"), $"{model.Setting_Temp:F1}℃", "℃", 255, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
            }
        }

        /// <summary>
        /// 온도편차
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation uses a fixed 0.1~9.9 ℃ band at address 256, whatever the ControlType.
            SetupControllerValue(Res2Str("temper_dev"), $"{model.Setting_TempDev:F1}℃", "℃", 256, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// LP DLT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // LP is editable only in the pressure modes, so a click in TEMPERATURE mode does
            // nothing.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.PRESSURE || model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMP_PRESS)
            {
                // The lower limit is -1.0 bar and the upper limit is 0.1 below 50% run. This
                // mirrors the lower bound that 50% run takes from Setting_LP.
                string text = Range2Str($"-1.0~{(model.Setting_50_10_Run - 0.1):F1}", "bar");
                SetupControllerValue(Res2Str("lp_set"), $"{model.Setting_LP:F1}bar", "bar", 257, 10, text, -1.0, model.Setting_50_10_Run - 0.1);
            }
        }

        /// <summary>
        /// 정전복귀
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Outage recovery is 1~250 s at address 248. The trailing arguments pair the value 0.0
            // with the "unused" label. The final flag is true exactly when recent_data[48] holds
            // 0, that is, when the setting currently has that value.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.ParamSetting_OutageRecovery, Res2Str("sec"), 248, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[48] == 0 ? true : false);
        }

        /// <summary>
        /// STOP 지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as outage recovery, for address 249 with the flag taken from
            // recent_data[49].
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), model.ParamSetting_StopDelay, Res2Str("sec"), 249, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[49] == 0 ? true : false);
        }

        /// <summary>
        /// COMP 지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Compressor delay at 250, again 1~250 s with 0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), model.ParamSetting_CompDelay, Res2Str("sec"), 250, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[50] == 0 ? true : false);
        }

        /// <summary>
        /// COMP 재투입
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Unlike its neighbours, compressor restart allows up to 600 s.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), model.ParamSetting_CompRestart, Res2Str("sec"), 251, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[51] == 0 ? true : false);
        }

        /// <summary>
        /// FAN 지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Condenser fan delay at 252, the last of the 248–252 delay block.
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), model.ParamSetting_CFDelay, Res2Str("sec"), 252, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[52] == 0 ? true : false);
        }

        /// <summary>
        /// ECO 출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            // The option labels depend on the screw model: HANBELL offers 50% where the other
            // models offer 75%.
            if (model.Screw == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.SCREW_MODEL.HANBELL)
            {
                // Codes 0, -1 and -2 name list choices, while positive values from 1 to 60 are
                // minutes. The raw recent_data[54] is passed in as the current state.
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(-1, "50%");
                items.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), 254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, items, this.controller.recent_data[54]);
            }
            else
            {
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(-1, "75%");
                items.Add(-2, "100%");
                SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), model.ParamSetting_ECO, Res2Str("minute"), 254, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, items, this.controller.recent_data[54]);
            }
        }
        
        /// <summary>
        /// DI6
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            // DI6 chooses between OFS (0) and MPV (1). The oil flow alarm handler reads the same
            // byte, recent_data[196], to pick its title.
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFS");
            items.Add(1, "MPV");
            // Address 396, read back from recent_data[196].
            this.SetupControllerListValue("DI6", this.controller.recent_data[196], 396, true, items);
        }

        /// <summary>
        /// 제어방식
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            // Control method codes are 0 pressure, 1 temperature and 2 both. The mode that
            // model.ControlType reports decides which branches the run/stop, temperature, LP and
            // stop-type handlers take.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("temper_pressure"));
            // Written to address 263, with the current value from recent_data[63].
            this.SetupControllerListValue(Res2Str("control_method"), this.controller.recent_data[63], 263, true, items);
        }

        /// <summary>
        /// 송풍방식
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            
            // 0:수동, 1:자동
            this.SetupControllerListValue(Res2Str("airblowing"), this.controller.recent_data[64], 264, true, items);
        }

        /// <summary>
        /// 응축기팬 스템
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));

            // 0:미사용, 1:1STEP, 2:2STEP, 3:3STEP, 4:4STEP
            this.SetupControllerListValue(Res2Str("condenser_fan_step"), this.controller.recent_data[65], 265, true, items);
        }

        /// <summary>
        /// 응축기팬 스위칭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            // 0:순차 절환, 1:일괄 절환
            this.SetupControllerListValue(Res2Str("condenser_fan_shift"), this.controller.recent_data[66], 266, true, items);
        }

        /// <summary>
        /// 응축기팬 HP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            // Condenser fan HP at 267 accepts -1.0~50.0 bar. The current value is passed as
            // model.OS_CFHP as it stands, without being formatted here.
            SetupControllerValue(Res2Str("condenser_fan_hp"), model.OS_CFHP, "bar", 267, 10, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// 응축기팬 DEV
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            // Deviation for the condenser fan HP, 0.1~5.0 bar at 268.
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), model.OS_CFHPDev, "bar", 268, 10, Range2Str("0.1~5.0", "bar"), 0.1, 5.0);
        }

        /// <summary>
        /// 저압 압력 센서/수동
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPPressure_Click(object sender, RoutedEventArgs e)
        {
            // 0:센서, 1:수동
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure_sensor"));
            items.Add(1, Res2Str("record"));

            // Unlike the other list settings, this one calls XProtocolManager directly and passes
            // onPreSetup as a callback. That callback is what ties address 269 to 318.
            XProtocolManager.Instance().ChangeControllerListValueSetup(this.controller, Res2Str("lp"), this.controller.recent_data[69], 269, items, true, onPreSetup);
        }

        /// <summary>
        /// Callback for the LP list setup. It writes 0 to the partner address when 1 is chosen at
        /// either 269 or 318, so the two never stay at 1 together.
        /// </summary>
        private void onPreSetup(object sender, ControllerSetupArgs e)
        {
            // The controller is compared with an object-typed sender, which is a reference check.
            // Setups for other controllers are therefore ignored.
            if (this.controller == sender)
            {
                if (e.Address == 269 && e.Value == 1.0)
                {
                    // Choosing 1 at 269 clears 318, the MP sensor flag edited by
                    // btnSetupMPSensor_Click.
                    SetValueForController(318, 0.0);
                }
                else if (e.Address == 318 && e.Value == 1.0)
                {
                    // The reverse case: 1 at 318 clears 269. A value of 0 at either address writes
                    // nothing.
                    SetValueForController(269, 0.0);
                }
            }
        }

        /// <summary>
        /// 고압 압력 센서/수동
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPPressure_Click(object sender, RoutedEventArgs e)
        {
            // 0:센서, 1:수동
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("pressure_sensor"));
            items.Add(1, Res2Str("record"));

            // HP sensor/manual at 270. No interlock callback is attached, unlike the LP entry
            // above.
            this.SetupControllerListValue(Res2Str("hp"), this.controller.recent_data[70], 270, true, items);
        }

        /// <summary>
        /// 제품선택
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupProduct_Click(object sender, RoutedEventArgs e)
        {
            // 0:유니트쿨러, 1:칠러
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unit_cooler"));
            items.Add(1, Res2Str("chiller"));

            // Product choice at 271, read back from recent_data[71].
            this.SetupControllerListValue(Res2Str("product_select"), this.controller.recent_data[71], 271, true, items);
        }

        /// <summary>
        /// 스크류 모델
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            // 0:CSH, 1:HS64, 2:HS74, 3:HANBELL
            ListValueItems items = new ListValueItems();
            items.Add(0, "CSH");
            items.Add(1, "HS64");
            items.Add(2, "HS74");
            items.Add(3, Res2Str("hanbell"));

            // Screw model at 272. The ECO output and hot gas compressor handlers compare
            // model.Screw with SCREW_MODEL.HANBELL to pick their labels.
            this.SetupControllerListValue(Res2Str("screw_model"), this.controller.recent_data[72], 272, true, items);
        }

        /// <summary>
        /// 압축기 구동방식
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            // 0:YD 방식, 1:PW 방식
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("yd_type"));
            items.Add(1, Res2Str("pw_type"));

            // Compressor drive type at 273. The YD switching time follows at 274.
            this.SetupControllerListValue(Res2Str("comp_run_type"), this.controller.recent_data[73], 273, true, items);
        }

        /// <summary>
        /// YD방식 절환시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {
            // YD switching time is in tenths: 0.1~30.0 s with scale 10. The value 0 pairs with the
            // unused label and is checked against recent_data[74].
            SetupControllerValue_SingleMatchedValue(Res2Str("yd_switching_time"), model.CompControl_YDSwitch, Res2Str("sec"), 274, 10, Range2Str("0.1~30.0", Res2Str("sec")), 0.1, 30.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[74] == 0 ? true : false);
        }

        /// <summary>
        /// STEP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // Step run mode at 275, with two choices labelled from resource keys.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("step1_2"));
            items.Add(1, Res2Str("step3_2"));
            this.SetupControllerListValue(Res2Str("step_run"), this.controller.recent_data[75], 275, true, items);
        }

        /// <summary>
        /// 50%RUN시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            // Minutes rather than seconds, 1~240, at address 276. The title reuses the
            // "fifty_percent_run" key of the 50% run threshold at 258.
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), model.CompControl_50Run, Res2Str("minute"), 276, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[76] == 0 ? true : false);
        }

        /// <summary>
        /// 시작시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            // Start time at 277, then the step delays at 278 to 281.
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), model.CompControl_StartTime, Res2Str("sec"), 277, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[77] == 0 ? true : false);
        }

        /// <summary>
        /// 1STEP지연시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            // Step 1 delay stops at 250 s.
            SetupControllerValue_SingleMatchedValue(Res2Str("step1_delay_time"), model.CompControl_Step1Delay, Res2Str("sec"), 278, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[78] == 0 ? true : false);
        }

        /// <summary>
        /// 2STEP지연시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            // Steps 2 to 4 allow up to 600 s.
            SetupControllerValue_SingleMatchedValue(Res2Str("step2_delay_time"), model.CompControl_Step2Delay, Res2Str("sec"), 279, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[79] == 0 ? true : false);
        }

        /// <summary>
        /// 3STEP지연시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step3_delay_time"), model.CompControl_Step3Delay, Res2Str("sec"), 280, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[80] == 0 ? true : false);
        }

        /// <summary>
        /// 4STEP지연시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("step4_delay_time"), model.CompControl_Step4Delay, Res2Str("sec"), 281, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[81] == 0 ? true : false);
        }

        /// <summary>
        /// 정지&시작 출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            // Stop-and-start output lives at 391, away from the 27x block, and is read back from
            // recent_data[191]. Its range is 1~360 s.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), model.CompControl_StopAndStartOut, Res2Str("sec"), 391, 1.0, Range2Str("1~360", Res2Str("sec")), 1.0, 360.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[191] == 0 ? true : false);
        }

        /// <summary>
        /// 운전시 LSV출력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLSVOutAtStart_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // LSV output during running sits at 253, between the delay block ending at 252 and the
            // ECO output at 254.
            this.SetupControllerListValue(Res2Str("lsv_out_at_start"), this.controller.recent_data[53], 253, true, items);
        }

        /// <summary>
        /// 정지형식
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            // Only label 1 changes with the mode: temperature in TEMPERATURE mode, pressure in
            // every other mode. Both lists write codes 0–2 to address 399.
            if (model.ControlType == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.CONTROL_TYPE.TEMPERATURE)
            {
                items.Add(0, Res2Str("time")); // 0:시간
                items.Add(1, Res2Str("temper")); // 1:온도
                items.Add(2, Res2Str("time_temp")); // 2:시간/온도
                this.SetupControllerListValue(Res2Str("stop_type"), this.controller.recent_data[199], 399, true, items);
            }
            else
            {
                items.Add(0, Res2Str("time")); // 0:시간
                items.Add(1, Res2Str("pressure")); // 1:압력
                items.Add(2, Res2Str("time_press")); // 2:시간/압력	
                this.SetupControllerListValue(Res2Str("stop_type"), this.controller.recent_data[199], 399, true, items);
            }
        }

        /// <summary>
        /// AB. PUMP 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            // The title comes from model.ETC_DI1_Name, the same name used for the airblow delay at
            // 353, so the label follows whatever the model reports for DI1.
            SetupControllerValue_SingleMatchedValue(model.ETC_DI1_Name, model.AlarmSetting_AirblowPump, Res2Str("sec"), 289, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[89] == 0 ? true : false);
        }

        /// <summary>
        /// COMP 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            // Compressor alarm at 290. The alarm delays 289 to 307 map one-to-one onto
            // recent_data[89] to [107].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), model.AlarmSetting_Comp, Res2Str("sec"), 290, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[90] == 0 ? true : false);
        }

        /// <summary>
        /// LP 입력 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), model.AlarmSetting_LPIn, Res2Str("sec"), 291, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[91] == 0 ? true : false);
        }

        /// <summary>
        /// HP 입력 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), model.AlarmSetting_HPIn, Res2Str("sec"), 292, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[92] == 0 ? true : false);
        }

        /// <summary>
        /// INT 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), model.AlarmSetting_INT, Res2Str("sec"), 293, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[93] == 0 ? true : false);
        }

        /// <summary>
        /// OIL 유압 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            // The title follows DI6 (recent_data[196]): 0 shows the oil flow alarm text, and any
            // other value shows MPV. Address 294 and the range are the same either way.
            if (controller.recent_data[196] == 0)
            {
                SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), model.AlarmSetting_OFSMPV, Res2Str("sec"), 294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[94] == 0 ? true : false);
            }
            else
                SetupControllerValue_SingleMatchedValue("MPV", model.AlarmSetting_OFSMPV, Res2Str("sec"), 294, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[94] == 0 ? true : false);
        }

        /// <summary>
        /// OIL LEVEL 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            // Oil level alarm at 295, then oil DP at 296 and oil fan at 297.
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), model.AlarmSetting_OLS, Res2Str("sec"), 295, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[95] == 0 ? true : false);
        }

        /// <summary>
        /// OIL DP 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), model.AlarmSetting_ODS, Res2Str("sec"), 296, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[96] == 0 ? true : false);
        }
        
        /// <summary>
        /// OIL FAN 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), model.AlarmSetting_OilFan, Res2Str("sec"), 297, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[97] == 0 ? true : false);
        }

        /// <summary>
        /// 역상 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            // Reverse-phase alarm at 298.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), model.AlarmSetting_RP, Res2Str("sec"), 298, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[98] == 0 ? true : false);
        }

        /// <summary>
        /// 제상 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnDefrost_Click(object sender, RoutedEventArgs e)
        {
            // The defrost alarm at 299 uses the "defrost_sensing_time" title.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_sensing_time"), model.AlarmSetting_Defrost, Res2Str("sec"), 299, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[99] == 0 ? true : false);
        }

        /// <summary>
        /// REMOTE 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), model.AlarmSetting_Remote, Res2Str("sec"), 300, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[100] == 0 ? true : false);
        }

        /// <summary>
        /// 응축기팬#1 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            // Condenser fan alarms 1 to 4 take 301 to 304 in order.
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), model.AlarmSetting_CF1, Res2Str("sec"), 301, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[101] == 0 ? true : false);
        }

        /// <summary>
        /// 응축기팬#2 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), model.AlarmSetting_CF2, Res2Str("sec"), 302, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[102] == 0 ? true : false);
        }

        /// <summary>
        /// 응축기팬#3 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), model.AlarmSetting_CF3, Res2Str("sec"), 303, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[103] == 0 ? true : false);
        }

        /// <summary>
        /// 응축기팬#4 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), model.AlarmSetting_CF4, Res2Str("sec"), 304, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[104] == 0 ? true : false);
        }

        /// <summary>
        /// 수류 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Water flow alarm at 305, then supercooling at 306.
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), model.AlarmSetting_WaterFlow, Res2Str("sec"), 305, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[105] == 0 ? true : false);
        }

        /// <summary>
        /// 과냉각 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("supercooling_alarm"), model.AlarmSetting_Overcooling, Res2Str("sec"), 306, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[106] == 0 ? true : false);
        }

        /// <summary>
        /// LP UNSTEADY 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // The LP unstable alarm counts occurrences, 1~20, not seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), model.AlarmSetting_LPUnstable, Res2Str("count"), 307, 1.0, Range2Str("1~20", Res2Str("count")), 1.0, 20.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[107] == 0 ? true : false);
        }

        /// <summary>
        /// HP 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            // The HP alarm has no unused value. ParameterSetupControllerValue gets only the bounds
            // -1.1~50.0 bar at address 390.
            ParameterSetupControllerValue(Res2Str("hp_alarm"), model.AlarmSetting_HP, "bar", 390, 10, Range2Str("-1.1~50.0", "bar"), -1.1, 50.0);
        }

        /// <summary>
        /// DP 경보 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            // DP alarm set point, 0.1~10.0 bar with 0 as unused, at 308. Its delay is the separate
            // address 309.
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), model.AlarmSetting_DPSet, "bar", 308, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[108] == 0 ? true : false);
        }

        /// <summary>
        /// Delay for the DP alarm, 1~600 s at 309, with no unused value.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), model.AlarmSetting_DP, Res2Str("sec"), 309, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
        }

        /// <summary>
        /// MP 경보 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnMP_Click(object sender, RoutedEventArgs e)
        {
            // The MP alarm set point at 394 accepts 0.0 as an ordinary value and has no unused
            // value.
            ParameterSetupControllerValue(Res2Str("mp"), model.AlarmSetting_MPSet, "bar", 394, 10, Range2Str("0.0~10.0", "bar"), 0.0, 10.0);
        }

        /// <summary>
        /// MP alarm delay at 395, paired with the set point at 394.
        /// </summary>
        private void btnSetupWarnMPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mp_alarm"), model.AlarmSetting_MP, Res2Str("sec"), 395, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0);
        }

        /// <summary>
        /// 고온 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // 0 ℃ is a valid setting here, so the unused value is -451, which lies outside the
            // accepted -45.0~100.0 range. The flag compares the raw recent_data[110] with -451.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), model.AlarmSetting_HighTemp, "℃", 310, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0, true, -451.0, Res2Str("unused"), this.controller.recent_data[110] == -451 ? true : false);
        }

        /// <summary>
        /// 저온 경보
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            // Low-temperature alarm at 311, with the same -451 unused value, checked in
            // recent_data[111].
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), model.AlarmSetting_LowTemp, "℃", 311, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0, true, -451.0, Res2Str("unused"), this.controller.recent_data[111] == -451 ? true : false);
        }

        /// <summary>
        /// Oil high temperature at 397: 0~150.0 ℃ with -1 as unused, read back from
        /// recent_data[197]. The clicked element is passed in place of a title and current value,
        /// and the range text is a literal rather than built by Range2Str.
        /// </summary>
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 397, 10, "0~150.0℃", 0.0, 150.0, true, -1.0, Res2Str("unused"), this.controller.recent_data[197] == -1 ? true : false);
        }

        /// <summary>
        /// Deviation for the oil high-temperature alarm, 0.1~20.0 ℃ at 398.
        /// </summary>
        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 398, 10, Range2Str("0.1~20.0", "℃"), 0.1, 20.0);
        }

        private void btnSetupWarnSupercooling_Click(object sender, RoutedEventArgs e)
        {
            // The supercooling alarm at 400 spans -50.0~50.0 ℃, so its unused value is -501,
            // outside that range. It is read back from recent_data[200].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 400, 10, "-50.0~50.0℃", -50.0, 50.0, true, -501.0, Res2Str("unused"), this.controller.recent_data[200] == -501 ? true : false);
        }

        /// <summary>
        /// 저압압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Sensor enable flags occupy 312 to 319. LP is 312, read from recent_data[112].
            this.SetupControllerListValue(sender, this.controller.recent_data[112], 312, true, items);
        }

        /// <summary>
        /// 고압압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // HP sensor enable at 313.
            this.SetupControllerListValue(sender, this.controller.recent_data[113], 313, true, items);
        }

        /// <summary>
        /// OP압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOPSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // OP sensor enable at 314.
            this.SetupControllerListValue(sender, this.controller.recent_data[114], 314, true, items);
        }

        /// <summary>
        /// MP압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMPSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // The MP sensor flag is 318. Choosing 1 at 269 through the LP entry writes 0 here via
            // onPreSetup.
            this.SetupControllerListValue(sender, this.controller.recent_data[118], 318, true, items);
        }

        /// <summary>
        /// 제어온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Control temperature is 316 and discharge is 315, so the handler order does not
            // follow the address order.
            this.SetupControllerListValue(sender, this.controller.recent_data[116], 316, true, items);
        }

        /// <summary>
        /// 토출온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDischargeSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[115], 315, true, items);
        }

        /// <summary>
        /// 오일온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Oil temperature sensor at 317, and supercooling at 319 below.
            this.SetupControllerListValue(sender, this.controller.recent_data[117], 317, true, items);
        }

        /// <summary>
        /// 과냉각갑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSupercoolingSensor_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[119], 319, true, items);
        }

        /// <summary>
        /// 저압교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets run from 320 to 327, each -9.9~9.9 at scale 10. LP is 320.
            ParameterSetupControllerValue(Res2Str("lp_cal"), model.SensorCal_LP, "bar", 320, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// 고압교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            // HP calibration at 321.
            ParameterSetupControllerValue(Res2Str("hp_cal"), model.SensorCal_HP, "bar", 321, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// OP교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOPCal_Click(object sender, RoutedEventArgs e)
        {
            // OP calibration at 322.
            ParameterSetupControllerValue(Res2Str("op_cal"), model.SensorCal_OP, "bar", 322, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// MP교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupMPCal_Click(object sender, RoutedEventArgs e)
        {
            // MP calibration is 326, after oil temperature at 325, not next to OP at 322.
            ParameterSetupControllerValue(Res2Str("mp_cal"), model.SensorCal_MP, "bar", 326, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }

        /// <summary>
        /// 제어온도교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupControlTempCal_Click(object sender, RoutedEventArgs e)
        {
            // Control temperature calibration is 324 and discharge is 323, in the same order as
            // the 316/315 sensor flags.
            ParameterSetupControllerValue(sender, "℃", 324, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 토출온도교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDischargeTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 323, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 오일온도교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 325, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// 과냉각갑교정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSupercoolingTempCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 327, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            // Compressor stop temperature at 282, 0.1~150.0 ℃ with 0 as unused, read from
            // recent_data[82].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 282, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150.0, true, 0.0, Res2Str("unused"), this.controller.recent_data[82] == 0 ? true : false);
        }

        /// <summary>
        /// 인젝션 출력모드
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));

            // Injection output mode at 285. The OFF temperature (283), its deviation (284) and the
            // delay (286) are separate addresses.
            this.SetupControllerListValue(Res2Str("injection_output"), this.controller.recent_data[85], 285, true, items);
        }

        /// <summary>
        /// 인젝션 OFF 온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // Injection OFF temperature, 0.1~150.0 ℃ at 283.
            ParameterSetupControllerValue(sender, "℃", 283, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150.0);
        }

        /// <summary>
        /// 인젝션 OFF 설정온도 편차
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            // OFF temperature deviation, 0.1~10.0 ℃ at 284.
            ParameterSetupControllerValue(sender, "℃", 284, 10, Range2Str("0.1~10.0", "℃"), 0.1, 10.0);
        }

        /// <summary>
        /// 인젝션 지연
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            // Injection delay in whole seconds, 1~250, at 286.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 286, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0);
        }

        /// <summary>
        /// AO1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");
            // AO1 and AO2 (374, 375) each pick one of control temperature, LP or HP. AO1 reads
            // recent_data[174].
            this.SetupControllerListValue("AO1", this.controller.recent_data[174], 374, true, items);
        }

        /// <summary>
        /// AO2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");
            // AO2 reads recent_data[175].
            this.SetupControllerListValue("AO2", this.controller.recent_data[175], 375, true, items);
        }

        /// <summary>
        /// 상한온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The upper and lower temperature limits are 382 and 383. The pressure limits reverse
            // that order, with upper at 385 and lower at 384.
            ParameterSetupControllerValue(sender, "℃", 382, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        /// <summary>
        /// 하한온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 383, 10, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
        }

        /// <summary>
        /// 상한압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // Upper pressure limit at 385, -1.0~50.0 bar.
            ParameterSetupControllerValue(sender, "bar", 385, 10, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        /// <summary>
        /// 하한압력
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Lower pressure limit at 384, with the same range as the upper limit.
            ParameterSetupControllerValue(sender, "bar", 384, 10, Range2Str("-1.0~50.0", "bar"), -1.0, 50.0);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:Heater, 2:Natural, 3:Hot
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));
            // Defrost type at 328. The defrost settings that follow use 329 to 352.
            this.SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[128], 328, true, items);
        }

        /// <summary>
        /// 제상RUN은 반드시 제상 RUN입력단자와 연동되는 제어기 DO 에 PLAY 가 된 경우에만 실행(제상 bypass 버튼 제외)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("input"));
            items.Add(2, Res2Str("cycle_count"));
            items.Add(3, Res2Str("comp_run_time"));
            // Defrost start condition at 329. The cycle hours (330), duration (331) and count
            // (332) are separate addresses.
            this.SetupControllerListValue(Res2Str("defrosting"), this.controller.recent_data[129], 329, true, items);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Defrost cycle in whole hours, 1~24, at 330.
            ParameterSetupControllerValue(sender, Res2Str("hours"), 330, 1.0, Range2Str("1~24", Res2Str("hours")), 1.0, 24.0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Defrost duration in minutes, 1~60, at 331.
            ParameterSetupControllerValue(sender, Res2Str("minute"), 331, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0);
        }
        /// <summary>
        /// 핫가스 LSV 제어
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHotGasLSV_Click(object sender, RoutedEventArgs e)
        {
            // 0:미사용, 1:사용
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Hot gas LSV control flag at 392, read from recent_data[192].
            this.SetupControllerListValue(Res2Str("hotgas_lsv_control"), this.controller.recent_data[192], 392, true, items);
        }

        /// <summary>
        /// 핫가스 압축기
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHotGasComp_Click(object sender, RoutedEventArgs e)
        {
            // Code 1 means 10% for HANBELL but 50% for the other screw models, and code 2 means
            // 50% or 75%. Codes 0 and 3 keep the same labels, and both lists write to 393.
            if (model.Screw == DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV330Model.SCREW_MODEL.HANBELL)
            {// 0:unused, 1:10%, 2:50%, 3:100%
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, "10%");
                items.Add(2, "50%");
                items.Add(3, "100%");
                this.SetupControllerListValue(Res2Str("hotgas_comp"), this.controller.recent_data[193], 393, true, items);
            }
            else
            {// 0:unused, 1:50%, 2:75%, 3:100%
                ListValueItems items = new ListValueItems();
                items.Add(0, Res2Str("unused"));
                items.Add(1, "50%");
                items.Add(2, "75%");
                items.Add(3, "100%");
                this.SetupControllerListValue(Res2Str("hotgas_comp"), this.controller.recent_data[193], 393, true, items);
            }
        }

        /// <summary>
        /// 제상횟수
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            // Number of defrost steps, 1~10 at 332. This matches the ten hour/minute pairs at
            // 333–352 that SetDefrostTimeForDWController writes.
            ParameterSetupControllerValue(sender, Res2Str("count"), 332, 1.0, Range2Str("1~10", Res2Str("count")), 1.0, 10.0);
        }

        /// <summary>
        /// 스케줄
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A fresh window is created on each click. The field holding it is what UpdateUI
            // checks before feeding live data.
            defrostScheduleWnd = new ScheduleChartWnd();

            // Ten schedule slots, matching the ten steps that UpdateUI passes to SetDefrostTime.
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;

            // The equipment number is fixed at 0 for this view. The converter ID, controller ID
            // and name come from the current controller.
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

            // Changes made in the chart come back as a byte buffer through ChangeDefrostTime.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;

            // ShowDialog blocks this handler until the window closes. Until then the field stays
            // non-null, and UpdateUI pushes each frame's times into the chart.
            defrostScheduleWnd.ShowDialog();

            // Clearing the field after the window closes stops UpdateUI from touching the closed
            // window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Decodes the buffer sent by the schedule chart. Bytes 0–1 are the converter id
        /// (BitConverter, machine byte order), 2 the controller id, 3 the equipment number, 4 the
        /// step count, 5 the hour and 6 the minute, so at least 7 bytes are needed.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            // Defrost times cannot be changed while the controller is running. The user gets an
            // error box, and the buffer is dropped without any write.
            if (this.controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);

                return;
            }

            ushort converter_id = 0;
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

            this.SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute); 
        }

        /// <summary>
        /// 제상 스케줄에서 이벤트 받아서 처리
        /// </summary>
        /// <param name="controller_id"></param>
        /// <param name="eqpNo"></param>
        /// <param name="count"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            // Any exception in the writes is logged with its stack trace and not rethrown, so the
            // caller never sees it.
            try
            {
                if (this.controller != null)
                {
                    ushort address_hour = 0;
                    ushort address_min = 0;
                    // Step count n maps to hour address 332 + n and minute address 342 + n; for
                    // example, step 3 writes 335 and 345. For a count outside 1 to 10, both
                    // addresses keep their initial 0.
                    switch (count)
                    {
                        case 1: address_hour = 333; address_min = 343; break;
                        case 2: address_hour = 334; address_min = 344; break;
                        case 3: address_hour = 335; address_min = 345; break;
                        case 4: address_hour = 336; address_min = 346; break;
                        case 5: address_hour = 337; address_min = 347; break;
                        case 6: address_hour = 338; address_min = 348; break;
                        case 7: address_hour = 339; address_min = 349; break;
                        case 8: address_hour = 340; address_min = 350; break;
                        case 9: address_hour = 341; address_min = 351; break;
                        case 10: address_hour = 342; address_min = 352; break;
                    }

                    // The message is built from the step, hour and minute, for example step 2 at
                    // 6:30. It goes only with the minute write.
                    string text = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour is written first and the minute second, and the message accompanies
                    // only the second write.
                    this.SetValueForController(address_hour, hour);
                    this.SetValueForController(address_min, minute, text);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog($"DV_SCCoolerBitzerHanbell1cyclesPremiumTempPressSPGMV331::SetDefrostTimeForDWController() : {ex.Message}\n{ex.StackTrace}");
            }
        }

        /// <summary>
        /// 송풍 펌프 ADDTIME
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAfterAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            // This setting is read back from recent_data[153], following the +200 rule like its
            // neighbours 354 and 355.
            SetupControllerValue_SingleMatchedValue(string.Format("{0} {1}", model.ETC_DI1_Name, Res2Str("delay")), model.DefrostDelay_Airblow, Res2Str("minute"), 353, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[153] == 0 ? true : false);
        }

        /// <summary>
        /// 제상대기시간
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Defrost wait time at 354, 1~360 min with 0 as unused. The clicked element is passed
            // in place of a title and current value.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 354, 1.0, Range2Str("1~360", Res2Str("minute")), 1.0, 360.0, true, 0.0, Res2Str("unused"), controller.recent_data[154] == 0 ? true : false);
        }
        
        /// <summary>
        /// 제상후피팬정지
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAfterHighTemp_Click(object sender, RoutedEventArgs e)
        {
            // Fan stop after defrost at 355 allows only up to 240 minutes.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 355, 1.0, Range2Str("1~240", Res2Str("minute")), 1.0, 240.0, true, 0.0, Res2Str("unused"), controller.recent_data[155] == 0 ? true : false);
        }

        /// <summary>
        /// 오일팬온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            // Oil fan temperature at 356 and its deviation at 357, both at scale 10.
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }

        /// <summary>
        /// 오일팬편차
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 357, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// 건조작동온도
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            // Drying operation temperature at 358, with its deviation at 359.
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0);
        }

        /// <summary>
        /// 건조작동편차
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 359, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        
        #endregion

        #region base func.

        /// <summary>
        /// Resets the view by reinitialising the model. Animations and the schedule window field
        /// are not touched here.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }

        #endregion
    }
}
